/*
 * Defines menus and two by-name references to them. Menu holds layout names, a template, a
 * position and a soft-bind flag, and copies them field by field. It joins the profile on import
 * through a conflict dialog and produces a MenuSetting whose XML attributes carry those values.
 * MenuLooseRef resolves a menu lazily from its stored name, and MenuInstance extends it with its
 * own template and layout names. MenuInstance writes a MenuInstanceSetting named after the
 * referenced menu.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit;
using ISBoxer_Toolkit.Configs.Live;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Configs.MenuMan
{
    /// <summary>
    /// A mapping of a <see cref="Menu"/> to a particular <see cref="ButtonSet"/> in a given runmode
    /// </summary>
    public class MenuLooseRef : ISBoxerLooseRef, IDescribable
    {
        #region Fields (2) 

        /// <summary>
        /// Cached lookup result; only MenuString is serialized, because Menu is XmlIgnore.
        /// </summary>
        private Menu _Menu = null;
        private string _MenuString = null;

        #endregion Fields

        #region Constructors (2) 

        public MenuLooseRef()
        {
        }

        public MenuLooseRef(MenuLooseRef copyfrom)
        {
            Copy(copyfrom);
        }

        #endregion Constructors

        #region Properties (3) 

        [DefaultValue(null)]
        public string MenuString
        {
            get
            {
                // A resolved menu's name takes precedence, so a rename carries through to
                // serialization.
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
                // Resolved on first read while a name is set. On a miss the cache stays null, and
                // the next read tries again.
                if (_Menu == null && _MenuString != null)
                {
                    _Menu = Program.ToolkitProfile.FindMenu(_MenuString);
                }
                return _Menu;
            }
            set
            {
                _Menu = value;
                // Setting null forgets the name too. A non-null menu keeps the old string, which
                // the getter then no longer uses.
                if (value == null)
                {
                    _MenuString = null;
                }
            }
        }

        public string Description
        {
            get
            {
                if (Menu == null)
                {
                    return null;
                }
                return Menu.Description;
            }
        }

        #endregion Properties

        #region Methods (3) 

        /// <summary>
        /// Copy the mappings of another MenuLooseRef to this one
        /// </summary>
        public void Copy(MenuLooseRef copyfrom)
        {
            if (copyfrom == null)
            {
                return;
            }
            // Menu is copied first, because reading copyfrom.Menu may resolve it and a null
            // assignment clears MenuString; the next line then restores the source's name.
            Menu = copyfrom.Menu;
            MenuString = copyfrom.MenuString;
        }

        /// <summary>
        /// Resolve references with <see cref="Program.ToolkitProfile"/>
        /// </summary>
        public void Resolve()
        {
            // The property read forces the lookup and caches any match.
            if (Menu != null) { var devnull = Menu; }
        }

        public override string ToString()
        {
            // Returns the resolved menu's name, or the stored string while unresolved; the result
            // can be null.
            return MenuString;
        }

        #endregion Methods
    }

    /// <summary>
    /// An extra mapping of a <see cref="Menu"/> to a particular <see cref="ButtonSet"/> in a given runmode that will play nice with Inner Space
    /// </summary>
    public class MenuInstance : MenuLooseRef
    {
        #region Properties (3) 

        [DefaultValue(null)]
        public string ButtonLayout
        {
            get;
            set;
        }

        [DefaultValue(null)]
        public string HotkeyLayout
        {
            get;
            set;
        }

        [DefaultValue(null)]
        public string Template
        {
            get;
            set;
        }

        #endregion Properties

        #region Constructors (2) 

        public MenuInstance()
        {
        }

        public MenuInstance(MenuInstance copyfrom)
        {
            Copy(copyfrom);
        }

        #endregion Constructors

        #region Methods (3) 

        /// <summary>
        /// This overloads rather than overrides the base Copy, so it runs only when the argument is
        /// typed as MenuInstance. The base call then copies the menu reference.
        /// </summary>
        public void Copy(MenuInstance other)
        {
            if (other == null)
            {
                return;
            }
            Template = other.Template;
            ButtonLayout = other.ButtonLayout;
            HotkeyLayout = other.HotkeyLayout;
            base.Copy(other);
        }

        public Setting GenerateInnerSpaceSetting()
        {
            // Wraps this instance in a MenuInstanceSetting, which takes its name from MenuString
            // because the instance has no name of its own.
            return new MenuInstanceSetting(this);
        }

        public override string ToString()
        {
            return MenuString;
        }

        #endregion Methods

        #region Nested Classes (1) 

        /// <summary>
        /// XML form of a menu instance: the template and layout names are written as attributes.
        /// </summary>
        public class MenuInstanceSetting : Setting
        {
            #region Fields (3) 

            [XmlAttribute]
            public string ButtonLayout;
            [XmlAttribute]
            public string HotkeyLayout;
            [XmlAttribute]
            public string Template;

            #endregion Fields

            #region Constructors (2) 

            /// <summary>
            /// Parameterless constructor needed for XML serialization.
            /// </summary>
            public MenuInstanceSetting()
            {
            }

            public MenuInstanceSetting(MenuInstance menu)
            {
                Name = menu.MenuString;
                // Only the template passes through Button.SanitizeLavishScriptName; the layout
                // names are passed on as given.
                Template = Button.SanitizeLavishScriptName(menu.Template);
                ButtonLayout = menu.ButtonLayout;
                HotkeyLayout = menu.HotkeyLayout;
            }

            #endregion Constructors
        }

        #endregion Nested Classes
    }

    public class Menu : INamed, IImportable, IDescribable
    {
        #region Properties (8) 

        /// <example>
        /// letter-buttons
        /// </example>
        [DefaultValue(null)]
        public string ButtonLayout
        {
            get;
            set;
        }

        /// <example>
        /// Some buttons
        /// </example>
        [DefaultValue("")]
        public string Description
        {
            get;
            set;
        }

        [DefaultValue(null)]
        public string HotkeyLayout
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        [DefaultValue(null)]
        public string Template
        {
            get;
            set;
        }

        [DefaultValue(false)]
        public bool BindSoft
        {
            get;
            set;
        }

        [DefaultValue(0)]
        public int X
        {
            get;
            set;
        }

        [DefaultValue(0)]
        public int Y
        {
            get;
            set;
        }

        #endregion Properties

        #region Constructors (2) 

        public Menu()
        {
            // Description defaults to empty to match its DefaultValue. The other strings stay
            // null, and X, Y and BindSoft keep their zero or false defaults.
            Description = string.Empty;
        }

        public Menu(Menu copyfrom)
        {
            Copy(copyfrom);
        }

        #endregion Constructors

        #region Methods (4) 

        public void Copy(Menu copyfrom)
        {
            if (copyfrom == null)
            {
                return;
            }

            Name = copyfrom.Name;
            Description = copyfrom.Description;
            Template = copyfrom.Template;
            ButtonLayout = copyfrom.ButtonLayout;
            HotkeyLayout = copyfrom.HotkeyLayout;
            BindSoft = copyfrom.BindSoft;
            X = copyfrom.X;
            Y = copyfrom.Y;
        }

        public Setting GenerateInnerSpaceSetting()
        {
            return new MenuSetting(this);
        }

        public bool OnImported()
        {
            Menu old;
            // Loops because Rename may pick a name that is also taken, so each pass asks the
            // profile again and shows a new dialog. Skip returns true without adding anything, and
            // Stop returns false.
            while (true)
            {
                old = Program.ToolkitProfile.FindMenu(Name);
                if (old == null)
                {
                    Program.ToolkitProfile.Menus.Add(this);
                    return true;
                }
                using (ImportConflict conflict = new ImportConflict(Localizers.Terms.Menu, Name))
                {
                conflict.ShowDialog();
                switch (conflict.Resolution)
                {
                    case ImportConflict.ImportResolution.Rename:
                        Name = conflict.NewName;
                        break;
                    case ImportConflict.ImportResolution.Replace:
                        // Overwrites the existing menu in place, so objects already pointing at it
                        // keep a valid target; this instance is not added.
                        old.Copy(this);
                        return true;
                    case ImportConflict.ImportResolution.Skip:
                        return true;
                    case ImportConflict.ImportResolution.Stop:
                        return false;
                }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion Methods

        #region Nested Classes (1) 

        /// <summary>
        /// XML form of a menu for Inner Space, in which layout, template, soft-bind and position
        /// become attributes.
        /// </summary>
        public class MenuSetting : Setting
        {
            #region Fields (6) 

            [XmlAttribute]
            public string BindSoft;
            [XmlAttribute]
            public string ButtonLayout;
            [XmlAttribute]
            public string HotkeyLayout;
            [XmlAttribute]
            public string Template;

            [XmlAttribute]
            public int X;
            [XmlAttribute]
            public int Y;

            #endregion Fields

            #region Constructors (2) 

            public MenuSetting()
            {
            }

            public MenuSetting(Menu menu)
            {
                Name = menu.Name;
                Template = Button.SanitizeLavishScriptName(menu.Template);
                ButtonLayout = menu.ButtonLayout;
                HotkeyLayout = menu.HotkeyLayout;
                // BindSoft is written as the text TRUE or FALSE rather than as a boolean.
                BindSoft = menu.BindSoft ? "TRUE" : "FALSE";
                X = menu.X;
                Y = menu.Y;
            }

            #endregion Constructors
        }

        #endregion Nested Classes
    }
}
