/*
 * Takes a game from a KnownGameSelectCombo and, when Unknown (Other) is chosen, a file name from a
 * text box. The combo's change event reruns UpdateControls, so the file name fields are enabled
 * only for Other. OnNext checks the game first and then the file name. The characters page reads
 * KnownGame to decide which items to pre-tick.
 */
using System;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard
{
	/// <summary>
	/// First page of the Virtual File Wizard: the game whose files are made per-Character, or
	/// Other with the name of the file.
	/// </summary>
	internal class GamePage : WizardPage
	{
		private VirtualFileWizard Wizard;
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private ISBoxer_Toolkit.Controls.KnownGameSelectCombo knownGameSelectCombo1;
		private Label labelFilename;
		private TextBox textFilename;

		public GamePage(VirtualFileWizard wizard)
		{
			Wizard = wizard;
			InitializeComponent();
			knownGameSelectCombo1.RefreshGames("");
			knownGameSelectCombo1.OnSelectedGameChanged += new EventHandler(knownGameSelectCombo1_OnSelectedGameChanged);
			// The constructor sets the starting enabled state itself, because the change handler
			// is attached only after RefreshGames has filled the combo.
			UpdateControls();
		}

		public KnownGameEnum KnownGame
		{
			get { return knownGameSelectCombo1.SelectedGame; }
		}

		/// <summary>
		/// The file to virtualize when the game is Other; the known games have their own list.
		/// </summary>
		public string Filename
		{
			get { return textFilename.Text; }
		}

		void knownGameSelectCombo1_OnSelectedGameChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// The file name is asked for only with Other selected.
		/// </summary>
		void UpdateControls()
		{
			// Both checks are needed: with no valid selection the fields stay disabled, even if
			// KnownGame reads Unknown.
			bool other = knownGameSelectCombo1.IsValidGameSelected && KnownGame == KnownGameEnum.Unknown;
			labelFilename.Enabled = other;
			textFilename.Enabled = other;
		}

		public override IWizardPage NextPage
		{
			get { return Wizard.pgCharacters; }
		}

		public override bool OnNext()
		{
			if (!knownGameSelectCombo1.IsValidGameSelected)
			{
				MessageBox.Show("You must select a game to continue.");
				return false;
			}
			// A file name is required only for Other. Whitespace-only text passes, since only null
			// or empty text is rejected.
			if (KnownGame == KnownGameEnum.Unknown && string.IsNullOrEmpty(textFilename.Text))
			{
				MessageBox.Show("You must enter the name of the file to continue.");
				textFilename.Focus();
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
			this.knownGameSelectCombo1 = new ISBoxer_Toolkit.Controls.KnownGameSelectCombo();
			this.labelFilename = new System.Windows.Forms.Label();
			this.textFilename = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(350, 30);
			this.label1.TabIndex = 2;
			this.label1.Text = "Which game's files should each Character get its own copy of?";
			// 
			// knownGameSelectCombo1
			// 
			this.knownGameSelectCombo1.Location = new System.Drawing.Point(26, 42);
			this.knownGameSelectCombo1.Name = "knownGameSelectCombo1";
			this.knownGameSelectCombo1.Size = new System.Drawing.Size(250, 21);
			this.knownGameSelectCombo1.TabIndex = 0;
			// 
			// labelFilename
			// 
			this.labelFilename.AutoSize = true;
			this.labelFilename.Location = new System.Drawing.Point(23, 74);
			this.labelFilename.Name = "labelFilename";
			this.labelFilename.Size = new System.Drawing.Size(200, 13);
			this.labelFilename.TabIndex = 3;
			this.labelFilename.Text = "File name (for Other)";
			// 
			// textFilename
			// 
			this.textFilename.Location = new System.Drawing.Point(26, 90);
			this.textFilename.Name = "textFilename";
			this.textFilename.Size = new System.Drawing.Size(250, 20);
			this.textFilename.TabIndex = 1;
			// 
			// GamePage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.knownGameSelectCombo1);
			this.Controls.Add(this.labelFilename);
			this.Controls.Add(this.textFilename);
			this.Name = "GamePage";
			this.Size = new System.Drawing.Size(360, 125);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
