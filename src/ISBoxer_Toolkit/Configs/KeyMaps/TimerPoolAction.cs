/*
 * Defines a mapped-key action that applies an action to a named timer pool on a target, together
 * with its export setting. ValidateForExport refuses export when no pool is named. GetSetting
 * copies Target2, TimerPool and Action into the nested setting, where TimerPool becomes the base
 * Value and Target2 is exported as Target.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ISBoxer_Toolkit.Configs.MenuMan;
    using ISBoxer_Toolkit.Pages;
    using ISBoxer_Toolkit.Pages.MappedKeyActions;
    using ISBoxer_Toolkit.TreeNodes;

    public class TimerPoolAction : MappedKeyAction {
        /// <summary>
        /// The target lives in the public field Target2, and this class does not implement
        /// IHasATarget, unlike the other actions here.
        /// </summary>
        public TimerPoolAction() { this.Target2 = "self"; }
        public TimerPoolAction(TimerPoolAction copyfrom) {
            this.Target2 = copyfrom.Target2;
            this.TimerPool = copyfrom.TimerPool;
            this.Action = copyfrom.Action;
        }

        /// <summary>
        /// Throws InnerSpaceExportException when TimerPool is null or empty. The message names the
        /// set, mapped key and key map so the user can find the action.
        /// </summary>
        public override void ValidateForExport(Set set, MappedKey mappedkey, KeyMap keymap) {
            if (string.IsNullOrEmpty(this.TimerPool)) { throw new InnerSpaceExportException(set.Name + " in Mapped Key '" + mappedkey.Name + "' in Key Map '" + keymap.Name + "' has a Timer Group Action with no timer group selected. You may wish to delete the Action if it will not be used."); }
        }

        public override string GetHelpURL() { return MappedKeyAction.WikiHelp("Timer_Group_Action"); }

        [DefaultValue("self")]
        public string Target2;

        [DefaultValue(null)]
        public string TimerPool;

        [DefaultValue(null)]
        public string Action;

        public override MappedKeyAction DeepCopy() { return new TimerPoolAction(this); }
        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr) { return new TimerPoolActionSetting(this); }
        public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn) { return new TimerPoolActionPage(tn, this); }
        /// <summary>
        /// Always shows "Reset" whatever Action holds. For example, pool "Cooldowns" with target
        /// "self" gives Timer pool 'Cooldowns' Reset -&gt; self.
        /// </summary>
        public override string ToString() {
            var e = "Timer pool ";
            if (string.IsNullOrEmpty(this.TimerPool)) { e += "<NO TIMER POOL>"; }
            else { e += "'" + this.TimerPool + "'"; }
            e += " Reset -> ";
            if (string.IsNullOrEmpty(this.Target2)) { e += "<NO TARGET>"; }
            else { e += this.Target2; }
            return e;
        }


        public class TimerPoolActionSetting : Setting {
            /// <summary>
            /// The parameterless constructor defaults Action to "Reset". The copying constructor
            /// takes Action from the action as it is, so a null Action stays null.
            /// </summary>
            public TimerPoolActionSetting() : base() { this.Action = "Reset"; }
            public TimerPoolActionSetting(TimerPoolAction copyfrom) {
                this.Target = copyfrom.Target2;
                this.Value = copyfrom.TimerPool;
                this.Action = copyfrom.Action;
            }

            [XmlAttribute]
            public string Target;

            [XmlAttribute]
            public string Action;

            [XmlAttribute]
            public string ActionType = "TimerPool";
        }
    }
}
