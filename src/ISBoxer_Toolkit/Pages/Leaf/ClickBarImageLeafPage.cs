/*
 * Edits one click-bar image config through a Windows Forms page. ResetChanges copies the config's
 * filename, border, transparency key, mask colour and crop rectangle into the controls, and
 * ApplyChanges writes them back. The constructor loads the controls once and adds a context menu
 * whose Undo and Apply items call those two methods. Finish checks the crop bounds before
 * applying, so a crop with zero or negative size is not stored on that path. The browse button and
 * the two colour boxes only change controls; nothing reaches the config until ApplyChanges runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	public class ClickBarImageLeafPage : ISBoxerPageBase
	{
		public ISBoxer_Toolkit.Configs.ClickBar.Image ClickBarImage { get; private set; }

		/// <summary>
		/// ResetChanges reads the controls, so it has to run after InitializeComponent has created
		/// them. A null image is tolerated because both load and save return early on it.
		/// </summary>
		public ClickBarImageLeafPage(ISBoxer_Toolkit.Configs.ClickBar.Image image)
		{
			this.ClickBarImage = image;

			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			// Load in whatever's needed.
			ResetChanges();

			// Create context menu.
			ContextMenuStrip CMS = new ContextMenuStrip();
			CMS.Items.Add(Localizers.Menus.UndoPage, null, this.OnUndo);
			// Unlike Finish, this path applies the crop values without checking them first.
			CMS.Items.Add(Localizers.Menus.ApplyPage, null, this.OnApply);
			this.ContextMenuStrip = CMS;
		}

		private void OnUndo(object sender, EventArgs e)
		{
			this.ResetChanges();
		}

		private void OnApply(object sender, EventArgs e)
		{
			this.ApplyChanges();
		}

		// Sets visual controls to config's settings.
		public override void ResetChanges()
		{
			if (this.ClickBarImage == null)
				return;
			this.textFilename.Text = this.ClickBarImage.Filename;
			this.numericBorder.Value = this.ClickBarImage.Border;

			// Deal with the Transparency settings
			if (this.ClickBarImage.ColorKey != null)
			{
				// A transparency color is picked
				this.checkTransparency.Checked = true;
				this.colorBoxTransparency.BackColor = this.ClickBarImage.ColorKey.Color;
			}
			else
			{
				this.checkTransparency.Checked = false;
				// With no key set, the box shows fully transparent black. That colour is only read
				// back by ApplyChanges while the checkbox is ticked.
				this.colorBoxTransparency.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			}

			// Deal with the Mask settings
			if (this.ClickBarImage.ColorMask != null)
			{
				// A mask color is picked
				this.checkMask.Checked = true;
				this.colorBoxMask.BackColor = this.ClickBarImage.ColorMask.Color;
			}
			else
			{
				this.checkMask.Checked = false;
				// With the mask off, the box shows opaque white. As with the key, ApplyChanges
				// ignores this colour while the box is unchecked.
				this.colorBoxMask.BackColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
			}

			// Crop data
			Rectangle Bounds = this.ClickBarImage.Crop;
			// An empty rectangle means no crop, and the four bound controls then keep whatever
			// values they already held.
			if (Bounds.IsEmpty)
			{
				this.checkCrop.Checked = false;
			}
			else
			{
				this.checkCrop.Checked = true;
				// The controls hold edges, not sizes: a crop of X 10, Y 20, width 100, height 50
				// shows Left 10, Top 20, Right 110, Bottom 70, within the controls' range of
				// -65500 to 65500. ApplyChanges turns these back into width Right-Left and height
				// Bottom-Top, giving the same rectangle.
				this.numericBoundsBottom.Value = Bounds.Bottom;
				this.numericBoundsTop.Value = Bounds.Top;
				this.numericBoundsLeft.Value = Bounds.Left;
				this.numericBoundsRight.Value = Bounds.Right;
			}
		}
		// Sets config's settings to viusal controls' settings.
		public override void ApplyChanges()
		{
			if (this.ClickBarImage == null)
				return;

			this.ClickBarImage.Filename = this.textFilename.Text;
			this.ClickBarImage.Border = (uint)this.numericBorder.Value;

			// Each apply builds a new colour object from the box's colour, and unticking stores
			// null to mean no mask.
			if (checkMask.Checked)
				this.ClickBarImage.ColorMask = new ISBoxer_Toolkit.Configs.ARGBColor() { Color = colorBoxMask.BackColor };
			else
				this.ClickBarImage.ColorMask = null;

			if (checkTransparency.Checked)
				this.ClickBarImage.ColorKey = new ISBoxer_Toolkit.Configs.ARGBColor() { Color = colorBoxTransparency.BackColor };
			else
				this.ClickBarImage.ColorKey = null;


			// Cropping logic
			if (checkCrop.Checked)
				this.ClickBarImage.Crop = new Rectangle((int)this.numericBoundsLeft.Value, (int)this.numericBoundsTop.Value, (int)(this.numericBoundsRight.Value - this.numericBoundsLeft.Value), (int)(this.numericBoundsBottom.Value - this.numericBoundsTop.Value));
			else
				this.ClickBarImage.Crop = Rectangle.Empty;
		}
		// Called when the page is being closed, returns true if OK
		public override bool Finish()
		{
			// The base check runs first; if it refuses, nothing is validated or applied.
			if (!base.Finish())
				return false;

			if (checkCrop.Checked)
			{
				// Equal or reversed edges would give a width or height of zero or less, e.g. Left
				// 50 and Right 50 gives width 0. Returning false before ApplyChanges leaves the
				// config with its previous values.
				if (numericBoundsRight.Value <= numericBoundsLeft.Value
					|| numericBoundsBottom.Value <= numericBoundsTop.Value
					)
				{
					System.Windows.Forms.MessageBox.Show("Crop setting is invalid and would result an image with zero size, so you couldn't see it! Please make sure the bottom-most pixel is greater than the top-most, and the right-most pixel is greater than the left-most.");
					return false;
				}
			}

			this.ApplyChanges();
			return true;
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			System.IO.FileInfo FileInfo;

			// Attempt to set the browse dialog to the current settings
			try
			{
				// FileInfo throws on an empty or malformed path, which sends control to the
				// fallback folders below.
				FileInfo = new System.IO.FileInfo(this.textFilename.Text);
			}
			catch
			{
				try
				{
					// The trailing backslash makes Name empty and DirectoryName the folder itself,
					// so the dialog opens in that folder with no file preselected.
					if (string.IsNullOrEmpty(Program.GlobalSettings.LastImagePath))
						FileInfo = new System.IO.FileInfo(Program.ISBoxerPath + "\\");
					else
						FileInfo = new System.IO.FileInfo(Program.GlobalSettings.LastImagePath + "\\");
				}
				catch
				{
					FileInfo = new System.IO.FileInfo(Program.ISBoxerPath + "\\");
				}
			}


			// Show a file browse dialog
			OpenFileDialog OFD = new OpenFileDialog()
			{
				FileName = FileInfo.Name,
				InitialDirectory = FileInfo.DirectoryName,
				RestoreDirectory = true
			};
			if (OFD.ShowDialog() == DialogResult.OK)
			{
				// Alter our settings
				FileInfo = new System.IO.FileInfo(OFD.FileName);
				// Storing the folder lets the next browse start there when the text box holds no
				// usable path.
				Program.GlobalSettings.LastImagePath = FileInfo.DirectoryName;
				this.textFilename.Text = OFD.FileName;
			}
		}

		private void colorBoxTransparency_MouseClick(object sender, MouseEventArgs e)
		{
			Forms.ARGBColorPicker Picker = new Forms.ARGBColorPicker()
			{
				Color = colorBoxTransparency.BackColor
			};
			// Cancelling leaves the colour unchanged, and the picker is disposed after the dialog
			// closes.
			if (Picker.ShowDialog() == DialogResult.OK)
				colorBoxTransparency.BackColor = Picker.Color;
			Picker.Dispose();
		}

		private void colorBoxMask_MouseClick(object sender, MouseEventArgs e)
		{
			Forms.ARGBColorPicker Picker = new Forms.ARGBColorPicker()
			{
				Color = colorBoxMask.BackColor
			};
			if (Picker.ShowDialog() == DialogResult.OK)
				colorBoxMask.BackColor = Picker.Color;
			Picker.Dispose();
		}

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
			this.components = new System.ComponentModel.Container();
			this.textFilename = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.checkTransparency = new System.Windows.Forms.CheckBox();
			this.checkMask = new System.Windows.Forms.CheckBox();
			this.numericBorder = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericBoundsBottom = new System.Windows.Forms.NumericUpDown();
			this.numericBoundsLeft = new System.Windows.Forms.NumericUpDown();
			this.numericBoundsRight = new System.Windows.Forms.NumericUpDown();
			this.numericBoundsTop = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkCrop = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.colorBoxTransparency = new ISBoxer_Toolkit.Controls.ColorBox();
			this.colorBoxMask = new ISBoxer_Toolkit.Controls.ColorBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsTop)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textFilename
			// 
			this.textFilename.Location = new System.Drawing.Point(6, 23);
			this.textFilename.Name = "textFilename";
			this.textFilename.Size = new System.Drawing.Size(343, 20);
			this.textFilename.TabIndex = 0;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(355, 21);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "Browse ...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Image Filename";
			// 
			// checkTransparency
			// 
			this.checkTransparency.AutoSize = true;
			this.checkTransparency.Location = new System.Drawing.Point(9, 49);
			this.checkTransparency.Name = "checkTransparency";
			this.checkTransparency.Size = new System.Drawing.Size(117, 17);
			this.checkTransparency.TabIndex = 3;
			this.checkTransparency.Text = "Transparency color";
			this.toolTip1.SetToolTip(this.checkTransparency, "A color key is used to identify the color used in the image to denote transparency");
			this.checkTransparency.UseVisualStyleBackColor = true;
			// 
			// checkMask
			// 
			this.checkMask.AutoSize = true;
			this.checkMask.Location = new System.Drawing.Point(9, 72);
			this.checkMask.Name = "checkMask";
			this.checkMask.Size = new System.Drawing.Size(100, 17);
			this.checkMask.TabIndex = 5;
			this.checkMask.Text = "Mask with color";
			this.toolTip1.SetToolTip(this.checkMask, "This option can be used to turn the image another color. A plain white image coul" +
        "d be turned any specific color just by applying this option.");
			this.checkMask.UseVisualStyleBackColor = true;
			// 
			// numericBorder
			// 
			this.numericBorder.Location = new System.Drawing.Point(142, 95);
			this.numericBorder.Name = "numericBorder";
			this.numericBorder.Size = new System.Drawing.Size(58, 20);
			this.numericBorder.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 97);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(126, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Border size (inside image)";
			// 
			// numericBoundsBottom
			// 
			this.numericBoundsBottom.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericBoundsBottom.Location = new System.Drawing.Point(139, 71);
			this.numericBoundsBottom.Maximum = new decimal(new int[] {
            65500,
            0,
            0,
            0});
			this.numericBoundsBottom.Minimum = new decimal(new int[] {
            65500,
            0,
            0,
            -2147483648});
			this.numericBoundsBottom.Name = "numericBoundsBottom";
			this.numericBoundsBottom.Size = new System.Drawing.Size(77, 20);
			this.numericBoundsBottom.TabIndex = 13;
			// 
			// numericBoundsLeft
			// 
			this.numericBoundsLeft.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericBoundsLeft.Location = new System.Drawing.Point(63, 46);
			this.numericBoundsLeft.Maximum = new decimal(new int[] {
            65500,
            0,
            0,
            0});
			this.numericBoundsLeft.Minimum = new decimal(new int[] {
            65500,
            0,
            0,
            -2147483648});
			this.numericBoundsLeft.Name = "numericBoundsLeft";
			this.numericBoundsLeft.Size = new System.Drawing.Size(77, 20);
			this.numericBoundsLeft.TabIndex = 12;
			// 
			// numericBoundsRight
			// 
			this.numericBoundsRight.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericBoundsRight.Location = new System.Drawing.Point(215, 45);
			this.numericBoundsRight.Maximum = new decimal(new int[] {
            65500,
            0,
            0,
            0});
			this.numericBoundsRight.Minimum = new decimal(new int[] {
            65500,
            0,
            0,
            -2147483648});
			this.numericBoundsRight.Name = "numericBoundsRight";
			this.numericBoundsRight.Size = new System.Drawing.Size(77, 20);
			this.numericBoundsRight.TabIndex = 11;
			// 
			// numericBoundsTop
			// 
			this.numericBoundsTop.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericBoundsTop.Location = new System.Drawing.Point(139, 19);
			this.numericBoundsTop.Maximum = new decimal(new int[] {
            65500,
            0,
            0,
            0});
			this.numericBoundsTop.Minimum = new decimal(new int[] {
            65500,
            0,
            0,
            -2147483648});
			this.numericBoundsTop.Name = "numericBoundsTop";
			this.numericBoundsTop.Size = new System.Drawing.Size(77, 20);
			this.numericBoundsTop.TabIndex = 10;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.checkCrop);
			this.groupBox1.Controls.Add(this.numericBoundsBottom);
			this.groupBox1.Controls.Add(this.numericBoundsLeft);
			this.groupBox1.Controls.Add(this.numericBoundsRight);
			this.groupBox1.Controls.Add(this.numericBoundsTop);
			this.groupBox1.Location = new System.Drawing.Point(9, 121);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(325, 102);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			// 
			// checkCrop
			// 
			this.checkCrop.AutoSize = true;
			this.checkCrop.Location = new System.Drawing.Point(11, 0);
			this.checkCrop.Name = "checkCrop";
			this.checkCrop.Size = new System.Drawing.Size(134, 17);
			this.checkCrop.TabIndex = 14;
			this.checkCrop.Text = "Crop image to this area";
			this.checkCrop.UseVisualStyleBackColor = true;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 15000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// colorBoxTransparency
			// 
			this.colorBoxTransparency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBoxTransparency.Location = new System.Drawing.Point(139, 49);
			this.colorBoxTransparency.Name = "colorBoxTransparency";
			this.colorBoxTransparency.Size = new System.Drawing.Size(61, 17);
			this.colorBoxTransparency.TabIndex = 15;
			this.colorBoxTransparency.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorBoxTransparency_MouseClick);
			// 
			// colorBoxMask
			// 
			this.colorBoxMask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBoxMask.Location = new System.Drawing.Point(139, 70);
			this.colorBoxMask.Name = "colorBoxMask";
			this.colorBoxMask.Size = new System.Drawing.Size(61, 17);
			this.colorBoxMask.TabIndex = 16;
			this.colorBoxMask.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorBoxMask_MouseClick);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(58, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(75, 13);
			this.label3.TabIndex = 15;
			this.label3.Text = "Top-most pixel";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 47);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 13);
			this.label4.TabIndex = 16;
			this.label4.Text = "Left-most";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(155, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(57, 13);
			this.label5.TabIndex = 17;
			this.label5.Text = "Right-most";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(68, 73);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 13);
			this.label6.TabIndex = 18;
			this.label6.Text = "Bottom-most";
			// 
			// ClickBarImageLeafPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.colorBoxMask);
			this.Controls.Add(this.colorBoxTransparency);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericBorder);
			this.Controls.Add(this.checkMask);
			this.Controls.Add(this.checkTransparency);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.textFilename);
			this.Name = "ClickBarImageLeafPage";
			this.Size = new System.Drawing.Size(440, 235);
			((System.ComponentModel.ISupportInitialize)(this.numericBorder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsTop)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.TextBox textFilename;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkTransparency;
		private System.Windows.Forms.CheckBox checkMask;
		private System.Windows.Forms.NumericUpDown numericBorder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericBoundsBottom;
		private System.Windows.Forms.NumericUpDown numericBoundsLeft;
		private System.Windows.Forms.NumericUpDown numericBoundsRight;
		private System.Windows.Forms.NumericUpDown numericBoundsTop;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkCrop;
		private System.Windows.Forms.ToolTip toolTip1;
		private ISBoxer_Toolkit.Controls.ColorBox colorBoxTransparency;
		private ISBoxer_Toolkit.Controls.ColorBox colorBoxMask;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Owns the tooltip, so disposing it in Dispose releases the tooltip as well.
		/// </summary>
		private IContainer components;
		#endregion
	}
}
