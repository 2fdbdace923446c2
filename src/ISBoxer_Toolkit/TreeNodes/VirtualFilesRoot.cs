/*
 * Binds the Virtual Files section of the tree to the profile's VirtualFiles list through
 * ProfileListRoot, supplying the list, the way to make a new named object and the node that shows
 * it. It also puts a wizard entry in the section's context menu. Before the wizard opens, the
 * current page must finish; after the wizard closes, the main page's ResetAllChanges runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one VirtualFileTreeNode per Virtual File of the profile.
    /// </summary>
    public class VirtualFilesRoot : ProfileListRoot<VirtualFile, VirtualFileTreeNode>
    {
        public VirtualFilesRoot(IPropertyTreePanel panel)
            : base(panel, Localizers.Terms.VirtualFile, Localizers.Terms.VirtualFiles, "Virtual_Files",
                "You can right click this item to create a new Virtual File. A Virtual File lets a game open another file in place of the original; add Virtual Files to Characters or Character Sets to give the new file name.")
        {
        }

        /// <summary>
        /// The Virtual Files in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<VirtualFile> VirtualFiles
        {
            get { return Items; }
            set { Items = value; }
        }

        protected override List<VirtualFile> ProfileList
        {
            get { return Program.ToolkitProfile.VirtualFiles; }
        }

        protected override VirtualFile NewItem(string name)
        {
            return new VirtualFile() { Name = name };
        }

        protected override VirtualFileTreeNode NewTreeNode(VirtualFile virtualfile)
        {
            return new VirtualFileTreeNode(PropertyTreePanel, virtualfile);
        }

        protected override void AddCreateItems(ContextMenuStrip menu)
        {
            // The wizard item is added first, so it sits above the plain create item from the base
            // class; the base menu then adds a separator, sort, copy and paste.
            menu.Items.Add(Localizers.Wizards.VirtualFileWizard, null, OnVirtualFileWizard);
            base.AddCreateItems(menu);
        }

        private void OnVirtualFileWizard(object sender, EventArgs e)
        {
            // When the current page refuses to finish, a message is shown and the wizard never
            // opens.
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            VirtualFileWizard wiz = new VirtualFileWizard();
            wiz.ShowDialog();
            // This runs whether the wizard was completed or cancelled, because the ShowDialog
            // result is not checked; the section is expanded afterwards.
            Program.MainForm.MainPage.ResetAllChanges();
            Expand();
        }

        /// <summary>
        /// Only the tree changes here: the node is added at the end without putting virtualfile
        /// into ProfileList, unlike the create menu, which goes through AddToProfile.
        /// </summary>
        public VirtualFileTreeNode AddVirtualFile(VirtualFile virtualfile)
        {
            return AddItem(virtualfile);
        }
    }
}
