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
    /// Section of the main tree holding one CharacterTreeNode per Character of the profile.
    /// </summary>
    public class CharactersRoot : ISBoxerTreeNode
    {
        public CharactersRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Localizers.Terms.Characters;
            WikiHelpURL = "Characters";
        }

        /// <summary>
        /// The Characters in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<Character> Characters
        {
            get
            {
                List<Character> list = new List<Character>();
                foreach (CharacterTreeNode node in Nodes)
                    list.Add(node.Character);
                return list;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (Character character in value)
                    AddCharacter(character);
            }
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage()
            {
                Message = DefaultPage.NoProperties + " You can right click this item to create a new Character. Characters can then be placed in the Slots of a Character Set.",
            };
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.Character), null, OnCreateCharacter);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.Sort, null, OnSort);
                menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.Characters), null, OnCopyToClipboard);
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        Type t = box.Type;
                        if (t == typeof(Character))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.Character), null, OnPasteBoxFromClipboard);
                        else if (t == typeof(List<Character>))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.Characters), null, OnPasteBoxFromClipboard);
                    }
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        private CharacterTreeNode FindTreeNode(Character character)
        {
            foreach (CharacterTreeNode node in Nodes)
            {
                if (node.Character == character)
                    return node;
            }
            return null;
        }

        private void OnCreateCharacter(object sender, EventArgs e)
        {
            Character character = new Character() { Name = Localizers.Trees.NewTerm(Localizers.Terms.Character) };
            bool stop;
            Character added = character.OnImported(out stop);
            if (added == null)
                return;
            Expand();
            if (added == character)
            {
                AddCharacter(added).SafeBeginEdit();
                return;
            }
            CharacterTreeNode existing = FindTreeNode(added);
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
            Program.ToolkitProfile.Characters.Sort(CompareNamed);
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
            Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.Characters).Serialize());
        }

        public CharacterTreeNode AddCharacter(Character character)
        {
            CharacterTreeNode node = new CharacterTreeNode(PropertyTreePanel, character);
            Nodes.Add(node);
            return node;
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}
