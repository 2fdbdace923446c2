using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages
{
    /// <summary>
    /// Page for tree items that have nothing to edit: it shows a message and, when an item with
    /// a description is given, that description (read only).
    /// </summary>
    public class DefaultPage : ISBoxerPageBase
    {
        public static string NoProperties { get { return "This item has no properties."; } }
        public static string SelectAnItem { get { return "Select an item below to view or change its properties."; } }
        public static string NotYetImplemented { get { return "This page is not yet implemented."; } }

        private IDescribable _Describable;

        public DefaultPage()
        {
            InitializeComponent();
            labelDescription.Text = Localizers.Pages.Description;
            Describable = null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Message
        {
            get { return labelMessage.Text; }
            set
            {
                labelMessage.Text = value;
                PerformLayout();
            }
        }

        /// <summary>
        /// The item whose description is shown under the message; null hides the description.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDescribable Describable
        {
            get { return _Describable; }
            set
            {
                _Describable = value;
                labelDescription.Visible = value != null;
                textDescription.Visible = value != null;
                textDescription.Text = value != null ? value.Description : string.Empty;
                PerformLayout();
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (labelMessage == null) return;
            int width = Math.Max(ClientSize.Width - 12, 50);
            labelMessage.MaximumSize = new Size(width, 0);
            labelDescription.Location = new Point(6, labelMessage.Bottom + 9);
            textDescription.Location = new Point(6, labelDescription.Bottom + 3);
            textDescription.Size = new Size(width, Math.Max(ClientSize.Height - textDescription.Top - 6, 40));
        }

        #region Component Designer generated code

        private IContainer components = null;
        private Label labelMessage;
        private Label labelDescription;
        private TextBox textDescription;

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
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(6, 6);
            this.labelMessage.MaximumSize = new System.Drawing.Size(385, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(0, 13);
            this.labelMessage.TabIndex = 0;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(6, 28);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(60, 13);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "Description";
            // 
            // textDescription
            // 
            this.textDescription.Location = new System.Drawing.Point(6, 44);
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            this.textDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDescription.Size = new System.Drawing.Size(385, 70);
            this.textDescription.TabIndex = 2;
            // 
            // DefaultPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textDescription);
            this.Name = "DefaultPage";
            this.Size = new System.Drawing.Size(397, 121);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
