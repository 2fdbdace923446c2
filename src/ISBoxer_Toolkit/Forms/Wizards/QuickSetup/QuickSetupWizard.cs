/*
 * Runs the quick setup wizard, which turns a chosen game, a list of characters and the options on
 * each page into a new character set in the toolkit profile. Launch first checks that the Inner
 * Space game configuration loaded and lists at least one game. It then shows the wizard modally
 * and returns whatever character set OnFinish produced, or null. The constructor builds every page
 * with a reference back to the wizard. OnFinish reads the pages in a fixed order: game, characters
 * and slots, window layout, repeater and key maps, CPU strategy, then virtual files. Shared
 * profile objects such as key maps, click bars, macro sets and images are found by name and loaded
 * from named resources only when missing, so repeated runs reuse them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard;
using ISBoxer_Toolkit.Pages.Root;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup
{
	/// <summary>
	/// Modal wizard whose pages feed OnFinish; the properties below hold those pages and the data
	/// they collect.
	/// </summary>
	internal class QuickSetupWizard : Wizard
	{
		/// <summary>
		/// Each page property is assigned once in the constructor and then read by OnFinish to pull
		/// the user's choices.
		/// </summary>
		public GamePage pgGame { get; private set; }
		public CharactersPage pgCharacters { get; private set; }
		/// <summary>
		/// WoW-specific characters page, taken from the WoWQuickSetup namespace rather than this
		/// one.
		/// </summary>
		public Forms.Wizards.WoWQuickSetup.CharactersPage pgWoWCharacters { get; private set; }
		public CharacterSetPage pgCharacterSet { get; private set; }
		public WindowLayoutv2Page3 pgWindowLayout { get; private set; }
		/// <summary>
		/// Supplies the wowAnyOptions, wowActionBars, wowClickBars and Jamba/follow flags that
		/// drive the WoW branch of OnFinish.
		/// </summary>
		public WoWKeyMapsPage pgWoWKeyMaps { get; private set; }
		/// <summary>
		/// Supplies UseKeyMaps and UseClickBars for games other than WoW; UseKeyMaps also decides
		/// whether variable keystrokes are added for any game.
		/// </summary>
		public KeyMapsPage pgKeyMaps { get; private set; }
		public Forms.Wizards.WoWQuickSetup.BattlenetAccountPage pgWoWBattlenet { get; private set; }
		/// <summary>
		/// GetStrategy on this page gives the optional CPU strategy that OnFinish applies to the
		/// finished slots.
		/// </summary>
		public CPUStrategyPage pgCPUStrategy { get; private set; }

		public int NumCharacters { get; set; }
		/// <summary>
		/// OnFinish walks this list in order, and each entry becomes one slot, so list position
		/// decides slot number and default hotkey.
		/// </summary>
		public List<CharactersPage.CharacterInfo> Characters { get; set; }

		/// <summary>
		/// Hidden from designer serialization so the forms designer never writes the Computer or
		/// the generated set into layout code.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public Computer Computer { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CharacterSet GeneratedCharacterSet { get; private set; }

		/// <summary>
		/// Convenience overload that runs the wizard with no Computer attached.
		/// </summary>
		public static CharacterSet Launch()
		{
			return Launch(null);
		}
		/// <summary>
		/// Returns the new character set, or null when the game configuration is unusable or the
		/// wizard is not finished.
		/// </summary>
		public static CharacterSet Launch(Computer computer)
		{
			// The game list is reloaded each time, so games added in Inner Space since the last
			// load are seen before the checks below.
			Program.ReloadGameConfiguration();
			var games = Program.Games;
			// A null list means loading failed; the nested checks tell the user which of three
			// cases applies: Inner Space is missing, the configuration file is missing, or the
			// file exists but could not be read.
			if (games == null)
			{
				if (System.IO.File.Exists(Program.ISPath + "\\innerspace.exe"))
				{
					if (!System.IO.File.Exists(Program.ISPath + "\\GameConfiguration.XML"))
					{
						System.Windows.Forms.MessageBox.Show("Inner Space game configuration could not be loaded from " + Program.ISPath + "\\GameConfiguration.XML (the file does not exist); Inner Space does not appear to have been launched. Please run Inner Space!");
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Inner Space game configuration could not be loaded from " + Program.ISPath + "\\GameConfiguration.XML; The file does exist but is either invalid XML or is not accessible.");
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Inner Space game configuration could not be loaded; InnerSpace.exe not found in " + Program.ISPath + ". Please make sure Inner Space is installed and fix the path through ISBoxer.");
				}
				return null;
			}

			// A configuration that loaded but lists no games still leaves the game page nothing to
			// offer, so the wizard is not shown.
			if (games.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("Inner Space does not appear to have any games configured. Please right click the Inner Space icon in the system tray, and select Add Game.");
				return null;
			}

			// The using block disposes the form once ShowDialog returns; GeneratedCharacterSet is
			// read before disposal.
			using (var wizard = new QuickSetupWizard(computer))
			{
				wizard.ShowDialog();
				return wizard.GeneratedCharacterSet;
			}
		}

		/// <summary>
		/// Protected so callers go through Launch, which does the configuration checks first.
		/// </summary>
		protected QuickSetupWizard(Configs.Computer computer)
		{
			this.Computer = computer;
			// Every page receives this wizard so it can reach the other pages and the shared
			// state.
			this.pgWoWCharacters = new Forms.Wizards.WoWQuickSetup.CharactersPage(this);
			this.pgCharacterSet = new CharacterSetPage(this);
			this.pgCharacters = new CharactersPage(this);
			this.pgGame = new GamePage(this);
			this.pgWindowLayout = new WindowLayoutv2Page3(this);
			this.pgWoWKeyMaps = new WoWKeyMapsPage(this);
			this.pgWoWBattlenet = new Forms.Wizards.WoWQuickSetup.BattlenetAccountPage(this);
			this.pgKeyMaps = new KeyMapsPage(this);
			this.pgCPUStrategy = new CPUStrategyPage(this);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(284, 71);
			this.Name = "QuickSetupWizard";
			this.Text = ISBoxer_Toolkit.Localizers.Wizards.QuickSetupWizard;
			// The game page is always first; the pages after it are chosen by the Wizard base
			// class and the pages themselves.
			this.FirstPage = this.pgGame;
			// All nine pages are passed so the base class can size the form to fit every one of
			// them.
			this.SetPageSize(pgGame, pgCharacters, pgWoWCharacters, pgCharacterSet, pgWindowLayout, pgWoWKeyMaps, pgKeyMaps, pgWoWBattlenet, pgCPUStrategy);
		}

		/// <summary>
		/// Adjusts two macros in the General key map once the Quick Setup 38 macro set is in the
		/// profile; OnFinish calls it only after loading both, and it returns quietly if either is
		/// missing.
		/// </summary>
		public void AutoCorrectMacros()
		{
			ISBoxer_Toolkit.Configs.KeyMaps.KeyMap km = ISBoxer_Toolkit.Program.ToolkitProfile.FindKeyMap("General");
			if (km == null) return;
			ISBoxer_Toolkit.Configs.WoWMacroSet set = ISBoxer_Toolkit.Program.ToolkitProfile.FindWoWMacroSet("Quick Setup 38");
			if (set == null) return;

			// Each correction sits in its own try with an empty catch, so a failure, such as a
			// missing mapped key or macro, leaves that macro as it was and still lets the assist
			// correction run.
			try
			{
				Configs.KeyMaps.MappedKey follow = km.FindMappedKey("FTL Follow Me");
				List<WoWMacroAction> followActions = WoWHelperRootPage.MacroSetsRootNode.GetWoWMacroActions(follow);
				// Rewritten only when the key has exactly one macro action, on combo F11, whose
				// commands are still the literal "/follow {FTL}"; a user-edited macro fails this
				// test and is left alone.
				if (followActions != null && followActions.Count == 1 && followActions[0].Combo.WoWCombo == "F11" && followActions[0].WoWMacro.MacroCommands == "/follow {FTL}")
				{
					WoWMacro wowmacro = set.FindWoWMacro("/follow {FTL}");
					// The command text is replaced with the text of the macro of the same name in
					// the Quick Setup 38 set.
					followActions[0].WoWMacro.MacroCommands = wowmacro.MacroCommands;
				}
			}
			catch
			{ }
			try
			{
				Configs.KeyMaps.MappedKey assist = km.FindMappedKey("FTL Assist Me");
				List<WoWMacroAction> assistActions = WoWHelperRootPage.MacroSetsRootNode.GetWoWMacroActions(assist);
				// Assist is corrected only when its single action is on the key with code 14 and
				// has empty commands, so filled-in macros are never overwritten.
				if (assistActions != null && assistActions.Count == 1 && assistActions[0].Combo.Key.Code == 14u && String.IsNullOrEmpty(assistActions[0].WoWMacro.MacroCommands))
				{
					WoWMacro wowmacro = set.FindWoWMacro("/assist {FTL}");
					if (wowmacro != null)
					{
						assistActions[0].WoWMacro.MacroCommands = wowmacro.MacroCommands;
						// Along with the commands taken from the set, the pre-command type is set
						// to None.
						assistActions[0].WoWMacro.PreCommand = WoWMacro.PreCommandType.None;
					}
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Adds a named variable keystroke to the profile unless one with that name already exists;
		/// an existing entry is never changed, so user edits survive repeated runs.
		/// </summary>
		public static void AddVariableKeystroke(string name, FullISKeyCombo defaultvalue, string description, string category, string subcategory)
		{
			VariableKeystroke existing = Program.ToolkitProfile.FindVariableKeystroke(name);
			if (existing != null) return;

			// DefaultValue is a new FullISKeyCombo built from the defaultvalue argument; several
			// callers pass null here.
			var vk = new VariableKeystroke
			{
				Category = category,
				DefaultValue = new FullISKeyCombo(defaultvalue),
				Description = description,
				Name = name,
				SubCategory = subcategory
			};
			Program.ToolkitProfile.VariableKeystrokes.Add(vk);
		}
		/// <summary>
		/// Seeds the standard movement and targeting keystrokes; OnFinish calls it only when
		/// pgKeyMaps.UseKeyMaps is set, for every game including WoW.
		/// </summary>
		public static void AddVariableKeystrokes()
		{
			// Movement keys get defaults from letter keys W, S, A, D, Q and E; Jump and Target
			// Self get theirs from the key names for Space and F1.
			AddVariableKeystroke("Move Forward", new FullISKeyCombo("W"), "Moves the character forward. (Requires HOLD option on Mapped Key)", "Movement", "");
			AddVariableKeystroke("Move Backward", new FullISKeyCombo("S"), "Moves the character backward. (Requires HOLD option on Mapped Key)", "Movement", "");
			AddVariableKeystroke("Turn Left", new FullISKeyCombo("A"), "Turns the character counter-clockwise. (Requires HOLD option on Mapped Key)", "Movement", "");
			AddVariableKeystroke("Turn Right", new FullISKeyCombo("D"), "Turns the character clockwise. (Requires HOLD option on Mapped Key)", "Movement", "");
			AddVariableKeystroke("Move Left", new FullISKeyCombo("Q"), "Strafes the character left. (Requires HOLD option on Mapped Key)", "Movement", "");
			AddVariableKeystroke("Move Right", new FullISKeyCombo("E"), "Strafes the character right. (Requires HOLD option on Mapped Key)", "Movement", "");
			AddVariableKeystroke("Jump", new FullISKeyCombo(ISBoxer_Toolkit.Configs.KeyMaps.ISKey.GetKeyName(ISBoxer_Toolkit.Utils.VirtualKeys.Space)), "Makes the character jump. (May require HOLD option on Mapped Key)", "Movement", "");
			// Entries with a null default are the ones the user is expected to bind per game.
			AddVariableKeystroke("Follow Target", null, "Most MMORPGs include an Auto-Follow feature, which is useful to move your characters together as a group.", "Movement", "");
			AddVariableKeystroke("Assist Target", null, "Causes the character to select his target's target, such as to assist in combat against the same enemy. Most games include this feature.", "Targeting", "");
			AddVariableKeystroke("Target Self", new FullISKeyCombo(ISBoxer_Toolkit.Configs.KeyMaps.ISKey.GetKeyName(ISBoxer_Toolkit.Utils.VirtualKeys.F1)), "Causes the character to select himself.", "Targeting", "");
			// Target Slot 1 through 6 share the subcategory "Per-slot targeting", so they group
			// together; there are six, one per slot number.
			AddVariableKeystroke("Target Slot 1", null, "This can be configured individually for each Slot in your Character Set, in order to target the Character in Slot 1, in the game. This is useful for being able to easily Auto-Follow or Assist each window.", "Targeting", "Per-slot targeting");
			AddVariableKeystroke("Target Slot 2", null, "This can be configured individually for each Slot in your Character Set, in order to target the Character in Slot 2, in the game. This is useful for being able to easily Auto-Follow or Assist each window.", "Targeting", "Per-slot targeting");
			AddVariableKeystroke("Target Slot 3", null, "This can be configured individually for each Slot in your Character Set, in order to target the Character in Slot 3, in the game. This is useful for being able to easily Auto-Follow or Assist each window.", "Targeting", "Per-slot targeting");
			AddVariableKeystroke("Target Slot 4", null, "This can be configured individually for each Slot in your Character Set, in order to target the Character in Slot 4, in the game. This is useful for being able to easily Auto-Follow or Assist each window.", "Targeting", "Per-slot targeting");
			AddVariableKeystroke("Target Slot 5", null, "This can be configured individually for each Slot in your Character Set, in order to target the Character in Slot 5, in the game. This is useful for being able to easily Auto-Follow or Assist each window.", "Targeting", "Per-slot targeting");
			AddVariableKeystroke("Target Slot 6", null, "This can be configured individually for each Slot in your Character Set, in order to target the Character in Slot 6, in the game. This is useful for being able to easily Auto-Follow or Assist each window.", "Targeting", "Per-slot targeting");
			AddVariableKeystroke("Interact with Target", null, "While most MMORPGs require actually clicking with the mouse to perform the default 'right click' action, others including World of Warcraft provide a configurable Hotkey for the same capability.", "Targeting", "");
			AddVariableKeystroke("Focus my Target", null, "Focus is a secondary target available in some games, to remain 'focused' on a target while still being able to click or otherwise select others.", "Targeting", "");
		}


		/// <summary>
		/// Builds the character set from the pages' choices, registers it and any missing shared
		/// objects in the profile, refreshes the main tree, and finally opens a completion help
		/// topic for the chosen game.
		/// </summary>
		public override void OnFinish()
		{
			// The game enum picks the per-game branches below; the Set and profile name are
			// stamped on every character.
			KnownGameEnum gameEnum = pgGame.KnownGame;
			Set game = pgGame.SelectedGame;
			string gameProfile = pgGame.SelectedGameProfile.Name;

			if (this.Computer == null)
			{
				new ISBoxer_Toolkit.Configs.Computer();
			}


			// The new set starts with an empty slot list and fixed GUI toggle and VideoFX focus
			// combos, whatever the game.
			var characterSet = new ISBoxer_Toolkit.Configs.CharacterSet
			{
				Computer = this.Computer,
				Name = pgCharacterSet.CharacterSetName,
				Slots = new List<Configs.CharacterSet.Slot>(),
				GUIToggleCombo = new ISKeyCombo(true,true,true,"G"),
				VideoFXFocusCombo = new ISKeyCombo(false,false,true,"Mouse1")
			};
			// LockWindow is true for every game, so the cases below that set only LockForeground
			// still end with both locks on.
			characterSet.LockWindow = true;


			// Each listed game turns on LockForeground; games not listed keep LockForeground at
			// its default.
			switch (gameEnum)
			{
				case KnownGameEnum.Aion:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.EQ1:
					characterSet.LockForeground = true;
					characterSet.LockWindow = true;
					break;
				case KnownGameEnum.EQ2:
					characterSet.LockForeground = true;
					characterSet.LockWindow = true;
					break;
				case KnownGameEnum.EVE:
					characterSet.LockWindow = true;
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.DDO:
					characterSet.LockForeground = true;
					characterSet.LockWindow = true;
					break;
				case KnownGameEnum.LOTRO:
					characterSet.LockForeground = true;
					characterSet.LockWindow = true;
					break;
				case KnownGameEnum.POTBS:
					characterSet.LockForeground = true;
					characterSet.LockWindow = true;
					break;
				case KnownGameEnum.STO:
					characterSet.LockForeground = true;
					characterSet.LockWindow = true;
					break;
				case KnownGameEnum.SWTOR:
					characterSet.LockForeground = true;
					characterSet.LockWindow = true;
					break;
				case KnownGameEnum.Terraria:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.WAR:
					characterSet.LockForeground = true;
					characterSet.LockWindow = true;
					break;
				case KnownGameEnum.RIFT:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.WO:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.PS2:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.CO:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.Perpetuum:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.D3:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.PoE:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.AoW:
					characterSet.LockForeground = true;
					break;
				case KnownGameEnum.Minecraft:
					characterSet.LockForeground = true;
					break;
			}


			// num is the zero-based slot index; it rises once per character and feeds the default
			// hotkey and FTL modifiers.
			int num = 0;
			foreach (var c in Characters)
			{
				// Characters are matched by display name; a match is updated in place rather than
				// duplicated, so rerunning the wizard reuses profile characters.
				var existing = Program.ToolkitProfile.FindCharacter(c.DisplayName);
				if (existing != null)
				{
					// For an existing character ActualName is always overwritten, even when it
					// equals the display name.
					existing.ActualName = c.ActualName;
					existing.KnownGame = gameEnum;
					existing.AccountName = c.Account;
					existing.SubAccountName = c.SubAccount;
				}
				else
				{
					existing = new Configs.Character
					{
						KnownGame = gameEnum,
						Name = c.DisplayName,
						AccountName = c.Account,
						SubAccountName = c.SubAccount,
					};
					// A new character gets ActualName only when it differs from the display name,
					// so an unchanged name leaves ActualName unset.
					if (!(c.ActualName.Equals(c.DisplayName)))
					{
						existing.ActualName = c.ActualName;
					}
					Program.ToolkitProfile.Characters.Add(existing);
				}
				// Existing and new characters alike are pointed at the selected game Set and game
				// profile.
				existing.GameSet = game;
				existing.GameProfile = gameProfile;

				var slot = new ISBoxer_Toolkit.Configs.CharacterSet.Slot
				{
					CharacterSet = characterSet,
					Character = existing,
					SwitchToComboIsGlobal = true,
				};
				// The zero-based index picks the slot's default switch-to hotkey;
				// SwitchToComboIsGlobal above makes that combo global.
				slot.AssignDefaultHotkey(num, false);

				// Per-game slot tweaks: WoW gets FTL modifiers from the slot index, PS2 has both
				// FPS caps set to 0, and EQ1, EQ2 and RIFT, like every other game, keep the slot
				// defaults.
				switch (gameEnum)
				{
					case KnownGameEnum.WoW:
						slot.FTLModifiers = Configs.CharacterSet.Slot.GenerateFTLModifiers(num, true);
						break;
					case KnownGameEnum.EQ1:
					case KnownGameEnum.EQ2:
					case KnownGameEnum.RIFT:
						break;
					case KnownGameEnum.PS2:
						slot.BackgroundMaxFPS = 0;
						slot.ForegroundMaxFPS = 0;
						break;

				}

				characterSet.Slots.Add(slot);
				num++;
			}

			// The window layout page may return null; then the set has no window layout.
			var wlo = this.pgWindowLayout.GetWindowLayout();
			if (wlo != null)
			{
				// The layout takes the character set's name before OnImported runs, and only the
				// object OnImported returns is attached, wrapped in a loose reference.
				wlo.Name = pgCharacterSet.CharacterSetName;
				var wl2 = wlo.OnImported();
				if (wl2 != null)
				{
					characterSet.WindowLayout = new WindowLayoutLooseRef
					{
						WindowLayout = wl2
					};
				}
			}
			
			// Variable keystrokes are added before the key maps below.
			if(this.pgKeyMaps.UseKeyMaps) AddVariableKeystrokes();
			switch (gameEnum)
			{
				// Every game except WoW takes this branch and uses the Generic resources.
				default:
					// RepeaterProfile

					var repeaterProfile = ISBoxer_Toolkit.Program.ToolkitProfile.FindRepeaterProfile("Default");
					if (repeaterProfile == null)
					{
						// Each resource lookup checks both that the box loaded and that it holds
						// the expected type before unboxing; the same pattern guards every load
						// below.
						var box = Box.DeserializeResource("Generic.Repeater.Default.xml");
						if (box != null && box.Is(typeof(RepeaterProfile)))
						{
							repeaterProfile = box.UnboxObject<RepeaterProfile>();
							if (repeaterProfile != null) Program.ToolkitProfile.RepeaterProfiles.Add(repeaterProfile);
						}
					}
					characterSet.RepeaterSettings = repeaterProfile;

					// KeyMaps

					if (pgKeyMaps.UseKeyMaps)
					{
						// Maps each key map name to the resource it is loaded from when the
						// profile lacks a key map of that name.
						var km = new Dictionary<string, string>();
						km.Add("Always On", "Generic.KeyMap.Always On.xml");
						km.Add("Non-combat", "Generic.KeyMap.Non-combat.40.xml");
						km.Add("Combat", "Generic.KeyMap.Combat.xml");

						foreach (var resource in km)
						{
							KeyMap keyMap = ISBoxer_Toolkit.Program.ToolkitProfile.FindKeyMap(resource.Key);
							if (keyMap == null)
							{
								var box = Box.DeserializeResource(resource.Value);
								if (box != null && box.Is(typeof(KeyMap)))
								{
									keyMap = box.UnboxObject<KeyMap>();
									if (keyMap != null) Program.ToolkitProfile.KeyMaps.Add(keyMap);
								}
							}
							// Whether found or freshly loaded, each key map is attached to the
							// set; one that failed to load is skipped.
							if (keyMap != null) characterSet.KeyMaps.Add(keyMap);
						}

						// Click bars are offered only together with key maps, since this block
						// sits inside the UseKeyMaps check.
						if (pgKeyMaps.UseClickBars)
						{
							//// Click Bars
							Configs.ClickBar clickBar = ISBoxer_Toolkit.Program.ToolkitProfile.FindClickBar("Toggles");
							if (clickBar == null)
							{
								var box = Box.DeserializeResource("Generic.ClickBar.Toggles.xml");
								if (box != null && box.Is(typeof(ClickBar)))
								{
									clickBar = box.UnboxObject<ClickBar>();
									if (clickBar != null) Program.ToolkitProfile.ClickBars.Add(clickBar);
								}
							}
							if (clickBar != null)
							{
								// Click bar images live in the static Image.Images list, keyed by
								// name; each is added only if its name is missing, with a path
								// under the Inner Space Scripts\ISBoxer Images folder.
								if (Configs.ClickBar.Image.FindImage("repeater on") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "repeater on",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Repeater On 2.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("repeater off") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "repeater off",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Repeater Off 2.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("key maps on") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "key maps on",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Key Maps On.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("key maps off") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "key maps off",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Key Maps Off.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("4 pt star Formation") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "4 pt star Formation",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\4 pt star Formation.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("Flying V Formation") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "Flying V Formation",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Flying V Formation.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("Line Formation") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "Line Formation",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Line Formation.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								// Only the Toggles bar is attached to the set here.
								characterSet.ClickBars.Add(clickBar);
							}

							// The Formations bar is looked up or loaded and added to the profile's
							// click bars, but this branch does not attach it to the set.
							clickBar = ISBoxer_Toolkit.Program.ToolkitProfile.FindClickBar("Formations");
							if (clickBar == null)
							{
								var box = Box.DeserializeResource("Generic.ClickBar.Formations.xml");
								if (box != null && box.Is(typeof(ClickBar)))
								{
									clickBar = box.UnboxObject<ClickBar>();
									if (clickBar != null) Program.ToolkitProfile.ClickBars.Add(clickBar);
								}
							}
						}
					}
					break;
				// WoW uses its own repeater, key map, macro set and click bar resources, but the
				// same find-or-load pattern.
				case KnownGameEnum.WoW:
					// WoW-- RepeaterProfile

					var repeaterProfile_wow = ISBoxer_Toolkit.Program.ToolkitProfile.FindRepeaterProfile("Default");
					if (repeaterProfile_wow == null)
					{
						var box = Box.DeserializeResource("WoW.Repeater.Default.xml");
						if (box != null && box.Is(typeof(RepeaterProfile)))
						{
							repeaterProfile_wow = box.UnboxObject<RepeaterProfile>();
							if (repeaterProfile_wow != null) Program.ToolkitProfile.RepeaterProfiles.Add(repeaterProfile_wow);
						}
					}
					characterSet.RepeaterSettings = repeaterProfile_wow;


					// WoW-- KeyMaps

					if (pgWoWKeyMaps.wowAnyOptions)
					{
						// General and Control are always attached when any option is picked;
						// AutoCorrectMacros later needs General, and the per-slot switch-to
						// settings below name Control.
						KeyMap General = ISBoxer_Toolkit.Program.ToolkitProfile.FindKeyMap("General");
						if (General == null)
						{
							var box = Box.DeserializeResource("WoW.KeyMap.General.40.xml");
							if (box != null && box.Is(typeof(KeyMap)))
							{
								General = box.UnboxObject<KeyMap>();
								if (General != null) Program.ToolkitProfile.KeyMaps.Add(General);
							}
						}
						if (General != null) characterSet.KeyMaps.Add(General);

						KeyMap Control = ISBoxer_Toolkit.Program.ToolkitProfile.FindKeyMap("Control");
						if (Control == null)
						{
							var box = Box.DeserializeResource("WoW.KeyMap.Control.xml");
							if (box != null && box.Is(typeof(KeyMap)))
							{
								Control = box.UnboxObject<KeyMap>();
								if (Control != null) Program.ToolkitProfile.KeyMaps.Add(Control);
							}
						}
						if (Control != null) characterSet.KeyMaps.Add(Control);

						// The FTL DPS Keys map is added only when the action bar option is picked.
						if (pgWoWKeyMaps.wowActionBars)
						{
							KeyMap FTLDPSKeys = ISBoxer_Toolkit.Program.ToolkitProfile.FindKeyMap("FTL DPS Keys");
							if (FTLDPSKeys == null)
							{
								var box = Box.DeserializeResource("WoW.KeyMap.FTL DPS Keys.xml");
								if (box != null && box.Is(typeof(KeyMap)))
								{

									FTLDPSKeys = box.UnboxObject<KeyMap>();
									if (FTLDPSKeys != null) Program.ToolkitProfile.KeyMaps.Add(FTLDPSKeys);
								}
							}
							if (FTLDPSKeys != null) characterSet.KeyMaps.Add(FTLDPSKeys);
						}


						// The name "Quick Setup 38" must match the one AutoCorrectMacros searches
						// for.
						WoWMacroSet wowGeneralMacros = ISBoxer_Toolkit.Program.ToolkitProfile.FindWoWMacroSet("Quick Setup 38");
						if (wowGeneralMacros == null)
						{
							var box = Box.DeserializeResource("WoW.WoWMacroSet.QuickSetup.38.xml");
							if (box != null && box.Is(typeof(WoWMacroSet)))
							{
								wowGeneralMacros = box.UnboxObject<WoWMacroSet>();
								if (wowGeneralMacros != null) Program.ToolkitProfile.WoWMacroSets.Add(wowGeneralMacros);
							}
						}
						if (wowGeneralMacros != null)
						{
							// The set's macro set list may be null, so it is created on first use
							// before the loose reference is added.
							if (characterSet.WoWMacroSets == null) characterSet.WoWMacroSets = new List<WoWMacroSetLooseRef>();
							characterSet.WoWMacroSets.Add(new WoWMacroSetLooseRef { WoWMacroSet = wowGeneralMacros });
							// Called here because both the General key map and this macro set are
							// now in the profile.
							this.AutoCorrectMacros();
						}
						// The same image registration as the generic branch; here the Broadcast
						// bar is attached to the set.
						if (pgWoWKeyMaps.wowClickBars)
						{
							//// Click Bars
							Configs.ClickBar cb_bc = ISBoxer_Toolkit.Program.ToolkitProfile.FindClickBar("Broadcast");
							if (cb_bc == null)
							{
								var box = Box.DeserializeResource("WoW.ClickBar.Broadcast.xml");
								if (box != null && box.Is(typeof(ClickBar)))
								{
									cb_bc = box.UnboxObject<ClickBar>();
									if (cb_bc != null) Program.ToolkitProfile.ClickBars.Add(cb_bc);
								}
							}
							if (cb_bc != null)
							{
								if (Configs.ClickBar.Image.FindImage("repeater on") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "repeater on",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Repeater On 2.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("repeater off") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "repeater off",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Repeater Off 2.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("key maps on") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "key maps on",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Key Maps On.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("key maps off") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "key maps off",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Key Maps Off.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("4 pt star Formation") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "4 pt star Formation",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\4 pt star Formation.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("Flying V Formation") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "Flying V Formation",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Flying V Formation.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								if (Configs.ClickBar.Image.FindImage("Line Formation") == null)
								{
									var img = new Configs.ClickBar.Image
									{
										Name = "Line Formation",
										Filename = ISBoxer_Toolkit.Program.ISPath + "\\Scripts\\ISBoxer Images\\Line Formation.png"
									};
									Configs.ClickBar.Image.Images.Add(img);
								}
								characterSet.ClickBars.Add(cb_bc);
							}

							// As in the generic branch, Formations is only made sure to exist in
							// the profile and is not attached to the set.
							var cb_formation = ISBoxer_Toolkit.Program.ToolkitProfile.FindClickBar("Formations");
							if (cb_formation == null)
							{
								var box = Box.DeserializeResource("WoW.ClickBar.Formations.xml");
								if (box != null && box.Is(typeof(ClickBar)))
								{
									cb_formation = box.UnboxObject<ClickBar>();
									if (cb_formation != null) Program.ToolkitProfile.ClickBars.Add(cb_formation);
								}
							}
						}
						// Builds a slash-separated mapped key list for switching to a slot:
						// JambaFollow takes priority over plain Follow, and JambaMaster is
						// appended last. For example, JambaFollow plus JambaMaster gives
						// "Follow/JambaStrobe/JambaMaster", Follow plus JambaMaster gives
						// "Follow/JambaMaster", and JambaMaster alone gives "JambaMaster".
						if (pgWoWKeyMaps.wowJambaMaster || pgWoWKeyMaps.wowJambaFollow || pgWoWKeyMaps.wowFollow)
						{
							string mks = string.Empty;
							if (pgWoWKeyMaps.wowJambaFollow)
								mks = "Follow/JambaStrobe";
							else if (pgWoWKeyMaps.wowFollow)
								mks = "Follow";
							if (pgWoWKeyMaps.wowJambaMaster)
							{
								if (mks.Length == 0)
									mks = "JambaMaster";
								else
									mks += "/JambaMaster";
							}

							// Every slot gets the same settings: on focus it runs those mapped
							// keys from the Control key map.
							foreach (ISBoxer_Toolkit.Configs.CharacterSet.Slot slot in characterSet.Slots)
							{
								slot.SwitchToKeyMapString = "Control";
								slot.SwitchToMappedKeyString = mks;
								slot.EffectType = ISBoxer_Toolkit.Configs.CharacterSet.Slot.SwitchToEffectTypes.OnFocus;
							}
						}
					}
					break;
			}

			// The strategy runs after all slots exist, because it is applied to the whole slot
			// list together with the page's options.
			var formationmode = this.pgCPUStrategy.GetStrategy();
			if (formationmode != null)
			{
				formationmode.Strategy.Apply(characterSet.Slots, formationmode.Options);
			}

			// Virtual files are applied for the chosen game, with an empty second argument, to the
			// set's character list.
			VirtualFileWizard.VirtualFileWizard.ApplyVirtualFile(gameEnum, string.Empty, characterSet.GetCharacterList());

			// The set joins the profile only after it is fully built.
			Program.ToolkitProfile.CharacterSets.Add(characterSet);

			// The profile is reloaded and the main tree rebuilt so the new set and any loaded
			// objects appear at once.
			Program.DelayedLoad();
			Program.MainForm.MainPage.ResetTree();

			// Set before base.OnFinish so Launch can return it after ShowDialog.
			this.GeneratedCharacterSet = characterSet;
			base.OnFinish();

			// Opens a completion help topic prefixed with the game's short name; a few prefixes
			// differ in case from the enum (PoE uses "POE", POTBS uses "PoTBS"), and unlisted
			// games get the generic topic.
			switch (gameEnum)
			{
				case KnownGameEnum.AoW:
					Program.MainForm.MainPage.WikiChick("AoW:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Aion:
					Program.MainForm.MainPage.WikiChick("Aion:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Anarchy:
					Program.MainForm.MainPage.WikiChick("Anarchy:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Allods:
					Program.MainForm.MainPage.WikiChick("Allods:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Atlantica:
					Program.MainForm.MainPage.WikiChick("Atlantica:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.CO:
					Program.MainForm.MainPage.WikiChick("CO:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.DAoC:
					Program.MainForm.MainPage.WikiChick("DAoC:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Devilian:
					Program.MainForm.MainPage.WikiChick("Devilian:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.D3:
					Program.MainForm.MainPage.WikiChick("D3:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Drakensang:
					Program.MainForm.MainPage.WikiChick("Drakensang:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.DDO:
					Program.MainForm.MainPage.WikiChick("DDO:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.EQ1:
					Program.MainForm.MainPage.WikiChick("EQ1:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.EQ2:
					Program.MainForm.MainPage.WikiChick("EQ2:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.EVE:
					Program.MainForm.MainPage.WikiChick("EVE:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.GW:
					Program.MainForm.MainPage.WikiChick("GW:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.GW2:
					Program.MainForm.MainPage.WikiChick("GW2:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.LOTRO:
					Program.MainForm.MainPage.WikiChick("LOTRO:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Minecraft:
					Program.MainForm.MainPage.WikiChick("Minecraft:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.PoE:
					Program.MainForm.MainPage.WikiChick("POE:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Perpetuum:
					Program.MainForm.MainPage.WikiChick("Perpetuum:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.POTBS:
					Program.MainForm.MainPage.WikiChick("PoTBS:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.PS2:
					Program.MainForm.MainPage.WikiChick("PS2:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.WO:
					Program.MainForm.MainPage.WikiChick("WO:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.RoM:
					Program.MainForm.MainPage.WikiChick("RoM:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.RIFT:
					Program.MainForm.MainPage.WikiChick("RIFT:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.RotMG:
					Program.MainForm.MainPage.WikiChick("RotMG:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Skyforge:
					Program.MainForm.MainPage.WikiChick("Skyforge:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.STO:
					Program.MainForm.MainPage.WikiChick("STO:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.SWTOR:
					Program.MainForm.MainPage.WikiChick("SWTOR:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Terraria:
					Program.MainForm.MainPage.WikiChick("Terraria:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.UO:
					Program.MainForm.MainPage.WikiChick("UO:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.ESO:
					Program.MainForm.MainPage.WikiChick("ESO:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.WildStar:
					Program.MainForm.MainPage.WikiChick("WildStar:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.WoT:
					Program.MainForm.MainPage.WikiChick("WoT:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.WoW:
					Program.MainForm.MainPage.WikiChick("WoW:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.AC1:
					Program.MainForm.MainPage.WikiChick("AC1:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.AC2:
					Program.MainForm.MainPage.WikiChick("AC2:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Swordsman:
					Program.MainForm.MainPage.WikiChick("Swordsman:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.SK:
					Program.MainForm.MainPage.WikiChick("SK:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.TSW:
					Program.MainForm.MainPage.WikiChick("TSW:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.ToS:
					Program.MainForm.MainPage.WikiChick("ToS:Quick_Setup_Wizard_completed");
					break;
				case KnownGameEnum.Trove:
					Program.MainForm.MainPage.WikiChick("Trove:Quick_Setup_Wizard_completed");
					break;
				default:
					Program.MainForm.MainPage.WikiChick("Quick_Setup_Wizard_completed");
					break;
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// QuickSetupWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(276, 63);
			this.Name = "QuickSetupWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
