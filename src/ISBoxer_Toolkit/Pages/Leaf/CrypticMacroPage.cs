/*
 * Edits one Cryptic Macro. ResetChanges copies its commands, key combination and description into
 * the controls, and ApplyChanges writes them back. The Undo/Apply menu and Finish from
 * EditorPageBase drive both.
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
	/// Page for one Cryptic Macro: its commands, the key combination that runs it in game, and its
	/// description.
	/// </summary>
	public class CrypticMacroPage : EditorPageBase
	{
		private IContainer components;
		private Label labelCommands;
		private TextBox textCommands;
		private Label labelCombo;
		private HotkeyControl hotkeyCombo;
		private Label labelDescription;
		private RichTextBoxAuto richDescription;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrypticMacro CrypticMacro { get; private set; }

		public CrypticMacroPage(CrypticMacro macro)
		{
			CrypticMacro = macro;
			InitializeComponent();
			// Set after InitializeComponent, so the localized texts replace the fixed label texts
			// it assigns.
			labelCombo.Text = Localizers.Terms.KeyCombination;
			labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.CrypticMacro);

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			textCommands.Text = CrypticMacro.MacroCommands ?? string.Empty;
			// The combination is handed to the hotkey control's FullHotkey as it is, with no null
			// replacement like the text fields get.
			hotkeyCombo.FullHotkey = CrypticMacro.Combo;
			richDescription.Text = CrypticMacro.Description ?? string.Empty;
		}

		public override void ApplyChanges()
		{
			CrypticMacro.MacroCommands = textCommands.Text;
			CrypticMacro.Combo = hotkeyCombo.FullHotkey;
			CrypticMacro.Description = richDescription.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelCommands = new Label();
			textCommands = new TextBox();
			labelCombo = new Label();
			hotkeyCombo = new HotkeyControl();
			labelDescription = new Label();
			richDescription = new RichTextBoxAuto();
			SuspendLayout();

			labelCommands.AutoSize = true;
			labelCommands.Location = new Point(3, 3);
			labelCommands.Name = "labelCommands";
			labelCommands.TabIndex = 0;
			labelCommands.Text = "Macro commands";

			textCommands.AcceptsReturn = true;
			textCommands.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textCommands.Location = new Point(3, 19);
			textCommands.Multiline = true;
			textCommands.Name = "textCommands";
			textCommands.ScrollBars = ScrollBars.Vertical;
			textCommands.Size = new Size(388, 120);
			textCommands.TabIndex = 1;

			labelCombo.AutoSize = true;
			labelCombo.Location = new Point(3, 148);
			labelCombo.Name = "labelCombo";
			labelCombo.TabIndex = 2;
			labelCombo.Text = "Key Combination";

			hotkeyCombo.AllowInputDevices = false;
			hotkeyCombo.AllowRightModifiers = true;
			hotkeyCombo.Location = new Point(110, 145);
			hotkeyCombo.Name = "hotkeyCombo";
			hotkeyCombo.Size = new Size(181, 20);
			hotkeyCombo.TabIndex = 3;
			hotkeyCombo.TextBackColor = SystemColors.Control;
			hotkeyCombo.Tooltip = null;
			hotkeyCombo.YesNo_WarningBeforeChanging = null;

			labelDescription.AutoSize = true;
			labelDescription.Location = new Point(3, 174);
			labelDescription.Name = "labelDescription";
			labelDescription.TabIndex = 4;
			labelDescription.Text = "Description of this Cryptic Macro";

			richDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			richDescription.Location = new Point(3, 190);
			richDescription.Name = "richDescription";
			richDescription.Size = new Size(388, 98);
			richDescription.TabIndex = 5;
			richDescription.Text = "";

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(richDescription);
			Controls.Add(labelDescription);
			Controls.Add(hotkeyCombo);
			Controls.Add(labelCombo);
			Controls.Add(textCommands);
			Controls.Add(labelCommands);
			Name = "CrypticMacroPage";
			Size = new Size(397, 295);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
