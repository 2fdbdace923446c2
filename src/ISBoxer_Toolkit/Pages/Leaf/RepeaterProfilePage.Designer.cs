namespace ISBoxer_Toolkit.Pages.Leaf {
    partial class RepeaterProfilePage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepeaterProfilePage));
            this.checkFakeCursor = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.indicatorLightPickerMouse = new ISBoxer_Toolkit.Controls.IndicatorLightPicker();
            this.indicatorLightPickerKey = new ISBoxer_Toolkit.Controls.IndicatorLightPicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.targetRepeater = new ISBoxer_Toolkit.Controls.TargetPicker();
            this.checkBlock = new System.Windows.Forms.CheckBox();
            this.checkMouseRepeat = new System.Windows.Forms.CheckBox();
            this.checkKeyRepeat = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
            this.labelDescription = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboTransform = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.colorCursor = new ISBoxer_Toolkit.Controls.ColorBox();
            this.checkAllowForegroundCursor = new System.Windows.Forms.CheckBox();
            this.checkVideoFXAlwaysAffectsBroadcasting = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkFakeCursor
            // 
            this.checkFakeCursor.AutoSize = true;
            this.checkFakeCursor.Location = new System.Drawing.Point(3, 3);
            this.checkFakeCursor.Name = "checkFakeCursor";
            this.checkFakeCursor.Size = new System.Drawing.Size(388, 17);
            this.checkFakeCursor.TabIndex = 0;
            this.checkFakeCursor.Text = "Show fake cursor in Repeater target windows when mouse repeat is enabled";
            this.toolTip1.SetToolTip(this.checkFakeCursor, resources.GetString("checkFakeCursor.ToolTip"));
            this.checkFakeCursor.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.indicatorLightPickerMouse);
            this.groupBox1.Controls.Add(this.indicatorLightPickerKey);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(237, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(197, 88);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "G15/G11 keyboard indicator lights";
            // 
            // indicatorLightPickerMouse
            // 
            this.indicatorLightPickerMouse.Location = new System.Drawing.Point(106, 54);
            this.indicatorLightPickerMouse.Name = "indicatorLightPickerMouse";
            this.indicatorLightPickerMouse.Size = new System.Drawing.Size(61, 21);
            this.indicatorLightPickerMouse.TabIndex = 5;
            // 
            // indicatorLightPickerKey
            // 
            this.indicatorLightPickerKey.Location = new System.Drawing.Point(106, 27);
            this.indicatorLightPickerKey.Name = "indicatorLightPickerKey";
            this.indicatorLightPickerKey.Size = new System.Drawing.Size(61, 21);
            this.indicatorLightPickerKey.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Mouse repeat";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Key repeat";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.targetRepeater);
            this.groupBox2.Controls.Add(this.checkBlock);
            this.groupBox2.Controls.Add(this.checkMouseRepeat);
            this.groupBox2.Controls.Add(this.checkKeyRepeat);
            this.groupBox2.Location = new System.Drawing.Point(3, 47);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(228, 132);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Startup defaults";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Repeater Target";
            // 
            // targetRepeater
            // 
            this.targetRepeater.AllowSelf = false;
            this.targetRepeater.IncludeRelayGroups = true;
            this.targetRepeater.Location = new System.Drawing.Point(7, 80);
            this.targetRepeater.Name = "targetRepeater";
            this.targetRepeater.Size = new System.Drawing.Size(212, 21);
            this.targetRepeater.TabIndex = 13;
            // 
            // checkBlock
            // 
            this.checkBlock.AutoSize = true;
            this.checkBlock.Location = new System.Drawing.Point(20, 107);
            this.checkBlock.Name = "checkBlock";
            this.checkBlock.Size = new System.Drawing.Size(204, 17);
            this.checkBlock.TabIndex = 12;
            this.checkBlock.Text = "Block buttons from originating window";
            this.checkBlock.UseVisualStyleBackColor = true;
            // 
            // checkMouseRepeat
            // 
            this.checkMouseRepeat.AutoSize = true;
            this.checkMouseRepeat.Location = new System.Drawing.Point(6, 42);
            this.checkMouseRepeat.Name = "checkMouseRepeat";
            this.checkMouseRepeat.Size = new System.Drawing.Size(132, 17);
            this.checkMouseRepeat.TabIndex = 1;
            this.checkMouseRepeat.Text = "Mouse repeat enabled";
            this.toolTip1.SetToolTip(this.checkMouseRepeat, "If enabled, Mouse Repeat will be enabled in every window at launch time.");
            this.checkMouseRepeat.UseVisualStyleBackColor = true;
            // 
            // checkKeyRepeat
            // 
            this.checkKeyRepeat.AutoSize = true;
            this.checkKeyRepeat.Location = new System.Drawing.Point(6, 19);
            this.checkKeyRepeat.Name = "checkKeyRepeat";
            this.checkKeyRepeat.Size = new System.Drawing.Size(118, 17);
            this.checkKeyRepeat.TabIndex = 0;
            this.checkKeyRepeat.Text = "Key repeat enabled";
            this.toolTip1.SetToolTip(this.checkKeyRepeat, "If enabled, Key Repeat will be enabled in every window at launch time.");
            this.checkKeyRepeat.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // richDescription
            // 
            this.richDescription.Location = new System.Drawing.Point(3, 273);
            this.richDescription.Name = "richDescription";
            this.richDescription.Size = new System.Drawing.Size(431, 29);
            this.richDescription.TabIndex = 3;
            this.richDescription.Text = "";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(6, 251);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(170, 13);
            this.labelDescription.TabIndex = 4;
            this.labelDescription.Text = "Description of this Repeater Profile";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 188);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Cursor positioning mode";
            // 
            // comboTransform
            // 
            this.comboTransform.FormattingEnabled = true;
            this.comboTransform.Location = new System.Drawing.Point(131, 185);
            this.comboTransform.Name = "comboTransform";
            this.comboTransform.Size = new System.Drawing.Size(303, 21);
            this.comboTransform.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(66, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "... Fake cursor color";
            // 
            // colorCursor
            // 
            this.colorCursor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorCursor.Location = new System.Drawing.Point(173, 21);
            this.colorCursor.Name = "colorCursor";
            this.colorCursor.Size = new System.Drawing.Size(49, 20);
            this.colorCursor.TabIndex = 7;
            this.colorCursor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorCursor_MouseClick);
            // 
            // checkAllowForegroundCursor
            // 
            this.checkAllowForegroundCursor.AutoSize = true;
            this.checkAllowForegroundCursor.Location = new System.Drawing.Point(9, 211);
            this.checkAllowForegroundCursor.Name = "checkAllowForegroundCursor";
            this.checkAllowForegroundCursor.Size = new System.Drawing.Size(309, 17);
            this.checkAllowForegroundCursor.TabIndex = 9;
            this.checkAllowForegroundCursor.Text = "Allow active window cursor to move via broadcast (multi-PC)";
            this.checkAllowForegroundCursor.UseVisualStyleBackColor = true;
            // 
            // checkVideoFXAlwaysAffectsBroadcasting
            // 
            this.checkVideoFXAlwaysAffectsBroadcasting.AutoSize = true;
            this.checkVideoFXAlwaysAffectsBroadcasting.Location = new System.Drawing.Point(9, 231);
            this.checkVideoFXAlwaysAffectsBroadcasting.Name = "checkVideoFXAlwaysAffectsBroadcasting";
            this.checkVideoFXAlwaysAffectsBroadcasting.Size = new System.Drawing.Size(365, 17);
            this.checkVideoFXAlwaysAffectsBroadcasting.TabIndex = 10;
            this.checkVideoFXAlwaysAffectsBroadcasting.Text = "Non-interactive Video FX affect cursor positioning in Broadcasting Mode";
            this.checkVideoFXAlwaysAffectsBroadcasting.UseVisualStyleBackColor = true;
            // 
            // RepeaterProfilePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkVideoFXAlwaysAffectsBroadcasting);
            this.Controls.Add(this.checkAllowForegroundCursor);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.colorCursor);
            this.Controls.Add(this.comboTransform);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.richDescription);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkFakeCursor);
            this.Name = "RepeaterProfilePage";
            this.Size = new System.Drawing.Size(448, 316);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkFakeCursor;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Controls.IndicatorLightPicker indicatorLightPickerMouse;
        private Controls.IndicatorLightPicker indicatorLightPickerKey;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkMouseRepeat;
        private System.Windows.Forms.CheckBox checkKeyRepeat;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controls.RichTextBoxAuto richDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboTransform;
        private System.Windows.Forms.Label label6;
        private Controls.ColorBox colorCursor;
        private System.Windows.Forms.Label label3;
        private Controls.TargetPicker targetRepeater;
        private System.Windows.Forms.CheckBox checkBlock;
        private System.Windows.Forms.CheckBox checkAllowForegroundCursor;
        private System.Windows.Forms.CheckBox checkVideoFXAlwaysAffectsBroadcasting;
    }
}
