/*
 * Shows one layout region as a flat button inside a user control and turns mouse drags on it into
 * moves and resizes. The region's position and size live in a WindowLayoutPoint and a
 * WindowLayoutSize built from the viewer. When those raise their display-panel change events, the
 * handlers copy the values onto Location and Size. Button mouse events are hit-tested against the
 * border to set DraggingMode, then re-raised to subscribers in parent coordinates. A caller passes
 * the mode, the drag offset and the starting point and size to the static Transform, which clamps
 * to the desktop and a minimum size, optionally snaps edges through the viewer, and writes the
 * result back.
 */
using ISBoxer_Toolkit.Configs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls.WindowLayoutV2
{
    internal class WindowLayoutRegionControl : UserControl
    {
        /// <summary>
        /// Supplies desktop bounds and snap edges to Transform and is handed to the point and size
        /// objects; it is set only in the constructor and hidden from designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWindowLayoutViewer Viewer { get; private set; }

        /// <summary>
        /// Viewer is stored before the point and size objects are built from it. The change
        /// handlers are attached only after both exist, so the values they hold at creation do not
        /// move or resize the control until they next raise a change event.
        /// </summary>
        public WindowLayoutRegionControl(IWindowLayoutViewer viewer)
        {
            this.Viewer = viewer;
            this.InitializeComponent();
            this.WindowLayoutPoint = new WindowLayoutPoint(viewer);
            this.WindowLayoutSize = new WindowLayoutSize(viewer);
            this.WindowLayoutPoint.DisplayPanelPointChanged += new EventHandler(this.WindowLayoutPoint_DisplayPanelPointChanged);
            this.WindowLayoutSize.DisplayPanelSizeChanged += new EventHandler(this.WindowLayoutSize_DisplayPanelSizeChanged);

            // Pointer input is taken from the button, which InitializeComponent places at (0,0)
            // and anchors on all four sides, so the handlers below receive button-relative
            // coordinates.
            this.buttonRegion.MouseDown += new MouseEventHandler(this.buttonRegion_MouseDown);
            this.buttonRegion.MouseUp += new MouseEventHandler(this.buttonRegion_MouseUp);
            this.buttonRegion.MouseMove += new MouseEventHandler(this.buttonRegion_MouseMove);
        }

        /// <summary>
        /// Each known scheme sets fill, border, pressed and hover colors together. The pressed
        /// color equals the fill, so pressing shows no change and only hovering alters the look.
        /// The default branch stores the value but leaves the colors as they were.
        /// </summary>
        public ColorSchemeEnum ColorScheme
        {
            get { return this._ColorScheme; }
            set
            {
                this._ColorScheme = value;
                switch (value)
                {
                    case ColorSchemeEnum.Green:
                        this.buttonRegion.BackColor = Color.ForestGreen;
                        this.buttonRegion.FlatAppearance.BorderColor = Color.Lime;
                        this.buttonRegion.FlatAppearance.MouseDownBackColor = Color.ForestGreen;
                        this.buttonRegion.FlatAppearance.MouseOverBackColor = Color.Olive;
                        break;
                    case ColorSchemeEnum.Chocolate:
                        this.buttonRegion.BackColor = Color.Chocolate;
                        this.buttonRegion.FlatAppearance.BorderColor = Color.Brown;
                        this.buttonRegion.FlatAppearance.MouseDownBackColor = Color.Chocolate;
                        this.buttonRegion.FlatAppearance.MouseOverBackColor = Color.SaddleBrown;
                        break;
                    case ColorSchemeEnum.Black:
                        this.buttonRegion.BackColor = Color.Black;
                        this.buttonRegion.FlatAppearance.BorderColor = Color.White;
                        this.buttonRegion.FlatAppearance.MouseDownBackColor = Color.Black;
                        this.buttonRegion.FlatAppearance.MouseOverBackColor = Color.Gray;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Starts as Green (the first member, value 0), which matches the colors
        /// InitializeComponent gives the button.
        /// </summary>
        private ColorSchemeEnum _ColorScheme;

        public enum ColorSchemeEnum
        {
            Green,
            Chocolate,
            Black,
        }

        /// <summary>
        /// Writes straight to the button, so it can differ from the scheme's border color;
        /// assigning ColorScheme afterwards overwrites it.
        /// </summary>
        public Color BorderColor
        {
            get { return this.buttonRegion.FlatAppearance.BorderColor; }
            set { this.buttonRegion.FlatAppearance.BorderColor = value; }
        }

        /// <summary>
        /// Also the width of the grab zone in GetDraggingTypeFromPosition, so a thicker border
        /// widens the resize handles, and 0 leaves Middle for every point inside the control.
        /// </summary>
        public int BorderSize
        {
            get { return this.buttonRegion.FlatAppearance.BorderSize; }
            set { this.buttonRegion.FlatAppearance.BorderSize = value; }
        }

        /// <summary>
        /// Smallest virtual width and height a resize can produce. The edge helpers clamp to these
        /// and, for the top and left edges, pull the origin back so the opposite edge stays put.
        /// </summary>
        const int minWidth = 6;
        const int minHeight = 6;

        /// <summary>
        /// Recomputed from the pointer position on every button down, move and up, before the event
        /// is forwarded, so subscribers read the mode for the current position.
        /// </summary>
        public DraggingTypeEnum DraggingMode { get; private set; }
        /// <summary>
        /// The hit test never returns None; Transform treats None as a no-op and leaves the control
        /// untouched.
        /// </summary>
        public enum DraggingTypeEnum
        {
            None,
            Top,
            TopRight,
            Right,
            BottomRight,
            Bottom,
            BottomLeft,
            Left,
            TopLeft,
            Middle,
        }

        /// <summary>
        /// Corners take precedence: the left and right columns are tested first, then the top and
        /// bottom rows. With border 3 and a 150x150 control, (1,1) is TopLeft, (148,70) is Right
        /// since 148 &gt;= 147, (70,149) is Bottom and (70,70) is Middle.
        /// </summary>
        private DraggingTypeEnum GetDraggingTypeFromPosition(Point pt)
        {
            int clickableBorder = this.buttonRegion.FlatAppearance.BorderSize;
            if (pt.X < clickableBorder)
            {
                if (pt.Y < clickableBorder)
                    return DraggingTypeEnum.TopLeft;
                if (pt.Y >= this.Height - clickableBorder)
                    return DraggingTypeEnum.BottomLeft;
                return DraggingTypeEnum.Left;
            }
            else if (pt.X >= this.Width - clickableBorder)
            {
                if (pt.Y < clickableBorder)
                    return DraggingTypeEnum.TopRight;
                if (pt.Y >= this.Height - clickableBorder)
                    return DraggingTypeEnum.BottomRight;
                return DraggingTypeEnum.Right;
            }
            if (pt.Y < clickableBorder)
                return DraggingTypeEnum.Top;
            if (pt.Y >= this.Height - clickableBorder)
                return DraggingTypeEnum.Bottom;
            return DraggingTypeEnum.Middle;
        }

        /// <summary>
        /// Private backing events behind the public add/remove accessors below; the button handlers
        /// raise them directly and only when something has subscribed.
        /// </summary>
        private event MouseEventHandler RegionMouseDownEvt;
        private event MouseEventHandler RegionMouseMoveEvt;
        private event MouseEventHandler RegionMouseUpEvt;
        public event MouseEventHandler RegionMouseDown
        {
            add { this.RegionMouseDownEvt += value; }
            remove { this.RegionMouseDownEvt -= value; }
        }
        public event MouseEventHandler RegionMouseMove
        {
            add { this.RegionMouseMoveEvt += value; }
            remove { this.RegionMouseMoveEvt -= value; }
        }
        public event MouseEventHandler RegionMouseUp
        {
            add { this.RegionMouseUpEvt += value; }
            remove { this.RegionMouseUpEvt -= value; }
        }
        /// <summary>
        /// Sets DraggingMode from where the press landed, so a later Transform call knows which
        /// edge or corner is being dragged.
        /// </summary>
        private void buttonRegion_MouseDown(object sender, MouseEventArgs e)
        {
            this.DraggingMode = this.GetDraggingTypeFromPosition(e.Location);
            if (this.RegionMouseDownEvt != null)
            {
                // Offsets the button-relative point by this control's Location so subscribers get
                // parent coordinates: (5,5) on a region at (100,40) becomes (105,45). Button,
                // clicks and delta are copied unchanged.
                e = new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta);
                this.RegionMouseDownEvt(this, e);
            }
        }
        /// <summary>
        /// Same hit test and coordinate offset as mouse down. The offset is applied only when a
        /// subscriber exists.
        /// </summary>
        private void buttonRegion_MouseMove(object sender, MouseEventArgs e)
        {
            this.DraggingMode = this.GetDraggingTypeFromPosition(e.Location);
            if (this.RegionMouseMoveEvt != null)
            {
                e = new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta);
                this.RegionMouseMoveEvt(this, e);
            }
        }
        /// <summary>
        /// Same hit test and offset as mouse down, so DraggingMode after release reflects where the
        /// pointer was let go.
        /// </summary>
        private void buttonRegion_MouseUp(object sender, MouseEventArgs e)
        {
            this.DraggingMode = this.GetDraggingTypeFromPosition(e.Location);
            if (this.RegionMouseUpEvt != null)
            {
                e = new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta);
                this.RegionMouseUpEvt(this, e);
            }
        }

        /// <summary>
        /// Reads and writes the button's label. It yields null and ignores writes while the button
        /// does not exist; InitializeComponent sets the label to "1".
        /// </summary>
        public String RegionText
        {
            get { return (this.buttonRegion == null) ? null : this.buttonRegion.Text; }
            set { if (this.buttonRegion != null) { this.buttonRegion.Text = value; } }
        }

        /// <summary>
        /// Lets lists and debug views show the region by its label, which can be null.
        /// </summary>
        public override string ToString()
        {
            return this.RegionText;
        }

        /// <summary>
        /// Transform only assigns virtual values, so the control changes size on screen through
        /// this handler, and position through the next one, when those objects raise their events.
        /// </summary>
        private void WindowLayoutSize_DisplayPanelSizeChanged(object sender, EventArgs e)
        {
            this.Size = this.WindowLayoutSize.DisplayPanelSize;
        }

        private void WindowLayoutPoint_DisplayPanelPointChanged(object sender, EventArgs e)
        {
            this.Location = this.WindowLayoutPoint.DisplayPanelPoint;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowLayoutSize WindowLayoutSize { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowLayoutPoint WindowLayoutPoint { get; private set; }

        /// <summary>
        /// Asks the size and point objects to re-derive their values for the viewer's current
        /// state. Any change events they raise reach the handlers above and reposition the control.
        /// </summary>
        public void ViewerChanged()
        {
            this.WindowLayoutSize.OnViewerChanged();
            this.WindowLayoutPoint.OnViewerChanged();
        }

        /// <summary>
        /// Moves the top edge by dY while the bottom edge stays fixed. dY is first limited so the
        /// top cannot rise above minY: with minY 0 and Y 20, a dY of -50 becomes -20. If the height
        /// would fall below minHeight, Y is pulled back: from height 30, a dY of 28 gives height 2,
        /// so Y moves 24 instead and the height becomes 6, keeping the bottom where it was.
        /// </summary>
        static void TransformTop(ref WindowLayoutSize WindowLayoutSize, ref WindowLayoutPoint WindowLayoutPoint, int dY, int minY)
        {
            var allowableNegativeMovement = minY - WindowLayoutPoint.VirtualPoint.Y;
            if (dY < allowableNegativeMovement)
                dY = allowableNegativeMovement;
            var virtualPoint = new Point(WindowLayoutPoint.VirtualPoint.X, WindowLayoutPoint.VirtualPoint.Y + dY);
            var virtualSize = new Size(WindowLayoutSize.VirtualSize.Width, WindowLayoutSize.VirtualSize.Height - dY);
            if (virtualSize.Height < minHeight)
            {
                var difference = minHeight - virtualSize.Height;
                virtualPoint.Y -= difference;
                virtualSize.Height = minHeight;
            }
            WindowLayoutSize.VirtualSize = virtualSize;
            WindowLayoutPoint.VirtualPoint = virtualPoint;
        }
        /// <summary>
        /// Only the height changes and Y stays. The new height is clamped between minHeight and
        /// maxHeight; callers pass the desktop bottom minus Y as maxHeight, so the bottom edge
        /// cannot pass the desktop bottom.
        /// </summary>
        static void TransformBottom(ref WindowLayoutSize WindowLayoutSize, ref WindowLayoutPoint WindowLayoutPoint, int dY, int maxHeight)
        {
            var virtualSize = new Size(WindowLayoutSize.VirtualSize.Width, WindowLayoutSize.VirtualSize.Height + dY);
            if (virtualSize.Height < minHeight)
                virtualSize.Height = minHeight;
            else if (virtualSize.Height > maxHeight)
                virtualSize.Height = maxHeight;
            WindowLayoutSize.VirtualSize = virtualSize;
        }

        /// <summary>
        /// Mirror of TransformTop on the X axis. The right edge stays fixed, dX cannot push X left
        /// of minX, and a width under minWidth moves X back so the width is exactly minWidth.
        /// </summary>
        static void TransformLeft(ref WindowLayoutSize WindowLayoutSize, ref WindowLayoutPoint WindowLayoutPoint, int dX, int minX)
        {
            var allowableNegativeMovement = minX - WindowLayoutPoint.VirtualPoint.X;
            if (dX < allowableNegativeMovement)
                dX = allowableNegativeMovement;
            var virtualPoint = new Point(WindowLayoutPoint.VirtualPoint.X + dX, WindowLayoutPoint.VirtualPoint.Y);
            var virtualSize = new Size(WindowLayoutSize.VirtualSize.Width - dX, WindowLayoutSize.VirtualSize.Height);
            if (virtualSize.Width < minWidth)
            {
                var difference = minWidth - virtualSize.Width;
                virtualPoint.X -= difference;
                virtualSize.Width = minWidth;
            }
            WindowLayoutSize.VirtualSize = virtualSize;
            WindowLayoutPoint.VirtualPoint = virtualPoint;
        }

        /// <summary>
        /// Mirror of TransformBottom. Only the width changes, clamped between minWidth and
        /// maxWidth; callers pass the desktop right minus X as maxWidth.
        /// </summary>
        static void TransformRight(ref WindowLayoutSize WindowLayoutSize, ref WindowLayoutPoint WindowLayoutPoint, int dX, int maxWidth)
        {
            var virtualSize = new Size(WindowLayoutSize.VirtualSize.Width + dX, WindowLayoutSize.VirtualSize.Height);
            if (virtualSize.Width < minWidth)
                virtualSize.Width = minWidth;
            else if (virtualSize.Width > maxWidth)
                virtualSize.Width = maxWidth;
            WindowLayoutSize.VirtualSize = virtualSize;
        }

        /// <summary>
        /// Moves without resizing, then clamps so the region lies inside the desktop bounds. Each
        /// axis checks the low edge first and only then the high edge. Example: desktop 0..1920, X
        /// 1800, width 200 and dX 10 put the right edge at 2010, so X becomes 1720.
        /// </summary>
        static void Translate(ref WindowLayoutSize WindowLayoutSize, ref WindowLayoutPoint WindowLayoutPoint, int dX, int dY)
        {
            Point virtualPoint = new Point(
                WindowLayoutPoint.VirtualPoint.X + dX,
                WindowLayoutPoint.VirtualPoint.Y + dY);

            WindowSnapperProfile.Rect desktopBounds = WindowLayoutPoint.Viewer.DesktopBounds;
            if (virtualPoint.Y < desktopBounds.Top)
                virtualPoint.Y = desktopBounds.Top;
            else if (virtualPoint.Y + WindowLayoutSize.VirtualSize.Height > desktopBounds.Bottom)
                virtualPoint.Y = desktopBounds.Bottom - WindowLayoutSize.VirtualSize.Height;
            if (virtualPoint.X < desktopBounds.Left)
                virtualPoint.X = desktopBounds.Left;
            else if (virtualPoint.X + WindowLayoutSize.VirtualSize.Width > desktopBounds.Right)
                virtualPoint.X = desktopBounds.Right - WindowLayoutSize.VirtualSize.Width;

            WindowLayoutPoint.VirtualPoint = virtualPoint;
        }
        /// <summary>
        /// Applies diff to the starting point and size, not to the control's current values, so a
        /// caller can pass the total offset since the drag began without repeated calls
        /// compounding. When Docking is set, the edges moved by the mode are then aligned to the
        /// edges the viewer reports. The control's own size and then point are assigned once at the
        /// end, except for None, which returns with nothing written.
        /// </summary>
        public static void Transform(WindowLayoutRegionControl control, WindowLayoutPoint originalPoint, WindowLayoutSize originalSize, DraggingTypeEnum DraggingMode, Point diff, bool Docking)
        {
            // Fresh objects sharing the control's viewer, so intermediate clamp and snap steps
            // never reach the control's change handlers and the originals stay unchanged.
            var workingSize = new WindowLayoutSize() { Viewer = control.Viewer, VirtualSize = originalSize.VirtualSize };
            var workingPoint = new WindowLayoutPoint() { Viewer = control.Viewer, VirtualPoint = originalPoint.VirtualPoint };
            WindowSnapperProfile.Rect desktopBounds = workingPoint.Viewer.DesktopBounds;
            switch (DraggingMode)
            {
                case DraggingTypeEnum.None:
                    return;
                case DraggingTypeEnum.Top:
                    if (diff.Y != 0)
                    {
                        TransformTop(ref workingSize, ref workingPoint, diff.Y, desktopBounds.Top);
                        if (Docking)
                        {
                            // The out edge is used regardless of the returned flag. The top moves
                            // to edgeY and the height changes by the opposite amount, so the
                            // bottom stays fixed; nothing changes when edgeY equals the current
                            // top.
                            control.Viewer.GetSnapToY(control, workingPoint.VirtualPoint.Y, out var edgeY);
                            var snapDiffY = edgeY - workingPoint.VirtualPoint.Y;
                            if (snapDiffY != 0)
                            {
                                workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X, workingPoint.VirtualPoint.Y + snapDiffY);
                                workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width, workingSize.VirtualSize.Height - snapDiffY);
                            }
                        }
                    }
                    break;
                case DraggingTypeEnum.TopRight:
                    if (diff.X != 0 || diff.Y != 0)
                    {
                        TransformTop(ref workingSize, ref workingPoint, diff.Y, desktopBounds.Top);
                        // TransformTop never changes X, so the right-edge limit is computed from
                        // the starting X.
                        TransformRight(ref workingSize, ref workingPoint, diff.X, desktopBounds.Right - workingPoint.VirtualPoint.X);
                        if (Docking)
                        {
                            control.Viewer.GetSnapToY(control, workingPoint.VirtualPoint.Y, out var edgeY);
                            var snapDiffY = edgeY - workingPoint.VirtualPoint.Y;
                            if (snapDiffY != 0)
                            {
                                workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X, workingPoint.VirtualPoint.Y + snapDiffY);
                                workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width, workingSize.VirtualSize.Height - snapDiffY);
                            }
                            // Snaps the right edge by setting width to edgeX - X, so the right
                            // edge lands on edgeX: X 100 and edgeX 260 give width 160.
                            control.Viewer.GetSnapToX(control, workingPoint.VirtualPoint.X + workingSize.VirtualSize.Width, out var edgeX);
                            var snapDiffX = edgeX - workingPoint.VirtualPoint.X;
                            workingSize.VirtualSize = new Size(snapDiffX, workingSize.VirtualSize.Height);
                        }
                    }
                    break;
                case DraggingTypeEnum.Right:
                    if (diff.X != 0)
                    {
                        TransformRight(ref workingSize, ref workingPoint, diff.X, desktopBounds.Right - workingPoint.VirtualPoint.X);
                        if (Docking)
                        {
                            control.Viewer.GetSnapToX(control, workingPoint.VirtualPoint.X + workingSize.VirtualSize.Width, out var edgeX);
                            var snapDiffX = edgeX - workingPoint.VirtualPoint.X;
                            workingSize.VirtualSize = new Size(snapDiffX, workingSize.VirtualSize.Height);
                        }
                    }
                    break;
                case DraggingTypeEnum.BottomRight:
                    if (diff.X != 0 || diff.Y != 0)
                    {
                        TransformRight(ref workingSize, ref workingPoint, diff.X, desktopBounds.Right - workingPoint.VirtualPoint.X);
                        // TransformRight leaves Y unchanged, so the bottom limit is computed from
                        // the starting Y.
                        TransformBottom(ref workingSize, ref workingPoint, diff.Y, desktopBounds.Bottom - workingPoint.VirtualPoint.Y);
                        if (Docking)
                        {
                            control.Viewer.GetSnapToX(control, workingPoint.VirtualPoint.X + workingSize.VirtualSize.Width, out var edgeX);
                            var snapDiffX = edgeX - workingPoint.VirtualPoint.X;
                            workingSize.VirtualSize = new Size(snapDiffX, workingSize.VirtualSize.Height);
                            // The width is final by this point. The bottom edge is queried at Y +
                            // height, and the height is set to edgeY - Y so the bottom lands on
                            // edgeY.
                            control.Viewer.GetSnapToY(control, workingPoint.VirtualPoint.Y + workingSize.VirtualSize.Height, out var edgeY);
                            var snapDiffY = edgeY - workingPoint.VirtualPoint.Y;
                            workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width, snapDiffY);
                        }
                    }
                    break;
                case DraggingTypeEnum.Bottom:
                    if (diff.Y != 0)
                    {
                        TransformBottom(ref workingSize, ref workingPoint, diff.Y, desktopBounds.Bottom - workingPoint.VirtualPoint.Y);
                        if (Docking)
                        {
                            control.Viewer.GetSnapToY(control, workingPoint.VirtualPoint.Y + workingSize.VirtualSize.Height, out var edgeY);
                            var snapDiffY = edgeY - workingPoint.VirtualPoint.Y;
                            workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width, snapDiffY);
                        }
                    }
                    break;
                case DraggingTypeEnum.BottomLeft:
                    if (diff.X != 0 || diff.Y != 0)
                    {
                        // TransformBottom changes only the height and TransformLeft changes only X
                        // and width, with limits drawn from separate axes, so their order does not
                        // change the result.
                        TransformBottom(ref workingSize, ref workingPoint, diff.Y, desktopBounds.Bottom - workingPoint.VirtualPoint.Y);
                        TransformLeft(ref workingSize, ref workingPoint, diff.X, desktopBounds.Left);
                        if (Docking)
                        {
                            // X moves to edgeX and the width changes by the opposite amount so the
                            // right edge stays put; the bottom is then snapped from the final Y.
                            control.Viewer.GetSnapToX(control, workingPoint.VirtualPoint.X, out var edgeX);
                            var snapDiffX = edgeX - workingPoint.VirtualPoint.X;
                            if (snapDiffX != 0)
                            {
                                workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X + snapDiffX, workingPoint.VirtualPoint.Y);
                                workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width - snapDiffX, workingSize.VirtualSize.Height);
                            }
                            control.Viewer.GetSnapToY(control, workingPoint.VirtualPoint.Y + workingSize.VirtualSize.Height, out var edgeY);
                            var snapDiffY = edgeY - workingPoint.VirtualPoint.Y;
                            workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width, snapDiffY);
                        }
                    }
                    break;
                case DraggingTypeEnum.Left:
                    if (diff.X != 0)
                    {
                        TransformLeft(ref workingSize, ref workingPoint, diff.X, desktopBounds.Left);
                        if (Docking)
                        {
                            control.Viewer.GetSnapToX(control, workingPoint.VirtualPoint.X, out var edgeX);
                            var snapDiffX = edgeX - workingPoint.VirtualPoint.X;
                            if (snapDiffX != 0)
                            {
                                workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X + snapDiffX, workingPoint.VirtualPoint.Y);
                                workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width - snapDiffX, workingSize.VirtualSize.Height);
                            }
                        }
                    }
                    break;
                case DraggingTypeEnum.TopLeft:
                    if (diff.X != 0 || diff.Y != 0)
                    {
                        // Both the top and left edges move while the bottom and right stay fixed.
                        // The horizontal snap is applied before the vertical one, each only when
                        // the reported edge differs from the current one.
                        TransformTop(ref workingSize, ref workingPoint, diff.Y, desktopBounds.Top);
                        TransformLeft(ref workingSize, ref workingPoint, diff.X, desktopBounds.Left);
                        if (Docking)
                        {
                            control.Viewer.GetSnapToX(control, workingPoint.VirtualPoint.X, out var edgeX);
                            var snapDiffX = edgeX - workingPoint.VirtualPoint.X;
                            if (snapDiffX != 0)
                            {
                                workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X + snapDiffX, workingPoint.VirtualPoint.Y);
                                workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width - snapDiffX, workingSize.VirtualSize.Height);
                            }
                            control.Viewer.GetSnapToY(control, workingPoint.VirtualPoint.Y, out var edgeY);
                            var snapDiffY = edgeY - workingPoint.VirtualPoint.Y;
                            if (snapDiffY != 0)
                            {
                                workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X, workingPoint.VirtualPoint.Y + snapDiffY);
                                workingSize.VirtualSize = new Size(workingSize.VirtualSize.Width, workingSize.VirtualSize.Height - snapDiffY);
                            }

                        }
                    }
                    break;
                case DraggingTypeEnum.Middle:
                    if (diff.X != 0 || diff.Y != 0)
                    {
                        // Translate keeps the size, so snapping below only moves the point.
                        Translate(ref workingSize, ref workingPoint, diff.X, diff.Y);
                        if (Docking)
                        {
                            // When both vertical edges have snap candidates, the closer one wins
                            // and ties go to the right. Example: X 100, width 50, leftEdge 96 and
                            // rightEdge 152 give a left distance of 4 and a right distance of 2,
                            // so X becomes 152 - 50 = 102.
                            var snapLeft = control.Viewer.GetSnapToX(control, workingPoint.VirtualPoint.X, out var leftEdge);
                            var snapRight = control.Viewer.GetSnapToX(control, workingPoint.VirtualPoint.X + workingSize.VirtualSize.Width, out var rightEdge);
                            if (snapLeft && snapRight)
                            {
                                if (Math.Abs(workingPoint.VirtualPoint.X - leftEdge) < Math.Abs(workingPoint.VirtualPoint.X + workingSize.VirtualSize.Width - rightEdge))
                                    workingPoint.VirtualPoint = new Point(leftEdge, workingPoint.VirtualPoint.Y);
                                else
                                    workingPoint.VirtualPoint = new Point(rightEdge - workingSize.VirtualSize.Width, workingPoint.VirtualPoint.Y);
                            }
                            else if (snapLeft)
                            {
                                workingPoint.VirtualPoint = new Point(leftEdge, workingPoint.VirtualPoint.Y);
                            }
                            else if (snapRight)
                            {
                                workingPoint.VirtualPoint = new Point(rightEdge - workingSize.VirtualSize.Width, workingPoint.VirtualPoint.Y);
                            }

                            // Evaluated after the horizontal snap, using the updated point. Only Y
                            // is chosen here, and ties again go to the bottom edge.
                            var snapTop = control.Viewer.GetSnapToY(control, workingPoint.VirtualPoint.Y, out var topEdge);
                            var snapBottom = control.Viewer.GetSnapToY(control, workingPoint.VirtualPoint.Y + workingSize.VirtualSize.Height, out var bottomEdge);
                            if (snapTop && snapBottom)
                            {
                                if (Math.Abs(workingPoint.VirtualPoint.Y - topEdge) < Math.Abs(workingPoint.VirtualPoint.Y + workingSize.VirtualSize.Height - bottomEdge))
                                    workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X, topEdge);
                                else
                                    workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X, bottomEdge - workingSize.VirtualSize.Height);
                            }
                            else if (snapTop)
                            {
                                workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X, topEdge);
                            }
                            else if (snapBottom)
                            {
                                workingPoint.VirtualPoint = new Point(workingPoint.VirtualPoint.X, bottomEdge - workingSize.VirtualSize.Height);
                            }
                            
                        }
                    }
                    break;
                default:
                    break;
            }
            // Writes only the final results onto the control's own objects. The control's
            // on-screen size and location follow through the change handlers when those objects
            // raise their events.
            control.WindowLayoutSize.VirtualSize = workingSize.VirtualSize;
            control.WindowLayoutPoint.VirtualPoint = workingPoint.VirtualPoint;
        }

        private IContainer components = null;
        private Button buttonRegion;

        /// <summary>
        /// Disposes the designer component container, if there is one, then lets the base class
        /// release the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the button at (0,0), anchored on every side so it resizes with the control. Its
        /// initial colors match the Green scheme, and its border size of 3 sets the default grab
        /// width used by GetDraggingTypeFromPosition.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonRegion = new Button();
            this.SuspendLayout();
            // 
            // buttonRegion
            // 
            this.buttonRegion.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.buttonRegion.BackColor = Color.ForestGreen;
            this.buttonRegion.FlatAppearance.BorderColor = Color.Lime;
            this.buttonRegion.FlatAppearance.BorderSize = 3;
            this.buttonRegion.FlatAppearance.MouseDownBackColor = Color.ForestGreen;
            this.buttonRegion.FlatAppearance.MouseOverBackColor = Color.Olive;
            this.buttonRegion.FlatStyle = FlatStyle.Flat;
            this.buttonRegion.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonRegion.ForeColor = Color.White;
            this.buttonRegion.Location = new Point(0, 0);
            this.buttonRegion.Name = "buttonRegion";
            this.buttonRegion.Size = new Size(150, 150);
            this.buttonRegion.TabIndex = 1;
            this.buttonRegion.Text = "1";
            this.buttonRegion.UseVisualStyleBackColor = false;
            // 
            // WindowLayoutRegionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonRegion);
            this.Name = "WindowLayoutRegionControl";
            this.ResumeLayout(false);
        }
    }
}
