/*
 * Checks the program's start-up path and the round trip of its global settings. Each test switches
 * the working directory to a fresh temporary folder, because the settings file is written there by
 * relative name, and puts it back in finally. StoreTeamProfile writes a two-character profile with
 * one set and one key map to disk. The first test points a hand-written settings file at that
 * profile and runs the load steps of Program.Main, then checks the main window's tree. The second
 * stores settings through a main window and reads them back, with Program.MainForm swapped in
 * through reflection and restored afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    /// <summary>
    /// The program's start (Program.Main up to Application.Run) and the global settings it reads back at the next start.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Each slot is built with its owning set and refers to the same Character object held in
        /// profile.Characters. The first test later checks that this sharing survives the store and
        /// load. The given path is returned so callers can use the call inline.
        /// </summary>
        static string StoreTeamProfile(string path)
        {
            var profile = new ISBoxerToolkitProfile();
            foreach (string name in new[] { "Alpha", "Bravo" })
                profile.Characters.Add(new Character { Name = name, Game = "World of Warcraft", GameProfile = "World of Warcraft Default Profile" });
            var team = new CharacterSet { Name = "Team", Slots = new System.Collections.Generic.List<CharacterSet.Slot>() };
            foreach (Character c in profile.Characters)
                team.Slots.Add(new CharacterSet.Slot(team) { Character = c });
            profile.CharacterSets.Add(team);
            var keymap = new KeyMap { Name = "General" };
            keymap.Mappings.Add(new MappedKey { Name = "Jump" });
            profile.KeyMaps.Add(keymap);
            Program.GlobalSettings = null; // Store also stores the global settings; none here
            // A false result from Store fails the test here rather than later, during the load.
            Assert.True(profile.Store(path));
            return path;
        }

        static void SetMainForm(MainForm form)
        {
            // MainForm is a static property, so the target object is null; callers save the
            // previous value and restore it.
            typeof(Program).GetProperty("MainForm").SetValue(null, form);
        }

        [Fact]
        public void Start_LoadsTheProfileOfTheGlobalSettings_IntoTheMainWindowTree()
        {
            // Saved so finally can restore it; the settings file below is written by relative name
            // into the fresh folder set next.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestHost.NewFolder("start");
            try
            {
                string path = StoreTeamProfile(Path.Combine(TestHost.NewFolder("profiles"), "Team.XML"));
                // Only the two elements the start needs are written, with the profile path
                // embedded as it is.
                File.WriteAllText("ISBoxerToolkitGlobalSettings.XML", "<ISBoxerToolkitGlobalSettings><LastProfileFilename>" + path
                    + "</LastProfileFilename><NeverShowCompatibilityForm>true</NeverShowCompatibilityForm></ISBoxerToolkitGlobalSettings>");

                // as Program.Main: settings, Inner Space folder, the last profile, the main window
                Program.LoadGlobalSettings();
                // The folder is chosen before the profile is loaded, in the same order as the
                // start.
                TestHost.UseInnerSpaceCopy();
                Program.LoadToolkitProfile(Program.GlobalSettings.LastProfileFilename);
                // Kept so it can be put back after this test's window has been swapped in.
                MainForm before = Program.MainForm;
                using (var form = new MainForm())
                {
                    var root = form.MainPage.ISBoxerTreeRoot;
                    // The tree's first top node must be the root object the page exposes.
                    Assert.Same(root, form.MainPage.Tree.Nodes[0]);
                    Assert.Equal(new[] { "Alpha", "Bravo" }, root.CharactersRoot.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { "Team" }, root.CharacterSetsRoot.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { "General" }, root.KeyMapsRoot.Nodes.Cast<TreeNode>().Select(n => n.Text));

                    // the window is moved before any page is open
                    SetMainForm(form);
                    // No page is open, so the resize handlers run with CurrentPage null; the test
                    // passes if they throw nothing.
                    Assert.Null(form.MainPage.CurrentPage);
                    // OnResizeBegin and OnResizeEnd are protected on Form, so they are reached
                    // through reflection with the non-public instance flags.
                    typeof(Form).GetMethod("OnResizeBegin", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                    typeof(Form).GetMethod("OnResizeEnd", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                    SetMainForm(before);
                }
                // The loaded profile outlives the disposed window in Program and keeps the path it
                // was read from.
                Assert.Equal(path, Program.ToolkitProfile.Filename);
                // Slot 2 of the loaded set must refer to the very Character at index 1, so loading
                // resolves slot references to the profile's characters rather than to copies.
                Assert.Same(Program.ToolkitProfile.Characters[1], Program.ToolkitProfile.CharacterSets[0].Slots[1].Character);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void GlobalSettings_StoredWithTheMainWindow_AreReadBackAtTheNextStart()
        {
            string cwd = Environment.CurrentDirectory;
            // The main window and the preferred language are process-wide, so both are saved for
            // restoring in finally.
            MainForm before = Program.MainForm;
            Localizer preferred = Localizers.Instance.Preferred_Localizer;
            var german = new Localizer(0x407, "Deutsch") { LoadAttempted = true }; // no language file to read
            Environment.CurrentDirectory = TestHost.NewFolder("settings");
            try
            {
                // no settings file yet: defaults
                Program.GlobalSettings = null;
                // With no settings file in the fresh folder, the load still yields a settings
                // object, and its last profile is null.
                Program.LoadGlobalSettings();
                Assert.Null(Program.GlobalSettings.LastProfileFilename);

                string path = StoreTeamProfile(Path.Combine(TestHost.NewFolder("profiles"), "Team.XML"));
                // Reloaded because StoreTeamProfile set GlobalSettings to null.
                Program.LoadGlobalSettings();
                Program.LoadToolkitProfile(path);
                using (var form = new MainForm())
                {
                    SetMainForm(form);
                    // The values to read back are the splitter at 180 and the German localizer as
                    // the preferred one.
                    form.MainPage.SplitterDistance = 180;
                    Localizers.Instance.AddLocalizer(german);
                    Localizers.Instance.Preferred_Localizer = german;
                    Program.StoreGlobalSettings();
                }

                // Cleared so the next load has to come from the stored file and not from the
                // object still in memory.
                Program.GlobalSettings = null;
                Program.LoadGlobalSettings();
                Assert.Equal(path, Program.GlobalSettings.LastProfileFilename);
                Assert.Equal(180, Program.GlobalSettings.LastMainSplitter);
                // The stored language is looked up again through Localizers, so the same
                // registered object must come back.
                Assert.Same(german, Localizers.Instance.GetLocalizer(Program.GlobalSettings.LastLanguage));
            }
            finally
            {
                // Removed before the original preferred localizer is restored, so later tests see
                // the original list.
                Localizers.Instance.RemoveLocalizer(german);
                Localizers.Instance.Preferred_Localizer = preferred;
                SetMainForm(before);
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}
