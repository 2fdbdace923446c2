/*
 * Lets the user edit the description text of one VirtualFile. ResetChanges loads
 * VirtualFile.Description into a rich text box, and ApplyChanges writes the box's text back. The
 * Undo and Apply context-menu items call these methods, and Finish applies only after base.Finish
 * succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    /// <summary>
    /// Page for displaying and editing a <see cref="ISBoxer_Toolkit.Configs.VirtualFile"/>.
    /// </summary>
	public class VirtualFileLeafPage : ISBoxerPageBase
    {
        /// <summary>
        /// The label text from the designer is replaced with localized text. The components
        /// container is created after InitializeComponent, which leaves it unset. Because the menu
        /// is registered in that container, Dispose releases it too.
        /// </summary>
        public VirtualFileLeafPage(VirtualFile vf)
        {
            VirtualFile = vf;
			InitializeComponent();
            labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.VirtualFile);
            components = new System.ComponentModel.Container();
            var menu = new System.Windows.Forms.ContextMenuStrip(components);
            menu.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            menu.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            ContextMenuStrip = menu;
            ResetChanges();
			
		}

        /// <summary>
        /// Hidden from designer serialization, so the designer never tries to persist the edited
        /// model.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VirtualFile VirtualFile { get; private set; }

        public override void ResetChanges()
        {
            richDescription.Text = VirtualFile.Description;
        }

        public override void ApplyChanges()
        {
            VirtualFile.Description = richDescription.Text;
        }

        /// <summary>
        /// Returns false without touching the description when the base check fails.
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
		

		private void InitializeComponent()
		{
            this.labelDescription = new System.Windows.Forms.Label();
            this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(6, 4);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(142, 13);
            this.labelDescription.TabIndex = 6;
            this.labelDescription.Text = "Description of this Virtual File";
            // 
            // richDescription
            // 
            this.richDescription.Location = new System.Drawing.Point(3, 20);
            this.richDescription.Name = "richDescription";
            this.richDescription.Size = new System.Drawing.Size(388, 98);
            this.richDescription.TabIndex = 5;
            this.richDescription.Text = "";
            // 
            // VirtualFileLeafPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.richDescription);
            this.Name = "VirtualFileLeafPage";
            this.Size = new System.Drawing.Size(399, 124);
            this.ResumeLayout(false);
            this.PerformLayout();
			
		}
		
		#endregion

        private Label labelDescription;
        private ISBoxer_Toolkit.Controls.RichTextBoxAuto richDescription;
		
		
	}
}
