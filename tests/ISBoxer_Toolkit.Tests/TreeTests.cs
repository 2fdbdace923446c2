/*
 * Exercises the main window's profile tree and the pages it opens. Each test builds a known
 * profile with NewProfile and installs it with TestHost.NewMainForm. It then drives context menu
 * items, label edits, drag-and-drop handlers and page Apply and Undo calls the way the UI would,
 * and checks the profile objects afterwards. Private or protected handlers are reached through
 * reflection, and modal confirmations and conflicts are answered by TestHost.WithDialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Utils;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    public class TreeTests
    {
        /// <summary>
        /// Each name becomes a mapped key whose combo is Ctrl plus the name's first letter, so
        /// "Follow" gives Ctrl+F. Each key gets two steps: one holding a key string action aimed at
        /// "all", then an empty step, which the key map page test reads back as labels.
        /// </summary>
        static KeyMap NewKeyMap(string name, params string[] mappedKeys)
        {
            var km = new KeyMap { Name = name };
            foreach (string mk in mappedKeys)
            {
                var step = new Step();
                step.Actions.Add(new KeyStringAction { Text = "hello " + mk, Target = "all" });
                km.Mappings.Add(new MappedKey { Name = mk, Combo = new ISKeyCombo("Ctrl+" + mk.Substring(0, 1)), Steps = new List<Step> { step, new Step() } });
            }
            return km;
        }

        /// <summary>
        /// Gives each tree root a known count: two characters, one set, two key maps (General with
        /// Follow and Assist, Combat with none), one relay group and one virtual file.
        /// </summary>
        static ISBoxerToolkitProfile NewProfile()
        {
            var p = new ISBoxerToolkitProfile();
            p.Characters.Add(new Character { Name = "Alpha" });
            p.Characters.Add(new Character { Name = "Beta" });
            p.CharacterSets.Add(new CharacterSet { Name = "Team" });
            p.KeyMaps.Add(NewKeyMap("General", "Follow", "Assist"));
            p.KeyMaps.Add(NewKeyMap("Combat"));
            p.RelayGroups.Add(new RelayGroup { Name = "Healers" });
            p.VirtualFiles.Add(new VirtualFile { Name = "macros.txt" });
            return p;
        }

        /// <summary>
        /// Finds a context menu item by its shown text, so callers pass the localized strings;
        /// gives null when no item matches.
        /// </summary>
        static ToolStripItem MenuItem(TreeNode node, string text)
        {
            return node.ContextMenuStrip.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == text);
        }

        [Fact]
        public void MainTree_HoldsANodePerObject()
        {
            var form = TestHost.NewMainForm(NewProfile());
            // Rebuilt before reading, so the nodes reflect the profile just installed.
            form.MainPage.ResetTree();
            ISBoxerTreeRoot root = form.MainPage.ISBoxerTreeRoot;

            Assert.Same(root, form.MainPage.Tree.Nodes[0]);
            Assert.Equal(new[] { "Alpha", "Beta" }, root.CharactersRoot.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Team" }, root.CharacterSetsRoot.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "General", "Combat" }, root.KeyMapsRoot.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(2, root.KeyMapsRoot.Nodes[0].Nodes.Count); // the Mapped Keys under their Key Map
            Assert.Single(root.RelayGroupsRoot.Nodes);
            Assert.Single(root.VirtualFilesRoot.Nodes);
        }

        [Fact]
        public void NodeCommands_RenameDeleteAndPaste_ChangeTheProfile()
        {
            var form = TestHost.NewMainForm(NewProfile());
            var page = form.MainPage;
            KeyMapsRoot keymaps = page.ISBoxerTreeRoot.KeyMapsRoot;
            // Index 1 is Combat, following the order in NewProfile.
            var combat = (KeyMapTreeNode)keymaps.Nodes[1];

            // rename, as the tree hands in a finished label edit; a name another Key Map has is refused
            MethodInfo afterEdit = typeof(MainPropertyTreePanel).GetMethod("treeView1_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance);
            // "general" differs from the existing "General" only in case, so the refusal shows the
            // name check ignores case.
            Assert.False(combat.OnEditLabel("general"));
            // The handler is private, so the finished edit to "Fight" is fed in through reflection
            // with the tree as sender.
            afterEdit.Invoke(page, new object[] { page.Tree, new NodeLabelEditEventArgs(combat, "Fight") });
            Assert.NotNull(Program.ToolkitProfile.FindKeyMap("Fight"));
            Assert.Null(Program.ToolkitProfile.FindKeyMap("Combat"));

            // delete through the node's menu, confirmed
            TestHost.WithDialogs(MenuItem(combat, Localizers.Menus.Delete).PerformClick, f => f.DialogResult = DialogResult.Yes);
            Assert.Null(Program.ToolkitProfile.FindKeyMap("Fight"));
            Assert.Single(keymaps.Nodes);

            // paste a Key Map copied to the clipboard through the root's menu
            Clipboard.SetText(Box.BoxObject(NewKeyMap("Pasted", "Jump")).Serialize());
            MenuItem(keymaps, Localizers.Menus.PasteTerm(Localizers.Terms.KeyMap)).PerformClick();
            KeyMap pasted = Program.ToolkitProfile.FindKeyMap("Pasted");
            Assert.NotNull(pasted);
            Assert.Equal("Jump", pasted.Mappings[0].Name);
            // Checked on the tree's nodes as well as in the profile.
            Assert.Contains("Pasted", page.ISBoxerTreeRoot.KeyMapsRoot.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void ClickBelowTheNodes_WithNothingSelected_StartsNoRename()
        {
            // A bare tree view on a form of its own; no profile is needed.
            var tree = new ISBoxerTreeView { Dock = DockStyle.Fill };
            tree.Nodes.Add("Only");
            using (var form = new Form())
            {
                form.Controls.Add(tree);
                form.Show();
                tree.SelectedNode = null;

                // a left click released on the empty space below the node, then the timer message that starts a rename
                BindingFlags protectedMethod = BindingFlags.NonPublic | BindingFlags.Instance;
                // The Y position is two pixels above the bottom edge, below the only node, and no
                // node is selected.
                typeof(TreeView).GetMethod("OnMouseUp", protectedMethod).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, tree.ClientSize.Height - 2, 0) });
                typeof(Control).GetMethod("OnNotifyMessage", protectedMethod).Invoke(tree, new object[] { Message.Create(tree.Handle, 0x113, IntPtr.Zero, IntPtr.Zero) });

                // The test passes if neither call selects a node or throws.
                Assert.Null(tree.SelectedNode);
            }
        }

        [Fact]
        public void Paste_OfATakenName_GoesThroughImportConflict()
        {
            var form = TestHost.NewMainForm(NewProfile());
            // NewProfile already has a key map named General, so this paste conflicts.
            Clipboard.SetText(Box.BoxObject(NewKeyMap("General", "Other")).Serialize());

            // The conflict dialog is answered by typing "General 2" and clicking its rename
            // button.
            var seen = TestHost.WithDialogs(MenuItem(form.MainPage.ISBoxerTreeRoot.KeyMapsRoot, Localizers.Menus.PasteTerm(Localizers.Terms.KeyMap)).PerformClick,
                TestHost.ImportConflict("buttonRename", "General 2"));

            Assert.Contains(seen, s => s.StartsWith("ImportConflict"));
            // The existing General keeps its Follow key, and the pasted map arrives under the new
            // name with its Other key, which makes three key maps.
            Assert.Equal("Follow", Program.ToolkitProfile.FindKeyMap("General").Mappings[0].Name);
            Assert.Equal("Other", Program.ToolkitProfile.FindKeyMap("General 2").Mappings[0].Name);
            Assert.Equal(3, form.MainPage.ISBoxerTreeRoot.KeyMapsRoot.Nodes.Count);
        }

        [Fact]
        public void MakeCopy_OfAnImageInAnImageSet_AddsTheCopyToThatSet()
        {
            var form = TestHost.NewMainForm(NewProfile());
            // Images live in the global settings, so the list is replaced for this test and put
            // back in finally.
            var saved = Program.GlobalSettings.Images;
            Program.GlobalSettings.Images = new List<ClickBar.Image> { new ClickBar.Image { Name = "Logo", ImageSet = "Icons" } };
            try
            {
                form.MainPage.ResetTree();
                // The images root's first child is the Icons set node, and its first child is the
                // Logo image.
                TreeNode set = form.MainPage.ISBoxerTreeRoot.Nodes.OfType<ClickBarImagesRoot>().Single().Nodes[0];
                MenuItem(set.Nodes[0], Localizers.Menus.MakeCopy).PerformClick();
                Assert.Equal(2, set.Nodes.Count);
                // Both images carry the set name, so the copy lands in the set of its source.
                Assert.Equal(new[] { "Icons", "Icons" }, Program.GlobalSettings.Images.Select(i => i.ImageSet));
            }
            finally { Program.GlobalSettings.Images = saved; }
        }

        [Fact]
        public void EveryActionOfTheAddActionMenu_OpensItsOwnPage()
        {
            TestHost.NewMainForm(NewProfile());
            TestHost.UseInnerSpaceCopy(); // the Twitch page reads its scenes there
            KeyMap keymap = Program.ToolkitProfile.KeyMaps[0];
            var panel = new MappedKeyStepLeafPanel();
            // The panel gets step number 1 together with its key map and mapped key.
            panel.SetStep(keymap.Mappings[0].Steps[0], 1, keymap, keymap.Mappings[0]);
            panel.ResetChanges();
            // Top-level items without a submenu count as actions themselves, and items with a
            // submenu contribute their children; only one level of nesting is flattened.
            var items = panel.ActionsRoot.ContextMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(i => i.HasDropDownItems ? i.DropDownItems.Cast<ToolStripMenuItem>() : new[] { i });

            var notYetImplemented = new List<string>();
            foreach (ToolStripMenuItem item in items)
            {
                item.PerformClick();
                // No page, or the default page, marks an action with no page of its own; names are
                // collected so that one run lists all of them.
                if (panel.CurrentPage == null || panel.CurrentPage is DefaultPage) notYetImplemented.Add(item.Text);
                // a page may refuse to finish while its action is blank
                panel.ClearCurrentPage();
            }
            Assert.Empty(notYetImplemented);
        }

        [Fact]
        public void ActionPages_KeepASetNameTheProfileDoesNotList_WhenApplied()
        {
            TestHost.NewMainForm(NewProfile());
            var node = new BasicTreeNode(null, "action");
            // Neither "Arena" nor "Later" is a hotkey set in the profile.
            var hotkeySet = new HotkeySetAction { OtherHotkeySet = "Later" };
            hotkeySet.HotkeySet.HotkeySetString = "Arena";
            // Apply must write back names the page's lists lack, not blank them.
            new Pages.MappedKeyActions.HotkeySetActionPage(node, hotkeySet).ApplyChanges();
            Assert.Equal("Arena", hotkeySet.HotkeySet.HotkeySetString);
            Assert.Equal("Later", hotkeySet.OtherHotkeySet);

            var menuStyle = new MenuStyleAction { ButtonSet = "Letters", HotkeySet = "Arena" };
            new Pages.MappedKeyActions.MenuStyleActionPage(node, menuStyle).ApplyChanges();
            Assert.Equal("Letters", menuStyle.ButtonSet);
            Assert.Equal("Arena", menuStyle.HotkeySet);
        }

        [Fact]
        public void StepStatePage_KeepsTheCurrentStepThroughUndoAndApply()
        {
            TestHost.NewMainForm(NewProfile());
            var action = new MappedKeyStepStateAction(); // Step -1: the Mapped Key's current step
            var page = new Pages.MappedKeyActions.MappedKeyStepStateActionPage(new BasicTreeNode(null, "action"), action);
            // Undo reloads the page from the action before Apply writes it back.
            page.ResetChanges(); // Undo
            page.ApplyChanges();
            Assert.Equal(-1, action.Step);
        }

        [Fact]
        public void KeyMapNode_OpensAPageShowingItsMappedKeysAndSteps()
        {
            var form = TestHost.NewMainForm(NewProfile());
            form.Show();
            // Selecting the General node makes the main page open its key map page.
            form.MainPage.Tree.SelectedNode = form.MainPage.ISBoxerTreeRoot.KeyMapsRoot.Nodes[0];

            var page = Assert.IsType<KeyMapRootPage>(form.MainPage.CurrentPage);
            TreeNode root = page.Tree.Nodes[0];
            Assert.Equal("General", root.Text);
            Assert.Equal(2, root.Nodes.Count);
            TreeNode follow = root.Nodes[0];
            // The mapped key's label is its name followed by its combo in parentheses, in the form
            // ISKeyCombo prints it.
            Assert.Equal("Follow (" + new ISKeyCombo("Ctrl+F") + ")", follow.Text);
            var steps = follow.Nodes.OfType<KeyMapRootPage.MappedKeyStepTreeNode>().Select(n => n.Text).ToList();
            Assert.Equal(2, steps.Count);
            // A step with actions is labeled "Step n: " plus a summary of its actions, and the
            // empty second step keeps the bare label.
            Assert.StartsWith("Step 1: ", steps[0]);
            Assert.Contains("Key String -> all", steps[0]);
            Assert.Equal("Step 2", steps[1]);
            form.Close();
        }

        [Fact]
        public void WindowLayoutRegionsPage_AddAndRemove_ReachTheLayoutOnApply()
        {
            var layout = new WindowLayout { Name = "Made by hand" };
            var page = new WindowLayoutRegionsPage(layout);
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                var add = (Button)page.Controls.Find("buttonAddRegion", true).Single();
                add.PerformClick();
                add.PerformClick();
                // Adding regions changes only the page; the layout has no regions until Apply.
                Assert.Null(layout.Regions);
                page.ApplyChanges();
                // Slots are numbered from 1 in the order the regions were added, and the second
                // region starts at the first screen's top-left corner.
                Assert.Equal(new uint[] { 1, 2 }, layout.Regions.Select(r => r.CharacterSetSlot));
                Assert.Equal(Screen.AllScreens[0].Bounds.Location, layout.Regions[1].Rect.Location);

                // the first region is the selected one; a swap group on the second follows it down
                layout.SwapGroups[0].ActiveRegion = 1;
                // Undo reloads the page so it picks up the swap group just set on the layout.
                page.ResetChanges();
                ((Button)page.Controls.Find("buttonRemoveRegion", true).Single()).PerformClick();
                page.ApplyChanges();
                Assert.Equal(new uint[] { 2 }, layout.Regions.Select(r => r.CharacterSetSlot));
                Assert.Equal(0, layout.SwapGroups[0].ActiveRegion);

                // a region whose swap group is past the eight listed opens with its swap group blank
                layout.Regions[0].SwapGroup = 8;
                var reopened = new WindowLayoutRegionsPage(layout);
                // SelectedIndex -1 means the combo box has no selection.
                Assert.Equal(-1, ((ComboBox)reopened.Controls.Find("comboRegionSwapGroup", true).Single()).SelectedIndex);
            }
        }

        [Fact]
        public void RepeaterProfilePage_StoresAndShowsBothScaledCursorModes()
        {
            TestHost.NewMainForm(NewProfile());
            var profile = new RepeaterProfile { Name = "Default", MouseTransformMode = RepeaterProfile.MouseTransformModeEnum.Scale };
            var page = new RepeaterProfilePage(profile);
            var combo = (ComboBox)page.Controls.Find("comboTransform", true).Single();
            // The plain Scale mode is shown as the upper-left scaled entry.
            Assert.Equal("Scaled to fit, From upper left corner", combo.Text);

            combo.SelectedIndex = 3; // "Scaled to fit, From center"
            page.ApplyChanges();
            Assert.Equal(RepeaterProfile.MouseTransformModeEnum.CenterScale, profile.MouseTransformMode);
        }

        [Fact]
        public void CharacterPage_DroppedMacroSets_ReachTheCharacterOnApply()
        {
            TestHost.NewMainForm(NewProfile());
            Program.ToolkitProfile.FindCharacterSet("Team").Slots = new List<CharacterSet.Slot>(); // as the set's page leaves it
            Character alpha = Program.ToolkitProfile.FindCharacter("Alpha");
            var page = new CharacterRootPage(alpha);
            var wow = new WoWMacroSet { Name = "General macros" };
            var cryptic = new CrypticMacroSet { Name = "Tray" };
            foreach (object set in new object[] { wow, cryptic })
            {
                // The macro set object itself is the drag data, with all effects allowed and none
                // chosen yet.
                var e = new DragEventArgs(new DataObject(set), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                typeof(CharacterRootPage).GetMethod("treeView1_DragEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { page.Tree, e });
                // DragEnter must offer a copy for each kind of macro set.
                Assert.Equal(DragDropEffects.Copy, e.Effect);
                typeof(CharacterRootPage).GetMethod("treeView1_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { page.Tree, e });
            }
            page.ApplyChanges();
            // Apply stores each dropped set on the character by name, one of each kind.
            Assert.Equal("General macros", Assert.Single(alpha.WoWMacroSets).WoWMacroSetString);
            Assert.Equal("Tray", Assert.Single(alpha.CrypticMacroSets).CrypticMacroSetString);
        }
    }
}
