/*
 * Collects the settings for a hotkey-driven toggle that broadcasts from one set of windows to
 * another, and exposes them as read-only properties for the wizard. The constructor sets up the
 * mode picker from the wizard's key map and fills both target pickers. Ticking the block-local box
 * refills the broadcast-to picker. OnFinish requires a name and both targets before base
 * completion runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
    public partial class BroadcastingTogglerPage : WizardPage
    {
        private MappedKeyWizard Wizard;
        public BroadcastingTogglerPage(MappedKeyWizard wizard)
        {
            this.Wizard = wizard;
            InitializeComponent();
            // The default mode option comes from the key map on the wizard's key map page; if any
            // link is null, no default option is added and no mode is set.
            if (this.Wizard != null && this.Wizard.pgKeyMap != null && this.Wizard.pgKeyMap.KeyMap != null)
            {
                this.mappedKeyModePicker1.AddDefaultOption(this.Wizard.pgKeyMap.KeyMap.Mode);
                MappedKeyMode = MappedKeyMode.Default;
            }
            // Set before the repeater picker is filled, so that first fill receives false as its
            // second argument.
            this.checkBlockLocal.Checked = false;

            this.targetPicker1.RefreshTargets("all", true);
            this.repeaterTargetPicker.RefreshTargets("all other", this.checkBlockLocal.Checked);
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

        public string SelectedTargetString
        {
            get
            {
                return targetPicker1.SelectedTargetString;
            }
        }
        public string SelectedRepeatTargetString
        {
            get
            {
                return repeaterTargetPicker.SelectedTargetString;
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
        public bool BlockLocal
        {
            get
            {
                return this.checkBlockLocal.Checked;
            }
        }
        public bool Reverse
        {
            get
            {
                return this.checkReverse.Checked;
            }
        }
        /// <summary>
        /// Checks the name, the FROM target and then the TO target. The first empty one shows a
        /// message and returns false, leaving the page unfinished.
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
            if (String.IsNullOrEmpty(this.SelectedRepeatTargetString))
            {
                MessageBox.Show(this, "Please select a Broadcasting Target for the toggle!");
                return false;
            }

            return base.OnFinish();
        }

        /// <summary>
        /// Refills the TO picker whenever the box changes. It passes the picker's current selection
        /// string and the new checked state, the same second argument the constructor used for the
        /// first fill.
        /// </summary>
        private void checkBlockLocal_CheckedChanged(object sender, EventArgs e)
        {
            this.repeaterTargetPicker.RefreshTargets(this.repeaterTargetPicker.SelectedTargetString, this.checkBlockLocal.Checked);
        }
    }
}
