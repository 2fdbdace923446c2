/*
 * Edits the settings of one CharacterSet through a four-tab WinForms page. The constructor keeps
 * the set, builds the controls, fills the key-map list and clip-mode combo, and then calls
 * ResetChanges to copy the set's values into the controls. ApplyChanges copies them back, and
 * Finish calls it once the base page accepts. The private and public properties in the middle
 * translate between control state and config values such as OnOffAllow, list types, key-map
 * references and key combos. Both embedded child pages get the same set and are reset and applied
 * together with this page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    public partial class CharacterSetLeafPage : ISBoxerPageBase
    {
        /// <summary>
        /// Static, so every instance of this page shares it; it holds the tab index saved by the
        /// last Finish, and -1 means no tab has been saved yet.
        /// </summary>
        private static Int32 LastPage = -1;

        public CharacterSet CharacterSet { get; private set; }

        public CharacterSetLeafPage(CharacterSet characterset)
        {
            CharacterSet = characterset;
            // Must run before anything below touches a control, since the designer fields are null
            // until InitializeComponent creates them.
            InitializeComponent();

            if (variableKeystrokeInstancesLeafPage1 != null)
            {
                variableKeystrokeInstancesLeafPage1.SetCharacter(characterset);
            }

            virtualMappedKeysPage.SetCharacter(characterset);

            // add list of key maps, if available
            if (Program.ToolkitProfile.KeyMaps != null)
            {
                // The KeyMap objects themselves become the list items, which lets the
                // SelectedKeyMaps getter cast SelectedItems back to KeyMap.
                foreach (KeyMap keymap in Program.ToolkitProfile.KeyMaps)
                {
                    listKeyMaps.Items.Add(keymap);
                }
            }

            // Items.Add returns the new item's index, so "Allow" (index 0) starts out selected.
            // The items must exist before ResetChanges assigns ClipMode, because that setter
            // searches them.
            comboClipMode.SelectedIndex = comboClipMode.Items.Add(new OnOffAllowComboValue(OnOffAllow.Allow, "if the game requests it"));
            comboClipMode.Items.Add(new OnOffAllowComboValue(OnOffAllow.Off, "no"));
            comboClipMode.Items.Add(new OnOffAllowComboValue(OnOffAllow.On, "yes"));

            // Runs only after the key maps and combo entries are added, since the SelectedKeyMaps
            // and ClipMode setters match against those items.
            ResetChanges();

            // context menu 
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
                menu.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
                this.ContextMenuStrip = menu;

                // The tab is restored after ResetChanges, so reopening the page shows the tab that
                // was open when the previous page finished.
                if (CharacterSetLeafPage.LastPage != -1)
                {
                    tabControl1.SelectedIndex = LastPage;
                }
            }
        }



        /// <summary>
        /// The ComboBox shows each item's ToString, so the user sees Text while Value carries the
        /// OnOffAllow behind it.
        /// </summary>
        public class OnOffAllowComboValue
        {
            public OnOffAllowComboValue(OnOffAllow val, string text)
            {
                Value = val;
                this.Text = text;
            }
            public OnOffAllow Value { get; set; }
            public override string ToString()
            {
                return this.Text;
            }
            private String Text;
        }

        #region Control Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private OnOffAllow ClipMode
        {
            get
            {
                // When nothing is selected the getter falls back to Allow, the same value as the
                // first entry.
                OnOffAllowComboValue v = this.comboClipMode.SelectedItem as OnOffAllowComboValue;
                if (v == null) return OnOffAllow.Allow;
                return v.Value;
            }
            set
            {
                // Selects the first item whose Value matches. If none matches, the index is set to
                // -1, which clears the selection, and the getter then reports Allow.
                for (int n = 0; n < comboClipMode.Items.Count; n++)
                {
                    OnOffAllowComboValue v = comboClipMode.Items[n] as OnOffAllowComboValue;
                    if ((v != null) && (value == v.Value))
                    {
                        this.comboClipMode.SelectedIndex = n;
                        return;
                    }
                }
                this.comboClipMode.SelectedIndex = -1;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private RepeaterProfile.ListType WhiteOrBlackListType
        {
            get
            {
                // Blacklist is checked before whitelist; when neither radio is checked the result
                // is Ignore.
                if (radioBlacklist.Checked)
                {
                    return RepeaterProfile.ListType.BlackList;
                }
                else if (radioWhitelist.Checked)
                {
                    return RepeaterProfile.ListType.WhiteList;
                }
                else
                {
                    return RepeaterProfile.ListType.Ignore;
                }
            }
            set
            {
                // The three radios share groupBox1, so checking one unchecks the others. Any other
                // enum value leaves the radios as they were.
                switch (value)
                {
                    case RepeaterProfile.ListType.Ignore:
                        radioNoList.Checked = true;
                        break;
                    case RepeaterProfile.ListType.WhiteList:
                        radioWhitelist.Checked = true;
                        break;
                    case RepeaterProfile.ListType.BlackList:
                        radioBlacklist.Checked = true;
                        break;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<KeyMapLooseRef> SelectedKeyMaps
        {
            get
            {
                // With no key maps loaded this returns null rather than an empty list, so
                // ApplyChanges stores null. Otherwise the list can be empty when nothing is
                // selected.
                if (this.listKeyMaps.Items.Count == 0)
                {
                    return null;
                }
                List<KeyMapLooseRef> keyMapList = new List<KeyMapLooseRef>();
                foreach (KeyMap keyMap in this.listKeyMaps.SelectedItems)
                {
                    // An exception while building a reference drops only that key map; the rest
                    // are still returned.
                    try
                    {
                        keyMapList.Add(new KeyMapLooseRef() { KeyMap = keyMap });
                    }
                    catch { }
                }
                return keyMapList;
            }
            set
            {
                // The old selection is cleared first, so a null value leaves nothing selected.
                // Entries are matched by KeyMapString against each item's display text, and names
                // with no match are skipped.
                this.listKeyMaps.ClearSelected();
                if (value == null) return;

                Int32 indx;
                foreach (KeyMapLooseRef keyMap in value)
                {
                    indx = this.listKeyMaps.FindStringExact(keyMap.KeyMapString);
                    if (indx >= 0)
                    {
                        this.listKeyMaps.SetSelected(indx, true);
                    }
                }
            }
        }

        #endregion



        #region Events

        private void OnUndo(Object sender, EventArgs e)
        {
            ResetChanges();
        }

        private void OnApply(Object sender, EventArgs e)
        {
            ApplyChanges();
        }

        #endregion



        #region Methods

        public override void ResetChanges()
        {
            this.checkDynamicLaunch.Checked = CharacterSet.DynamicLaunchMode;
            this.checkLockForeground.Checked = CharacterSet.LockForeground;
            this.checkBlockVSync.Checked = CharacterSet.DisableVSync;
            this.checkAutoMuteBackground.Checked = CharacterSet.AutoMuteBackground;
            this.checkLockWindows.Checked = CharacterSet.LockWindow;
            // The designer limits this control to 1–120 in steps of 0.5, shown with one decimal.
            this.numericLaunchInterval.Value = (decimal)CharacterSet.LaunchDelay;

            // Each combo setter also ticks its checkbox when the combo is valid.
            this.GUIToggleCombo = CharacterSet.GUIToggleCombo;
            this.VideoFXFocusCombo = CharacterSet.VideoFXFocusCombo;
            this.ConsoleToggleCombo = CharacterSet.ConsoleToggleCombo;
            // This only ever sets the box to true. The box therefore ends checked if either the
            // combo assigned on the line before is valid or UseConsoleToggleCombo is set.
            if (CharacterSet.UseConsoleToggleCombo)
            {
                this.checkConsoleHotkey.Checked = true;
            }
            this.checkEnforceSingleWindowControl.Checked = CharacterSet.EnforceSingleWindowControl;
            this.checkDisableFPSIndicator.Checked = CharacterSet.DisableFPSIndicator;
            this.checkDisableForceWindowed.Checked = CharacterSet.DisableForceWindowed;
            this.checkDisableJambaTeamManagement.Checked = CharacterSet.DisableJambaTeamManagement;

            this.ClipMode = CharacterSet.CursorClippingMode;

            this.mappedkeyOnLoad.MappedKeyExecuteAction = CharacterSet.ExecuteOnLoad;

            this.SelectedKeyMaps = CharacterSet.KeyMapWhiteOrBlackList;
            this.WhiteOrBlackListType = CharacterSet.KeyMapWhiteOrBlackListType;

            this.variableKeystrokeInstancesLeafPage1.ResetChanges();
            this.virtualMappedKeysPage.ResetChanges();
        }

        public override void ApplyChanges()
        {
            // Hotkey getters return null for any unchecked box, so a disabled hotkey is stored as
            // null.
            CharacterSet.DynamicLaunchMode = this.checkDynamicLaunch.Checked;
            CharacterSet.GUIToggleCombo = this.GUIToggleCombo;
            CharacterSet.VideoFXFocusCombo = this.VideoFXFocusCombo;
            CharacterSet.ConsoleToggleCombo = this.ConsoleToggleCombo;
            CharacterSet.UseConsoleToggleCombo = this.checkConsoleHotkey.Checked;
            CharacterSet.EnforceSingleWindowControl = this.checkEnforceSingleWindowControl.Checked;
            CharacterSet.LockForeground = this.checkLockForeground.Checked;
            CharacterSet.LockWindow = this.checkLockWindows.Checked;
            CharacterSet.DisableFPSIndicator = this.checkDisableFPSIndicator.Checked;
            CharacterSet.DisableForceWindowed = this.checkDisableForceWindowed.Checked;
            CharacterSet.DisableVSync = this.checkBlockVSync.Checked;
            CharacterSet.AutoMuteBackground = this.checkAutoMuteBackground.Checked;
            CharacterSet.DisableJambaTeamManagement = this.checkDisableJambaTeamManagement.Checked;

            CharacterSet.CursorClippingMode = this.ClipMode;
            // The decimal is narrowed to float. For example, 2.5 round-trips exactly through the
            // cast in ResetChanges.
            CharacterSet.LaunchDelay = (float)this.numericLaunchInterval.Value;

            CharacterSet.ExecuteOnLoad = this.mappedkeyOnLoad.MappedKeyExecuteAction;

            CharacterSet.KeyMapWhiteOrBlackList = this.SelectedKeyMaps;
            CharacterSet.KeyMapWhiteOrBlackListType = this.WhiteOrBlackListType;

            this.variableKeystrokeInstancesLeafPage1.ApplyChanges();
            this.virtualMappedKeysPage.ApplyChanges();
        }


        /// <summary>
        /// The getter yields null when the box is unchecked. The setter passes the value to the
        /// control even when it is null or invalid.
        /// </summary>
        public ISBoxer_Toolkit.ISKeyCombo GUIToggleCombo
        {
            get
            {
                if (!this.checkGUIToggleHotkey.Checked) return null;
                return hotkeyGUIToggle.Hotkey;
            }
            set
            {
                this.checkGUIToggleHotkey.Checked = !ISKeyCombo.IsNullOrInvalid(value);
                this.hotkeyGUIToggle.Hotkey = value;
            }
        }
        public ISBoxer_Toolkit.ISKeyCombo VideoFXFocusCombo
        {
            get
            {
                if (!this.checkVideoFXFocusHotkey.Checked) return null;
                return hotkeyVideoFXFocus.Hotkey;
            }
            set
            {
                this.checkVideoFXFocusHotkey.Checked = !ISKeyCombo.IsNullOrInvalid(value);
                this.hotkeyVideoFXFocus.Hotkey = value;
            }
        }
        public ISBoxer_Toolkit.ISKeyCombo ConsoleToggleCombo
        {
            get
            {
                if (!this.checkConsoleHotkey.Checked) return null;
                ISKeyCombo res = hotkeyISConsole.Hotkey;
                // Unlike the other two combos, a checked box with no hotkey yields an empty
                // ISKeyCombo instead of null. UseConsoleToggleCombo is stored separately from the
                // checkbox.
                if (res == null) return new ISKeyCombo();
                return res;
            }
            set
            {
                this.checkConsoleHotkey.Checked = !ISKeyCombo.IsNullOrInvalid(value);
                this.hotkeyISConsole.Hotkey = value;
            }
        }

        #endregion


        public override bool Finish()
        {
            // The tab index is saved before base.Finish, so it is remembered even when the base
            // refuses. In that case nothing is applied and false is returned.
            LastPage = this.tabControl1.SelectedIndex;
            if (!base.Finish()) return false;
            ApplyChanges();
            return true;
        }

        /// <summary>
        /// While Dynamic Launch is checked, the launch-interval label and numeric are greyed out,
        /// but ApplyChanges still saves their value. The handler runs only when Checked actually
        /// changes, including when ResetChanges sets it.
        /// </summary>
        private void checkDynamicLaunch_CheckedChanged(object sender, EventArgs e)
        {
            this.labelLaunch1.Enabled = !this.checkDynamicLaunch.Checked;
            this.labelLaunch2.Enabled = !this.checkDynamicLaunch.Checked;
            this.numericLaunchInterval.Enabled = !this.checkDynamicLaunch.Checked;
        }
    }
}
