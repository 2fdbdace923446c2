/*
 * Keeps a text style in four editors and redraws a preview label whenever one of them changes. The
 * TextStyle getter reads the editors into a new style, and the setter writes a style back into
 * them. Face, size and bold changes reach the preview through style_Changed. The colour swatch has
 * no change hook, so its click handler and the setter redraw the preview themselves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Edits a Click Bar text style (font face, size, bold, colour) and previews PreviewText in
	/// it. A click on the colour swatch opens the colour picker.
	/// </summary>
	public class TextStylePicker : UserControl
	{
		private IContainer components = null;
		private ComboBox comboFace;
		private NumericUpDown numericSize;
		private CheckBox checkBold;
		private ColorBox colorText;
		private Label labelPreview;

		public TextStylePicker()
		{
			this.InitializeComponent();
			// The face box keeps its default editable style, so a face name that is not installed
			// can still be shown and stored.
			foreach (FontFamily family in FontFamily.Families)
				this.comboFace.Items.Add(family.Name);
			// Runs the setter with a new default style, so the editors and preview start from it
			// rather than from the designer's values.
			this.TextStyle = new ClickBar.TextStyle();
		}

		public string PreviewText
		{
			get { return this.labelPreview.Text; }
			set { this.labelPreview.Text = value; }
		}

		/// <summary>
		/// The style shown; the getter builds a new style each time. Null shows the default style.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBar.TextStyle TextStyle
		{
			get
			{
				// The swatch's BackColor is the only place the chosen colour is kept.
				return new ClickBar.TextStyle()
				{
					Face = this.comboFace.Text,
					Size = (uint)this.numericSize.Value,
					Bold = this.checkBold.Checked,
					Color = new RGBColor() { Color = this.colorText.BackColor },
				};
			}
			set
			{
				ClickBar.TextStyle style = value ?? new ClickBar.TextStyle();
				this.comboFace.Text = style.Face;
				// NumericUpDown.Value throws outside Minimum..Maximum (1 to 200 here), so the size
				// is clamped first: 0 becomes 1 and 300 becomes 200.
				decimal size = style.Size;
				if (size < this.numericSize.Minimum) size = this.numericSize.Minimum;
				if (size > this.numericSize.Maximum) size = this.numericSize.Maximum;
				this.numericSize.Value = size;
				this.checkBold.Checked = style.Bold;
				// A style with no colour is shown as white.
				this.colorText.BackColor = style.Color == null ? Color.White : style.Color.Color;
				this.UpdatePreview();
			}
		}

		/// <summary>
		/// Draws the preview in the chosen face, size and colour. A face the system lacks falls
		/// back to the control's font.
		/// </summary>
		private void UpdatePreview()
		{
			Font font;
			try
			{
				// The size is taken as pixels, not points, so a style size of 12 draws text 12
				// pixels high.
				font = new Font(this.comboFace.Text, (float)this.numericSize.Value, this.checkBold.Checked ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
			}
			catch (ArgumentException)
			{
				font = new Font(this.Font, this.checkBold.Checked ? FontStyle.Bold : FontStyle.Regular);
			}
			this.labelPreview.Font = font;
			this.labelPreview.ForeColor = this.colorText.BackColor;
		}

		private void style_Changed(object sender, EventArgs e)
		{
			this.UpdatePreview();
		}

		private void colorText_MouseClick(object sender, MouseEventArgs e)
		{
			ColorPicker picker = new ColorPicker() { Color = this.colorText.BackColor };
			// When the dialog is cancelled, the swatch and preview stay unchanged.
			if (picker.ShowDialog(this) != DialogResult.OK)
				return;
			// Setting BackColor raises none of the handlers that redraw the preview, so
			// UpdatePreview is called directly.
			this.colorText.BackColor = picker.Color;
			this.UpdatePreview();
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
			this.comboFace = new ComboBox();
			this.numericSize = new NumericUpDown();
			this.checkBold = new CheckBox();
			this.colorText = new ColorBox();
			this.labelPreview = new Label();
			((ISupportInitialize)(this.numericSize)).BeginInit();
			this.SuspendLayout();
			// 
			// comboFace
			// 
			this.comboFace.FormattingEnabled = true;
			this.comboFace.Location = new Point(0, 0);
			this.comboFace.Name = "comboFace";
			this.comboFace.Size = new Size(130, 21);
			this.comboFace.TabIndex = 0;
			this.comboFace.TextChanged += new EventHandler(this.style_Changed);
			// 
			// numericSize
			// 
			this.numericSize.Location = new Point(134, 0);
			this.numericSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
			this.numericSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericSize.Name = "numericSize";
			this.numericSize.Size = new Size(45, 20);
			this.numericSize.TabIndex = 1;
			this.numericSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
			this.numericSize.ValueChanged += new EventHandler(this.style_Changed);
			// 
			// checkBold
			// 
			this.checkBold.AutoSize = true;
			this.checkBold.Location = new Point(185, 2);
			this.checkBold.Name = "checkBold";
			this.checkBold.Size = new Size(47, 17);
			this.checkBold.TabIndex = 2;
			this.checkBold.Text = "Bold";
			this.checkBold.UseVisualStyleBackColor = true;
			this.checkBold.CheckedChanged += new EventHandler(this.style_Changed);
			// 
			// colorText
			// 
			this.colorText.BorderStyle = BorderStyle.FixedSingle;
			this.colorText.Location = new Point(240, 0);
			this.colorText.Name = "colorText";
			this.colorText.Size = new Size(20, 20);
			this.colorText.TabIndex = 3;
			this.colorText.MouseClick += new MouseEventHandler(this.colorText_MouseClick);
			// 
			// labelPreview
			// 
			this.labelPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.labelPreview.BackColor = Color.Black;
			this.labelPreview.Location = new Point(0, 24);
			this.labelPreview.Name = "labelPreview";
			this.labelPreview.Size = new Size(284, 32);
			this.labelPreview.TabIndex = 4;
			this.labelPreview.Text = "ABC abc";
			this.labelPreview.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// TextStylePicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.labelPreview);
			this.Controls.Add(this.colorText);
			this.Controls.Add(this.checkBold);
			this.Controls.Add(this.numericSize);
			this.Controls.Add(this.comboFace);
			this.Name = "TextStylePicker";
			this.Size = new Size(284, 56);
			((ISupportInitialize)(this.numericSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
