/*
 * Edits six toggle hotkeys of a RepeaterProfile, three for the current window and three for all
 * windows, each shown as a check box paired with a hotkey control. The six combo properties
 * convert between profile values and controls: a null or invalid combo clears the check box, and a
 * cleared check box reads back as null. ResetChanges copies the profile into the controls, and
 * ApplyChanges copies the controls back. Finish applies only after the base check passes, and the
 * context menu offers the same undo and apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	public class RepeaterHotkeysPage : ISBoxerPageBase
	{
		private IContainer components;
		private GroupBox groupBox1;
		private CheckBox checkBoth;
		private CheckBox checkMouse;
		private CheckBox checkKeyboard;
		private HotkeyControl hotkeyBoth;
		private HotkeyControl hotkeyMouse;
		private HotkeyControl hotkeyKeyboard;
		private CheckBox checkAllBoth;
		private CheckBox checkAllMouse;
		private CheckBox checkAllKeyboard;
		private GroupBox groupBox2;
		private HotkeyControl hotkeyAllBoth;
		private HotkeyControl hotkeyAllMouse;
		private HotkeyControl hotkeyAllKeyboard;
		private Label label1;
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RepeaterProfile RepeaterProfile { get; private set; }

		public RepeaterHotkeysPage(RepeaterProfile rprofile)
		{
			RepeaterProfile = rprofile;
			InitializeComponent();

			ContextMenuStrip = new ContextMenuStrip();
			ContextMenuStrip.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
			ContextMenuStrip.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);

			ResetChanges();
		}

		void OnUndo(object sender, EventArgs e)
		{
			ResetChanges();
		}

		void OnApply(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		/// <summary>
		/// The check box works as the enable flag for its hotkey. For example, setting a valid
		/// combo ticks checkKeyboard. If the user then unticks it, this getter returns null even
		/// though hotkeyKeyboard still holds the combo, so ApplyChanges stores null.
		/// </summary>
		public ISKeyCombo KeyboardCombo
		{
			get { return checkKeyboard.Checked ? hotkeyKeyboard.Hotkey : null; }
			set
			{
				// A null or invalid value still goes into the hotkey control, but the row starts
				// unticked, so it reads back as null unless the user ticks it.
				checkKeyboard.Checked = !ISKeyCombo.IsNullOrInvalid(value);
				hotkeyKeyboard.Hotkey = value;
			}
		}

		public ISKeyCombo MouseCombo
		{
			get { return checkMouse.Checked ? hotkeyMouse.Hotkey : null; }
			set
			{
				checkMouse.Checked = !ISKeyCombo.IsNullOrInvalid(value);
				hotkeyMouse.Hotkey = value;
			}
		}

		public ISKeyCombo BothCombo
		{
			get { return checkBoth.Checked ? hotkeyBoth.Hotkey : null; }
			set 
			{ 
				checkBoth.Checked = !ISKeyCombo.IsNullOrInvalid(value);
				hotkeyBoth.Hotkey = value;
			}
		}

		public ISKeyCombo AllKeyboardCombo
		{
			get { return checkAllKeyboard.Checked ? hotkeyAllKeyboard.Hotkey : null; }
			set 
			{ 
				checkAllKeyboard.Checked = !ISKeyCombo.IsNullOrInvalid(value);
				hotkeyAllKeyboard.Hotkey = value;
			}
		}

		public ISKeyCombo AllMouseCombo
		{
			get { return checkAllMouse.Checked ? hotkeyAllMouse.Hotkey : null; }
			set 
			{
				checkAllMouse.Checked = !ISKeyCombo.IsNullOrInvalid(value);
				hotkeyAllMouse.Hotkey = value;
			}
		}

		public ISKeyCombo AllBothCombo
		{
			get { return checkAllBoth.Checked ? hotkeyAllBoth.Hotkey : null; }
			set 
			{ 
				checkAllBoth.Checked = !ISKeyCombo.IsNullOrInvalid(value);
				hotkeyAllBoth.Hotkey = value;
			}
		}

		/// <summary>
		/// Each setter touches only its own check box and hotkey control, so these six assignments
		/// do not depend on each other's order.
		/// </summary>
		public override void ResetChanges()
		{
			AllBothCombo = RepeaterProfile.GlobalToggleBothCombo;
			AllKeyboardCombo = RepeaterProfile.GlobalToggleKeyboardCombo;
			AllMouseCombo = RepeaterProfile.GlobalToggleMouseCombo;

			BothCombo = RepeaterProfile.ToggleBothCombo;
			KeyboardCombo = RepeaterProfile.ToggleKeyboardCombo;
			MouseCombo = RepeaterProfile.ToggleMouseCombo;
		}

		public override void ApplyChanges()
		{
			// Any row whose check box is cleared writes null into the matching profile combo,
			// whatever its hotkey control shows.
			RepeaterProfile.GlobalToggleBothCombo = AllBothCombo;
			RepeaterProfile.GlobalToggleKeyboardCombo = AllKeyboardCombo;
			RepeaterProfile.GlobalToggleMouseCombo = AllMouseCombo;

			RepeaterProfile.ToggleBothCombo = BothCombo;
			RepeaterProfile.ToggleKeyboardCombo = KeyboardCombo;
			RepeaterProfile.ToggleMouseCombo = MouseCombo;
		}

		public override bool Finish()
		{
			// When the base check fails, nothing is written to the profile and false is returned.
			if (!base.Finish()) 
				return false;

			ApplyChanges();
			
			return true;
		}

		/// <summary>
		/// components is only disposed when it was created; the generated layout code never assigns
		/// it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RepeaterHotkeysPage));
			groupBox1 = new GroupBox();
			checkBoth = new CheckBox();
			checkMouse = new CheckBox();
			checkKeyboard = new CheckBox();
			hotkeyBoth = new HotkeyControl();
			hotkeyMouse = new HotkeyControl();
			hotkeyKeyboard = new HotkeyControl();
			checkAllBoth = new CheckBox();
			checkAllMouse = new CheckBox();
			checkAllKeyboard = new CheckBox();
			groupBox2 = new GroupBox();
			hotkeyAllBoth = new HotkeyControl();
			hotkeyAllMouse = new HotkeyControl();
			hotkeyAllKeyboard = new HotkeyControl();
			label1 = new Label();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			SuspendLayout();

			groupBox1.Controls.Add(checkBoth);
			groupBox1.Controls.Add(checkMouse);
			groupBox1.Controls.Add(checkKeyboard);
			groupBox1.Controls.Add(hotkeyBoth);
			groupBox1.Controls.Add(hotkeyMouse);
			groupBox1.Controls.Add(hotkeyKeyboard);
			groupBox1.Location = new Point(3, 80);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(372, 101);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Current Window";

			checkBoth.AutoSize = true;
			checkBoth.Location = new Point(7, 70);
			checkBoth.Name = "checkBoth";
			checkBoth.Size = new Size(192, 17);
			checkBoth.TabIndex = 5;
			checkBoth.Text = "Toggle Keyboard+Mouse repeating";
			checkBoth.UseVisualStyleBackColor = true;

			checkMouse.AutoSize = true;
			checkMouse.Location = new Point(7, 46);
			checkMouse.Name = "checkMouse";
			checkMouse.Size = new Size(141, 17);
			checkMouse.TabIndex = 4;
			checkMouse.Text = "Toggle Mouse repeating";
			checkMouse.UseVisualStyleBackColor = true;

			checkKeyboard.AutoSize = true;
			checkKeyboard.Location = new Point(7, 21);
			checkKeyboard.Name = "checkKeyboard";
			checkKeyboard.Size = new Size(154, 17);
			checkKeyboard.TabIndex = 3;
			checkKeyboard.Text = "Toggle Keyboard repeating";
			checkKeyboard.UseVisualStyleBackColor = true;

			hotkeyBoth.AllowInputDevices = true;
			hotkeyBoth.AllowRightModifiers = false;
			hotkeyBoth.Location = new Point(228, 73);
			hotkeyBoth.Name = "hotkeyBoth";
			hotkeyBoth.Size = new Size(138, 20);
			hotkeyBoth.TabIndex = 2;
			hotkeyBoth.Tooltip = null;

			hotkeyMouse.AllowInputDevices = true;
			hotkeyMouse.AllowRightModifiers = false;
			hotkeyMouse.Location = new Point(228, 46);
			hotkeyMouse.Name = "hotkeyMouse";
			hotkeyMouse.Size = new Size(138, 20);
			hotkeyMouse.TabIndex = 1;
			hotkeyMouse.Tooltip = null;

			hotkeyKeyboard.AllowInputDevices = true;
			hotkeyKeyboard.AllowRightModifiers = false;
			hotkeyKeyboard.Location = new Point(228, 19);
			hotkeyKeyboard.Name = "hotkeyKeyboard";
			hotkeyKeyboard.Size = new Size(138, 20);
			hotkeyKeyboard.TabIndex = 0;
			hotkeyKeyboard.Tooltip = null;

			checkAllBoth.AutoSize = true;
			checkAllBoth.Location = new Point(7, 70);
			checkAllBoth.Name = "checkAllBoth";
			checkAllBoth.Size = new Size(192, 17);
			checkAllBoth.TabIndex = 5;
			checkAllBoth.Text = "Toggle Keyboard+Mouse repeating";
			checkAllBoth.UseVisualStyleBackColor = true;

			checkAllMouse.AutoSize = true;
			checkAllMouse.Location = new Point(7, 46);
			checkAllMouse.Name = "checkAllMouse";
			checkAllMouse.Size = new Size(141, 17);
			checkAllMouse.TabIndex = 4;
			checkAllMouse.Text = "Toggle Mouse repeating";
			checkAllMouse.UseVisualStyleBackColor = true;

			checkAllKeyboard.AutoSize = true;
			checkAllKeyboard.Location = new Point(7, 21);
			checkAllKeyboard.Name = "checkAllKeyboard";
			checkAllKeyboard.Size = new Size(154, 17);
			checkAllKeyboard.TabIndex = 3;
			checkAllKeyboard.Text = "Toggle Keyboard repeating";
			checkAllKeyboard.UseVisualStyleBackColor = true;

			groupBox2.Controls.Add(checkAllBoth);
			groupBox2.Controls.Add(checkAllMouse);
			groupBox2.Controls.Add(checkAllKeyboard);
			groupBox2.Controls.Add(hotkeyAllBoth);
			groupBox2.Controls.Add(hotkeyAllMouse);
			groupBox2.Controls.Add(hotkeyAllKeyboard);
			groupBox2.Location = new Point(4, 187);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(372, 101);
			groupBox2.TabIndex = 6;
			groupBox2.TabStop = false;
			groupBox2.Text = "All Windows";

			hotkeyAllBoth.AllowInputDevices = true;
			hotkeyAllBoth.AllowRightModifiers = false;
			hotkeyAllBoth.Location = new Point(228, 73);
			hotkeyAllBoth.Name = "hotkeyAllBoth";
			hotkeyAllBoth.Size = new Size(138, 20);
			hotkeyAllBoth.TabIndex = 2;
			hotkeyAllBoth.Tooltip = null;

			hotkeyAllMouse.AllowInputDevices = true;
			hotkeyAllMouse.AllowRightModifiers = false;
			hotkeyAllMouse.Location = new Point(228, 46);
			hotkeyAllMouse.Name = "hotkeyAllMouse";
			hotkeyAllMouse.Size = new Size(138, 20);
			hotkeyAllMouse.TabIndex = 1;
			hotkeyAllMouse.Tooltip = null;

			hotkeyAllKeyboard.AllowInputDevices = true;
			hotkeyAllKeyboard.AllowRightModifiers = false;
			hotkeyAllKeyboard.Location = new Point(228, 19);
			hotkeyAllKeyboard.Name = "hotkeyAllKeyboard";
			hotkeyAllKeyboard.Size = new Size(138, 20);
			hotkeyAllKeyboard.TabIndex = 0;
			hotkeyAllKeyboard.Tooltip = null;

			label1.Location = new Point(3, 7);
			label1.Name = "label1";
			label1.Size = new Size(366, 67);
			label1.TabIndex = 7;
			label1.Text = resources.GetString("label1.Text");

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(label1);
			Controls.Add(groupBox2);
			Controls.Add(groupBox1);
			Name = "RepeaterHotkeysPage";
			Size = new Size(387, 310);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			ResumeLayout(false);
		}
	}
}
