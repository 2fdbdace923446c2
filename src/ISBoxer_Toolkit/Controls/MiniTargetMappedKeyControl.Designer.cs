namespace ISBoxer_Toolkit.Controls
{
    partial class MiniTargetMappedKeyControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonPicker = new System.Windows.Forms.Button();
            this.textMappedKey = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.SuspendLayout();
            // 
            // buttonPicker
            // 
            this.buttonPicker.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonPicker.Font = new System.Drawing.Font( "Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonPicker.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPicker.Location = new System.Drawing.Point( 118, 3 );
            this.buttonPicker.Name = "buttonPicker";
            this.buttonPicker.Size = new System.Drawing.Size( 17, 14 );
            this.buttonPicker.TabIndex = 3;
            this.buttonPicker.Text = "<";
            this.buttonPicker.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonPicker.UseVisualStyleBackColor = true;
            this.buttonPicker.Click += new System.EventHandler( this.buttonPicker_Click );
            // 
            // textMappedKey
            // 
            this.textMappedKey.AllowDrop = true;
            this.textMappedKey.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textMappedKey.Location = new System.Drawing.Point( 0, 0 );
            this.textMappedKey.Name = "textMappedKey";
            this.textMappedKey.ReadOnly = true;
            this.textMappedKey.Size = new System.Drawing.Size( 138, 20 );
            this.textMappedKey.TabIndex = 2;
            this.textMappedKey.DragDrop += new System.Windows.Forms.DragEventHandler( this.textMappedKey_DragDrop );
            this.textMappedKey.DragEnter += new System.Windows.Forms.DragEventHandler( this.textMappedKey_DragEnter );
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // MiniTargetMappedKeyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.buttonPicker );
            this.Controls.Add( this.textMappedKey );
            this.Name = "MiniTargetMappedKeyControl";
            this.Size = new System.Drawing.Size( 138, 19 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonPicker;
        private System.Windows.Forms.TextBox textMappedKey;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
