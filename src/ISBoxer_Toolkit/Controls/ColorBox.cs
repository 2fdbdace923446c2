using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// A colour swatch: shows its BackColor, including the alpha part, over a checkered
	/// background so that transparency can be seen. Pages handle its clicks to pick a colour.
	/// </summary>
	public class ColorBox : UserControl
	{
		public ColorBox()
		{
			// Pages set colours with alpha (down to fully transparent), which a plain control
			// refuses.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			this.Size = new Size(24, 24);
		}

		/// <summary>
		/// Paints the checkers, then the colour over them.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			const int cell = 6;
			for (int y = 0; y < this.ClientSize.Height; y += cell)
			{
				for (int x = 0; x < this.ClientSize.Width; x += cell)
				{
					Brush b = ((x / cell + y / cell) % 2 == 0) ? Brushes.White : Brushes.LightGray;
					e.Graphics.FillRectangle(b, x, y, cell, cell);
				}
			}
			using (SolidBrush brush = new SolidBrush(this.BackColor))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
		}
	}
}
