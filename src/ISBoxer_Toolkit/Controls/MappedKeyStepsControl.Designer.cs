namespace ISBoxer_Toolkit.Controls
{
    partial class MappedKeyStepsControl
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
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonDeleteStep = new System.Windows.Forms.Button();
            this.listSteps = new System.Windows.Forms.ListBox();
            this.buttonEditStep = new System.Windows.Forms.Button();
            this.buttonCreateStep = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonMoveDown.Location = new System.Drawing.Point( 264, 26 );
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size( 15, 17 );
            this.buttonMoveDown.TabIndex = 22;
            this.buttonMoveDown.Text = "v";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler( this.buttonMoveDown_Click );
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonMoveUp.Location = new System.Drawing.Point( 264, 3 );
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size( 15, 17 );
            this.buttonMoveUp.TabIndex = 21;
            this.buttonMoveUp.Text = "^";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler( this.buttonMoveUp_Click );
            // 
            // buttonDeleteStep
            // 
            this.buttonDeleteStep.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonDeleteStep.Location = new System.Drawing.Point( 285, 61 );
            this.buttonDeleteStep.Name = "buttonDeleteStep";
            this.buttonDeleteStep.Size = new System.Drawing.Size( 47, 23 );
            this.buttonDeleteStep.TabIndex = 20;
            this.buttonDeleteStep.Text = "Delete";
            this.buttonDeleteStep.UseVisualStyleBackColor = true;
            this.buttonDeleteStep.Click += new System.EventHandler( this.buttonDeleteStep_Click );
            // 
            // listSteps
            // 
            this.listSteps.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.listSteps.FormattingEnabled = true;
            this.listSteps.Location = new System.Drawing.Point( 0, 3 );
            this.listSteps.Name = "listSteps";
            this.listSteps.Size = new System.Drawing.Size( 265, 147 );
            this.listSteps.TabIndex = 17;
            this.listSteps.DoubleClick += new System.EventHandler( this.listSteps_DoubleClick );
            // 
            // buttonEditStep
            // 
            this.buttonEditStep.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonEditStep.Location = new System.Drawing.Point( 285, 3 );
            this.buttonEditStep.Name = "buttonEditStep";
            this.buttonEditStep.Size = new System.Drawing.Size( 47, 23 );
            this.buttonEditStep.TabIndex = 18;
            this.buttonEditStep.Text = "Edit";
            this.buttonEditStep.UseVisualStyleBackColor = true;
            this.buttonEditStep.Click += new System.EventHandler( this.buttonEditStep_Click );
            // 
            // buttonCreateStep
            // 
            this.buttonCreateStep.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonCreateStep.Location = new System.Drawing.Point( 285, 32 );
            this.buttonCreateStep.Name = "buttonCreateStep";
            this.buttonCreateStep.Size = new System.Drawing.Size( 47, 23 );
            this.buttonCreateStep.TabIndex = 19;
            this.buttonCreateStep.Text = "Create";
            this.buttonCreateStep.UseVisualStyleBackColor = true;
            this.buttonCreateStep.Click += new System.EventHandler( this.buttonCreateStep_Click );
            // 
            // MappedKeyStepsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.buttonMoveDown );
            this.Controls.Add( this.buttonMoveUp );
            this.Controls.Add( this.buttonDeleteStep );
            this.Controls.Add( this.listSteps );
            this.Controls.Add( this.buttonEditStep );
            this.Controls.Add( this.buttonCreateStep );
            this.Name = "MappedKeyStepsControl";
            this.Size = new System.Drawing.Size( 335, 155 );
            this.ResumeLayout( false );
        }

        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonDeleteStep;
        private System.Windows.Forms.ListBox listSteps;
        private System.Windows.Forms.Button buttonEditStep;
        private System.Windows.Forms.Button buttonCreateStep;
    }
}
