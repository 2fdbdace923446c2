using System;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Controls {
	/// <summary>
	/// A page with its own tree on the left and, on the right, the page of the selected node.
	/// The object pages (Pages/Root) derive from it and fill the tree. Finishing this page first
	/// finishes the open page, so its edits are applied before the object page applies its own.
	/// </summary>
	public partial class PropertyTreePanel : ISBoxerPageBase, IPropertyTreePanel {
		public PropertyTreePanel() {
			InitializeComponent();
		}

		/// <summary>
		/// The pages built on this panel name the "no properties" text without its class.
		/// </summary>
		public static string NoProperties {
			get { return DefaultPage.NoProperties; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerPageBase CurrentPage { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeView Tree {
			get { return treeView1; }
		}

		/// <summary>
		/// True while the panel itself moves the splitter (layout, resizing, a value set in code),
		/// so SplitterMoved handlers can tell those moves from the user's.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LayoutChanging { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int SplitterDistance {
			get { return splitContainer1.SplitterDistance; }
			set {
				bool changing = LayoutChanging;
				LayoutChanging = true;
				try {
					splitContainer1.SplitterDistance = value;
				} finally {
					LayoutChanging = changing;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool LabelEdit {
			get { return treeView1.LabelEdit; }
			protected set { treeView1.LabelEdit = value; }
		}

		protected override void OnLayout(LayoutEventArgs e) {
			bool changing = LayoutChanging;
			LayoutChanging = true;
			try {
				base.OnLayout(e);
			} finally {
				LayoutChanging = changing;
			}
		}

		public void ClearCurrentPage() {
			if (CurrentPage == null) return;
			try {
				splitContainer1.Panel2.Controls.Clear();
			} catch { }
			try {
				CurrentPage.Dispose();
			} catch { }
			CurrentPage = null;
		}

		public bool FinishCurrentPage() {
			// With no page open there is nothing to finish.
			if (CurrentPage == null) return true;
			return CurrentPage.Finish();
		}

		public override bool Finish() {
			if (!FinishCurrentPage()) return false;
			return base.Finish();
		}

		public override void ResetAllChanges() {
			if (CurrentPage != null) CurrentPage.ResetAllChanges();
			base.ResetAllChanges();
		}

		private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
			// A page that refuses to finish keeps the selection where it is.
			if (!FinishCurrentPage()) {
				e.Cancel = true;
				return;
			}
			ClearCurrentPage();
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
			ISBoxerTreeNode itn = e.Node as ISBoxerTreeNode;
			if (itn == null) return;
			ISBoxerPageBase page = itn.GetPage();
			if (page == null) return;
			ClearCurrentPage();
			CurrentPage = page;
			splitContainer1.Panel2.Controls.Add(CurrentPage);
			CurrentPage.Size = splitContainer1.Panel2.ClientSize;
		}

		private void treeView1_ItemDrag(object sender, ItemDragEventArgs e) {
			ISBoxerTreeNode itn = e.Item as ISBoxerTreeNode;
			if (itn == null) return;
			// The payload is the node's object; a node without one is not dragged.
			object o = itn.GetObject();
			if (o == null) return;
			DoDragDrop(o, DragDropEffects.All);
		}

		protected virtual void treeView1_DragEnter(object sender, DragEventArgs e) {
			// Drops are refused unless a page overrides this and DragDrop.
			e.Effect = DragDropEffects.None;
		}

		protected virtual void treeView1_DragDrop(object sender, DragEventArgs e) {
		}

		private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
			// Renaming another node than the selected one first closes the open page.
			if (treeView1.SelectedNode != e.Node) {
				if (!FinishCurrentPage()) {
					e.CancelEdit = true;
					return;
				}
				ClearCurrentPage();
				treeView1.SelectedNode = e.Node;
			}
			ISBoxerTreeNode node = e.Node as ISBoxerTreeNode;
			if (node == null) return;
			if (!node.Editable) {
				e.CancelEdit = true;
				return;
			}
			node.PreBeginEditLabel();
		}

		private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
			ISBoxerTreeNode node = e.Node as ISBoxerTreeNode;
			if (node == null) return;
			bool valid = node.EditableToEmpty ? e.Label != null : !string.IsNullOrEmpty(e.Label);
			// The node must take the new label before the open page hears of it.
			if (!valid || !node.OnEditLabel(e.Label)) {
				e.CancelEdit = true;
			} else if (CurrentPage != null) {
				CurrentPage.OnLabelEdit(e.Label);
			}
			node.PostAfterEditLabel();
		}

		private void treeView1_KeyDown(object sender, KeyEventArgs e) {
			ISBoxerTreeNode node = treeView1.SelectedNode as ISBoxerTreeNode;
			if (node == null) return;
			switch (e.KeyCode) {
				case Keys.Up:
					if (!node.Reorderable || !e.Alt) return;
					e.SuppressKeyPress = true;
					node.OnMoveUp(sender, e);
					break;
				case Keys.Down:
					if (!node.Reorderable || !e.Alt) return;
					e.SuppressKeyPress = true;
					node.OnMoveDown(sender, e);
					break;
				case Keys.C:
					if (!e.Control) return;
					e.SuppressKeyPress = true;
					node.OnCopyToClipboard();
					break;
				case Keys.V:
					if (!e.Control) return;
					e.SuppressKeyPress = true;
					node.OnPasteClipboard();
					break;
			}
		}

		private void treeView1_KeyUp(object sender, KeyEventArgs e) {
			ISBoxerTreeNode node = treeView1.SelectedNode as ISBoxerTreeNode;
			if (node == null) return;
			switch (e.KeyCode) {
				case Keys.F1:
					if (!node.HasHelpURL) return;
					node.OnHelp();
					break;
				case Keys.F2:
					if (!treeView1.LabelEdit || !node.Editable) return;
					node.SafeBeginEdit();
					break;
				case Keys.Delete:
					// The node approves the delete; its page is closed before it leaves the tree.
					if (!node.OnDelete()) break;
					ClearCurrentPage();
					node.Remove();
					break;
			}
		}

		private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
			ISBoxerTreeNode tn = e.Node as ISBoxerTreeNode;
			if (tn == null || tn.IsExpanded) return;
			tn.OnBeforeExpand();
		}

		/// <summary>
		/// The open page is kept the size of the right-hand panel.
		/// </summary>
		private void splitContainer1_SizeChanged(object sender, EventArgs e) {
			if (CurrentPage == null) return;
			CurrentPage.Size = splitContainer1.Panel2.ClientSize;
		}

		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e) {
			if (CurrentPage == null) return;
			CurrentPage.Size = splitContainer1.Panel2.ClientSize;
		}

		private void PropertyTreePanel_Load(object sender, EventArgs e) {
			// The first node's page opens when the panel is shown.
			if (treeView1.SelectedNode == null && treeView1.Nodes.Count > 0) treeView1.SelectedNode = treeView1.Nodes[0];
		}
	}
}
