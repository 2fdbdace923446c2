using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one ClickBarTreeNode per Click Bar of the profile.
    /// </summary>
    public class ClickBarsRoot : ISBoxerTreeNode
    {
        public ClickBarsRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Localizers.Terms.ClickBars;
            WikiHelpURL = "Click_Bars";
        }

        /// <summary>
        /// The Click Bars in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<ClickBar> ClickBars
        {
            get
            {
                List<ClickBar> list = new List<ClickBar>();
                foreach (ClickBarTreeNode node in Nodes)
                    list.Add(node.ClickBar);
                return list;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (ClickBar clickbar in value)
                    AddClickBar(clickbar);
            }
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage()
            {
                Message = DefaultPage.NoProperties + " You can right click this item to create a new Click Bar. Create your Click Bars here, then add them to Characters.",
            };
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.ClickBar), null, OnCreateClickBar);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.Sort, null, OnSort);
                menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.ClickBars), null, OnCopyToClipboard);
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        Type t = box.Type;
                        if (t == typeof(ClickBar))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.ClickBar), null, OnPasteBoxFromClipboard);
                        else if (t == typeof(List<ClickBar>))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.ClickBars), null, OnPasteBoxFromClipboard);
                    }
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        private ClickBarTreeNode FindTreeNode(ClickBar clickbar)
        {
            foreach (ClickBarTreeNode node in Nodes)
            {
                if (node.ClickBar == clickbar)
                    return node;
            }
            return null;
        }

        private void OnCreateClickBar(object sender, EventArgs e)
        {
            ClickBar clickbar = new ClickBar() { Name = Localizers.Trees.NewTerm(Localizers.Terms.ClickBar) };
            bool stop;
            ClickBar added = clickbar.OnImported(out stop);
            if (added == null)
                return;
            Expand();
            if (added == clickbar)
            {
                AddClickBar(added).SafeBeginEdit();
                return;
            }
            ClickBarTreeNode existing = FindTreeNode(added);
            if (existing != null)
                TreeView.SelectedNode = existing;
        }

        private void OnSort(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
                return;
            }
            Program.ToolkitProfile.ClickBars.Sort(CompareNamed);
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
            Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.ClickBars).Serialize());
        }

        public ClickBarTreeNode AddClickBar(ClickBar clickbar)
        {
            ClickBarTreeNode node = new ClickBarTreeNode(PropertyTreePanel, clickbar);
            Nodes.Add(node);
            return node;
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}
