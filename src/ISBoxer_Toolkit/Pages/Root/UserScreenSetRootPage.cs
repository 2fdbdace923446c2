/*
 * Edits the screens of one UserScreenSet as a tree: a root node named after the set holds a
 * Screens node, and each child of that node wraps a UserScreen built from one in the set.
 * ResetChanges fills the tree from UserScreenSet.AllScreens, and ApplyChanges writes back the list
 * read from the node tags. Renames, additions and deletions therefore stay in the tree until
 * Finish or ApplyChanges runs. The bottom splitter position is shared through
 * Program.GlobalSettings: it is saved when the splitter moves and restored on each layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ISBoxer_Toolkit.Controls;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Pages.Leaf;

namespace ISBoxer_Toolkit.Pages.Root
{
    public class UserScreenSetRootPage : PropertyTreePanel
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserScreenSet UserScreenSet { get; private set; }


        public UserScreenSetRootPage(UserScreenSet screenset)
        {
            // UserScreensRoot must exist before ResetChanges, because the UserScreens setter
            // clears and fills that node; the set is stored first because ResetChanges reads it.
            UserScreenSet = screenset;
            InitializeComponent();
            SplitterDistance = 100;
            splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);
            Tree.LabelEdit = true;
            UserScreenSetRoot = new BasicTreeNode(this, screenset.Name) { Message = DefaultPage.NoProperties };
            Tree.Nodes.Add(UserScreenSetRoot);
            UserScreensRoot = new UserScreensTreeNode(this);
            UserScreenSetRoot.Nodes.Add(UserScreensRoot);
            ResetChanges();
            Tree.ExpandAll();

        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // A value of zero or less means no position was saved, so the constructor's 100 stays.
            if (Program.GlobalSettings.LastBottomSplitter > 0)
            {
                SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
            }
        }

        void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moves made while LayoutChanging is set are not saved; other moves update
            // LastBottomSplitter for the next page that lays out.
            if (LayoutChanging) return;
            Program.GlobalSettings.LastBottomSplitter = SplitterDistance;
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BasicTreeNode UserScreenSetRoot { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserScreensTreeNode UserScreensRoot { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UserScreen> UserScreens
        {
            get
            {
                // Builds a new list on every read, in tree order, from each child's Tag; a child
                // whose Tag is not a UserScreen gives a null entry.
                List<UserScreen> screens = new List<UserScreen>();
                foreach (TreeNode node in UserScreensRoot.Nodes)
                {
                    screens.Add(node.Tag as UserScreen);
                }
                return screens;
            }
            set
            {
                UserScreensRoot.Nodes.Clear();
                // A null list leaves the Screens node empty instead of failing.
                if (value == null) return;
                foreach (UserScreen screen in value)
                {
                    AddUserScreen(screen);
                }
            }
        }

        void AddUserScreen(UserScreen us)
        {
            // The node gets a new UserScreen constructed from us, so edits in the tree act on that
            // object and reach the set only when ApplyChanges assigns the list back.
            UserScreensRoot.Nodes.Add(new UserScreenTreeNode(this, new UserScreen(us)));
        }


        public override void ResetChanges()
        {
            UserScreens = UserScreenSet.AllScreens;
        }

        public override void ApplyChanges()
        {
            // Replaces AllScreens with the tree's list, so screens deleted from the tree are
            // dropped and new ones are added.
            UserScreenSet.AllScreens = UserScreens;
        }

        public override bool Finish()
        {
            // Changes are written only after the base check passes; returning false leaves the set
            // as it was.
            if (!base.Finish()) return false;
            ApplyChanges();
            return true;
        }

        public override void OnLabelEdit(string newtext)
        {
            // Only the root node's text changes here.
            UserScreenSetRoot.Text = newtext;
        }

        public class UserScreenTreeNode : DeletableTreeNode
        {
            public UserScreenSetRootPage UserScreenSetRootPage { get; private set; }
            public UserScreen UserScreen { get; private set; }

            public UserScreenTreeNode(UserScreenSetRootPage panel, UserScreen screen)
                : base(panel, screen.DeviceName)
            {
                this.UserScreenSetRootPage = panel;
                UserScreen = screen;
                Tag = screen;
            }

            public override bool Editable
            {
                get
                {
                    return true;
                }
            }

            public override bool OnEditLabel(string newtext)
            {
                // The name is looked up among the screens being edited in the tree. Returning false
                // rejects the label and leaves DeviceName unchanged.
                foreach (UserScreen other in UserScreenSetRootPage.UserScreens)
                    if (other != null && other != UserScreen && other.DeviceName == newtext) return false;
                // Example: with screens A and B, renaming B to A is rejected, while renaming B to
                // C sets DeviceName to C.
                UserScreen.DeviceName = newtext;
                return true;
            }

            public override ISBoxerPageBase GetPage()
            {
                // A new page is created on each call, bound to this node's screen object rather
                // than to the set.
                return new UserScreenPage(UserScreen);
            }
        }

        public class UserScreensTreeNode : BasicTreeNode
        {
            public UserScreenSetRootPage UserScreenSetRootPage { get; private set; }

            public UserScreensTreeNode(UserScreenSetRootPage panel)
                : base(panel, "Screens")
            {
                this.UserScreenSetRootPage = panel;
                Message = DefaultPage.NoProperties;
            }
            private ContextMenuStrip cm;

            public override ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    // The menu is built on first access and reused; the setter passes its value to
                    // the base and does not replace it.
                    if (cm == null)
                    {
                        cm = new ContextMenuStrip();
                        cm.Items.Add("New Screen", null, new EventHandler(OnNewScreen));
                    }
                    return cm;
                }
                set
                {
                    base.ContextMenuStrip = value;
                }
            }

            private void OnNewScreen(object sender, EventArgs e)
            {
                UserScreen screen = new UserScreen();
                // New screens always start with this name and are not checked against existing
                // names, so adding two gives two nodes named New Screen until one is renamed; the
                // set is unchanged until ApplyChanges.
                screen.DeviceName = "New Screen";
                Nodes.Add(new UserScreenTreeNode(UserScreenSetRootPage, screen));
            }
        }


        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
