namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages {
    partial class NamedWoWMacroPage {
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
            this.label2 = new System.Windows.Forms.Label();
            this.hotkeyKeyCombination = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.labelHotkey = new System.Windows.Forms.Label();
            this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
            this.checkHold = new System.Windows.Forms.CheckBox();
            this.labelTargetForKeystrokes = new System.Windows.Forms.Label();
            this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
            this.labelDescription = new System.Windows.Forms.Label();
            this.ftlPicker1 = new ISBoxer_Toolkit.Controls.FTLPicker();
            this.labelWoWMacro = new System.Windows.Forms.Label();
            this.miniWoWMacroRefControl1 = new ISBoxer_Toolkit.Controls.MiniWoWMacroRefControl();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 13);
            this.label2.TabIndex = 57;
            this.label2.Text = "Key Combination to send (from WoW Macro)";
            // 
            // hotkeyKeyCombination
            // 
            this.hotkeyKeyCombination.AllowInputDevices = false;
            this.hotkeyKeyCombination.AllowRightModifiers = true;
            this.hotkeyKeyCombination.Enabled = false;
            this.hotkeyKeyCombination.Location = new System.Drawing.Point(39, 69);
            this.hotkeyKeyCombination.Name = "hotkeyKeyCombination";
            this.hotkeyKeyCombination.Size = new System.Drawing.Size(138, 20);
            this.hotkeyKeyCombination.TabIndex = 56;
            this.hotkeyKeyCombination.Tooltip = null;
            // 
            // labelHotkey
            // 
            this.labelHotkey.AutoSize = true;
            this.labelHotkey.Location = new System.Drawing.Point(17, 14);
            this.labelHotkey.Name = "labelHotkey";
            this.labelHotkey.Size = new System.Drawing.Size(88, 13);
            this.labelHotkey.TabIndex = 55;
            this.labelHotkey.Text = "Hotkey to re-map";
            // 
            // hotkeyControl1
            // 
            this.hotkeyControl1.AllowInputDevices = true;
            this.hotkeyControl1.AllowRightModifiers = false;
            this.hotkeyControl1.Location = new System.Drawing.Point(41, 30);
            this.hotkeyControl1.Name = "hotkeyControl1";
            this.hotkeyControl1.Size = new System.Drawing.Size(138, 20);
            this.hotkeyControl1.TabIndex = 54;
            this.hotkeyControl1.Tooltip = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 217);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "Activate when the Hotkey is ";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(184, 214);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 52;
            // 
            // checkHold
            // 
            this.checkHold.AutoSize = true;
            this.checkHold.Location = new System.Drawing.Point(39, 191);
            this.checkHold.Name = "checkHold";
            this.checkHold.Size = new System.Drawing.Size(379, 17);
            this.checkHold.TabIndex = 51;
            this.checkHold.Text = "Hold broadcasted keys while you hold the Hotkey (e.g. for movement keys)";
            this.checkHold.UseVisualStyleBackColor = true;
            this.checkHold.CheckedChanged += new System.EventHandler(this.checkHold_CheckedChanged);
            // 
            // labelTargetForKeystrokes
            // 
            this.labelTargetForKeystrokes.AutoSize = true;
            this.labelTargetForKeystrokes.Location = new System.Drawing.Point(17, 146);
            this.labelTargetForKeystrokes.Name = "labelTargetForKeystrokes";
            this.labelTargetForKeystrokes.Size = new System.Drawing.Size(218, 13);
            this.labelTargetForKeystrokes.TabIndex = 50;
            this.labelTargetForKeystrokes.Text = "Target for keystrokes (who will do the macro)";
            // 
            // targetPicker1
            // 
            this.targetPicker1.AllowSelf = false;
            this.targetPicker1.IncludeRelayGroups = true;
            this.targetPicker1.Location = new System.Drawing.Point(39, 162);
            this.targetPicker1.Name = "targetPicker1";
            this.targetPicker1.Size = new System.Drawing.Size(378, 21);
            this.targetPicker1.TabIndex = 49;
            // 
            // richDescription
            // 
            this.richDescription.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.richDescription.Location = new System.Drawing.Point(20, 256);
            this.richDescription.Name = "richDescription";
            this.richDescription.ReadOnly = true;
            this.richDescription.Size = new System.Drawing.Size(430, 106);
            this.richDescription.TabIndex = 62;
            this.richDescription.Text = "";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(17, 240);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(197, 13);
            this.labelDescription.TabIndex = 61;
            this.labelDescription.Text = "Description of the selected WoW Macro";
            // 
            // ftlPicker1
            // 
            this.ftlPicker1.Location = new System.Drawing.Point(283, 9);
            this.ftlPicker1.Name = "ftlPicker1";
            this.ftlPicker1.Size = new System.Drawing.Size(167, 96);
            this.ftlPicker1.TabIndex = 60;
            // 
            // labelWoWMacro
            // 
            this.labelWoWMacro.AutoSize = true;
            this.labelWoWMacro.Location = new System.Drawing.Point(17, 102);
            this.labelWoWMacro.Name = "labelWoWMacro";
            this.labelWoWMacro.Size = new System.Drawing.Size(68, 13);
            this.labelWoWMacro.TabIndex = 59;
            this.labelWoWMacro.Text = "WoW Macro";
            // 
            // miniWoWMacroRefControl1
            // 
            this.miniWoWMacroRefControl1.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.miniWoWMacroRefControl1.Location = new System.Drawing.Point(39, 118);
            this.miniWoWMacroRefControl1.Name = "miniWoWMacroRefControl1";
            this.miniWoWMacroRefControl1.Size = new System.Drawing.Size(411, 19);
            this.miniWoWMacroRefControl1.TabIndex = 58;
            this.miniWoWMacroRefControl1.WoWMacro = new ISBoxer_Toolkit.Configs.WoWMacroLooseRef() {
                WoWMacro = null,
                WoWMacroSet = null,
                WoWMacroSetString = null,
                WoWMacroString = null
            };
            // 
            // NamedWoWMacroPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.richDescription);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.ftlPicker1);
            this.Controls.Add(this.labelWoWMacro);
            this.Controls.Add(this.miniWoWMacroRefControl1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.hotkeyKeyCombination);
            this.Controls.Add(this.labelHotkey);
            this.Controls.Add(this.hotkeyControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.checkHold);
            this.Controls.Add(this.labelTargetForKeystrokes);
            this.Controls.Add(this.targetPicker1);
            this.Name = "NamedWoWMacroPage";
            this.Size = new System.Drawing.Size(472, 369);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyKeyCombination;
        private System.Windows.Forms.Label labelHotkey;
        private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyControl1;
        private System.Windows.Forms.Label label1;
        private ISBoxer_Toolkit.Controls.MappedKeyModePicker comboBox1;
        private System.Windows.Forms.CheckBox checkHold;
        private System.Windows.Forms.Label labelTargetForKeystrokes;
        private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
        private ISBoxer_Toolkit.Controls.RichTextBoxAuto richDescription;
        private System.Windows.Forms.Label labelDescription;
        private ISBoxer_Toolkit.Controls.FTLPicker ftlPicker1;
        private System.Windows.Forms.Label labelWoWMacro;
        private ISBoxer_Toolkit.Controls.MiniWoWMacroRefControl miniWoWMacroRefControl1;

    }
}
