/*
 * Defines a mapped-key action that loads, unloads, clears, pauses or unpauses menus on a target,
 * with an optional action timer. The action keeps a loose menu reference. DelayedLoad asks that
 * reference to resolve, and ObjectRemoved resets it when its menu is deleted. GetSetting builds a
 * setting derived from the timer setting, mapping the seven enum values onto Action strings and,
 * for the per-menu kinds, putting the menu string in Value. ToString describes the same choice for
 * display.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ISBoxer_Toolkit.Configs.MenuMan;
    using ISBoxer_Toolkit.Pages;
    using ISBoxer_Toolkit.Pages.MappedKeyActions;
    using ISBoxer_Toolkit.TreeNodes;

    public class MenuStateAction : MappedKeyAction, IHasATarget, IHasATimer {
        /// <summary>
        /// Menu starts as an empty loose reference rather than null, so code that reads
        /// Menu.MenuString without a null check has an object to read.
        /// </summary>
        public MenuStateAction() {
            this.Menu = new MenuLooseRef();
            this.Target = "self";
        }

        public override string GetHelpURL() { return MappedKeyAction.WikiHelp("Menu_State_Action"); }

        public MenuStateAction(MenuStateAction copyfrom) { this.Copy(copyfrom); }

        /// <summary>
        /// A null source leaves this object untouched. The menu reference is rebuilt as a new
        /// object carrying only the source's MenuString, so the two actions never share a
        /// reference. The timer is copied through ActionTimer.DeepCopy.
        /// </summary>
        public void Copy(MenuStateAction copyfrom) {
            if (copyfrom == null) { return; }
            this.Target = copyfrom.Target;
            this.Menu = new MenuLooseRef { MenuString = copyfrom.Menu.MenuString };
            this.ActionType = copyfrom.ActionType;
            this.ActionTimer = Configs.KeyMaps.ActionTimer.DeepCopy(copyfrom.ActionTimer);
        }

        [DefaultValue("self")]
        public string Target { get; set; }

        public MenuLooseRef Menu { get; set; }

        public enum MenuActionType {
            Load,
            Unload,
            Clear,
            Pause,
            Unpause,
            PauseOne,
            UnpauseOne,
        };

        public MenuActionType ActionType { get; set; }

        [DefaultValue(null)]
        public ActionTimer ActionTimer { get; set; }

        /// <summary>
        /// Asks the menu reference to resolve itself, and does nothing when Menu is null.
        /// </summary>
        public override void DelayedLoad() {
            if (this.Menu != null) {
                this.Menu.Resolve();
            }
        }


        public override MappedKeyAction DeepCopy() { return new MenuStateAction(this); }
        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr) { return new MenuStateActionSetting(this); }
        public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn) { return new MenuStateActionPage(tn, this); }

        public class MenuStateActionSetting : Configs.KeyMaps.ActionTimer.ActionTimerSetting {
            public MenuStateActionSetting() : base(null) { }
            /// <summary>
            /// The base timer-setting constructor receives the action here, while the parameterless
            /// form passes null instead.
            /// </summary>
            public MenuStateActionSetting(MenuStateAction action) : base(action) {
                this.Target = action.Target;
                // Pause and PauseOne both export as "Pause" and differ only in whether Value
                // carries a menu name. Unpause exports as "UnPause" while UnpauseOne exports as
                // "Unpause". Clear sets no Value.
                switch (action.ActionType) {
                    case MenuActionType.Load:
                        this.Action = "Load";
                        this.Value = action.Menu.MenuString;
                        break;
                    case MenuActionType.Unload:
                        this.Action = "Unload";
                        this.Value = action.Menu.MenuString;
                        break;
                    case MenuActionType.Clear:
                        this.Action = "Clear";
                        break;
                    case MenuActionType.Pause:
                        this.Action = "Pause";
                        break;
                    case MenuActionType.Unpause:
                        this.Action = "UnPause";
                        break;
                    case MenuActionType.PauseOne:
                        this.Action = "Pause";
                        this.Value = action.Menu.MenuString;
                        break;
                    case MenuActionType.UnpauseOne:
                        this.Action = "Unpause";
                        this.Value = action.Menu.MenuString;
                        break;
                }
            }
            [XmlAttribute]
            public string Action;
            [XmlAttribute]
            public string Target;
            [XmlAttribute]
            public string ActionType = "MenuState";
        }


        /// <summary>
        /// Drops the menu reference only when the removed object is the very menu it points to,
        /// compared by reference. Menu then becomes a new empty reference, not null.
        /// </summary>
        public override void ObjectRemoved(object o) {
            if (o is Menu && this.Menu != null && this.Menu.Menu != null) {
                var m = o as Menu;
                if ((object)m == (object)this.Menu.Menu) { this.Menu = new MenuLooseRef(); }
            }
        }

        /// <summary>
        /// Load shares its branch with default, so an undefined enum value is shown as a load.
        /// Example: PauseOne on menu "Main" with target "all" gives Pause Menu's Hotkeys 'Main'
        /// -&gt; all, followed by the suffix from ActionToStringSuffix.
        /// </summary>
        public override string ToString() {
            string s = string.Empty;
            switch (this.ActionType) {
                case MenuActionType.Pause:
                    s += "Pause Menu Hotkeys";
                    break;
                case MenuActionType.Unpause:
                    s += "Un-pause Menu Hotkeys";
                    break;
                case MenuActionType.Clear:
                    s += "Clear Menus";
                    break;
                case MenuActionType.Load:
                default:
                    if (this.Menu != null) { s += "Load Menu '" + this.Menu.MenuString + "'"; }
                    else { s += "Load <NO MENU>"; }
                    break;
                case MenuActionType.Unload:
                    if (this.Menu != null) { s += "Unload Menu '" + this.Menu.MenuString + "'"; }
                    else { s += "Unload <NO MENU>"; }
                    break;
                case MenuActionType.PauseOne:
                    if (this.Menu != null) { s += "Pause Menu's Hotkeys '" + this.Menu.MenuString + "'"; }
                    else { s += "Pause Menu's Hotkeys <NO MENU>"; }
                    break;
                case MenuActionType.UnpauseOne:
                    if (this.Menu != null) { s += "Unpause Menu's Hotkeys '" + this.Menu.MenuString + "'"; }
                    else { s += "Unpause Menu's Hotkeys <NO MENU>"; }
                    break;
            }
            s += " -> ";
            if (string.IsNullOrEmpty(this.Target)) { s += "<NO TARGET>"; }
            else { s += this.Target; }
            s += Configs.KeyMaps.ActionTimer.ActionToStringSuffix(this.ActionTimer);
            return s;
        }


    }
}
