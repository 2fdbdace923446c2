/*
 * Edits a Repeater Target Action directly on EditorPageBase. It uses two target pickers set up
 * alike: one for the Target whose Repeater changes and one for where input is repeated to, plus a
 * check box for blocking local input. ResetChanges loads all three from the action. ApplyChanges
 * writes them back and renames the tree node from the action's ToString.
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
	/// Editor page for a Repeater Target Action: the Target whose Repeater changes, the target it
	/// repeats to, and whether local input is blocked.
	/// </summary>
	public class RepeaterTargetActionPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private Label labelRepeaterTarget;
		private TargetPicker targetPickerRepeater;
		private CheckBox checkBlockLocal;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RepeaterTargetAction RepeaterTargetAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public RepeaterTargetActionPage(ISBoxerTreeNode tn, RepeaterTargetAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.RepeaterTargetAction = action;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			targetPicker1.RefreshTargets(RepeaterTargetAction.Target, true);
			// The two pickers load from separate fields and are independent, so the same target
			// may be chosen in both.
			targetPickerRepeater.RefreshTargets(RepeaterTargetAction.RepeaterTarget, true);
			checkBlockLocal.Checked = RepeaterTargetAction.BlockLocal;
		}

		public override void ApplyChanges()
		{
			RepeaterTargetAction.Target = targetPicker1.SelectedTargetString;
			RepeaterTargetAction.RepeaterTarget = targetPickerRepeater.SelectedTargetString;
			RepeaterTargetAction.BlockLocal = checkBlockLocal.Checked;
			// The caption is set after both targets and the flag are written, so it reflects the
			// applied values.
			ISBoxerTreeNode.Text = RepeaterTargetAction.ToString();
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
			this.labelRepeaterTarget = new Label();
			this.targetPickerRepeater = new TargetPicker();
			this.checkBlockLocal = new CheckBox();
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
			// labelRepeaterTarget
			// 
			this.labelRepeaterTarget.AutoSize = true;
			this.labelRepeaterTarget.Location = new Point(3, 43);
			this.labelRepeaterTarget.Name = "labelRepeaterTarget";
			this.labelRepeaterTarget.Size = new Size(123, 13);
			this.labelRepeaterTarget.TabIndex = 2;
			this.labelRepeaterTarget.Text = "Repeat keys and mouse to";
			// 
			// targetPickerRepeater
			// 
			this.targetPickerRepeater.AllowSelf = true;
			this.targetPickerRepeater.IncludeRelayGroups = true;
			this.targetPickerRepeater.Location = new Point(6, 59);
			this.targetPickerRepeater.Name = "targetPickerRepeater";
			this.targetPickerRepeater.Size = new Size(181, 21);
			this.targetPickerRepeater.TabIndex = 3;
			// 
			// checkBlockLocal
			// 
			this.checkBlockLocal.AutoSize = true;
			this.checkBlockLocal.Location = new Point(6, 86);
			this.checkBlockLocal.Name = "checkBlockLocal";
			this.checkBlockLocal.Size = new Size(198, 17);
			this.checkBlockLocal.TabIndex = 4;
			this.checkBlockLocal.Text = "Block repeated input from the local window";
			this.checkBlockLocal.UseVisualStyleBackColor = true;
			// 
			// RepeaterTargetActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.checkBlockLocal);
			this.Controls.Add(this.targetPickerRepeater);
			this.Controls.Add(this.labelRepeaterTarget);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "RepeaterTargetActionPage";
			this.Size = new Size(266, 112);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
