/*
 * Holds the layout and look of one menu template, copies it between instances, writes it out as
 * InnerSpace settings and adds it to the toolkit profile on import. The parameterless constructor
 * sets starting values. Copy duplicates every property from another template, building new color,
 * image and popup objects instead of sharing references. GenerateInnerSpaceSettings turns the
 * properties into a named Set, writing general settings first and then only the block that belongs
 * to the current Type. OnImported checks the global Program.ToolkitProfile for a template of the
 * same name and asks the user how to resolve any clash.
 */
using ISBoxer_Toolkit.Configs.KeyMaps;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Configs.MenuMan
{
    /// <summary>
    /// Define a template for a menu, including position and appearance of its UI elements
    /// </summary>
    public class Template : INamed, IImportable, IDescribable
    {
        /// <summary>
        /// These starting values mirror the [DefaultValue] attributes on the properties below, so
        /// keep the two in step when changing either. The colors and sizes carry no such attribute
        /// and are set only here.
        /// </summary>
        public Template()
        {
            Description = string.Empty;
            NumButtons = 1;
            Border = 1;
            buttonBorder = 1;
            buttonFontBold = -1;
            buttonFontSize = -1;
            Alpha = 1f;
            buttonAlpha = 1f;
            Popup = null;
            Type = TemplateType.Grid;
            BackgroundColor = new ARGBColor() { Alpha = 255, Red = 0, Green = 0, Blue = 0 };
            BorderColor = new ARGBColor() { Alpha = 255, Red = 128, Green = 128, Blue = 128 };
            buttonBorderColor = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 };
            buttonFontColor = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 };
            buttonBackgroundColor = new ARGBColor() { Alpha = 255, Red = 0, Green = 0, Blue = 0 };
            Grid_buttonMargin = new System.Drawing.Size(2, 2);
            Radial_RadiusX = 60;
            Radial_RadiusY = 60;
            buttonSize = new System.Drawing.Size(64, 20);
        }
        /// <summary>
        /// Does not chain to the parameterless constructor. With a null source, Copy returns at
        /// once and every property keeps its language default, such as null colors and zero sizes
        /// and counts, not the values set above.
        /// </summary>
        public Template(Template copyfrom)
        {
            Copy(copyfrom);
        }
        /// <summary>
        /// Overwrites every property of this template from copyfrom, and a null source leaves this
        /// template unchanged. Reference-typed members get fresh instances through their copy
        /// constructors, and a null in the source stays null here. OnImported's Replace path relies
        /// on this to refresh an existing template in place.
        /// </summary>
        public void Copy(Template copyfrom)
        {
            if (copyfrom == null)
                return;
            Name = copyfrom.Name;
            Description = copyfrom.Description;
            Type = copyfrom.Type;
            Alpha = copyfrom.Alpha;
            NumButtons = copyfrom.NumButtons;
            if (copyfrom.BorderColor != null)
                BorderColor = new ARGBColor(copyfrom.BorderColor);
            else
                BorderColor = null;
            if (copyfrom.Popup != null)
                Popup = new NullableBool(copyfrom.Popup);
            else
                Popup = null;

            Border = copyfrom.Border;
            if (copyfrom.BackgroundColor != null)
                BackgroundColor = new ARGBColor(copyfrom.BackgroundColor);
            else
                BackgroundColor = null;

            var temp = copyfrom.frameSize;
            // Size is a struct, so building a new one from Width and Height gives the same value
            // as a plain assignment.
            frameSize = new System.Drawing.Size(copyfrom.frameSize.Width, copyfrom.frameSize.Height);
            temp = copyfrom.buttonSize;
            buttonSize = new System.Drawing.Size(copyfrom.buttonSize.Width, copyfrom.buttonSize.Height);

            if (copyfrom.BackgroundImage != null)
                BackgroundImage = new ImageLooseRef(copyfrom.BackgroundImage);
            else
                BackgroundImage = null;
            if (copyfrom.buttonImage != null)
                buttonImage = new ImageLooseRef(copyfrom.buttonImage);
            else
                buttonImage = null;
            if (copyfrom.buttonImageHover != null)
                buttonImageHover = new ImageLooseRef(copyfrom.buttonImageHover);
            else
                buttonImageHover = null;
            if (copyfrom.buttonImagePressed != null)
                buttonImagePressed = new ImageLooseRef(copyfrom.buttonImagePressed);
            else
                buttonImagePressed = null;
            if (copyfrom.buttonBackgroundColor != null)
                buttonBackgroundColor = new ARGBColor(copyfrom.buttonBackgroundColor);
            else
                buttonBackgroundColor = null;
            if (copyfrom.buttonBorderColor != null)
                buttonBorderColor = new ARGBColor(copyfrom.buttonBorderColor);
            else
                buttonBorderColor = null;
            buttonAlpha = copyfrom.buttonAlpha;
            buttonBorder = copyfrom.buttonBorder;
            if (copyfrom.buttonFontColor != null)
                buttonFontColor = new ARGBColor(copyfrom.buttonFontColor);
            else
                buttonFontColor = null;
            buttonFontBold = copyfrom.buttonFontBold;
            buttonFontSize = copyfrom.buttonFontSize;
            buttonFontName = copyfrom.buttonFontName;
            XML_FileName = copyfrom.XML_FileName;
            XML_Element = copyfrom.XML_Element;
            temp = copyfrom.Grid_buttonMargin;
            Grid_buttonMargin = new System.Drawing.Size(copyfrom.Grid_buttonMargin.Width, copyfrom.Grid_buttonMargin.Height);
            temp = copyfrom.Grid_Size;
            Grid_Size = new System.Drawing.Size(copyfrom.Grid_Size.Width, copyfrom.Grid_Size.Height);
            Radial_StartOffset = copyfrom.Radial_StartOffset;
            Radial_RadiusX = copyfrom.Radial_RadiusX;
            Radial_RadiusY = copyfrom.Radial_RadiusY;
            // Any property added to the class must also be added to Copy. Otherwise the copy
            // constructor and Replace on import leave it at its old value.
            ClickThrough = copyfrom.ClickThrough;
        }

        #region props repository
        /// <summary>
        /// Name is the key OnImported uses to detect clashes and the name of the Set that
        /// GenerateInnerSpaceSettings returns. ToString also returns it.
        /// </summary>
        public string Name { get; set; }

        [DefaultValue("")]
        public string Description { get; set; }
        /// <summary>
        /// Type selects which of the Grid_, Radial_ or XML_ property groups
        /// GenerateInnerSpaceSettings writes. Its ToString text is written as the "Type" setting,
        /// so renaming enum members changes the output.
        /// </summary>
        [DefaultValue(TemplateType.Grid)]
        public TemplateType Type { get; set; }
        // general properties
        [DefaultValue(false)]
        public bool ClickThrough { get; set; }
        /// <summary>
        /// Null means the Popup setting is left out of the generated settings entirely. A non-null
        /// value writes its Value.
        /// </summary>
        [DefaultValue(null)]
        public NullableBool Popup { get; set; }
        [DefaultValue(1)]
        public int NumButtons { get; set; }
        [DefaultValue(null)]
        public ImageLooseRef BackgroundImage { get; set; }
        public ARGBColor BackgroundColor { get; set; }
        [DefaultValue(1f)]
        public float Alpha { get; set; }
        [DefaultValue(1)]
        public int Border { get; set; }
        public ARGBColor BorderColor { get; set; }

        public Size frameSize { get; set; }

        // button general settings
        public Size buttonSize { get; set; }
        [DefaultValue(null)]
        public ImageLooseRef buttonImage { get; set; }
        [DefaultValue(null)]
        public ImageLooseRef buttonImageHover { get; set; }
        [DefaultValue(null)]
        public ImageLooseRef buttonImagePressed { get; set; }
        public ARGBColor buttonBackgroundColor { get; set; }
        public ARGBColor buttonBorderColor { get; set; }
        [DefaultValue(1f)]
        public float buttonAlpha { get; set; }
        [DefaultValue(1)]
        public int buttonBorder { get; set; }
        public ARGBColor buttonFontColor { get; set; }
        /// <summary>
        /// buttonFontBold and buttonFontSize start at -1 and are written to the settings as they
        /// are, whatever their value.
        /// </summary>
        [DefaultValue(-1)]
        public int buttonFontBold { get; set; }
        [DefaultValue(-1)]
        public int buttonFontSize { get; set; }
        [DefaultValue(null)]
        public string buttonFontName { get; set; }

        // xml type inner settings
        [DefaultValue(null)]
        public string XML_FileName { get; set; }
        [DefaultValue(null)]
        public string XML_Element { get; set; }

        // grid type inner settings
        public Size Grid_buttonMargin { get; set; }
        public Size Grid_Size { get; set; }

        // radial type inner settings
        [DefaultValue(0)]
        public int Radial_StartOffset { get; set; }
        [DefaultValue(60)]
        public float Radial_RadiusX { get; set; }
        [DefaultValue(60)]
        public float Radial_RadiusY { get; set; }

        #endregion
        /// <summary>
        /// Builds a Set named after the template. General settings are always written, except
        /// Popup, the colors and the images, which are added only when present: colors as their Hex
        /// text, and images only when ImageLooseRef.IsNullOrInvalid returns false. The final switch
        /// adds only the block for Type, and a Type outside Grid, Radial and XML adds nothing
        /// further.
        /// </summary>
        public Set GenerateInnerSpaceSettings()
        {
            var set = new Set(Name);

            // The raw Name titles the Set, while this setting carries the form returned by
            // Button.SanitizeLavishScriptName.
            set.Add(new Setting("Sanitized Name", Button.SanitizeLavishScriptName(Name)));
            set.Add(new Setting("Type", Type.ToString()));
            set.Add(new Setting("NumButtons", NumButtons));
            set.Add(new Setting("Alpha", Alpha));
            set.Add(new Setting("FrameWidth", frameSize.Width));
            set.Add(new Setting("FrameHeight", frameSize.Height));
            if (Popup != null)
                set.Add(new Setting("Popup", Popup.Value));
            set.Add(new Setting("Border", Border));
            set.Add(new Setting("ButtonBorder", buttonBorder));
            set.Add(new Setting("ButtonAlpha", buttonAlpha));

            set.Add(new Setting("ButtonFontSize", buttonFontSize));
            set.Add(new Setting("ButtonFontName", buttonFontName));
            set.Add(new Setting("ButtonFontBold", buttonFontBold));

            set.Add(new Setting("ClickThrough", ClickThrough));
            if (BackgroundColor != null)
                set.Add(new Setting("BackgroundColor", BackgroundColor.Hex));
            if (BorderColor != null)
                set.Add(new Setting("BorderColor", BorderColor.Hex));
            if (buttonBorderColor != null)
                set.Add(new Setting("ButtonBorderColor", buttonBorderColor.Hex));
            if (buttonBackgroundColor != null)
                set.Add(new Setting("ButtonBackgroundColor", buttonBackgroundColor.Hex));
            if (buttonFontColor != null)
                set.Add(new Setting("ButtonFontColor", buttonFontColor.Hex));

            if (!ImageLooseRef.IsNullOrInvalid(BackgroundImage)) set.Add(new Setting("BackgroundImage", BackgroundImage.ImageString));
            if (!ImageLooseRef.IsNullOrInvalid(buttonImage)) set.Add(new Setting("ButtonImage", buttonImage.ImageString));
            if (!ImageLooseRef.IsNullOrInvalid(buttonImageHover)) set.Add(new Setting("ButtonImageHover", buttonImageHover.ImageString));
            if (!ImageLooseRef.IsNullOrInvalid(buttonImagePressed)) set.Add(new Setting("ButtonImagePressed", buttonImagePressed.ImageString));


            switch (Type)
            {
                // Grid and Radial both write ButtonWidth and ButtonHeight, but the XML case does
                // not. Grid_buttonMargin is split into GridButtonMarginX and GridButtonMarginY
                // from its Width and Height.
                case (TemplateType.Grid):
                    set.Add(new Setting("GridWidth", Grid_Size.Width));
                    set.Add(new Setting("GridHeight", Grid_Size.Height));
                    set.Add(new Setting("GridButtonMarginX", Grid_buttonMargin.Width));
                    set.Add(new Setting("GridButtonMarginY", Grid_buttonMargin.Height));
                    set.Add(new Setting("ButtonWidth", buttonSize.Width));
                    set.Add(new Setting("ButtonHeight", buttonSize.Height));
                    break;
                case (TemplateType.Radial):
                    set.Add(new Setting("RadialOffset", Radial_StartOffset));
                    set.Add(new Setting("RadiusX", Radial_RadiusX));
                    set.Add(new Setting("RadiusY", Radial_RadiusY));
                    set.Add(new Setting("ButtonWidth", buttonSize.Width));
                    set.Add(new Setting("ButtonHeight", buttonSize.Height));
                    break;
                case (TemplateType.XML):
                    // Backslashes become forward slashes, so Menus\Main.xml is written as
                    // Menus/Main.xml. A null filename is passed through as null rather than
                    // calling Replace on it.
                    set.Add(new Setting("XMLFilename", XML_FileName == null ? null : XML_FileName.Replace(@"\", @"/")));
                    set.Add(new Setting("XMLElement", XML_Element));
                    break;
            }

            return set;
        }

        /// <summary>
        /// Adds this template to the global profile, resolving name clashes through a dialog inside
        /// a loop. Returns false only when the user picks Stop. Skip and Replace both return true
        /// without adding this instance.
        /// </summary>
        public bool OnImported()
        {
            for (; ; )
            {
                // Looked up again on each pass, so after a Rename the new name is checked against
                // the profile before adding.
                var potentialConflict = Program.ToolkitProfile.FindMenuTemplate(this.Name);
                if (potentialConflict == null)
                {
                    // no conflict
                    Program.ToolkitProfile.MenuTemplates.Add(this);
                    return true;
                }

                // The dialog is disposed at the end of each pass, including when continue starts
                // the next one.
                using (var ic = new Forms.ImportConflict(Localizers.Terms.MenuTemplate, this.Name))
                {
                ic.ShowDialog();
                switch (ic.Resolution)
                {
                    case (Forms.ImportConflict.ImportResolution.Rename):
                        this.Name = ic.NewName;
                        continue;
                    case (Forms.ImportConflict.ImportResolution.Replace):
                        // Replace copies the imported values into the existing template, so the
                        // object already in MenuTemplates keeps its identity and this instance is
                        // dropped.
                        potentialConflict.Copy(this);
                        return true;
                    case (Forms.ImportConflict.ImportResolution.Skip):
                        return true;
                    case (Forms.ImportConflict.ImportResolution.Stop):
                        return false;
                    // Any other resolution shows the dialog again for the same name.
                    default:
                        continue;
                }
                }
            }
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
