/*
 * Holds one menu button: its place (button set or menu, plus index), its look (text, images,
 * colors, border, font), an optional button to pull settings from, and a list of actions run in an
 * ActionMode. Copy and CopyStyle duplicate a button, deep-copying the actions and building fresh
 * references and colors. For export, GenerateActionSet builds the "menuman_<name>" action set, and
 * GenerateInnerSpaceSetting builds the button's own setting, whose keymapper commands call that
 * same set name. Both names come from GetName passed through SanitizeLavishScriptName, so the two
 * must stay in step. DelayedLoad resolves references in the actions and their timers after
 * loading.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Configs.MenuMan
{
    /// <summary>
    /// XmlType makes the type appear in XML as "MenuButton".
    /// </summary>
    [XmlType("MenuButton")]
    public class Button
    {
        public Button() 
        {
            // -1 marks "not set" for the index, border, font weight, font size and opacity; the
            // default mode is Split.
            NumButton = -1;
            Border = -1;
            FontBold = -1;
            FontSize = -1;
            Alpha = -1;
            Mode = ActionMode.Split;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so with a null source the
        /// numeric fields stay 0 and Mode is OnPress, the enum's first member, instead of the -1
        /// and Split defaults.
        /// </summary>
        public Button(Button copyfrom)
        {
            Copy(copyfrom);
        }

        /// <summary>
        /// Copies only the look and the pull source, not the position or actions. Each non-null
        /// reference or color is rebuilt so the copy shares none with the source, and a null in the
        /// source clears the field here.
        /// </summary>
        public void CopyStyle(Button copyfrom)
        {
            if (copyfrom == null) return;

            if (copyfrom.PullFrom != null)
                PullFrom = new MenuButtonLooseRef(copyfrom.PullFrom);
            else
                PullFrom = null;

            Text = copyfrom.Text;
            Alpha = copyfrom.Alpha;

            // UseImages is copied first and then forced on when any image is present, so a source
            // with an image but UseImages false gives true here. The image setters can also turn
            // it on.
            UseImages = copyfrom.UseImages;
            if (copyfrom.Image != null)
            {
                UseImages = true;
                Image = new ImageLooseRef(copyfrom.Image);
            }
            else
                Image = null;

            if (copyfrom.ImageHover != null)
            {
                UseImages = true;
                ImageHover = new ImageLooseRef(copyfrom.ImageHover);
            }
            else
                ImageHover = null;

            if (copyfrom.ImagePressed != null)
            {
                UseImages = true;
                ImagePressed = new ImageLooseRef(copyfrom.ImagePressed);
            }
            else
                ImagePressed = null;

            if (copyfrom.BackgroundColor != null)
                BackgroundColor = new ARGBColor(copyfrom.BackgroundColor);
            else
                BackgroundColor = null;

            Border = copyfrom.Border;
            if (copyfrom.BorderColor != null)
                BorderColor = new ARGBColor(copyfrom.BorderColor);
            else
                BorderColor = null;

            if (copyfrom.FontColor != null)
                FontColor = new ARGBColor(copyfrom.FontColor);
            else
                FontColor = null;

            FontBold = copyfrom.FontBold;
            FontSize = copyfrom.FontSize;
            FontName = copyfrom.FontName;
        }

        /// <summary>
        /// Full copy: position, style, display text, deep-copied actions and mode. ButtonSet and
        /// ParentMenu are strings, so they are shared as they are.
        /// </summary>
        public void Copy(Button copyfrom)
        {
            if (copyfrom == null) return;

            NumButton = copyfrom.NumButton;
            ButtonSet = copyfrom.ButtonSet;
            ParentMenu = copyfrom.ParentMenu;

            CopyStyle(copyfrom);

            DisplayText = copyfrom.DisplayText;

            // Each action is copied through its own DeepCopy; a null list stays null and does not
            // become empty.
            if (copyfrom.Actions != null)
            {
                Actions = new List<MappedKeyAction>();
                foreach (MappedKeyAction a in copyfrom.Actions)
                    Actions.Add(a.DeepCopy());
            }
            else
                Actions = null;

            Mode = copyfrom.Mode;
        }

        /// <summary>
        /// The position fields are XmlIgnore, so after XML reading they keep their constructor
        /// values (-1 and null) until set again. GetName and export depend on them.
        /// </summary>
        [System.ComponentModel.Browsable(false), XmlIgnore]
        public int NumButton { get; set; }
        [XmlIgnore, Browsable(false)]
        public string ButtonSet { get; set; }
        [XmlIgnore, Browsable(false)]
        public string ParentMenu { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public MenuButtonLooseRef PullFrom { get; set; }

        public List<MappedKeyAction> Actions { get; set; }

        [System.ComponentModel.DefaultValue(ActionMode.Split)]
        public ActionMode Mode { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public string Text { get; set; }
        [System.ComponentModel.DefaultValue(null)]
        public string DisplayText { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool UseImages { get; set; }

        /// <summary>
        /// Each image setter turns UseImages on for a valid reference but never turns it off, so
        /// clearing an image leaves UseImages as it was.
        /// </summary>
        private ImageLooseRef _Image = null;
        [System.ComponentModel.DefaultValue(null)]
        public ImageLooseRef Image
        {
            get
            {
                return _Image;
            }
            set
            {
                if (!ImageLooseRef.IsNullOrInvalid(value))
                    UseImages = true;

                _Image = value;
            }
        }

        private ImageLooseRef _ImageHover = null;
        [System.ComponentModel.DefaultValue(null)]
        public ImageLooseRef ImageHover
        {
            get
            {
                return _ImageHover;
            }
            set
            {
                if (!ImageLooseRef.IsNullOrInvalid(value))
                    UseImages = true;

                _ImageHover = value;
            }
         }
        private ImageLooseRef _ImagePressed = null;
        [System.ComponentModel.DefaultValue(null)]
        public ImageLooseRef ImagePressed 
        {
            get
            {
                return _ImagePressed;
            }
            set
            {
                if (!ImageLooseRef.IsNullOrInvalid(value))
                    UseImages = true;

                _ImagePressed = value;
            }
        }

        [System.ComponentModel.DefaultValue(null)]
        public ARGBColor BackgroundColor { get; set; }
        /// <summary>
        /// Alpha is a float with -1 meaning "not set", and it is exported as an invariant-culture
        /// string.
        /// </summary>
        [System.ComponentModel.DefaultValue(-1)]
        public float Alpha { get; set; }

        [System.ComponentModel.DefaultValue(-1)]
        public int Border { get; set; }
        [System.ComponentModel.DefaultValue(null)]
        public ARGBColor BorderColor { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public ARGBColor FontColor { get; set; }
        [System.ComponentModel.DefaultValue(-1)]
        public int FontBold { get; set; }
        [System.ComponentModel.DefaultValue(-1)]
        public int FontSize { get; set; }
        [System.ComponentModel.DefaultValue(null)]
        public string FontName { get; set; }

        /// <summary>
        /// Replaces spaces, colons, commas, brackets and parentheses with "_", and semicolons with
        /// "?". Example: "My Set" becomes "My_Set"; null comes back null.
        /// </summary>
        public static string SanitizeLavishScriptName(string name)
        {
            if (name != null)
            {
                name = name.Replace(" ", "_");
                name = name.Replace(";", "?");
                name = name.Replace(":", "_");
                name = name.Replace(",", "_");
                name = name.Replace("[", "_");
                name = name.Replace("]", "_");
                name = name.Replace("(", "_");
                name = name.Replace(")", "_");
            }
            return name;
        }

        /// <summary>
        /// Builds "btnlayout_&lt;set&gt;" and/or "menu_&lt;menu&gt;", then "_" and the index, with
        /// no separator between the set and menu parts. Example: set "Main", no menu, index 2 gives
        /// "btnlayout_Main_2"; neither set nor menu with index -1 gives "_-1".
        /// </summary>
        public string GetName()
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(ButtonSet))
                result = result + "btnlayout_" + ButtonSet;

            if (!string.IsNullOrEmpty(ParentMenu))
                result = result + "menu_" + ParentMenu;

            result = result + "_" + NumButton;

            return result;
        }

        public string GetSanitizedName()
        {
            return SanitizeLavishScriptName(GetName());
        } 

        /// <summary>
        /// Returns true only for an image that has a name, has not resolved and has no "{" in that
        /// name, and is not one of the built-in names below. For a built-in name it registers an
        /// image in ClickBar.Image.Images with a file under Program.ISPath, then reports the image
        /// as present.
        /// </summary>
        public static bool IsImageMissing(ImageLooseRef image)
        {
            // With no image reference, nothing counts as missing.
            if (image == null) return false;

            string imgName = image.ImageString;

            if (image.Image == null && !string.IsNullOrEmpty(imgName) && !imgName.Contains("{"))
            {
                //build the new images
                switch (imgName)
                {
                    case "repeater on":
                        ClickBar.Image.Images.Add(new ClickBar.Image{Name = "repeater on", Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Repeater On 2.png"});
                        break;
                    case "repeater off":
                        ClickBar.Image.Images.Add(new ClickBar.Image { Name = "repeater off", Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Repeater Off 2.png" });
                        break;
                    case "key maps on":
                        ClickBar.Image.Images.Add(new ClickBar.Image { Name = "key maps on", Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Key Maps On.png" });
                        break;
                    case "key maps off":
                        ClickBar.Image.Images.Add(new ClickBar.Image { Name = "key maps off", Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Key Maps Off.png" });
                        break;
                    case "4 pt star Formation":
                        ClickBar.Image.Images.Add(new ClickBar.Image { Name = "4 pt star Formation", Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\4 pt star Formation.png" });
                        break;
                    case "Flying V Formation":
                        ClickBar.Image.Images.Add(new ClickBar.Image { Name = "Flying V Formation", Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Flying V Formation.png" });
                        break;
                    case "Line Formation":
                        ClickBar.Image.Images.Add(new ClickBar.Image { Name = "Line Formation", Filename = Program.ISPath + "\\Scripts\\ISBoxer Images\\Line Formation.png" });
                        break;
                    default:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the button's own display setting; its commands point at the set built by
        /// GenerateActionSet.
        /// </summary>
        public Setting GenerateInnerSpaceSetting()
        {
            return new MenuManButtonSetting(this);
        }

        /// <summary>
        /// Resolves each action's references, then the timer of every action that has one.
        /// </summary>
        public void DelayedLoad()
        {
            if (Actions != null)
                foreach (MappedKeyAction a in Actions)
                {
                    a.DelayedLoad();

                    ActionTimer timer;
                    if (a is IHasATimer)
                    {
                        timer = ((IHasATimer)a).ActionTimer;
                        if (timer != null)
                            timer.DelayedLoad();
                    }
                }
        }

        /// <summary>
        /// Returns null when Actions is null; an empty list still gives a set holding Hold and an
        /// empty "Step 1".
        /// </summary>
        public Set GenerateActionSet(MenuButtonLooseRef btn)
        {
            if (Actions == null) return null;

            string name = GetName();
            string sanitizedName = SanitizeLavishScriptName(name);

            Set set = new Set("menuman_" + sanitizedName);
            // Hold is true only in Split mode, where press and release are bound separately.
            set.Add(new Setting("Hold", Mode == ActionMode.Split));

            int i = 0;

            // All actions go into one step numbered 1 and are exported with no mapped key or key
            // map, but with the button reference btn.
            Set ListOfStepSet = new Set("Step 1");
            set.Add(ListOfStepSet);

            foreach (MappedKeyAction k in Actions)
            {
                Setting stepSetting;

                // Named macro references are checked first. Both the reference and its macro must
                // exist, and the macro must have a valid key combination; otherwise export stops
                // with a message naming the 1-based button and its set.
                if (k is WoWMacroRefAction)
                {
                    WoWMacroRefAction wmr = k as WoWMacroRefAction;
                    if (wmr.WoWMacro == null || wmr.WoWMacro.WoWMacro == null)
                        throw new InnerSpaceExportException("Button " + (NumButton + 1) + " in Menu Button Set '" + this.ButtonSet + "' has a Named WoW Macro Action with no WoW Macro selected.");
                    if (FullISKeyCombo.IsNullOrInvalid(wmr.WoWMacro.WoWMacro.Combo))
                        throw new InnerSpaceExportException("Button " + (NumButton + 1) + " in Menu Button Set '" + this.ButtonSet + "' has a Named WoW Macro Action to perform '" + wmr.WoWMacro.ToString() + "', but that WoW Macro has no Key Combination configured. An Action cannot perform a WoW Macro without a Key Combination!");

                    stepSetting = k.GetSetting(1, ListOfStepSet, null, null, btn);
                }
                else
                    if (k is WoWMacroAction)
                    {
                        // Any exception from the macro action's own GetSetting is replaced by this
                        // button-specific message. With a null mapped key and key map, that
                        // action's own message would be the generic one.
                        try
                        {
                            stepSetting = k.GetSetting(1, ListOfStepSet, null, null, btn);
                        }
                        catch
                        {
                            throw new InnerSpaceExportException("Button " + (NumButton + 1) + " in Menu Button Set '" + this.ButtonSet + "' has a WoW Macro Action with no Key Combination. An Action cannot perform a WoW Macro without a Key Combination!");
                        }

                    }
                else
                        if (k is Keystroke)
                        {
                            Keystroke ksa = k as Keystroke;
                            // A blank keystroke action stops the export here rather than producing
                            // an empty key.
                            if (FullISKeyCombo.IsNullOrInvalid(ksa.Combo))
                                throw new InnerSpaceExportException("Button " + (NumButton + 1) + " in Menu Button Set '" + this.ButtonSet + "' has a Keystroke Action with no Key Combination. Either remove the blank Keystroke Action or update it to include a Key Combination to continue.");
                            stepSetting = k.GetSetting(1, ListOfStepSet, null, null, btn);
                        }
                        else
                            stepSetting = k.GetSetting(1, ListOfStepSet, null, null, btn);

                // The names run Action_1, Action_2, and so on, in list order.
                i++;
                stepSetting.Name = "Action_" + i;
                ListOfStepSet.Add(stepSetting);

            }
            return set;
        }

        public class MenuManButtonSetting : Setting
        {
            public MenuManButtonSetting()
            {
            }

            [XmlAttribute]
            public string Text;

            [XmlAttribute]
            public string PullMenu;
            [XmlAttribute]
            public string PullButtonSet;
            [XmlAttribute]
            public int PullNumButton;

            [XmlAttribute]
            public string press_command;
            [XmlAttribute]
            public string release_command;
            [XmlAttribute]
            public string Image;
            [XmlAttribute]
            public string ImageHover;
            [XmlAttribute]
            public string ImagePressed;
            [XmlAttribute]
            public string BackgroundColor;
            /// <summary>
            /// Border starts at 1 only in the parameterless form; the button constructor overwrites
            /// it with btn.Border.
            /// </summary>
            [XmlAttribute]
            public int Border = 1;
            [XmlAttribute]
            public string BorderColor;
            [XmlAttribute]
            public string FontColor;
            [XmlAttribute]
            public int FontBold = -1;
            [XmlAttribute]
            public int FontSize = -1;
            [XmlAttribute]
            public string FontName;
            [XmlAttribute]
            public string Alpha = "-1";


            public MenuManButtonSetting(Button btn)
            {
                // The setting name is 1-based: NumButton 0 becomes "Button 1".
                Name = "Button " + (btn.NumButton + 1);

                // With no actions neither command is set, so the button triggers nothing.
                if (btn.Actions != null && btn.Actions.Count > 0)
                {
                    string name = btn.GetName();
                    string sanitizedName = Button.SanitizeLavishScriptName(name);

                    // OnPress binds both hold and release on press, OnRelease binds both on
                    // release, and Split binds hold on press and release on release, all against
                    // the same set name. Example: set "My Set" with index 0 gives
                    // "menuman_btnlayout_My_Set_0".
                    switch (btn.Mode)
                    {
                        case ActionMode.OnPress:
                            press_command = "keymapper -holdbind \"menuman_" + sanitizedName + "\" -releasebind \"menuman_" + sanitizedName + "\"";
                            break;
                        case ActionMode.OnRelease:
                            release_command = "keymapper -holdbind \"menuman_" + sanitizedName + "\" -releasebind \"menuman_" + sanitizedName + "\"";
                            break;
                        case ActionMode.Split:
                            press_command = "keymapper -holdbind \"menuman_" + sanitizedName + "\"";
                            release_command = "keymapper -releasebind \"menuman_" + sanitizedName + "\"";
                            break;
                    }
                }

                Text = btn.Text;

                // With UseImages on, a missing image is written as an empty string; with it off
                // the image attributes stay null and are not written.
                if (btn.UseImages)
                {
                    if (btn.Image != null)
                    {
                        Image = btn.Image.ImageString;
                        if (Button.IsImageMissing(btn.Image))
                        {
                        }
                    }
                    else
                        Image = string.Empty;

                    if (btn.ImageHover != null)
                    {
                        ImageHover = btn.ImageHover.ImageString;
                        if (Button.IsImageMissing(btn.ImageHover))
                        {
                        }
                    }
                    else
                        ImageHover = string.Empty;

                    if (btn.ImagePressed != null)
                    {
                        ImagePressed = btn.ImagePressed.ImageString;
                        if (Button.IsImageMissing(btn.ImagePressed))
                        {

                        }
                    }
                    else
                        ImagePressed = string.Empty;
                }

                // Colors are written as their Hex text, and only when they are set.
                if (btn.BackgroundColor != null)
                    BackgroundColor = btn.BackgroundColor.Hex;

                if (btn.BorderColor != null)
                    BorderColor = btn.BorderColor.Hex;

                if (btn.FontColor != null)
                    FontColor = btn.FontColor.Hex;

                Border = btn.Border;
                FontBold = btn.FontBold;
                FontSize = btn.FontSize;
                FontName = btn.FontName;
                // Invariant culture keeps "." as the decimal separator, so 0.5 is written "0.5".
                Alpha = btn.Alpha.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);

                MenuButtonLooseRef r = btn.PullFrom;
                // A pull source counts only if it names a button set or a menu, and its index is
                // written 1-based. Without one the index is -1 and both names are empty strings.
                if (r != null && (!string.IsNullOrEmpty(r.MenuButtonSetString) || !string.IsNullOrEmpty(r.MenuString)))
                {
                    PullNumButton = r.NumButton + 1;
                    PullMenu = r.MenuString;
                    PullButtonSet = r.MenuButtonSetString;
                }
                else
                {
                    PullNumButton = -1;
                    PullMenu = string.Empty;
                    PullButtonSet = string.Empty;
                }
            }
        }
    }
}
