/*
 * Shows one user screen as a flat royal-blue button labelled with its device name. The control
 * places itself in the layout panel by converting the screen's virtual bounds through the static
 * VirtualToDisplayPanel helpers of WindowLayoutSize and WindowLayoutPoint.
 */
using ISBoxer_Toolkit.Configs;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls.WindowLayoutV2
{
    internal class WindowLayoutScreenControl : UserControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWindowLayoutViewer Viewer { get; private set; }

        public WindowLayoutScreenControl(IWindowLayoutViewer viewer)
        {
            Viewer = viewer;
            InitializeComponent();
            Cursor = Cursors.Default;
        }

        UserScreen _Screen;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserScreen Screen
        {
            get
            {
                return this._Screen;
            }
            // A null value is stored but leaves the button's previous label in place.
            set
            {
                this._Screen = value;
                if (value != null)
                    button1.Text = value.DeviceName;
            }
        }

        /// <summary>
        /// Screen must be set first, since its Bounds are read without a null check. Call this
        /// again after the viewer changes so the size and location are recomputed.
        /// </summary>
        public void ViewerChanged()
        {
            this.Size = WindowLayoutSize.VirtualToDisplayPanel(this.Viewer, this.Screen.Bounds.Size);
            this.Location = WindowLayoutPoint.VirtualToDisplayPanel(this.Viewer, this.Screen.Bounds.Location);
        }

        private IContainer components = null;
        private Button button1;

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
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.button1.BackColor = Color.RoyalBlue;
            this.button1.FlatAppearance.MouseDownBackColor = Color.RoyalBlue;
            this.button1.FlatAppearance.MouseOverBackColor = Color.RoyalBlue;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(150, 150);
            this.button1.TabIndex = 1;
            this.button1.Text = "Screen 1";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // WindowLayoutScreenControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Name = "WindowLayoutScreenControl";
            this.ResumeLayout(false);
        }
    }
}
