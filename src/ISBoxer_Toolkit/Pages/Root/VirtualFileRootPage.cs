/*
 * Shows a tree for one VirtualFile. Its root node stands for the file and has two children, one
 * listing the characters and one listing the character sets that have a target for the file.
 * ResetChanges rebuilds those lists from the profile, and dragging a Character or CharacterSet
 * onto the tree adds it. Each added node holds its own VirtualFileTarget, which its leaf page
 * edits. ApplyChanges removes this file's targets from everything in the profile, then adds back
 * the target of each node still in the tree, so deleting a node removes that target.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.Pages.Root
{
	public class VirtualFileRootPage : PropertyTreePanel
	{
		public VirtualFile VirtualFile
		{
			get;
			private set;
		}
		public VirtualFileRootPage(VirtualFile vfile)
		{
			VirtualFile = vfile;

			InitializeComponent();

			// Starts at 100; OnLayout then replaces it with the saved position once one has been
			// stored.
			this.SplitterDistance = 100;
			this.splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);

			Tree.AllowDrop = true;
			VirtualFileRoot = new VirtualFileTreeNode(this);
			Tree.Nodes.Add(VirtualFileRoot);

			CharactersRoot = new BasicTreeNode(this, Localizers.Terms.Characters)
			{
				Message = Pages.DefaultPage.NoProperties,
				WikiHelpURL = "Character"
			};
			CharacterSetsRoot = new BasicTreeNode(this, Localizers.Terms.CharacterSets)
			{
				Message = Pages.DefaultPage.NoProperties,
				WikiHelpURL = "Character_Set"
			};

			VirtualFileRoot.Nodes.Add(CharactersRoot);
			VirtualFileRoot.Nodes.Add(CharacterSetsRoot);

			ResetChanges();

			Tree.ExpandAll();
		}
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);

			// Zero or less means no position has been saved yet, so the default is kept.
			if (Program.GlobalSettings.LastBottomSplitter > 0)
			{
				SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
			}
		}

		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Saves only while LayoutChanging is false, so moves made while it is set are not
			// stored as the user's choice.
			if (!LayoutChanging)
			{
				Program.GlobalSettings.LastBottomSplitter = SplitterDistance;
			}
		}

		public BasicTreeNode VirtualFileRoot
		{
			get;
			private set;
		}
		public BasicTreeNode CharactersRoot
		{
			get;
			private set;
		}
		public BasicTreeNode CharacterSetsRoot
		{
			get;
			private set;
		}

		private void ClearCharacters()
		{
			CharactersRoot.Nodes.Clear();
		}
		/// <summary>
		/// Builds a new list from the node Tags on each read; AddCharacter uses it to skip a
		/// character that is already listed.
		/// </summary>
		private List<Character> Characters
		{
			get
			{
				List<Character> ret = new List<Character>();
				foreach (TreeNode node in CharactersRoot.Nodes)
				{
					ret.Add(node.Tag as Character);
				}
				return ret;
			}
		}
		private void AddCharacter(Character c)
		{
			if (Characters.Contains(c))
			{
				return;
			}
			CharacterVirtualFileTreeNode node = new CharacterVirtualFileTreeNode(this, c)
			{
				Tag = c
			};
			CharactersRoot.Nodes.Add(node);
			// Expands the parent and scrolls so that the new node is visible.
			node.EnsureVisible();
		}

		private void ClearCharacterSets()
		{
			CharacterSetsRoot.Nodes.Clear();
		}
		private List<CharacterSet> CharacterSets
		{
			get
			{
				List<CharacterSet> ret = new List<CharacterSet>();
				foreach (TreeNode node in CharacterSetsRoot.Nodes)
				{
					ret.Add(node.Tag as CharacterSet);
				}
				return ret;
			}
		}
		private void AddCharacterSet(CharacterSet c)
		{
			if (CharacterSets.Contains(c))
			{
				return;
			}
			CharacterSetVirtualFileTreeNode node = new CharacterSetVirtualFileTreeNode(this, c)
			{
				Tag = c
			};
			CharacterSetsRoot.Nodes.Add(node);
			node.EnsureVisible();
		}

		/// <summary>
		/// A character or set is listed only when FindVirtualFileTarget already finds a target for
		/// this file.
		/// </summary>
		public override void ResetChanges()
		{
			ClearCharacters();
			ClearCharacterSets();
			foreach (Character c in Program.ToolkitProfile.Characters)
			{
				if (c.FindVirtualFileTarget(VirtualFile) != null)
				{
					AddCharacter(c);
				}
			}
			foreach (CharacterSet c in Program.ToolkitProfile.CharacterSets)
			{
				if (c.FindVirtualFileTarget(VirtualFile) != null)
				{
					AddCharacterSet(c);
				}
			}
		}
		/// <summary>
		/// Removing first and then adding keeps each owner to one target for this file. For
		/// example, if A had a target and its node was deleted while B was dragged in, A ends with
		/// none and B gets its node's target.
		/// </summary>
		public override void ApplyChanges()
		{
			if (Program.ToolkitProfile.Characters != null)
			{
				foreach (Character c in Program.ToolkitProfile.Characters)
				{
					VirtualFileTarget vtarg = c.FindVirtualFileTarget(VirtualFile);
					if (vtarg != null)
					{
						c.VirtualFileTargets.Remove(vtarg);
					}
				}
			}
			// The cast holds because AddCharacter only adds CharacterVirtualFileTreeNode objects
			// under CharactersRoot.
			foreach (CharacterVirtualFileTreeNode n in CharactersRoot.Nodes)
			{
				// An owner that had no targets gets its list created here before the add.
				if (n.Character.VirtualFileTargets == null)
				{
					n.Character.VirtualFileTargets = new List<VirtualFileTarget>();
				}
				n.Character.VirtualFileTargets.Add(n.VirtualFileTarget);
			}

			if (Program.ToolkitProfile.CharacterSets != null)
			{
				foreach (CharacterSet c in Program.ToolkitProfile.CharacterSets)
				{
					VirtualFileTarget vtarg = c.FindVirtualFileTarget(VirtualFile);
					if (vtarg != null)
					{
						c.VirtualFileTargets.Remove(vtarg);
					}
				}
			}
			foreach (CharacterSetVirtualFileTreeNode n in CharacterSetsRoot.Nodes)
			{
				if (n.CharacterSet.VirtualFileTargets == null)
				{
					n.CharacterSet.VirtualFileTargets = new List<VirtualFileTarget>();
				}
				n.CharacterSet.VirtualFileTargets.Add(n.VirtualFileTarget);
			}
		}

		public override bool Finish()
		{
			// Nothing is written to the profile when the base check fails.
			if (!base.Finish())
			{
				return false;
			}
			ApplyChanges();
			return true;
		}

		public override void OnLabelEdit(string newtext)
		{
			// Renames only the tree's root node text.
			VirtualFileRoot.Text = newtext;
		}

		protected override void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			// Character is checked before CharacterSet, so data that holds both adds only the
			// character.
			if (e.Data.GetDataPresent(typeof(Character)))
			{
				AddCharacter(e.Data.GetData(typeof(Character)) as Character);
				return;
			}
			if (e.Data.GetDataPresent(typeof(CharacterSet)))
			{
				AddCharacterSet(e.Data.GetData(typeof(CharacterSet)) as CharacterSet);
				return;
			}
		}
		protected override void treeView1_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(Character)))
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}
			if (e.Data.GetDataPresent(typeof(CharacterSet)))
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}
			// Any other dragged data is refused.
			e.Effect = DragDropEffects.None;
		}

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		#region TreeNode classes

		public class VirtualFileTreeNode : BasicTreeNode
		{
			public VirtualFileRootPage VirtualFilePage
			{
				get;
				private set;
			}
			public VirtualFileTreeNode(VirtualFileRootPage panel)
				: base(panel, panel.VirtualFile.Name)
			{
				VirtualFilePage = panel;
				WikiHelpURL = "Virtual_File";
			}
			/// <summary>
			/// The root node opens the leaf page for the file itself, not for a target.
			/// </summary>
			public override ISBoxerPageBase GetPage()
			{
				return new Pages.Leaf.VirtualFileLeafPage(VirtualFilePage.VirtualFile);
			}
		}

		public class CharacterVirtualFileTreeNode : DeletableTreeNode
		{
			public Character Character
			{
				get;
				private set;
			}
			public VirtualFileTarget VirtualFileTarget
			{
				get;
				private set;
			}
			public VirtualFileRootPage VirtualFilePage
			{
				get;
				private set;
			}
			/// <summary>
			/// Builds this node's target from the owner's existing target when there is one, and
			/// otherwise creates a new one that defaults to the file's name. ApplyChanges later
			/// adds this node's object to the character.
			/// </summary>
			public CharacterVirtualFileTreeNode(VirtualFileRootPage panel, Character c)
				: base(panel, c.Name)
			{
				VirtualFilePage = panel;
				Character = c;
				WikiHelpURL = "Virtual File";
				VirtualFileTarget vtarget = Character.FindVirtualFileTarget(VirtualFilePage.VirtualFile);
				if (vtarget != null)
				{
					VirtualFileTarget = new VirtualFileTarget(vtarget);
					return;
				}
				VirtualFileTarget = new VirtualFileTarget(VirtualFilePage.VirtualFile, c, VirtualFilePage.VirtualFile.Name);
			}
			public override ISBoxerPageBase GetPage()
			{
				// The leaf page edits this node's target, which ApplyChanges then adds to the
				// character's list.
				return new Pages.Leaf.VirtualFileTargetPage(VirtualFileTarget);
			}
		}


		public class CharacterSetVirtualFileTreeNode : DeletableTreeNode
		{
			public CharacterSet CharacterSet
			{
				get;
				private set;
			}
			public VirtualFileTarget VirtualFileTarget
			{
				get;
				private set;
			}
			public VirtualFileRootPage VirtualFilePage
			{
				get;
				private set;
			}
			/// <summary>
			/// Works like the character node, but for a CharacterSet.
			/// </summary>
			public CharacterSetVirtualFileTreeNode(VirtualFileRootPage panel, CharacterSet cset)
				: base(panel, cset.Name)
			{
				VirtualFilePage = panel;
				CharacterSet = cset;
				WikiHelpURL = "Virtual File";
				VirtualFileTarget vtarget = CharacterSet.FindVirtualFileTarget(VirtualFilePage.VirtualFile);
				if (vtarget != null)
				{
					VirtualFileTarget = new VirtualFileTarget(vtarget);
					return;
				}
				VirtualFileTarget = new VirtualFileTarget(VirtualFilePage.VirtualFile, cset, VirtualFilePage.VirtualFile.Name);
			}
			public override ISBoxerPageBase GetPage()
			{
				return new Pages.Leaf.VirtualFileTargetPage(VirtualFileTarget);
			}
		}
		#endregion
	}
}
