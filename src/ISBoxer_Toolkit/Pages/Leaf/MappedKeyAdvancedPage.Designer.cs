namespace ISBoxer_Toolkit.Pages.Leaf
{
	partial class MappedKeyAdvancedPage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.checkManualLoad = new System.Windows.Forms.CheckBox();
			this.mappedKeyResetTypePicker1 = new ISBoxer_Toolkit.Controls.MappedKeyResetTypePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.numericResetTimer = new System.Windows.Forms.NumericUpDown();
			this.checkReset = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBlock = new System.Windows.Forms.CheckBox();
			this.targetSendNextClick = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.checkSendNextClick = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboUseFTLModifiers = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.numericResetTimer)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkManualLoad
			// 
			this.checkManualLoad.AutoSize = true;
			this.checkManualLoad.Location = new System.Drawing.Point(18, 179);
			this.checkManualLoad.Name = "checkManualLoad";
			this.checkManualLoad.Size = new System.Drawing.Size(391, 17);
			this.checkManualLoad.TabIndex = 25;
			this.checkManualLoad.Text = "This Mapped Key should start OFF (disabled) when the Key Map is turned ON";
			this.checkManualLoad.UseVisualStyleBackColor = true;
			this.checkManualLoad.CheckedChanged += new System.EventHandler(this.checkManualLoad_CheckedChanged);
			// 
			// mappedKeyResetTypePicker1
			// 
			this.mappedKeyResetTypePicker1.Location = new System.Drawing.Point(241, 12);
			this.mappedKeyResetTypePicker1.Name = "mappedKeyResetTypePicker1";
			this.mappedKeyResetTypePicker1.Size = new System.Drawing.Size(200, 21);
			this.mappedKeyResetTypePicker1.TabIndex = 22;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(187, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 13);
			this.label4.TabIndex = 21;
			this.label4.Text = "seconds";
			// 
			// numericResetTimer
			// 
			this.numericResetTimer.DecimalPlaces = 1;
			this.numericResetTimer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericResetTimer.Location = new System.Drawing.Point(135, 12);
			this.numericResetTimer.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            0});
			this.numericResetTimer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericResetTimer.Name = "numericResetTimer";
			this.numericResetTimer.Size = new System.Drawing.Size(46, 20);
			this.numericResetTimer.TabIndex = 20;
			this.numericResetTimer.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			// 
			// checkReset
			// 
			this.checkReset.AutoSize = true;
			this.checkReset.Location = new System.Drawing.Point(9, 13);
			this.checkReset.Name = "checkReset";
			this.checkReset.Size = new System.Drawing.Size(124, 17);
			this.checkReset.TabIndex = 19;
			this.checkReset.Text = "Reset to Step 1 after";
			this.checkReset.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.checkBlock);
			this.groupBox1.Controls.Add(this.targetSendNextClick);
			this.groupBox1.Controls.Add(this.checkSendNextClick);
			this.groupBox1.Location = new System.Drawing.Point(9, 71);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(359, 102);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(347, 34);
			this.label6.TabIndex = 8;
			this.label6.Text = "Note: the recommended method is to use a Send Next Click Action as part of a Step";
			this.label6.Visible = false;
			// 
			// checkBlock
			// 
			this.checkBlock.AutoSize = true;
			this.checkBlock.Location = new System.Drawing.Point(23, 44);
			this.checkBlock.Name = "checkBlock";
			this.checkBlock.Size = new System.Drawing.Size(176, 17);
			this.checkBlock.TabIndex = 7;
			this.checkBlock.Text = "Block click from current window";
			this.checkBlock.UseVisualStyleBackColor = true;
			this.checkBlock.Visible = false;
			// 
			// targetSendNextClick
			// 
			this.targetSendNextClick.AllowSelf = false;
			this.targetSendNextClick.IncludeRelayGroups = true;
			this.targetSendNextClick.Location = new System.Drawing.Point(126, 17);
			this.targetSendNextClick.Name = "targetSendNextClick";
			this.targetSendNextClick.Size = new System.Drawing.Size(210, 21);
			this.targetSendNextClick.TabIndex = 1;
			this.targetSendNextClick.Visible = false;
			// 
			// checkSendNextClick
			// 
			this.checkSendNextClick.AutoSize = true;
			this.checkSendNextClick.Location = new System.Drawing.Point(23, 21);
			this.checkSendNextClick.Name = "checkSendNextClick";
			this.checkSendNextClick.Size = new System.Drawing.Size(102, 17);
			this.checkSendNextClick.TabIndex = 0;
			this.checkSendNextClick.Text = "Send Next Click";
			this.checkSendNextClick.UseVisualStyleBackColor = true;
			this.checkSendNextClick.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(90, 47);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(211, 13);
			this.label3.TabIndex = 17;
			this.label3.Text = "Add Slot ID (\"FTL\") Modifiers to Keystrokes";
			// 
			// comboUseFTLModifiers
			// 
			this.comboUseFTLModifiers.FormattingEnabled = true;
			this.comboUseFTLModifiers.Location = new System.Drawing.Point(307, 44);
			this.comboUseFTLModifiers.Name = "comboUseFTLModifiers";
			this.comboUseFTLModifiers.Size = new System.Drawing.Size(96, 21);
			this.comboUseFTLModifiers.TabIndex = 16;
			// 
			// MappedKeyAdvancedPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.checkManualLoad);
			this.Controls.Add(this.mappedKeyResetTypePicker1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.numericResetTimer);
			this.Controls.Add(this.checkReset);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboUseFTLModifiers);
			this.Name = "MappedKeyAdvancedPage";
			this.Size = new System.Drawing.Size(450, 236);
			((System.ComponentModel.ISupportInitialize)(this.numericResetTimer)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.CheckBox checkManualLoad;
		private ISBoxer_Toolkit.Controls.MappedKeyResetTypePicker mappedKeyResetTypePicker1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericResetTimer;
		private System.Windows.Forms.CheckBox checkReset;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkBlock;
		private ISBoxer_Toolkit.Controls.TargetPicker targetSendNextClick;
		private System.Windows.Forms.CheckBox checkSendNextClick;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboUseFTLModifiers;
	}
}
