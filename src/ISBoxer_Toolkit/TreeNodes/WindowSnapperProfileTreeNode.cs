/*
 * Shows one window layout as a tree node that opens the layout's root page. Its context menu can
 * copy, rename, delete, export the layout to a file or copy it to the clipboard. Copies and
 * deletions change Program.ToolkitProfile.WindowSnapperProfiles first, and the tree follows after.
 * Renames must be unique across the whole toolkit profile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.TreeNodes
{
	public class WindowSnapperProfileTreeNode : ISBoxerTreeNode
	{
		public WindowSnapperProfile WindowSnapperProfile { get; private set; }
		
		public WindowSnapperProfileTreeNode(Controls.PropertyTreePanel panel, WindowSnapperProfile wsprofile)
			: base(panel)
		{
			this.WindowSnapperProfile = wsprofile;
			this.Text = wsprofile.Name;
		}

		public override ISBoxerPageBase GetPage()
		{
			return new WindowSnapperRootPage(this.WindowSnapperProfile);
		}

		void OnCopy(object sender, EventArgs e)
		{
			if (!this.PropertyTreePanel.FinishCurrentPage())
				return;

			// The parent is expected to be the layouts root node, which creates the node for the
			// copy.
			WindowSnapperProfilesRoot wsrootnode = this.Parent as WindowSnapperProfilesRoot;
			var cprofile = new WindowSnapperProfile(this.WindowSnapperProfile);
			cprofile.Name = "Copy of " + this.WindowSnapperProfile.Name;
			// The copy gets the prefixed name and is registered in the toolkit profile before its
			// node is added and put into label edit.
			Program.ToolkitProfile.WindowSnapperProfiles.Add(cprofile);
			wsrootnode.AddWindowSnapperProfile(cprofile).BeginEdit();
		}
		void OnDelete(object sender, EventArgs e)
		{
			if (OnDelete())
				this.Remove();
		}
		void OnRename(object sender, EventArgs e)
		{
			this.BeginEdit();
		}

		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				var cm = new ContextMenuStrip();
				cm.Items.Add("Copy", null, OnCopy);
				cm.Items.Add("Rename (F2)", null, OnRename);
				cm.Items.Add("Delete (Del)", null, OnDelete);
				cm.Items.Add("-");
				cm.Items.Add("Export Window Layout to File", null, OnExport);
				cm.Items.Add("Copy Window Layout to Clipboard", null, OnCopyToClipboard);
				return cm;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}
		void OnCopyToClipboard(object sender, EventArgs e)
		{
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show("Please finish up on the current page before exporting.");
				return;
			}
			// The layout is boxed and serialized to text, the same form used for clipboard copies
			// of mapped keys.
			System.Windows.Forms.Clipboard.SetText(Utils.Box.BoxObject(this.WindowSnapperProfile).Serialize());
		}
		void OnExport(object sender, EventArgs e)
		{
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show("Please finish up on the current page before exporting.");
				return;
			}
			// A layout named Main is offered as Main.WindowLayout.XML, and AddExtension with
			// DefaultExt adds .XML when the user types a name without it.
			var ofd = new SaveFileDialog()
			{
				FileName = this.WindowSnapperProfile.Name + ".WindowLayout.XML",
				DefaultExt = ".XML",
				AddExtension = true,
				Filter = "ISBoxer Toolkit Window Layout Files|*.WindowLayout.XML|All Files|*.*",
			};
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				// Writes only when the dialog returns OK; a cancelled dialog writes nothing.
				this.WindowSnapperProfile.Store(ofd.FileName);
			}
		}
		public override bool OnDelete()
		{
			// After confirmation the layout leaves the toolkit profile list, and the caller
			// removes the node.
			if (MessageBox.Show("Are you sure you want to delete the Window Layout '" + this.WindowSnapperProfile.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				Program.ToolkitProfile.WindowSnapperProfiles.Remove(this.WindowSnapperProfile);
				return true;
			}
			return false;
		}
		public override string ToString()
		{
			return WindowSnapperProfile.Name;
		}
		public override bool OnEditLabel(string newtext)
		{
			// The name lookup spans all layouts; renaming to the layout's own current name is
			// allowed.
			var wsp = Program.ToolkitProfile.FindWindowSnapperProfile(newtext);
			if (wsp != null && wsp != this.WindowSnapperProfile)
				return false;
			this.WindowSnapperProfile.Name = newtext;
			return true;
		}
		public override bool Editable
		{
			get
			{
				return true;
			}
		}

		public override object GetObject()
		{
			// Returns the profile itself rather than a wrapper, unlike the mapped key node's
			// paired reference.
			return this.WindowSnapperProfile;
		}
	}
}
