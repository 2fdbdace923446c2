namespace ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard
{
	partial class CharacterSetPage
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
            this.characterSetSelectCombo1 = new ISBoxer_Toolkit.Controls.CharacterSetSelectCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // characterSetSelectCombo1
            // 
            this.characterSetSelectCombo1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.characterSetSelectCombo1.Location = new System.Drawing.Point(26, 52);
            this.characterSetSelectCombo1.Name = "characterSetSelectCombo1";
            this.characterSetSelectCombo1.Size = new System.Drawing.Size(221, 21);
            this.characterSetSelectCombo1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Location = new System.Drawing.Point(0, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(273, 43);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select a Character Set to base your Window Layout on. You can add this Window Layo" +
                "ut to more Character Sets later.";
            // 
            // CharacterSetPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.characterSetSelectCombo1);
            this.Name = "CharacterSetPage";
            this.Size = new System.Drawing.Size(273, 78);
            this.ResumeLayout(false);

		}

		#endregion
		private ISBoxer_Toolkit.Controls.CharacterSetSelectCombo characterSetSelectCombo1;
        private System.Windows.Forms.Label label1;
	}
}
