/*
 * Lets the user view and edit one UserScreen: a "primary" flag and two rectangles, the full bounds
 * and the working area. Each rectangle is spread over four NumericUpDown boxes, and the
 * ScreenBounds and ScreenWorkingArea properties convert between those boxes and
 * WindowSnapperProfile.Rect. ResetChanges copies the model into the controls, and ApplyChanges
 * copies the controls back. Undo and Apply on the context menu call these two methods, and Finish
 * applies the edits only when the base class accepts.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;
using System.Drawing;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    /// <summary>
    /// Page for displaying and editing a <see cref="ISBoxer_Toolkit.Configs.UserScreen"/>.
    /// </summary>
	public class UserScreenPage : ISBoxerPageBase
    {
        /// <summary>
        /// The screen is stored before InitializeComponent, and ResetChanges runs after it, because
        /// ResetChanges needs both the model and the created controls.
        /// </summary>
        public UserScreenPage(UserScreen screen)
        {
            UserScreen = screen;
			InitializeComponent();
            
            var contextMenu = new System.Windows.Forms.ContextMenuStrip();
            contextMenu.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            contextMenu.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            ContextMenuStrip = contextMenu;

            ResetChanges();
			
		}

        public UserScreen UserScreen { get; private set; }

        /// <summary>
        /// The getter builds a new Rect from the four boxes on every read, so callers never share
        /// an instance with the page. Each value is a decimal cast to int. The setter throws if any
        /// coordinate falls outside the boxes' -65500..65500 range, because NumericUpDown rejects
        /// out-of-range values.
        /// </summary>
        public WindowSnapperProfile.Rect ScreenBounds
        {
            get
            {
                return new WindowSnapperProfile.Rect()
                    {
                        Left = (int)numericBoundsLeft.Value,
                        Right = (int)numericBoundsRight.Value,
                        Top = (int)numericBoundsTop.Value,
                        Bottom = (int)numericBoundsBottom.Value
                    };
            }
            set
            {
                // A null rectangle shows as all zeros. Applying afterwards stores a zero Rect
                // rather than null.
                if (value == null)
                {
                    numericBoundsTop.Value = 0;
                    numericBoundsBottom.Value = 0;
                    numericBoundsLeft.Value = 0;
                    numericBoundsRight.Value = 0;
                }
                else
                {
                    numericBoundsTop.Value = value.Top;
                    numericBoundsBottom.Value = value.Bottom;
                    numericBoundsLeft.Value = value.Left;
                    numericBoundsRight.Value = value.Right;
                }
            }
        }

        /// <summary>
        /// Same conversion as ScreenBounds, using the second group of boxes.
        /// </summary>
        public WindowSnapperProfile.Rect ScreenWorkingArea
        {
            get
            {
                return new WindowSnapperProfile.Rect()
                    {
                        Left = (int)numericWorkingLeft.Value,
                        Right = (int)numericWorkingRight.Value,
                        Top = (int)numericWorkingTop.Value,
                        Bottom = (int)numericWorkingBottom.Value
                    };
            }
            set
            {
                if (value == null)
                {
                    numericWorkingTop.Value = 0;
                    numericWorkingBottom.Value = 0;
                    numericWorkingLeft.Value = 0;
                    numericWorkingRight.Value = 0;
                }
                else
                {
                    numericWorkingTop.Value = value.Top;
                    numericWorkingBottom.Value = value.Bottom;
                    numericWorkingLeft.Value = value.Left;
                    numericWorkingRight.Value = value.Right;
                }
            }
        }

        /// <summary>
        /// Discards unsaved edits by reloading the flag and both rectangles from UserScreen.
        /// </summary>
        public override void ResetChanges()
        {
            checkPrimary.Checked = UserScreen.Primary;
            ScreenWorkingArea = UserScreen.WorkingArea;
            ScreenBounds = UserScreen.Bounds;
        }

        /// <summary>
        /// Writes straight into the shared UserScreen object. The Rect values are newly built by
        /// the property getters.
        /// </summary>
        public override void ApplyChanges()
        {
            UserScreen.Primary = checkPrimary.Checked;
            UserScreen.Bounds = ScreenBounds;
            UserScreen.WorkingArea = ScreenWorkingArea;
        }

        /// <summary>
        /// If base.Finish refuses, the method returns false and the model stays unchanged.
        /// </summary>
        public override bool Finish()
        {
            if (!base.Finish()) return false;
            ApplyChanges();
            return true;
        }

        private void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }

        private void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }
       
		///////////////////////////////////////////////////////////////////////////
		#region Designer Handling
		
		/// <summary>
		/// Releases resources used by the Component.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing ) 
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}				
			}
			base.Dispose( disposing );
		}  
		   
		private System.ComponentModel.IContainer components;
		

		/// <summary>
		/// All eight coordinate boxes share Increment 10 and the range -65500..65500. Within each
		/// group, the Top, Left, Right and Bottom boxes sit in a cross layout.
		/// </summary>
		private void InitializeComponent()
		{
            NumericUpDown uItem;
            GroupBox gBoxItem;

            this.numericBoundsTop = new NumericUpDown();
            this.checkPrimary = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.numericBoundsBottom = new NumericUpDown();
            this.numericBoundsLeft = new NumericUpDown();
            this.numericBoundsRight = new NumericUpDown();
            this.groupBox2 = new GroupBox();
            this.numericWorkingBottom = new NumericUpDown();
            this.numericWorkingLeft = new NumericUpDown();
            this.numericWorkingRight = new NumericUpDown();
            this.numericWorkingTop = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericBoundsTop)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBoundsBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBoundsLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBoundsRight)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericWorkingBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWorkingLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWorkingRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWorkingTop)).BeginInit();
            this.SuspendLayout();

            // numericBoundsTop
            // 
            uItem = this.numericBoundsTop;
            uItem.Increment = 10;
            uItem.Location = new System.Drawing.Point(82, 19);
            uItem.Maximum = 65500;
            uItem.Minimum = -65500;
            uItem.Name = "numericBoundsTop";
            uItem.Size = new System.Drawing.Size(77, 20);
            uItem.TabIndex = 0;

            //checkPrimary
            //
            this.checkPrimary.AutoSize = true;
            this.checkPrimary.Location = new System.Drawing.Point(4, 4);
            this.checkPrimary.Name = "checkPrimary";
            this.checkPrimary.Size = new System.Drawing.Size(146, 17);
            this.checkPrimary.TabIndex = 1;
            this.checkPrimary.Text = "This is the Primary screen";
            this.checkPrimary.UseVisualStyleBackColor = true;

            // groupBox1
            // 
            gBoxItem = this.groupBox1;
            gBoxItem.Controls.Add(this.numericBoundsBottom);
            gBoxItem.Controls.Add(this.numericBoundsLeft);
            gBoxItem.Controls.Add(this.numericBoundsRight);
            gBoxItem.Controls.Add(this.numericBoundsTop);
            gBoxItem.Location = new System.Drawing.Point(4, 27);
            gBoxItem.Name = "groupBox1";
            gBoxItem.Size = new System.Drawing.Size(243, 102);
            gBoxItem.TabIndex = 2;
            gBoxItem.TabStop = false;
            gBoxItem.Text = "Screen boundaries";
            

            // numericBoundsBottom
            // 
            uItem = this.numericBoundsBottom;
            uItem.Increment = 10;
            uItem.Location = new System.Drawing.Point(82, 71);
            uItem.Maximum = 65500;
            uItem.Minimum = -65500;
            uItem.Name = "numericBoundsBottom";
            uItem.Size = new System.Drawing.Size(77, 20);
            uItem.TabIndex = 3;

            // numericBoundsLeft
            // 
            uItem = this.numericBoundsLeft;
            uItem.Increment = 10;
            uItem.Location = new System.Drawing.Point(6, 46);
            uItem.Maximum = 65500;
            uItem.Minimum = -65500;
            uItem.Name = "numericBoundsLeft";
            uItem.Size = new System.Drawing.Size(77, 20);
            uItem.TabIndex = 2;
            
            // numericBoundsRight
            // 
            uItem = this.numericBoundsRight;
            uItem.Increment = 10;
            uItem.Location = new System.Drawing.Point(158, 45);
            uItem.Maximum = 65500;
            uItem.Minimum = -65500;
            uItem.Name = "numericBoundsRight";
            uItem.Size = new System.Drawing.Size(77, 20);
            uItem.TabIndex = 1;

            // groupBox2
            // 
            gBoxItem = this.groupBox2;
            gBoxItem.Controls.Add(this.numericWorkingBottom);
            gBoxItem.Controls.Add(this.numericWorkingLeft);
            gBoxItem.Controls.Add(this.numericWorkingRight);
            gBoxItem.Controls.Add(this.numericWorkingTop);
            gBoxItem.Location = new System.Drawing.Point(4, 135);
            gBoxItem.Name = "groupBox2";
            gBoxItem.Size = new System.Drawing.Size(243, 102);
            gBoxItem.TabIndex = 4;
            gBoxItem.TabStop = false;
            gBoxItem.Text = "Screen working area (maximized window)";

            // numericWorkingBottom
            // 
            uItem = this.numericWorkingBottom;
            uItem.Increment = 10;
            uItem.Location = new System.Drawing.Point(82, 71);
            uItem.Maximum = 65500;
            uItem.Minimum = -65500;
            uItem.Name = "numericWorkingBottom";
            uItem.Size = new System.Drawing.Size(77, 20);
            uItem.TabIndex = 3;

            // numericWorkingLeft
            // 
            uItem = this.numericWorkingLeft;
            uItem.Increment = 10;
            uItem.Location = new System.Drawing.Point(6, 46);
            uItem.Maximum = 65500;
            uItem.Minimum = -65500;
            uItem.Name = "numericWorkingLeft";
            uItem.Size = new System.Drawing.Size(77, 20);
            uItem.TabIndex = 2;
            
            // numericWorkingRight
            // 
            uItem = this.numericWorkingRight;
            uItem.Increment = 10;
            uItem.Location = new System.Drawing.Point(158, 45);
            uItem.Maximum = 65500;
            uItem.Minimum = -65500;
            uItem.Name = "numericWorkingRight";
            uItem.Size = new System.Drawing.Size(77, 20);
            uItem.TabIndex = 1;
            
            // numericWorkingTop
            // 
            uItem = this.numericWorkingTop;
            uItem.Increment = 10;
            uItem.Location = new System.Drawing.Point(82, 19);
            uItem.Maximum = 65500;
            uItem.Minimum = -65500;
            uItem.Name = "numericWorkingTop";
            uItem.Size = new System.Drawing.Size(77, 20);
            uItem.TabIndex = 0;
            // 
            // UserScreenPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkPrimary);
			this.Name = "UserScreenPage";
			this.Size = new System.Drawing.Size(256, 240);
			
			((System.ComponentModel.ISupportInitialize)(this.numericBoundsTop)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericBoundsBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBoundsLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBoundsRight)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericWorkingBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWorkingLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWorkingRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWorkingTop)).EndInit();
			this.ResumeLayout(false);
            this.PerformLayout();
		}
		
		#endregion

        private NumericUpDown numericBoundsTop;
        private CheckBox checkPrimary;
        private GroupBox groupBox1;
        private NumericUpDown numericBoundsBottom;
        private NumericUpDown numericBoundsLeft;
        private NumericUpDown numericBoundsRight;
        private GroupBox groupBox2;
        private NumericUpDown numericWorkingBottom;
        private NumericUpDown numericWorkingLeft;
        private NumericUpDown numericWorkingRight;
        private NumericUpDown numericWorkingTop;
		
		
	}
}
