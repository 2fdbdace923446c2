/*
 * Regenerates the layouts of a WindowLayoutGenerator and lets the user choose one from a list,
 * with a scaled preview beside it. UpdatePreview is the entry point: it rebinds the options grid,
 * regenerates and refills the list, then draws the preview. Editing any option in the grid calls
 * UpdatePreview again. Changing the chosen list item only redraws the preview through ShowPreview,
 * without regenerating.
 */
using ISBoxer_Toolkit.Configs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls.WindowLayoutV2
{
    /// <summary>
    /// Lets the user pick one of the Window Layout styles a WindowLayoutGenerator makes. The left
    /// side edits the generator's options, with the description of the chosen option below; the
    /// right side lists the generated layouts and previews the chosen one.
    /// </summary>
    public class WindowLayoutStylesControl : UserControl
    {
        public WindowLayoutStylesControl()
        {
            this.InitializeComponent();
            // In View mode the preview's region_MouseDown starts no drag, so regions cannot be
            // moved or resized here.
            this.windowLayoutView1.ViewMode = WindowLayoutViewModeEnum.View;
        }

        #region Public Properties
            /// <summary>
            /// The generator whose options are edited and whose layouts are listed. UpdatePreview
            /// shows its layouts.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            internal WindowLayoutGenerator WindowLayoutGenerator { get; set; }

            /// <summary>
            /// Height of the option description pane under the options.
            /// </summary>
            public int DescriptionPaneHeight
            {
                // The description box is docked to the bottom of the left panel and the grid fills
                // the rest, so this height also decides how much room the grid gets.
                get { return this.textDescription.Height; }
                set { this.textDescription.Height = value; }
            }

            /// <summary>
            /// The chosen layout, or null. Setting one that is not listed chooses nothing.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public WindowLayout SelectedWindowLayout
            {
                get { return this.listStyles.SelectedItem as WindowLayout; }
                set
                {
                    // IndexOf gives -1 for a layout that is not in the list, and setting
                    // SelectedIndex to -1 clears the selection.
                    int index = value == null ? -1 : this.listStyles.Items.IndexOf(value);
                    this.listStyles.SelectedIndex = index;
                }
            }
        #endregion Public Properties

        #region Public Methods
            /// <summary>
            /// Generates the layouts again with the current options and lists them, keeping the
            /// chosen style (by name) when it is still made.
            /// </summary>
            public void UpdatePreview()
            {
                // The name is read before the list is cleared, because clearing drops the
                // selection. The style is found again by Name rather than by reference, since the
                // list is refilled from freshly generated layouts.
                WindowLayout selected = this.SelectedWindowLayout;
                string selectedName = selected == null ? null : selected.Name;

                this.listStyles.BeginUpdate();
                this.listStyles.Items.Clear();
                WindowLayoutGenerator wlg = this.WindowLayoutGenerator;
                // Rebinding the grid may change its selected row, so the description is refreshed
                // from whatever row is selected now; with no generator it is emptied.
                this.propertyOptions.SelectedObject = wlg;
                this.ShowDescription(this.propertyOptions.SelectedGridItem);
                if (wlg != null)
                {
                    wlg.ClearGeneratedWindowLayouts();
                    wlg.GenerateWindowLayouts();
                    if (wlg.GeneratedWindowLayouts != null)
                    {
                        foreach (WindowLayout wl in wlg.GeneratedWindowLayouts)
                        {
                            int i = this.listStyles.Items.Add(wl);
                            // Setting SelectedIndex here raises SelectedIndexChanged, which draws
                            // the preview of the kept style.
                            if (selectedName != null && selectedName == wl.Name)
                                this.listStyles.SelectedIndex = i;
                        }
                    }
                }
                this.listStyles.EndUpdate();
                // This covers the case where no style was kept, so the old regions are still
                // cleared.
                this.ShowPreview();
            }
        #endregion Public Methods

        #region Private Methods
            /// <summary>
            /// Draws the chosen layout's regions over its screens, numbered by Character Set slot.
            /// </summary>
            private void ShowPreview()
            {
                // ClearRegions also resets the view's DesktopBounds, so an earlier layout does not
                // widen the new preview.
                this.windowLayoutView1.ClearRegions();
                WindowLayout wl = this.SelectedWindowLayout;
                if (wl == null)
                    return;
                UserScreenSet screens = wl.UserScreenSet;
                // The layout's own screen set is used first, then the generator's. When both are
                // null, the view keeps the screens it already had.
                if (screens == null && this.WindowLayoutGenerator != null)
                    screens = this.WindowLayoutGenerator.UserScreenSet;
                if (screens != null)
                    this.windowLayoutView1.UserScreenSet = screens;
                foreach (WindowLayout.Region r in wl.PreviewRegions)
                {
                    // Regions with no Rect have nothing to draw and are skipped.
                    if (r.Rect == null)
                        continue;
                    WindowLayoutRegionControl wlrc = this.windowLayoutView1.AddRegion(r.Rect, WindowLayoutRegionControl.ColorSchemeEnum.Green);
                    // A slot of 0 or less leaves the region without a number.
                    wlrc.RegionText = r.CharacterSetSlot > 0 ? r.CharacterSetSlot.ToString() : string.Empty;
                }
            }
        #endregion Private Methods

        #region Event Handlers
            private void listStyles_SelectedIndexChanged(object sender, EventArgs e)
            {
                this.ShowPreview();
            }

            private void propertyOptions_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
            {
                this.UpdatePreview();
            }

            private void propertyOptions_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
            {
                this.ShowDescription(e.NewSelection);
            }

            /// <summary>
            /// Shows the name and description of the chosen option.
            /// </summary>
            private void ShowDescription(GridItem item)
            {
                // Category rows in a PropertyGrid have no PropertyDescriptor, so choosing one
                // empties the description.
                if (item == null || item.PropertyDescriptor == null)
                {
                    this.textDescription.Text = string.Empty;
                    return;
                }
                this.textDescription.Text = item.PropertyDescriptor.DisplayName + Environment.NewLine + item.PropertyDescriptor.Description;
            }
        #endregion Event Handlers

        private IContainer components = null;
        public SplitContainer splitContainer1;
        private PropertyGrid propertyOptions;
        private TextBox textDescription;
        private ListBox listStyles;
        private WindowLayoutView windowLayoutView1;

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
            this.splitContainer1 = new SplitContainer();
            this.propertyOptions = new PropertyGrid();
            this.textDescription = new TextBox();
            this.listStyles = new ListBox();
            this.windowLayoutView1 = new WindowLayoutView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.propertyOptions);
            this.splitContainer1.Panel1.Controls.Add(this.textDescription);
            this.splitContainer1.Panel2.Controls.Add(this.windowLayoutView1);
            this.splitContainer1.Panel2.Controls.Add(this.listStyles);
            this.splitContainer1.Size = new Size(855, 583);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 0;
            // 
            // propertyOptions
            // 
            this.propertyOptions.Dock = DockStyle.Fill;
            this.propertyOptions.HelpVisible = false;
            this.propertyOptions.Location = new Point(0, 0);
            this.propertyOptions.Name = "propertyOptions";
            this.propertyOptions.Size = new Size(300, 524);
            this.propertyOptions.TabIndex = 0;
            this.propertyOptions.ToolbarVisible = false;
            this.propertyOptions.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyOptions_PropertyValueChanged);
            this.propertyOptions.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(this.propertyOptions_SelectedGridItemChanged);
            // 
            // textDescription
            // 
            this.textDescription.Dock = DockStyle.Bottom;
            this.textDescription.Location = new Point(0, 524);
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            this.textDescription.ScrollBars = ScrollBars.Vertical;
            this.textDescription.Size = new Size(300, 59);
            this.textDescription.TabIndex = 1;
            // 
            // listStyles
            // 
            this.listStyles.Dock = DockStyle.Top;
            this.listStyles.FormattingEnabled = true;
            this.listStyles.IntegralHeight = false;
            this.listStyles.Location = new Point(0, 0);
            this.listStyles.Name = "listStyles";
            this.listStyles.Size = new Size(551, 160);
            this.listStyles.TabIndex = 0;
            this.listStyles.SelectedIndexChanged += new EventHandler(this.listStyles_SelectedIndexChanged);
            // 
            // windowLayoutView1
            // 
            this.windowLayoutView1.BackColor = SystemColors.ControlDarkDark;
            this.windowLayoutView1.Dock = DockStyle.Fill;
            this.windowLayoutView1.Location = new Point(0, 160);
            this.windowLayoutView1.Name = "windowLayoutView1";
            this.windowLayoutView1.Size = new Size(551, 423);
            this.windowLayoutView1.TabIndex = 1;
            // 
            // WindowLayoutStylesControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "WindowLayoutStylesControl";
            this.Size = new Size(855, 583);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
