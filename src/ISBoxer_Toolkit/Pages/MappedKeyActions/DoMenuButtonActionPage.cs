/*
 * Edits one DoMenuButtonAction that belongs to a tree node. The constructor stores the action and
 * node, adds Undo and Apply items to the page's context menu, and then calls ResetChanges to copy
 * the action into the controls. ApplyChanges copies the controls back into the action and relabels
 * the tree node. An empty menu string means "use the button under the cursor", and any other value
 * names a specific menu. The two radio buttons sit in different containers, so the handlers below
 * keep them exclusive.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions {
    public partial class DoMenuButtonActionPage : ISBoxerPageBase {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DoMenuButtonAction DoMenuButtonAction { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

        public DoMenuButtonActionPage(ISBoxerTreeNode tn, DoMenuButtonAction action) {
            this.ISBoxerTreeNode = tn;
            this.DoMenuButtonAction = action;
            this.InitializeComponent();
            this.labelTarget.Text = Localizers.Terms.Target;

            ContextMenuStrip strip = new ContextMenuStrip();
            strip.Items.Add(Localizers.Menus.UndoPage, null, this.OnUndo);
            strip.Items.Add(Localizers.Menus.ApplyPage, null, this.OnApply);
            this.ContextMenuStrip = strip;

            this.ResetChanges();
        }

        /// <summary>
        /// Lists a blank entry first, then every profile menu. If select matches a menu name,
        /// ignoring case, that entry is selected; otherwise the blank entry stays selected. A name
        /// that matches no menu is appended and selected so it is not lost. For example, select
        /// "Main" with menus "main" and "Other" gives "", "main", "Other" with index 1 selected.
        /// </summary>
        private void RefreshMenus(string select) {
            this.comboMenu.Items.Clear();
            bool foundSelect = false;

            this.comboMenu.SelectedIndex = this.comboMenu.Items.Add("");
            if (Program.ToolkitProfile.Menus != null) {
                foreach (ISBoxer_Toolkit.Configs.MenuMan.Menu m in Program.ToolkitProfile.Menus) {
                    int index = this.comboMenu.Items.Add(m.Name);
                    if (!string.IsNullOrEmpty(select) && select.Equals(m.Name, StringComparison.InvariantCultureIgnoreCase)) {
                        foundSelect = true;
                        this.comboMenu.SelectedIndex = index;
                    }
                }
            }

            if (!foundSelect && !string.IsNullOrEmpty(select)) {
                this.comboMenu.SelectedIndex = this.comboMenu.Items.Add(select);
            }
        }

        private void RefreshCombo(ComboBox combo, System.Collections.IList list, string select) {
            combo.Items.Clear();
            if (list == null) {
                return;
            }
            int index;
            index = combo.Items.Add("");
            combo.SelectedIndex = index;
            bool foundSelect = false;

            foreach (object o in list) {
                index = combo.Items.Add(o);
                if (o.ToString().Equals(select)) {
                    combo.SelectedIndex = index;
                    foundSelect = true;
                }
            }

            if (!foundSelect && !string.IsNullOrEmpty(select)) {
                combo.Items.Add(select);
            }
        }

        public override void ResetChanges() {
            this.RefreshMenus(this.DoMenuButtonAction.Menu.MenuString);
            targetPicker1.RefreshTargets(this.DoMenuButtonAction.Target, true);
            // Both radios are set explicitly because their handlers only update each other when a
            // radio has focus.
            if (string.IsNullOrEmpty(this.DoMenuButtonAction.Menu.MenuString)) {
                this.radioMouseover.Checked = true;
                this.radioSpecificButton.Checked = false;
            } else {
                this.radioSpecificButton.Checked = true;
                this.radioMouseover.Checked = false;
            }
            // NumButton must lie within the control's range of 1 to 200, or the NumericUpDown
            // setter throws.
            this.numericNumButton.Value = this.DoMenuButtonAction.NumButton;
            this.UpdateControls();
        }

        public override void ApplyChanges() {
            if (this.radioSpecificButton.Checked) {
                // Using the combo's Text keeps a name typed by hand, not just a listed item.
                this.DoMenuButtonAction.Menu = new ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef() { MenuString = this.comboMenu.Text };
                this.DoMenuButtonAction.NumButton = (int)this.numericNumButton.Value;
            } else {
                // Saving an empty string marks the action as mouseover, and ResetChanges reads it
                // back that way. NumButton is left as it was.
                this.DoMenuButtonAction.Menu = new ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef() { MenuString = string.Empty };
            }
            this.DoMenuButtonAction.Target = targetPicker1.SelectedTargetString;
            ISBoxerTreeNode.Text = this.DoMenuButtonAction.ToString();
        }

        void OnUndo(object sender, EventArgs e) {
            this.ResetChanges();
        }

        void OnApply(object sender, EventArgs e) {
            this.ApplyChanges();
        }

        public override bool Finish() {
            // If the base check fails, nothing is applied to the action.
            if (!base.Finish()) {
                return false;
            }
            this.ApplyChanges();
            return true;
        }

        private void UpdateControls() {
            this.comboMenu.Enabled = this.radioSpecificButton.Checked;
            this.numericNumButton.Enabled = this.radioSpecificButton.Checked;
        }

        private void radioSpecificButton_CheckedChanged(object sender, EventArgs e) {
            // The Focused check limits syncing to user clicks. Programmatic changes from
            // ResetChanges therefore do not set off the other handler in turn.
            if (this.radioSpecificButton.Focused) {
                this.radioMouseover.Checked = !this.radioSpecificButton.Checked;
            }
            this.UpdateControls();
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e) {
            if (this.radioMouseover.Focused) {
                this.radioSpecificButton.Checked = !this.radioMouseover.Checked;
            }
            this.UpdateControls();
        }
    }
}
