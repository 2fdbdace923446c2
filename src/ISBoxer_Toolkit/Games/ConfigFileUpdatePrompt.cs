/*
 * Modal dialog that names one file and shows its proposed changes read-only. The caller reads
 * ShowDialog's result, then DontAsk, once the dialog has closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Games
{
	/// <summary>
	/// Asks whether a game's configuration file may be changed, listing the changes. ShowDialog
	/// returns Yes to change the file and No to leave it; DontAsk tells the caller to use the same
	/// answer for the other files without asking again.
	/// </summary>
	public class ConfigFileUpdatePrompt : Form
	{
		private IContainer components;
		private Label labelFile;
		private TextBox textExplanation;
		private CheckBox checkDontAsk;
		private Button buttonYes;
		private Button buttonNo;

		public ConfigFileUpdatePrompt(string filename, string explanation)
		{
			this.InitializeComponent();
			this.labelFile.Text = "ISBoxer recommends changes to this game configuration file:" + Environment.NewLine + filename;
			// Replacing "\r\n" with "\n" first lets every break, whether "\r\n" or a bare "\n",
			// end up as exactly one Environment.NewLine. "a\r\nb" becomes "a\nb" and then
			// "a\r\nb". A null explanation shows as empty.
			this.textExplanation.Text = explanation == null ? string.Empty : explanation.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
		}

		/// <summary>
		/// Gets a value indicating whether the answer applies to every other file as well
		/// </summary>
		public bool DontAsk
		{
			// Reads the checkbox, which keeps its state after the dialog closes.
			get
			{
				return this.checkDontAsk.Checked;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Enter answers Yes (AcceptButton) and Esc answers No (CancelButton). The anchors keep the
		/// buttons at the bottom right and let the text box grow when the form is resized.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelFile = new Label();
			this.textExplanation = new TextBox();
			this.checkDontAsk = new CheckBox();
			this.buttonYes = new Button();
			this.buttonNo = new Button();
			this.SuspendLayout();
			//
			// labelFile
			//
			this.labelFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.labelFile.Location = new System.Drawing.Point(12, 9);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(460, 32);
			this.labelFile.TabIndex = 0;
			//
			// textExplanation
			//
			this.textExplanation.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textExplanation.Location = new System.Drawing.Point(12, 44);
			this.textExplanation.Multiline = true;
			this.textExplanation.Name = "textExplanation";
			this.textExplanation.ReadOnly = true;
			this.textExplanation.ScrollBars = ScrollBars.Vertical;
			this.textExplanation.Size = new System.Drawing.Size(460, 130);
			this.textExplanation.TabIndex = 1;
			//
			// checkDontAsk
			//
			this.checkDontAsk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.checkDontAsk.AutoSize = true;
			this.checkDontAsk.Location = new System.Drawing.Point(12, 182);
			this.checkDontAsk.Name = "checkDontAsk";
			this.checkDontAsk.Size = new System.Drawing.Size(290, 17);
			this.checkDontAsk.TabIndex = 2;
			this.checkDontAsk.Text = "Give the same answer for other files, don't ask again";
			this.checkDontAsk.UseVisualStyleBackColor = true;
			//
			// buttonYes
			//
			this.buttonYes.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonYes.DialogResult = DialogResult.Yes;
			this.buttonYes.Location = new System.Drawing.Point(256, 208);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(105, 23);
			this.buttonYes.TabIndex = 3;
			this.buttonYes.Text = "Update the file";
			this.buttonYes.UseVisualStyleBackColor = true;
			//
			// buttonNo
			//
			this.buttonNo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonNo.DialogResult = DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(367, 208);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(105, 23);
			this.buttonNo.TabIndex = 4;
			this.buttonNo.Text = "Leave it as is";
			this.buttonNo.UseVisualStyleBackColor = true;
			//
			// ConfigFileUpdatePrompt
			//
			this.AcceptButton = this.buttonYes;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonNo;
			this.ClientSize = new System.Drawing.Size(484, 243);
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.checkDontAsk);
			this.Controls.Add(this.textExplanation);
			this.Controls.Add(this.labelFile);
			this.Name = "ConfigFileUpdatePrompt";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Game configuration file";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
