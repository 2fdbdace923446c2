namespace ISBoxer_Toolkit.Pages.Leaf
{
	partial class KeyMapLeafPage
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
			this.checkHold = new System.Windows.Forms.CheckBox();
			this.checkFTL = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
			this.labelDescription = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.mappedKeyModePicker1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkHold
			// 
			this.checkHold.AutoSize = true;
			this.checkHold.Location = new System.Drawing.Point(19, 19);
			this.checkHold.Name = "checkHold";
			this.checkHold.Size = new System.Drawing.Size(253, 17);
			this.checkHold.TabIndex = 0;
			this.checkHold.Text = "Hold any Keystroke Actions while Hotkey is held";
			this.toolTip1.SetToolTip(this.checkHold, "If checked, any Mapped Key in this Map that has the \"Hold\" option set to Default will effectively have the option set ON.");
			this.checkHold.UseVisualStyleBackColor = true;
			// 
			// checkFTL
			// 
			this.checkFTL.AutoSize = true;
			this.checkFTL.Location = new System.Drawing.Point(19, 42);
			this.checkFTL.Name = "checkFTL";
			this.checkFTL.Size = new System.Drawing.Size(202, 17);
			this.checkFTL.TabIndex = 1;
			this.checkFTL.Text = "World of Warcraft: Use FTL Modifiers";
			this.toolTip1.SetToolTip(this.checkFTL, "If checked, any Mapped Key in this Map that has the \"FTL\" option set to Default will effectively have the option set ON.");
			this.checkFTL.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 46);
			this.label1.TabIndex = 2;
			this.label1.Text = "The following options will be applied to any Mapped Key in this Key Map, if Default is selected in that Mapped Key's options.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkFTL);
			this.groupBox1.Controls.Add(this.checkHold);
			this.groupBox1.Location = new System.Drawing.Point(6, 49);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(401, 95);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Default Values";
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 15000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// richDescription
			// 
			this.richDescription.Location = new System.Drawing.Point(6, 176);
			this.richDescription.Name = "richDescription";
			this.richDescription.Size = new System.Drawing.Size(388, 98);
			this.richDescription.TabIndex = 4;
			this.richDescription.Text = "";
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(3, 160);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(136, 13);
			this.labelDescription.TabIndex = 5;
			this.labelDescription.Text = "Description of this Key Map";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(14, 117);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(174, 13);
			this.label5.TabIndex = 28;
			this.label5.Text = "Execute a Step when the Hotkey is";
			// 
			// mappedKeyModePicker1
			// 
			this.mappedKeyModePicker1.Location = new System.Drawing.Point(194, 114);
			this.mappedKeyModePicker1.Name = "mappedKeyModePicker1";
			this.mappedKeyModePicker1.Size = new System.Drawing.Size(200, 21);
			this.mappedKeyModePicker1.TabIndex = 27;
			// 
			// KeyMapLeafPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.mappedKeyModePicker1);
			this.Controls.Add(this.richDescription);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Name = "KeyMapLeafPage";
			this.Size = new System.Drawing.Size(424, 285);
			this.Load += new System.EventHandler(this.KeyMapLeafPage_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.CheckBox checkHold;
		private System.Windows.Forms.CheckBox checkFTL;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private ISBoxer_Toolkit.Controls.RichTextBoxAuto richDescription;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label label5;
		private ISBoxer_Toolkit.Controls.MappedKeyModePicker mappedKeyModePicker1;
	}
}
