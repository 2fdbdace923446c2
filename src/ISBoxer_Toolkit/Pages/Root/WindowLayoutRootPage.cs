/*
 * Edits one WindowLayout in a tree panel. A root node named after the layout opens its options
 * page, a Regions child opens the regions page, and a Character Sets branch lists the profile's
 * character sets that point at this layout. The branch is a working copy: dropping a CharacterSet
 * adds a node, deleting one removes it, and the profile changes only when Finish reaches
 * ApplyChanges. ResetChanges rebuilds the branch from the profile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Pages.Root
{
    public class WindowLayoutRootPage : PropertyTreePanel
	{
        private System.ComponentModel.IContainer components;

        #region WindowLayoutRootNode

        public class WindowLayoutRootNode : BasicTreeNode
        {
            #region Constructors

            public WindowLayoutRootPage WindowLayoutPage { get; private set; }

            /// <summary>
            /// The node text is read from panel.WindowLayout.Name, so the panel's WindowLayout must
            /// be set before this constructor runs.
            /// </summary>
            public WindowLayoutRootNode(WindowLayoutRootPage panel)
                : base(panel, panel.WindowLayout.Name)
            {
                WindowLayoutPage = panel;
                WikiHelpURL = "Window_Layout";
            }

            public override ISBoxerPageBase GetPage()
            {
                return new WindowLayoutOptionsPage(WindowLayoutPage.WindowLayout);
            }

            #endregion
        }
        
        #endregion // WindowLayoutRootNode
        #region WindowLayoutRegionsNode

        public class WindowLayoutRegionsNode : BasicTreeNode
        {
            public WindowLayoutRootPage WindowLayoutPage { get; private set; }

            public WindowLayoutRegionsNode(WindowLayoutRootPage panel)
                : base(panel, Localizers.Terms.Regions)
            {
                WindowLayoutPage = panel;
                WikiHelpURL = "Window_Layout";
            }

            public override ISBoxerPageBase GetPage()
            {
                return new WindowLayoutRegionsPage(WindowLayoutPage.WindowLayout);
            }
        }

        #endregion WindowLayoutRegionsNode

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowLayout WindowLayout { get; private set; }

        /// <summary>
        /// Creates no nodes and leaves WindowLayout, WindowLayoutRoot and CharacterSetsRoot null.
        /// </summary>
        public WindowLayoutRootPage()
		{
			InitializeComponent();
		}

        /// <summary>
        /// WindowLayout is assigned first because WindowLayoutRootNode reads its Name. A null
        /// layout returns before any node is built, so ResetChanges is never called for it.
        /// </summary>
        public WindowLayoutRootPage(WindowLayout wsprofile)
        {
            WindowLayout = wsprofile;
            InitializeComponent();
            SplitterDistance = 100;
            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;
            Tree.AllowDrop = true;
            if (wsprofile == null)
                return;

            WindowLayoutRoot = new WindowLayoutRootNode(this);
            Tree.Nodes.Add(WindowLayoutRoot);
            WindowLayoutRoot.Nodes.Add(new WindowLayoutRegionsNode(this));
            CharacterSetsRoot = new BasicTreeNode(this, Localizers.Terms.CharacterSets) {
                Message = DefaultPage.NoProperties + " You can drag a " + Localizers.Terms.CharacterSet +
                " from the main tree to add this " + Localizers.Terms.WindowLayout + " to it. You can also remove this " + Localizers.Terms.WindowLayout + " from a "+Localizers.Terms.CharacterSet+" by deleting it here.",
                WikiHelpURL = "Character_Set"
            };
            WindowLayoutRoot.Nodes.Add(CharacterSetsRoot);

            ResetChanges();

            Tree.ExpandAll();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (Program.GlobalSettings.LastBottomSplitter > 0)
            {
                SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
            }
        }

        void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!LayoutChanging) Program.GlobalSettings.LastBottomSplitter = SplitterDistance;
        }

        /// <summary>
        /// Changes only the root node's text. The WindowLayout object is not renamed here.
        /// </summary>
        public override void OnLabelEdit(String newtext)
        {
            WindowLayoutRoot.Text = newtext;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowLayoutRootNode WindowLayoutRoot { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BasicTreeNode CharacterSetsRoot { get; private set; }

        /// <summary>
        /// Duplicates are detected with List.Contains on a list built from the nodes' tags, so
        /// adding a set twice does nothing. EnsureVisible expands the branch so the new node shows.
        /// </summary>
        void AddCharacterSet(CharacterSet c)
        {
            if (CharacterSets.Contains(c))
            {
                return;
            }
            var node = new DeletableTreeNode(this, c.Name, c) {
                Tag = c,
                Message = DefaultPage.NoProperties +
                " You can drag a "+Localizers.Terms.CharacterSet+" from the main tree to add this "+Localizers.Terms.WindowLayout+" to it. You can also remove this "+Localizers.Terms.WindowLayout+" from a "+Localizers.Terms.CharacterSet+" by deleting it here.",
                WikiHelpURL = "Character_Set"
            };
            CharacterSetsRoot.Nodes.Add(node);
            node.EnsureVisible();
            
        }

        void ClearCharacterSets()
        {
            CharacterSetsRoot.Nodes.Clear();
        }

        /// <summary>
        /// Rebuilt from the node tags in display order on every read. A tag that is not a
        /// CharacterSet becomes null in the list.
        /// </summary>
        List<CharacterSet> CharacterSets
        {
            get
            {
                List<CharacterSet> list = new List<CharacterSet>();
                foreach (TreeNode node in CharacterSetsRoot.Nodes)
                {
                    list.Add(node.Tag as CharacterSet);
                }
                return list;
            }
        }

        /// <summary>
        /// For each profile character set: if it is in the branch, it gets a new loose reference to
        /// this layout. If it is not in the branch but points at this layout, its reference is
        /// cleared. Any other set is left alone. Example: with sets A, B and C, the branch holds A,
        /// B points here and C points elsewhere. A is linked, B is cleared and C is unchanged.
        /// Branch entries missing from the profile are ignored.
        /// </summary>
        void ApplyCharacterSets()
        {
            var list = CharacterSets;
            if (Program.ToolkitProfile.CharacterSets == null)
                return;
            foreach (var c in Program.ToolkitProfile.CharacterSets)
            {
                if (list.Contains(c))
                {
                    c.WindowLayout = new WindowLayoutLooseRef {
                        WindowLayout = WindowLayout
                    };
                    continue;
                }
                if (c.WindowLayout != null && c.WindowLayout.WindowLayout == WindowLayout)
                {
                    c.WindowLayout = null;
                }
            }
        }

        /// <summary>
        /// Lists every profile character set whose reference points at this layout. A null profile
        /// list leaves the branch empty.
        /// </summary>
        void ResetCharacterSets()
        {
            ClearCharacterSets();
            if (Program.ToolkitProfile.CharacterSets == null)
                return;
            foreach (var c in Program.ToolkitProfile.CharacterSets)
            {
                if (c.WindowLayout != null && c.WindowLayout.WindowLayout == WindowLayout)
                {
                    AddCharacterSet(c);
                }
            }
        }

        public override void ResetChanges()
        {
            ResetCharacterSets();
        }

        public override void ApplyChanges()
        {
            ApplyCharacterSets();
        }

        /// <summary>
        /// Writes the branch back to the profile only when the base Finish succeeds.
        /// </summary>
        public override bool Finish()
        {
            if (!base.Finish())
                return false;
            ApplyChanges();
            return true;

        }

        /// <summary>
        /// Only data holding a CharacterSet is added. Other drops are ignored.
        /// </summary>
        protected override void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CharacterSet)))
            {
                AddCharacterSet(e.Data.GetData(typeof(CharacterSet)) as CharacterSet);
            }
        }

        /// <summary>
        /// Shows the copy cursor only for CharacterSet data, and refuses any other drag.
        /// </summary>
        protected override void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CharacterSet)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
