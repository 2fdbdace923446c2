/*
 * Options page where the user picks an existing Mapped Key in a mini Mapped Key control and a
 * Hotkey in a hotkey control. The two properties read and write those controls. NextPage stays
 * null, so the wizard shows Finish here and calls OnFinish. OnFinish checks the Mapped Key first
 * and the Hotkey second.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;


namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
	/// <summary>
	/// Wizard page that picks an existing Mapped Key and a second Hotkey that will also run it.
	/// </summary>
	public class AlternateHotkeyPage : WizardPage
	{
		private MappedKeyWizard Wizard;
		public AlternateHotkeyPage(MappedKeyWizard wizard)
		{
			this.Wizard = wizard;
			InitializeComponent();
		}

		#region Accessible Properties
		/// <summary>
		/// The Mapped Key that the alternate Hotkey runs.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyLooseRef SelectedMappedKey
		{
			// Each read returns a new MappedKeyLooseRef built from the control's current value.
			get { return new MappedKeyLooseRef(mappedKeyControl1.MappedKey); }
			set { mappedKeyControl1.MappedKey = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISKeyCombo SelectedHotkey
		{
			get { return hotkeyControl1.Hotkey; }
			set { hotkeyControl1.Hotkey = value; }
		}
		#endregion

		#region OnFinish
		/// <summary>
		/// Both a Mapped Key and a Hotkey are required. The first failure shows a message and
		/// returns false, which keeps the wizard on this page.
		/// </summary>
		public override bool OnFinish()
		{
			MappedKeyLooseRef mklr = mappedKeyControl1.MappedKey;
			// A pick counts only when both its Key Map and its Mapped Key are set.
			if (mklr == null || mklr.KeyMap == null || mklr.MappedKey == null)
			{
				MessageBox.Show("You must pick the Mapped Key that the alternate Hotkey will run!");
				// Focus moves to the failing control; the Hotkey is checked only once the Mapped
				// Key passes.
				mappedKeyControl1.Focus();
				return false;
			}
			if (ISKeyCombo.IsNullOrInvalid(SelectedHotkey))
			{
				MessageBox.Show("You must pick an alternate Hotkey!");
				hotkeyControl1.Focus();
				return false;
			}
			return base.OnFinish();
		}
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		private ISBoxer_Toolkit.Controls.MiniMappedKeyControl mappedKeyControl1;
		private System.Windows.Forms.Label labelHotkey;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyControl1;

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
			this.label1 = new System.Windows.Forms.Label();
			this.mappedKeyControl1 = new ISBoxer_Toolkit.Controls.MiniMappedKeyControl();
			this.labelHotkey = new System.Windows.Forms.Label();
			this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(230, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Mapped Key to add an alternate Hotkey for";
			// 
			// mappedKeyControl1
			// 
			this.mappedKeyControl1.AlwaysIncludeMappedKey = true;
			this.mappedKeyControl1.Location = new System.Drawing.Point(39, 30);
			this.mappedKeyControl1.Name = "mappedKeyControl1";
			this.mappedKeyControl1.Size = new System.Drawing.Size(434, 19);
			this.mappedKeyControl1.TabIndex = 0;
			// 
			// labelHotkey
			// 
			this.labelHotkey.AutoSize = true;
			this.labelHotkey.Location = new System.Drawing.Point(17, 62);
			this.labelHotkey.Name = "labelHotkey";
			this.labelHotkey.Size = new System.Drawing.Size(88, 13);
			this.labelHotkey.TabIndex = 2;
			this.labelHotkey.Text = "Alternate Hotkey";
			// 
			// hotkeyControl1
			// 
			this.hotkeyControl1.AllowInputDevices = true;
			this.hotkeyControl1.AllowRightModifiers = false;
			this.hotkeyControl1.Location = new System.Drawing.Point(39, 78);
			this.hotkeyControl1.Name = "hotkeyControl1";
			this.hotkeyControl1.Size = new System.Drawing.Size(138, 20);
			this.hotkeyControl1.TabIndex = 1;
			this.hotkeyControl1.Tooltip = null;
			// 
			// AlternateHotkeyPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mappedKeyControl1);
			this.Controls.Add(this.labelHotkey);
			this.Controls.Add(this.hotkeyControl1);
			this.Name = "AlternateHotkeyPage";
			this.Size = new System.Drawing.Size(490, 120);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
