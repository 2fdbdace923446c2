using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Base of the nodes in the main tree and in the object pages' trees. A node knows the panel
    /// it is shown in; the panel asks it for its page (GetPage), and hands it renames, deletes,
    /// moves, copy and paste and help. The defaults here let nothing be edited, deleted or moved.
    /// </summary>
    public class ISBoxerTreeNode : TreeNode
    {
        public ISBoxerTreeNode(IPropertyTreePanel panel)
        {
            PropertyTreePanel = panel;
        }

        public IPropertyTreePanel PropertyTreePanel { get; private set; }

        /// <summary>
        /// Wiki page name for help on this node (F1).
        /// </summary>
        public string WikiHelpURL { get; set; }

        public bool HasHelpURL
        {
            get { return !string.IsNullOrEmpty(WikiHelpURL); }
        }

        public void OnHelp()
        {
            if (!HasHelpURL) return;
            Program.MainForm.MainPage.WikiChick(WikiHelpURL);
        }

        /// <summary>
        /// The page shown when this node is selected; null leaves the panel's page area as it is.
        /// </summary>
        public virtual ISBoxerPageBase GetPage()
        {
            return null;
        }

        /// <summary>
        /// The object dragged out of the tree for this node; null means it cannot be dragged.
        /// </summary>
        public virtual object GetObject()
        {
            return null;
        }

        public virtual bool Editable
        {
            get { return false; }
        }

        /// <summary>
        /// When true, an edit that leaves the label empty is still handed to OnEditLabel.
        /// </summary>
        public virtual bool EditableToEmpty
        {
            get { return false; }
        }

        /// <summary>
        /// Whether the node can be moved among its siblings (Alt+Up, Alt+Down).
        /// </summary>
        public virtual bool Reorderable { get; set; }

        /// <summary>
        /// Gray note drawn at the right edge of the node by the tree view.
        /// </summary>
        public virtual string TextAddendum
        {
            get { return null; }
        }

        /// <summary>
        /// The label was edited to newtext; returning false keeps the old label.
        /// </summary>
        public virtual bool OnEditLabel(string newtext)
        {
            return true;
        }

        public virtual void PreBeginEditLabel()
        {
        }

        public virtual void PostAfterEditLabel()
        {
        }

        /// <summary>
        /// Asked before the node is removed from the tree; returning true lets the caller remove
        /// it.
        /// </summary>
        public virtual bool OnDelete()
        {
            return false;
        }

        /// <summary>
        /// Called after the node moved among its siblings, so the owner can take the new order.
        /// </summary>
        public virtual void OnOrderChanged()
        {
        }

        public virtual void OnBeforeExpand()
        {
        }

        public virtual bool OnCopyToClipboard()
        {
            return false;
        }

        /// <summary>
        /// Ctrl+V. Nodes that take a paste from the keyboard override this; returning false
        /// means nothing was pasted.
        /// </summary>
        public virtual bool OnPasteClipboard()
        {
            return false;
        }

        /// <summary>
        /// Imports the Box on the clipboard into the profile and rebuilds the main tree.
        /// </summary>
        protected virtual void OnPasteBoxFromClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeImporting);
                return;
            }
            Box box = Box.Deserialize(Clipboard.GetText());
            if (box == null) return;
            Program.ToolkitProfile.Import(box);
            Program.DelayedLoad();
            Program.MainForm.MainPage.ResetTree();
        }

        public void OnMoveUp(object sender, EventArgs e)
        {
            MoveTo(Index - 1);
        }

        public void OnMoveDown(object sender, EventArgs e)
        {
            MoveTo(Index + 1);
        }

        /// <summary>
        /// Moves the node to another place among its siblings, keeps it selected and tells it the
        /// order changed.
        /// </summary>
        void MoveTo(int index)
        {
            if (!Reorderable) return;
            TreeView tree = TreeView;
            TreeNodeCollection siblings = Parent != null ? Parent.Nodes : (tree != null ? tree.Nodes : null);
            if (siblings == null || index < 0 || index >= siblings.Count) return;
            if (!PropertyTreePanel.FinishCurrentPage()) return;
            bool selected = tree != null && tree.SelectedNode == this;
            siblings.Remove(this);
            siblings.Insert(index, this);
            if (selected) tree.SelectedNode = this;
            OnOrderChanged();
        }

        /// <summary>
        /// Selects the node and starts editing its label through the tree view, when the tree
        /// allows label editing and the selection could move to this node.
        /// </summary>
        public void SafeBeginEdit()
        {
            TreeView tree = TreeView;
            if (tree == null || !tree.LabelEdit || !Editable) return;
            EnsureVisible();
            tree.SelectedNode = this;
            if (tree.SelectedNode != this) return;
            ISBoxerTreeView itv = tree as ISBoxerTreeView;
            if (itv != null)
            {
                itv.BeginEdit();
            }
            else
            {
                BeginEdit();
            }
        }

        /// <summary>
        /// Orders named objects by name, ignoring case.
        /// </summary>
        public static int CompareNamed(INamed a, INamed b)
        {
            return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
