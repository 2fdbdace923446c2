/*
 * A WinForms tree view that draws node text itself and adds a click-to-rename flow. OnDrawNode
 * picks colours from selection, focus and HideSelection, and draws the grey TextAddendum of an
 * ISBoxerTreeNode on the right of the row. A left mouse-up on the already selected node sets
 * TriggerLabelEdit, and the next WM_TIMER notification calls StartLabelEdit. OnAfterLabelEdit
 * raises ValidateLabelEdit and then AfterLabelEdit, and restores the saved label and reopens the
 * editor if either one cancels.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Controls {
	public class ISBoxerTreeView : TreeView {
		private const int WM_TIMER = 0x0113;
		private bool useSelectionHighlightWhenUnfocused = false;
		private bool useSelectionHighlightBoundingBoxWhenUnfocused = true;
		private bool nodeForeColorOverridesSelelectionColor = true;

		private bool showKeyboardCues;
		private bool showFocusCues;

		public ISBoxerTreeView() : base() {
			// EnableNotifyMessage routes messages to OnNotifyMessage, which the delayed label edit
			// depends on; ResizeRedraw is needed because rows and addenda are laid out against the
			// control width.
			this.SetStyle(ControlStyles.EnableNotifyMessage, true);
			// OwnerDrawText leaves lines, glyphs and images to the base and sends only the text
			// part to OnDrawNode.
			this.DrawMode = TreeViewDrawMode.OwnerDrawText;
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}


		[Browsable(true)]
		[Category("Behavior")]
		[Description("Gets or sets a value whether the node text will show keyboard cues when an & is present in the text.")]
		public virtual bool ShowKeyboardCues {
			get { return this.showKeyboardCues; }
			set {
				this.showKeyboardCues = value;
			}
		}
		[Browsable(true)]
		[Category("Behavior")]
		public virtual bool ShowFocusCues {
			get { return this.showFocusCues; }
			set { this.showFocusCues = value; }
		}
		/// <summary>
		/// Change the appearance of the selected node when the tree is not focused.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		public virtual bool UseSelectionHighlightWhenUnfocused {
			get { return this.useSelectionHighlightWhenUnfocused; }
			set { this.useSelectionHighlightWhenUnfocused = value; }
		}
		/// <summary>
		/// Draw a bounding box around the selected node.
		/// </summary>
		[Browsable(true)]
		[Category("Behavior")]
		public virtual bool UseSelectionHighlightBoundingBoxWhenUnfocused {
			get { return this.useSelectionHighlightBoundingBoxWhenUnfocused; }
			set { this.useSelectionHighlightBoundingBoxWhenUnfocused = value; }
		}
		/// <summary>
		/// If set to true nodes with a custom ForeColor will render with that color even when selected.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		public virtual bool NodeForeColorOverridesSelelectionColor {
			get { return this.nodeForeColorOverridesSelelectionColor; }
			set { this.nodeForeColorOverridesSelelectionColor = value; }
		}

		/// <summary>
		/// Fires when node is being drawn.
		/// </summary>
		protected override void OnDrawNode(DrawTreeNodeEventArgs e) {
			if(e.Node == null) return;

			bool selected = (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected;
			bool focused = e.Node.TreeView.Focused;
			TextFormatFlags flags = TextFormatFlags.Default;
			if(!this.ShowKeyboardCues) {
				flags |= TextFormatFlags.NoPrefix;
			}
			var nodeFont = e.Node.NodeFont ?? e.Node.TreeView.Font;
			System.Drawing.Color backcolor, foreColor;
			// Selected and focused uses the system highlight, keeping a set node ForeColor when
			// NodeForeColorOverridesSelelectionColor is on; selected, unfocused and with
			// HideSelection off uses Highlight or Control, per UseSelectionHighlightWhenUnfocused;
			// everything else uses node colours, falling back to the tree's.
			if(selected && focused != false) {
				backcolor = System.Drawing.SystemColors.Highlight;
				foreColor = (this.NodeForeColorOverridesSelelectionColor && e.Node.ForeColor != System.Drawing.Color.Empty) ? e.Node.ForeColor : System.Drawing.SystemColors.HighlightText;
			}
			else if(selected && !this.HideSelection) {
				backcolor = (this.UseSelectionHighlightWhenUnfocused) ? System.Drawing.SystemColors.Highlight : System.Drawing.SystemColors.Control;
				foreColor = (e.Node.ForeColor != System.Drawing.Color.Empty) ? e.Node.ForeColor : e.Node.TreeView.ForeColor;
			}
			else {
				backcolor = (e.Node.BackColor != System.Drawing.Color.Empty) ? e.Node.BackColor : e.Node.TreeView.BackColor;
				foreColor = (e.Node.ForeColor != System.Drawing.Color.Empty) ? e.Node.ForeColor : e.Node.TreeView.ForeColor;
			}
			System.Drawing.Rectangle itemRectangle = new System.Drawing.Rectangle();
			itemRectangle.X = e.Bounds.X;
			// The row runs from the node's text X to the control's right edge, so the fill below
			// clears everything right of the text.
			itemRectangle.Width = this.Bounds.Width - itemRectangle.X;
			itemRectangle.Y = e.Bounds.Y;
			itemRectangle.Height = e.Bounds.Height;

			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(itemRectangle.Location, itemRectangle.Size);
			// One pixel down and one pixel shorter, which leaves the top line for the bounding box
			// drawn at textRect.Y - 1.
			rect.Y += 1;
			rect.Height -= 1;
			System.Drawing.Rectangle textRect = rect;
			// The highlight is narrowed to the measured text only when keyboard cues are off;
			// otherwise it spans the whole row.
			if((flags & TextFormatFlags.NoPrefix) != 0) {
				var requestedSize = new System.Drawing.Size(int.MaxValue, int.MaxValue);
				var textSize = System.Windows.Forms.TextRenderer.MeasureText(e.Node.Text, nodeFont, requestedSize, flags);
				textRect.Width = textSize.Width;
			}
			System.Drawing.Rectangle textAddendumRect = System.Drawing.Rectangle.Empty;
			var node = e.Node as ISBoxerTreeNode;
			if(node != null && !string.IsNullOrEmpty(node.TextAddendum)) {
				var requestedSize = new System.Drawing.Size(int.MaxValue, int.MaxValue);
				var textAddendumSize = System.Windows.Forms.TextRenderer.MeasureText(node.TextAddendum, nodeFont, requestedSize, flags | TextFormatFlags.NoPrefix);
				textAddendumRect = new System.Drawing.Rectangle(rect.Location, textAddendumSize);
				// Right-aligned, leaving the scroll bar width plus 5 pixels clear, but placed 5
				// pixels past the node text if it would overlap. Example: width 300, addendum 40
				// and scroll bar 17 give X = 238; if the text ends at 250, X becomes 255.
				textAddendumRect.X = this.Bounds.Width - textAddendumSize.Width - (SystemInformation.VerticalScrollBarWidth + 5);
				if(textAddendumRect.X < textRect.X + textRect.Width) {
					textAddendumRect.X = textRect.X + textRect.Width + 5;
				}
			}

			// The whole row is first erased with the control back colour, then only textRect gets
			// the chosen back colour.
			e.Graphics.FillRectangle(new System.Drawing.SolidBrush(this.BackColor), itemRectangle);
			System.Drawing.Brush brush = new System.Drawing.SolidBrush(backcolor);
			e.Graphics.FillRectangle(brush, textRect);
			if(selected && this.UseSelectionHighlightBoundingBoxWhenUnfocused) {
				using(System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.SystemBrushes.Highlight, 1)) {
					e.Graphics.DrawRectangle(p, textRect.X, textRect.Y - 1, textRect.Width, textRect.Height);
				}
			}
			if(this.ShowFocusCues) {
				System.Windows.Forms.ControlPaint.DrawFocusRectangle(e.Graphics, textRect, foreColor, backcolor);
			}
			System.Windows.Forms.TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, textRect, foreColor, backcolor, flags);
			if(node != null) {
				System.Windows.Forms.TextRenderer.DrawText(e.Graphics, node.TextAddendum, nodeFont, textAddendumRect, System.Drawing.SystemColors.GrayText, System.Drawing.Color.Transparent, flags | TextFormatFlags.NoPrefix);
			}
			e.DrawDefault = false;
		}
		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
		}


		/// <summary>
		/// Cancels edits of an ISBoxerTreeNode whose Editable is false; base is not called here, so
		/// BeforeLabelEdit is not raised on this path.
		/// </summary>
		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e) {
			var node = e.Node as ISBoxerTreeNode;
			if(node != null && !node.Editable) {
				e.CancelEdit = true;
			}
		}


		public void BeginEdit() {
			this.StartLabelEdit();
		}
		/// <summary>
		/// base.OnBeforeLabelEdit lets BeforeLabelEdit subscribers cancel the edit. The text is
		/// saved before that event into viewedLabel, which is restored on a null label, and after
		/// it into editedLabel, which is restored on a rejected label.
		/// </summary>
		public void StartLabelEdit() {
			var node = this.SelectedNode;
			this.viewedLabel = node.Text;
			NodeLabelEditEventArgs beforeEvent = new NodeLabelEditEventArgs(node);
			base.OnBeforeLabelEdit(beforeEvent);
			if(!beforeEvent.CancelEdit) {
				this.editedLabel = node.Text;
				this.editingNode = node;
				node.BeginEdit();
			}
		}

		private delegate void StartLabelEditDelegate();

		private string viewedLabel;
		private string editedLabel;
		private TreeNode editingNode;

		public class ValidateLabelEditEventArgs : EventArgs {
			public bool Cancel;
			public string Label;
			public ValidateLabelEditEventArgs(string label) {
				this.Label = label;
			}
		}

		public event EventHandler<ValidateLabelEditEventArgs> ValidateLabelEdit;

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e) {
			// A null Label means the edit ended without a new label, so the text saved at
			// StartLabelEdit is put back.
			if(e.Label == null) {
				e.Node.Text = this.viewedLabel;
				this.editingNode = null;
				return;
			}
			// LabelEdit is off while handlers run and is turned back on before each BeginEdit,
			// because TreeNode.BeginEdit needs LabelEdit to be true.
			this.LabelEdit = false;
			var args = new ValidateLabelEditEventArgs(e.Label);
			this.OnValidateLabelEdit(args);
			if(args.Cancel) {
				e.CancelEdit = true;
				e.Node.Text = this.editedLabel;
				this.LabelEdit = true;
				e.Node.BeginEdit();
			}
			else {
				// The label is written before base raises AfterLabelEdit, so subscribers see it on
				// the node.
				e.Node.Text = e.Label;
				base.OnAfterLabelEdit(e);
				if(e.CancelEdit) {
					e.Node.Text = this.editedLabel;
					this.LabelEdit = true;
					e.Node.BeginEdit();
				}
			}
			this.LabelEdit = true;
			this.editingNode = null;
		}
		public virtual void OnValidateLabelEdit(ValidateLabelEditEventArgs e) {
			if(this.ValidateLabelEdit != null) {
				this.ValidateLabelEdit(this, e);
			}
		}

		protected override void OnNotifyMessage(Message m) {
			// The pending edit starts on the first WM_TIMER after the flag is set, through Invoke
			// when off the control's thread; that message is not passed on to base.
			if(this.TriggerLabelEdit == true && m.Msg == WM_TIMER) {
				this.TriggerLabelEdit = false;
				if (this.InvokeRequired) {
					this.Invoke(new StartLabelEditDelegate(StartLabelEdit));
				} else {
					this.StartLabelEdit();
				}
			}
			else {
				base.OnNotifyMessage(m);
			}
		}


		/// <summary>
		/// Set by a left mouse-up on the selected node; cleared by OnClick or when the edit starts.
		/// </summary>
		bool TriggerLabelEdit = false;
		protected override void OnMouseDown(MouseEventArgs e) {
			// The node under a right-click becomes SelectedNode before base handling.
			if(e.Button == MouseButtons.Right) {
				var node = this.GetNodeAt(e.X, e.Y);
				if(node != null) {
					this.SelectedNode = node;
				}
			}
			base.OnMouseDown(e);
		}

		bool wasDoubleClick = false;
		protected override void OnMouseUp(MouseEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				var node = this.SelectedNode;
				// The mouse-up that ends a double-click only clears wasDoubleClick, so it does not
				// start an edit.
				if(node != null && node == this.GetNodeAt(e.X, e.Y)) {
					if(this.wasDoubleClick) {
						this.wasDoubleClick = false;
					}
					else {
						this.TriggerLabelEdit = true;
					}
				}
			}
			base.OnMouseUp(e);
		}

		protected override void OnClick(EventArgs e) {
			this.TriggerLabelEdit = false;
			base.OnClick(e);
		}
		protected override void OnDoubleClick(EventArgs e) {
			this.wasDoubleClick = true;
			base.OnDoubleClick(e);
		}
	}
}
