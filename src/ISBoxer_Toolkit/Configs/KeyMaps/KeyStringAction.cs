/*
 * Defines a mapped-key action that sends a text string to a target, optionally also filling the
 * clipboard, together with its export form. GetSetting copies Target, Text and FillClipboard into
 * the nested setting, with Text carried as the base Value.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ISBoxer_Toolkit.Configs.MenuMan;
    using ISBoxer_Toolkit.Pages;
    using ISBoxer_Toolkit.Pages.MappedKeyActions;
    using ISBoxer_Toolkit.TreeNodes;

    public class KeyStringAction : MappedKeyAction, IHasATarget {
        /// <summary>
        /// Only Target gets a non-null start value. Text stays null and FillClipboard stays false,
        /// which match their DefaultValue attributes.
        /// </summary>
        public KeyStringAction() { this.Target = "self"; }
        public KeyStringAction(KeyStringAction copyfrom) {
            this.Target = copyfrom.Target;
            this.Text = copyfrom.Text;
            this.FillClipboard = copyfrom.FillClipboard;
        }

        public override string GetHelpURL() { return MappedKeyAction.WikiHelp("Key_String_Action"); }

        [DefaultValue("self")]
        public string Target { get; set; }

        [DefaultValue(null)]
        public string Text { get; set; }

        [DefaultValue(false)]
        public bool FillClipboard { get; set; }

        public override MappedKeyAction DeepCopy() { return new KeyStringAction(this); }
        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr) { return new KeyStringActionSetting(this); }
        public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn) { return new KeyStringActionPage(tn, this); }
        /// <summary>
        /// The text itself is left out of the display string and only the target is shown, e.g.
        /// "Key String -&gt; self", or &lt;NO TARGET&gt; when Target is null or empty.
        /// </summary>
        public override string ToString() {
            var e = "Key String -> ";
            if (string.IsNullOrEmpty(this.Target)) { e += "<NO TARGET>"; }
            else { e += this.Target; }
            return e;
        }


        public class KeyStringActionSetting : Setting {
            [XmlAttribute]
            public string Target;
            [XmlAttribute]
            public bool FillClipboard;
            [XmlAttribute]
            public string ActionType = "KeyString";
            /// <summary>
            /// Parameterless constructor for XmlSerializer, which needs one to create instances.
            /// </summary>
            public KeyStringActionSetting() : base() { }
            public KeyStringActionSetting(KeyStringAction action) : base() { this.Target = action.Target; this.Value = action.Text; this.FillClipboard = action.FillClipboard; }
        }
    }
}
