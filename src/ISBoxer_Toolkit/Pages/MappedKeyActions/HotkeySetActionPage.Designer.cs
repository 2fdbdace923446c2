namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    partial class HotkeySetActionPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericHotkeyOffset = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboOtherHotkeySet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboHotkeySet = new System.Windows.Forms.ComboBox();
            this.labelTimer = new System.Windows.Forms.Label();
            this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkHotkeySet = new System.Windows.Forms.CheckBox();
            this.checkAttachToMenu = new System.Windows.Forms.CheckBox();
            this.comboAttachToMenu = new System.Windows.Forms.ComboBox();
            this.checkSoftBind = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericHotkeyOffset)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericHotkeyOffset
            // 
            this.numericHotkeyOffset.Location = new System.Drawing.Point(272, 46);
            this.numericHotkeyOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericHotkeyOffset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericHotkeyOffset.Name = "numericHotkeyOffset";
            this.numericHotkeyOffset.Size = new System.Drawing.Size(62, 20);
            this.numericHotkeyOffset.TabIndex = 40;
            this.numericHotkeyOffset.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(92, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(174, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Apply starting at my Hotkey position";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 38;
            this.label3.Text = "Hotkey Set";
            // 
            // comboOtherHotkeySet
            // 
            this.comboOtherHotkeySet.FormattingEnabled = true;
            this.comboOtherHotkeySet.Location = new System.Drawing.Point(80, 19);
            this.comboOtherHotkeySet.Name = "comboOtherHotkeySet";
            this.comboOtherHotkeySet.Size = new System.Drawing.Size(256, 21);
            this.comboOtherHotkeySet.TabIndex = 37;
            this.comboOtherHotkeySet.SelectedIndexChanged += new System.EventHandler(this.comboOtherHotkeySet_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Hotkey Set";
            // 
            // comboHotkeySet
            // 
            this.comboHotkeySet.FormattingEnabled = true;
            this.comboHotkeySet.Location = new System.Drawing.Point(23, 63);
            this.comboHotkeySet.Name = "comboHotkeySet";
            this.comboHotkeySet.Size = new System.Drawing.Size(162, 21);
            this.comboHotkeySet.TabIndex = 33;
            // 
            // labelTimer
            // 
            this.labelTimer.AutoSize = true;
            this.labelTimer.Location = new System.Drawing.Point(20, 225);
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
            this.actionTimer.Location = new System.Drawing.Point(49, 245);
            this.actionTimer.Name = "actionTimer";
            this.actionTimer.Size = new System.Drawing.Size(361, 20);
            this.actionTimer.TabIndex = 31;
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(4, 4);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(38, 13);
            this.labelTarget.TabIndex = 9;
            this.labelTarget.Text = "Target";
            // 
            // targetPicker1
            // 
            this.targetPicker1.AllowSelf = false;
            this.targetPicker1.IncludeRelayGroups = true;
            this.targetPicker1.Location = new System.Drawing.Point(23, 20);
            this.targetPicker1.Name = "targetPicker1";
            this.targetPicker1.Size = new System.Drawing.Size(181, 21);
            this.targetPicker1.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkHotkeySet);
            this.groupBox1.Controls.Add(this.numericHotkeyOffset);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboOtherHotkeySet);
            this.groupBox1.Location = new System.Drawing.Point(17, 145);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(352, 77);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            // 
            // checkHotkeySet
            // 
            this.checkHotkeySet.AutoSize = true;
            this.checkHotkeySet.Location = new System.Drawing.Point(10, -2);
            this.checkHotkeySet.Name = "checkHotkeySet";
            this.checkHotkeySet.Size = new System.Drawing.Size(200, 17);
            this.checkHotkeySet.TabIndex = 43;
            this.checkHotkeySet.Text = "Apply Hotkeys from other Hotkey Set";
            this.checkHotkeySet.UseVisualStyleBackColor = true;
            // 
            // checkAttachToMenu
            // 
            this.checkAttachToMenu.AutoSize = true;
            this.checkAttachToMenu.Location = new System.Drawing.Point(27, 100);
            this.checkAttachToMenu.Name = "checkAttachToMenu";
            this.checkAttachToMenu.Size = new System.Drawing.Size(99, 17);
            this.checkAttachToMenu.TabIndex = 42;
            this.checkAttachToMenu.Text = "Attach to Menu";
            this.checkAttachToMenu.UseVisualStyleBackColor = true;
            // 
            // comboAttachToMenu
            // 
            this.comboAttachToMenu.FormattingEnabled = true;
            this.comboAttachToMenu.Location = new System.Drawing.Point(125, 100);
            this.comboAttachToMenu.Name = "comboAttachToMenu";
            this.comboAttachToMenu.Size = new System.Drawing.Size(254, 21);
            this.comboAttachToMenu.TabIndex = 43;
            this.comboAttachToMenu.SelectedIndexChanged += new System.EventHandler(this.comboAttachToMenu_SelectedIndexChanged);
            // 
            // checkSoftBind
            // 
            this.checkSoftBind.AutoSize = true;
            this.checkSoftBind.Location = new System.Drawing.Point(46, 123);
            this.checkSoftBind.Name = "checkSoftBind";
            this.checkSoftBind.Size = new System.Drawing.Size(320, 17);
            this.checkSoftBind.TabIndex = 44;
            this.checkSoftBind.Text = "... Soft-attach (Hotkeys only highlight the buttons, not activate)";
            this.checkSoftBind.UseVisualStyleBackColor = true;
            // 
            // HotkeySetActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkSoftBind);
            this.Controls.Add(this.comboAttachToMenu);
            this.Controls.Add(this.checkAttachToMenu);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboHotkeySet);
            this.Controls.Add(this.labelTimer);
            this.Controls.Add(this.actionTimer);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.targetPicker1);
            this.Name = "HotkeySetActionPage";
            this.Size = new System.Drawing.Size(420, 276);
            ((System.ComponentModel.ISupportInitialize)(this.numericHotkeyOffset)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTarget;
        private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
        private System.Windows.Forms.Label labelTimer;
        private ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;
        private System.Windows.Forms.ComboBox comboHotkeySet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboOtherHotkeySet;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericHotkeyOffset;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkHotkeySet;
        private System.Windows.Forms.CheckBox checkAttachToMenu;
        private System.Windows.Forms.ComboBox comboAttachToMenu;
        private System.Windows.Forms.CheckBox checkSoftBind;
    }
}
