/*
 * Edits one hotkey-set action through a page whose controls mirror the action's fields.
 * ResetChanges copies the action into the controls, and ApplyChanges copies them back and retitles
 * the tree node. The constructor stores the action before building the controls and ends with a
 * reset, so the page opens on the stored values. Undo and Apply in the context menu call the same
 * two methods, and Finish applies only after the base check passes. Each optional field uses null
 * to mean off and is paired with a checkbox beside its combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public partial class HotkeySetActionPage : ISBoxerPageBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Configs.KeyMaps.HotkeySetAction HotkeySetAction { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNodes.ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

        public HotkeySetActionPage(TreeNodes.ISBoxerTreeNode tn, Configs.KeyMaps.HotkeySetAction action)
            : base()
        {
            //exchange pointers
            this.ISBoxerTreeNode = tn;
            // Both references are set before the closing ResetChanges call, which reads this
            // action.
            this.HotkeySetAction = action;

            InitializeComponent();
            labelTarget.Text = Localizers.Terms.Target;
            labelTimer.Text = Localizers.Terms.Timer;

            //context menus
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            this.ContextMenuStrip = cms;

            this.ResetChanges();
        }

        //combos

        private void RefreshMenus(string select)
        {
            // The list is rebuilt with a blank first entry selected, so a null or empty select
            // leaves the blank chosen.
            comboAttachToMenu.Items.Clear();

            var found =false;
            comboAttachToMenu.SelectedIndex = comboAttachToMenu.Items.Add("");
            {
                if (Program.ToolkitProfile.Menus != null)
                    foreach (var item in Program.ToolkitProfile.Menus)
                    {
                        var i = comboAttachToMenu.Items.Add(item.Name);
                        // Names match case-insensitively, and when several match, the last one
                        // stays selected.
                        if (!String.IsNullOrEmpty(select) && select.Equals(item.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            found = true;
                            comboAttachToMenu.SelectedIndex = i;
                        }
                    }
            }

            // A stored name missing from the profile is appended and selected, so the next
            // ApplyChanges writes it back instead of losing it. For example, select X with menus A
            // and B gives the items blank, A, B, X, with X selected.
            if (!found && !String.IsNullOrEmpty(select))
                comboAttachToMenu.SelectedIndex = comboAttachToMenu.Items.Add(select);
        }

        private void RefreshCombo(ComboBox combo, System.Collections.IList list, string select)
        {
            combo.Items.Clear();
            // A null list leaves the combo empty, with no blank entry and no selection, and select
            // is not shown.
            if (list == null)
                return;
            var i = combo.Items.Add("");
            combo.SelectedIndex = i;

            var found = false;
            foreach (var item in list)
            {
                i = combo.Items.Add(item);
                // Unlike RefreshMenus, this compares case-sensitively against each item's
                // ToString, and a null select never matches.
                if (item.ToString().Equals(select))
                {
                    combo.SelectedIndex = i;
                    found= true;
                }
            }

            if (!found && !String.IsNullOrEmpty(select))
                combo.SelectedIndex = combo.Items.Add(select);
        }

        //events

        public override void ResetChanges()
        {
            //menu settings
            RefreshMenus(this.HotkeySetAction.Menu);

            //action settings
            targetPicker1.RefreshTargets(this.HotkeySetAction.Target, true);
            this.actionTimer.ActionTimer = HotkeySetAction.ActionTimer;

            //apply hotkeys
            this.checkAttachToMenu.Checked = (this.HotkeySetAction.Menu != null);
            // A null value maps to an unchecked box, and ApplyChanges writes null back when the
            // box is cleared, so the pair round-trips.
            this.checkHotkeySet.Checked = (this.HotkeySetAction.OtherHotkeySet != null);
            this.checkSoftBind.Checked = this.HotkeySetAction.BindSoft;

            if (this.HotkeySetAction.HotkeySet != null)
            {
                RefreshCombo(comboHotkeySet, Program.ToolkitProfile.MenuHotkeySets, this.HotkeySetAction.HotkeySet.HotkeySetString);
            }
            else
            {
                RefreshCombo(comboHotkeySet, Program.ToolkitProfile.MenuHotkeySets, String.Empty);
            }
            RefreshCombo(comboOtherHotkeySet, Program.ToolkitProfile.MenuHotkeySets, this.HotkeySetAction.OtherHotkeySet);
            // The action stores a zero-based position and the control shows it one-based, so a
            // stored 2 displays 3. Stored values must lie in 0..999 to fit the control's 1..1000
            // range.
            numericHotkeyOffset.Value = HotkeySetAction.StartHotkeySetAtNumHotkey + 1;
        }

        /// <summary>
        /// HotkeySet is always replaced with a new reference built from the combo text, even when
        /// that text is blank. Menu and OtherHotkeySet are written only when their box is checked.
        /// </summary>
        public override void ApplyChanges()
        {
            //menu settings
            this.HotkeySetAction.HotkeySet = new Configs.MenuMan.HotkeySetLooseRef() { HotkeySetString = this.comboHotkeySet.Text };


            //action settings
            this.HotkeySetAction.Target = this.targetPicker1.SelectedTargetString;
            this.HotkeySetAction.ActionTimer = this.actionTimer.ActionTimer;

            //apply Hotkeys
            this.HotkeySetAction.BindSoft = this.checkSoftBind.Checked;
            if (checkAttachToMenu.Checked)
            {
                this.HotkeySetAction.Menu = this.comboAttachToMenu.Text;
            }
            else
            {
                this.HotkeySetAction.Menu = null;
            }
            if (checkHotkeySet.Checked)
            {
                this.HotkeySetAction.OtherHotkeySet = this.comboOtherHotkeySet.Text;
            }
            else
            {
                this.HotkeySetAction.OtherHotkeySet = null;
            }

            // This converts back to zero-based, so a displayed 1 stores 0.
            HotkeySetAction.StartHotkeySetAtNumHotkey = (int)(numericHotkeyOffset.Value- 1);

            // The node label is rebuilt from the action so the tree shows the applied values.
            this.ISBoxerTreeNode.Text = this.HotkeySetAction.ToString();
        }

        //other

        void OnUndo(object sender, EventArgs e)
        {
            this.ResetChanges();
        }

        void OnApply(object sender, EventArgs e)
        {
            this.ApplyChanges();
        }

        public override bool Finish()
        {
            if (!base.Finish())
                return false;

            this.ApplyChanges();
            return true;
        }

        private void comboOtherHotkeySet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a user's pick counts here. ResetChanges sets SelectedIndex while the combo has
            // no focus, so the checkbox values it loads are not overridden.
            if (!comboOtherHotkeySet.Focused) return;
            // A non-blank pick checks the box, and a blank pick leaves the box unchanged.
            if (!String.IsNullOrEmpty(comboOtherHotkeySet.Text))
            {
                checkHotkeySet.Checked = true;
            }
        }

        private void comboAttachToMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same rule applies to the menu combo and Attach to Menu.
            if (!comboAttachToMenu.Focused) return;
            if (!String.IsNullOrEmpty(comboAttachToMenu.Text))
            {
                checkAttachToMenu.Checked = true;
            }
        }
    }
}
