/*
 * Tree node for one Character in the profile, backed by the Character from the constructor. It
 * handles rename with duplicate and validity checks, copy, delete, reorder and clipboard copy, all
 * written straight into Program.ToolkitProfile.Characters. When the character yields WoW bindings,
 * its menu also offers to turn them into a new Key Map named "WoW Key Bindings", after which the
 * whole tree is rebuilt.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;

using ISBoxer_Toolkit.Games.WoW;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Pages.Root;
using System.Collections.Generic;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class CharacterTreeNode : ISBoxerTreeNode
    {
        public Character Character { get; private set; }
        public CharacterTreeNode(IPropertyTreePanel panel, Character character) : base(panel) {
            Character = character;
            Text = character.Name;
            WikiHelpURL = "Character";
        }

        /// <summary>
        /// Built anew on each access; the WoW item is added only when GetWoWBindings returns
        /// bindings at that moment.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.MakeCopy, null, OnCopy);
                menu.Items.Add(Localizers.Menus.Rename, null, OnRename);
                menu.Items.Add(Localizers.Menus.Delete, null, OnDelete);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.Character), null, OnCopyToClipboard);
                WoWBindings wow = Character.GetWoWBindings();
                if (wow != null) {
                    menu.Items.Add("Generate WoW Key Bindings Key Map", null, OnGenerateWoWKeyBindings);
                }
                return menu;
            }

            set
            {
                base.ContextMenuStrip = value;
            }
        }

        public override bool Reorderable { get { return true; } }
        /// <summary>
        /// Saves the dragged order by replacing the profile's Characters list with the root's list;
        /// does nothing if the parent is not a CharactersRoot.
        /// </summary>
        public override void OnOrderChanged() {
            CharactersRoot root = Parent as CharactersRoot;
            if(root == null) { return; }
            Program.ToolkitProfile.Characters = root.Characters;
        }

        /// <summary>
        /// Builds a holding Key Map with one mapped key per WoW binding. Each key has one step with
        /// one Keystroke aimed at "self". Bindings that ISKeyCombo.FromWoWBind cannot turn into a
        /// valid combo are skipped.
        /// </summary>
        void OnGenerateWoWKeyBindings(object sender, EventArgs e) {
            if (!Program.MainForm.MainPage.FinishCurrentPage()) {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }

            // Read again here rather than kept from when the menu was built, so the map reflects
            // the bindings at click time.
            WoWBindings bindings = Character.GetWoWBindings();
            KeyMap km = new KeyMap() {
                Name = "WoW Key Bindings",
                Hold = true
            };
            foreach (KeyValuePair<string, string> kvp in bindings.Bindings) {
                ISKeyCombo kc = ISKeyCombo.FromWoWBind(kvp.Value);
                if (!ISKeyCombo.IsNullOrInvalid(kc)) {
                    MappedKey macro = new MappedKey() { Name = kvp.Key };
                    Step s = new Step();
                    s.Actions = new List<MappedKeyAction>();
                    Keystroke k = new Keystroke() { Target = "self", Combo = new FullISKeyCombo(kc.ToString()) };
                    s.Actions.Add(k);
                    macro.Steps.Add(s);
                    km.Mappings.Add(macro);
                }
            }
            // Makes sure a mapped key named INTERACTTARGET exists. If no binding produced one, it
            // is added with no steps.
            if (km.FindMappedKey("INTERACTTARGET") == null) {
                MappedKey tab = new MappedKey() { Name = "INTERACTTARGET" };
                km.Mappings.Add(tab);
            }

            // Hands the finished map to OnImported, then rebuilds the tree so the new map shows
            // up.
            km.OnImported();
            Program.MainForm.MainPage.ResetTree();
        }

        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }

        /// <summary>
        /// Refuses to copy until the current page is committed, so the clipboard holds the saved
        /// state of the character.
        /// </summary>
        void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            Clipboard.SetText(ISBoxer_Toolkit.Utils.Box.BoxObject(Character).Serialize());
        }

        /// <summary>
        /// Duplicates the character under the name from CopyOfItem, adds it to the profile, adds a
        /// node for it under the CharactersRoot parent, and starts a rename on it.
        /// </summary>
        void OnCopy(object sender, EventArgs e)
        {
            if (!PropertyTreePanel.FinishCurrentPage()) { return; }
            Configs.Character New = new Configs.Character(Character);
            New.Name = Localizers.Trees.CopyOfItem(Character.Name);
            Program.ToolkitProfile.Characters.Add(New);
            CharactersRoot root = Parent as CharactersRoot;
            root.AddCharacter(New).SafeBeginEdit();
        }

        void OnDelete(object sender, EventArgs e)
        {
            if (OnDelete())
            {
                Remove();
            }
        }

        void OnRename(object sender, EventArgs e)
        {
            SafeBeginEdit();
        }

        /// <summary>
        /// Removes the character from the profile and calls ObjectRemoved only after the user
        /// answers Yes; the return value tells the caller whether to remove the node.
        /// </summary>
        public override bool OnDelete()
        {
            if (MessageBox.Show("Are you sure you want to delete the Character '" + Character.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Program.ToolkitProfile.Characters.Remove(Character);
                Program.ToolkitProfile.ObjectRemoved(Character);
                return true;
            }
            return false;
        }

        public override string ToString() {
            return Character.Name;
        }

        /// <summary>
        /// Refuses a name already held by a different character. Keeping its own name is allowed
        /// because of the reference check. Names failing IsValidName are refused with a message.
        /// </summary>
        public override bool OnEditLabel(string newtext) {
            Character found = Program.ToolkitProfile.FindCharacter(newtext);
            if(found != null && !ReferenceEquals(found, Character)) {
                return false;
            }
            if (!Character.IsValidName(newtext)) {
                MessageBox.Show("Please avoid using the following in your Character name: \\ / * : ? \" < > |  and do not use just numbers");
                return false;
            }
            Character.Name = newtext;
            return true;
        }

        public override object GetObject() {
            return Character;
        }

        public override bool Editable { get { return true; } }

        public override ISBoxerPageBase GetPage() {
            return new CharacterRootPage(Character);
        }
    }
}
