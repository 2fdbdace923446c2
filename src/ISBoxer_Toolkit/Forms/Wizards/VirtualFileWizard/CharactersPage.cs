/*
 * Lists every Character in the toolkit profile as a checkbox item and rebuilds that list each time
 * the page is shown. Characters whose KnownGame matches the game picked on the wizard's game page
 * start ticked. The Characters property reads back the ticked items, and OnNext will not let the
 * wizard move on with none ticked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard
{
	/// <summary>
	/// Last page of the Virtual File Wizard: the Characters that get their own copies. Characters
	/// of the chosen game are ticked when the page is shown.
	/// </summary>
	internal class CharactersPage : WizardPage
	{
		private VirtualFileWizard Wizard;
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private CheckedListBox listCharacters;

		public CharactersPage(VirtualFileWizard wizard)
		{
			Wizard = wizard;
			InitializeComponent();
		}

		/// <summary>
		/// The ticked Characters, in list order.
		/// </summary>
		public List<Character> Characters
		{
			get
			{
				List<Character> list = new List<Character>();
				// The cast holds because OnShow adds only Character objects to the list.
				foreach (Character c in listCharacters.CheckedItems)
				{
					list.Add(c);
				}
				return list;
			}
		}

		public override void OnShow()
		{
			// Clearing first means that coming back to this page drops the user's earlier ticks
			// and re-applies the game match.
			listCharacters.Items.Clear();
			if (Program.ToolkitProfile.Characters != null)
			{
				KnownGameEnum game = Wizard.pgGame.KnownGame;
				foreach (Character c in Program.ToolkitProfile.Characters)
				{
					// Unknown (Other) never pre-ticks anything, not even characters whose own
					// KnownGame is also Unknown. For example, with Unknown chosen, every item
					// starts unticked.
					bool check = game != KnownGameEnum.Unknown && c.KnownGame == game;
					listCharacters.Items.Add(c, check);
				}
			}
			base.OnShow();
		}

		public override bool OnNext()
		{
			if (listCharacters.CheckedItems.Count < 1)
			{
				MessageBox.Show("You must select at least one Character to continue.");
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
			this.listCharacters = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(350, 30);
			this.label1.TabIndex = 1;
			this.label1.Text = "Which Characters should get their own copies of the files?";
			// 
			// listCharacters
			// 
			this.listCharacters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listCharacters.CheckOnClick = true;
			this.listCharacters.FormattingEnabled = true;
			this.listCharacters.IntegralHeight = false;
			this.listCharacters.Location = new System.Drawing.Point(26, 40);
			this.listCharacters.Name = "listCharacters";
			this.listCharacters.Size = new System.Drawing.Size(320, 200);
			this.listCharacters.TabIndex = 0;
			// 
			// CharactersPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listCharacters);
			this.Name = "CharactersPage";
			this.Size = new System.Drawing.Size(360, 250);
			this.ResumeLayout(false);
		}
	}
}
