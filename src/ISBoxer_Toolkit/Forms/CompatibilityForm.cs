namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lists software found loaded into the program that is known to interfere with games
    /// launched through Inner Space. The caller fills RichTextBox before showing it. "Don't show
    /// this again" sets NeverShowCompatibilityForm in the global settings.
    /// </summary>
    public class CompatibilityForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label label1;
        private RichTextBox richTextBox1;
        private CheckBox checkNeverShow;
        private Button buttonOk;

        /// <summary>
        /// Initializes a new instance of CompatibilityForm
        /// </summary>
        public CompatibilityForm()
        {
            this.InitializeComponent();
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonOk;
        }

        /// <summary>
        /// Gets the box that lists the problems found
        /// </summary>
        public RichTextBox RichTextBox
        {
            get
            {
                return this.richTextBox1;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.checkNeverShow.Checked && Program.GlobalSettings != null)
            {
                Program.GlobalSettings.NeverShowCompatibilityForm = true;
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
            this.label1 = new Label();
            this.richTextBox1 = new RichTextBox();
            this.checkNeverShow = new CheckBox();
            this.buttonOk = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(460, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "The following software may cause problems with games launched through Inner Space:";
            //
            // richTextBox1
            //
            this.richTextBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.richTextBox1.Location = new Point(12, 42);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size(460, 200);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            //
            // checkNeverShow
            //
            this.checkNeverShow.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.checkNeverShow.AutoSize = true;
            this.checkNeverShow.Location = new Point(12, 254);
            this.checkNeverShow.Name = "checkNeverShow";
            this.checkNeverShow.Size = new Size(150, 17);
            this.checkNeverShow.TabIndex = 2;
            this.checkNeverShow.Text = "Don't show this again";
            this.checkNeverShow.UseVisualStyleBackColor = true;
            //
            // buttonOk
            //
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.Location = new Point(397, 250);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // CompatibilityForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 285);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkNeverShow);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.label1);
            this.Name = "CompatibilityForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Compatibility warning";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
