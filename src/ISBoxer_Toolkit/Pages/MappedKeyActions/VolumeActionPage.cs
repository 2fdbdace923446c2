/*
 * Edits one VolumeAction in a WinForms page by copying its fields into controls and copying them
 * back on request. The constructor builds the controls, sets localized label text, and adds a
 * context menu whose undo and apply items call ResetChanges and ApplyChanges. It ends by calling
 * ResetChanges. ApplyChanges writes the controls back into the action and renames the tree node,
 * and Finish applies only after the base check passes. The action stores volume as a fraction,
 * while the number boxes show it as a percentage.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions {
    public class VolumeActionPage : ISBoxerPageBase {
        IContainer components = null;
        Label labelTarget;
        TargetPicker targetMapping;
        NumericUpDown numericVolume;
        Label labelTimer;
        ActionTimerControl actionTimer;
        Label label1;
        RadioButton radioMute;
        RadioButton radioUnMute;
        RadioButton radioSetVolume;
        RadioButton radioAdjustVolume;
        Label label2;
        NumericUpDown numericVolumeAdjust;
        CheckBox checkFading;
        NumericUpDown numericSeconds;
        Label label3;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VolumeAction VolumeAction { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VolumeAction.VolumeActionType VolumeActionType {
            get {
                if (radioAdjustVolume.Checked)
                    return VolumeAction.VolumeActionType.IncVolume;
                else if (radioSetVolume.Checked)
                    return VolumeAction.VolumeActionType.SetVolume;
                else if (radioMute.Checked)
                    return VolumeAction.VolumeActionType.Mute;
                else if (radioUnMute.Checked)
                    return VolumeAction.VolumeActionType.UnMute;
                // If no radio button is checked, the getter falls back to SetVolume.
                return VolumeAction.VolumeActionType.SetVolume;
            }
            set {
                // Each case sets all four radio buttons explicitly. A value matching none of the
                // cases leaves them unchanged.
                switch (value) {
                    case VolumeAction.VolumeActionType.IncVolume:
                        radioSetVolume.Checked = false;
                        radioMute.Checked = false;
                        radioUnMute.Checked = false;
                        radioAdjustVolume.Checked = true;
                        return;
                    case VolumeAction.VolumeActionType.SetVolume:
                        radioSetVolume.Checked = true;
                        radioMute.Checked = false;
                        radioUnMute.Checked = false;
                        radioAdjustVolume.Checked = false;
                        return;
                    case VolumeAction.VolumeActionType.Mute:
                        radioSetVolume.Checked = false;
                        radioMute.Checked = true;
                        radioUnMute.Checked = false;
                        radioAdjustVolume.Checked = false;
                        return;
                    case VolumeAction.VolumeActionType.UnMute:
                        radioSetVolume.Checked = false;
                        radioMute.Checked = false;
                        radioUnMute.Checked = true;
                        radioAdjustVolume.Checked = false;
                        return;
                }
            }
        }

        public VolumeActionPage(ISBoxerTreeNode tn, VolumeAction action) {
            this.ISBoxerTreeNode = tn;
            this.VolumeAction = action;
            // InitializeComponent creates the labels and pickers, so it must run before their text
            // is set below.
            InitializeComponent();

            this.labelTarget.Text = Localizers.Terms.Target;
            this.labelTimer.Text = Localizers.Terms.Timer;

            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add(Localizers.Menus.UndoPage, null, new EventHandler(OnUndo));
            cms.Items.Add(Localizers.Menus.ApplyPage, null, new EventHandler(OnApply));
            this.ContextMenuStrip = cms;

            // Loads the stored action into the freshly built controls.
            ResetChanges();
        }

        public override void ResetChanges() {
            this.targetMapping.RefreshTargets(VolumeAction.Target, true);
            this.VolumeActionType = VolumeAction.Action;
            // Scales the stored fraction to a percentage, so 0.5 shows as 50. Both boxes get the
            // same number, so either mode starts from the stored value. A result outside a box's
            // range makes NumericUpDown throw.
            this.numericVolume.Value = (decimal)(VolumeAction.Value * 100.0f);
            this.numericVolumeAdjust.Value = (decimal)(VolumeAction.Value * 100.0f);
            this.actionTimer.ActionTimer = VolumeAction.ActionTimer;
            // Fading is shown as on only for SetVolume with a positive OverSeconds. Otherwise the
            // box is unchecked, and numericSeconds keeps whatever it held before.
            if (VolumeAction.OverSeconds > 0 && VolumeAction.Action == VolumeAction.VolumeActionType.SetVolume) {
                checkFading.Checked = true;
                numericSeconds.Value = (decimal)(VolumeAction.OverSeconds);
            } else {
                checkFading.Checked = false;
            }
        }

        public override void ApplyChanges() {
            VolumeAction.Target = this.targetMapping.SelectedTargetString;
            VolumeAction.Action = VolumeActionType;

            // The box is chosen by the selected type, and the percentage is turned back into a
            // fraction: 25 becomes 0.25.
            if (VolumeActionType == VolumeAction.VolumeActionType.IncVolume)
                VolumeAction.Value = (float)(numericVolumeAdjust.Value / 100);
            else
                VolumeAction.Value = (float)(numericVolume.Value / 100);

            // Seconds are saved only when the box is both enabled and checked. In every other case
            // OverSeconds is stored as zero.
            if (checkFading.Enabled && checkFading.Checked)
                VolumeAction.OverSeconds = (float)numericSeconds.Value;
            else
                VolumeAction.OverSeconds = 0;

            VolumeAction.ActionTimer = this.actionTimer.ActionTimer;
            // Refreshes the tree node label from the updated action.
            ISBoxerTreeNode.Text = VolumeAction.ToString();
        }

        private void OnUndo(object sender, EventArgs e) {
            ResetChanges();
        }

        private void OnApply(object sender, EventArgs e) {
            ApplyChanges();
        }

        public override bool Finish() {
            // If the base check fails, nothing is applied and false is returned.
            if (!base.Finish())
                return false;
            ApplyChanges();
            return true;
        }

        protected override void Dispose(bool disposing) {
            // Frees designer components only on an explicit dispose, then lets the base class
            // release the rest.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetMapping = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.numericVolume = new System.Windows.Forms.NumericUpDown();
            this.labelTimer = new System.Windows.Forms.Label();
            this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
            this.label1 = new System.Windows.Forms.Label();
            this.radioMute = new System.Windows.Forms.RadioButton();
            this.radioUnMute = new System.Windows.Forms.RadioButton();
            this.radioSetVolume = new System.Windows.Forms.RadioButton();
            this.radioAdjustVolume = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.numericVolumeAdjust = new System.Windows.Forms.NumericUpDown();
            this.checkFading = new System.Windows.Forms.CheckBox();
            this.numericSeconds = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolumeAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(3, 3);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(38, 13);
            this.labelTarget.TabIndex = 23;
            this.labelTarget.Text = "Target";
            // 
            // targetMapping
            // 
            this.targetMapping.AllowSelf = false;
            this.targetMapping.IncludeRelayGroups = true;
            this.targetMapping.Location = new System.Drawing.Point(25, 20);
            this.targetMapping.Name = "targetMapping";
            this.targetMapping.Size = new System.Drawing.Size(212, 21);
            this.targetMapping.TabIndex = 1;
            // 
            // numericVolume
            // 
            this.numericVolume.Location = new System.Drawing.Point(115, 46);
            this.numericVolume.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericVolume.Name = "numericVolume";
            this.numericVolume.Size = new System.Drawing.Size(58, 20);
            this.numericVolume.TabIndex = 3;
            this.numericVolume.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelTimer
            // 
            this.labelTimer.AutoSize = true;
            this.labelTimer.Location = new System.Drawing.Point(8, 168);
            this.labelTimer.Name = "labelTimer";
            this.labelTimer.Size = new System.Drawing.Size(33, 13);
            this.labelTimer.TabIndex = 32;
            this.labelTimer.Text = "Timer";
            // 
            // actionTimer
            // 
            this.actionTimer.ActionTimer = null;
            this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actionTimer.Location = new System.Drawing.Point(42, 184);
            this.actionTimer.Name = "actionTimer";
            this.actionTimer.Size = new System.Drawing.Size(395, 20);
            this.actionTimer.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(179, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "%";
            // 
            // radioMute
            // 
            this.radioMute.AutoSize = true;
            this.radioMute.Location = new System.Drawing.Point(11, 97);
            this.radioMute.Name = "radioMute";
            this.radioMute.Size = new System.Drawing.Size(49, 17);
            this.radioMute.TabIndex = 8;
            this.radioMute.TabStop = true;
            this.radioMute.Text = "Mute";
            this.radioMute.UseVisualStyleBackColor = true;
            // 
            // radioUnMute
            // 
            this.radioUnMute.AutoSize = true;
            this.radioUnMute.Location = new System.Drawing.Point(11, 120);
            this.radioUnMute.Name = "radioUnMute";
            this.radioUnMute.Size = new System.Drawing.Size(65, 17);
            this.radioUnMute.TabIndex = 9;
            this.radioUnMute.TabStop = true;
            this.radioUnMute.Text = "Un-mute";
            this.radioUnMute.UseVisualStyleBackColor = true;
            // 
            // radioSetVolume
            // 
            this.radioSetVolume.AutoSize = true;
            this.radioSetVolume.Location = new System.Drawing.Point(11, 47);
            this.radioSetVolume.Name = "radioSetVolume";
            this.radioSetVolume.Size = new System.Drawing.Size(79, 17);
            this.radioSetVolume.TabIndex = 2;
            this.radioSetVolume.TabStop = true;
            this.radioSetVolume.Text = "Set Volume";
            this.radioSetVolume.UseVisualStyleBackColor = true;
            // 
            // radioAdjustVolume
            // 
            this.radioAdjustVolume.AutoSize = true;
            this.radioAdjustVolume.Location = new System.Drawing.Point(11, 74);
            this.radioAdjustVolume.Name = "radioAdjustVolume";
            this.radioAdjustVolume.Size = new System.Drawing.Size(92, 17);
            this.radioAdjustVolume.TabIndex = 6;
            this.radioAdjustVolume.TabStop = true;
            this.radioAdjustVolume.Text = "Adjust Volume";
            this.radioAdjustVolume.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(179, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "%";
            // 
            // numericVolumeAdjust
            // 
            this.numericVolumeAdjust.Location = new System.Drawing.Point(115, 74);
            this.numericVolumeAdjust.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericVolumeAdjust.Name = "numericVolumeAdjust";
            this.numericVolumeAdjust.Size = new System.Drawing.Size(58, 20);
            this.numericVolumeAdjust.TabIndex = 7;
            this.numericVolumeAdjust.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkFading
            // 
            this.checkFading.AutoSize = true;
            this.checkFading.Location = new System.Drawing.Point(200, 48);
            this.checkFading.Name = "checkFading";
            this.checkFading.Size = new System.Drawing.Size(94, 17);
            this.checkFading.TabIndex = 4;
            this.checkFading.Text = "... fading over ";
            this.checkFading.UseVisualStyleBackColor = true;
            // 
            // numericSeconds
            // 
            this.numericSeconds.DecimalPlaces = 1;
            this.numericSeconds.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.numericSeconds.Location = new System.Drawing.Point(297, 47);
            this.numericSeconds.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericSeconds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericSeconds.Name = "numericSeconds";
            this.numericSeconds.Size = new System.Drawing.Size(58, 20);
            this.numericSeconds.TabIndex = 5;
            this.numericSeconds.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(361, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 42;
            this.label3.Text = "seconds";
            // 
            // VolumeActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericSeconds);
            this.Controls.Add(this.checkFading);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericVolumeAdjust);
            this.Controls.Add(this.radioAdjustVolume);
            this.Controls.Add(this.radioSetVolume);
            this.Controls.Add(this.radioUnMute);
            this.Controls.Add(this.radioMute);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelTimer);
            this.Controls.Add(this.actionTimer);
            this.Controls.Add(this.numericVolume);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.targetMapping);
            this.Name = "VolumeActionPage";
            this.Size = new System.Drawing.Size(454, 227);
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolumeAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
