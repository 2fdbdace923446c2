/*
 * Edits a KeyStringAction: its target, the text to type and a clipboard flag. ResetChanges copies
 * the action into the controls, and ApplyChanges copies them back, then relabels the tree node
 * from the updated action.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	/// <summary>
	/// Editor page for a Key String Action: the Target, the text to type and whether the text goes
	/// through the clipboard.
	/// </summary>
	public class KeyStringActionPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private Label labelText;
		private TextBox textString;
		private CheckBox checkFillClipboard;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyStringAction KeyStringAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public KeyStringActionPage(ISBoxerTreeNode tn, KeyStringAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.KeyStringAction = action;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;

			AddUndoApplyMenu();

			// Called once the controls exist and the action is stored, since it reads both.
			ResetChanges();
		}

		public override void ResetChanges()
		{
			targetPicker1.RefreshTargets(KeyStringAction.Target, true);
			// A null text shows as an empty box; applying then stores an empty string, not null.
			textString.Text = KeyStringAction.Text ?? string.Empty;
			checkFillClipboard.Checked = KeyStringAction.FillClipboard;
		}

		public override void ApplyChanges()
		{
			KeyStringAction.Target = targetPicker1.SelectedTargetString;
			KeyStringAction.Text = textString.Text;
			KeyStringAction.FillClipboard = checkFillClipboard.Checked;
			// Set last, so the node label is built from the values just written.
			ISBoxerTreeNode.Text = KeyStringAction.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelTarget = new Label();
			this.targetPicker1 = new TargetPicker();
			this.labelText = new Label();
			this.textString = new TextBox();
			this.checkFillClipboard = new CheckBox();
			this.SuspendLayout();
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new Point(3, 0);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new Size(38, 13);
			this.labelTarget.TabIndex = 0;
			this.labelTarget.Text = "Target";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = true;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new Point(6, 16);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new Size(181, 21);
			this.targetPicker1.TabIndex = 1;
			// 
			// labelText
			// 
			this.labelText.AutoSize = true;
			this.labelText.Location = new Point(3, 43);
			this.labelText.Name = "labelText";
			this.labelText.Size = new Size(65, 13);
			this.labelText.TabIndex = 2;
			this.labelText.Text = "Text to type";
			// 
			// textString
			// 
			this.textString.AcceptsReturn = true;
			this.textString.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textString.Location = new Point(6, 59);
			this.textString.Multiline = true;
			this.textString.Name = "textString";
			this.textString.ScrollBars = ScrollBars.Vertical;
			this.textString.Size = new Size(390, 100);
			this.textString.TabIndex = 3;
			// 
			// checkFillClipboard
			// 
			this.checkFillClipboard.AutoSize = true;
			this.checkFillClipboard.Location = new Point(6, 165);
			this.checkFillClipboard.Name = "checkFillClipboard";
			this.checkFillClipboard.Size = new Size(227, 17);
			this.checkFillClipboard.TabIndex = 4;
			this.checkFillClipboard.Text = "Fill the clipboard with the text and paste it";
			this.checkFillClipboard.UseVisualStyleBackColor = true;
			// 
			// KeyStringActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.checkFillClipboard);
			this.Controls.Add(this.textString);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "KeyStringActionPage";
			this.Size = new Size(402, 190);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
