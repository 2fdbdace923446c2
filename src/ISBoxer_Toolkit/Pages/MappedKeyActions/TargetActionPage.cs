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
	/// Editor page for the actions that have a Target and nothing else to set (Window Style,
	/// Repeater Regions), and the base of the action pages that show their own controls below the
	/// Target.
	/// </summary>
	public class TargetActionPage : EditorPageBase
	{
		private IContainer components;
		protected Label labelTarget;
		protected TargetPicker targetPicker1;
		private Func<string> getTarget;
		private System.Action<string> setTarget;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyAction MappedKeyAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public TargetActionPage(ISBoxerTreeNode tn, WindowStyleAction action)
			: this(tn, action, () => action.Target, t => action.Target = t)
		{
			ResetChanges();
		}

		public TargetActionPage(ISBoxerTreeNode tn, RepeaterRegionsAction action)
			: this(tn, action, () => action.Target, t => action.Target = t)
		{
			ResetChanges();
		}

		/// <summary>
		/// The page of a derived class lays out its own controls and then calls ResetChanges.
		/// </summary>
		protected TargetActionPage(ISBoxerTreeNode tn, MappedKeyAction action, Func<string> getTarget, System.Action<string> setTarget)
		{
			this.ISBoxerTreeNode = tn;
			this.MappedKeyAction = action;
			this.getTarget = getTarget;
			this.setTarget = setTarget;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;

			AddUndoApplyMenu();
		}

		public override void ResetChanges()
		{
			targetPicker1.RefreshTargets(getTarget(), true);
		}

		/// <summary>
		/// Derived pages write their own values first, then call this, which writes the Target and
		/// shows the action's new text on its node.
		/// </summary>
		public override void ApplyChanges()
		{
			setTarget(targetPicker1.SelectedTargetString);
			ISBoxerTreeNode.Text = MappedKeyAction.ToString();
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
			// TargetActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "TargetActionPage";
			this.Size = new Size(266, 46);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
