using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one KeyMapTreeNode per Key Map of the profile, each with
    /// its Mapped Keys below it (so they can be dragged to another Key Map).
    /// </summary>
    public class KeyMapsRoot : ISBoxerTreeNode
    {
        public KeyMapsRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Localizers.Terms.KeyMaps;
            WikiHelpURL = "Key_Maps";
        }

        /// <summary>
        /// The Key Maps in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<KeyMap> KeyMaps
        {
            get
            {
                List<KeyMap> list = new List<KeyMap>();
                foreach (KeyMapTreeNode node in Nodes)
                    list.Add(node.KeyMap);
                return list;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (KeyMap keymap in value)
                    AddKeyMap(keymap);
            }
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage()
            {
                Message = DefaultPage.NoProperties + " You can right click this item to create a new Key Map. A Key Map is a collection of Mapped Keys; assign Key Maps to Character Sets or Characters.",
            };
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.KeyMap), null, OnCreateKeyMap);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.Sort, null, OnSort);
                menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.KeyMaps), null, OnCopyToClipboard);
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        Type t = box.Type;
                        if (t == typeof(KeyMap))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.KeyMap), null, OnPasteBoxFromClipboard);
                        else if (t == typeof(List<KeyMap>))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.KeyMaps), null, OnPasteBoxFromClipboard);
                    }
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        private void OnCreateKeyMap(object sender, EventArgs e)
        {
            KeyMap keymap = new KeyMap();
            keymap.Name = Localizers.Trees.NewTerm(Localizers.Terms.KeyMap);
            Program.ToolkitProfile.KeyMaps.Add(keymap);
            KeyMapTreeNode node = AddKeyMap(keymap);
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
            Program.ToolkitProfile.KeyMaps.Sort(CompareNamed);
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
            Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.KeyMaps).Serialize());
        }

        public KeyMapTreeNode AddKeyMap(KeyMap keymap)
        {
            KeyMapTreeNode node = new KeyMapTreeNode(PropertyTreePanel, keymap);
            if (keymap.Mappings != null)
            {
                foreach (MappedKey mappedkey in keymap.Mappings)
                    node.AddMappedKey(mappedkey);
            }
            Nodes.Add(node);
            return node;
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}
