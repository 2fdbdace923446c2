/*
 * Edits a window layout's regions and swap groups through a WindowLayoutView canvas and three tabs
 * of combos and text fields. Each region is drawn by a WindowLayoutRegionControl whose Tag holds a
 * RegionInfo. The same RegionInfo objects fill the region and swap group combos, and their Number
 * is the region's index in the view. The SelectedRegion property ties the canvas, the region combo
 * and the editor fields together: setting it changes border widths, syncs the combo and refreshes
 * the fields. Edits made in focused fields write straight into the selected RegionInfo's region or
 * control, or into the page's swap group list, and the Regions getter reads control geometry back
 * into the regions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls.WindowLayoutV2;

namespace ISBoxer_Toolkit.Pages.Leaf {
    /// <summary>
    /// This page edits one WindowLayout's regions and swap groups on RegionInfo and _SwapGroups
    /// objects it builds itself. ApplyChanges, through Apply or Finish, assigns copies of them to
    /// WindowLayout, and ResetChanges reloads them from it.
    /// </summary>
    class WindowLayoutRegionsPage :ISBoxerPageBase {
        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowLayout WindowLayout { get; private set; }
        // Private
        private const int MaxSwapGroups = 8;
        /// <summary>
        /// True between a RegionMouseDown and the next RegionMouseUp, so that mouse moves during a
        /// drag keep the position and size fields current.
        /// </summary>
        private bool mousedown;
        private RegionInfo _PreviouslySelectedRegion = null;
        private RegionInfo _SelectedRegion = null;
        /// <summary>
        /// Border colours by swap group, indexed modulo the list's eight entries in
        /// GetSwapGroupColor.
        /// </summary>
        private List<Color> SwapGroupColors;

        // Designer
        private IContainer components = null;
        private WindowLayoutView windowLayoutView1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ComboBox comboSelectedSwapGroup;
        private Label label1;
        private ComboBox comboSwapGroupForegroundRegion;
        private Label label3;
        private Label label2;
        private ComboBox comboSwapGroupResetRegion;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label6;
        private Button buttonAddRegion;
        private Button buttonRemoveRegion;
        private ComboBox comboSelectedRegion;
        private NumericUpDown numericCharacterSetSlot;
        private Label label4;
        private ComboBox comboRegionSwapGroup;
        private Label label5;
        private ComboBox comboBorderStyle;
        private Label label7;
        private ComboBox comboAlwaysOnTop;
        private Label label8;
        private TabPage tabPage3;
        private Label label10;
        private Button buttonSyncSelectedComputer;
        private ComboBox comboSelectedComputer;
        private Button buttonSyncCurrentComputer;
        private Label label9;
        private GroupBox groupBox3;
        private Label label11;
        private Label label13;
        private TextBox textBottomRight;
        private TextBox textPosition;
        private Label label12;
        private ComboBox comboSize;

        // Constructor
        public WindowLayoutRegionsPage(WindowLayout wlayout) {
            // Must be set before ResetChanges below, which reads the layout's regions and swap
            // groups.
            this.WindowLayout = wlayout;
            InitializeComponent();
            // Swap Group Colors
            SwapGroupColors = new List<Color> {
                Color.White,
                Color.Red,
                Color.Yellow,
                Color.Purple,
                Color.DarkBlue,
                Color.Olive,
                Color.Brown,
                Color.Maroon
            };
            // Setup UI
            for (int i=1;i<=MaxSwapGroups;i++) {
                // The combos hold the ints 1 to 8, so item index i-1 equals the zero-based swap
                // group and the index into SwapGroups.
                comboRegionSwapGroup.Items.Add(i);
                comboSelectedSwapGroup.Items.Add(i);
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            menu.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            this.ContextMenuStrip = menu;
            // The designer leaves the view in View mode, and it is switched to Edit here.
            windowLayoutView1.ViewMode = WindowLayoutViewModeEnum.Edit;
            // Loads the regions and swap groups before the mouse and region combo handlers are
            // attached, so the initial load does not run through them.
            ResetChanges();
            windowLayoutView1.RegionMouseDown += new MouseEventHandler(windowLayoutView1_RegionMouseDown);
            windowLayoutView1.RegionMouseMove += new MouseEventHandler(windowLayoutView1_RegionMouseMove);
            windowLayoutView1.RegionMouseUp += new MouseEventHandler(windowLayoutView1_RegionMouseUp);
            comboSelectedRegion.SelectedIndexChanged += new EventHandler(comboSelectedRegion_SelectedIndexChanged);
            // Runs SelectedSwapGroupChanged for group 0, which reads SwapGroups, so it has to come
            // after ResetChanges has filled that list.
            comboSelectedSwapGroup.SelectedIndex = 0;
            // TextUpdate catches typed sizes, while SelectedIndexChanged, wired in the designer
            // code, catches sizes picked from the list.
            comboSize.TextUpdate += new EventHandler(comboSize_TextUpdate);
        }
        // Events

        private void windowLayoutView1_RegionMouseUp(object sender, MouseEventArgs e) {
            mousedown = false;
        }

        private void windowLayoutView1_RegionMouseMove(object sender, MouseEventArgs e) {
            if (mousedown) UpdateRegionInfo();
        }

        private void comboSelectedRegion_SelectedIndexChanged(object sender, EventArgs e) {
            RegionInfo ri = comboSelectedRegion.SelectedItem as RegionInfo;
            if (ri == null) { SelectedRegion = null; } else { SelectedRegion = ri; }
        }

        private void windowLayoutView1_RegionMouseDown(object sender, MouseEventArgs e) {
            mousedown = true;
            WindowLayoutRegionControl wlrc = sender as WindowLayoutRegionControl;
            // AddRegion stores the control's RegionInfo in its Tag.
            SelectedRegion = wlrc.Tag as RegionInfo;
        }

        // Regions

        private void ClearRegions() {
            windowLayoutView1.ClearRegions();
            this.comboSwapGroupForegroundRegion.Items.Clear();
            this.comboSwapGroupResetRegion.Items.Clear();
            this.comboSelectedRegion.Items.Clear();
            // Add "None" options
            RegionInfo none = new RegionInfo(null, null, -1);
            this.comboSwapGroupForegroundRegion.Items.Add(none);
            this.comboSwapGroupResetRegion.Items.Add(none);
        }
        private void AddRegion(WindowLayout.Region r) {
            WindowLayoutRegionControl wlrc = windowLayoutView1.AddRegion(r.Rect, WindowLayoutRegionControl.ColorSchemeEnum.Green);
            wlrc.ColorScheme = WindowLayoutRegionControl.ColorSchemeEnum.Black;
            // Labels are one-based: the first region is shown as "1" and gets Number 0, which is
            // its index in the view and in comboSelectedRegion.
            wlrc.RegionText = windowLayoutView1.Regions.Count.ToString();
            wlrc.BorderColor = GetSwapGroupColor(r.SwapGroup);
            RegionInfo ri = new RegionInfo(wlrc, r, windowLayoutView1.Regions.Count - 1);
            wlrc.Tag = ri;
            comboSelectedRegion.Items.Add(ri);
            comboSwapGroupForegroundRegion.Items.Add(ri);
            comboSwapGroupResetRegion.Items.Add(ri);
            // Only the first region added after the selection becomes null is selected; later
            // additions leave the selection alone.
            if (SelectedRegion == null) SelectedRegion = ri;
        }
        private void SelectRegionInCombo(RegionInfo value) {
            var selectedItem = comboSelectedRegion.SelectedItem as RegionInfo;
            // Skipping an item that is already selected avoids setting SelectedIndex again and
            // firing the combo's handler.
            if (selectedItem != null && selectedItem == value) return; // don't care
            for (int i = 0; i < comboSelectedRegion.Items.Count; i++) {
                RegionInfo item = comboSelectedRegion.Items[i] as RegionInfo;
                // Equals matches on Number, so an item with the same index is found even if it is
                // a different RegionInfo object.
                if (item.Equals(value)) {
                    comboSelectedRegion.SelectedIndex = i;
                    return;
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private RegionInfo SelectedRegion {
            get { return _SelectedRegion; }
            set {
                // Compares references because != is not overloaded, so reassigning the current
                // object does nothing; this ends the round trip through comboSelectedRegion's
                // handler, which assigns the item back.
                if (_SelectedRegion != value) {
                    _PreviouslySelectedRegion = _SelectedRegion;
                    if (_SelectedRegion != null && _SelectedRegion.Control != null) {
                        // Border width shows the selection: 3 for unselected regions and 6 for the
                        // selected one.
                        _SelectedRegion.Control.BorderSize = 3;
                    }
                    _SelectedRegion = value;
                    if (_SelectedRegion != null) {
                        if (_SelectedRegion.Control != null) {
                            _SelectedRegion.Control.BorderSize = 6;
                        }
                        SelectRegionInCombo(value);
                    } else {
                        // Clearing the combo fires its handler, which assigns null again and is
                        // ignored by the check above.
                        comboSelectedRegion.SelectedIndex = -1;
                    }
                    SelectedRegionChanged();
                }
            }
        }

        private static string SizeToString(Size size) {
            return size.Width.ToString()
                + "x"
                + size.Height.ToString();
        }
        private static string PointToString(Point point) {
            return point.X.ToString()
                + ","
                + point.Y.ToString();
        }
        /// <summary>
        /// Expects "WxH". For example, "800x600" gives 800 by 600, while "800x", "a x b" or "1x2x3"
        /// return false and leave Size.Empty, because parse errors are caught.
        /// </summary>
        private static bool StringToSize(string str, out Size size) {
            size = Size.Empty;
            try {
                string[] info = str.Split('x');
                if (info.Length == 2) {
                    size = new Size(int.Parse(info[0]), int.Parse(info[1]));
                    return true;
                }
            } catch {}
            return false;
        }
        /// <summary>
        /// Expects "X,Y". For example, "10,-20" gives (10, -20), and any other shape returns false
        /// with Point.Empty.
        /// </summary>
        private static bool StringToPoint(string str, out Point pt) {
            pt = Point.Empty;
            try {
                string[] info = str.Split(',');
                if (info.Length == 2) {
                    pt = new Point(int.Parse(info[0]), int.Parse(info[1]));
                    return true;
                }
            } catch {}
            return false;
        }

        /// <summary>
        /// Enables the six editable fields only while a region is selected. The read-only
        /// bottom-right box is not toggled.
        /// </summary>
        private void SelectedRegionChanged() {
            if (SelectedRegion == null) {
                this.textPosition.Enabled = false;
                this.comboSize.Enabled = false;
                this.numericCharacterSetSlot.Enabled = false;
                this.comboBorderStyle.Enabled = false;
                this.comboAlwaysOnTop.Enabled = false;
                this.comboRegionSwapGroup.Enabled = false;
                return;
            }
            this.textPosition.Enabled = true;
            this.comboSize.Enabled = true;
            this.numericCharacterSetSlot.Enabled = true;
            this.comboBorderStyle.Enabled = true;
            this.comboAlwaysOnTop.Enabled = true;
            this.comboRegionSwapGroup.Enabled = true;
            UpdateRegionInfo();
        }

        private void UpdateRegionInfo() {
            // Expects SelectedRegion to be set: SelectedRegionChanged checks it, and mouse moves
            // come only after a mouse down has set it from the control's Tag.
            WindowLayout.Region region = SelectedRegion.Region;
            if (region == null) return;
            numericCharacterSetSlot.Value = region.CharacterSetSlot;
            // The combo lists 1..8 while SwapGroup is zero-based, so SwapGroup 2 shows as "3".
            // A SwapGroup of MaxSwapGroups or more shows blank, because SelectedIndex accepts only
            // an existing item or -1.
            comboRegionSwapGroup.SelectedIndex = region.SwapGroup < MaxSwapGroups ? (int)region.SwapGroup : -1;
            comboBorderStyle.Text = region.BorderStyle.ToString();
            comboAlwaysOnTop.Text = region.AlwaysOnTopMode.ToString();
            WindowLayoutRegionControl wlrc = SelectedRegion.Control;
            if (wlrc == null) return;
            Point topLeft = SelectedRegion.Control.WindowLayoutPoint.VirtualPoint;
            Size size = SelectedRegion.Control.WindowLayoutSize.VirtualSize;
            // Point plus Size offsets the corner. For example, (100,50) with 640x480 gives a
            // bottom right of (740,530).
            Point bottomRight = topLeft + size;
            // Writing these fields while they are unfocused does not write back, because their
            // handlers return unless the control is focused.
            textPosition.Text = PointToString(topLeft);
            textBottomRight.Text = PointToString(bottomRight);
            comboSize.Text = SizeToString(size);
        }

        private void SelectedSwapGroupChanged() {
            bool enabled = true;
            // SelectedIndex is -1 when no group is picked, which disables both region combos.
            if (comboSelectedSwapGroup.SelectedIndex < 0) { enabled = false; }
            this.comboSwapGroupForegroundRegion.Enabled = enabled;
            this.comboSwapGroupResetRegion.Enabled = enabled;
            UpdateSwapGroupInfo();
        }
        private void UpdateSwapGroupInfo() {
            if (comboSelectedSwapGroup.SelectedIndex < 0) return;
            // Combo index 0 to 7 is also the index into SwapGroups, which the setter pads to at
            // least eight entries.
            WindowLayout.SwapGroup sg = SwapGroups[comboSelectedSwapGroup.SelectedIndex];
            ComboSelectRegionNumber(comboSwapGroupResetRegion, sg.ResetRegion);
            ComboSelectRegionNumber(comboSwapGroupForegroundRegion, sg.ActiveRegion);
        }
        private Color GetSwapGroupColor(uint SwapGroup) {
            // For example, SwapGroup 9 gives 9 % 8 = 1, which is Red.
            return SwapGroupColors[(int)(SwapGroup % SwapGroupColors.Count)];
        }
        private List<WindowLayout.Region> Regions {
            get {
                List<WindowLayout.Region> rlist = new List<WindowLayout.Region>();
                foreach (WindowLayoutRegionControl wlrc in windowLayoutView1.Regions) {
                    RegionInfo ri = wlrc.Tag as RegionInfo;
                    WindowLayout.Region r = ri.Region;
                    // Copies each control's current virtual location and size into its
                    // RegionInfo's own Region, so moves and resizes made on the canvas are in the
                    // returned list. The list holds those same Region objects, in view order.
                    r.Rect.Location = wlrc.WindowLayoutPoint.VirtualPoint;
                    r.Rect.Size = wlrc.WindowLayoutSize.VirtualSize;
                    rlist.Add(r);
                }
                return rlist;
            }
            set {
                ClearRegions();
                if (value != null) {
                    foreach (WindowLayout.Region r in value) {
                        this.AddRegion(r);
                    }
                }
                // With no regions, nothing sets SelectedRegion, so this call brings the field
                // enable state up to date.
                if (windowLayoutView1.Regions.Count < 1) {
                    SelectedRegionChanged();
                }
            }
        }
        private List<WindowLayout.SwapGroup> SwapGroups {
            get { return _SwapGroups; }
            set {
                _SwapGroups = new List<WindowLayout.SwapGroup>();
                if (value != null) {
                    foreach (WindowLayout.SwapGroup sg in value) {
                        // Each group is rebuilt through WindowLayout.SwapGroup's constructor that
                        // takes a group, and edits on the page go to this list.
                        _SwapGroups.Add(new WindowLayout.SwapGroup(sg));
                    }
                }
                //Note: we always template out the swap groups.
                while (_SwapGroups.Count < MaxSwapGroups) {
                    // For example, a layout with three groups gets entries 3 to 7 added, each with
                    // DeactivateSwapGroup set to its own index. A list of more than eight groups
                    // is kept whole, but the combo offers only the first eight.
                    _SwapGroups.Add(new WindowLayout.SwapGroup() { DeactivateSwapGroup = (uint)_SwapGroups.Count });
                }
            }
        }
        private List<WindowLayout.SwapGroup> _SwapGroups;

        // ISBoxerPageBase Implementation

        public override void ResetChanges() {
            // Regions are set before SwapGroups, and both are set before the constructor selects
            // swap group 0.
            this.Regions = WindowLayout.Regions;
            this.SwapGroups = WindowLayout.SwapGroups;
        }

        public override void ApplyChanges() {
            // ConvertAll builds a new SwapGroup and a new Region per entry, so the layout receives
            // objects separate from the page's lists. The Regions getter first pulls in the canvas
            // geometry.
            WindowLayout.SwapGroups = SwapGroups.ConvertAll(sg => new WindowLayout.SwapGroup(sg));
            WindowLayout.Regions = Regions.ConvertAll(r => new WindowLayout.Region(r));
        }

        public override bool Finish() {
            // If the base page rejects Finish, nothing is applied and false is returned.
            if (false == base.Finish()) return false;
            ApplyChanges();
            return true;
        }

        private void OnUndo(object sender, EventArgs e) {
            ResetChanges();
        }
        private void OnApply(object sender, EventArgs e) {
            ApplyChanges();
        }

        /// <summary>
        /// Picks the item whose Number matches. For example, ActiveRegion 2 selects the third
        /// region at index 3, after the "&lt;NONE&gt;" entry. A number with no match, such as one
        /// past the last region, clears the selection.
        /// </summary>
        private void ComboSelectRegionNumber(ComboBox combo, int number) {
            for (int i = 0; i < combo.Items.Count; i++) {
                RegionInfo ri = combo.Items[i] as RegionInfo;
                if (ri.Number == number) {
                    combo.SelectedIndex = i;
                    return;
                }
            }
            combo.SelectedIndex = -1;
        }

        // Regions/Swap Groups
        private void comboSelectedSwapGroup_SelectedIndexChanged(object sender, EventArgs e) {
            SelectedSwapGroupChanged();
        }

        private void comboSwapGroupForegroundRegion_SelectedIndexChanged(object sender, EventArgs e) {
            // Acts only on user changes: programmatic selection through ComboSelectRegionNumber
            // happens while this combo is unfocused.
            if (false == comboSwapGroupForegroundRegion.Focused) return;
            if (comboSelectedSwapGroup.SelectedIndex == -1) return;
            WindowLayout.SwapGroup sg = SwapGroups[comboSelectedSwapGroup.SelectedIndex];
            try {
                RegionInfo ri = comboSwapGroupForegroundRegion.SelectedItem as RegionInfo;
                // Picking "<NONE>" stores -1. With no item selected, ri is null and the exception
                // is caught, leaving the group unchanged.
                sg.ActiveRegion = ri.Number;
                SelectedRegion = ri;
            }catch{}
        }

        private void comboSwapGroupResetRegion_SelectedIndexChanged(object sender, EventArgs e) {
            if (false == comboSwapGroupResetRegion.Focused) return;
            if (comboSelectedSwapGroup.SelectedIndex == -1) return;
            WindowLayout.SwapGroup sg = SwapGroups[comboSelectedSwapGroup.SelectedIndex];
            try {
                RegionInfo ri = comboSwapGroupResetRegion.SelectedItem as RegionInfo;
                sg.ResetRegion = ri.Number;
                SelectedRegion = ri;
            }catch{}
        }

        private void comboRegionSwapGroup_SelectedIndexChanged(object sender, EventArgs e) {
            if (false == comboRegionSwapGroup.Focused) return;
            if (SelectedRegion == null) return;
            WindowLayout.Region r = SelectedRegion.Region;
            if (r == null) return;
            if (comboRegionSwapGroup.SelectedIndex >= 0) {
                // Index 0, shown as "1", stores SwapGroup 0. A cleared combo also stores 0.
                r.SwapGroup = (uint)comboRegionSwapGroup.SelectedIndex;
            } else {
                r.SwapGroup = 0;
            }
        }
        private void buttonAddRegion_Click(object sender, EventArgs e) {
            // The new region takes the lowest character set slot no region has yet.
            List<WindowLayout.Region> regions = Regions;
            uint slot = 1;
            while (regions.Exists(r => r.CharacterSetSlot == slot)) slot++;
            // The new region is placed at the top-left of the view's first screen and sized
            // 640x480.
            Rectangle rect = new Rectangle(windowLayoutView1.UserScreenSet.AllScreens[0].Bounds.Location, new Size(640, 480));
            AddRegion(new WindowLayout.Region() { CharacterSetSlot = slot, Rect = new WindowSnapperProfile.Rect(rect) });
        }

        private void buttonRemoveRegion_Click(object sender, EventArgs e) {
            // Swap groups refer to regions by Number, so those after the removed one move down
            // and those on it become -1. A selection kept from before Undo may be past the end.
            List<WindowLayout.Region> regions = Regions;
            if (SelectedRegion == null || SelectedRegion.Number >= regions.Count) return;
            int n = SelectedRegion.Number;
            regions.RemoveAt(n);
            foreach (WindowLayout.SwapGroup sg in SwapGroups) {
                // For example, removing n=1 turns ActiveRegion 3 into 2 and ResetRegion 1 into -1,
                // and leaves ActiveRegion 0 unchanged.
                if (sg.ActiveRegion >= n) sg.ActiveRegion = sg.ActiveRegion == n ? -1 : sg.ActiveRegion - 1;
                if (sg.ResetRegion >= n) sg.ResetRegion = sg.ResetRegion == n ? -1 : sg.ResetRegion - 1;
            }
            // Clearing the selection before the rebuild lets AddRegion select the first rebuilt
            // region instead of keeping the removed one's RegionInfo.
            SelectedRegion = null;
            // The rebuild renumbers the remaining regions from 0, matching the adjusted swap group
            // numbers, and UpdateSwapGroupInfo then shows them.
            Regions = regions;
            UpdateSwapGroupInfo();
        }

        private void comboAlwaysOnTop_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void comboBorderStyle_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void numericCharacterSetSlot_ValueChanged(object sender, EventArgs e) {
            // Ignores the change made by UpdateRegionInfo while the box is unfocused. Only typed
            // or spun values reach the region.
            if (false == numericCharacterSetSlot.Focused) return;
            if (SelectedRegion == null) return;
            WindowLayout.Region r = SelectedRegion.Region;
            if (r == null) return;
            r.CharacterSetSlot = (uint)numericCharacterSetSlot.Value;
        }

        private void comboSize_SelectedIndexChanged(object sender, EventArgs e) {
            if (false == comboSize.Focused) return;
            if (SelectedRegion == null) return;
            WindowLayoutRegionControl wlrc = SelectedRegion.Control;
            if (wlrc == null) return;
            Size size;
            // A parsable "WxH" resizes the selected control, and unparsable text leaves the
            // current size.
            if (StringToSize(comboSize.Text, out size)) {
                wlrc.WindowLayoutSize.VirtualSize = size;
            }

        }
        /// <summary>
        /// Runs on every keystroke, so partial text such as "80" or "800x" fails to parse and the
        /// size stays as it was until the text is complete.
        /// </summary>
        private void comboSize_TextUpdate(object sender, EventArgs e) {
            if (false == comboSize.Focused) return;
            if (SelectedRegion == null) return;
            WindowLayoutRegionControl wlrc = SelectedRegion.Control;
            if (wlrc == null) return;
            Size size;
            if (StringToSize(comboSize.Text, out size)) {
                wlrc.WindowLayoutSize.VirtualSize = size;
            }

        }
        private void textPosition_TextChanged(object sender, EventArgs e) {
            if (false == textPosition.Focused) return;
            if (SelectedRegion == null) return;
            WindowLayoutRegionControl wlrc = SelectedRegion.Control;
            if (wlrc == null) return;
            Point pt;
            // Moves the control once the text parses as "X,Y". The bottom-right box is refreshed
            // only by UpdateRegionInfo.
            if (StringToPoint(textPosition.Text, out pt)) {
                wlrc.WindowLayoutPoint.VirtualPoint = pt;
            }

        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the region editor tab, the swap group tab, the screens tab and the
        /// canvas. comboSelectedRegion's handler is wired in the constructor, not here.
        /// </summary>
        private void InitializeComponent() {
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.groupBox3 = new GroupBox();
            this.label11 = new Label();
            this.label13 = new Label();
            this.textBottomRight = new TextBox();
            this.textPosition = new TextBox();
            this.label12 = new Label();
            this.comboSize = new ComboBox();
            this.groupBox2 = new GroupBox();
            this.comboAlwaysOnTop = new ComboBox();
            this.label8 = new Label();
            this.comboBorderStyle = new ComboBox();
            this.label7 = new Label();
            this.comboRegionSwapGroup = new ComboBox();
            this.label5 = new Label();
            this.numericCharacterSetSlot = new NumericUpDown();
            this.label4 = new Label();
            this.label6 = new Label();
            this.buttonAddRegion = new Button();
            this.buttonRemoveRegion = new Button();
            this.comboSelectedRegion = new ComboBox();
            this.tabPage2 = new TabPage();
            this.groupBox1 = new GroupBox();
            this.label3 = new Label();
            this.comboSwapGroupForegroundRegion = new ComboBox();
            this.comboSwapGroupResetRegion = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.comboSelectedSwapGroup = new ComboBox();
            this.tabPage3 = new TabPage();
            this.label10 = new Label();
            this.buttonSyncSelectedComputer = new Button();
            this.comboSelectedComputer = new ComboBox();
            this.buttonSyncCurrentComputer = new Button();
            this.label9 = new Label();
            this.windowLayoutView1 = new WindowLayoutView();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.numericCharacterSetSlot)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            //
            // tabControl1
            //
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new Point(405, 4);
            this.tabControl1.MinimumSize = new Size(195, 351);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(195, 351);
            this.tabControl1.TabIndex = 1;
            //
            // tabPage1
            //
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.buttonAddRegion);
            this.tabPage1.Controls.Add(this.buttonRemoveRegion);
            this.tabPage1.Controls.Add(this.comboSelectedRegion);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(187, 325);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Regions";
            this.tabPage1.UseVisualStyleBackColor = true;
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.textBottomRight);
            this.groupBox3.Controls.Add(this.textPosition);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.comboSize);
            this.groupBox3.Location = new Point(6, 64);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(175, 95);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            //
            // label11
            //
            this.label11.Location = new Point(21, 64);
            this.label11.Name = "label11";
            this.label11.Size = new Size(48, 28);
            this.label11.TabIndex = 22;
            this.label11.Text = "Bottom Right";
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new Point(21, 16);
            this.label13.Name = "label13";
            this.label13.Size = new Size(44, 13);
            this.label13.TabIndex = 19;
            this.label13.Text = "Position";
            //
            // textBottomRight
            //
            this.textBottomRight.Location = new Point(68, 67);
            this.textBottomRight.Name = "textBottomRight";
            this.textBottomRight.ReadOnly = true;
            this.textBottomRight.Size = new Size(82, 20);
            this.textBottomRight.TabIndex = 21;
            //
            // textPosition
            //
            this.textPosition.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.textPosition.Location = new Point(68, 13);
            this.textPosition.Name = "textPosition";
            this.textPosition.Size = new Size(82, 20);
            this.textPosition.TabIndex = 17;
            this.textPosition.TextChanged += new EventHandler(this.textPosition_TextChanged);
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new Point(21, 43);
            this.label12.Name = "label12";
            this.label12.Size = new Size(27, 13);
            this.label12.TabIndex = 20;
            this.label12.Text = "Size";
            //
            // comboSize
            //
            this.comboSize.FormattingEnabled = true;
            this.comboSize.Location = new Point(68, 40);
            this.comboSize.Name = "comboSize";
            this.comboSize.Size = new Size(82, 21);
            this.comboSize.Sorted = true;
            this.comboSize.TabIndex = 18;
            this.comboSize.SelectedIndexChanged += new EventHandler(this.comboSize_SelectedIndexChanged);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.comboAlwaysOnTop);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.comboBorderStyle);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.comboRegionSwapGroup);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.numericCharacterSetSlot);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new Point(6, 152);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(175, 168);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            //
            // comboAlwaysOnTop
            //
            this.comboAlwaysOnTop.FormattingEnabled = true;
            this.comboAlwaysOnTop.Location = new Point(30, 115);
            this.comboAlwaysOnTop.Name = "comboAlwaysOnTop";
            this.comboAlwaysOnTop.Size = new Size(121, 21);
            this.comboAlwaysOnTop.TabIndex = 7;
            this.comboAlwaysOnTop.SelectedIndexChanged += new EventHandler(this.comboAlwaysOnTop_SelectedIndexChanged);
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new Point(3, 99);
            this.label8.Name = "label8";
            this.label8.Size = new Size(103, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Always On Top style";
            //
            // comboBorderStyle
            //
            this.comboBorderStyle.FormattingEnabled = true;
            this.comboBorderStyle.Location = new Point(30, 72);
            this.comboBorderStyle.Name = "comboBorderStyle";
            this.comboBorderStyle.Size = new Size(121, 21);
            this.comboBorderStyle.TabIndex = 5;
            this.comboBorderStyle.SelectedIndexChanged += new EventHandler(this.comboBorderStyle_SelectedIndexChanged);
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new Point(3, 56);
            this.label7.Name = "label7";
            this.label7.Size = new Size(62, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Border style";
            //
            // comboRegionSwapGroup
            //
            this.comboRegionSwapGroup.FormattingEnabled = true;
            this.comboRegionSwapGroup.Location = new Point(72, 140);
            this.comboRegionSwapGroup.Name = "comboRegionSwapGroup";
            this.comboRegionSwapGroup.Size = new Size(79, 21);
            this.comboRegionSwapGroup.TabIndex = 3;
            this.comboRegionSwapGroup.SelectedIndexChanged += new EventHandler(this.comboRegionSwapGroup_SelectedIndexChanged);
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 143);
            this.label5.Name = "label5";
            this.label5.Size = new Size(66, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Swap Group";
            //
            // numericCharacterSetSlot
            //
            this.numericCharacterSetSlot.Location = new Point(30, 32);
            this.numericCharacterSetSlot.Name = "numericCharacterSetSlot";
            this.numericCharacterSetSlot.Size = new Size(79, 20);
            this.numericCharacterSetSlot.TabIndex = 1;
            this.numericCharacterSetSlot.ValueChanged += new EventHandler(this.numericCharacterSetSlot_ValueChanged);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new Point(3, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(168, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Character Set Slot (when inactive)";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new Point(3, 21);
            this.label6.Name = "label6";
            this.label6.Size = new Size(86, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Selected Region";
            //
            // buttonAddRegion
            //
            this.buttonAddRegion.Location = new Point(106, 6);
            this.buttonAddRegion.Name = "buttonAddRegion";
            this.buttonAddRegion.Size = new Size(75, 23);
            this.buttonAddRegion.TabIndex = 13;
            this.buttonAddRegion.Text = "Add";
            this.buttonAddRegion.UseVisualStyleBackColor = true;
            this.buttonAddRegion.Click += new EventHandler(this.buttonAddRegion_Click);
            //
            // buttonRemoveRegion
            //
            this.buttonRemoveRegion.Location = new Point(106, 35);
            this.buttonRemoveRegion.Name = "buttonRemoveRegion";
            this.buttonRemoveRegion.Size = new Size(75, 23);
            this.buttonRemoveRegion.TabIndex = 12;
            this.buttonRemoveRegion.Text = "Remove";
            this.buttonRemoveRegion.UseVisualStyleBackColor = true;
            this.buttonRemoveRegion.Click += new EventHandler(this.buttonRemoveRegion_Click);
            //
            // comboSelectedRegion
            //
            this.comboSelectedRegion.FormattingEnabled = true;
            this.comboSelectedRegion.Location = new Point(3, 37);
            this.comboSelectedRegion.Name = "comboSelectedRegion";
            this.comboSelectedRegion.Size = new Size(88, 21);
            this.comboSelectedRegion.TabIndex = 11;
            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.comboSelectedSwapGroup);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(187, 325);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Swap Groups";
            this.tabPage2.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboSwapGroupForegroundRegion);
            this.groupBox1.Controls.Add(this.comboSwapGroupResetRegion);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(9, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(175, 104);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new Point(10, 16);
            this.label3.Name = "label3";
            this.label3.Size = new Size(93, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Foreground region";
            //
            // comboSwapGroupForegroundRegion
            //
            this.comboSwapGroupForegroundRegion.FormattingEnabled = true;
            this.comboSwapGroupForegroundRegion.Location = new Point(28, 32);
            this.comboSwapGroupForegroundRegion.Name = "comboSwapGroupForegroundRegion";
            this.comboSwapGroupForegroundRegion.Size = new Size(79, 21);
            this.comboSwapGroupForegroundRegion.TabIndex = 9;
            this.comboSwapGroupForegroundRegion.SelectedIndexChanged += new EventHandler(this.comboSwapGroupForegroundRegion_SelectedIndexChanged);
            //
            // comboSwapGroupResetRegion
            //
            this.comboSwapGroupResetRegion.FormattingEnabled = true;
            this.comboSwapGroupResetRegion.Location = new Point(28, 72);
            this.comboSwapGroupResetRegion.Name = "comboSwapGroupResetRegion";
            this.comboSwapGroupResetRegion.Size = new Size(79, 21);
            this.comboSwapGroupResetRegion.TabIndex = 6;
            this.comboSwapGroupResetRegion.SelectedIndexChanged += new EventHandler(this.comboSwapGroupResetRegion_SelectedIndexChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 56);
            this.label2.Name = "label2";
            this.label2.Size = new Size(141, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Reset region (rendering size)";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(111, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Selected Swap Group";
            //
            // comboSelectedSwapGroup
            //
            this.comboSelectedSwapGroup.FormattingEnabled = true;
            this.comboSelectedSwapGroup.Location = new Point(22, 19);
            this.comboSelectedSwapGroup.Name = "comboSelectedSwapGroup";
            this.comboSelectedSwapGroup.Size = new Size(79, 21);
            this.comboSelectedSwapGroup.TabIndex = 0;
            this.comboSelectedSwapGroup.SelectedIndexChanged += new EventHandler(this.comboSelectedSwapGroup_SelectedIndexChanged);
            //
            // tabPage3
            //
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.buttonSyncSelectedComputer);
            this.tabPage3.Controls.Add(this.comboSelectedComputer);
            this.tabPage3.Controls.Add(this.buttonSyncCurrentComputer);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(187, 325);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Screens";
            this.tabPage3.UseVisualStyleBackColor = true;
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 166);
            this.label10.Name = "label10";
            this.label10.Size = new Size(111, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Configured Computers";
            //
            // buttonSyncSelectedComputer
            //
            this.buttonSyncSelectedComputer.Location = new Point(106, 209);
            this.buttonSyncSelectedComputer.Name = "buttonSyncSelectedComputer";
            this.buttonSyncSelectedComputer.Size = new Size(75, 23);
            this.buttonSyncSelectedComputer.TabIndex = 3;
            this.buttonSyncSelectedComputer.Text = "Sync";
            this.buttonSyncSelectedComputer.UseVisualStyleBackColor = true;
            //
            // comboSelectedComputer
            //
            this.comboSelectedComputer.FormattingEnabled = true;
            this.comboSelectedComputer.Location = new Point(9, 182);
            this.comboSelectedComputer.Name = "comboSelectedComputer";
            this.comboSelectedComputer.Size = new Size(172, 21);
            this.comboSelectedComputer.TabIndex = 2;
            //
            // buttonSyncCurrentComputer
            //
            this.buttonSyncCurrentComputer.Location = new Point(9, 120);
            this.buttonSyncCurrentComputer.Name = "buttonSyncCurrentComputer";
            this.buttonSyncCurrentComputer.Size = new Size(172, 23);
            this.buttonSyncCurrentComputer.TabIndex = 1;
            this.buttonSyncCurrentComputer.Text = "Sync to current computer";
            this.buttonSyncCurrentComputer.UseVisualStyleBackColor = true;
            //
            // label9
            //
            this.label9.Location = new Point(6, 3);
            this.label9.Name = "label9";
            this.label9.Size = new Size(175, 74);
            this.label9.TabIndex = 0;
            this.label9.Text = "Screen configuration (monitors) are kept with the Window Layout. \r\n\r\nYou can sync it to a specific computer here.";
            //
            // windowLayoutView1
            //
            this.windowLayoutView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.windowLayoutView1.BackColor = SystemColors.ControlDarkDark;
            this.windowLayoutView1.Location = new Point(4, 4);
            this.windowLayoutView1.Name = "windowLayoutView1";
            this.windowLayoutView1.Size = new Size(399, 351);
            this.windowLayoutView1.TabIndex = 0;
            this.windowLayoutView1.ViewMode = WindowLayoutViewModeEnum.View;
            //
            // WindowLayoutRegionsPage
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.windowLayoutView1);
            this.Name = "WindowLayoutRegionsPage";
            this.Size = new Size(603, 358);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.numericCharacterSetSlot)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Pairs a canvas control with a region and its Number, which is the index in the view. The
        /// "&lt;NONE&gt;" entry has a null control and Number -1.
        /// </summary>
        public class RegionInfo {
            public RegionInfo(WindowLayoutRegionControl control,
                WindowLayout.Region region, int number) {
                this.Control = control;
                this.Number = number;
                // The Region is built through WindowLayout.Region's constructor taking a Region,
                // and page edits go to this object.
                this.Region = new WindowLayout.Region(region);
            }
            public int Number { get; private set; }
            public WindowLayoutRegionControl Control { get; private set; }
            public WindowLayout.Region Region { get; private set; }
            /// <summary>
            /// ComboBox shows this text, so region items read as their one-based label.
            /// </summary>
            public override string ToString() {
                if (Control == null) return "<NONE>";
                return Control.RegionText;
            }
            public override bool Equals(object obj) {
                if (obj == null) return false;
                RegionInfo ri = obj as RegionInfo;
                if (ri == null) return false;
                // Items with the same Number are equal, which lets SelectRegionInCombo match a
                // RegionInfo to the combo entry for the same index.
                return (ri == this || ri.Number == Number);
            }
        }
    }
}
