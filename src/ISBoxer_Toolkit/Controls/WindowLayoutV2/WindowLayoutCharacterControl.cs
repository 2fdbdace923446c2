/*
 * A user control holding one flat black button with a thick yellow border and large white bold
 * text "1", anchored on all sides so it fills the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls.WindowLayoutV2 {
	public class WindowLayoutCharacterControl : UserControl {
		private IContainer components;
		private Button buttonRegion;

		public WindowLayoutCharacterControl() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.buttonRegion = new Button();
			this.SuspendLayout();
			// 
			// buttonRegion
			// 
			this.buttonRegion.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.buttonRegion.BackColor = Color.Black;
			this.buttonRegion.FlatAppearance.BorderColor = Color.Yellow;
			this.buttonRegion.FlatAppearance.BorderSize = 3;
			this.buttonRegion.FlatAppearance.MouseDownBackColor = Color.Black;
			this.buttonRegion.FlatAppearance.MouseOverBackColor = Color.Gray;
			this.buttonRegion.FlatStyle = FlatStyle.Flat;
			this.buttonRegion.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.buttonRegion.ForeColor = Color.White;
			this.buttonRegion.Location = new Point(0, 0);
			this.buttonRegion.Name = "buttonRegion";
			this.buttonRegion.Size = new Size(150, 150);
			this.buttonRegion.TabIndex = 1;
			this.buttonRegion.Text = "1";
			this.buttonRegion.UseVisualStyleBackColor = false;
			// 
			// WindowLayoutCharacterControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonRegion);
			this.Name = "WindowLayoutCharacterControl";
			this.ResumeLayout(false);
		}
	}
}
