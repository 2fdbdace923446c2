using System;
using System.Drawing;

namespace ISBoxer_Toolkit.Controls.WindowLayoutV2
{
	/// <summary>
	/// A size on the virtual desktop and the matching size on a viewer's display panel. The
	/// virtual size is the one kept; the display panel size follows it through the viewer.
	/// </summary>
	internal class WindowLayoutSize
	{
		public WindowLayoutSize()
		{
		}

		public WindowLayoutSize(IWindowLayoutViewer viewer)
		{
			this.Viewer = viewer;
		}

		public IWindowLayoutViewer Viewer { get; set; }

		private Size _VirtualSize;
		/// <summary>
		/// Setting it resizes the display panel size too.
		/// </summary>
		public Size VirtualSize
		{
			get { return this._VirtualSize; }
			set
			{
				this._VirtualSize = value;
				this.OnViewerChanged();
			}
		}

		private Size _DisplayPanelSize;
		/// <summary>
		/// Setting it resizes the virtual size to match.
		/// </summary>
		public Size DisplayPanelSize
		{
			get { return this._DisplayPanelSize; }
			set
			{
				if (this.Viewer != null)
					this._VirtualSize = DisplayPanelToVirtual(this.Viewer, value);
				this.SetDisplayPanelSize(value);
			}
		}

		/// <summary>
		/// Raised whenever the display panel size changes.
		/// </summary>
		public event EventHandler DisplayPanelSizeChanged;

		/// <summary>
		/// Maps the virtual size again, after the viewer's scale changed.
		/// </summary>
		public void OnViewerChanged()
		{
			if (this.Viewer == null)
				return;
			this.SetDisplayPanelSize(VirtualToDisplayPanel(this.Viewer, this._VirtualSize));
		}

		private void SetDisplayPanelSize(Size sz)
		{
			if (this._DisplayPanelSize == sz)
				return;
			this._DisplayPanelSize = sz;
			if (this.DisplayPanelSizeChanged != null)
				this.DisplayPanelSizeChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Example: 4 virtual pixels per pixel: 1920x1080 gives 480x270.
		/// </summary>
		public static Size VirtualToDisplayPanel(IWindowLayoutViewer viewer, Size sz)
		{
			double scale = viewer.VirtualPixelsPerPixel;
			return new Size((int)Math.Round(sz.Width / scale), (int)Math.Round(sz.Height / scale));
		}

		public static Size DisplayPanelToVirtual(IWindowLayoutViewer viewer, Size sz)
		{
			double scale = viewer.VirtualPixelsPerPixel;
			return new Size((int)Math.Round(sz.Width * scale), (int)Math.Round(sz.Height * scale));
		}
	}
}
