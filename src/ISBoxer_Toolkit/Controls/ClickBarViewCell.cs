using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// One cell of a ClickBarView: draws its button's background colour and image, the button
	/// text in the button's text style, and a border.
	/// </summary>
	public class ClickBarViewCell : Control
	{
		public ClickBarViewCell()
		{
			// Button colours carry alpha, which a plain control refuses as a back colour.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this._BorderStyle = BorderStyle.FixedSingle;
		}

		private BorderStyle _BorderStyle;
		public BorderStyle BorderStyle
		{
			get { return this._BorderStyle; }
			set
			{
				this._BorderStyle = value;
				this.Invalidate();
			}
		}

		private ClickBar.Button _Button;
		/// <summary>
		/// The button shown. Setting it takes the button's colour, image and text.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBar.Button Button
		{
			get { return this._Button; }
			set
			{
				this._Button = value;
				if (value != null && value.BackgroundColor != null)
					this.BackColor = value.BackgroundColor.Color;
				this.BackgroundImage = null;
				if (value != null && !ImageLooseRef.IsNullOrInvalid(value.BackgroundImage))
				{
					// A missing or unreadable file shows no image.
					try
					{
						ClickBar.Image i = value.BackgroundImage.Image;
						this.BackgroundImage = System.Drawing.Image.FromFile(i.Filename);
					}
					catch
					{
						this.BackgroundImage = null;
					}
				}
				this.UpdateText();
			}
		}

		/// <summary>
		/// Zero-based row in the view.
		/// </summary>
		public uint Row { get; set; }

		/// <summary>
		/// Zero-based column in the view.
		/// </summary>
		public uint Column { get; set; }

		/// <summary>
		/// Shows the button's current text and style again.
		/// </summary>
		public void UpdateText()
		{
			this.Text = this._Button == null ? string.Empty : (this._Button.Text ?? string.Empty);
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!string.IsNullOrEmpty(this.Text))
			{
				ClickBar.TextStyle style = (this._Button == null || this._Button.TextStyle == null) ? new ClickBar.TextStyle() : this._Button.TextStyle;
				Font font;
				try
				{
					font = new Font(style.Face, style.Size > 0 ? style.Size : 12, style.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
				}
				catch (ArgumentException)
				{
					font = new Font(this.Font, style.Bold ? FontStyle.Bold : FontStyle.Regular);
				}
				Color color = style.Color == null ? Color.White : style.Color.Color;
				using (font)
				{
					TextRenderer.DrawText(e.Graphics, this.Text, font, this.ClientRectangle, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
				}
			}
			switch (this._BorderStyle)
			{
				case BorderStyle.FixedSingle:
					ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
					break;
				case BorderStyle.Fixed3D:
					ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.Sunken);
					break;
			}
		}
	}
}
