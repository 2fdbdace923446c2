/*
 * Edits one WoWMacro through a set of WinForms controls. The constructor keeps the macro and
 * builds the controls. It fills the pre-command list with every PreCommandType value, then calls
 * ResetChanges, which copies the macro's fields into the controls. ApplyChanges copies the control
 * values back into the same macro object, and this page writes to the macro only there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Page for one WoW Macro: the command put before it, whether it then targets the last target,
	/// its commands, its button name, the key combination that clicks it, the FTL options and its
	/// description.
	/// </summary>
	public class WoWMacroPage : EditorPageBase
	{
		private IContainer components;
		private Label labelPreCommand;
		private ComboBox comboPreCommand;
		private CheckBox checkTargetLastTarget;
		private Label labelCommands;
		private TextBox textCommands;
		private Label labelClickName;
		private TextBox textClickName;
		private Label labelCombo;
		private HotkeyControl hotkeyCombo;
		private CheckBox checkUseFTLModifiers;
		private FTLPicker ftlPicker1;
		private Label labelDescription;
		private RichTextBoxAuto richDescription;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WoWMacro WoWMacro { get; private set; }

		public WoWMacroPage(WoWMacro macro)
		{
			WoWMacro = macro;
			InitializeComponent();
			labelCombo.Text = Localizers.Terms.KeyCombination;
			labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.WoWMacro);
			ftlPicker1.Text = "Allow optional modifiers";

			// Every enum value is added as a boxed item, so setting SelectedItem to the stored
			// PreCommand in ResetChanges finds an equal entry.
			foreach (WoWMacro.PreCommandType pc in Enum.GetValues(typeof(WoWMacro.PreCommandType)))
			{
				comboPreCommand.Items.Add(pc);
			}

			AddUndoApplyMenu();

			// Runs after the list is filled, since SelectedItem can only pick an item that is
			// already in the list.
			ResetChanges();
		}

		public override void ResetChanges()
		{
			comboPreCommand.SelectedItem = WoWMacro.PreCommand;
			checkTargetLastTarget.Checked = WoWMacro.TargetLastTarget;
			textCommands.Text = WoWMacro.MacroCommands ?? string.Empty;
			textClickName.Text = WoWMacro.ClickName ?? string.Empty;
			hotkeyCombo.FullHotkey = WoWMacro.Combo;
			checkUseFTLModifiers.Checked = WoWMacro.UseFTLModifiers;
			// A macro with no stored modifier set gets an empty FTLModifierSet rather than null.
			ftlPicker1.FTLModifierSet = WoWMacro.AllowCustomModifiers != null ? new FTLModifierSet(WoWMacro.AllowCustomModifiers) : new FTLModifierSet();
			richDescription.Text = WoWMacro.Description ?? string.Empty;
		}

		public override void ApplyChanges()
		{
			// With no selection, the stored PreCommand is left as it was.
			if (comboPreCommand.SelectedItem != null)
				WoWMacro.PreCommand = (WoWMacro.PreCommandType)comboPreCommand.SelectedItem;
			WoWMacro.TargetLastTarget = checkTargetLastTarget.Checked;
			WoWMacro.MacroCommands = textCommands.Text;
			// An empty button name is stored as null; ResetChanges turns null back into an empty
			// box, so the two directions agree.
			WoWMacro.ClickName = string.IsNullOrEmpty(textClickName.Text) ? null : textClickName.Text;
			WoWMacro.Combo = hotkeyCombo.FullHotkey;
			WoWMacro.UseFTLModifiers = checkUseFTLModifiers.Checked;
			WoWMacro.AllowCustomModifiers = ftlPicker1.FTLModifierSet;
			WoWMacro.Description = richDescription.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelPreCommand = new Label();
			comboPreCommand = new ComboBox();
			checkTargetLastTarget = new CheckBox();
			labelCommands = new Label();
			textCommands = new TextBox();
			labelClickName = new Label();
			textClickName = new TextBox();
			labelCombo = new Label();
			hotkeyCombo = new HotkeyControl();
			checkUseFTLModifiers = new CheckBox();
			ftlPicker1 = new FTLPicker();
			labelDescription = new Label();
			richDescription = new RichTextBoxAuto();
			SuspendLayout();

			labelPreCommand.AutoSize = true;
			labelPreCommand.Location = new Point(3, 6);
			labelPreCommand.Name = "labelPreCommand";
			labelPreCommand.TabIndex = 0;
			labelPreCommand.Text = "Before the commands";

			comboPreCommand.DropDownStyle = ComboBoxStyle.DropDownList;
			comboPreCommand.FormattingEnabled = true;
			comboPreCommand.Location = new Point(120, 3);
			comboPreCommand.Name = "comboPreCommand";
			comboPreCommand.Size = new Size(100, 21);
			comboPreCommand.TabIndex = 1;

			checkTargetLastTarget.AutoSize = true;
			checkTargetLastTarget.Location = new Point(230, 5);
			checkTargetLastTarget.Name = "checkTargetLastTarget";
			checkTargetLastTarget.TabIndex = 2;
			checkTargetLastTarget.Text = "Then target the last target";
			checkTargetLastTarget.UseVisualStyleBackColor = true;

			labelCommands.AutoSize = true;
			labelCommands.Location = new Point(3, 30);
			labelCommands.Name = "labelCommands";
			labelCommands.TabIndex = 3;
			labelCommands.Text = "Macro commands";

			textCommands.AcceptsReturn = true;
			textCommands.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textCommands.Location = new Point(3, 46);
			textCommands.Multiline = true;
			textCommands.Name = "textCommands";
			textCommands.ScrollBars = ScrollBars.Vertical;
			textCommands.Size = new Size(420, 110);
			textCommands.TabIndex = 4;

			labelClickName.AutoSize = true;
			labelClickName.Location = new Point(3, 165);
			labelClickName.Name = "labelClickName";
			labelClickName.TabIndex = 5;
			labelClickName.Text = "Macro button name";

			textClickName.Location = new Point(120, 162);
			textClickName.Name = "textClickName";
			textClickName.Size = new Size(130, 20);
			textClickName.TabIndex = 6;

			labelCombo.AutoSize = true;
			labelCombo.Location = new Point(3, 191);
			labelCombo.Name = "labelCombo";
			labelCombo.TabIndex = 7;
			labelCombo.Text = "Key Combination";

			hotkeyCombo.AllowInputDevices = false;
			hotkeyCombo.AllowRightModifiers = true;
			hotkeyCombo.Location = new Point(120, 188);
			hotkeyCombo.Name = "hotkeyCombo";
			hotkeyCombo.Size = new Size(130, 20);
			hotkeyCombo.TabIndex = 8;
			hotkeyCombo.TextBackColor = SystemColors.Control;
			hotkeyCombo.Tooltip = null;
			hotkeyCombo.YesNo_WarningBeforeChanging = null;

			checkUseFTLModifiers.AutoSize = true;
			checkUseFTLModifiers.Location = new Point(6, 214);
			checkUseFTLModifiers.Name = "checkUseFTLModifiers";
			checkUseFTLModifiers.TabIndex = 9;
			checkUseFTLModifiers.Text = "Use FTL modifiers";
			checkUseFTLModifiers.UseVisualStyleBackColor = true;

			ftlPicker1.Location = new Point(260, 162);
			ftlPicker1.Name = "ftlPicker1";
			ftlPicker1.Size = new Size(167, 96);
			ftlPicker1.TabIndex = 10;

			labelDescription.AutoSize = true;
			labelDescription.Location = new Point(3, 262);
			labelDescription.Name = "labelDescription";
			labelDescription.TabIndex = 11;
			labelDescription.Text = "Description of this WoW Macro";

			richDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			richDescription.Location = new Point(3, 278);
			richDescription.Name = "richDescription";
			richDescription.Size = new Size(420, 80);
			richDescription.TabIndex = 12;
			richDescription.Text = "";

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(richDescription);
			Controls.Add(labelDescription);
			Controls.Add(ftlPicker1);
			Controls.Add(checkUseFTLModifiers);
			Controls.Add(hotkeyCombo);
			Controls.Add(labelCombo);
			Controls.Add(textClickName);
			Controls.Add(labelClickName);
			Controls.Add(textCommands);
			Controls.Add(labelCommands);
			Controls.Add(checkTargetLastTarget);
			Controls.Add(comboPreCommand);
			Controls.Add(labelPreCommand);
			Name = "WoWMacroPage";
			Size = new Size(430, 365);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
