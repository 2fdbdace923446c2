/*
 * Describes a monitor layout as a named list of screens, each with full bounds, working area,
 * primary flag and device name. A layout is built either from live Windows Forms Screen objects or
 * by copying another layout. UserScreenSet finds screens by point or device name, returns their
 * rectangles and saves the layout through Box. UserScreen also reports a DPI scale percentage by
 * asking the framework for the desktop DPI.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.Configs
{
    public class UserScreenSet
    {
        public UserScreenSet()
        {
            AllScreens = new List<UserScreen>();
        }
        /// <summary>
        /// Does not chain to the parameterless constructor, so with null AllScreens stays null.
        /// </summary>
        public UserScreenSet(UserScreenSet copyfrom)
        {
            if (copyfrom == null)
                return;
            Copy(copyfrom);
        }
        /// <summary>
        /// Replaces the screen list with new UserScreen copies. copyfrom and its AllScreens must
        /// not be null here.
        /// </summary>
        public void Copy(UserScreenSet copyfrom)
        {
            AllScreens = new List<UserScreen>(); 
            this.Name = copyfrom.Name;
            foreach (var scr in copyfrom.AllScreens)
            {
                AllScreens.Add(new UserScreen(scr));
            }

        }
        /// <summary>
        /// Snapshots the given screens under the fixed name "&lt;Current Screen Layout&gt;".
        /// </summary>
        public UserScreenSet(Screen[] copyfrom)
        {
            Name = "<Current Screen Layout>";
            AllScreens = new List<UserScreen>();
            foreach (var scr in copyfrom)
            {
                AllScreens.Add(new UserScreen(scr));
            }
        }

        public List<UserScreen> AllScreens { get; set; }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// When no screen is flagged, it falls back to the first screen and sets that screen's
        /// Primary flag, so later reads find it by the flag. An empty list gives null.
        /// </summary>
        [XmlIgnore()]
        public UserScreen PrimaryScreen
        {
            get {
                foreach (var scr in AllScreens)
                {
                    if (scr.Primary)
                        return scr;
                }
                if (AllScreens.Count > 0)
                {
                    var ret = AllScreens[0];
                    ret.Primary = true;
                    return ret;
                }
                return null;
            }
        }


        public string Name { get; set; }

        /// <summary>
        /// Returns the first screen whose Bounds contains the point, so with overlapping bounds the
        /// earlier screen in the list wins. Returns null when none matches.
        /// </summary>
        public UserScreen FromPoint(Point point)
        {
            foreach (var screen in AllScreens)
            {
                if (screen.Bounds.Contains(point))
                    return screen;
            }
            return null;
        }

        /// <summary>
        /// Matches DeviceName by exact, case-sensitive string comparison.
        /// </summary>
        public UserScreen FindScreen(string name)
        {
            foreach (var screen in AllScreens)
            {
                if (screen.DeviceName == name)
                    return screen;
            }
            return null;
        }
        public WindowSnapperProfile.Rect GetBounds(Point pt)
        {
            var screen = FromPoint(pt);
            if (screen == null) return null;
            return screen.Bounds;
        }

        public WindowSnapperProfile.Rect GetWorkingArea(Point pt)
        {
            var screen = FromPoint(pt);
            if (screen == null) return null;
            return screen.WorkingArea;
        }

        public bool Store(string filename)
        {
            return Box.BoxObject(this).Store(filename);
        }
    }

    public class UserScreen
    {
        public UserScreen()
        {
             Bounds  = new WindowSnapperProfile.Rect();
             WorkingArea  = new WindowSnapperProfile.Rect();
        }
        public UserScreen(UserScreen copyfrom)
        {
            Bounds = new WindowSnapperProfile.Rect(copyfrom.Bounds);
            WorkingArea = new WindowSnapperProfile.Rect(copyfrom.WorkingArea);
            Primary = copyfrom.Primary;
            DeviceName = copyfrom.DeviceName;
        }
        /// <summary>
        /// Any text from the first NUL character on is cut, so "ABC\0x" becomes "ABC". A NUL at
        /// index 0 leaves the name as it is.
        /// </summary>
        public UserScreen(Screen copyfrom)
        {
            Bounds = new WindowSnapperProfile.Rect(copyfrom.Bounds);
            WorkingArea = new WindowSnapperProfile.Rect(copyfrom.WorkingArea);
            Primary = copyfrom.Primary;
            DeviceName = copyfrom.DeviceName;
            if (DeviceName != null)
            {
                var zeroi = DeviceName.IndexOf('\0');
                if (zeroi > 0)
                {
                    DeviceName = DeviceName.Substring(0, zeroi);
                }
            }
        }
        /// <summary>
        /// Rectangle view of Bounds that reads and writes through it. XmlIgnore keeps it out of
        /// XML, where Bounds itself is stored.
        /// </summary>
        [DisplayName("Bounds")]
        [XmlIgnore()]
        [Description("Defines the full usable area of this display")]
        public Rectangle RectBounds
        {
            get
            {
                return this.Bounds.Rectangle;
            }
            set
            {
                this.Bounds.Rectangle = value;
            }
        }

        [XmlIgnore()]
        [Description("Defines the non-Taskbar area of this display")]
        [DisplayName("Working Area")]
        public Rectangle RectWorkingArea
        {
            get
            {
                return this.WorkingArea.Rectangle;
            }
            set
            {
                this.WorkingArea.Rectangle = value;
            }
        }

        /// <summary>
        /// avoidTaskbar true returns the working area and false returns the full bounds. Either
        /// way, the stored Rect instance is returned, not a copy.
        /// </summary>
        public WindowSnapperProfile.Rect GetBounds(bool avoidTaskbar)
        {
            if (avoidTaskbar) return this.WorkingArea;
            return this.Bounds;
        }

        [Browsable(false)]
        public WindowSnapperProfile.Rect Bounds { get; set; }
        [Browsable(false)]
        public WindowSnapperProfile.Rect WorkingArea { get; set; }
        [DefaultValue(false)]
        public bool Primary { get; set; }
        [DefaultValue(null)]
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets the current DPI scale percentage
        /// </summary>
        /// <returns></returns>
        public int GetDPIScale()
        {
            // Starts at 96, the value that yields 100 percent. If GetDpi throws, the fallback
            // reads the value from a display device context, and returns 100 when no context can
            // be created.
            uint uiDpiX = 96;
            uint uiDpiY = 96;
            try
            {
                this.GetDpi(DpiType.Effective, out uiDpiX, out uiDpiY);
            }
            catch
            {
                //This type of query isn't supported without special handlers, which require much heavier libraries to provide. Might as well query for LOGPIXELSX screen info for a more generic basic approach. See https://msdn.microsoft.com/en-us/library/dn302154(v=vs.85).aspx
                IntPtr hdc = WindowPlacement.CreateDC("DISPLAY", null, null, IntPtr.Zero);
                if (hdc == IntPtr.Zero) return 100;
                uiDpiX = (uint)WindowPlacement.GetDeviceCaps(hdc, 88);
                WindowPlacement.DeleteDC(hdc);
            }
            // The result is DPI/96 × 100, truncated: 144 gives 150, 120 gives 125 and 100 gives
            // 104.
            float percentage = (float)uiDpiX / 96;
            return (int)(percentage * 100.0f);
        }
        /// <summary>
        /// Recomputed on every read, and any assigned value is discarded.
        /// </summary>
        public int DPIScale { get { return GetDPIScale(); } set { } }

        /// <summary>
        /// Gets the DPI of the display, as the framework gives it (the desktop's, for any DpiType)
        /// </summary>
        public void GetDpi(DpiType type, out uint dpiX, out uint dpiY)
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpiX = (uint)g.DpiX;
                dpiY = (uint)g.DpiY;
            }
        }

        public override string ToString()
        {
            return this.DeviceName;
        }
    }
}
