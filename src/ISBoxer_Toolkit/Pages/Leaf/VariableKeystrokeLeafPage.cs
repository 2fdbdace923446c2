/*
 * Edits one Variable Keystroke in place. The constructor stores it, builds the controls, and calls
 * ResetChanges to load the category, sub-category, default key combination and description.
 * ApplyChanges writes all four back, so a null text field comes back as an empty string.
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
	/// Page for one Variable Keystroke: its category and sub-category, its default key combination
	/// and its description.
	/// </summary>
	public class VariableKeystrokeLeafPage : EditorPageBase
	{
		private IContainer components;
		private Label labelCategory;
		private TextBox textCategory;
		private Label labelSubCategory;
		private TextBox textSubCategory;
		private Label labelDefaultValue;
		private HotkeyControl hotkeyDefaultValue;
		private Label labelDescription;
		private RichTextBoxAuto richDescription;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VariableKeystroke VariableKeystroke { get; private set; }

		public VariableKeystrokeLeafPage(VariableKeystroke vk)
		{
			VariableKeystroke = vk;
			InitializeComponent();
			labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.VariableKeystroke);

			AddUndoApplyMenu();

			// ResetChanges needs the controls, so it runs after InitializeComponent.
			ResetChanges();
		}

		public override void ResetChanges()
		{
			textCategory.Text = VariableKeystroke.Category ?? string.Empty;
			textSubCategory.Text = VariableKeystroke.SubCategory ?? string.Empty;
			// The hotkey goes into the control and back out through FullHotkey unchanged.
			hotkeyDefaultValue.FullHotkey = VariableKeystroke.DefaultValue;
			richDescription.Text = VariableKeystroke.Description ?? string.Empty;
		}

		public override void ApplyChanges()
		{
			// All four fields are written even when unchanged.
			VariableKeystroke.Category = textCategory.Text;
			VariableKeystroke.SubCategory = textSubCategory.Text;
			VariableKeystroke.DefaultValue = hotkeyDefaultValue.FullHotkey;
			VariableKeystroke.Description = richDescription.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelCategory = new Label();
			textCategory = new TextBox();
			labelSubCategory = new Label();
			textSubCategory = new TextBox();
			labelDefaultValue = new Label();
			hotkeyDefaultValue = new HotkeyControl();
			labelDescription = new Label();
			richDescription = new RichTextBoxAuto();
			SuspendLayout();

			labelCategory.AutoSize = true;
			labelCategory.Location = new Point(3, 6);
			labelCategory.Name = "labelCategory";
			labelCategory.TabIndex = 0;
			labelCategory.Text = "Category";

			textCategory.Location = new Point(110, 3);
			textCategory.Name = "textCategory";
			textCategory.Size = new Size(181, 20);
			textCategory.TabIndex = 1;

			labelSubCategory.AutoSize = true;
			labelSubCategory.Location = new Point(3, 32);
			labelSubCategory.Name = "labelSubCategory";
			labelSubCategory.TabIndex = 2;
			labelSubCategory.Text = "Sub-category";

			textSubCategory.Location = new Point(110, 29);
			textSubCategory.Name = "textSubCategory";
			textSubCategory.Size = new Size(181, 20);
			textSubCategory.TabIndex = 3;

			labelDefaultValue.AutoSize = true;
			labelDefaultValue.Location = new Point(3, 58);
			labelDefaultValue.Name = "labelDefaultValue";
			labelDefaultValue.TabIndex = 4;
			labelDefaultValue.Text = "Default value";

			hotkeyDefaultValue.AllowInputDevices = false;
			hotkeyDefaultValue.AllowRightModifiers = true;
			hotkeyDefaultValue.Location = new Point(110, 55);
			hotkeyDefaultValue.Name = "hotkeyDefaultValue";
			hotkeyDefaultValue.Size = new Size(181, 20);
			hotkeyDefaultValue.TabIndex = 5;
			hotkeyDefaultValue.TextBackColor = SystemColors.Control;
			hotkeyDefaultValue.Tooltip = null;
			hotkeyDefaultValue.YesNo_WarningBeforeChanging = null;

			labelDescription.AutoSize = true;
			labelDescription.Location = new Point(3, 84);
			labelDescription.Name = "labelDescription";
			labelDescription.TabIndex = 6;
			labelDescription.Text = "Description of this Variable Keystroke";

			richDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			richDescription.Location = new Point(3, 100);
			richDescription.Name = "richDescription";
			richDescription.Size = new Size(388, 98);
			richDescription.TabIndex = 7;
			richDescription.Text = "";

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(richDescription);
			Controls.Add(labelDescription);
			Controls.Add(hotkeyDefaultValue);
			Controls.Add(labelDefaultValue);
			Controls.Add(textSubCategory);
			Controls.Add(labelSubCategory);
			Controls.Add(textCategory);
			Controls.Add(labelCategory);
			Name = "VariableKeystrokeLeafPage";
			Size = new Size(397, 205);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
