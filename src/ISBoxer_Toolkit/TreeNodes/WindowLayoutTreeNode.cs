/*
 * Builds the tree node for one WindowLayout in the toolkit profile, with menu commands for copy,
 * rename, delete and clipboard export. Each command that changes data updates
 * Program.ToolkitProfile as well as the tree. Copy adds a new layout to the profile and to the
 * parent node, then opens its label for editing. Delete asks first and removes the node only after
 * the profile has dropped the layout. Reordering writes the parent's order back to the profile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class WindowLayoutTreeNode : ISBoxerTreeNode
    {
        public WindowLayout WindowLayout { get; private set; }

        public WindowLayoutTreeNode(IPropertyTreePanel panel, WindowLayout wsprofile) : base(panel)
        {
            this.WindowLayout = wsprofile;
            this.WikiHelpURL = "Window_Layout";
            this.Text = wsprofile.Name;
        }
        public override bool Reorderable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// After a reorder, the profile's WindowLayouts is replaced by the parent's list so the
        /// saved order follows the tree; outside a WindowLayoutsRoot nothing happens.
        /// </summary>
        public override void OnOrderChanged()
        {
            WindowLayoutsRoot x = this.Parent as WindowLayoutsRoot;

            if (x == null)
            {
                return;
            }

            Program.ToolkitProfile.WindowLayouts = x.WindowLayouts;

        }

        public override ISBoxerPageBase GetPage()
        {
            return new WindowLayoutRootPage(this.WindowLayout);
        }

        /// <summary>
        /// If this panel's current page cannot finish, the copy is dropped without a message,
        /// unlike the clipboard path.
        /// </summary>
        void OnCopy(object sender, EventArgs e)
        {
            if (!this.PropertyTreePanel.FinishCurrentPage())
            {
                return;
            }

            // AddWindowLayout is later called on x without a null check, so this command relies on
            // the node sitting under a WindowLayoutsRoot.
            WindowLayoutsRoot x = this.Parent as WindowLayoutsRoot;

            // The new layout is built from this one by the copying constructor, and CopyOfItem
            // derives its name. It goes into the profile before its node is created.
            WindowLayout y = new WindowLayout(this.WindowLayout);
            y.Name = Localizers.Trees.CopyOfItem(this.WindowLayout.Name);

            Program.ToolkitProfile.WindowLayouts.Add(y);
            // Opening the label editor lets the user rename the copy at once; the new name passes
            // through OnEditLabel like any rename.
            x.AddWindowLayout(y).BeginEdit();
        }
        void OnDelete(object sender, EventArgs e)
        {
            if (this.OnDelete())
            {
                this.Remove();
            }
        }
        void OnRename(object sender, EventArgs e)
        {
            this.BeginEdit();
        }
        public override ContextMenuStrip ContextMenuStrip
        {
            set
            {
                base.ContextMenuStrip = value;
            }
            get
            {
                // A new strip is built on each read, so the value passed to the setter is stored
                // in the base class but never returned here.
                ContextMenuStrip strip = new ContextMenuStrip()
                {
                    Items =
					{
						{ Localizers.Menus.MakeCopy, null, OnCopy },
						{ Localizers.Menus.Rename, null, OnRename },
						{ Localizers.Menus.Delete, null, OnDelete },
						"-",
						{ Localizers.Menus.CopyTerm( Localizers.Terms.WindowLayout), null, OnCopyToClipboard },
					}
                }; return strip;
            }
        }
        /// <summary>
        /// Returns true even when the copy was refused because the page could not finish.
        /// </summary>
        public override bool OnCopyToClipboard()
        {
            this.OnCopyToClipboard(null, null);
            return true;
        }
        void OnCopyToClipboard(object sender, EventArgs e)
        {
            // The main page must finish first; otherwise a message is shown and the clipboard
            // keeps its old content.
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }

            Clipboard.SetText(Box.BoxObject(this.WindowLayout).Serialize());
        }
        public override bool OnDelete()
        {
            // No returns false with the profile unchanged; Yes removes the layout from the list,
            // then reports it through ObjectRemoved.
            if (MessageBox.Show("Are you sure you want to delete the Window Layout '" + this.WindowLayout.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Program.ToolkitProfile.WindowLayouts.Remove(this.WindowLayout);
                Program.ToolkitProfile.ObjectRemoved(WindowLayout);
                return true;
            }
            return false;
        }
        public override string ToString()
        {
            return this.WindowLayout.Name;
        }
        public override bool OnEditLabel(string newtext)
        {
            // A name found on this same layout is accepted, so renaming to the current name
            // succeeds; a name used by another layout returns false and keeps the old name.
            WindowLayout existing = Program.ToolkitProfile.FindWindowLayout(newtext);
            if (existing != null && existing != this.WindowLayout)
            {
                return false;
            }
            else
            {
                this.WindowLayout.Name = newtext;
                return true;
            }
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
            return WindowLayout;
        }
    }
}
