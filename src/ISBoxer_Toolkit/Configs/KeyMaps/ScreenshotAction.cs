/*
 * Defines a mapped-key action that takes a screenshot of a target. It has a file name pattern, an
 * image encoding, capture options, an optional rectangle and an optional action timer. GetSetting
 * flattens the action into a timer-based setting. The encoding is appended to the file name as a
 * lowercase extension, and the rectangle is split into X, Y, Width and Height attributes.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ISBoxer_Toolkit.Configs.MenuMan;
    using ISBoxer_Toolkit.Pages;
    using ISBoxer_Toolkit.Pages.MappedKeyActions;
    using ISBoxer_Toolkit.TreeNodes;

    public class ScreenshotAction : MappedKeyAction, IHasATarget, IHasATimer {
        /// <summary>
        /// Default file name pattern. The braced tokens are passed into the export as written and
        /// are not expanded by this code.
        /// </summary>
        public const string DefaultFilename = "{CHARACTERSET} - {CHARACTER} - {DATETIME}";

        /// <summary>
        /// Rect is created even though UseRect defaults to false, because the setting constructor
        /// reads the Rect fields whether or not UseRect is set.
        /// </summary>
        public ScreenshotAction() {
            this.Rect = new WindowSnapperProfile.Rect();
            this.DirectXCapture = true;
            this.UseClientCoords = true;
            this.Filename = DefaultFilename;
            this.Encoding = ScreenshotEncoding.PNG;
            this.Target = "self";
        }

        /// <summary>
        /// Copies every field. Rect goes through its copy constructor, or is replaced by a new
        /// empty one when the source has none, so the copy never ends up with a null Rect.
        /// </summary>
        public ScreenshotAction(ScreenshotAction copyfrom) {
            this.ActionTimer = Configs.KeyMaps.ActionTimer.DeepCopy(copyfrom.ActionTimer);
            this.Filename = copyfrom.Filename;
            this.Target = copyfrom.Target;
            this.DirectXCapture = copyfrom.DirectXCapture;
            this.UseRect = copyfrom.UseRect;
            this.UseClientCoords = copyfrom.UseClientCoords;
            if (copyfrom.Rect != null) { this.Rect = new WindowSnapperProfile.Rect(copyfrom.Rect); }
            else { this.Rect = new WindowSnapperProfile.Rect(); }
            this.Encoding = copyfrom.Encoding;
        }

        public override string GetHelpURL() { return MappedKeyAction.WikiHelp("Screenshot_Action"); }

        [DefaultValue(null)]
        public string Filename { get; set; }

        [DefaultValue("self")]
        public string Target { get; set; }

        [DefaultValue(true)]
        public bool DirectXCapture { get; set; }

        [DefaultValue(false)]
        public bool UseRect { get; set; }

        [DefaultValue(true)]
        public bool UseClientCoords { get; set; }

        public WindowSnapperProfile.Rect Rect { get; set; }

        [DefaultValue(ScreenshotEncoding.PNG)]
        public ScreenshotEncoding Encoding { get; set; }

        public enum ScreenshotEncoding {
            BMP,
            PNG,
            JPG,
        }

        [DefaultValue(null)]
        public ActionTimer ActionTimer { get; set; }


        public override MappedKeyAction DeepCopy() { return new ScreenshotAction(this); }
        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr) { return new ScreenshotActionSetting(this); }
        public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn) { return new ScreenshotActionPage(tn, this); }
        public override string ToString() {
            var e = "Screenshot -> ";
            if (string.IsNullOrEmpty(this.Target)) { e += "<NO TARGET>"; }
            else { e += this.Target; }
            e += Configs.KeyMaps.ActionTimer.ActionToStringSuffix(this.ActionTimer);
            return e;
        }


        public class ScreenshotActionSetting : Configs.KeyMaps.ActionTimer.ActionTimerSetting {
            public ScreenshotActionSetting() : base(null) { }
            public ScreenshotActionSetting(ScreenshotAction action) : base(action) {
                this.Target = action.Target;
                this.Value = action.Filename;
                // The extension is the enum name in lowercase. For example, Filename "shot" with
                // JPG becomes "shot.jpg", and a null or empty Filename gives just ".jpg".
                if (string.IsNullOrEmpty(this.Value)) { this.Value = "." + action.Encoding.ToString().ToLower(); }
                else { this.Value = this.Value + "." + action.Encoding.ToString().ToLower(); }

                this.DirectXCapture = action.DirectXCapture;
                this.UseRect = action.UseRect;
                this.ClientCoords = action.UseClientCoords;
                // The rectangle is exported even when UseRect is false, so the setting always
                // carries coordinates. Rect must not be null here.
                this.X = action.Rect.Left;
                this.Y = action.Rect.Top;
                this.Width = action.Rect.Width;
                this.Height = action.Rect.Height;
            }
            [XmlAttribute]
            public string Target;
            [XmlAttribute]
            public int X;
            [XmlAttribute]
            public int Y;
            [XmlAttribute]
            public int Width;
            [XmlAttribute]
            public int Height;
            [XmlAttribute]
            public string ActionType = "Screenshot";
            [XmlAttribute]
            public bool DirectXCapture { get; set; }
            [XmlAttribute]
            public bool UseRect { get; set; }
            [XmlAttribute]
            public bool ClientCoords { get; set; }
        }
    }
}
