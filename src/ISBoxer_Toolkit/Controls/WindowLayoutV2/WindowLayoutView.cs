using ISBoxer_Toolkit.Configs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls.WindowLayoutV2
{
    /// <summary>
    /// Shows the screens of a screen set and window regions over them, scaled down to fit. The
    /// display panel is centered in the control and stands for DesktopBounds, the union of the
    /// screens and the regions added. In Edit mode, dragging a region moves it (or resizes it from
    /// its border), snapping to the edges of other regions and screens.
    /// </summary>
    internal class WindowLayoutView : UserControl, IWindowLayoutViewer
    {
        /// <summary>
        /// Blank space kept around the display panel, in control pixels.
        /// </summary>
        const int DisplayMargin = 8;

        /// <summary>
        /// How close an edge must come to another, in control pixels, to snap to it.
        /// </summary>
        const int SnapDistance = 8;

        private List<WindowLayoutScreenControl> Screens = new List<WindowLayoutScreenControl>();

        /// <summary>
        /// The drag in progress: the region, where the mouse went down (display panel pixels),
        /// and the region's geometry then.
        /// </summary>
        private WindowLayoutRegionControl DragRegion;
        private WindowLayoutRegionControl.DraggingTypeEnum DragMode;
        private Point DragStart;
        private WindowLayoutPoint DragOriginalPoint;
        private WindowLayoutSize DragOriginalSize;

        public WindowLayoutView()
        {
            this.Regions = new List<WindowLayoutRegionControl>();
            this._DesktopBounds = new WindowSnapperProfile.Rect(new Rectangle(0, 0, 1, 1));
            this.InitializeComponent();
            this.UserScreenSet = new UserScreenSet(Screen.AllScreens);
        }

        #region Public Properties
            public WindowLayoutViewModeEnum ViewMode { get; set; }

            /// <summary>
            /// The regions added, in the order AddRegion made them.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public List<WindowLayoutRegionControl> Regions { get; private set; }

            private UserScreenSet _UserScreenSet;
            /// <summary>
            /// The screens drawn behind the regions; the monitors of this machine to start with.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public UserScreenSet UserScreenSet
            {
                get { return this._UserScreenSet; }
                set
                {
                    this._UserScreenSet = value;
                    foreach (WindowLayoutScreenControl sc in this.Screens)
                    {
                        this.panelDisplay.Controls.Remove(sc);
                        sc.Dispose();
                    }
                    this.Screens.Clear();
                    if (value != null && value.AllScreens != null)
                    {
                        foreach (UserScreen screen in value.AllScreens)
                        {
                            WindowLayoutScreenControl sc = new WindowLayoutScreenControl(this) { Screen = screen };
                            this.Screens.Add(sc);
                            this.panelDisplay.Controls.Add(sc);
                            sc.SendToBack();
                        }
                    }
                    this.UpdateDesktopBounds();
                }
            }

            private WindowSnapperProfile.Rect _DesktopBounds;
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public WindowSnapperProfile.Rect DesktopBounds
            {
                get { return this._DesktopBounds; }
            }

            private double _VirtualPixelsPerPixel = 1;
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public double VirtualPixelsPerPixel
            {
                get { return this._VirtualPixelsPerPixel; }
            }
        #endregion Public Properties

        #region Events
            /// <summary>
            /// Raised from a region's mouse events, sender being the region and the position in
            /// display panel coordinates.
            /// </summary>
            public event MouseEventHandler RegionMouseDown;
            public event MouseEventHandler RegionMouseMove;
            public event MouseEventHandler RegionMouseUp;
        #endregion Events

        #region Public Methods
            /// <summary>
            /// Adds a region for rect, on top of the others.
            /// </summary>
            public WindowLayoutRegionControl AddRegion(WindowSnapperProfile.Rect rect, WindowLayoutRegionControl.ColorSchemeEnum colorScheme)
            {
                WindowLayoutRegionControl wlrc = new WindowLayoutRegionControl(this);
                wlrc.ColorScheme = colorScheme;
                wlrc.WindowLayoutPoint.VirtualPoint = rect.Location;
                wlrc.WindowLayoutSize.VirtualSize = rect.Size;
                wlrc.RegionMouseDown += new MouseEventHandler(region_MouseDown);
                wlrc.RegionMouseMove += new MouseEventHandler(region_MouseMove);
                wlrc.RegionMouseUp += new MouseEventHandler(region_MouseUp);
                this.Regions.Add(wlrc);
                this.panelDisplay.Controls.Add(wlrc);
                wlrc.BringToFront();
                this.UpdateDesktopBounds();
                return wlrc;
            }

            public void ClearRegions()
            {
                this.DragRegion = null;
                foreach (WindowLayoutRegionControl wlrc in this.Regions)
                {
                    this.panelDisplay.Controls.Remove(wlrc);
                    wlrc.Dispose();
                }
                this.Regions.Clear();
                this.UpdateDesktopBounds();
            }

            public bool GetSnapToX(WindowLayoutRegionControl control, int from, out int snaptoX)
            {
                return this.GetSnapTo(this.GetEdges(control, false), from, out snaptoX);
            }

            public bool GetSnapToY(WindowLayoutRegionControl control, int from, out int snaptoY)
            {
                return this.GetSnapTo(this.GetEdges(control, true), from, out snaptoY);
            }
        #endregion Public Methods

        #region Private Methods
            /// <summary>
            /// The left and right (vertical: top and bottom) edges, in virtual pixels, of the
            /// regions other than control and of the screens.
            /// </summary>
            private List<int> GetEdges(WindowLayoutRegionControl control, bool vertical)
            {
                List<int> edges = new List<int>();
                foreach (WindowLayoutRegionControl wlrc in this.Regions)
                {
                    if (wlrc == control)
                        continue;
                    Rectangle r = new Rectangle(wlrc.WindowLayoutPoint.VirtualPoint, wlrc.WindowLayoutSize.VirtualSize);
                    edges.Add(vertical ? r.Top : r.Left);
                    edges.Add(vertical ? r.Bottom : r.Right);
                }
                foreach (WindowLayoutScreenControl sc in this.Screens)
                {
                    edges.Add(vertical ? sc.Screen.Bounds.Top : sc.Screen.Bounds.Left);
                    edges.Add(vertical ? sc.Screen.Bounds.Bottom : sc.Screen.Bounds.Right);
                }
                return edges;
            }

            /// <summary>
            /// The nearest edge within SnapDistance control pixels of from; from itself when none.
            /// </summary>
            private bool GetSnapTo(List<int> edges, int from, out int snapto)
            {
                int limit = (int)Math.Ceiling(SnapDistance * this._VirtualPixelsPerPixel);
                snapto = from;
                int best = -1;
                foreach (int edge in edges)
                {
                    int distance = Math.Abs(edge - from);
                    if (distance <= limit && (best < 0 || distance < best))
                    {
                        best = distance;
                        snapto = edge;
                    }
                }
                return best >= 0;
            }

            /// <summary>
            /// DesktopBounds becomes the union of the screens and the regions; then the view is
            /// scaled again.
            /// </summary>
            private void UpdateDesktopBounds()
            {
                Rectangle bounds = Rectangle.Empty;
                foreach (WindowLayoutScreenControl sc in this.Screens)
                    bounds = bounds.IsEmpty ? sc.Screen.Bounds.Rectangle : Rectangle.Union(bounds, sc.Screen.Bounds.Rectangle);
                foreach (WindowLayoutRegionControl wlrc in this.Regions)
                {
                    Rectangle r = new Rectangle(wlrc.WindowLayoutPoint.VirtualPoint, wlrc.WindowLayoutSize.VirtualSize);
                    bounds = bounds.IsEmpty ? r : Rectangle.Union(bounds, r);
                }
                if (bounds.Width < 1 || bounds.Height < 1)
                    bounds = new Rectangle(bounds.Location, new Size(Math.Max(bounds.Width, 1), Math.Max(bounds.Height, 1)));
                this._DesktopBounds = new WindowSnapperProfile.Rect(bounds);
                this.UpdateScale();
            }

            /// <summary>
            /// Fits DesktopBounds into the control less the margin, keeping its aspect ratio, and
            /// maps every screen and region again.
            /// </summary>
            private void UpdateScale()
            {
                int width = Math.Max(this.ClientSize.Width - 2 * DisplayMargin, 1);
                int height = Math.Max(this.ClientSize.Height - 2 * DisplayMargin, 1);
                this._VirtualPixelsPerPixel = Math.Max((double)this._DesktopBounds.Width / width, (double)this._DesktopBounds.Height / height);
                if (this._VirtualPixelsPerPixel <= 0)
                    this._VirtualPixelsPerPixel = 1;

                Size panelSize = WindowLayoutSize.VirtualToDisplayPanel(this, this._DesktopBounds.Size);
                this.panelDisplay.Size = panelSize;
                this.panelDisplay.Location = new Point((this.ClientSize.Width - panelSize.Width) / 2, (this.ClientSize.Height - panelSize.Height) / 2);

                foreach (WindowLayoutScreenControl sc in this.Screens)
                    sc.ViewerChanged();
                foreach (WindowLayoutRegionControl wlrc in this.Regions)
                    wlrc.ViewerChanged();
            }
        #endregion Private Methods

        #region Event Handlers
            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                if (this.panelDisplay != null)
                    this.UpdateScale();
            }

            private void region_MouseDown(object sender, MouseEventArgs e)
            {
                WindowLayoutRegionControl wlrc = sender as WindowLayoutRegionControl;
                if (this.ViewMode == WindowLayoutViewModeEnum.Edit && e.Button == MouseButtons.Left && wlrc != null)
                {
                    wlrc.BringToFront();
                    this.DragRegion = wlrc;
                    this.DragMode = wlrc.DraggingMode;
                    this.DragStart = e.Location;
                    this.DragOriginalPoint = new WindowLayoutPoint() { Viewer = this, VirtualPoint = wlrc.WindowLayoutPoint.VirtualPoint };
                    this.DragOriginalSize = new WindowLayoutSize() { Viewer = this, VirtualSize = wlrc.WindowLayoutSize.VirtualSize };
                }
                if (this.RegionMouseDown != null)
                    this.RegionMouseDown(sender, e);
            }

            /// <summary>
            /// The mouse travel since the press, in virtual pixels, is applied to the geometry the
            /// region had at the press. Holding Shift turns snapping off.
            /// </summary>
            private void region_MouseMove(object sender, MouseEventArgs e)
            {
                if (this.DragRegion != null && this.DragRegion == sender && (e.Button & MouseButtons.Left) != 0)
                {
                    Point diff = new Point(
                        (int)Math.Round((e.X - this.DragStart.X) * this._VirtualPixelsPerPixel),
                        (int)Math.Round((e.Y - this.DragStart.Y) * this._VirtualPixelsPerPixel));
                    bool docking = (Control.ModifierKeys & Keys.Shift) == 0;
                    WindowLayoutRegionControl.Transform(this.DragRegion, this.DragOriginalPoint, this.DragOriginalSize, this.DragMode, diff, docking);
                }
                if (this.RegionMouseMove != null)
                    this.RegionMouseMove(sender, e);
            }

            private void region_MouseUp(object sender, MouseEventArgs e)
            {
                this.DragRegion = null;
                if (this.RegionMouseUp != null)
                    this.RegionMouseUp(sender, e);
            }
        #endregion Event Handlers

        private IContainer components = null;
        private Panel panelDisplay;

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
            this.panelDisplay = new Panel();
            this.SuspendLayout();
            // 
            // panelDisplay
            // 
            this.panelDisplay.BackColor = Color.Black;
            this.panelDisplay.Location = new Point(DisplayMargin, DisplayMargin);
            this.panelDisplay.Name = "panelDisplay";
            this.panelDisplay.Size = new Size(134, 134);
            this.panelDisplay.TabIndex = 0;
            // 
            // WindowLayoutView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelDisplay);
            this.Name = "WindowLayoutView";
            this.Size = new Size(150, 150);
            this.ResumeLayout(false);
        }
    }
}
