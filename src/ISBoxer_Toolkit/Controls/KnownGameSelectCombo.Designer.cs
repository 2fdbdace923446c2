namespace ISBoxer_Toolkit.Controls
{
	partial class KnownGameSelectCombo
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.comboGames = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// comboGames
			// 
			this.comboGames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboGames.FormattingEnabled = true;
			this.comboGames.Location = new System.Drawing.Point(0, 0);
			this.comboGames.Name = "comboGames";
			this.comboGames.Size = new System.Drawing.Size(150, 21);
			this.comboGames.TabIndex = 0;
			this.comboGames.SelectedIndexChanged += new System.EventHandler(this.comboGames_SelectedIndexChanged);
			// 
			// KnownGameSelectCombo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comboGames);
			this.Name = "KnownGameSelectCombo";
			this.Size = new System.Drawing.Size(150, 21);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ComboBox comboGames;
	}
}
