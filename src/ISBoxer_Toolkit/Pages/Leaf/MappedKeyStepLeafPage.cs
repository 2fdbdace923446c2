/*
 * Edits one step of a mapped key: three check boxes and a seconds box encode the step's Stick,
 * Stop and Stump, a fourth check box its Disabled flag, and an embedded MappedKeyStepLeafPanel
 * edits the rest of the step. ResetChanges loads Step into the controls and panel, ApplyChanges
 * writes them back in a fixed order, and Finish applies once the base check passes. The check-box
 * handlers react only to user clicks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages.Root;
namespace ISBoxer_Toolkit.Pages.Leaf
{
    public partial class MappedKeyStepLeafPage : ISBoxerPageBase
    {
        #region Constructors (1)

        /// <summary>
        /// Panel is created by InitializeComponent, so SetStep must come after it, and ResetChanges
        /// needs the panel's step already set.
        /// </summary>
        public MappedKeyStepLeafPage ( Step step , int numStep , KeyMap keymap , ISBoxer_Toolkit.Configs.KeyMaps.MappedKey mappedkey , KeyMapRootPage.MappedKeyStepTreeNode node )
        {
            this.Step = step;
            this.MappedKeyStepTreeNode = node;
            InitializeComponent();
            Panel.SetStep(step, numStep, keymap, mappedkey);
            ResetChanges();
        }

        #endregion Constructors

        #region Properties (6)

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float Stick
        {
            // Returns the seconds only when do-not-advance and for-at-least are both checked, else
            // 0. Example: both checked with 2.5 gives 2.5; do-not-advance alone gives 0.
            get
            {
                if (checkDoNotAdvance.Checked && checkForAtLeast.Checked)
                {
                    return (float)numericSeconds.Value;
                }
                return 0.0f;
            }
            set
            {
                if (value > 0)
                {
                    checkDoNotAdvance.Checked = true;
                    checkForAtLeast.Checked = true;
                    // The box's range is 0.1 to 900; NumericUpDown raises
                    // ArgumentOutOfRangeException for a value outside it.
                    numericSeconds.Value = (decimal)value;
                }
                else
                {
                    checkForAtLeast.Checked = false;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Stop
        {
            get
            {
                if (checkDoNotAdvance.Checked && !checkForAtLeast.Checked) return true;
                return false;
            }
            set
            {
                if (value)
                {
                    checkDoNotAdvance.Checked = true;
                    checkForAtLeast.Checked = false;
                }
                else
                {
                    // Do-not-advance stays checked only if for-at-least is, so a positive Stick
                    // set before keeps working after Stop = false.
                    checkDoNotAdvance.Checked = checkForAtLeast.Checked;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Disable
        {
            get
            {
                return checkDisable.Checked;
            }
            set
            {
                checkDisable.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Stump
        {
            get
            {
                return (checkDoNotAdvance.Checked && checkTriggerOnce.Checked);
            }
            set
            {
                if (value)
                {
                    checkDoNotAdvance.Checked = true;
                    checkTriggerOnce.Checked = true;
                }
                else
                {
                    checkTriggerOnce.Checked = false;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Step Step { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KeyMapRootPage.MappedKeyStepTreeNode MappedKeyStepTreeNode { get; private set; }

        #endregion Properties

        #region Methods (5)

        // Public Methods (3)

        public override void ApplyChanges ( )
        {
            // Stick and Stop are written before the panel applies, Stump and Disabled after it;
            // the panel finishes its current page before the tree node is notified.
            Step.Stick = this.Stick;
            Step.Stop = this.Stop;

            Panel.ApplyChanges();

            Step.Stump = this.Stump;
            Step.Disabled = this.Disable;

            Panel.FinishCurrentPage();

            MappedKeyStepTreeNode.PostAfterEditLabel();
        }

        public override void ResetChanges ( )
        {
            // Order matters. Example: Stick 0, Stop false, Stump true first unchecks for-at-least,
            // then clears do-not-advance, then checks it again with trigger-once; setting Stump
            // before Stop would leave do-not-advance cleared and lose Stump.
            this.Stick = Step.Stick;
            this.Stop = Step.Stop;
            this.Stump = Step.Stump;
            this.Disable = Step.Disabled;
            // The panel's current page is cleared before the panel reloads its own values.
            Panel.ClearCurrentPage();
            Panel.ResetChanges();

        }

        public override bool Finish ( )
        {
            if (!base.Finish()) return false;

            ApplyChanges();

            return true;
        }
        // Private Methods (2)

        private void checkDoNotAdvance_CheckedChanged ( object sender , EventArgs e )
        {
            // The Focused test limits this to user clicks, so setters run by ResetChanges do not
            // uncheck for-at-least. Trigger-once can be used only while do-not-advance is checked,
            // as the Stump getter requires.
            if (checkDoNotAdvance.Focused && !checkDoNotAdvance.Checked)
            {
                checkForAtLeast.Checked = false;
            }
            checkTriggerOnce.Enabled = checkDoNotAdvance.Checked;
        }

        void checkForAtLeast_CheckedChanged ( object sender , EventArgs e )
        {
            // Checking for-at-least by hand also checks do-not-advance, since Stick needs both.
            if (checkForAtLeast.Focused && checkForAtLeast.Checked)
            {
                checkDoNotAdvance.Checked = true;
            }
        }

        private void OnApply ( object sender , EventArgs e )
        {
            ApplyChanges();
        }

        private void OnUndo ( object sender , EventArgs e )
        {
            ResetChanges();
        }

        #endregion Methods
    }
}
