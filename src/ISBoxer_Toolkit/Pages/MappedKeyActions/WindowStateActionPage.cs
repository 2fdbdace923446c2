/*
 * Edits one window-state action. It holds a target, a region (Foreground, Background or Reset)
 * from one radio group, a switch speed from a second group, and an option to move other windows to
 * the background. Three properties translate between the controls and the action's values, and
 * ResetChanges and ApplyChanges use them to copy the action into the page and back, renaming the
 * tree node after an apply. The Undo and Apply menu items and Finish route to those two methods.
 * The region radios' change handlers keep the deactivate checkbox enabled only while Foreground is
 * selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions {
    public class WindowStateActionPage : ISBoxerPageBase {
        private IContainer components;
        private Label labelTarget;
        private ISBoxer_Toolkit.Controls.TargetPicker targetMapping;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private RadioButton radioAuto;
        private RadioButton radioNormal;
        private RadioButton radioInstant;
        private RadioButton radioForeground;
        private RadioButton radioBackground;
        private RadioButton radioReset;
        private CheckBox checkDeactivateOthers;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction WindowStateAction { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

        public WindowStateActionPage(ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode tn, ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction action) {
            this.ISBoxerTreeNode = tn;
            this.WindowStateAction = action;

            // Must precede the label text and ResetChanges, which use the controls it creates.
            this.InitializeComponent();
            this.labelTarget.Text = Localizers.Terms.Target;

            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add(Localizers.Menus.UndoPage, null, this.OnUndo);
            cms.Items.Add(Localizers.Menus.ApplyPage, null, this.OnApply);
            this.ContextMenuStrip = cms;
            this.ResetChanges();
        }

        public ISBoxer_Toolkit.Configs.WindowSnapperProfile.RegionType RegionType {
            get {
                // Checks Reset first, then Background. With neither checked, including when no
                // radio in the group is checked at all, the result is Foreground.
                if (this.radioReset.Checked) return ISBoxer_Toolkit.Configs.WindowSnapperProfile.RegionType.Reset;
                if (this.radioBackground.Checked) return ISBoxer_Toolkit.Configs.WindowSnapperProfile.RegionType.Background;
                return ISBoxer_Toolkit.Configs.WindowSnapperProfile.RegionType.Foreground;
            }
            set {
                // A value other than these three cases leaves the radios as they were.
                switch (value) {
                    case ISBoxer_Toolkit.Configs.WindowSnapperProfile.RegionType.Foreground: this.radioForeground.Checked = true; break;
                    case ISBoxer_Toolkit.Configs.WindowSnapperProfile.RegionType.Background: this.radioBackground.Checked = true; break;
                    case ISBoxer_Toolkit.Configs.WindowSnapperProfile.RegionType.Reset: this.radioReset.Checked = true; break;
                }
            }
        }
        public ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction.WindowStateChange Action {
            get {
                // radioNormal maps to Full and radioInstant to Fast. With neither Auto nor Normal
                // checked, the getter returns Fast.
                if (this.radioAuto.Checked) return ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction.WindowStateChange.Auto;
                if (this.radioNormal.Checked) return ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction.WindowStateChange.Full;
                return ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction.WindowStateChange.Fast;
            }
            set {
                switch (value) {
                    case ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction.WindowStateChange.Auto: this.radioAuto.Checked = true; break;
                    case ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction.WindowStateChange.Fast: this.radioInstant.Checked = true; break;
                    case ISBoxer_Toolkit.Configs.KeyMaps.WindowStateAction.WindowStateChange.Full: this.radioNormal.Checked = true; break;
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeactivateOthers {
            // Reads true only when Foreground is selected, so a checked but disabled box counts as
            // false. For example, Background with the box checked applies false. The setter writes
            // the box as given, whatever the region.
            get { return this.radioForeground.Checked && this.checkDeactivateOthers.Checked; } 
            set { this.checkDeactivateOthers.Checked = value; }
        }

        public override void ResetChanges() {
            this.targetMapping.RefreshTargets(WindowStateAction.Target, true);
            this.Action = this.WindowStateAction.Action;
            // Setting a region radio fires the CheckedChanged handlers, which enable or disable
            // the deactivate box to match.
            this.RegionType = this.WindowStateAction.RegionType;
            // The box keeps this value even when disabled. ApplyChanges reads it back through the
            // getter, which masks it unless Foreground is selected.
            this.DeactivateOthers = this.WindowStateAction.DeactivateOthers;
        }
        public override void ApplyChanges() {
            this.WindowStateAction.Target = this.targetMapping.SelectedTargetString;
            this.WindowStateAction.Action = this.Action;
            this.WindowStateAction.RegionType = this.RegionType;
            // Reads through the DeactivateOthers getter, so switching away from Foreground stores
            // false even if the box stays checked.
            this.WindowStateAction.DeactivateOthers = this.DeactivateOthers;

            this.ISBoxerTreeNode.Text = this.WindowStateAction.ToString();
        }
        private void OnUndo(object sender, EventArgs e) { this.ResetChanges(); }
        private void OnApply(object sender, EventArgs e) { this.ApplyChanges(); }
        public override bool Finish() {
            if (!base.Finish()) return false;
            this.ApplyChanges();
            return true;
        }

        /// <summary>
        /// All three region handlers do the same thing. Each fires both for the radio being
        /// unchecked and for the one being checked, so Enabled always ends up following Foreground.
        /// Disabling the box does not clear its check mark.
        /// </summary>
        private void radioReset_CheckedChanged(object sender, EventArgs e) {
            this.checkDeactivateOthers.Enabled = this.radioForeground.Checked;
        }
        private void radioBackground_CheckedChanged(object sender, EventArgs e) {
            this.checkDeactivateOthers.Enabled = this.radioForeground.Checked;
        }
        private void radioForeground_CheckedChanged(object sender, EventArgs e) {
            this.checkDeactivateOthers.Enabled = this.radioForeground.Checked;
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing) {
                if (components != null) components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetMapping = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioReset = new System.Windows.Forms.RadioButton();
            this.radioBackground = new System.Windows.Forms.RadioButton();
            this.radioForeground = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioAuto = new System.Windows.Forms.RadioButton();
            this.radioNormal = new System.Windows.Forms.RadioButton();
            this.radioInstant = new System.Windows.Forms.RadioButton();
            this.checkDeactivateOthers = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(3, 3);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(38, 13);
            this.labelTarget.TabIndex = 10;
            this.labelTarget.Text = "Target";
            // 
            // targetMapping
            // 
            this.targetMapping.AllowSelf = true;
            this.targetMapping.IncludeRelayGroups = true;
            this.targetMapping.Location = new System.Drawing.Point(25, 20);
            this.targetMapping.Name = "targetMapping";
            this.targetMapping.Size = new System.Drawing.Size(212, 21);
            this.targetMapping.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkDeactivateOthers);
            this.groupBox1.Controls.Add(this.radioReset);
            this.groupBox1.Controls.Add(this.radioBackground);
            this.groupBox1.Controls.Add(this.radioForeground);
            this.groupBox1.Location = new System.Drawing.Point(6, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 94);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Where";
            // 
            // radioReset
            // 
            this.radioReset.AutoSize = true;
            this.radioReset.Location = new System.Drawing.Point(20, 65);
            this.radioReset.Name = "radioReset";
            this.radioReset.Size = new System.Drawing.Size(315, 17);
            this.radioReset.TabIndex = 2;
            this.radioReset.TabStop = true;
            this.radioReset.Text = "Reset Region (may not be configured in your Window Layout)";
            this.radioReset.UseVisualStyleBackColor = true;
            this.radioReset.CheckedChanged += new System.EventHandler(this.radioReset_CheckedChanged);
            // 
            // radioBackground
            // 
            this.radioBackground.AutoSize = true;
            this.radioBackground.Location = new System.Drawing.Point(20, 42);
            this.radioBackground.Name = "radioBackground";
            this.radioBackground.Size = new System.Drawing.Size(83, 17);
            this.radioBackground.TabIndex = 1;
            this.radioBackground.TabStop = true;
            this.radioBackground.Text = "Background";
            this.radioBackground.UseVisualStyleBackColor = true;
            this.radioBackground.CheckedChanged += new System.EventHandler(this.radioBackground_CheckedChanged);
            // 
            // radioForeground
            // 
            this.radioForeground.AutoSize = true;
            this.radioForeground.Location = new System.Drawing.Point(20, 19);
            this.radioForeground.Name = "radioForeground";
            this.radioForeground.Size = new System.Drawing.Size(79, 17);
            this.radioForeground.TabIndex = 0;
            this.radioForeground.TabStop = true;
            this.radioForeground.Text = "Foreground";
            this.radioForeground.UseVisualStyleBackColor = true;
            this.radioForeground.CheckedChanged += new System.EventHandler(this.radioForeground_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioAuto);
            this.groupBox2.Controls.Add(this.radioNormal);
            this.groupBox2.Controls.Add(this.radioInstant);
            this.groupBox2.Location = new System.Drawing.Point(6, 147);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(440, 90);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "How";
            // 
            // radioAuto
            // 
            this.radioAuto.AutoSize = true;
            this.radioAuto.Location = new System.Drawing.Point(20, 65);
            this.radioAuto.Name = "radioAuto";
            this.radioAuto.Size = new System.Drawing.Size(373, 17);
            this.radioAuto.TabIndex = 2;
            this.radioAuto.TabStop = true;
            this.radioAuto.Text = "Instant, but Normal swap if the style\'s size does not match game resolution";
            this.radioAuto.UseVisualStyleBackColor = true;
            // 
            // radioNormal
            // 
            this.radioNormal.AutoSize = true;
            this.radioNormal.Location = new System.Drawing.Point(19, 42);
            this.radioNormal.Name = "radioNormal";
            this.radioNormal.Size = new System.Drawing.Size(86, 17);
            this.radioNormal.TabIndex = 1;
            this.radioNormal.TabStop = true;
            this.radioNormal.Text = "Normal swap";
            this.radioNormal.UseVisualStyleBackColor = true;
            // 
            // radioInstant
            // 
            this.radioInstant.AutoSize = true;
            this.radioInstant.Location = new System.Drawing.Point(19, 19);
            this.radioInstant.Name = "radioInstant";
            this.radioInstant.Size = new System.Drawing.Size(110, 17);
            this.radioInstant.TabIndex = 0;
            this.radioInstant.TabStop = true;
            this.radioInstant.Text = "Instantly (emulate)";
            this.radioInstant.UseVisualStyleBackColor = true;
            // 
            // checkDeactivateOthers
            // 
            this.checkDeactivateOthers.AutoSize = true;
            this.checkDeactivateOthers.Location = new System.Drawing.Point(105, 20);
            this.checkDeactivateOthers.Name = "checkDeactivateOthers";
            this.checkDeactivateOthers.Size = new System.Drawing.Size(190, 17);
            this.checkDeactivateOthers.TabIndex = 3;
            this.checkDeactivateOthers.Text = "... and move others to Background";
            this.checkDeactivateOthers.UseVisualStyleBackColor = true;
            // 
            // WindowStateActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.targetMapping);
            this.Name = "WindowStateActionPage";
            this.Size = new System.Drawing.Size(459, 249);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
