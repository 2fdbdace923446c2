/*
 * Describes a window layout and turns it into an InnerSpace settings tree for export. The layout
 * covers the screen regions game windows can occupy, the main window's placement and border, and
 * the snapping, focus, rollover and hotkey options. Copy deep-copies the nested rectangles, styles
 * and key combos so two profiles share no mutable parts. GenerateInnerSpaceSettings first checks
 * that each character set pointing at this exact profile has enough regions, throwing
 * InnerSpaceExportException if one does not. It then writes top-level settings, an optional Main
 * Window set, and a Regions set with one numbered child per region. OnImported merges an imported
 * profile into the toolkit's window layouts, asking the user how to settle name clashes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

using ISBoxer_Toolkit.Utils;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Forms;
using static ISBoxer_Toolkit.Localizers;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Configs
{
    public class WindowSnapperProfile : IDescribable, INamed, IImportable
    {
        /// <summary>
        /// A bare MainWindowStyle defaults to an ApplicationDefined border, but a new profile
        /// starts with no border.
        /// </summary>
        public WindowSnapperProfile()
        {
            this.AlwaysOnTop = true;
            this.SometimesOnTop = true;
            this.EnableSnapping = true;
            this.DisableAlwaysDeactivate = true;
            this.MainWindow = new MainWindowStyle()
            {
                Border = MainWindowStyle.BorderStyle.None,
            };
        }

        /// <summary>
        /// Chaining to this() applies the defaults first, so anything Copy skips when the source's
        /// value is null, such as MainWindow, keeps its default.
        /// </summary>
        public WindowSnapperProfile(WindowSnapperProfile copyfrom)
            : this()
        {
            this.Copy(copyfrom);
        }

        public void Copy(WindowSnapperProfile copyfrom)
        {
            if (null == copyfrom) return;
            this.Description = copyfrom.Description;
            this.DisableInstantSwap = copyfrom.DisableInstantSwap;
            this.DisableAlwaysDeactivate = copyfrom.DisableAlwaysDeactivate;
            this.FocusFollowsMouse = copyfrom.FocusFollowsMouse;
            this.EnableSnapping = copyfrom.EnableSnapping;
            this.SnapOnSlotActivateKey = copyfrom.SnapOnSlotActivateKey;
            // Key combos and keys are copied into new objects, so editing one profile's hotkeys
            // cannot change the other's.
            if (null != copyfrom.DraggableModeCombo)
                this.DraggableModeCombo = new ISKeyCombo(copyfrom.DraggableModeCombo);
            else
                this.DraggableModeCombo = null;
            this.Name = copyfrom.Name;
            this.PiPSqueak = copyfrom.PiPSqueak;
            // The region list is always replaced, even when the source has none, so the copy never
            // shares the source's list or keeps its own old regions.
            this.Regions = new List<Rect>();
            if (null != copyfrom.MainWindow)
                this.MainWindow = new MainWindowStyle(copyfrom.MainWindow);
            if (null != copyfrom.Regions)
                foreach (Rect r in copyfrom.Regions)
                    this.Regions.Add(new Rect(r));
            // The RollOverStyle copy constructor returns defaults for a null source, so Rollover
            // is never null after Copy.
            this.Rollover = new RollOverStyle(copyfrom.Rollover);
            if (null != copyfrom.SnapCombo)
                this.SnapCombo = new ISKeyCombo(copyfrom.SnapCombo);
            else
                this.SnapCombo = null;
            if (null != copyfrom.SnapIgnoreCombo)
                this.SnapIgnoreCombo = new ISKeyCombo(copyfrom.SnapIgnoreCombo);
            else
                this.SnapIgnoreCombo = null;
            if (null != copyfrom.WheelSwitcherKey)
                this.WheelSwitcherKey = new ISKey(copyfrom.WheelSwitcherKey);
            else
                this.WheelSwitcherKey = null;
            this.AlwaysOnTop = copyfrom.AlwaysOnTop;
            this.SometimesOnTop = copyfrom.SometimesOnTop;
            this.FocusClick = copyfrom.FocusClick;
            this.RenderSize = copyfrom.RenderSize;
            if (null != copyfrom.UserScreenSet)
            {
                this.UserScreenSet = new UserScreenSet(copyfrom.UserScreenSet);
            }
            else
            {
                this.UserScreenSet = null;
            }
        }

        public bool OnImported()
        {
            WindowLayout wl;
            // The loop runs until the layout is stored or the user gives up. Rename only leaves
            // the switch, so the next pass checks the new name for another clash. Only Stop
            // returns false; Skip still returns true so an import batch can go on.
            while (true)
            {
                wl = Program.ToolkitProfile.FindWindowLayout(this.Name);
                if (null == wl)
                {
                    // An imported profile is wrapped in a new WindowLayout rather than stored
                    // directly.
                    Program.ToolkitProfile.WindowLayouts.Add(new WindowLayout(this));
                    return true;
                }
                else
                {
                    using (ImportConflict ic = new ImportConflict(Terms.WindowLayout, this.Name))
                    {
                    ic.ShowDialog();
                    switch (ic.Resolution)
                    {
                        case ImportConflict.ImportResolution.Rename:
                            this.Name = ic.NewName;
                            break;
                        case ImportConflict.ImportResolution.Replace:
                            // Keeps the existing layout object and overwrites its contents from
                            // this profile.
                            wl.Copy(this);
                            return true;
                        case ImportConflict.ImportResolution.Skip:
                            return true;
                        case ImportConflict.ImportResolution.Stop:
                            return false;
                    }
                    }
                }
            }
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public UserScreenSet UserScreenSet { get; set; }

        public bool EnableSnapping { get; set; }
        public bool SnapOnSlotActivateKey { get; set; }
        public ISKeyCombo SnapCombo { get; set; }
        public bool PiPSqueak { get; set; }
        public List<Rect> Regions { get; set; }
        public RollOverStyle Rollover { get; set; }
        public MainWindowStyle MainWindow { get; set; }
        public ISKey WheelSwitcherKey { get; set; }
        public ISKeyCombo SnapIgnoreCombo { get; set; }
        public ISKeyCombo DraggableModeCombo { get; set; }
        public bool AlwaysOnTop { get; set; }
        public bool SometimesOnTop { get; set; }
        /// <summary>
        /// Null means unset, and then no Focus Click setting is exported.
        /// </summary>
        public NullableBool FocusClick { get; set; }

        /// <summary>
        /// An empty Size (0 by 0) means no render width or height is exported.
        /// </summary>
        public Size RenderSize { get; set; }

        public bool FocusFollowsMouse { get; set; }
        public bool DisableInstantSwap { get; set; }
        public bool DisableAlwaysDeactivate { get; set; }

        public List<CharacterSet> GetCharacterSets()
        {
            List<CharacterSet> rv = new List<CharacterSet>();
            if (null != Program.ToolkitProfile.CharacterSets)
            {
                foreach (CharacterSet cs in Program.ToolkitProfile.CharacterSets)
                {
                    // Matches by reference, not by name, so only sets holding this exact instance
                    // are returned. The result is an empty list when the profile has no character
                    // sets.
                    if (null != cs.WindowSnapperSettings && object.ReferenceEquals(cs.WindowSnapperSettings, this))
                    {
                        rv.Add(cs);
                    }
                }
            }
            return rv;
        }

        public Set GenerateInnerSpaceSettings()
        {
            // The available regions are each entry in Regions, plus the main window's region when
            // one is set.
            int numRegions = 0;

            if (null != this.Regions) numRegions += this.Regions.Count;
            if (null != this.MainWindow && null != this.MainWindow.Region)
                numRegions++;

            foreach (CharacterSet cs in Program.ToolkitProfile.CharacterSets)
            {
                if (object.ReferenceEquals(cs.WindowSnapperSettings, this) && null != cs.Slots)
                {
                    int numRequired = cs.Slots.Count;
                    // Any snapping trigger needs one spare region beyond the slots unless
                    // PiPSqueak is on. For example, 3 slots with snapping on and PiPSqueak off
                    // need 4 regions. Two Regions plus a main window region give only 3, so this
                    // throws.
                    if (this.EnableSnapping || this.SnapOnSlotActivateKey || null != this.SnapCombo)
                    {
                        if (false == this.PiPSqueak)
                        {
                            numRequired++;
                        }
                    }

                    if (numRequired > numRegions)
                    {
                        throw new InnerSpaceExportException(
                            "Window Layout '" + this.Name + "' does not have enough Regions for Character Set '" + cs.Name + "'." + Environment.NewLine + Environment.NewLine +
                            "The current configuration of this Window Layout requires " + numRequired + " Regions for this Character Set, but the Window Layout has only " + numRegions + " Regions defined. " +
                            "If you do not want Slot 1 to require an additional Region, change the 'Region 2 is used for' option in the Regions panel.");
                    }
                }
            }
            Set top = new Set(this.Name);
            top.Add(new Setting("PiPSqueak", this.PiPSqueak));
            // Focus Follows Mouse is exported true only when a snap trigger (slot activate key or
            // snap combo) is also set. Always Deactivate below is the reverse: it is true only
            // when neither trigger is set and it is not disabled.
            top.Add(new Setting("Focus Follows Mouse", this.FocusFollowsMouse && (this.SnapOnSlotActivateKey || null != this.SnapCombo)));
            top.Add(new Setting("Enable Snapping", this.EnableSnapping));
            top.Add(new Setting("Instant Swap", (false == this.DisableInstantSwap)));
            top.Add(new Setting("Always Deactivate", (false == this.DisableAlwaysDeactivate && false == this.SnapOnSlotActivateKey && null == this.SnapCombo)));
            top.Add(new Setting("Snap on Slot Activate Key", this.SnapOnSlotActivateKey));
            // Hotkeys are exported in their NumericCombo form, and only when they are set.
            if (null != this.SnapCombo)
                top.Add(new Setting("Snap Hotkey", this.SnapCombo.NumericCombo));
            if (null != this.FocusClick)
                top.Add(new Setting("Focus Click", this.FocusClick.Value));
            top.Add(new Setting("Always On Top", this.AlwaysOnTop));
            top.Add(new Setting("Sometimes On Top", this.SometimesOnTop));
            if (null != this.Rollover)
            {
                top.Add(new Setting("RollOver Enabled", this.Rollover.Enabled));
                top.Add(new Setting("RollOver Scale", this.Rollover.Scale));
                top.Add(new Setting("Rollover RollUp Enabled", this.Rollover.Rollup));
                top.Add(new Setting("Rollover RollUp Frames", this.Rollover.Frames));
            }
            if (null != this.WheelSwitcherKey)
                top.Add(new Setting("WheelSwitcher Key", this.WheelSwitcherKey.ToString()));
            if (null != this.SnapIgnoreCombo)
                top.Add(new Setting("Snap Ignore Hotkey", this.SnapIgnoreCombo.NumericCombo));
            if (null != this.DraggableModeCombo)
                top.Add(new Setting("Draggable Mode Hotkey", this.DraggableModeCombo.NumericCombo));

            Set mainSet;
            if (null != this.MainWindow)
            {
                mainSet = new Set("Main Window");
                top.Add(mainSet);
                // ApplicationDefined writes no Border setting at all.
                if (MainWindowStyle.BorderStyle.ApplicationDefined != this.MainWindow.Border)
                {
                    mainSet.Add(new Setting("Border", MainWindow.Border.ToString()));
                }
                if (null != this.MainWindow.Region)
                {
                    this.MainWindow.Region.GenerateInnerSpaceSettings(mainSet);
                    // add the associated monitor if possible
                    if (null != this.UserScreenSet)
                    {
                        // The monitor is the user screen holding the region's center point. No
                        // Monitor setting is written when no screen matches or the screen has no
                        // device name.
                        UserScreen us = this.UserScreenSet.FromPoint(this.MainWindow.Region.CenterPoint);
                        if (null != us)
                        {
                            if (false == String.IsNullOrEmpty(us.DeviceName))
                            {
                                mainSet.Add(new Setting("Monitor", us.DeviceName));
                            }
                        }
                    }
                }
            }
            // Skipped for an empty size, so the export carries render dimensions only when both
            // were given.
            if (false == this.RenderSize.IsEmpty)
            {
                top.Add(new Setting("Render Width", this.RenderSize.Width));
                top.Add(new Setting("Render Height", this.RenderSize.Height));
            }
            Set regionsSet = new Set("Regions");
            top.Add(regionsSet);
            if (null != this.Regions)
            {
                for (int i = 0; i < this.Regions.Count; i++)
                {
                    // Region sets are numbered from 1, so Regions[0] is exported as "1".
                    Set regionSet = new Set((i + 1).ToString());
                    this.Regions[i].GenerateInnerSpaceSettings(regionSet);
                    // add the associated monitor if possible
                    if (null != this.UserScreenSet)
                    {
                        UserScreen us = this.UserScreenSet.FromPoint(this.Regions[i].CenterPoint);
                        if (null != us)
                        {
                            if (false == String.IsNullOrEmpty(us.DeviceName))
                            {
                                regionSet.Add(new Setting("Monitor", us.DeviceName));
                            }
                        }
                    }
                    regionsSet.Add(regionSet);
                }
            }
            return top;
        }

        public override string ToString()
        {
            return this.Name;
        }

        public bool Store(string filename)
        {
            // Wraps the profile in a Box and writes it to filename, returning the Box's result.
            return Box.BoxObject(this).Store(filename);
        }

        [Serializable]
        public class Rect
        {
            public Rect() { }

            public Rect(Rect r)
            {
                // A null source leaves all four values at 0.
                if (null == r) return;
                this.Location = r.Location;
                this.Size = r.Size;
            }

            public Rect(Rectangle r)
            {
                this.Location = r.Location;
                this.Size = r.Size;
            }

            public Rect(Size sz)
            {
                this.Size = sz;
            }

            [XmlIgnore]
            public Size Size
            {
                get { return new Size(this.Width, this.Height); }
                set
                {
                    this.Width = value.Width;
                    this.Height = value.Height;
                }
            }

            [XmlIgnore]
            public Point Location
            {
                get { return new Point(this.Left, this.Top); }
                set
                {
                    this.Left = value.X;
                    this.Top = value.Y;
                }
            }

            [XmlIgnore]
            [Browsable(false)]
            public Point CenterPoint
            {
                get
                {
                    // Integer division truncates: Left 100 and Width 801 give X = 100 + 400 = 500.
                    return new Point(this.Left + this.Width / 2, this.Top + this.Height / 2);
                }
            }

            [XmlIgnore]
            public Point BottomRight
            {
                get { return new Point(this.Right, this.Bottom); }
                set
                {
                    this.Right = value.X;
                    this.Bottom = value.Y;
                }
            }


            [XmlIgnore]
            public double AspectRatio
            {
                get
                {
                    try
                    {
                        // Zero height returns 0 instead of dividing. For example, Width 1920 and
                        // Height 1080 give about 1.78.
                        if (0 == Height) return 0.0f;
                        return (double)Width / Height;
                    }
                    catch
                    {
                        return 0.0f;
                    }
                }
            }

            [DefaultValue(0)]
            public int Left { get; set; }

            [DefaultValue(0)]
            public int Top { get; set; }

            [DefaultValue(0)]
            public int Width { get; set; }

            [DefaultValue(0)]
            public int Height { get; set; }

            /// <summary>
            /// Moves the top edge by diff while the bottom edge stays put. For example, Top 10,
            /// Height 100 and diff 5 give Top 15 and Height 95, with Bottom still 110. A negative
            /// diff grows the rectangle upward.
            /// </summary>
            public void SlideTop(int diff)
            {
                this.Top += diff;
                this.Height -= diff;
            }

            /// <summary>
            /// Same as SlideTop but horizontal: the left edge moves and Right stays fixed.
            /// </summary>
            public void SlideLeft(int diff)
            {
                this.Left += diff;
                this.Width -= diff;
            }

            [XmlIgnore]
            public int Right
            {
                get { return this.Left + this.Width; }
                // Changes Width and keeps Left, so a value below Left gives a negative Width.
                set { this.Width = value - Left; }
            }

            [XmlIgnore]
            public int Bottom
            {
                get { return this.Top + this.Height; }
                set { this.Height = value - Top; }
            }

            [XmlIgnore]
            public Rectangle Rectangle
            {
                get { return new Rectangle(Left, Top, Width, Height); }
                set
                {
                    this.Location = value.Location;
                    this.Size = value.Size;
                }
            }

            public bool Contains(Point pt)
            {
                // All four edges are inclusive, so a point exactly on Right or Bottom counts as
                // inside, unlike System.Drawing.Rectangle.Contains.
                if (pt.X < this.Left) return false;
                if (pt.X > this.Right) return false;
                if (pt.Y < this.Top) return false;
                if (pt.Y > this.Bottom) return false;
                return true;
            }

            /// <summary>
            /// Writes Top, Left, Width and Height into set; callers add any Monitor setting
            /// afterwards.
            /// </summary>
            public void GenerateInnerSpaceSettings(Set set)
            {
                set.Add(new Setting("Top", this.Top));
                set.Add(new Setting("Left", this.Left));
                set.Add(new Setting("Width", this.Width));
                set.Add(new Setting("Height", this.Height));
            }
        }

        /// <summary>
        /// Region stays null when the main window has no placement of its own, and then it adds no
        /// region to the count or export.
        /// </summary>
        public class MainWindowStyle
        {
            public MainWindowStyle()
            {
                this.Border = BorderStyle.ApplicationDefined;
            }

            public MainWindowStyle(MainWindowStyle copyfrom)
            {
                // The region is copied into a new Rect only when present; otherwise it stays null.
                if (null != copyfrom.Region)
                    this.Region = new WindowSnapperProfile.Rect(copyfrom.Region);
                this.Border = copyfrom.Border;
            }

            public Rect Region { get; set; }
            public BorderStyle Border { get; set; }

            public enum BorderStyle
            {
                None,
                Thin,
                Thick,
                ApplicationDefined
            }
        }

        /// <summary>
        /// Exported as four settings (enabled, scale, rollup, frames). With the parameterless
        /// constructor all four start at false or zero.
        /// </summary>
        public class RollOverStyle
        {
            public RollOverStyle() { }

            public RollOverStyle(RollOverStyle copyfrom)
            {
                if (null == copyfrom) return;
                this.Enabled = copyfrom.Enabled;
                this.Scale = copyfrom.Scale;
                this.Rollup = copyfrom.Rollup;
                this.Frames = copyfrom.Frames;
            }

            public bool Enabled { get; set; }
            public float Scale { get; set; }
            public bool Rollup { get; set; }
            public uint Frames { get; set; }
        }

        public enum RegionType
        {
            Reset = 0,
            Foreground = 1,
            Background = 2
        }
    }
}
