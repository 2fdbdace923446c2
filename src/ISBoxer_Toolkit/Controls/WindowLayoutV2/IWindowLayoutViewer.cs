using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls.WindowLayoutV2
{
	/// <summary>
	/// A control that shows window regions over screens on a display panel, scaled down from
	/// the virtual desktop. Internal because its methods take the internal
	/// WindowLayoutRegionControl.
	/// </summary>
	internal interface IWindowLayoutViewer
	{
		/// <summary>
		/// The virtual desktop area shown; its top left corner is the display panel's (0,0).
		/// </summary>
		WindowSnapperProfile.Rect DesktopBounds { get; }

		/// <summary>
		/// Virtual desktop pixels per display panel pixel.
		/// </summary>
		double VirtualPixelsPerPixel { get; }

		/// <summary>
		/// Returns true and the X coordinate to snap to when a vertical edge at from is close to
		/// an edge of another region or a screen; otherwise false with snaptoX = from.
		/// </summary>
		bool GetSnapToX(WindowLayoutRegionControl control, int from, out int snaptoX);

		/// <summary>
		/// The horizontal-edge counterpart of GetSnapToX.
		/// </summary>
		bool GetSnapToY(WindowLayoutRegionControl control, int from, out int snaptoY);
	}
}
