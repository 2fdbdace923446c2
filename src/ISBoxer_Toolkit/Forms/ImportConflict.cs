namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asked during an import or paste when the profile already has an object of the same kind and
    /// name: replace the existing one, rename the new one, skip it, or stop the whole import.
    /// </summary>
    public class ImportConflict : Form
    {
        /// <summary>
        /// The user's choice
        /// </summary>
        public enum ImportResolution
        {
            Replace,
            Rename,
            Skip,
            Stop,
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label labelMessage;
        private Button buttonReplace;
        private Button buttonRename;
        private TextBox textNewName;
        private Button buttonSkip;
        private Button buttonStop;

        /// <summary>
        /// Initializes a new instance of ImportConflict
        /// </summary>
        /// <param name="term">The kind of object, e.g. "Character"</param>
        /// <param name="name">The name both objects have</param>
        public ImportConflict(string term, string name)
        {
            this.InitializeComponent();
            this.labelMessage.Text = Localizers.Messages.ImportConflict(term, name);
            this.textNewName.Text = name;
            this.Text = term;

            // Closing the window or pressing Escape stops the import rather than changing anything
            this.Resolution = ImportResolution.Stop;
            this.CancelButton = this.buttonStop;
        }

        /// <summary>
        /// Gets the user's choice; Stop if the dialog was closed without one
        /// </summary>
        public ImportResolution Resolution { get; private set; }

        /// <summary>
        /// Gets the name for the new object when Resolution is Rename
        /// </summary>
        public string NewName
        {
            get
            {
                return this.textNewName.Text.Trim();
            }
        }

        private void Choose(ImportResolution resolution)
        {
            this.Resolution = resolution;
            this.DialogResult = resolution == ImportResolution.Stop ? DialogResult.Cancel : DialogResult.OK;
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            this.Choose(ImportResolution.Replace);
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            this.Choose(ImportResolution.Rename);
        }

        private void buttonSkip_Click(object sender, EventArgs e)
        {
            this.Choose(ImportResolution.Skip);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            this.Choose(ImportResolution.Stop);
        }

        /// <summary>
        /// A rename needs a name to rename to
        /// </summary>
        private void textNewName_TextChanged(object sender, EventArgs e)
        {
            this.buttonRename.Enabled = this.NewName.Length > 0;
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
            this.labelMessage = new Label();
            this.buttonReplace = new Button();
            this.buttonRename = new Button();
            this.textNewName = new TextBox();
            this.buttonSkip = new Button();
            this.buttonStop = new Button();
            this.SuspendLayout();
            //
            // labelMessage
            //
            this.labelMessage.Location = new Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(360, 40);
            this.labelMessage.TabIndex = 0;
            //
            // buttonReplace
            //
            this.buttonReplace.Location = new Point(15, 56);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new Size(140, 23);
            this.buttonReplace.TabIndex = 1;
            this.buttonReplace.Text = "Replace the existing one";
            this.buttonReplace.UseVisualStyleBackColor = true;
            this.buttonReplace.Click += new EventHandler(this.buttonReplace_Click);
            //
            // buttonRename
            //
            this.buttonRename.Location = new Point(15, 85);
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new Size(140, 23);
            this.buttonRename.TabIndex = 2;
            this.buttonRename.Text = "Rename the new one to";
            this.buttonRename.UseVisualStyleBackColor = true;
            this.buttonRename.Click += new EventHandler(this.buttonRename_Click);
            //
            // textNewName
            //
            this.textNewName.Location = new Point(161, 87);
            this.textNewName.Name = "textNewName";
            this.textNewName.Size = new Size(211, 20);
            this.textNewName.TabIndex = 3;
            this.textNewName.TextChanged += new EventHandler(this.textNewName_TextChanged);
            //
            // buttonSkip
            //
            this.buttonSkip.Location = new Point(15, 114);
            this.buttonSkip.Name = "buttonSkip";
            this.buttonSkip.Size = new Size(140, 23);
            this.buttonSkip.TabIndex = 4;
            this.buttonSkip.Text = "Skip the new one";
            this.buttonSkip.UseVisualStyleBackColor = true;
            this.buttonSkip.Click += new EventHandler(this.buttonSkip_Click);
            //
            // buttonStop
            //
            this.buttonStop.Location = new Point(15, 143);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new Size(140, 23);
            this.buttonStop.TabIndex = 5;
            this.buttonStop.Text = "Stop importing";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new EventHandler(this.buttonStop_Click);
            //
            // ImportConflict
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 178);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonSkip);
            this.Controls.Add(this.textNewName);
            this.Controls.Add(this.buttonRename);
            this.Controls.Add(this.buttonReplace);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportConflict";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
