/*
 * Builds a complete multi-window setup from the choices held by a QuickSetupWizard41: a new
 * CharacterSet with one slot per wizard character, plus the characters, key maps, menus, repeater
 * profile, macro sets, relay groups and variable keystrokes it needs in Program.ToolkitProfile.
 * Generate is the single entry point. It calls the other helpers in a fixed order and ends with
 * Program.DelayedLoad. Most helpers find an object by name and create it only when absent, so
 * running the wizard again reuses earlier objects instead of duplicating them. Standard key maps
 * are read once from embedded resources into a static cache shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Forms.Wizards;
using ISBoxer_Toolkit.Forms.Wizards.QuickSetup41;
using ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard;
using ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard;
using ISBoxer_Toolkit.Controls;

using ClickBarImage = ISBoxer_Toolkit.Configs.ClickBar.Image;
using Button = ISBoxer_Toolkit.Configs.MenuMan.Button;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

namespace ISBoxer_Toolkit
{
    //
    // QSW42Generator - the guts of Quick Setup Wizard 4.1
    //
    class QSW42Generator
    {
        /// <summary>
        /// The wizard whose pages supply every choice. Pages such as pgConfigStyle, pgGame and
        /// pgWindowLayout are read directly at the moment each helper runs, not captured up front,
        /// so the generator sees the page state as it stands during Generate.
        /// </summary>
        QuickSetupWizard41 Wizard;

        /// <summary>
        /// Only stores the wizard. Nothing is generated until Generate is called, and CharacterSet
        /// stays null until then.
        /// </summary>
        public QSW42Generator(QuickSetupWizard41 _Wizard)
        {
            Wizard = _Wizard;
        }

        /// <summary>
        /// Null until Generate runs; each Generate call replaces it with a new set. Most instance
        /// helpers, such as AddVirtualMappedKey, ApplyMenus and AddVariableKeystrokes, dereference
        /// it, so they can only be used after Generate has assigned it.
        /// </summary>
        public CharacterSet CharacterSet { get; private set; }

        public WindowLayout WindowLayout { get; private set; }

        public RepeaterProfile RepeaterProfile { get; private set; }

        /// <summary>
        /// Static cache filled by GetStandardKeyMap on its first call and shared by every generator
        /// for the life of the process. Once the dictionary exists it is never reloaded. A resource
        /// that failed to load on that first call therefore stays missing for every later request.
        /// </summary>
        public static Dictionary<QSWKeyMapEnum, KeyMap> StandardKeyMaps { get; private set; }


        /// <summary>
        /// Captured from the game page at the start of Generate. Later steps, including
        /// GenerateCharacters, ApplyKeyMap and ApplyVirtualFiles, branch on this value rather than
        /// re-reading the page.
        /// </summary>
        public KnownGameEnum KnownGame { get; private set; }
        /// <summary>
        /// Captured from the config-style page at the start of Generate. CreateMenuButtonSets reads
        /// it to pick the broadcasting toggle's first image, and the end of Generate reads it to
        /// decide whether to set an ExecuteOnLoad action.
        /// </summary>
        public bool BroadcastingDefaultsOn { get; private set; }

        /// <summary>
        /// Returns true only for the STO, CO and NW members of KnownGameEnum and false for every
        /// other value.
        /// </summary>
        public static bool GameIsCrypticStudios(KnownGameEnum game)
        {
            switch (game)
            {
                case KnownGameEnum.STO:
                case KnownGameEnum.CO:
                case KnownGameEnum.NW:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for six listed games. Generate uses the result to set both
        /// EnforceSingleWindowControl and EnforceSingleWindowControlTested on the new character
        /// set; for other games both are left as the new CharacterSet holds them.
        /// </summary>
        public static bool GameProhibitsMultipleWindowControl(KnownGameEnum game)
        {
            switch (game)
            {
                case KnownGameEnum.EVE:
                case KnownGameEnum.GW:
                case KnownGameEnum.GW2:
                case KnownGameEnum.PoE:
                case KnownGameEnum.Devilian:
                case KnownGameEnum.ArcheAge:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The opposite default from the two checks above: only WoW returns false, and every other
        /// value, including ones not listed anywhere here, returns true. Generate assigns the
        /// result to CharacterSet.LockForeground.
        /// </summary>
        public static bool GameNeedsLockForeground(KnownGameEnum game)
        {
            switch (game)
            {
                case KnownGameEnum.WoW:
                    return false;
		default:
		    return true;
            }
        }

        /// <summary>
        /// Registers the named images that menus refer to by string. Each name is checked with
        /// FindImage and added only when absent, so repeated runs add nothing new and an existing
        /// image with the same name keeps its own file and mask. The names must match exactly the
        /// ImageString values used in CreateMenuButtonSets.
        /// </summary>
        public static void AddImages()
        {
            if (ClickBarImage.FindImage("repeater on") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "repeater on", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Repeater On 2.png" };
                ClickBarImage.Images.Add(Image);
            }
            if (ClickBarImage.FindImage("repeater off") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "repeater off", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Repeater Off 2.png" };
                ClickBarImage.Images.Add(Image);
            }
            if (ClickBarImage.FindImage("repeater pressed") == null)
            {
                // The pressed variant reuses the same file as the matching 'on' image and differs
                // only by its ColorMask. The key map and formation pressed images below follow the
                // same pattern.
                ClickBarImage Image = new ClickBarImage() { Name = "repeater pressed", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Repeater On 2.png", ColorMask = new ARGBColor() { Alpha = 255, Red = 51, Green = 51, Blue = 51 } };
                ClickBarImage.Images.Add(Image);
            }

            // The 'on' and 'pressed' key map images are used by the hotkeys toggle button in the
            // ISB42 - Toggles button set; the 'off' image is registered here as well.
            if (ClickBarImage.FindImage("key maps on") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "key maps on", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Key Maps On.png" };
                ClickBarImage.Images.Add(Image);
            }
            if (ClickBarImage.FindImage("key maps off") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "key maps off", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Key Maps Off.png" };
                ClickBarImage.Images.Add(Image);
            }
            if (ClickBarImage.FindImage("key maps pressed") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "key maps pressed", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Key Maps On.png", ColorMask = new ARGBColor() { Alpha = 255, Red = 51, Green = 51, Blue = 51 } };
                ClickBarImage.Images.Add(Image);
            }

            // Formation images back the three buttons of the ISB42 - Formations button set, each
            // paired with a pressed variant added below.
            if (ClickBarImage.FindImage("4 pt star Formation") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "4 pt star Formation", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\4 pt star Formation.png" };
                ClickBarImage.Images.Add(Image);
            }
            if (ClickBarImage.FindImage("Flying V Formation") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "Flying V Formation", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Flying V Formation.png" };
                ClickBarImage.Images.Add(Image);
            }
            if (ClickBarImage.FindImage("Line Formation") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "Line Formation", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Line Formation.png" };
                ClickBarImage.Images.Add(Image);
            }

            if (ClickBarImage.FindImage("4 pt star Formation pressed") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "4 pt star Formation pressed", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\4 pt star Formation.png", ColorMask = new ARGBColor() { Alpha = 255, Red = 51, Green = 51, Blue = 51 } };
                ClickBarImage.Images.Add(Image);
            }
            if (ClickBarImage.FindImage("Flying V Formation pressed") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "Flying V Formation pressed", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Flying V Formation.png", ColorMask = new ARGBColor() { Alpha = 255, Red = 51, Green = 51, Blue = 51 } };
                ClickBarImage.Images.Add(Image);
            }
            if (ClickBarImage.FindImage("Line Formation pressed") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "Line Formation pressed", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\Line Formation.png", ColorMask = new ARGBColor() { Alpha = 255, Red = 51, Green = 51, Blue = 51 } };
                ClickBarImage.Images.Add(Image);
            }

            if (ClickBarImage.FindImage("ISBoxer logo") == null)
            {
                ClickBarImage Image = new ClickBarImage() { Name = "ISBoxer logo", Filename = Program.ISPath + @"\Scripts\ISBoxer Images\ISBoxer logo 48x48.png" };
                ClickBarImage.Images.Add(Image);
            }
        }

        //
        // AddVirtualMappedKey
        //  Adds a 'translated' reference from one Mapped Key to another
        //
        public void AddVirtualMappedKey(string original_keymap, string original_mappedkey, string new_keymap, string new_mappedkey)
        {
            // Records a name-to-name translation on the character set. Only strings are stored,
            // and nothing here checks that either key map or mapped key exists, so a misspelt name
            // is accepted silently. CharacterSet.VirtualMappedKeys is used as is, so the set must
            // already hold that list.
            VirtualMappedKey vmk = new VirtualMappedKey();
            vmk.FromMappedKey = new MappedKeyLooseRef() { KeyMapString = original_keymap, MappedKeyString = original_mappedkey, };
            vmk.ToMappedKey = new MappedKeyLooseRef() { KeyMapString = new_keymap, MappedKeyString = new_mappedkey, };
            // Appends without checking for an existing entry with the same source, so calling
            // ApplyVirtualization twice on one set would add every translation twice.
            this.CharacterSet.VirtualMappedKeys.Add(vmk);
        }

        //
        // ApplyVirtualization
        //  Translates the references in the Standard Tools KeyMaps to game-specific features in specific games
        //
        public void ApplyVirtualization()
        {
            // Points each '- Active Method' placeholder mapped key at one concrete implementation,
            // chosen from the game and the config-style page. For example, with FollowAssistMode
            // set to TargetSlot, 'Follow Me - Active Method' becomes 'Follow Me (Target Slot)' and
            // 'Assist Me - Active Method' becomes 'Assist Me (Target Slot)'. Generate calls this
            // after ApplyMenus, whose toggle buttons execute these placeholder names.
            if (this.KnownGame == KnownGameEnum.WoW)
            {
                // Only WoW uses the macro-based invite; every other game uses the variable
                // keystroke version, which depends on the 'Invite Team' variable keystroke added
                // in AddVariableKeystrokes.
                AddVirtualMappedKey("ISB42 - Party", "Invite Team - Active Method", "ISB42 - Party", "Invite Team (WoW Macro)");
            }
            else
            {
                AddVirtualMappedKey("ISB42 - Party", "Invite Team - Active Method", "ISB42 - Party", "Invite Team (Variable Keystroke)");
            }

            // Maps activation has no option and always targets all windows. The repeat toggle
            // below depends on the broadcasting toggle mode checkbox: checked targets all windows,
            // unchecked only the current window.
            AddVirtualMappedKey("ISB42 - Toggles", "Activate Maps - Active Method", "ISB42 - Toggles", "Activate Maps (all windows)");
            if (this.Wizard.pgConfigStyle.checkBroadcastingToggleMode.Checked)
            {
                AddVirtualMappedKey("ISB42 - Toggles", "Activate Repeat - Active Method", "ISB42 - Toggles", "Activate Repeat (all windows)");
            }
            else
            {
                AddVirtualMappedKey("ISB42 - Toggles", "Activate Repeat - Active Method", "ISB42 - Toggles", "Activate Repeat (current window)");
            }

            // Plain interact always uses the standard method. The auto variants below are either
            // pointed at a method or given a reference whose key map and mapped key strings are
            // both null.
            AddVirtualMappedKey("ISB42 - Party", "Interact with Target - Active Method", "ISB42 - Party", "Interact with Target - Standard");
            if (this.Wizard.pgConfigStyle.checkAutoInteract.Checked)
            {
                AddVirtualMappedKey("ISB42 - Party", "Auto-Interact with Target - Active Method", "ISB42 - Party", "Interact with Target - Standard");
            }
            else
            {
                // With the option off, the placeholder still gets a translation entry, but one
                // whose target names are null, rather than having no entry at all.
                AddVirtualMappedKey("ISB42 - Party", "Auto-Interact with Target - Active Method", null, null);
            }

            if (this.Wizard.pgConfigStyle.checkAutoAssist.Checked)
            {
                // Auto-assist points at another placeholder, 'Assist Me - Active Method', which
                // the switch below maps in turn according to FollowAssistMode.
                AddVirtualMappedKey("ISB42 - Party", "Auto-Assist Me - Active Method", "ISB42 - Party", "Assist Me - Active Method");
            }
            else
            {
                AddVirtualMappedKey("ISB42 - Party", "Auto-Assist Me - Active Method", null, null);
            }

            // The switch has no default. A FollowAssistMode outside these six values adds no
            // translation for either 'Follow Me - Active Method' or 'Assist Me - Active Method'.
            switch (this.Wizard.pgConfigStyle.FollowAssistMode)
            {
                case QSWFollowAssistModeEnum.DirectFTL:
                    AddVirtualMappedKey("ISB42 - Party", "Follow Me - Active Method", "ISB42 - Party", "Follow Me (Follow FTL + Slot ID Modifier)");
                    AddVirtualMappedKey("ISB42 - Party", "Assist Me - Active Method", "ISB42 - Party", "Assist Me (Assist FTL + Slot ID Modifier)");
                    break;
                case QSWFollowAssistModeEnum.DirectMain:
                    AddVirtualMappedKey("ISB42 - Party", "Follow Me - Active Method", "ISB42 - Party", "Follow Main (Single Keybind)");
                    AddVirtualMappedKey("ISB42 - Party", "Assist Me - Active Method", "ISB42 - Party", "Assist Main (Single Keybind)");
                    break;
                case QSWFollowAssistModeEnum.DirectSlot:
                    AddVirtualMappedKey("ISB42 - Party", "Follow Me - Active Method", "ISB42 - Party", "Follow Me (Follow Slot Variable Keystrokes)");
                    AddVirtualMappedKey("ISB42 - Party", "Assist Me - Active Method", "ISB42 - Party", "Assist Me (Assist Slot Variable Keystrokes)");
                    break;
                case QSWFollowAssistModeEnum.TargetPartyLeader:
                    AddVirtualMappedKey("ISB42 - Party", "Follow Me - Active Method", "ISB42 - Party", "Follow Leader (Target Party Leader)");
                    AddVirtualMappedKey("ISB42 - Party", "Assist Me - Active Method", "ISB42 - Party", "Assist Leader (Target Party Leader)");
                    break;
                case QSWFollowAssistModeEnum.TargetSlot:
                    AddVirtualMappedKey("ISB42 - Party", "Follow Me - Active Method", "ISB42 - Party", "Follow Me (Target Slot)");
                    AddVirtualMappedKey("ISB42 - Party", "Assist Me - Active Method", "ISB42 - Party", "Assist Me (Target Slot)");
                    break;
                case QSWFollowAssistModeEnum.WoWMacro:
                    AddVirtualMappedKey("ISB42 - Party", "Follow Me - Active Method", "ISB42 - Party", "Follow Me (WoW Macro)");
                    AddVirtualMappedKey("ISB42 - Party", "Assist Me - Active Method", "ISB42 - Party", "Assist Me (WoW Macro)");
                    break;
            }
        }

        /// <summary>
        /// The order of steps matters. Characters and slots come first because
        /// AddVariableKeystrokes reads each slot's FTLModifierString, key maps come before the
        /// combat hotkey edits and hotkeys, menus before virtualization, and the window layout is
        /// applied last so it can adjust the finished set. Program.DelayedLoad runs at the end.
        /// </summary>
        public void Generate()
        {
            // Both values are copied into properties first because later helpers read the
            // properties rather than the wizard pages.
            KnownGame = Wizard.pgGame.KnownGame;
            BroadcastingDefaultsOn = Wizard.pgConfigStyle.checkBroadcastDefaultsOn.Checked;

            // A fresh set for every run. The Slots list is created here because GenerateCharacters
            // appends to it without checking for null.
            CharacterSet = new CharacterSet();
            CharacterSet.Computer = Wizard.Computer;
            CharacterSet.Name = Wizard.pgCharacterSet.CharacterSetName;
            CharacterSet.Slots = new List<CharacterSet.Slot>();
            // The description ends with the current date formatted by the short date pattern of
            // the running culture.
            CharacterSet.Description = "Generated by ISBoxer 42 Quick Setup Wizard - " + DateTime.Now.ToShortDateString();
            CharacterSet.DisableVSync = true;
            CharacterSet.LockWindow = true;
	    // Uses the per-game rule above, so every game except WoW gets a locked foreground.
	    CharacterSet.LockForeground = GameNeedsLockForeground(KnownGame);

            // Add the icon images to the GlobalSettings
            AddImages();

            // Create the Characters and their Slots
            GenerateCharacters();

            // Variable keystrokes are added only for the StandardMMO and ProMMO styles. This has
            // to follow GenerateCharacters, since AddVariableKeystrokes indexes CharacterSet.Slots
            // to build the per-slot assist and follow defaults.
            switch (this.Wizard.pgConfigStyle.ConfigStyle)
            {
                case QSWStyleEnum.StandardMMO:
                case QSWStyleEnum.ProMMO:
                    AddVariableKeystrokes();
                    break;
            }

            // this is what is requested, right now.
            ApplyWoWMacroSets(false);

            // apply cryptic studios stuff
	    switch (KnownGame)
	    {
		// Just before this switch, the WoW macro set is loaded into the profile and its two combos
		// are updated for every game, but without being attached to the set. Only the WoW branch
		// below attaches it. The CO, STO and NW branches act only when the macro checkbox is set,
		// and games not listed add no macro set.
		case KnownGameEnum.CO:
                    if (this.Wizard.pgConfigStyle.checkCrypticMacros.Checked)
                    {
                        ApplyCOMacroSets();
                    }
		    break;
		case KnownGameEnum.STO:
                    if (this.Wizard.pgConfigStyle.checkCrypticMacros.Checked)
                    { 
			ApplySTOMacroSets();
		    }
		    break;
		case KnownGameEnum.NW:
                    if (this.Wizard.pgConfigStyle.checkCrypticMacros.Checked)
                    { 
                        ApplyNWMacroSets();
                    }
		    break;
		// The second call finds the set loaded by the first, reapplies the same two combos and
		// this time attaches it to the character set.
		case KnownGameEnum.WoW:
                    if (this.Wizard.pgConfigStyle.checkWoWMacros.Checked)
                    {
                         ApplyWoWMacroSets(true);
		    
                         // enable switch-to-on-focus
                         foreach (CharacterSet.Slot s in this.CharacterSet.Slots)
                         {
                            // Each slot switches to the JambaMaster mapped key in the Standard_WoW
                            // key map when it gains focus. These are names only; the key map
                            // itself is attached to the set later, in ApplyKeyMap, when the game
                            // is WoW.
                            s.SwitchToKeyMapString = KeyMapInfo.Standard_WoW.Name;
                            s.SwitchToMappedKeyString = "JambaMaster";
                            s.EffectType = CharacterSet.Slot.SwitchToEffectTypes.OnFocus;
                         }
                     }
		    break;
	    }

            // Both flags are set together, and only when the game is in the list above; other
            // games leave them as the new set holds them.
            if (GameProhibitsMultipleWindowControl(KnownGame))
            {
                CharacterSet.EnforceSingleWindowControl = true;
                CharacterSet.EnforceSingleWindowControlTested = true;
            }

            // Copy Repeater profile and apply to character set.
            ApplyRepeater();

            // Apply CPU Strategy
            ApplyCPUStrategy();

            // apply virtual files
            ApplyVirtualFiles();

            // Apply Relay Groups here
            ApplyGroups();

            // apply KeyMaps next -- before hotkeys
            ApplyKeyMaps();

            // Runs after ApplyKeyMaps. With combat broadcasting off, the set gets a new blacklist
            // holding one loose reference to the combat broadcast hotkeys key map by name,
            // replacing any list the set held. With it on, the hotkeys inside that key map are
            // edited instead.
            if (this.Wizard.pgConfigStyle.checkStandardMMOCombat.Checked == false)
            {
                CharacterSet.KeyMapWhiteOrBlackListType = RepeaterProfile.ListType.BlackList;
                CharacterSet.KeyMapWhiteOrBlackList = new List<KeyMapLooseRef>();
                CharacterSet.KeyMapWhiteOrBlackList.Add(new KeyMapLooseRef() { KeyMapString = KeyMapInfo.Standard_CombatBroadcastHotkeys.Name });
            }
            else
            {
                // Edits the profile's copy found by name. It is present only if ApplyKeyMaps added
                // it through GetStandardKeyMap or it already existed; when it is absent, all
                // hotkey edits are skipped.
                KeyMap cb = Program.ToolkitProfile.FindKeyMap(KeyMapInfo.Standard_CombatBroadcastHotkeys.Name);
                if (cb != null)
                {
                    // Each modifier checkbox decides, for its own twelve mapped keys named like
                    // 'Alt+1' through 'Alt+=', whether they receive a combo or a null. Comparing
                    // the three branches, the booleans of this ISKeyCombo constructor are Ctrl,
                    // Shift and Alt in that order, so (false, false, true) is Alt.
                    if (this.Wizard.pgConfigStyle.checkAlt.Checked)
                    {
                        UpdateHotkey(cb, "Alt+1", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D1))); 
                        UpdateHotkey(cb, "Alt+2", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D2))); 
                        UpdateHotkey(cb, "Alt+3", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D3))); 
                        UpdateHotkey(cb, "Alt+4", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D4))); 
                        UpdateHotkey(cb, "Alt+5", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D5))); 
                        UpdateHotkey(cb, "Alt+6", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D6))); 
                        UpdateHotkey(cb, "Alt+7", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D7))); 
                        UpdateHotkey(cb, "Alt+8", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D8))); 
                        UpdateHotkey(cb, "Alt+9", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D9))); 
                        UpdateHotkey(cb, "Alt+0", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.D0))); 
                        UpdateHotkey(cb, "Alt+-", new ISKeyCombo(false, false, true, ISKey.GetKeyName(System.Windows.Forms.Keys.OemMinus))); 
                        // The '=' key comes from VirtualKeys.OEMPlus, while the other eleven keys
                        // come from System.Windows.Forms.Keys.
                        UpdateHotkey(cb, "Alt+=", new ISKeyCombo(false, false, true, ISKey.GetKeyName(VirtualKeys.OEMPlus))); 
                    }
                    else
                    {
                        // The mapped keys are still visited when the modifier is unchecked; null
                        // is handed to UpdateHotkey as the combo for each of them.
                        UpdateHotkey(cb, "Alt+1", null);
                        UpdateHotkey(cb, "Alt+2", null);
                        UpdateHotkey(cb, "Alt+3", null);
                        UpdateHotkey(cb, "Alt+4", null);
                        UpdateHotkey(cb, "Alt+5", null);
                        UpdateHotkey(cb, "Alt+6", null);
                        UpdateHotkey(cb, "Alt+7", null);
                        UpdateHotkey(cb, "Alt+8", null);
                        UpdateHotkey(cb, "Alt+9", null);
                        UpdateHotkey(cb, "Alt+0", null);
                        UpdateHotkey(cb, "Alt+-", null);
                        UpdateHotkey(cb, "Alt+=", null);
                    }

                    // Same twelve-key pattern as the Alt block, with Ctrl first among the
                    // constructor flags.
                    if (this.Wizard.pgConfigStyle.checkCtrl.Checked)
                    {
                        UpdateHotkey(cb, "Ctrl+1", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D1))); 
                        UpdateHotkey(cb, "Ctrl+2", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D2))); 
                        UpdateHotkey(cb, "Ctrl+3", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D3))); 
                        UpdateHotkey(cb, "Ctrl+4", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D4))); 
                        UpdateHotkey(cb, "Ctrl+5", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D5))); 
                        UpdateHotkey(cb, "Ctrl+6", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D6))); 
                        UpdateHotkey(cb, "Ctrl+7", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D7))); 
                        UpdateHotkey(cb, "Ctrl+8", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D8))); 
                        UpdateHotkey(cb, "Ctrl+9", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D9))); 
                        UpdateHotkey(cb, "Ctrl+0", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D0))); 
                        UpdateHotkey(cb, "Ctrl+-", new ISKeyCombo(true, false, false, ISKey.GetKeyName(System.Windows.Forms.Keys.OemMinus))); 
                        UpdateHotkey(cb, "Ctrl+=", new ISKeyCombo(true, false, false, ISKey.GetKeyName(VirtualKeys.OEMPlus))); 
                    }
                    else
                    {
                        UpdateHotkey(cb, "Ctrl+1", null);
                        UpdateHotkey(cb, "Ctrl+2", null);
                        UpdateHotkey(cb, "Ctrl+3", null);
                        UpdateHotkey(cb, "Ctrl+4", null);
                        UpdateHotkey(cb, "Ctrl+5", null);
                        UpdateHotkey(cb, "Ctrl+6", null);
                        UpdateHotkey(cb, "Ctrl+7", null);
                        UpdateHotkey(cb, "Ctrl+8", null);
                        UpdateHotkey(cb, "Ctrl+9", null);
                        UpdateHotkey(cb, "Ctrl+0", null);
                        UpdateHotkey(cb, "Ctrl+-", null);
                        UpdateHotkey(cb, "Ctrl+=", null);
                    }

                    // Same twelve-key pattern again, with Shift as the second constructor flag.
                    if (this.Wizard.pgConfigStyle.checkShift.Checked)
                    {
                        UpdateHotkey(cb, "Shift+1", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D1))); 
                        UpdateHotkey(cb, "Shift+2", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D2))); 
                        UpdateHotkey(cb, "Shift+3", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D3))); 
                        UpdateHotkey(cb, "Shift+4", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D4))); 
                        UpdateHotkey(cb, "Shift+5", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D5))); 
                        UpdateHotkey(cb, "Shift+6", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D6))); 
                        UpdateHotkey(cb, "Shift+7", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D7))); 
                        UpdateHotkey(cb, "Shift+8", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D8))); 
                        UpdateHotkey(cb, "Shift+9", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D9))); 
                        UpdateHotkey(cb, "Shift+0", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.D0))); 
                        UpdateHotkey(cb, "Shift+-", new ISKeyCombo(false, true, false, ISKey.GetKeyName(System.Windows.Forms.Keys.OemMinus))); 
                        UpdateHotkey(cb, "Shift+=", new ISKeyCombo(false, true, false, ISKey.GetKeyName(VirtualKeys.OEMPlus))); 
                    }
                    else
                    {
                        UpdateHotkey(cb, "Shift+1", null);
                        UpdateHotkey(cb, "Shift+2", null);
                        UpdateHotkey(cb, "Shift+3", null);
                        UpdateHotkey(cb, "Shift+4", null);
                        UpdateHotkey(cb, "Shift+5", null);
                        UpdateHotkey(cb, "Shift+6", null);
                        UpdateHotkey(cb, "Shift+7", null);
                        UpdateHotkey(cb, "Shift+8", null);
                        UpdateHotkey(cb, "Shift+9", null);
                        UpdateHotkey(cb, "Shift+0", null);
                        UpdateHotkey(cb, "Shift+-", null);
                        UpdateHotkey(cb, "Shift+=", null);
                    }
                }



            }

            // apply hotkeys
            ApplyHotkeys();

            // Apply Menus
            ApplyMenus();

            // Apply Virtual Keys
            ApplyVirtualization();
            
            // Apply WindowLayout last
            ApplyWindowLayout();

            // if broadcasting is on by default -- activate it
            if (BroadcastingDefaultsOn)
            {
                // When broadcasting is on by default, loading the set executes the all-windows
                // repeat toggle from the Toggles key map, with Target "1". Otherwise ExecuteOnLoad
                // is left as the new set holds it.
                CharacterSet.ExecuteOnLoad = new MappedKeyExecuteAction()
                {
                    KeyMapString = KeyMapInfo.Standard_Toggles.Name,
                    MappedKeyString = "Activate Repeat (all windows)",
                    Target = "1",
                };
            }

            // Go ahead and apply the config
            Program.DelayedLoad();
        }

        /// <summary>
        /// Builds a placeholder mapped key with the given name and description and exactly one step
        /// whose action list is empty.
        /// </summary>
        MappedKey GenerateVirtualMappedKey(string name, string description)
        {
            MappedKey mk = new MappedKey();
            mk.Name = name;
            mk.Description = description;
            mk.Steps = new List<Step>();
            Step step = new Step() { Actions = new List<MappedKeyAction>() };
            mk.Steps.Add(step);
            return mk;
        }

        /// <summary>
        /// A lookup only: it returns the Pro_VirtualCombat key map from the profile, or null when
        /// none exists, and never creates one.
        /// </summary>
        KeyMap LocateVirtualCombat()
        {
            KeyMap km = Program.ToolkitProfile.FindKeyMap(KeyMapInfo.Pro_VirtualCombat.Name);
            if (km != null) { return km; }
            return null;
        }

        // Create the 'Virtual Combat' keymap with the entire universal combat keymap
        KeyMap GenerateVirtualCombat()
        {
            // Find-or-create. An existing key map is returned untouched, so the twelve mapped key
            // names below are used only when the map is first created. Those names then drive
            // GenerateCombatHotkeys and GenerateBlankClassKeyMap, which each create one mapped key
            // per entry here.
            KeyMap km = Program.ToolkitProfile.FindKeyMap(KeyMapInfo.Pro_VirtualCombat.Name);
            if (km != null) { return km; }

            km = new KeyMap();
            km.Name = KeyMapInfo.Pro_VirtualCombat.Name;
            km.Description = string.Empty;
            km.Mappings = new System.Collections.Generic.List<MappedKey>();
            km.UseFTLModifiers = false;
            km.Hold = false;
            km.Mode = MappedKeyMode.OnRelease;

            // generate a bunch of Virtual Mapped Keys
            km.Mappings.Add(GenerateVirtualMappedKey("DPS Rotation", string.Empty));
            // Every entry is an empty placeholder from GenerateVirtualMappedKey. The executable
            // content comes from class-specific key maps that carry the same names.
            km.Mappings.Add(GenerateVirtualMappedKey("AOE DPS Rotation", string.Empty));

            km.Mappings.Add(GenerateVirtualMappedKey("PVP DPS Rotation", string.Empty));
            km.Mappings.Add(GenerateVirtualMappedKey("PVP AOE DPS Rotation", string.Empty));
            km.Mappings.Add(GenerateVirtualMappedKey("Activate Proc", string.Empty));
            km.Mappings.Add(GenerateVirtualMappedKey("Interrupt", string.Empty));
            km.Mappings.Add(GenerateVirtualMappedKey("Stun", string.Empty));
            km.Mappings.Add(GenerateVirtualMappedKey("Ground AOE", string.Empty));
            km.Mappings.Add(GenerateVirtualMappedKey("Cooldowns", string.Empty));

            km.Mappings.Add(GenerateVirtualMappedKey("Panic", string.Empty));
            km.Mappings.Add(GenerateVirtualMappedKey("Taunt", string.Empty));
            km.Mappings.Add(GenerateVirtualMappedKey("Pull", string.Empty));

            // add it to the Toolkit profile
            Program.ToolkitProfile.KeyMaps.Add(km);

            // return it
            return km;
        }

        /// <summary>
        /// Find-or-create. For a new map, each mapped key of virtualCombat gets a same-named mapped
        /// key whose single action executes it in all windows; for example 'Taunt' here runs
        /// 'Taunt' in the Pro_VirtualCombat map with Target "all". virtualCombat must be non-null
        /// whenever the map does not yet exist, since its Mappings are enumerated.
        /// </summary>
        KeyMap GenerateCombatHotkeys(KeyMap virtualCombat)
        {
            KeyMap km = Program.ToolkitProfile.FindKeyMap(KeyMapInfo.Pro_CombatHotkeys.Name);
            if (km != null) { return km; }

            km = new KeyMap();
            km.Name = KeyMapInfo.Pro_CombatHotkeys.Name;
            km.Description = string.Empty;
            km.Mappings = new System.Collections.Generic.List<MappedKey>();
            km.UseFTLModifiers = false;
            km.Hold = false;
            km.Mode = MappedKeyMode.OnRelease;

            // generate an action for each, executing the virtual combat mapped key in all windows
            MappedKey mk;
            // The mirror is built only once, so names added to virtualCombat after this key map
            // exists are not reflected here on later runs.
            foreach (MappedKey vmk in virtualCombat.Mappings)
            {
                mk = new MappedKey();
                mk.Name = vmk.Name;
                mk.Mode = MappedKeyMode.Default;
                mk.Steps = new List<Step>();
                mk.Steps.Add(new Step() { Actions = new List<MappedKeyAction>() });
                // Steps[0] is the step added on the line above, which is the only step.
                mk.Steps[0].Actions.Add(new MappedKeyExecuteAction() {
                    KeyMapString = virtualCombat.Name,
                    MappedKeyString = vmk.Name,
                    Target = "all",
                });

                // add it
                km.Mappings.Add(mk);
            }
            
            // add it to the Toolkit profile
            Program.ToolkitProfile.KeyMaps.Add(km);

            // return it
            return km;
        }

        /// <summary>
        /// Returns a map already in the profile under this name even when virtualCombat is null.
        /// Otherwise a null virtualCombat yields null and nothing is created. A new map gets one
        /// mapped key per virtual combat name, each with a single empty step, ready for
        /// class-specific actions.
        /// </summary>
        KeyMap GenerateBlankClassKeyMap(string name, KeyMap virtualCombat)
        {
            KeyMap km = Program.ToolkitProfile.FindKeyMap(name);
            if (km != null) { return km; }
            if (virtualCombat == null) { return null; }

            km = new KeyMap();
            km.Name = name;
            km.Description = string.Empty;
            km.Mappings = new System.Collections.Generic.List<MappedKey>();
            km.UseFTLModifiers = false;
            km.Hold = false;
            km.Mode = MappedKeyMode.OnRelease;

            // generate a blank action for each virtual combat mapped key
            MappedKey mk;
            foreach (MappedKey vmk in virtualCombat.Mappings)
            {
                mk = new MappedKey();
                mk.Name = vmk.Name;
                mk.Mode = MappedKeyMode.Default;
                mk.Steps = new List<Step>();
                mk.Steps.Add(new Step() { Actions = new List<MappedKeyAction>() });
                
                // add it
                km.Mappings.Add(mk);
            }
            
            // add it to the Toolkit profile
            Program.ToolkitProfile.KeyMaps.Add(km);

            // return it
            return km;
        }

        /// <summary>
        /// Looks the mapped key up by name and returns quietly when it is missing, so a name absent
        /// from the key map simply receives no hotkey. Otherwise the combo is replaced with a new
        /// ISKeyCombo built from the one passed in.
        /// </summary>
        void UpdateHotkey(KeyMap km, string MappedKeyName, ISKeyCombo combo)
        {
            MappedKey mk = km.FindMappedKey(MappedKeyName);
            if (mk == null) { return; }
            mk.Combo = new ISKeyCombo(combo);
        }

        /// <summary>
        /// On the first call, the cache is built from two embedded resources. Every call then
        /// prefers a key map with the same name already in the profile. Only when none exists is
        /// the cached object itself added to the profile and returned, so the cache and profile
        /// then share one instance, and hotkey edits made through UpdateHotkey also change the
        /// cached map.
        /// </summary>
        public static KeyMap GetStandardKeyMap(QSWKeyMapEnum which)
        {
            if (StandardKeyMaps == null)
            {
                StandardKeyMaps = new Dictionary<QSWKeyMapEnum, KeyMap>();

                Box resourceBox = Box.DeserializeResource("ISBoxer 42.KeyMaps.Universal.xml");
                // The type check guards the unboxing. If the resource is missing or holds another
                // type, none of the eight entries below is added, and a later
                // StandardKeyMaps[which] lookup throws KeyNotFoundException from the dictionary
                // indexer.
                if (resourceBox != null && resourceBox.Is(typeof(List<KeyMap>)))
                {
                    List<KeyMap> list = resourceBox.UnboxObject<List<KeyMap>>();
                    if (list != null)
                    {
                        // List.Find returns null when no key map has the expected name, so an
                        // entry can exist with a null value. In that case temp.Name below throws
                        // NullReferenceException.
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_AlwaysOn, list.Find(q => q.Name == KeyMapInfo.Standard_AlwaysOn.Name));
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_BaseHotkeys, list.Find(q => q.Name == KeyMapInfo.Standard_BaseHotkeys.Name));
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_CombatBroadcast, list.Find(q => q.Name == KeyMapInfo.Standard_CombatBroadcast.Name));
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_CombatBroadcastHotkeys, list.Find(q => q.Name == KeyMapInfo.Standard_CombatBroadcastHotkeys.Name));
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_Party, list.Find(q => q.Name == KeyMapInfo.Standard_Party.Name));
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_Toggles, list.Find(q => q.Name == KeyMapInfo.Standard_Toggles.Name));
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_WoW, list.Find(q => q.Name == KeyMapInfo.Standard_WoW.Name));
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_CustomHotkeys, list.Find(q => q.Name == KeyMapInfo.Standard_CustomHotkeys.Name));
                    }
                }

                // This key map comes from its own resource holding a single KeyMap rather than a
                // list; when it fails to load, no Standard_ROTMG entry exists.
                resourceBox = Box.DeserializeResource("ISBoxer 42.KeyMap.Realm of the Mad God.xml");
                if (resourceBox != null && resourceBox.Is(typeof(KeyMap)))
                {
                    KeyMap km = resourceBox.UnboxObject<KeyMap>();
                    if (km != null)
                    {
                        StandardKeyMaps.Add(QSWKeyMapEnum.Standard_ROTMG, km);
                    }
                }
            }

            // return the generic one
            KeyMap temp = StandardKeyMaps[which];
            
            // see if it already exists
            KeyMap found = Program.ToolkitProfile.FindKeyMap(temp.Name);
            // The profile's copy wins, including any edits the user made to it, and the cached
            // object is not added a second time.
            if (found != null) { return found; }

            // add it to the Toolkit profile
            Program.ToolkitProfile.KeyMaps.Add(temp);

            // return it
            return temp;
        }

        KeyMap GenerateAlwaysOn()
        {
            // Thin wrapper; the same applies to the other Generate* methods below that call
            // GetStandardKeyMap with a single QSWKeyMapEnum value.
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_AlwaysOn);
        }

        /// <summary>
        /// A null key map is returned unchanged. Otherwise three mapped keys, found by name, get
        /// the wizard's hotkeys. Because the map may be an existing profile copy, running the
        /// wizard overwrites those three combos in it.
        /// </summary>
        KeyMap GenerateAlwaysOn_WithHotkeys()
        {
            KeyMap AlwaysOn = GenerateAlwaysOn();
            if (AlwaysOn == null) { return AlwaysOn; }

            UpdateHotkey(AlwaysOn, "Activate Maps", Wizard.pgConfigStyle.hotkeyToggleHotkeys.Hotkey);
            UpdateHotkey(AlwaysOn, "Activate Repeat", Wizard.pgConfigStyle.hotkeyToggleBroadcasting.Hotkey);
            UpdateHotkey(AlwaysOn, "Next window", Wizard.pgConfigStyle.hotkeyNextWindow.Hotkey);

            return AlwaysOn;
        }

        KeyMap GenerateBaseHotkeys()
        {
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_BaseHotkeys);
        }

        /// <summary>
        /// Same pattern as the always-on map. The hold-to-control keys are fixed at six, one per
        /// wizard hotkey field, whatever the number of characters.
        /// </summary>
        KeyMap GenerateBaseHotkeys_WithHotkeys()
        {
            KeyMap BaseHotkeys = GenerateBaseHotkeys();
            if (BaseHotkeys == null) { return BaseHotkeys; }

            UpdateHotkey(BaseHotkeys, "Assist Me", Wizard.pgConfigStyle.hotkeyAssist.Hotkey);
            UpdateHotkey(BaseHotkeys, "Follow Me", Wizard.pgConfigStyle.hotkeyFollow.Hotkey);
            UpdateHotkey(BaseHotkeys, "Interact with Target", Wizard.pgConfigStyle.hotkeyInteract.Hotkey);

            UpdateHotkey(BaseHotkeys, "Hold to Control 1", Wizard.pgConfigStyle.hotkeyHoldSlot1.Hotkey);
            UpdateHotkey(BaseHotkeys, "Hold to Control 2", Wizard.pgConfigStyle.hotkeyHoldSlot2.Hotkey);
            UpdateHotkey(BaseHotkeys, "Hold to Control 3", Wizard.pgConfigStyle.hotkeyHoldSlot3.Hotkey);
            UpdateHotkey(BaseHotkeys, "Hold to Control 4", Wizard.pgConfigStyle.hotkeyHoldSlot4.Hotkey);
            UpdateHotkey(BaseHotkeys, "Hold to Control 5", Wizard.pgConfigStyle.hotkeyHoldSlot5.Hotkey);
            UpdateHotkey(BaseHotkeys, "Hold to Control 6", Wizard.pgConfigStyle.hotkeyHoldSlot6.Hotkey);

            return BaseHotkeys;
        }

        KeyMap GenerateCombatBroadcastHotkeys()
        {
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_CombatBroadcastHotkeys);
        }

        KeyMap GenerateCombatBroadcast()
        {
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_CombatBroadcast);
        }

        KeyMap GenerateParty()
        {
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_Party);
        }

        KeyMap GenerateToggles()
        {
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_Toggles);
        }

        KeyMap GenerateCustomHotkeys()
        {
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_CustomHotkeys);
        }

        /// <summary>
        /// Uses the separately loaded single key map, so it depends on that second resource having
        /// loaded into the cache.
        /// </summary>
        KeyMap GenerateROTMG()
        {
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_ROTMG);
        }

        KeyMap GenerateWoW()
        {
            return GetStandardKeyMap(QSWKeyMapEnum.Standard_WoW);
        }

        /// <summary>
        /// Set-level attachment. kmi.QSWKeyMap picks the generator, and None means
        /// kmi.ExistingKeyMap is used as is. The combat broadcast, combat broadcast hotkeys, party
        /// and combat hotkey maps are always created in the profile, but they are attached to the
        /// set only when the style is not NonBroadcasting. The WoW map is attached only for WoW.
        /// The key map is returned in every case, attached or not.
        /// </summary>
        KeyMap ApplyKeyMap(KeyMapInfo kmi, KeyMap virtualCombat)
        {
            switch (kmi.QSWKeyMap)
            {
                case QSWKeyMapEnum.None:
                    // The existing key map is added without a null check.
                    CharacterSet.KeyMaps.Add(kmi.ExistingKeyMap);
                    return kmi.ExistingKeyMap;
                case QSWKeyMapEnum.Standard_AlwaysOn:
                    KeyMap AlwaysOn = GenerateAlwaysOn_WithHotkeys();
                    CharacterSet.KeyMaps.Add(AlwaysOn);
                    return AlwaysOn;
                case QSWKeyMapEnum.Standard_BaseHotkeys:
                    KeyMap BaseHotkeys = GenerateBaseHotkeys_WithHotkeys();
                    CharacterSet.KeyMaps.Add(BaseHotkeys);
                    return BaseHotkeys;
                case QSWKeyMapEnum.Standard_CombatBroadcastHotkeys:
                    // For NonBroadcasting the map is still generated into the profile; only the
                    // attachment to the set is skipped. The same holds for the next two cases and
                    // for Pro_CombatHotkeys.
                    KeyMap CBH = GenerateCombatBroadcastHotkeys();
                    if (Wizard.pgConfigStyle.ConfigStyle != QSWStyleEnum.NonBroadcasting)
                    {
                        CharacterSet.KeyMaps.Add(CBH);
                    }
                    return CBH;
                case QSWKeyMapEnum.Standard_CombatBroadcast:
                    KeyMap CB = GenerateCombatBroadcast();
                    if (Wizard.pgConfigStyle.ConfigStyle != QSWStyleEnum.NonBroadcasting)
                    {
                        CharacterSet.KeyMaps.Add(CB);
                    }
                    return CB;
                case QSWKeyMapEnum.Standard_Party:
                    KeyMap Party = GenerateParty();
                    if (Wizard.pgConfigStyle.ConfigStyle != QSWStyleEnum.NonBroadcasting)
                    {
                        CharacterSet.KeyMaps.Add(Party);
                    }
                    return Party;
                case QSWKeyMapEnum.Standard_Toggles:
                    KeyMap Toggles = GenerateToggles();
                    CharacterSet.KeyMaps.Add(Toggles);
                    return Toggles;
                case QSWKeyMapEnum.Standard_ROTMG:
                    KeyMap ROTMG = GenerateROTMG();
                    CharacterSet.KeyMaps.Add(ROTMG);
                    return ROTMG;
                case QSWKeyMapEnum.Standard_WoW:
                    KeyMap WoW = GenerateWoW();
                    if (KnownGame == KnownGameEnum.WoW)
                    {
                        CharacterSet.KeyMaps.Add(WoW);
                    }
                    return WoW;
                case QSWKeyMapEnum.Standard_CustomHotkeys:
                    KeyMap CH = GenerateCustomHotkeys();
                    CharacterSet.KeyMaps.Add(CH);
                    return CH;
                // A second virtual combat attachment through this path would add the same profile
                // instance again; ApplyKeyMaps handles this value itself and never passes it here.
                case QSWKeyMapEnum.Pro_VirtualCombat:
                    KeyMap VCombat = GenerateVirtualCombat();
                    CharacterSet.KeyMaps.Add(VCombat);
                    return VCombat;
                // The class-specific map is named by kmi.Name and is null when virtualCombat is
                // null and no map of that name exists; null is returned without being attached.
                case QSWKeyMapEnum.Pro_ClassSpecific:
                    KeyMap ClassSpecific = GenerateBlankClassKeyMap(kmi.Name, virtualCombat);
                    if (ClassSpecific != null)
                    {
                        CharacterSet.KeyMaps.Add(ClassSpecific);
                    }
                    return ClassSpecific; 
                case QSWKeyMapEnum.Pro_CombatHotkeys:
                    KeyMap CombatHotkeys = GenerateCombatHotkeys(virtualCombat);
                    if (Wizard.pgConfigStyle.ConfigStyle != QSWStyleEnum.NonBroadcasting)
                    {
                        CharacterSet.KeyMaps.Add(CombatHotkeys);
                    }
                    return CombatHotkeys;

                default:
                    // Any QSWKeyMapEnum value without a case ends here with
                    // NotImplementedException.
                    throw new NotImplementedException("Unhandled KeyMap generator: " + kmi.ToString());
            }
        }

        /// <summary>
        /// Character-level counterpart of the method above. It attaches to the character instead of
        /// the set and applies no style or game filter, so every generated map is added. It has no
        /// Standard_CustomHotkeys case, so that value throws NotImplementedException here.
        /// </summary>
        KeyMap ApplyKeyMap(Character c, KeyMapInfo kmi, KeyMap virtualCombat)
        {
            switch (kmi.QSWKeyMap)
            {
                case QSWKeyMapEnum.None:
                    c.KeyMaps.Add(kmi.ExistingKeyMap);
                    return kmi.ExistingKeyMap;
                case QSWKeyMapEnum.Standard_AlwaysOn:
                    KeyMap AlwaysOn = GenerateAlwaysOn_WithHotkeys();
                    c.KeyMaps.Add(AlwaysOn);
                    return AlwaysOn;
                case QSWKeyMapEnum.Standard_BaseHotkeys:
                    KeyMap BaseHotkeys = GenerateBaseHotkeys_WithHotkeys();
                    c.KeyMaps.Add(BaseHotkeys);
                    return BaseHotkeys;
                case QSWKeyMapEnum.Standard_CombatBroadcastHotkeys:
                    KeyMap CBH = GenerateCombatBroadcastHotkeys();
                    c.KeyMaps.Add(CBH);
                    return CBH;
                case QSWKeyMapEnum.Standard_CombatBroadcast:
                    KeyMap CB = GenerateCombatBroadcast();
                    c.KeyMaps.Add(CB);
                    return CB;
                case QSWKeyMapEnum.Standard_Party:
                    KeyMap Party = GenerateParty();
                    c.KeyMaps.Add(Party);
                    return Party;
                case QSWKeyMapEnum.Standard_Toggles:
                    KeyMap Toggles = GenerateToggles();
                    c.KeyMaps.Add(Toggles);
                    return Toggles;
                case QSWKeyMapEnum.Standard_ROTMG:
                    KeyMap ROTMG = GenerateROTMG();
                    c.KeyMaps.Add(ROTMG);
                    return ROTMG;
                case QSWKeyMapEnum.Standard_WoW:
                    KeyMap WoW = GenerateWoW();
                    c.KeyMaps.Add(WoW);
                    return WoW;
                case QSWKeyMapEnum.Pro_VirtualCombat:
                    KeyMap VCombat = GenerateVirtualCombat();
                    c.KeyMaps.Add(VCombat);
                    return VCombat;
                case QSWKeyMapEnum.Pro_ClassSpecific:
                    KeyMap ClassSpecific = GenerateBlankClassKeyMap(kmi.Name, virtualCombat);
                    if (ClassSpecific != null)
                    {
                        c.KeyMaps.Add(ClassSpecific);
                    }
                    return ClassSpecific; 
                case QSWKeyMapEnum.Pro_CombatHotkeys:
                    KeyMap CombatHotkeys = GenerateCombatHotkeys(virtualCombat);
                    c.KeyMaps.Add(CombatHotkeys);
                    return CombatHotkeys;

                default:
                    throw new NotImplementedException("Unhandled KeyMap generator: " + kmi.ToString());
            }
        }

        void ApplyKeyMaps()
        {
            // The set-level selection made on the config-style page; virtualCombat stays null
            // unless the list includes a Pro_VirtualCombat entry.
            List<KeyMapInfo> list = this.Wizard.pgConfigStyle.CharacterSetKeyMaps;
            KeyMap virtualCombat = null;

            // Two-pass in order to ensure that the combatalways etc are added in order
            List<KeyMapInfo> second_pass = new List<KeyMapInfo>();
            foreach (KeyMapInfo info in list)
            {
                // Virtual combat entries are handled in the first pass so that virtualCombat is
                // known before any class-specific or combat hotkey map needs it. For example, the
                // list [Toggles, CombatHotkeys, VirtualCombat] attaches VirtualCombat, then
                // Toggles, then CombatHotkeys, and CombatHotkeys receives a non-null
                // virtualCombat.
                if (info.QSWKeyMap == QSWKeyMapEnum.Pro_VirtualCombat)
                {
                    virtualCombat = GenerateVirtualCombat();
                    // Each Pro_VirtualCombat entry attaches the same find-or-create instance, so
                    // duplicate entries attach it more than once.
                    CharacterSet.KeyMaps.Add(virtualCombat);
                }
                else
                {
                    second_pass.Add(info);
            
                }
            }
            foreach (KeyMapInfo info in second_pass)
            {
                ApplyKeyMap(info, virtualCombat);
            }

            // for each character, add its KeyMaps (Class+Commander)
            foreach (CharacterInfo ci in Wizard.Characters)
            {
                // Relies on GenerateCharacters having run first, which creates a character under
                // this display name whenever none was found.
                Character temp_ci = Program.ToolkitProfile.FindCharacter(ci.DisplayName);
                // Each character's own selections go through the character-level ApplyKeyMap and
                // share the virtualCombat found in the first pass.
                foreach (KeyMapInfo info in ci.ApplyKeyMaps)
                {
                    this.ApplyKeyMap(temp_ci, info, virtualCombat);
                }

                // Commander Keymaps - in Pro MMO Combat - also inject a character-specific virtual key map to actually execute the keymap
                if (this.Wizard.pgConfigStyle.ConfigStyle == QSWStyleEnum.ProMMO)
                {
                    // a commander-only character gets a virtual mapping to execute their keymap...
                    if (ci.ApplyKeyMaps.Count == 1 && temp_ci.FindVirtualMappedKey(virtualCombat, null) == null)
                    {
                        // The character's list may be null, so it is created on first use.
                        if (temp_ci.VirtualMappedKeys == null)
                        {
                            temp_ci.VirtualMappedKeys = new List<VirtualMappedKey>();
                        }
                        temp_ci.VirtualMappedKeys.Add(new VirtualMappedKey()
                        {
                            FromMappedKey = new MappedKeyLooseRef() { KeyMap = virtualCombat },
                            ToMappedKey = new MappedKeyLooseRef() { KeyMapString = ci.ApplyKeyMaps[0].Name },
                        });
                    }
                }
            }

            RepairKeyMapsToggle();

        }

        /// <summary>
        /// Solid-color images are named '#' plus the color's Hex, so each distinct color is added
        /// to the global settings only once, with an empty filename and its ColorMask built from
        /// the color. Each call returns a new loose reference by name. For example, the four
        /// broadcast button sets make 144 calls with three colors, adding at most three images.
        /// </summary>
        ImageLooseRef GenerateColorFill(ARGBColor color)
        {
            ClickBarImage ExistingImage = Program.GlobalSettings.FindImage("#" + color.Hex);
            if (ExistingImage == null)
            {
                ExistingImage = new ClickBarImage()
                {
                    Border = 0,
                    Name = "#" + color.Hex,
                    ColorMask = new ARGBColor(color),
                    Filename = string.Empty,
                };
                Program.GlobalSettings.Images.Add(ExistingImage);
            }
            return new ImageLooseRef() { ImageString = "#" + color.Hex };
        }

        /// <summary>
        /// Find-or-create for three grid templates. An existing template of the same name is left
        /// exactly as it is. Frame sizes are set separately from button sizes: width equals buttons
        /// times button width plus margin times (buttons + 1), and height equals button height plus
        /// two margins. For example, Formations is 3×48 + 4×2 = 152 by 48 + 2×2 = 52.
        /// </summary>
        void CreateMenuTemplates()
        {
            Template Formations = Program.ToolkitProfile.FindMenuTemplate("Formations");
            if (Formations == null)
            {
                Formations = new Template()
                {
                    Name = "Formations",
                    Description = "Quick Setup Wizard 42 - Standard Formations Menu Template",
                    Type = TemplateType.Grid,

                    BackgroundColor = new ARGBColor() { Alpha = 0 },
                    Border = 0,
                    BorderColor = new ARGBColor() { Alpha = 0 },

                    buttonFontColor = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 },
                    buttonFontBold = 1,
                    buttonFontName = "Arial",
                    buttonFontSize = 12,
                    buttonBorder = 0,
                    buttonBorderColor = new ARGBColor() { Alpha = 255, Red = 0, Green = 204, Blue = 0 },
                    buttonBackgroundColor = new ARGBColor() { Alpha = 0 },

                    Grid_buttonMargin = new System.Drawing.Size(2, 2),
                    Alpha = 0.75f,
                    buttonSize = new System.Drawing.Size(48, 48),
                    NumButtons = 3,
                    Grid_Size = new System.Drawing.Size(3, 1),

                    frameSize = new System.Drawing.Size(152, 52),
                };
                Program.ToolkitProfile.MenuTemplates.Add(Formations);
            }

            // Two buttons: 2×48 + 3×2 = 102 wide and 52 high, following the same rule.
            Template Toggles = Program.ToolkitProfile.FindMenuTemplate("Toggles");
            if (Toggles == null)
            {
                Toggles = new Template()
                {
                    Name = "Toggles",
                    Description = "Quick Setup Wizard 42 - Standard Toggles Menu Template",
                    Type = TemplateType.Grid,

                    BackgroundColor = new ARGBColor() { Alpha = 0 },
                    Border = 0,
                    BorderColor = new ARGBColor() { Alpha = 0 },

                    buttonFontColor = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 },
                    buttonFontBold = 1,
                    buttonFontName = "Arial",
                    buttonFontSize = 12,
                    buttonBorder = 0,
                    buttonBorderColor = new ARGBColor() { Alpha = 255, Red = 0, Green = 204, Blue = 0 },
                    buttonBackgroundColor = new ARGBColor() { Alpha = 0 },

                    Grid_buttonMargin = new System.Drawing.Size(2, 2),
                    Alpha = 0.75f,
                    buttonSize = new System.Drawing.Size(48, 48),
                    NumButtons = 2,
                    Grid_Size = new System.Drawing.Size(2, 1),

                    frameSize = new System.Drawing.Size(102, 52),
                };
                Program.ToolkitProfile.MenuTemplates.Add(Toggles);
            }

            // Twelve buttons: 12×40 + 13×2 = 506 wide and 40 + 2×2 = 44 high, so changing
            // buttonSize or Grid_buttonMargin also requires updating frameSize.
            Template Standard = Program.ToolkitProfile.FindMenuTemplate("Standard");
            if (Standard == null)
            {
                Standard = new Template()
                {
                    Name = "Standard",
                    Description = "Quick Setup Wizard 42 - Standard 12-button Menu Template",
                    Type = TemplateType.Grid,

                    BackgroundColor = new ARGBColor() { Alpha = 0 },
                    Border = 0,
                    BorderColor = new ARGBColor() { Alpha = 0 },

                    buttonAlpha = 1.0f,
                    buttonFontColor = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 },
                    buttonFontBold = 1,
                    buttonFontName = "Arial",
                    buttonFontSize = 12,
                    buttonBorder = 2,
                    buttonBorderColor = new ARGBColor() { Alpha = 255, Red = 0, Green = 204, Blue = 0 },
                    buttonBackgroundColor = new ARGBColor() { Alpha = 0 },

                    Grid_buttonMargin = new System.Drawing.Size(2, 2),
                    Alpha = 0.25f,
                    buttonSize = new System.Drawing.Size(40, 40),
                    NumButtons = 12,
                    Grid_Size = new System.Drawing.Size(12, 1),

                    frameSize = new System.Drawing.Size(506, 44),
                };
                // The RIFT adjustment is applied only when the template is first created. The
                // numbers keep the rule above: 12×45 + 13×1 = 553 and 45 + 2×1 = 47.
                if (this.Wizard.pgGame.KnownGame == KnownGameEnum.RIFT)
                {
                    // Special case: make Standard buttons a little bigger in RIFT
                    Standard.Grid_buttonMargin = new System.Drawing.Size(1, 1);
                    Standard.buttonSize = new System.Drawing.Size(45, 45);
                    Standard.frameSize = new System.Drawing.Size(553, 47);
                }
                Program.ToolkitProfile.MenuTemplates.Add(Standard);
            }
        }

        /// <summary>
        /// Find-or-create by name; an existing hotkey set is not changed. A new set holds twelve
        /// hotkeys, each the prefix followed by one key name. The prefix is empty for the plain set
        /// or a modifier name followed by '+'.
        /// </summary>
        void CreateMenuHotkeySet(string name, string description, string prefix)
        {
            HotkeySet mhs = Program.ToolkitProfile.FindMenuHotkeySet(name);
            if (mhs == null)
            {
                // scan codes of the number row, 1 through =
                string[] scan_code_names = new string[]
                {
                    ISKey.GetScanCodeName(2u),
                    ISKey.GetScanCodeName(3u),
                    ISKey.GetScanCodeName(4u),
                    ISKey.GetScanCodeName(5u),
                    ISKey.GetScanCodeName(6u),
                    ISKey.GetScanCodeName(7u),
                    ISKey.GetScanCodeName(8u),
                    ISKey.GetScanCodeName(9u),
                    ISKey.GetScanCodeName(10u),
                    ISKey.GetScanCodeName(11u),
                    ISKey.GetScanCodeName(12u),
                    ISKey.GetScanCodeName(13u),
                };
                mhs = new HotkeySet() 
                {
                    Name = name,
                    Description = description,
                    Hotkeys = new List<FullISKeyCombo>(),
                };
                // The bound of 12 matches the twelve names in the array and the twelve buttons of
                // the Standard template and button sets.
                for (int i = 0; i < 12; i++)
                {
                    mhs.Hotkeys.Add(new FullISKeyCombo(prefix + scan_code_names[i]));
                }

                Program.ToolkitProfile.MenuHotkeySets.Add(mhs);
            }
        }

        /// <summary>
        /// The four names created here are the HotkeyLayout values the Standard menus in ApplyMenus
        /// refer to.
        /// </summary>
        void CreateMenuHotkeySets()
        {
            // Create standard 
            CreateMenuHotkeySet("Standard", "Quick Setup Wizard 42 - Standard 12-button Menu Hotkeys", string.Empty);
            CreateMenuHotkeySet("Standard SHIFT", "Quick Setup Wizard 42 - Standard 12-button Menu Hotkeys with SHIFT", ISKey.Shift + "+");
            CreateMenuHotkeySet("Standard ALT", "Quick Setup Wizard 42 - Standard 12-button Menu Hotkeys with ALT", ISKey.Alt + "+");
            CreateMenuHotkeySet("Standard CTRL", "Quick Setup Wizard 42 - Standard 12-button Menu Hotkeys with CTRL", ISKey.Ctrl + "+");
        }

        /// <summary>
        /// A null action list counts as no match. Only KeyMapAction items are compared, by
        /// KeyMapString with a case-insensitive invariant comparison, and keymap itself must be
        /// non-null because Equals is called on it.
        /// </summary>
        static bool StepHasKeyMapAction(Step step, string keymap)
        {
            if (step.Actions == null) { return false; }
            foreach (MappedKeyAction mka in step.Actions)
            {
                if (mka is KeyMapAction)
                {
                    KeyMapAction kma = mka as KeyMapAction;
                    if (keymap.Equals(kma.KeyMapString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                }      
            }
            return false;
        }

        public static void RepairKeyMapsToggle()
        {
        }

        /// <summary>
        /// Brings an existing broadcast button set in line with the current naming. b advances for
        /// every button, including skipped ones, so the n-th button always gets the n-th name. For
        /// example, with prefix ISKey.Shift + "+", the eleventh button gets that prefix followed by
        /// "-". The array holds twelve names, so a thirteenth qualifying button would index past
        /// its end.
        /// </summary>
        public static void RepairStandardBroadcastButtonSet(ButtonSet bs, string prefix)
        {
            string[] scan_code_names = new string[12]
                {
                    "1",
                    "2",
                    "3",
                    "4",
                    "5",
                    "6",
                    "7",
                    "8",
                    "9",
                    "0",
                    "-",
                    "=",
                };

            if (bs == null || bs.Buttons == null) { return; }
            int b = 0;
            foreach (Button button in bs.Buttons)
            {
                if (button.Actions != null && button.Actions.Count > 0)
                {
                    MappedKeyExecuteAction mkea = button.Actions[0] as MappedKeyExecuteAction;
                    if (mkea != null)
                    {
                        if (mkea.KeyMap == null)
                        {
                            // Only when no KeyMap object is bound: an empty key map string, or the
                            // older 'ISB42 - Combat Broadcasting' name in any letter case, is
                            // rewritten to 'ISB42 - Combat Broadcast'.
                            if (String.IsNullOrEmpty(mkea.KeyMapString) || mkea.KeyMapString.Equals("ISB42 - Combat Broadcasting", StringComparison.InvariantCultureIgnoreCase))
                            {
                                mkea.KeyMapString = "ISB42 - Combat Broadcast";
                            }
                        }
                        if (mkea.MappedKey == null)
                        {
                            // Compares the string after the possible rename above, so a button
                            // renamed there also gets its mapped key name reset. Buttons executing
                            // other key maps keep their mapped key.
                            if (mkea.KeyMapString.Equals("ISB42 - Combat Broadcast", StringComparison.InvariantCultureIgnoreCase))
                            {
                                mkea.MappedKeyString = prefix + scan_code_names[b];
                            }
                        }
                    }
                }
                b++;
            }
        }

        /// <summary>
        /// Find-or-create for the toggles and formations button sets; existing ones are left as
        /// they are. The four broadcast sets are created when missing and repaired otherwise.
        /// Buttons refer to key maps and mapped keys only by name. The toggles buttons execute '-
        /// Active Method' placeholders that ApplyVirtualization maps afterwards in Generate.
        /// </summary>
        void CreateMenuButtonSets()
        {
            ButtonSet Toggles = Program.ToolkitProfile.FindMenuButtonSet("ISB42 - Toggles");
            if (Toggles == null)
            {
                Toggles = new ButtonSet() 
                { 
                    Name = "ISB42 - Toggles", 
                    Description = "Quick Setup Wizard 42 - Standard Toggles Menu Buttons, i.e. Hotkeys and Broadcasting",
                    Buttons = new List<Button>(),
                };
                // Activate Maps
                Button Button0 = new Button()
                {
                    Border = 0,
                    Actions = new List<MappedKeyAction>(),
                    ButtonSet = "ISB42 - Toggles",
                    DisplayText = "Hotkeys toggle",
                    Mode = ActionMode.Split,
                    NumButton = 0,
                    UseImages = true,
                    Image = new ImageLooseRef() { ImageString = "key maps on" },
                    ImagePressed = new ImageLooseRef() { ImageString = "key maps pressed" },
                };
                // Target "self" executes the placeholder through its ApplyVirtualization
                // translation.
                Button0.Actions.Add(new MappedKeyExecuteAction()
                {
                    KeyMapString = "ISB42 - Toggles",
                    MappedKeyString = "Activate Maps - Active Method",
                    Target = "self",
                });
                // Activate Repeat
                Button Button1 = new Button()
                {
                    Border = 0,
                    Actions = new List<MappedKeyAction>(),
                    ButtonSet = "ISB42 - Toggles",
                    DisplayText = "Broadcasting toggle",
                    Mode = ActionMode.Split,
                    NumButton = 1,
                    UseImages = true,
                    Image = new ImageLooseRef() { ImageString = this.BroadcastingDefaultsOn ? "repeater on" : "repeater off" },
                    ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" },
                };
                // The broadcasting button's first image was chosen from BroadcastingDefaultsOn,
                // but only when the set is first created; later runs with a different default keep
                // the old image.
                Button1.Actions.Add(new MappedKeyExecuteAction()
                {
                    KeyMapString = "ISB42 - Toggles",
                    MappedKeyString = "Activate Repeat - Active Method",
                    Target = "self",
                });

                Toggles.Buttons.Add(Button0);
                Toggles.Buttons.Add(Button1);

                Program.ToolkitProfile.MenuButtonSets.Add(Toggles);
            }

            // create the 'formation' button set
            ButtonSet Formations = Program.ToolkitProfile.FindMenuButtonSet("ISB42 - Formations");
            if (Formations == null)
            {
                Formations = new ButtonSet() 
                { 
                    Name = "ISB42 - Formations", 
                    Description = "Quick Setup Wizard 42 - Standard Formations Menu Buttons for activating Flying V, 4-point Star, or Line formations",
                    Buttons = new List<Button>(),
                };
                Button Button0 = new Button()
                {
                    Border = 0,
                    Actions = new List<MappedKeyAction>(),
                    ButtonSet = "ISB42 - Formations",
                    DisplayText = "Flying V",
                    Mode = ActionMode.Split,
                    NumButton = 0,
                    UseImages = true,
                    Image = new ImageLooseRef() { ImageString = "Flying V Formation" },
                    ImagePressed = new ImageLooseRef() { ImageString = "Flying V Formation pressed" },
                };
                // Formation buttons execute mapped keys in 'ISB42 - Base Hotkeys' by name, so the
                // strings 'Flying V Formation', 'Star Formation' and 'Line Formation' must match
                // mapped keys in that key map.
                Button0.Actions.Add(new MappedKeyExecuteAction()
                {
                    KeyMapString = "ISB42 - Base Hotkeys",
                    MappedKeyString = "Flying V Formation",
                    Target = "self",
                });
                Button Button1 = new Button()
                {
                    Border = 0,
                    Actions = new List<MappedKeyAction>(),
                    ButtonSet = "ISB42 - Formations",
                    DisplayText = "Star",
                    Mode = ActionMode.Split,
                    NumButton = 1,
                    UseImages = true,
                    Image = new ImageLooseRef() { ImageString = "4 pt star Formation" },
                    ImagePressed = new ImageLooseRef() { ImageString = "4 pt star Formation pressed" },
                };
                Button1.Actions.Add(new MappedKeyExecuteAction()
                {
                    KeyMapString = "ISB42 - Base Hotkeys",
                    MappedKeyString = "Star Formation",
                    Target = "self",
                });
                Button Button2 = new Button()
                {
                    Border = 0,
                    Actions = new List<MappedKeyAction>(),
                    ButtonSet = "ISB42 - Formations",
                    DisplayText = "Line",
                    Mode = ActionMode.Split,
                    NumButton = 2,
                    UseImages = true,
                    Image = new ImageLooseRef() { ImageString = "Line Formation" },
                    ImagePressed = new ImageLooseRef() { ImageString = "Line Formation pressed" },
                };
                Button2.Actions.Add(new MappedKeyExecuteAction()
                {
                    KeyMapString = "ISB42 - Base Hotkeys",
                    MappedKeyString = "Line Formation",
                    Target = "self",
                });

                Formations.Buttons.Add(Button0);
                Formations.Buttons.Add(Button1);
                Formations.Buttons.Add(Button2);

                Program.ToolkitProfile.MenuButtonSets.Add(Formations);
            }

            // Create standard 
            ButtonSet StandardCB = Program.ToolkitProfile.FindMenuButtonSet("ISB42 - Standard Broadcast");
            // Button i executes the mapped key named by the i-th entry in 'ISB42 - Combat
            // Broadcast', so the tenth button (i = 9) executes '0'. Names are plain strings so
            // they match the mapped key names that the repair method writes.
            if (StandardCB == null)
            {
                // scan-code locale-independent number keys
                string[] scan_code_names = new string[12]
                {
                    "1",
                    "2",
                    "3",
                    "4",
                    "5",
                    "6",
                    "7",
                    "8",
                    "9",
                    "0",
                    "-",
                    "=",
                };

                StandardCB = new ButtonSet()
                {
                    Name = "ISB42 - Standard Broadcast",
                    Buttons = new List<Button>(),
                    Description = "Standard 12-button Menu - Combat Broadcasting",
                };
                for (int i = 0; i < 12; i++)
                {
                    // The three GenerateColorFill calls give every button the same plain, hover
                    // and pressed fills, each stored as one shared '#hex' image.
                    Button CBx = new Button()
                    {
                        Actions = new List<MappedKeyAction>(),
                        ButtonSet = StandardCB.Name,
                        Mode = ActionMode.Split,
                        NumButton = i,
                        UseImages = true,

                        Image = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 0, Green = 0, Blue = 0 }),
                        ImageHover = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 64, Green = 64, Blue = 64 }),
                        ImagePressed = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 96, Green = 96, Blue = 96 }),
                    };
                    CBx.Actions.Add(new MappedKeyExecuteAction()
                    {
                        KeyMapString = "ISB42 - Combat Broadcast",
                        MappedKeyString = scan_code_names[i],
                        Target = "self",
                    });
                    StandardCB.Buttons.Add(CBx);
                }

                Program.ToolkitProfile.MenuButtonSets.Add(StandardCB);
            }
            else
            {
                // An existing set is repaired with an empty prefix, so its mapped key names become
                // the plain key names.
                RepairStandardBroadcastButtonSet(StandardCB, string.Empty);
            }

            ButtonSet StandardCBShift = Program.ToolkitProfile.FindMenuButtonSet("ISB42 - Standard Broadcast SHIFT");
            if (StandardCBShift == null)
            {
                // scan-code locale-independent number keys
                string[] scan_code_names = new string[12]
                {
                    "1",
                    "2",
                    "3",
                    "4",
                    "5",
                    "6",
                    "7",
                    "8",
                    "9",
                    "0",
                    "-",
                    "=",
                };

                StandardCBShift = new ButtonSet()
                {
                    Name = "ISB42 - Standard Broadcast SHIFT",
                    Buttons = new List<Button>(),
                    Description = "Standard 12-button Menu - Combat Broadcasting",
                };
                for (int i = 0; i < 12; i++)
                {
                    Button CBx = new Button()
                    {
                        Actions = new List<MappedKeyAction>(),
                        ButtonSet = StandardCBShift.Name,
                        Mode = ActionMode.Split,
                        NumButton = i,
                        UseImages = true,

                        Image = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 0, Green = 0, Blue = 0 }),
                        ImageHover = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 64, Green = 64, Blue = 64 }),
                        ImagePressed = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 96, Green = 96, Blue = 96 }),
                    };
                    CBx.Actions.Add(new MappedKeyExecuteAction()
                    {
                        KeyMapString = "ISB42 - Combat Broadcast",
                        MappedKeyString = ISKey.Shift + "+" + scan_code_names[i],
                        Target = "self",
                    });
                    StandardCBShift.Buttons.Add(CBx);
                }

                Program.ToolkitProfile.MenuButtonSets.Add(StandardCBShift);
            }
            else
            {
                // The repair prefix matches the one used when creating this set, so repaired and
                // freshly created sets end up with the same mapped key names.
                RepairStandardBroadcastButtonSet(StandardCBShift, ISKey.Shift + "+");
            }

            ButtonSet StandardCBCtrl = Program.ToolkitProfile.FindMenuButtonSet("ISB42 - Standard Broadcast CTRL");
            if (StandardCBCtrl == null)
            {
                // scan-code locale-independent number keys
                string[] scan_code_names = new string[12]
                {
                    "1",
                    "2",
                    "3",
                    "4",
                    "5",
                    "6",
                    "7",
                    "8",
                    "9",
                    "0",
                    "-",
                    "=",
                };

                StandardCBCtrl = new ButtonSet()
                {
                    Name = "ISB42 - Standard Broadcast CTRL",
                    Buttons = new List<Button>(),
                    Description = "Standard 12-button Menu - Combat Broadcasting",
                };
                for (int i = 0; i < 12; i++)
                {
                    Button CBx = new Button()
                    {
                        Actions = new List<MappedKeyAction>(),
                        ButtonSet = StandardCBCtrl.Name,
                        Mode = ActionMode.Split,
                        NumButton = i,
                        UseImages = true,

                        Image = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 0, Green = 0, Blue = 0 }),
                        ImageHover = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 64, Green = 64, Blue = 64 }),
                        ImagePressed = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 96, Green = 96, Blue = 96 }),
                    };
                    CBx.Actions.Add(new MappedKeyExecuteAction()
                    {
                        KeyMapString = "ISB42 - Combat Broadcast",
                        MappedKeyString = ISKey.Ctrl + "+" + scan_code_names[i],
                        Target = "self",
                    });
                    StandardCBCtrl.Buttons.Add(CBx);
                }

                Program.ToolkitProfile.MenuButtonSets.Add(StandardCBCtrl);
            }
            else
            {
                // Same rule for the CTRL set: repair and creation both use ISKey.Ctrl + "+".
                RepairStandardBroadcastButtonSet(StandardCBCtrl, ISKey.Ctrl + "+");
            }

            ButtonSet StandardCBAlt = Program.ToolkitProfile.FindMenuButtonSet("ISB42 - Standard Broadcast ALT");
            if (StandardCBAlt == null)
            {
                // scan-code locale-independent number keys
                string[] scan_code_names = new string[12]
                {
                    "1",
                    "2",
                    "3",
                    "4",
                    "5",
                    "6",
                    "7",
                    "8",
                    "9",
                    "0",
                    "-",
                    "=",
                };

                StandardCBAlt = new ButtonSet()
                {
                    Name = "ISB42 - Standard Broadcast ALT",
                    Buttons = new List<Button>(),
                    Description = "Standard 12-button Menu - Combat Broadcasting",
                };
                for (int i = 0; i < 12; i++)
                {
                    Button CBx = new Button()
                    {
                        Actions = new List<MappedKeyAction>(),
                        ButtonSet = StandardCBAlt.Name,
                        Mode = ActionMode.Split,
                        NumButton = i,
                        UseImages = true,

                        Image = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 0, Green = 0, Blue = 0 }),
                        ImageHover = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 64, Green = 64, Blue = 64 }),
                        ImagePressed = GenerateColorFill(new ARGBColor() { Alpha = 255, Red = 96, Green = 96, Blue = 96 }),
                    };
                    CBx.Actions.Add(new MappedKeyExecuteAction()
                    {
                        KeyMapString = "ISB42 - Combat Broadcast",
                        MappedKeyString = ISKey.Alt + "+" + scan_code_names[i],
                        Target = "self",
                    });
                    StandardCBAlt.Buttons.Add(CBx);
                }

                Program.ToolkitProfile.MenuButtonSets.Add(StandardCBAlt);
            }
            else
            {
                // Same rule for the ALT set: repair and creation both use ISKey.Alt + "+".
                RepairStandardBroadcastButtonSet(StandardCBAlt, ISKey.Alt + "+");
            }
        }

        void ApplyMenus()
        {
            // Hotkey sets, templates and button sets are created first because the menus below
            // refer to them only by name, through HotkeyLayout, Template and ButtonLayout.
            CreateMenuHotkeySets();
            CreateMenuTemplates();
            CreateMenuButtonSets();

            // Each menu is find-or-create, so position and layout choices apply only to a newly
            // created menu.
            Menu Formations = Program.ToolkitProfile.FindMenu("ISB42 - Formations");
            if (Formations == null)
            {
                // local Menu
                Formations = new Menu()
                {
                    Name = "ISB42 - Formations",
                    ButtonLayout = "ISB42 - Formations",
                    Template = "Formations",
                    X = 400,
                    Y = 100,
                };
                Program.ToolkitProfile.Menus.Add(Formations);
            }

            Menu Toggles = Program.ToolkitProfile.FindMenu("ISB42 - Toggles");
            if (Toggles == null)
            {
                // local Menu
                Toggles = new Menu()
                {
                    Name = "ISB42 - Toggles",
                    ButtonLayout = "ISB42 - Toggles",
                    Template = "Toggles",
                };
                Program.ToolkitProfile.Menus.Add(Toggles);
            }

            // All four Standard menus share the position 100, 200 and the Standard template; they
            // differ only in button layout and hotkey layout.
            Menu StandardMenu = Program.ToolkitProfile.FindMenu("ISB42 - Standard");
            if (StandardMenu == null)
            {
                // local Menu
                StandardMenu = new Menu()
                {
                    Name = "ISB42 - Standard",
                    ButtonLayout = "ISB42 - Standard Broadcast",
                    Template = "Standard",
                    HotkeyLayout = "Standard",
                    BindSoft = true,
                    X = 100,
                    Y = 200,
                };
                Program.ToolkitProfile.Menus.Add(StandardMenu);
            }

            Menu StandardMenuShift = Program.ToolkitProfile.FindMenu("ISB42 - Standard SHIFT");
            if (StandardMenuShift == null)
            {
                // local Menu
                StandardMenuShift = new Menu()
                {
                    Name = "ISB42 - Standard SHIFT",
                    ButtonLayout = "ISB42 - Standard Broadcast SHIFT",
                    Template = "Standard",
                    HotkeyLayout = "Standard SHIFT",
                    BindSoft = true,
                    X = 100,
                    Y = 200,
                };
                Program.ToolkitProfile.Menus.Add(StandardMenuShift);
            }

            Menu StandardMenuAlt = Program.ToolkitProfile.FindMenu("ISB42 - Standard ALT");
            if (StandardMenuAlt == null)
            {
                // local Menu
                StandardMenuAlt = new Menu()
                {
                    Name = "ISB42 - Standard ALT",
                    ButtonLayout = "ISB42 - Standard Broadcast ALT",
                    Template = "Standard",
                    HotkeyLayout = "Standard ALT",
                    BindSoft = true,
                    X = 100,
                    Y = 200,
                };
                Program.ToolkitProfile.Menus.Add(StandardMenuAlt);
            }

            Menu StandardMenuCtrl = Program.ToolkitProfile.FindMenu("ISB42 - Standard CTRL");
            if (StandardMenuCtrl == null)
            {
                // local Menu
                StandardMenuCtrl = new Menu()
                {
                    Name = "ISB42 - Standard CTRL",
                    ButtonLayout = "ISB42 - Standard Broadcast CTRL",
                    Template = "Standard",
                    HotkeyLayout = "Standard CTRL",
                    BindSoft = true,
                    X = 100,
                    Y = 200,
                };
                Program.ToolkitProfile.Menus.Add(StandardMenuCtrl);
            }

            // Decides which menus the set shows. GenericBroadcasting gets only Toggles.
            // StandardMMO and ProMMO get Toggles last, preceded by the Standard menus when both
            // combat and overlay are checked. For example, ProMMO with combat, overlay, Ctrl and
            // Shift gives Standard, Standard CTRL, Standard SHIFT, Toggles. Other styles add
            // nothing.
            switch (this.Wizard.pgConfigStyle.ConfigStyle)
            {
                case QSWStyleEnum.GenericBroadcasting:
                    if (this.CharacterSet.MenuInstances == null)
                    {
                        this.CharacterSet.MenuInstances = new List<MenuInstance>();
                    }
                    this.CharacterSet.MenuInstances.Add(new MenuInstance() { MenuString = "ISB42 - Toggles", });
                    break;
                case QSWStyleEnum.StandardMMO:
                case QSWStyleEnum.ProMMO:
                    if (this.CharacterSet.MenuInstances == null)
                    {
                        this.CharacterSet.MenuInstances = new List<MenuInstance>();
                    }
                    if (this.Wizard.pgConfigStyle.checkStandardMMOCombat.Checked && this.Wizard.pgConfigStyle.checkEnableOverlay.Checked)
                    {
                        this.CharacterSet.MenuInstances.Add(new MenuInstance() { MenuString = "ISB42 - Standard", });
                        if (this.Wizard.pgConfigStyle.checkCtrl.Checked)
                        {
                            this.CharacterSet.MenuInstances.Add(new MenuInstance() { MenuString = "ISB42 - Standard CTRL", });
                        }
                        if (this.Wizard.pgConfigStyle.checkAlt.Checked)
                        {
                            this.CharacterSet.MenuInstances.Add(new MenuInstance() { MenuString = "ISB42 - Standard ALT", });
                        }
                        if (this.Wizard.pgConfigStyle.checkShift.Checked)
                        {
                            this.CharacterSet.MenuInstances.Add(new MenuInstance() { MenuString = "ISB42 - Standard SHIFT", });
                        }
                    }
                    this.CharacterSet.MenuInstances.Add(new MenuInstance() { MenuString = "ISB42 - Toggles", });
                    break;
                default:
                    break;
            }
        }

        void ApplyClickBars()
        {
        }

        /// <summary>
        /// For the four listed styles, a repeater profile named 'Default' is found or created and
        /// the set refers to it by name; any other style leaves the set's repeater profile unset.
        /// An existing 'Default' keeps its own settings, since the values below apply only on
        /// creation.
        /// </summary>
        void ApplyRepeater()
        {
            switch (this.Wizard.pgConfigStyle.ConfigStyle)
            {
                case QSWStyleEnum.NonBroadcasting:
                case QSWStyleEnum.StandardMMO:
                case QSWStyleEnum.ProMMO:
                case QSWStyleEnum.GenericBroadcasting:
                    RepeaterProfile repeater = Program.ToolkitProfile.FindRepeaterProfile("Default");
                    if (repeater == null)
                    {
                        repeater = new RepeaterProfile()
                        {
                            Name = "Default",
                            FalseCursor = true,
                            KeyRepeatEnabled = false,
                            MouseRepeatEnabled = false,
                            CursorColorMask = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 },
                        };
                        Program.ToolkitProfile.RepeaterProfiles.Add(repeater);
                    }
                    this.CharacterSet.RepeaterProfile = "Default";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs last in Generate. A layout already in the profile is referenced directly. Any other
        /// layout is renamed after the character set and passed through OnImported, and only a
        /// non-null result is referenced and used from then on. When UseVideoFXLayout is set, the
        /// layout then adjusts the finished character set through AutoModify.
        /// </summary>
        void ApplyWindowLayout()
        {
            WindowLayout wl = this.Wizard.pgWindowLayout.GetWindowLayout();
            if (wl != null)
            {
                // Generate a loose reference
                if (Program.ToolkitProfile.WindowLayouts.Contains(wl))
                {
                    this.CharacterSet.WindowLayout = new WindowLayoutLooseRef() { WindowLayout = wl };
                }
                else
                {
                    // Rename it
                    wl.Name = this.Wizard.pgCharacterSet.CharacterSetName;

                    // imported layouts may need further processing
                    WindowLayout updated_wl = wl.OnImported();
                    if (updated_wl != null)
                    {
                        this.CharacterSet.WindowLayout = new WindowLayoutLooseRef() { WindowLayout = updated_wl };
                        wl = updated_wl;
                    }
                }

                if (wl.UseVideoFXLayout)
                {
                    wl.AutoModify(this.CharacterSet);
                }
            }
        }

        /// <summary>
        /// Find-or-create by name; the description is used only when the relay group is created.
        /// </summary>
        public static RelayGroup GenerateATG(string name, string description)
        {
            RelayGroup rg = Program.ToolkitProfile.FindRelayGroup(name);
            if (rg == null)
            {
                rg = new RelayGroup() 
                { 
                    Name = name,
                    Description = description,
                };
                Program.ToolkitProfile.RelayGroups.Add(rg);
            }
            return rg; 
        }

        /// <summary>
        /// Characters whose group list is null or empty are skipped before any lookup. Every other
        /// group is replaced by the profile's instance of the same name and added to the character
        /// only when the Contains check finds it absent, so repeated runs add nothing new.
        /// </summary>
        void ApplyGroups()
        {
            foreach (CharacterInfo ci in Wizard.Characters)
            {
                List<RelayGroup> list = ci.ApplyActionTargetGroups;
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        Character temp_ci = Program.ToolkitProfile.FindCharacter(ci.DisplayName);
                        foreach (RelayGroup atg in list)
                        {
                            RelayGroup update = GenerateATG(atg.Name, atg.Description);
                            if (temp_ci.RelayGroups.Contains(update) == false)
                            {
                                temp_ci.RelayGroups.Add(update);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the wizard's hotkeys onto the set. The console toggle is enabled only when its
        /// combo passes ISKeyCombo.IsNullOrInvalid as valid.
        /// </summary>
        void ApplyHotkeys()
        {
            this.CharacterSet.GUIToggleCombo = this.Wizard.pgConfigStyle.hotkeyGUIToggle.Hotkey;
            this.CharacterSet.ConsoleToggleCombo = this.Wizard.pgConfigStyle.hotkeyISConsole.Hotkey;
            this.CharacterSet.UseConsoleToggleCombo = !ISKeyCombo.IsNullOrInvalid(this.CharacterSet.ConsoleToggleCombo);

            this.CharacterSet.VideoFXFocusCombo = this.Wizard.pgConfigStyle.hotkeyVideoFXFocus.Hotkey;
        }

        /// <summary>
        /// A null character list leaves Slots empty. Each wizard character gets one slot, in list
        /// order. slot is the zero-based index used for the default hotkey, the targeting grid row
        /// and the FTL modifiers.
        /// </summary>
        void GenerateCharacters()
        {
            if (Wizard.Characters == null) { return; }

            int slot = 0;

            FullISKeyCombo[,] grid = Wizard.pgConfigStyle.TargetingGrid;
            List<CharacterInfo> list = Wizard.Characters;
            foreach (CharacterInfo ci in list)
            {
                Character c = Program.ToolkitProfile.FindCharacter(ci.DisplayName);
                if (c != null)
                {
                    // An existing character keeps everything else; only the actual name and the
                    // account names are refreshed. ActualName is assigned here even when it equals
                    // the display name.
                    c.ActualName = ci.ActualName;
                    c.AccountName = ci.Account;
                    c.SubAccountName = ci.SubAccount;
                }
                else
                {
                    // Create the Character
                    c = new Character()
                    {
                        Name = ci.DisplayName,
                        AccountName = ci.Account,
                        SubAccountName = ci.SubAccount,
                        Game = ci.Game,
                        GameProfile = ci.GameProfile,
                        KnownGame = ci.KnownGame,
                        ServerName = ci.ServerName,
                        Computer = Wizard.Computer,
                    };

                    // presence of ActualName indicates 'different from displayname'
                    if (!ci.ActualName.Equals(ci.DisplayName))
                    {
                        // string.Equals here is ordinal and case-sensitive, so 'Bob' and 'bob'
                        // count as different and the actual name is kept.
                        c.ActualName = ci.ActualName;
                    }

                    Program.ToolkitProfile.Characters.Add(c);
                }

                // Create the Slot
                CharacterSet.Slot s = new CharacterSet.Slot()
                {
                    CharacterSet = this.CharacterSet,
                    Character = c,
                    SwitchToComboIsGlobal = true,
                };

                // Uses the zero-based slot index and the AltGr checkbox to assign this slot's
                // default switch-to hotkey.
                s.AssignDefaultHotkey(slot, Wizard.pgConfigStyle.checkAltGr.Checked);

                // Create the FTL Instances
                for (int i = 0; i < list.Count; i++)
                {
                    // Row slot of the targeting grid gives this slot one keystroke per character.
                    // For example, with four characters, the third slot (slot 2) gets 'Target Slot
                    // 1' to 'Target Slot 4' from grid[2,0] to grid[2,3]. The grid must therefore
                    // cover at least as many rows and columns as there are characters.
                    s.VariableKeystrokeInstances.Add(new VariableKeystrokeInstance() { Name = "Target Slot " + (i + 1).ToString(), Combo = new FullISKeyCombo(grid[slot, i]), });
                }
            
                // Determine FTL Modifiers
                switch (this.KnownGame)
                {
                    // Only WoW, RIFT, Aion and FFXIV get FTL modifiers, with the flag passed as
                    // true for WoW only. Other games get none here, and AddVariableKeystrokes
                    // skips slots whose FTLModifierString is empty.
                    case KnownGameEnum.WoW:
                        s.FTLModifiers = CharacterSet.Slot.GenerateFTLModifiers(slot, true);
                        break;
                    case KnownGameEnum.RIFT:
                    case KnownGameEnum.Aion:
                    case KnownGameEnum.FFXIV:
                        s.FTLModifiers = CharacterSet.Slot.GenerateFTLModifiers(slot, false);
                        break;
                    case KnownGameEnum.PS2:
                        // PS2 instead has both frame rate limits set to zero, and no FTL
                        // modifiers.
                        s.BackgroundMaxFPS = 0;
                        s.ForegroundMaxFPS = 0;
                        break;
                    default:
                        break;
                }

                // add it
                this.CharacterSet.Slots.Add(s);

                // Incremented after the slot is added, so each slot's index in Slots equals the
                // slot value it was built with.
                slot++;
            }
        }

        void ApplyVirtualFiles()
        {
            // Passes the game, an empty string and the set's characters; it runs after
            // GenerateCharacters, so the list covers every slot.
            VirtualFileWizard.ApplyVirtualFile(KnownGame, string.Empty, this.CharacterSet.GetCharacterList());
        }

        void ApplyCPUStrategy()
        {
            // A null strategy leaves the slots unchanged. Otherwise the chosen strategy applies
            // its options to all slots created by GenerateCharacters.
            CPUStrategyAndOptions strategy = Wizard.pgCPUStrategy.GetStrategy();
            if (strategy != null)
            {
                strategy.Strategy.Apply(CharacterSet.Slots, strategy.Options);
            }
        }

        void ApplyNWMacroSets()
        {
        }

        /// <summary>
        /// A named macro set is found or created, and a new set starts with an Invite macro of ten
        /// lines. Each line invites one of slots 1 to 10 unless the current character is in that
        /// slot. Then a follow and an assist macro are added for each character when missing, with
        /// their combos taken from the follow and assist tables.
        /// </summary>
        void ApplyCOMacroSets()
        {
            // ensure that these exist
            CrypticMacroSet set = Program.ToolkitProfile.FindCrypticMacroSet("Champions Online QSW 42");
            if (set == null)
            {
                set = new CrypticMacroSet()
                {
                    CrypticMacros = new List<CrypticMacro>(),
                    Name = "Champions Online QSW 42",
                    Description = "This Cryptic Macro Set was generated for Champions Online by ISBoxer 42 Quick Setup Wizard",
                };

                CrypticMacro InviteMacro = new CrypticMacro()
                {
                    Name = "Invite",
                    Combo = new FullISKeyCombo(false, false, true, false, false, false, new ISKey("I")),
                    Description = "Invite my team!",
                    MacroCommands = "!if (\"slot 1\" and character is not \"slot 1\") invite {SLOT1}\n" +
                                    "!if (\"slot 2\" and character is not \"slot 2\") invite {SLOT2}\n" +
                                    "!if (\"slot 3\" and character is not \"slot 3\") invite {SLOT3}\n" +
                                    "!if (\"slot 4\" and character is not \"slot 4\") invite {SLOT4}\n" +
                                    "!if (\"slot 5\" and character is not \"slot 5\") invite {SLOT5}\n" +
                                    "!if (\"slot 6\" and character is not \"slot 6\") invite {SLOT6}\n" +
                                    "!if (\"slot 7\" and character is not \"slot 7\") invite {SLOT7}\n" +
                                    "!if (\"slot 8\" and character is not \"slot 8\") invite {SLOT8}\n" +
                                    "!if (\"slot 9\" and character is not \"slot 9\") invite {SLOT9}\n" +
                                    "!if (\"slot 10\" and character is not \"slot 10\") invite {SLOT10}\n" +
                                    "",
                };

                set.CrypticMacros.Add(InviteMacro);

                Program.ToolkitProfile.CrypticMacroSets.Add(set);
            }

            if (set != null)
            {
                FullISKeyCombo[] follow_table = Wizard.pgConfigStyle.FollowTable;
                FullISKeyCombo[] assist_table = Wizard.pgConfigStyle.AssistTable;

                // Runs i from 1 to NumCharacters and reads table entry i - 1, so both tables need
                // at least NumCharacters entries. Macros that already exist keep their combos.
                for (int i = 1; i <= Wizard.NumCharacters; i++)
                {
                    CrypticMacro m_follow = set.FindCrypticMacro("Follow Slot " + i.ToString());
                    if (m_follow == null)
                    {
                        m_follow = new CrypticMacro()
                        {
                            Name = "Follow Slot " + i.ToString(),
                            Combo = new FullISKeyCombo(follow_table[i - 1]),
                            Description = "Follow the guy in Slot " + i.ToString(),
                            MacroCommands = "target {SLOT" + i.ToString() + "}\nfollow\n",
                        };
                        set.CrypticMacros.Add(m_follow);
                    }

                    CrypticMacro m_assist = set.FindCrypticMacro("Assist Slot " + i.ToString());
                    if (m_assist == null)
                    {
                        m_assist = new CrypticMacro()
                        {
                            Name = "Assist Slot " + i.ToString(),
                            Combo = new FullISKeyCombo(assist_table[i - 1]),
                            Description = "Assist the guy in Slot " + i.ToString(),
                            MacroCommands = "assist {SLOT" + i.ToString() + "}\n",
                        };
                        set.CrypticMacros.Add(m_assist);
                    }
                }

                if (this.CharacterSet.CrypticMacroSets == null)
                {
                    this.CharacterSet.CrypticMacroSets = new List<CrypticMacroSetLooseRef>();
                }
                // A new loose reference is appended on every run, without checking whether the set
                // already refers to this macro set.
                this.CharacterSet.CrypticMacroSets.Add(new CrypticMacroSetLooseRef() { CrypticMacroSet = set, });

            }
        }

        /// <summary>
        /// Same structure as the CO method, with a differently named set. For slot 2 the follow
        /// macro text is "target {SLOT2}\nfollow\n" and the assist text is "assist {SLOT2}\n".
        /// </summary>
        void ApplySTOMacroSets()
        {
            // ensure that these exist
            CrypticMacroSet set = Program.ToolkitProfile.FindCrypticMacroSet("Star Trek Online QSW 42");
            if (set == null)
            {
                set = new CrypticMacroSet()
                {
                    CrypticMacros = new List<CrypticMacro>(),
                    Name = "Star Trek Online QSW 42",
                    Description = "This Cryptic Macro Set was generated for Star Trek Online by ISBoxer 42 Quick Setup Wizard",
                };

                CrypticMacro InviteMacro = new CrypticMacro()
                {
                    Name = "Invite",
                    Combo = new FullISKeyCombo(false, false, true, false, false, false, new ISKey("I")),
                    Description = "Invite my team!",
                    MacroCommands = "!if (\"slot 1\" and character is not \"slot 1\") invite {SLOT1}\n" +
                                    "!if (\"slot 2\" and character is not \"slot 2\") invite {SLOT2}\n" +
                                    "!if (\"slot 3\" and character is not \"slot 3\") invite {SLOT3}\n" +
                                    "!if (\"slot 4\" and character is not \"slot 4\") invite {SLOT4}\n" +
                                    "!if (\"slot 5\" and character is not \"slot 5\") invite {SLOT5}\n" +
                                    "!if (\"slot 6\" and character is not \"slot 6\") invite {SLOT6}\n" +
                                    "!if (\"slot 7\" and character is not \"slot 7\") invite {SLOT7}\n" +
                                    "!if (\"slot 8\" and character is not \"slot 8\") invite {SLOT8}\n" +
                                    "!if (\"slot 9\" and character is not \"slot 9\") invite {SLOT9}\n" +
                                    "!if (\"slot 10\" and character is not \"slot 10\") invite {SLOT10}\n" +
                                    "",
                };

                set.CrypticMacros.Add(InviteMacro);

                Program.ToolkitProfile.CrypticMacroSets.Add(set);
            }

            if (set != null)
            {
                FullISKeyCombo[] follow_table = Wizard.pgConfigStyle.FollowTable;
                FullISKeyCombo[] assist_table = Wizard.pgConfigStyle.AssistTable;

                for (int i = 1; i <= Wizard.NumCharacters; i++)
                {
                    CrypticMacro m_follow = set.FindCrypticMacro("Follow Slot " + i.ToString());
                    if (m_follow == null)
                    {
                        m_follow = new CrypticMacro()
                        {
                            Name = "Follow Slot " + i.ToString(),
                            Combo = new FullISKeyCombo(follow_table[i - 1]),
                            Description = "Follow the guy in Slot " + i.ToString(),
                            MacroCommands =     "target {SLOT" + i.ToString() + "}\n" +
                                                "follow\n",
                        };
                        set.CrypticMacros.Add(m_follow);
                    }

                    CrypticMacro m_assist = set.FindCrypticMacro("Assist Slot " + i.ToString());
                    if (m_assist == null)
                    {
                        m_assist = new CrypticMacro()
                        {
                            Name = "Assist Slot " + i.ToString(),
                            Combo = new FullISKeyCombo(assist_table[i - 1]),
                            Description = "Assist the guy in Slot " + i.ToString(),
                            MacroCommands = "assist {SLOT" + i.ToString() + "}\n",
                        };
                        set.CrypticMacros.Add(m_assist);
                    }
                }

                if (this.CharacterSet.CrypticMacroSets == null)
                {
                    this.CharacterSet.CrypticMacroSets = new List<CrypticMacroSetLooseRef>();
                }
                this.CharacterSet.CrypticMacroSets.Add(new CrypticMacroSetLooseRef() { CrypticMacroSet = set, });

            }
        }

        /// <summary>
        /// Finds the 'Quick Setup 42' macro set in the profile or loads it from an embedded
        /// resource. Every call then updates two of its macros from the wizard's FTL keybinds, so
        /// an existing set in the profile is also changed. The set is attached to the character set
        /// only when addToCharacterSet is true.
        /// </summary>
        void ApplyWoWMacroSets(bool addToCharacterSet)
        {
            WoWMacroSet QuickSetup42 = Program.ToolkitProfile.FindWoWMacroSet("Quick Setup 42");
            if (QuickSetup42 == null)
            {
                Box box = Box.DeserializeResource("WoW.WoWMacroSet.QuickSetup.42.xml");
                if (box != null && box.Is(typeof(WoWMacroSet)))
                {
                    QuickSetup42 = box.UnboxObject<WoWMacroSet>();
                    if (QuickSetup42 != null)
                    {
                        Program.ToolkitProfile.WoWMacroSets.Add(QuickSetup42);
                    }
                }
            }

            // Macros are looked up by the string shown. A missing macro is skipped, and the other
            // one is still updated.
            WoWMacro FollowFTL = QuickSetup42.FindWoWMacro("/follow {FTL}");
            if (FollowFTL != null)
            {
                FollowFTL.Combo = this.Wizard.pgConfigStyle.keybindftlFollow.FullHotkey;
            }
            WoWMacro AssistFTL = QuickSetup42.FindWoWMacro("/assist {FTL}");
            if (AssistFTL != null)
            {
                AssistFTL.Combo = this.Wizard.pgConfigStyle.keybindftlAssist.FullHotkey; 
            }
            // Attachment also requires the set to exist, and a new WoW macro set list is created
            // on the set when it has none.
            if (addToCharacterSet && QuickSetup42 != null)
            {
                if (CharacterSet.WoWMacroSets == null)
                {
                    CharacterSet.WoWMacroSets = new List<WoWMacroSetLooseRef>();
                }
                CharacterSet.WoWMacroSets.Add(new WoWMacroSetLooseRef() { WoWMacroSet = QuickSetup42 });
            }
        }


        /// <summary>
        /// Find-or-create by name. For an existing keystroke, only DefaultValue can change, and
        /// only when override_value is true; category, description and subcategory stay as they
        /// were. Callers pass null as defaultvalue for several keystrokes, and it goes to the
        /// FullISKeyCombo copy constructor as given.
        /// </summary>
        public static void AddVariableKeystroke(string name, FullISKeyCombo defaultvalue, bool override_value, string description, string category, string subcategory)
        {
            VariableKeystroke vk = Program.ToolkitProfile.FindVariableKeystroke(name);
            if (vk != null) 
            {
                if (override_value)
	            {
                    vk.DefaultValue = new FullISKeyCombo(defaultvalue);
	            }
                return; 
            }
            vk = new VariableKeystroke() 
            { 
                Category = category,
                DefaultValue = new FullISKeyCombo(defaultvalue),
                Description = description,
                Name = name,
                SubCategory = subcategory,
            };
            Program.ToolkitProfile.VariableKeystrokes.Add(vk);
        }


        /// <summary>
        /// Defaults taken from wizard keybinds pass override_value true, so re-running the wizard
        /// updates them; fixed defaults such as W, S and F1 pass false, so values edited in the
        /// profile survive.
        /// </summary>
        public void AddVariableKeystrokes()
        {
            AddVariableKeystroke("Move Forward", new FullISKeyCombo("W"), false, "Moves the character forward. (Requires HOLD option on Mapped Key)", "Movement", "");
            AddVariableKeystroke("Move Backward", new FullISKeyCombo("S"), false, "Moves the character backward. (Requires HOLD option on Mapped Key)", "Movement", "");

            AddVariableKeystroke("Turn Left", new FullISKeyCombo("A"), false, "Turns the character counter-clockwise. (Requires HOLD option on Mapped Key)", "Movement", "");
            AddVariableKeystroke("Turn Right", new FullISKeyCombo("D"), false, "Turns the character clockwise. (Requires HOLD option on Mapped Key)", "Movement", "");

            AddVariableKeystroke("Move Left", new FullISKeyCombo("Q"), false, "Strafes the character left. (Requires HOLD option on Mapped Key)", "Movement", "");
            AddVariableKeystroke("Move Right", new FullISKeyCombo("E"), false, "Strafes the character right. (Requires HOLD option on Mapped Key)", "Movement", "");

            AddVariableKeystroke("Jump", new FullISKeyCombo(ISKey.GetKeyName(VirtualKeys.Space)), false, "Makes the character jump. (May require HOLD option on Mapped Key)", "Movement", "");

            AddVariableKeystroke("Follow Target", this.Wizard.pgConfigStyle.keybindFollow.FullHotkey, true, "Most MMORPGs include an Auto-Follow feature, which is useful to move your characters together as a group.", "Movement", "");
            AddVariableKeystroke("Assist Target", this.Wizard.pgConfigStyle.keybindAssist.FullHotkey, true, "Causes the character to select his target's target, such as to assist in combat against the same enemy. Most games include this feature.", "Targeting", "");
            AddVariableKeystroke("Target Self", new FullISKeyCombo(ISKey.GetKeyName(VirtualKeys.F1)), false, "Causes the character to select himself.", "Targeting", "");

            // At least six per-slot keystrokes are created, whatever the number of characters. For
            // example, four characters give Target Slot 1 to 6, and eight characters give 1 to 8.
            int slot_max = this.Wizard.NumCharacters;
            if (slot_max < 6)
            {
                slot_max = 6;
            }

            for (int i = 1; i <= slot_max; i++)
            {
                AddVariableKeystroke("Target Slot " + i.ToString(), null, false, "This can be configured individually for each Slot in your Character Set, in order to target the Character in Slot " + i.ToString() + ", in the game. This is useful for being able to easily Auto-Follow or Assist each window, for games that cannot easily do those things on a per-Character basis.", "Targeting", "Per-Slot targeting");
            }

            // For these two modes, the per-slot defaults are built from each slot's FTL modifiers.
            // For the other modes, they come from the wizard's follow and assist tables.
            if (this.Wizard.pgConfigStyle.FollowAssistMode == QSWFollowAssistModeEnum.DirectFTL || this.Wizard.pgConfigStyle.FollowAssistMode == QSWFollowAssistModeEnum.WoWMacro)
            {
                // MMORPGs that have in-game Follow/Assist FTL Commands
                for (int i = 1; i <= slot_max; i++)
                {
                    CharacterSet.Slot cs;
                    try
                    {
                        // With fewer slots than slot_max, the indexer throws and the loop stops.
                        // For example, four characters and slot_max 6 end the loop at i = 5, so no
                        // FTL-based 'Assist Slot 5' or 'Follow Slot 5' is added here.
                        cs = CharacterSet.Slots[i - 1];
                    }
                    catch
                    {
                        break;
                    }

                    // Slots without FTL modifiers get no assist or follow default here, which is
                    // every slot for games other than WoW, RIFT, Aion and FFXIV.
                    if (!String.IsNullOrEmpty(cs.FTLModifierString))
                    {
                        FullISKeyCombo ftlCombo = null;

                        // The combo text is the slot's modifier string, '+', and only the Key of
                        // the FTL keybind, so any modifiers on that keybind itself are not carried
                        // over. Because override_value is false, an existing 'Assist Slot n' keeps
                        // its value.
                        ftlCombo = new FullISKeyCombo(cs.FTLModifierString + "+" + Wizard.pgConfigStyle.keybindftlAssist.FullHotkey.Key.ToString());
                        AddVariableKeystroke("Assist Slot " + i.ToString(), ftlCombo, false, "This can be configured for games that can directly Assist specific Characters, in order to Assist the Character in Slot " + i.ToString() + ",  to enable easy per-Slot assisting.", "Targeting", "Per-Slot assisting");

                        ftlCombo = new FullISKeyCombo(cs.FTLModifierString + "+" + Wizard.pgConfigStyle.keybindftlFollow.FullHotkey.Key.ToString());
                        AddVariableKeystroke("Follow Slot " + i.ToString(), ftlCombo, false, "This can be configured for games that can directly Follow specific Characters, in order to Follow the Character in Slot " + i.ToString() + ",  to enable easy per-Slot following.", "Movement", "Per-Slot following");
                    }
                }
            }
            else
            {
                // Table entries are read by i - 1. An index past the end of a table is caught and
                // gives a null default. For example, four-entry tables with slot_max 6 give null
                // for slots 5 and 6.
                FullISKeyCombo[] follow_table = Wizard.pgConfigStyle.FollowTable;
                FullISKeyCombo[] assist_table = Wizard.pgConfigStyle.AssistTable;

                for (int i = 1; i <= slot_max; i++)
                {
                    FullISKeyCombo assistCombo = null;

                    try
                    {
                        assistCombo = assist_table[i - 1];
                    }
                    catch
                    {
                        assistCombo = null;
                    }

                    // All assist keystrokes are added before any follow keystroke, so new entries
                    // appear in the profile in that order.
                    AddVariableKeystroke("Assist Slot " + i.ToString(), assistCombo, false, "This can be configured for games that can directly Assist specific Characters, in order to Assist the Character in Slot " + i.ToString() + ",  to enable easy per-Slot assisting.", "Targeting", "Per-Slot assisting");
                }

                for (int i = 1; i <= slot_max; i++)
                {
                    FullISKeyCombo followCombo = null;

                    try
                    {
                        followCombo = follow_table[i - 1];
                    }
                    catch
                    {
                        followCombo = null;
                    }

                    AddVariableKeystroke("Follow Slot " + i.ToString(), followCombo, false, "This can be configured for games that can directly Follow specific Characters, in order to Follow the Character in Slot " + i.ToString() + ",  to enable easy per-Slot following.", "Movement", "Per-Slot following");
                }
            }

            // Like the follow and assist targets above, these defaults come from the wizard and
            // pass override_value true, so each run writes the current page values into existing
            // keystrokes.
            AddVariableKeystroke("Interact with Target", this.Wizard.pgConfigStyle.keybindInteract.FullHotkey, true, "While most MMORPGs require actually clicking with the mouse to perform the default 'right click' action, others including World of Warcraft provide a configurable Hotkey for the same capability.", "Targeting", "");
            AddVariableKeystroke("Focus my Target", this.Wizard.pgConfigStyle.keybindFocus.FullHotkey, true, "Focus is a secondary target available in some games, to remain 'focused' on a target while still being able to click or otherwise select others.", "Targeting", "");
            AddVariableKeystroke("Follow FTL", this.Wizard.pgConfigStyle.keybindftlFollow.FullHotkey, true, "If custom in-game /follow macros are available (RIFT and WoW), this keystroke can be combined with 'FTL Modifiers' to /follow a specific Character.", "Movement", "");
            AddVariableKeystroke("Assist FTL", this.Wizard.pgConfigStyle.keybindftlAssist.FullHotkey, true, "If custom in-game /assist macros are available (RIFT and WoW), this keystroke can be combined with 'FTL Modifiers' to /assist a specific Character.", "Targeting", "");
            // The target FTL keystroke has a fixed default and override_value false, so it is set
            // only on creation.
            AddVariableKeystroke("Target FTL", new FullISKeyCombo("]"), false, "If custom in-game /target macros are available (RIFT and WoW), this keystroke can be combined with 'FTL Modifiers' to /target a specific Character.", "Targeting", "");
            AddVariableKeystroke("Assist Main", this.Wizard.pgConfigStyle.keybindAssistMain.FullHotkey, true, "This can be configured to enable simply Assisting a pre-determined Main Character", "Targeting", "");
            AddVariableKeystroke("Follow Main", this.Wizard.pgConfigStyle.keybindFollowMain.FullHotkey, true, "This can be configured to enable simply Following a pre-determined Main Character", "Movement", "");
            AddVariableKeystroke("Target Party Leader", this.Wizard.pgConfigStyle.keybindTargetPartyLeader.FullHotkey, true, "If the game provides a key binding for targeting the Party Leader directly, this can be used to enable easily Following/Assisting the Party Leader", "Targeting", "");

            // Created with a null default and never overridden; it exists so the
            // variable-keystroke invite chosen in ApplyVirtualization for non-WoW games has a
            // keystroke to refer to.
            AddVariableKeystroke("Invite Team", null, false, "This can be configured to complete set up of the 'Invite Team' Mapped Key.", "Team", "");
        }
    }
}
