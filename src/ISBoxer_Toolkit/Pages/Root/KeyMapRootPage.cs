/*
 * Keeps a Key Map's Mapped Keys and Steps in a page-local tree. Under the root is one node per
 * Mapped Key, and under each of those an Advanced node followed by Step nodes. The MappedKeys and
 * Steps properties read objects back from the nodes in tree order, and their setters rebuild the
 * nodes, so the tree holds the working order. ApplyChanges first has every Mapped Key node store
 * its Steps and report their numbers through Program.FireStepReordered, then stores the Mapped Key
 * list. Names are kept unique ignoring case, both when adding through UniqueName and when renaming
 * through OnEditLabel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// Edits one Key Map: the Key Map node opens its options, each Mapped Key node its hotkey and
	/// mode, with an Advanced node and one node per Step (whose page holds the Step's Actions).
	/// Mapped Keys and Steps are added, removed and moved here, and a Mapped Key dragged from the
	/// main tree is copied in; which Mapped Keys and Steps the Key Map holds, and in what order, is
	/// written only by ApplyChanges or Finish.
	/// </summary>
	public class KeyMapRootPage : BottomSplitterRootPage
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyMapTreeNode KeyMapTreeNode { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyMap KeyMap { get; private set; }

		public KeyMapRootPage(KeyMapTreeNode node, KeyMap keymap)
		{
			KeyMapTreeNode = node;
			KeyMap = keymap;
			// Lets nodes be renamed in place, which OnEditLabel and SafeBeginEdit rely on.
			LabelEdit = true;
			Tree.AllowDrop = true;

			// The root must be in the tree before ResetChanges, because the MappedKeys setter
			// clears and fills KeyMapRoot.
			KeyMapRoot = new KeyMapRootNode(this);
			Tree.Nodes.Add(KeyMapRoot);

			ResetChanges();
			// Only the root is expanded, so the Step nodes start out collapsed.
			KeyMapRoot.Expand();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyMapRootNode KeyMapRoot { get; private set; }

		/// <summary>
		/// The Mapped Keys as the page shows them, in tree order, including ones not yet applied.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<MappedKey> MappedKeys
		{
			get
			{
				// Only Mapped Key nodes are counted, and a new list is built on each read.
				List<MappedKey> list = new List<MappedKey>();
				foreach (TreeNode node in KeyMapRoot.Nodes)
				{
					KeyMapMappedKeyTreeNode mkn = node as KeyMapMappedKeyTreeNode;
					if (mkn != null) list.Add(mkn.MappedKey);
				}
				return list;
			}
			set
			{
				KeyMapRoot.Nodes.Clear();
				// The setter does not make names unique. It trusts the Key Map's own list.
				if (value == null) return;
				foreach (MappedKey mk in value)
				{
					AddMappedKey(mk);
				}
			}
		}

		public MappedKey FindMappedKey(string name)
		{
			foreach (MappedKey mk in MappedKeys)
			{
				// This is a linear scan over the shown keys that ignores case, so "Jump" matches
				// "JUMP". The first match is returned.
				if (string.Equals(mk.Name, name, StringComparison.InvariantCultureIgnoreCase))
					return mk;
			}
			return null;
		}

		public KeyMapMappedKeyTreeNode AddMappedKey(MappedKey mk)
		{
			// There is no name or duplicate check here. Callers that need a unique name go through
			// AddNewMappedKey.
			KeyMapMappedKeyTreeNode node = new KeyMapMappedKeyTreeNode(this, mk);
			KeyMapRoot.Nodes.Add(node);
			return node;
		}

		/// <summary>
		/// A name not used by another Mapped Key shown here, made from name.
		/// </summary>
		string UniqueName(string name)
		{
			string unique = name;
			// Wraps the name with CopyOfItem until no shown key uses it. If both the name and its
			// first copy exist, the result is a copy of the copy.
			while (FindMappedKey(unique) != null)
			{
				unique = Localizers.Trees.CopyOfItem(unique);
			}
			return unique;
		}

		/// <summary>
		/// Adds a new Mapped Key, or a copy of one, and starts renaming it.
		/// </summary>
		public void AddNewMappedKey(MappedKey mk)
		{
			// If the open page cannot be finished, nothing is added.
			if (!FinishCurrentPage()) return;
			// The name is changed on the passed object itself, before its node is built.
			mk.Name = UniqueName(mk.Name);
			KeyMapMappedKeyTreeNode node = AddMappedKey(mk);
			KeyMapRoot.Expand();
			// Starts the rename at once, so the user can name the new key.
			node.SafeBeginEdit();
		}

		public override void ResetChanges()
		{
			// Each Mapped Key node loads its own Steps from MappedKey.Steps as it is built.
			MappedKeys = KeyMap.Mappings;
		}

		public override void ApplyChanges()
		{
			// Steps are stored first. Only nodes still in the tree are visited, so a deleted key's
			// Steps are not written.
			foreach (TreeNode node in KeyMapRoot.Nodes)
			{
				KeyMapMappedKeyTreeNode mkn = node as KeyMapMappedKeyTreeNode;
				if (mkn != null) mkn.ApplySteps();
			}
			// Keys whose nodes were deleted drop out of the Key Map here.
			KeyMap.Mappings = MappedKeys;
		}

		public override bool Finish()
		{
			// When the base refuses to finish, the Key Map is left unchanged.
			if (!base.Finish()) return false;
			ApplyChanges();
			return true;
		}

		public override void OnLabelEdit(string newtext)
		{
			KeyMapRoot.Text = newtext;
		}

		protected override void treeView1_DragEnter(object sender, DragEventArgs e)
		{
			// A drag is accepted only when it carries a MappedKeyLooseRef that holds a Mapped Key,
			// which is what GetObject on a Mapped Key node produces.
			MappedKeyLooseRef mklr = e.Data.GetData(typeof(MappedKeyLooseRef)) as MappedKeyLooseRef;
			if (mklr != null && mklr.MappedKey != null)
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// A Mapped Key dragged from the main tree is copied into this Key Map.
		/// </summary>
		protected override void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			MappedKeyLooseRef mklr = e.Data.GetData(typeof(MappedKeyLooseRef)) as MappedKeyLooseRef;
			if (mklr == null || mklr.MappedKey == null) return;
			// The dragged key is copied and its Step Guids are reset, so the copy's Steps do not
			// share ids with the source.
			MappedKey copy = new MappedKey(mklr.MappedKey);
			copy.ResetStepGuids();
			// AddNewMappedKey renames the copy if its name is already shown here.
			AddNewMappedKey(copy);
		}

		public class KeyMapRootNode : ISBoxerTreeNode
		{
			public KeyMapRootPage KeyMapRootPage { get; private set; }

			public KeyMapRootNode(KeyMapRootPage panel)
				: base(panel)
			{
				KeyMapRootPage = panel;
				// The label is taken from KeyMap.Name once. Later renames come through
				// OnLabelEdit.
				Text = panel.KeyMap.Name;
				WikiHelpURL = "Key_Map";
			}

			public override ISBoxerPageBase GetPage()
			{
				return new KeyMapLeafPage(KeyMapRootPage.KeyMap);
			}

			public override object GetObject()
			{
				return KeyMapRootPage.KeyMap;
			}

			void OnCreateMappedKey(object sender, EventArgs e)
			{
				// The new key's name still passes through UniqueName in AddNewMappedKey.
				KeyMapRootPage.AddNewMappedKey(new MappedKey() { Name = Localizers.Trees.NewTerm(Localizers.Terms.MappedKey) });
			}

			public override ContextMenuStrip ContextMenuStrip
			{
				get
				{
					// A fresh menu is built on every read. A value assigned through the setter
					// goes to the base but is not what this getter returns.
					ContextMenuStrip menu = new ContextMenuStrip();
					menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.MappedKey), null, OnCreateMappedKey);
					return menu;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}
		}

		public class KeyMapMappedKeyTreeNode : ISBoxerTreeNode
		{
			public KeyMapRootPage KeyMapRootPage { get; private set; }
			public MappedKey MappedKey { get; private set; }

			public KeyMapMappedKeyTreeNode(KeyMapRootPage panel, MappedKey mk)
				: base(panel)
			{
				KeyMapRootPage = panel;
				MappedKey = mk;
				WikiHelpURL = "Mapped_Key";
				UpdateText();
				// The Advanced node is added before the Steps. The Steps getter and setter skip it
				// by type.
				Nodes.Add(new MappedKeyAdvancedTreeNode(panel, mk));
				Steps = mk.Steps;
			}

			/// <summary>
			/// The label is the name, followed by the hotkey when one is set.
			/// </summary>
			public void UpdateText()
			{
				string text = MappedKey.Name;
				// The hotkey is appended only when the combo is set and valid.
				if (!ISKeyCombo.IsNullOrInvalid(MappedKey.Combo))
					text += " (" + MappedKey.Combo.ToString() + ")";
				Text = text;
			}

			/// <summary>
			/// The Steps as the page shows them, in tree order.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public List<Step> Steps
			{
				get
				{
					List<Step> list = new List<Step>();
					foreach (TreeNode node in Nodes)
					{
						MappedKeyStepTreeNode sn = node as MappedKeyStepTreeNode;
						if (sn != null) list.Add(sn.Step);
					}
					return list;
				}
				set
				{
					// Step nodes are collected first and removed afterwards, so Nodes is not
					// changed while the foreach runs over it. The Advanced node stays.
					List<TreeNode> old = new List<TreeNode>();
					foreach (TreeNode node in Nodes)
					{
						if (node is MappedKeyStepTreeNode) old.Add(node);
					}
					foreach (TreeNode node in old)
					{
						node.Remove();
					}
					if (value != null)
					{
						foreach (Step step in value)
						{
							Nodes.Add(new MappedKeyStepTreeNode(KeyMapRootPage, this, step));
						}
					}
					// Runs even when the value is null, which leaves nothing to number.
					RenumberSteps();
				}
			}

			public void RenumberSteps()
			{
				int n = 0;
				foreach (TreeNode node in Nodes)
				{
					MappedKeyStepTreeNode sn = node as MappedKeyStepTreeNode;
					// The pre-increment makes numbers start at 1. For example, three Steps get 1,
					// 2 and 3, and the Advanced node takes no number.
					if (sn != null) sn.NumStep = ++n;
				}
			}

			/// <summary>
			/// Writes the Steps shown to the Mapped Key and tells Actions that follow a Step its new
			/// number.
			/// </summary>
			public void ApplySteps()
			{
				// Steps is read once, so the stored list and the numbers reported come from the
				// same order.
				List<Step> steps = Steps;
				MappedKey.Steps = steps;
				for (int i = 0; i < steps.Count; i++)
				{
					// Reports i + 1, which matches NumStep numbering. For example, a Step moved
					// from third to first is reported as 1.
					Program.FireStepReordered(steps[i], i + 1);
				}
			}

			public override bool Editable
			{
				get { return true; }
			}

			/// <summary>
			/// Mapped Key nodes can always be moved, and the setter ignores its value.
			/// </summary>
			public override bool Reorderable
			{
				get { return true; }
				set { }
			}

			public override ISBoxerPageBase GetPage()
			{
				return new MappedKeyLeafPage(KeyMapRootPage.KeyMap, MappedKey, this);
			}

			public override object GetObject()
			{
				// Hands out the Key Map paired with the Mapped Key, the shape that DragEnter and
				// DragDrop accept.
				return new MappedKeyLooseRef() { KeyMap = KeyMapRootPage.KeyMap, MappedKey = MappedKey };
			}

			public override void PreBeginEditLabel()
			{
				// The bare name is shown while editing. PostAfterEditLabel restores the hotkey
				// suffix.
				Text = MappedKey.Name;
			}

			public override bool OnEditLabel(string newtext)
			{
				// A rename is refused only when a different key already uses the name, ignoring
				// case. Renaming "Jump" to "JUMP" on the same key is allowed.
				MappedKey other = KeyMapRootPage.FindMappedKey(newtext);
				if (other != null && other != MappedKey)
					return false;
				MappedKey.Name = newtext;
				return true;
			}

			public override void PostAfterEditLabel()
			{
				UpdateText();
			}

			public override bool OnDelete()
			{
				// This only asks the user. Removing the node is left to the caller.
				return MessageBox.Show("Are you sure you want to delete the Mapped Key '" + MappedKey.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes;
			}

			void OnDelete(object sender, EventArgs e)
			{
				// Removal happens only on Yes. The key leaves the Key Map at the next
				// ApplyChanges.
				if (OnDelete()) Remove();
			}

			void OnRename(object sender, EventArgs e)
			{
				// Like PreBeginEditLabel, the hotkey suffix is dropped before editing starts.
				Text = MappedKey.Name;
				SafeBeginEdit();
			}

			void OnCopy(object sender, EventArgs e)
			{
				if (!KeyMapRootPage.FinishCurrentPage()) return;
				MappedKey copy = new MappedKey(MappedKey);
				copy.Steps = new List<Step>();
				// The Steps are taken from the tree, in their current order and including
				// unapplied ones. Each is copied through the Step copy constructor.
				foreach (Step step in Steps)
				{
					copy.Steps.Add(new Step(step));
				}
				copy.ResetStepGuids();
				// If this copy name is already taken, AddNewMappedKey wraps it again.
				copy.Name = Localizers.Trees.CopyOfItem(MappedKey.Name);
				KeyMapRootPage.AddNewMappedKey(copy);
			}

			void OnCreateStep(object sender, EventArgs e)
			{
				if (!KeyMapRootPage.FinishCurrentPage()) return;
				// The new empty Step goes after the existing ones, and RenumberSteps gives it the
				// last number.
				MappedKeyStepTreeNode node = new MappedKeyStepTreeNode(KeyMapRootPage, this, new Step());
				Nodes.Add(node);
				RenumberSteps();
				Expand();
				// TreeView is null when the node is not in a tree. Selecting the node opens the
				// new Step's page.
				if (TreeView != null) TreeView.SelectedNode = node;
			}

			public override ContextMenuStrip ContextMenuStrip
			{
				get
				{
					ContextMenuStrip menu = new ContextMenuStrip();
					menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.Step), null, OnCreateStep);
					menu.Items.Add("-");
					menu.Items.Add(Localizers.Menus.MakeCopy, null, OnCopy);
					menu.Items.Add(Localizers.Menus.Rename, null, OnRename);
					menu.Items.Add(Localizers.Menus.Delete, null, OnDelete);
					menu.Items.Add("-");
					menu.Items.Add(Localizers.Menus.MoveUp, null, OnMoveUp);
					menu.Items.Add(Localizers.Menus.MoveDown, null, OnMoveDown);
					return menu;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}
		}

		public class MappedKeyAdvancedTreeNode : BasicTreeNode
		{
			public KeyMapRootPage KeyMapRootPage { get; private set; }
			public MappedKey MappedKey { get; private set; }

			public MappedKeyAdvancedTreeNode(KeyMapRootPage panel, MappedKey mk)
				: base(panel, Localizers.Trees.Advanced)
			{
				KeyMapRootPage = panel;
				MappedKey = mk;
				WikiHelpURL = "Mapped_Key";
			}

			public override ISBoxerPageBase GetPage()
			{
				return new MappedKeyAdvancedPage(KeyMapRootPage.KeyMap, MappedKey);
			}
		}

		public class MappedKeyStepTreeNode : ISBoxerTreeNode
		{
			public KeyMapRootPage KeyMapRootPage { get; private set; }
			public KeyMapMappedKeyTreeNode MappedKeyNode { get; private set; }
			public Step Step { get; private set; }
			private int _NumStep;

			public MappedKeyStepTreeNode(KeyMapRootPage panel, KeyMapMappedKeyTreeNode mappedkeynode, Step step)
				: base(panel)
			{
				KeyMapRootPage = panel;
				MappedKeyNode = mappedkeynode;
				Step = step;
				WikiHelpURL = "Mapped_Key";
			}

			/// <summary>
			/// The Step's number from 1; the label follows it.
			/// </summary>
			public int NumStep
			{
				get { return _NumStep; }
				set
				{
					_NumStep = value;
					// The label always reflects the number just assigned.
					Text = Step.GetDisplayText(value);
				}
			}

			public override bool Reorderable
			{
				get { return true; }
				set { }
			}

			public override void OnOrderChanged()
			{
				// After a move, the parent renumbers all its Steps, because labels depend on
				// position.
				MappedKeyNode.RenumberSteps();
			}

			public override void PostAfterEditLabel()
			{
				Text = Step.GetDisplayText(NumStep);
			}

			public override ISBoxerPageBase GetPage()
			{
				// The page gets the number that is current when it is opened.
				return new MappedKeyStepLeafPage(Step, NumStep, KeyMapRootPage.KeyMap, MappedKeyNode.MappedKey, this);
			}

			public override object GetObject()
			{
				return Step;
			}

			public override bool OnDelete()
			{
				// Steps are deleted without a confirmation prompt.
				return true;
			}

			void OnDelete(object sender, EventArgs e)
			{
				if (!OnDelete()) return;
				KeyMapMappedKeyTreeNode parent = MappedKeyNode;
				Remove();
				// Renumbering after removal closes the gap. For example, deleting Step 2 of 3
				// leaves Steps 1 and 2.
				parent.RenumberSteps();
			}

			public override ContextMenuStrip ContextMenuStrip
			{
				get
				{
					ContextMenuStrip menu = new ContextMenuStrip();
					menu.Items.Add(Localizers.Menus.Delete, null, OnDelete);
					menu.Items.Add("-");
					menu.Items.Add(Localizers.Menus.MoveUp, null, OnMoveUp);
					menu.Items.Add(Localizers.Menus.MoveDown, null, OnMoveDown);
					return menu;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}
		}
	}
}
