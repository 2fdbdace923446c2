using System;
using System.ComponentModel;
using System.Drawing;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the Click Bar images (the images kept in the global settings), with a blank
	/// first entry for no image.
	/// </summary>
	public class ClickBarImageSelectCombo : ComboPicker
	{
		public ClickBarImageSelectCombo()
		{
			this.Size = new Size(145, 21);
		}

		/// <summary>
		/// Refills the list and selects the image that select names (ignoring case); null or an
		/// unknown name selects the blank entry.
		/// </summary>
		public void RefreshImages(ImageLooseRef select)
		{
			string name = ImageLooseRef.IsNullOrInvalid(select) ? null : select.ImageString;
			this.comboItems.BeginUpdate();
			this.comboItems.Items.Clear();
			this.comboItems.SelectedIndex = this.comboItems.Items.Add(string.Empty);
			if (ClickBar.Image.Images != null)
			{
				foreach (ClickBar.Image img in ClickBar.Image.Images)
				{
					int i = this.comboItems.Items.Add(img);
					if (name != null && name.Equals(img.Name, StringComparison.InvariantCultureIgnoreCase))
						this.comboItems.SelectedIndex = i;
				}
			}
			this.comboItems.EndUpdate();
		}

		/// <summary>
		/// A new reference to the chosen image, or null for the blank entry.
		/// </summary>
		[Browsable(false)]
		public ImageLooseRef SelectedImage
		{
			get
			{
				ClickBar.Image img = this.comboItems.SelectedItem as ClickBar.Image;
				if (img == null)
					return null;
				return new ImageLooseRef() { Image = img };
			}
		}
	}
}
