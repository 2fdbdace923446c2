using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using Xunit;

// Program keeps the profile, the settings and the Inner Space folder in static members: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ISBoxer_Toolkit.Tests
{
    /// <summary>
    /// What the tests share: a private registry for Mono (the Inner Space folder setter writes one key) and a
    /// fresh copy of the Inner Space stand-in folder (stubs/InnerSpace) for each test that exports or launches.
    /// </summary>
    public static class TestHost
    {
        public static readonly string Root = FindRoot();

        static TestHost()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder("registry"));
        }

        static string FindRoot([CallerFilePath] string thisFile = "")
        {
            // this file is tests/ISBoxer_Toolkit.Tests/TestHost.cs
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", ".."));
        }

        public static string NewFolder(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "isbtk-tests", name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Copies stubs/InnerSpace (with its executable stand-ins) to a new folder and makes it the program's
        /// Inner Space folder, which reloads GameConfiguration.XML, InputDevices.XML and InnerSpace.XML.
        /// </summary>
        public static string UseInnerSpaceCopy()
        {
            string dir = NewFolder("InnerSpace");
            var cp = Process.Start(new ProcessStartInfo("cp", "-a \"" + Path.Combine(Root, "stubs", "InnerSpace") + "/.\" \"" + dir + "\"") { UseShellExecute = false });
            cp.WaitForExit();
            Program.ISPath = dir;
            return dir;
        }

        /// <summary>
        /// Runs act while a Windows Forms timer (it ticks inside the dialog's own message loop) answers each modal
        /// dialog act opens, once: with answer when given (set a DialogResult or click a button), else with Cancel.
        /// Gives what was shown: a message box's text, the type name of any other dialog.
        /// </summary>
        public static List<string> WithDialogs(Action act, Action<Form> answer = null)
        {
            var shown = new List<string>();
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
                    if (answer != null) answer(f);
                    else f.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            return shown;
        }

        /// <summary>The answer to the ImportConflict dialog: click a button, first typing newName if given.</summary>
        public static Action<Form> ImportConflict(string button, string newName = null)
        {
            return f =>
            {
                if (newName != null) f.Controls["textNewName"].Text = newName;
                ((Button)f.Controls[button]).PerformClick();
            };
        }

        /// <summary>The main window the tree and the wizards reach through Program.MainForm, as start makes it.</summary>
        public static MainForm NewMainForm(ISBoxerToolkitProfile profile)
        {
            Program.ToolkitProfile = profile;
            if (Program.GlobalSettings == null) Program.GlobalSettings = new ISBoxerToolkitGlobalSettings();
            var form = new MainForm();
            typeof(Program).GetProperty("MainForm").SetValue(null, form);
            return form;
        }
    }
}
