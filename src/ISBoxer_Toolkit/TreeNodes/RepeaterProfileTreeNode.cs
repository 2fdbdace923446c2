/*
 * Represents one RepeaterProfile and handles duplicate, rename, delete, reorder and clipboard copy
 * against the profile's RepeaterProfiles list. Each change is made in the profile list and in the
 * tree: reorder copies the root's order back, duplicate adds to both, and delete removes from the
 * profile before the node is removed. Renames are rejected when another repeater profile already
 * has the name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Utils;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class RepeaterProfileTreeNode : ISBoxerTreeNode
    {
        public RepeaterProfile RepeaterProfile { get; private set; }
        public RepeaterProfileTreeNode(IPropertyTreePanel panel, RepeaterProfile rprofile)
            : base(panel)
        {
            RepeaterProfile = rprofile;
            WikiHelpURL = "Repeater";

            Text = rprofile.Name;
        }
        public override bool Reorderable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Replaces the profile's RepeaterProfiles with the parent's list in tree order after a
        /// reorder. Nothing happens when the parent is not a RepeaterProfilesRoot.
        /// </summary>
        public override void OnOrderChanged()
        {
            RepeaterProfilesRoot root = Parent as RepeaterProfilesRoot;
            if (root == null) return;
            Program.ToolkitProfile.RepeaterProfiles = root.RepeaterProfiles;
        }
        public override string ToString()
        {
            return RepeaterProfile.Name;
        }
        /// <summary>
        /// Built fresh each time it is read; the setter passes its value to the base class.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return new ContextMenuStrip()
                {
                    Items =
                    {
                        {Localizers.Menus.MakeCopy, null, OnCopy},
                        {Localizers.Menus.Rename, null, OnRename},
                        {Localizers.Menus.Delete, null, OnDelete},
                        "-",
                        {Localizers.Menus.CopyTerm(Localizers.Terms.RepeaterProfile), null, OnCopyToClipboard},
                    }
                };
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }
        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }
        /// <summary>
        /// The current page must commit its edits first, or nothing is copied.
        /// </summary>
        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            Clipboard.SetText(Box.BoxObject(RepeaterProfile).Serialize());
        }
        /// <summary>
        /// Commits the current page and then clones with the copy constructor under a CopyOfItem
        /// name. The clone is added to the profile list and then given a node under the parent
        /// root.
        /// </summary>
        private void OnCopy(object sender, EventArgs e)
        {
            if (!PropertyTreePanel.FinishCurrentPage()) return;
            RepeaterProfile copy = new RepeaterProfile(RepeaterProfile);
            copy.Name = Localizers.Trees.CopyOfItem(RepeaterProfile.Name);
            Program.ToolkitProfile.RepeaterProfiles.Add(copy);
            RepeaterProfilesRoot parentAs = Parent as RepeaterProfilesRoot;
            parentAs.AddRepeaterProfile(copy);
        }
        private void OnRename(object sender, EventArgs e)
        {
            SafeBeginEdit();
        }
        private void OnDelete(object sender, EventArgs e)
        {
            if (OnDelete())
            {
                Remove();
            }
        }
        public override object GetObject()
        {
            return RepeaterProfile;
        }
        /// <summary>
        /// Choosing No returns false and keeps everything. Choosing Yes removes the profile and
        /// then calls ObjectRemoved.
        /// </summary>
        public override bool OnDelete()
        {
            if (MessageBox.Show("Are you sure you want to delete the Repeater Profile '" + RepeaterProfile.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
            Program.ToolkitProfile.RepeaterProfiles.Remove(RepeaterProfile);
            Program.ToolkitProfile.ObjectRemoved(RepeaterProfile);
            return true;
        }
        /// <summary>
        /// Refuses a name held by a different repeater profile. Matching itself is allowed, so the
        /// current name can be kept.
        /// </summary>
        public override bool OnEditLabel(string newtext)
        {
            RepeaterProfile rprofile = Program.ToolkitProfile.FindRepeaterProfile(newtext);
            if (rprofile != null && rprofile != RepeaterProfile)
            {
                return false;
            }
            RepeaterProfile.Name = newtext;
            return true;
        }
        public override bool Editable
        {
            get
            {
                return true;
            }
        }
        public override Pages.ISBoxerPageBase GetPage()
        {
            return new RepeaterProfileRootPage(RepeaterProfile);
        }
    }
}
