/*
 * Declares what a window-snapper region viewer exposes to its region and screen controls. It
 * covers converting between virtual desktop coordinates and the display panel's client
 * coordinates, looking up snap positions on each axis, the region and screen lists, the current
 * selection, and adding or clearing regions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	interface IWindowSnapperRegionsViewer
	{
		bool RegionsMovable { get; }
		/// <summary>
		/// The scale between virtual units and panel pixels; the point, size and dimension
		/// conversions below come in pairs, one for each direction.
		/// </summary>
		double VirtualPixelsPerPixel { get; }
		Point VirtualPointToDisplayPanelClient(Point pt);
		Point DisplayPanelClientToVirtualPoint(Point pt);
		Size DisplayPanelSizeToSize(Size size);
		Size SizeToDisplayPanelSize(Size size);
		int DimensionToDisplayPanelDimension(int dim);
		int DisplayPanelDimensionToDimension(int dim);
		bool GetSnapToX(WindowSnapperRegionControl control, int from, out int snaptoX);
		bool GetSnapToY(WindowSnapperRegionControl control, int from, out int snaptoY);
		Panel DisplayPanel { get; }
		List<WindowSnapperRegionControl> Regions { get; }
		List<WindowSnapperScreenControl> Screens { get; }
		bool SnapEnabled { get; }
		UserScreenSet UserScreenSet { get; }
		WindowSnapperRegionControl SelectedRegion { get; set; }
		void UpdateRegionInfo();
		bool ReserveSlot2 { get; set; }
		void AddRegion(WindowSnapperProfile.Rect rect);
		void ClearRegions();
		WindowSnapperProfile.Rect DesktopBounds { get; }
	}
}
