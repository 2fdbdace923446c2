using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one VirtualFileTreeNode per Virtual File of the profile.
    /// </summary>
    public class VirtualFilesRoot : ISBoxerTreeNode
    {
        public VirtualFilesRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Localizers.Terms.VirtualFiles;
            WikiHelpURL = "Virtual_Files";
        }

        /// <summary>
        /// The Virtual Files in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<VirtualFile> VirtualFiles
        {
            get
            {
                List<VirtualFile> list = new List<VirtualFile>();
                foreach (VirtualFileTreeNode node in Nodes)
                    list.Add(node.VirtualFile);
                return list;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (VirtualFile virtualfile in value)
                    AddVirtualFile(virtualfile);
            }
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage()
            {
                Message = DefaultPage.NoProperties + " You can right click this item to create a new Virtual File. A Virtual File lets a game open another file in place of the original; add Virtual Files to Characters or Character Sets to give the new file name.",
            };
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Wizards.VirtualFileWizard, null, OnVirtualFileWizard);
                menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.VirtualFile), null, OnCreateVirtualFile);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.Sort, null, OnSort);
                menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.VirtualFiles), null, OnCopyToClipboard);
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        Type t = box.Type;
                        if (t == typeof(VirtualFile))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.VirtualFile), null, OnPasteBoxFromClipboard);
                        else if (t == typeof(List<VirtualFile>))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.VirtualFiles), null, OnPasteBoxFromClipboard);
                    }
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        private void OnVirtualFileWizard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            VirtualFileWizard wiz = new VirtualFileWizard();
            wiz.ShowDialog();
            Program.MainForm.MainPage.ResetAllChanges();
            Expand();
        }

        private void OnCreateVirtualFile(object sender, EventArgs e)
        {
            VirtualFile virtualfile = new VirtualFile();
            virtualfile.Name = Localizers.Trees.NewTerm(Localizers.Terms.VirtualFile);
            Program.ToolkitProfile.VirtualFiles.Add(virtualfile);
            VirtualFileTreeNode node = AddVirtualFile(virtualfile);
            Expand();
            node.SafeBeginEdit();
        }

        private void OnSort(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
                return;
            }
            Program.ToolkitProfile.VirtualFiles.Sort(CompareNamed);
            Program.MainForm.MainPage.ResetTree();
        }

        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }

        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.VirtualFiles).Serialize());
        }

        public VirtualFileTreeNode AddVirtualFile(VirtualFile virtualfile)
        {
            VirtualFileTreeNode node = new VirtualFileTreeNode(PropertyTreePanel, virtualfile);
            Nodes.Add(node);
            return node;
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}
