/*
 * Represents a keyboard shortcut as a key plus modifier flags and converts it between several text
 * forms. ISKeyCombo folds left and right modifiers into Ctrl, Shift and Alt, while FullISKeyCombo
 * keeps the right-hand keys as separate flags; constructors convert between the two and from
 * Keyclone combos. Parsing strips modifier names followed by '+' out of the text and hands the
 * remainder to ISKey. The Combo, NumericCombo, WoWCombo and CrypticCombo properties build the
 * reverse strings only when IsValid, meaning a Key is present and itself valid. Both classes share
 * NumericSafe for key text that would clash with the '+' separator.
 */
namespace ISBoxer_Toolkit
{
    /// <summary>
    /// A combo with no Key can be constructed but counts as invalid, and then its string outputs
    /// return null.
    /// </summary>
    public class ISKeyCombo
    {
        #region Constructors
        public ISKeyCombo()
        {

        }

        /// <summary>
        /// Copies the modifier flags and wraps the source key in a new ISKey; a null source leaves
        /// an empty, invalid combo.
        /// </summary>
        public ISKeyCombo(ISKeyCombo copyfrom)
        {
            if (copyfrom == null) return;

            Modifiers = copyfrom.Modifiers;
            Key = new ISKey(copyfrom.Key);
        }

        /// <summary>
        /// Left and right variants collapse into one flag: a FullISKeyCombo with RightCtrl|Shift
        /// becomes Ctrl|Shift here, so which side was pressed is not kept.
        /// </summary>
        public ISKeyCombo(FullISKeyCombo copyfrom)
        {
            if (copyfrom == null) return;

            if (((copyfrom.Modifiers & FullISKeyCombo.FullModifierKeys.Alt) != 0) || ((copyfrom.Modifiers & FullISKeyCombo.FullModifierKeys.RightAlt) != 0))
                Modifiers |= ISKeyCombo.ModifierKeys.Alt;
            if (((copyfrom.Modifiers & FullISKeyCombo.FullModifierKeys.Ctrl) != 0) || ((copyfrom.Modifiers & FullISKeyCombo.FullModifierKeys.RightCtrl) != 0))
                Modifiers |= ISKeyCombo.ModifierKeys.Ctrl;
            if (((copyfrom.Modifiers & FullISKeyCombo.FullModifierKeys.Shift) != 0) || ((copyfrom.Modifiers & FullISKeyCombo.FullModifierKeys.RightShift) != 0))
                Modifiers |= ISKeyCombo.ModifierKeys.Shift;

            Key = new ISKey(copyfrom.Key);
        }

        /// <summary>
        /// Reads each Keyclone left/right modifier pair into a single flag and builds the key from
        /// the virtual-key code.
        /// </summary>
        internal ISKeyCombo(Keyclone.KeyCombo copyfrom)
        {
            //used for getting ISKeyCombos from keyclone

            if (copyfrom == null) return;

            if (((copyfrom.Mods & Keyclone.Modifiers.LALT) != 0) || ((copyfrom.Mods & Keyclone.Modifiers.RALT) != 0))
                Modifiers |= ISKeyCombo.ModifierKeys.Alt;
            if (((copyfrom.Mods & Keyclone.Modifiers.LCTRL) != 0) || ((copyfrom.Mods & Keyclone.Modifiers.RCTRL) != 0))
                Modifiers |= ISKeyCombo.ModifierKeys.Ctrl;
            if (((copyfrom.Mods & Keyclone.Modifiers.LSHIFT) != 0) || ((copyfrom.Mods & Keyclone.Modifiers.RSHIFT) != 0))
                Modifiers |= ISKeyCombo.ModifierKeys.Shift;

            Key = new ISKey(copyfrom.VirtualKey);
        }

        public ISKeyCombo(ModifierKeys modifiers, string key)
        {
            Modifiers = modifiers;
            Key = new ISKey(key);
        }

        /// <summary>
        /// Flags are OR-ed together, so ctrl and alt both true gives Ctrl|Alt = 5.
        /// </summary>
        public ISKeyCombo(bool ctrl, bool shift, bool alt, string key)
        {
            if (ctrl) Modifiers |= ModifierKeys.Ctrl;
            if (shift) Modifiers |= ModifierKeys.Shift;
            if (alt) Modifiers |= ModifierKeys.Alt;
            Key = new ISKey(key);
        }

        public ISKeyCombo(bool ctrl, bool shift, bool alt, ISKey key)
        {
            if (ctrl) Modifiers |= ModifierKeys.Ctrl;
            if (shift) Modifiers |= ModifierKeys.Shift;
            if (alt) Modifiers |= ModifierKeys.Alt;
            Key = new ISKey(key);
        }

        /// <summary>
        /// The Parse result is discarded; on bad text Key stays null and IsValid reports false.
        /// </summary>
        public ISKeyCombo(string parse)
        {
            Parse(parse);
        }

        /// <summary>
        /// Lets callers test a possibly null reference without dereferencing it.
        /// </summary>
        public static bool IsNullOrInvalid(ISKeyCombo combo)
        {
            if (combo == null) return true;
            if (!combo.IsValid) return true;
            return false;
        }

        #endregion

        #region Utility Methods
        /// <summary>
        /// Removes one occurrence of the modifier, either at the start or between two '+'
        /// separators, matching case-insensitively. Example: "Ctrl+Shift+A" with Shift finds
        /// "+Shift+" at index 4 and removes six characters from index 5, leaving "Ctrl+A". A
        /// trailing name such as "A+Ctrl" has no following '+', so it is not matched and stays part
        /// of the key text.
        /// </summary>
        private static bool StripModifier(ref string parse, string modifier)
        {
            if (parse.StartsWith(modifier + "+", System.StringComparison.InvariantCultureIgnoreCase))
            {
                parse = parse.Remove(0, modifier.Length + 1);
                return true;
            }

            var startIdx = parse.IndexOf("+" + modifier + "+", System.StringComparison.InvariantCultureIgnoreCase);
            if (startIdx < 0) return false;

            // Starting one past startIdx keeps the leading '+' as the separator between the
            // neighbouring parts.
            parse = parse.Remove(startIdx + 1, modifier.Length + 1);
            return true;
        }

        /// <summary>
        /// Each modifier is tried first under its ISKey constant and then under the plain English
        /// name; either match sets the flag. Unlike Parse, this leaves the remaining key text in
        /// parse for the caller, and null or empty input yields None.
        /// </summary>
        public static void StripModifiers(ref string parse, out ModifierKeys Modifiers)
        {
            Modifiers = ModifierKeys.None;
            if (string.IsNullOrEmpty(parse)) return;

            if (StripModifier(ref parse, ISKey.Ctrl) || StripModifier(ref parse, "Ctrl"))
                Modifiers |= ModifierKeys.Ctrl;
            if (StripModifier(ref parse, ISKey.Shift) || StripModifier(ref parse, "Shift"))
                Modifiers |= ModifierKeys.Shift;
            if (StripModifier(ref parse, ISKey.Alt) || StripModifier(ref parse, "Alt"))
                Modifiers |= ModifierKeys.Alt;
        }

        /// <summary>
        /// Same removal as StripModifier but with '-' as separator, the hyphenated form FromWoWBind
        /// reads; "CTRL-SHIFT-F" loses both prefixes and becomes "F".
        /// </summary>
        private static bool StripWoWModifier(ref string parse, string modifier)
        {
            if (parse.StartsWith(modifier + "-", System.StringComparison.InvariantCultureIgnoreCase))
            {
                parse = parse.Remove(0, modifier.Length + 1);
                return true;
            }

            var startIdx = parse.IndexOf("-" + modifier + "-", System.StringComparison.InvariantCultureIgnoreCase);
            if (startIdx < 0) return false;

            parse = parse.Remove(startIdx + 1, modifier.Length + 1);
            return true;
        }

        public static void StripWoWModifiers(ref string parse, out ModifierKeys Modifiers)
        {
            Modifiers = ModifierKeys.None;
            if (string.IsNullOrEmpty(parse)) return;

            // Matching ignores case, so "ctrl-" is stripped as well.
            if (StripWoWModifier(ref parse, "CTRL"))
                Modifiers |= ModifierKeys.Ctrl;
            if (StripWoWModifier(ref parse, "SHIFT"))
                Modifiers |= ModifierKeys.Shift;
            if (StripWoWModifier(ref parse, "ALT"))
                Modifiers |= ModifierKeys.Alt;
        }

        /// <summary>
        /// Returns null for empty input or when ISKey.FromWoWName or the ISKey constructor throws.
        /// The text left after stripping modifiers is translated by FromWoWName before it becomes
        /// the key.
        /// </summary>
        public static ISKeyCombo FromWoWBind(string parse)
        {
            if (string.IsNullOrEmpty(parse)) return null;
            try
            {
                ModifierKeys modifiers;
                StripWoWModifiers(ref parse, out modifiers);
                return new ISKeyCombo(modifiers, ISKey.FromWoWName(parse));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false without touching state for null or empty text. Otherwise Modifiers is
        /// reset and rebuilt before the key is created, so if the ISKey constructor throws, the
        /// method returns false with the new Modifiers set and the previous Key kept. Modifiers may
        /// come in any order: "Alt+Ctrl+X" loses "Ctrl+" via the inner match, then "Alt+" at the
        /// start, giving Ctrl|Alt and key text "X".
        /// </summary>
        public bool Parse(string parse)
        {
            if (string.IsNullOrEmpty(parse)) return false;

            try
            {

                Modifiers = ModifierKeys.None;
                if (StripModifier(ref parse, ISKey.Ctrl) || StripModifier(ref parse, "Ctrl"))
                    Modifiers |= ModifierKeys.Ctrl;
                if (StripModifier(ref parse, ISKey.Shift) || StripModifier(ref parse, "Shift"))
                    Modifiers |= ModifierKeys.Shift;
                if (StripModifier(ref parse, ISKey.Alt) || StripModifier(ref parse, "Alt"))
                    Modifiers |= ModifierKeys.Alt;

                Key = new ISKey(parse);

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Properties

        [System.ComponentModel.DefaultValue(ModifierKeys.None)]
        public ModifierKeys Modifiers { get; set; }

        public ISKey Key { get; set; }

        /// <summary>
        /// The getter writes modifiers in fixed Ctrl, Shift, Alt order using ISKey's names and '+'
        /// separators, the same form Parse strips; it returns null when invalid, and ToString
        /// passes that null on.
        /// </summary>
        public string Combo
        {
            get
            {
                if (!IsValid) return null;

                var str = string.Empty;
                if ((Modifiers & ModifierKeys.Ctrl) != 0) str += ISKey.Ctrl + "+";
                if ((Modifiers & ModifierKeys.Shift) != 0) str += ISKey.Shift + "+";
                if ((Modifiers & ModifierKeys.Alt) != 0) str += ISKey.Alt + "+";

                str += Key.ToString();

                return str;
            }
            set
            {
                // Failures are silent because Parse's result is dropped.
                Parse(value);
            }
        }

        /// <summary>
        /// Returns the key's text unless it would trip up '+'-separated parsing. Two specific key
        /// texts map to fixed numbers. Text containing a backslash, a double quote or ']', or
        /// exactly "+", is replaced by the key's VKey when VKey is non-zero. Otherwise, including
        /// when VKey is zero, the original text is returned.
        /// </summary>
        public static string NumericSafe(ISKey key)
        {
            // Some keys have a + in them and need special treatment
            // If VKey, convert to numeric code to prevent parsing errors resulting from + being treated as separator
            var key_id = key.ToString();
            uint vkey;

            if (key_id.Equals("* (ZEHNERTASTATUR)"))
                return 106.ToString();
            if (key_id.Equals("/ (ZEHNERTASTATUR)"))
                return 111.ToString();
            if (key_id.Contains("\\") || key_id.Contains("\"") || key_id.Contains("]") || key_id.Equals("+"))
            {
                vkey = key.VKey;
                if (vkey != uint.MinValue) return vkey.ToString();
            }
            return key_id;
        }

        /// <summary>
        /// Same shape as Combo, but every part is numeric: each modifier adds a fixed code plus '+'
        /// in Ctrl, Shift, Alt order, then NumericSafe supplies the key. A valid Ctrl|Shift combo
        /// therefore starts "162+160+". It is derived, so XmlIgnore keeps it out of serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string NumericCombo
        {
            get
            {
                if (!IsValid) return null;

                var str = string.Empty;
                if ((Modifiers & ModifierKeys.Ctrl) != 0) str += "162+";
                if ((Modifiers & ModifierKeys.Shift) != 0) str += "160+";
                if ((Modifiers & ModifierKeys.Alt) != 0) str += "164+";

                str += NumericSafe(Key);

                return str;
            }
        }

        /// <summary>
        /// Valid only when Key is set and ISKey itself reports valid; every string output checks
        /// this first.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsValid
        {
            get
            {
                if (Key == null) return false;
                return Key.IsValid;
            }
        }
        #endregion

        #region Nested Types
        /// <summary>
        /// Values are distinct powers of two so they combine with |; None means no modifier.
        /// </summary>
        [System.Flags]
        public enum ModifierKeys
        {
            None = 0,
            Ctrl = 1,
            Shift = 2,
            Alt = 4
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return Combo;
        }

        #endregion
    }

    /// <summary>
    /// Like ISKeyCombo but keeps sides apart: Ctrl, Shift and Alt hold the left or unspecified
    /// side, and the Right flags hold the right side.
    /// </summary>
    public class FullISKeyCombo
    {
        #region Constructors
        public FullISKeyCombo()
        {

        }

        public FullISKeyCombo(FullISKeyCombo copyfrom)
        {
            if (copyfrom == null) return;

            Modifiers = copyfrom.Modifiers;
            Key = new ISKey(copyfrom.Key);
        }

        /// <summary>
        /// Each folded flag maps to the left-side flag, so converting RightCtrl to ISKeyCombo and
        /// back yields Ctrl.
        /// </summary>
        public FullISKeyCombo(ISKeyCombo copyfrom)
        {
            if (copyfrom == null) return;

            if ((copyfrom.Modifiers & ISKeyCombo.ModifierKeys.Alt) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.Alt;
            if ((copyfrom.Modifiers & ISKeyCombo.ModifierKeys.Shift) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.Shift;
            if ((copyfrom.Modifiers & ISKeyCombo.ModifierKeys.Ctrl) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.Ctrl;

            Key = new ISKey(copyfrom.Key);
        }

        /// <summary>
        /// Unlike the ISKeyCombo version, each Keyclone side sets its own flag, so LCTRL|RCTRL
        /// gives Ctrl|RightCtrl.
        /// </summary>
        internal FullISKeyCombo(Keyclone.KeyCombo copyfrom)
        {
            //used for getting ISKeyCombos from keyclone

            if (copyfrom == null) return;

            if ((copyfrom.Mods & Keyclone.Modifiers.LALT) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.Alt;
            if ((copyfrom.Mods & Keyclone.Modifiers.RALT) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.RightAlt;
            if ((copyfrom.Mods & Keyclone.Modifiers.LCTRL) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.Ctrl;
            if ((copyfrom.Mods & Keyclone.Modifiers.RCTRL) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.RightCtrl;
            if ((copyfrom.Mods & Keyclone.Modifiers.LSHIFT) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.Shift;
            if ((copyfrom.Mods & Keyclone.Modifiers.RSHIFT) != 0)
                Modifiers |= FullISKeyCombo.FullModifierKeys.RightShift;

            Key = new ISKey(copyfrom.VirtualKey);
        }

        public FullISKeyCombo(bool ctrl, bool shift, bool alt, bool rctrl, bool rshift, bool ralt, string key)
        {
            if (ctrl) Modifiers |= FullModifierKeys.Ctrl;
            if (shift) Modifiers |= FullModifierKeys.Shift;
            if (alt) Modifiers |= FullModifierKeys.Alt;
            if (rctrl) Modifiers |= FullModifierKeys.RightCtrl;
            if (rshift) Modifiers |= FullModifierKeys.RightShift;
            if (ralt) Modifiers |= FullModifierKeys.RightAlt;

            Key = new ISKey(key);
        }

        public FullISKeyCombo(bool ctrl, bool shift, bool alt, bool rctrl, bool rshift, bool ralt, ISKey key)
        {
            if (ctrl) Modifiers |= FullModifierKeys.Ctrl;
            if (shift) Modifiers |= FullModifierKeys.Shift;
            if (alt) Modifiers |= FullModifierKeys.Alt;
            if (rctrl) Modifiers |= FullModifierKeys.RightCtrl;
            if (rshift) Modifiers |= FullModifierKeys.RightShift;
            if (ralt) Modifiers |= FullModifierKeys.RightAlt;

            Key = new ISKey(key);
        }

        public FullISKeyCombo(string parse)
        {
            Parse(parse);
        }

        public static bool IsNullOrInvalid(FullISKeyCombo combo)
        {
            if (combo == null) return true;
            if (!combo.IsValid) return true;
            return false;
        }

        #endregion

        #region Utility Methods
        private static bool StripModifier(ref string parse, string modifier)
        {
            if (parse.StartsWith(modifier + "+", System.StringComparison.InvariantCultureIgnoreCase))
            {
                parse = parse.Remove(0, modifier.Length + 1);
                return true;
            }

            var startIdx = parse.IndexOf("+" + modifier + "+", System.StringComparison.InvariantCultureIgnoreCase);
            if (startIdx < 0) return false;

            parse = parse.Remove(startIdx + 1, modifier.Length + 1);
            return true;
        }

        /// <summary>
        /// Right-hand names are stripped before the plain ones, each under its ISKey constant or an
        /// English name such as "Right Ctrl"; the key text is left in parse.
        /// </summary>
        public static void StripModifiers(ref string parse, out FullModifierKeys Modifiers)
        {
            Modifiers = FullModifierKeys.None;
            if (string.IsNullOrEmpty(parse)) return;

            if (StripModifier(ref parse, ISKey.RightCtrl) || StripModifier(ref parse, "Right Ctrl"))
                Modifiers |= FullModifierKeys.RightCtrl;
            if (StripModifier(ref parse, ISKey.RightShift) || StripModifier(ref parse, "Right Shift"))
                Modifiers |= FullModifierKeys.RightShift;
            if (StripModifier(ref parse, ISKey.RightAlt) || StripModifier(ref parse, "Right Alt"))
                Modifiers |= FullModifierKeys.RightAlt;

            if (StripModifier(ref parse, ISKey.Ctrl) || StripModifier(ref parse, "Ctrl"))
                Modifiers |= FullModifierKeys.Ctrl;
            if (StripModifier(ref parse, ISKey.Shift) || StripModifier(ref parse, "Shift"))
                Modifiers |= FullModifierKeys.Shift;
            if (StripModifier(ref parse, ISKey.Alt) || StripModifier(ref parse, "Alt"))
                Modifiers |= FullModifierKeys.Alt;
        }

        /// <summary>
        /// Same contract as ISKeyCombo.Parse, but with six flags: right-hand modifiers are matched
        /// first, then Ctrl, Shift and Alt.
        /// </summary>
        public bool Parse(string parse)
        {
            if (string.IsNullOrEmpty(parse)) return false;

            try
            {

                Modifiers = FullModifierKeys.None;
                if (StripModifier(ref parse, ISKey.RightCtrl) || StripModifier(ref parse, "Right Ctrl"))
                    Modifiers |= FullModifierKeys.RightCtrl;
                if (StripModifier(ref parse, ISKey.RightShift) || StripModifier(ref parse, "Right Shift"))
                    Modifiers |= FullModifierKeys.RightShift;
                if (StripModifier(ref parse, ISKey.RightAlt) || StripModifier(ref parse, "Right Alt"))
                    Modifiers |= FullModifierKeys.RightAlt;

                if (StripModifier(ref parse, ISKey.Ctrl) || StripModifier(ref parse, "Ctrl"))
                    Modifiers |= FullModifierKeys.Ctrl;
                if (StripModifier(ref parse, ISKey.Shift) || StripModifier(ref parse, "Shift"))
                    Modifiers |= FullModifierKeys.Shift;
                if (StripModifier(ref parse, ISKey.Alt) || StripModifier(ref parse, "Alt"))
                    Modifiers |= FullModifierKeys.Alt;

                Key = new ISKey(parse);

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Properties

        [System.ComponentModel.DefaultValue(FullModifierKeys.None)]
        [System.ComponentModel.Browsable(false)]
        public FullModifierKeys Modifiers
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(false)]
        public ISKey Key
        {
            get;
            set;
        }

        /// <summary>
        /// Emits left flags, then right flags, each followed by '+', then the key. For example,
        /// Ctrl|RightShift gives ISKey.Ctrl, '+', ISKey.RightShift, '+', then the key text.
        /// </summary>
        public string Combo
        {
            get
            {
                if (!IsValid) return null;

                var str = string.Empty;
                if ((Modifiers & FullModifierKeys.Ctrl) != 0) str += ISKey.Ctrl + "+";
                if ((Modifiers & FullModifierKeys.Shift) != 0) str += ISKey.Shift + "+";
                if ((Modifiers & FullModifierKeys.Alt) != 0) str += ISKey.Alt + "+";
                if ((Modifiers & FullModifierKeys.RightCtrl) != 0) str += ISKey.RightCtrl + "+";
                if ((Modifiers & FullModifierKeys.RightShift) != 0) str += ISKey.RightShift + "+";
                if ((Modifiers & FullModifierKeys.RightAlt) != 0) str += ISKey.RightAlt + "+";
                if (Key != null) str += Key.ToString();
                return str;
            }
            set
            {
                Parse(value);
            }
        }

        /// <summary>
        /// Numeric form with a separate fixed code for each side, left codes first; the key part
        /// comes from ISKeyCombo.NumericSafe.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public string NumericCombo
        {
            get
            {
                if (!IsValid) return null;

                var str = string.Empty;
                if ((Modifiers & FullModifierKeys.Ctrl) != 0) str += "162+";
                if ((Modifiers & FullModifierKeys.Shift) != 0) str += "160+";
                if ((Modifiers & FullModifierKeys.Alt) != 0) str += "164+";
                if ((Modifiers & FullModifierKeys.RightCtrl) != 0) str += "163+";
                if ((Modifiers & FullModifierKeys.RightShift) != 0) str += "161+";
                if ((Modifiers & FullModifierKeys.RightAlt) != 0) str += "165+";

                str += ISKeyCombo.NumericSafe(Key);

                return str;
            }
        }

        /// <summary>
        /// Hyphenated form that FromWoWBind reads: sides merge, and modifiers come out as ALT-,
        /// CTRL-, SHIFT- in that order, followed by ISKey.GetWoWName. RightCtrl|Shift with some key
        /// produces "CTRL-SHIFT-" plus that key's WoW name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public string WoWCombo
        {
            get
            {
                if (!IsValid) return null;

                var str = string.Empty;
                if ((Modifiers & FullModifierKeys.Alt) != 0 || (Modifiers & FullModifierKeys.RightAlt) != 0) str += "ALT-";
                if ((Modifiers & FullModifierKeys.Ctrl) != 0 || (Modifiers & FullModifierKeys.RightCtrl) != 0) str += "CTRL-";
                if ((Modifiers & FullModifierKeys.Shift) != 0 || (Modifiers & FullModifierKeys.RightShift) != 0) str += "SHIFT-";
                if (Key != null) str += Key.GetWoWName();
                return str;
            }
        }

        /// <summary>
        /// Emits at most one modifier, chosen in Alt, Ctrl, Shift priority with sides merged, so
        /// Ctrl|Alt gives just "Alt+" before ISKey.GetCrypticName.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public string CrypticCombo
        {
            get
            {
                if (!IsValid) return null;

                var str = string.Empty;
                if ((Modifiers & FullModifierKeys.Alt) != 0 || (Modifiers & FullModifierKeys.RightAlt) != 0) str += "Alt+";
                else if ((Modifiers & FullModifierKeys.Ctrl) != 0 || (Modifiers & FullModifierKeys.RightCtrl) != 0) str += "Control+";
                else if ((Modifiers & FullModifierKeys.Shift) != 0 || (Modifiers & FullModifierKeys.RightShift) != 0) str += "Shift+";
                if (Key != null) str += Key.GetCrypticName();
                return str;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool IsValid
        {
            get
            {
                if (Key == null) return false;
                return Key.IsValid;
            }
        }
        #endregion

        #region Nested Types
        /// <summary>
        /// Six independent bits; the low three share values with ISKeyCombo.ModifierKeys, but the
        /// constructors still convert flag by flag rather than by casting.
        /// </summary>
        [System.Flags]
        public enum FullModifierKeys
        {
            None = 0,
            Ctrl = 1,
            Shift = 2,
            Alt = 4,
            RightCtrl = 8,
            RightShift = 16,
            RightAlt = 32
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return Combo;
        }

        #endregion
    }
}
