/*
 * One page class serves two action kinds. Which constructor ran decides which of the two action
 * properties is set, and ResetChanges and ApplyChanges branch on whether MappedKeyStateAction is
 * null. The Mapped Key box and the Click Bar box sit at almost the same spot, so the one not used
 * is hidden. The on/off/toggle picker and the Target part are shared by both kinds.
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
	/// Editor page for the actions that turn one named object on, off or toggle it in the Target:
	/// a Mapped Key (Mapped Key State Action, picked with its Key Map) or a Click Bar (Click Bar
	/// State Action). Only the box of the page's own kind of object is shown.
	/// </summary>
	public class TargetStateActionPage : TargetActionPage
	{
		private Label labelObject;
		private MiniMappedKeyControl miniMappedKey;
		private ComboBox comboClickBar;
		private OnOffTogglePicker onOffTogglePicker1;

		/// <summary>
		/// Only one of this and ClickBarStateAction is set, by whichever constructor ran; the other
		/// stays null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyStateAction MappedKeyStateAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBarStateAction ClickBarStateAction { get; private set; }

		public TargetStateActionPage(ISBoxerTreeNode tn, MappedKeyStateAction action)
			: base(tn, action, () => action.Target, t => action.Target = t)
		{
			this.MappedKeyStateAction = action;
			InitializeComponent();
			labelObject.Text = Localizers.Terms.MappedKey;
			// comboClickBar overlaps miniMappedKey at about (6, 59), so it is hidden for a Mapped
			// Key action.
			comboClickBar.Visible = false;

			ResetChanges();
		}

		public TargetStateActionPage(ISBoxerTreeNode tn, ClickBarStateAction action)
			: base(tn, action, () => action.Target, t => action.Target = t)
		{
			this.ClickBarStateAction = action;
			InitializeComponent();
			labelObject.Text = Localizers.Terms.ClickBar;
			miniMappedKey.Visible = false;

			ResetChanges();
		}

		public override void ResetChanges()
		{
			base.ResetChanges();
			if (MappedKeyStateAction != null)
			{
				// The control gets a new MappedKeyLooseRef built from the action's two strings,
				// and the action's fields change only in ApplyChanges.
				miniMappedKey.MappedKey = new MappedKeyLooseRef() { KeyMapString = MappedKeyStateAction.KeyMapString, MappedKeyString = MappedKeyStateAction.MappedKeyString };
				onOffTogglePicker1.SelectedValue = MappedKeyStateAction.Value;
			}
			else
			{
				// A null ClickBar reference passes null as the current name to NamedCombo.Refresh.
				NamedCombo.Refresh(comboClickBar, Program.ToolkitProfile.ClickBars, ClickBarStateAction.ClickBar == null ? null : ClickBarStateAction.ClickBar.ClickBarString);
				onOffTogglePicker1.SelectedValue = ClickBarStateAction.Value;
			}
		}

		public override void ApplyChanges()
		{
			if (MappedKeyStateAction != null)
			{
				MappedKeyStateAction.KeyMapString = miniMappedKey.MappedKey.KeyMapString;
				MappedKeyStateAction.MappedKeyString = miniMappedKey.MappedKey.MappedKeyString;
				MappedKeyStateAction.Value = onOffTogglePicker1.SelectedValue;
			}
			else
			{
				// A new ClickBarLooseRef is always assigned, even when the box is empty; in that
				// case its ClickBarString is null.
				ClickBarStateAction.ClickBar = new ClickBarLooseRef() { ClickBarString = string.IsNullOrEmpty(comboClickBar.Text) ? null : comboClickBar.Text };
				ClickBarStateAction.Value = onOffTogglePicker1.SelectedValue;
			}
			// Base last, so the Target is written and the node text rebuilt after the object and
			// value.
			base.ApplyChanges();
		}

		private void InitializeComponent()
		{
			this.labelObject = new Label();
			this.miniMappedKey = new MiniMappedKeyControl();
			this.comboClickBar = new ComboBox();
			this.onOffTogglePicker1 = new OnOffTogglePicker();
			this.SuspendLayout();
			// 
			// labelObject
			// 
			this.labelObject.AutoSize = true;
			this.labelObject.Location = new Point(3, 43);
			this.labelObject.Name = "labelObject";
			this.labelObject.Size = new Size(63, 13);
			this.labelObject.TabIndex = 2;
			this.labelObject.Text = "Mapped Key";
			// 
			// miniMappedKey
			// 
			this.miniMappedKey.AlwaysIncludeMappedKey = true;
			this.miniMappedKey.Location = new Point(6, 60);
			this.miniMappedKey.Name = "miniMappedKey";
			this.miniMappedKey.Size = new Size(248, 19);
			this.miniMappedKey.TabIndex = 3;
			// 
			// comboClickBar
			// 
			this.comboClickBar.FormattingEnabled = true;
			this.comboClickBar.Location = new Point(6, 59);
			this.comboClickBar.Name = "comboClickBar";
			this.comboClickBar.Size = new Size(248, 21);
			this.comboClickBar.TabIndex = 4;
			// 
			// onOffTogglePicker1
			// 
			this.onOffTogglePicker1.Location = new Point(260, 59);
			this.onOffTogglePicker1.Name = "onOffTogglePicker1";
			this.onOffTogglePicker1.Size = new Size(61, 21);
			this.onOffTogglePicker1.TabIndex = 5;
			// 
			// TargetStateActionPage
			// 
			this.Controls.Add(this.onOffTogglePicker1);
			this.Controls.Add(this.comboClickBar);
			this.Controls.Add(this.miniMappedKey);
			this.Controls.Add(this.labelObject);
			this.Name = "TargetStateActionPage";
			this.Size = new Size(330, 89);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
