namespace ISBoxer_Toolkit.Controls
{
    partial class MiniWoWMacroRefControl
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
            this.buttonPicker = new System.Windows.Forms.Button();
            this.textWoWMacro = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // buttonPicker
            // 
            this.buttonPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPicker.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPicker.Location = new System.Drawing.Point(118, 3);
            this.buttonPicker.Name = "buttonPicker";
            this.buttonPicker.Size = new System.Drawing.Size(17, 14);
            this.buttonPicker.TabIndex = 3;
            this.buttonPicker.Text = "<";
            this.buttonPicker.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonPicker.UseVisualStyleBackColor = true;
            this.buttonPicker.Click += new System.EventHandler(this.buttonPicker_Click);
            // 
            // textWoWMacro
            // 
            this.textWoWMacro.AllowDrop = true;
            this.textWoWMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textWoWMacro.Location = new System.Drawing.Point(0, 0);
            this.textWoWMacro.Name = "textWoWMacro";
            this.textWoWMacro.ReadOnly = true;
            this.textWoWMacro.Size = new System.Drawing.Size(138, 20);
            this.textWoWMacro.TabIndex = 2;
            this.textWoWMacro.DragDrop += new System.Windows.Forms.DragEventHandler(this.textWoWMacro_DragDrop);
            this.textWoWMacro.DragEnter += new System.Windows.Forms.DragEventHandler(this.textWoWMacro_DragEnter);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // MiniWoWMacroRefControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonPicker);
            this.Controls.Add(this.textWoWMacro);
            this.Name = "MiniWoWMacroControl";
            this.Size = new System.Drawing.Size(138, 19);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonPicker;
        private System.Windows.Forms.TextBox textWoWMacro;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
