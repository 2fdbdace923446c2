/*
 * Runs the page where the team is named. OnShow proposes a free name, OnNext holds the wizard back
 * while the name is invalid or already used by a Character Set, and NextPage always leads to the
 * wizard's pgWindowLayout.
 */
using System;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup41
{
	/// <summary>
	/// Names the Character Set that the Quick Setup Wizard creates. The name also names the
	/// generated Window Layout, so it must be new.
	/// </summary>
	public class CharacterSetPage : WizardPage
	{
		/// <summary>
		/// The owning wizard; it is read only to find the next page.
		/// </summary>
		QuickSetupWizard41 Wizard;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textName;

		public CharacterSetPage(QuickSetupWizard41 _Wizard)
		{
			this.Wizard = _Wizard;
			InitializeComponent();
		}

		public string CharacterSetName
		{
			get { return this.textName.Text; }
			set { this.textName.Text = value; }
		}

		/// <summary>
		/// An empty box is filled with a name not yet used, such as "Team 2".
		/// </summary>
		public override void OnShow()
		{
			// Only an empty box is filled, so a name the user typed is kept when they go back and
			// forward again.
			if (string.IsNullOrEmpty(this.textName.Text))
			{
				string name = "Team";
				int n = 1;
				// n starts at 1 and is raised before it is used, so after plain "Team" the tries
				// are "Team 2", "Team 3" and so on. A name counts as taken if either a Character
				// Set or a Window Layout already has it.
				while (Program.ToolkitProfile.FindCharacterSet(name) != null || Program.ToolkitProfile.FindWindowLayout(name) != null)
				{
					n++;
					name = "Team " + n;
				}
				this.textName.Text = name;
			}
			base.OnShow();
		}

		public override IWizardPage NextPage
		{
			get { return this.Wizard.pgWindowLayout; }
		}

		public override bool OnNext()
		{
			string name = this.textName.Text;
			if (!CharacterSet.IsValidName(name))
			{
				MessageBox.Show("Please name your Character Set, avoiding the following: \\ / * : ? \" < > |  and do not use just numbers");
				// Focus returns to the box so the user can correct the name at once.
				this.textName.Focus();
				return false;
			}
			if (Program.ToolkitProfile.FindCharacterSet(name) != null)
			{
				MessageBox.Show("A Character Set by the name '" + name + "' already exists! Please change the name to continue.");
				this.textName.Focus();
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
			this.textName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "What should this team (Character Set) be called?";
			// 
			// textName
			// 
			this.textName.Location = new System.Drawing.Point(21, 40);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(250, 20);
			this.textName.TabIndex = 0;
			// 
			// CharacterSetPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textName);
			this.Name = "CharacterSetPage";
			this.Size = new System.Drawing.Size(430, 80);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
