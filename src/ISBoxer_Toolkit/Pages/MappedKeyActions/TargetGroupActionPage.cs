/*
 * Edits a Target Group Action by building on the Target page. The base constructor lays out the
 * Target picker and the undo/apply menu. This constructor then adds the group box and an action
 * list filled from the enum, and calls ResetChanges itself, because the base page's protected
 * constructor does not. Reset and apply each chain to the base: the Target loads first, and the
 * node text is rebuilt last.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	/// <summary>
	/// Editor page for a Target Group Action: below the Target, the Action Target Group and
	/// whether the Target joins or leaves it.
	/// </summary>
	public class TargetGroupActionPage : TargetActionPage
	{
		private Label labelGroup;
		private ComboBox comboGroup;
		private ComboBox comboAction;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TargetGroupAction TargetGroupAction { get; private set; }

		public TargetGroupActionPage(ISBoxerTreeNode tn, TargetGroupAction action)
			: base(tn, action, () => action.Target, t => action.Target = t)
		{
			this.TargetGroupAction = action;
			InitializeComponent();
			labelGroup.Text = Localizers.Terms.ActionTargetGroup;
			// The items are the enum values themselves, so SelectedItem can be matched against
			// TargetGroupAction.Action and cast back in ApplyChanges.
			foreach (object value in Enum.GetValues(typeof(TargetGroupAction.GroupAction)))
				comboAction.Items.Add(value);

			ResetChanges();
		}

		public override void ResetChanges()
		{
			base.ResetChanges();
			NamedCombo.Refresh(comboGroup, Program.ToolkitProfile.RelayGroups, TargetGroupAction.RelayGroupString);
			comboAction.SelectedItem = TargetGroupAction.Action;
		}

		public override void ApplyChanges()
		{
			// A cleared group box is stored as null rather than an empty string.
			TargetGroupAction.RelayGroupString = string.IsNullOrEmpty(comboGroup.Text) ? null : comboGroup.Text;
			TargetGroupAction.Action = (TargetGroupAction.GroupAction)comboAction.SelectedItem;
			// The base call comes last so the node's text is built after the group and action are
			// written.
			base.ApplyChanges();
		}

		private void InitializeComponent()
		{
			this.labelGroup = new Label();
			this.comboGroup = new ComboBox();
			this.comboAction = new ComboBox();
			this.SuspendLayout();
			// 
			// labelGroup
			// 
			this.labelGroup.AutoSize = true;
			this.labelGroup.Location = new Point(3, 43);
			this.labelGroup.Name = "labelGroup";
			this.labelGroup.Size = new Size(103, 13);
			this.labelGroup.TabIndex = 2;
			this.labelGroup.Text = "Action Target Group";
			// 
			// comboGroup
			// 
			this.comboGroup.FormattingEnabled = true;
			this.comboGroup.Location = new Point(6, 59);
			this.comboGroup.Name = "comboGroup";
			this.comboGroup.Size = new Size(181, 21);
			this.comboGroup.TabIndex = 3;
			// 
			// comboAction
			// 
			this.comboAction.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboAction.FormattingEnabled = true;
			this.comboAction.Location = new Point(193, 59);
			this.comboAction.Name = "comboAction";
			this.comboAction.Size = new Size(61, 21);
			this.comboAction.TabIndex = 4;
			// 
			// TargetGroupActionPage
			// 
			this.Controls.Add(this.comboAction);
			this.Controls.Add(this.comboGroup);
			this.Controls.Add(this.labelGroup);
			this.Name = "TargetGroupActionPage";
			this.Size = new Size(266, 89);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
