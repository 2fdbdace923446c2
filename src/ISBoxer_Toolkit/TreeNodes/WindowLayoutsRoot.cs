/*
 * Shows Program.ToolkitProfile.WindowLayouts as one WindowLayoutTreeNode per layout, in list
 * order. Children come only from the WindowLayouts setter. Sort and copy act on the profile's list
 * after the open page finishes its edits, and sort then rebuilds the tree with ResetTree. Creating
 * a layout, or running the wizard, adds a layout or focuses an existing one.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using Localizers = ISBoxer_Toolkit.Localizers;
using ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard;
using ISBoxer_Toolkit.Utils;

#endregion

namespace ISBoxer_Toolkit.TreeNodes
{
	/// <summary>
	/// The root node of all window layout trees. Each child node holds a <see cref="WindowLayout"/> instance.
	/// </summary>
	public class WindowLayoutsRoot : ISBoxerTreeNode
	{
		public WindowLayoutsRoot(IPropertyTreePanel panel)
			: base(panel)
		{
			Text = Localizers.Terms.WindowLayouts;
			WikiHelpURL = "Window_Layouts";
		}

		public List<WindowLayout> WindowLayouts
		{
			get
			{
				List<WindowLayout> retList = new List<WindowLayout>();
				// Each child is cast to WindowLayoutTreeNode, so the root must hold only layout
				// nodes.
				foreach (WindowLayoutTreeNode tnode in Nodes)
				{
					retList.Add(tnode.WindowLayout);
				}
				return retList;
			}
			set
			{
				// Replaces every child. A null value leaves the root empty.
				Nodes.Clear();
				if (value == null) return;
				foreach (WindowLayout wl in value)
				{
					AddWindowLayout(wl);
				}
			}
		}

		/// <summary>
		/// This is a context menu for when you right click on a window layouts item in the tree.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{

				ContextMenuStrip ctxMenu = new ContextMenuStrip();
				ctxMenu.Items.Add(Localizers.Wizards.WindowLayoutWizard, null, OnWindowLayoutWizard);
				ctxMenu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.WindowLayout), null, OnCreateWindowLayout);

				ctxMenu.Items.Add("-");
				ctxMenu.Items.Add(Localizers.Menus.Sort, null, OnSort);
				ctxMenu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.WindowLayouts), null, OnCopyToClipboard);

				// Clipboard text is parsed on each menu open. A paste item is added only for a
				// boxed layout or a boxed layout list.
				if (Clipboard.ContainsText())
				{
					Box bx = Box.Deserialize(Clipboard.GetText());
					if (bx != null)
					{
						Type t = bx.Type;
						if (t == typeof(WindowLayout))
						{
							ctxMenu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.WindowLayout), null, OnPasteBoxFromClipboard);
						}
						else if (t == typeof(List<WindowLayout>))
						{
							ctxMenu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.WindowLayouts), null, OnPasteBoxFromClipboard);
						}
					}
				}

				return ctxMenu;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}

		void OnSort(object sender, EventArgs e)
		{
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
				return;
			}
			// Sorts the data list and rebuilds the tree from it, rather than reordering nodes.
			Program.ToolkitProfile.WindowLayouts.Sort(CompareNamed);
			Program.MainForm.MainPage.ResetTree();
		}

		/// <summary>
		/// Returns true even when the copy is refused.
		/// </summary>
		public override bool OnCopyToClipboard()
		{
			OnCopyToClipboard(null, null);
			return true;
		}

		void OnCopyToClipboard(object sender, EventArgs e)
		{
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
				return;
			}

			Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.WindowLayouts).Serialize());
		}

		public override ISBoxerPageBase GetPage()
		{
			return new DefaultPage() { Message = DefaultPage.NoProperties + " You can right click this item to create a new Window Layout. Window Layouts designate where to place each window. You can assign a Window Layout to a Character Set." };
		}

		void OnImported(WindowLayout us)
		{
			// Matches by name. If a layout with that name exists, Yes runs us.Copy(existing) and
			// keeps the existing object, and No changes nothing. A new name is appended.
			WindowLayout existing = Program.ToolkitProfile.FindWindowLayout(us.Name);
			if (existing != null)
			{
				if (MessageBox.Show("A Window Layout called '" + us.Name + "' already exists. Replace it with the imported copy?", "Wait!", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					us.Copy(existing);
				}
			}
			else
			{
				Program.ToolkitProfile.WindowLayouts.Add(us);
			}
		}

		void OnWindowLayoutWizard(object sender, EventArgs e)
		{
			// The wizard runs only after pending page edits are committed. After the modal dialog
			// closes, the root is expanded, but no ResetTree is done here.
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishFirst);
				return;
			}
			WindowLayoutWizard wlw = new WindowLayoutWizard(true);
			wlw.ShowDialog();
			Expand();
		}

		WindowLayoutTreeNode FindTreeNode(WindowLayout wl)
		{
			// Returns the first node whose layout is == to wl, or null if there is none.
			foreach (WindowLayoutTreeNode node in Nodes)
			{
				if (node.WindowLayout == wl)
				{
					return node;
				}
			}
			return null;
		}

		void OnCreateWindowLayout(object sender, EventArgs e)
		{
			WindowLayout newWindowLayout = new WindowLayout();
			newWindowLayout.Name = Localizers.Trees.NewTerm(Localizers.Terms.WindowLayout);
			// The first layout is named "Default" when none has that name. Later layouts keep the
			// localized "new" name.
			if (Program.ToolkitProfile.FindWindowLayout("Default") == null)
			{
				newWindowLayout.Name = "Default";
			}
			bool newOut = false;
			WindowLayout newWindowLayout2 = newWindowLayout.OnImported(out newOut);
			// A null result adds nothing. If the same object comes back, a node is added and label
			// editing starts. Otherwise the node of the returned existing layout is selected.
			if (newWindowLayout2 != null)
			{
				if (newWindowLayout2 == newWindowLayout)
				{
					var wsProfileTreeNode = AddWindowLayout(newWindowLayout2);
					Expand();
					wsProfileTreeNode.SafeBeginEdit();
				}
				else
				{
					WindowLayoutTreeNode existing = FindTreeNode(newWindowLayout2);
					if (existing != null)
					{
						Expand();
						TreeView.SelectedNode = existing;
					}
				}
			}
		}

		public WindowLayoutTreeNode AddWindowLayout(WindowLayout wsprofile)
		{
			// Adds only the tree node, not an entry in ToolkitProfile.WindowLayouts.
			WindowLayoutTreeNode wsProfileTreeNode = new WindowLayoutTreeNode(PropertyTreePanel, wsprofile);
			Nodes.Add(wsProfileTreeNode);
			return wsProfileTreeNode;
		}

		public override bool Editable
		{
			get { return false; }
		}

	}
}
