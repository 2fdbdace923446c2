/*
 * Provides a two-tab editor page for a menu Template: frame layout on the General tab and button
 * appearance on the Button Style tab. The constructor builds a separate working Template from the
 * one passed in, creates the controls and loads them through ResetChanges. While the user edits,
 * UpdateControls enables or disables fields for the chosen layout style, and text changes in grid,
 * margin, button or radius fields recompute the frame size. ApplyChanges writes every control back
 * into the working copy and then copies it into OriginalTemplate. Finish remembers the selected
 * tab in a static field shared by all instances and applies the edits only when the base class
 * accepts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.MenuMan;
using static ISBoxer_Toolkit.Configs.ClickBar;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    public class MenuTemplateLeafPage : ISBoxerPageBase
    {
        /// <summary>
        /// Pairs a TemplateType with the text shown in the layout combo; ToString returns Name
        /// because a ComboBox without a DisplayMember shows each item's ToString.
        /// </summary>
        private class MenuTemplateEnumItem
        {
            public MenuTemplateEnumItem(TemplateType templateType, string name)
            {
                this.Name = name;
                this.MenuTemplateType = templateType;
            }

            public TemplateType MenuTemplateType { get; private set; }
            public string Name { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Shared by every page instance: -1 means no page has finished yet; Finish stores the tab
        /// index and the next constructor reselects it.
        /// </summary>
        private static int LastPage = -1;

        /// <summary>
        /// OriginalTemplate is the object handed to the constructor and is written only by
        /// ApplyChanges; Template is the working copy that ResetChanges and ApplyChanges fill.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Template OriginalTemplate { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Template Template { get; private set; }

        public MenuTemplateLeafPage(Template template)
        {
            this.OriginalTemplate = template;
            // Edits go to this separate object so the original changes only when ApplyChanges
            // copies them across.
            this.Template = new Template(template);

            #region Init Controls
            // Must run first: every control used by ResetChanges and the context menu is created
            // here.
            InitializeComponent();

            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add("Reset Button Style", null, OnResetButtonStyle);
            // A "-" entry is turned into a separator by the ToolStrip item collection.
            cms.Items.Add("-");
            cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            ContextMenuStrip = cms;
            #endregion

            #region Configure Controls
            // Loads all controls from the original; this also selects the layout style, which runs
            // UpdateControls.
            ResetChanges();

            // Reopens the tab that was active when a page last finished.
            if (MenuTemplateLeafPage.LastPage != -1)
            {
                this.tabControl1.SelectedIndex = MenuTemplateLeafPage.LastPage;
            }
            #endregion
        }

        /// <summary>
        /// Appends one combo entry and selects it when it matches select; setting SelectedIndex
        /// raises SelectedIndexChanged, which runs UpdateControls.
        /// </summary>
        private void AddTemplateType(TemplateType templateType, string name, TemplateType select)
        {
            MenuTemplateEnumItem item = new MenuTemplateEnumItem(templateType, name);
            int i = comboLayoutStyle.Items.Add(item);
            if (templateType == select)
            {
                comboLayoutStyle.SelectedIndex = i;
            }
        }
        /// <summary>
        /// Rebuilds the combo with its three entries; if select matches none, nothing is selected
        /// and SelectedLayoutStyle reports Grid.
        /// </summary>
        public void RefreshTemplates(TemplateType select)
        {
            comboLayoutStyle.Items.Clear();
            AddTemplateType(TemplateType.Grid, "Grid", select);
            AddTemplateType(TemplateType.Radial, "Radial", select);
            AddTemplateType(TemplateType.XML, "XML (custom file)", select);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TemplateType SelectedLayoutStyle
        {
            // Falls back to Grid both when nothing is selected and when the selected item is not a
            // MenuTemplateEnumItem, so callers always get a defined style.
            get
            {
                if (comboLayoutStyle.SelectedItem == null)
                {
                    return TemplateType.Grid;
                }

                MenuTemplateEnumItem item = comboLayoutStyle.SelectedItem as MenuTemplateEnumItem;
                if (item == null)
                {
                    return TemplateType.Grid;
                }

                return item.MenuTemplateType;
            }
        }

        /// <summary>
        /// Enables the fields that matter for the selected style and sets the popup box. Grid
        /// disables the frame size box because RecalculateFrameSize overwrites it, while Radial
        /// leaves it editable since there the frame is only enlarged. A style outside the three
        /// cases leaves every control unchanged.
        /// </summary>
        private void UpdateControls()
        {
            switch (SelectedLayoutStyle)
            {
                case TemplateType.Grid:
                    textGridSize.Enabled = true;
                    textButtonMargin.Enabled = true;
                    // Grid and XML clear the popup box and Radial sets it, so switching styles
                    // discards the user's popup choice; checkPopup itself is never disabled here.
                    checkPopup.Checked = false;

                    textRadius.Enabled = false;

                    textButtonSize.Enabled = true;
                    numericRadialOffset.Enabled = false;
                    textXMLElement.Enabled = false;
                    textXMLFilename.Enabled = false;
                    buttonBrowseXMLFile.Enabled = false;

                    textFrameSize.Enabled = false;
                    numericBorderSize.Enabled = true;
                    comboFrameBackgroundImage.Enabled = true;
                    colorBackground.Enabled = true;
                    colorBorder.Enabled = true;

                    colorButtonBackground.Enabled = true;
                    colorButtonBorder.Enabled = true;
                    numericButtonBorder.Enabled = true;
                    textStylePicker1.Enabled = true;
                    comboButtonBackgroundImage.Enabled = true;
                    comboButtonHoverImage.Enabled = true;
                    comboButtonPressedImage.Enabled = true;

                    break;

                case TemplateType.Radial:
                    textGridSize.Enabled = false;
                    textButtonMargin.Enabled = false;
                    checkPopup.Checked = true;//always use popup for radial menus

                    textRadius.Enabled = true;
                    
                    textButtonSize.Enabled = true;
                    numericRadialOffset.Enabled = true;
                    textXMLElement.Enabled = false;
                    textXMLFilename.Enabled = false;
                    buttonBrowseXMLFile.Enabled = false;

                    textFrameSize.Enabled = true;
                    numericBorderSize.Enabled = true;
                    comboFrameBackgroundImage.Enabled = true;
                    colorBackground.Enabled = true;
                    colorBorder.Enabled = true;

                    colorButtonBackground.Enabled = true;
                    colorButtonBorder.Enabled = true;
                    numericButtonBorder.Enabled = true;
                    textStylePicker1.Enabled = true;
                    comboButtonBackgroundImage.Enabled = true;
                    comboButtonHoverImage.Enabled = true;
                    comboButtonPressedImage.Enabled = true;

                    break;

                case TemplateType.XML:
                    textGridSize.Enabled = false;
                    textButtonMargin.Enabled = false;
                    checkPopup.Checked = false;

                    textRadius.Enabled = false;

                    // Among the controls this method touches, XML enables only the filename,
                    // element and browse controls and disables every size, colour, image and font
                    // control.
                    textButtonSize.Enabled = false;
                    numericRadialOffset.Enabled = false;
                    textXMLElement.Enabled = true;
                    textXMLFilename.Enabled = true;
                    buttonBrowseXMLFile.Enabled = true;

                    textFrameSize.Enabled = false;
                    numericBorderSize.Enabled = false;
                    comboFrameBackgroundImage.Enabled = false;
                    colorBackground.Enabled = false;
                    colorBorder.Enabled = false;

                    colorButtonBackground.Enabled = false;
                    colorButtonBorder.Enabled = false;
                    numericButtonBorder.Enabled = false;
                    textStylePicker1.Enabled = false;
                    comboButtonBackgroundImage.Enabled = false;
                    comboButtonHoverImage.Enabled = false;
                    comboButtonPressedImage.Enabled = false;

                    break;
            }
        }

        #region Color Conversions
        /// <summary>
        /// These colour properties keep the value in the ColorBox BackColor, which is both the
        /// preview and the only storage between loading and applying.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private Color FrameBorderColor
        {
            get
            {
                return colorBorder.BackColor;
            }
            set
            {
                colorBorder.BackColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private float FrameAlpha
        {
            get
            {
                // Converts the 0-255 spinner into a 0..1 fraction, e.g. 51 gives 0.2.
                return ((float)numericOpacity.Value) / 255;
            }
            set
            {
                // The cast truncates, so 0.5 becomes 127 rather than 128, and out-of-range
                // fractions are clamped to 0..255 before reaching the spinner.
                int i = (int)(value * 255);
                if (i < 0)
                {
                    i = 0;
                }
                else if (i > 255)
                {
                    i = 255;
                }
                numericOpacity.Value = i;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private float ButtonAlpha
        {
            get
            {
                // Same 0-255 to 0..1 mapping as FrameAlpha, applied to the button opacity spinner.
                return ((float)numericButtonOpacity.Value) / 255;
            }
            set
            {
                // Truncated and clamped as in FrameAlpha, e.g. 1.2 gives 306 and is clamped to
                // 255.
                int i = (int)(value * 255);
                if (i < 0)
                {
                    i = 0;
                }
                else if (i > 255)
                {
                    i = 255;
                }
                numericButtonOpacity.Value = i;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private Color ButtonBackgroundColor
        {
            get
            {
                return colorButtonBackground.BackColor;
            }
            set
            {
                colorButtonBackground.BackColor = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private Color ButtonBorderColor
        {
            get
            {
                return colorButtonBorder.BackColor;
            }
            set
            {
                colorButtonBorder.BackColor = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private Color FrameBackgroundColor
        {
            get
            {
                return colorBackground.BackColor;
            }
            set
            {
                colorBackground.BackColor = value;
            }
        }

        /// <summary>
        /// Writes a point as "X,Y", e.g. (3,4) becomes "3,4".
        /// </summary>
        private static string PointToString(Point Point, string separator = ",")
        {
            return Point.X.ToString() + separator + Point.Y.ToString();
        }
        /// <summary>
        /// Parses "X,Y" into a Point; any other piece count, a non-integer piece or a null string
        /// (its exception is caught) yields (0,0). int.Parse accepts surrounding spaces, so "10,
        /// 20" gives (10,20), while "1,2,3" gives (0,0).
        /// </summary>
        private static Point StringToPoint(string str, char separator = ',')
        {
            try
            {
                string[] strs = str.Split(separator);
                if (strs.Length == 2)
                {
                    return new Point(int.Parse(strs[0]), int.Parse(strs[1]));
                }
            }
            catch { }
            return new Point();
        }

        private static string SizeToString(Size size, string separator = "x")
        {
            return size.Width.ToString() + separator + size.Height.ToString();
        }
        /// <summary>
        /// Parses "WxH" with a lowercase 'x' by default, e.g. "32x24" gives 32 by 24; "32X24"
        /// splits into one piece and yields an empty 0x0 size, as does any unparseable text.
        /// </summary>
        private static Size StringToSize(string str, char separator = 'x')
        {
            try
            {
                string[] strs = str.Split(separator);
                if (strs.Length == 2)
                {
                    return new Size(int.Parse(strs[0]), int.Parse(strs[1]));
                }
            }
            catch { }
            return new Size();
        }
        #endregion

        #region Configure Options

        /// <summary>
        /// Discards unsaved edits by copying the original into the working copy and then loading
        /// every control from it. Missing colours get defaults: transparent black for the frame
        /// border and background, opaque black for button background and opaque white for button
        /// border.
        /// </summary>
        public override void ResetChanges()
        {
            this.Template.Copy(this.OriginalTemplate);

            // Runs before the popup box is set below, so the stored Popup value overrides whatever
            // UpdateControls set for the style.
            RefreshTemplates(Template.Type);

            if (Template.BorderColor == null)
            {
                FrameBorderColor = Color.FromArgb(0, 0, 0, 0);
            }
            else
            {
                FrameBorderColor = Template.BorderColor.Color;
            }
            if (Template.BackgroundColor == null)
            {
                FrameBackgroundColor = Color.FromArgb(0, 0, 0, 0);
            }
            else
            {
                FrameBackgroundColor = Template.BackgroundColor.Color;
            }
            FrameAlpha = Template.Alpha;
            ButtonAlpha = Template.buttonAlpha;
            
            
            // NumButtons must lie within the spinner's range (minimum 1) or assigning Value
            // throws; the same holds for the other spinners here.
            numericNumButtons.Value = Template.NumButtons;
            

            numericBorderSize.Value = Template.Border;
            numericRadialOffset.Value = Template.Radial_StartOffset;
            // For a Grid template these setters raise TextChanged, so RecalculateFrameSize runs
            // and the frame size box ends up holding the computed size rather than the stored
            // frameSize.
            this.GridSize = Template.Grid_Size;
            this.FrameSize = Template.frameSize;
            this.Grid_ButtonMargin = Template.Grid_buttonMargin;            

            if (Template.Popup == null)
            {
                // With no stored popup setting, only Radial templates start with the popup box
                // checked.
                checkPopup.Checked = (Template.Type == TemplateType.Radial);
            }
            else
            {
                checkPopup.Checked = Template.Popup.Value;
            }

            // Written as "X,Y" so StringToPoint can read it back in ApplyChanges and
            // RecalculateFrameSize.
            textRadius.Text = Template.Radial_RadiusX.ToString() + "," + Template.Radial_RadiusY.ToString();
            textXMLElement.Text = Template.XML_Element;
            textXMLFilename.Text = Template.XML_FileName;
            this.ButtonSize = Template.buttonSize;
            
            comboFrameBackgroundImage.RefreshImages(Template.BackgroundImage);
            comboButtonBackgroundImage.RefreshImages(Template.buttonImage);
            comboButtonHoverImage.RefreshImages(Template.buttonImageHover);
            comboButtonPressedImage.RefreshImages(Template.buttonImagePressed);
            checkClickThrough.Checked = Template.ClickThrough;
            numericButtonBorder.Value = Template.buttonBorder;
            if (Template.buttonBackgroundColor == null)
            {
                ButtonBackgroundColor = Color.FromArgb(255, 0, 0, 0);
            }
            else
            {
                ButtonBackgroundColor = Template.buttonBackgroundColor.Color;
            }
            if (Template.buttonBorderColor == null)
            {
                ButtonBorderColor = Color.FromArgb(255, 255, 255, 255);
            }
            else
            {
                ButtonBorderColor = Template.buttonBorderColor.Color;
            }
            // Bold only when the stored flag is exactly 1; a size of zero or less falls back to 12
            // and an empty face name to Tahoma.
            textStylePicker1.TextStyle = new TextStyle()
            {
                Bold = Template.buttonFontBold == 1,
                Size = (uint)(Template.buttonFontSize > 0 ? Template.buttonFontSize : 12),
                Face = !string.IsNullOrEmpty(Template.buttonFontName) ? Template.buttonFontName : "Tahoma",
                Color = Template.buttonFontColor
            };
            richDescription.Text = Template.Description;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size GridSize
        {
            // The box reads "rows x columns" and the getter swaps the parsed pair, so "3x4" yields
            // Width 4 (columns) and Height 3 (rows); the setter writes Height first to keep that
            // order.
            get
            {
                Size NewSizeParsed = StringToSize(textGridSize.Text);
                return new Size(NewSizeParsed.Height, NewSizeParsed.Width);
            }
            set
            {
                textGridSize.Text = value.Height.ToString() + "x" + value.Width.ToString();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size FrameSize
        {
            get
            {
                // Frame size is "width x height" with no swap; bad text gives 0x0.
                return StringToSize(textFrameSize.Text);
            }
            set
            {
                textFrameSize.Text = value.Width.ToString() + "x" + value.Height.ToString();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size ButtonSize
        {
            get
            {
                // Button size is "width x height"; bad text gives 0x0, which makes the computed
                // frame size collapse to the margins.
                return StringToSize(textButtonSize.Text);
            }
            set
            {
                textButtonSize.Text = value.Width.ToString() + "x" + value.Height.ToString();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size Grid_ButtonMargin
        {
            get
            {
                // Unlike the other sizes, the margin uses a comma, e.g. "2,3" gives Width 2 and
                // Height 3.
                return StringToSize(textButtonMargin.Text, ',');
            }
            set
            {
                textButtonMargin.Text = value.Width.ToString() + "," + value.Height.ToString();
            }
        }

        #endregion

        #region Serializable UI

        /// <summary>
        /// Two overloads let ApplyChanges pass the combo selection straight through: an
        /// ImageLooseRef is returned as is.
        /// </summary>
        private ImageLooseRef GetImage(ImageLooseRef img)
        {
            return img;
        }

        /// <summary>
        /// A ClickBar image is wrapped in a new ImageLooseRef; null stays null so an empty
        /// selection stores no image.
        /// </summary>
        private ImageLooseRef GetImage(ISBoxer_Toolkit.Configs.ClickBar.Image img)
        {
            if (img == null) { return null; }
            return new ImageLooseRef()
            {
                Image = img
            };
        }

        /// <summary>
        /// Resets only the Button Style controls, not the Template, so the defaults take effect
        /// after ApplyChanges; the button opacity spinner is left as it is.
        /// </summary>
        private void ResetButtonStyle()
        {
            //Reset Background/border
            ButtonBackgroundColor = Color.FromArgb(255, 0, 0, 0);
            ButtonBorderColor = Color.FromArgb(255, 255, 255, 255);

            //Reset Images
            comboButtonBackgroundImage.RefreshImages(null);
            comboButtonHoverImage.RefreshImages(null);
            comboButtonPressedImage.RefreshImages(null);

            //Reset Style
            numericButtonBorder.Value = 1;
            textStylePicker1.TextStyle = new TextStyle() { Bold = false, Size = 12, Face = "Tahoma", Color = new RGBColor() { Red = 255, Green = 255, Blue = 255 } };

            //Reset other options
            checkClickThrough.Checked = false;
        }

        //Updates the real config with the GUI changes (but they don't get serialized)
        public override void ApplyChanges()
        {
            // Each field is read from its control into the working copy first; the whole copy is
            // then pushed into the original at the end.
            Template.NumButtons = (int)numericNumButtons.Value;
            Template.Description = richDescription.Text;
            Template.Type = SelectedLayoutStyle;
            Template.XML_Element = textXMLElement.Text;
            Template.XML_FileName = textXMLFilename.Text;
            
            Template.Alpha = FrameAlpha;
            Template.buttonAlpha = ButtonAlpha;
            Template.BorderColor = new ARGBColor() { Color = FrameBorderColor };
            Template.BackgroundColor = new ARGBColor() { Color = FrameBackgroundColor };
            // Popup is always written as an explicit value, so after applying, ResetChanges no
            // longer uses the Radial-only default.
            Template.Popup = new ISBoxer_Toolkit.Configs.KeyMaps.NullableBool() { Value = checkPopup.Checked };
            Template.BackgroundImage = GetImage(comboFrameBackgroundImage.SelectedImage);
            Template.buttonImage = GetImage(comboButtonBackgroundImage.SelectedImage);
            Template.buttonImageHover = GetImage(comboButtonHoverImage.SelectedImage);
            Template.buttonImagePressed = GetImage(comboButtonPressedImage.SelectedImage);

            Template.buttonBorder = (int)numericButtonBorder.Value;
            Template.buttonBackgroundColor = new ARGBColor() { Color = ButtonBackgroundColor };
            Template.buttonBorderColor = new ARGBColor() { Color = ButtonBorderColor };
            Template.ClickThrough = checkClickThrough.Checked;
            TextStyle style = textStylePicker1.TextStyle;
            Template.buttonFontBold = style.Bold ? 1 : 0;
            // The picker's RGB colour is stored with alpha forced to 255.
            Template.buttonFontColor = new ARGBColor() { Alpha = 255, Red = style.Color.Red, Blue = style.Color.Blue, Green = style.Color.Green };
            Template.buttonFontSize = (int)style.Size;
            Template.buttonFontName = style.Face;
            
            
            // Sizes are parsed from the text boxes at this moment; text that does not parse is
            // stored as 0x0.
            Template.Grid_Size = GridSize;
            Template.frameSize = FrameSize;
            Template.Grid_buttonMargin = Grid_ButtonMargin;
            Template.buttonSize = ButtonSize;

            Template.Border = (int)numericBorderSize.Value;

            Template.Radial_StartOffset = (int)numericRadialOffset.Value;
            {
                // Radius text that is not "X,Y" integers stores 0 for both radii.
                Point Radius = StringToPoint(textRadius.Text);
                Template.Radial_RadiusX = Radius.X;
                Template.Radial_RadiusY = Radius.Y;
            }

            // Publishes the edits; without this copy a later ResetChanges would reload the
            // original and lose them.
            this.OriginalTemplate.Copy(Template);    
        }
        #endregion

        #region Event Handlers
        public override bool Finish()
        {
            // Stored before the base check, so the tab is remembered even when finishing is
            // refused.
            MenuTemplateLeafPage.LastPage = this.tabControl1.SelectedIndex;
            if (!base.Finish())
            {
                return false;
            }
            // Changes are applied only after the base class accepts.
            ApplyChanges();
            return true;
        }

        private void OnResetButtonStyle(object sender, EventArgs e)
        {
            ResetButtonStyle();
        }
        private void OnUndo(object sender, EventArgs e)
        {
            this.ResetChanges();
        }
        private void OnApply(object sender, EventArgs e)
        {
            this.ApplyChanges();
        }

        /// <summary>
        /// Also fires when RefreshTemplates selects an entry, keeping enabled fields in step with
        /// the loaded style.
        /// </summary>
        private void comboLayoutStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Grid frames get width = margin + columns × (button + margin), and the same for height
        /// with rows. For example, button 32x32, margin "2,2" and grid "2x3" (2 rows, 3 columns)
        /// give 2 + 3×34 = 104 wide and 2 + 2×34 = 70 high. Radial frames are only enlarged to fit
        /// twice the radius plus one button; XML frames are left alone.
        /// </summary>
        private void RecalculateFrameSize()
        {
            switch (this.SelectedLayoutStyle)
            {
                case TemplateType.Grid:
                    {
                        Size buttonsize = this.ButtonSize;
                        Size margin = this.Grid_ButtonMargin;
                        Size numbuttons = this.GridSize;
                        Size framesize = this.FrameSize;

                        framesize.Width = margin.Width + (numbuttons.Width * buttonsize.Width) + (margin.Width * numbuttons.Width);
                        framesize.Height = margin.Height + (numbuttons.Height * buttonsize.Height) + (margin.Height * numbuttons.Height);

                        // Setting the frame text does not recurse, because no TextChanged handler
                        // is wired to the frame size box.
                        this.FrameSize = framesize;
                    }
                    break;

                case TemplateType.Radial:
                    {
                        Size buttonsize = this.ButtonSize;
                        Size framesize = this.FrameSize;

                        Point radius = StringToPoint(textRadius.Text);

                        // For radius "50,40" and button 32x32 the suggestion is 132x112; a frame
                        // of 100x150 becomes 132x150.
                        Size suggestedSize = new Size(radius.X * 2 + buttonsize.Width, radius.Y * 2 + buttonsize.Height);
                        if (framesize.Width < suggestedSize.Width)
                        {
                            framesize.Width = suggestedSize.Width;
                        }
                        if (framesize.Height < suggestedSize.Height)
                        {
                            framesize.Height = suggestedSize.Height;
                        }
                        this.FrameSize = framesize;
                    }
                    break;
            }
        }

        private void textButtonSize_TextChanged(object sender, EventArgs e)
        {
            RecalculateFrameSize();
        }

        private void textButtonMargin_TextChanged(object sender, EventArgs e)
        {
            RecalculateFrameSize();
        }

        private void textGridSize_TextChanged(object sender, EventArgs e)
        {
            RecalculateFrameSize();
        }

        private void colorBorder_MouseClick(object sender, MouseEventArgs e)
        {
            // The dialog starts at the current colour and changes it only on OK; the using block
            // disposes it either way.
            using (ARGBColorPicker frmPicker = new ARGBColorPicker())
            {
                frmPicker.Color = FrameBorderColor;
                if (frmPicker.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                FrameBorderColor = frmPicker.Color;
            }
        }

        private void colorBackground_MouseClick(object sender, MouseEventArgs e)
        {
            using (ARGBColorPicker frmPicker = new ARGBColorPicker())
            {
                frmPicker.Color = FrameBackgroundColor;
                if (frmPicker.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                FrameBackgroundColor = frmPicker.Color;
            }
        }

        private void colorButtonBorder_MouseClick(object sender, MouseEventArgs e)
        {
            using (ARGBColorPicker frmPicker = new ARGBColorPicker())
            {
                frmPicker.Color = ButtonBorderColor;
                if (frmPicker.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                ButtonBorderColor = frmPicker.Color;
            }
        }

        private void colorButtonBackground_MouseClick(object sender, MouseEventArgs e)
        {
            using (ARGBColorPicker frmPicker = new ARGBColorPicker())
            {
                frmPicker.Color = ButtonBackgroundColor;
                if (frmPicker.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                ButtonBackgroundColor = frmPicker.Color;
            }
        }

        private void buttonBrowseXMLFile_Click(object sender, EventArgs e)
        {
            System.IO.FileInfo file;
            try
            {
                // FileInfo throws for text it cannot use as a path, such as an empty string, so
                // the catch picks a start folder instead.
                file = new System.IO.FileInfo(textXMLFilename.Text);
            }
            catch
            {
                try
                {
                    if (String.IsNullOrEmpty(Program.GlobalSettings.LastImagePath))
                    {
                        // The trailing backslash makes FileInfo.Name empty and DirectoryName the
                        // folder itself, so the dialog opens in that folder with no file
                        // preselected.
                        file = new System.IO.FileInfo(Program.ISBoxerPath + @"\");
                    }
                    else
                    {
                        file = new System.IO.FileInfo(Program.GlobalSettings.LastImagePath + @"\");
                    }
                }
                catch
                {
                    // Used when the remembered path itself cannot form a FileInfo.
                    file = new System.IO.FileInfo(Program.ISBoxerPath + @"\");
                }
            }
            OpenFileDialog dialog = new OpenFileDialog()
            {
                FileName = file.Name,
                InitialDirectory = file.DirectoryName,
                RestoreDirectory = true
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                file = new System.IO.FileInfo(dialog.FileName);
                // The folder of the chosen file is saved in the global LastImagePath setting and
                // becomes the fallback start folder next time.
                Program.GlobalSettings.LastImagePath = file.DirectoryName;
                textXMLFilename.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Radius affects only Radial frames, but the recalculation runs for any style and does
        /// nothing for XML.
        /// </summary>
        private void textRadius_TextChanged(object sender, EventArgs e)
        {
            RecalculateFrameSize();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds designer components such as the tooltip so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageButtonStyle;
        private ISBoxer_Toolkit.Controls.RichTextBoxAuto richDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericNumButtons;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its items are MenuTemplateEnumItem objects added by RefreshTemplates; the designer adds
        /// none.
        /// </summary>
        private System.Windows.Forms.ComboBox comboLayoutStyle;
        private System.Windows.Forms.TextBox textButtonSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textFrameSize;
        private System.Windows.Forms.Label label6;
        private ISBoxer_Toolkit.Controls.ColorBox colorBackground;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericBorderSize;
        private System.Windows.Forms.Label label5;
        private ISBoxer_Toolkit.Controls.ColorBox colorBorder;
        private System.Windows.Forms.TextBox textButtonMargin;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textGridSize;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textRadius;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textXMLElement;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textXMLFilename;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericRadialOffset;
        private System.Windows.Forms.Button buttonBrowseXMLFile;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numericButtonBorder;
        private System.Windows.Forms.Label label15;
        private ISBoxer_Toolkit.Controls.ColorBox colorButtonBorder;
        private System.Windows.Forms.Label label16;
        private ISBoxer_Toolkit.Controls.ColorBox colorButtonBackground;
        private System.Windows.Forms.GroupBox groupBox2;
        private ISBoxer_Toolkit.Controls.TextStylePicker textStylePicker1;
        private ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo comboFrameBackgroundImage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo comboButtonPressedImage;
        private ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo comboButtonHoverImage;
        private ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo comboButtonBackgroundImage;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox checkClickThrough;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Holds frame opacity as 0-255 (designer default 255, fully opaque); FrameAlpha converts
        /// it to a fraction.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericOpacity;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown numericButtonOpacity;
        private System.Windows.Forms.CheckBox checkPopup;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Disposes the designer container before the base control, which disposes child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: sets spinner ranges (opacity 0-255, start angle 0-359, button count at
        /// least 1) and wires TextChanged for grid, margin, button size and radius, the four colour
        /// box clicks, the browse button and the layout combo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.numericOpacity = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.comboFrameBackgroundImage = new ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo();
            this.buttonBrowseXMLFile = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.textXMLElement = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textXMLFilename = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numericRadialOffset = new System.Windows.Forms.NumericUpDown();
            this.textRadius = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textGridSize = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textButtonMargin = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericBorderSize = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.colorBorder = new ISBoxer_Toolkit.Controls.ColorBox();
            this.label6 = new System.Windows.Forms.Label();
            this.colorBackground = new ISBoxer_Toolkit.Controls.ColorBox();
            this.textButtonSize = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textFrameSize = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboLayoutStyle = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericNumButtons = new System.Windows.Forms.NumericUpDown();
            this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
            this.labelDescription = new System.Windows.Forms.Label();
            this.tabPageButtonStyle = new System.Windows.Forms.TabPage();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.numericButtonOpacity = new System.Windows.Forms.NumericUpDown();
            this.checkClickThrough = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.comboButtonPressedImage = new ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo();
            this.comboButtonHoverImage = new ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo();
            this.comboButtonBackgroundImage = new ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textStylePicker1 = new ISBoxer_Toolkit.Controls.TextStylePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.numericButtonBorder = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.colorButtonBorder = new ISBoxer_Toolkit.Controls.ColorBox();
            this.label16 = new System.Windows.Forms.Label();
            this.colorButtonBackground = new ISBoxer_Toolkit.Controls.ColorBox();
            this.checkPopup = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRadialOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBorderSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNumButtons)).BeginInit();
            this.tabPageButtonStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericButtonOpacity)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericButtonBorder)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageButtonStyle);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(504, 380);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkPopup);
            this.tabPageGeneral.Controls.Add(this.label21);
            this.tabPageGeneral.Controls.Add(this.label22);
            this.tabPageGeneral.Controls.Add(this.numericOpacity);
            this.tabPageGeneral.Controls.Add(this.label20);
            this.tabPageGeneral.Controls.Add(this.comboFrameBackgroundImage);
            this.tabPageGeneral.Controls.Add(this.buttonBrowseXMLFile);
            this.tabPageGeneral.Controls.Add(this.label13);
            this.tabPageGeneral.Controls.Add(this.textXMLElement);
            this.tabPageGeneral.Controls.Add(this.label11);
            this.tabPageGeneral.Controls.Add(this.textXMLFilename);
            this.tabPageGeneral.Controls.Add(this.label12);
            this.tabPageGeneral.Controls.Add(this.numericRadialOffset);
            this.tabPageGeneral.Controls.Add(this.textRadius);
            this.tabPageGeneral.Controls.Add(this.label10);
            this.tabPageGeneral.Controls.Add(this.textGridSize);
            this.tabPageGeneral.Controls.Add(this.label9);
            this.tabPageGeneral.Controls.Add(this.textButtonMargin);
            this.tabPageGeneral.Controls.Add(this.label8);
            this.tabPageGeneral.Controls.Add(this.label7);
            this.tabPageGeneral.Controls.Add(this.numericBorderSize);
            this.tabPageGeneral.Controls.Add(this.label5);
            this.tabPageGeneral.Controls.Add(this.colorBorder);
            this.tabPageGeneral.Controls.Add(this.label6);
            this.tabPageGeneral.Controls.Add(this.colorBackground);
            this.tabPageGeneral.Controls.Add(this.textButtonSize);
            this.tabPageGeneral.Controls.Add(this.label4);
            this.tabPageGeneral.Controls.Add(this.label3);
            this.tabPageGeneral.Controls.Add(this.textFrameSize);
            this.tabPageGeneral.Controls.Add(this.label2);
            this.tabPageGeneral.Controls.Add(this.comboLayoutStyle);
            this.tabPageGeneral.Controls.Add(this.label1);
            this.tabPageGeneral.Controls.Add(this.numericNumButtons);
            this.tabPageGeneral.Controls.Add(this.richDescription);
            this.tabPageGeneral.Controls.Add(this.labelDescription);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(496, 354);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(206, 85);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(78, 13);
            this.label21.TabIndex = 67;
            this.label21.Text = "0 = transparent";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(45, 86);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 13);
            this.label22.TabIndex = 66;
            this.label22.Text = "Opacity (0-255)";
            // 
            // numericOpacity
            // 
            this.numericOpacity.Location = new System.Drawing.Point(130, 83);
            this.numericOpacity.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericOpacity.Name = "numericOpacity";
            this.numericOpacity.Size = new System.Drawing.Size(70, 20);
            this.numericOpacity.TabIndex = 65;
            this.numericOpacity.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(27, 108);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(97, 13);
            this.label20.TabIndex = 64;
            this.label20.Text = "Background Image";
            // 
            // comboFrameBackgroundImage
            // 
            this.comboFrameBackgroundImage.Location = new System.Drawing.Point(130, 105);
            this.comboFrameBackgroundImage.Name = "comboFrameBackgroundImage";
            this.comboFrameBackgroundImage.Size = new System.Drawing.Size(154, 21);
            this.comboFrameBackgroundImage.TabIndex = 63;
            // 
            // buttonBrowseXMLFile
            // 
            this.buttonBrowseXMLFile.Location = new System.Drawing.Point(458, 217);
            this.buttonBrowseXMLFile.Name = "buttonBrowseXMLFile";
            this.buttonBrowseXMLFile.Size = new System.Drawing.Size(25, 23);
            this.buttonBrowseXMLFile.TabIndex = 61;
            this.buttonBrowseXMLFile.Text = "...";
            this.buttonBrowseXMLFile.UseVisualStyleBackColor = true;
            this.buttonBrowseXMLFile.Click += new System.EventHandler(this.buttonBrowseXMLFile_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(34, 249);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(123, 13);
            this.label13.TabIndex = 60;
            this.label13.Text = "LavishGUI XML Element";
            // 
            // textXMLElement
            // 
            this.textXMLElement.Location = new System.Drawing.Point(163, 246);
            this.textXMLElement.Name = "textXMLElement";
            this.textXMLElement.Size = new System.Drawing.Size(188, 20);
            this.textXMLElement.TabIndex = 59;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(30, 223);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(127, 13);
            this.label11.TabIndex = 58;
            this.label11.Text = "LavishGUI XML Filename";
            // 
            // textXMLFilename
            // 
            this.textXMLFilename.Location = new System.Drawing.Point(163, 220);
            this.textXMLFilename.Name = "textXMLFilename";
            this.textXMLFilename.Size = new System.Drawing.Size(289, 20);
            this.textXMLFilename.TabIndex = 57;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(36, 192);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 13);
            this.label12.TabIndex = 56;
            this.label12.Text = "Start at (degrees)";
            // 
            // numericRadialOffset
            // 
            this.numericRadialOffset.Location = new System.Drawing.Point(130, 189);
            this.numericRadialOffset.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.numericRadialOffset.Name = "numericRadialOffset";
            this.numericRadialOffset.Size = new System.Drawing.Size(70, 20);
            this.numericRadialOffset.TabIndex = 55;
            // 
            // textRadius
            // 
            this.textRadius.Location = new System.Drawing.Point(130, 166);
            this.textRadius.Name = "textRadius";
            this.textRadius.Size = new System.Drawing.Size(100, 20);
            this.textRadius.TabIndex = 52;
            this.textRadius.TextChanged += new System.EventHandler(this.textRadius_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(68, 169);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 13);
            this.label10.TabIndex = 51;
            this.label10.Text = "Radius x,y";
            // 
            // textGridSize
            // 
            this.textGridSize.Location = new System.Drawing.Point(130, 135);
            this.textGridSize.Name = "textGridSize";
            this.textGridSize.Size = new System.Drawing.Size(100, 20);
            this.textGridSize.TabIndex = 50;
            this.textGridSize.TextChanged += new System.EventHandler(this.textGridSize_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 138);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 13);
            this.label9.TabIndex = 49;
            this.label9.Text = "Grid Rows x Columns";
            // 
            // textButtonMargin
            // 
            this.textButtonMargin.Location = new System.Drawing.Point(362, 131);
            this.textButtonMargin.Name = "textButtonMargin";
            this.textButtonMargin.Size = new System.Drawing.Size(100, 20);
            this.textButtonMargin.TabIndex = 48;
            this.textButtonMargin.TextChanged += new System.EventHandler(this.textButtonMargin_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(267, 134);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 47;
            this.label8.Text = "Button Margin x,y";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(63, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 46;
            this.label7.Text = "Border Size";
            // 
            // numericBorderSize
            // 
            this.numericBorderSize.Location = new System.Drawing.Point(130, 60);
            this.numericBorderSize.Name = "numericBorderSize";
            this.numericBorderSize.Size = new System.Drawing.Size(70, 20);
            this.numericBorderSize.TabIndex = 45;
            this.numericBorderSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(335, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 44;
            this.label5.Text = "Border color";
            // 
            // colorBorder
            // 
            this.colorBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBorder.Location = new System.Drawing.Point(405, 63);
            this.colorBorder.Name = "colorBorder";
            this.colorBorder.Size = new System.Drawing.Size(49, 20);
            this.colorBorder.TabIndex = 43;
            this.colorBorder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorBorder_MouseClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(308, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 13);
            this.label6.TabIndex = 42;
            this.label6.Text = "Background color";
            // 
            // colorBackground
            // 
            this.colorBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBackground.Location = new System.Drawing.Point(405, 105);
            this.colorBackground.Name = "colorBackground";
            this.colorBackground.Size = new System.Drawing.Size(49, 20);
            this.colorBackground.TabIndex = 41;
            this.colorBackground.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorBackground_MouseClick);
            // 
            // textButtonSize
            // 
            this.textButtonSize.Location = new System.Drawing.Point(362, 166);
            this.textButtonSize.Name = "textButtonSize";
            this.textButtonSize.Size = new System.Drawing.Size(100, 20);
            this.textButtonSize.TabIndex = 40;
            this.textButtonSize.TextChanged += new System.EventHandler(this.textButtonSize_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(245, 169);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Button Width x Height";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 13);
            this.label3.TabIndex = 38;
            this.label3.Text = "Frame Width x Height";
            // 
            // textFrameSize
            // 
            this.textFrameSize.Location = new System.Drawing.Point(130, 37);
            this.textFrameSize.Name = "textFrameSize";
            this.textFrameSize.Size = new System.Drawing.Size(100, 20);
            this.textFrameSize.TabIndex = 37;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(291, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Layout Style";
            // 
            // comboLayoutStyle
            // 
            this.comboLayoutStyle.FormattingEnabled = true;
            this.comboLayoutStyle.Location = new System.Drawing.Point(362, 14);
            this.comboLayoutStyle.Name = "comboLayoutStyle";
            this.comboLayoutStyle.Size = new System.Drawing.Size(121, 21);
            this.comboLayoutStyle.TabIndex = 35;
            this.comboLayoutStyle.SelectedIndexChanged += new System.EventHandler(this.comboLayoutStyle_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Number of Buttons";
            // 
            // numericNumButtons
            // 
            this.numericNumButtons.Location = new System.Drawing.Point(130, 14);
            this.numericNumButtons.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNumButtons.Name = "numericNumButtons";
            this.numericNumButtons.Size = new System.Drawing.Size(70, 20);
            this.numericNumButtons.TabIndex = 33;
            this.numericNumButtons.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // richDescription
            // 
            this.richDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richDescription.Location = new System.Drawing.Point(9, 284);
            this.richDescription.Name = "richDescription";
            this.richDescription.Size = new System.Drawing.Size(478, 59);
            this.richDescription.TabIndex = 32;
            this.richDescription.Text = "";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(6, 268);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(168, 13);
            this.labelDescription.TabIndex = 31;
            this.labelDescription.Text = "Description of this Menu Template";
            // 
            // tabPageButtonStyle
            // 
            this.tabPageButtonStyle.Controls.Add(this.label23);
            this.tabPageButtonStyle.Controls.Add(this.label24);
            this.tabPageButtonStyle.Controls.Add(this.numericButtonOpacity);
            this.tabPageButtonStyle.Controls.Add(this.checkClickThrough);
            this.tabPageButtonStyle.Controls.Add(this.groupBox1);
            this.tabPageButtonStyle.Controls.Add(this.groupBox2);
            this.tabPageButtonStyle.Controls.Add(this.label14);
            this.tabPageButtonStyle.Controls.Add(this.numericButtonBorder);
            this.tabPageButtonStyle.Controls.Add(this.label15);
            this.tabPageButtonStyle.Controls.Add(this.colorButtonBorder);
            this.tabPageButtonStyle.Controls.Add(this.label16);
            this.tabPageButtonStyle.Controls.Add(this.colorButtonBackground);
            this.tabPageButtonStyle.Location = new System.Drawing.Point(4, 22);
            this.tabPageButtonStyle.Name = "tabPageButtonStyle";
            this.tabPageButtonStyle.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageButtonStyle.Size = new System.Drawing.Size(496, 354);
            this.tabPageButtonStyle.TabIndex = 1;
            this.tabPageButtonStyle.Text = "Button Style";
            this.tabPageButtonStyle.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(340, 17);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(78, 13);
            this.label23.TabIndex = 74;
            this.label23.Text = "0 = transparent";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(179, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(79, 13);
            this.label24.TabIndex = 73;
            this.label24.Text = "Opacity (0-255)";
            // 
            // numericButtonOpacity
            // 
            this.numericButtonOpacity.Location = new System.Drawing.Point(264, 15);
            this.numericButtonOpacity.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericButtonOpacity.Name = "numericButtonOpacity";
            this.numericButtonOpacity.Size = new System.Drawing.Size(70, 20);
            this.numericButtonOpacity.TabIndex = 72;
            this.numericButtonOpacity.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // checkClickThrough
            // 
            this.checkClickThrough.AutoSize = true;
            this.checkClickThrough.Location = new System.Drawing.Point(30, 264);
            this.checkClickThrough.Name = "checkClickThrough";
            this.checkClickThrough.Size = new System.Drawing.Size(149, 17);
            this.checkClickThrough.TabIndex = 71;
            this.checkClickThrough.Text = "Buttons are Click-Through";
            this.checkClickThrough.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.comboButtonPressedImage);
            this.groupBox1.Controls.Add(this.comboButtonHoverImage);
            this.groupBox1.Controls.Add(this.comboButtonBackgroundImage);
            this.groupBox1.Location = new System.Drawing.Point(30, 155);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 103);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Images";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(21, 74);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(112, 13);
            this.label19.TabIndex = 72;
            this.label19.Text = "Background (Pressed)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(21, 47);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(130, 13);
            this.label18.TabIndex = 71;
            this.label18.Text = "Background (Mouse over)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(21, 24);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 13);
            this.label17.TabIndex = 70;
            this.label17.Text = "Background";
            // 
            // comboButtonPressedImage
            // 
            this.comboButtonPressedImage.Location = new System.Drawing.Point(163, 71);
            this.comboButtonPressedImage.Name = "comboButtonPressedImage";
            this.comboButtonPressedImage.Size = new System.Drawing.Size(236, 21);
            this.comboButtonPressedImage.TabIndex = 69;
            // 
            // comboButtonHoverImage
            // 
            this.comboButtonHoverImage.Location = new System.Drawing.Point(163, 44);
            this.comboButtonHoverImage.Name = "comboButtonHoverImage";
            this.comboButtonHoverImage.Size = new System.Drawing.Size(236, 21);
            this.comboButtonHoverImage.TabIndex = 67;
            // 
            // comboButtonBackgroundImage
            // 
            this.comboButtonBackgroundImage.Location = new System.Drawing.Point(163, 17);
            this.comboButtonBackgroundImage.Name = "comboButtonBackgroundImage";
            this.comboButtonBackgroundImage.Size = new System.Drawing.Size(236, 21);
            this.comboButtonBackgroundImage.TabIndex = 65;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textStylePicker1);
            this.groupBox2.Location = new System.Drawing.Point(30, 72);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(294, 77);
            this.groupBox2.TabIndex = 53;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Text Style";
            // 
            // textStylePicker1
            // 
            this.textStylePicker1.Location = new System.Drawing.Point(8, 16);
            this.textStylePicker1.Name = "textStylePicker1";
            this.textStylePicker1.PreviewText = "ABC abc";
            this.textStylePicker1.Size = new System.Drawing.Size(284, 56);
            this.textStylePicker1.TabIndex = 10;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(194, 47);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(61, 13);
            this.label14.TabIndex = 52;
            this.label14.Text = "Border Size";
            // 
            // numericButtonBorder
            // 
            this.numericButtonBorder.Location = new System.Drawing.Point(264, 45);
            this.numericButtonBorder.Name = "numericButtonBorder";
            this.numericButtonBorder.Size = new System.Drawing.Size(70, 20);
            this.numericButtonBorder.TabIndex = 51;
            this.numericButtonBorder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(54, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 13);
            this.label15.TabIndex = 50;
            this.label15.Text = "Border color";
            // 
            // colorButtonBorder
            // 
            this.colorButtonBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorButtonBorder.Location = new System.Drawing.Point(124, 45);
            this.colorButtonBorder.Name = "colorButtonBorder";
            this.colorButtonBorder.Size = new System.Drawing.Size(49, 20);
            this.colorButtonBorder.TabIndex = 49;
            this.colorButtonBorder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorButtonBorder_MouseClick);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(27, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(91, 13);
            this.label16.TabIndex = 48;
            this.label16.Text = "Background color";
            // 
            // colorButtonBackground
            // 
            this.colorButtonBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorButtonBackground.Location = new System.Drawing.Point(124, 15);
            this.colorButtonBackground.Name = "colorButtonBackground";
            this.colorButtonBackground.Size = new System.Drawing.Size(49, 20);
            this.colorButtonBackground.TabIndex = 47;
            this.colorButtonBackground.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorButtonBackground_MouseClick);
            // 
            // checkPopup
            // 
            this.checkPopup.AutoSize = true;
            this.checkPopup.Location = new System.Drawing.Point(362, 39);
            this.checkPopup.Name = "checkPopup";
            this.checkPopup.Size = new System.Drawing.Size(87, 17);
            this.checkPopup.TabIndex = 68;
            this.checkPopup.Text = "Popup Menu";
            this.toolTip1.SetToolTip(this.checkPopup, "When enabled, this option will cause the Menu to disappear when a Button is used");
            this.checkPopup.UseVisualStyleBackColor = true;
            // 
            // MenuTemplateLeafPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl1);
            this.Name = "MenuTemplateLeafPage";
            this.Size = new System.Drawing.Size(504, 380);
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRadialOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBorderSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNumButtons)).EndInit();
            this.tabPageButtonStyle.ResumeLayout(false);
            this.tabPageButtonStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericButtonOpacity)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericButtonBorder)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
