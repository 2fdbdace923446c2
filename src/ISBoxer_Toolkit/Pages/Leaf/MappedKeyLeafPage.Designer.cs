using ISBoxer_Toolkit.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages.Leaf;
namespace ISBoxer_Toolkit.Pages.Leaf
{
    public partial class MappedKeyLeafPage
    {
        #region Fields (2)

        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappedKeyLeafPage));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboHold = new System.Windows.Forms.ComboBox();
            this.hotkeyControl1 = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.label5 = new System.Windows.Forms.Label();
            this.mappedKeyModePicker1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
            this.label2 = new System.Windows.Forms.Label();
            this.labelHotkey = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // comboHold
            // 
            this.comboHold.FormattingEnabled = true;
            this.comboHold.Location = new System.Drawing.Point(292, 28);
            this.comboHold.Name = "comboHold";
            this.comboHold.Size = new System.Drawing.Size(96, 21);
            this.comboHold.TabIndex = 4;
            this.toolTip1.SetToolTip(this.comboHold, resources.GetString("comboHold.ToolTip"));
            // 
            // hotkeyControl1
            // 
            this.hotkeyControl1.AllowRightModifiers = false;
            this.hotkeyControl1.Location = new System.Drawing.Point(250, 3);
            this.hotkeyControl1.Name = "hotkeyControl1";
            this.hotkeyControl1.Size = new System.Drawing.Size(138, 20);
            this.hotkeyControl1.TabIndex = 2;
            this.hotkeyControl1.Tooltip = null;
            this.toolTip1.SetToolTip(this.hotkeyControl1, resources.GetString("hotkeyControl1.ToolTip"));
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(174, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "Execute a Step when the Hotkey is";
            // 
            // mappedKeyModePicker1
            // 
            this.mappedKeyModePicker1.Location = new System.Drawing.Point(188, 55);
            this.mappedKeyModePicker1.Name = "mappedKeyModePicker1";
            this.mappedKeyModePicker1.Size = new System.Drawing.Size(200, 21);
            this.mappedKeyModePicker1.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 269);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(361, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Note: Some Mapped Key options have been moved to the Advanced page";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(3, 96);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(154, 13);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description of this Mapped Key";
            // 
            // richDescription
            // 
            this.richDescription.Location = new System.Drawing.Point(3, 112);
            this.richDescription.Name = "richDescription";
            this.richDescription.Size = new System.Drawing.Size(388, 98);
            this.richDescription.TabIndex = 7;
            this.richDescription.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(52, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Hold any Keystroke Actions while Hotkey is held";
            // 
            // labelHotkey
            // 
            this.labelHotkey.AutoSize = true;
            this.labelHotkey.Location = new System.Drawing.Point(203, 6);
            this.labelHotkey.Name = "labelHotkey";
            this.labelHotkey.Size = new System.Drawing.Size(41, 13);
            this.labelHotkey.TabIndex = 3;
            this.labelHotkey.Text = "Hotkey";
            // 
            // MappedKeyLeafPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.mappedKeyModePicker1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.richDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboHold);
            this.Controls.Add(this.labelHotkey);
            this.Controls.Add(this.hotkeyControl1);
            this.Name = "MappedKeyLeafPage";
            this.Size = new System.Drawing.Size(397, 287);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Private Methods

        private ToolTip toolTip1;
        private ComboBox comboHold;
        private HotkeyControl hotkeyControl1;
        private Label label5;
        private MappedKeyModePicker mappedKeyModePicker1;
        private Label label4;
        private Label labelDescription;
        private RichTextBoxAuto richDescription;
        private Label label2;
        private Label labelHotkey;
    }
}
