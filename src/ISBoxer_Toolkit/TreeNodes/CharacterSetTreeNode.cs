/*
 * Tree node for one Character Set in the profile tree, backed by the CharacterSet object from the
 * constructor. Its right-click menu is built fresh on each access and wires items to handlers that
 * launch the set (whole or one slot), make a desktop shortcut, open the CPU strategy and window
 * layout wizards, copy, rename, delete, or put the set on the clipboard. Most actions first call
 * FinishCurrentPage so pending edits are committed, and stop if that fails. Renames, deletes and
 * reorders are written straight into Program.ToolkitProfile.CharacterSets, so the tree and the
 * profile list stay in step.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages;
using System.Collections.Generic;
using System.Diagnostics;

using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard;
using ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard;
using System.IO;
using System.Threading;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class CharacterSetTreeNode : ISBoxerTreeNode
    {
        /// <summary>
        /// The profile object this node edits; set once in the constructor and shared with the
        /// page, wizards and launch commands.
        /// </summary>
        public CharacterSet CharacterSet { get; private set; }
        public CharacterSetTreeNode(IPropertyTreePanel panel, CharacterSet cset) : base(panel) {
            CharacterSet = cset;
            Text = cset.Name;
            WikiHelpURL = "Character_Set";
        }

        /// <summary>
        /// Lets the user drag this node among its siblings; OnOrderChanged then saves the new
        /// order.
        /// </summary>
        public override bool Reorderable { get { return true; } }
        /// <summary>
        /// After a drag, replaces the profile's CharacterSets list with the root's list so the
        /// saved order matches the tree. If the node is not directly under a CharacterSetsRoot,
        /// nothing is changed.
        /// </summary>
        public override void OnOrderChanged() {
            CharacterSetsRoot root = Parent as CharacterSetsRoot;
            if(root == null) { return; }
            Program.ToolkitProfile.CharacterSets = root.CharacterSets;
        }

        public override string ToString() {
            return CharacterSet.Name;
        }

        /// <summary>
        /// Called with the new label text. Returns false to refuse the rename and true to accept
        /// it. Another set that already has the name blocks the rename, but the same set matching
        /// its own name is allowed, so keeping the old name still succeeds.
        /// </summary>
        public override bool OnEditLabel(string newtext) {
            CharacterSet set = Program.ToolkitProfile.FindCharacterSet(newtext);
            if(set != null && !ReferenceEquals(set, CharacterSet)) {
                return false;
            }
            // Names that IsValidName rejects get a message and are refused; the name is only
            // assigned once both checks pass.
            if(!CharacterSet.IsValidName(newtext)) {
                MessageBox.Show("Please avoid using the following in your Character Set or Character names: \\ / * : ? \" < > |   and do not use just numbers");
                return false;
            }
            CharacterSet.Name = newtext;
            return true;
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            // Builds a new menu on every access, so the slot list and labels always match the
            // set's current slots.
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.Launch, null, OnLaunch);
                menu.Items.Add(Localizers.Menus.LaunchShortcut, null, OnDesktopShortcut);

                // One submenu entry per slot that has a Character, labelled "Slot N: <character>"
                // with N counting from 1. OnLaunchSlot reads the slot number back out of this
                // label, so the format must stay in step with its parsing.
                ToolStripMenuItem lau = new ToolStripMenuItem("Launch a Slot");
                List<CharacterSet.Slot> slots = CharacterSet.Slots;
                if (slots != null)
                {
                    for (int i = 0; i < slots.Count; i++)
                    {
                        Character c = slots[i].Character;
                        if (c != null)
                        {
                            lau.DropDownItems.Add("Slot " + (i + 1).ToString() + ": " + slots[i].Character, null, OnLaunchSlot);
                        }
                    }
                }
                menu.Items.Add(lau);



                menu.Items.Add("-");
                menu.Items.Add(Localizers.Wizards.CPUStrategyWizard, null, OnCPUStrategyWizard);
                menu.Items.Add(Localizers.Wizards.WindowLayoutWizard, null, OnWindowLayoutWizard);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.MakeCopy, null, OnCopy);
                menu.Items.Add(Localizers.Menus.Rename, null, OnRename);
                menu.Items.Add(Localizers.Menus.Delete, null, OnDelete);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.CharacterSet), null, OnCopyToClipboard);
                return menu;
            }

            // A value assigned here goes to the base property, but the getter above never returns
            // it.
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Opens the wizard modally only after the current page is committed, then calls
        /// ResetAllChanges on the current page so it does not keep values from before the wizard
        /// ran.
        /// </summary>
        void OnWindowLayoutWizard(object sender, EventArgs e) {
            if (!Program.MainForm.MainPage.FinishCurrentPage()) {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            WindowLayoutWizard wiz = new WindowLayoutWizard(CharacterSet, true);
            wiz.ShowDialog();
            Program.MainForm.MainPage.CurrentPage.ResetAllChanges();
        }

        void OnCPUStrategyWizard(object sender, EventArgs e) {
            if (!Program.MainForm.MainPage.FinishCurrentPage()) {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            CPUStrategyWizard wiz = new CPUStrategyWizard(CharacterSet);
            wiz.ShowDialog();
            Program.MainForm.MainPage.CurrentPage.ResetAllChanges();
        }

        /// <summary>
        /// Launches the whole set through Inner Space. Edits are committed and exported first, so
        /// the launched script sees the current profile. If the export fails, nothing is started.
        /// </summary>
        void OnLaunch(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show("Please finish up on the current page before launching.");
                return;
            }
            if (!InnerSpacePage.ExportToInnerSpace(false))
            {
                return;
            }

            // Ends any running isboxer script, waits 50 ms, then starts it again with -launch.
            // Double quotes in the name are escaped, so a name like My "Team" is passed as "My
            // \"Team\"" and stays one argument.
            Process.Start(Program.ISExecutable, "endscript isboxer");
            System.Threading.Thread.Sleep(50);
            Process.Start(Program.ISExecutable, "run isboxer -launch \"" + CharacterSet.Name.Replace("\"", "\\\"") + "\"");
        }

        /// <summary>
        /// Like OnLaunch, but starts a single slot, whose number is taken from the clicked menu
        /// item's text.
        /// </summary>
        void OnLaunchSlot(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show("Please finish up on the current page before launching.");
                return;
            }
            if (!InnerSpacePage.ExportToInnerSpace(false))
            {
                return;
            }
            ToolStripItem o = (ToolStripItem)sender;
            string slotnum;
            try
            {
                // Takes the text before the first colon, then everything after its last space. For
                // example "Slot 3: Bob" becomes "Slot 3" and then "3". A colon inside the
                // character name does not matter, because only the first part is used.
                string pre = o.Text.Split(new char[] { ':' })[0];
                slotnum = pre.Substring(pre.LastIndexOf(' ') + 1);
            }
            catch
            {
                MessageBox.Show("Sorry about that, I can't figure out what Slot you meant to launch, for some reason. :(");
                return;
            }

            Process.Start(Program.ISExecutable, "endscript isboxer");
            System.Threading.Thread.Sleep(50);
            Process.Start(Program.ISExecutable, "run isboxer -launchslot \"" + CharacterSet.Name.Replace("\"", "\\\"") + "\" " + slotnum);
        }


        /// <summary>
        /// Writes a .lnk on the desktop named after the set that runs the same -launch command as
        /// OnLaunch. It does not commit or export the profile first.
        /// </summary>
        void OnDesktopShortcut(object sender, EventArgs e)
        {
            using (ShellLink shortcut = new ShellLink())
            {
                shortcut.ShortCutFile = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + CharacterSet.Name + ".lnk";
                shortcut.Arguments = "run isboxer -launch \"" + CharacterSet.Name.Replace("\"", "\\\"") + "\"";
                shortcut.Target = Program.ISExecutable;
                shortcut.Description = "Launch ISBoxer Character Set: " + CharacterSet.Name;
                shortcut.WorkingDirectory = Program.ISPath;
                shortcut.DisplayMode = ShellLink.LinkDisplayMode.edmNormal;

                // Takes the icon from the game executable of slot 1's character when that file
                // exists. Icon indexes 0 to 254 are tried until one yields a large or small icon.
                // If none does, IconIndex is left at 255.
                if (CharacterSet.Slots != null && CharacterSet.Slots.Count > 0)
                {
                    CharacterSet.Slot s = CharacterSet.Slots[0];
                    if (s.Character != null)
                    {
                        FileInfo game = s.Character.GetGamePath();
                        if (game != null && game.Exists)
                        {
                            shortcut.IconPath = game.FullName;
                            shortcut.IconIndex = 0;
                            while (shortcut.IconIndex < 255)
                            {
                                if (shortcut.LargeIcon != null || shortcut.SmallIcon != null)
                                {
                                    break;
                                }
                                shortcut.IconIndex++;
                            }
                        }
                    }
                }

                // A failed Save, for example from characters a file name cannot hold, is reported
                // in a message instead of being thrown.
                try
                {
                    shortcut.Save();
                }
                catch
                {
                    MessageBox.Show("A shortcut could not be made for this Character Set, possibly due to special characters in its name");
                }
            }
        }

        /// <summary>
        /// Menu-independent entry point; always reports true, even when the copy is stopped because
        /// the page could not be finished.
        /// </summary>
        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }

        void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            // Serializes the set, wrapped by Box.BoxObject, as clipboard text; other nodes' paste
            // options read it back with Box.Deserialize.
            Clipboard.SetText(ISBoxer_Toolkit.Utils.Box.BoxObject(CharacterSet).Serialize());
        }

        /// <summary>
        /// Copies the set under the name from CopyOfItem, adds the copy to the profile, adds a node
        /// for it under the parent root, and starts a rename on the new node.
        /// </summary>
        void OnCopy(object sender, EventArgs e)
        {
            if (!PropertyTreePanel.FinishCurrentPage()) { return; }
            CharacterSetsRoot root = Parent as CharacterSetsRoot;
            CharacterSet New = new CharacterSet(CharacterSet);
            New.Name = Localizers.Trees.CopyOfItem(CharacterSet.Name);
            Program.ToolkitProfile.CharacterSets.Add(New);
            root.AddCharacterSet(New).SafeBeginEdit();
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

        public override object GetObject()
        {
            return CharacterSet;
        }

        /// <summary>
        /// Asks for confirmation, then removes the set from the profile and calls ObjectRemoved
        /// with it. Returns true only when the user confirms; the menu handler above removes the
        /// tree node only in that case.
        /// </summary>
        public override bool OnDelete()
        {
            if (MessageBox.Show("Are you sure you want to delete the Character Set '" + CharacterSet.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Program.ToolkitProfile.CharacterSets.Remove(CharacterSet);
                Program.ToolkitProfile.ObjectRemoved(CharacterSet);
                return true;
            }
            return false;
        }

        public override bool Editable { get { return true; } }

        public override ISBoxerPageBase GetPage() {
            return new CharacterSetRootPage(CharacterSet);
        }
    }
}
