namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages {
    partial class RepeaterListTogglerPage {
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
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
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
            this.keyDetectionBox1 = new ISBoxer_Toolkit.Controls.KeyDetectionBox();
            this.listKeys = new System.Windows.Forms.ListBox();
            this.radioBlacklist = new System.Windows.Forms.RadioButton();
            this.radioWhitelist = new System.Windows.Forms.RadioButton();
            this.checkStep1Enable = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.repeaterProfileSelectCombo1 = new ISBoxer_Toolkit.Controls.RepeaterProfileSelectCombo();
            this.SuspendLayout();
            // 
            // labelTargetForKeystrokes
            // 
            this.labelTargetForKeystrokes.AutoSize = true;
            this.labelTargetForKeystrokes.Location = new System.Drawing.Point(113, 84);
            this.labelTargetForKeystrokes.Name = "labelTargetForKeystrokes";
            this.labelTargetForKeystrokes.Size = new System.Drawing.Size(103, 13);
            this.labelTargetForKeystrokes.TabIndex = 50;
            this.labelTargetForKeystrokes.Text = "Target for the toggle";
            // 
            // targetPicker1
            // 
            this.targetPicker1.AllowSelf = false;
            this.targetPicker1.IncludeRelayGroups = true;
            this.targetPicker1.Location = new System.Drawing.Point(223, 81);
            this.targetPicker1.Name = "targetPicker1";
            this.targetPicker1.Size = new System.Drawing.Size(336, 21);
            this.targetPicker1.TabIndex = 49;
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(223, 4);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(313, 20);
            this.textName.TabIndex = 48;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(197, 13);
            this.label6.TabIndex = 47;
            this.label6.Text = "Name your Toggle (e.g. \"Buffing Mode\")";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(83, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 46;
            this.label5.Text = "Toggle when the Hotkey is";
            // 
            // mappedKeyModePicker1
            // 
            this.mappedKeyModePicker1.Location = new System.Drawing.Point(223, 56);
            this.mappedKeyModePicker1.Name = "mappedKeyModePicker1";
            this.mappedKeyModePicker1.Size = new System.Drawing.Size(200, 21);
            this.mappedKeyModePicker1.TabIndex = 45;
            // 
            // labelHotkey
            // 
            this.labelHotkey.AutoSize = true;
            this.labelHotkey.Location = new System.Drawing.Point(68, 32);
            this.labelHotkey.Name = "labelHotkey";
            this.labelHotkey.Size = new System.Drawing.Size(149, 13);
            this.labelHotkey.TabIndex = 44;
            this.labelHotkey.Text = "Hotkey to activate this Toggle";
            // 
            // hotkeyControl1
            // 
            this.hotkeyControl1.AllowInputDevices = true;
            this.hotkeyControl1.AllowRightModifiers = false;
            this.hotkeyControl1.Location = new System.Drawing.Point(223, 30);
            this.hotkeyControl1.Name = "hotkeyControl1";
            this.hotkeyControl1.Size = new System.Drawing.Size(138, 20);
            this.hotkeyControl1.TabIndex = 43;
            this.hotkeyControl1.TextBackColor = System.Drawing.SystemColors.Control;
            this.hotkeyControl1.Tooltip = null;
            this.hotkeyControl1.YesNo_WarningBeforeChanging = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 308);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 13);
            this.label4.TabIndex = 54;
            this.label4.Text = "Popup Text 2nd press";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 282);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 53;
            this.label3.Text = "Popup Text 1st press";
            // 
            // textStep2
            // 
            this.textStep2.Location = new System.Drawing.Point(136, 305);
            this.textStep2.Name = "textStep2";
            this.textStep2.Size = new System.Drawing.Size(437, 20);
            this.textStep2.TabIndex = 52;
            // 
            // textStep1
            // 
            this.textStep1.Location = new System.Drawing.Point(136, 279);
            this.textStep1.Name = "textStep1";
            this.textStep1.Size = new System.Drawing.Size(437, 20);
            this.textStep1.TabIndex = 51;
            // 
            // keyDetectionBox1
            // 
            this.keyDetectionBox1.Content = "- Press a key here -";
            this.keyDetectionBox1.Location = new System.Drawing.Point(368, 111);
            this.keyDetectionBox1.Name = "keyDetectionBox1";
            this.keyDetectionBox1.Size = new System.Drawing.Size(158, 20);
            this.keyDetectionBox1.TabIndex = 56;
            this.keyDetectionBox1.KeyChanged += new System.EventHandler(this.keyDetectionBox1_KeyChanged);
            // 
            // listKeys
            // 
            this.listKeys.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.listKeys.FormattingEnabled = true;
            this.listKeys.Location = new System.Drawing.Point(368, 137);
            this.listKeys.Name = "listKeys";
            this.listKeys.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listKeys.Size = new System.Drawing.Size(158, 134);
            this.listKeys.Sorted = true;
            this.listKeys.TabIndex = 55;
            // 
            // radioBlacklist
            // 
            this.radioBlacklist.AutoSize = true;
            this.radioBlacklist.Location = new System.Drawing.Point(103, 166);
            this.radioBlacklist.Name = "radioBlacklist";
            this.radioBlacklist.Size = new System.Drawing.Size(249, 17);
            this.radioBlacklist.TabIndex = 58;
            this.radioBlacklist.TabStop = true;
            this.radioBlacklist.Text = "Black list - repeat keys if they are NOT selected";
            this.radioBlacklist.UseVisualStyleBackColor = true;
            // 
            // radioWhitelist
            // 
            this.radioWhitelist.AutoSize = true;
            this.radioWhitelist.Location = new System.Drawing.Point(103, 143);
            this.radioWhitelist.Name = "radioWhitelist";
            this.radioWhitelist.Size = new System.Drawing.Size(256, 17);
            this.radioWhitelist.TabIndex = 57;
            this.radioWhitelist.TabStop = true;
            this.radioWhitelist.Text = "White list - repeat keys ONLY if they are selected";
            this.radioWhitelist.UseVisualStyleBackColor = true;
            // 
            // checkStep1Enable
            // 
            this.checkStep1Enable.AutoSize = true;
            this.checkStep1Enable.Location = new System.Drawing.Point(88, 120);
            this.checkStep1Enable.Name = "checkStep1Enable";
            this.checkStep1Enable.Size = new System.Drawing.Size(151, 17);
            this.checkStep1Enable.TabIndex = 60;
            this.checkStep1Enable.Text = "Enable list on FIRST press";
            this.checkStep1Enable.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 254);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 13);
            this.label1.TabIndex = 62;
            this.label1.Text = "Copy list from Repeater Profile ...";
            // 
            // repeaterProfileSelectCombo1
            // 
            this.repeaterProfileSelectCombo1.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )));
            this.repeaterProfileSelectCombo1.Location = new System.Drawing.Point(212, 250);
            this.repeaterProfileSelectCombo1.Name = "repeaterProfileSelectCombo1";
            this.repeaterProfileSelectCombo1.Size = new System.Drawing.Size(150, 21);
            this.repeaterProfileSelectCombo1.TabIndex = 61;
            this.repeaterProfileSelectCombo1.SelectedProfileChanged += new System.EventHandler(this.repeaterProfileSelectCombo1_SelectedProfileChanged);
            // 
            // RepeaterListTogglerPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.repeaterProfileSelectCombo1);
            this.Controls.Add(this.checkStep1Enable);
            this.Controls.Add(this.radioBlacklist);
            this.Controls.Add(this.radioWhitelist);
            this.Controls.Add(this.keyDetectionBox1);
            this.Controls.Add(this.listKeys);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textStep2);
            this.Controls.Add(this.textStep1);
            this.Controls.Add(this.labelTargetForKeystrokes);
            this.Controls.Add(this.targetPicker1);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.mappedKeyModePicker1);
            this.Controls.Add(this.labelHotkey);
            this.Controls.Add(this.hotkeyControl1);
            this.Name = "RepeaterListTogglerPage";
            this.Size = new System.Drawing.Size(576, 331);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTargetForKeystrokes;
        private Controls.TargetPicker targetPicker1;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private Controls.MappedKeyModePicker mappedKeyModePicker1;
        private System.Windows.Forms.Label labelHotkey;
        private Controls.HotkeyControl hotkeyControl1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textStep2;
        private System.Windows.Forms.TextBox textStep1;
        private Controls.KeyDetectionBox keyDetectionBox1;
        private System.Windows.Forms.ListBox listKeys;
        private System.Windows.Forms.RadioButton radioBlacklist;
        private System.Windows.Forms.RadioButton radioWhitelist;
        private System.Windows.Forms.CheckBox checkStep1Enable;
        private System.Windows.Forms.Label label1;
        private ISBoxer_Toolkit.Controls.RepeaterProfileSelectCombo repeaterProfileSelectCombo1;
    }
}
