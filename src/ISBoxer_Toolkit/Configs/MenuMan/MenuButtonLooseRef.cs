/*
 * A by-name pointer to one button slot, holding a menu name, a button-set name and an index. Both
 * names resolve lazily to profile objects on first read and are cached there. MenuButton combines
 * the resolved set with NumButton to return the button itself. Assigning a button copies its index
 * and its parent menu and set names, and drops any cached objects so they resolve again. Equality
 * and ToString are built on the two names and the index.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit;
using ISBoxer_Toolkit.Configs.Live;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Configs.MenuMan
{
    /// <summary>
    /// A mapping of a <see cref="Menu"/> and a specific numbered <see cref="Button"/> to a <see cref="ButtonSet"/>
    /// </summary>
    public class MenuButtonLooseRef
    {
        #region Fields (4) 

        /// <summary>
        /// Cached lookups for the two names; null until resolved or assigned.
        /// </summary>
        private ButtonSet _MenuButtonSet = null;
        private string _MenuButtonSetString = null;
        private Menu _Menu = null;
        private string _MenuString = null;

        #endregion Fields

        #region Constructors (2) 

        public MenuButtonLooseRef()
        {
        }

        public MenuButtonLooseRef(MenuButtonLooseRef copyfrom)
        {
            Copy(copyfrom);
        }
        #endregion Constructors

        #region Properties (5) 

        /// <example>
        /// letter-buttons
        /// </example>
        [DefaultValue(null)]
        public string MenuButtonSetString
        {
            get
            {
                if (_MenuButtonSet != null)
                {
                    return _MenuButtonSet.Name;
                }
                return _MenuButtonSetString;
            }
            set
            {
                _MenuButtonSetString = value;
            }
        }

        /// <example>
        /// 1
        /// </example>
        [DefaultValue(0)]
        public int NumButton
        {
            get;
            set;
        }

        [XmlIgnore]
        /// <summary>
        /// Return the Menu Button object pointed to
        /// </summary>
        public Button MenuButton
        {
            get
            {
                ButtonSet set = MenuButtonSet;
                if (set == null || set.Buttons == null) { return null; }
                // Out-of-range indices, including the -1 and -2 markers that ToString recognises,
                // return null rather than throwing.
                if (NumButton >= 0 && NumButton < set.Buttons.Count)
                {
                    return set.Buttons[NumButton];
                }
                return null;
            }
            set
            {
                if (value == null)
                {
                    // Null marks no button: the index becomes -1 and both names are cleared.
                    NumButton = -1;
                    _MenuButtonSetString = null;
                    _MenuString = null;
                    return;
                }
                NumButton = value.NumButton;
                // Cached objects are dropped so that the next read resolves from the button's
                // ParentMenu and ButtonSet names.
                _Menu = null;
                _MenuButtonSet = null;
                _MenuString = value.ParentMenu;
                _MenuButtonSetString = value.ButtonSet;
            }
        }

        [XmlIgnore]
        /// <summary>
        /// Returns the Menu Button Set object pointed to
        /// </summary>
        public ButtonSet MenuButtonSet
        {
            get
            {
                // Unlike the other loose refs, an empty string counts as no name here, so no
                // lookup is made for it.
                if (_MenuButtonSet == null && !string.IsNullOrEmpty(_MenuButtonSetString))
                {
                    _MenuButtonSet = Program.ToolkitProfile.FindMenuButtonSet(_MenuButtonSetString);
                }
                return _MenuButtonSet;
            }
            set
            {
                _MenuButtonSet = value;
                if (value == null)
                {
                    _MenuButtonSetString = null;
                }
            }
        }

        /// <example>
        /// MyMenu
        /// </example>
        [DefaultValue(null)]
        public string MenuString
        {
            get
            {
                if (_Menu != null)
                {
                    return _Menu.Name;
                }
                return _MenuString;
            }
            set
            {
                _MenuString = value;
            }
        }

        [XmlIgnore]
        public Menu Menu
        {
            get
            {
                if (_Menu == null && !string.IsNullOrEmpty(_MenuString))
                {
                    _Menu = Program.ToolkitProfile.FindMenu(_MenuString);
                }
                return _Menu;
            }
            set
            {
                _Menu = value;
                if (value == null)
                {
                    _MenuString = null;
                }
            }
        }

        #endregion Properties

        #region Methods (5) 

        public void Copy(MenuButtonLooseRef copyfrom)
        {
            if (copyfrom == null)
            {
                return;
            }
            // Copies the raw fields rather than the properties, so no lookups happen on either
            // object.
            _MenuString = copyfrom._MenuString;
            _MenuButtonSetString = copyfrom._MenuButtonSetString;
            _Menu = copyfrom._Menu;
            _MenuButtonSet = copyfrom._MenuButtonSet;

            NumButton = copyfrom.NumButton;
        }

        public bool MenuOrButtonSetEquals(MenuButtonLooseRef other)
        {
            if (other == null)
            {
                return false;
            }
            // Compares the names through the properties, so resolved objects contribute their
            // current names; two null names compare equal.
            if (!string.Equals(MenuButtonSetString, other.MenuButtonSetString))
            {
                return false;
            }
            if (!string.Equals(MenuString, other.MenuString))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Equal only when both names and the index match. For example, a reference to button 2 of
        /// the same set and menu equals another reference to button 2, but not one to button 3.
        /// </summary>
        public override bool Equals(object obj)
        {
            MenuButtonLooseRef other = obj as MenuButtonLooseRef;
            if (other == null)
            {
                return false;
            }
            if (!MenuOrButtonSetEquals(other))
            {
                return false;
            }
            if (NumButton != other.NumButton)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolve references with <see cref="Program.ToolkitProfile"/>
        /// </summary>
        public void Resolve()
        {
            // Each property read triggers its lookup and caches the result.
            if (Menu != null) { var devnull = Menu; }
            if (MenuButtonSet != null) { var devnull = MenuButtonSet; }
        }

        public override string ToString()
        {
            string output = string.Empty;
            // NumButton is shown 1-based, so index 0 prints Button 1. The value -2 means all
            // buttons, and any other negative value means no button.
            if (NumButton >= 0)
            {
                output += "Button " + (NumButton + 1).ToString() + " in ";
            }
            else if (NumButton == -2)
            {
                output += "<ALL BUTTONS> in ";
            }
            else
            {
                output += "<NO BUTTON> in ";
            }
            // The button-set name wins over the menu name. For example, index 0 in set letters
            // gives Button 1 in Button Set 'letters'.
            if (!string.IsNullOrEmpty(MenuButtonSetString))
            {
                output += "Button Set '" + MenuButtonSetString + "'";
            }
            else if (!string.IsNullOrEmpty(MenuString))
            {
                output += "Menu '" + MenuString + "'";
            }
            else 
            {
                output += "<NO MENU>";
            }
            return output;
        }

        #endregion Methods
    }
}
