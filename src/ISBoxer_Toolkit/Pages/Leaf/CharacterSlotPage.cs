/*
 * Edits one character-set slot on a tabbed WinForms page: the switch-to hotkey and what happens on
 * switching, frame-rate caps and CPU cores, per-slot variable keystrokes, and streaming capture
 * settings. The constructor stores the slot, builds the controls, enables the streaming options
 * only if their files exist under Program.ISPath, and calls ResetChanges to copy the slot's values
 * into the controls. ApplyChanges writes the controls back into that same Slot object. Finish
 * rejects a broadcast keystroke already used by another slot of the set, then defers to
 * base.Finish before applying. RefreshButtons and UpdateControls keep the Enabled states in line
 * with the checkboxes, and the static LastPage carries the selected tab from one page instance to
 * the next.
 */
namespace ISBoxer_Toolkit.Pages.Leaf
{
    using ISBoxer_Toolkit.Configs;
    using ISBoxer_Toolkit.Controls;
    using ISBoxer_Toolkit.Forms;
    using static ISBoxer_Toolkit.Localizers;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// The designer-hidden private properties below are adapters over several controls: each getter
    /// folds checkbox and radio state into one slot value, and each setter spreads a slot value
    /// back across those controls.
    /// </summary>
    public class CharacterSlotPage : ISBoxerPageBase
    {
        private System.ComponentModel.IContainer components;
        private FTLPicker ftlPicker1;
        private HotkeyControl hotkeyControl1;
        private Label label1;
        private Label label3;
        private HotkeyControl hotkeySwitchToEffect;
        private CheckBox checkGenerateFocusTarget;
        private CheckBox checkGenerateFollowMacro;
        private CheckBox checkJambaStrobing;
        private CheckBox checkSwitchEffect;
        private GroupBox groupBox2;
        private RadioButton radioMappedKey;
        private RadioButton radioBroadcast;
        private ComboBox comboMappedKey;
        private Label labelMappedKey;
        private KeyMapPicker keyMapPicker1;
        private Label labelKeyMap;
        private CheckBox checkEffectOnHotkey;
        private Label label7;
        private ToolTip toolTip1;
        private CheckBox checkHotkeyGlobal;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CPUPicker cpuPicker1;
        private Label label5;
        private NumericUpDown numericBackgroundFPS;
        private CheckBox checkBackgroundFPS;
        private Label label2;
        private NumericUpDown numericForegroundFPS;
        private CheckBox checkForegroundFPS;
        private TabPage tabPage3;
        private VariableKeystrokeInstancesLeafPage variableKeystrokeInstances;
        private TextBox textWindowTitle;
        private CheckBox checkWindowTitle;
        private TabPage tabTwitch;
        private GroupBox groupBoxTwitchConfiguration;
        private CheckBox checkTwitchAdaptiveBitrate;
        private RadioButton radioTwitchCPUHigh;
        private RadioButton radioTwitchCPUMedium;
        private Label label11;
        private RadioButton radioTwitchCPULow;
        private Label label10;
        private TextBox textTwitchKbps;
        private Label label9;
        private TextBox textTwitchTargetFPS;
        private Label label8;
        private TextBox textTwitchOutputResolution;
        private GroupBox groupBox3;
        private Label label6;
        private TextBox textTwitchSourceSize;
        private Label label4;
        private TextBox textTwitchSourceXY;
        private CheckBox checkTwitchAudio;
        private CheckBox checkTwitchCursor;
        private CheckBox checkTwitchDesktopCapture;
        private LinkLabel linkTwitch;
        private CheckBox checkLoadTwitch;
        private CheckBox checkTwitchMicrophone;
        /// <summary>
        /// Static, so every instance shares it. -1 means no tab has been remembered yet. Finish
        /// writes it and the constructor reads it.
        /// </summary>
        private static Int32 LastPage = -1;
        private Label label12;
        private HotkeyControl hotkeyPushToTalk;
        private Button buttonLaunchSceneEditor;
        private Button buttonTwitchStreamInfo;
        private CheckBox checkLoadOBSRemote;

        /// <summary>
        /// ApplyChanges assigns straight into this object's properties, so anything else holding
        /// the same Slot reference sees the edits.
        /// </summary>
        public ISBoxer_Toolkit.Configs.CharacterSet.Slot Slot { get; private set; }
        public ISBoxer_Toolkit.Configs.CharacterSet CharacterSet { get; private set; }
        /// <summary>
        /// Index of this slot in CharacterSet.Slots. Finish skips this index when looking for
        /// duplicate broadcast keystrokes, and skips the whole check when the value is negative.
        /// </summary>
        public Int32 SlotNumber { get; private set; }
        /// <summary>
        /// The properties are assigned before InitializeComponent, and SetCharacter runs before
        /// ResetChanges because ResetChanges resets the nested variable-keystroke page. The hotkey
        /// and key-map events are attached only after the first reset, so loading stored values
        /// into those controls does not run their handlers.
        /// </summary>
        public CharacterSlotPage(ISBoxer_Toolkit.Configs.CharacterSet set, Int32 nSlot, ISBoxer_Toolkit.Configs.CharacterSet.Slot slot)
        {
            this.Slot = slot;
            this.CharacterSet = set;
            this.SlotNumber = nSlot;
            this.InitializeComponent();
            this.variableKeystrokeInstances.SetCharacter(slot);
            this.labelKeyMap.Text = Terms.KeyMap;
            this.labelMappedKey.Text = Terms.MappedKey;
            // Both the script and the extension must be present. If either is missing, the
            // checkbox is disabled and its label is marked as not installed.
            if ((File.Exists(Program.ISPath + @"\Scripts\obsremote.iss") == false) ||
                (File.Exists(Program.ISPath + @"\Extensions\ISXOBSRemote.dll") == false))
            {
                this.checkLoadOBSRemote.Enabled = false;
                this.checkLoadOBSRemote.Text =
                    "Load Open Broadcaster Software Remote (OBSRemote) integration in this slot (NOT INSTALLED)";
            }
            else
            {
                this.checkLoadOBSRemote.Enabled = true;
                this.checkLoadOBSRemote.Text =
                    "Load Open Broadcaster Software Remote (OBSRemote) integration in this slot";
            }

            // The stream configuration group is disabled in both branches here. Its final Enabled
            // state is set by UpdateControls inside ResetChanges, which needs checkLoadTwitch to
            // be both enabled and checked.
            if ((File.Exists(Program.ISPath + @"\Scripts\twitch.iss") == false) ||
                (File.Exists(Program.ISPath + @"\Extensions\ISXTwitch.dll") == false))
            {
                this.groupBoxTwitchConfiguration.Enabled = false;
                this.checkLoadTwitch.Enabled = false;
                this.checkLoadTwitch.Text = "Load Twitch Streaming integration in this slot (NOT INSTALLED)";
            }
            else
            {
                this.groupBoxTwitchConfiguration.Enabled = false;
                this.checkLoadTwitch.Enabled = true;
                this.checkLoadTwitch.Text = "Load Twitch Streaming integration in this slot";
            }
            // Runs after the install checks so that UpdateControls sees the final
            // checkLoadTwitch.Enabled value.
            this.ResetChanges();

            // The undo item reloads every control from the Slot; the apply item writes the
            // controls into it.
            ContextMenuStrip cm = new ContextMenuStrip();
            cm.Items.Add(Menus.UndoPage, null, this.OnUndo);
            cm.Items.Add(Menus.ApplyPage, null, this.OnApply);
            this.ContextMenuStrip = cm;

            this.hotkeyControl1.HotkeyChanged += this.hotkeyControl1_HotkeyChanged;
            this.keyMapPicker1.SelectedKeyMapChanged += this.keyMapPicker1_SelectedKeyMapChanged;

            // Restores the tab that was selected when a page of this type last finished.
            if (CharacterSlotPage.LastPage != -1)
            {
                this.tabControl1.SelectedIndex = CharacterSlotPage.LastPage;
            }
        }


        private void hotkeyControl1_HotkeyChanged(object sender, EventArgs e)
        {
            this.RefreshButtons();
        }

        private void OnUndo(object sender, EventArgs e)
        {
            this.ResetChanges();
        }
        private void OnApply(object sender, EventArgs e)
        {
            this.ApplyChanges();
        }

        /// <summary>
        /// The getter returns None whenever checkSwitchEffect is off, and OnHotkey only when both
        /// boxes are checked. The setter for OnHotkey checks the second box only if hotkeyControl1
        /// already holds a valid hotkey, which is why ResetChanges assigns Hotkey before
        /// EffectType. Values not listed leave both boxes as they are.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private CharacterSet.Slot.SwitchToEffectTypes EffectType
        {
            get
            {
                if (!this.checkSwitchEffect.Checked)
                {
                    return CharacterSet.Slot.SwitchToEffectTypes.None;
                }
                else if (this.checkEffectOnHotkey.Checked)
                {
                    return CharacterSet.Slot.SwitchToEffectTypes.OnHotkey;
                }
                else
                {
                    return CharacterSet.Slot.SwitchToEffectTypes.OnFocus;
                }
            }
            set
            {
                switch (value)
                {
                    default:
                        break;
                    case CharacterSet.Slot.SwitchToEffectTypes.None:
                        this.checkSwitchEffect.Checked = false;
                        this.checkEffectOnHotkey.Checked = false;
                        break;
                    case CharacterSet.Slot.SwitchToEffectTypes.OnFocus:
                        this.checkSwitchEffect.Checked = true;
                        this.checkEffectOnHotkey.Checked = false;
                        break;
                    case CharacterSet.Slot.SwitchToEffectTypes.OnHotkey:
                        this.checkSwitchEffect.Checked = true;
                        // Example: a slot stored as OnHotkey with no valid switch hotkey leaves
                        // checkEffectOnHotkey unchecked, so the getter then returns OnFocus and
                        // ApplyChanges saves OnFocus.
                        this.checkEffectOnHotkey.Checked = !ISKeyCombo.IsNullOrInvalid(this.hotkeyControl1.Hotkey);
                        break;
                };
            }
        }
        /// <summary>
        /// The getter yields a combo only when switching is enabled, the broadcast option is chosen
        /// and the combo is valid; in every other case it returns null, and ApplyChanges stores
        /// that null. The setter with a null or invalid value clears the broadcast radio but leaves
        /// checkSwitchEffect untouched, so the EffectType assignment that follows in ResetChanges
        /// settles that checkbox.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private FullISKeyCombo SwitchToEffect
        {
            get
            {
                if (!this.checkSwitchEffect.Checked)
                {
                    return null;
                }
                if (!this.radioBroadcast.Checked)
                {
                    return null;
                }
                if (this.hotkeySwitchToEffect.FullHotkey == null ||
                    !this.hotkeySwitchToEffect.FullHotkey.IsValid)
                {
                    return null;
                }
                return this.hotkeySwitchToEffect.FullHotkey;
            }
            set
            {
                if (value == null ||
                    !value.IsValid)
                {
                    this.radioBroadcast.Checked = false;
                    this.hotkeySwitchToEffect.FullHotkey = null;
                    return;
                }
                this.checkSwitchEffect.Checked = true;
                this.radioBroadcast.Checked = true;
                this.hotkeySwitchToEffect.FullHotkey = value;
            }
        }
        /// <summary>
        /// 0 means no cap. The setter accepts only 1..200, the same bounds the NumericUpDown gets
        /// in InitializeComponent, so it never assigns an out-of-range Value, which NumericUpDown
        /// rejects with an exception. Example: 0 or 250 unchecks the box and leaves the number at
        /// its previous value (10 on a fresh page), and the getter then returns 0.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private Int32 ForegroundMaxFPS
        {
            get
            {
                if (!this.checkForegroundFPS.Checked)
                {
                    return 0;
                }
                return (Int32)this.numericForegroundFPS.Value;

            }
            set
            {
                if (value < 1 || value > 200)
                {
                    this.checkForegroundFPS.Checked = false;
                    return;
                }
                this.checkForegroundFPS.Checked = true;
                this.numericForegroundFPS.Value = value;
            }
        }
        /// <summary>
        /// Same rules as ForegroundMaxFPS, applied to the background checkbox and number.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private Int32 BackgroundMaxFPS
        {
            get
            {
                if (!this.checkBackgroundFPS.Checked)
                {
                    return 0;
                }
                return (Int32)this.numericBackgroundFPS.Value;

            }
            set
            {
                if (value < 1 || value > 200)
                {
                    this.checkBackgroundFPS.Checked = false;
                    return;
                }
                this.checkBackgroundFPS.Checked = true;
                this.numericBackgroundFPS.Value = value;
            }
        }
        /// <summary>
        /// Uses the processor count of the set's configured computer when there is one, and the
        /// local machine's count otherwise. ResetChanges calls this first so the picker knows how
        /// many cores exist before CPUCores is assigned later.
        /// </summary>
        private void UpdateProcessorCount()
        {
            Configs.Computer comp = this.Slot.CharacterSet.Computer;
            if (comp == null)
            {
                this.cpuPicker1.ProcessorCount = Environment.ProcessorCount;
            }
            else
            {
                this.cpuPicker1.ProcessorCount = comp.ProcessorCount;
            }
        }

        /// <summary>
        /// Copies the slot into the controls. The order matters: load flags come before
        /// UpdateControls, the switch hotkey comes before EffectType, and RefreshButtons runs last
        /// so the Enabled states reflect everything loaded.
        /// </summary>
        public override void ResetChanges()
        {
            this.UpdateProcessorCount();

            this.BackgroundMaxFPS = this.Slot.BackgroundMaxFPS;
            this.ForegroundMaxFPS = this.Slot.ForegroundMaxFPS;
            this.checkLoadTwitch.Checked = this.Slot.LoadTwitch;
            checkLoadOBSRemote.Checked = this.Slot.LoadOBSRemote;

            // Needed here because checkLoadTwitch_CheckedChanged fires only when the value
            // actually changes. A reload that leaves the box as it was would otherwise not update
            // the group box.
            this.UpdateControls();

            // When the slot has no stream configuration, the capture area defaults to the bounding
            // box of all screens. Example: screens (0,0)-(1920,1080) and (-1280,0)-(0,1024) give
            // Xmin -1280, Ymin 0, Xmax 1920, Ymax 1080, so the boxes show "-1280,0" and
            // "3200x1080".
            if (this.Slot.TwitchConfig == null)
            {

                Configs.Computer comp = this.Slot.CharacterSet.Computer;
                Configs.UserScreenSet ss;
                // Falls back to the live monitors when no computer or screen set is configured.
                if (comp == null || comp.ScreenSet == null)
                {
                    ss = new UserScreenSet(System.Windows.Forms.Screen.AllScreens);
                }
                else
                {
                    ss = comp.ScreenSet;
                }
                // The bounds start at 0, so the origin is always inside the box. Example: a single
                // screen at (1920,0)-(3840,1080) yields "0,0" and "3840x1080".
                Int32 Xmin = 0;
                Int32 Ymin = 0;
                Int32 Xmax = 0;
                Int32 Ymax = 0;
                foreach (Configs.UserScreen screen in ss.AllScreens)
                {
                    if (screen.RectBounds.Left < Xmin)
                    {
                        Xmin = screen.RectBounds.Left;
                    }
                    if (screen.RectBounds.Right > Xmax)
                    {
                        Xmax = screen.RectBounds.Right;
                    }
                    if (screen.RectBounds.Top < Ymin)
                    {
                        Ymin = screen.RectBounds.Top;
                    }
                    if (screen.RectBounds.Bottom > Ymax)
                    {
                        Ymax = screen.RectBounds.Bottom;
                    }
                }
                this.textTwitchSourceXY.Text = Xmin.ToString() + "," + Ymin.ToString();
                this.textTwitchSourceSize.Text = (Xmax - Xmin).ToString() + "x" + (Ymax - Ymin).ToString();
                // 1280x720 already satisfies the divisible-by-16 rule (80 and 45 blocks). This
                // branch leaves the adaptive-bitrate box and the push-to-talk hotkey as they were.
                this.textTwitchOutputResolution.Text = "1280x720";
                this.radioTwitchCPULow.Checked = true;
                this.textTwitchKbps.Text = "1500";
                this.checkTwitchAudio.Checked = true;
                this.checkTwitchCursor.Checked = true;
                this.checkTwitchMicrophone.Checked = true;
                this.checkTwitchMicrophone.Enabled = true;
                this.textTwitchTargetFPS.Text = "25";
                
            }
            else
            {
                this.textTwitchSourceXY.Text = this.Slot.TwitchConfig.SourceX.ToString() + "," + this.Slot.TwitchConfig.SourceY.ToString();
                this.textTwitchSourceSize.Text = this.Slot.TwitchConfig.SourceWidth.ToString() + "x" + this.Slot.TwitchConfig.SourceHeight.ToString();
                this.textTwitchOutputResolution.Text = this.Slot.TwitchConfig.OutputWidth.ToString() + "x" + this.Slot.TwitchConfig.OutputHeight.ToString();
                // 0 means low and 1 medium; 2 and any other stored value select high. ApplyChanges
                // maps the radios back to 0, 1 and 2.
                switch (this.Slot.TwitchConfig.CPUUsage_0_to_2)
                {
                    case 0:
                        this.radioTwitchCPULow.Checked = true;
                        break;
                    case 1:
                        this.radioTwitchCPUMedium.Checked = true;
                        break;
                    case 2:
                    default:
                        this.radioTwitchCPUHigh.Checked = true;
                        break;
                }
                this.textTwitchKbps.Text = this.Slot.TwitchConfig.MaxKbps.ToString();
                this.textTwitchTargetFPS.Text = this.Slot.TwitchConfig.TargetFPS.ToString();
                this.checkTwitchAdaptiveBitrate.Checked = this.Slot.TwitchConfig.AdaptiveBitrate;
                this.checkTwitchAudio.Checked = this.Slot.TwitchConfig.CaptureAudio;
                this.checkTwitchCursor.Checked = this.Slot.TwitchConfig.CaptureCursor;
                this.checkTwitchMicrophone.Checked = this.Slot.TwitchConfig.CaptureMicrophone;
                // The microphone option is usable only while audio capture is on; UpdateControls
                // applies the same rule later.
                this.checkTwitchMicrophone.Enabled = this.checkTwitchAudio.Checked;
                // A stored key of 0 means no push-to-talk key, shown as an empty combo. Any other
                // value is a virtual-key code, converted to its key name for display.
                if (this.Slot.TwitchConfig.PushToTalkKey == 0)
                {
                    hotkeyPushToTalk.FullHotkey = new FullISKeyCombo();
                }
                else
                {
                    hotkeyPushToTalk.FullHotkey = new FullISKeyCombo(ISKey.GetKeyName((VirtualKeys)this.Slot.TwitchConfig.PushToTalkKey));
                }
            }
            // SwitchToEffect may turn checkSwitchEffect on, and the EffectType assignment after it
            // then decides the final state, so None still ends up unchecked.
            this.SwitchToEffect = this.Slot.SwitchToEffect;
            this.hotkeyControl1.Hotkey = this.Slot.SwitchToCombo;
            this.checkHotkeyGlobal.Checked = this.Slot.SwitchToComboIsGlobal;
            this.EffectType = this.Slot.EffectType;
            string KeyMapString = this.Slot.SwitchToKeyMapString;
            string MappedKeyString = this.Slot.SwitchToMappedKeyString;
            // The mapped-key option is restored only when both names are stored and the key map
            // still exists in the profile. Otherwise the picker is refreshed with no selection and
            // the mapped-key combo stays empty.
            if (!string.IsNullOrEmpty(KeyMapString) &&
                !string.IsNullOrEmpty(MappedKeyString))
            {
                // Try to find a keymap definition equal to what's configured.
                // If not available, just leave it null, and configured mapped key will be ignored.
                Configs.KeyMaps.KeyMap k = Program.ToolkitProfile.FindKeyMap(KeyMapString);
                if (k != null)
                {
                    this.radioMappedKey.Checked = true;
                    this.keyMapPicker1.RefreshKeyMaps(k);
                    this.RefreshMappedKeys(this.Slot.SwitchToMappedKeyString);
                }
                else
                {
                    this.keyMapPicker1.RefreshKeyMaps(null);
                }
            }
            else
            {
                this.keyMapPicker1.RefreshKeyMaps(null);
            }

            this.checkGenerateFocusTarget.Checked = this.Slot.GenerateFocusTargetMacro;
            this.checkGenerateFollowMacro.Checked = this.Slot.GenerateFollowMacro;
            this.checkJambaStrobing.Checked = this.Slot.GenerateFollowEnablesJambaStrobing;
            this.ftlPicker1.FTLModifiers = this.Slot.FTLModifiers;
            this.cpuPicker1.CPUCores = this.Slot.CPUCores;
            // An empty stored title means none, so the box is unchecked and the text cleared.
            if (string.IsNullOrEmpty(Slot.WindowTitle))
            {
                this.checkWindowTitle.Checked = false;
                this.textWindowTitle.Enabled = false;
                this.textWindowTitle.Text = string.Empty;
            }
            else
            {
                this.checkWindowTitle.Checked = true;
                this.textWindowTitle.Enabled = true;
                this.textWindowTitle.Text = Slot.WindowTitle;
            }

            // The nested page reloads its own state; RefreshButtons comes last so the Enabled
            // states match all values set above.
            this.variableKeystrokeInstances.ResetChanges();
            this.RefreshButtons();
        }

        /// <summary>
        /// Rebuilds the mapped-key list for the newly selected key map and keeps the previously
        /// chosen name selected if the new map has a key with that name.
        /// </summary>
        private void keyMapPicker1_SelectedKeyMapChanged(object sender, EventArgs e)
        {
            Configs.KeyMaps.MappedKey mappedKey = this.comboMappedKey.SelectedItem as Configs.KeyMaps.MappedKey;
            if (mappedKey != null)
            {
                this.RefreshMappedKeys(mappedKey.Name);
            }
            else
            {
                this.RefreshMappedKeys(string.Empty);
            }
        }
        /// <summary>
        /// The combo is always cleared first. With no map selected it stays empty, so ApplyChanges
        /// clears the stored strings. Names are matched exactly and case-sensitively; if several
        /// keys match, the last one added stays selected.
        /// </summary>
        private void RefreshMappedKeys(string select)
        {

            this.comboMappedKey.Items.Clear();
            Configs.KeyMaps.KeyMap map = keyMapPicker1.SelectedKeyMap;
            if (map == null)
            {
                return;
            }
            foreach (Configs.KeyMaps.MappedKey key in map.Mappings)
            {
                int index = this.comboMappedKey.Items.Add(key);
                if (key.Name == select)
                {
                    this.comboMappedKey.SelectedIndex = index;
                }
            }
        }
        /// <summary>
        /// Produces the text form used in the top-left box, for example (100,-20) becomes
        /// "100,-20".
        /// </summary>
        private static String PointToString(Point Point, String separator = ",")
        {
            return Point.X.ToString() + separator + Point.Y.ToString();
        }
        /// <summary>
        /// The text must split into exactly two parts, each accepted by Int32.Parse; surrounding
        /// spaces are allowed. Any other input, including an overflow or a null string, falls back
        /// to (0,0). Examples: "100,-20" gives (100,-20); "100" and "1,2,3" give (0,0).
        /// </summary>
        private static Point StringToPoint(String str, Char separator = ',')
        {
            try
            {
                string[] split = str.Split(separator);
                if (split.Length == 2)
                {
                    return new Point(Int32.Parse(split[0]), Int32.Parse(split[1]));
                }
            }
            catch
            {
            }
            return new Point(0, 0);
        }
        /// <summary>
        /// Produces the text form used in the size boxes, for example 1280 by 720 becomes
        /// "1280x720".
        /// </summary>
        private static String SizeToString(Size size, String separator = "x")
        {
            return size.Width.ToString() + separator + size.Height.ToString();
        }
        /// <summary>
        /// Same parsing rules as StringToPoint, split on 'x'. Example: "1280x720" gives (1280,720);
        /// "1280*720" gives (0,0).
        /// </summary>
        private static Size StringToSize(String str, Char separator = 'x')
        {
            try
            {
                string[] split = str.Split(separator);
                if (split.Length == 2)
                {
                    return new Size(Int32.Parse(split[0]), Int32.Parse(split[1]));
                }
            }
            catch
            {
            }
            return new Size(0, 0);
        }
        /// <summary>
        /// Writes every control back into Slot. A stream configuration is created only when
        /// streaming is turned on, but an existing one is updated even when it is off, so its
        /// settings are kept.
        /// </summary>
        public override void ApplyChanges()
        {
            this.Slot.GenerateFocusTargetMacro = this.checkGenerateFocusTarget.Checked;
            this.Slot.GenerateFollowMacro = this.checkGenerateFollowMacro.Checked;
            this.Slot.GenerateFollowEnablesJambaStrobing = this.checkJambaStrobing.Checked;
            this.Slot.BackgroundMaxFPS = this.BackgroundMaxFPS;
            this.Slot.ForegroundMaxFPS = this.ForegroundMaxFPS;
            this.Slot.SwitchToComboIsGlobal = this.checkHotkeyGlobal.Checked;
            this.Slot.EffectType = this.EffectType;
            this.Slot.SwitchToEffect = this.SwitchToEffect;
            this.Slot.SwitchToCombo = this.hotkeyControl1.Hotkey;
            this.Slot.FTLModifiers = this.ftlPicker1.FTLModifiers;
            this.Slot.CPUCores = this.cpuPicker1.CPUCores;
            this.Slot.LoadTwitch = this.checkLoadTwitch.Checked;
            this.Slot.LoadOBSRemote = this.checkLoadOBSRemote.Checked;
            if (this.Slot.LoadTwitch && this.Slot.TwitchConfig == null)
            {
                this.Slot.TwitchConfig = new TwitchStreamingConfiguration();
            }
            if (this.Slot.TwitchConfig != null)
            {
                this.Slot.TwitchConfig.AdaptiveBitrate = this.checkTwitchAdaptiveBitrate.Checked;
                this.Slot.TwitchConfig.CaptureAudio = this.checkTwitchAudio.Checked;
                this.Slot.TwitchConfig.CaptureCursor = this.checkTwitchCursor.Checked;
                this.Slot.TwitchConfig.CaptureMicrophone = this.checkTwitchMicrophone.Checked;
                if (this.radioTwitchCPUHigh.Checked)
                {
                    this.Slot.TwitchConfig.CPUUsage_0_to_2 = 2;
                }
                else if (this.radioTwitchCPUMedium.Checked)
                {
                    this.Slot.TwitchConfig.CPUUsage_0_to_2 = 1;
                }
                else
                {
                    this.Slot.TwitchConfig.CPUUsage_0_to_2 = 0;
                }
                UInt32 kbps;
                // Text that is not a non-negative whole number stores 1500, for example "abc" or
                // "-5".
                if (UInt32.TryParse(this.textTwitchKbps.Text, out kbps))
                {
                    this.Slot.TwitchConfig.MaxKbps = kbps;
                }
                else
                {
                    this.Slot.TwitchConfig.MaxKbps = 1500;
                }
                // Unparseable target FPS text falls back to 25.
                if (UInt32.TryParse(this.textTwitchTargetFPS.Text, out kbps))
                {
                    this.Slot.TwitchConfig.TargetFPS = kbps;
                }
                else
                {
                    this.Slot.TwitchConfig.TargetFPS = 25;
                }
                // Text that cannot be parsed as WxH stores 0 for both dimensions.
                Size S2 = StringToSize(this.textTwitchOutputResolution.Text, 'x');
                this.Slot.TwitchConfig.OutputWidth = (UInt32)S2.Width;
                this.Slot.TwitchConfig.OutputHeight = (UInt32)S2.Height;
                S2 = StringToSize(this.textTwitchSourceSize.Text, 'x');
                this.Slot.TwitchConfig.SourceWidth = (UInt32)S2.Width;
                this.Slot.TwitchConfig.SourceHeight = (UInt32)S2.Height;
                Point p = StringToPoint(this.textTwitchSourceXY.Text, ',');
                this.Slot.TwitchConfig.SourceX = p.X;
                this.Slot.TwitchConfig.SourceY = p.Y;
                {
                    var hotkey = this.hotkeyPushToTalk.FullHotkey;
                    // Stores 0 when there is no usable key. Only the key part of the combo is
                    // kept; any modifiers are dropped.
                    if (FullISKeyCombo.IsNullOrInvalid(hotkey) || hotkey.Key == null)
                    {
                        this.Slot.TwitchConfig.PushToTalkKey = 0;
                    }
                    else
                    {
                        VirtualKeys vk = ISKey.GetKeyByName(hotkey.Key.Key);
                        // Generic modifier codes become their left-hand variants, for example
                        // Shift becomes LeftShift. Every other key is stored unchanged.
                        switch (vk)
                        {
                            case VirtualKeys.Control:
                                vk = VirtualKeys.LeftControl;
                                break;
                            case VirtualKeys.Menu:
                                vk = VirtualKeys.LeftMenu;
                                break;
                            case VirtualKeys.Shift:
                                vk = VirtualKeys.LeftShift;
                                break;
                        };
                        this.Slot.TwitchConfig.PushToTalkKey = (uint)vk;
                    }
                }
            }
            // An unchecked box stores an empty string, which ResetChanges reads back as no custom
            // title.
            if (this.checkWindowTitle.Checked)
            {
                this.Slot.WindowTitle = this.textWindowTitle.Text;
            }
            else
            {
                this.Slot.WindowTitle = String.Empty;
            }

            // If no valid key maps or mapped keys are available for the given configured strings, we just pass nulls to the slot.
            Configs.KeyMaps.KeyMap k = this.keyMapPicker1.SelectedKeyMap;
            Configs.KeyMaps.MappedKey m = this.comboMappedKey.SelectedItem as Configs.KeyMaps.MappedKey;
            // The key-map and mapped-key names are stored only when the mapped-key option is
            // chosen and both selections exist. Otherwise both are cleared together.
            if (this.radioMappedKey.Checked && k != null && m != null)
            {
                this.Slot.SwitchToKeyMapString = k.Name;
                this.Slot.SwitchToMappedKeyString = m.Name;
            }
            else
            {
                this.Slot.SwitchToMappedKeyString = null;
                this.Slot.SwitchToKeyMapString = null;
            }

            // The nested page commits its own edits after the slot fields are written.
            this.variableKeystrokeInstances.ApplyChanges();
        }

        /// <summary>
        /// The tab is remembered even when validation fails. The duplicate check compares this
        /// page's broadcast combo, case-insensitively, with the stored values of every other
        /// non-null slot in the set. The first match shows the 1-based slot number (index 2 appears
        /// as "Slot 3") and returns false without applying anything. ApplyChanges runs only after
        /// both this check and base.Finish pass.
        /// </summary>
        public override Boolean Finish()
        {
            CharacterSlotPage.LastPage = this.tabControl1.SelectedIndex;

            if (this.SlotNumber >= 0)
            {
                if (!FullISKeyCombo.IsNullOrInvalid(this.SwitchToEffect) && this.CharacterSet.Slots != null)
                {
                    for (Int32 i = 0; i < this.CharacterSet.Slots.Count; i++)
                    {
                        if (i != this.SlotNumber)
                        {
                            Configs.CharacterSet.Slot slot = this.CharacterSet.Slots[i];
                            if (slot != null &&
                                !FullISKeyCombo.IsNullOrInvalid(slot.SwitchToEffect) &&
                                slot.SwitchToEffect.Combo.Equals(this.SwitchToEffect.Combo, StringComparison.InvariantCultureIgnoreCase))
                            {
                                MessageBox.Show("Broadcast keystroke '" + this.SwitchToEffect.Combo + "' is already used by Slot " + (i + 1).ToString() + ", please pick a different keystroke to broadcast for this Slot");
                                return false;
                            }
                        }
                    }
                }
            }
            if (!base.Finish())
            {
                return false;
            }
            this.ApplyChanges();
            return true;
        }
        /// <summary>
        /// A global switch hotkey disallows input devices on hotkeyControl1. With switching off,
        /// every dependent option is disabled and OnHotkey is unchecked. With switching on,
        /// OnHotkey is available only when a valid switch hotkey exists.
        /// </summary>
        private void RefreshButtons()
        {
            this.hotkeyControl1.AllowInputDevices = !this.checkHotkeyGlobal.Checked;
            if (!this.checkSwitchEffect.Checked)
            {
                this.checkEffectOnHotkey.Enabled = false;
                this.checkEffectOnHotkey.Checked = false;
                this.radioBroadcast.Enabled = false;
                this.radioMappedKey.Enabled = false;
                this.checkGenerateFocusTarget.Enabled = false;
                this.checkGenerateFollowMacro.Enabled = false;
                this.checkJambaStrobing.Enabled = false;
                this.keyMapPicker1.Enabled = false;
                this.comboMappedKey.Enabled = false;
                return;
            }
            this.checkEffectOnHotkey.Enabled = !ISKeyCombo.IsNullOrInvalid(this.hotkeyControl1.Hotkey);
            if (!this.checkEffectOnHotkey.Enabled)
            {
                this.checkEffectOnHotkey.Checked = false;
            }
            this.radioBroadcast.Enabled = true;
            this.radioMappedKey.Enabled = true;
            if (this.radioBroadcast.Checked)
            {
                this.checkGenerateFocusTarget.Enabled = true;
                this.checkGenerateFollowMacro.Enabled = true;
                // The strobing option depends on the follow-macro box, so it is enabled only while
                // that box is checked.
                this.checkJambaStrobing.Enabled = this.checkGenerateFollowMacro.Checked;
            }
            else
            {
                this.checkGenerateFocusTarget.Enabled = false;
                this.checkGenerateFollowMacro.Enabled = false;
                this.checkJambaStrobing.Enabled = false;
            }
            if (this.radioMappedKey.Checked)
            {
                this.keyMapPicker1.Enabled = true;
                this.comboMappedKey.Enabled = true;
            }
            else
            {
                this.keyMapPicker1.Enabled = false;
                this.comboMappedKey.Enabled = false;
            }
        }

        /// <summary>
        /// The Focused guard makes these handlers react only to the user's own clicks. Programmatic
        /// changes during ResetChanges are skipped, and that method ends with a single
        /// RefreshButtons call.
        /// </summary>
        private void checkGenerateFollowMacro_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkGenerateFollowMacro.Focused)
            {
                this.RefreshButtons();
            }
        }

        private void checkSwitchEffect_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkSwitchEffect.Focused)
            {
                this.RefreshButtons();
            }
        }

        private void radioBroadcast_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioBroadcast.Focused)
            {
                this.RefreshButtons();
            }
        }

        private void radioMappedKey_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioMappedKey.Focused)
            {
                this.RefreshButtons();
            }
        }

        private void checkHotkeyGlobal_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkHotkeyGlobal.Focused)
            {
                this.RefreshButtons();
            }
        }

        /// <summary>
        /// Not guarded by Focused, so ResetChanges setting the checkbox also updates the text box.
        /// </summary>
        private void checkWindowTitle_CheckedChanged(object sender, EventArgs e)
        {
            this.textWindowTitle.Enabled = this.checkWindowTitle.Checked;
        }

        /// <summary>
        /// The stream settings are editable only when the integration is installed, which keeps
        /// checkLoadTwitch enabled, and that box is checked. The microphone option follows the
        /// audio box.
        /// </summary>
        private void UpdateControls()
        {
            this.groupBoxTwitchConfiguration.Enabled = this.checkLoadTwitch.Enabled && this.checkLoadTwitch.Checked;
            this.checkTwitchMicrophone.Enabled = this.checkTwitchAudio.Checked;
        }
        /// <summary>
        /// The core prompt appears only when the user turns streaming on and fewer cores are
        /// selected than the picker's CPUCount. Choosing Yes selects all cores in the picker;
        /// nothing is saved until ApplyChanges runs.
        /// </summary>
        private void checkLoadTwitch_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
            if (this.checkLoadTwitch.Focused && this.checkLoadTwitch.Checked)
            {
                if (this.cpuPicker1.CPUCount != this.cpuPicker1.CPUCores.Count)
                {
                    var result = MessageBox.Show("Twitch Streaming will use additional CPU time. It is recommended to select all available CPU Cores with this game instance! If you would like ISBoxer to do this for you now, click 'Yes'", "ISBoxer - Twitch Streaming Performance Warning", MessageBoxButtons.YesNo);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.cpuPicker1.SelectAllCPUCores();
                    }
                }
            }
        }

        /// <summary>
        /// Rounds each dimension down to a multiple of 16 and warns when anything changed. Example:
        /// "1366x768" has remainders 6 and 0 and becomes "1360x768". Text that cannot be parsed
        /// becomes "0x0" with no warning, because 0 divides evenly.
        /// </summary>
        private void textTwitchOutputResolution_Leave(object sender, EventArgs e)
        {
            Size S = StringToSize(this.textTwitchOutputResolution.Text, 'x');
            if ((S.Height % 16) != 0 || (S.Width % 16) != 0)
            {
                // Twitch SDK requires the stream dimensions to be divisible evenly by 16.
                S.Height -= (S.Height % 16);
                S.Width -= (S.Width % 16);
                MessageBox.Show("The Twitch SDK requires Stream Resolution (Width and Height) to be evenly divisible by 16. ISBoxer has automatically adjusted your setting accordingly.");
            }
            string str = SizeToString(S, "x");
            if (str != this.textTwitchOutputResolution.Text)
            {
                this.textTwitchOutputResolution.Text = str;
            }
        }

        /// <summary>
        /// Round-trips the text through parse and format so the box holds canonical "WxH"; invalid
        /// text becomes "0x0".
        /// </summary>
        private void textTwitchSourceSize_Leave(object sender, EventArgs e)
        {
            Size S = StringToSize(this.textTwitchSourceSize.Text, 'x');
            string str = SizeToString(S, "x");
            if (str != this.textTwitchSourceSize.Text)
            {
                this.textTwitchSourceSize.Text = str;
            }
        }

        /// <summary>
        /// Same normalisation for the top-left position; invalid text becomes "0,0".
        /// </summary>
        private void textTwitchSourceXY_Leave(object sender, EventArgs e)
        {
            Point P = StringToPoint(this.textTwitchSourceXY.Text, ',');
            string str = PointToString(P);
            if (str != this.textTwitchSourceXY.Text)
            {
                this.textTwitchSourceXY.Text = str;
            }
        }

        /// <summary>
        /// Opens the streaming help page inside the main form's page instead of an external
        /// browser.
        /// </summary>
        private void linkTwitch_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.MainForm.MainPage.Navigate("http://wiki.example/Twitch_Streaming_Integration");
        }

        /// <summary>
        /// Forces the box back to checked. Setting Checked raises this handler again, but with
        /// Checked true the branch is skipped, so it does not loop.
        /// </summary>
        private void checkTwitchDesktopCapture_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkTwitchDesktopCapture.Checked)
            {
                this.checkTwitchDesktopCapture.Checked = true;
                MessageBox.Show("Desktop Capture is currently the only available option. This is sufficient to record all of your game windows, and includes Video FX!");
            }
        }

        private void checkTwitchAudio_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        /// <summary>
        /// The scene editor executable is expected directly in the Inner Space folder; a message
        /// replaces the launch when it is missing.
        /// </summary>
        private void buttonLaunchSceneEditor_Click(object sender, EventArgs e)
        {
            String SceneEditorPath = Program.ISPath + "\\ISXTwitchSceneEditor.exe";
            if (!File.Exists(SceneEditorPath))
            {
                MessageBox.Show("ISXTwitch is not installed to the Inner Space folder. Find the Download link via the link on this page!");
                return;
            }
            Process.Start(SceneEditorPath);
        }

        private void comboIntegrationType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the form modally; the using block disposes it after it closes.
        /// </summary>
        private void buttonTwitchStreamInfo_Click(object sender, EventArgs e)
        {
            using (var form = new TwitchStreamInfoForm())
            {
                form.ShowDialog();
            }
        }

       
        /// <summary>
        /// The components container owns toolTip1, which is created with this.components in
        /// InitializeComponent, so disposing the container releases it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control. The CheckedChanged handlers wired here are already
        /// active when the constructor calls ResetChanges, which is why most of them check Focused.
        /// The 1..200 bounds on the two NumericUpDown controls are the ones the FPS setters rely
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharacterSlotPage));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkSwitchEffect = new System.Windows.Forms.CheckBox();
            this.checkEffectOnHotkey = new System.Windows.Forms.CheckBox();
            this.ftlPicker1 = new ISBoxer_Toolkit.Controls.FTLPicker();
            this.radioMappedKey = new System.Windows.Forms.RadioButton();
            this.checkJambaStrobing = new System.Windows.Forms.CheckBox();
            this.radioBroadcast = new System.Windows.Forms.RadioButton();
            this.checkGenerateFollowMacro = new System.Windows.Forms.CheckBox();
            this.checkGenerateFocusTarget = new System.Windows.Forms.CheckBox();
            this.cpuPicker1 = new ISBoxer_Toolkit.Controls.CPUPicker();
            this.checkTwitchDesktopCapture = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.textWindowTitle = new System.Windows.Forms.TextBox();
            this.checkWindowTitle = new System.Windows.Forms.CheckBox();
            this.checkHotkeyGlobal = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboMappedKey = new System.Windows.Forms.ComboBox();
            this.labelMappedKey = new System.Windows.Forms.Label();
            this.keyMapPicker1 = new ISBoxer_Toolkit.Controls.KeyMapPicker();
            this.labelKeyMap = new System.Windows.Forms.Label();
            this.hotkeySwitchToEffect = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.numericBackgroundFPS = new System.Windows.Forms.NumericUpDown();
            this.checkBackgroundFPS = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericForegroundFPS = new System.Windows.Forms.NumericUpDown();
            this.checkForegroundFPS = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.variableKeystrokeInstances = new ISBoxer_Toolkit.Pages.Leaf.VariableKeystrokeInstancesLeafPage();
            this.tabTwitch = new System.Windows.Forms.TabPage();
            this.checkLoadOBSRemote = new System.Windows.Forms.CheckBox();
            this.buttonTwitchStreamInfo = new System.Windows.Forms.Button();
            this.buttonLaunchSceneEditor = new System.Windows.Forms.Button();
            this.groupBoxTwitchConfiguration = new System.Windows.Forms.GroupBox();
            this.hotkeyPushToTalk = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.label12 = new System.Windows.Forms.Label();
            this.checkTwitchMicrophone = new System.Windows.Forms.CheckBox();
            this.checkTwitchAdaptiveBitrate = new System.Windows.Forms.CheckBox();
            this.radioTwitchCPUHigh = new System.Windows.Forms.RadioButton();
            this.radioTwitchCPUMedium = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.radioTwitchCPULow = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.textTwitchKbps = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textTwitchTargetFPS = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textTwitchOutputResolution = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textTwitchSourceSize = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textTwitchSourceXY = new System.Windows.Forms.TextBox();
            this.checkTwitchAudio = new System.Windows.Forms.CheckBox();
            this.checkTwitchCursor = new System.Windows.Forms.CheckBox();
            this.linkTwitch = new System.Windows.Forms.LinkLabel();
            this.checkLoadTwitch = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgroundFPS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericForegroundFPS)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabTwitch.SuspendLayout();
            this.groupBoxTwitchConfiguration.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // checkSwitchEffect
            // 
            this.checkSwitchEffect.AutoSize = true;
            this.checkSwitchEffect.Location = new System.Drawing.Point(9, 29);
            this.checkSwitchEffect.Name = "checkSwitchEffect";
            this.checkSwitchEffect.Size = new System.Drawing.Size(182, 17);
            this.checkSwitchEffect.TabIndex = 18;
            this.checkSwitchEffect.Text = "When I switch to this character...";
            this.toolTip1.SetToolTip(this.checkSwitchEffect, "Check this box if you would like ISBoxer to automatically broadcast a keystroke, " +
        "or do a Mapped Key, when you switch to this character.");
            this.checkSwitchEffect.UseVisualStyleBackColor = true;
            this.checkSwitchEffect.CheckedChanged += new System.EventHandler(this.checkSwitchEffect_CheckedChanged);
            // 
            // checkEffectOnHotkey
            // 
            this.checkEffectOnHotkey.AutoSize = true;
            this.checkEffectOnHotkey.Location = new System.Drawing.Point(195, 29);
            this.checkEffectOnHotkey.Name = "checkEffectOnHotkey";
            this.checkEffectOnHotkey.Size = new System.Drawing.Size(209, 17);
            this.checkEffectOnHotkey.TabIndex = 20;
            this.checkEffectOnHotkey.Text = "and only when I use the above Hotkey";
            this.toolTip1.SetToolTip(this.checkEffectOnHotkey, "Check this box if the action configured below should only be taken if the Hotkey " +
        "above is pressed. Otherwise, Alt+Tab and mouse clicks also count.");
            this.checkEffectOnHotkey.UseVisualStyleBackColor = true;
            // 
            // ftlPicker1
            // 
            this.ftlPicker1.Location = new System.Drawing.Point(9, 208);
            this.ftlPicker1.Name = "ftlPicker1";
            this.ftlPicker1.Size = new System.Drawing.Size(167, 96);
            this.ftlPicker1.TabIndex = 1;
            this.toolTip1.SetToolTip(this.ftlPicker1, resources.GetString("ftlPicker1.ToolTip"));
            // 
            // radioMappedKey
            // 
            this.radioMappedKey.AutoSize = true;
            this.radioMappedKey.Location = new System.Drawing.Point(419, 22);
            this.radioMappedKey.Name = "radioMappedKey";
            this.radioMappedKey.Size = new System.Drawing.Size(121, 17);
            this.radioMappedKey.TabIndex = 15;
            this.radioMappedKey.TabStop = true;
            this.radioMappedKey.Text = "Do this Mapped Key";
            this.toolTip1.SetToolTip(this.radioMappedKey, "Perform a Mapped Key, specified below, as if you pressed the Hotkey");
            this.radioMappedKey.UseVisualStyleBackColor = true;
            this.radioMappedKey.CheckedChanged += new System.EventHandler(this.radioMappedKey_CheckedChanged);
            // 
            // checkJambaStrobing
            // 
            this.checkJambaStrobing.AutoSize = true;
            this.checkJambaStrobing.Location = new System.Drawing.Point(29, 90);
            this.checkJambaStrobing.Name = "checkJambaStrobing";
            this.checkJambaStrobing.Size = new System.Drawing.Size(131, 17);
            this.checkJambaStrobing.TabIndex = 14;
            this.checkJambaStrobing.Text = "... with Jamba strobing";
            this.toolTip1.SetToolTip(this.checkJambaStrobing, resources.GetString("checkJambaStrobing.ToolTip"));
            this.checkJambaStrobing.UseVisualStyleBackColor = true;
            // 
            // radioBroadcast
            // 
            this.radioBroadcast.AutoSize = true;
            this.radioBroadcast.Location = new System.Drawing.Point(6, 19);
            this.radioBroadcast.Name = "radioBroadcast";
            this.radioBroadcast.Size = new System.Drawing.Size(141, 17);
            this.radioBroadcast.TabIndex = 0;
            this.radioBroadcast.TabStop = true;
            this.radioBroadcast.Text = "Broadcast this keystroke";
            this.toolTip1.SetToolTip(this.radioBroadcast, "Broadcast a keystroke (specified by the box to the right) when I switch to this c" +
        "haracter");
            this.radioBroadcast.UseVisualStyleBackColor = true;
            this.radioBroadcast.CheckedChanged += new System.EventHandler(this.radioBroadcast_CheckedChanged);
            // 
            // checkGenerateFollowMacro
            // 
            this.checkGenerateFollowMacro.AutoSize = true;
            this.checkGenerateFollowMacro.Location = new System.Drawing.Point(6, 67);
            this.checkGenerateFollowMacro.Name = "checkGenerateFollowMacro";
            this.checkGenerateFollowMacro.Size = new System.Drawing.Size(317, 17);
            this.checkGenerateFollowMacro.TabIndex = 13;
            this.checkGenerateFollowMacro.Text = "World of Warcraft: Generate a Follow macro on this keystroke";
            this.toolTip1.SetToolTip(this.checkGenerateFollowMacro, "Generates a /follow macro bound in-game to the selected keystroke. This macro woul" +
        "d be combined with a generated Focus Target macro if also selected.");
            this.checkGenerateFollowMacro.UseVisualStyleBackColor = true;
            this.checkGenerateFollowMacro.CheckedChanged += new System.EventHandler(this.checkGenerateFollowMacro_CheckedChanged);
            // 
            // checkGenerateFocusTarget
            // 
            this.checkGenerateFocusTarget.AutoSize = true;
            this.checkGenerateFocusTarget.Location = new System.Drawing.Point(6, 45);
            this.checkGenerateFocusTarget.Name = "checkGenerateFocusTarget";
            this.checkGenerateFocusTarget.Size = new System.Drawing.Size(350, 17);
            this.checkGenerateFocusTarget.TabIndex = 12;
            this.checkGenerateFocusTarget.Text = "World of Warcraft: Generate a Focus Target macro on this keystroke";
            this.toolTip1.SetToolTip(this.checkGenerateFocusTarget, "Generates a /focus macro, bound in-game to the specified keystroke.");
            this.checkGenerateFocusTarget.UseVisualStyleBackColor = true;
            // 
            // cpuPicker1
            // 
            this.cpuPicker1.Location = new System.Drawing.Point(27, 50);
            this.cpuPicker1.Name = "cpuPicker1";
            this.cpuPicker1.ProcessorCount = 0;
            this.cpuPicker1.Size = new System.Drawing.Size(121, 114);
            this.cpuPicker1.TabIndex = 18;
            this.toolTip1.SetToolTip(this.cpuPicker1, resources.GetString("cpuPicker1.ToolTip"));
            // 
            // checkTwitchDesktopCapture
            // 
            this.checkTwitchDesktopCapture.AutoSize = true;
            this.checkTwitchDesktopCapture.Checked = true;
            this.checkTwitchDesktopCapture.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkTwitchDesktopCapture.Location = new System.Drawing.Point(6, 19);
            this.checkTwitchDesktopCapture.Name = "checkTwitchDesktopCapture";
            this.checkTwitchDesktopCapture.Size = new System.Drawing.Size(128, 17);
            this.checkTwitchDesktopCapture.TabIndex = 0;
            this.checkTwitchDesktopCapture.Text = "Use Desktop Capture";
            this.toolTip1.SetToolTip(this.checkTwitchDesktopCapture, "Twitch Streaming Integration ");
            this.checkTwitchDesktopCapture.UseVisualStyleBackColor = true;
            this.checkTwitchDesktopCapture.CheckedChanged += new System.EventHandler(this.checkTwitchDesktopCapture_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabTwitch);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(761, 438);
            this.tabControl1.TabIndex = 22;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.textWindowTitle);
            this.tabPage1.Controls.Add(this.checkWindowTitle);
            this.tabPage1.Controls.Add(this.checkSwitchEffect);
            this.tabPage1.Controls.Add(this.checkHotkeyGlobal);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.checkEffectOnHotkey);
            this.tabPage1.Controls.Add(this.ftlPicker1);
            this.tabPage1.Controls.Add(this.hotkeyControl1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(753, 412);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Switching";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textWindowTitle
            // 
            this.textWindowTitle.Location = new System.Drawing.Point(140, 161);
            this.textWindowTitle.Name = "textWindowTitle";
            this.textWindowTitle.Size = new System.Drawing.Size(454, 20);
            this.textWindowTitle.TabIndex = 22;
            this.toolTip1.SetToolTip(this.textWindowTitle, "ISBoxer will use this as the Window title. If this is enabled with \"*\" (no quotes)" +
        " as the custom window title, the game\'s original window title will be kept!");
            // 
            // checkWindowTitle
            // 
            this.checkWindowTitle.AutoSize = true;
            this.checkWindowTitle.Location = new System.Drawing.Point(15, 163);
            this.checkWindowTitle.Name = "checkWindowTitle";
            this.checkWindowTitle.Size = new System.Drawing.Size(119, 17);
            this.checkWindowTitle.TabIndex = 21;
            this.checkWindowTitle.Text = "Custom window title";
            this.checkWindowTitle.UseVisualStyleBackColor = true;
            this.checkWindowTitle.CheckedChanged += new System.EventHandler(this.checkWindowTitle_CheckedChanged);
            // 
            // checkHotkeyGlobal
            // 
            this.checkHotkeyGlobal.AutoSize = true;
            this.checkHotkeyGlobal.Location = new System.Drawing.Point(321, 6);
            this.checkHotkeyGlobal.Name = "checkHotkeyGlobal";
            this.checkHotkeyGlobal.Size = new System.Drawing.Size(253, 17);
            this.checkHotkeyGlobal.TabIndex = 3;
            this.checkHotkeyGlobal.Text = "... make this hotkey global (restricts usable keys)";
            this.checkHotkeyGlobal.UseVisualStyleBackColor = true;
            this.checkHotkeyGlobal.CheckedChanged += new System.EventHandler(this.checkHotkeyGlobal_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Hotkey to switch to this character";
            // 
            // hotkeyControl1
            // 
            this.hotkeyControl1.AllowInputDevices = true;
            this.hotkeyControl1.AllowRightModifiers = false;
            this.hotkeyControl1.Location = new System.Drawing.Point(177, 3);
            this.hotkeyControl1.Name = "hotkeyControl1";
            this.hotkeyControl1.Size = new System.Drawing.Size(138, 20);
            this.hotkeyControl1.TabIndex = 2;
            this.hotkeyControl1.TextBackColor = System.Drawing.SystemColors.Control;
            this.hotkeyControl1.Tooltip = null;
            this.hotkeyControl1.YesNo_WarningBeforeChanging = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Slot ID (\"FTL\") Modifiers";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.comboMappedKey);
            this.groupBox2.Controls.Add(this.labelMappedKey);
            this.groupBox2.Controls.Add(this.keyMapPicker1);
            this.groupBox2.Controls.Add(this.labelKeyMap);
            this.groupBox2.Controls.Add(this.radioMappedKey);
            this.groupBox2.Controls.Add(this.checkJambaStrobing);
            this.groupBox2.Controls.Add(this.radioBroadcast);
            this.groupBox2.Controls.Add(this.checkGenerateFollowMacro);
            this.groupBox2.Controls.Add(this.hotkeySwitchToEffect);
            this.groupBox2.Controls.Add(this.checkGenerateFocusTarget);
            this.groupBox2.Location = new System.Drawing.Point(9, 29);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(593, 126);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(367, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "- or -";
            // 
            // comboMappedKey
            // 
            this.comboMappedKey.FormattingEnabled = true;
            this.comboMappedKey.Location = new System.Drawing.Point(435, 98);
            this.comboMappedKey.Name = "comboMappedKey";
            this.comboMappedKey.Size = new System.Drawing.Size(150, 21);
            this.comboMappedKey.TabIndex = 19;
            // 
            // labelMappedKey
            // 
            this.labelMappedKey.AutoSize = true;
            this.labelMappedKey.Location = new System.Drawing.Point(416, 82);
            this.labelMappedKey.Name = "labelMappedKey";
            this.labelMappedKey.Size = new System.Drawing.Size(67, 13);
            this.labelMappedKey.TabIndex = 18;
            this.labelMappedKey.Text = "Mapped Key";
            // 
            // keyMapPicker1
            // 
            this.keyMapPicker1.Location = new System.Drawing.Point(435, 58);
            this.keyMapPicker1.Name = "keyMapPicker1";
            this.keyMapPicker1.Size = new System.Drawing.Size(150, 21);
            this.keyMapPicker1.TabIndex = 17;
            // 
            // labelKeyMap
            // 
            this.labelKeyMap.AutoSize = true;
            this.labelKeyMap.Location = new System.Drawing.Point(416, 42);
            this.labelKeyMap.Name = "labelKeyMap";
            this.labelKeyMap.Size = new System.Drawing.Size(49, 13);
            this.labelKeyMap.TabIndex = 16;
            this.labelKeyMap.Text = "Key Map";
            // 
            // hotkeySwitchToEffect
            // 
            this.hotkeySwitchToEffect.AllowInputDevices = true;
            this.hotkeySwitchToEffect.AllowRightModifiers = true;
            this.hotkeySwitchToEffect.Location = new System.Drawing.Point(146, 19);
            this.hotkeySwitchToEffect.Name = "hotkeySwitchToEffect";
            this.hotkeySwitchToEffect.Size = new System.Drawing.Size(138, 20);
            this.hotkeySwitchToEffect.TabIndex = 7;
            this.hotkeySwitchToEffect.TextBackColor = System.Drawing.SystemColors.Control;
            this.hotkeySwitchToEffect.Tooltip = null;
            this.hotkeySwitchToEffect.YesNo_WarningBeforeChanging = null;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cpuPicker1);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.numericBackgroundFPS);
            this.tabPage2.Controls.Add(this.checkBackgroundFPS);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.numericForegroundFPS);
            this.tabPage2.Controls.Add(this.checkForegroundFPS);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(753, 412);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Performance";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(374, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "If you\'re not sure, it\'s safest to leave it default, or use the CPU Strategy Wiza" +
    "rd";
            // 
            // numericBackgroundFPS
            // 
            this.numericBackgroundFPS.Location = new System.Drawing.Point(208, 196);
            this.numericBackgroundFPS.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericBackgroundFPS.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericBackgroundFPS.Name = "numericBackgroundFPS";
            this.numericBackgroundFPS.Size = new System.Drawing.Size(43, 20);
            this.numericBackgroundFPS.TabIndex = 23;
            this.numericBackgroundFPS.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkBackgroundFPS
            // 
            this.checkBackgroundFPS.AutoSize = true;
            this.checkBackgroundFPS.Location = new System.Drawing.Point(27, 196);
            this.checkBackgroundFPS.Name = "checkBackgroundFPS";
            this.checkBackgroundFPS.Size = new System.Drawing.Size(177, 17);
            this.checkBackgroundFPS.TabIndex = 22;
            this.checkBackgroundFPS.Text = "Limit framerate in background to";
            this.checkBackgroundFPS.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "CPU Cores";
            // 
            // numericForegroundFPS
            // 
            this.numericForegroundFPS.Location = new System.Drawing.Point(208, 170);
            this.numericForegroundFPS.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericForegroundFPS.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericForegroundFPS.Name = "numericForegroundFPS";
            this.numericForegroundFPS.Size = new System.Drawing.Size(43, 20);
            this.numericForegroundFPS.TabIndex = 21;
            this.numericForegroundFPS.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkForegroundFPS
            // 
            this.checkForegroundFPS.AutoSize = true;
            this.checkForegroundFPS.Location = new System.Drawing.Point(27, 171);
            this.checkForegroundFPS.Name = "checkForegroundFPS";
            this.checkForegroundFPS.Size = new System.Drawing.Size(171, 17);
            this.checkForegroundFPS.TabIndex = 20;
            this.checkForegroundFPS.Text = "Limit framerate in foreground to";
            this.checkForegroundFPS.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.variableKeystrokeInstances);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(753, 412);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Variable Keystrokes";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // variableKeystrokeInstances
            // 
            this.variableKeystrokeInstances.AllowDrop = true;
            this.variableKeystrokeInstances.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variableKeystrokeInstances.Location = new System.Drawing.Point(3, 3);
            this.variableKeystrokeInstances.Name = "variableKeystrokeInstances";
            this.variableKeystrokeInstances.Size = new System.Drawing.Size(747, 406);
            this.variableKeystrokeInstances.TabIndex = 0;
            this.variableKeystrokeInstances.TabStop = false;
            // 
            // tabTwitch
            // 
            this.tabTwitch.Controls.Add(this.checkLoadOBSRemote);
            this.tabTwitch.Controls.Add(this.buttonTwitchStreamInfo);
            this.tabTwitch.Controls.Add(this.buttonLaunchSceneEditor);
            this.tabTwitch.Controls.Add(this.groupBoxTwitchConfiguration);
            this.tabTwitch.Controls.Add(this.linkTwitch);
            this.tabTwitch.Controls.Add(this.checkLoadTwitch);
            this.tabTwitch.Location = new System.Drawing.Point(4, 22);
            this.tabTwitch.Name = "tabTwitch";
            this.tabTwitch.Padding = new System.Windows.Forms.Padding(3);
            this.tabTwitch.Size = new System.Drawing.Size(753, 412);
            this.tabTwitch.TabIndex = 3;
            this.tabTwitch.Text = "Streaming Integration";
            this.tabTwitch.UseVisualStyleBackColor = true;
            // 
            // checkLoadOBSRemote
            // 
            this.checkLoadOBSRemote.AutoSize = true;
            this.checkLoadOBSRemote.Location = new System.Drawing.Point(18, 16);
            this.checkLoadOBSRemote.Name = "checkLoadOBSRemote";
            this.checkLoadOBSRemote.Size = new System.Drawing.Size(487, 17);
            this.checkLoadOBSRemote.TabIndex = 33;
            this.checkLoadOBSRemote.Text = "Load Open Broadcaster Software Remote (OBSRemote) integration in this slot (NOT I" +
    "NSTALLED)";
            this.checkLoadOBSRemote.UseVisualStyleBackColor = true;
            // 
            // buttonTwitchStreamInfo
            // 
            this.buttonTwitchStreamInfo.Location = new System.Drawing.Point(253, 349);
            this.buttonTwitchStreamInfo.Name = "buttonTwitchStreamInfo";
            this.buttonTwitchStreamInfo.Size = new System.Drawing.Size(203, 23);
            this.buttonTwitchStreamInfo.TabIndex = 32;
            this.buttonTwitchStreamInfo.Text = "Configure ISBoxer.com stream listing";
            this.buttonTwitchStreamInfo.UseVisualStyleBackColor = true;
            this.buttonTwitchStreamInfo.Click += new System.EventHandler(this.buttonTwitchStreamInfo_Click);
            // 
            // buttonLaunchSceneEditor
            // 
            this.buttonLaunchSceneEditor.Location = new System.Drawing.Point(37, 349);
            this.buttonLaunchSceneEditor.Name = "buttonLaunchSceneEditor";
            this.buttonLaunchSceneEditor.Size = new System.Drawing.Size(198, 23);
            this.buttonLaunchSceneEditor.TabIndex = 30;
            this.buttonLaunchSceneEditor.Text = "Launch ISXTwitch Scene Editor";
            this.buttonLaunchSceneEditor.UseVisualStyleBackColor = true;
            this.buttonLaunchSceneEditor.Click += new System.EventHandler(this.buttonLaunchSceneEditor_Click);
            // 
            // groupBoxTwitchConfiguration
            // 
            this.groupBoxTwitchConfiguration.Controls.Add(this.hotkeyPushToTalk);
            this.groupBoxTwitchConfiguration.Controls.Add(this.label12);
            this.groupBoxTwitchConfiguration.Controls.Add(this.checkTwitchMicrophone);
            this.groupBoxTwitchConfiguration.Controls.Add(this.checkTwitchAdaptiveBitrate);
            this.groupBoxTwitchConfiguration.Controls.Add(this.radioTwitchCPUHigh);
            this.groupBoxTwitchConfiguration.Controls.Add(this.radioTwitchCPUMedium);
            this.groupBoxTwitchConfiguration.Controls.Add(this.label11);
            this.groupBoxTwitchConfiguration.Controls.Add(this.radioTwitchCPULow);
            this.groupBoxTwitchConfiguration.Controls.Add(this.label10);
            this.groupBoxTwitchConfiguration.Controls.Add(this.textTwitchKbps);
            this.groupBoxTwitchConfiguration.Controls.Add(this.label9);
            this.groupBoxTwitchConfiguration.Controls.Add(this.textTwitchTargetFPS);
            this.groupBoxTwitchConfiguration.Controls.Add(this.label8);
            this.groupBoxTwitchConfiguration.Controls.Add(this.textTwitchOutputResolution);
            this.groupBoxTwitchConfiguration.Controls.Add(this.groupBox3);
            this.groupBoxTwitchConfiguration.Controls.Add(this.checkTwitchAudio);
            this.groupBoxTwitchConfiguration.Controls.Add(this.checkTwitchCursor);
            this.groupBoxTwitchConfiguration.Controls.Add(this.checkTwitchDesktopCapture);
            this.groupBoxTwitchConfiguration.Location = new System.Drawing.Point(39, 88);
            this.groupBoxTwitchConfiguration.Name = "groupBoxTwitchConfiguration";
            this.groupBoxTwitchConfiguration.Size = new System.Drawing.Size(416, 255);
            this.groupBoxTwitchConfiguration.TabIndex = 29;
            this.groupBoxTwitchConfiguration.TabStop = false;
            this.groupBoxTwitchConfiguration.Text = "Stream configuration";
            // 
            // hotkeyPushToTalk
            // 
            this.hotkeyPushToTalk.AllowInputDevices = false;
            this.hotkeyPushToTalk.AllowRightModifiers = true;
            this.hotkeyPushToTalk.Location = new System.Drawing.Point(206, 41);
            this.hotkeyPushToTalk.Name = "hotkeyPushToTalk";
            this.hotkeyPushToTalk.Size = new System.Drawing.Size(119, 20);
            this.hotkeyPushToTalk.TabIndex = 15;
            this.hotkeyPushToTalk.TextBackColor = System.Drawing.SystemColors.Control;
            this.hotkeyPushToTalk.Tooltip = null;
            this.hotkeyPushToTalk.YesNo_WarningBeforeChanging = null;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(48, 44);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(152, 13);
            this.label12.TabIndex = 14;
            this.label12.Text = "Push-to-Talk Hotkey (key only)";
            // 
            // checkTwitchMicrophone
            // 
            this.checkTwitchMicrophone.AutoSize = true;
            this.checkTwitchMicrophone.Location = new System.Drawing.Point(261, 19);
            this.checkTwitchMicrophone.Name = "checkTwitchMicrophone";
            this.checkTwitchMicrophone.Size = new System.Drawing.Size(97, 17);
            this.checkTwitchMicrophone.TabIndex = 13;
            this.checkTwitchMicrophone.Text = "(+ Microphone)";
            this.checkTwitchMicrophone.UseVisualStyleBackColor = true;
            // 
            // checkTwitchAdaptiveBitrate
            // 
            this.checkTwitchAdaptiveBitrate.AutoSize = true;
            this.checkTwitchAdaptiveBitrate.Location = new System.Drawing.Point(296, 194);
            this.checkTwitchAdaptiveBitrate.Name = "checkTwitchAdaptiveBitrate";
            this.checkTwitchAdaptiveBitrate.Size = new System.Drawing.Size(101, 17);
            this.checkTwitchAdaptiveBitrate.TabIndex = 12;
            this.checkTwitchAdaptiveBitrate.Text = "Adaptive Bitrate";
            this.checkTwitchAdaptiveBitrate.UseVisualStyleBackColor = true;
            // 
            // radioTwitchCPUHigh
            // 
            this.radioTwitchCPUHigh.AutoSize = true;
            this.radioTwitchCPUHigh.Location = new System.Drawing.Point(322, 227);
            this.radioTwitchCPUHigh.Name = "radioTwitchCPUHigh";
            this.radioTwitchCPUHigh.Size = new System.Drawing.Size(47, 17);
            this.radioTwitchCPUHigh.TabIndex = 11;
            this.radioTwitchCPUHigh.TabStop = true;
            this.radioTwitchCPUHigh.Text = "High";
            this.radioTwitchCPUHigh.UseVisualStyleBackColor = true;
            // 
            // radioTwitchCPUMedium
            // 
            this.radioTwitchCPUMedium.AutoSize = true;
            this.radioTwitchCPUMedium.Location = new System.Drawing.Point(254, 227);
            this.radioTwitchCPUMedium.Name = "radioTwitchCPUMedium";
            this.radioTwitchCPUMedium.Size = new System.Drawing.Size(62, 17);
            this.radioTwitchCPUMedium.TabIndex = 10;
            this.radioTwitchCPUMedium.TabStop = true;
            this.radioTwitchCPUMedium.Text = "Medium";
            this.radioTwitchCPUMedium.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(136, 227);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "CPU Usage";
            // 
            // radioTwitchCPULow
            // 
            this.radioTwitchCPULow.AutoSize = true;
            this.radioTwitchCPULow.Location = new System.Drawing.Point(206, 227);
            this.radioTwitchCPULow.Name = "radioTwitchCPULow";
            this.radioTwitchCPULow.Size = new System.Drawing.Size(45, 17);
            this.radioTwitchCPULow.TabIndex = 8;
            this.radioTwitchCPULow.TabStop = true;
            this.radioTwitchCPULow.Text = "Low";
            this.radioTwitchCPULow.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(83, 195);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(117, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "Maximum Bitrate (Kbps)";
            // 
            // textTwitchKbps
            // 
            this.textTwitchKbps.Location = new System.Drawing.Point(206, 192);
            this.textTwitchKbps.Name = "textTwitchKbps";
            this.textTwitchKbps.Size = new System.Drawing.Size(82, 20);
            this.textTwitchKbps.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(137, 169);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(61, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Target FPS";
            // 
            // textTwitchTargetFPS
            // 
            this.textTwitchTargetFPS.Location = new System.Drawing.Point(206, 166);
            this.textTwitchTargetFPS.Name = "textTwitchTargetFPS";
            this.textTwitchTargetFPS.Size = new System.Drawing.Size(82, 20);
            this.textTwitchTargetFPS.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 143);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(172, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Stream Resolution (Width x Height)";
            // 
            // textTwitchOutputResolution
            // 
            this.textTwitchOutputResolution.Location = new System.Drawing.Point(206, 140);
            this.textTwitchOutputResolution.Name = "textTwitchOutputResolution";
            this.textTwitchOutputResolution.Size = new System.Drawing.Size(82, 20);
            this.textTwitchOutputResolution.TabIndex = 4;
            this.textTwitchOutputResolution.Leave += new System.EventHandler(this.textTwitchOutputResolution_Leave);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.textTwitchSourceSize);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textTwitchSourceXY);
            this.groupBox3.Location = new System.Drawing.Point(81, 62);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(224, 72);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Capture area";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Size (Width x Height)";
            // 
            // textTwitchSourceSize
            // 
            this.textTwitchSourceSize.Location = new System.Drawing.Point(125, 45);
            this.textTwitchSourceSize.Name = "textTwitchSourceSize";
            this.textTwitchSourceSize.Size = new System.Drawing.Size(82, 20);
            this.textTwitchSourceSize.TabIndex = 2;
            this.textTwitchSourceSize.Leave += new System.EventHandler(this.textTwitchSourceSize_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(49, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Top Left (x,y)";
            // 
            // textTwitchSourceXY
            // 
            this.textTwitchSourceXY.Location = new System.Drawing.Point(125, 22);
            this.textTwitchSourceXY.Name = "textTwitchSourceXY";
            this.textTwitchSourceXY.Size = new System.Drawing.Size(81, 20);
            this.textTwitchSourceXY.TabIndex = 0;
            this.textTwitchSourceXY.Leave += new System.EventHandler(this.textTwitchSourceXY_Leave);
            // 
            // checkTwitchAudio
            // 
            this.checkTwitchAudio.AutoSize = true;
            this.checkTwitchAudio.Location = new System.Drawing.Point(202, 19);
            this.checkTwitchAudio.Name = "checkTwitchAudio";
            this.checkTwitchAudio.Size = new System.Drawing.Size(53, 17);
            this.checkTwitchAudio.TabIndex = 2;
            this.checkTwitchAudio.Text = "Audio";
            this.checkTwitchAudio.UseVisualStyleBackColor = true;
            this.checkTwitchAudio.CheckedChanged += new System.EventHandler(this.checkTwitchAudio_CheckedChanged);
            // 
            // checkTwitchCursor
            // 
            this.checkTwitchCursor.AutoSize = true;
            this.checkTwitchCursor.Location = new System.Drawing.Point(140, 19);
            this.checkTwitchCursor.Name = "checkTwitchCursor";
            this.checkTwitchCursor.Size = new System.Drawing.Size(56, 17);
            this.checkTwitchCursor.TabIndex = 1;
            this.checkTwitchCursor.Text = "Cursor";
            this.checkTwitchCursor.UseVisualStyleBackColor = true;
            // 
            // linkTwitch
            // 
            this.linkTwitch.AutoSize = true;
            this.linkTwitch.Location = new System.Drawing.Point(36, 65);
            this.linkTwitch.Name = "linkTwitch";
            this.linkTwitch.Size = new System.Drawing.Size(417, 13);
            this.linkTwitch.TabIndex = 28;
            this.linkTwitch.TabStop = true;
            this.linkTwitch.Text = "Streaming integration requires a separate free download. Click here for more info" +
    "rmation";
            this.linkTwitch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTwitch_LinkClicked_1);
            // 
            // checkLoadTwitch
            // 
            this.checkLoadTwitch.AutoSize = true;
            this.checkLoadTwitch.Location = new System.Drawing.Point(18, 43);
            this.checkLoadTwitch.Name = "checkLoadTwitch";
            this.checkLoadTwitch.Size = new System.Drawing.Size(330, 17);
            this.checkLoadTwitch.TabIndex = 27;
            this.checkLoadTwitch.Text = "Load Twitch Streaming integration in this slot (NOT INSTALLED)";
            this.checkLoadTwitch.UseVisualStyleBackColor = true;
            this.checkLoadTwitch.CheckedChanged += new System.EventHandler(this.checkLoadTwitch_CheckedChanged);
            // 
            // CharacterSlotPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl1);
            this.Name = "CharacterSlotPage";
            this.Size = new System.Drawing.Size(761, 438);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgroundFPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericForegroundFPS)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabTwitch.ResumeLayout(false);
            this.tabTwitch.PerformLayout();
            this.groupBoxTwitchConfiguration.ResumeLayout(false);
            this.groupBoxTwitchConfiguration.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
