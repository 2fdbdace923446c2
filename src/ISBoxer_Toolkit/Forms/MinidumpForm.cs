/*
 * Lists the running processes other than this one and writes a diagnostic file for the selected
 * one into the Documents folder. The list is filled from GetProcessItems when the form is built
 * and each time Refresh is clicked, and choosing an item enables Create Dump. The click builds a
 * file base name from the process name, id and local time, reopens the process by id and hands it
 * to WriteDump. WriteDump writes a minidump on Windows NT and a text trace from Trace anywhere
 * else. The outcome, or the message of any exception on the way, goes into the read-only result
 * box instead of being thrown.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Help > Diagnostics > Trace Diagnostics: for a game that froze, writes a minidump of the
    /// chosen process (dbghelp MiniDumpWriteDump: its threads' stacks and modules) into the
    /// Documents folder, to be passed on for analysis. Where Windows (and so dbghelp) is not there,
    /// a text trace of the process's threads and modules is written instead.
    /// </summary>
    public class MinidumpForm : Form
    {
        // MiniDumpNormal | MiniDumpWithHandleData | MiniDumpWithUnloadedModules | MiniDumpWithThreadInfo
        private const int DumpType = 0x0000 | 0x0004 | 0x0020 | 0x1000;

        /// <summary>
        /// SetLastError = true lets WriteDump read this call's failure code through
        /// Marshal.GetLastWin32Error. The exception, user stream and callback arguments are always
        /// passed as IntPtr.Zero.
        /// </summary>
        [DllImport("dbghelp.dll", SetLastError = true)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile, int dumpType, IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);

        /// <summary>
        /// A list entry for one running process
        /// </summary>
        internal class ProcessItem
        {
            public int Id;
            public string Name;
            public string Title;

            public override string ToString()
            {
                // This text is what the ListBox shows and sorts by, for example "notepad (1234) -
                // Untitled"; a null or empty title drops the " - " part.
                return this.Name + " (" + this.Id + ")" + (string.IsNullOrEmpty(this.Title) ? string.Empty : " - " + this.Title);
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label label1;
        private ListBox listProcesses;
        private Button buttonRefresh;
        private Button buttonDump;
        private TextBox textResult;
        private Button buttonClose;

        /// <summary>
        /// Initializes a new instance of MinidumpForm
        /// </summary>
        public MinidumpForm()
        {
            this.InitializeComponent();
            // Pressing Esc clicks buttonClose, which closes the form.
            this.CancelButton = this.buttonClose;
            this.RefreshProcesses();
        }

        /// <summary>
        /// The running processes, each with its main window's title (also listed by DiagnosticsForm)
        /// </summary>
        internal static List<ProcessItem> GetProcessItems()
        {
            List<ProcessItem> items = new List<ProcessItem>();
            foreach (Process p in Process.GetProcesses())
            {
                // Reading Id or ProcessName can throw if the process has exited, and the process
                // is then skipped.
                try
                {
                    ProcessItem item = new ProcessItem() { Id = p.Id, Name = p.ProcessName };
                    // The title has its own catch, so a process whose title cannot be read is
                    // still listed, with a null Title.
                    try
                    {
                        item.Title = p.MainWindowTitle;
                    }
                    catch
                    {
                    }

                    items.Add(item);
                }
                catch
                {
                    // the process ended while being listed
                }
            }

            return items;
        }

        private void RefreshProcesses()
        {
            this.listProcesses.Items.Clear();
            // This process and id 0 are left out, so neither can be chosen for a dump.
            int self = Process.GetCurrentProcess().Id;
            foreach (ProcessItem item in GetProcessItems())
            {
                if (item.Id != self && item.Id != 0)
                {
                    this.listProcesses.Items.Add(item);
                }
            }

            // Setting Sorted after the items are added sorts them by their ToString text.
            this.listProcesses.Sorted = true;
            // The cleared list has no selection, so Create Dump stays off until an item is picked
            // again.
            this.buttonDump.Enabled = false;
        }

        private void listProcesses_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonDump.Enabled = this.listProcesses.SelectedItem != null;
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshProcesses();
        }

        private void buttonDump_Click(object sender, EventArgs e)
        {
            ProcessItem item = this.listProcesses.SelectedItem as ProcessItem;
            if (item == null)
            {
                return;
            }

            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // a process name may hold characters a file name cannot (some systems report a path)
            string name = item.Name;
            // Each character that is not allowed in a file name becomes '_', so a name reported as
            // "a/b" gives "a_b".
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }

            // The base name has the form "name-1234-yyyyMMdd-HHmmss". WriteDump adds the
            // extension, and a second dump of the same process within the same second replaces the
            // first file.
            string basename = Path.Combine(folder, name + "-" + item.Id + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss"));
            try
            {
                // The process is opened again by id because the item holds only the id. If the
                // process has exited, this throws and the catch below reports it. The using block
                // disposes the Process object.
                using (Process p = Process.GetProcessById(item.Id))
                {
                    string written = WriteDump(p, basename);
                    this.textResult.Text = "Written: " + written;
                }
            }
            catch (Exception ex)
            {
                // This also reports the Win32Exception that WriteDump throws when the dump call
                // fails.
                this.textResult.Text = "Failed: " + ex.Message;
            }
        }

        /// <summary>
        /// Writes basename.dmp on Windows, elsewhere (no dbghelp) the text trace basename.txt;
        /// returns the file written
        /// </summary>
        private static string WriteDump(Process p, string basename)
        {
            // Any platform other than Win32NT gets the text trace, since MiniDumpWriteDump is not
            // called there.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                string txt = basename + ".txt";
                File.WriteAllText(txt, Trace(p));
                return txt;
            }

            string dmp = basename + ".dmp";
            bool ok;
            // The stream is closed before the result is checked, so that File.Delete can remove
            // the file if the call failed.
            using (FileStream fs = new FileStream(dmp, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                ok = MiniDumpWriteDump(p.Handle, (uint)p.Id, fs.SafeFileHandle, DumpType, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            }

            if (!ok)
            {
                // The error code is read before File.Delete runs, so the exception reports the
                // dump call's failure.
                int error = Marshal.GetLastWin32Error();
                // A failed call leaves no partial .dmp file behind.
                File.Delete(dmp);
                throw new Win32Exception(error);
            }

            return dmp;
        }

        /// <summary>
        /// A text trace of the process: its threads (with what each waits for) and modules
        /// </summary>
        private static string Trace(Process p)
        {
            // The header, the threads and the modules each have their own try block. A section
            // that cannot be read, for example because access is denied, writes its exception
            // message in its place, and the remaining sections are still written.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Process " + p.ProcessName + " (" + p.Id + ") traced " + DateTime.Now.ToString("u"));
            try
            {
                sb.AppendLine("Started " + p.StartTime.ToString("u") + ", processor time " + p.TotalProcessorTime + ", responding: " + p.Responding);
            }
            catch (Exception ex)
            {
                sb.AppendLine("(" + ex.Message + ")");
            }

            sb.AppendLine();
            sb.AppendLine("Threads:");
            try
            {
                foreach (ProcessThread t in p.Threads)
                {
                    string line = "  " + t.Id + " " + t.ThreadState;
                    try
                    {
                        // WaitReason is read only for waiting threads, and the inner catch keeps
                        // the id and state line if reading it or the processor time fails.
                        if (t.ThreadState == System.Diagnostics.ThreadState.Wait)
                        {
                            line += " (" + t.WaitReason + ")";
                        }

                        line += ", processor time " + t.TotalProcessorTime;
                    }
                    catch
                    {
                    }

                    sb.AppendLine(line);
                }
            }
            catch (Exception ex)
            {
                sb.AppendLine("  (" + ex.Message + ")");
            }

            sb.AppendLine();
            sb.AppendLine("Modules:");
            try
            {
                foreach (ProcessModule m in p.Modules)
                {
                    sb.AppendLine("  " + m.FileName);
                }
            }
            catch (Exception ex)
            {
                sb.AppendLine("  (" + ex.Message + ")");
            }

            return sb.ToString();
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
            this.label1 = new Label();
            this.listProcesses = new ListBox();
            this.buttonRefresh = new Button();
            this.buttonDump = new Button();
            this.textResult = new TextBox();
            this.buttonClose = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(460, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select the game that froze and click Create Dump. The dump is written to your Documents folder.";
            //
            // listProcesses
            //
            this.listProcesses.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.listProcesses.IntegralHeight = false;
            this.listProcesses.Location = new Point(12, 42);
            this.listProcesses.Name = "listProcesses";
            this.listProcesses.Size = new Size(460, 250);
            this.listProcesses.TabIndex = 1;
            this.listProcesses.SelectedIndexChanged += new EventHandler(this.listProcesses_SelectedIndexChanged);
            //
            // buttonRefresh
            //
            this.buttonRefresh.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonRefresh.Location = new Point(12, 298);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(75, 23);
            this.buttonRefresh.TabIndex = 2;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            //
            // buttonDump
            //
            this.buttonDump.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonDump.Location = new Point(93, 298);
            this.buttonDump.Name = "buttonDump";
            this.buttonDump.Size = new Size(100, 23);
            this.buttonDump.TabIndex = 3;
            this.buttonDump.Text = "Create Dump";
            this.buttonDump.UseVisualStyleBackColor = true;
            this.buttonDump.Click += new EventHandler(this.buttonDump_Click);
            //
            // textResult
            //
            this.textResult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textResult.Location = new Point(12, 327);
            this.textResult.Name = "textResult";
            this.textResult.ReadOnly = true;
            this.textResult.Size = new Size(379, 20);
            this.textResult.TabIndex = 4;
            //
            // buttonClose
            //
            this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonClose.Location = new Point(397, 325);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            //
            // MinidumpForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 359);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textResult);
            this.Controls.Add(this.buttonDump);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.listProcesses);
            this.Controls.Add(this.label1);
            this.Name = "MinidumpForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Trace Diagnostics";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
