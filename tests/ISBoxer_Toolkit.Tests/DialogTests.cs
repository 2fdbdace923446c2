/*
 * Tests the import conflict dialog, saving and reading back samples, and storing and restoring the
 * main window's placement. Each test puts a new profile in Program.ToolkitProfile through
 * ProfileWith. Dialogs are answered through TestHost.WithDialogs with an ImportConflict responder
 * naming the button to press. The sample and placement tests change to a fresh working folder and
 * clear static caches, so they read files from disk as a new start of the program would. The
 * working folder is restored in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Utils;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// The single mapping's name records where the key map came from: "Original" in the
        /// profile, "Imported" when imported.
        /// </summary>
        static KeyMap NewKeyMap(string name, string mappedKey)
        {
            var km = new KeyMap { Name = name };
            km.Mappings.Add(new MappedKey { Name = mappedKey });
            return km;
        }

        /// <summary>
        /// Import and the forms use Program.ToolkitProfile, so the profile is installed there as
        /// well as returned.
        /// </summary>
        static ISBoxerToolkitProfile ProfileWith(params KeyMap[] keymaps)
        {
            Program.ToolkitProfile = new ISBoxerToolkitProfile();
            Program.ToolkitProfile.KeyMaps.AddRange(keymaps);
            return Program.ToolkitProfile;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws unless exactly one control in the tree has this name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Theory]
        [InlineData("buttonReplace", "General=Imported")]
        [InlineData("buttonRename", "General=Original|General 2=Imported")]
        [InlineData("buttonSkip", "General=Original")]
        public void Import_OfATakenName_AppliesTheChosenResolution(string button, string expected)
        {
            // The imported key map travels through Box serialization and back, as a copy and paste
            // would, before it meets the taken name.
            var profile = ProfileWith(NewKeyMap("General", "Original"));

            TestHost.WithDialogs(() => Assert.True(profile.Import(Box.Deserialize(Box.BoxObject(NewKeyMap("General", "Imported")).Serialize()))),
                TestHost.ImportConflict(button, "General 2"));

            // Replace keeps one map with the imported content; Rename adds the import under
            // "General 2" after the original; Skip leaves only the original.
            Assert.Equal(expected, string.Join("|", profile.KeyMaps.Select(k => k.Name + "=" + k.Mappings[0].Name)));
        }

        [Fact]
        public void Import_Stopped_ImportsNothingFurther()
        {
            var profile = ProfileWith(NewKeyMap("General", "Original"));
            var list = new List<KeyMap> { NewKeyMap("General", "Imported"), NewKeyMap("Combat", "Imported") };

            // Import returns false once Stop is chosen. "Combat" is not added even though its name
            // is free, because it comes after the stopped one in the list.
            TestHost.WithDialogs(() => Assert.False(profile.Import(Box.BoxObject(list))), TestHost.ImportConflict("buttonStop"));

            Assert.Equal(new[] { "General" }, profile.KeyMaps.Select(k => k.Name));
            Assert.Equal("Original", profile.KeyMaps[0].Mappings[0].Name);
        }

        [Fact]
        public void Import_ReplacingARepeaterProfile_TakesItsMouseTransformMode()
        {
            var profile = ProfileWith();
            profile.RepeaterProfiles.Add(new RepeaterProfile { Name = "Default" });
            var imported = new List<RepeaterProfile> { new RepeaterProfile { Name = "Default", MouseTransformMode = RepeaterProfile.MouseTransformModeEnum.Center } };

            TestHost.WithDialogs(() => Assert.True(profile.Import(Box.Deserialize(Box.BoxObject(imported).Serialize()))), TestHost.ImportConflict("buttonReplace"));

            Assert.Equal(RepeaterProfile.MouseTransformModeEnum.Center, Assert.Single(profile.RepeaterProfiles).MouseTransformMode);
        }

        /// <summary>
        /// A new start of the program: the samples file is read again.
        /// </summary>
        static void ForgetLoadedSamples()
        {
            // All three static caches are cleared, so the next SamplesForm reads
            // ISBoxerToolkit.Samples.XML from the current folder again.
            typeof(SamplesForm).GetField("_MySamples", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(SamplesForm).GetField("MySamplesChanged", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            typeof(Sample).GetField("_DownloadedSamples", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void Sample_SavedAtExit_IsReadBackByTheSamplesForm()
        {
            string cwd = Environment.CurrentDirectory;
            // The samples file is written to the working folder, so each test uses a fresh one.
            Environment.CurrentDirectory = TestHost.NewFolder("samples");
            try
            {
                ForgetLoadedSamples();
                TestHost.NewMainForm(ProfileWith());
                // The clipboard holds the boxed key map that the new sample is made from.
                Clipboard.SetText(Box.BoxObject(NewKeyMap("Shared", "Follow")).Serialize());

                using (var form = new SamplesForm())
                {
                    form.Show();
                    Find<TextBox>(form, "textGame").Text = "EverQuest II";
                    Find<TextBox>(form, "textShortDescription").Text = "Follow key";
                    Find<Button>(form, "buttonCreate").PerformClick();
                }
                // Saved explicitly, as at exit; the file name is relative to the working folder
                // changed above.
                SamplesForm.SaveMySamples();
                Assert.True(File.Exists("ISBoxerToolkit.Samples.XML"));

                ForgetLoadedSamples();
                using (var form = new SamplesForm())
                {
                    form.Show();
                    var tree = Find<TreeView>(form, "treeView1");
                    // The sample is the only node under the first top-level node, and it shows its
                    // short description.
                    TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
                    Assert.Equal("Follow key", node.Text);
                    tree.SelectedNode = node;
                    Find<Button>(form, "buttonImport").PerformClick();
                }
                // Importing the selected sample adds the key map to the profile with its mapping
                // intact.
                Assert.Equal("Follow", Program.ToolkitProfile.FindKeyMap("Shared").Mappings[0].Name);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                ForgetLoadedSamples();
            }
        }

        [Fact]
        public void Sample_ImportedTwice_KeepsItsOwnObjects()
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestHost.NewFolder("samples");
            try
            {
                ForgetLoadedSamples();
                var profile = ProfileWith();
                TestHost.NewMainForm(profile);
                Clipboard.SetText(Box.BoxObject(NewKeyMap("Shared", "Follow")).Serialize());
                using (var form = new SamplesForm())
                {
                    form.Show();
                    Find<Button>(form, "buttonCreate").PerformClick();
                    var import = Find<Button>(form, "buttonImport");
                    import.PerformClick();
                    // renamed once; a second conflict (a rename meeting itself again) is stopped
                    int conflicts = 0;
                    TestHost.WithDialogs(import.PerformClick, f => TestHost.ImportConflict(conflicts++ == 0 ? "buttonRename" : "buttonStop", "Shared 2")(f));
                }
                Assert.Equal(new[] { "Shared", "Shared 2" }, profile.KeyMaps.Select(k => k.Name));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                ForgetLoadedSamples();
            }
        }

        [Fact]
        public void WindowPlacement_StoredAtExit_IsRestoredAtStart()
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestHost.NewFolder("settings");
            try
            {
                // Fresh settings, so the placement stored comes only from this form.
                Program.GlobalSettings = new ISBoxerToolkitGlobalSettings();
                var form = TestHost.NewMainForm(ProfileWith());
                form.Show();
                form.Bounds = new Rectangle(40, 50, 700, 500);
                Rectangle left = form.Bounds;
                // Close runs FormClosing, which records the bounds in the global settings that are
                // stored next.
                form.Close(); // FormClosing keeps the placement
                Program.StoreGlobalSettings();

                Program.GlobalSettings = null;
                // Clearing GlobalSettings first makes this load read the file written by
                // StoreGlobalSettings.
                Program.LoadGlobalSettings();
                var again = new MainForm();
                // Returns true when the stored placement is applied, which puts the new form at
                // the closed form's bounds.
                Assert.True(Program.GlobalSettings.LastWindowPlacement.SetWindowPlacement(again));
                Assert.Equal(left, again.Bounds);

                // a placement on no screen there is now is not applied
                var gone = new WindowPlacement { showCmd = 1, Left = -30000, Top = -30000, Width = 700, Height = 500 };
                Assert.False(gone.SetWindowPlacement(again));
                // A refused placement leaves the form's bounds unchanged.
                Assert.Equal(left, again.Bounds);
                again.Dispose();
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}
