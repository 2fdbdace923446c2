/*
 * A standalone page, not derived from the Target page, so it builds its own Target picker and
 * rebuilds the node text itself. The constructor lays out the controls, localizes the labels, adds
 * the undo/apply menu, and then calls ResetChanges. ResetChanges fills the picker and both boxes
 * from the action, and ApplyChanges writes them back in the same order.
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
	/// Editor page for a Timer Pool Action: the Target, the Action Timer Pool and what is done to
	/// its timers.
	/// </summary>
	public class TimerPoolActionPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private Label labelTimerPool;
		private ComboBox comboTimerPool;
		private Label labelAction;
		private ComboBox comboAction;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimerPoolAction TimerPoolAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public TimerPoolActionPage(ISBoxerTreeNode tn, TimerPoolAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.TimerPoolAction = action;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;
			labelTimerPool.Text = Localizers.Terms.ActionTimerPool;
			labelAction.Text = Localizers.Terms.Action;

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			// The Target is read from Target2, and ApplyChanges writes to Target2 as well.
			targetPicker1.RefreshTargets(TimerPoolAction.Target2, true);
			NamedCombo.Refresh(comboTimerPool, Program.ToolkitProfile.ActionTimerPools, TimerPoolAction.TimerPool);
			// A null or empty action shows "Reset", the single preset item. The box is not a
			// drop-down list, so other text can be typed.
			comboAction.Text = string.IsNullOrEmpty(TimerPoolAction.Action) ? "Reset" : TimerPoolAction.Action;
		}

		public override void ApplyChanges()
		{
			TimerPoolAction.Target2 = targetPicker1.SelectedTargetString;
			TimerPoolAction.TimerPool = string.IsNullOrEmpty(comboTimerPool.Text) ? null : comboTimerPool.Text;
			// Unlike the pool, the action text is stored as is. A cleared box writes an empty
			// string, which the next ResetChanges shows as "Reset".
			TimerPoolAction.Action = comboAction.Text;
			// Runs last, so the node text reflects all three written values.
			ISBoxerTreeNode.Text = TimerPoolAction.ToString();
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
			this.labelTimerPool = new Label();
			this.comboTimerPool = new ComboBox();
			this.labelAction = new Label();
			this.comboAction = new ComboBox();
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
			// labelTimerPool
			// 
			this.labelTimerPool.AutoSize = true;
			this.labelTimerPool.Location = new Point(3, 43);
			this.labelTimerPool.Name = "labelTimerPool";
			this.labelTimerPool.Size = new Size(100, 13);
			this.labelTimerPool.TabIndex = 2;
			this.labelTimerPool.Text = "Action Timer Group";
			// 
			// comboTimerPool
			// 
			this.comboTimerPool.FormattingEnabled = true;
			this.comboTimerPool.Location = new Point(6, 59);
			this.comboTimerPool.Name = "comboTimerPool";
			this.comboTimerPool.Size = new Size(181, 21);
			this.comboTimerPool.TabIndex = 3;
			// 
			// labelAction
			// 
			this.labelAction.AutoSize = true;
			this.labelAction.Location = new Point(3, 86);
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new Size(37, 13);
			this.labelAction.TabIndex = 4;
			this.labelAction.Text = "Action";
			// 
			// comboAction
			// 
			this.comboAction.FormattingEnabled = true;
			this.comboAction.Items.AddRange(new object[] { "Reset" });
			this.comboAction.Location = new Point(6, 102);
			this.comboAction.Name = "comboAction";
			this.comboAction.Size = new Size(181, 21);
			this.comboAction.TabIndex = 5;
			// 
			// TimerPoolActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.comboAction);
			this.Controls.Add(this.labelAction);
			this.Controls.Add(this.comboTimerPool);
			this.Controls.Add(this.labelTimerPool);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "TimerPoolActionPage";
			this.Size = new Size(266, 132);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
