namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup41
{
    partial class WindowLayoutv2Page3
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
			this.label2 = new System.Windows.Forms.Label();
			this.windowLayoutStylesControl1 = new ISBoxer_Toolkit.Controls.WindowLayoutV2.WindowLayoutStylesControl();
			this.linkLabelHelp = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(603, 13);
			this.label2.TabIndex = 41;
			this.label2.Text = "Select a Window Layout style from the choices below. You can change the layout la" +
    "ter in the Window Layout\'s Regions panel.";
			// 
			// windowLayoutStylesControl1
			// 
			this.windowLayoutStylesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.windowLayoutStylesControl1.DescriptionPaneHeight = 59;
			this.windowLayoutStylesControl1.Location = new System.Drawing.Point(6, 26);
			this.windowLayoutStylesControl1.Name = "windowLayoutStylesControl1";
			this.windowLayoutStylesControl1.SelectedWindowLayout = null;
			this.windowLayoutStylesControl1.Size = new System.Drawing.Size(855, 583);
			this.windowLayoutStylesControl1.TabIndex = 42;
			// 
			// linkLabelHelp
			// 
			this.linkLabelHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelHelp.AutoSize = true;
			this.linkLabelHelp.Location = new System.Drawing.Point(832, 10);
			this.linkLabelHelp.Name = "linkLabelHelp";
			this.linkLabelHelp.Size = new System.Drawing.Size(29, 13);
			this.linkLabelHelp.TabIndex = 43;
			this.linkLabelHelp.TabStop = true;
			this.linkLabelHelp.Text = "Help";
			this.linkLabelHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHelp_LinkClicked);
			// 
			// WindowLayoutv2Page3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.linkLabelHelp);
			this.Controls.Add(this.windowLayoutStylesControl1);
			this.Controls.Add(this.label2);
			this.Name = "WindowLayoutv2Page3";
			this.Size = new System.Drawing.Size(876, 613);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion

		private System.Windows.Forms.Label label2;
		private ISBoxer_Toolkit.Controls.WindowLayoutV2.WindowLayoutStylesControl windowLayoutStylesControl1;
		private System.Windows.Forms.LinkLabel linkLabelHelp;

	}
}
