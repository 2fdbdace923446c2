namespace ISBoxer_Toolkit.Pages {
    partial class ToolkitOptionsPage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox checkAutoSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textISPath;
        private System.Windows.Forms.ComboBox comboLanguage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonLanguageEditor;
        private System.Windows.Forms.CheckBox checkUseIS64;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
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
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.checkUseIS64 = new System.Windows.Forms.CheckBox();
            this.buttonLanguageEditor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.comboLanguage = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textISPath = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkAutoSave = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "XML files|*.xml|All Files|*.*";
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "XML files|*.xml|All Files|*.*";
            // 
            // checkUseIS64
            // 
            this.checkUseIS64.AutoSize = true;
            this.checkUseIS64.Location = new System.Drawing.Point(7, 86);
            this.checkUseIS64.Name = "checkUseIS64";
            this.checkUseIS64.Size = new System.Drawing.Size(363, 17);
            this.checkUseIS64.TabIndex = 13;
            this.checkUseIS64.Text = "Use 64-bit Inner Space (64-bit Windows only; should perform identically)";
            this.checkUseIS64.UseVisualStyleBackColor = true;
            // 
            // buttonLanguageEditor
            // 
            this.buttonLanguageEditor.Location = new System.Drawing.Point(303, 121);
            this.buttonLanguageEditor.Name = "buttonLanguageEditor";
            this.buttonLanguageEditor.Size = new System.Drawing.Size(117, 23);
            this.buttonLanguageEditor.TabIndex = 12;
            this.buttonLanguageEditor.Text = "Language Editor";
            this.buttonLanguageEditor.UseVisualStyleBackColor = true;
            this.buttonLanguageEditor.Click += new System.EventHandler(this.buttonLanguageEditor_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Language";
            // 
            // comboLanguage
            // 
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.Location = new System.Drawing.Point(7, 122);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(290, 21);
            this.comboLanguage.TabIndex = 10;
            this.comboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboLanguage_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Inner Space folder";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(302, 62);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 8;
            this.buttonBrowse.Text = "Browse ...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textISPath
            // 
            this.textISPath.Location = new System.Drawing.Point(7, 62);
            this.textISPath.Name = "textISPath";
            this.textISPath.ReadOnly = true;
            this.textISPath.Size = new System.Drawing.Size(289, 20);
            this.textISPath.TabIndex = 7;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(7, 23);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(289, 20);
            this.textBox1.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Currently editing file";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(4, 352);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(184, 13);
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "View ISBoxer Web Site in my browser";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // checkAutoSave
            // 
            this.checkAutoSave.AutoSize = true;
            this.checkAutoSave.Location = new System.Drawing.Point(363, 25);
            this.checkAutoSave.Name = "checkAutoSave";
            this.checkAutoSave.Size = new System.Drawing.Size(108, 17);
            this.checkAutoSave.TabIndex = 0;
            this.checkAutoSave.Text = "Auto-save on exit";
            this.checkAutoSave.UseVisualStyleBackColor = true;
            // 
            // ToolkitOptionsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkUseIS64);
            this.Controls.Add(this.buttonLanguageEditor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboLanguage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textISPath);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.checkAutoSave);
            this.Name = "ToolkitOptionsPage";
            this.Size = new System.Drawing.Size(475, 373);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
