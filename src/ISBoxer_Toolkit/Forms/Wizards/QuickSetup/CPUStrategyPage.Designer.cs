namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup
{
    partial class CPUStrategyPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cpuStrategiesControl1 = new ISBoxer_Toolkit.Controls.CPUStrategyControl();
			this.SuspendLayout();
			// 
			// cpuStrategiesControl1
			// 
			this.cpuStrategiesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cpuStrategiesControl1.Location = new System.Drawing.Point(3, 3);
			this.cpuStrategiesControl1.Name = "cpuStrategiesControl1";
			this.cpuStrategiesControl1.SelectedCPUStrategy = null;
			this.cpuStrategiesControl1.Size = new System.Drawing.Size(561, 333);
			this.cpuStrategiesControl1.TabIndex = 0;
			// 
			// CPUStrategyPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.cpuStrategiesControl1);
			this.Name = "CPUStrategyPage";
			this.Size = new System.Drawing.Size(567, 339);
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.ToolTip toolTip1;
		private ISBoxer_Toolkit.Controls.CPUStrategyControl cpuStrategiesControl1;
    }
}
