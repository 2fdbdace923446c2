/*
 * Defines a mapped-key action that names an input device, a key set and a target, and turns it
 * into an XML-serializable setting for export. The action holds the editable fields. GetSetting
 * copies them into the nested setting class, where KeySet travels as the inherited Value and
 * ActionType is a fixed tag.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ISBoxer_Toolkit.Configs.MenuMan;
    using ISBoxer_Toolkit.Pages;
    using ISBoxer_Toolkit.Pages.MappedKeyActions;
    using ISBoxer_Toolkit.TreeNodes;

    public class InputDeviceKeySetAction : MappedKeyAction, IHasATarget {
        /// <summary>
        /// Target starts as "self", matching its DefaultValue attribute, so XmlSerializer leaves an
        /// unchanged target out of the output.
        /// </summary>
        public InputDeviceKeySetAction() { this.Target = "self"; }
        /// <summary>
        /// Copy constructor used by DeepCopy. All three fields are strings, which are immutable, so
        /// copying the references gives an independent copy.
        /// </summary>
        public InputDeviceKeySetAction(InputDeviceKeySetAction copyfrom) {
            this.InputDevice = copyfrom.InputDevice;
            this.KeySet = copyfrom.KeySet;
            this.Target = copyfrom.Target;
        }

        public override string GetHelpURL() { return MappedKeyAction.WikiHelp("Input_Device_Key_Set_Action"); }

        [DefaultValue(null)]
        public string InputDevice { get; set; }

        [DefaultValue(null)]
        public string KeySet { get; set; }

        [DefaultValue("self")]
        public string Target { get; set; }

        public override MappedKeyAction DeepCopy() { return new InputDeviceKeySetAction(this); }
        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr) { return new InputDeviceKeySetActionSetting(this); }
        public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn) { return new InputDeviceKeySetActionPage(tn, this); }
        /// <summary>
        /// Builds the display text. For example, InputDevice "Pad" with no key set and target
        /// "self" gives: Device 'Pad' use Key Set &lt;NO KEY SET&gt; -&gt; self.
        /// </summary>
        public override string ToString() {
            var e = "Device ";
            if (!string.IsNullOrEmpty(this.InputDevice)) { e += "'" + this.InputDevice + "'"; }
            else { e += "<NO INPUT DEVICE>"; }
            e += " use Key Set ";
            if (!string.IsNullOrEmpty(this.KeySet)) { e += "'" + this.KeySet + "'"; }
            else { e += "<NO KEY SET>"; }
            e += " -> ";
            if (string.IsNullOrEmpty(this.Target)) { e += "<NO TARGET>"; }
            else { e += this.Target; }
            return e;
        }

        public class InputDeviceKeySetActionSetting : Setting {
            public InputDeviceKeySetActionSetting() : base() { }
            /// <summary>
            /// KeySet is carried in the base Value field, while InputDevice and Target get their
            /// own attributes.
            /// </summary>
            public InputDeviceKeySetActionSetting(InputDeviceKeySetAction action) : base() {
                this.Target = action.Target;
                this.InputDevice = action.InputDevice;
                this.Value = action.KeySet;
            }
            [XmlAttribute]
            public string InputDevice;
            [XmlAttribute]
            public string Target;
            [XmlAttribute]
            public string ActionType = "InputDeviceKeySet";
        }

    }
}
