namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    partial class ScreenshotActionPage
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
            this.radioGameWindowClient = new System.Windows.Forms.RadioButton();
            this.labelTimer = new System.Windows.Forms.Label();
            this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
            this.radioRegion = new System.Windows.Forms.RadioButton();
            this.radioFullDesktop = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkClientCoordinates = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textSize = new System.Windows.Forms.TextBox();
            this.textPosition = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkDirectX = new System.Windows.Forms.CheckBox();
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetMapping = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.label4 = new System.Windows.Forms.Label();
            this.comboEncoding = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGameWindowClient
            // 
            this.radioGameWindowClient.AutoSize = true;
            this.radioGameWindowClient.Location = new System.Drawing.Point( 6, 160 );
            this.radioGameWindowClient.Name = "radioGameWindowClient";
            this.radioGameWindowClient.Size = new System.Drawing.Size( 281, 17 );
            this.radioGameWindowClient.TabIndex = 35;
            this.radioGameWindowClient.TabStop = true;
            this.radioGameWindowClient.Text = "Capture full game window client (excluding any border)";
            this.radioGameWindowClient.UseVisualStyleBackColor = true;
            this.radioGameWindowClient.CheckedChanged += new System.EventHandler( this.radioGameWindowClient_CheckedChanged );
            // 
            // labelTimer
            // 
            this.labelTimer.AutoSize = true;
            this.labelTimer.Location = new System.Drawing.Point( 3, 273 );
            this.labelTimer.Name = "labelTimer";
            this.labelTimer.Size = new System.Drawing.Size( 33, 13 );
            this.labelTimer.TabIndex = 34;
            this.labelTimer.Text = "Timer";
            // 
            // actionTimer
            // 
            this.actionTimer.ActionTimer = null;
            this.actionTimer.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.actionTimer.Location = new System.Drawing.Point( 37, 289 );
            this.actionTimer.Name = "actionTimer";
            this.actionTimer.Size = new System.Drawing.Size( 326, 20 );
            this.actionTimer.TabIndex = 33;
            // 
            // radioRegion
            // 
            this.radioRegion.AutoSize = true;
            this.radioRegion.Location = new System.Drawing.Point( 6, 179 );
            this.radioRegion.Name = "radioRegion";
            this.radioRegion.Size = new System.Drawing.Size( 148, 17 );
            this.radioRegion.TabIndex = 26;
            this.radioRegion.TabStop = true;
            this.radioRegion.Text = "Capture specified region...";
            this.radioRegion.UseVisualStyleBackColor = true;
            this.radioRegion.CheckedChanged += new System.EventHandler( this.radioRegion_CheckedChanged );
            // 
            // radioFullDesktop
            // 
            this.radioFullDesktop.AutoSize = true;
            this.radioFullDesktop.Location = new System.Drawing.Point( 6, 140 );
            this.radioFullDesktop.Name = "radioFullDesktop";
            this.radioFullDesktop.Size = new System.Drawing.Size( 119, 17 );
            this.radioFullDesktop.TabIndex = 25;
            this.radioFullDesktop.TabStop = true;
            this.radioFullDesktop.Text = "Capture full desktop";
            this.radioFullDesktop.UseVisualStyleBackColor = true;
            this.radioFullDesktop.CheckedChanged += new System.EventHandler( this.radioFullDesktop_CheckedChanged );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.label3 );
            this.groupBox1.Controls.Add( this.checkClientCoordinates );
            this.groupBox1.Controls.Add( this.label2 );
            this.groupBox1.Controls.Add( this.textSize );
            this.groupBox1.Controls.Add( this.textPosition );
            this.groupBox1.Location = new System.Drawing.Point( 25, 194 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 343, 74 );
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 20, 41 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 27, 13 );
            this.label3.TabIndex = 25;
            this.label3.Text = "Size";
            // 
            // checkClientCoordinates
            // 
            this.checkClientCoordinates.Location = new System.Drawing.Point( 175, 19 );
            this.checkClientCoordinates.Name = "checkClientCoordinates";
            this.checkClientCoordinates.Size = new System.Drawing.Size( 162, 35 );
            this.checkClientCoordinates.TabIndex = 18;
            this.checkClientCoordinates.Text = "Coordinates are game window client coordinates";
            this.checkClientCoordinates.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 11, 18 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 44, 13 );
            this.label2.TabIndex = 24;
            this.label2.Text = "Position";
            // 
            // textSize
            // 
            this.textSize.Location = new System.Drawing.Point( 65, 41 );
            this.textSize.Name = "textSize";
            this.textSize.Size = new System.Drawing.Size( 100, 20 );
            this.textSize.TabIndex = 23;
            this.textSize.TextChanged += new System.EventHandler( this.textSize_TextChanged );
            this.textSize.Leave += new System.EventHandler( this.textSize_Leave );
            // 
            // textPosition
            // 
            this.textPosition.Location = new System.Drawing.Point( 65, 15 );
            this.textPosition.Name = "textPosition";
            this.textPosition.Size = new System.Drawing.Size( 100, 20 );
            this.textPosition.TabIndex = 22;
            this.textPosition.TextChanged += new System.EventHandler( this.textPosition_TextChanged );
            this.textPosition.Leave += new System.EventHandler( this.textPosition_Leave );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 6, 48 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 92, 13 );
            this.label1.TabIndex = 17;
            this.label1.Text = "Filename template";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point( 25, 64 );
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size( 363, 20 );
            this.textBox1.TabIndex = 16;
            // 
            // checkDirectX
            // 
            this.checkDirectX.AutoSize = true;
            this.checkDirectX.Location = new System.Drawing.Point( 6, 118 );
            this.checkDirectX.Name = "checkDirectX";
            this.checkDirectX.Size = new System.Drawing.Size( 403, 17 );
            this.checkDirectX.TabIndex = 15;
            this.checkDirectX.Text = "Use DirectX-based capture (does not capture Video FX or overlapping windows)";
            this.checkDirectX.UseVisualStyleBackColor = true;
            this.checkDirectX.CheckedChanged += new System.EventHandler( this.checkDirectX_CheckedChanged );
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point( 3, 4 );
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size( 38, 13 );
            this.labelTarget.TabIndex = 14;
            this.labelTarget.Text = "Target";
            // 
            // targetMapping
            // 
            this.targetMapping.AllowSelf = true;
            this.targetMapping.IncludeRelayGroups = true;
            this.targetMapping.Location = new System.Drawing.Point( 25, 21 );
            this.targetMapping.Name = "targetMapping";
            this.targetMapping.Size = new System.Drawing.Size( 212, 21 );
            this.targetMapping.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 6, 93 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 84, 13 );
            this.label4.TabIndex = 36;
            this.label4.Text = "Image Encoding";
            // 
            // comboEncoding
            // 
            this.comboEncoding.FormattingEnabled = true;
            this.comboEncoding.Location = new System.Drawing.Point( 96, 90 );
            this.comboEncoding.Name = "comboEncoding";
            this.comboEncoding.Size = new System.Drawing.Size( 203, 21 );
            this.comboEncoding.TabIndex = 37;
            // 
            // ScreenshotActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.comboEncoding );
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.radioGameWindowClient );
            this.Controls.Add( this.labelTimer );
            this.Controls.Add( this.actionTimer );
            this.Controls.Add( this.radioRegion );
            this.Controls.Add( this.radioFullDesktop );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.textBox1 );
            this.Controls.Add( this.checkDirectX );
            this.Controls.Add( this.labelTarget );
            this.Controls.Add( this.targetMapping );
            this.Name = "ScreenshotActionPage";
            this.Size = new System.Drawing.Size( 412, 321 );
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelTarget;
        private ISBoxer_Toolkit.Controls.TargetPicker targetMapping;
        private System.Windows.Forms.CheckBox checkDirectX;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkClientCoordinates;
        private System.Windows.Forms.TextBox textSize;
        private System.Windows.Forms.TextBox textPosition;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioFullDesktop;
        private System.Windows.Forms.RadioButton radioRegion;
        private System.Windows.Forms.Label labelTimer;
        private ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;
        private System.Windows.Forms.RadioButton radioGameWindowClient;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboEncoding;
    }
}
