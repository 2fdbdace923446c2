/*
 * Defines a key-map action that chooses where a repeater sends input. It holds three values: a
 * target, a repeater target and a block-local flag. GetPage hands the action to its editor page,
 * DeepCopy duplicates it, and GetSetting flattens it into a nested XML-serializable setting.
 */
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Pages.MappedKeyActions;
using ISBoxer_Toolkit.TreeNodes;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
    public class RepeaterTargetAction : MappedKeyAction, IHasATarget
    {
        /// <summary>
        /// New actions start with the same values their DefaultValue attributes declare, so
        /// XmlSerializer leaves those members out while they are unchanged.
        /// </summary>
        public RepeaterTargetAction() : base()
        {
            this.Target = "self";
            this.RepeaterTarget = "all other";
        }

        public RepeaterTargetAction(RepeaterTargetAction copyfrom)
            : base()
        {
            this.Target = copyfrom.Target;
            this.RepeaterTarget = copyfrom.RepeaterTarget;
            this.BlockLocal = copyfrom.BlockLocal;
        }

        public override string GetHelpURL() { return WikiHelp("Repeater_Target_Action"); }

        [DefaultValue("self")]
        public string Target { get; set; }

        [DefaultValue("all other")]
        public string RepeaterTarget { get; set; }

        [DefaultValue(false)]
        public bool BlockLocal { get; set; }

        public override MappedKeyAction DeepCopy()
        {
            return new RepeaterTargetAction(this);
        }

        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
        {
            return new RepeaterTargetActionSetting(this);
        }

        public override Pages.ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
        {
            return new RepeaterTargetActionPage(tn, this);
        }

        /// <summary>
        /// With the defaults this builds "Repeater Target 'all other' -&gt; self". Only the
        /// repeater target is quoted, and a null or empty value on either side prints "&lt;NO
        /// TARGET&gt;".
        /// </summary>
        public override string ToString()
        {
            string name = "Repeater Target ";
            if (string.IsNullOrEmpty(this.RepeaterTarget))
                name += "<NO TARGET>";
            else
                name += "'" + this.RepeaterTarget + "'";
            name += " -> ";
            if (string.IsNullOrEmpty(this.Target))
                name += "<NO TARGET>";
            else
                name += this.Target;
            return name;
        }

        /// <summary>
        /// In the serialized form the repeater target goes into the inherited Value member rather
        /// than a field of its own. Target and BlockLocal are written as XML attributes, and
        /// ActionType tags the element with its action kind.
        /// </summary>
        public class RepeaterTargetActionSetting : Setting
        {
            [XmlAttribute]
            public string ActionType = "RepeaterTarget";

            public RepeaterTargetActionSetting() { }
            public RepeaterTargetActionSetting(RepeaterTargetAction copyfrom)
            {
                this.Target = copyfrom.Target;
                this.Value = copyfrom.RepeaterTarget;
                this.BlockLocal = copyfrom.BlockLocal;
            }

            [XmlAttribute]
            public string Target;
            [XmlAttribute]
            public bool BlockLocal;
        }
    }
}
