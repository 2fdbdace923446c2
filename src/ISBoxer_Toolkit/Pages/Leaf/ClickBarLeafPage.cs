/*
 * Edits one click-bar config: its starting position as "X,Y" text, description, cell border colour
 * and size, and opacity. ResetChanges fills the controls from the config, and ApplyChanges copies
 * them back. Finish applies once the base check passes. Opacity is held only in a 0 to 255 numeric
 * control and is converted to and from the config's float Alpha through the Alpha property. The
 * colour box changes only the control until ApplyChanges runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	public class ClickBarLeafPage : ISBoxerPageBase
	{
		public ISBoxer_Toolkit.Configs.ClickBar ClickBar { get; private set; }


		/// <summary>
		/// cbar must not be null, because ResetChanges reads it without a check.
		/// </summary>
		public ClickBarLeafPage(ISBoxer_Toolkit.Configs.ClickBar cbar)
		{
			this.ClickBar = cbar;

			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			// Load in whatever's needed.
			this.labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.ClickBar);
			ResetChanges();
		}


		#region House-keeping
		private void OnUndo(object sender, EventArgs e)
		{
			this.ResetChanges();
		}

		private void OnApply(object sender, EventArgs e)
		{
			this.ApplyChanges();
		}
		#endregion


		#region Properties
		// Opacity (alpha channel), 0 to 255
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Opacity
		{
			get { return (int)this.numericOpacity.Value; }
			set {
				try
				{
					// Clamping keeps the value inside the control's 0 to 255 range. Any remaining
					// exception from setting it is swallowed, which leaves the old value in place.
					if (value < 0) value = 0;
					if (value > 255) value = 255;
					this.numericOpacity.Value = value;
				}
				catch { }
			}
		}
		// Cell border size, 0 to 255
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CellBorderSize
		{
			get { return (int)this.numericCellBorder.Value; }
			set
			{
				try
				{
					if (value < 0) value = 0;
					if (value > 255) value = 255;
					this.numericCellBorder.Value = value;
				}
				catch { }
			}
		}
		// Opacity as a float from 0 to 1
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float Alpha
		{
			get
			{
				// 255 reads as 1.0 and 0 as 0.0, so the config sees opacity as a fraction.
				return this.Opacity / 255.0f;
			}
			set
			{
				// Rounds to the nearest step: 0.5 becomes 128, which reads back as about 0.502.
				// Out-of-range floats are clamped by Opacity.
				this.Opacity = (int)Math.Round(value * 255.0f);
			}
		}
		// Cell border color of this ClickBar.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private System.Drawing.Color CellBorderColor
		{
			get { return this.colorButtonBackground.BackColor; }
			set { this.colorButtonBackground.BackColor = value; }
		}
		// Location of this ClickBar
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private Point ClickBarLocation
		{
			// Reads and writes the config's X and Y directly, so setting this property changes the
			// config at once, not just a control.
			get { return new Point(ClickBar.X, ClickBar.Y); }
			set { ClickBar.X = value.X; ClickBar.Y = value.Y; }
		}
		#endregion


		#region Save/Load
		// Sets visual controls to config's settings.
		public override void ResetChanges()
		{
			// Simple stuff
			this.textPosition.Text = PointToString(this.ClickBarLocation);
			this.richDescription.Text = this.ClickBar.Description;

			// Slightly more complicated stuff
			if (ClickBar.CellBorder_Color == null)
				this.CellBorderColor = Color.Transparent;
			else
				this.CellBorderColor = ClickBar.CellBorder_Color.Color;
			// Passing through Alpha rounds and clamps the float: 1.0 becomes 255, and 1.2 gives
			// 306, which is clamped to 255.
			this.Alpha = this.ClickBar.Alpha;
			// Stored border sizes above 255 are clamped, so a stored 300 shows as 255 and is saved
			// back as 255 on the next apply.
			this.CellBorderSize = (int)this.ClickBar.CellBorder;
		}
		// Sets config's settings to viusal controls' settings.
		public override void ApplyChanges()
		{
			// Simple stuff
			this.ClickBarLocation = StringToPoint(this.textPosition.Text);
			// The position was parsed just above, and unparsable text stores 0,0.
			this.ClickBar.Description = this.richDescription.Text;

			// Slightly more complicated stuff
			ClickBar.CellBorder_Color = new ISBoxer_Toolkit.Configs.RGBColor() { Color = CellBorderColor };
			// The border colour line above always stores a new object, even when the box shows
			// Transparent, so a null border colour becomes a colour after any apply. Opacity is
			// stored as Opacity/255, e.g. 128 gives about 0.502.
			this.ClickBar.Alpha = this.Alpha;
			this.ClickBar.CellBorder = (uint)this.CellBorderSize;
		}
		// Called when the page is being closed, returns true if OK
		public override bool Finish()
		{
			if (!base.Finish())
				return false;
			this.ApplyChanges();
			return true;
		}
		#endregion


		#region Coordinate&String conversions
		private static string PointToString(Point Point)
		{
			// Uses the default integer format, so a negative position gives text such as -5,20,
			// which StringToPoint parses back.
			return Point.X.ToString() + "," + Point.Y.ToString();
		}

		private static Point StringToPoint(string str)
		{
			try
			{
				string[] Tokens = str.Split(',');
				// Exactly two parts are needed: "12,34" gives (12,34), while "12", "1,2,3" or
				// "a,b" all end at (0,0), a parse failure being caught.
				if (Tokens.Length == 2)
					return new Point(int.Parse(Tokens[0]), int.Parse(Tokens[1]));
			}
			catch { }
			return new Point();
		}
		#endregion


		#region Color things

		private void colorButtonBackground_MouseClick(object sender, EventArgs e)
		{
			using (ISBoxer_Toolkit.Forms.ColorPicker Picker = new ISBoxer_Toolkit.Forms.ColorPicker()
			{
				Color = CellBorderColor
			})
			{
				// The using block disposes the picker whether or not the dialog is accepted, and
				// cancelling keeps the current colour.
				if (Picker.ShowDialog() == DialogResult.OK)
					this.CellBorderColor = Picker.Color;
			}
		}
		#endregion


		#region Designer Related Code / Component Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericCellBorder = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.numericOpacity = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.textPosition = new System.Windows.Forms.TextBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.colorButtonBackground = new ISBoxer_Toolkit.Controls.ColorBox();
			this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericCellBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericOpacity)).BeginInit();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(263, 36);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(83, 13);
			this.label6.TabIndex = 39;
			this.label6.Text = "Cell border color";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(267, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(78, 13);
			this.label3.TabIndex = 37;
			this.label3.Text = "Cell border size";
			// 
			// numericCellBorder
			// 
			this.numericCellBorder.Location = new System.Drawing.Point(352, 8);
			this.numericCellBorder.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numericCellBorder.Name = "numericCellBorder";
			this.numericCellBorder.Size = new System.Drawing.Size(50, 20);
			this.numericCellBorder.TabIndex = 36;
			this.numericCellBorder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 34);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(79, 13);
			this.label5.TabIndex = 35;
			this.label5.Text = "Opacity (0-255)";
			// 
			// numericOpacity
			// 
			this.numericOpacity.Location = new System.Drawing.Point(100, 31);
			this.numericOpacity.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numericOpacity.Name = "numericOpacity";
			this.numericOpacity.Size = new System.Drawing.Size(50, 20);
			this.numericOpacity.TabIndex = 34;
			this.numericOpacity.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(83, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "Starting Position";
			// 
			// textPosition
			// 
			this.textPosition.Location = new System.Drawing.Point(100, 5);
			this.textPosition.Name = "textPosition";
			this.textPosition.Size = new System.Drawing.Size(82, 20);
			this.textPosition.TabIndex = 10;
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(13, 74);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(136, 13);
			this.labelDescription.TabIndex = 1;
			this.labelDescription.Text = "Description of this Click Bar";
			// 
			// colorButtonBackground
			// 
			this.colorButtonBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorButtonBackground.Location = new System.Drawing.Point(352, 34);
			this.colorButtonBackground.Name = "colorButtonBackground";
			this.colorButtonBackground.Size = new System.Drawing.Size(49, 20);
			this.colorButtonBackground.TabIndex = 38;
			this.colorButtonBackground.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorButtonBackground_MouseClick);
			// 
			// richDescription
			// 
			this.richDescription.Location = new System.Drawing.Point(13, 90);
			this.richDescription.Name = "richDescription";
			this.richDescription.Size = new System.Drawing.Size(388, 98);
			this.richDescription.TabIndex = 0;
			this.richDescription.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(156, 34);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(78, 13);
			this.label4.TabIndex = 40;
			this.label4.Text = "0 = transparent";
			// 
			// ClickBarLeafPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.colorButtonBackground);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericCellBorder);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numericOpacity);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textPosition);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.richDescription);
			this.Name = "ClickBarLeafPage";
			this.Size = new System.Drawing.Size(414, 199);
			((System.ComponentModel.ISupportInitialize)(this.numericCellBorder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericOpacity)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private ISBoxer_Toolkit.Controls.RichTextBoxAuto richDescription;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textPosition;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numericOpacity;
		private System.Windows.Forms.NumericUpDown numericCellBorder;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private ISBoxer_Toolkit.Controls.ColorBox colorButtonBackground;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.IContainer components;
#endregion
	}
}
