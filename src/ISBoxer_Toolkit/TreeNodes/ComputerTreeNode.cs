/*
 * Represents one Computer in the main tree and keeps Program.ToolkitProfile in step with what the
 * user does to the node. A copy goes into the profile's Computers list and then gets its own node
 * under the parent ComputersRoot. A delete, after a Yes, takes the Computer out of that list and
 * tells the profile. A reorder replaces the list with the root's order, and a rename is refused
 * when another Computer already has the name.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Utils;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Main tree node for one Computer; renames, deletes, copies and reorders write through to
    /// Program.ToolkitProfile. Its page is the Computer's own tree (screens, Character Sets).
    /// </summary>
    public class ComputerTreeNode : ISBoxerTreeNode
    {
        public Computer Computer { get; private set; }

        public ComputerTreeNode(IPropertyTreePanel panel, Computer computer)
            : base(panel)
        {
            Computer = computer;
            Text = computer.Name;
            WikiHelpURL = "Computer";
        }

        public override bool Reorderable
        {
            get { return true; }
        }

        public override void OnOrderChanged()
        {
            // Outside a ComputersRoot nothing is written; otherwise the profile's whole list is
            // replaced, so its order matches the tree.
            ComputersRoot root = Parent as ComputersRoot;
            if (root == null)
                return;
            Program.ToolkitProfile.Computers = root.Computers;
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                // A fresh menu is built on each read; a menu set through the setter goes to the
                // base but is never returned here.
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.MakeCopy, null, OnCopy);
                menu.Items.Add(Localizers.Menus.Rename, null, OnRename);
                menu.Items.Add(Localizers.Menus.Delete, null, OnDelete);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.Computer), null, OnCopyToClipboard);
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            // Reports true even when the open page could not be finished and nothing was copied.
            return true;
        }

        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            // The Computer is wrapped in a Box and serialized as text, the form
            // OnPasteBoxFromClipboard reads back.
            Clipboard.SetText(Box.BoxObject(Computer).Serialize());
        }

        private void OnCopy(object sender, EventArgs e)
        {
            // Leaves quietly if the open page can't be finished; the copy gets a derived name and
            // is added to the profile before its node, which then opens for renaming.
            if (!PropertyTreePanel.FinishCurrentPage())
                return;
            Computer copy = new Computer(Computer);
            copy.Name = Localizers.Trees.CopyOfItem(Computer.Name);
            Program.ToolkitProfile.Computers.Add(copy);
            ComputersRoot root = Parent as ComputersRoot;
            root.AddComputer(copy).SafeBeginEdit();
        }

        private void OnRename(object sender, EventArgs e)
        {
            SafeBeginEdit();
        }

        private void OnDelete(object sender, EventArgs e)
        {
            if (OnDelete())
                Remove();
        }

        public override bool OnDelete()
        {
            // Any answer but Yes leaves the Computer and its node in place.
            if (MessageBox.Show("Are you sure you want to delete the Computer '" + Computer.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return false;
            Program.ToolkitProfile.Computers.Remove(Computer);
            Program.ToolkitProfile.ObjectRemoved(Computer);
            return true;
        }

        public override bool OnEditLabel(string newtext)
        {
            // Renaming to a name another Computer holds returns false and keeps the old label,
            // while re-entering this Computer's own name passes.
            Computer existing = Program.ToolkitProfile.FindComputer(newtext);
            if (existing != null && existing != Computer)
                return false;
            Computer.Name = newtext;
            return true;
        }

        public override object GetObject()
        {
            return Computer;
        }

        public override string ToString()
        {
            return Computer.Name;
        }

        public override bool Editable
        {
            get { return true; }
        }

        public override ISBoxerPageBase GetPage()
        {
            return new ComputerRootPage(Computer);
        }
    }
}
