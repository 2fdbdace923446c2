/*
 * Lets the user edit a WoW macro's pre-command, command text and last-target flag, and shows
 * beside them the in-game text that WoWMacro.GetWoWMacroConversionText builds from those three
 * values plus the FTL flag. Edits to the combo, check box and commands box, a change of
 * ApplyFTLModifiers and each WoWMacro assignment all run GenerateMacroText, which rewrites the
 * read-only preview and raises MacroTextGenerated. The WoWMacro setter loads a macro into the
 * controls, and the getter reads the controls back into a new copy, so the controls hold the
 * edited state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Edits a WoW macro (the command run first, the macro commands, and whether the last target
	/// is restored) and shows the macro text it makes. The text is made again after every edit,
	/// raising MacroTextGenerated.
	/// </summary>
	public class WoWMacroControl : UserControl
	{
		private IContainer components = null;
		private Label labelPreCommand;
		private ComboBox comboPreCommand;
		private CheckBox checkTargetLastTarget;
		private Label labelCommands;
		private TextBox textMacroCommands;
		private Label labelMacroText;
		private TextBox textMacroText;

		/// <summary>
		/// The macro last set; the getter copies it with the edits applied, so fields this control
		/// does not edit are kept.
		/// </summary>
		private WoWMacro _WoWMacro;
		/// <summary>
		/// Not stored in any macro; it only changes how the preview text is built.
		/// </summary>
		private bool _ApplyFTLModifiers;

		public WoWMacroControl()
		{
			this.InitializeComponent();
			// The list must be filled before the WoWMacro setter below selects None.
			foreach (WoWMacro.PreCommandType pc in Enum.GetValues(typeof(WoWMacro.PreCommandType)))
				this.comboPreCommand.Items.Add(pc);
			// Resets the controls to an empty macro and builds the first preview.
			this.WoWMacro = null;
		}

		/// <summary>
		/// The name given to the macro returned by WoWMacro; null keeps the set macro's name.
		/// </summary>
		public string MacroName { get; set; }

		/// <summary>
		/// Whether the shown macro text uses the FTL modifiers.
		/// </summary>
		public bool ApplyFTLModifiers
		{
			get { return this._ApplyFTLModifiers; }
			set
			{
				this._ApplyFTLModifiers = value;
				this.GenerateMacroText();
			}
		}

		/// <summary>
		/// The macro as edited; the getter builds a new macro each time. Null shows an empty
		/// macro.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WoWMacro WoWMacro
		{
			get
			{
				WoWMacro ret = this._WoWMacro == null ? new WoWMacro() : new WoWMacro(this._WoWMacro);
				ret.PreCommand = this.PreCommand;
				ret.MacroCommands = this.textMacroCommands.Text;
				ret.TargetLastTarget = this.checkTargetLastTarget.Checked;
				if (this.MacroName != null)
					ret.Name = this.MacroName;
				return ret;
			}
			set
			{
				this._WoWMacro = value;
				if (value == null)
				{
					this.comboPreCommand.SelectedItem = WoWMacro.PreCommandType.None;
					this.textMacroCommands.Text = string.Empty;
					this.checkTargetLastTarget.Checked = false;
				}
				else
				{
					this.comboPreCommand.SelectedItem = value.PreCommand;
					this.textMacroCommands.Text = value.MacroCommands ?? string.Empty;
					this.checkTargetLastTarget.Checked = value.TargetLastTarget;
				}
				// Each control change above already regenerates the text through macro_Changed;
				// this call still runs when no value changed, such as when the same macro is set
				// again.
				this.GenerateMacroText();
			}
		}

		/// <summary>
		/// Raised each time the macro text is made again.
		/// </summary>
		public event EventHandler MacroTextGenerated;

		private WoWMacro.PreCommandType PreCommand
		{
			get
			{
				if (this.comboPreCommand.SelectedItem == null)
					return WoWMacro.PreCommandType.None;
				return (WoWMacro.PreCommandType)this.comboPreCommand.SelectedItem;
			}
		}

		private void GenerateMacroText()
		{
			// Builds from the controls rather than _WoWMacro, so the preview matches what the
			// getter returns; "\n" becomes Environment.NewLine so the multiline TextBox shows each
			// line break.
			this.textMacroText.Text = WoWMacro.GetWoWMacroConversionText(this.PreCommand, this.textMacroCommands.Text, this.checkTargetLastTarget.Checked, this._ApplyFTLModifiers).Replace("\n", Environment.NewLine);
			if (this.MacroTextGenerated != null)
				this.MacroTextGenerated(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shared by the combo, the check box and the commands box.
		/// </summary>
		private void macro_Changed(object sender, EventArgs e)
		{
			this.GenerateMacroText();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelPreCommand = new Label();
			this.comboPreCommand = new ComboBox();
			this.checkTargetLastTarget = new CheckBox();
			this.labelCommands = new Label();
			this.textMacroCommands = new TextBox();
			this.labelMacroText = new Label();
			this.textMacroText = new TextBox();
			this.SuspendLayout();
			// 
			// labelPreCommand
			// 
			this.labelPreCommand.AutoSize = true;
			this.labelPreCommand.Location = new Point(3, 6);
			this.labelPreCommand.Name = "labelPreCommand";
			this.labelPreCommand.Size = new Size(50, 13);
			this.labelPreCommand.TabIndex = 0;
			this.labelPreCommand.Text = "First do";
			// 
			// comboPreCommand
			// 
			this.comboPreCommand.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboPreCommand.FormattingEnabled = true;
			this.comboPreCommand.Location = new Point(59, 3);
			this.comboPreCommand.Name = "comboPreCommand";
			this.comboPreCommand.Size = new Size(90, 21);
			this.comboPreCommand.TabIndex = 1;
			this.comboPreCommand.SelectedIndexChanged += new EventHandler(this.macro_Changed);
			// 
			// checkTargetLastTarget
			// 
			this.checkTargetLastTarget.AutoSize = true;
			this.checkTargetLastTarget.Location = new Point(160, 5);
			this.checkTargetLastTarget.Name = "checkTargetLastTarget";
			this.checkTargetLastTarget.Size = new Size(120, 17);
			this.checkTargetLastTarget.TabIndex = 2;
			this.checkTargetLastTarget.Text = "Then target last target";
			this.checkTargetLastTarget.UseVisualStyleBackColor = true;
			this.checkTargetLastTarget.CheckedChanged += new EventHandler(this.macro_Changed);
			// 
			// labelCommands
			// 
			this.labelCommands.AutoSize = true;
			this.labelCommands.Location = new Point(3, 29);
			this.labelCommands.Name = "labelCommands";
			this.labelCommands.Size = new Size(92, 13);
			this.labelCommands.TabIndex = 3;
			this.labelCommands.Text = "Macro commands";
			// 
			// textMacroCommands
			// 
			this.textMacroCommands.AcceptsReturn = true;
			this.textMacroCommands.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.textMacroCommands.Location = new Point(3, 45);
			this.textMacroCommands.Multiline = true;
			this.textMacroCommands.Name = "textMacroCommands";
			this.textMacroCommands.ScrollBars = ScrollBars.Vertical;
			this.textMacroCommands.Size = new Size(182, 116);
			this.textMacroCommands.TabIndex = 4;
			this.textMacroCommands.TextChanged += new EventHandler(this.macro_Changed);
			// 
			// labelMacroText
			// 
			this.labelMacroText.AutoSize = true;
			this.labelMacroText.Location = new Point(188, 29);
			this.labelMacroText.Name = "labelMacroText";
			this.labelMacroText.Size = new Size(84, 13);
			this.labelMacroText.TabIndex = 5;
			this.labelMacroText.Text = "Macro in game";
			// 
			// textMacroText
			// 
			this.textMacroText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textMacroText.Location = new Point(191, 45);
			this.textMacroText.Multiline = true;
			this.textMacroText.Name = "textMacroText";
			this.textMacroText.ReadOnly = true;
			this.textMacroText.ScrollBars = ScrollBars.Vertical;
			this.textMacroText.Size = new Size(181, 116);
			this.textMacroText.TabIndex = 6;
			// 
			// WoWMacroControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.textMacroText);
			this.Controls.Add(this.labelMacroText);
			this.Controls.Add(this.textMacroCommands);
			this.Controls.Add(this.labelCommands);
			this.Controls.Add(this.checkTargetLastTarget);
			this.Controls.Add(this.labelPreCommand);
			this.Controls.Add(this.comboPreCommand);
			this.Name = "WoWMacroControl";
			this.Size = new Size(375, 164);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
