/*
 * Edits which Characters belong to one Action Target Group. The page holds membership as child
 * nodes of CharactersRoot, each tagged with its Character. ResetChanges rebuilds those nodes from
 * the profile's Characters. Dropping a Character on the tree adds a node. ApplyChanges, also run
 * by Finish, writes the node list back by adding or removing this group in each profile
 * Character's RelayGroups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// Edits one Action Target Group: its description, and the Characters in it. Characters are
	/// added by dragging them from the main tree and removed by deleting them here; membership is
	/// written to the Characters only by ApplyChanges or Finish.
	/// </summary>
	public class RelayGroupRootPage : BottomSplitterRootPage
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RelayGroup RelayGroup { get; private set; }

		public RelayGroupRootPage(RelayGroup rgroup)
		{
			RelayGroup = rgroup;
			// Without AllowDrop the tree raises neither DragEnter nor DragDrop, so Characters
			// could not be added here.
			Tree.AllowDrop = true;

			RelayGroupRoot = new PageTreeNode(this, RelayGroup.Name, "Action_Target_Group", () => new RelayGroupLeafPage(RelayGroup));
			Tree.Nodes.Add(RelayGroupRoot);
			CharactersRoot = new BasicTreeNode(this, Localizers.Terms.Characters)
			{
				Message = DefaultPage.NoProperties + " You can drag a " + Localizers.Terms.Character + " from the main tree to add it to this " +
					Localizers.Terms.ActionTargetGroup + ", and remove a " + Localizers.Terms.Character + " by deleting it here.",
				WikiHelpURL = "Character",
			};
			RelayGroupRoot.Nodes.Add(CharactersRoot);

			// Runs after CharactersRoot exists, because the Characters setter clears and fills its
			// nodes.
			ResetChanges();
			Tree.ExpandAll();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PageTreeNode RelayGroupRoot { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode CharactersRoot { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<Character> Characters
		{
			get
			{
				List<Character> list = new List<Character>();
				foreach (TreeNode node in CharactersRoot.Nodes)
				{
					// AddCharacter sets Tag to the Character, so this rebuilds the member list in
					// node order.
					list.Add(node.Tag as Character);
				}
				return list;
			}
			set
			{
				// Clears first, so a null or empty value leaves no members, and AddCharacter drops
				// duplicates.
				CharactersRoot.Nodes.Clear();
				if (value == null) return;
				foreach (Character c in value)
				{
					AddCharacter(c);
				}
			}
		}

		public void AddCharacter(Character c)
		{
			// Characters rebuilds the list on each call, so adding n members costs about n squared
			// checks.
			if (c == null || Characters.Contains(c)) return;
			DeletableTreeNode node = new DeletableTreeNode(this, c.Name, c)
			{
				Tag = c,
				Message = DefaultPage.NoProperties + " You can remove this " + Localizers.Terms.Character + " from the " + Localizers.Terms.ActionTargetGroup + " by deleting it here.",
				WikiHelpURL = "Character",
			};
			CharactersRoot.Nodes.Add(node);
			CharactersRoot.Expand();
		}

		public override void ResetChanges()
		{
			List<Character> members = new List<Character>();
			if (Program.ToolkitProfile.Characters != null)
			{
				foreach (Character c in Program.ToolkitProfile.Characters)
				{
					if (c.RelayGroups.Contains(RelayGroup))
						members.Add(c);
				}
			}
			Characters = members;
		}

		public override void ApplyChanges()
		{
			if (Program.ToolkitProfile.Characters == null) return;
			// Only profile Characters are touched; a listed Character missing from the profile is
			// skipped.
			List<Character> members = Characters;
			foreach (Character c in Program.ToolkitProfile.Characters)
			{
				bool member = members.Contains(c);
				if (member && !c.RelayGroups.Contains(RelayGroup))
					c.RelayGroups.Add(RelayGroup);
				else if (!member && c.RelayGroups.Contains(RelayGroup))
					c.RelayGroups.Remove(RelayGroup);
			}
		}

		public override bool Finish()
		{
			// If the base page refuses to finish, membership is left unwritten.
			if (!base.Finish()) return false;
			ApplyChanges();
			return true;
		}

		public override void OnLabelEdit(string newtext)
		{
			RelayGroupRoot.Text = newtext;
		}

		protected override void treeView1_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(Character)))
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		protected override void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(Character)))
			{
				AddCharacter(e.Data.GetData(typeof(Character)) as Character);
			}
		}
	}
}
