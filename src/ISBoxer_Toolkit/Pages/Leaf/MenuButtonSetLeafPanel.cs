/*
 * Presents one Menu Button Set as a tree. A single root node holds one child node per button, and
 * each button node holds that button's Actions as its own children. ResetChanges rebuilds the
 * children from ButtonSet's list, so SetButtonSet must come first. ApplyChanges finishes the open
 * page, then builds new buttons from the nodes in tree order and replaces the set's whole list.
 * Each button's label carries its 1-based position, so adding, deleting or moving nodes must be
 * followed by RenumberButtons to keep the labels in step with the order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;
using Button = ISBoxer_Toolkit.Configs.MenuMan.Button;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// The buttons of one Menu Button Set, each with its Actions, as a tree beside the page of the
	/// selected button or Action. The tree holds copies; the Button Set gets them only in
	/// ApplyChanges.
	/// </summary>
	public class MenuButtonSetLeafPanel : PropertyTreePanel
	{
		private System.ComponentModel.IContainer components;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ButtonSet ButtonSet { get; private set; }

		public MenuButtonSetLeafPanel()
		{
			InitializeComponent();
			// The root is made once here; ResetChanges clears only its children, so the root stays
			// for the panel's life.
			ButtonsRoot = new ButtonsTreeNode(this);
			Tree.Nodes.Add(ButtonsRoot);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ButtonsTreeNode ButtonsRoot { get; private set; }

		public void SetButtonSet(ButtonSet buttonSet)
		{
			// Only stores the set; the tree is not rebuilt until ResetChanges runs.
			ButtonSet = buttonSet;
		}

		/// <summary>
		/// The label of a button node: its number from 1 and its text.
		/// </summary>
		public static string ButtonText(int index, Button button)
		{
			// For example, index 0 with text "Attack" gives the Button term followed by " 1:
			// Attack"; a null text leaves the label ending in ": ".
			return Localizers.Terms.Button + " " + (index + 1) + ": " + (button.Text ?? string.Empty);
		}

		public void RenumberButtons()
		{
			// Non-button nodes are skipped, and each label uses the node's current Index, so after
			// a move the numbers follow the new order.
			foreach (TreeNode node in ButtonsRoot.Nodes)
			{
				ButtonTreeNode bn = node as ButtonTreeNode;
				if (bn != null) bn.Text = ButtonText(bn.Index, bn.Button);
			}
		}

		public void AddButton(Button button)
		{
			ButtonTreeNode node = new ButtonTreeNode(this, button);
			ButtonsRoot.Nodes.Add(node);
			// The label is set after the Add because the node's Index is its position only once it
			// sits among ButtonsRoot's children.
			node.Text = ButtonText(node.Index, button);
			ButtonsRoot.Expand();
		}

		public override void ResetChanges()
		{
			ButtonsRoot.Nodes.Clear();
			if (ButtonSet != null && ButtonSet.Buttons != null)
			{
				foreach (Button button in ButtonSet.Buttons)
				{
					// Nodes get new Button objects built from the stored ones, so tree edits reach
					// ButtonSet only through ApplyChanges.
					AddButton(new Button(button));
				}
			}
			ButtonsRoot.Expand();
		}

		/// <summary>
		/// The open page is finished first, so its edits are in the copies handed over.
		/// </summary>
		public override void ApplyChanges()
		{
			// With no set there is nowhere to write, and the open page is left unfinished.
			if (ButtonSet == null) return;
			FinishCurrentPage();
			List<Button> buttons = new List<Button>();
			foreach (TreeNode node in ButtonsRoot.Nodes)
			{
				ButtonTreeNode bn = node as ButtonTreeNode;
				if (bn == null) continue;
				Button button = new Button(bn.Button);
				// Actions come from the node, since the node's children are what the tree edits,
				// not bn.Button's list.
				button.Actions = bn.Actions;
				// NumButton is the 0-based position among button nodes: the third button node gets
				// 2, whatever it had before.
				button.NumButton = buttons.Count;
				button.ButtonSet = ButtonSet.Name;
				buttons.Add(button);
			}
			// The list is replaced whole, so a deleted node's button drops out of the set.
			ButtonSet.Buttons = buttons;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public class ButtonsTreeNode : ISBoxerTreeNode
		{
			public MenuButtonSetLeafPanel MenuButtonSetLeafPanel { get; private set; }

			public ButtonsTreeNode(MenuButtonSetLeafPanel panel)
				: base(panel)
			{
				MenuButtonSetLeafPanel = panel;
				Text = Localizers.Trees.Buttons;
				WikiHelpURL = "Menu";
			}

			public override ISBoxerPageBase GetPage()
			{
				return new DefaultPage() { Message = DefaultPage.NoProperties + " Right click here to add a " + Localizers.Terms.Button + "." };
			}

			void OnCreateButton(object sender, EventArgs e)
			{
				// If the open page cannot be finished, no button is added, so its edits are not
				// lost to a change of selection.
				if (!MenuButtonSetLeafPanel.FinishCurrentPage()) return;
				MenuButtonSetLeafPanel.AddButton(new Button());
				// LastNode is the button just appended; selecting it opens its page.
				if (TreeView != null) TreeView.SelectedNode = LastNode;
			}

			public override ContextMenuStrip ContextMenuStrip
			{
				get
				{
					// A new menu is built on every read, so the setter's value is never what the
					// getter returns.
					ContextMenuStrip menu = new ContextMenuStrip();
					menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.Button), null, OnCreateButton);
					return menu;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}
		}

		/// <summary>
		/// One button; its Actions are its child nodes.
		/// </summary>
		public class ButtonTreeNode : MappedKeyStepLeafPanel.ActionsTreeNode
		{
			public MenuButtonSetLeafPanel MenuButtonSetLeafPanel { get; private set; }
			public Button Button { get; private set; }

			/// <summary>
			/// The base gets an empty text; AddButton sets the real label once the node has a
			/// position.
			/// </summary>
			public ButtonTreeNode(MenuButtonSetLeafPanel panel, Button button)
				: base(panel, string.Empty)
			{
				MenuButtonSetLeafPanel = panel;
				Button = button;
				WikiHelpURL = "Menu";
				Actions = button.Actions;
			}

			public override bool Reorderable
			{
				// Every button node can be moved; assignments are ignored.
				get { return true; }
				set { }
			}

			public override void OnOrderChanged()
			{
				MenuButtonSetLeafPanel.RenumberButtons();
			}

			public override ISBoxerPageBase GetPage()
			{
				return new MenuButtonLeafPage(this, Button);
			}

			public override bool OnDelete()
			{
				// Always true, so a delete from the menu goes ahead without further checks.
				return true;
			}

			void OnDelete(object sender, EventArgs e)
			{
				if (!OnDelete()) return;
				Remove();
				// Renumbering after Remove closes the gap: deleting button 2 of 3 relabels the old
				// button 3 as 2.
				MenuButtonSetLeafPanel.RenumberButtons();
			}

			public override ContextMenuStrip ContextMenuStrip
			{
				get
				{
					ContextMenuStrip menu = new ContextMenuStrip();
					ToolStripMenuItem add = new ToolStripMenuItem(Localizers.Menus.CreateTerm(Localizers.Terms.Action));
					// Each item from CreateAddActionItems calls AddAction on this node.
					add.DropDownItems.AddRange(MappedKeyStepLeafPanel.CreateAddActionItems(AddAction));
					menu.Items.Add(add);
					menu.Items.Add("-");
					menu.Items.Add(Localizers.Menus.Delete, null, OnDelete);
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
