/*
 * Drives the key-capture and picker controls with key-down messages laid out as Mono's X11 driver
 * sends them, and checks what each control records. MonoKeyDown builds the message, and Find walks
 * the child controls to reach the inner text or combo box. The target and game pickers are checked
 * against a built profile and against GameConfiguration.XML from the Inner Space copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// The Win32 WM_KEYDOWN message number.
        /// </summary>
        const int WM_KEYDOWN = 0x100;

        /// <summary>WM_KEYDOWN for a key as Mono's X11 driver delivers it: lParam bits 16-24 hold the X keycode.</summary>
        static Message MonoKeyDown(Control target, int vk, int xkeycode)
        {
            // Shift binds tighter than |, so for keycode 71 the lParam is 0x40000001 | 0x470000 =
            // 0x40470001: repeat count 1, bit 30 set, and the keycode in bits 16 and up.
            return Message.Create(target.Handle, WM_KEYDOWN, (IntPtr)vk, (IntPtr)(0x40000001 | xkeycode << 16));
        }

        /// <summary>
        /// Depth-first over the child controls; it returns the first control of type T, or null
        /// when there is none.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) return (T)c;
                T inner = Find<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void HotkeyControl_TurnsAKeyPressIntoTheCombinationThePageStores()
        {
            var form = new Form();
            var hotkey = new HotkeyControl();
            form.Controls.Add(hotkey);
            form.Show();
            int changed = 0;
            hotkey.HotkeyChanged += delegate { changed++; };

            // F5 pressed in the hotkey box (X keycode 71), dispatched to the box's window procedure
            TextBox box = Find<TextBox>(hotkey);
            // WndProc is protected, so it is called through reflection to deliver the message the
            // way the window would get it.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { MonoKeyDown(box, 0x74, 71) });
            form.Close();

            // Exactly one HotkeyChanged event for one key press.
            Assert.Equal(1, changed);
            Assert.Equal("F5", hotkey.Hotkey.ToString()); // what a page's ApplyChanges stores (e.g. MappedKey.Combo)
        }

        [Theory]
        [InlineData(0x41, 38, "A")]       // "a": X keycode 38 is the scan code of "L"
        [InlineData(0x10, 50, "Shift")]   // Shift alone is the key, not a modifier
        public void KeyDetectionBox_CapturesTheKeyPressedUnderMono(int vk, int xkeycode, string key)
        {
            var form = new Form();
            var box = new KeyDetectionBox();
            form.Controls.Add(box);
            form.Show();
            TextBox text = Find<TextBox>(box);

            // the filter the box installs while it has the focus takes the key-down before the text box
            Message m = MonoKeyDown(text, vk, xkeycode);
            // PreFilterMessage returning true means the filter consumed the key-down, so the text
            // box never sees it.
            Assert.True(new KeyDetectionBox.MsgFilter(box).PreFilterMessage(ref m));
            form.Close();

            Assert.Equal(key, box.Key);
            // Shift pressed on its own is the key itself, so the Shift modifier flag stays false.
            Assert.False(box.Shift);
            Assert.Equal(key, box.ISKeyCombo.ToString());
        }

        [Fact]
        public void FullHotkeyPicker_CapturesTheKeyPressedUnderMono()
        {
            using (var picker = new FullHotkeyPicker(null, true))
            {
                picker.Show();
                // F5: X keycode 71 is the scan code of "Num 7"
                Message m = MonoKeyDown(picker.Controls.Find("textAutoKey", true).Single(), 0x74, 71);
                // The filter is built around the picker, like the one the box installs, and must
                // consume the message.
                Assert.True(new FullHotkeyPicker.MsgFilter(picker).PreFilterMessage(ref m));
                Assert.Equal("F5", picker.KeyCombo.ToString());
            }
        }

        [Fact]
        public void TargetPicker_OffersSlotsAndGroups_AndReturnsTheChosenTarget()
        {
            // One character, one Character Set with two slots (only the first filled), and one
            // relay group give the six targets expected below.
            var p = new ISBoxerToolkitProfile();
            var alpha = new Character { Name = "Alpha" };
            p.Characters.Add(alpha);
            var team = new CharacterSet { Name = "Team" };
            team.Slots = new List<CharacterSet.Slot> { new CharacterSet.Slot(team) { Character = alpha }, new CharacterSet.Slot(team) };
            p.CharacterSets.Add(team);
            p.RelayGroups.Add(new RelayGroup { Name = "Healers" });
            Program.ToolkitProfile = p;
            Program.DelayedLoad(); // one Character Set: its slots become the offered ones

            var picker = new TargetPicker();
            picker.RefreshTargets(null, true);
            ComboBox combo = Find<ComboBox>(picker);
            Assert.Equal(new[] { "all", "all other", "Slot 1 (Alpha)", "Slot 2", "Healers", "other Healers" },
                combo.Items.Cast<object>().Select(o => o.ToString()));

            // Index 2 is "Slot 1 (Alpha)", and its target string is the bare slot number.
            combo.SelectedIndex = 2;
            Assert.Equal("1", picker.SelectedTargetString);
            // The typed text matches the offered group regardless of letter case, and the offered
            // spelling is kept.
            picker.SelectedTargetString = "OTHER healers";
            Assert.Equal("other Healers", picker.SelectedTarget.DisplayText);
            picker.SelectedTargetString = "Tanks"; // not offered: kept as typed
            Assert.Equal("Tanks", picker.SelectedTargetString);
        }

        [Fact]
        public void GameCombos_ListWhatGameConfigurationHolds()
        {
            string dir = TestHost.UseInnerSpaceCopy();
            XElement[] games = XDocument.Load(Path.Combine(dir, "GameConfiguration.XML")).Root.Elements("Set").ToArray();
            XElement game = games.Last();
            // The expected profile names are the last game's Profiles children, sorted without
            // regard to case, the same order the combo is checked against.
            string[] profiles = game.Elements("Set").First(s => (string)s.Attribute("Name") == "Profiles")
                .Elements("Set").Select(s => (string)s.Attribute("Name")).OrderBy(n => n, StringComparer.InvariantCultureIgnoreCase).ToArray();

            var gameCombo = new GameSelectCombo();
            // The name is passed upper-cased, yet the game is still selected under its own
            // spelling, so the match ignores case.
            gameCombo.RefreshGames(((string)game.Attribute("Name")).ToUpperInvariant());
            Assert.Equal(games.Select(g => (string)g.Attribute("Name")).OrderBy(n => n, StringComparer.InvariantCultureIgnoreCase),
                Find<ComboBox>(gameCombo).Items.Cast<string>());
            Assert.Equal((string)game.Attribute("Name"), gameCombo.SelectedGame.Name);

            var profileCombo = new GameProfileSelectCombo();
            profileCombo.RefreshGameProfiles(gameCombo.SelectedGame, profiles.Last());
            Assert.Equal(profiles, Find<ComboBox>(profileCombo).Items.Cast<string>());
            Assert.Equal(profiles.Last(), profileCombo.SelectedProfile.Name);
        }
    }
}
