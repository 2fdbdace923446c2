/*
 * Shows the profile's variable keystrokes as a tree: one root node whose children each wrap one
 * VariableKeystroke from Program.ToolkitProfile.VariableKeystrokes. The node menus change the
 * profile list and the tree together, so the two stay in the same order: copy, rename, delete,
 * new, reorder and sort. Clipboard copy serializes a Box holding one keystroke or the whole list.
 * Paste sends any deserialized Box to the profile's Import and then rebuilds the tree with
 * ResetChanges. Many actions call FinishCurrentPage first and stop if it returns false, so edits
 * still open in the property page are completed before the list changes.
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
	public class VariableKeystrokesRootPage : PropertyTreePanel
	{
        private System.ComponentModel.IContainer components;

        #region VariableKeystrokeTreeNode

        /// <summary>
        /// Tree node for one keystroke. Tag holds the keystroke object and Text holds its name, so
        /// a rename must update both the node label and VariableKeystroke.Name.
        /// </summary>
        public class VariableKeystrokeTreeNode : ISBoxerTreeNode
        {
            #region Constructors

            public VariableKeystrokesRootPage VariableKeystrokesRootPage { get; private set; }
            public VariableKeystroke VariableKeystroke { get; private set; }

            public VariableKeystrokeTreeNode(VariableKeystrokesRootPage panel, VariableKeystroke keystroke)
                : base(panel)
            {
                VariableKeystrokesRootPage = panel;
                VariableKeystroke = keystroke;
                Tag = keystroke;
                Text = keystroke.Name;
                WikiHelpURL = "Variable_Keystroke";
            }

            #endregion // Constructors

            #region Overrides

            public override bool Editable
            {
                get { return true; }
            }

            /// <summary>
            /// Appends the default key combination to the label only when
            /// FullISKeyCombo.IsNullOrInvalid rejects it as neither null nor invalid. Otherwise it
            /// returns null.
            /// </summary>
            public override string TextAddendum
            {
                get
                {
                    if (!FullISKeyCombo.IsNullOrInvalid(VariableKeystroke.DefaultValue))
                    {
                        return VariableKeystroke.DefaultValue.ToString();
                    }
                    return null;
                }
            }

            public override ISBoxerPageBase GetPage()
            {
                return new VariableKeystrokeLeafPage(VariableKeystroke);
            }

            /// <summary>
            /// Builds a new menu on each read. The setter passes its value to the base, but this
            /// getter never returns that value.
            /// </summary>
            public override ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    return new ContextMenuStrip {
                        Items = {
                            { Localizers.Menus.MakeCopy, null, OnCopy},
                            { Localizers.Menus.Rename, null, OnRename},
                            { Localizers.Menus.Delete, null, OnDelete},
                            "-",
                            { Localizers.Menus.MoveUp, null, OnMoveUp},
                            { Localizers.Menus.MoveDown, null, OnMoveDown},
                            { Localizers.Menus.CopyTerm(Localizers.Terms.VariableKeystroke), null, OnCopyToClipboard},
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
            /// Orders by name with String.CompareTo, which compares by the current culture. A null
            /// Name on x throws NullReferenceException.
            /// </summary>
            static private int Compare(VariableKeystroke x, VariableKeystroke y)
            {
                return x.Name.CompareTo(y.Name);
            }

            /// <summary>
            /// Called after the user reorders the tree. Root.VariableKeystrokes builds a new list
            /// from the current node order, and the profile takes that list, so the profile order
            /// follows the tree.
            /// </summary>
            public override void OnOrderChanged()
            {
                Program.ToolkitProfile.VariableKeystrokes = VariableKeystrokesRootPage.Root.VariableKeystrokes;
            }

            /// <summary>
            /// Returns true even when the open page cannot be finished and nothing is copied.
            /// </summary>
            public override bool OnCopyToClipboard()
            {
                OnCopyToClipboard(null, null);
                return true;
            }

            /// <summary>
            /// Boxes only this keystroke. The root node's paste menu recognizes this Box type and
            /// offers the single-item paste.
            /// </summary>
            void OnCopyToClipboard(object sender, EventArgs e)
            {
                if (!Program.MainForm.MainPage.FinishCurrentPage())
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                    return;
                }

                Clipboard.SetText(Box.BoxObject(VariableKeystroke).Serialize());
            }

            /// <summary>
            /// Stops with no message if the page cannot be finished. The copy comes from the copy
            /// constructor and gets a "copy of" name. It is appended to both the profile list and
            /// the tree, so both keep the same order.
            /// </summary>
            void OnCopy(object sender, EventArgs e)
            {
                if (!PropertyTreePanel.FinishCurrentPage())
                {
                    return;
                }
                Program.MainForm.CollapseSelectedNode();
                var o = new VariableKeystroke(VariableKeystroke);
                o.Name = Localizers.Trees.CopyOfItem(o.Name);
                Program.ToolkitProfile.VariableKeystrokes.Add(o);
                VariableKeystrokesRootPage.Root.AddVariableKeystroke(o);
            }

            /// <summary>
            /// Only starts label editing. OnEditLabel validates and applies the new name.
            /// </summary>
            void OnRename(object sender, EventArgs e)
            {
                Program.MainForm.CollapseSelectedNode();
                SafeBeginEdit();
            }

            /// <summary>
            /// The tree node is removed only after OnDelete confirms and removes the keystroke from
            /// the profile list.
            /// </summary>
            void OnDelete(object sender, EventArgs e)
            {
                if (OnDelete())
                {
                    Remove();
                }
            }

            public override object GetObject()
            {
                return VariableKeystroke;
            }

            /// <summary>
            /// Asks the user to confirm, then removes the keystroke from the profile list only. The
            /// return value tells the caller whether to remove the tree node.
            /// </summary>
            public override bool OnDelete()
            {
                if (MessageBox.Show("Are you sure you want to delete the " +
                    "Variable Keystroke '" + VariableKeystroke.Name + "'?",
                    "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Program.ToolkitProfile.VariableKeystrokes.Remove(VariableKeystroke);
                    Program.MainForm.CollapseSelectedNode();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Rejects a name that another keystroke already uses. Keeping the keystroke's own name
            /// is allowed. Example: with keystrokes "A" and "B", renaming B to "A" returns false,
            /// while renaming A to "A" passes and sets Name.
            /// </summary>
            public override bool OnEditLabel(string newtext)
            {
                var vk = Program.ToolkitProfile.FindVariableKeystroke(newtext);
                if (vk != null && vk != VariableKeystroke)
                {
                    return false;
                }
                Program.MainForm.CollapseSelectedNode();
                VariableKeystroke.Name = newtext;
                return true;
            }

            #endregion
        }
        
        #endregion // VariableKeystrokeTreeNode
        #region VariableKeystrokesRootNode

        /// <summary>
        /// Root of the tree. Its child nodes mirror the profile's keystroke list in order.
        /// </summary>
        public class VariableKeystrokesRootNode : BasicTreeNode
        {
            #region Constructors

            public VariableKeystrokesRootPage VariableKeystrokesRootPage { get; private set; }

            public VariableKeystrokesRootNode(VariableKeystrokesRootPage panel)
                : base(panel, Localizers.Terms.VariableKeystrokes)
            {
                VariableKeystrokesRootPage = panel;
                WikiHelpURL = "Variable_Keystrokes";
            }

            /// <summary>
            /// Appends one node per profile keystroke in profile order and never clears first, so
            /// callers clear Nodes beforehand. A null profile list adds nothing.
            /// </summary>
            public void AddVariableKeystrokes()
            {
                if (Program.ToolkitProfile.VariableKeystrokes != null)
                {
                    foreach (VariableKeystroke keystroke in Program.ToolkitProfile.VariableKeystrokes)
                    {
                        AddVariableKeystroke(keystroke);
                    }
                }
            }

            /// <summary>
            /// Adds the node at the end and returns it, so a caller can start label editing on it
            /// right away.
            /// </summary>
            public VariableKeystrokeTreeNode AddVariableKeystroke(VariableKeystroke keystroke)
            {
                var node = new VariableKeystrokeTreeNode(VariableKeystrokesRootPage, keystroke);
                Nodes.Add(node);
                node.Expand();
                return node;
            }

            /// <summary>
            /// Paste items appear only when the clipboard text deserializes to a Box whose Type is
            /// exactly List&lt;VariableKeystroke&gt; or VariableKeystroke. The clipboard is
            /// deserialized each time the menu is read.
            /// </summary>
            public override ContextMenuStrip ContextMenuStrip
            {
                get
                {
                    var cms = new ContextMenuStrip();
                    cms.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.VariableKeystroke), null, OnNewVariableKeystroke);
                    cms.Items.Add("-");
                    cms.Items.Add(Localizers.Menus.Sort, null, OnSort);
                    cms.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.VariableKeystrokes), null, OnCopyToClipboard);
                    if (Clipboard.ContainsText())
                    {
                        var box = Box.Deserialize(Clipboard.GetText());
                        if (box != null)
                        {
                            var t = box.Type;
                            if (t == typeof(List<VariableKeystroke>))
                            {
                                cms.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.VariableKeystrokes), null, OnPasteBoxFromClipboard);
                            }
                            else if (t == typeof(VariableKeystroke))
                            {
                                cms.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.VariableKeystroke), null, OnPasteBoxFromClipboard);
                            }

                        }
                    }

                    return cms;
                }
                set
                {
                    base.ContextMenuStrip = value;
                }
            }

            static private int Compare(VariableKeystroke x, VariableKeystroke y)
            {
                return x.Name.CompareTo(y.Name);
            }

            /// <summary>
            /// Sorts the profile list in place by name, then rebuilds every node from it. List.Sort
            /// is unstable, so keystrokes with equal names may swap places.
            /// </summary>
            void OnSort(object sender, EventArgs e)
            {
                if (!Program.MainForm.MainPage.FinishCurrentPage())
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
                    return;
                }

                var vk = Program.ToolkitProfile.VariableKeystrokes;
                vk.Sort(Compare);
                Program.ToolkitProfile.VariableKeystrokes = vk;

                Nodes.Clear();
                AddVariableKeystrokes();
            }

            /// <summary>
            /// Returns true whenever the clipboard holds any text, even if that text is not a valid
            /// Box.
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
            /// Unlike the menu, this does no type check: any Box that deserializes is imported.
            /// After the import and DelayedLoad, ResetChanges rebuilds the nodes from the profile.
            /// </summary>
            protected override void OnPasteBoxFromClipboard(object sender, EventArgs e)
            {
                if (!Program.MainForm.MainPage.FinishCurrentPage())
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeImporting);
                    return;
                }

                Box box = Box.Deserialize(Clipboard.GetText());
                if (box != null)
                {
                    Program.ToolkitProfile.Import(box);
                    Program.DelayedLoad();
                    VariableKeystrokesRootPage.ResetChanges();
                }
            }

            /// <summary>
            /// The getter lists the keystrokes in tree order. The foreach cast throws
            /// InvalidCastException if a child is not a VariableKeystrokeTreeNode. The setter
            /// replaces only the nodes, not the profile list.
            /// </summary>
            public List<VariableKeystroke> VariableKeystrokes
            {
                get
                {
                    List<VariableKeystroke> list = new List<VariableKeystroke>();
                    foreach (VariableKeystrokeTreeNode node in Nodes)
                    {
                        list.Add(node.VariableKeystroke);
                    }
                    return list;
                }
                set
                {
                    Nodes.Clear();
                    if (value == null)
                        return;
                    foreach (var keystroke in value)
                    {
                        AddVariableKeystroke(keystroke);
                    }
                }
            }

            /// <summary>
            /// The new node is added and put into label editing before the keystroke is appended to
            /// the profile list. Both end at the last position.
            /// </summary>
            void OnNewVariableKeystroke(object sender, EventArgs e)
            {
                Program.MainForm.CollapseSelectedNode();
                var keystroke = new VariableKeystroke();
                keystroke.Name = Localizers.Trees.NewTerm(Localizers.Terms.VariableKeystroke);
                Expand();
                AddVariableKeystroke(keystroke).SafeBeginEdit();
                Program.ToolkitProfile.VariableKeystrokes.Add(keystroke);
            }

            /// <summary>
            /// Returns true even when the open page cannot be finished.
            /// </summary>
            public override bool OnCopyToClipboard()
            {
                OnCopyToClipboard(null, null);
                return true;
            }

            /// <summary>
            /// Boxes the whole profile list, which the paste menu recognizes as
            /// List&lt;VariableKeystroke&gt;.
            /// </summary>
            void OnCopyToClipboard(object sender, EventArgs e)
            {
                if (!Program.MainForm.MainPage.FinishCurrentPage())
                {
                    MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                    return;
                }

                Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.VariableKeystrokes).Serialize());
            }

            /// <summary>
            /// The root has no properties of its own, so it shows a default page.
            /// </summary>
            public override ISBoxerPageBase GetPage()
            {
                return new DefaultPage {
                    Message = DefaultPage.NoProperties
                };
            }

            #endregion
        }
        
        #endregion // VariableKeystrokesRootNode

        #region Constructors

        /// <summary>
        /// Root must exist before ResetChanges runs, because ResetChanges clears and refills
        /// Root.Nodes.
        /// </summary>
        public VariableKeystrokesRootPage()
        {
            InitializeComponent();
            SplitterDistance = 100;
            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;

            LabelEdit = true;
            Root = new VariableKeystrokesRootNode(this);
            Tree.Nodes.Add(Root);

			ResetChanges();

			Root.Expand();
        }

        #endregion // Constructors

        /// <summary>
        /// On each layout pass, restores the saved splitter distance when it is positive. A stored
        /// value of 0 keeps the distance of 100 set in the constructor.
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
        /// Stores the splitter position only while LayoutChanging is false.
        /// </summary>
        void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!LayoutChanging) Program.GlobalSettings.LastBottomSplitter = SplitterDistance;
        }

        /// <summary>
        /// Discards the tree's current nodes and rebuilds them from the profile list.
        /// </summary>
        public override void ResetChanges()
        {
            Root.Nodes.Clear();
            Root.AddVariableKeystrokes();
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VariableKeystrokesRootNode Root { get; private set; }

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
