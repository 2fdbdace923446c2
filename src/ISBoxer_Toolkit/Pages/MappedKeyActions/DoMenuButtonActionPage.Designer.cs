namespace ISBoxer_Toolkit.Pages.MappedKeyActions {
    partial class DoMenuButtonActionPage {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.comboMenu = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericNumButton = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.radioSpecificButton = new System.Windows.Forms.RadioButton();
            this.radioMouseover = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNumButton)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(4, 4);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(38, 13);
            this.labelTarget.TabIndex = 9;
            this.labelTarget.Text = "Target";
            // 
            // targetPicker1
            // 
            this.targetPicker1.AllowSelf = false;
            this.targetPicker1.IncludeRelayGroups = true;
            this.targetPicker1.Location = new System.Drawing.Point(23, 20);
            this.targetPicker1.Name = "targetPicker1";
            this.targetPicker1.Size = new System.Drawing.Size(181, 21);
            this.targetPicker1.TabIndex = 8;
            // 
            // comboMenu
            // 
            this.comboMenu.FormattingEnabled = true;
            this.comboMenu.Location = new System.Drawing.Point(15, 19);
            this.comboMenu.Name = "comboMenu";
            this.comboMenu.Size = new System.Drawing.Size(244, 21);
            this.comboMenu.TabIndex = 33;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericNumButton);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radioSpecificButton);
            this.groupBox1.Controls.Add(this.comboMenu);
            this.groupBox1.Location = new System.Drawing.Point(7, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 79);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
            // 
            // numericNumButton
            // 
            this.numericNumButton.Location = new System.Drawing.Point(66, 46);
            this.numericNumButton.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericNumButton.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNumButton.Name = "numericNumButton";
            this.numericNumButton.Size = new System.Drawing.Size(61, 20);
            this.numericNumButton.TabIndex = 38;
            this.numericNumButton.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Button";
            // 
            // radioSpecificButton
            // 
            this.radioSpecificButton.AutoSize = true;
            this.radioSpecificButton.Location = new System.Drawing.Point(6, -2);
            this.radioSpecificButton.Name = "radioSpecificButton";
            this.radioSpecificButton.Size = new System.Drawing.Size(153, 17);
            this.radioSpecificButton.TabIndex = 36;
            this.radioSpecificButton.TabStop = true;
            this.radioSpecificButton.Text = "Do a Specific Menu Button";
            this.radioSpecificButton.UseVisualStyleBackColor = true;
            this.radioSpecificButton.CheckedChanged += new System.EventHandler(this.radioSpecificButton_CheckedChanged);
            // 
            // radioMouseover
            // 
            this.radioMouseover.AutoSize = true;
            this.radioMouseover.Location = new System.Drawing.Point(13, 134);
            this.radioMouseover.Name = "radioMouseover";
            this.radioMouseover.Size = new System.Drawing.Size(309, 17);
            this.radioMouseover.TabIndex = 36;
            this.radioMouseover.TabStop = true;
            this.radioMouseover.Text = "Do the Menu Button the cursor is currently over (mouseover)";
            this.radioMouseover.UseVisualStyleBackColor = true;
            this.radioMouseover.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // DoMenuButtonActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.radioMouseover);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.targetPicker1);
            this.Name = "DoMenuButtonActionPage";
            this.Size = new System.Drawing.Size(333, 162);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNumButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTarget;
        private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
        private System.Windows.Forms.ComboBox comboMenu;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericNumButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioSpecificButton;
        private System.Windows.Forms.RadioButton radioMouseover;
    }
}
