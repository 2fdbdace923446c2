/*
 * Asks whether the user's World of Warcraft accounts sit under one Battle.net account, and passes
 * the answer to the owning wizard's characters page when the user moves forward. The constructor
 * stores the wizard before building the controls. OnNext validates the radio buttons and text box,
 * then writes the account name into pgWoWCharacters. NextPage always returns that page as the next
 * one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ISBoxer_Toolkit.Games.WoW;

namespace ISBoxer_Toolkit.Forms.Wizards.WoWQuickSetup
{
    class BattlenetAccountPage : WizardPage
    {
        public BattlenetAccountPage(ISBoxer_Toolkit.Forms.Wizards.QuickSetup.QuickSetupWizard wizard)
        {
            this.Wizard = wizard;
            InitializeComponent();
        }
        ISBoxer_Toolkit.Forms.Wizards.QuickSetup.QuickSetupWizard Wizard;


        #region Wizard

        public override IWizardPage NextPage
        {
            get { return Wizard.pgWoWCharacters; }
        }

        /// <summary>
        /// Returning false keeps the wizard on this page, and true lets it advance. Choosing No
        /// stores an empty account name, Yes needs at least one character of text, and with neither
        /// button checked the user is asked to choose.
        /// </summary>
        public override bool OnNext()
        {
            if (this.radioNo.Checked)
            {
                Wizard.pgWoWCharacters.BattlenetAccount = String.Empty;
                return true;
            }
            if (this.radioYes.Checked)
            {
                if (this.textBattlenetAccount.Text.Length < 1)
                {
                    MessageBox.Show("Please fill in your Battle.net account name, or select No, before continuing");
                    return false;
                }
                Wizard.pgWoWCharacters.BattlenetAccount = this.textBattlenetAccount.Text;
                return true;
            }
            MessageBox.Show("Please select Yes or No before continuing");
            return false;
        }

        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBattlenetAccount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioYes;
        private System.Windows.Forms.RadioButton radioNo;
        private System.Windows.Forms.Label label2;

		private void InitializeComponent()
		{
            this.textBattlenetAccount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioYes = new System.Windows.Forms.RadioButton();
            this.radioNo = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBattlenetAccount
            // 
            this.textBattlenetAccount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBattlenetAccount.Location = new System.Drawing.Point(212, 32);
            this.textBattlenetAccount.Name = "textBattlenetAccount";
            this.textBattlenetAccount.Size = new System.Drawing.Size(208, 20);
            this.textBattlenetAccount.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Location = new System.Drawing.Point(59, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(345, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Are your World of Warcraft accounts merged into a Battle.net account?";
            // 
            // radioYes
            // 
            this.radioYes.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioYes.AutoSize = true;
            this.radioYes.Location = new System.Drawing.Point(47, 33);
            this.radioYes.Name = "radioYes";
            this.radioYes.Size = new System.Drawing.Size(165, 17);
            this.radioYes.TabIndex = 4;
            this.radioYes.TabStop = true;
            this.radioYes.Text = "Yes, my Battle.net account is ";
            this.radioYes.UseVisualStyleBackColor = true;
            // 
            // radioNo
            // 
            this.radioNo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioNo.AutoSize = true;
            this.radioNo.Location = new System.Drawing.Point(47, 56);
            this.radioNo.Name = "radioNo";
            this.radioNo.Size = new System.Drawing.Size(39, 17);
            this.radioNo.TabIndex = 5;
            this.radioNo.TabStop = true;
            this.radioNo.Text = "No";
            this.radioNo.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.Location = new System.Drawing.Point(44, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(376, 36);
            this.label2.TabIndex = 6;
            this.label2.Text = "Note: If you have multiple Battle.net accounts, the account information can be e" +
                "ntered per character on the next page.";
            // 
            // BattlenetAccountPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radioNo);
            this.Controls.Add(this.radioYes);
            this.Controls.Add(this.textBattlenetAccount);
            this.Controls.Add(this.label1);
            this.Name = "BattlenetAccountPage";
            this.Size = new System.Drawing.Size(464, 134);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion


        #endregion

    }
}
