/*
 * Represents one KeyMap in the tree and handles rename, delete, duplicate, reorder and clipboard
 * copy, keeping the profile's KeyMaps list in step with the tree. MappedKeyTreeNode children are
 * added through AddMappedKey. Deleting asks for confirmation, removes the map from the profile and
 * then notifies the profile through ObjectRemoved. A rename is rejected when a different key map
 * already has the new name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Utils;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class KeyMapTreeNode : ISBoxerTreeNode
    {
        /// <summary>
        /// Set once in the constructor; the node's Text is copied from its Name at that time.
        /// </summary>
        public KeyMap KeyMap{ get; private set; }
        public KeyMapTreeNode(IPropertyTreePanel panel, KeyMap keymap)
            : base(panel)
        {
            KeyMap = keymap;
            Text = keymap.Name;
            WikiHelpURL = "Key_Map";
        }
        /// <summary>
        /// Built fresh on every read. The setter goes to the base class, and this getter ignores
        /// it.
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
                        {Localizers.Menus.CopyTerm(Localizers.Terms.KeyMap), null, OnCopyToClipboard},
                    }
                };
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }
        public override bool Reorderable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// After a drag reorder, the profile's list is replaced by the parent's KeyMaps in tree
        /// order. Nothing changes if the parent is not a KeyMapsRoot.
        /// </summary>
        public override void OnOrderChanged()
        {
            KeyMapsRoot root = Parent as KeyMapsRoot;
            if (root == null) return;
            Program.ToolkitProfile.KeyMaps = root.KeyMaps;
        }
        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }
        /// <summary>
        /// The current page must commit its edits first so that the boxed KeyMap is current.
        /// </summary>
        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            Clipboard.SetText(Box.BoxObject(KeyMap).Serialize());
        }
        /// <summary>
        /// Commits the current page, then stores this key map to the chosen file, with the map's
        /// name as the default file name.
        /// </summary>
        private void OnExport(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            SaveFileDialog ofd = new SaveFileDialog()
            {
                FileName = KeyMap.Name + ".XML",
                DefaultExt = ".XML",
                AddExtension = true,
                Filter = "ISBoxer Toolkit XML Files|*.XML|All Files|*.*"
            };
            if (ofd.ShowDialog() != DialogResult.OK) return;

            KeyMap.Store(ofd.FileName);
        }

        /// <summary>
        /// The copy is made with the copy constructor and named by CopyOfItem. It is added to the
        /// profile first and then to the parent node. ResetStepGuids is called on each mapped key
        /// of the copy, not the original, so the steps in the duplicate get their own identifiers.
        /// </summary>
        private void OnCopy(object sender, EventArgs e)
        {
            if (!PropertyTreePanel.FinishCurrentPage()) return;
            KeyMap copy = new KeyMap(KeyMap);
            copy.Name = Localizers.Trees.CopyOfItem(KeyMap.Name);
            Program.ToolkitProfile.KeyMaps.Add(copy);
            KeyMapsRoot parentAs = Parent as KeyMapsRoot;
            if (copy.Mappings != null)
                foreach (MappedKey i in copy.Mappings)
                {
                    i.ResetStepGuids();
                }
            parentAs.AddKeyMap(copy);
        }
        public override object GetObject()
        {
            return KeyMap;
        }
        public MappedKeyTreeNode AddMappedKey(MappedKey mappedkey)
        {
            MappedKeyTreeNode node = new MappedKeyTreeNode(PropertyTreePanel, KeyMap, mappedkey);
            Nodes.Add(node);
            return node;
        }
        private void OnRename(object sender, EventArgs e)
        {
            SafeBeginEdit();
        }
        /// <summary>
        /// The node leaves the tree only if the confirmation was accepted.
        /// </summary>
        private void OnDelete(object sender, EventArgs e)
        {
            if (OnDelete())
            {
                Remove();
            }
        }
        /// <summary>
        /// Choosing No returns false and changes nothing. Choosing Yes removes the map from the
        /// profile list and then reports the removal through ObjectRemoved.
        /// </summary>
        public override bool OnDelete()
        {
            if (MessageBox.Show("Are you sure you want to delete the Key Map '" + KeyMap.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
            Program.ToolkitProfile.KeyMaps.Remove(KeyMap);
            Program.ToolkitProfile.ObjectRemoved(KeyMap);
            return true;
        }
        /// <summary>
        /// A name is refused only when it belongs to another key map. Finding this same map is
        /// allowed, so re-entering the current name succeeds.
        /// </summary>
        public override bool OnEditLabel(string newtext)
        {
            KeyMap kmap = Program.ToolkitProfile.FindKeyMap(newtext);
            if (kmap != null && kmap != KeyMap)
            {
                return false;
            }
            KeyMap.Name = newtext;
            return true;
        }
        public override string ToString()
        {
            return KeyMap.Name;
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
            return new KeyMapRootPage(this, KeyMap);
        }
    }
}
