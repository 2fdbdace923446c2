/*
 * Shows the profile's action timer pools as a tree: a root node with one node per pool, each pool
 * node having an "Actions" child that opens the pool's timed-actions page. The nodes mirror
 * Program.ToolkitProfile.ActionTimerPools. Create, copy, delete and sort change the profile list
 * and the tree together, and a reorder replaces the profile list with the tree's order.
 * ResetChanges rebuilds every pool node from the profile list, and so does a paste, which first
 * imports a deserialized Box into the profile. Deleting or renaming a pool also rewrites the pool
 * reference held by each affected action. The bottom splitter position is saved to global settings
 * and restored during layout.
 */
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages.Root
{
    public partial class ActionTimerGroupsRootPage : PropertyTreePanel
    {
        public ActionTimerGroupsRootPage()
        {
            InitializeComponent();

            // always start with newly expanded panel height
            SplitterDistance = 100;
            // Subscribing after the initial assignment keeps that fixed starting distance out of
            // the saved setting.
            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;

            // Enables in-place renaming; committed text is checked and applied by
            // ActionTimerPoolTreeNode.OnEditLabel.
            LabelEdit = true;
            // Root must exist and be in the tree before ResetChanges, which clears and refills
            // Root's child nodes.
            Root = new ActionTimerPoolsRootNode(this);
            Tree.Nodes.Add(Root);
            ResetChanges();
            Root.Expand();
        }

        /// <summary>
        /// Runs on every layout pass and reapplies the saved distance after base layout. A saved
        /// value of zero or less means nothing was stored, so the starting 100 remains.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            if (Program.GlobalSettings.LastBottomSplitter > 0)
            {
                SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
            }
        }

        /// <summary>
        /// Moves made while the panel itself is changing layout are ignored, so only other splitter
        /// moves are written to the global setting.
        /// </summary>
        void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!LayoutChanging)
                Program.GlobalSettings.LastBottomSplitter = SplitterDistance;
        }

        /// <summary>
        /// Discards all pool nodes and rebuilds them from the profile list, so unapplied tree state
        /// and expansion below Root are lost.
        /// </summary>
        public override void ResetChanges()
        {
            this.Root.Nodes.Clear();
            this.Root.AddActionTimerPools();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ActionTimerPoolsRootNode Root { get; private set; }

        /// <summary>
        /// Child of each pool node; its page lists the actions timed by that pool.
        /// </summary>
        public class TimedActionsNode : BasicTreeNode
        {
            public ActionTimerGroupsRootPage ActionTimerGroupsRootPage { get; private set; }
            public ActionTimerPool ActionTimerPool { get; private set; }
            public TimedActionsNode(ActionTimerGroupsRootPage panel, ActionTimerPool pool)
                : base(panel, Localizers.Terms.Actions)
            {
                WikiHelpURL = "Action_Timer";
                ActionTimerGroupsRootPage = panel;
                ActionTimerPool = pool;
            }
            public override ISBoxerPageBase GetPage()
            {
                return new ActionTimerPoolActionsLeafPage(ActionTimerGroupsRootPage, ActionTimerPool);
            }
        }
        /// <summary>
        /// One node per pool. The pool is kept in both ActionTimerPool and Tag, and the label
        /// starts as the pool's name. Editable and Reorderable both return true, allowing label
        /// edits and moving.
        /// </summary>
        public class ActionTimerPoolTreeNode : ISBoxerTreeNode
        {
            public ActionTimerGroupsRootPage ActionTimerGroupsRootPage { get; private set; }
            public ActionTimerPool ActionTimerPool { get; private set; }
            public TimedActionsNode TimedActionsNode { get; private set; }
            public ActionTimerPoolTreeNode(ActionTimerGroupsRootPage panel, ActionTimerPool pool)
                : base(panel)
            {
                ActionTimerGroupsRootPage = panel;
                ActionTimerPool = pool;
                this.Tag = pool;
                this.Text = pool.Name;
                WikiHelpURL = "Action_Timer_Group";
                this.TimedActionsNode = new TimedActionsNode(panel, pool);
                Nodes.Add(this.TimedActionsNode);
            }
            public override bool Editable
            {
                get
                {
                    return true;
                }
            }
            public override ISBoxerPageBase GetPage()
            {
                return new ActionTimerPoolLeafPage(ActionTimerPool);
            }
            public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    // A new menu is built on every get and the value stored through the setter is
                    // never read back, so the items shown are always this fixed list.
                    return new System.Windows.Forms.ContextMenuStrip()
                    {
                        Items = 
                    {
                        {Localizers.Menus.MakeCopy, null, OnCopy},
                        {Localizers.Menus.Rename, null, OnRename},
                        {Localizers.Menus.Delete, null, OnDelete},
                        "-",
                        {Localizers.Menus.MoveUp, null, OnMoveUp},
                        {Localizers.Menus.MoveDown, null, OnMoveDown},
                        {Localizers.Menus.CopyTerm(Localizers.Terms.ActionTimerPool), null, OnCopyToClipboard},
                    }
                    };
                }
                set
                {
                    base.ContextMenuStrip = value;
                }
            }
            public override bool Reorderable
            {
                get
                {
                    return true;
                }
            }
            static private int Compare(ActionTimerPool x, ActionTimerPool y)
            {
                return x.Name.CompareTo(y.Name);
            }
            /// <summary>
            /// After the tree is reordered, the profile list is replaced by a new list built from
            /// the current node order, making tree order the saved order.
            /// </summary>
            public override void OnOrderChanged()
            {
                Program.ToolkitProfile.ActionTimerPools = ActionTimerGroupsRootPage.Root.ActionTimerPools;
            }
            public override bool OnCopyToClipboard()
            {
                this.OnCopyToClipboard(null, null);
                return true;
            }
            /// <summary>
            /// Copying requires the open page to finish first; otherwise a message is shown and
            /// nothing is copied. Only this one pool is boxed and serialized as text.
            /// </summary>
            private void OnCopyToClipboard(object sender, EventArgs e)
            {
                if (!Program.MainForm.MainPage.FinishCurrentPage())
                {
                    System.Windows.Forms.MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                    return;
                }

                string xml = Box.BoxObject(ActionTimerPool).Serialize();
                System.Windows.Forms.Clipboard.SetText(xml);
            }
            /// <summary>
            /// The duplicate is built with ActionTimerPool's copy constructor and renamed through
            /// CopyOfItem. It is appended both to the profile list and as the root's last node,
            /// keeping the two in the same order. If the current page cannot finish, the copy is
            /// silently skipped.
            /// </summary>
            private void OnCopy(object sender, EventArgs e)
            {
                if (!PropertyTreePanel.FinishCurrentPage())
                    return;

                Program.MainForm.CollapseSelectedNode();
                ActionTimerPool pool = new ActionTimerPool(this.ActionTimerPool);
                pool.Name = Localizers.Trees.CopyOfItem(pool.Name);
                Program.ToolkitProfile.ActionTimerPools.Add(pool);
                this.ActionTimerGroupsRootPage.Root.AddActionTimerPool(pool);
            }

            /// <summary>
            /// Starts an in-place edit of the label; the result is validated and applied by
            /// OnEditLabel.
            /// </summary>
            private void OnRename(object sender, EventArgs e)
            {
                Program.MainForm.CollapseSelectedNode();
                SafeBeginEdit();
            }
            /// <summary>
            /// The node is removed from the tree only when OnDelete reports that the user confirmed
            /// and the pool was removed from the profile.
            /// </summary>
            private void OnDelete(object sender, EventArgs e)
            {
                if (OnDelete())
                    this.Remove();
            }

            public override object GetObject()
            {
                return this.ActionTimerPool;
            }

            /// <summary>
            /// Affected actions are gathered before anything changes, and their count is shown in
            /// the confirmation. On Yes, the pool leaves the profile list and each referring action
            /// is detached. IHasATimer actions have ActionTimer set to null, and TimerPoolAction
            /// actions get an empty TimerPool. Returning true lets the caller remove the node; No
            /// returns false and changes nothing.
            /// </summary>
            public override bool OnDelete()
            {
                List<MappedKeyActionRef> affectedActions = ActionTimerPool.GetAffectedActions();
                if (MessageBox.Show("Are you sure you want to delete the Action Timer Pool '" +
                    ActionTimerPool.Name + "'? " + affectedActions.Count +
                    " Actions will have their Timer disabled (or, for Timer Group Actions, the Action Timer Group removed).",
                    "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Program.ToolkitProfile.ActionTimerPools.Remove(this.ActionTimerPool);
                    Program.MainForm.CollapseSelectedNode();

                    // clean up references, if any
                    if (affectedActions != null)
                    {
                        foreach (MappedKeyActionRef actionRef in affectedActions)
                        {
                            // The IHasATimer test comes first, so an action matching both tests is
                            // handled only as an IHasATimer.
                            if (actionRef.Action is IHasATimer)
                            {
                                IHasATimer t = (IHasATimer)actionRef.Action;
                                t.ActionTimer = null;
                            }
                            else if (actionRef.Action is TimerPoolAction)
                            {
                                TimerPoolAction t = (TimerPoolAction)actionRef.Action;
                                t.TimerPool = string.Empty;
                            }
                        }
                    }
                    return true;
                }
                return false;
            }
            /// <summary>
            /// A name used by a different pool is rejected with false. Renaming to the pool's own
            /// current name passes, because FindActionTimerPool then returns this same pool. The
            /// affected actions are gathered while the pool still has its old name, then the pool
            /// and every collected reference are set to the new text.
            /// </summary>
            public override bool OnEditLabel(string newtext)
            {
                ActionTimerPool existing = Program.ToolkitProfile.FindActionTimerPool(newtext);
                if (existing != null && existing != ActionTimerPool)
                    return false;

                List<MappedKeyActionRef> affectedActions = ActionTimerPool.GetAffectedActions();
                Program.MainForm.CollapseSelectedNode();
                ActionTimerPool.Name = newtext;

                // update references, if any
                if (affectedActions != null)
                {
                    foreach (MappedKeyActionRef actionRef in affectedActions)
                    {
                        if (actionRef.Action is IHasATimer)
                        {
                            IHasATimer t = (IHasATimer)actionRef.Action;
                            t.ActionTimer.PoolName = newtext;
                        }
                        else if (actionRef.Action is TimerPoolAction)
                        {
                            TimerPoolAction t = (TimerPoolAction)actionRef.Action;
                            t.TimerPool = newtext;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Top node listing all pools. Its menu offers create, sort and copy-all, plus a paste item
        /// when the clipboard holds a boxed pool or pool list.
        /// </summary>
        public class ActionTimerPoolsRootNode : BasicTreeNode
        {
            public ActionTimerGroupsRootPage ActionTimerGroupsRootPage { get; private set; }
            public ActionTimerPoolsRootNode(ActionTimerGroupsRootPage panel)
                : base(panel, Localizers.Terms.ActionTimerPools)
            {
                ActionTimerGroupsRootPage = panel;
                WikiHelpURL = "Action_Timer_Group";
            }

            /// <summary>
            /// Appends one node per profile pool in list order without clearing first, so callers
            /// clear Nodes beforehand; a null list adds nothing.
            /// </summary>
            public void AddActionTimerPools()
            {
                if (Program.ToolkitProfile.ActionTimerPools != null)
                {
                    foreach (ActionTimerPool pool in Program.ToolkitProfile.ActionTimerPools)
                    {
                        this.AddActionTimerPool(pool);
                    }
                }
            }
            /// <summary>
            /// The new node is returned so a caller can start a label edit on it right away.
            /// </summary>
            public ActionTimerPoolTreeNode AddActionTimerPool(ActionTimerPool pool)
            {
                ActionTimerPoolTreeNode node = new ActionTimerPoolTreeNode(this.ActionTimerGroupsRootPage, pool);
                Nodes.Add(node);
                return node;
            }
            public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    System.Windows.Forms.ContextMenuStrip menu = new System.Windows.Forms.ContextMenuStrip();
                    menu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.ActionTimerPool), null, OnNewActionTimerPool);
                    menu.Items.Add("-");
                    menu.Items.Add(Localizers.Menus.Sort, null, OnSort);
                    menu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.ActionTimerPools), null, OnCopyToClipboard);
                    // Clipboard text is deserialized each time the menu opens. A paste item is
                    // offered only for a Box whose type is List<ActionTimerPool> or
                    // ActionTimerPool; other text adds nothing.
                    if (Clipboard.ContainsText())
                    {
                        Box box = Box.Deserialize(Clipboard.GetText());
                        if (box != null)
                        {
                            Type t = box.Type;
                            if (t == typeof(List<ActionTimerPool>))
                            {
                                menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.ActionTimerPools), null, OnPasteBoxFromClipboard);
                            }
                            else if (t == typeof(ActionTimerPool))
                            {
                                menu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.ActionTimerPool), null, OnPasteBoxFromClipboard);
                            }
                        }
                    }

                    return menu;

                }
                set
                {
                    base.ContextMenuStrip = value;
                }
            }
            /// <summary>
            /// Orders by Name using string.CompareTo, which is culture-sensitive.
            /// </summary>
            static private int Compare(ActionTimerPool x, ActionTimerPool y)
            {
                return x.Name.CompareTo(y.Name);
            }
            /// <summary>
            /// Sorts the profile list in place by name, reassigns it and rebuilds the nodes from
            /// it. For example, pools named "Beta" and "Alpha" end up as "Alpha", "Beta" in both
            /// profile and tree.
            /// </summary>
            private void OnSort(object sender, EventArgs e)
            {
                if (!Program.MainForm.MainPage.FinishCurrentPage())
                {
                    System.Windows.Forms.MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
                    return;
                }

                List<ActionTimerPool> lst = Program.ToolkitProfile.ActionTimerPools;
                lst.Sort(Compare);
                Program.ToolkitProfile.ActionTimerPools = lst;
                Nodes.Clear();
                this.AddActionTimerPools();
            }
            /// <summary>
            /// Returns true whenever the clipboard holds any text. The paste handler then does
            /// nothing if that text does not deserialize to a Box.
            /// </summary>
            public override bool OnPasteClipboard()
            {
                if (Clipboard.ContainsText())
                {
                    OnPasteBoxFromClipboard(this, null);
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Unlike the menu, no Box type check is made here: whatever Box deserializes is passed
            /// to the profile's Import. DelayedLoad then runs before the panel's ResetChanges
            /// rebuilds the pool nodes from the profile list.
            /// </summary>
            protected override void OnPasteBoxFromClipboard(object sender, EventArgs e)
            {
                if (!Program.MainForm.MainPage.FinishCurrentPage())
                {
                    System.Windows.Forms.MessageBox.Show(Localizers.Messages.FinishBeforeImporting);
                    return;
                }

                Box box = Box.Deserialize(Clipboard.GetText());
                if (box != null)
                {
                    Program.ToolkitProfile.Import(box);
                    Program.DelayedLoad();
                    this.ActionTimerGroupsRootPage.ResetChanges();
                }
            }
            /// <summary>
            /// The getter builds a new list from the current node order on each call and casts
            /// every child to ActionTimerPoolTreeNode. The setter only rebuilds the nodes: a null
            /// value leaves the root empty, and the profile list is not touched.
            /// </summary>
            public List<ActionTimerPool> ActionTimerPools
            {
                get
                {
                    List<ActionTimerPool> ret = new List<ActionTimerPool>();
                    foreach (ActionTimerPoolTreeNode node in this.Nodes)
                        ret.Add(node.ActionTimerPool);
                    return ret;
                }
                set
                {
                    Nodes.Clear();
                    if (value == null)
                        return;
                    foreach (ActionTimerPool pool in value)
                        AddActionTimerPool(pool);
                }
            }
            /// <summary>
            /// The node is added and put into label edit before the pool is appended to the profile
            /// list. The default name is not checked for duplicates here; renames are checked in
            /// OnEditLabel.
            /// </summary>
            void OnNewActionTimerPool(object sender, EventArgs e)
            {
                Program.MainForm.CollapseSelectedNode();
                ActionTimerPool pool = new ActionTimerPool()
                {
                    Name = Localizers.Trees.NewTerm(Localizers.Terms.ActionTimerPool),
                };
                // Expanding first makes the new child visible so its label edit can start.
                this.Expand();
                this.AddActionTimerPool(pool).SafeBeginEdit();
                Program.ToolkitProfile.ActionTimerPools.Add(pool);
            }
            /// <summary>
            /// Reports true even when the copy is abandoned because the current page could not
            /// finish.
            /// </summary>
            public override bool OnCopyToClipboard()
            {
                this.OnCopyToClipboard(null, null);
                return true;
            }
            private void OnCopyToClipboard(object sender, EventArgs e)
            {
                if (!Program.MainForm.MainPage.FinishCurrentPage())
                {
                    System.Windows.Forms.MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                    return;
                }

                // The whole profile list is serialized, not the tree's nodes; OnOrderChanged keeps
                // the two in the same order.
                string xml = Box.BoxObject(Program.ToolkitProfile.ActionTimerPools).Serialize();
                Clipboard.SetText(xml);
            }

            /// <summary>
            /// The root's page is a DefaultPage showing fixed explanatory text about timers and
            /// timer groups.
            /// </summary>
            public override ISBoxerPageBase GetPage()
            {
                return new DefaultPage()
                {
                    Message = "Action Timers are available on various types of Actions that cannot send any input to the game. For example, a Screenshot Action may use a timer to automatically every so many seconds or one screenshot after some amount of time." + 
                    Environment.NewLine + Environment.NewLine + 
                    "An Action Timer Group gives the ability to Reset (cancel) one or more active Timers, and to limit the number of Timers that might be activated. To go with the above Screenshot Action example, it might be useful to limit recurring Screenshots to 1 active recurring Timer.",
                };
            }
        }

    }
}
