/*
 * Extends the Target action page with a second picker for the filter Target. The base constructor
 * gets getter and setter lambdas for the action's Window, while this page loads and stores
 * FilterTarget itself in its ResetChanges and ApplyChanges overrides.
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
	/// Editor page for a Window Focus Action: the window to focus, picked like a Target (or typed:
	/// -next, -previous), and the Target that limits which windows count.
	/// </summary>
	public class WindowFocusActionPage : TargetActionPage
	{
		private Label labelFilterTarget;
		private TargetPicker targetPickerFilter;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowFocusAction WindowFocusAction { get; private set; }

		public WindowFocusActionPage(ISBoxerTreeNode tn, WindowFocusAction action)
			: base(tn, action, () => action.Window, t => action.Window = t)
		{
			this.WindowFocusAction = action;
			InitializeComponent();
			labelTarget.Text = "Window (a Target, -next or -previous)";

			// Runs after InitializeComponent, so targetPickerFilter exists when the overridden
			// ResetChanges fills it.
			ResetChanges();
		}

		public override void ResetChanges()
		{
			base.ResetChanges();
			targetPickerFilter.RefreshTargets(WindowFocusAction.FilterTarget, true);
		}

		public override void ApplyChanges()
		{
			// An empty picker selection is stored as null rather than as an empty string.
			WindowFocusAction.FilterTarget = string.IsNullOrEmpty(targetPickerFilter.SelectedTargetString) ? null : targetPickerFilter.SelectedTargetString;
			base.ApplyChanges();
		}

		private void InitializeComponent()
		{
			this.labelFilterTarget = new Label();
			this.targetPickerFilter = new TargetPicker();
			this.SuspendLayout();
			// 
			// labelFilterTarget
			// 
			this.labelFilterTarget.AutoSize = true;
			this.labelFilterTarget.Location = new Point(3, 43);
			this.labelFilterTarget.Name = "labelFilterTarget";
			this.labelFilterTarget.Size = new Size(150, 13);
			this.labelFilterTarget.TabIndex = 2;
			this.labelFilterTarget.Text = "Only among the windows of";
			// 
			// targetPickerFilter
			// 
			this.targetPickerFilter.AllowSelf = true;
			this.targetPickerFilter.IncludeRelayGroups = true;
			this.targetPickerFilter.Location = new Point(6, 59);
			this.targetPickerFilter.Name = "targetPickerFilter";
			this.targetPickerFilter.Size = new Size(181, 21);
			this.targetPickerFilter.TabIndex = 3;
			// 
			// WindowFocusActionPage
			// 
			this.Controls.Add(this.targetPickerFilter);
			this.Controls.Add(this.labelFilterTarget);
			this.Name = "WindowFocusActionPage";
			this.Size = new Size(266, 89);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
