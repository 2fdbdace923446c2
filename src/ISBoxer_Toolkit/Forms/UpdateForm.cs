/*
 * Dialog that compares the running version with the one an update check found and shows that
 * version's notes. The constructor fills all visible text from Localizers.Dialogs and the given
 * version info. The buttons only set DialogResult, which closes the modal dialog and leaves the
 * caller to act on OK or Cancel.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Tells the user that a newer version is available, with its notes. OK ("Update now") lets
    /// the caller download and install it; Cancel ("Remind me later") leaves it.
    /// </summary>
    public class UpdateForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label labelTitle;
        private Label labelMyVersion;
        private Label labelLatestVersion;
        private TextBox textMessage;
        private Button buttonUpdateNow;
        private Button buttonRemindMeLater;

        /// <summary>
        /// Initializes a new instance of UpdateForm
        /// </summary>
        /// <param name="latest">The version the update check found; null if none is known</param>
        public UpdateForm(ISBoxerVersionInfo latest)
        {
            this.InitializeComponent();
            this.AcceptButton = this.buttonUpdateNow;
            // Enter clicks Update now and Escape clicks Remind me later; the buttons set
            // DialogResult in their Click handlers rather than through Button.DialogResult, so
            // both keys go through those handlers.
            this.CancelButton = this.buttonRemindMeLater;

            this.Text = Localizers.Dialogs.UpdateAvailable;
            this.labelTitle.Text = Localizers.Dialogs.UpdateAvailable;
            this.labelMyVersion.Text = Localizers.Dialogs.MyISBoxerVersion + ": " + ISBoxerVersionInfo.CurrentVersion.VersionString;
            this.buttonUpdateNow.Text = Localizers.Dialogs.UpdateNow;
            this.buttonRemindMeLater.Text = Localizers.Dialogs.RemindMeLater;
            if (latest == null)
            {
                this.labelLatestVersion.Text = Localizers.Dialogs.LatestVersion + ": ?";
                // With no known version the dialog can only end as Cancel, through Remind me
                // later, Escape or the close box, and the notes box stays empty.
                this.buttonUpdateNow.Enabled = false;
            }
            else
            {
                this.labelLatestVersion.Text = Localizers.Dialogs.LatestVersion + ": " + latest.VersionString;
                if (latest.Message != null)
                {
                    // CRLF becomes LF first so it is not doubled, then each LF becomes
                    // Environment.NewLine, which a multiline TextBox needs to break lines; for
                    // example "a\r\nb\nc" shows as a, b and c on three lines.
                    this.textMessage.Text = latest.Message.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                }
            }
        }

        private void buttonUpdateNow_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonRemindMeLater_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.labelMyVersion = new Label();
            this.labelLatestVersion = new Label();
            this.textMessage = new TextBox();
            this.buttonUpdateNow = new Button();
            this.buttonRemindMeLater = new Button();
            this.SuspendLayout();
            //
            // labelTitle
            //
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold);
            this.labelTitle.Location = new Point(12, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.TabIndex = 0;
            //
            // labelMyVersion
            //
            this.labelMyVersion.AutoSize = true;
            this.labelMyVersion.Location = new Point(12, 36);
            this.labelMyVersion.Name = "labelMyVersion";
            this.labelMyVersion.TabIndex = 1;
            //
            // labelLatestVersion
            //
            this.labelLatestVersion.AutoSize = true;
            this.labelLatestVersion.Location = new Point(12, 56);
            this.labelLatestVersion.Name = "labelLatestVersion";
            this.labelLatestVersion.TabIndex = 2;
            //
            // textMessage
            //
            this.textMessage.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textMessage.Location = new Point(12, 80);
            this.textMessage.Multiline = true;
            this.textMessage.Name = "textMessage";
            this.textMessage.ReadOnly = true;
            this.textMessage.ScrollBars = ScrollBars.Vertical;
            this.textMessage.Size = new Size(460, 170);
            this.textMessage.TabIndex = 3;
            //
            // buttonUpdateNow
            //
            this.buttonUpdateNow.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonUpdateNow.Location = new Point(236, 258);
            this.buttonUpdateNow.Name = "buttonUpdateNow";
            this.buttonUpdateNow.Size = new Size(115, 23);
            this.buttonUpdateNow.TabIndex = 4;
            this.buttonUpdateNow.UseVisualStyleBackColor = true;
            this.buttonUpdateNow.Click += new EventHandler(this.buttonUpdateNow_Click);
            //
            // buttonRemindMeLater
            //
            this.buttonRemindMeLater.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonRemindMeLater.Location = new Point(357, 258);
            this.buttonRemindMeLater.Name = "buttonRemindMeLater";
            this.buttonRemindMeLater.Size = new Size(115, 23);
            this.buttonRemindMeLater.TabIndex = 5;
            this.buttonRemindMeLater.UseVisualStyleBackColor = true;
            this.buttonRemindMeLater.Click += new EventHandler(this.buttonRemindMeLater_Click);
            //
            // UpdateForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 293);
            this.Controls.Add(this.buttonRemindMeLater);
            this.Controls.Add(this.buttonUpdateNow);
            this.Controls.Add(this.textMessage);
            this.Controls.Add(this.labelLatestVersion);
            this.Controls.Add(this.labelMyVersion);
            this.Controls.Add(this.labelTitle);
            this.Name = "UpdateForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
