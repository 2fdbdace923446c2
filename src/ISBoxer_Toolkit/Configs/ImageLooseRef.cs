/*
 * Holds a reference to a click bar image by name. The name is resolved against the global
 * settings, not the profile, on the first read of Image and then cached. After that, ImageString
 * reports the cached image's Name.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{
	public class ImageLooseRef : ISBoxerLooseRef
	{
		private string _ImageString;
		private ClickBar.Image _Image;

		/// <summary>
		/// Returns true for a null reference or for one whose name, resolved or stored, is null or
		/// empty. It does not check that the image exists.
		/// </summary>
		public static bool IsNullOrInvalid(ImageLooseRef ilr)
		{
			if (ilr == null) {
				return true;
			}
			return String.IsNullOrEmpty(ilr.ImageString);
		}
		
		public ImageLooseRef()
		{
		}

		public ImageLooseRef(ImageLooseRef copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(ImageLooseRef copyfrom)
		{
			if (copyfrom == null) {
				return;
			}
			_ImageString = copyfrom._ImageString;
			// Copies the raw fields, so a cached image is shared and no lookup happens.
			_Image = copyfrom._Image;
		}

		[DefaultValue(null)]
		public string ImageString {
			get {
				if (_Image != null) {
					return _Image.Name;
				}
				return _ImageString;
			}
			set {
				_ImageString = value;
			}
		}
		
		[XmlIgnore]
		public ClickBar.Image Image {
			get {
				if (_Image == null && _ImageString != null) {
					_Image = Program.GlobalSettings.FindImage(_ImageString);
				}
				return _Image;
			}
			set {
				_Image = value;
				if (value == null) {
					_ImageString = null;
				}
			}
		}

		public void Resolve()
		{
			if (Image != null) {
				Image.GetType();
			}
		}

		public override string ToString()
		{
			return ImageString;
		}
	}
}
