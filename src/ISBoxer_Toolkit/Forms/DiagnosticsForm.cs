/*
 * Builds a plain-text report of the program and system versions, the Inner Space folder and
 * program, and the running processes, and shows it in a read-only monospaced box. BuildReport is
 * static and reads only process-wide state, so the constructor and Refresh both just replace the
 * box's text with a fresh report. Copy puts whatever the box holds on the clipboard, and Close or
 * Escape closes the form.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Help > Diagnostics > Compatibility Diagnostics: a report for tracking down games that crash
    /// when launched through Inner Space - system and program versions, the Inner Space folder,
    /// and the programs running alongside - that the user can copy to the clipboard to pass on.
    /// </summary>
    public class DiagnosticsForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label label1;
        private TextBox textReport;
        private Button buttonRefresh;
        private Button buttonCopy;
        private Button buttonClose;

        /// <summary>
        /// Initializes a new instance of DiagnosticsForm
        /// </summary>
        public DiagnosticsForm()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonClose;
            // The report is built before the form is shown, so the box already holds text when it
            // opens.
            this.textReport.Text = BuildReport();
        }

        /// <summary>
        /// Gathers the report text
        /// </summary>
        private static string BuildReport()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ISBoxer Toolkit " + AboutISBoxer.AssemblyVersion);
            sb.AppendLine("Operating system: " + Environment.OSVersion + (Environment.Is64BitOperatingSystem ? " (64-bit)" : " (32-bit)"));
            // Type.GetType("Mono.Runtime") finds a type only when running under Mono, which picks
            // the runtime label; Environment.Version then gives that runtime's version.
            sb.AppendLine("Runtime: " + (Type.GetType("Mono.Runtime") != null ? "Mono " : ".NET ") + Environment.Version + (Environment.Is64BitProcess ? " (64-bit process)" : " (32-bit process)"));
            sb.AppendLine("Processors: " + Environment.ProcessorCount);
            sb.AppendLine();

            string isPath = Program.ISPath;
            sb.AppendLine("Inner Space folder: " + (string.IsNullOrEmpty(isPath) ? "(not set)" : isPath));
            // The folder and program checks run only when a path is set; otherwise the report just
            // says it is not set.
            if (!string.IsNullOrEmpty(isPath))
            {
                sb.AppendLine("  folder exists: " + (Directory.Exists(isPath) ? "yes" : "NO"));
                string exe = Program.ISExecutable;
                // A null, empty or missing program path is flagged; for example a null path prints
                // "  program:  (NOT FOUND)", since concatenating null adds nothing.
                sb.AppendLine("  program: " + exe + (!string.IsNullOrEmpty(exe) && File.Exists(exe) ? "" : " (NOT FOUND)"));
            }

            sb.AppendLine();
            sb.AppendLine("Running programs:");
            // The constructor calls this method, so a failure to list processes becomes a line in
            // the report instead of an exception.
            try
            {
                List<MinidumpForm.ProcessItem> processes = MinidumpForm.GetProcessItems();
                // Sorted by name ignoring case, so "explorer" comes before "Steam".
                processes.Sort(delegate(MinidumpForm.ProcessItem a, MinidumpForm.ProcessItem b) { return string.Compare(a.Name, b.Name, StringComparison.InvariantCultureIgnoreCase); });
                foreach (MinidumpForm.ProcessItem item in processes)
                {
                    sb.AppendLine("  " + item);
                }
            }
            catch (Exception ex)
            {
                sb.AppendLine("  could not be listed: " + ex.Message);
            }

            return sb.ToString();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            this.textReport.Text = BuildReport();
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.textReport.Text);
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
            // components is never assigned in InitializeComponent, so it stays null and only the
            // base disposal runs.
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
            this.label1 = new Label();
            this.textReport = new TextBox();
            this.buttonRefresh = new Button();
            this.buttonCopy = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(560, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "If a game crashes when launched through Inner Space, this information helps to find out why. Copy it to the clipboard to paste it into a support request.";
            //
            // textReport
            //
            this.textReport.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textReport.Font = new Font(FontFamily.GenericMonospace, 8.25F);
            this.textReport.Location = new Point(12, 42);
            this.textReport.Multiline = true;
            this.textReport.Name = "textReport";
            this.textReport.ReadOnly = true;
            this.textReport.ScrollBars = ScrollBars.Both;
            this.textReport.Size = new Size(560, 330);
            this.textReport.TabIndex = 1;
            this.textReport.WordWrap = false;
            //
            // buttonRefresh
            //
            this.buttonRefresh.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonRefresh.Location = new Point(12, 380);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(75, 23);
            this.buttonRefresh.TabIndex = 2;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            //
            // buttonCopy
            //
            this.buttonCopy.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCopy.Location = new Point(376, 380);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new Size(115, 23);
            this.buttonCopy.TabIndex = 3;
            this.buttonCopy.Text = "Copy to Clipboard";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
            //
            // buttonClose
            //
            this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonClose.Location = new Point(497, 380);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            //
            // DiagnosticsForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 415);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.textReport);
            this.Controls.Add(this.label1);
            this.Name = "DiagnosticsForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Compatibility Diagnostics";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
