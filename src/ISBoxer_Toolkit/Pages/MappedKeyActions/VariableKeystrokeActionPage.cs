/*
 * Edits a Variable Keystroke Action. ResetChanges copies the Target, keystroke name and both flags
 * into the controls. ApplyChanges writes them back in the same order and then rebuilds the tree
 * node's text from the action. The constructor localizes the label texts, adds the undo/apply menu
 * and only then calls ResetChanges, so the controls are filled once the page is fully built. The
 * FTL checkbox keeps its fixed layout text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	/// <summary>
	/// Editor page for a Variable Keystroke Action: the Target, the Variable Keystroke to press,
	/// round-robin within the Target, and the FTL modifiers.
	/// </summary>
	public class VariableKeystrokeActionPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private Label labelVariableKeystroke;
		private ComboBox comboVariableKeystroke;
		private CheckBox checkRoundRobin;
		private CheckBox checkUseFTLModifiers;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VariableKeystrokeAction VariableKeystrokeAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public VariableKeystrokeActionPage(ISBoxerTreeNode tn, VariableKeystrokeAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.VariableKeystrokeAction = action;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;
			labelVariableKeystroke.Text = Localizers.Terms.VariableKeystroke;
			// This text comes from Localizers.Pages, while the two labels come from
			// Localizers.Terms.
			checkRoundRobin.Text = Localizers.Pages.RoundRobinWithinTarget;

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			targetPicker1.RefreshTargets(VariableKeystrokeAction.Target, true);
			// Fills the box from the profile's Variable Keystrokes and selects the action's
			// current Name.
			NamedCombo.Refresh(comboVariableKeystroke, Program.ToolkitProfile.VariableKeystrokes, VariableKeystrokeAction.Name);
			checkRoundRobin.Checked = VariableKeystrokeAction.RoundRobin;
			checkUseFTLModifiers.Checked = VariableKeystrokeAction.UseFTLModifiers;
		}

		public override void ApplyChanges()
		{
			VariableKeystrokeAction.Target = targetPicker1.SelectedTargetString;
			// An empty box is stored as null, meaning no keystroke is named.
			VariableKeystrokeAction.Name = string.IsNullOrEmpty(comboVariableKeystroke.Text) ? null : comboVariableKeystroke.Text;
			VariableKeystrokeAction.RoundRobin = checkRoundRobin.Checked;
			VariableKeystrokeAction.UseFTLModifiers = checkUseFTLModifiers.Checked;
			// Last, so ToString sees every value written above.
			ISBoxerTreeNode.Text = VariableKeystrokeAction.ToString();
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
			this.labelVariableKeystroke = new Label();
			this.comboVariableKeystroke = new ComboBox();
			this.checkRoundRobin = new CheckBox();
			this.checkUseFTLModifiers = new CheckBox();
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
			// labelVariableKeystroke
			// 
			this.labelVariableKeystroke.AutoSize = true;
			this.labelVariableKeystroke.Location = new Point(3, 43);
			this.labelVariableKeystroke.Name = "labelVariableKeystroke";
			this.labelVariableKeystroke.Size = new Size(96, 13);
			this.labelVariableKeystroke.TabIndex = 2;
			this.labelVariableKeystroke.Text = "Variable Keystroke";
			// 
			// comboVariableKeystroke
			// 
			this.comboVariableKeystroke.FormattingEnabled = true;
			this.comboVariableKeystroke.Location = new Point(6, 59);
			this.comboVariableKeystroke.Name = "comboVariableKeystroke";
			this.comboVariableKeystroke.Size = new Size(181, 21);
			this.comboVariableKeystroke.TabIndex = 3;
			// 
			// checkRoundRobin
			// 
			this.checkRoundRobin.AutoSize = true;
			this.checkRoundRobin.Location = new Point(6, 86);
			this.checkRoundRobin.Name = "checkRoundRobin";
			this.checkRoundRobin.Size = new Size(196, 17);
			this.checkRoundRobin.TabIndex = 4;
			this.checkRoundRobin.Text = "Round-robin within selected Target";
			this.checkRoundRobin.UseVisualStyleBackColor = true;
			// 
			// checkUseFTLModifiers
			// 
			this.checkUseFTLModifiers.AutoSize = true;
			this.checkUseFTLModifiers.Location = new Point(6, 109);
			this.checkUseFTLModifiers.Name = "checkUseFTLModifiers";
			this.checkUseFTLModifiers.Size = new Size(112, 17);
			this.checkUseFTLModifiers.TabIndex = 5;
			this.checkUseFTLModifiers.Text = "Use FTL modifiers";
			this.checkUseFTLModifiers.UseVisualStyleBackColor = true;
			// 
			// VariableKeystrokeActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.checkUseFTLModifiers);
			this.Controls.Add(this.checkRoundRobin);
			this.Controls.Add(this.comboVariableKeystroke);
			this.Controls.Add(this.labelVariableKeystroke);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "VariableKeystrokeActionPage";
			this.Size = new Size(266, 135);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
