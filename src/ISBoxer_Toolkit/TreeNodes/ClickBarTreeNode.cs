/*
 * A profile-tree node that stands for one click bar and lets the user open, copy, rename, delete,
 * reorder and export it. Every change is made to both `Program.ToolkitProfile.ClickBars` and the
 * tree, so the two stay in step. The copy and export actions first ask the open page to finish. If
 * it can't, they stop, and the export actions also show a message. Deleting is split in two:
 * `OnDelete()` confirms the deletion and updates the profile, and the menu handler then removes
 * the tree node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.TreeNodes {
    public class ClickBarTreeNode : ISBoxerTreeNode {
        /// <summary>
        /// The click bar this node edits. It is set only by the constructor and is returned by
        /// `GetPage`, `GetObject` and the label methods.
        /// </summary>
        public ClickBar ClickBar { get; private set; }

        public ClickBarTreeNode(IPropertyTreePanel panel, ClickBar cbar)
            : base(panel) {
            this.ClickBar = cbar;
            this.Text = cbar.Name;
            WikiHelpURL = "Click_Bar";
        }

        public override bool Reorderable {
            get {
                return true;
            }
        }

        /// <summary>
        /// Runs after a drag reorder. It writes the parent's `ClickBars` back into the profile, and
        /// does nothing when the parent is not a `ClickBarsRoot`.
        /// </summary>
        public override void OnOrderChanged() {
            ClickBarsRoot CBRoot = Parent as ClickBarsRoot;
            if (CBRoot == null) {
                return;
            }

            Program.ToolkitProfile.ClickBars = CBRoot.ClickBars;
        }

        public override ISBoxerPageBase GetPage() {
            return new ClickBarRootPage(ClickBar);
        }

        /// <summary>
        /// Builds the copy with the copy constructor and names it with `CopyOfItem`. It then adds
        /// the copy to the profile and to the parent node, and starts a label edit on the new node
        /// so it can be renamed at once.
        /// </summary>
        private void OnCopy(object sender, EventArgs e) {
            if (!PropertyTreePanel.FinishCurrentPage()) { return; }
            ClickBarsRoot CBRoot = Parent as ClickBarsRoot;
            ClickBar copy = new ClickBar(ClickBar);
            copy.Name = Localizers.Trees.CopyOfItem(ClickBar.Name);
            Program.ToolkitProfile.ClickBars.Add(copy);
            CBRoot.AddClickBar(copy).SafeBeginEdit();
        }

        /// <summary>
        /// Removes the tree node only when `OnDelete()` reports that the user confirmed the
        /// deletion.
        /// </summary>
        private void OnDelete(object sender, EventArgs e) {
            if (OnDelete()) {
                Remove();
            }
        }

        private void OnRename(object sender, EventArgs e) {
            this.SafeBeginEdit();
        }

        /// <summary>
        /// The getter builds a new menu on each read. The `"-"` entry adds a separator between the
        /// edit actions and the clipboard actions.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip {
            get {
                return new ContextMenuStrip {
                    Items =
                    {
                        {
                            Localizers.Menus.MakeCopy,
                            null,
                            OnCopy
                        },
                        {
                            Localizers.Menus.Rename,
                            null,
                            OnRename
                        },
                        {
                            Localizers.Menus.Delete,
                            null,
                            OnDelete
                        },
                        {
                            "-"
                        },
                        {
                            Localizers.Menus.CopyTerm(Localizers.Terms.ClickBar),
                            null,
                            OnCopyToClipboard
                        },
                        {
                            "[Advanced] Generate GUI XML to Clipboard",
                            null,
                            OnGenerateXML
                        }
                    }
                };
            }
            set {
                base.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Puts the click bar's `GenerateXML` output on the clipboard, but only after the main page
        /// has finished.
        /// </summary>
        private void OnGenerateXML(object sender, EventArgs e) {
            if (!Program.MainForm.MainPage.FinishCurrentPage()) {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }

            Clipboard.SetText(this.ClickBar.GenerateXML());
        }

        /// <summary>
        /// Reuses the menu handler. It returns true even when the handler stopped because the page
        /// could not be finished.
        /// </summary>
        public override bool OnCopyToClipboard() {
            OnCopyToClipboard(null, null);
            return true;
        }

        private void OnCopyToClipboard(object sender, EventArgs e) {
            if (!Program.MainForm.MainPage.FinishCurrentPage()) {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }

            // Wraps the click bar with `Box.BoxObject` and puts the serialized text on the
            // clipboard.
            BoxableObject BoxedModifier = Box.BoxObject(this.ClickBar);
            Clipboard.SetText(BoxedModifier.Serialize());
        }

        /// <summary>
        /// Asks the user to confirm. On Yes it removes the bar from the profile list and calls
        /// `ObjectRemoved` so the profile can react. Removing the tree node is left to the caller.
        /// </summary>
        public override bool OnDelete() {
            if (MessageBox.Show("Are you sure you want to delete the Click Bar '" + ClickBar.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                Program.ToolkitProfile.ClickBars.Remove(ClickBar);
                Program.ToolkitProfile.ObjectRemoved(ClickBar);
                return true;
            }
            return false;
        }

        public override string ToString() {
            return ClickBar.Name;
        }

        /// <summary>
        /// Refuses a name that another click bar already uses. Keeping the bar's current name
        /// succeeds, because the lookup then finds this same bar.
        /// </summary>
        public override bool OnEditLabel(string newtext) {
            ClickBar BarWithName = Program.ToolkitProfile.FindClickBar(newtext);
            if (BarWithName != null && BarWithName != this.ClickBar) {
                return false;
            }

            this.ClickBar.Name = newtext;
            return true;
        }

        /// <summary>
        /// Returning true lets the tree start label edits, which end in `OnEditLabel`.
        /// </summary>
        public override bool Editable {
            get {
                return true;
            }
        }

        public override object GetObject() {
            return ClickBar;
        }
    }
}
