/*
 * Lets the user choose the Key Map that receives the generated Mapped Keys, and refuses to move on
 * in OnNext until one is chosen. The page after it is always the wizard's generator page. The
 * chosen map is read back through KeyMap, which passes straight through to the picker's selection.
 */
using System;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard
{
	/// <summary>
	/// First page of the Mapped Key Wizard: the Key Map that receives the generated Mapped Keys.
	/// </summary>
	public class KeyMapPage : WizardPage
	{
		private MappedKeyWizard Wizard;
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private ISBoxer_Toolkit.Controls.KeyMapPicker keyMapPicker1;

		public KeyMapPage(MappedKeyWizard wizard)
		{
			this.Wizard = wizard;
			InitializeComponent();
			keyMapPicker1.RefreshKeyMaps(null);
		}

		public KeyMap KeyMap
		{
			get { return keyMapPicker1.SelectedKeyMap; }
			set { keyMapPicker1.RefreshKeyMaps(value); }
		}

		public override IWizardPage NextPage
		{
			get { return Wizard.pgGenerator; }
		}

		public override bool OnNext()
		{
			// Returning false here keeps the wizard on this page, with focus moved to the picker.
			if (KeyMap == null)
			{
				MessageBox.Show("You must select a Key Map to continue. If there are none, add a Key Map first.");
				keyMapPicker1.Focus();
				return false;
			}
			return base.OnNext();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.keyMapPicker1 = new ISBoxer_Toolkit.Controls.KeyMapPicker();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 30);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select the Key Map that the new Mapped Key(s) will be added to.";
			// 
			// keyMapPicker1
			// 
			this.keyMapPicker1.Location = new System.Drawing.Point(26, 42);
			this.keyMapPicker1.Name = "keyMapPicker1";
			this.keyMapPicker1.Size = new System.Drawing.Size(260, 21);
			this.keyMapPicker1.TabIndex = 0;
			// 
			// KeyMapPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.keyMapPicker1);
			this.Name = "KeyMapPage";
			this.Size = new System.Drawing.Size(406, 78);
			this.ResumeLayout(false);
		}
	}
}
