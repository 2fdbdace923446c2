/*
 * Small dialog that collects a web address: the text box starts prefilled, Go returns
 * DialogResult.OK and Cancel returns Cancel, and the caller reads URL afterwards. Go is enabled
 * only while the trimmed text is not empty, checked again on every text change.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for a web address to open in the browser pane
    /// </summary>
    public class URLPicker : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label label1;
        private TextBox textURL;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// Initializes a new instance of URLPicker
        /// </summary>
        public URLPicker()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the address entered
        /// </summary>
        public string URL
        {
            get
            {
                // Trimmed, so "  a  " reads as "a" and whitespace alone reads as an empty string.
                return this.textURL.Text.Trim();
            }
        }

        private void textURL_TextChanged(object sender, EventArgs e)
        {
            // Runs only on changes; the prefilled text is set before this handler is attached, so
            // Go starts in its default enabled state.
            this.buttonOk.Enabled = this.URL.Length > 0;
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
            this.textURL = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "URL";
            //
            // textURL
            //
            this.textURL.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textURL.Location = new Point(47, 12);
            this.textURL.Name = "textURL";
            this.textURL.Size = new Size(325, 20);
            this.textURL.TabIndex = 1;
            this.textURL.Text = "http://";
            this.textURL.TextChanged += new EventHandler(this.textURL_TextChanged);
            //
            // buttonOk
            //
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(216, 43);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "Go";
            this.buttonOk.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(297, 43);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // URLPicker
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(384, 78);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textURL);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "URLPicker";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Go to URL";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
