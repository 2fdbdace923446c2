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
    /// Section of the main tree holding one CharacterSetTreeNode per Character Set of the profile.
    /// </summary>
    public class CharacterSetsRoot : ISBoxerTreeNode
    {
        public CharacterSetsRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Localizers.Terms.CharacterSets;
            WikiHelpURL = "Character_Sets";
        }

        /// <summary>
        /// The Character Sets in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<CharacterSet> CharacterSets
        {
            get
            {
                List<CharacterSet> list = new List<CharacterSet>();
                foreach (CharacterSetTreeNode node in Nodes)
                    list.Add(node.CharacterSet);
                return list;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (CharacterSet characterset in value)
                    AddCharacterSet(characterset);
            }
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage()
            {
                Message = DefaultPage.NoProperties + " You can right click this item to create a new Character Set. A Character Set is a team of Characters played together, one Character in each Slot.",
            };
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.CharacterSet), null, OnCreateCharacterSet);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.Sort, null, OnSort);
                menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.CharacterSets), null, OnCopyToClipboard);
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        Type t = box.Type;
                        if (t == typeof(CharacterSet))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.CharacterSet), null, OnPasteBoxFromClipboard);
                        else if (t == typeof(List<CharacterSet>))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.CharacterSets), null, OnPasteBoxFromClipboard);
                    }
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        private CharacterSetTreeNode FindTreeNode(CharacterSet characterset)
        {
            foreach (CharacterSetTreeNode node in Nodes)
            {
                if (node.CharacterSet == characterset)
                    return node;
            }
            return null;
        }

        private void OnCreateCharacterSet(object sender, EventArgs e)
        {
            CharacterSet characterset = new CharacterSet() { Name = Localizers.Trees.NewTerm(Localizers.Terms.CharacterSet) };
            bool stop;
            CharacterSet added = characterset.OnImported(out stop);
            if (added == null)
                return;
            Expand();
            if (added == characterset)
            {
                AddCharacterSet(added).SafeBeginEdit();
                return;
            }
            CharacterSetTreeNode existing = FindTreeNode(added);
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
            Program.ToolkitProfile.CharacterSets.Sort(CompareNamed);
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
            Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.CharacterSets).Serialize());
        }

        public CharacterSetTreeNode AddCharacterSet(CharacterSet characterset)
        {
            CharacterSetTreeNode node = new CharacterSetTreeNode(PropertyTreePanel, characterset);
            Nodes.Add(node);
            return node;
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}
