/*
 * Collects the settings for a hotkey-driven toggle that switches relay groups, shown here as
 * Action Target Groups, and exposes them as read-only properties for the wizard. The constructor
 * sets up the mode picker from the wizard's key map, fills the group combo from the toolkit
 * profile and loads the targets. The two Add buttons move the combo's selected group into the
 * OFF-first or ON-first list, so each name sits in at most one list. OnFinish checks the inputs
 * before base completion runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
    public partial class ActionTargetGroupTogglerPage : WizardPage
    {
        private MappedKeyWizard Wizard;
        public ActionTargetGroupTogglerPage(MappedKeyWizard wizard)
        {
            this.Wizard = wizard;
            InitializeComponent();
            // The default mode option comes from the key map chosen earlier in the wizard; if any
            // link in this chain is null, no default option is added and no mode is set.
            if (this.Wizard != null && this.Wizard.pgKeyMap != null && this.Wizard.pgKeyMap.KeyMap != null)
            {
                this.mappedKeyModePicker1.AddDefaultOption(this.Wizard.pgKeyMap.KeyMap.Mode);
                MappedKeyMode = MappedKeyMode.Default;
            }
            this.RefreshActionTargetGroups(null);
            this.targetPicker1.RefreshTargets("all", true);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MappedKeyName
        {
            get { return this.textName.Text; }
            set { this.textName.Text = value; }
        }
        public ISKeyCombo KeyCombo
        {
            get
            {
                return this.hotkeyControl1.Hotkey;
            }
        }
        public MappedKeyMode MappedKeyMode
        {
            get
            {
                return this.mappedKeyModePicker1.SelectedValue;
            }
            set
            {
                this.mappedKeyModePicker1.SelectedValue = value;
            }
        }

        /// <summary>
        /// OnFinish treats a null or empty string here as no target chosen.
        /// </summary>
        public string SelectedTargetString
        {
            get
            {
                return targetPicker1.SelectedTargetString;
            }
        }
        /// <summary>
        /// Builds a new list on each read, so the caller gets a snapshot in display order and
        /// changes to it do not reach the ListBox.
        /// </summary>
        public List<string> TurnOnFirst
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string item in this.listTurnOnFirst.Items)
                {
                    list.Add(item);
                }
                return list;
            }
        }
        public List<string> TurnOffFirst
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string item in this.listTurnOffFirst.Items)
                {
                    list.Add(item);
                }
                return list;
            }
        }
        public string PopupText1
        {
            get
            {
                return this.textStep1.Text;
            }
        }
        public string PopupText2
        {
            get
            {
                return this.textStep2.Text;
            }
        }
        /// <summary>
        /// Clears the combo first so repeated calls don't duplicate entries, and a null RelayGroups
        /// list leaves it empty. The group whose Name equals select becomes selected: with groups
        /// A, B, C and select "B", index 1 is selected. With duplicate names, the last match wins.
        /// </summary>
        private void RefreshActionTargetGroups(string select)
        {
            this.comboActionTargetGroup.Items.Clear();
            List<RelayGroup> list = Program.ToolkitProfile.RelayGroups;
            if (list == null)
            {
                return;
            }
            foreach (RelayGroup tog in list)
            {
                int index = this.comboActionTargetGroup.Items.Add(tog.Name);
                if (tog.Name == select)
                {
                    this.comboActionTargetGroup.SelectedIndex = index;
                }
            }
        }
        /// <summary>
        /// Does nothing when no group is selected or the group is already in the OFF list. A group
        /// already in the ON list is removed from it first, so it can't be both turned on and
        /// turned off on the first press.
        /// </summary>
        private void buttonAddOff_Click(object sender, EventArgs e)
        {
            string tog = this.comboActionTargetGroup.SelectedItem as string;
            if (tog == null)
            {
                return;
            }
            foreach (string item in this.listTurnOffFirst.Items)
            {
                if (tog.Equals(item))
                {
                    return;
                }
            }
            for (int i = 0; i < this.listTurnOnFirst.Items.Count; i++)
            {
                string existItem = this.listTurnOnFirst.Items[i] as string;
                if (tog.Equals(existItem))
                {
                    this.listTurnOnFirst.Items.RemoveAt(i);
                }
            }
            this.listTurnOffFirst.Items.Add(tog);
        }
        /// <summary>
        /// Mirror of buttonAddOff_Click: moves the selected group into the ON-first list and takes
        /// it out of the OFF-first list.
        /// </summary>
        private void buttonAddON_Click(object sender, EventArgs e)
        {
            string tog = this.comboActionTargetGroup.SelectedItem as string;
            if (tog == null)
            {
                return;
            }
            foreach (string item in this.listTurnOnFirst.Items)
            {
                if (tog.Equals(item))
                {
                    return;
                }
            }
            for (int i = 0; i < this.listTurnOffFirst.Items.Count; i++)
            {
                string existItem = this.listTurnOffFirst.Items[i] as string;
                if (tog.Equals(existItem))
                {
                    this.listTurnOffFirst.Items.RemoveAt(i);
                }
            }
            this.listTurnOnFirst.Items.Add(tog);
        }
        /// <summary>
        /// Checks the name, then the target, then that either list has a group. The first failure
        /// shows a message and returns false, so the page stays unfinished.
        /// </summary>
        public override bool OnFinish()
        {
            if (String.IsNullOrEmpty(MappedKeyName))
            {
                MessageBox.Show(this, "Please a name for your toggle!");
                return false;
            }
            if (String.IsNullOrEmpty(this.SelectedTargetString))
            {
                MessageBox.Show(this, "Please select a Target for the toggle!");
                return false;
            }
            if (this.listTurnOnFirst.Items.Count == 0 && this.listTurnOffFirst.Items.Count == 0)
            {
                MessageBox.Show(this, "Please select one or more Action Target Groups to toggle!");
                return false;
            }

            return base.OnFinish();
        }
    }
}
