/*
 * Edits one mapped key of a key map: its hotkey, description, a three-way hold choice and a
 * trigger mode. ResetChanges copies MappedKey into the controls and ApplyChanges writes them back;
 * the constructor, the context menu's Undo and Apply entries and Finish drive these two. The hold
 * combo holds a default entry with a null value, then On and Off, and the resulting hold enables
 * or disables the mode picker through UpdateControls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages.Root;
namespace ISBoxer_Toolkit.Pages.Leaf
{
    public partial class MappedKeyLeafPage : ISBoxerPageBase
    {
        #region Constructors (1)

        /// <summary>
        /// The model objects are stored before InitializeComponent, and the combo and picker are
        /// filled before ResetChanges, which selects among their items. The static LastMappedKey is
        /// overwritten by every page built.
        /// </summary>
        public MappedKeyLeafPage ( KeyMap keymap , MappedKey mappedkey , KeyMapRootPage.KeyMapMappedKeyTreeNode node )
        {
            this.MappedKey = mappedkey;
            this.KeyMap = keymap;
            LastMappedKey = mappedkey;
            this.KeyMapMappedKeyTreeNode = node;
            InitializeComponent();

            labelHotkey.Text = Localizers.Terms.Hotkey;
            labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.MappedKey);

            // The default entry's text shows the key map's Hold, which applies when the mapped key
            // leaves Hold unset.
            if (keymap.Hold)
            {
                comboHold.Items.Add(new NullableComboValue(null, "Default (On)"));
            }
            else
            {
                comboHold.Items.Add(new NullableComboValue(null, "Default (Off)"));
            }

            comboHold.Items.Add(new NullableComboValue(new NullableBool { Value = true }, "On"));
            comboHold.Items.Add(new NullableComboValue(new NullableBool { Value = false }, "Off"));
            if (keymap != null)
            {
                // The picker's default option shows the key map's mode, which a mapped key set to
                // MappedKeyMode.Default follows.
                mappedKeyModePicker1.AddDefaultOption(keymap.Mode);
            }
            else
            {
                mappedKeyModePicker1.AddDefaultOption(MappedKeyMode.OnRelease);
            }
            mappedKeyModePicker1.SelectedValue = MappedKeyMode.Default;
            // Attached after the items exist, so UpdateControls runs on every hold change,
            // including selections made by ResetChanges.
            comboHold.SelectedValueChanged += new EventHandler(comboHold_SelectedValueChanged);
            ResetChanges();

            //context menu
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            menu.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            this.ContextMenuStrip = menu;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappedKeyLeafPage));

            // The designer leaves HotkeyControl.Tooltip null; this gives the control the same
            // resource text toolTip1 shows for it.
            hotkeyControl1.Tooltip = resources.GetString("hotkeyControl1.ToolTip");
        }

        #endregion Constructors

        #region Properties (7)

        /// <summary>
        /// A null Hold (the default entry, or no selection) falls back to KeyMap.Hold. Example:
        /// with KeyMap.Hold false, "Default (Off)" gives false and "On" gives true.
        /// </summary>
        private bool IsAnyHold
        {
            get
            {
                var val = this.Hold;
                if (val == null) return this.KeyMap.Hold;
                return val.Value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KeyMap KeyMap { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MappedKey MappedKey { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MappedKeyMode Mode
        {
            get
            {
                return mappedKeyModePicker1.SelectedValue;
            }
            set
            {
                mappedKeyModePicker1.SelectedValue = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static MappedKey LastMappedKey { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KeyMapRootPage.KeyMapMappedKeyTreeNode KeyMapMappedKeyTreeNode { get; private set; }

        /// <summary>
        /// Null stands for the default entry; a value with no matching item leaves the selection
        /// unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NullableBool Hold
        {
            get
            {
                var item = comboHold.SelectedItem as NullableComboValue;
                if (item == null) return null;
                return item.Value;
            }
            set
            {
                SetNullableComboValue(comboHold, value);
            }
        }

        #endregion Properties

        #region Methods (9)

        // Public Methods (4)

        public override bool Finish ( )
        {
            // A false result from the base returns before anything is written to MappedKey.
            if (!base.Finish()) return false;

            ApplyChanges();

            return true;
        }

        void comboHold_SelectedValueChanged ( object sender , EventArgs e )
        {
            UpdateControls();
        }

        public override void ApplyChanges ( )
        {
            MappedKey.Description = richDescription.Text;

            //hotkey
            MappedKey.Combo = hotkeyControl1.Hotkey;
            // Null is stored as is, so the mapped key keeps following the key map's Hold.
            MappedKey.Hold = Hold;
            MappedKey.Mode = Mode;
            // Called last, after every field of MappedKey has been written.
            KeyMapMappedKeyTreeNode.PostAfterEditLabel();
        }
        public override void ResetChanges ( )
        {
            //hotkey
            hotkeyControl1.Hotkey = MappedKey.Combo;
            Hold = MappedKey.Hold;
            Mode = MappedKey.Mode;
            richDescription.Text = MappedKey.Description;
            // Runs after Hold is loaded so the picker's enabled state matches it.
            UpdateControls();

        }
        // Private Methods (5)

        private void OnApply ( object sender , EventArgs e )
        {
            ApplyChanges();
        }

        private void OnUndo ( object sender , EventArgs e )
        {
            ResetChanges();
        }

        /// <summary>
        /// Selects the first item that matches: a null argument picks the entry with a null value,
        /// otherwise the entry whose bool equals Value.Value. Every item is expected to be a
        /// NullableComboValue.
        /// </summary>
        private void SetNullableComboValue ( ComboBox combo , NullableBool Value )
        {
            for (int i = 0 ; i < combo.Items.Count ; i++)
            {
                var value = combo.Items[i] as NullableComboValue;
                if (Value == null)
                {
                    if (value.Value == null)
                    {
                        combo.SelectedIndex = i;
                        break;
                    }
                }
                else
                {
                    if (value.Value != null && Value.Value == value.Value.Value)
                    {
                        combo.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        void UpdateControls ( )
        {
            // The picker is disabled while the hold is on, but ApplyChanges still writes its
            // value.
            if (IsAnyHold)
            {
                mappedKeyModePicker1.Enabled = false;
            }
            else
            {
                mappedKeyModePicker1.Enabled = true;
            }
        }

        #endregion Methods

        #region Nested Classes (1)

        /// <summary>
        /// Pairs a NullableBool, null for the default, with the text the ComboBox shows through
        /// ToString.
        /// </summary>
        public class NullableComboValue
        {
            #region Fields (1)

            private string Text;

            #endregion Fields

            #region Constructors (1)

            public NullableComboValue ( NullableBool val , string text )
            {
                this.Value = val;
                this.Text = text;
            }

            #endregion Constructors

            #region Properties (1)

            public NullableBool Value { get; private set; }

            #endregion Properties

            #region Methods (1)

            // Public Methods (1)

            public override string ToString ( )
            {
                return Text;
            }

            #endregion Methods
        }

        #endregion Nested Classes
    }
}
