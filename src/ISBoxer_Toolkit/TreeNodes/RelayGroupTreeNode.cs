/*
 * Represents one RelayGroup, shown to users as an Action Target Group, and handles rename, delete,
 * reorder and clipboard copy against the profile's RelayGroups list. Reordering writes the parent
 * root's order back to the profile. Renames must avoid a fixed set of reserved characters and
 * names already used by another group. Deleting asks for confirmation before removing the group
 * from the profile and notifying it.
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
    public class RelayGroupTreeNode : ISBoxerTreeNode
    {
        public RelayGroup RelayGroup { get; private set; }
        public RelayGroupTreeNode(IPropertyTreePanel panel, RelayGroup rgroup)
            : base(panel)
        {
            RelayGroup = rgroup;
            WikiHelpURL = "Action_Target_Group";

            Text = rgroup.Name;
        }
        public override bool Reorderable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// After a drag reorder, the profile's RelayGroups is replaced by the parent's list in tree
        /// order. Nothing happens outside a RelayGroupsRoot.
        /// </summary>
        public override void OnOrderChanged()
        {
            RelayGroupsRoot root = Parent as RelayGroupsRoot;
            if (root == null) return;
            Program.ToolkitProfile.RelayGroups = root.RelayGroups;
        }
        public override string ToString()
        {
            return RelayGroup.Name;
        }
        /// <summary>
        /// Built fresh on every read, with rename, delete and clipboard copy; the assigned value
        /// goes only to the base class.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return new ContextMenuStrip()
                {
                    Items =
                    {
                        {Localizers.Menus.Rename, null, OnRename},
                        {Localizers.Menus.Delete, null, OnDelete},
                        "-",
                        {Localizers.Menus.CopyTerm(Localizers.Terms.ActionTargetGroup), null, OnCopyToClipboard},
                    }
                };
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }
        private void OnAddAllCharacters(object sender, EventArgs e)
        {

        }


        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }
        /// <summary>
        /// Commits the current page before boxing the group onto the clipboard as serialized text.
        /// </summary>
        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            Clipboard.SetText(Box.BoxObject(RelayGroup).Serialize());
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
        /// <summary>
        /// Choosing No returns false, so the menu handler keeps the node. Choosing Yes removes the
        /// group and calls ObjectRemoved.
        /// </summary>
        public override bool OnDelete()
        {
            if (MessageBox.Show("Are you sure you want to delete the Action Target Group '" + RelayGroup.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
            Program.ToolkitProfile.RelayGroups.Remove(RelayGroup);
            Program.ToolkitProfile.ObjectRemoved(RelayGroup);
            return true;
        }
        public override object GetObject()
        {
            return RelayGroup;
        }
        /// <summary>
        /// The character check comes first and shows a message. For example, "Group:1" is rejected
        /// because of ':'. A name already used by a different group is then rejected with no
        /// message. Keeping this group's own name is allowed.
        /// </summary>
        public override bool OnEditLabel(string newtext)
        {
            if (newtext.IndexOfAny(new char[] { '(', ')', ':', ',', '.', '~', '&', '|', '%', '"', '#' }) >= 0)
            {
                MessageBox.Show("The following characters may not be used in an Action Target Group name: ( ) : , . ~ & | % \" #");
                return false;
            }
            RelayGroup rgroup = Program.ToolkitProfile.FindRelayGroup(newtext);
            if (rgroup != null && rgroup != RelayGroup)
            {
                return false;
            }
            RelayGroup.Name = newtext;
            return true;
        }
        public override Pages.ISBoxerPageBase GetPage()
        {
            return new RelayGroupRootPage(RelayGroup);
        }
        public override bool Editable
        {
            get
            {
                return true;
            }
        }
    }
}
