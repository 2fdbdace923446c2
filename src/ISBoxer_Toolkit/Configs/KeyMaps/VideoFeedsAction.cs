/*
 * Defines a key-map action that loads, clears, shows, hides, adds or removes a named video feed on
 * a target. It carries the feed's rectangle, opacity, border colour, repeat and focus-hotkey
 * switches, an optional mapped-key reference and an optional action timer. The mapped-key
 * reference is a loose reference that DelayedLoad resolves after the action is loaded. GetSetting
 * flattens everything into an XML setting, splitting the rectangle into four integers and turning
 * the enum and colour into strings.
 */
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Pages.MappedKeyActions;
using ISBoxer_Toolkit.TreeNodes;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
    public class VideoFeedsAction : MappedKeyAction, IHasATarget, IHasATimer
    {

		public VideoFeedsAction() : base()
        {
            this.Alpha = 255;
            this.Target = "self";
        }

        /// <summary>
        /// BorderColor and MappedKey are rebuilt through their own constructors only when set, so a
        /// null source member stays null. Rect is a struct and is copied by value.
        /// </summary>
        public VideoFeedsAction(VideoFeedsAction copyfrom)
            : base()
        {
            this.Target = copyfrom.Target;
            this.Action = copyfrom.Action;
            this.Name = copyfrom.Name;
            this.IsSource = copyfrom.IsSource;
            this.Rect = copyfrom.Rect;
            this.Alpha = copyfrom.Alpha;
            if (copyfrom.BorderColor != null)
                this.BorderColor = new RGBColor(copyfrom.BorderColor);
            this.UseKeyRepeat = copyfrom.UseKeyRepeat;
            this.UseMouseRepeat = copyfrom.UseMouseRepeat;
            this.UseFocusHotkey = copyfrom.UseFocusHotkey;
            if (copyfrom.MappedKey != null)
                this.MappedKey = new MappedKeyLooseRef(copyfrom.MappedKey);
            this.ActionTimer = KeyMaps.ActionTimer.DeepCopy(copyfrom.ActionTimer);
        }


        public override string GetHelpURL() { return WikiHelp("Video_FX_Action"); }

        public FeedsAction Action { get; set; }

        public string Name { get; set; }

        [DefaultValue("self")]
        public string Target { get; set; }

        [DefaultValue(false)]
        public bool IsSource { get; set; }
        
        public System.Drawing.Rectangle Rect { get; set; }

        [DefaultValue(255)]
        public int Alpha { get; set; }
        public RGBColor BorderColor { get; set; }

        [DefaultValue(false)]
        public bool UseKeyRepeat { get; set; }

        [DefaultValue(false)]
        public bool UseMouseRepeat { get; set; }

        [DefaultValue(false)]
        public bool UseFocusHotkey { get; set; }

        [DefaultValue(null)]
        public ActionTimer ActionTimer { get; set; }

        /// <summary>
        /// A null reference means no mapped key is set, so there is nothing to resolve and the call
        /// is skipped.
        /// </summary>
        public override void DelayedLoad()
        {
            if (this.MappedKey != null)
                this.MappedKey.Resolve();
        }

        [DefaultValue(null)]
        public MappedKeyLooseRef MappedKey { get; set; }

        public override MappedKeyAction DeepCopy()
        {
            return new VideoFeedsAction(this);
        }

        /// <summary>
        /// Explicit integer values fix each member's number, while the setting stores the member
        /// name (for example "Show"), not the number.
        /// </summary>
        public enum FeedsAction : int
        {
            Load = 0,
            Clear = 1,
            Show = 2,
            Hide = 3,
            Add = 4,
            Remove = 5,
        }

        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
        {
            return new VideoFeedsActionSetting(this);
        }

        public override Pages.ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
        {
            return new VideoFeedsActionPage(tn, this);
        }

        /// <summary>
        /// Clear ignores Name and yields "Clear Video FX -&gt; self". Any other action yields, for
        /// example, "Video FX: 'Main' -&gt; self", and a null Name prints as '' because string
        /// concatenation treats null as empty. The timer suffix is appended in both cases.
        /// </summary>
        public override string ToString()
        {
            string name = string.Empty;
            if(this.Action == FeedsAction.Clear)
            {
                name = "Clear Video FX -> ";
            }
            else
            {
                name = "Video FX: '" + this.Name + "' -> ";
            }
            if (string.IsNullOrEmpty(this.Target))
                name += "<NO TARGET>";
            else
                name += this.Target;
            return name + ISBoxer_Toolkit.Configs.KeyMaps.ActionTimer.ActionToStringSuffix(this.ActionTimer);
        }
        public class VideoFeedsActionSetting : ISBoxer_Toolkit.Configs.KeyMaps.ActionTimer.ActionTimerSetting
        {
            /// <summary>
            /// Alpha starts at 255 here, so an element read without an Alpha attribute keeps 255
            /// rather than an int's default of 0. Null goes to the timer base in place of an
            /// action.
            /// </summary>
            public VideoFeedsActionSetting() : base(null)
            {
                this.Alpha = 255;
            }
            public VideoFeedsActionSetting(VideoFeedsAction action) : base(action)
            {
                this.Target = action.Target;
                this.Value = action.Name;
                // The enum is stored by name, so FeedsAction.Hide is written as "Hide" rather than
                // 3.
                this.Action = action.Action.ToString();
                this.IsSource = action.IsSource;
                // Rect is split into four attributes: a Rectangle at (10, 20) of size 300 by 200
                // gives X=10, Y=20, Width=300, Height=200.
                this.X = action.Rect.Left;
                this.Y = action.Rect.Top;
                this.Width = action.Rect.Width;
                this.Height = action.Rect.Height;
                this.Alpha = action.Alpha;
                // BorderColor is written as its Hex string and left null when no colour is set.
                if (action.BorderColor != null)
                    this.BorderColor = action.BorderColor.Hex;
                this.UseMouseRepeat = action.UseMouseRepeat;
                this.UseKeyRepeat = action.UseKeyRepeat;
                // Both strings are taken from the loose reference's KeyMapString and
                // MappedKeyString. Without a reference, both attributes stay null.
                if (action.MappedKey != null)
                {
                    this.KeyMap = action.MappedKey.KeyMapString;
                    this.MappedKey = action.MappedKey.MappedKeyString;
                }
                this.UseFocusHotkey = action.UseFocusHotkey;
            }

            [XmlAttribute]
            public string ActionType = "VideoFeeds";

            [XmlAttribute]
            public string Target;

            [XmlAttribute]
            public string Action { get; set; }
            [XmlAttribute]
            public bool IsSource;
            [XmlAttribute]
            public int X;
            [XmlAttribute]
            public int Y;
            [XmlAttribute]
            public int Width;
            [XmlAttribute]
            public int Height;
            [XmlAttribute]
            public int Alpha;
            [XmlAttribute]
            public string BorderColor;
            [XmlAttribute]
            public string MouseRepeatTarget;
            [XmlAttribute]
            public bool UseKeyRepeat;
            [XmlAttribute]
            public bool UseMouseRepeat;
            [XmlAttribute]
            public bool UseFocusHotkey;
            [XmlAttribute]
            public string KeyMap;
            [XmlAttribute]
            public string MappedKey;
        }
    }
}
