namespace ISBoxer_Toolkit.Controls
{
    partial class ManyKeyCombinationPicker
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.keyDetectionBox1 = new ISBoxer_Toolkit.Controls.KeyDetectionBox();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(1, 21);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(160, 244);
            this.listBox1.TabIndex = 1;
            // 
            // keyDetectionBox1
            // 
            this.keyDetectionBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyDetectionBox1.Content = "- Press a key combination here -";
            this.keyDetectionBox1.Location = new System.Drawing.Point(1, 1);
            this.keyDetectionBox1.Name = "keyDetectionBox1";
            this.keyDetectionBox1.Size = new System.Drawing.Size(160, 20);
            this.keyDetectionBox1.TabIndex = 0;
            this.keyDetectionBox1.KeyChanged += new System.EventHandler(this.keyDetectionBox1_KeyChanged);
            // 
            // ManyKeyCombinationPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.keyDetectionBox1);
            this.Name = "ManyKeyCombinationPicker";
            this.Size = new System.Drawing.Size(162, 268);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private KeyDetectionBox keyDetectionBox1;
        private System.Windows.Forms.ListBox listBox1;
    }
}
