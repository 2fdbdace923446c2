namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using ISBoxer_Toolkit.Controls;

    /// <summary>
    /// Shows a dialog to allow the user to pick a color
    /// </summary>
    public class ColorPicker : Form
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
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private NumericUpDown numericBlue;
        private NumericUpDown numericGreen;
        private NumericUpDown numericRed;
        private TextBox textColor;
        private Button buttonCancel;
        private Button buttonOk;

        /// <summary>
        /// Initializes a new instance of ColorPicker
        /// </summary>
        public ColorPicker()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the red amount of the color being picked
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public uint Red
        {
            get
            {
                // The numerics range from 0 to 255, so the cast cannot go negative or exceed a
                // byte.
                return (uint)this.numericRed.Value;
            }

            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException for values above its Maximum of
                // 255. A changed value raises ValueChanged, which refreshes the hex text unless
                // settingHexColor is set.
                this.numericRed.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the green amount of the color being picked
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public uint Green 
        {
            get
            {
                return (uint)this.numericGreen.Value;
            }

            set
            {
                this.numericGreen.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the blue amount of the color being picked
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public uint Blue 
        {
            get
            {
                return (uint)this.numericBlue.Value;
            }

            set
            {
                this.numericBlue.Value = value;
            }
        }

        /// <summary>
        /// Gets a Hex representation (RRGGBB) of the color being built by these controls
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Hex 
        {
            get
            {
                string hex = string.Empty;
                // X2 pads each channel to two uppercase digits: red 10, green 255, blue 0 gives
                // "0AFF00".
                hex += this.Red.ToString("X2");
                hex += this.Green.ToString("X2");
                hex += this.Blue.ToString("X2");
                return hex;
            }
        }

        /// <summary>
        /// Gets or sets the controls color
        /// </summary>
        public Color Color
        {
            get
            {
                // The three-argument FromArgb makes the colour fully opaque; the setter likewise
                // ignores the alpha of an assigned Color.
                return Color.FromArgb((int)this.Red, (int)this.Green, (int)this.Blue);
            }

            set
            {
                // Each assignment that changes a value refreshes through ValueChanged. The
                // explicit refresh below still runs when none changed, since ValueChanged fires
                // only on a change.
                this.Red = value.R;
                this.Blue = value.B;
                this.Green = value.G;
                this.RefreshHexColor();
            }
        }

        /// <summary>
        /// Accepts the picked color and closes the dialog
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancels the user's custom color code entry
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Refreshes the hex color code based on the provided RGB values
        /// </summary>
        private void RefreshHexColor()
        {
            this.textColor.Text = this.Hex;
            this.colorBox1.BackColor = this.Color;
        }

        /// <summary>
        /// Handles the Red Value changed event
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void numericRed_ValueChanged(object sender, EventArgs e)
        {
            // Skipped while a typed hex code is being applied, so the text box keeps what the user
            // entered.
            if (!this.settingHexColor)
            {
                this.RefreshHexColor();
            }
        }

        /// <summary>
        /// Handles the Green Value changed event
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void numericGreen_ValueChanged(object sender, EventArgs e)
        {
            if (!this.settingHexColor)
            {
                this.RefreshHexColor();
            }
        }

        /// <summary>
        /// Handles the Blue Value changed event
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void numericBlue_ValueChanged(object sender, EventArgs e)
        {
            if (!this.settingHexColor)
            {
                this.RefreshHexColor();
            }
        }

        /// <summary>
        /// Applies a user's entered hex color code to the RGB values
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void textColor_TextChanged(object sender, EventArgs e)
        {
            //only for if the user is entering a new (valid) range
            if (this.textColor.Focused == false)
            {
                // Writes from RefreshHexColor normally happen while the text box is unfocused, so
                // they stop here rather than being parsed back into the numerics.
                return;
            }

            if (this.settingHexColor)
            {
                return;
            }

            uint color;
            // HexNumber accepts bare hex digits without a "#" or "0x" prefix. Empty, invalid or
            // longer-than-eight-digit text fails and leaves the values as they were. Short input
            // is right-aligned: "FF" gives red 0, green 0, blue 255.
            if (uint.TryParse(this.textColor.Text, NumberStyles.HexNumber, null, out color))
            {
                // The flag stops the numerics' ValueChanged handlers from rewriting the text
                // mid-edit; typing "FF" would otherwise be replaced by "0000FF".
                this.settingHexColor = true;
                // The masks keep each channel within the numerics' 0 to 255 range and drop digits
                // above the sixth: "1FF8000" gives red FF, green 80, blue 00.
                this.Red = (color >> 16) & 0xFF;
                this.Green = (color >> 8) & 0xFF;
                this.Blue = color & 0xFF;
                // Set directly because RefreshHexColor is suppressed here, which also leaves the
                // user's text untouched.
                this.colorBox1.BackColor = Color.FromArgb((int)this.Red, (int)this.Green, (int)this.Blue);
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label10 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.numericBlue = new NumericUpDown();
            this.numericGreen = new NumericUpDown();
            this.numericRed = new NumericUpDown();
            this.textColor = new TextBox();
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.colorBox1 = new ColorBox();
            ((ISupportInitialize)(this.numericBlue)).BeginInit();
            ((ISupportInitialize)(this.numericGreen)).BeginInit();
            ((ISupportInitialize)(this.numericRed)).BeginInit();
            this.SuspendLayout();
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 94);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 26;
            this.label10.Text = "Hex";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 61);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 13);
            this.label9.TabIndex = 25;
            this.label9.Text = "Blue";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 35);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "Green";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(27, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "Red";
            //
            // numericBlue
            //
            this.numericBlue.Location = new System.Drawing.Point(45, 59);
            this.numericBlue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericBlue.Name = "numericBlue";
            this.numericBlue.Size = new System.Drawing.Size(68, 20);
            this.numericBlue.TabIndex = 22;
            this.numericBlue.ValueChanged += new EventHandler(this.numericBlue_ValueChanged);
            //
            // numericGreen
            //
            this.numericGreen.Location = new System.Drawing.Point(45, 33);
            this.numericGreen.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericGreen.Name = "numericGreen";
            this.numericGreen.Size = new System.Drawing.Size(68, 20);
            this.numericGreen.TabIndex = 21;
            this.numericGreen.ValueChanged += new EventHandler(this.numericGreen_ValueChanged);
            //
            // numericRed
            //
            this.numericRed.Location = new System.Drawing.Point(45, 7);
            this.numericRed.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericRed.Name = "numericRed";
            this.numericRed.Size = new System.Drawing.Size(68, 20);
            this.numericRed.TabIndex = 20;
            this.numericRed.ValueChanged += new EventHandler(this.numericRed_ValueChanged);
            //
            // textColor
            //
            this.textColor.Location = new System.Drawing.Point(45, 91);
            this.textColor.Name = "textColor";
            this.textColor.Size = new System.Drawing.Size(68, 20);
            this.textColor.TabIndex = 19;
            this.textColor.TextChanged += new EventHandler(this.textColor_TextChanged);
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(91, 115);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(54, 23);
            this.buttonCancel.TabIndex = 29;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // buttonOk
            //
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(49, 115);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(36, 23);
            this.buttonOk.TabIndex = 28;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // colorBox1
            //
            this.colorBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorBox1.Location = new System.Drawing.Point(121, 87);
            this.colorBox1.Name = "colorBox1";
            this.colorBox1.Size = new System.Drawing.Size(24, 24);
            this.colorBox1.TabIndex = 27;
            //
            // ColorPicker
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(157, 144);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.colorBox1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericBlue);
            this.Controls.Add(this.numericGreen);
            this.Controls.Add(this.numericRed);
            this.Controls.Add(this.textColor);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ColorPicker";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ColorPicker";
            ((System.ComponentModel.ISupportInitialize)(this.numericBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
