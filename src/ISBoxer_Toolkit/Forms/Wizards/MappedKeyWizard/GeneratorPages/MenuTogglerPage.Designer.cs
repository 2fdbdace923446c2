namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
    partial class MenuTogglerPage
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
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			this.labelHotkey = new System.Windows.Forms.Label();
			this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.label5 = new System.Windows.Forms.Label();
			this.mappedKeyModePicker1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
			this.listTurnOffFirst = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.listTurnOnFirst = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonAddON = new System.Windows.Forms.Button();
			this.buttonAddOff = new System.Windows.Forms.Button();
			this.menuPicker = new System.Windows.Forms.ComboBox();
			this.labelKeyMap = new System.Windows.Forms.Label();
			this.textStep1 = new System.Windows.Forms.TextBox();
			this.textStep2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textName = new System.Windows.Forms.TextBox();
			this.labelTargetForKeystrokes = new System.Windows.Forms.Label();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelHotkey
			// 
			this.labelHotkey.AutoSize = true;
			this.labelHotkey.Location = new System.Drawing.Point(108, 36);
			this.labelHotkey.Name = "labelHotkey";
			this.labelHotkey.Size = new System.Drawing.Size(149, 13);
			this.labelHotkey.TabIndex = 5;
			this.labelHotkey.Text = "Hotkey to activate this Toggle";
			// 
			// hotkeyControl1
			// 
			this.hotkeyControl1.AllowInputDevices = true;
			this.hotkeyControl1.AllowRightModifiers = false;
			this.hotkeyControl1.Location = new System.Drawing.Point(263, 34);
			this.hotkeyControl1.Name = "hotkeyControl1";
			this.hotkeyControl1.Size = new System.Drawing.Size(138, 20);
			this.hotkeyControl1.TabIndex = 4;
			this.hotkeyControl1.TextBackColor = System.Drawing.SystemColors.Control;
			this.hotkeyControl1.Tooltip = null;
			this.hotkeyControl1.YesNo_WarningBeforeChanging = null;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(123, 63);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(134, 13);
			this.label5.TabIndex = 28;
			this.label5.Text = "Toggle when the Hotkey is";
			// 
			// mappedKeyModePicker1
			// 
			this.mappedKeyModePicker1.Location = new System.Drawing.Point(263, 60);
			this.mappedKeyModePicker1.Name = "mappedKeyModePicker1";
			this.mappedKeyModePicker1.Size = new System.Drawing.Size(200, 21);
			this.mappedKeyModePicker1.TabIndex = 27;
			// 
			// listTurnOffFirst
			// 
			this.listTurnOffFirst.FormattingEnabled = true;
			this.listTurnOffFirst.Location = new System.Drawing.Point(212, 33);
			this.listTurnOffFirst.Name = "listTurnOffFirst";
			this.listTurnOffFirst.Size = new System.Drawing.Size(350, 56);
			this.listTurnOffFirst.TabIndex = 29;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(203, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(158, 13);
			this.label1.TabIndex = 30;
			this.label1.Text = "These get turned OFF first press";
			// 
			// listTurnOnFirst
			// 
			this.listTurnOnFirst.FormattingEnabled = true;
			this.listTurnOnFirst.Location = new System.Drawing.Point(212, 105);
			this.listTurnOnFirst.Name = "listTurnOnFirst";
			this.listTurnOnFirst.Size = new System.Drawing.Size(350, 56);
			this.listTurnOnFirst.TabIndex = 31;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(203, 90);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(154, 13);
			this.label2.TabIndex = 32;
			this.label2.Text = "These get turned ON first press";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonAddON);
			this.groupBox1.Controls.Add(this.buttonAddOff);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.listTurnOnFirst);
			this.groupBox1.Controls.Add(this.menuPicker);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.labelKeyMap);
			this.groupBox1.Controls.Add(this.listTurnOffFirst);
			this.groupBox1.Location = new System.Drawing.Point(22, 109);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(577, 168);
			this.groupBox1.TabIndex = 34;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Add Menus to toggle";
			// 
			// buttonAddON
			// 
			this.buttonAddON.Location = new System.Drawing.Point(110, 105);
			this.buttonAddON.Name = "buttonAddON";
			this.buttonAddON.Size = new System.Drawing.Size(75, 23);
			this.buttonAddON.TabIndex = 34;
			this.buttonAddON.Text = "Add to ON";
			this.buttonAddON.UseVisualStyleBackColor = true;
			this.buttonAddON.Click += new System.EventHandler(this.buttonAddON_Click);
			// 
			// buttonAddOff
			// 
			this.buttonAddOff.Location = new System.Drawing.Point(29, 105);
			this.buttonAddOff.Name = "buttonAddOff";
			this.buttonAddOff.Size = new System.Drawing.Size(75, 23);
			this.buttonAddOff.TabIndex = 33;
			this.buttonAddOff.Text = "Add to OFF";
			this.buttonAddOff.UseVisualStyleBackColor = true;
			this.buttonAddOff.Click += new System.EventHandler(this.buttonAddOff_Click);
			// 
			// menuPicker
			// 
			this.menuPicker.Location = new System.Drawing.Point(29, 38);
			this.menuPicker.Name = "menuPicker";
			this.menuPicker.Size = new System.Drawing.Size(150, 21);
			this.menuPicker.TabIndex = 17;
			// 
			// labelKeyMap
			// 
			this.labelKeyMap.AutoSize = true;
			this.labelKeyMap.Location = new System.Drawing.Point(10, 22);
			this.labelKeyMap.Name = "labelKeyMap";
			this.labelKeyMap.Size = new System.Drawing.Size(34, 13);
			this.labelKeyMap.TabIndex = 16;
			this.labelKeyMap.Text = "Menu";
			// 
			// textStep1
			// 
			this.textStep1.Location = new System.Drawing.Point(139, 302);
			this.textStep1.Name = "textStep1";
			this.textStep1.Size = new System.Drawing.Size(437, 20);
			this.textStep1.TabIndex = 35;
			// 
			// textStep2
			// 
			this.textStep2.Location = new System.Drawing.Point(139, 328);
			this.textStep2.Name = "textStep2";
			this.textStep2.Size = new System.Drawing.Size(437, 20);
			this.textStep2.TabIndex = 36;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(22, 305);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(107, 13);
			this.label3.TabIndex = 37;
			this.label3.Text = "Popup Text 1st press";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(22, 331);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(111, 13);
			this.label4.TabIndex = 38;
			this.label4.Text = "Popup Text 2nd press";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 10);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(251, 13);
			this.label6.TabIndex = 39;
			this.label6.Text = "Name your Toggle (e.g. \"Toggle Formations Menu\")";
			// 
			// textName
			// 
			this.textName.Location = new System.Drawing.Point(263, 8);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(313, 20);
			this.textName.TabIndex = 40;
			// 
			// labelTargetForKeystrokes
			// 
			this.labelTargetForKeystrokes.AutoSize = true;
			this.labelTargetForKeystrokes.Location = new System.Drawing.Point(153, 88);
			this.labelTargetForKeystrokes.Name = "labelTargetForKeystrokes";
			this.labelTargetForKeystrokes.Size = new System.Drawing.Size(103, 13);
			this.labelTargetForKeystrokes.TabIndex = 42;
			this.labelTargetForKeystrokes.Text = "Target for the toggle";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = false;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(263, 85);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(336, 21);
			this.targetPicker1.TabIndex = 41;
			// 
			// MenuTogglerPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.labelTargetForKeystrokes);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textStep2);
			this.Controls.Add(this.textStep1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.mappedKeyModePicker1);
			this.Controls.Add(this.labelHotkey);
			this.Controls.Add(this.hotkeyControl1);
			this.Name = "MenuTogglerPage";
			this.Size = new System.Drawing.Size(623, 378);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelHotkey;
        private Controls.HotkeyControl hotkeyControl1;
        private System.Windows.Forms.Label label5;
        private Controls.MappedKeyModePicker mappedKeyModePicker1;
        private System.Windows.Forms.ListBox listTurnOffFirst;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listTurnOnFirst;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox menuPicker;
        private System.Windows.Forms.Label labelKeyMap;
        private System.Windows.Forms.Button buttonAddON;
        private System.Windows.Forms.Button buttonAddOff;
		private System.Windows.Forms.TextBox textStep1;
		private System.Windows.Forms.TextBox textStep2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Label labelTargetForKeystrokes;
		private Controls.TargetPicker targetPicker1;
    }
}
