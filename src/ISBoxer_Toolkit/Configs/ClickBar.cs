/*
 * Holds a click bar's settings, a grid of buttons shown in a titled window, and turns them into
 * exported XML markup with embedded script. ClickBar owns a flat row-major list of Button cells,
 * sized by Rows and Columns. Each Button carries ClickAction bindings, an optional TextStyle and
 * image references, and writes its own cell markup when ClickBar.GenerateXML walks the grid. Image
 * describes a texture kept in the shared Program.GlobalSettings.Images store. Copy methods clone
 * nested colors, buttons and actions, and the OnImported overloads add an imported object to its
 * store, asking through an ImportConflict dialog when its name is taken.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Configs
{
    /// <summary>
    /// Click bar settings plus grid helpers; Buttons is read as row-major, so cell (row, col) lives
    /// at index row * Columns + col, and code that changes Rows or Columns must keep the list in
    /// step.
    /// </summary>
    public class ClickBar : IDescribable, INamed, IImportable
    {
        /// <summary>
        /// Pixels added to the window height in GenerateXML on top of the rows' total height.
        /// </summary>
        public const uint TitleBarHeight = 24;

        /// <summary>
        /// A new bar starts with 32x32 cells, a 1 pixel white cell border, a black background and
        /// full alpha; Rows, Columns and Buttons stay at zero and null until the caller sets them.
        /// </summary>
        public ClickBar()
        {
            this.RowHeight = 32;
            this.ColumnWidth = 32;
            this.CellBorder = 1;
            this.CellBorder_Color = new RGBColor() { Color = System.Drawing.Color.White };
            this.BackgroundColor = new ARGBColor() { Color = System.Drawing.Color.Black };
            this.Alpha = 1f;

            this.Description = string.Empty;
        }

        /// <summary>
        /// Builds a deep copy by going through Copy, so the clone shares no color or Button objects
        /// with the source.
        /// </summary>
        public ClickBar(ClickBar copyfrom)
        {
            Copy(copyfrom);
        }

        /// <summary>
        /// Overwrites this bar's settings with those of copyfrom, cloning colors and every Button;
        /// a null source leaves the bar untouched.
        /// </summary>
        public void Copy(ClickBar copyfrom)
        {
            if (copyfrom == null) return;

            this.Name = copyfrom.Name;
            this.Description = copyfrom.Description;
            this.X = copyfrom.X;
            this.Y = copyfrom.Y;
            this.Text = copyfrom.Text;
            this.Alpha = copyfrom.Alpha;
            this.IconSize = copyfrom.IconSize;
            this.IconBorder = copyfrom.IconBorder;
            this.IconPadding = copyfrom.IconPadding;
            this.RowHeight = copyfrom.RowHeight;
            this.ColumnWidth = copyfrom.ColumnWidth;
            // Colors are rebuilt through their copy constructors so later edits to one bar's color
            // do not show up on the other.
            if (copyfrom.BackgroundColor != null) this.BackgroundColor = new ARGBColor(copyfrom.BackgroundColor);
            else this.BackgroundColor = null;
            if (copyfrom.BackgroundImage != null) this.BackgroundImage = copyfrom.BackgroundImage;
            else this.BackgroundImage = null;
            this.Border = copyfrom.Border;
            this.Rows = copyfrom.Rows;
            this.Columns = copyfrom.Columns;
            this.CellBorder = copyfrom.CellBorder;
            // A missing cell border color is replaced with white, not null, so GenerateXML can
            // still write a BorderColor element after a copy.
            if (copyfrom.CellBorder_Color != null) this.CellBorder_Color = new RGBColor(copyfrom.CellBorder_Color);
            else this.CellBorder_Color = new RGBColor() { Color = System.Drawing.Color.White };

            // When the source has no Buttons list, this bar keeps the list it already had.
            if (copyfrom.Buttons != null)
            {
                this.Buttons = new List<Button>();
                foreach (Button button in copyfrom.Buttons)
                {
                    // Null entries are kept as null so the copied list keeps the same cell
                    // positions as the source grid.
                    this.Buttons.Add(button != null ? new Button(button) : null);
                }
            }
        }

        /// <summary>
        /// Used to find the bar on import, to name the exported window and to build the key-mapper
        /// tokens of its buttons.
        /// </summary>
        public string Name { get; set; }

        [DefaultValue("")]
        public string Description { get; set; }

        /// <summary>
        /// Window title; GenerateXML falls back to Name when this is null or empty.
        /// </summary>
        [DefaultValue(null)]
        public string Text { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        /// <summary>
        /// Written with the invariant culture, so the exported value always uses a dot as decimal
        /// separator.
        /// </summary>
        [DefaultValue(1f)]
        public float Alpha { get; set; }

        [DefaultValue(0)]
        public uint IconSize { get; set; }

        [DefaultValue(0)]
        public uint IconBorder { get; set; }

        [DefaultValue(0)]
        public uint IconPadding { get; set; }
        
        /// <summary>
        /// Height in pixels of each grid row, used for the window height and for every cell.
        /// </summary>
        [DefaultValue(32)]
        public uint RowHeight { get; set; }

        /// <summary>
        /// Width in pixels of each grid column; the exported window width is Columns times this
        /// value.
        /// </summary>
        [DefaultValue(32)]
        public uint ColumnWidth { get; set; }

        public ARGBColor BackgroundColor { get; set; }

        public ImageLooseRef BackgroundImage { get; set; }

        [DefaultValue(0)]
        public uint Border { get; set; }

        /// <summary>
        /// Border width given to every button in the bar; Button.GenerateXML reads it from the bar,
        /// not from the button.
        /// </summary>
        [DefaultValue(1)]
        public uint CellBorder { get; set; }

        public RGBColor CellBorder_Color { get; set; }

        public uint Rows { get; set; }

        public uint Columns { get; set; }

        /// <summary>
        /// Flat row-major cell list; entries may be null for empty cells, and its length may differ
        /// from Rows * Columns until GetButtonByCell pads it.
        /// </summary>
        public List<Button> Buttons { get; set; }

        /// <summary>
        /// Returns the first non-null button whose Name matches, ignoring case under the invariant
        /// culture, or null when none matches or the list is absent.
        /// </summary>
        public Button FindButton(string Name)
        {
            if (this.Buttons == null)
                return null;
            foreach (Button button in this.Buttons)
            {
                if (button != null && button.Name.Equals(Name, StringComparison.InvariantCultureIgnoreCase))
                    return button;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the flat list for a new column count while each button keeps its row and
        /// column; Columns must still hold the old count when this is called, as the layout is read
        /// from it.
        /// </summary>
        public void AdjustListColumns(uint cols)
        {
            // Nothing to move when the count is unchanged or the list is empty.
            if (cols == this.Columns)
                return;

            if (this.Buttons == null || this.Buttons.Count < 1)
                return;

            List<Button> newbuttons = new List<Button>();

            int i = 0;
            // Shrinking: walk the old grid and keep only cells whose column is below the new
            // count. Example: Rows 2, Columns 3, cols 2, list [a,b,c,d,e,f] gives [a,b,d,e].
            if (cols < this.Columns)
            {
                for (uint row = 0; row < this.Rows; ++row)
                {
                    for (uint col = 0; col < this.Columns; ++col)
                    {
                        if (col < cols)
                        {
                            // An old grid longer than the list is filled out with null cells, so
                            // the result still has Rows * cols entries.
                            if (this.Buttons.Count > i)
                            {
                                newbuttons.Add(this.Buttons[i]);
                            }
                            else
                            {
                                newbuttons.Add(null);
                            }
                        }

                        // i advances for every old cell, kept or dropped, so it always points at
                        // the old index row * Columns + col.
                        ++i;
                    }
                }
                this.Buttons = newbuttons;
            }
            else
            {
                // Growing: walk the new grid, copy old cells in order and add null for the new
                // columns. Example: Rows 2, Columns 2, cols 3, list [a,b,c,d] gives
                // [a,b,null,c,d,null].
                for (uint row = 0; row < this.Rows; ++row)
                {
                    for (uint col = 0; col < cols; ++col)
                    {
                        if (col < this.Columns)
                        {
                            if (this.Buttons.Count > i)
                            {
                                newbuttons.Add(this.Buttons[i]);
                            }
                            // i moves only over cells that exist in the old grid, since the added
                            // columns have no source entry.
                            ++i;
                        }
                        else
                        {
                            newbuttons.Add(null);
                        }
                    }
                }
                this.Buttons = newbuttons;
            }
        }

        /// <summary>
        /// Returns the button at a cell, or null for an empty or out-of-range cell; as a side
        /// effect it creates the list and pads it with nulls up to Rows * Columns.
        /// </summary>
        public Button GetButtonByCell(uint row, uint col)
        {
            // Out-of-range coordinates return null before any padding, so the list is not grown
            // for them.
            if (row >= this.Rows || col >= this.Columns)
                return null;

            // Row-major index. Example: Rows 2, Columns 3, cell (1, 2) gives 1 * 3 + 2 = 5.
            int i = (int)(row * this.Columns + col);

            int count = (int)(this.Rows * this.Columns);
            if (this.Buttons == null)
            {
                this.Buttons = new List<Button>();
            }
            // Padding makes the index above valid; after this call SetButtonByCell can place a
            // button in any in-range cell.
            while (this.Buttons.Count < count)
            {
                this.Buttons.Add(null);
            }
            return this.Buttons[i];
        }

        /// <summary>
        /// Puts a button (or null) into a cell and returns whether it was stored; unlike
        /// GetButtonByCell it does not grow the list.
        /// </summary>
        public bool SetButtonByCell(uint row, uint col, Button button)
        {
            if (row >= this.Rows || col >= this.Columns)
                return false;

            int i = (int)(row * this.Columns + col);
            // A cell past the end of a list that has not been padded is refused rather than added.
            if (i >= this.Buttons.Count)
                return false;

            this.Buttons[i] = button;
            return true;
        }

        /// <summary>
        /// Passes the deferred load to every non-null button, which passes it to each of its click
        /// actions.
        /// </summary>
        public void DelayedLoad()
        {
            if (this.Buttons == null)
                return;
            foreach (Button button in this.Buttons)
            {
                if(button != null)
                    button.DelayedLoad();
            }
        }

        /// <summary>
        /// Builds the window markup for the bar: a hidden window with fixed templates, a load
        /// script that tags it with metadata, then a table with one Row per grid row and one Cell
        /// per column holding that button's markup.
        /// </summary>
        public string GenerateXML()
        {
            string ret = string.Empty;

            // A bar with no grid or no buttons produces an empty string, so it adds nothing to the
            // export.
            if (this.Rows < 1 || this.Columns < 1 || this.Buttons == null || this.Buttons.Count < 1)
                return ret;

            // Name is XML-escaped where it sits in an attribute, while inside the CDATA script
            // below only its double quotes are backslash-escaped for the script string.
            ret += "	<Window Name=\"clickbar_" + SecurityElement.Escape(this.Name) + "\" >" + Environment.NewLine;
            ret += "		<Visible>0</Visible><Border>0</Border><TitleBar template='clickbars.window.TitleBar' /><Client template='clickbars.window.Client' />" + Environment.NewLine;
            ret += "		<OnLoad><![CDATA[" + Environment.NewLine + "This:SetMetadata[isboxer,1]:SetMetadata[clickbar,\"" + this.Name.Replace("\"", "\\\"")  + "\"]" + Environment.NewLine + "]]></OnLoad>" + Environment.NewLine;
            string title = this.Text;
            if(string.IsNullOrEmpty(title))
                title = this.Name;
            ret += "		<Title>" + SecurityElement.Escape(title) + "</Title>" + Environment.NewLine;
            ret += "		<StorePosition>0</StorePosition>" + Environment.NewLine;
            ret += "		<X>" + this.X.ToString() + "</X>" + Environment.NewLine;
            ret += "		<Y>" + this.Y.ToString() + "</Y>" + Environment.NewLine;
            // Window size comes from the grid. Example: 3 columns of 32 gives width 96; 2 rows of
            // 32 plus the 24 title bar gives height 88.
            ret += "		<Width>" + (this.Columns * this.ColumnWidth).ToString() + "</Width>" + Environment.NewLine;
            ret += "		<Height>" + (this.Rows * this.RowHeight + TitleBarHeight).ToString() + "</Height>" + Environment.NewLine;
            ret += "		<BackgroundColor>00000000</BackgroundColor>" + Environment.NewLine;
            ret += "		<Alpha>" + this.Alpha.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</Alpha>" + Environment.NewLine;
            ret += "		<Children>" + Environment.NewLine;
            ret += "			<Table Name=\"buttons\">" + Environment.NewLine;
            ret += "			<Height>100%</Height>" + Environment.NewLine + "			<Width>100%</Width>" + Environment.NewLine;
            // The bar's own background image becomes the table's texture, or an empty Texture
            // element when none is set.
            ret += Image.GenerateXML(this.BackgroundImage);
            int i = 0;
            if (this.Buttons != null)
            {
                for (uint row = 0; row < this.Rows; ++row)
                {
                    ret += "			<Row>" + Environment.NewLine;
                    for (uint col = 0; col < this.Columns; ++col)
                    {
                        // A list shorter than the grid ends the row early; the row's closing tag
                        // is still written, and later rows come out empty.
                        if (i >= this.Buttons.Count)
                            break;

                        ret += "				<Cell>" + Environment.NewLine;
                        ret += "					<Height>" + this.RowHeight.ToString() + "</Height>" + Environment.NewLine;
                        ret += "					<Width>" + this.ColumnWidth.ToString() + "</Width>" + Environment.NewLine;
                        ret += "					<Children>" + Environment.NewLine;
                        // A null entry still yields a Cell with empty Children, which keeps the
                        // table's column layout aligned.
                        if (this.Buttons[i] != null)
                            ret += this.Buttons[i].GenerateXML(this);
                        ret += "					</Children>" + Environment.NewLine;
                        ret += "				</Cell>" + Environment.NewLine;
                        ++i;
                    }
                    ret += "			</Row>" + Environment.NewLine;
                }
            }
            ret += "			</Table>" + Environment.NewLine;
            ret += "		</Children>" + Environment.NewLine;
            ret += "	</Window>" + Environment.NewLine;
            return ret;
        }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Adds this bar to the profile, asking the user whenever a bar of the same name exists;
        /// returns the bar now held by the profile, or null when skipped or stopped, and sets stop
        /// only when the user chose Stop.
        /// </summary>
        public ClickBar OnImported(out bool stop)
        {
            stop = false;

            // The loop runs again after a rename so the new name is checked for a clash too, and
            // again if the dialog gives no known resolution.
            bool repeat = true;
            ClickBar existing = null;
            while (repeat)
            {
                repeat = false;

                // Lookup is by Name through the profile, so what counts as a clash depends on
                // FindClickBar.
                existing = Program.ToolkitProfile.FindClickBar(this.Name);
                if (existing == null)
                {
                    Program.ToolkitProfile.ClickBars.Add(this);
                    return this;
                }
                else
                {
                    // The dialog is disposed each round, so a rename that still clashes opens a
                    // fresh dialog.
                    using (ISBoxer_Toolkit.Forms.ImportConflict msg = new ISBoxer_Toolkit.Forms.ImportConflict(Localizers.Terms.ClickBar, this.Name))
                    {
                    msg.ShowDialog();
                    switch (msg.Resolution)
                    {
                        case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Rename:
                            this.Name = msg.NewName;
                            repeat = true;
                            break;
                        case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Replace:
                            // Replace keeps the profile's existing object, so references to it
                            // stay valid, and fills it with this bar's settings.
                            existing.Copy(this);
                            return existing;
                        case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Skip:
                            return null;
                        case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Stop:
                            stop = true;
                            return null;
                        default:
                            repeat = true;
                            break;
                    }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same conflict flow as the other overload but returns a plain flag: false only when the
        /// user chose Stop, true for added, replaced or skipped.
        /// </summary>
        public bool OnImported()
        {
            bool repeat = true;
            ClickBar existing = null;
            while (repeat)
            {
                repeat = false;

                existing = Program.ToolkitProfile.FindClickBar(this.Name);
                if (existing == null)
                {
                    Program.ToolkitProfile.ClickBars.Add(this);
                    return true;
                }
                else
                {
                    using (ISBoxer_Toolkit.Forms.ImportConflict msg = new ISBoxer_Toolkit.Forms.ImportConflict(Localizers.Terms.ClickBar, this.Name))
                    {
                    msg.ShowDialog();
                    switch (msg.Resolution)
                    {
                        case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Rename:
                            this.Name = msg.NewName;
                            repeat = true;
                            break;
                        case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Replace:
                            existing.Copy(this);
                            return true;
                        case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Skip:
                            return true;
                        case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Stop:
                            return false;
                        default:
                            repeat = true;
                            break;
                    }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Font settings for button text; defaults are Tahoma at size 12, white, not bold.
        /// </summary>
        public class TextStyle
        {
            public TextStyle()
            {
                this.Face = "Tahoma";
                this.Size = 12;
                this.Color = new RGBColor() { Color = System.Drawing.Color.White };
                this.Bold = false;
            }

            public TextStyle(TextStyle copyfrom)
            {
                Copy(copyfrom);
            }

            /// <summary>
            /// Copies font settings; a null source Color leaves this style's Color as it was.
            /// </summary>
            public void Copy(TextStyle copyfrom)
            {
                if (copyfrom == null) return;
                this.Face = copyfrom.Face;
                this.Size = copyfrom.Size;
                if (copyfrom.Color != null) this.Color = new RGBColor(copyfrom.Color);
                this.Bold = copyfrom.Bold;
            }

            [DefaultValue("Tahoma")]
            public string Face { get; set; }

            [DefaultValue(12)]
            public uint Size { get; set; }

            public RGBColor Color { get; set; }

            [DefaultValue(false)]
            public bool Bold { get; set; }

            /// <summary>
            /// Writes a Font element, adding a Template attribute when a template name is given;
            /// empty face, zero size and null color are left out, while Bold is always written as 1
            /// or 0.
            /// </summary>
            public string GenerateXML(string template)
            {
                string ret = string.Empty;
                if (string.IsNullOrEmpty(template))
                {
                    ret += "<Font>" + Environment.NewLine;
                }
                else
                {
                    ret += "<Font Template='" + template + "'>" + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(this.Face))
                {
                    ret += "<Name>" + this.Face + "</Name>";
                }
                if (this.Size > 0)
                {
                    ret += "<Size>" + this.Size.ToString() + "</Size>";
                }
                if (this.Color != null)
                {
                    // FF is put before the RGB hex here, as it is for the bar's cell border color.
                    ret += "<Color>FF" + this.Color.Hex + "</Color>";
                }
                if (this.Bold)
                {
                    ret += "<Bold>1</Bold>";
                }
                else
                {
                    ret += "<Bold>0</Bold>";
                }
                ret += "</Font>" + Environment.NewLine;
                return ret;
            }
        }

        /// <summary>
        /// One grid cell: looks, text, tooltip, click bindings and an optional mouse-over binding,
        /// all written out as one Button element by GenerateXML.
        /// </summary>
        public class Button
        {
            /// <summary>
            /// A new button starts with a background color but no click actions, images, text style
            /// or mouse-over action.
            /// </summary>
            public Button()
            {
                this.BackgroundColor = new ARGBColor();
            }

            public Button(Button copyfrom)
            {
                Copy(copyfrom);
            }

            /// <summary>
            /// Copies all settings from another button, cloning images, actions and the text style;
            /// a null source changes nothing.
            /// </summary>
            public void Copy(Button copyfrom)
            {
                if (copyfrom == null) return;

                this.Name = copyfrom.Name;
                if (copyfrom.BackgroundColor != null) this.BackgroundColor = new ARGBColor(copyfrom.BackgroundColor);
                if (copyfrom.Icon != null) this.Icon = new ImageLooseRef(copyfrom.Icon);
                else this.Icon = null;
                if (copyfrom.BackgroundImage != null) this.BackgroundImage = new ImageLooseRef(copyfrom.BackgroundImage);
                else this.BackgroundImage = null;
                // Each click action is rebuilt through its copy constructor so the two buttons do
                // not share action objects.
                if (copyfrom.ClickActions != null)
                {
                    this.ClickActions = new List<ClickAction>();
                    foreach (ClickAction click in copyfrom.ClickActions)
                    {
                        this.ClickActions.Add(new ClickAction(click));
                    }
                }
                this.Text = copyfrom.Text;
                this.Tooltip = copyfrom.Tooltip;
                this.ClickThrough = copyfrom.ClickThrough;
                this.Enabled = copyfrom.Enabled;
                if (copyfrom.TextStyle != null) this.TextStyle = new TextStyle(copyfrom.TextStyle);
                // A missing mouse-over action is replaced with a new empty one rather than left
                // null.
                if (copyfrom.MouseOverAction != null) this.MouseOverAction = new ClickAction(copyfrom.MouseOverAction);
                else this.MouseOverAction = new ClickAction();
            }

            /// <summary>
            /// Forwards the deferred load to each click action, which forwards it to its mapped key
            /// action.
            /// </summary>
            public void DelayedLoad()
            {
                if (this.ClickActions == null)
                    return;
                foreach (ClickAction action in this.ClickActions)
                {
                    action.DelayedLoad();
                }
            }

            public bool Enabled { get; set; }

            public string Name { get; set; }

            public ARGBColor BackgroundColor { get; set; }
            
            public ImageLooseRef BackgroundImage { get; set; }
            
            public ImageLooseRef Icon { get; set; }

            public List<ClickAction> ClickActions { get; set; }

            public ClickAction MouseOverAction { get; set; }

            [DefaultValue(false)]
            public bool ClickThrough { get; set; }

            /// <summary>
            /// Returns the first click action whose mouse side and modifier set both equal the
            /// given type, or null when none matches or the list is absent.
            /// </summary>
            public ClickAction FindAction(ClickType type)
            {
                if (this.ClickActions == null)
                    return null;
                foreach (ClickAction action in this.ClickActions)
                {
                    if (action.LeftRight == type.LeftRight && action.Modifiers == type.Modifiers)
                        return action;
                }
                return null;
            }

            [DefaultValue(null)]
            public string Tooltip { get; set; }

            [DefaultValue(null)]
            public string Text { get; set; }

            public TextStyle TextStyle { get; set; }

            /// <summary>
            /// Writes this button's element for a cell of bar: colors, textures, font, fixed
            /// placement, text, tooltip, an optional load script, and mouse handlers built from the
            /// click bindings or from click-through.
            /// </summary>
            public string GenerateXML(ClickBar bar)
            {
                string ret = string.Empty;

                // Name is XML-escaped here; in the script text below, names and key strings get
                // only their double quotes backslash-escaped.
                ret += "			<Button Name=\"" + SecurityElement.Escape(this.Name) + "\">" + Environment.NewLine;
                if (this.BackgroundColor != null)
                {
                    ret += "				<BackgroundColor>" + this.BackgroundColor.Hex + "</BackgroundColor>" + Environment.NewLine;
                }
                ret += Image.GenerateXML(this.BackgroundImage);
                ret += "				<TexturePressed /><TextureHover />" + Environment.NewLine;
                if (this.TextStyle != null)
                {
                    ret += this.TextStyle.GenerateXML("Button.Font");
                }
                // X and Y of 1 with r2 width and height place the button inside its cell, leaving
                // room around it.
                ret += "				<X>1</X>" + Environment.NewLine;
                ret += "				<Y>1</Y>" + Environment.NewLine;
                ret += "				<Width>r2</Width>" + Environment.NewLine;
                ret += "				<Height>r2</Height>" + Environment.NewLine;
                // Border width and color come from the bar, so every button in a bar shares them.
                ret += "				<Border>" + bar.CellBorder.ToString() + "</Border>" + Environment.NewLine;
                if (bar.CellBorder_Color != null)
                {
                    ret += "				<BorderColor>FF" + bar.CellBorder_Color.Hex + "</BorderColor>" + Environment.NewLine;
                }
                // Text holding both a { and a } is treated as containing variables and gets a load
                // script that resets it through KeyMapper.ProcessVariables.
                bool textHasVariables = false;
                if (!string.IsNullOrEmpty(this.Text))
                {
                    ret += "				<Text>" + SecurityElement.Escape(this.Text) + "</Text>" + Environment.NewLine;
                    if(this.Text.Contains("{") && this.Text.Contains("}"))
                        textHasVariables = true;
                }
                if (!string.IsNullOrEmpty(this.Tooltip))
                {
                    ret += "				<AutoTooltip>" + SecurityElement.Escape(this.Tooltip) + "</AutoTooltip>" + Environment.NewLine;
                }
                // A mouse-over binding counts only when its action names both a key map and a
                // mapped key; it stores those and the optional target as metadata and hooks mouse
                // enter and exit.
                if (this.MouseOverAction != null && this.MouseOverAction.Action != null && this.MouseOverAction.Action.KeyMap != null && this.MouseOverAction.Action.MappedKey != null)
                {
                    ret += "				<OnLoad><![CDATA[" + Environment.NewLine;
                    ret += "This:SetMetadata[key map,\"" + this.MouseOverAction.Action.KeyMapString.Replace("\"", "\\\"") + "\"]" + Environment.NewLine;
                    ret += "This:SetMetadata[mapped key,\"" + this.MouseOverAction.Action.MappedKeyString.Replace("\"", "\\\"") + "\"]" + Environment.NewLine;
                    if (!string.IsNullOrEmpty(this.MouseOverAction.Action.Target))
                    {
                        ret += "This:SetMetadata[mouseover target,\"" + this.MouseOverAction.Action.Target.Replace("\"", "\\\"") + "\"]" + Environment.NewLine;
                    }
                    if (textHasVariables)
                    {
                        ret += "This:SetText[\"${KeyMapper.ProcessVariables[\"${This.Text.Escape}\"].Escape}\"]" + Environment.NewLine;
                    }
                    ret += "]]></OnLoad>" + Environment.NewLine;
                    ret += "<OnMouseEnter>noop ${ISBoxerUI:EnterClickBarButton[${This.ID}]}</OnMouseEnter>" + Environment.NewLine;
                    ret += "<OnMouseExit>noop ${ISBoxerUI:ExitClickBarButton[${This.ID}]}</OnMouseExit>" + Environment.NewLine;
                }
                else if (textHasVariables)
                {
                    // Without a mouse-over binding, a load script is still written when the text
                    // needs variable processing.
                    ret += "				<OnLoad><![CDATA[" + Environment.NewLine;
                    if (textHasVariables)
                    {
                        ret += "This:SetText[\"${KeyMapper.ProcessVariables[\"${This.Text.Escape}\"].Escape}\"]" + Environment.NewLine;
                    }
                    ret += "]]></OnLoad>" + Environment.NewLine;
                }


                // These flags record which sides already got handlers from bindings, so
                // click-through below does not write a second handler for them.
                bool skipDefaultLeftClick = false;
                bool skipDefaultRightClick = false;
                if (this.ClickActions != null)
                {
                    // Left-click bindings are keyed by modifier set; only actions with both a key
                    // map and a mapped key are used.
                    Dictionary<ISKeyCombo.ModifierKeys, ClickAction> left = new Dictionary<ISKeyCombo.ModifierKeys, ClickAction>();
                    foreach (ClickAction action in this.ClickActions)
                    {
                        if (action.LeftRight == LeftRight.Left && action.Action.KeyMap != null && action.Action.MappedKey != null)
                        {
                            // Two left bindings with the same modifiers stop the export with an
                            // exception naming the button, the bar and the modifier set.
                            if (left.ContainsKey(action.Modifiers))
                            {
                                throw new InnerSpaceExportException("Button '" + this.Name + "' in Click Bar '" + bar.Name + "' has multiple bindings for " + action.Modifiers.ToString() + " Left Click");
                            }
                            left.Add(action.Modifiers, action);
                        }
                    }

                    if (left.Count > 0)
                    {
                        // The token joins bar name, button name and side, so the release in
                        // OnLeftClick matches the key held by OnLeftDown of the same button.
                        string maptoken = bar.Name.Replace("\"", "\\\"") + "(bar)_" + this.Name.Replace("\"", "\\\"") + "_LeftClick";

                        ret += "				<OnLeftDown><![CDATA[" + Environment.NewLine;
                        // One if-block per binding; each modifier flag adds a test over a pair of
                        // input buttons, negated when the flag is absent, so a block fires only
                        // for that exact modifier set, and return skips the remaining blocks.
                        foreach (KeyValuePair<ISKeyCombo.ModifierKeys, ClickAction> kvp in left)
                        {
                            ret += "if ";
                            ClickAction action = kvp.Value;
                            if ((action.Modifiers & ISKeyCombo.ModifierKeys.Shift) == 0) ret += "!";
                            ret += "(${Input.Button[160].Pressed} || ${Input.Button[161].Pressed}) && ";

                            if ((action.Modifiers & ISKeyCombo.ModifierKeys.Ctrl) == 0) ret += "!";
                            ret += "(${Input.Button[162].Pressed} || ${Input.Button[163].Pressed}) && ";

                            if ((action.Modifiers & ISKeyCombo.ModifierKeys.Alt) == 0) ret += "!";
                            ret += "(${Input.Button[164].Pressed} || ${Input.Button[165].Pressed})";

                            ret += Environment.NewLine + "{" + Environment.NewLine;
                            // Holds the mapped key under the token, passing the action's target or
                            // an empty string when there is none.
                            ret += "	keymapper -rememberholdmappedkey \"" + action.Action.KeyMapString.Replace("\"", "\\\"")
                                + "\" \"" + action.Action.MappedKeyString.Replace("\"", "\\\"")
                                + "\" \"" + maptoken
                                + "\" \"" + (action.Action.Target ?? string.Empty).Replace("\"", "\\\"") + "\"" 
                                + Environment.NewLine;
                            ret += "	return" + Environment.NewLine + "}" + Environment.NewLine;
                        }
                        ret += "]]></OnLeftDown>" + Environment.NewLine;

                        // Releasing the button releases whatever key was held under the same
                        // token.
                        ret += "				<OnLeftClick><![CDATA[" + Environment.NewLine + "keymapper -rememberreleasemappedkey \"" + maptoken + "\"" + Environment.NewLine + "]]></OnLeftClick>" + Environment.NewLine;
                        skipDefaultLeftClick = true;
                    }

                    // Right-click bindings follow the same rules as the left ones, with a separate
                    // map, token and duplicate check.
                    Dictionary<ISKeyCombo.ModifierKeys, ClickAction> right = new Dictionary<ISKeyCombo.ModifierKeys, ClickAction>();
                    foreach (ClickAction action in this.ClickActions)
                    {
                        if (action.LeftRight == LeftRight.Right && action.Action.KeyMap != null && action.Action.MappedKey != null)
                        {
                            if (right.ContainsKey(action.Modifiers))
                            {
                                throw new InnerSpaceExportException("Button '" + this.Name + "' in Click Bar '" + bar.Name + "' has multiple bindings for " + action.Modifiers.ToString() + " Right Click");
                            }
                            right.Add(action.Modifiers, action);
                        }
                    }

                    if (right.Count > 0)
                    {
                        string maptoken = bar.Name.Replace("\"", "\\\"") + "(bar)_" + this.Name.Replace("\"", "\\\"") + "_RightClick";

                        ret += "				<OnRightDown><![CDATA[" + Environment.NewLine;
                        foreach (KeyValuePair<ISKeyCombo.ModifierKeys, ClickAction> kvp in right)
                        {
                            ret += "if ";
                            ClickAction action = kvp.Value;
                            if ((action.Modifiers & ISKeyCombo.ModifierKeys.Shift) == 0) ret += "!";
                            ret += "(${Input.Button[160].Pressed} || ${Input.Button[161].Pressed}) && ";

                            if ((action.Modifiers & ISKeyCombo.ModifierKeys.Ctrl) == 0) ret += "!";
                            ret += "(${Input.Button[162].Pressed} || ${Input.Button[163].Pressed}) && ";

                            if ((action.Modifiers & ISKeyCombo.ModifierKeys.Alt) == 0) ret += "!";
                            ret += "(${Input.Button[164].Pressed} || ${Input.Button[165].Pressed})";

                            ret += Environment.NewLine + "{" + Environment.NewLine;
                            ret += "	keymapper -rememberholdmappedkey \"" + action.Action.KeyMapString.Replace("\"", "\\\"")
                                + "\" \"" + action.Action.MappedKeyString.Replace("\"", "\\\"")
                                + "\" \"" + maptoken
                                + "\" \"" + (action.Action.Target ?? string.Empty).Replace("\"", "\\\"") + "\""
                                + Environment.NewLine;
                            ret += "	return" + Environment.NewLine + "}" + Environment.NewLine;
                        }
                        ret += "]]></OnRightDown>" + Environment.NewLine;

                        ret += "				<OnRightClick><![CDATA[" + Environment.NewLine + "keymapper -rememberreleasemappedkey \"" + maptoken + "\"" + Environment.NewLine + "]]></OnRightClick>" + Environment.NewLine;
                        skipDefaultRightClick = true;
                    }
                }

                // Click-through passes a plain mouse press and release through, but only for sides
                // that have no bindings of their own.
                if (this.ClickThrough)
                {
                    if (!skipDefaultLeftClick)
                    {
                        ret += "				<OnLeftDown><![CDATA[" + Environment.NewLine;
                        ret += "press -hold mouse1" + Environment.NewLine;
                        ret += "]]></OnLeftDown>" + Environment.NewLine;

                        ret += "				<OnLeftClick><![CDATA[" + Environment.NewLine;
                        ret += "press -release mouse1" + Environment.NewLine;
                        ret += "]]></OnLeftClick>" + Environment.NewLine;
                    }

                    if (!skipDefaultRightClick)
                    {
                        ret += "				<OnRightDown><![CDATA[" + Environment.NewLine;
                        ret += "press -hold mouse2" + Environment.NewLine;
                        ret += "]]></OnRightDown>" + Environment.NewLine;

                        ret += "				<OnRightClick><![CDATA[" + Environment.NewLine;
                        ret += "press -release mouse2" + Environment.NewLine;
                        ret += "]]></OnRightClick>" + Environment.NewLine;
                    }
                }
                ret += "			</Button>" + Environment.NewLine;
                return ret;
            }

            public override string ToString()
            {
                return this.Name;
            }
        }

        /// <summary>
        /// Which mouse button a click binding belongs to.
        /// </summary>
        public enum LeftRight
        {
            Left,
            Right,
        }

        /// <summary>
        /// Identifies a click by mouse side and modifier set; two instances are equal when both
        /// parts match.
        /// </summary>
        public class ClickType
        {
            public LeftRight LeftRight { get; set; }
            [DefaultValue(ISKeyCombo.ModifierKeys.None)]
            public ISKeyCombo.ModifierKeys Modifiers { get; set; }
            public void Copy(ClickType copyfrom)
            {
                this.LeftRight = copyfrom.LeftRight;
                this.Modifiers = copyfrom.Modifiers;
            }
            /// <summary>
            /// Value equality, so ClickType instances can act as keys in hash-based collections.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null) return false;

                ClickType cmpwith = obj as ClickType;
                if (cmpwith == null) return false;

                return this.LeftRight == cmpwith.LeftRight && this.Modifiers == cmpwith.Modifiers;
            }
            /// <summary>
            /// XOR of the two enum values; equal instances always give equal hashes, while
            /// different ones may collide.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)LeftRight ^ (int)Modifiers;
            }
        }
        /// <summary>
        /// A click type bound to a mapped key action, which holds the key map, mapped key and
        /// optional target used by the exported handlers.
        /// </summary>
        public class ClickAction : ClickType
        {
            /// <summary>
            /// A new binding always starts with an empty action, so code reading Action does not
            /// meet null on a fresh instance.
            /// </summary>
            public ClickAction()
            {
                this.Action = new MappedKeyExecuteAction();
            }

            public ClickAction(ClickAction copyfrom)
            {
                Copy(copyfrom);
            }

            /// <summary>
            /// The action is copied through its copy constructor before the side and modifiers, so
            /// the copy owns its own action.
            /// </summary>
            public void Copy(ClickAction copyfrom)
            {
                this.Action = new MappedKeyExecuteAction(copyfrom.Action);
                base.Copy(copyfrom);
            }

            public void DelayedLoad()
            {
                if (this.Action != null)
                    this.Action.DelayedLoad();
            }

            public MappedKeyExecuteAction Action { get; set; }
        }

        /// <summary>
        /// A named texture from the shared image store: file or fill, crop rectangle, border, color
        /// key and color mask.
        /// </summary>
        public class Image : INamed, IImportable
        {
            public Image()
            {
            }

            public Image(Image copyfrom)
            {
                Copy(copyfrom);
            }

            /// <summary>
            /// Copies every field from another image, cloning both colors and rebuilding the crop
            /// rectangle; a null source changes nothing.
            /// </summary>
            public void Copy(Image copyfrom)
            {
                if (copyfrom == null) return;
                this.Name = copyfrom.Name;
                this.Filename = copyfrom.Filename;
                this.Crop = new System.Drawing.Rectangle() { X = copyfrom.Crop.X, Y = copyfrom.Crop.Y, Height = copyfrom.Crop.Height, Width = copyfrom.Crop.Width };
                this.Border = copyfrom.Border;
                this.ImageSet = copyfrom.ImageSet;
                if (copyfrom.ColorKey != null) this.ColorKey = new ARGBColor(copyfrom.ColorKey);
                else this.ColorKey = null;
                if (copyfrom.ColorMask != null) this.ColorMask = new ARGBColor(copyfrom.ColorMask);
                else this.ColorMask = null;
            }

            public string Name { get; set; }

            [DefaultValue(null)]
            public string ImageSet { get; set; }

            [DefaultValue(null)]
            public string Filename { get; set; }

            /// <summary>
            /// Not serialized; an empty Filename counts as existing since there is no file to
            /// check, otherwise the file system is asked.
            /// </summary>
            [XmlIgnore()]
            public bool FileExists
            {
                get
                {
                    if (string.IsNullOrEmpty(this.Filename))
                        return true;
                    return System.IO.File.Exists(this.Filename);
                }
            }

            /// <summary>
            /// An empty rectangle means no cropping; the export methods then leave the crop values
            /// out or set them to -1.
            /// </summary>
            public System.Drawing.Rectangle Crop { get; set; }

            [DefaultValue(0)]
            public uint Border { get; set; }

            public ARGBColor ColorKey { get; set; }

            public ARGBColor ColorMask { get; set; }

            public Setting GenerateInnerSpaceSetting()
            {
                return new ImageSetting(this);
            }

            /// <summary>
            /// Serializable setting form of an Image, with every value written as an XML attribute;
            /// -1 in a crop edge means no crop.
            /// </summary>
            public class ImageSetting : Setting
            {
                [XmlAttribute()]
                public string ColorKey;
                [XmlAttribute()]
                public string ColorMask;
                [XmlAttribute()]
                public string Filename;
                [XmlAttribute()]
                public uint Border;
                [XmlAttribute()]
                public int Left = -1;
                [XmlAttribute()]
                public int Right = -1;
                [XmlAttribute()]
                public int Top = -1;
                [XmlAttribute()]
                public int Bottom = -1;

                public ImageSetting()
                {
                }

                /// <summary>
                /// Fills the setting from an image: colors as hex, crop edges from the rectangle,
                /// and #fill as file name when there is no file but a color mask is set.
                /// </summary>
                public ImageSetting(Image img)
                {
                    this.Name = img.Name;
                    if(img.ColorKey != null)
                        this.ColorKey = img.ColorKey.Hex;
                    if (img.ColorMask != null)
                        this.ColorMask = img.ColorMask.Hex;
                    this.Filename = img.Filename;
                    if (string.IsNullOrEmpty(this.Filename) && img.ColorMask != null)
                        this.Filename = "#fill";
                    this.Border = img.Border;
                    // Rectangle.IsEmpty is true only when position and size are all zero, and such
                    // a crop is written as -1 on every edge.
                    if (img.Crop.IsEmpty)
                    {
                        this.Left = -1;
                        this.Right = -1;
                        this.Top = -1;
                        this.Bottom = -1;
                    }
                    else
                    {
                        // Edges come from the rectangle. Example: X 4, Y 8, Width 16, Height 16
                        // gives Left 4, Right 20, Top 8, Bottom 24.
                        this.Left = img.Crop.Left;
                        this.Right = img.Crop.Right;
                        this.Top = img.Crop.Top;
                        this.Bottom = img.Crop.Bottom;
                    }
                }
            }

            /// <summary>
            /// Static view of the global image list, so every image lookup and import uses the same
            /// store.
            /// </summary>
            public static List<Image> Images
            {
                get
                {
                    return Program.GlobalSettings.Images;
                }
                set
                {
                    Program.GlobalSettings.Images = value;
                }
            }

            /// <summary>
            /// Texture for a loose image reference: an empty Texture element when the reference,
            /// its image or the image's file name is missing, otherwise the image's full markup.
            /// </summary>
            public static string GenerateXML(ImageLooseRef ilr)
            {
                return ilr == null || ilr.Image == null || string.IsNullOrEmpty(ilr.Image.Filename) ? "				<Texture />" + Environment.NewLine : ilr.Image.GenerateXML();
            }

            /// <summary>
            /// Texture for a plain string: an empty element for no string, the markup of a stored
            /// image whose name matches, or else a Texture pointing straight at the string as a
            /// file name.
            /// </summary>
            public static string GenerateXML(string filename)
            {
                if (string.IsNullOrEmpty(filename))
                    return "				<Texture />" + Environment.NewLine;

                Image img = FindImage(filename);
                if (img != null)
                    return img.GenerateXML();

                return "				<Texture Filename=\"" + filename.Replace("\"", "\\\"") + "\" />" + Environment.NewLine;
            }

            /// <summary>
            /// Lookups are forwarded to the global settings, which own the image list.
            /// </summary>
            public static Image FindImage(string Name)
            {
                return Program.GlobalSettings.FindImage(Name);
            }

            public static Image FindImageByFilename(string Filename)
            {
                return Program.GlobalSettings.FindImageByFilename(Filename);
            }

            /// <summary>
            /// Writes a hidden Frame named after the image holding its texture; before that, an
            /// image whose file is missing is pointed at a bundled file when its name is one of the
            /// built-in names.
            /// </summary>
            public string GenerateImageStoreXML()
            {
                if (!FileExists)
                {
                    // The bundled files sit under Program.ISPath; pressed and unpressed names
                    // share one file for each formation and share the On file for repeater and key
                    // maps.
                    switch (Name)
                    {
                        case "repeater pressed":
                        case "repeater on":
                            Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Repeater On 2.png";
                            break;
                        case "repeater off":
                            Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Repeater Off 2.png";
                            break;
                        case "key maps pressed":
                        case "key maps on":
                            Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Key Maps On.png";
                            break;
                        case "key maps off":
                            Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Key Maps Off.png";
                            break;
                        case "4 pt star Formation":
                        case "4 pt star Formation pressed":
                            Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\4 pt star Formation.png";
                            break;
                        case "Flying V Formation":
                        case "Flying V Formation pressed":
                            Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Flying V Formation.png";
                            break;
                        case "Line Formation":
                        case "Line Formation pressed":
                            Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Line Formation.png";
                            break;
                        case "ISBoxer logo":
                            Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\ISBoxer logo 48x48.png";
                            break;
                        default:
                            break;
                    }
                    // Still missing after the fallback, the export stops with an exception naming
                    // the image and the file that was looked for.
                    if (!FileExists)
                    {
                        throw new InnerSpaceExportException("File Not Found for Click Bar/Menu Image '" + Name + "': " + Filename);
                    }
                }
                // Only double quotes are backslash-escaped in the frame name.
                string ret = "		<Frame Name=\"" + Name.Replace("\"", "\\\"") + "\">" + Environment.NewLine;
                ret += "			<Visible>0</Visible>" + Environment.NewLine;
                ret += GenerateXML();
                ret += "		</Frame>" + Environment.NewLine;
                return ret;
            }

            /// <summary>
            /// Texture markup for this image: file name, or #fill when there is no file but a color
            /// mask; optional color key attribute; border; crop edges only for a non-empty crop;
            /// and the color mask.
            /// </summary>
            public string GenerateXML()
            {
                string ret = "				<Texture Filename=\"";
                // With neither a file name nor a color mask the Filename attribute is written
                // empty.
                if(!string.IsNullOrEmpty(this.Filename))
                    ret += this.Filename.Replace("\"", "\\\"");
                else if (this.ColorMask != null)
                    ret += "#fill";
                ret += "\" ";
                if (this.ColorKey != null)
                {
                    ret += "ColorKey=\"" + this.ColorKey.Hex + "\" ";
                }
                ret += ">" + Environment.NewLine;
                ret += "					<Border>" + this.Border.ToString() + "</Border>";
                if (!this.Crop.IsEmpty)
                {
                    ret += "<Left>" + this.Crop.Left.ToString() + "</Left>";
                    ret += "<Right>" + this.Crop.Right.ToString() + "</Right>";
                    ret += "<Top>" + this.Crop.Top.ToString() + "</Top>";
                    ret += "<Bottom>" + this.Crop.Bottom.ToString() + "</Bottom>";
                }
                if (this.ColorMask != null)
                {
                    ret += "<ColorMask>" + this.ColorMask.Hex + "</ColorMask>";
                }
                ret += Environment.NewLine + "				</Texture>" + Environment.NewLine;
                return ret;
            }

            public override string ToString()
            {
                return this.Name;
            }

            /// <summary>
            /// Imports without asking: an image of the same name is replaced or skipped as resolution says
            /// </summary>
            public Image OnImported(ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution resolution)
            {
                Image existing = FindImage(this.Name);
                if (existing == null)
                {
                    Images.Add(this);
                    return this;
                }
                // Any resolution other than Replace leaves the existing image alone and returns
                // null, so Rename and Stop act like Skip here.
                if (resolution != ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Replace)
                    return null;
                existing.Copy(this);
                return existing;
            }

            /// <summary>
            /// Interactive import into the shared image store, using the same clash loop as
            /// ClickBar.OnImported with the image term in the dialog; returns the stored image, or
            /// null when skipped or stopped.
            /// </summary>
            public Image OnImported(out bool stop)
            {
                stop = false;

                bool repeat = true;
                Image existing = null;
                while (repeat)
                {
                    repeat = false;

                    existing = FindImage(this.Name);
                    if (existing == null)
                    {
                        Images.Add(this);
                        return this;
                    }
                    else
                    {
                        using (ISBoxer_Toolkit.Forms.ImportConflict msg = new ISBoxer_Toolkit.Forms.ImportConflict(Localizers.Terms.Image, this.Name))
                        {
                        msg.ShowDialog();
                        switch (msg.Resolution)
                        {
                            case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Rename:
                                this.Name = msg.NewName;
                                repeat = true;
                                break;
                            case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Replace:
                                existing.Copy(this);
                                return existing;
                            case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Skip:
                                return null;
                            case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Stop:
                                stop = true;
                                return null;
                            default:
                                repeat = true;
                                break;
                        }
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Flag form of the interactive image import: false only when the user chose Stop, true
            /// for added, replaced or skipped.
            /// </summary>
            public bool OnImported()
            {
                bool repeat = true;
                Image existing = null;
                while (repeat)
                {
                    repeat = false;

                    existing = FindImage(this.Name);
                    if (existing == null)
                    {
                        Images.Add(this);
                        return true;
                    }
                    else
                    {

                        using (ISBoxer_Toolkit.Forms.ImportConflict msg = new ISBoxer_Toolkit.Forms.ImportConflict(Localizers.Terms.Image, this.Name))
                        {
                        msg.ShowDialog();
                        switch (msg.Resolution)
                        {
                            case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Rename:
                                this.Name = msg.NewName;
                                repeat = true;
                                break;
                            case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Replace:
                                existing.Copy(this);
                                return true;
                            case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Skip:
                                return true;
                            case ISBoxer_Toolkit.Forms.ImportConflict.ImportResolution.Stop:
                                return false;
                            default:
                                repeat = true;
                                break;
                        }
                        }
                    }
                }
                return true;
            }
        }
    }
}
