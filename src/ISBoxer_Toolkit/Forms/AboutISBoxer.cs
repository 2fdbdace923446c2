namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Help > About: the program's name, version and copyright, the latest version known from the
    /// update check, and a button to download that update when it is newer.
    /// </summary>
    public class AboutISBoxer : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label labelProductName;
        private Label labelVersion;
        private Label labelLatestVersion;
        private Label labelCopyright;
        private Button buttonDownloadUpdate;
        private Button buttonOk;

        /// <summary>
        /// Initializes a new instance of AboutISBoxer
        /// </summary>
        public AboutISBoxer()
        {
            this.InitializeComponent();
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonOk;

            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = Localizers.Dialogs.MyISBoxerVersion + ": " + AssemblyVersion;
            this.labelCopyright.Text = AssemblyCopyright;
            this.buttonDownloadUpdate.Text = Localizers.Dialogs.DownloadUpdate;
            this.RefreshLatestVersion();

            ISBoxerVersionInfo.LatestVersionUpdated += this.OnLatestVersionUpdated;
        }

        /// <summary>
        /// Gets the version of the program, "major.minor.build.revision", from its assembly
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Gets the product name from the assembly, or the program's name if it carries none
        /// </summary>
        private static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length > 0 && !string.IsNullOrEmpty(((AssemblyProductAttribute)attributes[0]).Product))
                {
                    return ((AssemblyProductAttribute)attributes[0]).Product;
                }

                return "ISBoxer Toolkit";
            }
        }

        /// <summary>
        /// Gets the copyright notice from the assembly, or an empty string if it carries none
        /// </summary>
        private static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length > 0)
                {
                    return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
                }

                return string.Empty;
            }
        }

        private void RefreshLatestVersion()
        {
            ISBoxerVersionInfo latest = ISBoxerVersionInfo.LatestVersion;
            if (latest == null)
            {
                this.labelLatestVersion.Text = Localizers.Dialogs.LatestVersion + ": ?";
                this.buttonDownloadUpdate.Enabled = false;
                return;
            }

            this.labelLatestVersion.Text = Localizers.Dialogs.LatestVersion + ": " + latest.VersionString;
            try
            {
                this.buttonDownloadUpdate.Enabled = latest.IsNewerThan(ISBoxerVersionInfo.CurrentVersion) > ISBoxerVersionInfo.VersionDifference.None;
            }
            catch
            {
                // a version string that is not "a.b.c.d" cannot be compared
                this.buttonDownloadUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// The update check runs on its own thread, so the labels are refreshed on this form's
        /// thread.
        /// </summary>
        private void OnLatestVersionUpdated(object sender, EventArgs e)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }

            this.BeginInvoke(new MethodInvoker(this.RefreshLatestVersion));
        }

        private void buttonDownloadUpdate_Click(object sender, EventArgs e)
        {
            // Downloader asks with the UpdateForm and then downloads, which takes a while
            Thread thread = new Thread(ISBoxerVersionInfo.Downloader);
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ISBoxerVersionInfo.LatestVersionUpdated -= this.OnLatestVersionUpdated;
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
            this.labelProductName = new Label();
            this.labelVersion = new Label();
            this.labelLatestVersion = new Label();
            this.labelCopyright = new Label();
            this.buttonDownloadUpdate = new Button();
            this.buttonOk = new Button();
            this.SuspendLayout();
            //
            // labelProductName
            //
            this.labelProductName.AutoSize = true;
            this.labelProductName.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.labelProductName.Location = new Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.TabIndex = 0;
            //
            // labelVersion
            //
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(14, 44);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.TabIndex = 1;
            //
            // labelLatestVersion
            //
            this.labelLatestVersion.AutoSize = true;
            this.labelLatestVersion.Location = new Point(14, 66);
            this.labelLatestVersion.Name = "labelLatestVersion";
            this.labelLatestVersion.TabIndex = 2;
            //
            // labelCopyright
            //
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new Point(14, 88);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.TabIndex = 3;
            //
            // buttonDownloadUpdate
            //
            this.buttonDownloadUpdate.Location = new Point(15, 120);
            this.buttonDownloadUpdate.Name = "buttonDownloadUpdate";
            this.buttonDownloadUpdate.Size = new Size(130, 23);
            this.buttonDownloadUpdate.TabIndex = 4;
            this.buttonDownloadUpdate.UseVisualStyleBackColor = true;
            this.buttonDownloadUpdate.Click += new EventHandler(this.buttonDownloadUpdate_Click);
            //
            // buttonOk
            //
            this.buttonOk.Location = new Point(257, 120);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // AboutISBoxer
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 155);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonDownloadUpdate);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelLatestVersion);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelProductName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutISBoxer";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About ISBoxer Toolkit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
