/*
 * Builds tree nodes for virtual files: one per VirtualFile in the toolkit profile, and one per
 * VirtualFileTarget. The VirtualFile node keeps Program.ToolkitProfile in step with the tree. A
 * confirmed delete removes the file from the profile's list and reports the removal. A reorder
 * replaces the profile's list with the parent's order. A rename is refused when another virtual
 * file already has the name. Clipboard export serializes the file through Box, but only after the
 * main page has finished.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class VirtualFileTreeNode : ISBoxerTreeNode
    {
        public VirtualFile VirtualFile { get; private set; }

        public VirtualFileTreeNode(IPropertyTreePanel panel, VirtualFile virtualfile) : base(panel)
        {
            this.VirtualFile = virtualfile;
            this.WikiHelpURL = "Virtual_File";
            this.Text = VirtualFile.Name;
        }
        public override bool Reorderable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// When sibling order changes, the parent's VirtualFiles is assigned to the profile so the
        /// stored order matches the tree; a node outside a VirtualFilesRoot changes nothing.
        /// </summary>
        public override void OnOrderChanged()
        {
            VirtualFilesRoot x = this.Parent as VirtualFilesRoot;

            if (x == null)
            {
                return;
            }

            Program.ToolkitProfile.VirtualFiles = x.VirtualFiles;

        }

        public override ContextMenuStrip ContextMenuStrip
        {
            set
            {
                base.ContextMenuStrip = value;
            }
            // A new strip is built on every read, so a value given to the setter is kept by the
            // base class but never returned here.
            get
            {
                ContextMenuStrip strip = new ContextMenuStrip()
                {
                    Items =
					{
						{ Localizers.Menus.Rename, null, OnRename },
						{ Localizers.Menus.Delete, null, OnDelete },
						"-",
						{ "Copy Virtual File to Clipboard", null, OnCopyToClipboard },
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
            // The open page must finish before copying; if it cannot, a message is shown and the
            // clipboard is left as it was.
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }

            Clipboard.SetText(Box.BoxObject(this.VirtualFile).Serialize());
        }
        void OnDelete(object sender, EventArgs e)
        {
            // The node leaves the tree only after the user confirmed and the file was removed from
            // the profile.
            if (this.OnDelete())
            {
                this.Remove();
            }
        }
        void OnRename(object sender, EventArgs e)
        {
            this.SafeBeginEdit();
        }
        public override bool OnDelete()
        {
            // Answering No returns false and leaves the profile untouched; Yes removes the file
            // from the list first and then calls ObjectRemoved for it.
            if (MessageBox.Show("Are you sure you want to delete the Virtual File '" + this.VirtualFile.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Program.ToolkitProfile.VirtualFiles.Remove(this.VirtualFile);
                Program.ToolkitProfile.ObjectRemoved(VirtualFile);
                return true;
            }
            return false;
        }
        public override string ToString()
        {
            return this.VirtualFile.Name;
        }
        public override bool OnEditLabel(string newtext)
        {
            // Renaming to the node's own current name finds this same object and is allowed; a
            // name held by a different virtual file returns false, and the old name stays.
            VirtualFile existing = Program.ToolkitProfile.FindVirtualFile(newtext);
            if (existing != null && existing != this.VirtualFile)
            {
                return false;
            }
            else
            {
                this.VirtualFile.Name = newtext;
                return true;
            }
        }
        public override object GetObject()
        {
            return VirtualFile;
        }
        public override bool Editable
        {
            get
            {
                return true;
            }
        }
        public override ISBoxerPageBase GetPage()
        {
            return new VirtualFileRootPage(this.VirtualFile);
        }
    }
    public class VirtualFileTargetTreeNode : DeletableTreeNode
    {
        public VirtualFileTarget VirtualFileTarget { get; private set; }

        /// <summary>
        /// The node text is taken from VirtualFileString once, at construction, and Tag points at
        /// the same target object.
        /// </summary>
        public VirtualFileTargetTreeNode(IPropertyTreePanel panel, VirtualFileTarget vtarget) : base(panel, vtarget.VirtualFileString)
        {
            this.VirtualFileTarget = vtarget;
            this.Tag = vtarget;
        }
        public override ISBoxerPageBase GetPage()
        {
            return new VirtualFileTargetPage(this.VirtualFileTarget);
        }
    }
}
