/*
 * Lays out the name, Hotkey, mode and target controls shared by the named generator pages, and
 * checks the name and Hotkey for their OnFinish. The constructor sets Wizard before calling
 * SetUpModeAndTarget, which reads Wizard.pgKeyMap to decide whether to offer the Default mode. It
 * runs InitializeComponent before that call because InitializeComponent creates comboBox1 and
 * targetPicker1. The target starts on "self", and the derived page's own controls are built after
 * this constructor returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;


namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
	/// <summary>
	/// A generator option page that starts with the name, Hotkey, mode and target of the new
	/// Mapped Key (in that order, at the top); the page adds its own controls below them.
	/// </summary>
	public class NamedMappedKeyPage : MappedKeyPage
	{
		protected NamedMappedKeyPage(MappedKeyWizard wizard, string name, string targetText)
		{
			this.Wizard = wizard;
			InitializeComponent();
			textName.Text = name;
			// The designer gives labelTarget no text, so each page's wording is set here.
			labelTarget.Text = targetText;
			SetUpModeAndTarget("self");
		}

		#region Accessible Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MappedKeyName
		{
			get { return textName.Text; }
			set { textName.Text = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISKeyCombo Hotkey
		{
			get { return hotkeyControl1.Hotkey; }
			set { hotkeyControl1.Hotkey = value; }
		}
		#endregion

		/// <summary>
		/// For OnFinish: false, after showing a message, when the name or the Hotkey is missing.
		/// </summary>
		protected bool NameAndHotkeyGiven()
		{
			if (string.IsNullOrEmpty(textName.Text))
			{
				MessageBox.Show("You must name the new Mapped Key!");
				textName.Focus();
				return false;
			}
			// Unlike a missing name, a missing Hotkey moves no focus.
			if (ISKeyCombo.IsNullOrInvalid(Hotkey)) { MessageBox.Show("You must pick a Hotkey!"); return false; }
			return true;
		}

		#region Component Designer generated code
		private System.Windows.Forms.Label labelName;
		protected System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Label labelHotkey;
		protected ISBoxer_Toolkit.Controls.HotkeyControl hotkeyControl1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelTarget;

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.textName = new System.Windows.Forms.TextBox();
			this.labelHotkey = new System.Windows.Forms.Label();
			this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
			this.labelTarget = new System.Windows.Forms.Label();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(17, 9);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(121, 13);
			this.labelName.Text = "Name of the Mapped Key";
			// 
			// textName
			// 
			this.textName.Location = new System.Drawing.Point(39, 25);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(200, 20);
			this.textName.TabIndex = 0;
			// 
			// labelHotkey
			// 
			this.labelHotkey.AutoSize = true;
			this.labelHotkey.Location = new System.Drawing.Point(260, 9);
			this.labelHotkey.Name = "labelHotkey";
			this.labelHotkey.Size = new System.Drawing.Size(41, 13);
			this.labelHotkey.Text = "Hotkey";
			// 
			// hotkeyControl1
			// 
			this.hotkeyControl1.AllowInputDevices = true;
			this.hotkeyControl1.AllowRightModifiers = false;
			this.hotkeyControl1.Location = new System.Drawing.Point(282, 25);
			this.hotkeyControl1.Name = "hotkeyControl1";
			this.hotkeyControl1.Size = new System.Drawing.Size(138, 20);
			this.hotkeyControl1.TabIndex = 1;
			this.hotkeyControl1.Tooltip = null;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(36, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 13);
			this.label1.Text = "Activate when the Hotkey is ";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(184, 53);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 21);
			this.comboBox1.TabIndex = 2;
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new System.Drawing.Point(17, 82);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new System.Drawing.Size(150, 13);
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = true;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(39, 98);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(378, 21);
			this.targetPicker1.TabIndex = 3;
			// 
			// NamedMappedKeyPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.labelHotkey);
			this.Controls.Add(this.hotkeyControl1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.labelTarget);
			this.Controls.Add(this.targetPicker1);
			this.Name = "NamedMappedKeyPage";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
