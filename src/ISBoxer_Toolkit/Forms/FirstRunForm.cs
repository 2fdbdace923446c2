namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shown once for each new version: a welcome on the very first run, otherwise what changed
    /// since the version last run. Closing it records the current version in the global settings,
    /// so it does not come back until the next update.
    /// </summary>
    public class FirstRunForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label labelWelcome;
        private TextBox textNotes;
        private Button buttonOk;

        /// <summary>
        /// Initializes a new instance of FirstRunForm
        /// </summary>
        /// <param name="previousVersion">The build number last run, 0 if none</param>
        public FirstRunForm(uint previousVersion)
        {
            this.InitializeComponent();
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonOk;

            ISBoxerVersionInfo current = ISBoxerVersionInfo.CurrentVersion;
            if (previousVersion == 0)
            {
                this.labelWelcome.Text = "Welcome to ISBoxer Toolkit " + current.VersionString + "!";
            }
            else
            {
                this.labelWelcome.Text = "ISBoxer Toolkit has been updated from build " + previousVersion + " to build " + current.BuildNumber + " (" + current.VersionString + "). What's new:";
            }

            if (current.Message != null)
            {
                this.textNotes.Text = current.Message.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (Program.GlobalSettings != null)
            {
                Program.GlobalSettings.Version = ISBoxerVersionInfo.CurrentVersion.BuildNumber;
            }

            base.OnFormClosed(e);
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
            this.labelWelcome = new Label();
            this.textNotes = new TextBox();
            this.buttonOk = new Button();
            this.SuspendLayout();
            //
            // labelWelcome
            //
            this.labelWelcome.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labelWelcome.Location = new Point(12, 9);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new Size(460, 32);
            this.labelWelcome.TabIndex = 0;
            //
            // textNotes
            //
            this.textNotes.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textNotes.Location = new Point(12, 44);
            this.textNotes.Multiline = true;
            this.textNotes.Name = "textNotes";
            this.textNotes.ReadOnly = true;
            this.textNotes.ScrollBars = ScrollBars.Vertical;
            this.textNotes.Size = new Size(460, 200);
            this.textNotes.TabIndex = 1;
            //
            // buttonOk
            //
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.Location = new Point(397, 252);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // FirstRunForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 287);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textNotes);
            this.Controls.Add(this.labelWelcome);
            this.Name = "FirstRunForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ISBoxer Toolkit";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
