/*
 * A tree node that stands for one Menu in the toolkit profile and opens a MenuRootPage for it. Its
 * context menu offers copy, rename, delete and copy-to-clipboard. Each change goes straight to
 * Program.ToolkitProfile: reordering replaces the profile's Menus with the parent root's list,
 * deleting removes the menu and reports it, and copying adds the copy to the profile before adding
 * it to the parent root.
 */
namespace ISBoxer_Toolkit.TreeNodes
{
	using System;
	using System.Windows.Forms;
	using ISBoxer_Toolkit.Configs.MenuMan;
	using ISBoxer_Toolkit.Controls;
	using ISBoxer_Toolkit.Pages;
	using ISBoxer_Toolkit.Pages.Root;
	using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

	/// <summary>
	/// Represents a <see cref="Menu"/> in the <see cref="MainForm"/>
	/// </summary>
	public class MenuTreeNode : ISBoxerTreeNode
	{
		/// <summary>
		/// Gets the <see cref="Menu"/> this <see cref="TreeNode"/> represents.
		/// </summary>
		public Menu Menu { get; private set; }

		public MenuTreeNode(IPropertyTreePanel panel, Menu menu)
			: base(panel)
		{
			this.Menu = menu;
			this.WikiHelpURL = "Menu";
			this.Text = menu.Name;
		}

		public override bool Reorderable
		{
			get { return true; }
		}

		public override void OnOrderChanged()
		{
			// Reordering only reaches the profile when the parent is a MenusRoot, whose list order
			// then becomes the profile's order.
			MenusRoot root = this.Parent as MenusRoot;
			if (root == null)
				return;
			Program.ToolkitProfile.Menus = root.Menus;
		}

		/// <summary>
		/// Overridden to return the <see cref="Menu"/>'s name.
		/// </summary>
		/// <returns>The <see cref="Menu"/>'s name.</returns>
		public override string ToString()
		{
			return this.Menu.Name;
		}

		/// <summary>
		/// Overridden to return the <see cref="System.Windows.Forms.ContextMenuStrip"/>.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				// Each read builds a fresh strip with four actions, the last set apart by a
				// separator.
				return new ContextMenuStrip()
				{
					Items = {
						{Localizers.Menus.MakeCopy, null, this.OnCopy},
						{Localizers.Menus.Rename, null, this.OnRename},
						{Localizers.Menus.Delete, null, this.OnDelete},
						"-",
						{Localizers.Menus.CopyTerm(Localizers.Terms.Menu), null, this.OnCopyToClipboard}
					},
				};
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}

		public override bool OnCopyToClipboard()
		{
			this.OnCopyToClipboard(null, null);
			return true;
		}

		private void OnCopyToClipboard(object sender, EventArgs e)
		{
			// If the open page cannot finish, nothing is copied; otherwise the boxed Menu is
			// serialized to clipboard text.
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
				return;
			}
			System.Windows.Forms.Clipboard.SetText(Utils.Box.BoxObject(this.Menu).Serialize());
		}

		private void OnRename(object sender, EventArgs e)
		{
			this.SafeBeginEdit();
		}

		private void OnDelete(object sender, EventArgs e)
		{
			// The node leaves the tree only after the user confirms and the profile has dropped
			// the menu.
			if (this.OnDelete())
				this.Remove();
		}

		public override bool OnDelete()
		{
			if (MessageBox.Show("Are you sure you want to delete the Menu '" + this.Menu.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				Program.ToolkitProfile.Menus.Remove(this.Menu);
				Program.ToolkitProfile.ObjectRemoved(this.Menu);
				return true;
			}
			return false;
		}

		public override object GetObject()
		{
			return this.Menu;
		}

		public override bool OnEditLabel(string newtext)
		{
			// Any of these six characters rejects the name, so "Main:1" fails while "Main 1"
			// passes.
			if (newtext.IndexOfAny(new char[] { '[', ']', ':', '"', '\\', '$' }) >= 0)
			{
				MessageBox.Show("The following characters may not be used in a Menu name: [ ] : \\ \" $");
				return false;
			}
			Menu other = Program.ToolkitProfile.FindMenu(newtext);
			// A name owned by another menu is refused without a message; keeping the menu's own
			// name is allowed.
			if (other != null && other != this.Menu)
				return false;
			this.Menu.Name = newtext;
			return true;
		}

		public override ISBoxerPageBase GetPage()
		{
			return new MenuRootPage(this.Menu);
		}

		public override bool Editable
		{
			get { return true; }
		}

		private void OnCopy(object sender, EventArgs e)
		{
			if (!this.PropertyTreePanel.FinishCurrentPage())
				return;
			// The copy gets a derived name, joins the profile list, then is added under the parent
			// root.
			Menu copy = new Menu(this.Menu);
			copy.Name = Localizers.Trees.CopyOfItem(this.Menu.Name);
			Program.ToolkitProfile.Menus.Add(copy);
			MenusRoot root = this.Parent as MenusRoot;
			root.AddMenu(copy);
		}
	}
}
