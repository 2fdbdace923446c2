namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Warns that the processor runs below its full speed, which the power plan usually causes
    /// and which slows games down. "Don't show this again" sets NeverShowCPUThrottleForm in the
    /// global settings.
    /// </summary>
    public class CPUThrottlingForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label labelMessage;
        private CheckBox checkNeverShow;
        private Button buttonOk;

        /// <summary>
        /// Initializes a new instance of CPUThrottlingForm
        /// </summary>
        /// <param name="currentMhz">The speed the processor runs at now</param>
        /// <param name="maxMhz">The processor's full speed</param>
        public CPUThrottlingForm(uint currentMhz, uint maxMhz)
        {
            this.InitializeComponent();
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonOk;

            this.labelMessage.Text = "Your CPU is running at " + currentMhz + " MHz of its " + maxMhz + " MHz maximum." + Environment.NewLine + Environment.NewLine +
                "Your power settings are probably slowing the CPU down to save power, and your games will run slower for it. " +
                "For the best performance, choose the High Performance power plan (Control Panel > Power Options).";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.checkNeverShow.Checked && Program.GlobalSettings != null)
            {
                Program.GlobalSettings.NeverShowCPUThrottleForm = true;
            }

            base.OnFormClosed(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.checkNeverShow = new CheckBox();
            this.buttonOk = new Button();
            this.SuspendLayout();
            //
            // labelMessage
            //
            this.labelMessage.Location = new Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(400, 90);
            this.labelMessage.TabIndex = 0;
            //
            // checkNeverShow
            //
            this.checkNeverShow.AutoSize = true;
            this.checkNeverShow.Location = new Point(12, 110);
            this.checkNeverShow.Name = "checkNeverShow";
            this.checkNeverShow.Size = new Size(150, 17);
            this.checkNeverShow.TabIndex = 1;
            this.checkNeverShow.Text = "Don't show this again";
            this.checkNeverShow.UseVisualStyleBackColor = true;
            //
            // buttonOk
            //
            this.buttonOk.Location = new Point(337, 106);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // CPUThrottlingForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 141);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkNeverShow);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CPUThrottlingForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CPU throttling";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
