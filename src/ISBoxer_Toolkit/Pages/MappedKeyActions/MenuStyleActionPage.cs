/*
 * Edits one menu-style action. ResetChanges loads the action into the controls, and ApplyChanges
 * writes the controls back and retitles the tree node. The constructor stores the action, builds
 * the controls and then resets, so the page opens on the stored values. The context menu's Undo
 * and Apply and the Finish override all reuse those two methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public partial class MenuStyleActionPage : ISBoxerPageBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Configs.KeyMaps.MenuStyleAction MenuStyleAction { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNodes.ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

        public MenuStyleActionPage(TreeNodes.ISBoxerTreeNode tn, Configs.KeyMaps.MenuStyleAction action)
            : base()
        {
            //exchange pointers
            this.ISBoxerTreeNode = tn;
            // This is set before the closing ResetChanges call, which reads this action.
            this.MenuStyleAction = action;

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
            comboMenu.Items.Clear();

            var found =false;
            // The blank first entry stays selected when select is null or empty.
            comboMenu.SelectedIndex = comboMenu.Items.Add("");
            if (Program.ToolkitProfile.Menus != null)
                foreach (var item in Program.ToolkitProfile.Menus)
                {
                    var i = comboMenu.Items.Add(item.Name);
                    // The match is case-insensitive, and when several names match, the last one is
                    // selected.
                    if (!String.IsNullOrEmpty(select) && select.Equals(item.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        found = true;
                        comboMenu.SelectedIndex = i;
                    }
                }

            // An unknown menu name is appended and selected, so ApplyChanges writes it back
            // unchanged rather than blank.
            if (!found && !String.IsNullOrEmpty(select))
                comboMenu.SelectedIndex = comboMenu.Items.Add(select);
        }

        private void RefreshCombo(ComboBox combo, System.Collections.IList list, string select)
        {
            combo.Items.Clear();
            // A null list leaves the combo empty with nothing selected, and select is not added.
            if (list == null)
                return;
            var i = combo.Items.Add("");
            combo.SelectedIndex = i;

            var found = false;
            foreach (var item in list)
            {
                i = combo.Items.Add(item);
                // Unlike RefreshMenus, this matches case-sensitively on ToString, and a null
                // select never matches and is never appended.
                if (item.ToString().Equals( select))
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
            // Menu must be non-null here, because its MenuString is read directly.
            RefreshMenus(this.MenuStyleAction.Menu.MenuString);

            targetPicker1.RefreshTargets(this.MenuStyleAction.Target, true);
            this.actionTimer.ActionTimer = MenuStyleAction.ActionTimer;

            // A null set means off, and ApplyChanges stores null when the box is cleared.
            this.checkButtonSet.Checked = (this.MenuStyleAction.ButtonSet != null);
            this.checkHotkeySet .Checked = (this.MenuStyleAction.HotkeySet != null);
            this.checkSoftBind.Checked = this.MenuStyleAction.BindSoft;

            RefreshCombo(comboButtonSet, Program.ToolkitProfile.MenuButtonSets, this.MenuStyleAction.ButtonSet);
            RefreshCombo(comboHotkeySet , Program.ToolkitProfile.MenuHotkeySets, this.MenuStyleAction.HotkeySet);
            // The stored position is zero-based and shown one-based, so a stored 0 shows 1. Stored
            // values must be 0..999 to fit the control's 1..1000 range.
            numericButtonOffset.Value = MenuStyleAction.StartButtonSetAtNumButton +1;
        }

        /// <summary>
        /// Menu is always replaced with a new reference from the combo text. A blank choice
        /// therefore stores an empty MenuString rather than a null Menu, and the direct read in
        /// ResetChanges keeps working.
        /// </summary>
        public override void ApplyChanges()
        {
            //menu settings
            this.MenuStyleAction.Menu = new Configs.MenuMan.MenuLooseRef() { MenuString = this.comboMenu.Text};


            //action settings
            this.MenuStyleAction.Target = this.targetPicker1.SelectedTargetString;
            this.MenuStyleAction.ActionTimer = this.actionTimer.ActionTimer;

            //apply buttons
            this.MenuStyleAction.BindSoft = this.checkSoftBind.Checked;
            if (checkButtonSet.Checked)
            {
                this.MenuStyleAction.ButtonSet = this.comboButtonSet.Text;
            }
            else
            {
                this.MenuStyleAction.ButtonSet = null;
            }
            if (checkHotkeySet.Checked) 
            {
                this.MenuStyleAction.HotkeySet = this.comboHotkeySet.Text;
            }
            else
            {
                this.MenuStyleAction.HotkeySet = null;
            }

            // This converts back to zero-based, so a displayed 4 stores 3.
            MenuStyleAction.StartButtonSetAtNumButton = (int)(numericButtonOffset.Value - 1);

            // The tree node is retitled from the applied action.
            this.ISBoxerTreeNode.Text = this.MenuStyleAction.ToString();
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
            // Nothing is applied when the base check fails.
            if (!base.Finish())
                return false;

            this.ApplyChanges();
            return true;
        }

        private void comboHotkeySet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Programmatic selection during ResetChanges is ignored. Only a user's non-blank pick
            // checks Attach Hotkey Set, and a blank pick never unchecks it.
            if (!comboHotkeySet.Focused) return;
            if (!String.IsNullOrEmpty(comboHotkeySet.Text))
            {
                checkHotkeySet.Checked = true;
            }
        }

        private void comboButtonSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same rule applies to the button-set combo and its checkbox.
            if (!comboButtonSet.Focused) return;
            if (!String.IsNullOrEmpty(comboButtonSet.Text))
            {
                checkButtonSet.Checked = true;
            }
        }
    }
}
