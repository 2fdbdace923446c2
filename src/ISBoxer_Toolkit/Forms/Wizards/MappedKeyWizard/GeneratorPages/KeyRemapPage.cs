/*
 * Wizard page that collects a hotkey to re-map, an optional key combination to send in its place,
 * a target for the keystrokes, a hold option and an activation mode, and exposes each one through
 * a property. The constructor reads the wizard's key map page to choose how the mode picker
 * starts. Ticking the hold box disables the mode picker. OnFinish will not pass until a hotkey and
 * a target are chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;

using ISBoxer_Toolkit.Pages;


namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
    public class KeyRemapPage : WizardPage
	{
		private MappedKeyWizard Wizard;
		public KeyRemapPage(MappedKeyWizard wizard)
		{
			this.Wizard = wizard;
			InitializeComponent();
			// The key map's mode is added as a default option only when the wizard, its key map
			// page and that page's key map all exist. Otherwise the picker starts at OnRelease
			// with no default entry.
			if (this.Wizard != null && this.Wizard.pgKeyMap != null && this.Wizard.pgKeyMap.KeyMap != null)
			{
				comboBox1.AddDefaultOption(this.Wizard.pgKeyMap.KeyMap.Mode);
				MappedKeyMode = MappedKeyMode.Default;
			}
			else
			{
				MappedKeyMode = MappedKeyMode.OnRelease;
			}
			// Asks the picker to select "self" as the starting target string, called the same way
			// as in the target setters below.
			targetPicker1.RefreshTargets("self", true);
		}

		#region Accessible Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISKeyCombo Hotkey
		{
			get { return hotkeyControl1.Hotkey; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FullISKeyCombo KeyCombination
		{
			// OnFinish does not check this value, so it may be blank; the label next to it tells
			// the user that a blank combination disables the Hotkey.
			get { return hotkeyKeyCombination.FullHotkey; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Hold
		{
			get { return checkHold.Checked; }
		}
		public string TargetForKeystrokesText
		{
			get { return labelTargetForKeystrokes.Text; }
			set { labelTargetForKeystrokes.Text = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyMode MappedKeyMode
		{
			// Reads and writes comboBox1 directly, so after the constructor it returns Default
			// whenever a key map was available.
			get { return comboBox1.SelectedValue; }
			set { comboBox1.SelectedValue = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Controls.TargetPicker.Target SelectedTarget
		{
			get { return targetPicker1.SelectedTarget; }
			// A non-null target is turned into a string with ToTargetString and passed as the
			// selection. A null target uses the overload that takes no target string.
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
			// The setter goes through RefreshTargets rather than setting a selection directly, the
			// same as SelectedTarget's setter.
			set { targetPicker1.RefreshTargets(value, true); }
		}
		#endregion
		#region Update Controls
		private void checkHold_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
		/// <summary>
		/// While Hold is ticked, the activation mode cannot be changed. Only
		/// checkHold_CheckedChanged calls this, and the box starts unticked, so the picker starts
		/// enabled.
		/// </summary>
		private void UpdateControls()
		{
			comboBox1.Enabled = !checkHold.Checked;
		}

		#endregion


		#region OnFinish
		/// <summary>
		/// Checks the hotkey first and then the target. Each failure shows a message and returns
		/// false before base.OnFinish is reached. Only the target failure moves focus to the
		/// offending control.
		/// </summary>
		public override bool OnFinish()
        {
			if(ISKeyCombo.IsNullOrInvalid(Hotkey)) { MessageBox.Show("You must pick a Hotkey to re-map!"); return false; }
			if(string.IsNullOrEmpty(targetPicker1.SelectedTargetString)) 
			{ 
				MessageBox.Show("You must select a Target for the keystrokes to be sent to!"); 
				targetPicker1.Focus(); 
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
		
		private System.Windows.Forms.Label label2;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyKeyCombination;
		private System.Windows.Forms.Label labelHotkey;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyControl1;
		private System.Windows.Forms.Label label1;
		private ISBoxer_Toolkit.Controls.MappedKeyModePicker comboBox1;
		private System.Windows.Forms.CheckBox checkHold;
		private System.Windows.Forms.Label labelTargetForKeystrokes;
		private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
		
		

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
			this.label2 = new System.Windows.Forms.Label();
			this.hotkeyKeyCombination = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkey = new System.Windows.Forms.Label();
			this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
			this.checkHold = new System.Windows.Forms.CheckBox();
			this.labelTargetForKeystrokes = new System.Windows.Forms.Label();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 53);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(303, 13);
			this.label2.TabIndex = 57;
			this.label2.Text = "Key Combination to send (or leave blank to disable the Hotkey)";
			// 
			// hotkeyKeyCombination
			// 
			this.hotkeyKeyCombination.AllowInputDevices = false;
			this.hotkeyKeyCombination.AllowRightModifiers = true;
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
			this.label1.Location = new System.Drawing.Point(38, 168);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 13);
			this.label1.TabIndex = 53;
			this.label1.Text = "Activate when the Hotkey is ";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(184, 165);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 21);
			this.comboBox1.TabIndex = 52;
			// 
			// checkHold
			// 
			this.checkHold.AutoSize = true;
			this.checkHold.Location = new System.Drawing.Point(39, 142);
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
			this.labelTargetForKeystrokes.Location = new System.Drawing.Point(17, 97);
			this.labelTargetForKeystrokes.Name = "labelTargetForKeystrokes";
			this.labelTargetForKeystrokes.Size = new System.Drawing.Size(107, 13);
			this.labelTargetForKeystrokes.TabIndex = 50;
			this.labelTargetForKeystrokes.Text = "Target for keystrokes";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = false;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(39, 113);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(378, 21);
			this.targetPicker1.TabIndex = 49;
			// 
			// KeyRemapPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.hotkeyKeyCombination);
			this.Controls.Add(this.labelHotkey);
			this.Controls.Add(this.hotkeyControl1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.checkHold);
			this.Controls.Add(this.labelTargetForKeystrokes);
			this.Controls.Add(this.targetPicker1);
			this.Name = "KeyRemapPage";
			this.Size = new System.Drawing.Size(438, 207);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		#endregion
	}
}
