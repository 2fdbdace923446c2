namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    partial class MenuButtonActionPage : ISBoxer_Toolkit.Pages.ISBoxerPageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTimer = new System.Windows.Forms.Label();
            this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
            this.miniMenuButtonControlPull = new ISBoxer_Toolkit.Controls.MiniMenuButtonControl();
            this.checkPull = new System.Windows.Forms.CheckBox();
            this.checkText = new System.Windows.Forms.CheckBox();
            this.checkBorderSize = new System.Windows.Forms.CheckBox();
            this.checkBorderColor = new System.Windows.Forms.CheckBox();
            this.checkBackgroundColor = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkImages = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.comboButtonPressedImage = new ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo();
            this.comboButtonHoverImage = new ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo();
            this.comboButtonBackgroundImage = new ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkTextStyle = new System.Windows.Forms.CheckBox();
            this.textStylePicker1 = new ISBoxer_Toolkit.Controls.TextStylePicker();
            this.numericButtonBorder = new System.Windows.Forms.NumericUpDown();
            this.colorButtonBorder = new ISBoxer_Toolkit.Controls.ColorBox();
            this.colorButtonBackground = new ISBoxer_Toolkit.Controls.ColorBox();
            this.textButtonText = new System.Windows.Forms.TextBox();
            this.miniMenuButtonControlMain = new ISBoxer_Toolkit.Controls.MiniMenuButtonControl();
            this.labelTarget = new System.Windows.Forms.Label();
            this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.label1 = new System.Windows.Forms.Label();
            this.checkOpacity = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericOpacity = new System.Windows.Forms.NumericUpDown();
            this.radioCurrentMenuButton = new System.Windows.Forms.RadioButton();
            this.radioSpecificMenuButton = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioRestore = new System.Windows.Forms.RadioButton();
            this.checkStorage = new System.Windows.Forms.CheckBox();
            this.radioStore = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericButtonBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOpacity)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTimer
            // 
            this.labelTimer.AutoSize = true;
            this.labelTimer.Location = new System.Drawing.Point(8, 428);
            this.labelTimer.Name = "labelTimer";
            this.labelTimer.Size = new System.Drawing.Size(33, 13);
            this.labelTimer.TabIndex = 32;
            this.labelTimer.Text = "Timer";
            // 
            // actionTimer
            // 
            this.actionTimer.ActionTimer = null;
            this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actionTimer.Location = new System.Drawing.Point(42, 444);
            this.actionTimer.Name = "actionTimer";
            this.actionTimer.Size = new System.Drawing.Size(438, 20);
            this.actionTimer.TabIndex = 31;
            // 
            // miniMenuButtonControlPull
            // 
            this.miniMenuButtonControlPull.Location = new System.Drawing.Point(153, 128);
            this.miniMenuButtonControlPull.Name = "miniMenuButtonControlPull";
            this.miniMenuButtonControlPull.Size = new System.Drawing.Size(284, 19);
            this.miniMenuButtonControlPull.TabIndex = 96;
            // 
            // checkPull
            // 
            this.checkPull.AutoSize = true;
            this.checkPull.Location = new System.Drawing.Point(42, 130);
            this.checkPull.Name = "checkPull";
            this.checkPull.Size = new System.Drawing.Size(105, 17);
            this.checkPull.TabIndex = 95;
            this.checkPull.Text = "Pull settings from";
            this.checkPull.UseVisualStyleBackColor = true;
            // 
            // checkText
            // 
            this.checkText.AutoSize = true;
            this.checkText.Location = new System.Drawing.Point(42, 155);
            this.checkText.Name = "checkText";
            this.checkText.Size = new System.Drawing.Size(47, 17);
            this.checkText.TabIndex = 94;
            this.checkText.Text = "Text";
            this.checkText.UseVisualStyleBackColor = true;
            // 
            // checkBorderSize
            // 
            this.checkBorderSize.AutoSize = true;
            this.checkBorderSize.Location = new System.Drawing.Point(229, 214);
            this.checkBorderSize.Name = "checkBorderSize";
            this.checkBorderSize.Size = new System.Drawing.Size(80, 17);
            this.checkBorderSize.TabIndex = 93;
            this.checkBorderSize.Text = "Border Size";
            this.checkBorderSize.UseVisualStyleBackColor = true;
            // 
            // checkBorderColor
            // 
            this.checkBorderColor.AutoSize = true;
            this.checkBorderColor.Location = new System.Drawing.Point(69, 214);
            this.checkBorderColor.Name = "checkBorderColor";
            this.checkBorderColor.Size = new System.Drawing.Size(83, 17);
            this.checkBorderColor.TabIndex = 92;
            this.checkBorderColor.Text = "Border color";
            this.checkBorderColor.UseVisualStyleBackColor = true;
            // 
            // checkBackgroundColor
            // 
            this.checkBackgroundColor.AutoSize = true;
            this.checkBackgroundColor.Location = new System.Drawing.Point(42, 181);
            this.checkBackgroundColor.Name = "checkBackgroundColor";
            this.checkBackgroundColor.Size = new System.Drawing.Size(110, 17);
            this.checkBackgroundColor.TabIndex = 91;
            this.checkBackgroundColor.Text = "Background color";
            this.checkBackgroundColor.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkImages);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.comboButtonPressedImage);
            this.groupBox1.Controls.Add(this.comboButtonHoverImage);
            this.groupBox1.Controls.Add(this.comboButtonBackgroundImage);
            this.groupBox1.Location = new System.Drawing.Point(42, 322);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 103);
            this.groupBox1.TabIndex = 90;
            this.groupBox1.TabStop = false;
            // 
            // checkImages
            // 
            this.checkImages.AutoSize = true;
            this.checkImages.Location = new System.Drawing.Point(8, 0);
            this.checkImages.Name = "checkImages";
            this.checkImages.Size = new System.Drawing.Size(60, 17);
            this.checkImages.TabIndex = 73;
            this.checkImages.Text = "Images";
            this.checkImages.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(21, 74);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(112, 13);
            this.label19.TabIndex = 72;
            this.label19.Text = "Background (Pressed)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(21, 47);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(130, 13);
            this.label18.TabIndex = 71;
            this.label18.Text = "Background (Mouse over)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(21, 24);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 13);
            this.label17.TabIndex = 70;
            this.label17.Text = "Background";
            // 
            // comboButtonPressedImage
            // 
            this.comboButtonPressedImage.Location = new System.Drawing.Point(163, 71);
            this.comboButtonPressedImage.Name = "comboButtonPressedImage";
            this.comboButtonPressedImage.Size = new System.Drawing.Size(236, 21);
            this.comboButtonPressedImage.TabIndex = 69;
            // 
            // comboButtonHoverImage
            // 
            this.comboButtonHoverImage.Location = new System.Drawing.Point(163, 44);
            this.comboButtonHoverImage.Name = "comboButtonHoverImage";
            this.comboButtonHoverImage.Size = new System.Drawing.Size(236, 21);
            this.comboButtonHoverImage.TabIndex = 67;
            // 
            // comboButtonBackgroundImage
            // 
            this.comboButtonBackgroundImage.Location = new System.Drawing.Point(163, 17);
            this.comboButtonBackgroundImage.Name = "comboButtonBackgroundImage";
            this.comboButtonBackgroundImage.Size = new System.Drawing.Size(236, 21);
            this.comboButtonBackgroundImage.TabIndex = 65;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkTextStyle);
            this.groupBox2.Controls.Add(this.textStylePicker1);
            this.groupBox2.Location = new System.Drawing.Point(42, 239);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(294, 77);
            this.groupBox2.TabIndex = 89;
            this.groupBox2.TabStop = false;
            // 
            // checkTextStyle
            // 
            this.checkTextStyle.AutoSize = true;
            this.checkTextStyle.Location = new System.Drawing.Point(8, 0);
            this.checkTextStyle.Name = "checkTextStyle";
            this.checkTextStyle.Size = new System.Drawing.Size(73, 17);
            this.checkTextStyle.TabIndex = 11;
            this.checkTextStyle.Text = "Text Style";
            this.checkTextStyle.UseVisualStyleBackColor = true;
            // 
            // textStylePicker1
            // 
            this.textStylePicker1.Location = new System.Drawing.Point(8, 16);
            this.textStylePicker1.Name = "textStylePicker1";
            this.textStylePicker1.PreviewText = "ABC abc";
            this.textStylePicker1.Size = new System.Drawing.Size(284, 56);
            this.textStylePicker1.TabIndex = 10;
            // 
            // numericButtonBorder
            // 
            this.numericButtonBorder.Location = new System.Drawing.Point(315, 213);
            this.numericButtonBorder.Name = "numericButtonBorder";
            this.numericButtonBorder.Size = new System.Drawing.Size(70, 20);
            this.numericButtonBorder.TabIndex = 88;
            this.numericButtonBorder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // colorButtonBorder
            // 
            this.colorButtonBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorButtonBorder.Location = new System.Drawing.Point(160, 211);
            this.colorButtonBorder.Name = "colorButtonBorder";
            this.colorButtonBorder.Size = new System.Drawing.Size(49, 20);
            this.colorButtonBorder.TabIndex = 87;
            // 
            // colorButtonBackground
            // 
            this.colorButtonBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorButtonBackground.Location = new System.Drawing.Point(160, 181);
            this.colorButtonBackground.Name = "colorButtonBackground";
            this.colorButtonBackground.Size = new System.Drawing.Size(49, 20);
            this.colorButtonBackground.TabIndex = 86;
            // 
            // textButtonText
            // 
            this.textButtonText.Location = new System.Drawing.Point(101, 153);
            this.textButtonText.Name = "textButtonText";
            this.textButtonText.Size = new System.Drawing.Size(162, 20);
            this.textButtonText.TabIndex = 85;
            // 
            // miniMenuButtonControlMain
            // 
            this.miniMenuButtonControlMain.Location = new System.Drawing.Point(32, 62);
            this.miniMenuButtonControlMain.Name = "miniMenuButtonControlMain";
            this.miniMenuButtonControlMain.Size = new System.Drawing.Size(284, 19);
            this.miniMenuButtonControlMain.TabIndex = 97;
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(8, 5);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(38, 13);
            this.labelTarget.TabIndex = 99;
            this.labelTarget.Text = "Target";
            // 
            // targetPicker1
            // 
            this.targetPicker1.AllowSelf = false;
            this.targetPicker1.IncludeRelayGroups = true;
            this.targetPicker1.Location = new System.Drawing.Point(27, 21);
            this.targetPicker1.Name = "targetPicker1";
            this.targetPicker1.Size = new System.Drawing.Size(181, 21);
            this.targetPicker1.TabIndex = 98;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 100;
            this.label1.Text = "Menu Button to change";
            // 
            // checkOpacity
            // 
            this.checkOpacity.AutoSize = true;
            this.checkOpacity.Location = new System.Drawing.Point(229, 181);
            this.checkOpacity.Name = "checkOpacity";
            this.checkOpacity.Size = new System.Drawing.Size(98, 17);
            this.checkOpacity.TabIndex = 101;
            this.checkOpacity.Text = "Opacity (0-255)";
            this.checkOpacity.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(391, 183);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 103;
            this.label4.Text = "0 = transparent";
            // 
            // numericOpacity
            // 
            this.numericOpacity.Location = new System.Drawing.Point(335, 180);
            this.numericOpacity.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericOpacity.Name = "numericOpacity";
            this.numericOpacity.Size = new System.Drawing.Size(50, 20);
            this.numericOpacity.TabIndex = 102;
            this.numericOpacity.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // radioCurrentMenuButton
            // 
            this.radioCurrentMenuButton.AutoSize = true;
            this.radioCurrentMenuButton.Location = new System.Drawing.Point(329, 63);
            this.radioCurrentMenuButton.Name = "radioCurrentMenuButton";
            this.radioCurrentMenuButton.Size = new System.Drawing.Size(123, 17);
            this.radioCurrentMenuButton.TabIndex = 104;
            this.radioCurrentMenuButton.TabStop = true;
            this.radioCurrentMenuButton.Text = "Current Menu Button";
            this.radioCurrentMenuButton.UseVisualStyleBackColor = true;
            this.radioCurrentMenuButton.CheckedChanged += new System.EventHandler(this.radioCurrentMenuButton_CheckedChanged);
            // 
            // radioSpecificMenuButton
            // 
            this.radioSpecificMenuButton.AutoSize = true;
            this.radioSpecificMenuButton.Location = new System.Drawing.Point(15, 65);
            this.radioSpecificMenuButton.Name = "radioSpecificMenuButton";
            this.radioSpecificMenuButton.Size = new System.Drawing.Size(14, 13);
            this.radioSpecificMenuButton.TabIndex = 105;
            this.radioSpecificMenuButton.TabStop = true;
            this.radioSpecificMenuButton.UseVisualStyleBackColor = true;
            this.radioSpecificMenuButton.CheckedChanged += new System.EventHandler(this.radioSpecificMenuButton_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioRestore);
            this.groupBox3.Controls.Add(this.checkStorage);
            this.groupBox3.Controls.Add(this.radioStore);
            this.groupBox3.Location = new System.Drawing.Point(32, 85);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(436, 39);
            this.groupBox3.TabIndex = 106;
            this.groupBox3.TabStop = false;
            // 
            // radioRestore
            // 
            this.radioRestore.AutoSize = true;
            this.radioRestore.Location = new System.Drawing.Point(219, 16);
            this.radioRestore.Name = "radioRestore";
            this.radioRestore.Size = new System.Drawing.Size(198, 17);
            this.radioRestore.TabIndex = 2;
            this.radioRestore.Text = "Restore last-Stored Button properties";
            this.radioRestore.UseVisualStyleBackColor = true;
            // 
            // checkStorage
            // 
            this.checkStorage.AutoSize = true;
            this.checkStorage.Location = new System.Drawing.Point(6, 0);
            this.checkStorage.Name = "checkStorage";
            this.checkStorage.Size = new System.Drawing.Size(93, 17);
            this.checkStorage.TabIndex = 1;
            this.checkStorage.Text = "Store/Restore";
            this.checkStorage.UseVisualStyleBackColor = true;
            this.checkStorage.CheckedChanged += new System.EventHandler(this.checkStorage_CheckedChanged);
            // 
            // radioStore
            // 
            this.radioStore.AutoSize = true;
            this.radioStore.Checked = true;
            this.radioStore.Location = new System.Drawing.Point(34, 16);
            this.radioStore.Name = "radioStore";
            this.radioStore.Size = new System.Drawing.Size(169, 17);
            this.radioStore.TabIndex = 0;
            this.radioStore.TabStop = true;
            this.radioStore.Text = "Store current Button properties";
            this.radioStore.UseVisualStyleBackColor = true;
            // 
            // MenuButtonActionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.radioSpecificMenuButton);
            this.Controls.Add(this.radioCurrentMenuButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericOpacity);
            this.Controls.Add(this.checkOpacity);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.targetPicker1);
            this.Controls.Add(this.miniMenuButtonControlMain);
            this.Controls.Add(this.miniMenuButtonControlPull);
            this.Controls.Add(this.checkPull);
            this.Controls.Add(this.checkText);
            this.Controls.Add(this.checkBorderSize);
            this.Controls.Add(this.checkBorderColor);
            this.Controls.Add(this.checkBackgroundColor);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.numericButtonBorder);
            this.Controls.Add(this.colorButtonBorder);
            this.Controls.Add(this.colorButtonBackground);
            this.Controls.Add(this.textButtonText);
            this.Controls.Add(this.labelTimer);
            this.Controls.Add(this.actionTimer);
            this.Name = "MenuButtonActionPage";
            this.Size = new System.Drawing.Size(493, 488);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericButtonBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOpacity)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTimer;
        private ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;
        private ISBoxer_Toolkit.Controls.MiniMenuButtonControl miniMenuButtonControlPull;
        private System.Windows.Forms.CheckBox checkPull;
        private System.Windows.Forms.CheckBox checkText;
        private System.Windows.Forms.CheckBox checkBorderSize;
        private System.Windows.Forms.CheckBox checkBorderColor;
        private System.Windows.Forms.CheckBox checkBackgroundColor;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkImages;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo comboButtonPressedImage;
        private ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo comboButtonHoverImage;
        private ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo comboButtonBackgroundImage;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkTextStyle;
        private ISBoxer_Toolkit.Controls.TextStylePicker textStylePicker1;
        private System.Windows.Forms.NumericUpDown numericButtonBorder;
        private ISBoxer_Toolkit.Controls.ColorBox colorButtonBorder;
        private ISBoxer_Toolkit.Controls.ColorBox colorButtonBackground;
        private System.Windows.Forms.TextBox textButtonText;
        private ISBoxer_Toolkit.Controls.MiniMenuButtonControl miniMenuButtonControlMain;
        private System.Windows.Forms.Label labelTarget;
        private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkOpacity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericOpacity;
        private System.Windows.Forms.RadioButton radioCurrentMenuButton;
        private System.Windows.Forms.RadioButton radioSpecificMenuButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioRestore;
        private System.Windows.Forms.CheckBox checkStorage;
        private System.Windows.Forms.RadioButton radioStore;
        
    }
}
