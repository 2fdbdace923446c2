/*
 * Wizard page that collects settings for a screenshot hotkey: the hotkey, activation mode, target
 * windows, filename template, DirectX capture flag, capture area and image encoding. The
 * constructor seeds defaults, using the wizard's key map page for the mode, and then calls
 * UpdateControls. UpdateControls runs again whenever the DirectX box changes; it sets the
 * capture-area radios and reloads the encoding list through ScreenshotActionPage.RefreshEncodings.
 * OnFinish will not pass until the hotkey, target and filename template are all filled in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.MappedKeyActions;


namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
    public class ScreenshotPage : WizardPage
	{
		private MappedKeyWizard Wizard;
		public ScreenshotPage(MappedKeyWizard wizard)
		{
			this.Wizard = wizard;
			InitializeComponent();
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

			// Default filename template. OnFinish rejects the template only if the user empties
			// the box.
			textBox1.Text = "{CHARACTERSET} - {CHARACTER} - {DATETIME}";
			checkDirectX.Checked = false;
			radioFullDesktop.Checked = true;
			// Must run after the DirectX and radio defaults above so that the encoding combo gets
			// filled for a non-DirectX capture. Assigning false to an already unticked box raises
			// no CheckedChanged, so the handler does not do this.
			UpdateControls();
		}

		#region Accessible Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISKeyCombo Hotkey
		{
			get { return hotkeyControl1.Hotkey; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyMode MappedKeyMode
		{
			get { return comboBox1.SelectedValue; }
			set { comboBox1.SelectedValue = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Controls.TargetPicker.Target SelectedTarget
		{
			get { return targetPicker1.SelectedTarget; }
			set 
			{
				if(value != null) targetPicker1.RefreshTargets(value.ToTargetString(), true);
				else targetPicker1.RefreshTargets(true);
			}
		}



		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedTargetString
		{
			get { return targetPicker1.SelectedTargetString; }
			set { targetPicker1.RefreshTargets(value, true); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedFilenameTemplate
		{
			get { return textBox1.Text; }
			set { textBox1.Text = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseDirectX
		{
			get { return checkDirectX.Checked; }
			set { checkDirectX.Checked = value; }
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool FullDesktopCapture
		{
			// Reports false whenever DirectX is on, whatever the radio says. For example,
			// UseDirectX true with radioFullDesktop checked still gives false. The setter writes
			// only the radio.
			get { return !UseDirectX && radioFullDesktop.Checked; }
			set { radioFullDesktop.Checked = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Configs.KeyMaps.ScreenshotAction.ScreenshotEncoding SelectedEncoding
		{
			get
			{
				// Falls back to PNG when nothing is selected or the item is not a
				// ScreenshotEncodingWrapper, for example before the combo has first been filled.
				var item = comboEncoding.SelectedItem as ScreenshotActionPage.ScreenshotEncodingWrapper;
				if (item == null) return ISBoxer_Toolkit.Configs.KeyMaps.ScreenshotAction.ScreenshotEncoding.PNG;

				return item.Encoding;
			}
			set
			{
				// Refills the combo for the current DirectX state and passes value as the entry to
				// select.
				ScreenshotActionPage.RefreshEncodings(comboEncoding, checkDirectX.Checked, value);
			}
		}
		#endregion
		#region Update Controls
		/// <summary>
		/// Set while UpdateControls runs so that any nested call returns at once instead of
		/// refreshing again.
		/// </summary>
		bool UpdatingControls = false;
		private void UpdateControls()
		{
			if(UpdatingControls) return;
			UpdatingControls = true;

			// With DirectX, the desktop radio is disabled and the client-area radio is forced on,
			// which agrees with FullDesktopCapture's getter. Turning DirectX off only re-enables
			// the desktop radio and leaves the client radio selected.
			if(checkDirectX.Checked)
			{
				radioFullDesktop.Enabled = false;
				radioFullDesktop.Checked = false;
				radioGameWindowClient.Checked = true;
			}
			else
			{
				radioFullDesktop.Enabled = true;
			}

			// SelectedEncoding is read before the refill so the current choice is passed back as
			// the one to keep. On the first call the combo is empty, so PNG is passed.
			ScreenshotActionPage.RefreshEncodings(comboEncoding, checkDirectX.Checked, SelectedEncoding);

			UpdatingControls = false;
		}

		#endregion


		#region OnFinish
		/// <summary>
		/// Checks the hotkey, then the target, then the template, returning false at the first gap.
		/// The target and template failures focus the matching control; the hotkey failure does
		/// not.
		/// </summary>
		public override bool OnFinish()
        {
			if(ISKeyCombo.IsNullOrInvalid(Hotkey)) { MessageBox.Show("You must pick a Hotkey!"); return false; }
			if(string.IsNullOrEmpty(targetPicker1.SelectedTargetString)) 
			{ 
				MessageBox.Show("You must select a Target to capture a Screenshot!"); 
				targetPicker1.Focus(); 
				return false; 
			}
			if(string.IsNullOrEmpty(textBox1.Text)) 
			{ 
				MessageBox.Show("You must provide a Filename Template to capture a Screenshot!"); 
				textBox1.Focus(); 
				return false; 
			}
			return base.OnFinish();
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.Label labelHotkey;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyControl1;
		private System.Windows.Forms.Label label1;
		private ISBoxer_Toolkit.Controls.MappedKeyModePicker comboBox1;
		private System.Windows.Forms.Label labelTargetForKeystrokes;
		private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
		private ComboBox comboEncoding;
		private RadioButton radioGameWindowClient;
		private RadioButton radioFullDesktop;
		private Label label2;
		private TextBox textBox1;
		private CheckBox checkDirectX;
		private Label label4;
		

		/// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null) components.Dispose();
            }
            base.Dispose( disposing );
        }

		
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelHotkey = new System.Windows.Forms.Label();
			this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
			this.labelTargetForKeystrokes = new System.Windows.Forms.Label();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.comboEncoding = new System.Windows.Forms.ComboBox();
			this.radioGameWindowClient = new System.Windows.Forms.RadioButton();
			this.radioFullDesktop = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.checkDirectX = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelHotkey
			// 
			this.labelHotkey.AutoSize = true;
			this.labelHotkey.Location = new System.Drawing.Point(17, 14);
			this.labelHotkey.Name = "labelHotkey";
			this.labelHotkey.Size = new System.Drawing.Size(141, 13);
			this.labelHotkey.TabIndex = 55;
			this.labelHotkey.Text = "Hotkey to take a screenshot";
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
			this.label1.Location = new System.Drawing.Point(17, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 13);
			this.label1.TabIndex = 53;
			this.label1.Text = "Activate when the Hotkey is ";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(41, 73);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(138, 21);
			this.comboBox1.TabIndex = 52;
			// 
			// labelTargetForKeystrokes
			// 
			this.labelTargetForKeystrokes.AutoSize = true;
			this.labelTargetForKeystrokes.Location = new System.Drawing.Point(17, 97);
			this.labelTargetForKeystrokes.Name = "labelTargetForKeystrokes";
			this.labelTargetForKeystrokes.Size = new System.Drawing.Size(230, 13);
			this.labelTargetForKeystrokes.TabIndex = 50;
			this.labelTargetForKeystrokes.Text = "Target - which window(s) will take a screenshot";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = false;
			this.targetPicker1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(39, 113);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(381, 21);
			this.targetPicker1.TabIndex = 49;
			// 
			// comboEncoding
			// 
			this.comboEncoding.FormattingEnabled = true;
			this.comboEncoding.Location = new System.Drawing.Point(41, 257);
			this.comboEncoding.Name = "comboEncoding";
			this.comboEncoding.Size = new System.Drawing.Size(203, 21);
			this.comboEncoding.TabIndex = 61;
			// 
			// radioGameWindowClient
			// 
			this.radioGameWindowClient.AutoSize = true;
			this.radioGameWindowClient.Location = new System.Drawing.Point(145, 167);
			this.radioGameWindowClient.Name = "radioGameWindowClient";
			this.radioGameWindowClient.Size = new System.Drawing.Size(281, 17);
			this.radioGameWindowClient.TabIndex = 60;
			this.radioGameWindowClient.TabStop = true;
			this.radioGameWindowClient.Text = "Capture full game window client (excluding any border)";
			this.radioGameWindowClient.UseVisualStyleBackColor = true;
			// 
			// radioFullDesktop
			// 
			this.radioFullDesktop.AutoSize = true;
			this.radioFullDesktop.Location = new System.Drawing.Point(20, 167);
			this.radioFullDesktop.Name = "radioFullDesktop";
			this.radioFullDesktop.Size = new System.Drawing.Size(119, 17);
			this.radioFullDesktop.TabIndex = 59;
			this.radioFullDesktop.TabStop = true;
			this.radioFullDesktop.Text = "Capture full desktop";
			this.radioFullDesktop.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 196);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 13);
			this.label2.TabIndex = 58;
			this.label2.Text = "Filename template";
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(41, 212);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(379, 20);
			this.textBox1.TabIndex = 57;
			// 
			// checkDirectX
			// 
			this.checkDirectX.AutoSize = true;
			this.checkDirectX.Location = new System.Drawing.Point(20, 144);
			this.checkDirectX.Name = "checkDirectX";
			this.checkDirectX.Size = new System.Drawing.Size(403, 17);
			this.checkDirectX.TabIndex = 56;
			this.checkDirectX.Text = "Use DirectX-based capture (does not capture Video FX or overlapping windows)";
			this.checkDirectX.UseVisualStyleBackColor = true;
			this.checkDirectX.CheckedChanged += new System.EventHandler(this.checkDirectX_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 241);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(84, 13);
			this.label4.TabIndex = 62;
			this.label4.Text = "Image Encoding";
			// 
			// ScreenshotPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboEncoding);
			this.Controls.Add(this.radioGameWindowClient);
			this.Controls.Add(this.radioFullDesktop);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.checkDirectX);
			this.Controls.Add(this.labelHotkey);
			this.Controls.Add(this.hotkeyControl1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.labelTargetForKeystrokes);
			this.Controls.Add(this.targetPicker1);
			this.Name = "ScreenshotPage";
			this.Size = new System.Drawing.Size(448, 292);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		#endregion


		/// <summary>
		/// The DirectX toggle is the only event on this page wired to UpdateControls.
		/// </summary>
		private void checkDirectX_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
	}
}
