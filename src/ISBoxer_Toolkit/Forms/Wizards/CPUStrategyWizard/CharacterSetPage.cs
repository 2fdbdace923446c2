/*
 * First page of the CPU strategy wizard: it shows Character Sets in a combo and refuses Next until
 * one is chosen. After that it always leads to the wizard's CPU strategy page. The CharacterSet
 * setter reloads the combo with the given set.
 */
using System;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard
{
	/// <summary>
	/// First page of the CPU Strategy Wizard: the Character Set the strategy is applied to.
	/// </summary>
	public class CharacterSetPage : WizardPage
	{
		private CPUStrategyWizard Wizard;
		private System.ComponentModel.IContainer components = null;
		private ISBoxer_Toolkit.Controls.CharacterSetSelectCombo characterSetSelectCombo1;
		private Label label1;

		public CharacterSetPage(CPUStrategyWizard wizard)
		{
			Wizard = wizard;
			InitializeComponent();
			// The setter below makes this same call with a chosen set, as the wizard's Character
			// Set constructor does after this one runs.
			characterSetSelectCombo1.RefreshCharacterSets(null);
		}

		public CharacterSet CharacterSet
		{
			get { return characterSetSelectCombo1.SelectedCharacterSet; }
			set { characterSetSelectCombo1.RefreshCharacterSets(value); }
		}

		public override IWizardPage NextPage
		{
			get { return Wizard.pgCPUStrategy; }
		}

		public override bool OnNext()
		{
			if (CharacterSet == null)
			{
				MessageBox.Show("You must select a Character Set to continue.");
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
			this.characterSetSelectCombo1 = new ISBoxer_Toolkit.Controls.CharacterSetSelectCombo();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// characterSetSelectCombo1
			// 
			this.characterSetSelectCombo1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.characterSetSelectCombo1.Location = new System.Drawing.Point(26, 52);
			this.characterSetSelectCombo1.Name = "characterSetSelectCombo1";
			this.characterSetSelectCombo1.Size = new System.Drawing.Size(221, 21);
			this.characterSetSelectCombo1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.Location = new System.Drawing.Point(0, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(273, 43);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select the Character Set to apply a CPU Strategy to.";
			// 
			// CharacterSetPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.characterSetSelectCombo1);
			this.Name = "CharacterSetPage";
			this.Size = new System.Drawing.Size(273, 78);
			this.ResumeLayout(false);
		}
	}
}
