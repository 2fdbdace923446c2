/*
 * Builds the text entry page on top of NamedMappedKeyPage's name, Hotkey, mode and target
 * controls, with the target starting on "self". The page's own controls are laid out from y 128,
 * below those. The wizard reads the text, the clipboard choice and the keys pressed before and
 * after through the properties. OnFinish checks name, Hotkey, text and target, in that order.
 */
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
	public class TextEntryPage : NamedMappedKeyPage
	{
		public TextEntryPage(MappedKeyWizard wizard)
			: base(wizard, "Text Entry", "Target for the text")
		{
			// Runs after the base constructor has already named the page "Text Entry" and set up
			// mode and target.
			InitializeComponent();
		}

		#region Accessible Properties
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
			// Read as a FullISKeyCombo, unlike the page's Hotkey, which is an ISKeyCombo; neither
			// this key nor the one after is checked in OnFinish.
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
			if (!NameAndHotkeyGiven())
				return false;
			// Only an empty text is refused; text made of spaces alone passes.
			if (string.IsNullOrEmpty(textToEnter.Text))
			{
				MessageBox.Show("You must enter the text to be entered!");
				textToEnter.Focus();
				return false;
			}
			if (!TargetSelected("You must select a Target for the text to be entered in!"))
				return false;
			return base.OnFinish();
		}
		#endregion

		#region Component Designer generated code
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.TextBox textToEnter;
		private System.Windows.Forms.CheckBox checkClipboard;
		private System.Windows.Forms.Label labelBefore;
		/// <summary>
		/// These two pickers take no input devices and allow right modifiers, unlike the Hotkey
		/// picker on the base page.
		/// </summary>
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyBefore;
		private System.Windows.Forms.Label labelAfter;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyAfter;

		private void InitializeComponent()
		{
			this.labelText = new System.Windows.Forms.Label();
			this.textToEnter = new System.Windows.Forms.TextBox();
			this.checkClipboard = new System.Windows.Forms.CheckBox();
			this.labelBefore = new System.Windows.Forms.Label();
			this.hotkeyBefore = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelAfter = new System.Windows.Forms.Label();
			this.hotkeyAfter = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.SuspendLayout();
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
