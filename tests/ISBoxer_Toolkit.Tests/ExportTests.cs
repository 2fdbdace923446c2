/*
 * Each test exports to a fresh working folder and a private install copy, both set up in the
 * constructor. It then reads the written XML, Lua or text files back, through
 * InnerSpaceSettings.Load or plain file reads, to check what reached them. The constructor
 * replaces the process-wide current directory and Program.GlobalSettings, installs the profile
 * from ProfileTests.MakeProfile and calls Program.DelayedLoad, so every test starts from the same
 * two-character set. Dispose puts the directory and settings back. Tests that expect a failure
 * collect the would-be message boxes through TestHost.WithDialogs and check that the profile file
 * was not written again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.MappedKeyActions;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.TreeNodes;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so each test gets its
    /// own folders and its own settings object.
    /// </summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the values from
        /// before this test replaces them.
        /// </summary>
        readonly string savedDirectory = Environment.CurrentDirectory;
        readonly ISBoxerToolkitGlobalSettings savedSettings = Program.GlobalSettings;
        /// <summary>
        /// Root of the install copy from TestHost.UseInnerSpaceCopy; exported scripts land in its
        /// Scripts subfolder and the launch log in the root.
        /// </summary>
        readonly string isPath;

        public ExportTests()
        {
            // saving a profile also writes the global settings into the working folder
            Environment.CurrentDirectory = TestHost.NewFolder("work");
            // A new settings object, so images added to its list by one test do not reach the
            // next; Dispose restores the saved one.
            Program.GlobalSettings = new ISBoxerToolkitGlobalSettings();
            isPath = TestHost.UseInnerSpaceCopy();
            Program.ToolkitProfile = ProfileTests.MakeProfile();
            // Called after the profile is installed, as ProfileTests does after an import before
            // checking that the Follow step's execute action points at the Assist mapped key.
            Program.DelayedLoad();
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = savedDirectory;
            Program.GlobalSettings = savedSettings;
        }

        string Scripts(string file)
        {
            // Scripts("") gives the Scripts folder itself, which the macro test lists with
            // Directory.GetFiles.
            return Path.Combine(isPath, "Scripts", file);
        }

        [Fact]
        public void ExportWritesTheCharacterSetKeyMapAndMappedKeys()
        {
            // True means the export completed; the failing cases below get false together with a
            // message box.
            Assert.True(InnerSpacePage.ExportToInnerSpace(false));

            Set profile = InnerSpaceSettings.Load(Scripts("ISBoxer Toolkit Profile.XML"));
            // Sets are looked up by name down the tree: Character Sets, then the set, then its Key
            // Maps and Slots.
            Set team = profile.FindSet("Character Sets").FindSet("My Team");
            Assert.NotNull(team.FindSet("Key Maps").FindSetting("General"));
            // Slots are numbered from 1, so Slot 2 is Slots[1], the Healer.
            Assert.Equal("Healer", team.FindSet("Slots").FindSet("Slot 2").FindSetting("Character").Value);
            Assert.NotNull(profile.FindSet("Characters").FindSet("Healer"));
            Set keymapper = InnerSpaceSettings.Load(Scripts("ISBoxer Toolkit KeyMapper.XML"));
            Set assist = keymapper.FindSet("Key Maps").FindSet("General").FindSet("Assist");
            // The Ctrl+Shift+F1 hotkey is written with left Ctrl as 162 and left Shift as 160,
            // leaving the last key as its name.
            Assert.Equal("162+160+F1", assist.FindSetting("Hotkey").Value);
            // Actions are numbered from 1 within each step, so the Keystroke first in the Assist
            // step is Action_1.
            Assert.IsType<Keystroke.KeystrokeSetting>(assist.FindSet("Step 1").FindSetting("Action_1"));
            // The click bar file is written even though this profile has no click bars.
            Assert.Contains("<ISUI>", File.ReadAllText(Scripts("ISBoxer Toolkit Click Bars.XML")));
        }

        [Fact]
        public void KeystrokeAddedToAStepAndSetOnItsPageIsExported()
        {
            KeyMap keymap = Program.ToolkitProfile.FindKeyMap("General");
            MappedKey follow = keymap.FindMappedKey("Follow");
            var panel = new MappedKeyStepLeafPanel();
            panel.SetStep(follow.Steps[0], 1, keymap, follow);
            panel.ResetChanges();
            // The first item of the action tree's context menu is a group whose dropdown lists
            // action kinds by localized name; clicking the keystroke entry adds a Keystroke to the
            // step and opens its page, which the next assertion checks.
            var group = (ToolStripMenuItem)panel.ActionsRoot.ContextMenuStrip.Items[0];
            group.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == Localizers.Actions.KeystrokeAction).PerformClick();

            var page = Assert.IsType<KeystrokeActionPage>(panel.CurrentPage);
            // The control is reached by its designer name inside the page.
            var keystroke = (TargetKeystrokeControl)page.Controls["targetKeystrokeControl1"];
            keystroke.Hotkey = new FullISKeyCombo("Ctrl+F5");
            keystroke.SelectedTarget = "all";
            // The new Keystroke follows the step's existing MappedKeyExecuteAction, so it sits at
            // index 1.
            panel.ApplyChanges();

            var action = Assert.IsType<Keystroke>(follow.Steps[0].Actions[1]);
            // ToString joins the combo and the target with " -> ".
            Assert.Equal("Ctrl+F5 -> all", action.ToString());
            Assert.True(InnerSpacePage.ExportToInnerSpace(false));
            Set keymapper = InnerSpaceSettings.Load(Scripts("ISBoxer Toolkit KeyMapper.XML"));
            // List index 1 becomes Action_2 because exported actions are numbered from 1.
            var setting = Assert.IsType<Keystroke.KeystrokeSetting>(keymapper.FindSet("Key Maps").FindSet("General").FindSet("Follow").FindSet("Step 1").FindSetting("Action_2"));
            // The exported value is the numeric form of the combo, not the typed text.
            Assert.Equal(new FullISKeyCombo("Ctrl+F5").NumericCombo, setting.Value);
            Assert.Equal("all", setting.Target);
        }

        [Fact]
        public void TwitchMicrophoneTurnedOffOnTheSlotPageIsExportedOff()
        {
            CharacterSet team = Program.ToolkitProfile.FindCharacterSet("My Team");
            // The page edits the first slot, which the export calls Slot 1.
            team.Slots[0].LoadTwitch = true;
            team.Slots[0].TwitchConfig = new TwitchStreamingConfiguration(); // captures the microphone
            using (var page = new CharacterSlotPage(team, 0, team.Slots[0]))
            {
                ((CheckBox)page.Controls.Find("checkTwitchMicrophone", true).Single()).Checked = false;
                // ApplyChanges runs inside the using block, before the page is disposed, and
                // copies the unchecked box into the slot's streaming config.
                page.ApplyChanges();
            }

            Assert.True(InnerSpacePage.ExportToInnerSpace(false));
            Set profile = InnerSpaceSettings.Load(Scripts("ISBoxer Toolkit Profile.XML"));
            Set twitch = profile.FindSet("Character Sets").FindSet("My Team").FindSet("Slots").FindSet("Slot 1").FindSet("Twitch");
            // Booleans are written as upper-case strings, as Hold and Sticky are in ProfileTests.
            Assert.Equal("FALSE", twitch.FindSetting("CaptureMicrophone").Value);
        }

        [Fact]
        public void ClickBarImageThatIsMissingStopsTheExport()
        {
            // No file of this name exists in the install copy.
            var logo = new ClickBar.Image { Name = "ISBoxer logo", Filename = Path.Combine(isPath, "gone.png") };
            // Added to the global image list, which the constructor replaced for this test.
            Program.GlobalSettings.Images.Add(logo);
            var bar = new ClickBar { Name = "Bar", Rows = 1, Columns = 1 };
            // The button refers to the image object itself through ImageLooseRef.
            bar.Buttons = new List<ClickBar.Button> { new ClickBar.Button { Name = "B", Icon = new ImageLooseRef { Image = logo } } };
            Program.ToolkitProfile.ClickBars.Add(bar);

            // one of the program's own images is found again in Inner Space's image folder
            Assert.True(InnerSpacePage.ExportToInnerSpace(false));
            // The bar refers to a 48x48 file named after the image, so the missing Filename does
            // not stop this export.
            Assert.Contains("ISBoxer logo 48x48.png", File.ReadAllText(Scripts("ISBoxer Toolkit Click Bars.XML")));

            // Removing the profile file lets the last assertion show that the failed export wrote
            // nothing.
            File.Delete(Scripts("ISBoxer Toolkit Profile.XML"));
            // The new name matches none of the program's own images, so nothing stands in for the
            // missing file.
            logo.Name = "Own logo";
            // Set again so the failing run starts from the missing path, whatever the first export
            // did with the object.
            logo.Filename = Path.Combine(isPath, "gone.png");
            bool exported = true;
            // WithDialogs returns the text of each message box raised during the call; here there
            // must be exactly one.
            List<string> shown = TestHost.WithDialogs(() => exported = InnerSpacePage.ExportToInnerSpace(false));

            Assert.False(exported);
            Assert.Equal(new[] { "File Not Found for Click Bar/Menu Image 'Own logo': " + logo.Filename }, shown);
            Assert.False(File.Exists(Scripts("ISBoxer Toolkit Profile.XML")));
        }

        [Fact]
        public void CopiedClickBarWithAnEmptyCellIsExportedLikeItsOriginal()
        {
            var bar = new ClickBar { Name = "Bar", Rows = 1, Columns = 2, Alpha = 0.5f };
            // A 1x2 bar whose second cell is null, an empty place in the grid.
            bar.Buttons = new List<ClickBar.Button> { new ClickBar.Button { Name = "B" }, null };
            Program.ToolkitProfile.ClickBars.Add(bar);
            // The copy constructor duplicates the bar, null cell included, so the export meets the
            // empty cell twice.
            Program.ToolkitProfile.ClickBars.Add(new ClickBar(bar) { Name = "Copy of Bar" });

            bool exported = false;
            var culture = Thread.CurrentThread.CurrentCulture;
            // German formatting would write 0.5 as "0,5", so running under de-DE shows that the
            // export formats Alpha independently of culture.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // No message box may appear; the culture is restored even when the assertion throws.
            try { Assert.Empty(TestHost.WithDialogs(() => exported = InnerSpacePage.ExportToInnerSpace(false))); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.True(exported);

            string xml = File.ReadAllText(Scripts("ISBoxer Toolkit Click Bars.XML"));
            // Splitting gives one more piece than there are matches: one button per bar, two in
            // all, so neither null cell produced a Button element.
            Assert.Equal(2, xml.Split(new[] { "<Button " }, StringSplitOptions.None).Length - 1);
            // Both the original and the copy carry the same Alpha.
            Assert.Equal(2, xml.Split(new[] { "<Alpha>0.5</Alpha>" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void MenuTemplateOfTheXmlTypeWithNoFileYetIsExported()
        {
            // A template of the XML type with no file name set.
            Program.ToolkitProfile.MenuTemplates.Add(new ISBoxer_Toolkit.Configs.MenuMan.Template { Name = "From XML", Type = ISBoxer_Toolkit.Configs.MenuMan.TemplateType.XML });

            // The export succeeds without any message even though no file is chosen.
            Assert.Empty(TestHost.WithDialogs(() => Assert.True(InnerSpacePage.ExportToInnerSpace(false))));
            Set template = InnerSpaceSettings.Load(Scripts("ISBoxer Toolkit MenuMan.XML")).FindSet("Templates").FindSet("From XML");
            // The XMLFilename setting is written all the same.
            Assert.NotNull(template.FindSetting("XMLFilename"));
        }

        [Fact]
        public void MacroSetsLinkedToTheSetOrToACharacterAreExportedForEachSlot()
        {
            ISBoxerToolkitProfile profile = Program.ToolkitProfile;
            CharacterSet team = profile.FindCharacterSet("My Team");
            // Slot 1 (Tank) uses left Alt and slot 2 (Healer) left Shift; these make up the
            // bracketed conditions in ftl below.
            team.Slots[0].FTLModifiers = new List<FTLModifierEnum> { FTLModifierEnum.LAlt };
            team.Slots[1].FTLModifiers = new List<FTLModifierEnum> { FTLModifierEnum.LShift };
            var general = new WoWMacroSet { Name = "General" };
            // UseFTLModifiers with the Assist pre-command makes the macro start with "/assist
            // [nomod]player;" followed by one condition per slot.
            general.WoWMacros.Add(new WoWMacro { ClickName = "Assist", MacroCommands = "/cast Smite", PreCommand = WoWMacro.PreCommandType.Assist,
                UseFTLModifiers = true, Combo = new FullISKeyCombo("Ctrl+1"), AllowCustomModifiers = new FTLModifierSet() });
            general.WoWMacros.Add(new WoWMacro { ClickName = "Hello", MacroCommands = "/say I am {CHARACTER}", Combo = new FullISKeyCombo("Ctrl+2") }); // no AllowCustomModifiers, as the Quick Setup's
            var healing = new WoWMacroSet { Name = "Healing" };
            // Only the Heal macro sets Name as well as ClickName; the file line uses the
            // ClickName.
            healing.WoWMacros.Add(new WoWMacro { Name = "Heal", ClickName = "Heal", MacroCommands = "/cast Heal", Combo = new FullISKeyCombo("Ctrl+3"), AllowCustomModifiers = new FTLModifierSet() });
            var cryptic = new CrypticMacroSet { Name = "Binds" };
            // In the output {CHARACTER} becomes the slot's character name and the newline becomes
            // "$$".
            cryptic.CrypticMacros.Add(new CrypticMacro { Name = "Greet", MacroCommands = "say {CHARACTER}\nemote wave", Combo = new FullISKeyCombo("F4") });
            profile.WoWMacroSets.AddRange(new[] { general, healing });
            profile.CrypticMacroSets.Add(cryptic);
            // Linked to the whole set, so every slot of it gets this set's macros.
            general.SetCharacterSets(new List<CharacterSet> { team });
            general.SetCharacters(new List<Character> { profile.FindCharacter("Healer") }); // linked twice, written once
            // Linked only to Healer, so Heal appears only in slot 2's file.
            healing.SetCharacters(new List<Character> { profile.FindCharacter("Healer") });
            cryptic.SetCharacterSets(new List<CharacterSet> { team });

            Assert.True(InnerSpacePage.ExportToInnerSpace(false));

            // Each slot's condition requires its own modifier and rules out the other kinds: slot
            // 1 is mod:lalt with nomod:shift and nomod:ctrl, slot 2 is nomod:alt, mod:lshift and
            // nomod:ctrl.
            const string ftl = "[mod:lalt,nomod:shift,nomod:ctrl]Tank;[nomod:alt,mod:lshift,nomod:ctrl]Healer";
            // One Lua file per set and slot; Ctrl+1 is written as CTRL-1, and the Assist macro
            // with its modifiers ends in 1,1 where the plain macros have nil,nil.
            Assert.Equal(new[] {
                "isboxer.SetMacro(\"Assist\",\"CTRL-1\",\"/assist [nomod]player;" + ftl + "\\n/cast Smite\\n\",1,1,nil,1);",
                "isboxer.SetMacro(\"Hello\",\"CTRL-2\",\"/say I am Tank\\n\",nil,nil,nil,1);",
            }, File.ReadAllLines(Scripts("ISBoxer Toolkit WoW Macros - My Team - Slot 1.lua")));
            // Slot 2 has General once despite the double link, then Healing after it.
            Assert.Equal(new[] {
                "isboxer.SetMacro(\"Assist\",\"CTRL-1\",\"/assist [nomod]player;" + ftl + "\\n/cast Smite\\n\",1,1,nil,1);",
                "isboxer.SetMacro(\"Hello\",\"CTRL-2\",\"/say I am Healer\\n\",nil,nil,nil,1);",
                "isboxer.SetMacro(\"Heal\",\"CTRL-3\",\"/cast Heal\\n\",nil,nil,nil,1);",
            }, File.ReadAllLines(Scripts("ISBoxer Toolkit WoW Macros - My Team - Slot 2.lua")));
            // Cryptic macros go to a text file for slot 1 with the key, then the quoted commands.
            Assert.Equal(new[] { "F4 \"say Tank$$emote wave\"" }, File.ReadAllLines(Scripts("ISBoxer Toolkit Cryptic Macros - My Team - Slot 1.txt")));

            // the next export removes the files of the slots whose sets were unlinked
            general.SetCharacterSets(null);
            cryptic.SetCharacterSets(null);
            // Only the Healer link remains, so this export must remove the files for the set and
            // its slot 1.
            Assert.True(InnerSpacePage.ExportToInnerSpace(false));
            // The pattern matches both WoW and Cryptic macro files, so one name left means every
            // other macro file was removed.
            Assert.Equal(new[] { "ISBoxer Toolkit WoW Macros - My Team - Slot 2.lua" },
                Directory.GetFiles(Scripts(""), "ISBoxer Toolkit * Macros - *").Select(Path.GetFileName));

            // a macro that the generator cannot read stops the export before anything is written
            File.Delete(Scripts("ISBoxer Toolkit Profile.XML"));
            // A line starting with "!if" that the macro generator cannot parse.
            healing.WoWMacros[0].MacroCommands = "!if (nonsense) /cast Heal";
            List<string> shown = TestHost.WithDialogs(() => Assert.False(InnerSpacePage.ExportToInnerSpace(false)));
            // The message names the macro, its set, and the set and slot being generated.
            Assert.Contains("in WoW Macro 'Heal' of WoW Macro Set 'Healing' for Character Set 'My Team' slot 2", Assert.Single(shown));
            // The failure came before the profile file was written.
            Assert.False(File.Exists(Scripts("ISBoxer Toolkit Profile.XML")));
        }

        [Fact]
        public void LaunchingTheSetOrASlotStartsInnerSpaceWithItsCommandLines()
        {
            CharacterSet team = Program.ToolkitProfile.FindCharacterSet("My Team");
            // The launch commands are expected to show up as lines of this log in the install
            // copy.
            string log = Path.Combine(isPath, "InnerSpace.log");
            // The launch goes through Program.MainForm; the finally block clears that property
            // through reflection and disposes the form.
            var mainForm = TestHost.NewMainForm(Program.ToolkitProfile);
            try
            {
                // In the set's menu, item 0 launches the whole set and item 2 holds one entry per
                // slot.
                ContextMenuStrip menu = new CharacterSetTreeNode(null, team).ContextMenuStrip;
                // nothing is launched when the export fails
                Character tank = Program.ToolkitProfile.FindCharacter("Tank");
                // With no game on a character the export fails, so the launch shows one message
                // and starts nothing.
                tank.Game = null;
                Assert.Single(TestHost.WithDialogs(() => menu.Items[0].PerformClick()));
                Assert.False(File.Exists(log));

                // Restored so the following launches can export.
                tank.Game = "EverQuest II";
                menu.Items[0].PerformClick();
                var slots = (ToolStripMenuItem)menu.Items[2];
                // Slot entries read "Slot N: character name".
                Assert.Equal("Slot 2: Healer", slots.DropDownItems[1].Text);
                slots.DropDownItems[1].PerformClick();
            }
            finally
            {
                typeof(Program).GetProperty("MainForm").SetValue(null, null);
                mainForm.Dispose();
            }

            // The successful launch exported first.
            Assert.True(File.Exists(Scripts("ISBoxer Toolkit KeyMapper.XML")));
            // each command is its own process, so the lines of one launch may come in either order
            string[] expected = { "endscript isboxer", "endscript isboxer", "run isboxer -launch \"My Team\"", "run isboxer -launchslot \"My Team\" 2" };
            // Waits up to 50 × 100 ms, five seconds, for the log to hold all four lines.
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < expected.Length); i++)
                Thread.Sleep(100);
            // Both sides are sorted, so the order in which the processes wrote does not matter.
            Assert.Equal(expected, File.ReadAllLines(log).OrderBy(line => line));
        }

        [Fact]
        public void AddGameWritesTheGameAndProfileIntoGameConfiguration()
        {
            // A game that GameConfiguration.XML does not have yet is created together with its
            // profile.
            Assert.True(Program.AddGame("DxNothing", "DxNothing Default", @"C:\DxNothing", "DxNothing.exe", "-windowed"));
            // This game and profile already exist in the file; null parameters go with it.
            Assert.True(Program.AddGame("EverQuest II", "EverQuest II Default Profile", @"D:\EQ2", "EverQuest2.exe", null));

            Set games = InnerSpaceSettings.Load(Path.Combine(isPath, "GameConfiguration.XML"));
            Set added = games.FindSet("DxNothing");
            // A newly added game gets a "Win32I Keyboard" setting of 1.
            Assert.Equal("1", added.FindSetting("Win32I Keyboard").Value);
            Set profile = added.FindSet("Profiles").FindSet("DxNothing Default");
            Assert.Equal(@"C:\DxNothing", profile.FindSetting("Path").Value);
            Assert.Equal("-windowed", profile.FindSetting("Parameters").Value);
            // a profile already there is changed in place and loses its parameters
            Set eq2 = games.FindSet("EverQuest II").FindSet("Profiles").FindSet("EverQuest II Default Profile");
            Assert.Equal(@"D:\EQ2", eq2.FindSetting("Path").Value);
            Assert.Null(eq2.FindSetting("Parameters"));
            // Games the call did not touch stay in the file.
            Assert.NotNull(games.FindSet("World of Warcraft"));
        }
    }
}
