/*
 * Edits one Computer through a tree with three fixed nodes: the computer itself, a Screens branch
 * of screen nodes, and a Character Sets branch of set nodes. The tree holds the pending state:
 * screen nodes carry UserScreen objects in their Tag, and set nodes carry CharacterSet references.
 * ResetChanges rebuilds both branches from the Computer and the toolkit profile, and the
 * constructor calls it once the nodes exist. ApplyChanges writes the tree back, replacing the
 * screen list and moving each set's Computer link on or off this Computer. Sets can be added by
 * dropping them on the tree or through the Quick Setup wizard.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms.Wizards.QuickSetup41;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.TreeNodes;
using static ISBoxer_Toolkit.Localizers;

#endregion

namespace ISBoxer_Toolkit.Pages.Root
{
    public class ComputerRootPage : PropertyTreePanel
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Computer Computer { get; private set; }

        #region Constructors

        public ComputerRootPage(Computer computer)
        {
            Computer = computer;
            // InitializeComponent runs before any tree node is built, so the components container
            // exists for Dispose.
            InitializeComponent();
            SplitterDistance = 100;
            // The handler is attached after the initial SplitterDistance is set, so that first
            // assignment never reaches the saved setting.
            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;

            Tree.LabelEdit = true;

            //Build the top node
            ComputerRoot = new ComputerTreeNode(this);
            Tree.Nodes.Add(ComputerRoot);

            //Build the screens node
            UserScreensRoot = new UserScreensTreeNode(this);
            ComputerRoot.Nodes.Add(UserScreensRoot);

            //Build the sets node
            CharacterSetsRoot = new BasicTreeNode(this, Terms.CharacterSets)
                                    {
                                        Message = NoProperties + " You can drag a Character Set from the main tree to add this Computer to it. You can also remove this Computer from a Character Set by deleting it here.",
                                        WikiHelpURL = "Character_Set"
                                    };
            var cms = new ContextMenuStrip();
            cms.Items.Add(Wizards.QuickSetupWizard, null, OnQuickSetupWizard);
            CharacterSetsRoot.ContextMenuStrip = cms;
            ComputerRoot.Nodes.Add(CharacterSetsRoot);

            // ResetChanges needs UserScreensRoot and CharacterSetsRoot in place, because it fills
            // their child nodes.
            ResetChanges();
            Tree.ExpandAll();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // This runs on every layout pass, so a positive saved position always wins over the
            // constructor's value of 100, and zero or less leaves that value alone.
            if (Program.GlobalSettings.LastBottomSplitter > 0) SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moves made while a layout is in progress are not saved, so only a move by the user
            // updates the saved position.
            if (!LayoutChanging) Program.GlobalSettings.LastBottomSplitter = SplitterDistance;
        }

        private void OnQuickSetupWizard(object sender, EventArgs e)
        {
            // The wizard only runs once the main page's current page has been finished, and the
            // user sees a message otherwise.
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Messages.FinishBeforeSorting);
                return;
            }
            var c = QuickSetupWizard41.Launch(Computer);
            // Launch can return after this page's tree has been disposed, and adding a node then
            // would touch a disposed control, so the result is dropped.
            if (Tree.IsDisposed) return;
            // A null result means no set came back, and nothing is added.
            if (c != null) AddCharacterSet(c);
        }

        #endregion

        #region Props

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserScreensTreeNode UserScreensRoot { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BasicTreeNode CharacterSetsRoot { get; private set; }

        #endregion

        #region Interactions

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UserScreen> UserScreens
        {
            get
            {
                var list = new List<UserScreen>();
                // Each child's Tag is read, so screens added with New Screen are included along
                // with the loaded ones, in tree order.
                foreach (TreeNode node in UserScreensRoot.Nodes) list.Add(node.Tag as UserScreen);
                return list;
            }
            set
            {
                // Assigning null just leaves the branch empty.
                UserScreensRoot.Nodes.Clear();
                if (value == null) return;
                foreach (var screen in value) AddUserScreen(screen);
            }
        }

        private void AddUserScreen(UserScreen us)
        {
            // Each node wraps a new UserScreen built from the given one, so label and page edits
            // change that new object and not the Computer's list until ApplyChanges assigns the
            // list back.
            UserScreensRoot.Nodes.Add(new UserScreenTreeNode(this, new UserScreen(us)));
        }


        private void AddCharacterSet(CharacterSet c)
        {
            // Membership is tested against the sets already in the branch, so dropping the same
            // set twice adds one node.
            if (CharacterSets.Contains(c)) return;
            var node = new DeletableTreeNode(this, c.Name, c)
                           {
                               Tag = c,
                               Message = NoProperties + " You can drag a Character Set from the main tree to add this Computer to it. You can also remove this Computer from a Character Set by deleting it here.",
                               WikiHelpURL = "Character_Set"
                           };
            CharacterSetsRoot.Nodes.Add(node);
            // The branch is expanded and scrolled as needed so the new set is shown.
            node.EnsureVisible();
        }

        private void ClearCharacterSets()
        {
            CharacterSetsRoot.Nodes.Clear();
        }

        private List<CharacterSet> CharacterSets
        {
            get
            {
                var list = new List<CharacterSet>();
                foreach (TreeNode node in CharacterSetsRoot.Nodes)
                    list.Add(
                        node.Tag as
                        CharacterSet);
                return list;
            }
        }

        #endregion

        #region Genaral Logic / Reset / Apply

        private void ApplyCharacterSets()
        {
            var list = CharacterSets;
            // Only sets in the profile are touched. For example, with A linked to this Computer, B
            // linked elsewhere and only B in the branch, B is linked here and A is unlinked; a set
            // in the branch but not in the profile is ignored.
            foreach (var set in Program.ToolkitProfile.CharacterSets)
                if (list.Contains(set)) set.Computer = Computer;
                else if (set.Computer != null && set.Computer == Computer) set.Computer = null;
        }

        private void ResetCharacterSets()
        {
            ClearCharacterSets();
            // The branch ends up with exactly the profile's sets whose Computer is this one, in
            // profile order.
            foreach (CharacterSet set in Program.ToolkitProfile.CharacterSets)
                if (set.Computer != null && set.Computer == Computer) AddCharacterSet(set);
        }


        public override void ResetChanges()
        {
            // A Computer with no screen set gets one built from the monitors currently attached,
            // and both Reset and Apply do this before touching AllScreens.
            if (Computer.ScreenSet == null) Computer.ScreenSet = new UserScreenSet(Screen.AllScreens);
            UserScreens = Computer.ScreenSet.AllScreens;
            ResetCharacterSets();
        }

        public override void ApplyChanges()
        {
            if (Computer.ScreenSet == null) Computer.ScreenSet = new UserScreenSet(Screen.AllScreens);
            // The whole screen list is replaced by what the tree holds, including deletions and
            // renames.
            Computer.ScreenSet.AllScreens = UserScreens;
            ApplyCharacterSets();
        }

        public override bool Finish()
        {
            // When the base check fails, nothing is applied and the page stays unfinished.
            if (!base.Finish()) return false;
            ApplyChanges();
            return true;
        }

        public override void OnLabelEdit(string newtext)
        {
            // Only the root node's text changes here, while Computer.Name is not set.
            ComputerRoot.Text = newtext;
        }

        #endregion

        #region Drag/Drop logic

        protected override void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            // Data of any other type is ignored.
            if (e.Data.GetDataPresent(typeof (CharacterSet))) AddCharacterSet(e.Data.GetData(typeof (CharacterSet)) as CharacterSet);
        }

        protected override void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            // Anything other than a CharacterSet gets no drop effect, so the drop is refused.
            if (e.Data.GetDataPresent(typeof (CharacterSet))) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }

        #endregion

        #region Root Nodes

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ComputerTreeNode ComputerRoot { get; private set; }

        #region UserScreen

        public class UserScreenTreeNode : DeletableTreeNode
        {
            public ComputerRootPage ComputerRootPage { get; private set; }
            public UserScreen UserScreen { get; private set; }

            public UserScreenTreeNode(ComputerRootPage panel, UserScreen screen) : base(panel, screen.DeviceName)
            {
                ComputerRootPage = panel;
                UserScreen = screen;
                Tag = screen;
                WikiHelpURL = "Computer";
            }

            public override bool Editable
            {
                get { return true; }
            }

            /// <summary>
            /// A name already used by another screen in the branch is rejected; null entries and
            /// this node's own screen are skipped, so keeping the same name is allowed.
            /// </summary>
            public override bool OnEditLabel(string newtext)
            {
                foreach (var screen in ComputerRootPage.UserScreens)
                    if (screen != null && screen != UserScreen && screen.DeviceName == newtext) return false;
                UserScreen.DeviceName = newtext;
                return true;
            }

            public override ISBoxerPageBase GetPage()
            {
                return new UserScreenPage(UserScreen);
            }
        }

        public class UserScreensTreeNode : BasicTreeNode
        {
            public ComputerRootPage ComputerRootPage { get; private set; }

            public UserScreensTreeNode(ComputerRootPage panel) : base(panel, Trees.Screens)
            {
                ComputerRootPage = panel;
                WikiHelpURL = "Computer";
                Message = NoProperties;
            }

            private ContextMenuStrip _newScreenMenu;

            public override ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    // The menu is built on first use and the same instance is returned each time
                    // after that.
                    return _newScreenMenu ?? (_newScreenMenu = new ContextMenuStrip
                               {
                                   Items =
                                       {
                                           {"New Screen", null, OnNewScreen},
                                       }
                               });
                }
                set { base.ContextMenuStrip = value; }
            }

            private void OnNewScreen(object sender, EventArgs e)
            {
                // New screens always start named "New Screen". Uniqueness is only checked when a
                // label is edited, so two added in a row share that name.
                var screen = new UserScreen() { DeviceName = "New Screen" };
                // The node is added to this branch, so the UserScreens getter picks it up and
                // ApplyChanges saves it.
                Nodes.Add(new UserScreenTreeNode(ComputerRootPage, screen));
            }
        }

        #endregion

        #region Computer

        public class ComputerTreeNode : BasicTreeNode
        {
            public ComputerRootPage ComputerRootPage { get; private set; }

            public ComputerTreeNode(ComputerRootPage panel) : base(panel, panel.Computer.Name)
            {
                ComputerRootPage = panel;
                WikiHelpURL = "Computer";
            }

            public override ISBoxerPageBase GetPage()
            {
                // A new leaf page is built each time, bound to the same Computer object this page
                // edits.
                return new ComputerLeafPage(ComputerRootPage.Computer);
            }
        }

        #endregion

        #endregion

        #region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and the rest goes to the base class.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}
