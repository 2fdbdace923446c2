/*
 * Runs the setup wizards' finishing steps without showing the wizards. Each test starts from
 * FreshProfile and fills the pages by calling their OnShow and OnNext in the order a user reaches
 * them, setting private controls through Field. It then calls Generate or OnFinish and checks what
 * landed in Program.ToolkitProfile. Refusals are checked by wrapping OnNext in
 * TestHost.WithDialogs and counting the messages shown. The last test shows the mapped key wizard
 * for real and cancels it through its dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Controls.WindowLayoutV2;
using ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard;
using ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard;
using ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages;
using ISBoxer_Toolkit.Forms.Wizards.QuickSetup41;
using ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard;
using Xunit;
using Button = System.Windows.Forms.Button;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

namespace ISBoxer_Toolkit.Tests
{
    /// <summary>
    /// The wizards' generators, driven with the state their pages hold when Finish is pressed
    /// (the pages' own controls set as a user would, without showing the wizard).
    /// </summary>
    public class WizardTests
    {
        /// <summary>Quick Setup's constructor is protected: Launch opens it from the main window.</summary>
        class QuickSetup : QuickSetupWizard41
        {
            public QuickSetup() : base(null) { }
        }

        /// <summary>
        /// Takes a new folder copy first, then an empty profile and default settings, so nothing
        /// from an earlier test carries over.
        /// </summary>
        static void FreshProfile()
        {
            TestHost.UseInnerSpaceCopy();
            Program.ClearToolkitProfile();
            Program.GlobalSettings = new ISBoxerToolkitGlobalSettings();
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField give null and the
        /// call throw, so a renamed control fails the test.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Calls a private event handler with a null sender and empty event arguments.
        /// </summary>
        static void Click(object page, string handler)
        {
            page.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Each name gets a new Character added to the profile and a slot in the set, in the given
        /// order, so slot n holds the nth name.
        /// </summary>
        static CharacterSet AddCharacterSet(string name, params string[] characters)
        {
            var cset = new CharacterSet() { Name = name, Slots = new List<CharacterSet.Slot>() };
            foreach (string c in characters)
            {
                var ch = new Character() { Name = c };
                Program.ToolkitProfile.Characters.Add(ch);
                cset.Slots.Add(new CharacterSet.Slot(cset) { Character = ch });
            }
            Program.ToolkitProfile.CharacterSets.Add(cset);
            return cset;
        }

        /// <summary>
        /// The display and actual names are the same, and the account is "acc-" plus the name (for
        /// example "acc-Beta", which the first test checks).
        /// </summary>
        static CharacterInfo Info(string name)
        {
            return new CharacterInfo() { DisplayName = name, ActualName = name, Account = "acc-" + name, KnownGame = KnownGameEnum.Terraria, Game = "Terraria", GameProfile = "Terraria Default Profile" };
        }

        [Fact]
        public void QuickSetupWithTwoCharactersMakesTheSetItsKeyMapsAndAWindowLayout()
        {
            FreshProfile();
            var wizard = new QuickSetup();
            // a game without Virtual Files: the generator then needs no main window
            wizard.pgGame.KnownGame = KnownGameEnum.Terraria;
            wizard.Characters = new List<CharacterInfo>() { Info("Alpha"), Info("Beta") };
            wizard.NumCharacters = 2;
            // The set page's OnShow proposes the name "Team", as the next assert checks.
            wizard.pgCharacterSet.OnShow();
            Assert.Equal("Team", wizard.pgCharacterSet.CharacterSetName);
            wizard.pgWindowLayout.OnShow();
            var styles = Field<WindowLayoutStylesControl>(wizard.pgWindowLayout, "windowLayoutStylesControl1");
            // Picks the one generated layout with "tiled" in its name; Single fails if there are
            // none or several.
            styles.SelectedWindowLayout = styles.WindowLayoutGenerator.GeneratedWindowLayouts.Single(wl => wl.Name.Contains("tiled"));
            wizard.pgConfigStyle.OnShow();
            // The style page must accept its options before the generator runs.
            Assert.True(wizard.pgConfigStyle.OnNext());

            // The generator reads everything it needs from the wizard object.
            var generator = new QSW42Generator(wizard);
            generator.Generate();

            CharacterSet cset = generator.CharacterSet;
            Assert.Equal("Team", cset.Name);
            Assert.Equal(new[] { "Alpha", "Beta" }, cset.Slots.Select(s => s.Character.Name));
            // The slot must refer to the character added to the profile, not to a copy of it.
            Assert.Same(Program.ToolkitProfile.FindCharacter("Beta"), cset.Slots[1].Character);
            Assert.Equal("acc-Beta", cset.Slots[1].Character.AccountName);
            // the Standard MMO style: the universal key maps from the embedded resource, in order
            Assert.Equal(new[] { "ISB42 - Always On", "ISB42 - Base Hotkeys", "ISB42 - Toggles", "ISB42 - Party", "ISB42 - Combat Broadcast", "ISB42 - Combat Broadcast Hotkeys", "ISB42 - Custom Hotkeys" },
                cset.KeyMaps.Select(k => k.Name));
            // Every key map in the set must be the same object the profile holds under that name.
            Assert.All(cset.KeyMaps, k => Assert.Same(k, Program.ToolkitProfile.FindKeyMap(k.Name)));
            Assert.NotEmpty(Program.ToolkitProfile.FindKeyMap("ISB42 - Always On").Mappings);
            WindowLayout layout = Program.ToolkitProfile.FindWindowLayout("Team");
            Assert.NotNull(layout);
            Assert.Same(layout, cset.WindowLayout.WindowLayout);
            Assert.Equal(new uint[] { 1, 2 }, layout.Regions.Select(r => r.CharacterSetSlot));
            Assert.Equal("Default", cset.RepeaterProfile);
            Assert.Contains(cset.MenuInstances, m => m.MenuString == "ISB42 - Toggles");
            // the SHIFT, ALT and CTRL menu hotkey sets hold the number keys with their modifier
            Assert.Equal(FullISKeyCombo.FullModifierKeys.None, Program.ToolkitProfile.FindMenuHotkeySet("Standard").Hotkeys[0].Modifiers);
            Assert.Equal(FullISKeyCombo.FullModifierKeys.Shift, Program.ToolkitProfile.FindMenuHotkeySet("Standard SHIFT").Hotkeys[0].Modifiers);
            Assert.Equal(FullISKeyCombo.FullModifierKeys.Alt, Program.ToolkitProfile.FindMenuHotkeySet("Standard ALT").Hotkeys[11].Modifiers);
            Assert.Equal(FullISKeyCombo.FullModifierKeys.Ctrl, Program.ToolkitProfile.FindMenuHotkeySet("Standard CTRL").Hotkeys[0].Modifiers);
        }

        [Fact]
        public void QuickSetupWithFtlFollowMakesEachSlotsFollowAndAssistKeystrokes()
        {
            FreshProfile();
            // RIFT gives each slot FTL modifiers; its Virtual Files need the main window
            TestHost.NewMainForm(Program.ToolkitProfile);
            var wizard = new QuickSetup();
            wizard.pgGame.KnownGame = KnownGameEnum.RIFT;
            wizard.Characters = new List<CharacterInfo>() { Info("Alpha"), Info("Beta") };
            wizard.NumCharacters = 2;
            wizard.pgCharacterSet.OnShow();
            wizard.pgWindowLayout.OnShow();
            var styles = Field<WindowLayoutStylesControl>(wizard.pgWindowLayout, "windowLayoutStylesControl1");
            styles.SelectedWindowLayout = styles.WindowLayoutGenerator.GeneratedWindowLayouts.Single(wl => wl.Name.Contains("tiled"));
            wizard.pgConfigStyle.OnShow();
            // Index 0 of the follow/assist combo is the direct FTL mode, as the next assert
            // confirms.
            Field<ComboBox>(wizard.pgConfigStyle, "comboFollowAssistMode").SelectedIndex = 0;
            Assert.Equal(QSWFollowAssistModeEnum.DirectFTL, wizard.pgConfigStyle.FollowAssistMode);
            Assert.True(wizard.pgConfigStyle.OnNext());

            var generator = new QSW42Generator(wizard);
            generator.Generate();

            // Slot 2 (index 1) must have a modifier string for its follow and assist keystrokes.
            CharacterSet.Slot beta = generator.CharacterSet.Slots[1];
            Assert.NotEmpty(beta.FTLModifierString);
            VariableKeystroke follow = Program.ToolkitProfile.FindVariableKeystroke("Follow Slot 2");
            VariableKeystroke assist = Program.ToolkitProfile.FindVariableKeystroke("Assist Slot 2");
            Assert.NotNull(follow);
            Assert.NotNull(assist);
            // The expected default is the slot's modifier string joined with "+" to the key of the
            // page's follow binding, and both sides are compared as strings after parsing.
            Assert.Equal(new FullISKeyCombo(beta.FTLModifierString + "+" + wizard.pgConfigStyle.keybindftlFollow.FullHotkey.Key).ToString(), follow.DefaultValue.ToString());
            Assert.Equal(new FullISKeyCombo(beta.FTLModifierString + "+" + wizard.pgConfigStyle.keybindftlAssist.FullHotkey.Key).ToString(), assist.DefaultValue.ToString());
        }

        [Fact]
        public void QuickSetupRefusesToGoOnWithoutCharacters()
        {
            FreshProfile();
            var wizard = new QuickSetup();
            wizard.pgGame.KnownGame = KnownGameEnum.Terraria;
            // No characters are entered, so OnNext is expected to show exactly one message and
            // refuse.
            wizard.pgCharacters.OnShow();

            bool accepted = true;
            // accepted starts as true, so a false value can only come from OnNext.
            Assert.Single(TestHost.WithDialogs(() => accepted = wizard.pgCharacters.OnNext()));

            Assert.False(accepted);
            Assert.Null(wizard.Characters);
            Assert.Equal(0, wizard.NumCharacters);
        }

        /// <summary>
        /// Each kind of Mapped Key the wizard offers, picked from the wizard's own list and given
        /// the options its page asks for; expected steps are listed as action kinds, steps
        /// separated by " | ".
        /// </summary>
        [Theory]
        [InlineData("StraightBroadcast", "F", "Keystroke")]
        [InlineData("RoundRobinBroadcast", "Round-Robin F", "Keystroke")]
        [InlineData("BroadcastPlusClick", "F+Click", "Keystroke,SendNextClickAction")]
        [InlineData("KeyRemap", "Re-map F", "Keystroke")]
        [InlineData("AlternateHotkey", "Attack - Alternate", "MappedKeyExecuteAction")]
        [InlineData("NamedWoWMacro", "WoW Macro Follow", "WoWMacroRefAction")]
        [InlineData("BroadcastingToggler", "Toggle", "RepeaterTargetAction,RepeaterStateAction,MappedKeyStepAction | RepeaterTargetAction,RepeaterStateAction,MappedKeyStepAction")]
        [InlineData("ActionTargetGroupToggler", "Toggle", "TargetGroupAction,MappedKeyStepAction | TargetGroupAction,MappedKeyStepAction")]
        [InlineData("KeyMapToggler", "Toggle", "KeyMapAction | KeyMapAction")]
        [InlineData("MenuToggler", "Toggle", "MenuStateAction,MappedKeyStepAction | MenuStateAction,MappedKeyStepAction")]
        [InlineData("RepeaterListToggler", "Toggle", "RepeaterListAction,MappedKeyStepAction | RepeaterListAction,MappedKeyStepAction")]
        [InlineData("Screenshot", "Screenshot", "ScreenshotAction")]
        [InlineData("TextEntry", "Toggle", "KeyStringAction,Keystroke")]
        public void EachMappedKeyGeneratorAddsItsMappedKey(string kind, string name, string steps)
        {
            // Sets up the names each kind can refer to: Attack for the alternate hotkey, Other for
            // the key map toggler, the relay group Healers, the menu Bar and the Follow macro
            // bound to G.
            FreshProfile();
            var keymap = new KeyMap() { Name = "Wizard Test", Mappings = new List<MappedKey>() };
            var attack = new MappedKey() { Name = "Attack", Steps = new List<Step>() };
            keymap.Mappings.Add(attack);
            Program.ToolkitProfile.KeyMaps.Add(keymap);
            var other = new KeyMap() { Name = "Other", Mappings = new List<MappedKey>() };
            Program.ToolkitProfile.KeyMaps.Add(other);
            Program.ToolkitProfile.RelayGroups.Add(new RelayGroup() { Name = "Healers" });
            var menu = new Menu() { Name = "Bar" };
            Program.ToolkitProfile.Menus.Add(menu);
            var macros = new WoWMacroSet() { Name = "Macros", WoWMacros = new List<WoWMacro>() };
            var follow = new WoWMacro() { Name = "Follow", Combo = new FullISKeyCombo("G") };
            macros.WoWMacros.Add(follow);
            Program.ToolkitProfile.WoWMacroSets.Add(macros);

            var wizard = new MappedKeyWizard();
            wizard.pgKeyMap.KeyMap = keymap;
            var list = Field<ListBox>(wizard.pgGenerator, "listGenerators");
            // Selects the generator whose class name is "MappedKeyGenerator_" plus the kind, and
            // the options page is then taken from that selection.
            list.SelectedItem = list.Items.Cast<MappedKeyGenerator>().Single(g => g.GetType().Name == "MappedKeyGenerator_" + kind);
            object page = wizard.pgGenerator.OptionsPage;

            // F with no modifiers; every kind is bound to it, and the new key's combo must print
            // as "F".
            var key = new ISKeyCombo(false, false, false, "F");
            // Sets the hotkey and name each options page asks for; the default branch covers the
            // togglers, which share textName and hotkeyControl1.
            switch (kind)
            {
                case "StraightBroadcast":
                case "RoundRobinBroadcast":
                case "BroadcastPlusClick":
                    ((StraightBroadcastPage)page).KeyCombos = new List<FullISKeyCombo>() { new FullISKeyCombo(key) };
                    break;
                case "KeyRemap":
                    Field<HotkeyControl>(page, "hotkeyControl1").Hotkey = key;
                    // F is the hotkey and G the key combination it is re-mapped to.
                    Field<HotkeyControl>(page, "hotkeyKeyCombination").FullHotkey = new FullISKeyCombo("G");
                    break;
                case "AlternateHotkey":
                    ((AlternateHotkeyPage)page).SelectedMappedKey = new MappedKeyLooseRef() { KeyMap = keymap, MappedKey = attack };
                    ((AlternateHotkeyPage)page).SelectedHotkey = key;
                    break;
                case "NamedWoWMacro":
                    Field<HotkeyControl>(page, "hotkeyControl1").Hotkey = key;
                    ((NamedWoWMacroPage)page).WoWMacro = new WoWMacroLooseRef() { WoWMacroSet = macros, WoWMacro = follow };
                    break;
                case "Screenshot":
                    Field<HotkeyControl>(page, "hotkeyControl1").Hotkey = key;
                    break;
                case "TextEntry":
                    var text = (TextEntryPage)page;
                    text.MappedKeyName = name;
                    text.Hotkey = key;
                    text.TextToEnter = "hello";
                    text.KeyComboAfter = new FullISKeyCombo("Enter");
                    break;
                default:
                    Field<TextBox>(page, "textName").Text = name;
                    Field<HotkeyControl>(page, "hotkeyControl1").Hotkey = key;
                    break;
            }
            // Togglers that need something to toggle get it here: a relay group name, a menu
            // reference, a key map added through the page's add button, or F selected in the key
            // list.
            switch (kind)
            {
                case "ActionTargetGroupToggler":
                    Field<ListBox>(page, "listTurnOnFirst").Items.Add("Healers");
                    break;
                case "MenuToggler":
                    Field<ListBox>(page, "listTurnOnFirst").Items.Add(new MenuLooseRef() { Menu = menu });
                    break;
                case "KeyMapToggler":
                    Field<MiniMappedKeyControl>(page, "mappedKeyControl1").MappedKey = new MappedKeyLooseRef() { KeyMap = other };
                    Click(page, "buttonAddOn_Click");
                    break;
                case "RepeaterListToggler":
                    var keys = Field<ListBox>(page, "listKeys");
                    keys.SetSelected(keys.FindStringExact("F"), true);
                    break;
            }

            wizard.OnFinish();

            // The one mapping other than Attack is the new key; Single fails if none or more than
            // one was added.
            MappedKey made = keymap.Mappings.Single(m => m != attack);
            Assert.Equal(name, made.Name);
            // Action type names are joined by commas within a step and steps by " | ", so two
            // steps of one KeyMapAction each give "KeyMapAction | KeyMapAction".
            Assert.Equal(steps, string.Join(" | ", made.Steps.Select(s => string.Join(",", s.Actions.Select(a => a.GetType().Name)))));
            Assert.Equal("F", made.Combo.ToString());
            // Every step-changing action must point back at the mapped key it belongs to.
            foreach (MappedKeyStepAction back in made.Steps.SelectMany(s => s.Actions).OfType<MappedKeyStepAction>())
                Assert.Same(made, back.MappedKey.MappedKey);
        }

        [Fact]
        public void WindowLayoutWizardMakesALayoutWithARegionPerSlot()
        {
            FreshProfile();
            // Slots 1 to 3 hold One, Two and Three.
            CharacterSet cset = AddCharacterSet("Trio", "One", "Two", "Three");
            TestHost.NewMainForm(Program.ToolkitProfile);
            var wizard = new WindowLayoutWizard(cset, true);
            wizard.pgStylev2.OnShow();
            var styles = Field<WindowLayoutStylesControl>(wizard.pgStylev2, "windowLayoutStylesControl1");
            List<WindowLayout> made = styles.WindowLayoutGenerator.GeneratedWindowLayouts;
            // every style gives each slot one home region at most; with swapping, slot 1 may roam
            // into the active region instead of having its own
            Assert.All(made, wl =>
            {
                var slots = wl.Regions.Where(r => r.CharacterSetSlot > 0).Select(r => r.CharacterSetSlot).ToList();
                // No slot number appears twice among the regions.
                Assert.Equal(slots.Distinct().Count(), slots.Count);
                Assert.Subset(new HashSet<uint>(slots), new HashSet<uint> { 2, 3 });
            });
            WindowLayout tiled = made.Single(wl => wl.Name.Contains("tiled"));
            // The tiled style gives one region per slot, in slot order.
            Assert.Equal(new uint[] { 1, 2, 3 }, tiled.Regions.Select(r => r.CharacterSetSlot));

            styles.SelectedWindowLayout = tiled;
            Assert.True(wizard.pgStylev2.OnNext());
            // The style page leads on to the name page.
            Assert.Same(wizard.pgName, wizard.pgStylev2.NextPage);
            wizard.pgName.OnShow();
            // a name a Window Layout already has is refused
            Program.ToolkitProfile.WindowLayouts.Add(new WindowLayout() { Name = "Trio" });
            bool accepted = true;
            Assert.Single(TestHost.WithDialogs(() => accepted = wizard.pgName.OnNext()));
            Assert.False(accepted);
            // Clearing the list removes that layout, so the same name is then accepted.
            Program.ToolkitProfile.WindowLayouts.Clear();
            Assert.True(wizard.pgName.OnNext());
            wizard.OnFinish();

            // The generated object itself is stored under the set's name and attached to the set.
            Assert.Same(tiled, Program.ToolkitProfile.FindWindowLayout("Trio"));
            Assert.Same(tiled, cset.WindowLayout.WindowLayout);
        }

        [Fact]
        public void VirtualFileWizardGivesEachCharacterOfTheGameItsOwnFiles()
        {
            FreshProfile();
            AddCharacterSet("Team", "Alpha", "Beta", "Gamma");
            // Two characters share the chosen game and the third has another, so only the first
            // two get files.
            Program.ToolkitProfile.FindCharacter("Alpha").KnownGame = KnownGameEnum.EQ1;
            Program.ToolkitProfile.FindCharacter("Beta").KnownGame = KnownGameEnum.EQ1;
            Program.ToolkitProfile.FindCharacter("Gamma").KnownGame = KnownGameEnum.WoW;
            TestHost.NewMainForm(Program.ToolkitProfile);
            var wizard = new ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard.VirtualFileWizard();
            // Refreshing the game combo with this game selects it for the game page.
            Field<KnownGameSelectCombo>(wizard.pgGame, "knownGameSelectCombo1").RefreshGames(KnownGameEnum.EQ1);
            Assert.True(wizard.pgGame.OnNext());
            wizard.pgCharacters.OnShow();

            wizard.OnFinish();

            Assert.Equal(new[] { "eqclient.ini", "eqlsPlayerData.ini" }, Program.ToolkitProfile.VirtualFiles.Select(v => v.Name));
            VirtualFile eqclient = Program.ToolkitProfile.FindVirtualFile("eqclient.ini");
            // A character's target file is the virtual file's name with "-" and the character name
            // before the extension, so eqclient.ini for Beta becomes eqclient-Beta.ini.
            Assert.Equal("eqclient-Beta.ini", Program.ToolkitProfile.FindCharacter("Beta").FindVirtualFileTarget(eqclient).Filename);
            // Alpha gets a target for both files.
            Assert.Equal(2, Program.ToolkitProfile.FindCharacter("Alpha").VirtualFileTargets.Count);
            Assert.Null(Program.ToolkitProfile.FindCharacter("Gamma").FindVirtualFileTarget(eqclient));
        }

        [Fact]
        public void CpuStrategyWizardGivesEachSlotItsOwnCore()
        {
            FreshProfile();
            CharacterSet cset = AddCharacterSet("Duo", "One", "Two");
            // The computer has four processors for two slots.
            cset.Computer = new Computer() { Name = "Box", ProcessorCount = 4 };
            var wizard = new CPUStrategyWizard(cset);
            wizard.pgCPUStrategy.OnShow();
            var control = Field<CPUStrategyControl>(wizard.pgCPUStrategy, "cpuStrategiesControl1");
            // The core-per-slot strategy is set directly rather than picked from the control's
            // list.
            control.SelectedCPUStrategy = new CPUStrategyAndOptions() { Strategy = new CPUStrategy(CPUStrategy.StrategyType.CorePerSlot) };

            wizard.OnFinish();

            // Slot 1 gets core 1 and slot 2 gets core 2, so neither slot uses core 0.
            Assert.Equal(new uint[] { 1 }, cset.Slots[0].CPUCores);
            Assert.Equal(new uint[] { 2 }, cset.Slots[1].CPUCores);
            // Finishing also writes frame-rate limits: 60 in the foreground for slot 1 and 30 in
            // the background for slot 2.
            Assert.Equal(60, cset.Slots[0].ForegroundMaxFPS);
            Assert.Equal(30, cset.Slots[1].BackgroundMaxFPS);
        }

        [Fact]
        public void CancellingTheMappedKeyWizardAddsNothing()
        {
            FreshProfile();
            var keymap = new KeyMap() { Name = "Wizard Test", Mappings = new List<MappedKey>() };
            Program.ToolkitProfile.KeyMaps.Add(keymap);
            var wizard = new MappedKeyWizard();
            wizard.pgKeyMap.KeyMap = keymap;

            DialogResult result = DialogResult.None;
            // ShowDialog runs its own message loop, where the timer clicks the wizard's cancel
            // button.
            TestHost.WithDialogs(() => result = wizard.ShowDialog(), f => ((Button)f.CancelButton).PerformClick());

            Assert.Equal(DialogResult.Cancel, result);
            // Cancelling leaves the key map with no mappings.
            Assert.Empty(keymap.Mappings);
        }
    }
}
