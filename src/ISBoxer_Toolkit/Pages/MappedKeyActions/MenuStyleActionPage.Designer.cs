namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    partial class MenuStyleActionPage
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
            this.numericButtonOffset = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboButtonSet = new System.Windows.Forms.ComboBox();
            this.comboHotkeySet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboMenu = new System.Windows.Forms.ComboBox();
            this.labelTimer = new System.Windows.Forms.Label();
            this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkButtonSet = new System.Windows.Forms.CheckBox();
            this.checkHotkeySet = new System.Windows.Forms.CheckBox();
            this.checkSoftBind = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericButtonOffset)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericButtonOffset
            // 
            this.numericButtonOffset.Location = new System.Drawing.Point(272, 46);
            this.numericButtonOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericButtonOffset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericButtonOffset.Name = "numericButtonOffset";
            this.numericButtonOffset.Size = new System.Drawing.Size(62, 20);
            this.numericButtonOffset.TabIndex = 40;
            this.numericButtonOffset.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(81, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(185, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Apply starting at Menu Button position";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 38;
            this.label3.Text = "Button Set";
            // 
            // comboButtonSet
            // 
            this.comboButtonSet.FormattingEnabled = true;
            this.comboButtonSet.Location = new System.Drawing.Point(80, 19);
            this.comboButtonSet.Name = "comboButtonSet";
            this.comboButtonSet.Size = new System.Drawing.Size(256, 21);
            this.comboButtonSet.TabIndex = 37;
            this.comboButtonSet.SelectedIndexChanged += new System.EventHandler(this.comboButtonSet_SelectedIndexChanged);
            // 
            // comboHotkeySet
            // 
            this.comboHotkeySet.FormattingEnabled = true;
            this.comboHotkeySet.Location = new System.Drawing.Point(146, 98);
            this.comboHotkeySet.Name = "comboHotkeySet";
            this.comboHotkeySet.Size = new System.Drawing.Size(256, 21);
            this.comboHotkeySet.TabIndex = 35;
            this.comboHotkeySet.SelectedIndexChanged += new System.EventHandler(this.comboHotkeySet_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Menu";
            // 
            // comboMenu
            // 
            this.comboMenu.FormattingEnabled = true;
            this.comboMenu.Location = new System.Drawing.Point(23, 63);
            this.comboMenu.Name = "comboMenu";
            this.comboMenu.Size = new System.Drawing.Size(162, 21);
            this.comboMenu.TabIndex = 33;
            // 
            // labelTimer
            // 
            this.labelTimer.AutoSize = true;
            this.labelTimer.Location = new System.Drawing.Point(20, 228);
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
            this.actionTimer.Location = new System.Drawing.Point(49, 248);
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
            this.groupBox1.Controls.Add(this.checkButtonSet);
            this.groupBox1.Controls.Add(this.numericButtonOffset);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboButtonSet);
            this.groupBox1.Location = new System.Drawing.Point(17, 148);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(348, 77);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            // 
            // checkButtonSet
            // 
            this.checkButtonSet.AutoSize = true;
            this.checkButtonSet.Location = new System.Drawing.Point(10, -2);
            this.checkButtonSet.Name = "checkButtonSet";
            this.checkButtonSet.Size = new System.Drawing.Size(167, 17);
            this.checkButtonSet.TabIndex = 43;
            this.checkButtonSet.Text = "Apply Buttons from Button Set";
            this.checkButtonSet.UseVisualStyleBackColor = true;
            // 
            // checkHotkeySet
            // 
            this.checkHotkeySet.AutoSize = true;
            this.checkHotkeySet.Location = new System.Drawing.Point(27, 100);
            this.checkHotkeySet.Name = "checkHotkeySet";
            this.checkHotkeySet.Size = new System.Drawing.Size(113, 17);
            this.checkHotkeySet.TabIndex = 42;
            this.checkHotkeySet.Text = "Attach Hotkey Set";
            this.checkHotkeySet.UseVisualStyleBackColor = true;
            // 
            // checkSoftBind
            // 
            this.checkSoftBind.AutoSize = true;
            this.checkSoftBind.Location = new System.Drawing.Point(45, 123);
            this.checkSoftBind.Name = "checkSoftBind";
            this.checkSoftBind.Size = new System.Drawing.Size(320, 17);
            this.checkSoftBind.TabIndex = 45;
            this.checkSoftBind.Text = "... Soft-attach (Hotkeys only highlight the buttons, not activate)";
            this.checkSoftBind.UseVisualStyleBackColor = true;
            // 
            // MenuStyleActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkSoftBind);
            this.Controls.Add(this.checkHotkeySet);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.comboHotkeySet);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboMenu);
            this.Controls.Add(this.labelTimer);
            this.Controls.Add(this.actionTimer);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.targetPicker1);
            this.Name = "MenuStyleActionPage";
            this.Size = new System.Drawing.Size(420, 278);
            ((System.ComponentModel.ISupportInitialize)(this.numericButtonOffset)).EndInit();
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
        private System.Windows.Forms.ComboBox comboMenu;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboButtonSet;
        private System.Windows.Forms.ComboBox comboHotkeySet;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericButtonOffset;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkButtonSet;
        private System.Windows.Forms.CheckBox checkHotkeySet;
        private System.Windows.Forms.CheckBox checkSoftBind;
    }
}
