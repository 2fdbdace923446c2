/*
 * Edits a Keystroke action through one combined target-and-hotkey control and a round-robin check
 * box. The constructor stores the action and its tree node, builds the controls, then loads them
 * from the action through ResetChanges. ApplyChanges writes the controls back and renames the tree
 * node from the updated action. This page writes to the action only in ApplyChanges.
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
	/// Editor page for a Keystroke Action: the key combination, the Target it is sent to, and
	/// whether it goes round-robin within the Target.
	/// </summary>
	public class KeystrokeActionPage : EditorPageBase
	{
		private IContainer components;
		private TargetKeystrokeControl targetKeystrokeControl1;
		private CheckBox checkRoundRobin;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Keystroke Keystroke { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public KeystrokeActionPage(ISBoxerTreeNode tn, Keystroke action)
		{
			this.ISBoxerTreeNode = tn;
			this.Keystroke = action;
			InitializeComponent();
			// Replaces the designer's fixed English caption. It must come after
			// InitializeComponent, which sets that caption first.
			checkRoundRobin.Text = Localizers.Pages.RoundRobinWithinTarget;

			AddUndoApplyMenu();

			// Runs last because it fills controls that InitializeComponent creates. Calling it
			// again later throws away unapplied edits.
			ResetChanges();
		}

		public override void ResetChanges()
		{
			targetKeystrokeControl1.SelectedTarget = Keystroke.Target;
			targetKeystrokeControl1.Hotkey = Keystroke.Combo;
			checkRoundRobin.Checked = Keystroke.RoundRobin;
		}

		public override void ApplyChanges()
		{
			Keystroke.Target = targetKeystrokeControl1.SelectedTarget;
			Keystroke.Combo = targetKeystrokeControl1.Hotkey;
			Keystroke.RoundRobin = checkRoundRobin.Checked;
			// The node caption is taken from the action's ToString, so it is set only after all
			// three fields are written.
			ISBoxerTreeNode.Text = Keystroke.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.targetKeystrokeControl1 = new TargetKeystrokeControl();
			this.checkRoundRobin = new CheckBox();
			this.SuspendLayout();
			// 
			// targetKeystrokeControl1
			// 
			this.targetKeystrokeControl1.Location = new Point(3, 3);
			this.targetKeystrokeControl1.Name = "targetKeystrokeControl1";
			this.targetKeystrokeControl1.Size = new Size(250, 97);
			this.targetKeystrokeControl1.TabIndex = 0;
			// 
			// checkRoundRobin
			// 
			this.checkRoundRobin.AutoSize = true;
			this.checkRoundRobin.Location = new Point(7, 103);
			this.checkRoundRobin.Name = "checkRoundRobin";
			this.checkRoundRobin.Size = new Size(191, 17);
			this.checkRoundRobin.TabIndex = 1;
			this.checkRoundRobin.Text = "Round-robin within selected Target";
			this.checkRoundRobin.UseVisualStyleBackColor = true;
			// 
			// KeystrokeActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.checkRoundRobin);
			this.Controls.Add(this.targetKeystrokeControl1);
			this.Name = "KeystrokeActionPage";
			this.Size = new Size(266, 126);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
