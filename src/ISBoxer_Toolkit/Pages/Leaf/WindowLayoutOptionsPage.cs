/*
 * Edits one Window Layout in place. The constructor fills the two mode combos with every value of
 * their enums, then calls ResetChanges to select the stored values, which is why ResetChanges
 * comes last. Roll-over settings are loaded from the stored style, or from a new default style
 * when none is stored. ApplyChanges always stores a new style built from the four roll-over
 * controls, so applying replaces a null style. Scale and frame values outside the controls' ranges
 * are clamped when loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Page for the options of one Window Layout: when windows swap and with which hotkey, how
	/// focus follows the mouse and clicks, Video FX use, the wheel switcher key, the roll-over
	/// style and the description.
	/// </summary>
	public class WindowLayoutOptionsPage : EditorPageBase
	{
		private IContainer components;
		private Label labelSwapMode;
		private ComboBox comboSwapMode;
		private Label labelSwapHotkey;
		private HotkeyControl hotkeySwap;
		private CheckBox checkInstantSwap;
		private CheckBox checkFocusFollowsMouse;
		private Label labelFocusClickMode;
		private ComboBox comboFocusClickMode;
		private CheckBox checkUseVideoFXLayout;
		private Label labelWheelSwitcherKey;
		private ISKeyPickerCombo keyWheelSwitcher;
		private GroupBox groupRollover;
		private CheckBox checkRolloverEnabled;
		private Label labelRolloverScale;
		private NumericUpDown numRolloverScale;
		private CheckBox checkRolloverRollup;
		private Label labelRolloverFrames;
		private NumericUpDown numRolloverFrames;
		private Label labelDescription;
		private RichTextBoxAuto richDescription;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowLayout WindowLayout { get; private set; }

		public WindowLayoutOptionsPage(WindowLayout layout)
		{
			WindowLayout = layout;
			InitializeComponent();
			labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.WindowLayout);

			// The combos hold the enum values themselves, so SelectedItem casts straight back in
			// ApplyChanges.
			foreach (WindowLayout.SwapModeEnum mode in Enum.GetValues(typeof(WindowLayout.SwapModeEnum)))
				comboSwapMode.Items.Add(mode);
			foreach (WindowLayout.FocusClickModeEnum mode in Enum.GetValues(typeof(WindowLayout.FocusClickModeEnum)))
				comboFocusClickMode.Items.Add(mode);

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			// The boxed enum value is matched by equality against the items added in the
			// constructor.
			comboSwapMode.SelectedItem = WindowLayout.SwapMode;
			hotkeySwap.Hotkey = WindowLayout.SwapHotkey;
			checkInstantSwap.Checked = WindowLayout.InstantSwap;
			checkFocusFollowsMouse.Checked = WindowLayout.FocusFollowsMouse;
			comboFocusClickMode.SelectedItem = WindowLayout.FocusClickMode;
			checkUseVideoFXLayout.Checked = WindowLayout.UseVideoFXLayout;
			// A missing key is passed as null rather than as text.
			keyWheelSwitcher.RefreshKeys(WindowLayout.WheelSwitcherKey == null ? null : WindowLayout.WheelSwitcherKey.ToString(), false);
			WindowSnapperProfile.RollOverStyle rollover = WindowLayout.RolloverStyle ?? new WindowSnapperProfile.RollOverStyle();
			checkRolloverEnabled.Checked = rollover.Enabled;
			// Scale is clamped to 0 through 100: 1.5 stays 1.5 and 250 shows as 100.
			numRolloverScale.Value = Math.Max(numRolloverScale.Minimum, Math.Min(numRolloverScale.Maximum, (decimal)rollover.Scale));
			checkRolloverRollup.Checked = rollover.Rollup;
			// Frames is unsigned, so only the upper bound is needed: 20000 shows as 10000.
			numRolloverFrames.Value = Math.Min(numRolloverFrames.Maximum, rollover.Frames);
			richDescription.Text = WindowLayout.Description ?? string.Empty;
		}

		public override void ApplyChanges()
		{
			// With no selection the stored mode is kept.
			if (comboSwapMode.SelectedItem != null)
				WindowLayout.SwapMode = (WindowLayout.SwapModeEnum)comboSwapMode.SelectedItem;
			WindowLayout.SwapHotkey = hotkeySwap.Hotkey;
			WindowLayout.InstantSwap = checkInstantSwap.Checked;
			WindowLayout.FocusFollowsMouse = checkFocusFollowsMouse.Checked;
			if (comboFocusClickMode.SelectedItem != null)
				WindowLayout.FocusClickMode = (WindowLayout.FocusClickModeEnum)comboFocusClickMode.SelectedItem;
			WindowLayout.UseVideoFXLayout = checkUseVideoFXLayout.Checked;
			// A key picker with nothing chosen gives whatever SelectedISKey returns, which is
			// stored as is.
			WindowLayout.WheelSwitcherKey = keyWheelSwitcher.SelectedISKey;
			WindowLayout.RolloverStyle = new WindowSnapperProfile.RollOverStyle()
			{
				Enabled = checkRolloverEnabled.Checked,
				Scale = (float)numRolloverScale.Value,
				Rollup = checkRolloverRollup.Checked,
				Frames = (uint)numRolloverFrames.Value,
			};
			WindowLayout.Description = richDescription.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private static Label NewLabel(string name, string text, int x, int y, int tabindex)
		{
			return new Label() { AutoSize = true, Location = new Point(x, y), Name = name, TabIndex = tabindex, Text = text };
		}

		private static CheckBox NewCheck(string name, string text, int x, int y, int tabindex)
		{
			return new CheckBox() { AutoSize = true, Location = new Point(x, y), Name = name, TabIndex = tabindex, Text = text, UseVisualStyleBackColor = true };
		}

		/// <summary>
		/// The roll-over controls sit inside groupRollover with their own tab order starting at 0;
		/// the scale steps by 0.05 with two decimal places.
		/// </summary>
		private void InitializeComponent()
		{
			labelSwapMode = NewLabel("labelSwapMode", "Swap the active window into the main region", 3, 3, 0);
			comboSwapMode = new ComboBox();
			labelSwapHotkey = NewLabel("labelSwapHotkey", "Activate Current Window Hotkey", 3, 46, 2);
			hotkeySwap = new HotkeyControl();
			checkInstantSwap = NewCheck("checkInstantSwap", "Swap instantly", 6, 88, 4);
			checkFocusFollowsMouse = NewCheck("checkFocusFollowsMouse", "Focus follows mouse", 6, 111, 5);
			labelFocusClickMode = NewLabel("labelFocusClickMode", "When a click focuses a window, the window should", 3, 134, 6);
			comboFocusClickMode = new ComboBox();
			checkUseVideoFXLayout = NewCheck("checkUseVideoFXLayout", "Use a Video FX layout", 6, 177, 8);
			labelWheelSwitcherKey = NewLabel("labelWheelSwitcherKey", "Wheel switcher key", 3, 203, 9);
			keyWheelSwitcher = new ISKeyPickerCombo();
			groupRollover = new GroupBox();
			checkRolloverEnabled = NewCheck("checkRolloverEnabled", "Enlarge a window when the mouse rolls over it", 6, 19, 0);
			labelRolloverScale = NewLabel("labelRolloverScale", "Scale", 3, 44, 1);
			numRolloverScale = new NumericUpDown();
			checkRolloverRollup = NewCheck("checkRolloverRollup", "Animate", 150, 43, 3);
			labelRolloverFrames = NewLabel("labelRolloverFrames", "Frames", 230, 44, 4);
			numRolloverFrames = new NumericUpDown();
			labelDescription = NewLabel("labelDescription", "Description of this Window Layout", 3, 320, 12);
			richDescription = new RichTextBoxAuto();
			((ISupportInitialize)numRolloverScale).BeginInit();
			((ISupportInitialize)numRolloverFrames).BeginInit();
			groupRollover.SuspendLayout();
			SuspendLayout();

			comboSwapMode.DropDownStyle = ComboBoxStyle.DropDownList;
			comboSwapMode.FormattingEnabled = true;
			comboSwapMode.Location = new Point(6, 19);
			comboSwapMode.Name = "comboSwapMode";
			comboSwapMode.Size = new Size(300, 21);
			comboSwapMode.TabIndex = 1;

			hotkeySwap.AllowInputDevices = false;
			hotkeySwap.AllowRightModifiers = true;
			hotkeySwap.Location = new Point(6, 62);
			hotkeySwap.Name = "hotkeySwap";
			hotkeySwap.Size = new Size(181, 20);
			hotkeySwap.TabIndex = 3;
			hotkeySwap.TextBackColor = SystemColors.Control;
			hotkeySwap.Tooltip = null;
			hotkeySwap.YesNo_WarningBeforeChanging = null;

			comboFocusClickMode.DropDownStyle = ComboBoxStyle.DropDownList;
			comboFocusClickMode.FormattingEnabled = true;
			comboFocusClickMode.Location = new Point(6, 150);
			comboFocusClickMode.Name = "comboFocusClickMode";
			comboFocusClickMode.Size = new Size(300, 21);
			comboFocusClickMode.TabIndex = 7;

			keyWheelSwitcher.Location = new Point(120, 200);
			keyWheelSwitcher.Name = "keyWheelSwitcher";
			keyWheelSwitcher.Size = new Size(150, 21);
			keyWheelSwitcher.TabIndex = 10;

			numRolloverScale.DecimalPlaces = 2;
			numRolloverScale.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
			numRolloverScale.Location = new Point(50, 42);
			numRolloverScale.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			numRolloverScale.Name = "numRolloverScale";
			numRolloverScale.Size = new Size(80, 20);
			numRolloverScale.TabIndex = 2;

			numRolloverFrames.Location = new Point(280, 42);
			numRolloverFrames.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			numRolloverFrames.Name = "numRolloverFrames";
			numRolloverFrames.Size = new Size(60, 20);
			numRolloverFrames.TabIndex = 5;

			groupRollover.Controls.Add(numRolloverFrames);
			groupRollover.Controls.Add(labelRolloverFrames);
			groupRollover.Controls.Add(checkRolloverRollup);
			groupRollover.Controls.Add(numRolloverScale);
			groupRollover.Controls.Add(labelRolloverScale);
			groupRollover.Controls.Add(checkRolloverEnabled);
			groupRollover.Location = new Point(3, 230);
			groupRollover.Name = "groupRollover";
			groupRollover.Size = new Size(360, 75);
			groupRollover.TabIndex = 11;
			groupRollover.TabStop = false;
			groupRollover.Text = "Roll-over";

			richDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			richDescription.Location = new Point(3, 336);
			richDescription.Name = "richDescription";
			richDescription.Size = new Size(388, 80);
			richDescription.TabIndex = 13;
			richDescription.Text = "";

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(richDescription);
			Controls.Add(labelDescription);
			Controls.Add(groupRollover);
			Controls.Add(keyWheelSwitcher);
			Controls.Add(labelWheelSwitcherKey);
			Controls.Add(checkUseVideoFXLayout);
			Controls.Add(comboFocusClickMode);
			Controls.Add(labelFocusClickMode);
			Controls.Add(checkFocusFollowsMouse);
			Controls.Add(checkInstantSwap);
			Controls.Add(hotkeySwap);
			Controls.Add(labelSwapHotkey);
			Controls.Add(comboSwapMode);
			Controls.Add(labelSwapMode);
			Name = "WindowLayoutOptionsPage";
			Size = new Size(397, 422);
			((ISupportInitialize)numRolloverScale).EndInit();
			((ISupportInitialize)numRolloverFrames).EndInit();
			groupRollover.ResumeLayout(false);
			groupRollover.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
