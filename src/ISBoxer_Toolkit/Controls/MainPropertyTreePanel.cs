/*
 * Combines a tree of ISBoxerTreeNode items, the page area under it and an embedded web browser
 * with a navigation toolbar. When the selection changes, BeforeSelect asks the current page to
 * finish and can veto the change; it then disposes that page. AfterSelect asks the new node for
 * its page, puts it in the second panel of splitContainer1 and sizes it to that panel. CurrentPage
 * and DefaultPage are the shared state; label edits, key handling and deletion all go through the
 * same finish-then-clear sequence. The browser side loads wiki pages through WikiChick and applies
 * zoom through the browser's COM interface.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Security.Principal;

using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.TreeNodes;


namespace ISBoxer_Toolkit.Controls {
	public partial class MainPropertyTreePanel : ISBoxerPageBase, IPropertyTreePanel {
		/// <summary>
		/// While false, every completed document load resets the zoom to 75%.
		/// </summary>
		bool ZoomLevelSet = false;
		/// <summary>
		/// Assigning this field directly skips the tooltip update and the browser zoom that the
		/// ZoomLevel setter performs.
		/// </summary>
		public int _ZoomLevel = 100;

		public MainPropertyTreePanel() {
			InitializeComponent();
		}

		/// <summary>
		/// Refreshes both buttons together, because a navigation can change either history
		/// direction.
		/// </summary>
		void webBrowser1_CanGoBackChanged(object sender, EventArgs e) {
			toolStripButtonBack.Enabled = webBrowser1.CanGoBack;
			toolStripButtonNext.Enabled = webBrowser1.CanGoForward;
		}

		void webBrowser1_CanGoForwardChanged(object sender, EventArgs e) {
			toolStripButtonBack.Enabled = webBrowser1.CanGoBack;
			toolStripButtonNext.Enabled = webBrowser1.CanGoForward;
		}

		/// <summary>
		/// Opens only absolute http or https URLs in the system's default handler. Anything that
		/// fails to parse, or uses another scheme, is ignored.
		/// </summary>
		void axBrowser_NewWindow3(ref object ppDisp, ref bool Cancel, uint dwFlags, string bstrUrlContext, string bstrUrl) {
			Uri uri;
			if (!Uri.TryCreate(bstrUrl, UriKind.Absolute, out uri)) return;
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) return;
			System.Diagnostics.Process.Start(uri.AbsoluteUri);
		}

		void webBrowser1_NewWindow(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = true;
		}

		/// <summary>
		/// The setter stores the value, sets each tooltip to the value one step of 10 away (100
		/// gives "to 110%" and "to 90%"), and then applies the zoom to the browser.
		/// </summary>
		public int ZoomLevel {
			get { return _ZoomLevel; }
			set {
				_ZoomLevel = value;
				toolStripButtonZoomIn.ToolTipText = "Zoom In (to " + (_ZoomLevel + 10).ToString() + "%)";
				toolStripButtonZoomOut.ToolTipText = "Zoom Out (to " + (_ZoomLevel - 10).ToString() + "%)";
				SetZoomLevel(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerPageBase CurrentPage { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerPageBase DefaultPage { get; private set; }

		public ISBoxerTreeView Tree {
			get { return treeView1; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Orientation Orientation {
			get { return splitContainer1.Orientation; }
			protected set { splitContainer1.Orientation = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int SplitterDistance {
			get { return splitContainer1.SplitterDistance; }
			set {
				splitContainer1.SplitterDistance = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool LabelEdit {
			get { return treeView1.LabelEdit; }
			protected set { treeView1.LabelEdit = value; }
		}

		/// <summary>
		/// Returns early when nothing is shown or the default page is already shown, so the default
		/// page is never disposed. Exceptions from clearing or disposing are swallowed so the
		/// default page can still be restored.
		/// </summary>
		public void ClearCurrentPage() {
			if (CurrentPage == DefaultPage || CurrentPage == null) return;
			try {
				splitContainer1.Panel2.Controls.Clear();
			} catch { }
			try {
				CurrentPage.Dispose();
			} catch { }
			CurrentPage = DefaultPage;
			if (CurrentPage == null) return;
			splitContainer1.Panel2.Controls.Add(CurrentPage);
			CurrentPage.Size = splitContainer1.Panel2.Bounds.Size;
		}
		/// <summary>
		/// With no current page, the answer is true, so an empty panel never blocks a selection
		/// change.
		/// </summary>
		public bool FinishCurrentPage() {
			if (CurrentPage == null) return true;
			return CurrentPage.Finish();
		}

		/// <summary>
		/// Panel2 is cleared only when the default page is shown, because BeforeSelect has already
		/// disposed any other page. A node with no page leaves the panel as ClearCurrentPage left
		/// it.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
			ISBoxerTreeNode itn = e.Node as ISBoxerTreeNode;
			if (itn == null) return;
			ISBoxerPageBase page = itn.GetPage();
			if (page == null) return;
			if (CurrentPage == DefaultPage) {
				splitContainer1.Panel2.Controls.Clear();
			}
			CurrentPage = page;
			splitContainer1.Panel2.Controls.Add(CurrentPage);
			CurrentPage.Size = splitContainer1.Panel2.Bounds.Size;
		}

		/// <summary>
		/// Cancelling here keeps the selection on the current node when its page refuses to finish.
		/// Otherwise the page is disposed before AfterSelect shows the next one.
		/// </summary>
		private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
			if (!FinishCurrentPage()) {
				e.Cancel = true;
				return;
			}
			ClearCurrentPage();
		}

		/// <summary>
		/// The left and right buttons start the same drag with the node's object; any other button
		/// starts no drag, and nor does a node with no object.
		/// </summary>
		private void treeView1_ItemDrag(object sender, ItemDragEventArgs e) {
			ISBoxerTreeNode itn = e.Item as ISBoxerTreeNode;
			if (itn == null) return;
			object o = itn.GetObject();
			if (o == null) return;
			switch (e.Button) {
				case MouseButtons.Left:
					DoDragDrop(o, DragDropEffects.All);
					break;
				case MouseButtons.Right:
					DoDragDrop(o, DragDropEffects.All);
					break;
			}
		}

		/// <summary>
		/// Refuses every drop by default. Subclasses override this and DragDrop to accept drops.
		/// </summary>
		protected virtual void treeView1_DragEnter(object sender, DragEventArgs e) {
			e.Effect = DragDropEffects.None;
		}

		protected virtual void treeView1_DragDrop(object sender, DragEventArgs e) {
		}

		/// <summary>
		/// This handler and SplitterMoved keep the page filling Panel2 as the layout changes.
		/// </summary>
		private void splitContainer1_SizeChanged(object sender, EventArgs e) {
			if (CurrentPage == null) return;
			CurrentPage.Size = splitContainer1.Panel2.Bounds.Size;
		}

		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e) {
			if (CurrentPage == null) return;
			CurrentPage.Size = splitContainer1.Panel2.Bounds.Size;
		}

		/// <summary>
		/// Resets the shown page before the base state.
		/// </summary>
		public override void ResetAllChanges() {
			if (CurrentPage != null) CurrentPage.ResetAllChanges();
			base.ResetAllChanges();
		}

		public override bool Finish() {
			if (!FinishCurrentPage()) return false;
			return true;
		}

		/// <summary>
		/// WinForms gives a null Label when an edit is cancelled or unchanged, and null is always
		/// rejected. An empty string is accepted only for nodes marked EditableToEmpty.
		/// </summary>
		private bool IsValidEdit(ISBoxerTreeNode tn, NodeLabelEditEventArgs e) {
			if (tn.EditableToEmpty) {
				if (e.Label == null) {
					return false;
				}
			} else if (string.IsNullOrEmpty(e.Label)) return false;
			return true;
		}

		/// <summary>
		/// PostAfterEditLabel runs whether the edit was accepted or cancelled. The page is told
		/// about the new label only when both the validity check and the node's own OnEditLabel
		/// accept it.
		/// </summary>
		private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
			ISBoxerTreeNode node = e.Node as ISBoxerTreeNode;
			if (!IsValidEdit(node, e) || !node.OnEditLabel(e.Label)) {
				e.CancelEdit = true;
			} else if (CurrentPage != null) {
				CurrentPage.OnLabelEdit(e.Label);
			}
			node.PostAfterEditLabel();
		}

		/// <summary>
		/// Editing a node that is not selected first finishes and clears the current page, then
		/// selects that node so its page is shown. Selecting it raises BeforeSelect again, which
		/// now finds the default page and does nothing more.
		/// </summary>
		private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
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
			// PreBeginEditLabel is still called when the edit is cancelled because the node is not
			// Editable.
			if (!node.Editable) e.CancelEdit = true;
			node.PreBeginEditLabel();
		}

		/// <summary>
		/// Alt+Up and Alt+Down reorder nodes marked Reorderable. Ctrl+C and Ctrl+V copy and paste.
		/// SuppressKeyPress stops the tree's own handling, such as moving the selection, for the
		/// keys handled here.
		/// </summary>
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
				case Keys.Right:
					break;
			}
		}

		/// <summary>
		/// F1 opens node help only when a help URL exists. F2 starts a rename only when the tree
		/// and the node both allow label editing.
		/// </summary>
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
					// OnDelete returning false leaves the node in place. On true, the page is
					// cleared before the node is removed, so the page belonging to the removed
					// node is disposed.
					if (!node.OnDelete()) break;
					ClearCurrentPage();
					node.Remove();
					break;
			}
		}

		private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
			if (e == null) return;
			ISBoxerTreeNode tn = e.Node as ISBoxerTreeNode;
			if (tn == null) return;
			// OnBeforeExpand runs only when the node is actually collapsed.
			if (tn.IsExpanded) return;
			tn.OnBeforeExpand();
		}

        public virtual void treeView1_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e) {
        }

		public virtual void treeView1_DragLeave(object sender, EventArgs e) {
		}

		public virtual void treeView1_MouseMove(object sender, MouseEventArgs e) {
		}

		/// <summary>
		/// Selecting the first root node raises the selection events, so its page is shown on load.
		/// </summary>
		private void PropertyTreePanel_Load(object sender, EventArgs e) {
			if (treeView1.Nodes.Count > 0) treeView1.SelectedNode = treeView1.Nodes[0];
		}

		/// <summary>
		/// Sends the optical zoom command through the browser's ActiveX instance, which the .NET
		/// wrapper does not expose. Any failure is ignored, including a null instance before the
		/// browser control exists.
		/// </summary>
		private void SetZoomLevel(int factor) {
			try {
				// The zoom percentage, passed by reference to ExecWB
				object percentageObject = factor;

				SHDocVw.IWebBrowser2 browser = webBrowser1.ActiveXInstance as SHDocVw.IWebBrowser2;
				SHDocVw.OLECMDID zoomCommand = SHDocVw.OLECMDID.OLECMDID_OPTICAL_ZOOM;
				SHDocVw.OLECMDEXECOPT exOption = SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER;
				object percentageObjectFiller = System.IntPtr.Zero;

				// Zooms the page and resizes the browser content on the fly
				browser.ExecWB(zoomCommand, exOption, ref percentageObject, ref percentageObjectFiller);
			} catch {
			}
		}

		/// <summary>
		/// Scrolls to the introduction header when the loaded page has one. Errors are shown in a
		/// message box rather than thrown from the event.
		/// </summary>
		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
			try {
				HtmlElement headerElement = webBrowser1.Document.GetElementById("What_is_ISBoxer.3F");
				if (headerElement != null) {
					headerElement.ScrollIntoView(true);
				}

				if (!ZoomLevelSet) ZoomLevel = 75;
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString());
			}
		}

		private void homeToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://zallenex.com/wiki/ISBoxer 42:Main_Page?useskin=chick#mw-content-text");
		}

		private void zalleNexChatRoomToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://zallenex.com/chat");
		}

		private void toolStripButtonBack_Click(object sender, EventArgs e) {
			webBrowser1.GoBack();
		}

		private void toolStripButtonNext_Click(object sender, EventArgs e) {
			webBrowser1.GoForward();
		}
		
		/// <summary>
		/// From 100, repeated clicks stop at 490. From 75 they go 75, 85 … 485 and then 495,
		/// because the check happens before the step.
		/// </summary>
		private void toolStripButtonZoomIn_Click(object sender, EventArgs e) {
			if (ZoomLevel < 490) ZoomLevel += 10;
		}

		/// <summary>
		/// From 100 the zoom stops at 30. From 75 it goes 75, 65 … 35 and then 25, because 35 is
		/// still above 30.
		/// </summary>
		private void toolStripButtonZoomOut_Click(object sender, EventArgs e) {
			if (ZoomLevel > 30) ZoomLevel -= 10;
		}

		private void enterURLToolStripMenuItem_Click(object sender, EventArgs e) {
		}

		private void myAlvoViowareAccountToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("https://www.alvovio.com/account");
		}

		private void toolStripButtonChat_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://zallenex.com/chat");
		}

		private void keyMApsToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Key_Maps");
		}

		private void characterToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Characters");
		}

		private void frequentlyAskedQuestionsToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("FAQ");
		}

		/// <summary>
		/// Exceptions from Navigate are swallowed, so input such as the URL picker's never throws
		/// out of here.
		/// </summary>
		public void Navigate(string url) {
			try {
				webBrowser1.Navigate(url);
			} catch { }
		}

		/// <summary>
		/// Appends the page name to the wiki base path and adds the skin query parameter. For
		/// example, "FAQ" loads the FAQ wiki page with that skin.
		/// </summary>
		public void WikiChick(string page) {
			webBrowser1.Navigate("http://zallenex.com/wiki/" + page + "?useskin=chick");
		}

		private void otherGamesToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Quick_Start_Guide");
		}

		private void eVEOnlineToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("EVE:Quick_Start_Guide");
		}

		private void everQuestToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("EQ1:Quick_Start_Guide");
		}

		private void everQuest2ToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("EQ2:Quick_Start_Guide");
		}

		private void lordOfTheRingsOnlineToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("LOTRO:Quick_Start_Guide");
		}

		private void rIFTToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("RIFT:Quick_Start_Guide");
		}

		private void worldOfWarcraftToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("WoW:Quick_Start_Guide");
		}

		private void worldOfWarcraftQuickerToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("WoW:Quicker_Start_Guide");
		}

		private void characterSetsToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Character_Sets");
		}

		private void gameHelpersToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Game_Helpers");
		}

		private void windowLayoutsToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Window_Layouts");
		}

		private void repeaterProfilesToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Repeater");
		}

		private void clickBarsToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Click_Bars");
		}

		private void actionTargetGroupsToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Action_Target_Groups");
		}

		private void virtualFilesToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Virtual Files");
		}

		private void computersToolStripMenuItem_Click(object sender, EventArgs e) {
			WikiChick("Computers");
		}

		private void privatepastecomPasteSharingSiteToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://privatepaste.com");
		}

		private void zalleNexcomForumsToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://zallenex.com/forum");
		}
		/// <summary>
		/// Navigates only when the dialog closes with OK, and only through the exception-swallowing
		/// Navigate.
		/// </summary>
		private void goToURLToolStripMenuItem_Click(object sender, EventArgs e) {
			Forms.URLPicker up = new ISBoxer_Toolkit.Forms.URLPicker();
			DialogResult result = up.ShowDialog();
			if (result != DialogResult.OK) return;
			Navigate(up.URL);
		}

		private void zalleNexOnFacebookToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://facebook.com/ISBoxer");
		}

		private void redditcomrmultiboxingToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://reddit.com/r/dualboxing");
		}

		private void twittercomISBoxerToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://twitter.com/ISBoxer");
		}

		private void joethemultiboxercomToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://www.multiboxing-blog.example");
		}

		private void dualboxingcomToolStripMenuItem_Click(object sender, EventArgs e) {
			webBrowser1.Navigate("http://www.dual-boxing.com");
		}
	}
}
