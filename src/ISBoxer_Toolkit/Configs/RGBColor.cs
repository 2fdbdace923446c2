/*
 * Keeps colours as separate Red, Green and Blue numbers, plus Alpha in ARGBColor, so they
 * serialize as plain values. Color and Hex are derived from those numbers. ARGBColor starts Alpha
 * at 255 and overrides both derived properties to include it.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{
	public class RGBColor
	{
		public RGBColor()
		{
		}

		public RGBColor(RGBColor copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(RGBColor copyfrom)
		{
			if (copyfrom == null) {
				return;
			}
			Red = copyfrom.Red;
			Green = copyfrom.Green;
			Blue = copyfrom.Blue;
		}

		[DefaultValue(0)]
		public uint Red { get; set; }

		[DefaultValue(0)]
		public uint Green { get; set; }

		[DefaultValue(0)]
		public uint Blue { get; set; }

		public static Color Negate(Color color)
		{
			// Bitwise NOT on each channel gives its inverse, so 0x20 becomes 0xDF. No alpha is
			// passed, so the result is opaque.
			return Color.FromArgb((byte)(~ color.R), (byte)(~ color.G), (byte)(~ color.B));
		}

		public Color Negate()
		{
			// Each uint is inverted and then cut to its low byte, so 0x20 becomes 0xDF, as in the
			// static overload.
			return Color.FromArgb((byte)(~Red), (byte)(~Green), (byte)(~Blue));
		}

		[XmlIgnore]
		public virtual Color Color {
			get {
				return Color.FromArgb((int)Red, (int)Green, (int)Blue);
			}
			set {
				Red = value.R;
				Green = value.G;
				Blue = value.B;
			}
		}

		[XmlIgnore]
		public virtual string Hex {
			get {
				string hex = string.Empty;
				// Each channel is written as two uppercase hex digits, so 255,128,0 gives
				// "FF8000".
				hex += Red.ToString("X2");
				hex += Green.ToString("X2");
				hex += Blue.ToString("X2");
				return hex;
			}
		}
	}

	public class ARGBColor : RGBColor
	{
		public ARGBColor()
		{
			Alpha = 255;
		}

		public ARGBColor(ARGBColor copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(ARGBColor copyfrom)
		{
			if (copyfrom == null) {
				return;
			}
			Alpha = copyfrom.Alpha;
			Red = copyfrom.Red;
			Green = copyfrom.Green;
			Blue = copyfrom.Blue;
		}

		[DefaultValue(255)]
		public uint Alpha { get; set; }

		[XmlIgnore]
		public override Color Color {
			get {
				return Color.FromArgb((int)Alpha, (int)Red, (int)Green, (int)Blue);
			}
			set {
				Red = value.R;
				Green = value.G;
				Blue = value.B;
				Alpha = value.A;
			}
		}

		[XmlIgnore]
		public override string Hex {
			get {
				string hex = string.Empty;
				// Alpha is written first, so an opaque 255,128,0 gives "FFFF8000".
				hex += Alpha.ToString("X2");
				hex += Red.ToString("X2");
				hex += Green.ToString("X2");
				hex += Blue.ToString("X2");
				return hex;
			}
		}
	}
}
