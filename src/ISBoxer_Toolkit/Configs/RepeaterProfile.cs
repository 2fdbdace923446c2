/*
 * Holds the settings of one input repeater profile: target, local blocking, key and mouse repeat,
 * toggle key combos, a key list with its mode, cursor options and indicator lights. Copy
 * duplicates another profile into this one. GenerateInnerSpaceSettings and GenerateRepeaterList
 * turn the profile into InnerSpace settings, and Store saves it through Box. The two OnImported
 * methods add the profile to the global Program.ToolkitProfile and ask the user to rename,
 * replace, skip or stop when the name is already taken; they differ only in what they return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ISBoxer_Toolkit.Utils;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs
{
    public class RepeaterProfile : IDescribable, INamed, IImportable
    {
        /// <summary>
        /// These values match the [DefaultValue] attributes where one exists. CursorColorMask
        /// starts as opaque white and has no attribute.
        /// </summary>
        public RepeaterProfile()
        {
            this.MuteCursorWhenForeground = true;
            this.MouseLight = IndicatorLights.None;
            this.KeyboardLight = IndicatorLights.None;
            this.FalseCursor = true;
            this.CursorColorMask = new ARGBColor() { Alpha = 255, Blue = 255, Green = 255, Red = 255 };
            this.RepeaterTarget = "all other";
            this.BlockLocal = false;
            this.Description = string.Empty;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so a null source yields a profile with
        /// the default values set there rather than bare fields.
        /// </summary>
        public RepeaterProfile(RepeaterProfile copyfrom): this()
        {
            Copy(copyfrom);
        }

        /// <summary>
        /// Overwrites this profile from copyfrom, and null leaves it unchanged. Key combos and the
        /// key list are rebuilt as new objects. A null combo in the source stays null, and after a
        /// copy WhiteOrBlackList is never null.
        /// </summary>
        public void Copy(RepeaterProfile copyfrom)
        {
            if (copyfrom == null)
                return;
            this.RepeaterTarget = copyfrom.RepeaterTarget;
            this.BlockLocal = copyfrom.BlockLocal;
            this.MuteCursorWhenForeground = copyfrom.MuteCursorWhenForeground;
            this.VideoFXAlwaysAffectsBroadcasting = copyfrom.VideoFXAlwaysAffectsBroadcasting;
            this.CursorFeed = copyfrom.CursorFeed;
            this.CursorFeedAlpha = copyfrom.CursorFeedAlpha;
            this.CursorFeedBorder = copyfrom.CursorFeedBorder;
            this.CursorFeedOutputSize = copyfrom.CursorFeedOutputSize;
            this.CursorFeedSourceSize = copyfrom.CursorFeedSourceSize;
            this.Description = copyfrom.Description;
            this.KeyRepeatEnabled = copyfrom.KeyRepeatEnabled;
            this.MouseRepeatEnabled = copyfrom.MouseRepeatEnabled;
            this.MouseTransformMode = copyfrom.MouseTransformMode;
            this.Name = copyfrom.Name;
            this.MouseLight = copyfrom.MouseLight;
            this.KeyboardLight = copyfrom.KeyboardLight;
            this.FalseCursor = copyfrom.FalseCursor;
            this.CursorColorMask = new ARGBColor(copyfrom.CursorColorMask);
            this.WhiteOrBlackListType = copyfrom.WhiteOrBlackListType;
            // Created before the null check, so the list exists and is empty even when
            // copyfrom.WhiteOrBlackList is null.
            this.WhiteOrBlackList = new List<ISKey>();
            if (copyfrom.WhiteOrBlackList != null)
            {
                foreach (var key in copyfrom.WhiteOrBlackList)
                {
                    this.WhiteOrBlackList.Add(new ISKey(key));
                }
            }
            if (copyfrom.ToggleKeyboardCombo != null)
                this.ToggleKeyboardCombo = new ISKeyCombo(copyfrom.ToggleKeyboardCombo);
            else
                this.ToggleKeyboardCombo = null;
            if (copyfrom.ToggleMouseCombo != null)
                this.ToggleMouseCombo = new ISKeyCombo(copyfrom.ToggleMouseCombo);
            else
                this.ToggleMouseCombo = null;
            if (copyfrom.ToggleBothCombo != null)
                this.ToggleBothCombo = new ISKeyCombo(copyfrom.ToggleBothCombo);
            else
                this.ToggleBothCombo = null;

            if (copyfrom.GlobalToggleBothCombo != null)
                this.GlobalToggleBothCombo = new ISKeyCombo(copyfrom.GlobalToggleBothCombo);
            else
                this.GlobalToggleBothCombo = null;
            if (copyfrom.GlobalToggleKeyboardCombo != null)
                this.GlobalToggleKeyboardCombo = new ISKeyCombo(copyfrom.GlobalToggleKeyboardCombo);
            else
                this.GlobalToggleKeyboardCombo = null;
            if (copyfrom.GlobalToggleMouseCombo != null)
                this.GlobalToggleMouseCombo = new ISKeyCombo(copyfrom.GlobalToggleMouseCombo);
            else
                this.GlobalToggleMouseCombo = null;
        }

        public string Name { get; set; }

        [DefaultValue("")]
        public string Description { get; set; }

        /// <summary>
        /// The default "all other" is a plain string passed on by GenerateInnerSpaceSettings. An
        /// empty or null target drops both Repeater Target and Block Local from the output.
        /// </summary>
        [DefaultValue("all other")]
        public string RepeaterTarget { get; set; }
        [DefaultValue(false)]
        public bool BlockLocal { get; set; }

        [DefaultValue(true)]
        public bool MuteCursorWhenForeground { get; set; }

        [DefaultValue(false)]
        public bool KeyRepeatEnabled { get; set; }

        [DefaultValue(false)]
        public bool MouseRepeatEnabled { get; set; }

        [DefaultValue(MouseTransformModeEnum.None)]
        public MouseTransformModeEnum MouseTransformMode { get; set; }

        public ISKeyCombo ToggleKeyboardCombo { get; set; }
        public ISKeyCombo ToggleMouseCombo { get; set; }
        public ISKeyCombo ToggleBothCombo { get; set; }
        // handle toggle commands even when not foreground
        public ISKeyCombo GlobalToggleKeyboardCombo { get; set; }
        public ISKeyCombo GlobalToggleMouseCombo { get; set; }
        public ISKeyCombo GlobalToggleBothCombo { get; set; }

        public List<ISKey> WhiteOrBlackList { get; set; }
        public ListType WhiteOrBlackListType { get; set; }

        public ARGBColor CursorColorMask { get; set; }


        /// <summary>
        /// Written through ToString as "Mouse Transform Mode", so the member names are the output
        /// text and renaming one changes the settings produced.
        /// </summary>
        public enum MouseTransformModeEnum
        {
            None,
            Center,
            Scale,
            CenterScale,
        }

        public IndicatorLights MouseLight { get; set; }
        public IndicatorLights KeyboardLight { get; set; }

        [DefaultValue(true)]
        public bool FalseCursor { get; set; }

        [DefaultValue(false)]
        public bool CursorFeed { get; set; }
        public Size CursorFeedSourceSize { get; set; }
        public Size CursorFeedOutputSize { get; set; }

        [DefaultValue(0)]
        public int CursorFeedAlpha { get; set; }
        public RGBColor CursorFeedBorder { get; set; }

        [DefaultValue(false)]
        public bool VideoFXAlwaysAffectsBroadcasting { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Also written by name, as "List Type". Only Ignore stops GenerateRepeaterList from
        /// writing keys; WhiteList, BlackList and None all write them.
        /// </summary>
        public enum ListType
        {
            Ignore,
            WhiteList,
            BlackList,
            None,
        }

        /// <summary>
        /// Builds a Set named after the profile. Indicator lights appear only when not None, the
        /// color mask only when set, and the target pair only with a non-empty target. Every other
        /// listed value is always written, with each cursor size split into a width and a height.
        /// </summary>
        public Set GenerateInnerSpaceSettings()
        {
            var set = new Set(Name);

            if (KeyboardLight != IndicatorLights.None) set.Add(new Setting("Keyboard Light", this.KeyboardLight.ToString()));
            if (MouseLight != IndicatorLights.None) set.Add(new Setting("Mouse Light", this.MouseLight.ToString()));
            set.Add(new Setting("Key Repeat Enabled", this.KeyRepeatEnabled));
            set.Add(new Setting("Mouse Repeat Enabled", this.MouseRepeatEnabled));
            set.Add(new Setting("Video FX Always Affects Broadcasting", this.VideoFXAlwaysAffectsBroadcasting));
            set.Add(new Setting("Mouse Transform Mode", this.MouseTransformMode.ToString()));
            set.Add(new Setting("Fake Cursor", this.FalseCursor));
            set.Add(new Setting("Mute Cursor When Foreground", MuteCursorWhenForeground));
            set.Add(new Setting("List Type", this.WhiteOrBlackListType.ToString()));
            if (this.CursorColorMask != null)
            {
                set.Add(new Setting("Cursor Color Mask", this.CursorColorMask.Hex));
            }
            if (!String.IsNullOrEmpty(this.RepeaterTarget))
            {
                set.Add(new Setting("Repeater Target", this.RepeaterTarget));
                set.Add(new Setting("Block Local", this.BlockLocal));
            }
            set.Add(new Setting("Cursor Feed", CursorFeed));
            set.Add(new Setting("Cursor Source Width", CursorFeedSourceSize.Width));
            set.Add(new Setting("Cursor Source Height", CursorFeedSourceSize.Height));
            set.Add(new Setting("Cursor Output Width", CursorFeedOutputSize.Width));
            set.Add(new Setting("Cursor Output Height", CursorFeedOutputSize.Height));
            set.Add(new Setting("Cursor Output Alpha", CursorFeedAlpha));
            return set;

        }

        /// <summary>
        /// Writes the key list into an existing Set unless the list type is Ignore. The static
        /// overload does the writing and also accepts a list not held by a profile.
        /// </summary>
        public void GenerateRepeaterList(Set into)
        {
            if (this.WhiteOrBlackListType == ListType.Ignore) return; // lists are ignored

            GenerateRepeaterList(into, this.WhiteOrBlackList);
        }

        /// <summary>
        /// Each key becomes a setting whose name is the key's ToString text and whose value is
        /// empty. Keys with empty text are skipped, and a null or empty list adds nothing.
        /// Duplicate keys are passed to Set.Add as they come.
        /// </summary>
        public static void GenerateRepeaterList(Set into, List<ISKey> WhiteOrBlackList)
        {
            if (WhiteOrBlackList == null || WhiteOrBlackList.Count == 0)
                return;
            foreach (var key in WhiteOrBlackList)
            {
                var name = key.ToString();
                if (!String.IsNullOrEmpty(name))
                    into.Add(new Setting(key.ToString(), String.Empty));
            }
        }

        /// <summary>
        /// Stores the current profile contents to an xml file at the given filename
        /// </summary>
        /// <param name="filename"></param>
        public bool Store(string filename)
        {
            // Returns whatever Store reports for the boxed profile.
            return Box.BoxObject(this).Store(filename);
        }
        
        /// <summary>
        /// Same conflict loop as OnImported(), but it returns the profile that ends up in the list:
        /// this when added, the existing one when replaced, or null on Skip and Stop. stop is set
        /// to true only for Stop, so callers can tell a skipped item from a halted import.
        /// </summary>
        public RepeaterProfile OnImported(out bool stop)
        {
            for (; ; )
            {
                // Read again on each pass, so a renamed profile is checked once more before it is
                // added.
                var potentialConflict = Program.ToolkitProfile.FindRepeaterProfile(this.Name);
                if (potentialConflict == null)
                {
                    // no conflict
                    Program.ToolkitProfile.RepeaterProfiles.Add(this);
                    stop = false;
                    return this;
                }

                using (var ic = new Forms.ImportConflict(Localizers.Terms.RepeaterProfile, this.Name))
                {
                ic.ShowDialog();
                switch (ic.Resolution)
                {
                    case (Forms.ImportConflict.ImportResolution.Rename):
                        this.Name = ic.NewName;
                        continue;
                    case (Forms.ImportConflict.ImportResolution.Replace):
                        // The existing profile takes the imported values in place, which is why it
                        // is returned instead of this.
                        potentialConflict.Copy(this);
                        stop = false;
                        return potentialConflict;
                    case (Forms.ImportConflict.ImportResolution.Skip):
                        stop = false;
                        return null;
                    case (Forms.ImportConflict.ImportResolution.Stop):
                        stop = true;
                        return null;
                    // Any other resolution shows the dialog again for the same name.
                    default:
                        continue;
                }
                }
            }
        }

        /// <summary>
        /// Returns false only when the user chooses Stop. Replace copies into the existing profile
        /// and Skip adds nothing; both return true.
        /// </summary>
        public bool OnImported()
        {
            for (; ; )
            {
                var potentialConflict = Program.ToolkitProfile.FindRepeaterProfile(this.Name);
                if (potentialConflict == null)
                {
                    // no conflict
                    Program.ToolkitProfile.RepeaterProfiles.Add(this);
                    return true;
                }

                using (var ic = new Forms.ImportConflict(Localizers.Terms.RepeaterProfile, this.Name))
                {
                ic.ShowDialog();
                switch (ic.Resolution)
                {
                    case (Forms.ImportConflict.ImportResolution.Rename):
                        this.Name = ic.NewName;
                        continue;
                    case (Forms.ImportConflict.ImportResolution.Replace):
                        potentialConflict.Copy(this);
                        return true;
                    case (Forms.ImportConflict.ImportResolution.Skip):
                        return true;
                    case (Forms.ImportConflict.ImportResolution.Stop):
                        return false;
                    default:
                        continue;
                }
                }
            }
        }

    }
}
