namespace ISBoxer_Toolkit.Forms
{
	partial class WoWMacroPicker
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
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboWoWMacro = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();

			this.label2 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
            this.WoWMacroSetPicker1 = new ISBoxer_Toolkit.Controls.WoWMacroSetPicker();
            this.SuspendLayout();
			// 
			// comboWoWMacro
			// 
			this.comboWoWMacro.FormattingEnabled = true;
			this.comboWoWMacro.Location = new System.Drawing.Point(34, 64);
			this.comboWoWMacro.Name = "comboWoWMacro";
			this.comboWoWMacro.Size = new System.Drawing.Size(150, 21);
			this.comboWoWMacro.TabIndex = 27;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 13);
			this.label1.TabIndex = 26;
			this.label1.Text = "WoW Macro";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 13);
			this.label2.TabIndex = 24;
			this.label2.Text = "WoW Macro Set";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(126, 86);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(54, 23);
			this.buttonCancel.TabIndex = 29;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.Location = new System.Drawing.Point(84, 86);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(36, 23);
			this.buttonOk.TabIndex = 28;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// WoWMacroSetPicker1
			// 
			this.WoWMacroSetPicker1.Location = new System.Drawing.Point(34, 24);
			this.WoWMacroSetPicker1.Name = "WoWMacroSetPicker1";
			this.WoWMacroSetPicker1.Size = new System.Drawing.Size(150, 21);
			this.WoWMacroSetPicker1.TabIndex = 25;
			// 
			// WoWMacroPicker
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(192, 121);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.comboWoWMacro);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.WoWMacroSetPicker1);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "WoWMacroPicker";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WoW Macro Picker";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ComboBox comboWoWMacro;
		private System.Windows.Forms.Label label1;
		private Controls.WoWMacroSetPicker WoWMacroSetPicker1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
	}
}
