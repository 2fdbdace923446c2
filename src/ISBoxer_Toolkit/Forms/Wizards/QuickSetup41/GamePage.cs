/*
 * Holds the team's game choice in a KnownGameSelectCombo and exposes it as KnownGame. OnNext
 * blocks the move on until the combo reports a valid selection. After that the page always leads
 * to the wizard's characters page.
 */
using System;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup41
{
	/// <summary>
	/// First page of the Quick Setup Wizard: the game the team plays. The later pages offer that
	/// game's characters and fit the generated key maps and options to it.
	/// </summary>
	public class GamePage : WizardPage
	{
		QuickSetupWizard41 Wizard;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private ISBoxer_Toolkit.Controls.KnownGameSelectCombo knownGameSelectCombo1;

		public GamePage(QuickSetupWizard41 _Wizard)
		{
			this.Wizard = _Wizard;
			InitializeComponent();
			this.knownGameSelectCombo1.RefreshGames("");
		}

		public KnownGameEnum KnownGame
		{
			get { return this.knownGameSelectCombo1.SelectedGame; }
			// Setting a game goes through RefreshGames rather than assigning SelectedGame, so the
			// combo reloads with that value instead of being set directly.
			set { this.knownGameSelectCombo1.RefreshGames(value); }
		}

		public override IWizardPage NextPage
		{
			get { return this.Wizard.pgCharacters; }
		}

		public override bool OnNext()
		{
			// A failed check shows the message and returns false.
			if (!this.knownGameSelectCombo1.IsValidGameSelected)
			{
				MessageBox.Show("You must select a game before continuing (pick Other if yours is not listed)");
				return false;
			}
			return true;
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
			this.label2 = new System.Windows.Forms.Label();
			this.knownGameSelectCombo1 = new ISBoxer_Toolkit.Controls.KnownGameSelectCombo();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(270, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Which game will this team play?";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(400, 30);
			this.label2.TabIndex = 2;
			this.label2.Text = "The Characters, Key Maps and options offered next are fitted to the game chosen here.";
			// 
			// knownGameSelectCombo1
			// 
			this.knownGameSelectCombo1.Location = new System.Drawing.Point(21, 70);
			this.knownGameSelectCombo1.Name = "knownGameSelectCombo1";
			this.knownGameSelectCombo1.Size = new System.Drawing.Size(305, 21);
			this.knownGameSelectCombo1.TabIndex = 0;
			// 
			// GamePage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.knownGameSelectCombo1);
			this.Name = "GamePage";
			this.Size = new System.Drawing.Size(430, 110);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
