using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the Click Bar images (the images kept in the global settings), with a blank
	/// first entry for no image.
	/// </summary>
	public class ClickBarImageSelectCombo : UserControl
	{
		private IContainer components = null;
		private ComboBox comboImages;

		public ClickBarImageSelectCombo()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Refills the list and selects the image that select names (ignoring case); null or an
		/// unknown name selects the blank entry.
		/// </summary>
		public void RefreshImages(ImageLooseRef select)
		{
			string name = ImageLooseRef.IsNullOrInvalid(select) ? null : select.ImageString;
			this.comboImages.BeginUpdate();
			this.comboImages.Items.Clear();
			this.comboImages.SelectedIndex = this.comboImages.Items.Add(string.Empty);
			if (ClickBar.Image.Images != null)
			{
				foreach (ClickBar.Image img in ClickBar.Image.Images)
				{
					int i = this.comboImages.Items.Add(img);
					if (name != null && name.Equals(img.Name, StringComparison.InvariantCultureIgnoreCase))
						this.comboImages.SelectedIndex = i;
				}
			}
			this.comboImages.EndUpdate();
		}

		/// <summary>
		/// A new reference to the chosen image, or null for the blank entry.
		/// </summary>
		[Browsable(false)]
		public ImageLooseRef SelectedImage
		{
			get
			{
				ClickBar.Image img = this.comboImages.SelectedItem as ClickBar.Image;
				if (img == null)
					return null;
				return new ImageLooseRef() { Image = img };
			}
		}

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
			this.comboImages = new ComboBox();
			this.SuspendLayout();
			// 
			// comboImages
			// 
			this.comboImages.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.comboImages.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboImages.FormattingEnabled = true;
			this.comboImages.Location = new Point(0, 0);
			this.comboImages.Name = "comboImages";
			this.comboImages.Size = new Size(145, 21);
			this.comboImages.TabIndex = 0;
			// 
			// ClickBarImageSelectCombo
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboImages);
			this.Name = "ClickBarImageSelectCombo";
			this.Size = new Size(145, 21);
			this.ResumeLayout(false);
		}
	}
}
