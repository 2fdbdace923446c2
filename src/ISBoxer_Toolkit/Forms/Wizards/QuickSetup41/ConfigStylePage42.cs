/*
 * Collects the Quick Setup choices that depend on style and game, and turns some of them into
 * tables. The constructor fills the follow/assist list and the default keys, then sets the enabled
 * states through UpdateControls. Each time the page is shown, OnShow applies the game defaults,
 * but only when the game on the earlier page differs from the one they were last applied for, so
 * edits made for the same game survive going back and forth. CharacterSetKeyMaps, TargetingGrid,
 * FollowTable and AssistTable are built afresh on every read from the current controls and
 * TableSize. OnNext checks the FTL bindings, then rebuilds each character's ApplyKeyMaps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup41
{
	/// <summary>
	/// Last page of the Quick Setup Wizard: the configuration style (how much broadcasting), the
	/// options, the Hotkeys written into the generated Key Maps, and the game's own key bindings
	/// that the generated Variable Keystrokes and macros press. QSW42Generator reads all of it.
	/// </summary>
	public class ConfigStylePage42 : WizardPage
	{
		/// <summary>
		/// An entry of the follow/assist list; the list shows Text.
		/// </summary>
		class FollowAssistModeItem
		{
			public QSWFollowAssistModeEnum Mode;
			public string Text;
			public FollowAssistModeItem(QSWFollowAssistModeEnum mode, string text)
			{
				this.Mode = mode;
				this.Text = text;
			}
			/// <summary>
			/// A ComboBox shows each item through ToString, so this string is what the user sees,
			/// while FollowAssistMode reads Mode back from the same object.
			/// </summary>
			public override string ToString()
			{
				return Text;
			}
		}

		/// <summary>
		/// The owning wizard, read for the game page, the team size and the character list.
		/// </summary>
		QuickSetupWizard41 Wizard;
		/// <summary>
		/// The game the game-dependent choices were last set for; they are set again when the game
		/// changes.
		/// </summary>
		KnownGameEnum? ShownForGame;

		public ConfigStylePage42(QuickSetupWizard41 _Wizard)
		{
			this.Wizard = _Wizard;
			// Must run first, since every line below fills controls that it creates.
			InitializeComponent();

			this.comboFollowAssistMode.Items.Add(new FollowAssistModeItem(QSWFollowAssistModeEnum.DirectFTL, "Follow/assist a slot directly (Follow/Assist FTL key + the slot's FTL modifiers)"));
			this.comboFollowAssistMode.Items.Add(new FollowAssistModeItem(QSWFollowAssistModeEnum.WoWMacro, "World of Warcraft macros (/follow and /assist)"));
			this.comboFollowAssistMode.Items.Add(new FollowAssistModeItem(QSWFollowAssistModeEnum.TargetSlot, "Target the slot, then follow/assist the target"));
			this.comboFollowAssistMode.Items.Add(new FollowAssistModeItem(QSWFollowAssistModeEnum.DirectSlot, "Per-slot Follow/Assist key bindings (Follow Slot N / Assist Slot N)"));
			this.comboFollowAssistMode.Items.Add(new FollowAssistModeItem(QSWFollowAssistModeEnum.TargetPartyLeader, "Target the party leader, then follow/assist"));
			this.comboFollowAssistMode.Items.Add(new FollowAssistModeItem(QSWFollowAssistModeEnum.DirectMain, "Follow/assist a main character (single key binding)"));
			// Index 2 is the TargetSlot entry in the order added above, the same mode
			// FollowAssistMode falls back to.
			this.comboFollowAssistMode.SelectedIndex = 2;

			this.hotkeyToggleHotkeys.Hotkey = new ISKeyCombo(false, true, true, ISKey.GetKeyName(Keys.M));
			this.hotkeyToggleBroadcasting.Hotkey = new ISKeyCombo(false, true, true, ISKey.GetKeyName(Keys.R));
			this.hotkeyNextWindow.Hotkey = new ISKeyCombo(true, false, true, ISKey.GetKeyName(Keys.X));
			this.hotkeyAssist.Hotkey = new ISKeyCombo(false, true, true, ISKey.GetKeyName(Keys.A));
			this.hotkeyFollow.Hotkey = new ISKeyCombo(false, true, true, ISKey.GetKeyName(Keys.F));
			this.hotkeyInteract.Hotkey = new ISKeyCombo(false, true, true, ISKey.GetKeyName(Keys.I));
			this.hotkeyGUIToggle.Hotkey = new ISKeyCombo(true, true, true, ISKey.GetKeyName(Keys.G));
			// The two FTL bindings start filled in, which is what OnNext asks for when DirectFTL
			// or WoWMacro is chosen.
			this.keybindftlFollow.FullHotkey = new FullISKeyCombo(false, false, false, false, false, false, ISKey.GetKeyName(Keys.OemOpenBrackets));
			this.keybindftlAssist.FullHotkey = new FullISKeyCombo(false, false, false, false, false, false, ISKey.GetKeyName(Keys.OemSemicolon));

			// Standard MMO is the starting style, and UpdateControls then sets every enabled state
			// to match it.
			this.radioStandardMMO.Checked = true;
			UpdateControls();
		}

		/// <summary>
		/// The style picked with the radio buttons.
		/// </summary>
		public QSWStyleEnum ConfigStyle
		{
			get
			{
				// The buttons are tested in a fixed order, and StandardMMO is also the answer when
				// none is checked.
				if (this.radioNonBroadcasting.Checked)
					return QSWStyleEnum.NonBroadcasting;
				if (this.radioGenericBroadcasting.Checked)
					return QSWStyleEnum.GenericBroadcasting;
				if (this.radioProMMO.Checked)
					return QSWStyleEnum.ProMMO;
				return QSWStyleEnum.StandardMMO;
			}
		}

		public QSWFollowAssistModeEnum FollowAssistMode
		{
			get
			{
				// The as-cast gives null when nothing is selected, and TargetSlot is used in that
				// case.
				FollowAssistModeItem item = this.comboFollowAssistMode.SelectedItem as FollowAssistModeItem;
				if (item == null)
					return QSWFollowAssistModeEnum.TargetSlot;
				return item.Mode;
			}
		}

		/// <summary>
		/// The Key Maps the Character Set gets, in order, for the chosen style and game. The
		/// generator leaves out the broadcasting ones itself for the non-broadcasting style.
		/// </summary>
		public List<KeyMapInfo> CharacterSetKeyMaps
		{
			get
			{
				// Example: Standard MMO with WoW gives eight maps: AlwaysOn, BaseHotkeys, Toggles,
				// Party, CombatBroadcast, CombatBroadcastHotkeys, WoW and CustomHotkeys.
				// Non-broadcasting with a game other than WoW or RotMG gives four. The combat maps
				// depend on the style alone, and checkStandardMMOCombat is not read here.
				QSWStyleEnum style = ConfigStyle;
				KnownGameEnum game = this.Wizard.pgGame.KnownGame;
				List<KeyMapInfo> list = new List<KeyMapInfo>();
				if (style == QSWStyleEnum.ProMMO)
					list.Add(KeyMapInfo.Pro_VirtualCombat);
				list.Add(KeyMapInfo.Standard_AlwaysOn);
				list.Add(KeyMapInfo.Standard_BaseHotkeys);
				list.Add(KeyMapInfo.Standard_Toggles);
				if (style != QSWStyleEnum.NonBroadcasting)
					list.Add(KeyMapInfo.Standard_Party);
				if (style == QSWStyleEnum.StandardMMO || style == QSWStyleEnum.ProMMO)
				{
					list.Add(KeyMapInfo.Standard_CombatBroadcast);
					list.Add(KeyMapInfo.Standard_CombatBroadcastHotkeys);
				}
				if (style == QSWStyleEnum.ProMMO)
					list.Add(KeyMapInfo.Pro_CombatHotkeys);
				if (game == KnownGameEnum.WoW)
					list.Add(KeyMapInfo.Standard_WoW);
				if (game == KnownGameEnum.RotMG)
					list.Add(KeyMapInfo.Standard_ROTMG);
				list.Add(KeyMapInfo.Standard_CustomHotkeys);
				return list;
			}
		}

		/// <summary>
		/// Number of slots the tables below must cover: the team, and at least 6.
		/// </summary>
		int TableSize
		{
			get
			{
				// The larger of NumCharacters and the list count is used, then raised to at least
				// 6. For example, 4 and a list of 5 give 5 and then 6, while 8 and a list of 3
				// give 8.
				int n = this.Wizard.NumCharacters;
				if (this.Wizard.Characters != null && this.Wizard.Characters.Count > n)
					n = this.Wizard.Characters.Count;
				return n < 6 ? 6 : n;
			}
		}

		/// <summary>
		/// F1 .. F12 with the given modifiers; null past F12.
		/// </summary>
		static FullISKeyCombo FunctionKey(int n, bool ctrl, bool shift, bool alt)
		{
			// n is zero-based, so 0 is F1 and 11 is F12. Keys.F1 + n works because F1 to F12 are
			// consecutive values in the Keys enum.
			if (n < 0 || n > 11)
				return null;
			return new FullISKeyCombo(ctrl, shift, alt, false, false, false, ISKey.GetKeyName(Keys.F1 + n));
		}

		/// <summary>
		/// [slot, target]: the key that, in the window of slot, targets the character of target.
		/// Each window targets itself with F1 and the others, in slot order, with F2, F3 and on,
		/// as a party frame lists them.
		/// </summary>
		public FullISKeyCombo[,] TargetingGrid
		{
			get
			{
				int n = TableSize;
				FullISKeyCombo[,] grid = new FullISKeyCombo[n, n];
				for (int slot = 0; slot < n; slot++)
				{
					// other starts again at 1 for each row. For example, with n = 6, row 2 gets F2
					// and F3 for targets 0 and 1, F1 for itself, and F4, F5 and F6 for targets 3
					// to 5. With more than 12 slots, cells whose index goes past F12 come back
					// null.
					int other = 1;
					for (int target = 0; target < n; target++)
					{
						if (target == slot)
						{
							grid[slot, target] = FunctionKey(0, false, false, false);
						}
						else
						{
							grid[slot, target] = FunctionKey(other, false, false, false);
							other++;
						}
					}
				}
				return grid;
			}
		}

		/// <summary>
		/// [slot]: the key bound in game to follow the character of that slot (Ctrl+Shift+F1 on).
		/// </summary>
		public FullISKeyCombo[] FollowTable
		{
			get
			{
				int n = TableSize;
				FullISKeyCombo[] table = new FullISKeyCombo[n];
				// Slot i gets function key i+1, so slot 0 is F1 and slot 5 is F6. Slots past the
				// twelfth stay null.
				for (int i = 0; i < n; i++)
					table[i] = FunctionKey(i, true, true, false);
				return table;
			}
		}

		/// <summary>
		/// [slot]: the key bound in game to assist the character of that slot (Ctrl+Alt+F1 on).
		/// </summary>
		public FullISKeyCombo[] AssistTable
		{
			get
			{
				int n = TableSize;
				FullISKeyCombo[] table = new FullISKeyCombo[n];
				// Same layout as FollowTable, with the Ctrl and Alt flags set in place of Ctrl and
				// Shift.
				for (int i = 0; i < n; i++)
					table[i] = FunctionKey(i, true, false, true);
				return table;
			}
		}

		/// <summary>
		/// The game-dependent choices follow the game picked on the first page: the macro options
		/// apply only to their games, and the follow/assist method defaults to the slot FTL
		/// modifiers where the generator gives slots those.
		/// </summary>
		public override void OnShow()
		{
			KnownGameEnum game = this.Wizard.pgGame.KnownGame;
			// A nullable comparison: null differs from every game, so the first show enters this
			// block. Changing the game on the earlier page overwrites the follow/assist choice and
			// both macro boxes.
			if (ShownForGame != game)
			{
				ShownForGame = game;
				QSWFollowAssistModeEnum mode;
				switch (game)
				{
					case KnownGameEnum.WoW:
					case KnownGameEnum.RIFT:
					case KnownGameEnum.Aion:
					case KnownGameEnum.FFXIV:
						mode = QSWFollowAssistModeEnum.DirectFTL;
						break;
					default:
						mode = QSWFollowAssistModeEnum.TargetSlot;
						break;
				}
				// Both modes the switch can pick are in the list, so exactly one entry matches and
				// becomes selected.
				foreach (FollowAssistModeItem item in this.comboFollowAssistMode.Items)
				{
					if (item.Mode == mode)
						this.comboFollowAssistMode.SelectedItem = item;
				}
				// A macro box that does not apply to the game is disabled and unchecked, so
				// reading Checked gives false for it.
				this.checkWoWMacros.Enabled = game == KnownGameEnum.WoW;
				this.checkWoWMacros.Checked = game == KnownGameEnum.WoW;
				this.checkCrypticMacros.Enabled = QSW42Generator.GameIsCrypticStudios(game);
				this.checkCrypticMacros.Checked = QSW42Generator.GameIsCrypticStudios(game);
			}
			base.OnShow();
		}

		private void radioStyle_CheckedChanged(object sender, EventArgs e)
		{
			// Every style radio button is wired here, so one switch raises the event twice, once
			// as a button clears and once as one sets. UpdateControls derives everything from the
			// current checks, so the second run gives the same result.
			UpdateControls();
		}

		private void checkStandardMMOCombat_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Combat broadcasting belongs to the MMO styles, and the broadcasting options to the
		/// broadcasting styles.
		/// </summary>
		void UpdateControls()
		{
			QSWStyleEnum style = ConfigStyle;
			bool mmo = style == QSWStyleEnum.StandardMMO || style == QSWStyleEnum.ProMMO;
			bool broadcasting = style != QSWStyleEnum.NonBroadcasting;

			// Leaving an MMO style clears the combat box, and coming back does not check it again,
			// so the user has to tick it once more.
			if (!mmo)
				this.checkStandardMMOCombat.Checked = false;
			this.checkStandardMMOCombat.Enabled = mmo;
			bool combat = mmo && this.checkStandardMMOCombat.Checked;
			// Alt, Ctrl, Shift and the overlay box keep their checked state while they are
			// disabled, because only Enabled changes.
			this.checkAlt.Enabled = combat;
			this.checkCtrl.Enabled = combat;
			this.checkShift.Enabled = combat;
			this.checkEnableOverlay.Enabled = combat;

			// Only the defaults-on box is cleared. The toggle-mode, auto assist and auto interact
			// boxes keep their checks and are just disabled.
			if (!broadcasting)
				this.checkBroadcastDefaultsOn.Checked = false;
			this.checkBroadcastDefaultsOn.Enabled = broadcasting;
			this.checkBroadcastingToggleMode.Enabled = broadcasting;
			this.checkAutoAssist.Enabled = broadcasting;
			this.checkAutoInteract.Enabled = broadcasting;
		}

		public override IWizardPage NextPage
		{
			// Null ends the chain of pages.
			get { return null; }
		}

		/// <summary>
		/// The FTL follow/assist methods need the Follow FTL and Assist FTL key bindings. Passing
		/// the checks hands each Character its own Key Maps: in the Pro MMO style one blank
		/// class Key Map named after it, otherwise none.
		/// </summary>
		public override bool OnNext()
		{
			QSWFollowAssistModeEnum mode = FollowAssistMode;
			// Only DirectFTL and WoWMacro need the FTL bindings. When either binding fails the
			// check, the Game key bindings tab is brought to the front so the user sees the empty
			// fields.
			if (mode == QSWFollowAssistModeEnum.DirectFTL || mode == QSWFollowAssistModeEnum.WoWMacro)
			{
				if (FullISKeyCombo.IsNullOrInvalid(this.keybindftlFollow.FullHotkey) || FullISKeyCombo.IsNullOrInvalid(this.keybindftlAssist.FullHotkey))
				{
					MessageBox.Show("This follow/assist method needs the Follow FTL and Assist FTL key bindings. Please set both, or pick another method.");
					this.tabControl1.SelectedTab = this.tabKeyBindings;
					return false;
				}
			}

			if (this.Wizard.Characters != null)
			{
				foreach (CharacterInfo ci in this.Wizard.Characters)
				{
					// The list is replaced rather than added to, so pressing Next again after
					// going back does not pile up entries.
					ci.ApplyKeyMaps = new List<KeyMapInfo>();
					if (ConfigStyle == QSWStyleEnum.ProMMO)
					{
						// The name is "ISB42 - " followed by the display name, so a character
						// shown as "Healer" gets "ISB42 - Healer". Its Description is empty.
						ci.ApplyKeyMaps.Add(new KeyMapInfo("ISB42 - " + ci.DisplayName) { QSWKeyMap = QSWKeyMapEnum.Pro_ClassSpecific, Description = "" });
					}
				}
			}
			return base.OnNext();
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupStyle;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabOptions;
		private System.Windows.Forms.TabPage tabHotkeys;
		private System.Windows.Forms.TabPage tabKeyBindings;
		private System.Windows.Forms.Label labelFollowAssistMode;
		private System.Windows.Forms.ComboBox comboFollowAssistMode;
		private System.Windows.Forms.Label labelKeyBindings;
		private System.Windows.Forms.RadioButton radioNonBroadcasting;
		private System.Windows.Forms.RadioButton radioGenericBroadcasting;
		private System.Windows.Forms.RadioButton radioStandardMMO;
		private System.Windows.Forms.RadioButton radioProMMO;
		public System.Windows.Forms.CheckBox checkStandardMMOCombat;
		public System.Windows.Forms.CheckBox checkAlt;
		public System.Windows.Forms.CheckBox checkCtrl;
		public System.Windows.Forms.CheckBox checkShift;
		public System.Windows.Forms.CheckBox checkEnableOverlay;
		public System.Windows.Forms.CheckBox checkBroadcastDefaultsOn;
		public System.Windows.Forms.CheckBox checkBroadcastingToggleMode;
		public System.Windows.Forms.CheckBox checkAutoAssist;
		public System.Windows.Forms.CheckBox checkAutoInteract;
		public System.Windows.Forms.CheckBox checkAltGr;
		public System.Windows.Forms.CheckBox checkWoWMacros;
		public System.Windows.Forms.CheckBox checkCrypticMacros;
		private System.Windows.Forms.Label labelHotkeyToggleHotkeys;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyToggleHotkeys;
		private System.Windows.Forms.Label labelHotkeyToggleBroadcasting;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyToggleBroadcasting;
		private System.Windows.Forms.Label labelHotkeyNextWindow;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyNextWindow;
		private System.Windows.Forms.Label labelHotkeyAssist;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyAssist;
		private System.Windows.Forms.Label labelHotkeyFollow;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyFollow;
		private System.Windows.Forms.Label labelHotkeyInteract;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyInteract;
		private System.Windows.Forms.Label labelHotkeyGUIToggle;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyGUIToggle;
		private System.Windows.Forms.Label labelHotkeyISConsole;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyISConsole;
		private System.Windows.Forms.Label labelHotkeyVideoFXFocus;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyVideoFXFocus;
		private System.Windows.Forms.Label labelHotkeyHoldSlot1;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyHoldSlot1;
		private System.Windows.Forms.Label labelHotkeyHoldSlot2;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyHoldSlot2;
		private System.Windows.Forms.Label labelHotkeyHoldSlot3;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyHoldSlot3;
		private System.Windows.Forms.Label labelHotkeyHoldSlot4;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyHoldSlot4;
		private System.Windows.Forms.Label labelHotkeyHoldSlot5;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyHoldSlot5;
		private System.Windows.Forms.Label labelHotkeyHoldSlot6;
		public ISBoxer_Toolkit.Controls.HotkeyControl hotkeyHoldSlot6;
		private System.Windows.Forms.Label labelKeybindFollow;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindFollow;
		private System.Windows.Forms.Label labelKeybindAssist;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindAssist;
		private System.Windows.Forms.Label labelKeybindInteract;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindInteract;
		private System.Windows.Forms.Label labelKeybindFocus;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindFocus;
		private System.Windows.Forms.Label labelKeybindFollowMain;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindFollowMain;
		private System.Windows.Forms.Label labelKeybindAssistMain;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindAssistMain;
		private System.Windows.Forms.Label labelKeybindTargetPartyLeader;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindTargetPartyLeader;
		private System.Windows.Forms.Label labelKeybindftlFollow;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindftlFollow;
		private System.Windows.Forms.Label labelKeybindftlAssist;
		public ISBoxer_Toolkit.Controls.HotkeyControl keybindftlAssist;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds three tabs. The Hotkeys controls accept input devices but not right-hand
		/// modifiers, and the game key binding controls do the reverse. The combat modifier and
		/// overlay boxes start checked, while the broadcast-on-launch, auto assist, auto interact
		/// and AltGr boxes start unchecked.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.groupStyle = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabOptions = new System.Windows.Forms.TabPage();
			this.tabHotkeys = new System.Windows.Forms.TabPage();
			this.tabKeyBindings = new System.Windows.Forms.TabPage();
			this.labelFollowAssistMode = new System.Windows.Forms.Label();
			this.comboFollowAssistMode = new System.Windows.Forms.ComboBox();
			this.labelKeyBindings = new System.Windows.Forms.Label();
			this.radioNonBroadcasting = new System.Windows.Forms.RadioButton();
			this.radioGenericBroadcasting = new System.Windows.Forms.RadioButton();
			this.radioStandardMMO = new System.Windows.Forms.RadioButton();
			this.radioProMMO = new System.Windows.Forms.RadioButton();
			this.checkStandardMMOCombat = new System.Windows.Forms.CheckBox();
			this.checkAlt = new System.Windows.Forms.CheckBox();
			this.checkCtrl = new System.Windows.Forms.CheckBox();
			this.checkShift = new System.Windows.Forms.CheckBox();
			this.checkEnableOverlay = new System.Windows.Forms.CheckBox();
			this.checkBroadcastDefaultsOn = new System.Windows.Forms.CheckBox();
			this.checkBroadcastingToggleMode = new System.Windows.Forms.CheckBox();
			this.checkAutoAssist = new System.Windows.Forms.CheckBox();
			this.checkAutoInteract = new System.Windows.Forms.CheckBox();
			this.checkAltGr = new System.Windows.Forms.CheckBox();
			this.checkWoWMacros = new System.Windows.Forms.CheckBox();
			this.checkCrypticMacros = new System.Windows.Forms.CheckBox();
			this.labelHotkeyToggleHotkeys = new System.Windows.Forms.Label();
			this.hotkeyToggleHotkeys = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyToggleBroadcasting = new System.Windows.Forms.Label();
			this.hotkeyToggleBroadcasting = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyNextWindow = new System.Windows.Forms.Label();
			this.hotkeyNextWindow = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyAssist = new System.Windows.Forms.Label();
			this.hotkeyAssist = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyFollow = new System.Windows.Forms.Label();
			this.hotkeyFollow = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyInteract = new System.Windows.Forms.Label();
			this.hotkeyInteract = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyGUIToggle = new System.Windows.Forms.Label();
			this.hotkeyGUIToggle = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyISConsole = new System.Windows.Forms.Label();
			this.hotkeyISConsole = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyVideoFXFocus = new System.Windows.Forms.Label();
			this.hotkeyVideoFXFocus = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyHoldSlot1 = new System.Windows.Forms.Label();
			this.hotkeyHoldSlot1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyHoldSlot2 = new System.Windows.Forms.Label();
			this.hotkeyHoldSlot2 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyHoldSlot3 = new System.Windows.Forms.Label();
			this.hotkeyHoldSlot3 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyHoldSlot4 = new System.Windows.Forms.Label();
			this.hotkeyHoldSlot4 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyHoldSlot5 = new System.Windows.Forms.Label();
			this.hotkeyHoldSlot5 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelHotkeyHoldSlot6 = new System.Windows.Forms.Label();
			this.hotkeyHoldSlot6 = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindFollow = new System.Windows.Forms.Label();
			this.keybindFollow = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindAssist = new System.Windows.Forms.Label();
			this.keybindAssist = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindInteract = new System.Windows.Forms.Label();
			this.keybindInteract = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindFocus = new System.Windows.Forms.Label();
			this.keybindFocus = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindFollowMain = new System.Windows.Forms.Label();
			this.keybindFollowMain = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindAssistMain = new System.Windows.Forms.Label();
			this.keybindAssistMain = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindTargetPartyLeader = new System.Windows.Forms.Label();
			this.keybindTargetPartyLeader = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindftlFollow = new System.Windows.Forms.Label();
			this.keybindftlFollow = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.labelKeybindftlAssist = new System.Windows.Forms.Label();
			this.keybindftlAssist = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.groupStyle.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabOptions.SuspendLayout();
			this.tabHotkeys.SuspendLayout();
			this.tabKeyBindings.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 20);
			this.label1.TabIndex = 100;
			this.label1.Text = "How should this team be configured?";
			// 
			// groupStyle
			// 
			this.groupStyle.Controls.Add(this.radioNonBroadcasting);
			this.groupStyle.Controls.Add(this.radioGenericBroadcasting);
			this.groupStyle.Controls.Add(this.radioStandardMMO);
			this.groupStyle.Controls.Add(this.radioProMMO);
			this.groupStyle.Location = new System.Drawing.Point(7, 28);
			this.groupStyle.Name = "groupStyle";
			this.groupStyle.Size = new System.Drawing.Size(720, 110);
			this.groupStyle.TabIndex = 101;
			this.groupStyle.TabStop = false;
			this.groupStyle.Text = "Configuration style";
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabOptions);
			this.tabControl1.Controls.Add(this.tabHotkeys);
			this.tabControl1.Controls.Add(this.tabKeyBindings);
			this.tabControl1.Location = new System.Drawing.Point(7, 144);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(720, 270);
			this.tabControl1.TabIndex = 102;
			// 
			// tabOptions
			// 
			this.tabOptions.Controls.Add(this.checkStandardMMOCombat);
			this.tabOptions.Controls.Add(this.checkAlt);
			this.tabOptions.Controls.Add(this.checkCtrl);
			this.tabOptions.Controls.Add(this.checkShift);
			this.tabOptions.Controls.Add(this.checkEnableOverlay);
			this.tabOptions.Controls.Add(this.checkBroadcastDefaultsOn);
			this.tabOptions.Controls.Add(this.checkBroadcastingToggleMode);
			this.tabOptions.Controls.Add(this.checkAutoAssist);
			this.tabOptions.Controls.Add(this.checkAutoInteract);
			this.tabOptions.Controls.Add(this.checkAltGr);
			this.tabOptions.Controls.Add(this.checkWoWMacros);
			this.tabOptions.Controls.Add(this.checkCrypticMacros);
			this.tabOptions.Location = new System.Drawing.Point(4, 22);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Size = new System.Drawing.Size(712, 244);
			this.tabOptions.TabIndex = 0;
			this.tabOptions.Text = "Options";
			this.tabOptions.UseVisualStyleBackColor = true;
			// 
			// tabHotkeys
			// 
			this.tabHotkeys.Controls.Add(this.labelHotkeyToggleHotkeys);
			this.tabHotkeys.Controls.Add(this.hotkeyToggleHotkeys);
			this.tabHotkeys.Controls.Add(this.labelHotkeyToggleBroadcasting);
			this.tabHotkeys.Controls.Add(this.hotkeyToggleBroadcasting);
			this.tabHotkeys.Controls.Add(this.labelHotkeyNextWindow);
			this.tabHotkeys.Controls.Add(this.hotkeyNextWindow);
			this.tabHotkeys.Controls.Add(this.labelHotkeyAssist);
			this.tabHotkeys.Controls.Add(this.hotkeyAssist);
			this.tabHotkeys.Controls.Add(this.labelHotkeyFollow);
			this.tabHotkeys.Controls.Add(this.hotkeyFollow);
			this.tabHotkeys.Controls.Add(this.labelHotkeyInteract);
			this.tabHotkeys.Controls.Add(this.hotkeyInteract);
			this.tabHotkeys.Controls.Add(this.labelHotkeyGUIToggle);
			this.tabHotkeys.Controls.Add(this.hotkeyGUIToggle);
			this.tabHotkeys.Controls.Add(this.labelHotkeyISConsole);
			this.tabHotkeys.Controls.Add(this.hotkeyISConsole);
			this.tabHotkeys.Controls.Add(this.labelHotkeyVideoFXFocus);
			this.tabHotkeys.Controls.Add(this.hotkeyVideoFXFocus);
			this.tabHotkeys.Controls.Add(this.labelHotkeyHoldSlot1);
			this.tabHotkeys.Controls.Add(this.hotkeyHoldSlot1);
			this.tabHotkeys.Controls.Add(this.labelHotkeyHoldSlot2);
			this.tabHotkeys.Controls.Add(this.hotkeyHoldSlot2);
			this.tabHotkeys.Controls.Add(this.labelHotkeyHoldSlot3);
			this.tabHotkeys.Controls.Add(this.hotkeyHoldSlot3);
			this.tabHotkeys.Controls.Add(this.labelHotkeyHoldSlot4);
			this.tabHotkeys.Controls.Add(this.hotkeyHoldSlot4);
			this.tabHotkeys.Controls.Add(this.labelHotkeyHoldSlot5);
			this.tabHotkeys.Controls.Add(this.hotkeyHoldSlot5);
			this.tabHotkeys.Controls.Add(this.labelHotkeyHoldSlot6);
			this.tabHotkeys.Controls.Add(this.hotkeyHoldSlot6);
			this.tabHotkeys.Location = new System.Drawing.Point(4, 22);
			this.tabHotkeys.Name = "tabHotkeys";
			this.tabHotkeys.Size = new System.Drawing.Size(712, 244);
			this.tabHotkeys.TabIndex = 1;
			this.tabHotkeys.Text = "Hotkeys";
			this.tabHotkeys.UseVisualStyleBackColor = true;
			// 
			// tabKeyBindings
			// 
			this.tabKeyBindings.Controls.Add(this.labelKeyBindings);
			this.tabKeyBindings.Controls.Add(this.labelFollowAssistMode);
			this.tabKeyBindings.Controls.Add(this.comboFollowAssistMode);
			this.tabKeyBindings.Controls.Add(this.labelKeybindFollow);
			this.tabKeyBindings.Controls.Add(this.keybindFollow);
			this.tabKeyBindings.Controls.Add(this.labelKeybindAssist);
			this.tabKeyBindings.Controls.Add(this.keybindAssist);
			this.tabKeyBindings.Controls.Add(this.labelKeybindInteract);
			this.tabKeyBindings.Controls.Add(this.keybindInteract);
			this.tabKeyBindings.Controls.Add(this.labelKeybindFocus);
			this.tabKeyBindings.Controls.Add(this.keybindFocus);
			this.tabKeyBindings.Controls.Add(this.labelKeybindFollowMain);
			this.tabKeyBindings.Controls.Add(this.keybindFollowMain);
			this.tabKeyBindings.Controls.Add(this.labelKeybindAssistMain);
			this.tabKeyBindings.Controls.Add(this.keybindAssistMain);
			this.tabKeyBindings.Controls.Add(this.labelKeybindTargetPartyLeader);
			this.tabKeyBindings.Controls.Add(this.keybindTargetPartyLeader);
			this.tabKeyBindings.Controls.Add(this.labelKeybindftlFollow);
			this.tabKeyBindings.Controls.Add(this.keybindftlFollow);
			this.tabKeyBindings.Controls.Add(this.labelKeybindftlAssist);
			this.tabKeyBindings.Controls.Add(this.keybindftlAssist);
			this.tabKeyBindings.Location = new System.Drawing.Point(4, 22);
			this.tabKeyBindings.Name = "tabKeyBindings";
			this.tabKeyBindings.Size = new System.Drawing.Size(712, 244);
			this.tabKeyBindings.TabIndex = 2;
			this.tabKeyBindings.Text = "Game key bindings";
			this.tabKeyBindings.UseVisualStyleBackColor = true;
			// 
			// labelFollowAssistMode
			// 
			this.labelFollowAssistMode.AutoSize = true;
			this.labelFollowAssistMode.Location = new System.Drawing.Point(10, 10);
			this.labelFollowAssistMode.Name = "labelFollowAssistMode";
			this.labelFollowAssistMode.Size = new System.Drawing.Size(180, 13);
			this.labelFollowAssistMode.Text = "How do the characters follow and assist?";
			// 
			// comboFollowAssistMode
			// 
			this.comboFollowAssistMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFollowAssistMode.FormattingEnabled = true;
			this.comboFollowAssistMode.Location = new System.Drawing.Point(240, 7);
			this.comboFollowAssistMode.Name = "comboFollowAssistMode";
			this.comboFollowAssistMode.Size = new System.Drawing.Size(460, 21);
			this.comboFollowAssistMode.TabIndex = 0;
			// 
			// labelKeyBindings
			// 
			this.labelKeyBindings.Location = new System.Drawing.Point(10, 38);
			this.labelKeyBindings.Name = "labelKeyBindings";
			this.labelKeyBindings.Size = new System.Drawing.Size(690, 26);
			this.labelKeyBindings.Text = "Enter the keys these actions are bound to in the game; leave blank the ones the game does not have.";
			// 
			// radioNonBroadcasting
			// 
			this.radioNonBroadcasting.AutoSize = true;
			this.radioNonBroadcasting.Location = new System.Drawing.Point(12, 18);
			this.radioNonBroadcasting.Name = "radioNonBroadcasting";
			this.radioNonBroadcasting.Size = new System.Drawing.Size(400, 17);
			this.radioNonBroadcasting.TabIndex = 0;
			this.radioNonBroadcasting.Text = "No broadcasting: window switching and layout only";
			this.radioNonBroadcasting.UseVisualStyleBackColor = true;
			this.radioNonBroadcasting.CheckedChanged += new System.EventHandler(this.radioStyle_CheckedChanged);
			// 
			// radioGenericBroadcasting
			// 
			this.radioGenericBroadcasting.AutoSize = true;
			this.radioGenericBroadcasting.Location = new System.Drawing.Point(12, 40);
			this.radioGenericBroadcasting.Name = "radioGenericBroadcasting";
			this.radioGenericBroadcasting.Size = new System.Drawing.Size(400, 17);
			this.radioGenericBroadcasting.TabIndex = 1;
			this.radioGenericBroadcasting.Text = "Generic broadcasting: toggle sending every key to all windows";
			this.radioGenericBroadcasting.UseVisualStyleBackColor = true;
			this.radioGenericBroadcasting.CheckedChanged += new System.EventHandler(this.radioStyle_CheckedChanged);
			// 
			// radioStandardMMO
			// 
			this.radioStandardMMO.AutoSize = true;
			this.radioStandardMMO.Location = new System.Drawing.Point(12, 62);
			this.radioStandardMMO.Name = "radioStandardMMO";
			this.radioStandardMMO.Size = new System.Drawing.Size(400, 17);
			this.radioStandardMMO.TabIndex = 2;
			this.radioStandardMMO.Text = "Standard MMO: broadcast combat keys, follow, assist and party tools";
			this.radioStandardMMO.UseVisualStyleBackColor = true;
			this.radioStandardMMO.CheckedChanged += new System.EventHandler(this.radioStyle_CheckedChanged);
			// 
			// radioProMMO
			// 
			this.radioProMMO.AutoSize = true;
			this.radioProMMO.Location = new System.Drawing.Point(12, 84);
			this.radioProMMO.Name = "radioProMMO";
			this.radioProMMO.Size = new System.Drawing.Size(400, 17);
			this.radioProMMO.TabIndex = 3;
			this.radioProMMO.Text = "Pro MMO: Standard MMO plus virtual combat Key Maps per Character";
			this.radioProMMO.UseVisualStyleBackColor = true;
			this.radioProMMO.CheckedChanged += new System.EventHandler(this.radioStyle_CheckedChanged);
			// 
			// checkStandardMMOCombat
			// 
			this.checkStandardMMOCombat.AutoSize = true;
			this.checkStandardMMOCombat.Checked = true;
			this.checkStandardMMOCombat.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkStandardMMOCombat.Location = new System.Drawing.Point(10, 10);
			this.checkStandardMMOCombat.Name = "checkStandardMMOCombat";
			this.checkStandardMMOCombat.Size = new System.Drawing.Size(400, 17);
			this.checkStandardMMOCombat.TabIndex = 4;
			this.checkStandardMMOCombat.Text = "Broadcast combat: the number row with the modifiers below goes to all windows";
			this.checkStandardMMOCombat.UseVisualStyleBackColor = true;
			this.checkStandardMMOCombat.CheckedChanged += new System.EventHandler(this.checkStandardMMOCombat_CheckedChanged);
			// 
			// checkAlt
			// 
			this.checkAlt.AutoSize = true;
			this.checkAlt.Checked = true;
			this.checkAlt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkAlt.Location = new System.Drawing.Point(30, 33);
			this.checkAlt.Name = "checkAlt";
			this.checkAlt.Size = new System.Drawing.Size(400, 17);
			this.checkAlt.TabIndex = 5;
			this.checkAlt.Text = "Alt+1 .. Alt+=";
			this.checkAlt.UseVisualStyleBackColor = true;
			// 
			// checkCtrl
			// 
			this.checkCtrl.AutoSize = true;
			this.checkCtrl.Checked = true;
			this.checkCtrl.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkCtrl.Location = new System.Drawing.Point(160, 33);
			this.checkCtrl.Name = "checkCtrl";
			this.checkCtrl.Size = new System.Drawing.Size(400, 17);
			this.checkCtrl.TabIndex = 6;
			this.checkCtrl.Text = "Ctrl+1 .. Ctrl+=";
			this.checkCtrl.UseVisualStyleBackColor = true;
			// 
			// checkShift
			// 
			this.checkShift.AutoSize = true;
			this.checkShift.Checked = true;
			this.checkShift.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkShift.Location = new System.Drawing.Point(290, 33);
			this.checkShift.Name = "checkShift";
			this.checkShift.Size = new System.Drawing.Size(400, 17);
			this.checkShift.TabIndex = 7;
			this.checkShift.Text = "Shift+1 .. Shift+=";
			this.checkShift.UseVisualStyleBackColor = true;
			// 
			// checkEnableOverlay
			// 
			this.checkEnableOverlay.AutoSize = true;
			this.checkEnableOverlay.Checked = true;
			this.checkEnableOverlay.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkEnableOverlay.Location = new System.Drawing.Point(10, 56);
			this.checkEnableOverlay.Name = "checkEnableOverlay";
			this.checkEnableOverlay.Size = new System.Drawing.Size(400, 17);
			this.checkEnableOverlay.TabIndex = 8;
			this.checkEnableOverlay.Text = "Show the on-screen menus for the broadcast combat keys";
			this.checkEnableOverlay.UseVisualStyleBackColor = true;
			// 
			// checkBroadcastDefaultsOn
			// 
			this.checkBroadcastDefaultsOn.AutoSize = true;
			this.checkBroadcastDefaultsOn.Checked = false;
			this.checkBroadcastDefaultsOn.Location = new System.Drawing.Point(10, 79);
			this.checkBroadcastDefaultsOn.Name = "checkBroadcastDefaultsOn";
			this.checkBroadcastDefaultsOn.Size = new System.Drawing.Size(400, 17);
			this.checkBroadcastDefaultsOn.TabIndex = 9;
			this.checkBroadcastDefaultsOn.Text = "Broadcasting is on when the team is launched";
			this.checkBroadcastDefaultsOn.UseVisualStyleBackColor = true;
			// 
			// checkBroadcastingToggleMode
			// 
			this.checkBroadcastingToggleMode.AutoSize = true;
			this.checkBroadcastingToggleMode.Checked = true;
			this.checkBroadcastingToggleMode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBroadcastingToggleMode.Location = new System.Drawing.Point(10, 102);
			this.checkBroadcastingToggleMode.Name = "checkBroadcastingToggleMode";
			this.checkBroadcastingToggleMode.Size = new System.Drawing.Size(400, 17);
			this.checkBroadcastingToggleMode.TabIndex = 10;
			this.checkBroadcastingToggleMode.Text = "The broadcasting toggle switches all windows (not just the current one)";
			this.checkBroadcastingToggleMode.UseVisualStyleBackColor = true;
			// 
			// checkAutoAssist
			// 
			this.checkAutoAssist.AutoSize = true;
			this.checkAutoAssist.Checked = false;
			this.checkAutoAssist.Location = new System.Drawing.Point(10, 125);
			this.checkAutoAssist.Name = "checkAutoAssist";
			this.checkAutoAssist.Size = new System.Drawing.Size(400, 17);
			this.checkAutoAssist.TabIndex = 11;
			this.checkAutoAssist.Text = "Assist me automatically when I take control of a window";
			this.checkAutoAssist.UseVisualStyleBackColor = true;
			// 
			// checkAutoInteract
			// 
			this.checkAutoInteract.AutoSize = true;
			this.checkAutoInteract.Checked = false;
			this.checkAutoInteract.Location = new System.Drawing.Point(10, 148);
			this.checkAutoInteract.Name = "checkAutoInteract";
			this.checkAutoInteract.Size = new System.Drawing.Size(400, 17);
			this.checkAutoInteract.TabIndex = 12;
			this.checkAutoInteract.Text = "Interact with my target automatically along with me";
			this.checkAutoInteract.UseVisualStyleBackColor = true;
			// 
			// checkAltGr
			// 
			this.checkAltGr.AutoSize = true;
			this.checkAltGr.Checked = false;
			this.checkAltGr.Location = new System.Drawing.Point(10, 171);
			this.checkAltGr.Name = "checkAltGr";
			this.checkAltGr.Size = new System.Drawing.Size(400, 17);
			this.checkAltGr.TabIndex = 13;
			this.checkAltGr.Text = "Use Right Alt (AltGr) in the window switching hotkeys";
			this.checkAltGr.UseVisualStyleBackColor = true;
			// 
			// checkWoWMacros
			// 
			this.checkWoWMacros.AutoSize = true;
			this.checkWoWMacros.Checked = true;
			this.checkWoWMacros.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkWoWMacros.Location = new System.Drawing.Point(10, 194);
			this.checkWoWMacros.Name = "checkWoWMacros";
			this.checkWoWMacros.Size = new System.Drawing.Size(400, 17);
			this.checkWoWMacros.TabIndex = 14;
			this.checkWoWMacros.Text = "Add the World of Warcraft macros (/follow, /assist and more) to the team";
			this.checkWoWMacros.UseVisualStyleBackColor = true;
			// 
			// checkCrypticMacros
			// 
			this.checkCrypticMacros.AutoSize = true;
			this.checkCrypticMacros.Checked = true;
			this.checkCrypticMacros.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkCrypticMacros.Location = new System.Drawing.Point(10, 217);
			this.checkCrypticMacros.Name = "checkCrypticMacros";
			this.checkCrypticMacros.Size = new System.Drawing.Size(400, 17);
			this.checkCrypticMacros.TabIndex = 15;
			this.checkCrypticMacros.Text = "Add the in-game macros for Cryptic Studios games (invite, follow, assist)";
			this.checkCrypticMacros.UseVisualStyleBackColor = true;
			// 
			// labelHotkeyToggleHotkeys
			// 
			this.labelHotkeyToggleHotkeys.AutoSize = true;
			this.labelHotkeyToggleHotkeys.Location = new System.Drawing.Point(10, 13);
			this.labelHotkeyToggleHotkeys.Name = "labelHotkeyToggleHotkeys";
			this.labelHotkeyToggleHotkeys.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyToggleHotkeys.Text = "Turn Hotkeys on/off";
			// 
			// hotkeyToggleHotkeys
			// 
			this.hotkeyToggleHotkeys.AllowInputDevices = true;
			this.hotkeyToggleHotkeys.AllowRightModifiers = false;
			this.hotkeyToggleHotkeys.Location = new System.Drawing.Point(205, 10);
			this.hotkeyToggleHotkeys.Name = "hotkeyToggleHotkeys";
			this.hotkeyToggleHotkeys.Size = new System.Drawing.Size(138, 20);
			this.hotkeyToggleHotkeys.TabIndex = 16;
			this.hotkeyToggleHotkeys.Tooltip = null;
			// 
			// labelHotkeyToggleBroadcasting
			// 
			this.labelHotkeyToggleBroadcasting.AutoSize = true;
			this.labelHotkeyToggleBroadcasting.Location = new System.Drawing.Point(370, 13);
			this.labelHotkeyToggleBroadcasting.Name = "labelHotkeyToggleBroadcasting";
			this.labelHotkeyToggleBroadcasting.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyToggleBroadcasting.Text = "Turn broadcasting on/off";
			// 
			// hotkeyToggleBroadcasting
			// 
			this.hotkeyToggleBroadcasting.AllowInputDevices = true;
			this.hotkeyToggleBroadcasting.AllowRightModifiers = false;
			this.hotkeyToggleBroadcasting.Location = new System.Drawing.Point(565, 10);
			this.hotkeyToggleBroadcasting.Name = "hotkeyToggleBroadcasting";
			this.hotkeyToggleBroadcasting.Size = new System.Drawing.Size(138, 20);
			this.hotkeyToggleBroadcasting.TabIndex = 17;
			this.hotkeyToggleBroadcasting.Tooltip = null;
			// 
			// labelHotkeyNextWindow
			// 
			this.labelHotkeyNextWindow.AutoSize = true;
			this.labelHotkeyNextWindow.Location = new System.Drawing.Point(10, 39);
			this.labelHotkeyNextWindow.Name = "labelHotkeyNextWindow";
			this.labelHotkeyNextWindow.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyNextWindow.Text = "Next window";
			// 
			// hotkeyNextWindow
			// 
			this.hotkeyNextWindow.AllowInputDevices = true;
			this.hotkeyNextWindow.AllowRightModifiers = false;
			this.hotkeyNextWindow.Location = new System.Drawing.Point(205, 36);
			this.hotkeyNextWindow.Name = "hotkeyNextWindow";
			this.hotkeyNextWindow.Size = new System.Drawing.Size(138, 20);
			this.hotkeyNextWindow.TabIndex = 18;
			this.hotkeyNextWindow.Tooltip = null;
			// 
			// labelHotkeyAssist
			// 
			this.labelHotkeyAssist.AutoSize = true;
			this.labelHotkeyAssist.Location = new System.Drawing.Point(370, 39);
			this.labelHotkeyAssist.Name = "labelHotkeyAssist";
			this.labelHotkeyAssist.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyAssist.Text = "Assist me";
			// 
			// hotkeyAssist
			// 
			this.hotkeyAssist.AllowInputDevices = true;
			this.hotkeyAssist.AllowRightModifiers = false;
			this.hotkeyAssist.Location = new System.Drawing.Point(565, 36);
			this.hotkeyAssist.Name = "hotkeyAssist";
			this.hotkeyAssist.Size = new System.Drawing.Size(138, 20);
			this.hotkeyAssist.TabIndex = 19;
			this.hotkeyAssist.Tooltip = null;
			// 
			// labelHotkeyFollow
			// 
			this.labelHotkeyFollow.AutoSize = true;
			this.labelHotkeyFollow.Location = new System.Drawing.Point(10, 65);
			this.labelHotkeyFollow.Name = "labelHotkeyFollow";
			this.labelHotkeyFollow.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyFollow.Text = "Follow me";
			// 
			// hotkeyFollow
			// 
			this.hotkeyFollow.AllowInputDevices = true;
			this.hotkeyFollow.AllowRightModifiers = false;
			this.hotkeyFollow.Location = new System.Drawing.Point(205, 62);
			this.hotkeyFollow.Name = "hotkeyFollow";
			this.hotkeyFollow.Size = new System.Drawing.Size(138, 20);
			this.hotkeyFollow.TabIndex = 20;
			this.hotkeyFollow.Tooltip = null;
			// 
			// labelHotkeyInteract
			// 
			this.labelHotkeyInteract.AutoSize = true;
			this.labelHotkeyInteract.Location = new System.Drawing.Point(370, 65);
			this.labelHotkeyInteract.Name = "labelHotkeyInteract";
			this.labelHotkeyInteract.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyInteract.Text = "Interact with my target";
			// 
			// hotkeyInteract
			// 
			this.hotkeyInteract.AllowInputDevices = true;
			this.hotkeyInteract.AllowRightModifiers = false;
			this.hotkeyInteract.Location = new System.Drawing.Point(565, 62);
			this.hotkeyInteract.Name = "hotkeyInteract";
			this.hotkeyInteract.Size = new System.Drawing.Size(138, 20);
			this.hotkeyInteract.TabIndex = 21;
			this.hotkeyInteract.Tooltip = null;
			// 
			// labelHotkeyGUIToggle
			// 
			this.labelHotkeyGUIToggle.AutoSize = true;
			this.labelHotkeyGUIToggle.Location = new System.Drawing.Point(10, 91);
			this.labelHotkeyGUIToggle.Name = "labelHotkeyGUIToggle";
			this.labelHotkeyGUIToggle.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyGUIToggle.Text = "Show/hide the Inner Space GUI";
			// 
			// hotkeyGUIToggle
			// 
			this.hotkeyGUIToggle.AllowInputDevices = true;
			this.hotkeyGUIToggle.AllowRightModifiers = false;
			this.hotkeyGUIToggle.Location = new System.Drawing.Point(205, 88);
			this.hotkeyGUIToggle.Name = "hotkeyGUIToggle";
			this.hotkeyGUIToggle.Size = new System.Drawing.Size(138, 20);
			this.hotkeyGUIToggle.TabIndex = 22;
			this.hotkeyGUIToggle.Tooltip = null;
			// 
			// labelHotkeyISConsole
			// 
			this.labelHotkeyISConsole.AutoSize = true;
			this.labelHotkeyISConsole.Location = new System.Drawing.Point(370, 91);
			this.labelHotkeyISConsole.Name = "labelHotkeyISConsole";
			this.labelHotkeyISConsole.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyISConsole.Text = "Open the Inner Space console";
			// 
			// hotkeyISConsole
			// 
			this.hotkeyISConsole.AllowInputDevices = true;
			this.hotkeyISConsole.AllowRightModifiers = false;
			this.hotkeyISConsole.Location = new System.Drawing.Point(565, 88);
			this.hotkeyISConsole.Name = "hotkeyISConsole";
			this.hotkeyISConsole.Size = new System.Drawing.Size(138, 20);
			this.hotkeyISConsole.TabIndex = 23;
			this.hotkeyISConsole.Tooltip = null;
			// 
			// labelHotkeyVideoFXFocus
			// 
			this.labelHotkeyVideoFXFocus.AutoSize = true;
			this.labelHotkeyVideoFXFocus.Location = new System.Drawing.Point(10, 117);
			this.labelHotkeyVideoFXFocus.Name = "labelHotkeyVideoFXFocus";
			this.labelHotkeyVideoFXFocus.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyVideoFXFocus.Text = "Video FX focus";
			// 
			// hotkeyVideoFXFocus
			// 
			this.hotkeyVideoFXFocus.AllowInputDevices = true;
			this.hotkeyVideoFXFocus.AllowRightModifiers = false;
			this.hotkeyVideoFXFocus.Location = new System.Drawing.Point(205, 114);
			this.hotkeyVideoFXFocus.Name = "hotkeyVideoFXFocus";
			this.hotkeyVideoFXFocus.Size = new System.Drawing.Size(138, 20);
			this.hotkeyVideoFXFocus.TabIndex = 24;
			this.hotkeyVideoFXFocus.Tooltip = null;
			// 
			// labelHotkeyHoldSlot1
			// 
			this.labelHotkeyHoldSlot1.AutoSize = true;
			this.labelHotkeyHoldSlot1.Location = new System.Drawing.Point(370, 117);
			this.labelHotkeyHoldSlot1.Name = "labelHotkeyHoldSlot1";
			this.labelHotkeyHoldSlot1.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyHoldSlot1.Text = "Hold to control slot 1";
			// 
			// hotkeyHoldSlot1
			// 
			this.hotkeyHoldSlot1.AllowInputDevices = true;
			this.hotkeyHoldSlot1.AllowRightModifiers = false;
			this.hotkeyHoldSlot1.Location = new System.Drawing.Point(565, 114);
			this.hotkeyHoldSlot1.Name = "hotkeyHoldSlot1";
			this.hotkeyHoldSlot1.Size = new System.Drawing.Size(138, 20);
			this.hotkeyHoldSlot1.TabIndex = 25;
			this.hotkeyHoldSlot1.Tooltip = null;
			// 
			// labelHotkeyHoldSlot2
			// 
			this.labelHotkeyHoldSlot2.AutoSize = true;
			this.labelHotkeyHoldSlot2.Location = new System.Drawing.Point(10, 143);
			this.labelHotkeyHoldSlot2.Name = "labelHotkeyHoldSlot2";
			this.labelHotkeyHoldSlot2.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyHoldSlot2.Text = "Hold to control slot 2";
			// 
			// hotkeyHoldSlot2
			// 
			this.hotkeyHoldSlot2.AllowInputDevices = true;
			this.hotkeyHoldSlot2.AllowRightModifiers = false;
			this.hotkeyHoldSlot2.Location = new System.Drawing.Point(205, 140);
			this.hotkeyHoldSlot2.Name = "hotkeyHoldSlot2";
			this.hotkeyHoldSlot2.Size = new System.Drawing.Size(138, 20);
			this.hotkeyHoldSlot2.TabIndex = 26;
			this.hotkeyHoldSlot2.Tooltip = null;
			// 
			// labelHotkeyHoldSlot3
			// 
			this.labelHotkeyHoldSlot3.AutoSize = true;
			this.labelHotkeyHoldSlot3.Location = new System.Drawing.Point(370, 143);
			this.labelHotkeyHoldSlot3.Name = "labelHotkeyHoldSlot3";
			this.labelHotkeyHoldSlot3.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyHoldSlot3.Text = "Hold to control slot 3";
			// 
			// hotkeyHoldSlot3
			// 
			this.hotkeyHoldSlot3.AllowInputDevices = true;
			this.hotkeyHoldSlot3.AllowRightModifiers = false;
			this.hotkeyHoldSlot3.Location = new System.Drawing.Point(565, 140);
			this.hotkeyHoldSlot3.Name = "hotkeyHoldSlot3";
			this.hotkeyHoldSlot3.Size = new System.Drawing.Size(138, 20);
			this.hotkeyHoldSlot3.TabIndex = 27;
			this.hotkeyHoldSlot3.Tooltip = null;
			// 
			// labelHotkeyHoldSlot4
			// 
			this.labelHotkeyHoldSlot4.AutoSize = true;
			this.labelHotkeyHoldSlot4.Location = new System.Drawing.Point(10, 169);
			this.labelHotkeyHoldSlot4.Name = "labelHotkeyHoldSlot4";
			this.labelHotkeyHoldSlot4.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyHoldSlot4.Text = "Hold to control slot 4";
			// 
			// hotkeyHoldSlot4
			// 
			this.hotkeyHoldSlot4.AllowInputDevices = true;
			this.hotkeyHoldSlot4.AllowRightModifiers = false;
			this.hotkeyHoldSlot4.Location = new System.Drawing.Point(205, 166);
			this.hotkeyHoldSlot4.Name = "hotkeyHoldSlot4";
			this.hotkeyHoldSlot4.Size = new System.Drawing.Size(138, 20);
			this.hotkeyHoldSlot4.TabIndex = 28;
			this.hotkeyHoldSlot4.Tooltip = null;
			// 
			// labelHotkeyHoldSlot5
			// 
			this.labelHotkeyHoldSlot5.AutoSize = true;
			this.labelHotkeyHoldSlot5.Location = new System.Drawing.Point(370, 169);
			this.labelHotkeyHoldSlot5.Name = "labelHotkeyHoldSlot5";
			this.labelHotkeyHoldSlot5.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyHoldSlot5.Text = "Hold to control slot 5";
			// 
			// hotkeyHoldSlot5
			// 
			this.hotkeyHoldSlot5.AllowInputDevices = true;
			this.hotkeyHoldSlot5.AllowRightModifiers = false;
			this.hotkeyHoldSlot5.Location = new System.Drawing.Point(565, 166);
			this.hotkeyHoldSlot5.Name = "hotkeyHoldSlot5";
			this.hotkeyHoldSlot5.Size = new System.Drawing.Size(138, 20);
			this.hotkeyHoldSlot5.TabIndex = 29;
			this.hotkeyHoldSlot5.Tooltip = null;
			// 
			// labelHotkeyHoldSlot6
			// 
			this.labelHotkeyHoldSlot6.AutoSize = true;
			this.labelHotkeyHoldSlot6.Location = new System.Drawing.Point(10, 195);
			this.labelHotkeyHoldSlot6.Name = "labelHotkeyHoldSlot6";
			this.labelHotkeyHoldSlot6.Size = new System.Drawing.Size(190, 13);
			this.labelHotkeyHoldSlot6.Text = "Hold to control slot 6";
			// 
			// hotkeyHoldSlot6
			// 
			this.hotkeyHoldSlot6.AllowInputDevices = true;
			this.hotkeyHoldSlot6.AllowRightModifiers = false;
			this.hotkeyHoldSlot6.Location = new System.Drawing.Point(205, 192);
			this.hotkeyHoldSlot6.Name = "hotkeyHoldSlot6";
			this.hotkeyHoldSlot6.Size = new System.Drawing.Size(138, 20);
			this.hotkeyHoldSlot6.TabIndex = 30;
			this.hotkeyHoldSlot6.Tooltip = null;
			// 
			// labelKeybindFollow
			// 
			this.labelKeybindFollow.AutoSize = true;
			this.labelKeybindFollow.Location = new System.Drawing.Point(10, 73);
			this.labelKeybindFollow.Name = "labelKeybindFollow";
			this.labelKeybindFollow.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindFollow.Text = "Follow target";
			// 
			// keybindFollow
			// 
			this.keybindFollow.AllowInputDevices = false;
			this.keybindFollow.AllowRightModifiers = true;
			this.keybindFollow.Location = new System.Drawing.Point(205, 70);
			this.keybindFollow.Name = "keybindFollow";
			this.keybindFollow.Size = new System.Drawing.Size(138, 20);
			this.keybindFollow.TabIndex = 31;
			this.keybindFollow.Tooltip = null;
			// 
			// labelKeybindAssist
			// 
			this.labelKeybindAssist.AutoSize = true;
			this.labelKeybindAssist.Location = new System.Drawing.Point(370, 73);
			this.labelKeybindAssist.Name = "labelKeybindAssist";
			this.labelKeybindAssist.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindAssist.Text = "Assist target";
			// 
			// keybindAssist
			// 
			this.keybindAssist.AllowInputDevices = false;
			this.keybindAssist.AllowRightModifiers = true;
			this.keybindAssist.Location = new System.Drawing.Point(565, 70);
			this.keybindAssist.Name = "keybindAssist";
			this.keybindAssist.Size = new System.Drawing.Size(138, 20);
			this.keybindAssist.TabIndex = 32;
			this.keybindAssist.Tooltip = null;
			// 
			// labelKeybindInteract
			// 
			this.labelKeybindInteract.AutoSize = true;
			this.labelKeybindInteract.Location = new System.Drawing.Point(10, 99);
			this.labelKeybindInteract.Name = "labelKeybindInteract";
			this.labelKeybindInteract.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindInteract.Text = "Interact with target";
			// 
			// keybindInteract
			// 
			this.keybindInteract.AllowInputDevices = false;
			this.keybindInteract.AllowRightModifiers = true;
			this.keybindInteract.Location = new System.Drawing.Point(205, 96);
			this.keybindInteract.Name = "keybindInteract";
			this.keybindInteract.Size = new System.Drawing.Size(138, 20);
			this.keybindInteract.TabIndex = 33;
			this.keybindInteract.Tooltip = null;
			// 
			// labelKeybindFocus
			// 
			this.labelKeybindFocus.AutoSize = true;
			this.labelKeybindFocus.Location = new System.Drawing.Point(370, 99);
			this.labelKeybindFocus.Name = "labelKeybindFocus";
			this.labelKeybindFocus.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindFocus.Text = "Focus my target";
			// 
			// keybindFocus
			// 
			this.keybindFocus.AllowInputDevices = false;
			this.keybindFocus.AllowRightModifiers = true;
			this.keybindFocus.Location = new System.Drawing.Point(565, 96);
			this.keybindFocus.Name = "keybindFocus";
			this.keybindFocus.Size = new System.Drawing.Size(138, 20);
			this.keybindFocus.TabIndex = 34;
			this.keybindFocus.Tooltip = null;
			// 
			// labelKeybindFollowMain
			// 
			this.labelKeybindFollowMain.AutoSize = true;
			this.labelKeybindFollowMain.Location = new System.Drawing.Point(10, 125);
			this.labelKeybindFollowMain.Name = "labelKeybindFollowMain";
			this.labelKeybindFollowMain.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindFollowMain.Text = "Follow main character";
			// 
			// keybindFollowMain
			// 
			this.keybindFollowMain.AllowInputDevices = false;
			this.keybindFollowMain.AllowRightModifiers = true;
			this.keybindFollowMain.Location = new System.Drawing.Point(205, 122);
			this.keybindFollowMain.Name = "keybindFollowMain";
			this.keybindFollowMain.Size = new System.Drawing.Size(138, 20);
			this.keybindFollowMain.TabIndex = 35;
			this.keybindFollowMain.Tooltip = null;
			// 
			// labelKeybindAssistMain
			// 
			this.labelKeybindAssistMain.AutoSize = true;
			this.labelKeybindAssistMain.Location = new System.Drawing.Point(370, 125);
			this.labelKeybindAssistMain.Name = "labelKeybindAssistMain";
			this.labelKeybindAssistMain.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindAssistMain.Text = "Assist main character";
			// 
			// keybindAssistMain
			// 
			this.keybindAssistMain.AllowInputDevices = false;
			this.keybindAssistMain.AllowRightModifiers = true;
			this.keybindAssistMain.Location = new System.Drawing.Point(565, 122);
			this.keybindAssistMain.Name = "keybindAssistMain";
			this.keybindAssistMain.Size = new System.Drawing.Size(138, 20);
			this.keybindAssistMain.TabIndex = 36;
			this.keybindAssistMain.Tooltip = null;
			// 
			// labelKeybindTargetPartyLeader
			// 
			this.labelKeybindTargetPartyLeader.AutoSize = true;
			this.labelKeybindTargetPartyLeader.Location = new System.Drawing.Point(10, 151);
			this.labelKeybindTargetPartyLeader.Name = "labelKeybindTargetPartyLeader";
			this.labelKeybindTargetPartyLeader.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindTargetPartyLeader.Text = "Target party leader";
			// 
			// keybindTargetPartyLeader
			// 
			this.keybindTargetPartyLeader.AllowInputDevices = false;
			this.keybindTargetPartyLeader.AllowRightModifiers = true;
			this.keybindTargetPartyLeader.Location = new System.Drawing.Point(205, 148);
			this.keybindTargetPartyLeader.Name = "keybindTargetPartyLeader";
			this.keybindTargetPartyLeader.Size = new System.Drawing.Size(138, 20);
			this.keybindTargetPartyLeader.TabIndex = 37;
			this.keybindTargetPartyLeader.Tooltip = null;
			// 
			// labelKeybindftlFollow
			// 
			this.labelKeybindftlFollow.AutoSize = true;
			this.labelKeybindftlFollow.Location = new System.Drawing.Point(370, 151);
			this.labelKeybindftlFollow.Name = "labelKeybindftlFollow";
			this.labelKeybindftlFollow.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindftlFollow.Text = "Follow FTL (with FTL modifiers)";
			// 
			// keybindftlFollow
			// 
			this.keybindftlFollow.AllowInputDevices = false;
			this.keybindftlFollow.AllowRightModifiers = true;
			this.keybindftlFollow.Location = new System.Drawing.Point(565, 148);
			this.keybindftlFollow.Name = "keybindftlFollow";
			this.keybindftlFollow.Size = new System.Drawing.Size(138, 20);
			this.keybindftlFollow.TabIndex = 38;
			this.keybindftlFollow.Tooltip = null;
			// 
			// labelKeybindftlAssist
			// 
			this.labelKeybindftlAssist.AutoSize = true;
			this.labelKeybindftlAssist.Location = new System.Drawing.Point(10, 177);
			this.labelKeybindftlAssist.Name = "labelKeybindftlAssist";
			this.labelKeybindftlAssist.Size = new System.Drawing.Size(190, 13);
			this.labelKeybindftlAssist.Text = "Assist FTL (with FTL modifiers)";
			// 
			// keybindftlAssist
			// 
			this.keybindftlAssist.AllowInputDevices = false;
			this.keybindftlAssist.AllowRightModifiers = true;
			this.keybindftlAssist.Location = new System.Drawing.Point(205, 174);
			this.keybindftlAssist.Name = "keybindftlAssist";
			this.keybindftlAssist.Size = new System.Drawing.Size(138, 20);
			this.keybindftlAssist.TabIndex = 39;
			this.keybindftlAssist.Tooltip = null;
			// 
			// ConfigStylePage42
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupStyle);
			this.Controls.Add(this.tabControl1);
			this.Name = "ConfigStylePage42";
			this.Size = new System.Drawing.Size(734, 420);
			this.groupStyle.ResumeLayout(false);
			this.groupStyle.PerformLayout();
			this.tabOptions.ResumeLayout(false);
			this.tabOptions.PerformLayout();
			this.tabHotkeys.ResumeLayout(false);
			this.tabKeyBindings.ResumeLayout(false);
			this.tabKeyBindings.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
