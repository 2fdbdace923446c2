namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Explains the stream listing on the web site, where live streams made with the Twitch
    /// integration are shown, and opens that page in the browser pane to configure the listing.
    /// </summary>
    public class TwitchStreamInfoForm : Form
    {
        /// <summary>
        /// The stream listing page (the one the status bar links to for live streams)
        /// </summary>
        private const string StreamListingURL = "http://multibox.example/multiboxing/streams";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label labelInfo;
        private Button buttonOpen;
        private Button buttonClose;

        /// <summary>
        /// Initializes a new instance of TwitchStreamInfoForm
        /// </summary>
        public TwitchStreamInfoForm()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonClose;
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            Program.MainForm.MainPage.Navigate(StreamListingURL);
            this.Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.labelInfo = new Label();
            this.buttonOpen = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            //
            // labelInfo
            //
            this.labelInfo.Location = new Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(400, 70);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "While you stream to Twitch with the Twitch Streaming integration loaded in a slot, your stream can be listed on " + StreamListingURL + " for other players to find. Whether and how your stream is listed is set on that page, after logging in.";
            //
            // buttonOpen
            //
            this.buttonOpen.Location = new Point(176, 86);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(155, 23);
            this.buttonOpen.TabIndex = 1;
            this.buttonOpen.Text = "Open the stream listing";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            //
            // buttonClose
            //
            this.buttonClose.Location = new Point(337, 86);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            //
            // TwitchStreamInfoForm
            //
            this.AcceptButton = this.buttonOpen;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 121);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TwitchStreamInfoForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Stream listing";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
