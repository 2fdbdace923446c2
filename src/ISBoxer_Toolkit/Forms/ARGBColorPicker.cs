/*
 * Dialog for picking an ARGB color: four NumericUpDowns from 0 to 255 are the only store of the
 * color, a text box shows it as AARRGGBB, and a ColorBox swatch shows it. Editing a number
 * refreshes the hex text and the swatch. Typing a parseable hex code while the box has focus
 * writes the four numbers back, and settingHexColor stops that write from rewriting the text being
 * typed. The Color property reads and writes the numbers directly; OK and Cancel close the form
 * with the matching DialogResult.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using ISBoxer_Toolkit.Controls;

    /// <summary>
    /// Shows a dialog to allow the user to pick a color including its alpha (opacity), as
    /// ColorPicker does for opaque colors
    /// </summary>
    public class ARGBColorPicker : Form
    {
        /// <summary>
        /// Whether we're in the middle of setting a hex color on the form or not
        /// </summary>
        private bool settingHexColor;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private ColorBox colorBox1;
        private Label labelHex;
        private Label labelAlpha;
        private Label labelRed;
        private Label labelGreen;
        private Label labelBlue;
        private NumericUpDown numericAlpha;
        private NumericUpDown numericRed;
        private NumericUpDown numericGreen;
        private NumericUpDown numericBlue;
        private TextBox textColor;
        private Button buttonCancel;
        private Button buttonOk;

        /// <summary>
        /// Initializes a new instance of ARGBColorPicker
        /// </summary>
        public ARGBColorPicker()
        {
            this.InitializeComponent();
            // Alpha is set to 255 before the handlers are attached, so nothing has refreshed yet;
            // this shows FF000000 and a black swatch.
            this.RefreshHexColor();
        }

        /// <summary>
        /// Gets a Hex representation (AARRGGBB) of the color being built by these controls
        /// </summary>
        private string Hex
        {
            get
            {
                // Each channel becomes two uppercase hex digits; e.g. alpha 255, red 16, green 0,
                // blue 171 gives FF1000AB.
                return ((uint)this.numericAlpha.Value).ToString("X2") + ((uint)this.numericRed.Value).ToString("X2") + ((uint)this.numericGreen.Value).ToString("X2") + ((uint)this.numericBlue.Value).ToString("X2");
            }
        }

        /// <summary>
        /// Gets or sets the color, alpha included
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Color
        {
            get
            {
                // The Maximum of 255 and the default Minimum of 0 keep each value in the byte
                // range that Color.FromArgb accepts.
                return Color.FromArgb((int)this.numericAlpha.Value, (int)this.numericRed.Value, (int)this.numericGreen.Value, (int)this.numericBlue.Value);
            }

            set
            {
                this.numericAlpha.Value = value.A;
                this.numericRed.Value = value.R;
                this.numericGreen.Value = value.G;
                this.numericBlue.Value = value.B;
                // Each assignment above refreshes through numeric_ValueChanged only if the value
                // changed; this call covers setting the color already shown.
                this.RefreshHexColor();
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // ShowDialog returns this value to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Refreshes the hex color code and the swatch from the ARGB values
        /// </summary>
        private void RefreshHexColor()
        {
            this.textColor.Text = this.Hex;
            this.colorBox1.BackColor = this.Color;
        }

        /// <summary>
        /// Handles a change of any of the four numbers
        /// </summary>
        private void numeric_ValueChanged(object sender, EventArgs e)
        {
            // Skipped while a typed hex code is being applied, so the text box keeps what the user
            // entered.
            if (!this.settingHexColor)
            {
                this.RefreshHexColor();
            }
        }

        /// <summary>
        /// Applies a user's entered hex color code (AARRGGBB) to the ARGB values
        /// </summary>
        private void textColor_TextChanged(object sender, EventArgs e)
        {
            // only for if the user is entering a new (valid) code
            if (this.textColor.Focused == false || this.settingHexColor)
            {
                return;
            }

            uint color;
            // HexNumber takes no "0x" prefix or sign. More than eight digits overflows uint and
            // fails, so the numbers stay unchanged. Shorter codes count as having leading zeros:
            // "FF00" gives alpha 0, red 0, green 255, blue 0.
            if (uint.TryParse(this.textColor.Text, NumberStyles.HexNumber, null, out color))
            {
                // Without this flag, each ValueChanged would rewrite the text mid-typing; e.g.
                // "ff" would become "000000FF".
                this.settingHexColor = true;
                this.numericAlpha.Value = (color >> 24) & 0xFF;
                this.numericRed.Value = (color >> 16) & 0xFF;
                this.numericGreen.Value = (color >> 8) & 0xFF;
                this.numericBlue.Value = color & 0xFF;
                // Needed here because the skipped refresh would otherwise have updated the swatch.
                this.colorBox1.BackColor = this.Color;
                this.settingHexColor = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The int array is the decimal's low, middle, high and flags words, so Maximum is 255;
        /// Minimum stays at its default of 0.
        /// </summary>
        private static NumericUpDown NewByteNumeric(string name, int y, int tabIndex)
        {
            NumericUpDown numeric = new NumericUpDown();
            ((ISupportInitialize)numeric).BeginInit();
            numeric.Location = new Point(45, y);
            numeric.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numeric.Name = name;
            numeric.Size = new Size(68, 20);
            numeric.TabIndex = tabIndex;
            ((ISupportInitialize)numeric).EndInit();
            return numeric;
        }

        private static Label NewLabel(string name, string text, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            // The label sits 2 pixels below its row's y so its text lines up with the numeric box
            // beside it.
            label.Location = new Point(3, y + 2);
            label.Name = name;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAlpha = NewLabel("labelAlpha", "Alpha", 7);
            this.labelRed = NewLabel("labelRed", "Red", 33);
            this.labelGreen = NewLabel("labelGreen", "Green", 59);
            this.labelBlue = NewLabel("labelBlue", "Blue", 85);
            this.labelHex = NewLabel("labelHex", "Hex", 117);
            this.numericAlpha = NewByteNumeric("numericAlpha", 7, 0);
            this.numericRed = NewByteNumeric("numericRed", 33, 1);
            this.numericGreen = NewByteNumeric("numericGreen", 59, 2);
            this.numericBlue = NewByteNumeric("numericBlue", 85, 3);
            this.textColor = new TextBox();
            this.colorBox1 = new ColorBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.numericAlpha.Value = 255;
            this.numericAlpha.ValueChanged += new EventHandler(this.numeric_ValueChanged);
            this.numericRed.ValueChanged += new EventHandler(this.numeric_ValueChanged);
            this.numericGreen.ValueChanged += new EventHandler(this.numeric_ValueChanged);
            this.numericBlue.ValueChanged += new EventHandler(this.numeric_ValueChanged);
            //
            // textColor
            //
            this.textColor.Location = new Point(45, 115);
            this.textColor.Name = "textColor";
            this.textColor.Size = new Size(68, 20);
            this.textColor.TabIndex = 4;
            this.textColor.TextChanged += new EventHandler(this.textColor_TextChanged);
            //
            // colorBox1
            //
            this.colorBox1.BorderStyle = BorderStyle.FixedSingle;
            this.colorBox1.Location = new Point(121, 111);
            this.colorBox1.Name = "colorBox1";
            this.colorBox1.Size = new Size(24, 24);
            this.colorBox1.TabIndex = 5;
            //
            // buttonOk
            //
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.Location = new Point(49, 141);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(36, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(91, 141);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(54, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // ARGBColorPicker
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(157, 170);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.colorBox1);
            this.Controls.Add(this.labelHex);
            this.Controls.Add(this.labelBlue);
            this.Controls.Add(this.labelGreen);
            this.Controls.Add(this.labelRed);
            this.Controls.Add(this.labelAlpha);
            this.Controls.Add(this.numericBlue);
            this.Controls.Add(this.numericGreen);
            this.Controls.Add(this.numericRed);
            this.Controls.Add(this.numericAlpha);
            this.Controls.Add(this.textColor);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ARGBColorPicker";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Color Picker";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
