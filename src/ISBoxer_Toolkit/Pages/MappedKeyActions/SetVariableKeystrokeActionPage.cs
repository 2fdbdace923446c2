/*
 * Edits a Set Variable Keystroke Action directly on EditorPageBase. It has a target picker, an
 * editable combo naming a Variable Keystroke and a hotkey control for the new key combination.
 * ResetChanges fills the combo from the profile's Variable Keystrokes each time it runs, so the
 * list matches the profile as of the last load. ApplyChanges writes all three back and renames the
 * tree node.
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
	/// Editor page for a Set Variable Keystroke Action: the Target, the Variable Keystroke and the
	/// key combination it is set to.
	/// </summary>
	public class SetVariableKeystrokeActionPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private Label labelVariableKeystroke;
		private ComboBox comboVariableKeystroke;
		private Label labelCombo;
		private HotkeyControl hotkeyCombo;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SetVariableKeystrokeAction SetVariableKeystrokeAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public SetVariableKeystrokeActionPage(ISBoxerTreeNode tn, SetVariableKeystrokeAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.SetVariableKeystrokeAction = action;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;
			labelVariableKeystroke.Text = Localizers.Terms.VariableKeystroke;
			labelCombo.Text = Localizers.Terms.KeyCombination;

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			targetPicker1.RefreshTargets(SetVariableKeystrokeAction.Target, true);
			// NamedCombo selects the entry whose name matches the stored name, ignoring case. A
			// stored name missing from the profile stays as typed text, so applying again does not
			// lose it.
			NamedCombo.Refresh(comboVariableKeystroke, Program.ToolkitProfile.VariableKeystrokes, SetVariableKeystrokeAction.Name);
			hotkeyCombo.FullHotkey = SetVariableKeystrokeAction.Combo;
		}

		public override void ApplyChanges()
		{
			SetVariableKeystrokeAction.Target = targetPicker1.SelectedTargetString;
			// The combo is not a drop-down list, so any typed name is stored as typed. Empty text
			// is stored as null.
			SetVariableKeystrokeAction.Name = string.IsNullOrEmpty(comboVariableKeystroke.Text) ? null : comboVariableKeystroke.Text;
			SetVariableKeystrokeAction.Combo = hotkeyCombo.FullHotkey;
			// The caption is set last so it reflects the target, name and combination just
			// written.
			ISBoxerTreeNode.Text = SetVariableKeystrokeAction.ToString();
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
			this.labelCombo = new Label();
			this.hotkeyCombo = new HotkeyControl();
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
			// labelCombo
			// 
			this.labelCombo.AutoSize = true;
			this.labelCombo.Location = new Point(3, 86);
			this.labelCombo.Name = "labelCombo";
			this.labelCombo.Size = new Size(88, 13);
			this.labelCombo.TabIndex = 4;
			this.labelCombo.Text = "Key Combination";
			// 
			// hotkeyCombo
			// 
			this.hotkeyCombo.AllowInputDevices = false;
			this.hotkeyCombo.AllowRightModifiers = true;
			this.hotkeyCombo.Location = new Point(6, 102);
			this.hotkeyCombo.Name = "hotkeyCombo";
			this.hotkeyCombo.Size = new Size(181, 20);
			this.hotkeyCombo.TabIndex = 5;
			this.hotkeyCombo.TextBackColor = SystemColors.Control;
			this.hotkeyCombo.Tooltip = null;
			this.hotkeyCombo.YesNo_WarningBeforeChanging = null;
			// 
			// SetVariableKeystrokeActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.hotkeyCombo);
			this.Controls.Add(this.labelCombo);
			this.Controls.Add(this.comboVariableKeystroke);
			this.Controls.Add(this.labelVariableKeystroke);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "SetVariableKeystrokeActionPage";
			this.Size = new Size(266, 130);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
