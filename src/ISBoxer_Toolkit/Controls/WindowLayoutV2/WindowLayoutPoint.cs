using System;
using System.Drawing;

namespace ISBoxer_Toolkit.Controls.WindowLayoutV2
{
	/// <summary>
	/// A point on the virtual desktop and the matching point on a viewer's display panel. The
	/// virtual point is the one kept; the display panel point follows it through the viewer.
	/// </summary>
	internal class WindowLayoutPoint
	{
		public WindowLayoutPoint()
		{
		}

		public WindowLayoutPoint(IWindowLayoutViewer viewer)
		{
			this.Viewer = viewer;
		}

		public IWindowLayoutViewer Viewer { get; set; }

		private Point _VirtualPoint;
		/// <summary>
		/// Setting it moves the display panel point too.
		/// </summary>
		public Point VirtualPoint
		{
			get { return this._VirtualPoint; }
			set
			{
				this._VirtualPoint = value;
				this.OnViewerChanged();
			}
		}

		private Point _DisplayPanelPoint;
		/// <summary>
		/// Setting it moves the virtual point to match.
		/// </summary>
		public Point DisplayPanelPoint
		{
			get { return this._DisplayPanelPoint; }
			set
			{
				if (this.Viewer != null)
					this._VirtualPoint = DisplayPanelToVirtual(this.Viewer, value);
				this.SetDisplayPanelPoint(value);
			}
		}

		/// <summary>
		/// Raised whenever the display panel point changes.
		/// </summary>
		public event EventHandler DisplayPanelPointChanged;

		/// <summary>
		/// Maps the virtual point again, after the viewer's bounds or scale changed.
		/// </summary>
		public void OnViewerChanged()
		{
			if (this.Viewer == null)
				return;
			this.SetDisplayPanelPoint(VirtualToDisplayPanel(this.Viewer, this._VirtualPoint));
		}

		private void SetDisplayPanelPoint(Point pt)
		{
			if (this._DisplayPanelPoint == pt)
				return;
			this._DisplayPanelPoint = pt;
			if (this.DisplayPanelPointChanged != null)
				this.DisplayPanelPointChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Example: desktop from (-1920,0), 4 virtual pixels per pixel: (0,400) gives (480,100).
		/// </summary>
		public static Point VirtualToDisplayPanel(IWindowLayoutViewer viewer, Point pt)
		{
			double scale = viewer.VirtualPixelsPerPixel;
			return new Point(
				(int)Math.Round((pt.X - viewer.DesktopBounds.Left) / scale),
				(int)Math.Round((pt.Y - viewer.DesktopBounds.Top) / scale));
		}

		public static Point DisplayPanelToVirtual(IWindowLayoutViewer viewer, Point pt)
		{
			double scale = viewer.VirtualPixelsPerPixel;
			return new Point(
				(int)Math.Round(pt.X * scale) + viewer.DesktopBounds.Left,
				(int)Math.Round(pt.Y * scale) + viewer.DesktopBounds.Top);
		}
	}
}
