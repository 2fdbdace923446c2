using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;


namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
	/// <summary>
	/// Wizard page for a text entry key: the text to type, the keys pressed before and after it
	/// (such as the key that opens a chat box), whether it goes through the clipboard, and the
	/// Hotkey, name, mode and target of the new Mapped Key.
	/// </summary>
	public class TextEntryPage : WizardPage
	{
		private MappedKeyWizard Wizard;
		public TextEntryPage(MappedKeyWizard wizard)
		{
			this.Wizard = wizard;
			InitializeComponent();
			// The "Default" mode is offered only when the wizard has a key map to inherit the mode
			// from; otherwise the page starts on OnRelease.
			if (this.Wizard != null && this.Wizard.pgKeyMap != null && this.Wizard.pgKeyMap.KeyMap != null)
			{
				comboBox1.AddDefaultOption(this.Wizard.pgKeyMap.KeyMap.Mode);
				MappedKeyMode = MappedKeyMode.Default;
			}
			else
			{
				MappedKeyMode = MappedKeyMode.OnRelease;
			}
			targetPicker1.RefreshTargets("self", true);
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
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyMode MappedKeyMode
		{
			get { return comboBox1.SelectedValue; }
			set { comboBox1.SelectedValue = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedTargetString
		{
			get { return targetPicker1.SelectedTargetString; }
			set { targetPicker1.RefreshTargets(value, true); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextToEnter
		{
			get { return textToEnter.Text; }
			set { textToEnter.Text = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseClipboard
		{
			get { return checkClipboard.Checked; }
			set { checkClipboard.Checked = value; }
		}
		/// <summary>
		/// Pressed before the text; may be blank.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FullISKeyCombo KeyComboBefore
		{
			get { return hotkeyBefore.FullHotkey; }
			set { hotkeyBefore.FullHotkey = value; }
		}
		/// <summary>
		/// Pressed after the text, for example to send a chat line.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FullISKeyCombo KeyComboAfter
		{
			get { return hotkeyAfter.FullHotkey; }
			set { hotkeyAfter.FullHotkey = value; }
		}
		#endregion

		#region OnFinish
		/// <summary>
		/// Name, Hotkey, text and target are required. The first failure shows a message and
		/// returns false, which keeps the wizard on this page.
		/// </summary>
		public override bool OnFinish()
		{
			if (string.IsNullOrEmpty(textName.Text))
			{
				MessageBox.Show("You must name the new Mapped Key!");
				textName.Focus();
				return false;
			}
			if (ISKeyCombo.IsNullOrInvalid(Hotkey)) { MessageBox.Show("You must pick a Hotkey!"); return false; }
			if (string.IsNullOrEmpty(textToEnter.Text))
			{
				MessageBox.Show("You must enter the text to be entered!");
				textToEnter.Focus();
				return false;
			}
			if (string.IsNullOrEmpty(targetPicker1.SelectedTargetString))
			{
				MessageBox.Show("You must select a Target for the text to be entered in!");
				targetPicker1.Focus();
				return false;
			}
			return base.OnFinish();
		}
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Label labelHotkey;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyControl1;
		private System.Windows.Forms.Label label1;
		private ISBoxer_Toolkit.Controls.MappedKeyModePicker comboBox1;
		private System.Windows.Forms.Label labelTarget;
		private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.TextBox textToEnter;
		private System.Windows.Forms.CheckBox checkClipboard;
		private System.Windows.Forms.Label labelBefore;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyBefore;
		private System.Windows.Forms.Label labelAfter;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyAfter;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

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
			this.labelText = new System.Windows.Forms.Label();
			this.textToEnter = new System.Windows.Forms.TextBox();
			this.checkClipboard = new System.Windows.Forms.CheckBox();
			this.labelBefore = new System.Windows.Forms.Label();
			this.hotkeyBefore = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelAfter = new System.Windows.Forms.Label();
			this.hotkeyAfter = new ISBoxer_Toolkit.Controls.HotkeyControl();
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
			this.textName.Text = "Text Entry";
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
			this.labelTarget.Size = new System.Drawing.Size(107, 13);
			this.labelTarget.Text = "Target for the text";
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
			// labelText
			// 
			this.labelText.AutoSize = true;
			this.labelText.Location = new System.Drawing.Point(17, 128);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(300, 13);
			this.labelText.Text = "Text to enter (not secure: do NOT use this for passwords)";
			// 
			// textToEnter
			// 
			this.textToEnter.Location = new System.Drawing.Point(39, 144);
			this.textToEnter.Name = "textToEnter";
			this.textToEnter.Size = new System.Drawing.Size(378, 20);
			this.textToEnter.TabIndex = 4;
			// 
			// checkClipboard
			// 
			this.checkClipboard.AutoSize = true;
			this.checkClipboard.Location = new System.Drawing.Point(39, 170);
			this.checkClipboard.Name = "checkClipboard";
			this.checkClipboard.Size = new System.Drawing.Size(300, 17);
			this.checkClipboard.TabIndex = 5;
			this.checkClipboard.Text = "Enter the text by pasting it from the clipboard (Ctrl+V)";
			this.checkClipboard.UseVisualStyleBackColor = true;
			// 
			// labelBefore
			// 
			this.labelBefore.AutoSize = true;
			this.labelBefore.Location = new System.Drawing.Point(17, 196);
			this.labelBefore.Name = "labelBefore";
			this.labelBefore.Size = new System.Drawing.Size(220, 13);
			this.labelBefore.Text = "Key to press before the text (optional)";
			// 
			// hotkeyBefore
			// 
			this.hotkeyBefore.AllowInputDevices = false;
			this.hotkeyBefore.AllowRightModifiers = true;
			this.hotkeyBefore.Location = new System.Drawing.Point(39, 212);
			this.hotkeyBefore.Name = "hotkeyBefore";
			this.hotkeyBefore.Size = new System.Drawing.Size(138, 20);
			this.hotkeyBefore.TabIndex = 6;
			this.hotkeyBefore.Tooltip = null;
			// 
			// labelAfter
			// 
			this.labelAfter.AutoSize = true;
			this.labelAfter.Location = new System.Drawing.Point(260, 196);
			this.labelAfter.Name = "labelAfter";
			this.labelAfter.Size = new System.Drawing.Size(160, 13);
			this.labelAfter.Text = "Key to press after the text";
			// 
			// hotkeyAfter
			// 
			this.hotkeyAfter.AllowInputDevices = false;
			this.hotkeyAfter.AllowRightModifiers = true;
			this.hotkeyAfter.Location = new System.Drawing.Point(282, 212);
			this.hotkeyAfter.Name = "hotkeyAfter";
			this.hotkeyAfter.Size = new System.Drawing.Size(138, 20);
			this.hotkeyAfter.TabIndex = 7;
			this.hotkeyAfter.Tooltip = null;
			// 
			// TextEntryPage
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
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.textToEnter);
			this.Controls.Add(this.checkClipboard);
			this.Controls.Add(this.labelBefore);
			this.Controls.Add(this.hotkeyBefore);
			this.Controls.Add(this.labelAfter);
			this.Controls.Add(this.hotkeyAfter);
			this.Name = "TextEntryPage";
			this.Size = new System.Drawing.Size(450, 245);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
