/*
 * Edits a Popup Text Action on top of TargetActionPage: the text, the display and fade durations,
 * and the colour. The colour is kept only as the BackColor of the colour box. ResetChanges builds
 * that colour from the stored red, green and blue values, ApplyChanges splits it back into them,
 * and clicking the box is the only way to change it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	/// <summary>
	/// Editor page for a Popup Text Action: below the Target, the text, how long it shows and fades
	/// (milliseconds) and its colour, picked by clicking the colour box.
	/// </summary>
	public class PopupTextActionPage : TargetActionPage
	{
		private Label labelText;
		private TextBox textPopup;
		private Label labelDuration;
		private NumericUpDown numericDuration;
		private Label labelFadeDuration;
		private NumericUpDown numericFadeDuration;
		private Label labelColor;
		private ColorBox colorText;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PopupTextAction PopupTextAction { get; private set; }

		public PopupTextActionPage(ISBoxerTreeNode tn, PopupTextAction action)
			: base(tn, action, () => action.Target, t => action.Target = t)
		{
			this.PopupTextAction = action;
			InitializeComponent();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			base.ResetChanges();
			// A null text shows as empty. Because ApplyChanges copies TextBox.Text back, a null
			// text becomes an empty string once the page is applied.
			textPopup.Text = PopupTextAction.Text ?? string.Empty;
			// The designer sets each duration's maximum to the largest uint and leaves the minimum
			// at 0. Any stored value therefore fits, and the cast back to uint in ApplyChanges
			// cannot overflow.
			numericDuration.Value = PopupTextAction.DurationMS;
			numericFadeDuration.Value = PopupTextAction.FadeDurationMS;
			// The three-argument Color.FromArgb gives an opaque colour and throws if any channel
			// is outside 0 to 255.
			colorText.BackColor = Color.FromArgb((int)PopupTextAction.Red, (int)PopupTextAction.Green, (int)PopupTextAction.Blue);
		}

		public override void ApplyChanges()
		{
			PopupTextAction.Text = textPopup.Text;
			PopupTextAction.DurationMS = (uint)numericDuration.Value;
			PopupTextAction.FadeDurationMS = (uint)numericFadeDuration.Value;
			// Only the R, G and B channels are stored, so any alpha in the picked colour is
			// dropped.
			PopupTextAction.Red = colorText.BackColor.R;
			PopupTextAction.Green = colorText.BackColor.G;
			PopupTextAction.Blue = colorText.BackColor.B;
			base.ApplyChanges();
		}

		private void colorText_MouseClick(object sender, MouseEventArgs e)
		{
			// The picker opens on the current colour. Cancelling leaves the box unchanged, and a
			// picked colour reaches the action only through ApplyChanges.
			ColorPicker picker = new ColorPicker() { Color = colorText.BackColor };
			if (picker.ShowDialog() == DialogResult.OK)
				colorText.BackColor = picker.Color;
		}

		private void InitializeComponent()
		{
			this.labelText = new Label();
			this.textPopup = new TextBox();
			this.labelDuration = new Label();
			this.numericDuration = new NumericUpDown();
			this.labelFadeDuration = new Label();
			this.numericFadeDuration = new NumericUpDown();
			this.labelColor = new Label();
			this.colorText = new ColorBox();
			((ISupportInitialize)(this.numericDuration)).BeginInit();
			((ISupportInitialize)(this.numericFadeDuration)).BeginInit();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.AutoSize = true;
			this.labelText.Location = new Point(3, 43);
			this.labelText.Name = "labelText";
			this.labelText.Size = new Size(28, 13);
			this.labelText.TabIndex = 2;
			this.labelText.Text = "Text";
			// 
			// textPopup
			// 
			this.textPopup.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textPopup.Location = new Point(6, 59);
			this.textPopup.Name = "textPopup";
			this.textPopup.Size = new Size(390, 20);
			this.textPopup.TabIndex = 3;
			// 
			// labelDuration
			// 
			this.labelDuration.AutoSize = true;
			this.labelDuration.Location = new Point(3, 85);
			this.labelDuration.Name = "labelDuration";
			this.labelDuration.Size = new Size(70, 13);
			this.labelDuration.TabIndex = 4;
			this.labelDuration.Text = "Duration (ms)";
			// 
			// numericDuration
			// 
			this.numericDuration.Increment = new decimal(new int[] { 100, 0, 0, 0 });
			this.numericDuration.Location = new Point(6, 101);
			this.numericDuration.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
			this.numericDuration.Name = "numericDuration";
			this.numericDuration.Size = new Size(80, 20);
			this.numericDuration.TabIndex = 5;
			// 
			// labelFadeDuration
			// 
			this.labelFadeDuration.AutoSize = true;
			this.labelFadeDuration.Location = new Point(100, 85);
			this.labelFadeDuration.Name = "labelFadeDuration";
			this.labelFadeDuration.Size = new Size(97, 13);
			this.labelFadeDuration.TabIndex = 6;
			this.labelFadeDuration.Text = "Fade duration (ms)";
			// 
			// numericFadeDuration
			// 
			this.numericFadeDuration.Increment = new decimal(new int[] { 100, 0, 0, 0 });
			this.numericFadeDuration.Location = new Point(103, 101);
			this.numericFadeDuration.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
			this.numericFadeDuration.Name = "numericFadeDuration";
			this.numericFadeDuration.Size = new Size(80, 20);
			this.numericFadeDuration.TabIndex = 7;
			// 
			// labelColor
			// 
			this.labelColor.AutoSize = true;
			this.labelColor.Location = new Point(214, 85);
			this.labelColor.Name = "labelColor";
			this.labelColor.Size = new Size(31, 13);
			this.labelColor.TabIndex = 8;
			this.labelColor.Text = "Color";
			// 
			// colorText
			// 
			this.colorText.Cursor = Cursors.Hand;
			this.colorText.Location = new Point(217, 99);
			this.colorText.Name = "colorText";
			this.colorText.Size = new Size(24, 24);
			this.colorText.TabIndex = 9;
			this.colorText.MouseClick += new MouseEventHandler(this.colorText_MouseClick);
			// 
			// PopupTextActionPage
			// 
			this.Controls.Add(this.colorText);
			this.Controls.Add(this.labelColor);
			this.Controls.Add(this.numericFadeDuration);
			this.Controls.Add(this.labelFadeDuration);
			this.Controls.Add(this.numericDuration);
			this.Controls.Add(this.labelDuration);
			this.Controls.Add(this.textPopup);
			this.Controls.Add(this.labelText);
			this.Name = "PopupTextActionPage";
			this.Size = new Size(402, 130);
			((ISupportInitialize)(this.numericDuration)).EndInit();
			((ISupportInitialize)(this.numericFadeDuration)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
