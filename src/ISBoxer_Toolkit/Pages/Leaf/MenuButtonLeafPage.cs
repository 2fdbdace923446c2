/*
 * Edits one menu button through pairs of a check box and a value control. ResetChanges copies each
 * Button field into its controls. ApplyChanges writes them back and turns each unchecked box into
 * that field's unset value: null, or -1 for numbers. The constructor stores the button and node,
 * builds the controls, lists the modes and then resets, so the page opens on the Button's current
 * values. After an apply, the node's label is rebuilt from its index and the updated Button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.TreeNodes;
using Button = ISBoxer_Toolkit.Configs.MenuMan.Button;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Page for one button of a Menu Button Set: its text, when its Actions run, and the look that
	/// overrides the Menu Template (colours, opacity, border, images, font). An unchecked box
	/// leaves that part to the template.
	/// </summary>
	public class MenuButtonLeafPage : EditorPageBase
	{
		private IContainer components;
		private Label labelText;
		private TextBox textButtonText;
		private Label labelMode;
		private ComboBox comboMode;
		private CheckBox checkBackgroundColor;
		private ColorBox colorButtonBackground;
		private CheckBox checkOpacity;
		private NumericUpDown numericOpacity;
		private CheckBox checkBorderColor;
		private ColorBox colorButtonBorder;
		private CheckBox checkBorderSize;
		private NumericUpDown numericButtonBorder;
		private CheckBox checkImages;
		private ClickBarImageSelectCombo comboButtonBackgroundImage;
		private ClickBarImageSelectCombo comboButtonHoverImage;
		private ClickBarImageSelectCombo comboButtonPressedImage;
		private CheckBox checkTextStyle;
		private TextStylePicker textStylePicker1;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Button Button { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public MenuButtonLeafPage(ISBoxerTreeNode tn, Button button)
		{
			ISBoxerTreeNode = tn;
			Button = button;
			InitializeComponent();

			// Every ActionMode value is listed, so ResetChanges can select b.Mode by value.
			foreach (ActionMode mode in Enum.GetValues(typeof(ActionMode)))
				comboMode.Items.Add(mode);

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			Button b = Button;
			textButtonText.Text = b.Text ?? string.Empty;
			comboMode.SelectedItem = b.Mode;

			checkBackgroundColor.Checked = b.BackgroundColor != null;
			// An unset colour shows opaque black as the picker's starting value.
			colorButtonBackground.BackColor = b.BackgroundColor != null ? b.BackgroundColor.Color : Color.FromArgb(255, 0, 0, 0);

			// Alpha is -1 when unset, otherwise 0..1, shown as 0..255.
			checkOpacity.Checked = b.Alpha >= 0;
			// For example, Alpha 0.5 gives (int)127.5 = 127. Values above 1 clamp to 255, so the
			// NumericUpDown, whose Maximum is 255, is never given an out-of-range Value.
			numericOpacity.Value = b.Alpha >= 0 ? Math.Max(0, Math.Min(255, (int)(b.Alpha * 255))) : 255;

			checkBorderColor.Checked = b.BorderColor != null;
			colorButtonBorder.BackColor = b.BorderColor != null ? b.BorderColor.Color : Color.FromArgb(255, 255, 255, 255);

			checkBorderSize.Checked = b.Border >= 0;
			// The value is clamped to the control's Maximum of 100 for the same reason, and an
			// unset border shows 1. If applied, a border above 100 is written back as 100.
			numericButtonBorder.Value = b.Border >= 0 ? Math.Min(b.Border, (int)numericButtonBorder.Maximum) : 1;

			checkImages.Checked = b.UseImages;
			comboButtonBackgroundImage.RefreshImages(b.Image);
			comboButtonHoverImage.RefreshImages(b.ImageHover);
			comboButtonPressedImage.RefreshImages(b.ImagePressed);

			// The font counts as set when any of its fields is set; unset fields show the defaults.
			checkTextStyle.Checked = b.FontBold >= 0 || b.FontColor != null || !string.IsNullOrEmpty(b.FontName) || b.FontSize >= 1;
			// FontBold is tri-state: only 1 shows as bold, while 0 and -1 both show as not bold. A
			// FontSize of 0 or less shows 12.
			textStylePicker1.TextStyle = new ClickBar.TextStyle()
			{
				Bold = b.FontBold == 1,
				Size = (uint)(b.FontSize > 0 ? b.FontSize : 12),
				Face = !string.IsNullOrEmpty(b.FontName) ? b.FontName : "Tahoma",
				Color = b.FontColor != null ? b.FontColor : new RGBColor() { Color = Color.White },
			};
		}

		public override void ApplyChanges()
		{
			Button b = Button;
			// An empty box stores null rather than an empty string.
			b.Text = string.IsNullOrEmpty(textButtonText.Text) ? null : textButtonText.Text;
			// Mode is left unchanged when nothing is selected, for example when b.Mode matched no
			// listed item.
			if (comboMode.SelectedItem != null)
				b.Mode = (ActionMode)comboMode.SelectedItem;

			b.BackgroundColor = checkBackgroundColor.Checked ? new ARGBColor() { Color = colorButtonBackground.BackColor } : null;
			// For example, 255 becomes 1.0. The value -1 marks the opacity as unset, matching the
			// test in ResetChanges.
			b.Alpha = checkOpacity.Checked ? ((float)numericOpacity.Value) / 255.0f : -1;
			b.BorderColor = checkBorderColor.Checked ? new ARGBColor() { Color = colorButtonBorder.BackColor } : null;
			b.Border = checkBorderSize.Checked ? (int)numericButtonBorder.Value : -1;

			// Images are kept only while the box is ticked. Unticking clears all three, so none
			// remain while UseImages is false.
			if (checkImages.Checked)
			{
				b.UseImages = true;
				b.Image = comboButtonBackgroundImage.SelectedImage;
				b.ImageHover = comboButtonHoverImage.SelectedImage;
				b.ImagePressed = comboButtonPressedImage.SelectedImage;
			}
			else
			{
				b.UseImages = false;
				b.Image = null;
				b.ImageHover = null;
				b.ImagePressed = null;
			}

			if (checkTextStyle.Checked)
			{
				// A ticked font writes all four fields, so the next reset sees the font as set and
				// shows these values.
				ClickBar.TextStyle ts = textStylePicker1.TextStyle;
				b.FontName = ts.Face;
				b.FontSize = (int)ts.Size;
				b.FontBold = ts.Bold ? 1 : 0;
				b.FontColor = new ARGBColor() { Color = ts.Color.Color };
			}
			else
			{
				// These are exactly the values that the font test in ResetChanges treats as unset.
				b.FontName = null;
				b.FontSize = -1;
				b.FontBold = -1;
				b.FontColor = null;
			}

			// The label is recomputed from the node's position and the new values, so edits show
			// in the tree.
			if (ISBoxerTreeNode != null)
				ISBoxerTreeNode.Text = MenuButtonSetLeafPanel.ButtonText(ISBoxerTreeNode.Index, b);
		}

		void colorButtonBackground_MouseClick(object sender, MouseEventArgs e)
		{
			using (ARGBColorPicker f = new ARGBColorPicker() { Color = colorButtonBackground.BackColor })
			{
				// Cancel leaves the colour and check box as they were. Choosing a colour ticks the
				// box, because a colour only takes effect when its box is checked.
				if (f.ShowDialog() != DialogResult.OK) return;
				colorButtonBackground.BackColor = f.Color;
				checkBackgroundColor.Checked = true;
			}
		}

		void colorButtonBorder_MouseClick(object sender, MouseEventArgs e)
		{
			using (ARGBColorPicker f = new ARGBColorPicker() { Color = colorButtonBorder.BackColor })
			{
				if (f.ShowDialog() != DialogResult.OK) return;
				colorButtonBorder.BackColor = f.Color;
				checkBorderColor.Checked = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds an auto-sized check box at the given position.
		/// </summary>
		private static CheckBox NewCheck(string name, string text, int x, int y, int tabindex)
		{
			return new CheckBox() { AutoSize = true, Location = new Point(x, y), Name = name, TabIndex = tabindex, Text = text, UseVisualStyleBackColor = true };
		}

		/// <summary>
		/// Every image combo has x = 150 and a 200×21 size; only y and the tab order differ.
		/// </summary>
		private static ClickBarImageSelectCombo NewImageCombo(string name, int y, int tabindex)
		{
			return new ClickBarImageSelectCombo() { Location = new Point(150, y), Name = name, Size = new Size(200, 21), TabIndex = tabindex };
		}

		/// <summary>
		/// Layout is suspended while the controls are created and added, and performed once at the
		/// end.
		/// </summary>
		private void InitializeComponent()
		{
			labelText = new Label() { AutoSize = true, Location = new Point(3, 6), Name = "labelText", TabIndex = 0, Text = "Button text" };
			textButtonText = new TextBox() { Location = new Point(150, 3), Name = "textButtonText", Size = new Size(200, 20), TabIndex = 1 };
			labelMode = new Label() { AutoSize = true, Location = new Point(3, 32), Name = "labelMode", TabIndex = 2, Text = "Run the Actions" };
			comboMode = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true, Location = new Point(150, 29), Name = "comboMode", Size = new Size(120, 21), TabIndex = 3 };
			checkBackgroundColor = NewCheck("checkBackgroundColor", "Background colour", 6, 58, 4);
			colorButtonBackground = new ColorBox() { BorderStyle = BorderStyle.FixedSingle, Location = new Point(150, 56), Name = "colorButtonBackground", Size = new Size(49, 20), TabIndex = 5 };
			checkOpacity = NewCheck("checkOpacity", "Opacity (0-255)", 6, 84, 6);
			numericOpacity = new NumericUpDown() { Location = new Point(150, 82), Maximum = new decimal(new int[] { 255, 0, 0, 0 }), Name = "numericOpacity", Size = new Size(60, 20), TabIndex = 7 };
			checkBorderColor = NewCheck("checkBorderColor", "Border colour", 6, 110, 8);
			colorButtonBorder = new ColorBox() { BorderStyle = BorderStyle.FixedSingle, Location = new Point(150, 108), Name = "colorButtonBorder", Size = new Size(49, 20), TabIndex = 9 };
			checkBorderSize = NewCheck("checkBorderSize", "Border size", 6, 136, 10);
			numericButtonBorder = new NumericUpDown() { Location = new Point(150, 134), Maximum = new decimal(new int[] { 100, 0, 0, 0 }), Name = "numericButtonBorder", Size = new Size(60, 20), TabIndex = 11 };
			checkImages = NewCheck("checkImages", "Images (normal, hover, pressed)", 6, 162, 12);
			comboButtonBackgroundImage = NewImageCombo("comboButtonBackgroundImage", 160, 13);
			comboButtonHoverImage = NewImageCombo("comboButtonHoverImage", 186, 14);
			comboButtonPressedImage = NewImageCombo("comboButtonPressedImage", 212, 15);
			checkTextStyle = NewCheck("checkTextStyle", "Font", 6, 240, 16);
			textStylePicker1 = new TextStylePicker();
			SuspendLayout();

			colorButtonBackground.MouseClick += new MouseEventHandler(colorButtonBackground_MouseClick);
			colorButtonBorder.MouseClick += new MouseEventHandler(colorButtonBorder_MouseClick);

			textStylePicker1.Location = new Point(150, 238);
			textStylePicker1.Name = "textStylePicker1";
			textStylePicker1.PreviewText = "Button";
			textStylePicker1.Size = new Size(250, 60);
			textStylePicker1.TabIndex = 17;

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(textStylePicker1);
			Controls.Add(checkTextStyle);
			Controls.Add(comboButtonPressedImage);
			Controls.Add(comboButtonHoverImage);
			Controls.Add(comboButtonBackgroundImage);
			Controls.Add(checkImages);
			Controls.Add(numericButtonBorder);
			Controls.Add(checkBorderSize);
			Controls.Add(colorButtonBorder);
			Controls.Add(checkBorderColor);
			Controls.Add(numericOpacity);
			Controls.Add(checkOpacity);
			Controls.Add(colorButtonBackground);
			Controls.Add(checkBackgroundColor);
			Controls.Add(comboMode);
			Controls.Add(labelMode);
			Controls.Add(textButtonText);
			Controls.Add(labelText);
			Name = "MenuButtonLeafPage";
			Size = new Size(410, 305);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
