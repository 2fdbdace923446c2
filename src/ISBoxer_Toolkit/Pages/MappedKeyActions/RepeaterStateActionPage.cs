/*
 * Edits a Repeater State Action on top of TargetActionPage. The page has two pairs of controls,
 * one for the keyboard and one for the mouse, each a check box with an on/off/toggle picker. The
 * check box sets whether that state is used. The picker value is loaded and stored whether or not
 * its box is checked, so a chosen state is kept while its box is off.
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
	/// Editor page for a Repeater State Action: below the Target, whether the keyboard and the
	/// mouse repeating change, and to what.
	/// </summary>
	public class RepeaterStateActionPage : TargetActionPage
	{
		private CheckBox checkKeyboard;
		private OnOffTogglePicker onOffKeyboard;
		private CheckBox checkMouse;
		private OnOffTogglePicker onOffMouse;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RepeaterStateAction RepeaterStateAction { get; private set; }

		public RepeaterStateActionPage(ISBoxerTreeNode tn, RepeaterStateAction action)
			: base(tn, action, () => action.Target, t => action.Target = t)
		{
			this.RepeaterStateAction = action;
			InitializeComponent();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			base.ResetChanges();
			// Both pickers are loaded even when their check box is off, so the stored states show
			// again when the boxes are ticked.
			checkKeyboard.Checked = RepeaterStateAction.UseKeyboardState;
			onOffKeyboard.SelectedValue = RepeaterStateAction.KeyboardState;
			checkMouse.Checked = RepeaterStateAction.UseMouseState;
			onOffMouse.SelectedValue = RepeaterStateAction.MouseState;
		}

		public override void ApplyChanges()
		{
			// Each picker's value is written even when its box is unchecked.
			RepeaterStateAction.UseKeyboardState = checkKeyboard.Checked;
			RepeaterStateAction.KeyboardState = onOffKeyboard.SelectedValue;
			RepeaterStateAction.UseMouseState = checkMouse.Checked;
			RepeaterStateAction.MouseState = onOffMouse.SelectedValue;
			base.ApplyChanges();
		}

		private void InitializeComponent()
		{
			this.checkKeyboard = new CheckBox();
			this.onOffKeyboard = new OnOffTogglePicker();
			this.checkMouse = new CheckBox();
			this.onOffMouse = new OnOffTogglePicker();
			this.SuspendLayout();
			// 
			// checkKeyboard
			// 
			this.checkKeyboard.AutoSize = true;
			this.checkKeyboard.Location = new Point(6, 45);
			this.checkKeyboard.Name = "checkKeyboard";
			this.checkKeyboard.Size = new Size(115, 17);
			this.checkKeyboard.TabIndex = 2;
			this.checkKeyboard.Text = "Keyboard repeating";
			this.checkKeyboard.UseVisualStyleBackColor = true;
			// 
			// onOffKeyboard
			// 
			this.onOffKeyboard.Location = new Point(140, 43);
			this.onOffKeyboard.Name = "onOffKeyboard";
			this.onOffKeyboard.Size = new Size(61, 21);
			this.onOffKeyboard.TabIndex = 3;
			// 
			// checkMouse
			// 
			this.checkMouse.AutoSize = true;
			this.checkMouse.Location = new Point(6, 72);
			this.checkMouse.Name = "checkMouse";
			this.checkMouse.Size = new Size(104, 17);
			this.checkMouse.TabIndex = 4;
			this.checkMouse.Text = "Mouse repeating";
			this.checkMouse.UseVisualStyleBackColor = true;
			// 
			// onOffMouse
			// 
			this.onOffMouse.Location = new Point(140, 70);
			this.onOffMouse.Name = "onOffMouse";
			this.onOffMouse.Size = new Size(61, 21);
			this.onOffMouse.TabIndex = 5;
			// 
			// RepeaterStateActionPage
			// 
			this.Controls.Add(this.onOffMouse);
			this.Controls.Add(this.checkMouse);
			this.Controls.Add(this.onOffKeyboard);
			this.Controls.Add(this.checkKeyboard);
			this.Name = "RepeaterStateActionPage";
			this.Size = new Size(266, 98);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
