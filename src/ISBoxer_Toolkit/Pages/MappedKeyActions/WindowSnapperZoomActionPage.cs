/*
 * Edits one window-snapper zoom action on a small form page. The constructor stores the action and
 * its tree node, builds the controls, localizes two labels, attaches an Undo/Apply context menu
 * and loads the action's values. ResetChanges copies the action into the controls. ApplyChanges
 * copies them back and renames the tree node. Both menu items and Finish route to these two
 * methods, so the action changes only on apply.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions {
    public class WindowSnapperZoomActionPage : ISBoxerPageBase {
        private IContainer components;
        private System.Windows.Forms.Label labelTarget;
        private ISBoxer_Toolkit.Controls.TargetPicker targetMapping;
        private NumericUpDown numericUpDown1;
        private Label label1;
        private Label label2;
        private System.Windows.Forms.Label labelTimer;
        private ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxer_Toolkit.Configs.KeyMaps.WindowSnapperZoomAction WindowSnapperZoomAction { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

        public WindowSnapperZoomActionPage(ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode tn, ISBoxer_Toolkit.Configs.KeyMaps.WindowSnapperZoomAction action) {
            this.ISBoxerTreeNode = tn;
            this.WindowSnapperZoomAction = action;

            // Must run before the label text and ResetChanges lines, because every control field
            // is null until it creates them.
            this.InitializeComponent();
            this.labelTarget.Text = Localizers.Terms.Target;
            this.labelTimer.Text = Localizers.Terms.Timer;

            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add(Localizers.Menus.UndoPage, null, this.OnUndo);
            cms.Items.Add(Localizers.Menus.ApplyPage, null, this.OnApply);
            this.ContextMenuStrip = cms;
            // Relies on WindowSnapperZoomAction being assigned above, so the page opens showing
            // the stored values rather than designer defaults.
            this.ResetChanges();
        }

        public override void ResetChanges() {
            this.targetMapping.RefreshTargets(WindowSnapperZoomAction.Target, false);
            // Scale is a fraction and the spinner shows percent, so 1.5 becomes 150. The spinner
            // allows 25 to 300, and NumericUpDown throws ArgumentOutOfRangeException outside that
            // range, so a stored Scale below 0.25 or above 3.0 fails here.
            this.numericUpDown1.Value = (decimal)(WindowSnapperZoomAction.Scale * 100f);
            this.actionTimer.ActionTimer = WindowSnapperZoomAction.ActionTimer;
        }
        public override void ApplyChanges() {
            this.WindowSnapperZoomAction.Target = this.targetMapping.SelectedTargetString;
            // Reverses the load conversion, so 150 becomes 1.5.
            this.WindowSnapperZoomAction.Scale = (float)this.numericUpDown1.Value / 100;
            this.WindowSnapperZoomAction.ActionTimer = this.actionTimer.ActionTimer;
            // Relabels the tree node from the updated action so the tree shows the new settings.
            this.ISBoxerTreeNode.Text = this.WindowSnapperZoomAction.ToString();
        }
        private void OnUndo(object sender, EventArgs e) { this.ResetChanges(); }
        private void OnApply(object sender, EventArgs e) { this.ApplyChanges(); }
        public override bool Finish() {
            // When the base check fails, nothing is written and false is returned.
            if (!base.Finish()) return false;
            this.ApplyChanges();
            return true;
        }

        #region Component Designer generated code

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
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTimer = new System.Windows.Forms.Label();
            this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(6, 3);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(38, 13);
            this.labelTarget.TabIndex = 8;
            this.labelTarget.Text = "Target";
            // 
            // targetMapping
            // 
            this.targetMapping.AllowSelf = false;
            this.targetMapping.IncludeRelayGroups = true;
            this.targetMapping.Location = new System.Drawing.Point(28, 20);
            this.targetMapping.Name = "targetMapping";
            this.targetMapping.Size = new System.Drawing.Size(212, 21);
            this.targetMapping.TabIndex = 7;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(28, 60);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(57, 20);
            this.numericUpDown1.TabIndex = 9;
            this.numericUpDown1.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Zoom level, as %";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(91, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "%";
            // 
            // labelTimer
            // 
            this.labelTimer.AutoSize = true;
            this.labelTimer.Location = new System.Drawing.Point(6, 85);
            this.labelTimer.Name = "labelTimer";
            this.labelTimer.Size = new System.Drawing.Size(33, 13);
            this.labelTimer.TabIndex = 34;
            this.labelTimer.Text = "Timer";
            // 
            // actionTimer
            // 
            this.actionTimer.ActionTimer = null;
            this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actionTimer.Location = new System.Drawing.Point(40, 101);
            this.actionTimer.Name = "actionTimer";
            this.actionTimer.Size = new System.Drawing.Size(201, 20);
            this.actionTimer.TabIndex = 33;
            // 
            // WindowSnapperZoomActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.labelTimer);
            this.Controls.Add(this.actionTimer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.targetMapping);
            this.Name = "WindowSnapperZoomActionPage";
            this.Size = new System.Drawing.Size(263, 150);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
