/*
 * Shows the World of Warcraft macro library as a tree and edits it: a fixed root holds
 * MacroSetsRootNode, which holds one WoWMacroSetTreeNode per set in
 * Program.ToolkitProfile.WoWMacroSets, and each of those holds one WoWMacroTreeNode per macro.
 * Nodes keep references to the same profile objects they display, so every add, copy, delete or
 * reorder changes both the profile list and the node tree, one after the other. Paste, import and
 * generation take another route: they change the profile, call Program.DelayedLoad, then call
 * ResetChanges to rebuild the tree from the profile. Generation scans every key map for WoW Macro
 * Actions and turns each key map that has them into one macro set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages.Leaf;
using System.ComponentModel;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Pages.Root
{
	public class WoWHelperRootPage : Controls.PropertyTreePanel
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the fixed tree and fills it from the profile. MacroSetsRoot must be assigned
		/// before ResetChanges runs, because ResetChanges clears and refills that node and would
		/// fail on a null reference.
		/// </summary>
		public WoWHelperRootPage()
			: base()
		{
			InitializeComponent();
			// 100 is only a starting width. OnLayout replaces it with the saved position once one
			// has been stored.
			SplitterDistance = 100;
			splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);
			LabelEdit = true;
			this.Root = new BasicTreeNode(this, "World of Warcraft");
			Tree.Nodes.Add(this.Root);
			this.MacroSetsRoot = new MacroSetsRootNode(this);
			this.Root.Nodes.Add(this.MacroSetsRoot);
			ResetChanges();
			this.Root.Expand();
			this.MacroSetsRoot.Expand();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// A stored value of 0 or less means no position was saved, so the constructor's 100 is
			// kept.
			if (Program.GlobalSettings.LastBottomSplitter > 0)
			{
				this.SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
			}
		}

		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Splitter moves caused by layout itself are not saved, so only moves made while
			// LayoutChanging is false reach the global settings.
			if (LayoutChanging == false)
			{
				Program.GlobalSettings.LastBottomSplitter = this.SplitterDistance;
			}
		}

		/// <summary>
		/// Discards the current macro-set nodes and rebuilds them from
		/// Program.ToolkitProfile.WoWMacroSets. Paste and generate call this after changing the
		/// profile, so every node below MacroSetsRoot is replaced, including the node that made the
		/// call.
		/// </summary>
		public override void ResetChanges()
		{
			MacroSetsRoot.Nodes.Clear();
			MacroSetsRoot.AddWoWMacroSets();
		}

		/// <summary>
		/// Hidden from designer serialization because these nodes are built at run time by the
		/// constructor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode Root { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MacroSetsRootNode MacroSetsRoot { get; private set; }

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
			components = new System.ComponentModel.Container();
		}

        /// <summary>
        /// Tree node for one WoWMacroSet. Its children are WoWMacroTreeNodes in the order they
        /// appear in the tree, and Tag holds the same set object.
        /// </summary>
        public class WoWMacroSetTreeNode : ISBoxerTreeNode
        {
            public WoWHelperRootPage WoWHelperPage { get; private set; }
            public WoWMacroSet WoWMacroSet { get; private set; }

            public WoWMacroSetTreeNode(WoWHelperRootPage panel, WoWMacroSet wms)
                : base(panel)
            {
                WoWHelperPage = panel;
                this.WoWMacroSet = wms;
                Tag = wms;
                Text = wms.Name;
                WikiHelpURL = "World_of_Warcraft_Macro_Library";
                // A set whose WoWMacros list is null gets a node with no children.
                if (wms.WoWMacros != null)
                {
                    foreach (WoWMacro wm in wms.WoWMacros)
                    {
                        AddWoWMacro(wm);
                    }
                }
            }

            /// <summary>
            /// The getter builds a new list from the child nodes in their current tree order.
            /// WoWMacroTreeNode.OnOrderChanged uses it to write a reorder back into the set. The
            /// setter only rebuilds child nodes and does not touch the model; assigning null leaves
            /// the node empty.
            /// </summary>
            public List<WoWMacro> WoWMacros
            {
                get
                {
                    List<WoWMacro> ret = new List<WoWMacro>();
                    foreach (WoWMacroTreeNode wmtn in this.Nodes)
                    {
                        ret.Add(wmtn.WoWMacro);
                    }
                    return ret;
                }
                set
                {
                    this.Nodes.Clear();
                    if (value != null)
                    {
                        foreach (WoWMacro wm in value)
                        {
                            this.AddWoWMacro(wm);
                        }
                    }
                }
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
                return new WoWMacroSetPage(WoWMacroSet);
            }

            /// <summary>
            /// A new menu is built on every read, so the paste entries follow what the clipboard
            /// holds at that moment. A paste item appears only when the clipboard text deserializes
            /// to a Box whose type is a list of macros or a single macro; any other boxed type gets
            /// no paste item.
            /// </summary>
            public override ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    ContextMenuStrip ret = new ContextMenuStrip();
                    ret.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.WoWMacro), null, OnNewWoWMacro);
                    ret.Items.Add("-");
                    ret.Items.Add(Localizers.Menus.MakeCopy, null, OnCopy);
                    ret.Items.Add(Localizers.Menus.Rename, null, OnRename);
                    ret.Items.Add(Localizers.Menus.Delete, null, OnDelete);
                    ret.Items.Add("-");
                    ret.Items.Add(Localizers.Menus.Sort, null, OnSort);
                    ret.Items.Add(Localizers.Menus.MoveUp, null, OnMoveUp);
                    ret.Items.Add(Localizers.Menus.MoveDown, null, OnMoveDown);
                    ret.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.WoWMacroSet), null, OnCopyToClipboard);
                    if (Clipboard.ContainsText())
                    {
                        Box test = Box.Deserialize(Clipboard.GetText());
                        if (test != null)
                        {
                            Type type = test.Type;
                            if (type == typeof(List<WoWMacro>))
                            {
                                ret.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.WoWMacros), null, OnPasteBoxFromClipboard);
                            }
                            else if (type == typeof(WoWMacro))
                            {
                                ret.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.WoWMacro), null, OnPasteBoxFromClipboard);
                            }
                        }
                    }
                    return ret;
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

            /// <summary>
            /// Orders macros by name using string.CompareTo, which is culture-sensitive. A macro
            /// whose Name is null as x throws here.
            /// </summary>
            private static int Compare(WoWMacro x, WoWMacro y)
            {
                return x.Name.CompareTo(y.Name);
            }

            /// <summary>
            /// Returns true whenever the clipboard holds text, even if that text later fails to
            /// deserialize and nothing is imported.
            /// </summary>
            public override bool OnPasteClipboard()
            {
                if (Clipboard.ContainsText())
                {
                    this.OnPasteBoxFromClipboard(this, null);
                    return true;
                }
                else
                {
                    return false;
                }
            }

            protected override void OnPasteBoxFromClipboard(object sender, EventArgs e)
            {
                // Nothing is imported while the currently open page cannot be finished; the user
                // is told to finish first.
                if (Program.MainForm.MainPage.FinishCurrentPage() == false)
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeImporting);
                    return;
                }
                Box test = Box.Deserialize(Clipboard.GetText());
                if (test != null)
                {
                    // Imports into this set, then reloads and rebuilds the whole page tree, so
                    // this node object is replaced afterwards.
                    WoWMacroSet.Import(test);
                    Program.DelayedLoad();
                    WoWHelperPage.ResetChanges();
                }
            }

            private void OnSort(object sender, EventArgs e)
            {
                if (Program.MainForm.MainPage.FinishCurrentPage() == false)
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
                    return;
                }
                // Sorts the model list in place, then rebuilds the child nodes from it, so tree
                // and model end up in the same order. A null macro list leaves both untouched.
                if (this.WoWMacroSet.WoWMacros != null)
                {
                    this.Nodes.Clear();
                    this.WoWMacroSet.WoWMacros.Sort(Compare);
                    foreach (WoWMacro wm in this.WoWMacroSet.WoWMacros)
                    {
                        this.AddWoWMacro(wm);
                    }
                    this.Expand();
                }
            }

            public override void OnOrderChanged()
            {
                // Writes the current order of all set nodes under MacroSetsRoot back to the
                // profile, so a move up or down in the tree becomes the saved order.
                Program.ToolkitProfile.WoWMacroSets = WoWHelperPage.MacroSetsRoot.WoWMacroSets;
            }

            /// <summary>
            /// Adds the node first and starts label editing on it, then appends the same macro
            /// object to the set's list, so later renames change the object already in the model.
            /// </summary>
            private void OnNewWoWMacro(object sender, EventArgs e)
            {
                Program.MainForm.CollapseSelectedNode();
                WoWMacro wm = new WoWMacro {Name = "New WoW Macro"};
                this.Expand();
                this.AddWoWMacro(wm).SafeBeginEdit();
                this.WoWMacroSet.WoWMacros.Add(wm);
            }

            public override bool OnCopyToClipboard()
            {
                this.OnCopyToClipboard(null, null);
                return true;
            }

            private void OnCopyToClipboard(object sender, EventArgs e)
            {
                if (Program.MainForm.MainPage.FinishCurrentPage() == false)
                {
                    System.Windows.Forms.MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                    return;
                }
                System.Windows.Forms.Clipboard.SetText(Box.BoxObject(this.WoWMacroSet).Serialize());
            }

            /// <summary>
            /// Does nothing if the current page cannot be finished. Otherwise the copy, named
            /// through CopyOfItem, is appended to both the profile list and the tree so the two
            /// stay in step.
            /// </summary>
            private void OnCopy(object sender, EventArgs e)
            {
                if (PropertyTreePanel.FinishCurrentPage() == false)
                {
                    return;
                }
                Program.MainForm.CollapseSelectedNode();
                WoWMacroSet newmacroset = new WoWMacroSet(this.WoWMacroSet);
                newmacroset.Name = Localizers.Trees.CopyOfItem(newmacroset.Name);
                Program.ToolkitProfile.WoWMacroSets.Add(newmacroset);
                this.WoWHelperPage.MacroSetsRoot.AddMacroSet(newmacroset);
            }

            private void OnRename(object sender, EventArgs e)
            {
                Program.MainForm.CollapseSelectedNode();
                SafeBeginEdit();
            }

            /// <summary>
            /// The node removes itself from the tree only after OnDelete has confirmed with the
            /// user and removed the set from the profile.
            /// </summary>
            private void OnDelete(object sender, EventArgs e)
            {
                if (OnDelete())
                {
                    this.Remove();
                }
            }

            public override object GetObject()
            {
                return this.WoWMacroSet;
            }

            /// <summary>
            /// Asks for confirmation. On Yes it removes the set from the profile list and returns
            /// true; on No it returns false and nothing changes.
            /// </summary>
            public override bool OnDelete()
            {
                DialogResult dr = MessageBox.Show("Are you sure you want to delete the WoW Macro Set '" + WoWMacroSet.Name + "' along with any WoW Macros inside it?", "Please confirm", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    Program.ToolkitProfile.WoWMacroSets.Remove(this.WoWMacroSet);
                    Program.MainForm.CollapseSelectedNode();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Rejects a name already used by a different set in the profile. Renaming a set to its
            /// own current name passes, because the lookup then returns this same set.
            /// </summary>
            public override bool OnEditLabel(string newtext)
            {
                WoWMacroSet test = Program.ToolkitProfile.FindWoWMacroSet(newtext);
                if (test != null && test != WoWMacroSet)
                {
                    return false;
                }
                Program.MainForm.CollapseSelectedNode();
                WoWMacroSet.Name = newtext;
                return true;
            }

            /// <summary>
            /// Creates a child node that points back to this set node, so the child can reach the
            /// owning set for reordering, copying and deleting.
            /// </summary>
            public WoWMacroTreeNode AddWoWMacro(WoWMacro WoWMacro)
            {
                WoWMacroTreeNode ret = new WoWMacroTreeNode(this.WoWHelperPage, this, WoWMacro);
                this.Nodes.Add(ret);
                ret.Expand();
                return ret;
            }
        }

        /// <summary>
        /// Tree node for one WoWMacro. It keeps a reference to its parent set node because order
        /// changes, copies and deletes go through that set's WoWMacros list.
        /// </summary>
        public class WoWMacroTreeNode : ISBoxerTreeNode
        {
            public WoWHelperRootPage WoWHelperPage { get; private set; }
            public WoWMacro WoWMacro { get; private set; }
            public WoWMacroSetTreeNode WoWMacroSetTreeNode { get; private set; }

            public WoWMacroTreeNode(WoWHelperRootPage panel, WoWMacroSetTreeNode wmstn, WoWMacro wm)
                : base(panel)
            {
                WoWHelperPage = panel;
                this.WoWMacroSetTreeNode = wmstn;
                WoWMacro = wm;
                WikiHelpURL = "WoW:Macro";
                Tag = wm;
                Text = wm.Name;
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
                return new WoWMacroPage(WoWMacro);
            }

            /// <summary>
            /// A new menu is returned on every read. Unlike the set node, it offers no paste entry.
            /// </summary>
            public override ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    return new ContextMenuStrip()
                        {
                            Items = {
                            {Localizers.Menus.MakeCopy, null, OnCopy},
                            {Localizers.Menus.Rename, null, OnRename},
                            {Localizers.Menus.Delete, null, OnDelete},
                            "-",
                            {Localizers.Menus.MoveUp, null, OnMoveUp},
                            {Localizers.Menus.MoveDown, null, OnMoveDown},
                            {Localizers.Menus.CopyTerm(Localizers.Terms.WoWMacro), null, OnCopyToClipboard},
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

            /// <summary>
            /// Replaces the set's macro list with one rebuilt from the sibling nodes' current
            /// order. This is how moving a macro up or down in the tree reaches the model.
            /// </summary>
            public override void OnOrderChanged()
            {
                this.WoWMacroSetTreeNode.WoWMacroSet.WoWMacros = this.WoWMacroSetTreeNode.WoWMacros;
            }

            public override bool OnCopyToClipboard()
            {
                this.OnCopyToClipboard(null, null);
                return true;
            }

            private void OnCopyToClipboard(object sender, EventArgs e)
            {
                if (Program.MainForm.MainPage.FinishCurrentPage() == false)
                {
                    System.Windows.Forms.MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                    return;
                }
                System.Windows.Forms.Clipboard.SetText(Box.BoxObject(this.WoWMacro).Serialize());
            }

            /// <summary>
            /// Does nothing if the current page cannot be finished. Otherwise the renamed copy is
            /// appended to the parent set's list and added under the parent node, keeping model and
            /// tree in the same order.
            /// </summary>
            private void OnCopy(object sender, EventArgs e)
            {
                if (PropertyTreePanel.FinishCurrentPage() == false)
                {
                    return;
                }
                Program.MainForm.CollapseSelectedNode();
                WoWMacro newmacro = new WoWMacro(this.WoWMacro);
                newmacro.Name = Localizers.Trees.CopyOfItem(newmacro.Name);
                this.WoWMacroSetTreeNode.WoWMacroSet.WoWMacros.Add(newmacro);
                this.WoWMacroSetTreeNode.AddWoWMacro(newmacro);
            }

            private void OnRename(object sender, EventArgs e)
            {
                Program.MainForm.CollapseSelectedNode();
                SafeBeginEdit();
            }

            private void OnDelete(object sender, EventArgs e)
            {
                if (OnDelete())
                {
                    this.Remove();
                }
            }

            public override object GetObject()
            {
                return this.WoWMacro;
            }

            /// <summary>
            /// On Yes the macro is removed from its parent set's list and true is returned, so the
            /// caller then removes the node. On No, false is returned and nothing changes.
            /// </summary>
            public override bool OnDelete()
            {
                DialogResult dr = MessageBox.Show("Are you sure you want to delete the WoW Macro '" + WoWMacro.Name + "'?", "Please confirm", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    this.WoWMacroSetTreeNode.WoWMacroSet.WoWMacros.Remove(this.WoWMacro);
                    Program.MainForm.CollapseSelectedNode();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Names must be unique only within the parent set. Another macro in the same set with
            /// the requested name makes this return false; the macro's own current name is
            /// accepted.
            /// </summary>
            public override bool OnEditLabel(string newtext)
            {
                WoWMacro test = this.WoWMacroSetTreeNode.WoWMacroSet.FindWoWMacro(newtext);
                if (test != null && test != WoWMacro)
                {
                    return false;
                }
                Program.MainForm.CollapseSelectedNode();
                WoWMacro.Name = newtext;
                return true;
            }

            /// <summary>
            /// Text shown next to the node: the macro's key combo when it is present and valid,
            /// otherwise null, which shows nothing extra.
            /// </summary>
            public override string TextAddendum
            {
                get
                {
                    if (FullISKeyCombo.IsNullOrInvalid(this.WoWMacro.Combo) == false)
                    {
                        return this.WoWMacro.Combo.ToString();
                    }
                    return null;
                }
            }
        }
        
        /// <summary>
        /// Node under the fixed root that lists every macro set in the profile. It also handles
        /// creating, sorting, copying, pasting and generating sets.
        /// </summary>
        public class MacroSetsRootNode : BasicTreeNode
        {
            public WoWHelperRootPage WoWHelperPage { get; private set; }

            public MacroSetsRootNode(WoWHelperRootPage panel)
                : base(panel, Localizers.Trees.MacroSets)
            {
                WoWHelperPage = panel;
                WikiHelpURL = "World_of_Warcraft_Macro_Library";
            }

            /// <summary>
            /// Adds a node for each profile set in list order. AddMacroSet expands every node, so
            /// all nodes after the first are collapsed again. For example, with three sets only the
            /// first stays open. A null profile list adds nothing.
            /// </summary>
            public void AddWoWMacroSets()
            {
                bool first = true;
                if (Program.ToolkitProfile.WoWMacroSets != null)
                {
                    foreach (WoWMacroSet WoWMacroSet in Program.ToolkitProfile.WoWMacroSets)
                    {
                        WoWMacroSetTreeNode node = this.AddMacroSet(WoWMacroSet);
                        if (first == true)
                        {
                            first = false;
                        }
                        else
                        {
                            node.Collapse();
                        }
                    }
                }
            }

            /// <summary>
            /// Built fresh on each read. A paste item is added only when the clipboard text
            /// deserializes to a boxed list of sets or a single set.
            /// </summary>
            public override ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    ContextMenuStrip ret = new ContextMenuStrip();
                    ret.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.WoWMacroSet), null, OnNewWoWMacroSet);
                    ret.Items.Add("-");
                    ret.Items.Add("Generate WoW Macro Sets from WoW Macro Actions", null, OnGenerateWoWMacroSets);
                    ret.Items.Add("-");
                    ret.Items.Add(Localizers.Menus.Sort, null, OnSort);
                    ret.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.WoWMacroSets), null, OnCopyToClipboard);
                    if (Clipboard.ContainsText())
                    {
                        Box test = Box.Deserialize(Clipboard.GetText());
                        if (test != null)
                        {
                            Type type = test.Type;
                            if (type == typeof(List<WoWMacroSet>))
                            {
                                ret.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.WoWMacroSets), null, OnPasteBoxFromClipboard);
                            }
                            else if (type == typeof(WoWMacroSet))
                            {
                                ret.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.WoWMacroSet), null, OnPasteBoxFromClipboard);
                            }
                        }
                    }
                    return ret;
                }
                set
                {
                    base.ContextMenuStrip = value;
                }
            }

            private static int Compare(WoWMacroSet x, WoWMacroSet y)
            {
                return x.Name.CompareTo(y.Name);
            }

            /// <summary>
            /// Does nothing if the current page cannot be finished. Otherwise it sorts the profile
            /// list in place, assigns it back through the profile property, then clears and
            /// rebuilds every set node from that order.
            /// </summary>
            private void OnSort(object sender, EventArgs e)
            {
                if (Program.MainForm.MainPage.FinishCurrentPage() == false)
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
                    return;
                }
                List<WoWMacroSet> list = Program.ToolkitProfile.WoWMacroSets;
                list.Sort(Compare);
                Program.ToolkitProfile.WoWMacroSets = list;
                Nodes.Clear();
                AddWoWMacroSets();
            }

            public override bool OnPasteClipboard()
            {
                if (Clipboard.ContainsText())
                {
                    this.OnPasteBoxFromClipboard(this, null);
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Same route as pasting into a set, except the Box is imported into the whole profile
            /// rather than into one set.
            /// </summary>
            protected override void OnPasteBoxFromClipboard(object sender, EventArgs e)
            {
                if (Program.MainForm.MainPage.FinishCurrentPage() == false)
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeImporting);
                    return;
                }
                Box test = Box.Deserialize(Clipboard.GetText());
                if (test != null)
                {
                    Program.ToolkitProfile.Import(test);
                    Program.DelayedLoad();
                    WoWHelperPage.ResetChanges();
                }
            }

            /// <summary>
            /// The getter lists the sets in tree order, and WoWMacroSetTreeNode.OnOrderChanged
            /// saves that order to the profile. The setter only rebuilds nodes; null leaves the
            /// node empty.
            /// </summary>
            public List<WoWMacroSet> WoWMacroSets
            {
                get
                {
                    List<WoWMacroSet> ret = new List<WoWMacroSet>();
                    foreach (WoWMacroSetTreeNode node in Nodes)
                    {
                        ret.Add(node.WoWMacroSet);
                    }
                    return ret;
                }
                set
                {
                    Nodes.Clear();
                    if (value != null)
                    {
                        foreach (WoWMacroSet WoWMacroSet in value)
                        {
                            AddMacroSet(WoWMacroSet);
                        }
                    }
                }
            }

            /// <summary>
            /// Makes one set per key map. Key maps that yield no macros return null and are
            /// skipped, so the result may be empty. A profile with no key maps gives an empty list.
            /// </summary>
            private List<WoWMacroSet> GenerateWoWMacroSets()
            {
                List<WoWMacroSet> ret = new List<WoWMacroSet>();
                if (Program.ToolkitProfile.KeyMaps == null) return ret;
                foreach (KeyMap km in Program.ToolkitProfile.KeyMaps)
                {
                    WoWMacroSet wms = GenerateWoWMacroSet(km);
                    if (wms != null)
                    {
                        ret.Add(wms);
                    }
                }
                return ret;
            }

            /// <summary>
            /// Collects every WoWMacroAction from every step of the key, in step order and then
            /// action order, skipping steps with null Actions. mk.Steps must not be null;
            /// GenerateWoWMacroSet checks this before calling.
            /// </summary>
            public static List<WoWMacroAction> GetWoWMacroActions(MappedKey mk)
            {
                List<WoWMacroAction> ret = new List<WoWMacroAction>();
                foreach (Step s in mk.Steps)
                {
                    if (s.Actions != null)
                    {
                        foreach (MappedKeyAction action in s.Actions)
                        {
                            if (action is WoWMacroAction)
                            {
                                WoWMacroAction wma = (WoWMacroAction)action;
                                ret.Add(wma);
                            }
                        }
                    }
                }
                return ret;
            }

            /// <summary>
            /// Turns each action into a WoWMacro. The key's own UseFTLModifiers setting takes
            /// precedence, and the key map's setting is used only when the key leaves it null. An
            /// unnamed macro takes its ClickName. If that is empty too, it takes the key's name
            /// when there is a single action, or "&lt;key&gt; macro N" otherwise, with N being its
            /// 1-based position. For example, key "Heal" with three unnamed actions and no
            /// ClickNames gives "Heal macro 1", "Heal macro 2" and "Heal macro 3".
            /// </summary>
            private List<WoWMacro> WoWMacroActionsToWoWMacros(List<WoWMacroAction> wmas, KeyMap km, MappedKey mk)
            {
                List<WoWMacro> ret = new List<WoWMacro>();
                foreach (WoWMacroAction wma in wmas)
                {
                    WoWMacroAction nwma = wma;
                    bool temp;
                    if (mk.UseFTLModifiers != null)
                    {
                        temp = mk.UseFTLModifiers.Value;
                    }
                    else
                    {
                        temp = km.UseFTLModifiers;
                    }
                    WoWMacro nwm = new WoWMacro(nwma, temp);
                    if (String.IsNullOrEmpty(nwm.Name))
                    {
                        nwm.Name = nwm.ClickName;
                        if (String.IsNullOrEmpty(nwm.Name))
                        {
                            if (wmas.Count == 1)
                            {
                                nwm.Name = mk.Name;
                            }
                            else
                            {
                                nwm.Name = mk.Name + " macro " + (ret.Count + 1).ToString();
                            }
                        }
                    }
                    ret.Add(nwm);
                }
                return ret;
            }

            /// <summary>
            /// Builds a set named after the key map from the macros of every mapped key that has
            /// steps, then returns null if no macro was collected.
            /// </summary>
            private WoWMacroSet GenerateWoWMacroSet(KeyMap km)
            {
                WoWMacroSet ret = new WoWMacroSet 
                { 
                    Name = km.Name, 
                    Description = "This WoW Macro Set was generated from WoW Macro Actions in the Key Map '" + km.Name + "'",
                    WoWMacros = new List<WoWMacro>()
                };
                if (km.Mappings != null)
                {
                    foreach (MappedKey mk in km.Mappings)
                    {
                        if (mk.Steps != null)
                        {
                            List<WoWMacroAction> wmas = GetWoWMacroActions(mk);
                            List<WoWMacro> wms = WoWMacroActionsToWoWMacros(wmas, km, mk);
                            // Counts how many macros in a row compare equal to the one before them
                            // on MacroCommands, using ==. The count reaches wms.Count only when
                            // every adjacent pair matches. In that case the key's macros collapse
                            // into one, the first, renamed to the key's name. For example, three
                            // macros with identical commands give count 3, which equals 3, so one
                            // macro remains.
                            if (wms.Count > 1)
                            {
                                WoWMacro prev = null;
                                int count = 1;
                                foreach (WoWMacro wm in wms)
                                {
                                    if (prev != null && wm.MacroCommands == prev.MacroCommands)
                                    {
                                        count++;
                                    }
                                    prev = wm;
                                }
                                if (count == wms.Count)
                                {
                                    List<WoWMacro> nwms = new List<WoWMacro>();
                                    WoWMacro nwm = wms[0];
                                    nwm.Name = mk.Name;
                                    nwms.Add(nwm);
                                    wms = nwms;
                                }
                            }
                            foreach (WoWMacro wm in wms)
                            {
                                // Names must be unique within the set. A macro whose name is taken
                                // by one with the same MacroCommands is dropped as a duplicate.
                                // One with different commands is renamed to "<key> macro n", where
                                // n starts at wms.Count + 1 and rises until the name is free. For
                                // example, a single macro "Heal" that clashes with a different
                                // "Heal" from an earlier key tries "Heal macro 2" first.
                                WoWMacro existing = ret.FindWoWMacro(wm.Name);
                                if (existing != null)
                                {
                                    if (wm.MacroCommands != existing.MacroCommands)
                                    {
                                        int n = wms.Count + 1;
                                        do
                                        {
                                            wm.Name = mk.Name + " macro " + n.ToString();
                                            n++;
                                        }
                                        while (ret.FindWoWMacro(wm.Name) != null);
                                        ret.WoWMacros.Add(wm);
                                    }
                                }
                                else
                                {
                                    ret.WoWMacros.Add(wm);
                                }
                            }
                        }
                    }
                }
                // A key map with no WoW Macro Actions gives no set at all, so generation never
                // adds empty sets.
                if (ret.WoWMacros == null || ret.WoWMacros.Count == 0)
                {
                    return null;
                }
                return ret;
            }

            /// <summary>
            /// Does nothing when no key map produced macros. Otherwise the generated sets are
            /// imported into the profile, the data is reloaded and the tree is rebuilt.
            /// </summary>
            private void OnGenerateWoWMacroSets(object sender, EventArgs e)
            {
                List<WoWMacroSet> wms = this.GenerateWoWMacroSets();
                if (wms != null && wms.Count > 0)
                {
                    Program.ToolkitProfile.Import(wms);
                    Program.DelayedLoad();
                    WoWHelperPage.ResetChanges();
                }
            }

            /// <summary>
            /// Adds the node and starts editing its label before appending the same set object to
            /// the profile, so the rename applies to the object already in the profile list.
            /// </summary>
            private void OnNewWoWMacroSet(object sender, EventArgs e)
            {
                Program.MainForm.CollapseSelectedNode();
                WoWMacroSet wms = new WoWMacroSet { Name = Localizers.Trees.NewTerm(Localizers.Terms.WoWMacroSet) };
                this.Expand();
                this.AddMacroSet(wms).SafeBeginEdit();
                Program.ToolkitProfile.WoWMacroSets.Add(wms);
            }

            public override bool OnCopyToClipboard()
            {
                this.OnCopyToClipboard(null, null);
                return true;
            }

            /// <summary>
            /// Serializes the profile's whole set list, not only the sets shown in the tree, after
            /// the current page has been finished.
            /// </summary>
            private void OnCopyToClipboard(object sender, EventArgs e)
            {
                if (Program.MainForm.MainPage.FinishCurrentPage() == false)
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                    return;
                }
                Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.WoWMacroSets).Serialize());
            }

            /// <summary>
            /// The root node has no properties of its own, so it shows the default page with the
            /// no-properties message.
            /// </summary>
            public override ISBoxerPageBase GetPage()
            {
                return new DefaultPage() { Message = DefaultPage.NoProperties };
            }

            /// <summary>
            /// Creates the set node, whose constructor adds a child for each of the set's macros,
            /// then appends and expands it. Callers that add to the profile must do so themselves.
            /// </summary>
            public WoWMacroSetTreeNode AddMacroSet(WoWMacroSet wms)
            {
                WoWMacroSetTreeNode ret = new WoWMacroSetTreeNode(this.WoWHelperPage, wms);
                Nodes.Add(ret);
                ret.Expand();
                return ret;
            }
        }
    }
}
