namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
    partial class BroadcastingTogglerPage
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
            this.labelTargetForKeystrokes = new System.Windows.Forms.Label();
            this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.textName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mappedKeyModePicker1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
            this.labelHotkey = new System.Windows.Forms.Label();
            this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textStep2 = new System.Windows.Forms.TextBox();
            this.textStep1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.repeaterTargetPicker = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.checkBlockLocal = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkReverse = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTargetForKeystrokes
            // 
            this.labelTargetForKeystrokes.AutoSize = true;
            this.labelTargetForKeystrokes.Location = new System.Drawing.Point(12, 27);
            this.labelTargetForKeystrokes.Name = "labelTargetForKeystrokes";
            this.labelTargetForKeystrokes.Size = new System.Drawing.Size(194, 13);
            this.labelTargetForKeystrokes.TabIndex = 50;
            this.labelTargetForKeystrokes.Text = "Broadcast FROM any of these windows";
            // 
            // targetPicker1
            // 
            this.targetPicker1.AllowSelf = false;
            this.targetPicker1.IncludeRelayGroups = true;
            this.targetPicker1.Location = new System.Drawing.Point(208, 24);
            this.targetPicker1.Name = "targetPicker1";
            this.targetPicker1.Size = new System.Drawing.Size(336, 21);
            this.targetPicker1.TabIndex = 49;
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(216, 11);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(313, 20);
            this.textName.TabIndex = 48;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(195, 13);
            this.label6.TabIndex = 47;
            this.label6.Text = "Name your Toggle (e.g. \"Mining Mode\")";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(76, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 46;
            this.label5.Text = "Toggle when the Hotkey is";
            // 
            // mappedKeyModePicker1
            // 
            this.mappedKeyModePicker1.Location = new System.Drawing.Point(216, 63);
            this.mappedKeyModePicker1.Name = "mappedKeyModePicker1";
            this.mappedKeyModePicker1.Size = new System.Drawing.Size(200, 21);
            this.mappedKeyModePicker1.TabIndex = 45;
            // 
            // labelHotkey
            // 
            this.labelHotkey.AutoSize = true;
            this.labelHotkey.Location = new System.Drawing.Point(61, 39);
            this.labelHotkey.Name = "labelHotkey";
            this.labelHotkey.Size = new System.Drawing.Size(149, 13);
            this.labelHotkey.TabIndex = 44;
            this.labelHotkey.Text = "Hotkey to activate this Toggle";
            // 
            // hotkeyControl1
            // 
            this.hotkeyControl1.AllowInputDevices = true;
            this.hotkeyControl1.AllowRightModifiers = false;
            this.hotkeyControl1.Location = new System.Drawing.Point(216, 37);
            this.hotkeyControl1.Name = "hotkeyControl1";
            this.hotkeyControl1.Size = new System.Drawing.Size(138, 20);
            this.hotkeyControl1.TabIndex = 43;
            this.hotkeyControl1.Tooltip = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 262);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 54;
            this.label4.Text = "Popup Text for OFF";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 236);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 53;
            this.label3.Text = "Popup Text for ON";
            // 
            // textStep2
            // 
            this.textStep2.Location = new System.Drawing.Point(129, 259);
            this.textStep2.Name = "textStep2";
            this.textStep2.Size = new System.Drawing.Size(437, 20);
            this.textStep2.TabIndex = 52;
            // 
            // textStep1
            // 
            this.textStep1.Location = new System.Drawing.Point(129, 233);
            this.textStep1.Name = "textStep1";
            this.textStep1.Size = new System.Drawing.Size(437, 20);
            this.textStep1.TabIndex = 51;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "Broadcast TO these windows";
            // 
            // repeaterTargetPicker
            // 
            this.repeaterTargetPicker.AllowSelf = false;
            this.repeaterTargetPicker.IncludeRelayGroups = true;
            this.repeaterTargetPicker.Location = new System.Drawing.Point(208, 51);
            this.repeaterTargetPicker.Name = "repeaterTargetPicker";
            this.repeaterTargetPicker.Size = new System.Drawing.Size(336, 21);
            this.repeaterTargetPicker.TabIndex = 55;
            // 
            // checkBlockLocal
            // 
            this.checkBlockLocal.AutoSize = true;
            this.checkBlockLocal.Location = new System.Drawing.Point(208, 78);
            this.checkBlockLocal.Name = "checkBlockLocal";
            this.checkBlockLocal.Size = new System.Drawing.Size(314, 17);
            this.checkBlockLocal.TabIndex = 57;
            this.checkBlockLocal.Text = "Block buttons from current window (control ONLY the Target)";
            this.checkBlockLocal.UseVisualStyleBackColor = true;
            this.checkBlockLocal.CheckedChanged += new System.EventHandler(this.checkBlockLocal_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBlockLocal);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.repeaterTargetPicker);
            this.groupBox1.Controls.Add(this.labelTargetForKeystrokes);
            this.groupBox1.Controls.Add(this.targetPicker1);
            this.groupBox1.Location = new System.Drawing.Point(9, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(573, 113);
            this.groupBox1.TabIndex = 58;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Broadcasting options";
            // 
            // checkReverse
            // 
            this.checkReverse.AutoSize = true;
            this.checkReverse.Location = new System.Drawing.Point(216, 90);
            this.checkReverse.Name = "checkReverse";
            this.checkReverse.Size = new System.Drawing.Size(288, 17);
            this.checkReverse.TabIndex = 59;
            this.checkReverse.Text = "This toggle should turn broadcasting OFF instead of ON";
            this.checkReverse.UseVisualStyleBackColor = true;
            // 
            // BroadcastingTogglerPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkReverse);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textStep2);
            this.Controls.Add(this.textStep1);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.mappedKeyModePicker1);
            this.Controls.Add(this.labelHotkey);
            this.Controls.Add(this.hotkeyControl1);
            this.Name = "BroadcastingTogglerPage";
            this.Size = new System.Drawing.Size(594, 296);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTargetForKeystrokes;
        private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private ISBoxer_Toolkit.Controls.MappedKeyModePicker mappedKeyModePicker1;
        private System.Windows.Forms.Label labelHotkey;
        private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyControl1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textStep2;
        private System.Windows.Forms.TextBox textStep1;
        private System.Windows.Forms.Label label1;
        private ISBoxer_Toolkit.Controls.TargetPicker repeaterTargetPicker;
        private System.Windows.Forms.CheckBox checkBlockLocal;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkReverse;
    }
}
