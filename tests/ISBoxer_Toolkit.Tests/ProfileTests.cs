/*
 * Builds the sample profile that ExportTests also uses, then checks key combo parsing, storing and
 * opening a profile file, the key mapper settings tree, the clipboard copy and the import of a
 * boxed object. Round trips compare the serialized XML of the made and the opened profile. They
 * also check that cross-references, such as the set's key map and the execute action's mapped key,
 * point at objects inside the opened profile rather than copies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Utils;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Two characters in a Character Set that uses one Key Map; its Mapped Key "Assist" has two steps
        /// (Keystroke, Key String, Popup Text; then Window Focus) and "Follow" does "Assist" in the Tank.
        /// </summary>
        internal static ISBoxerToolkitProfile MakeProfile()
        {
            var profile = new ISBoxerToolkitProfile();
            // The account names are what the clipboard test later checks are hidden.
            var tank = new Character { Name = "Tank", AccountName = "tank-account", Game = "EverQuest II", GameProfile = "EverQuest II Default Profile" };
            var healer = new Character { Name = "Healer", AccountName = "healer-account", Game = "EverQuest II", GameProfile = "EverQuest II Default Profile" };
            profile.Characters.AddRange(new[] { tank, healer });

            // Hold true on the key map shows up as Hold TRUE on its mapped keys in the settings
            // tree.
            var keymap = new KeyMap { Name = "General", Hold = true };
            // No Mode is set here; it is exported as OnRelease.
            var assist = new MappedKey { Name = "Assist", Combo = new ISKeyCombo("Ctrl+Shift+F1") };
            var first = new Step();
            first.Actions.Add(new Keystroke { Combo = new FullISKeyCombo("Alt+Right Ctrl+Q"), Target = "all other" });
            first.Actions.Add(new KeyStringAction { Target = "Healer", Text = "/assist Tank" });
            first.Actions.Add(new PopupTextAction { Text = "Assisting", DurationMS = 1500, Red = 255 });
            // Stop is exported as Sticky TRUE on Step 2.
            var second = new Step { Stop = true };
            second.Actions.Add(new WindowFocusAction { Window = "-next" });
            assist.Steps.AddRange(new[] { first, second });
            // The backslash key is written as virtual key 220 in the numeric combo.
            var follow = new MappedKey { Name = "Follow", Combo = new ISKeyCombo("Shift+\\"), Mode = MappedKeyMode.OnPressAndRelease };
            var only = new Step();
            // Refers to the key map and mapped key by name; after loading, the action's MappedKey
            // is the Assist object itself.
            only.Actions.Add(new MappedKeyExecuteAction { KeyMapString = "General", MappedKeyString = "Assist", Target = "Tank" });
            follow.Steps.Add(only);
            keymap.Mappings.AddRange(new[] { assist, follow });
            profile.KeyMaps.Add(keymap);

            var team = new CharacterSet { Name = "My Team" };
            // Each slot is given its owning set.
            team.Slots = new List<CharacterSet.Slot> { new CharacterSet.Slot(team) { Character = tank }, new CharacterSet.Slot(team) { Character = healer } };
            team.KeyMaps.Add(keymap);
            profile.CharacterSets.Add(team);
            return profile;
        }

        static string Serialize(ISBoxerToolkitProfile profile)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(ISBoxerToolkitProfile)).Serialize(writer, profile);
            // the serializer reads an absent list back as an empty one
            return Regex.Replace(writer.ToString(), @"\s*<\w+ />", "");
        }

        [Fact]
        public void KeyCombosAreParsedFromTextAndWrittenBack()
        {
            // Input case does not matter; Combo gives back the canonical spelling "Ctrl+Shift+F1".
            var combo = new ISKeyCombo("ctrl+shift+f1");
            Assert.Equal(ISKeyCombo.ModifierKeys.Ctrl | ISKeyCombo.ModifierKeys.Shift, combo.Modifiers);
            Assert.Equal("Ctrl+Shift+F1", combo.Combo);
            // Left Ctrl is 162 and left Shift 160; the last key stays as its name.
            Assert.Equal("162+160+F1", combo.NumericCombo);
            Assert.Equal(combo.Combo, new ISKeyCombo(combo.Combo).Combo);
            // a key whose name holds a separator goes out as its virtual key number
            Assert.Equal("160+220", new ISKeyCombo("Shift+\\").NumericCombo);

            // Written Right Ctrl first, but Combo puts Alt before Right Ctrl.
            var full = new FullISKeyCombo("Right Ctrl+Alt+Q");
            Assert.Equal(FullISKeyCombo.FullModifierKeys.Alt | FullISKeyCombo.FullModifierKeys.RightCtrl, full.Modifiers);
            Assert.Equal("Alt+Right Ctrl+Q", full.Combo);
            // Alt is 164 and right Ctrl 163.
            Assert.Equal("164+163+Q", full.NumericCombo);
            // WoWCombo uses upper-case names joined by "-", with Right Ctrl reduced to CTRL.
            Assert.Equal("ALT-CTRL-Q", full.WoWCombo);
            Assert.Equal(full.Modifiers, new FullISKeyCombo(full.Combo).Modifiers);
            // without left and right, Right Ctrl counts as Ctrl
            Assert.Equal("Ctrl+Alt+Q", new ISKeyCombo(full).Combo);
        }

        [Fact]
        public void KeyCombosThatNameNoKeyAreInvalid()
        {
            // An unknown modifier name makes the combo invalid.
            Assert.True(ISKeyCombo.IsNullOrInvalid(new ISKeyCombo("Ctrl+Foo+A")));
            // ISKeyCombo has no left or right modifiers, so this text is invalid for it while
            // FullISKeyCombo accepts it.
            Assert.True(ISKeyCombo.IsNullOrInvalid(new ISKeyCombo("Right Ctrl+Q")));
            // An empty text is invalid too.
            Assert.True(FullISKeyCombo.IsNullOrInvalid(new FullISKeyCombo("")));
            // a name the keyboard does not know (a mouse button) is kept as written
            Assert.Equal("Alt+Mouse4", new ISKeyCombo("Alt+Mouse4").Combo);
        }

        [Fact]
        public void ProfileIsStoredAndOpenedBackWithTheSameContent()
        {
            string file = Path.Combine(TestHost.NewFolder("profile"), "Profile.xml");
            ISBoxerToolkitProfile made = MakeProfile();
            // the microphone turned off for streaming, which the slot starts with on
            made.CharacterSets[0].Slots[0].TwitchConfig = new TwitchStreamingConfiguration { CaptureMicrophone = false };
            Program.ToolkitProfile = made;
            // DelayedLoad runs before Store, as the ExportTests constructor does.
            Program.DelayedLoad();
            Assert.True(made.Store(file));

            // Replaces Program.ToolkitProfile with a new object read from the file.
            Program.LoadToolkitProfile(file);
            ISBoxerToolkitProfile opened = Program.ToolkitProfile;
            Assert.NotSame(made, opened);
            Assert.Equal(file, opened.Filename);
            Assert.Equal(Serialize(made), Serialize(opened));

            KeyMap keymap = opened.FindKeyMap("General");
            CharacterSet team = opened.FindCharacterSet("My Team");
            // References are rebuilt to the objects inside the opened profile.
            Assert.Same(keymap, team.KeyMaps[0]);
            Assert.Same(opened.FindCharacter("Healer"), team.Slots[1].Character);
            Assert.False(team.Slots[0].TwitchConfig.CaptureMicrophone);
            // Loading also makes the opened set the target picker's last character set.
            Assert.Same(team, TargetPicker.LastCharacterSet);
            List<MappedKeyAction> actions = keymap.FindMappedKey("Assist").Steps[0].Actions;
            Assert.Equal(new[] { typeof(Keystroke), typeof(KeyStringAction), typeof(PopupTextAction) }, actions.ConvertAll(a => a.GetType()));
            Assert.Equal("Alt+Right Ctrl+Q", ((Keystroke)actions[0]).Combo.Combo);
            var execute = (MappedKeyExecuteAction)keymap.FindMappedKey("Follow").Steps[0].Actions[0];
            // The name-based execute action is resolved to the opened Assist object.
            Assert.Same(keymap.FindMappedKey("Assist"), execute.MappedKey);

            // Clearing leaves an empty profile with the default file name and resets the target
            // picker.
            Program.ClearToolkitProfile();
            Assert.Empty(Program.ToolkitProfile.KeyMaps);
            Assert.Equal("ISBoxerToolkitProfile.XML", Program.ToolkitProfile.Filename);
            Assert.Null(TargetPicker.LastCharacterSet);
        }

        [Fact]
        public void OpeningAnOlderProfileKeepsACopyOfTheFile()
        {
            string file = Path.Combine(TestHost.NewFolder("profile"), "Old.xml");
            // A profile marked Version 40 with a single key map.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><ISBoxerToolkitProfile Version=\"40\"><KeyMap><Name>Old</Name></KeyMap></ISBoxerToolkitProfile>");

            Program.LoadToolkitProfile(file);

            Assert.NotNull(Program.ToolkitProfile.FindKeyMap("Old"));
            // The old file is kept as a copy with its version number appended, here "Old.xml.40".
            Assert.True(File.Exists(file + ".40"));
        }

        [Fact]
        public void ProfileFileWithABrokenElementIsReportedAndLeavesAnEmptyProfile()
        {
            string folder = TestHost.NewFolder("profile");
            string file = Path.Combine(folder, "Broken.xml");
            // "Sideways" is not a mode value, so reading this element fails.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><ISBoxerToolkitProfile><KeyMap><Name>A</Name><Mode>Sideways</Mode></KeyMap></ISBoxerToolkitProfile>");

            List<string> shown = TestHost.WithDialogs(() => Program.LoadToolkitProfile(file));

            // Exactly one message, naming the InvalidOperationException.
            Assert.Single(shown);
            Assert.Contains("InvalidOperationException", shown[0]);
            // The profile is left empty but keeps the file name.
            Assert.Empty(Program.ToolkitProfile.KeyMaps);
            Assert.Equal(file, Program.ToolkitProfile.Filename);

            // a file that is not there gives an empty profile without a message
            string missing = Path.Combine(folder, "Missing.xml");
            // A missing file gives no message box at all.
            Assert.Empty(TestHost.WithDialogs(() => Program.LoadToolkitProfile(missing)));
            Assert.Equal(missing, Program.ToolkitProfile.Filename);
        }

        [Fact]
        public void SettingsTreesHoldTheKeyMapItsMappedKeysAndActions()
        {
            Program.ToolkitProfile = MakeProfile();

            // Builds the same Key Maps structure that ExportTests reads back from the exported
            // KeyMapper XML.
            Set keymaps = Program.ToolkitProfile.GenerateKeyMapperSettings().FindSet("Key Maps");
            Set general = keymaps.FindSet("General");
            Set assist = general.FindSet("Assist");
            Assert.Equal("162+160+F1", assist.FindSetting("Hotkey").Value);
            Assert.Equal("TRUE", assist.FindSetting("Hold").Value);
            // Assist has no Mode set, so the default comes out as OnRelease.
            Assert.Equal("OnRelease", assist.FindSetting("Mode").Value);
            Assert.Equal("OnPressAndRelease", general.FindSet("Follow").FindSetting("Mode").Value);

            Set first = assist.FindSet("Step 1");
            var keystroke = (Keystroke.KeystrokeSetting)first.FindSetting("Action_1");
            Assert.Equal("164+163+Q", keystroke.Value);
            Assert.Equal("all other", keystroke.Target);
            var keystring = (KeyStringAction.KeyStringActionSetting)first.FindSetting("Action_2");
            Assert.Equal("/assist Tank", keystring.Value);
            Assert.Equal("Healer", keystring.Target);
            Assert.IsType<PopupTextAction.PopupTextActionSetting>(first.FindSetting("Action_3"));
            // The second step's Stop flag is written as Sticky.
            Assert.Equal("TRUE", assist.FindSet("Step 2").FindSetting("Sticky").Value);
            var execute = (MappedKeyExecuteAction.MappedKeyExecuteActionSetting)general.FindSet("Follow").FindSet("Step 1").FindSetting("Action_1");
            // The execute action carries the key map and mapped key as names.
            Assert.Equal("General", execute.KeyMap);
            Assert.Equal("Assist", execute.MappedKey);
        }

        [Fact]
        public void ProfileCopiedToTheClipboardHidesAccountNamesAndLoadsBack()
        {
            Program.ToolkitProfile = MakeProfile();

            // the privacy dialog answered as it opens: hide account names
            List<string> shown = TestHost.WithDialogs(() => Assert.True(Program.ToolkitProfile.StoreToClipboard()), form => form.DialogResult = DialogResult.OK);
            // The privacy form is the only window raised; shown lists forms by their type name as
            // well as message texts.
            Assert.Equal(new[] { "ClipboardPrivacyForm" }, shown);
            string text = Clipboard.GetText();
            Assert.DoesNotContain("tank-account", text);

            Program.LoadToolkitProfileFromClipboard();
            // Hidden names come back as CharacterNAccount, numbered in character order: Tank 1,
            // Healer 2.
            Assert.Equal("Character1Account", Program.ToolkitProfile.FindCharacter("Tank").AccountName);
            Assert.Equal("Character2Account", Program.ToolkitProfile.FindCharacter("Healer").AccountName);
            // The key maps travel with the copy.
            Assert.NotNull(Program.ToolkitProfile.FindKeyMap("General"));

            // or without the characters and character sets
            TestHost.WithDialogs(() => Program.ToolkitProfile.StoreToClipboard(), form =>
            {
                ((CheckBox)form.Controls.Find("checkNoCharacters", true)[0]).Checked = true;
                form.DialogResult = DialogResult.OK;
            });
            // LoadToolkitProfileFromXML reads the clipboard text directly, without the clipboard
            // loader.
            Program.LoadToolkitProfileFromXML(Clipboard.GetText());
            Assert.Empty(Program.ToolkitProfile.Characters);
            Assert.Empty(Program.ToolkitProfile.CharacterSets);
            Assert.NotNull(Program.ToolkitProfile.FindKeyMap("General"));
        }

        [Fact]
        public void KeyMapCopiedInABoxIsPastedIntoAnotherProfile()
        {
            KeyMap keymap = MakeProfile().KeyMaps[0];
            // Box wraps a single object as text that can be stored and read back.
            string copied = Box.BoxObject(keymap).Serialize();

            Program.ClearToolkitProfile();
            // Import adds the boxed key map to the cleared profile; DelayedLoad then links its
            // execute action to the pasted Assist.
            Assert.True(Program.ToolkitProfile.Import(Box.Deserialize(copied)));
            Program.DelayedLoad();

            KeyMap pasted = Program.ToolkitProfile.FindKeyMap("General");
            // The pasted key map is a new object, not the one that was copied.
            Assert.NotSame(keymap, pasted);
            Assert.Equal(2, pasted.FindMappedKey("Assist").Steps.Count);
            Assert.Same(pasted.FindMappedKey("Assist"), ((MappedKeyExecuteAction)pasted.FindMappedKey("Follow").Steps[0].Actions[0]).MappedKey);

            // a whole profile in a box is taken by the XML load as well
            Program.LoadToolkitProfileFromXML(Box.BoxObject(MakeProfile()).Serialize());
            // Two characters show that the whole boxed profile was loaded, not just a key map.
            Assert.Equal(2, Program.ToolkitProfile.Characters.Count);
        }
    }
}
