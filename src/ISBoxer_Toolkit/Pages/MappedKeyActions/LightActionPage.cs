/*
 * Edits one light action in a tree-node page. ResetChanges loads its computer, light, on/off value
 * and timer into the controls. ApplyChanges copies the controls back and refreshes the tree node's
 * label from the action's ToString. Edits stay in the controls until applied, so Undo in the
 * context menu reloads from the action and drops them. Finish applies only when the base check
 * succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public class LightActionPage :  ISBoxerPageBase
    {
		private System.ComponentModel.IContainer components;
		private ISBoxer_Toolkit.Controls.ComputerSelectCombo computerSelectCombo1;
		private System.Windows.Forms.Label labelComputer;
		private System.Windows.Forms.Label label2;
		private ISBoxer_Toolkit.Controls.IndicatorLightPicker indicatorLightPicker1;
		private ISBoxer_Toolkit.Controls.OnOffTogglePicker onOffTogglePicker1;
        private ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;
        private Label labelTimer;
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LightAction LightAction { get; private set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }
        public LightActionPage(ISBoxerTreeNode tn, LightAction la)
        {
            ISBoxerTreeNode = tn;
            LightAction = la;

            // Creates the controls, which the label setup and ResetChanges below need to exist.
            InitializeComponent();

            this.labelTimer.Text = Localizers.Terms.Timer;
            this.labelComputer.Text = Localizers.Terms.Computer;


            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            this.ContextMenuStrip = cms;
            //load things up
            ResetChanges();
        }
        /// <summary>
        /// Passes the action's current computer to the combo's refresh so it starts out selected;
        /// the other controls are set directly from the action.
        /// </summary>
        public override void ResetChanges()
        {
            computerSelectCombo1.RefreshComputers(LightAction.Computer);
            indicatorLightPicker1.SelectedLight = LightAction.Light;
            onOffTogglePicker1.SelectedValue = LightAction.Value;
            actionTimer.ActionTimer = LightAction.ActionTimer;
        }
        public override void ApplyChanges()
        {
            LightAction.Computer = computerSelectCombo1.SelectedComputer;
            LightAction.Light = indicatorLightPicker1.SelectedLight;
            LightAction.Value = onOffTogglePicker1.SelectedValue;
            LightAction.ActionTimer = actionTimer.ActionTimer;
            // Relabels the node so the tree reflects the applied values.
            ISBoxerTreeNode.Text = LightAction.ToString();
        }
        private void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }
        private void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }
        /// <summary>
        /// Returns false and leaves the action untouched when the base check fails.
        /// </summary>
        public override bool Finish()
        {
            if (!base.Finish()) return false;
            ApplyChanges();
            return true;
        }
        /// <summary>
        /// Frees the designer component container only on explicit disposal, then lets the base
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.computerSelectCombo1 = new ISBoxer_Toolkit.Controls.ComputerSelectCombo();
			this.labelComputer = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.indicatorLightPicker1 = new ISBoxer_Toolkit.Controls.IndicatorLightPicker();
			this.onOffTogglePicker1 = new ISBoxer_Toolkit.Controls.OnOffTogglePicker();
            this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
            this.labelTimer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // computerSelectCombo1
            // 
            this.computerSelectCombo1.Location = new System.Drawing.Point(24, 20);
            this.computerSelectCombo1.Name = "computerSelectCombo1";
            this.computerSelectCombo1.Size = new System.Drawing.Size(184, 21);
            this.computerSelectCombo1.TabIndex = 3;
            // 
            // labelComputer
            // 
            this.labelComputer.AutoSize = true;
            this.labelComputer.Location = new System.Drawing.Point(4, 4);
            this.labelComputer.Name = "labelComputer";
            this.labelComputer.Size = new System.Drawing.Size(86, 13);
            this.labelComputer.TabIndex = 6;
            this.labelComputer.Text = "Target Computer";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Light";
            // 
            // indicatorLightPicker1
            // 
            this.indicatorLightPicker1.Location = new System.Drawing.Point(24, 60);
            this.indicatorLightPicker1.Name = "indicatorLightPicker1";
            this.indicatorLightPicker1.Size = new System.Drawing.Size(61, 21);
            this.indicatorLightPicker1.TabIndex = 8;
            // 
            // onOffTogglePicker1
            // 
            this.onOffTogglePicker1.Location = new System.Drawing.Point(91, 60);
            this.onOffTogglePicker1.Name = "onOffTogglePicker1";
            this.onOffTogglePicker1.Size = new System.Drawing.Size(61, 21);
            this.onOffTogglePicker1.TabIndex = 9;
            // 
            // actionTimer
            // 
            this.actionTimer.ActionTimer = null;
            this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actionTimer.Location = new System.Drawing.Point(38, 100);
            this.actionTimer.Name = "actionTimer";
            this.actionTimer.Size = new System.Drawing.Size(170, 20);
            this.actionTimer.TabIndex = 31;
            // 
            // labelTimer
            // 
            this.labelTimer.AutoSize = true;
            this.labelTimer.Location = new System.Drawing.Point(4, 84);
            this.labelTimer.Name = "labelTimer";
            this.labelTimer.Size = new System.Drawing.Size(33, 13);
            this.labelTimer.TabIndex = 32;
            this.labelTimer.Text = "Timer";
            // 
            // LightActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTimer);
            this.Controls.Add(this.actionTimer);
            this.Controls.Add(this.onOffTogglePicker1);
            this.Controls.Add(this.indicatorLightPicker1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelComputer);
            this.Controls.Add(this.computerSelectCombo1);
            this.Name = "LightActionPage";
            this.Size = new System.Drawing.Size(225, 173);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
    }
}
