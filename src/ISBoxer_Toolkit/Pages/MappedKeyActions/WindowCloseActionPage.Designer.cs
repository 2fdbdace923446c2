namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    partial class WindowCloseActionPage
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
            this.checkKill = new System.Windows.Forms.CheckBox();
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.SuspendLayout();
            // 
            // checkKill
            // 
            this.checkKill.AutoSize = true;
            this.checkKill.Location = new System.Drawing.Point( 3, 43 );
            this.checkKill.Name = "checkKill";
            this.checkKill.Size = new System.Drawing.Size( 233, 17 );
            this.checkKill.TabIndex = 2;
            this.checkKill.Text = "Close window by instantly killing the process";
            this.checkKill.UseVisualStyleBackColor = true;
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point( 3, 0 );
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size( 38, 13 );
            this.labelTarget.TabIndex = 1;
            this.labelTarget.Text = "Target";
            // 
            // targetPicker1
            // 
            this.targetPicker1.AllowSelf = false;
            this.targetPicker1.IncludeRelayGroups = true;
            this.targetPicker1.Location = new System.Drawing.Point( 6, 16 );
            this.targetPicker1.Name = "targetPicker1";
            this.targetPicker1.Size = new System.Drawing.Size( 181, 21 );
            this.targetPicker1.TabIndex = 0;
            // 
            // WindowCloseActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.Controls.Add( this.checkKill );
            this.Controls.Add( this.labelTarget );
            this.Controls.Add( this.targetPicker1 );
            this.Name = "WindowCloseActionPage";
            this.Size = new System.Drawing.Size( 266, 98 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.CheckBox checkKill;
    }
}
