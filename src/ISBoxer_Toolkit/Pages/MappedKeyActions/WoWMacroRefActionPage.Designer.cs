namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    partial class WoWMacroRefActionPage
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
            this.ftlPicker1 = new ISBoxer_Toolkit.Controls.FTLPicker();
            this.labelWoWMacro = new System.Windows.Forms.Label();
            this.miniWoWMacroRefControl1 = new ISBoxer_Toolkit.Controls.MiniWoWMacroRefControl();
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetMapping = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.checkRoundRobin = new System.Windows.Forms.CheckBox();
            this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
            this.labelDescription = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.hotkeyKeyCombination = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.checkUseFTLModifiers = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ftlPicker1
            // 
            this.ftlPicker1.Location = new System.Drawing.Point(263, 14);
            this.ftlPicker1.Name = "ftlPicker1";
            this.ftlPicker1.Size = new System.Drawing.Size(167, 96);
            this.ftlPicker1.TabIndex = 29;
            // 
            // labelWoWMacro
            // 
            this.labelWoWMacro.AutoSize = true;
            this.labelWoWMacro.Location = new System.Drawing.Point(6, 125);
            this.labelWoWMacro.Name = "labelWoWMacro";
            this.labelWoWMacro.Size = new System.Drawing.Size(68, 13);
            this.labelWoWMacro.TabIndex = 28;
            this.labelWoWMacro.Text = "WoW Macro";
            // 
            // miniWoWMacroRefControl1
            // 
            this.miniWoWMacroRefControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.miniWoWMacroRefControl1.Location = new System.Drawing.Point(25, 142);
            this.miniWoWMacroRefControl1.Name = "miniWoWMacroRefControl1";
            this.miniWoWMacroRefControl1.Size = new System.Drawing.Size(436, 19);
            this.miniWoWMacroRefControl1.TabIndex = 27;
            this.miniWoWMacroRefControl1.WoWMacro = new ISBoxer_Toolkit.Configs.WoWMacroLooseRef() {WoWMacro = null, WoWMacroSet = null, WoWMacroSetString = null, WoWMacroString = null};
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(3, 3);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(38, 13);
            this.labelTarget.TabIndex = 26;
            this.labelTarget.Text = "Target";
            // 
            // targetMapping
            // 
            this.targetMapping.AllowSelf = false;
            this.targetMapping.IncludeRelayGroups = true;
            this.targetMapping.Location = new System.Drawing.Point(25, 20);
            this.targetMapping.Name = "targetMapping";
            this.targetMapping.Size = new System.Drawing.Size(212, 21);
            this.targetMapping.TabIndex = 25;
            // 
            // checkRoundRobin
            // 
            this.checkRoundRobin.AutoSize = true;
            this.checkRoundRobin.Location = new System.Drawing.Point(25, 45);
            this.checkRoundRobin.Name = "checkRoundRobin";
            this.checkRoundRobin.Size = new System.Drawing.Size(191, 17);
            this.checkRoundRobin.TabIndex = 24;
            this.checkRoundRobin.Text = "Round-robin within selected Target";
            this.checkRoundRobin.UseVisualStyleBackColor = true;
            // 
            // richDescription
            // 
            this.richDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richDescription.Location = new System.Drawing.Point(9, 183);
            this.richDescription.Name = "richDescription";
            this.richDescription.ReadOnly = true;
            this.richDescription.Size = new System.Drawing.Size(452, 83);
            this.richDescription.TabIndex = 31;
            this.richDescription.Text = "";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(6, 165);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(197, 13);
            this.labelDescription.TabIndex = 30;
            this.labelDescription.Text = "Description of the selected WoW Macro";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 13);
            this.label2.TabIndex = 59;
            this.label2.Text = "Key Combination to send (from WoW Macro)";
            // 
            // hotkeyKeyCombination
            // 
            this.hotkeyKeyCombination.AllowInputDevices = false;
            this.hotkeyKeyCombination.AllowRightModifiers = true;
            this.hotkeyKeyCombination.Enabled = false;
            this.hotkeyKeyCombination.Location = new System.Drawing.Point(25, 83);
            this.hotkeyKeyCombination.Name = "hotkeyKeyCombination";
            this.hotkeyKeyCombination.Size = new System.Drawing.Size(138, 20);
            this.hotkeyKeyCombination.TabIndex = 58;
            this.hotkeyKeyCombination.TextBackColor = System.Drawing.SystemColors.Control;
            this.hotkeyKeyCombination.Tooltip = null;
            this.hotkeyKeyCombination.YesNo_WarningBeforeChanging = null;
            // 
            // checkUseFTLModifiers
            // 
            this.checkUseFTLModifiers.AutoSize = true;
            this.checkUseFTLModifiers.Location = new System.Drawing.Point(25, 107);
            this.checkUseFTLModifiers.Name = "checkUseFTLModifiers";
            this.checkUseFTLModifiers.Size = new System.Drawing.Size(226, 17);
            this.checkUseFTLModifiers.TabIndex = 60;
            this.checkUseFTLModifiers.Text = "+ Slot ID (\"FTL\") Modifiers from active Slot";
            this.checkUseFTLModifiers.UseVisualStyleBackColor = true;
            // 
            // WoWMacroRefActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkUseFTLModifiers);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.hotkeyKeyCombination);
            this.Controls.Add(this.richDescription);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.ftlPicker1);
            this.Controls.Add(this.labelWoWMacro);
            this.Controls.Add(this.miniWoWMacroRefControl1);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.targetMapping);
            this.Controls.Add(this.checkRoundRobin);
            this.Name = "WoWMacroRefActionPage";
            this.Size = new System.Drawing.Size(493, 269);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkRoundRobin;
        private System.Windows.Forms.Label labelTarget;
        private Controls.TargetPicker targetMapping;
        private Controls.MiniWoWMacroRefControl miniWoWMacroRefControl1;
        private System.Windows.Forms.Label labelWoWMacro;
        private Controls.FTLPicker ftlPicker1;
        private Controls.RichTextBoxAuto richDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label label2;
        private Controls.HotkeyControl hotkeyKeyCombination;
        private System.Windows.Forms.CheckBox checkUseFTLModifiers;
    }
}
