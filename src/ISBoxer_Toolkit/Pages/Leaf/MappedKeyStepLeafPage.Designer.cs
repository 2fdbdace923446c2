using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
namespace ISBoxer_Toolkit.Pages.Leaf
{
    public partial class MappedKeyStepLeafPage
    {
        #region Fields (2)

        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Protected Methods

        protected override void Dispose ( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion Protected Methods

        #region Private Methods

        private void InitializeComponent ( )
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappedKeyStepLeafPage));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkDoNotAdvance = new System.Windows.Forms.CheckBox();
            this.checkDisable = new System.Windows.Forms.CheckBox();
            this.checkTriggerOnce = new System.Windows.Forms.CheckBox();
            this.checkForAtLeast = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericSeconds = new System.Windows.Forms.NumericUpDown();
            this.Panel = new ISBoxer_Toolkit.Pages.Leaf.MappedKeyStepLeafPanel();
            ((System.ComponentModel.ISupportInitialize)(this.numericSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // checkDoNotAdvance
            // 
            this.checkDoNotAdvance.AutoSize = true;
            this.checkDoNotAdvance.Location = new System.Drawing.Point(3, 3);
            this.checkDoNotAdvance.Name = "checkDoNotAdvance";
            this.checkDoNotAdvance.Size = new System.Drawing.Size(179, 17);
            this.checkDoNotAdvance.TabIndex = 1;
            this.checkDoNotAdvance.Text = "Do not advance to the next step";
            this.toolTip1.SetToolTip(this.checkDoNotAdvance, resources.GetString("checkDoNotAdvance.ToolTip"));
            this.checkDoNotAdvance.UseVisualStyleBackColor = true;
            this.checkDoNotAdvance.CheckedChanged += new System.EventHandler(this.checkDoNotAdvance_CheckedChanged);
            // 
            // checkDisable
            // 
            this.checkDisable.AutoSize = true;
            this.checkDisable.Location = new System.Drawing.Point(3, 22);
            this.checkDisable.Name = "checkDisable";
            this.checkDisable.Size = new System.Drawing.Size(343, 17);
            this.checkDisable.TabIndex = 5;
            this.checkDisable.Text = "Disable this Step (this Step starts OFF when the Key Map is loaded)";
            this.checkDisable.UseVisualStyleBackColor = true;
            // 
            // checkTriggerOnce
            // 
            this.checkTriggerOnce.AutoSize = true;
            this.checkTriggerOnce.Enabled = false;
            this.checkTriggerOnce.Location = new System.Drawing.Point(392, 4);
            this.checkTriggerOnce.Name = "checkTriggerOnce";
            this.checkTriggerOnce.Size = new System.Drawing.Size(125, 17);
            this.checkTriggerOnce.TabIndex = 4;
            this.checkTriggerOnce.Text = "and only trigger once";
            this.checkTriggerOnce.UseVisualStyleBackColor = true;
            // 
            // checkForAtLeast
            // 
            this.checkForAtLeast.AutoSize = true;
            this.checkForAtLeast.Location = new System.Drawing.Point(187, 4);
            this.checkForAtLeast.Name = "checkForAtLeast";
            this.checkForAtLeast.Size = new System.Drawing.Size(87, 17);
            this.checkForAtLeast.TabIndex = 2;
            this.checkForAtLeast.Text = "... for at least";
            this.checkForAtLeast.UseVisualStyleBackColor = true;
            this.checkForAtLeast.CheckedChanged += new System.EventHandler(this.checkForAtLeast_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(339, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "seconds";
            // 
            // numericSeconds
            // 
            this.numericSeconds.DecimalPlaces = 1;
            this.numericSeconds.Increment = new decimal(new int[] {
                                                           1,
                                                           0,
                                                           0,
                                                           65536});
            this.numericSeconds.Location = new System.Drawing.Point(280, 2);
            this.numericSeconds.Maximum = new decimal(new int[] {
                                                           900,
                                                           0,
                                                           0,
                                                           0});
            this.numericSeconds.Minimum = new decimal(new int[] {
                                                           1,
                                                           0,
                                                           0,
                                                           65536});
            this.numericSeconds.Name = "numericSeconds";
            this.numericSeconds.Size = new System.Drawing.Size(53, 20);
            this.numericSeconds.TabIndex = 3;
            this.numericSeconds.Value = new decimal(new int[] {
                                                           1,
                                                           0,
                                                           0,
                                                           65536});
            // 
            // Panel
            // 
            this.Panel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Panel.Location = new System.Drawing.Point(3, 41);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(557, 396);
            this.Panel.SplitterDistance = 265;
            this.Panel.TabIndex = 0;
            // 
            // MappedKeyStepLeafPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkDisable);
            this.Controls.Add(this.checkTriggerOnce);
            this.Controls.Add(this.checkForAtLeast);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericSeconds);
            this.Controls.Add(this.checkDoNotAdvance);
            this.Controls.Add(this.Panel);
            this.Name = "MappedKeyStepLeafPage";
            this.Size = new System.Drawing.Size(561, 440);
            ((System.ComponentModel.ISupportInitialize)(this.numericSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Private Methods

        private MappedKeyStepLeafPanel Panel;
        private ToolTip toolTip1;
        private CheckBox checkDoNotAdvance;
        private NumericUpDown numericSeconds;
        private Label label1;
        private CheckBox checkForAtLeast;
        private CheckBox checkTriggerOnce;
        private CheckBox checkDisable;
    }
}
