/*
 * Edits a Mapped Key Step Action on top of TargetActionPage, which handles the Target through the
 * getter and setter lambdas passed to it. ResetChanges calls the base first and then loads the
 * Mapped Key reference, the action type and the step number. ApplyChanges sets those three fields
 * and then calls the base. The Mapped Key reference is copied in both directions, so the control
 * and the action never hold the same MappedKeyLooseRef object.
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
	/// Editor page for a Mapped Key Step Action: below the Target, the Mapped Key (with its Key
	/// Map), what is done to its current Step and the Step number (1 = first Step).
	/// </summary>
	public class MappedKeyStepActionPage : TargetActionPage
	{
		private Label labelMappedKey;
		private MiniMappedKeyControl miniMappedKey;
		private Label labelAction;
		private ComboBox comboAction;
		private Label labelStep;
		private NumericUpDown numericStep;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyStepAction MappedKeyStepAction { get; private set; }

		public MappedKeyStepActionPage(ISBoxerTreeNode tn, MappedKeyStepAction action)
			: base(tn, action, () => action.Target, t => action.Target = t)
		{
			this.MappedKeyStepAction = action;
			InitializeComponent();
			labelMappedKey.Text = Localizers.Terms.MappedKey;
			labelAction.Text = Localizers.Terms.Action;
			labelStep.Text = Localizers.Terms.Step;
			// The combo holds the enum values themselves, so ResetChanges can select the stored
			// value directly and ApplyChanges can cast the selection back.
			foreach (object value in Enum.GetValues(typeof(MappedKeyStepAction.ActionType)))
				comboAction.Items.Add(value);

			ResetChanges();
		}

		public override void ResetChanges()
		{
			base.ResetChanges();
			MappedKeyLooseRef mk = MappedKeyStepAction.MappedKey;
			// A null reference stays null. Otherwise the control gets a new object holding the
			// same two strings.
			miniMappedKey.MappedKey = mk == null ? null : new MappedKeyLooseRef() { KeyMapString = mk.KeyMapString, MappedKeyString = mk.MappedKeyString };
			comboAction.SelectedItem = MappedKeyStepAction.Action;
			// Clamps the stored value into the control's range of 1 to 1000, because NumericUpDown
			// throws on an out-of-range value. For example, a stored 0 shows as 1 and a stored
			// 1500 shows as 1000.
			numericStep.Value = Math.Max(numericStep.Minimum, Math.Min(numericStep.Maximum, MappedKeyStepAction.Value));
		}

		public override void ApplyChanges()
		{
			MappedKeyStepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = miniMappedKey.MappedKey.KeyMapString, MappedKeyString = miniMappedKey.MappedKey.MappedKeyString };
			MappedKeyStepAction.Action = (MappedKeyStepAction.ActionType)comboAction.SelectedItem;
			// The cast cannot overflow because the control only holds values from 1 to 1000.
			MappedKeyStepAction.Value = (int)numericStep.Value;
			base.ApplyChanges();
		}

		private void InitializeComponent()
		{
			this.labelMappedKey = new Label();
			this.miniMappedKey = new MiniMappedKeyControl();
			this.labelAction = new Label();
			this.comboAction = new ComboBox();
			this.labelStep = new Label();
			this.numericStep = new NumericUpDown();
			((ISupportInitialize)(this.numericStep)).BeginInit();
			this.SuspendLayout();
			// 
			// labelMappedKey
			// 
			this.labelMappedKey.AutoSize = true;
			this.labelMappedKey.Location = new Point(3, 43);
			this.labelMappedKey.Name = "labelMappedKey";
			this.labelMappedKey.Size = new Size(63, 13);
			this.labelMappedKey.TabIndex = 2;
			this.labelMappedKey.Text = "Mapped Key";
			// 
			// miniMappedKey
			// 
			this.miniMappedKey.AlwaysIncludeMappedKey = true;
			this.miniMappedKey.Location = new Point(6, 60);
			this.miniMappedKey.Name = "miniMappedKey";
			this.miniMappedKey.Size = new Size(248, 19);
			this.miniMappedKey.TabIndex = 3;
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
			this.comboAction.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboAction.FormattingEnabled = true;
			this.comboAction.Location = new Point(6, 102);
			this.comboAction.Name = "comboAction";
			this.comboAction.Size = new Size(61, 21);
			this.comboAction.TabIndex = 5;
			// 
			// labelStep
			// 
			this.labelStep.AutoSize = true;
			this.labelStep.Location = new Point(70, 86);
			this.labelStep.Name = "labelStep";
			this.labelStep.Size = new Size(29, 13);
			this.labelStep.TabIndex = 6;
			this.labelStep.Text = "Step";
			// 
			// numericStep
			// 
			this.numericStep.Location = new Point(73, 103);
			this.numericStep.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numericStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericStep.Name = "numericStep";
			this.numericStep.Size = new Size(60, 20);
			this.numericStep.TabIndex = 7;
			this.numericStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// MappedKeyStepActionPage
			// 
			this.Controls.Add(this.numericStep);
			this.Controls.Add(this.labelStep);
			this.Controls.Add(this.comboAction);
			this.Controls.Add(this.labelAction);
			this.Controls.Add(this.miniMappedKey);
			this.Controls.Add(this.labelMappedKey);
			this.Name = "MappedKeyStepActionPage";
			this.Size = new Size(266, 132);
			((ISupportInitialize)(this.numericStep)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
