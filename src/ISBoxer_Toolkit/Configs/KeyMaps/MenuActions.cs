/*
 * Defines three Target-bound actions on the menu system: one alters a hotkey set, one styles a
 * menu and one does a menu button. All three follow the same path. A page from GetPage edits the
 * properties. DeepCopy runs a copy constructor that hands off to a public Copy method. GetSetting
 * wraps the action in a nested class whose public fields XmlSerializer writes as attributes. Menu
 * and hotkey set references are loose references: DelayedLoad asks them to Resolve, and
 * ObjectRemoved drops one when the removed object is the same instance it holds.
 */
using ISBoxer_Toolkit.Pages;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
    /// <summary>
    /// HotkeySet is the only resolvable reference here. OtherHotkeySet and Menu are plain names
    /// that are only copied and serialized.
    /// </summary>
    public class HotkeySetAction : MappedKeyAction, IHasATarget, IHasATimer
    {
        public HotkeySetAction()
        {
            Target = "self";

            HotkeySet = new ISBoxer_Toolkit.Configs.MenuMan.HotkeySetLooseRef();
        }

        public override string GetHelpURL()
        {
            return WikiHelp("Hotkey_Set_Action");
        }

        /// <summary>
        /// Does not chain to the parameterless constructor. So a null source leaves Target and
        /// HotkeySet null, rather than "self" and an empty reference.
        /// </summary>
        public HotkeySetAction(HotkeySetAction copyfrom)
        {
            Copy(copyfrom);
        }

        /// <summary>
        /// Overwrites this instance's fields, so it can also be called on an existing action. The
        /// hotkey set reference is rebuilt from its name, so the two actions never share it. The
        /// timer goes through ActionTimer.DeepCopy.
        /// </summary>
        public void Copy(HotkeySetAction copyfrom)
        {
            if (copyfrom == null) return;

            Target = copyfrom.Target;

            HotkeySet = new ISBoxer_Toolkit.Configs.MenuMan.HotkeySetLooseRef();
            HotkeySet.HotkeySetString = copyfrom.HotkeySet.HotkeySetString;
            
            Menu = copyfrom.Menu;
            BindSoft = copyfrom.BindSoft;
            ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
            OtherHotkeySet = copyfrom.OtherHotkeySet;
            StartHotkeySetAtNumHotkey = copyfrom.StartHotkeySetAtNumHotkey;
        }

        [System.ComponentModel.DefaultValue("self")]
        public string Target { get; set; }

        public ISBoxer_Toolkit.Configs.MenuMan.HotkeySetLooseRef HotkeySet { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public string OtherHotkeySet { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public string Menu{ get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool BindSoft { get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int StartHotkeySetAtNumHotkey { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public ActionTimer ActionTimer { get; set; }
        
        public override void DelayedLoad()
        {   
            if (HotkeySet != null)
                HotkeySet.Resolve();
        }

        public override MappedKeyAction DeepCopy()
        {
            return new HotkeySetAction(this);
        }

        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuMan.MenuButtonLooseRef mblr)
        {
            return new HotkeySetActionSetting(this);
        }
       
        public override ISBoxerPageBase GetPage(TreeNodes.ISBoxerTreeNode tn)
        {
            return new Pages.MappedKeyActions.HotkeySetActionPage(tn, this);
        }

        /// <summary>
        /// Acts only when the removed object is a HotkeySet and is the same instance the loose
        /// reference holds. It then replaces the reference with a fresh one from the parameterless
        /// constructor.
        /// </summary>
        public override void ObjectRemoved(object o)
        {
            if (o is ISBoxer_Toolkit.Configs.MenuMan.HotkeySet)
                if (HotkeySet != null)
                    if (HotkeySet.HotkeySet != null)
                    {
                        ISBoxer_Toolkit.Configs.MenuMan.HotkeySet c = o as ISBoxer_Toolkit.Configs.MenuMan.HotkeySet;
                        if (c == HotkeySet.HotkeySet)
                            HotkeySet = new ISBoxer_Toolkit.Configs.MenuMan.HotkeySetLooseRef();
                    }
        }

        /// <summary>
        /// Example: hotkey set 'Combat' with Target self gives "Alter Hotkey Set 'Combat' -&gt;
        /// self", followed by the timer suffix.
        /// </summary>
        public override string ToString()
        {
            string sReturn = string.Empty;

                sReturn += "Alter Hotkey Set ";
                if (HotkeySet != null)
                    sReturn  += "'" + HotkeySet.HotkeySetString + "'";
                else
                    sReturn += "<NO HOTKEY SET>";

            sReturn += " -> ";
            if (string.IsNullOrEmpty(Target))
                sReturn += "<NO TARGET>";
            else
                sReturn += Target;


            return sReturn + ActionTimer.ActionToStringSuffix(ActionTimer);
        }

        /// <summary>
        /// The hotkey set's name goes in the inherited Value rather than in an attribute of its
        /// own.
        /// </summary>
        public class HotkeySetActionSetting : ActionTimer.ActionTimerSetting
        {
            [System.Xml.Serialization.XmlAttribute]
            public string ActionType = "HotkeySet";

            [System.Xml.Serialization.XmlAttribute]
            public string Target;
            
            [System.Xml.Serialization.XmlAttribute]
            public string Menu;
            
            [System.Xml.Serialization.XmlAttribute]
            public string BindSoft;

            [System.Xml.Serialization.XmlAttribute]
            public string OtherHotkeySet;

            [System.Xml.Serialization.XmlAttribute]
            public int StartHotkeySetAtNumHotkey;

            /// <summary>
            /// Parameterless constructor for XmlSerializer. It passes null to the
            /// ActionTimerSetting base.
            /// </summary>
            public HotkeySetActionSetting()
                : base(null)
            {
            }

            public HotkeySetActionSetting(HotkeySetAction action)
                : base(action)
            {
                Target = action.Target;
                if (action.HotkeySet != null)
                    Value = action.HotkeySet.HotkeySetString;
                OtherHotkeySet = action.OtherHotkeySet;
                Menu = action.Menu;
                // Written as the text TRUE or FALSE, not as an XML boolean.
                BindSoft = action.BindSoft ? "TRUE" : "FALSE";
                // The setting holds the stored value plus one, so 0 is written as 1 and 4 as 5.
                StartHotkeySetAtNumHotkey = action.StartHotkeySetAtNumHotkey + 1;
            }
        }
    }

    /// <summary>
    /// Only Menu is a resolvable reference here. HotkeySet and ButtonSet are plain names that are
    /// copied and serialized as given.
    /// </summary>
    public class MenuStyleAction : MappedKeyAction, IHasATarget, IHasATimer
    {
        public MenuStyleAction()
        {
            Target = "self";
            Menu = new ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef();
        }

        public override string GetHelpURL()
        {
            return WikiHelp("Menu_Style_Action");
        }

        public MenuStyleAction(MenuStyleAction copyfrom)
        {
            Copy(copyfrom);
        }

        /// <summary>
        /// Same pattern as HotkeySetAction.Copy: a new MenuLooseRef is built from the source's menu
        /// name, the timer is deep-copied, and the other fields are copied directly.
        /// </summary>
        public void Copy(MenuStyleAction copyfrom)
        {
            if (copyfrom == null) return;

            Target = copyfrom.Target;

            Menu = new ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef();
            Menu.MenuString = copyfrom.Menu.MenuString;

            ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
            HotkeySet = copyfrom.HotkeySet;
            BindSoft = copyfrom.BindSoft;
            ButtonSet = copyfrom.ButtonSet;
            StartButtonSetAtNumButton = copyfrom.StartButtonSetAtNumButton;
        }

        [System.ComponentModel.DefaultValue("self")]
        public string Target { get; set; }
        public ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef Menu { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public string HotkeySet { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool BindSoft { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public string ButtonSet{ get; set; }

        [System.ComponentModel.DefaultValue(0)]
        public int StartButtonSetAtNumButton { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public ActionTimer ActionTimer { get; set; }

        public override void DelayedLoad()
        {
            if (Menu != null)
                Menu.Resolve();
        }

        public override MappedKeyAction DeepCopy()
        {
            return new MenuStyleAction(this);
        }

        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuMan.MenuButtonLooseRef mblr)
        {
            return new MenuStyleActionSetting(this);
        }

        public override ISBoxerPageBase GetPage(TreeNodes.ISBoxerTreeNode tn)
        {
            return new Pages.MappedKeyActions.MenuStyleActionPage(tn, this);
        }

        /// <summary>
        /// Clears Menu only when the removed object is a Menu and is the same instance the
        /// reference holds. Removing a hotkey set leaves this action untouched, because its
        /// HotkeySet is just a name.
        /// </summary>
        public override void ObjectRemoved(object o)
        {
            if (o is ISBoxer_Toolkit.Configs.MenuMan.Menu)
                    if (Menu != null)
                        if (Menu.Menu != null)
                        {
                            ISBoxer_Toolkit.Configs.MenuMan.Menu m = o as ISBoxer_Toolkit.Configs.MenuMan.Menu;
                            if (m == Menu.Menu)
                                Menu = new ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef();
                        }
    
        }

        /// <summary>
        /// Example: menu 'Bars' with Target self gives "Style Menu 'Bars' -&gt; self", followed by
        /// the timer suffix. A null Menu gives "Style &lt;NO MENU&gt; -&gt; self".
        /// </summary>
        public override string ToString()
        {
            string sReturn = string.Empty;
    
                if (Menu != null)
                    sReturn += "Style Menu '" + Menu.MenuString + "'";
                else
                    sReturn += "Style <NO MENU>";
      
            sReturn += " -> ";
            if (string.IsNullOrEmpty(Target))
                sReturn += "<NO TARGET>";
            else
                sReturn += Target;

            return sReturn + ActionTimer.ActionToStringSuffix(ActionTimer);
        }

        public class MenuStyleActionSetting : ActionTimer.ActionTimerSetting
        {
            [System.Xml.Serialization.XmlAttribute]
            public string ActionType = "MenuStyle";

            [System.Xml.Serialization.XmlAttribute]
            public string Target;

            [System.Xml.Serialization.XmlAttribute]
            public string HotkeySet;

            [System.Xml.Serialization.XmlAttribute]
            public string BindSoft;

            [System.Xml.Serialization.XmlAttribute]
            public string ButtonSet;

            [System.Xml.Serialization.XmlAttribute]
            public int StartButtonSetAtNumButton;



            public MenuStyleActionSetting()
                : base(null)
            {
            }

            /// <summary>
            /// The menu name travels in Value. StartButtonSetAtNumButton is shifted up by one, as
            /// in the hotkey set setting, so 0 becomes 1. BindSoft becomes TRUE or FALSE.
            /// </summary>
            public MenuStyleActionSetting(MenuStyleAction action)
                : base(action)
            {
                Target = action.Target;
                if (action.Menu != null)
                    Value = action.Menu.MenuString;
                HotkeySet = action.HotkeySet;
                ButtonSet = action.ButtonSet;
                StartButtonSetAtNumButton = action.StartButtonSetAtNumButton + 1;
                BindSoft = action.BindSoft ? "TRUE" : "FALSE";
            }

           
        }
    }

    /// <summary>
    /// Has no timer, so its setting derives from Setting rather than from ActionTimerSetting.
    /// </summary>
    public class DoMenuButtonAction : MappedKeyAction, IHasATarget
    {
        /// <summary>
        /// NumButton starts at 1 and is written unchanged, with no shift. Compare the +1 applied to
        /// the starting numbers of the other two actions.
        /// </summary>
        public DoMenuButtonAction()
        {   
            Menu = new ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef();
            NumButton = 1;
            Target = "self";
        }

        public override string GetHelpURL()
        {
            return WikiHelp("Do_Menu_Button_Action");
        }

        public DoMenuButtonAction(DoMenuButtonAction copyfrom)
        {
            Copy(copyfrom);
        }

        /// <summary>
        /// Rebuilds the menu reference from its name and copies NumButton. There is no timer to
        /// copy.
        /// </summary>
        public void Copy(DoMenuButtonAction copyfrom)
        {
            if (copyfrom == null) return;
            
            Target = copyfrom.Target;

            Menu = new ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef();
            Menu.MenuString = copyfrom.Menu.MenuString;

            NumButton = copyfrom.NumButton;
        }

        [System.ComponentModel.DefaultValue("self")]
        public string Target { get; set; }
        public ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef Menu { get; set; }
        [System.ComponentModel.DefaultValue(1)]
        public int NumButton { get; set; }

        public override void DelayedLoad()
        {
            if (Menu != null)
                Menu.Resolve();
        }

        public override MappedKeyAction DeepCopy()
        {
            return new DoMenuButtonAction(this);
        }

        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuMan.MenuButtonLooseRef mblr)
        {
            return new DoMenuButtonActionSetting(this);
        }
      
        public override ISBoxerPageBase GetPage(TreeNodes.ISBoxerTreeNode tn)
        {
            return new Pages.MappedKeyActions.DoMenuButtonActionPage(tn, this);
        }

        public override void ObjectRemoved(object o)
        {
            if (o is ISBoxer_Toolkit.Configs.MenuMan.Menu)
                    if (Menu != null)
                        if (Menu.Menu != null)
                        {
                            ISBoxer_Toolkit.Configs.MenuMan.Menu m = o as ISBoxer_Toolkit.Configs.MenuMan.Menu;
                            if (m == Menu.Menu)
                                Menu = new ISBoxer_Toolkit.Configs.MenuMan.MenuLooseRef();
                        }
        }

        /// <summary>
        /// With an empty menu name it shows &lt;MOUSEOVER&gt; and leaves out NumButton. Otherwise,
        /// for example, menu 'Bars', button 3 and Target self give "Do Menu Button Menu 'Bars'
        /// Button 3 -&gt; self".
        /// </summary>
        public override string ToString()
        {
            string sReturn = string.Empty;
    
                sReturn = "Do Menu Button ";
                if (string.IsNullOrEmpty(Menu.MenuString))
                    sReturn += "<MOUSEOVER>";
                else
                    sReturn += "Menu '" + Menu.MenuString + "' Button " + NumButton;

            sReturn += " -> ";
            if (string.IsNullOrEmpty(Target))
                sReturn += "<NO TARGET>";
            else
                sReturn += Target;
            
            
            

            return sReturn;
        }

        public class DoMenuButtonActionSetting : Setting
        {
            public DoMenuButtonActionSetting()
            {
            }

            [System.Xml.Serialization.XmlAttribute]
            public string ActionType = "DoMenuButton";

            [System.Xml.Serialization.XmlAttribute]
            public string Target;
            [System.Xml.Serialization.XmlAttribute]
            public string Menu;

            /// <summary>
            /// A null Menu reference becomes an empty Menu attribute rather than a missing one. The
            /// button number goes in Value as text, so 3 becomes "3".
            /// </summary>
            public DoMenuButtonActionSetting(DoMenuButtonAction action)
            {
                Target = action.Target;
                if (action.Menu != null)
                    Menu = action.Menu.MenuString;
                else
                    Menu = string.Empty;
                Value = action.NumButton.ToString();
            }

           
        }
    }
}
