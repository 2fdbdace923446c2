/*
 * Runs startup for a WinForms desktop tool and holds its process-wide state in static members.
 * Main sets DPI awareness, checks for an older running copy, starts background checker threads,
 * cleans the hosts file and checks DNS, then loads global settings. It then finds the install
 * folder through the registry, the startup folder or a folder browser, loads the profile, copies
 * scripts, picks a language, runs the main form and saves on exit. Assigning ISPath reloads three
 * XML configurations from that folder, which FindGame, AddGame, Games and ProfilesFor then read.
 * Every successful profile load ends in PostLoadToolkitProfile, which converts legacy
 * window-snapper data and runs each object's DelayedLoad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit
{
    /// <summary>
    /// Every member is static, so forms and pages share one ToolkitProfile, one GlobalSettings and
    /// one ISPath for the life of the process.
    /// </summary>
    static class Program
    {
		// https://msdn.microsoft.com/en-us/library/windows/desktop/dn302122(v=vs.85).aspx
		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
		static extern bool SetProcessDPIAware();
		
		/// <summary>
		/// This export is only present in newer SHCore builds; on systems without it the call
		/// throws, and Main catches that and falls back to SetProcessDPIAware.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("SHCore.dll", SetLastError = true)]
		private static extern bool SetProcessDpiAwareness(PROCESS_DPI_AWARENESS awareness);
		
		/// <summary>
		/// Fills the out parameter with the awareness level of the given process handle, using the
		/// enum below.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("SHCore.dll", SetLastError = true)]
		static extern void GetProcessDpiAwareness(IntPtr hprocess, out PROCESS_DPI_AWARENESS awareness);
		
		/// <summary>
		/// The numeric values must match the Win32 PROCESS_DPI_AWARENESS constants, because they
		/// are passed straight through to SHCore.
		/// </summary>
		enum PROCESS_DPI_AWARENESS
		{
			Process_DPI_Unaware = 0,
			Process_System_DPI_Aware = 1,
			Process_Per_Monitor_DPI_Aware = 2
		}
		
		/// <summary>
		/// Raised only through FireStepReordered; the sender is the Step that moved, and the info
		/// carries its ID and new step number.
		/// </summary>
		public static event EventHandler<Step.StepReorderedInfo> StepReordered;

        /// <summary>
        /// Does nothing when there are no subscribers. Otherwise it raises StepReordered with
        /// sender s, and StepID is copied from s, so s must not be null.
        /// </summary>
        public static void FireStepReordered(Step s, int nStep)
        {
            if (StepReordered == null) { return; }
            StepReordered(s, new Step.StepReorderedInfo() { NumStep=nStep, StepID=s.StepID});
        }

        /// <summary>
        /// Meant for a background thread: it waits two seconds, then shows FirstRunForm modally
        /// only when the stored settings version is below the current build number. For example,
        /// stored 5000 against build 5100 shows the form, while 5100 against 5100 does not.
        /// GlobalSettings must already be loaded.
        /// </summary>
        public static void FirstRunChecker()
        {
            System.Threading.Thread.Sleep(2000);
            if(GlobalSettings.Version < ISBoxerVersionInfo.CurrentVersion.BuildNumber)
            {
                ISBoxer_Toolkit.Forms.FirstRunForm form = new Forms.FirstRunForm(GlobalSettings.Version);
                form.ShowDialog();
                return;
            }

        }

        /// <summary>
        /// Waits two seconds, then scans the DLLs loaded into this process for known module names
        /// and appends a module, description and instructions block for each match. The form is
        /// shown only when at least one match was found, and any exception ends the check silently.
        /// </summary>
        public static void CompatibilityChecker()
        {
            System.Threading.Thread.Sleep(2000);
            ISBoxer_Toolkit.Forms.CompatibilityForm form = new Forms.CompatibilityForm();
            int count=0;
            try
            {
                // Only modules that have been loaded into this process appear here, so software
                // that does not inject a DLL is never reported.
                foreach(System.Diagnostics.ProcessModule module in System.Diagnostics.Process.GetCurrentProcess().Modules)
                {
                    string n;
                    // The first two names are compared exactly but case-insensitively. The other
                    // two are substring tests on the lowercased name, so a versioned file name
                    // that contains the fragment still matches.
                    if (module.ModuleName.Equals("nvappfilter.dll", StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        form.RichTextBox.Text += "Module: " + module.FileName + Environment.NewLine;
                        form.RichTextBox.Text += "Description: NVIDIA Network Access Manager (Also known as Forceware Intelligent Application Manager, NVIDIA Firewall, nvappfilter) may prevent games from launching through Inner Space." + Environment.NewLine;
                        form.RichTextBox.Text += "Instructions: See http://vendor.example/wiki/Program:nvappfilter" + Environment.NewLine + Environment.NewLine;
                        count++;
                    }
                    else
                    if (module.ModuleName.Equals("ISWSHEX.dll", StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        form.RichTextBox.Text += "Module: " + module.FileName + Environment.NewLine;
                        form.RichTextBox.Text += "Description: Zone Alarm ForceField, the browser plug-in part of Zone Alarm, may prevent games from launching through Inner Space." + Environment.NewLine;
                        form.RichTextBox.Text += "Instructions: See http://vendor.example/wiki/Program:Zone_Alarm" + Environment.NewLine + Environment.NewLine;
                        count++;
                    }
                    else
                    {
                        n = module.ModuleName.ToLowerInvariant();
                        if (n.Contains("xfire_toucan_"))
                        {
                            form.RichTextBox.Text += "Module: " + module.FileName + Environment.NewLine;
                            form.RichTextBox.Text += "Description: XFire may significantly impact performance if in-game overlay features are enabled." + Environment.NewLine;
                            form.RichTextBox.Text += "Instructions: See http://vendor.example/wiki/Program:XFire" + Environment.NewLine + Environment.NewLine;
                            count++;
                        }
                        else
                        if (n.Contains("mumble_ol.dll"))
                        {
                            form.RichTextBox.Text += "Module: " + module.FileName + Environment.NewLine;
                            form.RichTextBox.Text += "Description: Mumble may significantly impact performance if in-game overlay features are enabled." + Environment.NewLine;
                            form.RichTextBox.Text += "Instructions: See http://vendor.example/wiki/Program:Mumble" + Environment.NewLine + Environment.NewLine;
                            count++;
                        }
                    }
                }
                // count is the number of matched modules; with zero the form is built but never
                // shown.
                if (count > 0)
                {
                    form.ShowDialog();
                }
            }
            catch { }
        }

        /// <summary>
        /// Waits two seconds, then compares only the first processor's current and maximum MHz. For
        /// example, 1200 current against 3400 max shows the throttling form, and equal values show
        /// nothing. A null result shows nothing, and an empty array throws an index error that the
        /// catch swallows.
        /// </summary>
        public static void CPUThrottleChecker()
        {
            System.Threading.Thread.Sleep(2000);
            try
            {
                Utils.PowerProfile.PROCESSOR_POWER_INFORMATION[] info = Utils.PowerProfile.GetProcessorInformation();
                if (info != null && info[0].CurrentMhz < info[0].MaxMhz)
                {
                    ISBoxer_Toolkit.Forms.CPUThrottlingForm form = new Forms.CPUThrottlingForm(info[0].CurrentMhz, info[0].MaxMhz);
                    form.ShowDialog();
                }
            }
            catch { }
        }

        /// <summary>
        /// The Entry Point for the Program!
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Registered first so that an unhandled exception on any thread, including the
            // background checkers, has its text shown in a message box before the runtime ends the
            // process.
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

			// The per-monitor setting is tried first. Once awareness has been set, later calls
			// cannot change it, so SetProcessDPIAware only takes effect where the SHCore call
			// failed or is missing. Each call is wrapped because the entry point may not exist.
			try
			{
				// https://msdn.microsoft.com/en-us/library/windows/desktop/dn302122(v=vs.85).aspx
				SetProcessDpiAwareness(PROCESS_DPI_AWARENESS.Process_Per_Monitor_DPI_Aware); // win 8.1+
			}
			catch { }
			try
			{
				SetProcessDPIAware(); // win vista+
			}
			catch { }
			
            // Stays true only when no other copy is running; it gates the update check and the CPU
            // and compatibility checkers.
            bool first=false;

            try
            {
                // Defaults to saving on exit. It is cleared when the user chooses to open an extra
                // copy, which makes the exit code ask before storing anything.
                SaveOnExit = true;

                try
                {
                    System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcesses();
                    System.Diagnostics.Process o = null;
                    System.Diagnostics.Process me = System.Diagnostics.Process.GetCurrentProcess();
                    foreach (System.Diagnostics.Process p in ps)
                    {
                        // The name is compared case-sensitively against the process name without
                        // its extension. o keeps the earliest-started other copy, but here only
                        // whether one exists matters.
                        if (p.Id != me.Id && p.ProcessName.Equals("ISBoxer Toolkit") == true)
                        {
                            // Reading StartTime can throw for processes this user may not inspect.
                            // Any exception skips the rest of this block, which leaves first false
                            // and starts neither the update thread nor the broadcast thread.
                            if (o == null || p.StartTime < o.StartTime) o = p;
                        }
                    }
                    if (o != null)
                    {
                        if (System.Windows.Forms.MessageBox.Show("ISBoxer Toolkit is already running. Do you really want to open a new copy?", "Slow down there, killer!", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                            return;
                        else
                            SaveOnExit = false;
                    }
                    else
                    {
                        first = true;
                        // Background threads do not keep the process alive, so closing the main
                        // form ends the process even while the update check is still running.
                        System.Threading.Thread updateThread = new System.Threading.Thread(ISBoxerVersionInfo.UpdateChecker);
                        updateThread.IsBackground = true;
                        updateThread.Start();
                    }
                    {
                        // The broadcast thread starts whether or not another copy was found.
                        System.Threading.Thread broadcastThread = new System.Threading.Thread(BroadcastChecker);
                        broadcastThread.IsBackground = true;
                        broadcastThread.Start();
                    }
                }
				catch {}
                
                try {
                    // Relative file names used later, such as the global settings XML and the
                    // default profile name, resolve against the executable's folder instead of the
                    // folder the process was launched from.
                    System.Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
                catch { }
                
                // Both calls must come before any form or control is created; the folder browser
                // and main form below come after them.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // The hosts file is cleaned before the two DNS lookups below are made.
                CheckHostsFile();

                {
                    // Each host name is resolved. If either resolves to a loopback address, a
                    // PlatformNotSupportedException is thrown; the outer catch shows it and Main
                    // returns without opening the main form. If a lookup fails, its entry stays
                    // null and its check is skipped. A failure on the first lookup also skips the
                    // second.
                    System.Net.IPHostEntry he=null;
                    System.Net.IPHostEntry he2 = null;
                    try
                    {
                        he = System.Net.Dns.GetHostEntry("auth1.vendor.example");
                        he2 = System.Net.Dns.GetHostEntry("auth2.vendor.example");
                    }
                    catch { }
                    if (he != null && he.AddressList != null)
                    {
                        foreach (System.Net.IPAddress address in he.AddressList)
                        {
                            if (System.Net.IPAddress.IsLoopback(address) == true)
                            {
                                throw new PlatformNotSupportedException("Please uninstall any ISBoxer hacks.");
                            }
                        }
                    }
                    if (he2 != null && he2.AddressList != null)
                    {
                        foreach (System.Net.IPAddress address in he2.AddressList)
                        {
                            if (System.Net.IPAddress.IsLoopback(address) == true)
                            {
                                throw new PlatformNotSupportedException("Please uninstall any ISBoxer hacks.");
                            }
                        }
                    }
                }

                // Must run before the profile filename is chosen and before the first-run checks
                // read the Never-show flags. Load failure yields default settings rather than
                // null.
                LoadGlobalSettings();
                {
                    // A relative default, resolved against the executable folder set above.
                    string filename = "ISBoxerToolkitProfile.XML";
                    if(GlobalSettings != null && string.IsNullOrEmpty(GlobalSettings.LastProfileFilename) == false)
                    {
                        filename = GlobalSettings.LastProfileFilename;
                    }

                    {
                        Microsoft.Win32.RegistryKey local_machine = Microsoft.Win32.Registry.LocalMachine;
                        // Opened read-only. The same key is rewritten by the ISPath setter, so a
                        // folder found by browsing is found here on the next start.
                        Microsoft.Win32.RegistryKey subkey = local_machine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\InnerSpace.exe");
                        bool found = false;
                        if (subkey != null)
                        {
                            // When the Path value is missing, a Program Files default is used.
                            // When the value is not a string, p becomes null and the existence
                            // check fails.
                            string p = subkey.GetValue("Path", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\InnerSpace") as string;
                            if(System.IO.File.Exists(p + @"\InnerSpace.exe") == true)
                            {
                                // Assigning ISPath runs its setter, which writes the registry key
                                // and reloads the game, input-device and main configuration files.
                                ISPath = p;
                                found = true;
                            }
                        }
                        // Falls back to the executable's own folder, then to asking the user.
                        if (found == false)
                        {
                            if (System.IO.File.Exists(Application.StartupPath + @"\InnerSpace.exe") == true)
                            {
                                ISPath = Application.StartupPath;
                                found = true;
                            }
                            else
                            {
                                string p = Application.StartupPath;
                                // Loops until the user cancels or picks a folder that holds the
                                // executable. On cancel ISPath stays empty, and later paths become
                                // rooted names such as "\GameConfiguration.XML".
                                while (true)
                                {
                                    System.Windows.Forms.FolderBrowserDialog fbd = new FolderBrowserDialog();
                                    fbd.SelectedPath = p;
                                    fbd.ShowNewFolderButton = false;
                                    fbd.Description = "Please locate the folder where Inner Space is installed (e.g. Program Files (x86)\\InnerSpace)";
                                    if (fbd.ShowDialog() != DialogResult.OK)
                                    {
                                        break;
                                    }
                                    if (System.IO.File.Exists(fbd.SelectedPath + @"\innerspace.exe") == true)
                                    {
                                        ISPath = fbd.SelectedPath;
                                        found = true;
                                        break;
                                    }
                                    // The next dialog reopens at the rejected folder so the user
                                    // can continue browsing from there.
                                    p = fbd.SelectedPath;
                                    System.Windows.Forms.MessageBox.Show("Inner Space is not installed to the selected folder. Please locate the Inner Space folder, or hit Cancel.");
                                }
                            }
                        }
                        // Image sets are scanned before the profile is loaded, so they exist
                        // before PostLoadToolkitProfile runs DelayedLoad.
                        ISBoxer_Toolkit.Configs.ImageSet.ScanImageSets(false);
                        LoadToolkitProfile(filename);
                        // The CPU and compatibility checkers run only in the first copy, and each
                        // can be switched off in global settings.
                        if (first)
                        {
                            if (!GlobalSettings.NeverShowCPUThrottleForm)
                            {
                                System.Threading.Thread CPUThread = new System.Threading.Thread(CPUThrottleChecker);
                                CPUThread.IsBackground = true;
                                CPUThread.Start();
                            }
                            if (!GlobalSettings.NeverShowCompatibilityForm)
                            {
                                System.Threading.Thread CompatibilityThread = new System.Threading.Thread(CompatibilityChecker);
                                CompatibilityThread.IsBackground = true;
                                CompatibilityThread.Start();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any startup failure, including the loopback check, shows the full exception text
                // and ends the program without running the main form.
                MessageBox.Show(e.ToString());
                return;
            }

            try
            {
                // Per-file copy errors are swallowed inside the copy method, so only
                // directory-level errors reach this catch and stop startup.
                CopyScriptsToInnerSpaceFolder();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return;
            }

            try
            {
                // Available localizers must be read before the saved language name can be matched.
                // An unknown name leaves the default localizer in place.
                ISBoxer_Toolkit.Localizers.Instance.ReadAvailableLocalizers();
                if (GlobalSettings != null)
                {
                    if (string.IsNullOrEmpty(GlobalSettings.LastLanguage) == false)
                    {
                        Localizer l = ISBoxer_Toolkit.Localizers.Instance.GetLocalizer(GlobalSettings.LastLanguage);
                        if (l != null)
                        {
                            ISBoxer_Toolkit.Localizers.Instance.Preferred_Localizer = l;
                        }
                    }
                }
            }
            catch (Exception e) { MessageBox.Show(e.ToString());  return; }

            try
            {
				
                // basewindowtitle is set only after the form exists and joins the form's own text
                // directly to the build number with no separator; OnFilenameChange then appends "
                // - Editing" and the file name.
                MainForm = new MainForm();
                basewindowtitle = MainForm.Text+ISBoxerVersionInfo.CurrentVersion.BuildNumber;
				
                OnFilenameChange(ToolkitProfile.Filename);
                if (GlobalSettings != null)
                {
                    if (GlobalSettings.LastWindowPlacement != null)
                    {
                        // The start position is switched to Manual only when the saved placement
                        // was actually applied, so a failed restore keeps the form's default
                        // placement.
                        if (GlobalSettings.LastWindowPlacement.SetWindowPlacement(MainForm))
                        {
                            MainForm.StartPosition = FormStartPosition.Manual;
                        }
                    }
                    if (GlobalSettings.LastMultiplePCHelperState == true)
                    {
                        // The multi-PC helper starts automatically only when it was running when
                        // settings were last saved.
                        MultiPCBeacon.Instance.Start();
                    }
                }

                // Blocks until the main form closes; the save logic below runs after that.
                Application.Run(MainForm);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());    
                return;
            }
            try
            {
                // In an extra copy the user is asked, and answering Yes enables the same save path
                // as a normal exit.
                if (SaveOnExit != true)
                {
                    if (System.Windows.Forms.MessageBox.Show("Auto-Save on Exit is disabled, so unsaved changes may be lost. Do you want to save to '" + Program.ToolkitProfile.Filename + "' now?", "Wait!", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SaveOnExit = true;
                    }
                }
                if (SaveOnExit == true)
                {
                    // The profile is stored first, then global settings, then samples.
                    // StoreGlobalSettings records the window placement only if MainForm is not yet
                    // disposed.
                    ToolkitProfile.Store();
                    StoreGlobalSettings();
                    ISBoxer_Toolkit.Forms.SamplesForm.SaveMySamples();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }


        // Handler for CurrentDomain.UnhandledException
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only reports the exception; it does not stop the runtime from ending the process.
            MessageBox.Show(e.ExceptionObject.ToString());
        }

        /// <summary>
        /// Replaced by every Load and Clear method below. Those that fall back to an empty profile
        /// still leave it non-null.
        /// </summary>
        public static ISBoxerToolkitProfile ToolkitProfile { get; set; }

        /// <summary>
        /// Assigned by LoadGlobalSettings, which falls back to defaults, so it is non-null once
        /// Main has loaded it.
        /// </summary>
        public static ISBoxerToolkitGlobalSettings GlobalSettings { get; set; }

        public static bool SaveOnExit { get; set; }

        /// <summary>
        /// Recomputed on each read from the executing assembly's location; it is the same folder
        /// Main sets as the current directory.
        /// </summary>
        public static string ISBoxerPath
        {
            get
            {
                return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        /// Uses the x64 subfolder when UseInnerSpace64 is set. With ISPath still empty this yields
        /// the rooted path "\InnerSpace.exe".
        /// </summary>
        public static string ISExecutable
        {
            get
            {
                if (GlobalSettings != null && GlobalSettings.UseInnerSpace64 == true)
                {
                    return ISPath + @"\x64\InnerSpace.exe";
                }
                return ISPath + @"\InnerSpace.exe";
            }
        }

        /// <summary>
        /// Holds an empty string until Main finds a folder, and stays empty if the user cancels the
        /// folder browser.
        /// </summary>
        private static string _ISPath = string.Empty;
        public static string ISPath
        {
            get
            {
                return _ISPath;
            }
            set
            {
                // Assigning the current value returns early, so it neither rewrites the registry
                // nor reloads the configuration files.
                if (_ISPath == value) return;
                _ISPath = value;
                try
                {
                    Microsoft.Win32.RegistryKey local_machine = Microsoft.Win32.Registry.LocalMachine;
                    // Opening HKLM for writing needs elevated rights. The failure is swallowed, so
                    // the new path still applies in memory and the reloads still run.
                    Microsoft.Win32.RegistryKey app_key_exe_path = local_machine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\InnerSpace.exe", true);
                    if (app_key_exe_path == null)
                    {
                        app_key_exe_path = local_machine.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\InnerSpace.exe");
                    }
                    if (app_key_exe_path != null)
                    {
                        app_key_exe_path.SetValue("Path", _ISPath);
                        // A null value name writes the key's default value. App Paths keys hold
                        // the executable's full path there, while Path holds its folder.
                        app_key_exe_path.SetValue(null, _ISPath+@"\InnerSpace.exe");
                        app_key_exe_path.Close();
                    }
                }
                catch { }
                // Reloads in a fixed order: main configuration, then game configuration with one
                // retry, then input devices.
                ReloadInnerSpaceConfig();
                // If the game configuration is missing and the settings page reports a successful
                // save, the load is retried after one second. The user is warned only if that
                // second load also fails.
                if (!ReloadGameConfiguration())
                {
                    if (ISBoxer_Toolkit.Pages.Leaf.InnerSpacePage.SaveInnerSpaceSettings())
                    {
                        System.Threading.Thread.Sleep(1000);
                        if (!ReloadGameConfiguration())
                        {
                            System.Windows.Forms.MessageBox.Show("Inner Space Game Configuration was unable to be loaded from the selected Inner Space folder ("+ ISPath + @"\GameConfiguration.XML). You will not be able to select a Game or Game Profile for a Character until ISBoxer Toolkit can read them from your Inner Space configuration. Please make sure that Inner Space has your Game configured (you may need to select 'Add Game' from the Inner Space menu), then restart ISBoxer.");

                        }
                    }
                }
                ReloadInputDevices();
            }
        }

        /// <summary>
        /// Null whenever the last load of GameConfiguration.XML returned null; FindGame, AddGame
        /// and Games all check for that.
        /// </summary>
        public static Set GameConfiguration
        {
            get;
            private set;
        }
        
        public static Set InputDevices
        {
            get;
            private set;
        }

        /// <summary>
        /// Keys are device names compared case-insensitively. It is rebuilt by each
        /// ReloadInputDevices call.
        /// </summary>
        public static Dictionary<string, InputDevice> InputDeviceDictionary
        {
            get;
            private set;
        }

        public static Set InnerSpaceConfig
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns whether the file loaded, and replaces GameConfiguration with null when it did
        /// not.
        /// </summary>
        public static bool ReloadGameConfiguration()
        {
            GameConfiguration = InnerSpaceSettings.Load(_ISPath + @"\GameConfiguration.XML");
            if (GameConfiguration == null)
            {
                return false;
            }
            return true;
        }

        public static bool ReloadInputDevices()
        {
            // A new dictionary is created first, so a missing file leaves an empty dictionary
            // rather than null or the previous devices.
            InputDeviceDictionary = new Dictionary<string, InputDevice>(StringComparer.InvariantCultureIgnoreCase);

            InputDevices = InnerSpaceSettings.Load(_ISPath + @"\InputDevices.XML");
            if (InputDevices != null)
            {
                if (InputDevices.Sets != null)
                {
                    InputDeviceDictionary.Clear();

                    // A device whose constructor throws is skipped. A device with a name that is
                    // already present makes Add throw, so the first device with that name is the
                    // one kept.
                    foreach (Set inputDeviceSet in InputDevices.Sets)
                    {
                        try
                        {
                            InputDevice d = new InputDevice(inputDeviceSet);
                            InputDeviceDictionary.Add(d.Name, d);
                        }
                        catch { }
                    }
                }
                // Returns true when the file loaded, even if it had no device sets.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns whether InnerSpace.XML loaded; InnerSpaceConfig becomes null on failure.
        /// </summary>
        public static bool ReloadInnerSpaceConfig()
        {
            InnerSpaceConfig = InnerSpaceSettings.Load(_ISPath + @"\InnerSpace.XML");
            if (InnerSpaceConfig == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null when no game configuration is loaded, otherwise the game set found by name.
        /// </summary>
        public static Set FindGame(string gameName)
        {
            if (GameConfiguration == null) return null;
            return GameConfiguration.FindSet(gameName);
        }

        /// <summary>
        /// Takes one of two paths. With no process named InnerSpace running, it edits
        /// GameConfiguration.XML directly and returns false only if no configuration is loaded.
        /// Otherwise it starts ISExecutable with a command that adds the game, and then reloads the
        /// configuration.
        /// </summary>
        public static bool AddGame(string gameName, string gameProfileName, string executablePath, string executableName, string parameters)
        {
            System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcessesByName("InnerSpace");
            if (procs.Length == 0)
            {
                if (GameConfiguration == null) return false;
                Set game = GameConfiguration.FindSet(gameName);
                if (game == null)
                {
                    // Only a newly created game gets these default settings; an existing game
                    // keeps its own values.
                    game = new Set(gameName);
                    GameConfiguration.Add(game);
                    game.Add(new Setting("OpenGL", "1"));
                    game.Add(new Setting("Direct3D8", "1"));
                    game.Add(new Setting("Direct3D9", "1"));
                    game.Add(new Setting("Win32I Keyboard", "1"));
                    game.Add(new Setting("Win32I Mouse", "1"));
                    game.Add(new Setting("DirectInput8 Keyboard", "1"));
                    game.Add(new Setting("DirectInput8 Mouse", "1"));
                    game.Add(new Setting("modules", "auto"));
                    game.Add(new Setting("Background Mouse", "1"));
                    game.Add(new Setting("Keystroke Delay", "1"));
                }

                Set profiles = game.FindSet("Profiles");
                if (profiles == null)
                {
                    profiles = new Set("Profiles");
                    game.Add(profiles);
                }

                Set gameProfile = profiles.FindSet(gameProfileName);
                if (gameProfile == null)
                {
                    gameProfile = new Set(gameProfileName);
                    profiles.Add(gameProfile);
                }

                // Executable and Path are created or overwritten with the passed values on every
                // call.
                Setting s = gameProfile.FindSetting("Executable");
                if (s == null)
                {
                    gameProfile.Add(new Setting("Executable", executableName));
                }
                else
                {
                    s.Value = executableName;
                }

                s = gameProfile.FindSetting("Path");
                if (s == null)
                {
                    gameProfile.Add(new Setting("Path", executablePath));
                }
                else
                {
                    s.Value = executablePath;
                }

                // An empty or null parameters value removes an existing Parameters setting and
                // never adds a new one.
                s = gameProfile.FindSetting("Parameters");
                if (s == null)
                {
                    if (string.IsNullOrEmpty(parameters) == false)
                    {
                        gameProfile.Add(new Setting("Parameters", parameters));
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(parameters) == true)
                    {
                        gameProfile.Settings.Remove(s);
                    }
                    else s.Value = parameters;
                }

                // Writes the whole in-memory configuration back to the install folder.
                GameConfiguration.Store(_ISPath + @"\GameConfiguration.XML");
                return true;
            }
            else
            {
                // Every argument is wrapped in quotes with embedded quotes escaped as \". In the
                // path, backslashes are doubled before quotes are escaped, so C:\Games becomes
                // C:\\Games and the escape backslashes added for quotes are not doubled. Null
                // parameters become an empty quoted argument.
                string parameter = "run isboxer -inituplink;isboxeraddgame \"" + gameName.Replace("\"", "\\\"") + "\" \"" + gameProfileName.Replace("\"", "\\\"") + "\" \"" + executablePath.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\" \"" + executableName.Replace("\"", "\\\"") + "\" \"" + (parameters ?? string.Empty).Replace("\"", "\\\"") + "\"";
                System.Diagnostics.Process.Start(ISExecutable, parameter);
                System.Threading.Thread.Sleep(100);
                // The reload runs 100 ms after the process starts. Its result is ignored, and this
                // path returns true once the process has been launched.
                Program.ReloadGameConfiguration();
                return true;
            }
        }

        /// <summary>
        /// Returns Installed Games (if available)
        /// </summary>
        public static Dictionary<string,Set> Games
        {
            get
            {
                if (GameConfiguration == null) return null;
                return GameConfiguration.SetsDictionary;
            }
        }

        /// <summary>
        /// Returns Installed Profiles for Installed Games (if available)
        /// </summary>
        public static Dictionary<string,Set> ProfilesFor(Set game)
        {
            if (game == null) return null;
            Set profiles=game.FindSet("Profiles");
            if (profiles == null) return null;
            return profiles.SetsDictionary;
        }

        /// <summary>
        /// Requires ToolkitProfile to be non-null. When there is exactly one character set, it
        /// becomes the picker's last selection. Characters are processed only when CharacterSets is
        /// non-null, and they come after the sets.
        /// </summary>
        public static void DelayedLoad()
        {
            if (Program.ToolkitProfile.CharacterSets != null)
            {
                if (Program.ToolkitProfile.CharacterSets.Count == 1)
                {
                    Controls.TargetPicker.LastCharacterSet = Program.ToolkitProfile.CharacterSets[0];
                }
                foreach (CharacterSet cs in Program.ToolkitProfile.CharacterSets)
                {
                    cs.DelayedLoad();
                }
                foreach (Character c in Program.ToolkitProfile.Characters)
                {
                    c.DelayedLoad();
                }
            }
            if (Program.ToolkitProfile.KeyMaps != null)
            {
                foreach (Configs.KeyMaps.KeyMap km in Program.ToolkitProfile.KeyMaps)
                {
                    km.DelayedLoad();
                }
            }
            if (Program.ToolkitProfile.MenuButtonSets != null)
            {
                foreach (Configs.MenuMan.ButtonSet bs in Program.ToolkitProfile.MenuButtonSets)
                {
                    bs.DelayedLoad();
                }
            }
            if (Program.ToolkitProfile.ClickBars != null)
            {
                foreach (Configs.ClickBar cb in Program.ToolkitProfile.ClickBars)
                {
                    cb.DelayedLoad();
                }
            }
        }

        
        /// <summary>
        /// Each legacy profile is converted with OnImported. On success, every character set that
        /// used it is pointed at the new layout and its old references are cleared. A null result
        /// with doStop ends the loop, and the list is cleared either way, so profiles after a stop
        /// are dropped without conversion.
        /// </summary>
        private static void ConvertWindowSnapperProfilesToWindowLayouts()
        {
            if (Program.ToolkitProfile.WindowSnapperProfiles != null
                && Program.ToolkitProfile.WindowSnapperProfiles.Count > 0)
            {
                foreach (Configs.WindowSnapperProfile p in Program.ToolkitProfile.WindowSnapperProfiles)
                {
                    Configs.WindowLayout wl = new Configs.WindowLayout(p);
                    bool doStop=false;
                    wl = wl.OnImported(out doStop);
                    if (wl != null)
                    {
                        List<CharacterSet> CSs = p.GetCharacterSets();
                        foreach (CharacterSet cs in CSs)
                        {
                            cs.WindowSnapperProfile = null;
                            cs.WindowSnapperSettings = null;
                            cs.WindowLayout = new Configs.WindowLayoutLooseRef() { WindowLayout = wl };
                        }
                    }
                    else if (doStop == true)
                    {
                        break;
                    }
                }
                Program.ToolkitProfile.WindowSnapperProfiles.Clear();
            }
        }

        /// <summary>
        /// The last selection is reset before conversion and DelayedLoad, because DelayedLoad may
        /// set it again from the newly loaded profile.
        /// </summary>
        private static void PostLoadToolkitProfile()
        {
            Controls.TargetPicker.LastCharacterSet = null;
            ConvertWindowSnapperProfilesToWindowLayouts();
            DelayedLoad();
        }

        /// <summary>
        /// When the clipboard holds no readable profile, an empty profile with the default name is
        /// used, and PostLoadToolkitProfile is not run for it.
        /// </summary>
        public static void LoadToolkitProfileFromClipboard()
        {
            ToolkitProfile = ISBoxerToolkitProfile.LoadFromClipboard();
            if (ToolkitProfile == null)
            {
                ToolkitProfile = new ISBoxerToolkitProfile();
                ToolkitProfile.Filename = "ISBoxerToolkitProfile.XML";
            }
            else
            {
                PostLoadToolkitProfile();
            }
        }

        /// <summary>
        /// Same fallback as the clipboard loader, but it reads from the given XML text.
        /// </summary>
        public static void LoadToolkitProfileFromXML(string xml)
        {
            ToolkitProfile = ISBoxerToolkitProfile.LoadFromXML(xml);
            if (ToolkitProfile == null)
            {
                ToolkitProfile = new ISBoxerToolkitProfile();
                ToolkitProfile.Filename = "ISBoxerToolkitProfile.XML";
            }
            else
            {
                PostLoadToolkitProfile();
            }
        }

        /// <summary>
        /// Unlike the load fallbacks, this runs PostLoadToolkitProfile, which also resets the
        /// picker's last character set.
        /// </summary>
        public static void ClearToolkitProfile()
        {
            ToolkitProfile = new ISBoxerToolkitProfile();
            ToolkitProfile.Filename = "ISBoxerToolkitProfile.XML";
            PostLoadToolkitProfile();
        }
        /// <summary>
        /// A failed load gives an empty profile that keeps the requested filename, so saving writes
        /// to that same file.
        /// </summary>
        public static void LoadToolkitProfile(string filename)
        {
            ToolkitProfile = ISBoxerToolkitProfile.Load(filename);
            if (ToolkitProfile == null)
            {
                ToolkitProfile = new ISBoxerToolkitProfile();
                ToolkitProfile.Filename = filename;
            }
            else
            {
                // An older profile is first backed up with its version appended. For example, a
                // version 5000 file becomes "ISBoxerToolkitProfile.XML.5000". File.Copy does not
                // overwrite, so an existing backup makes the copy fail silently.
                if (ToolkitProfile.Version < ISBoxerVersionInfo.CurrentVersion.BuildNumber)
                {
                    try
                    {
                        System.IO.File.Copy(filename, filename + "." + ToolkitProfile.Version.ToString());
                    }
                    catch {
                    }
                }
                PostLoadToolkitProfile();
            }
        }

        /// <summary>
        /// The file name is relative, so it depends on the current directory that Main sets.
        /// </summary>
        public static void LoadGlobalSettings()
        {
            GlobalSettings = ISBoxerToolkitGlobalSettings.Load("ISBoxerToolkitGlobalSettings.XML");
            if (GlobalSettings == null)
            {
                GlobalSettings = new ISBoxerToolkitGlobalSettings();
            }
        }

        /// <summary>
        /// Does nothing when settings were never loaded. The language is saved as the localizer's
        /// ToString, which Main later passes to GetLocalizer.
        /// </summary>
        public static void StoreGlobalSettings()
        {
            if (GlobalSettings != null)
            {
                if (MainForm != null)
                {
                    if (MainForm.IsDisposed == false)
                    {
                        Utils.WindowPlacement wp = Utils.WindowPlacement.GetWindowPlacement(MainForm);
                        // showCmd values 2, 6 and 7 are the Win32 minimized states, so a minimized
                        // window keeps the last normal placement and splitter position instead of
                        // saving a minimized one.
                        if (wp.showCmd != 0x02 && wp.showCmd != 0x06 && wp.showCmd != 0x07)
                        {
                            GlobalSettings.LastMainSplitter = MainForm.MainPage.SplitterDistance;
                            GlobalSettings.LastWindowPlacement = Utils.WindowPlacement.GetWindowPlacement(MainForm);
                        }
                    }
                }
                if (Localizers.Instance.Preferred_Localizer != null)
                {
                    GlobalSettings.LastLanguage = Localizers.Instance.Preferred_Localizer.ToString();
                }
                else
                {
                    GlobalSettings.LastLanguage = null;
                }
                GlobalSettings.Store("ISBoxerToolkitGlobalSettings.XML");
            }
        }

        /// <summary>
        /// Set only in Main; null before the main form is created.
        /// </summary>
        public static MainForm MainForm { get; private set; }

        /// <summary>
        /// The title is changed only after Main has built basewindowtitle. The filename is always
        /// recorded, so the next start opens the same profile.
        /// </summary>
        public static void OnFilenameChange(string newfilename)
        {
            if (MainForm != null)
            {
                if (string.IsNullOrEmpty(basewindowtitle) == false)
                {
                    MainForm.Text = basewindowtitle + " - Editing " + newfilename;
                }
            }
            if(GlobalSettings != null)
            {
                GlobalSettings.LastProfileFilename = newfilename;
            }
        }

        /// <summary>
        /// Copies only the top-level files from the tool's Scripts folder into the install folder's
        /// Scripts folder, overwriting existing files. It does nothing if either folder is missing
        /// or both resolve to the same path when compared case-insensitively.
        /// </summary>
        static void CopyScriptsToInnerSpaceFolder()
        {
            System.IO.DirectoryInfo srcdir = new System.IO.DirectoryInfo(Program.ISBoxerPath + @"\Scripts");
            if (srcdir.Exists == false) return; // nothing to do
            System.IO.DirectoryInfo dstdir = new System.IO.DirectoryInfo(Program.ISPath + @"\Scripts");
            if (dstdir.Exists == false) return; // nothing to do
            if (srcdir.FullName.Equals(dstdir.FullName, StringComparison.InvariantCultureIgnoreCase) == true) return;
            System.IO.FileInfo[] files = srcdir.GetFiles();
            if (files == null) return; // nothing to do
            foreach (System.IO.FileInfo file in files)
            {
                try
                {
                    // A file that cannot be copied is skipped so the remaining files still copy.
                    file.CopyTo(dstdir.FullName + @"\" + file.Name, true);
                }
                catch { }
            }
        }

        /// <summary>
        /// Waits 20 seconds, initialises the feeds, then loops for the life of the process. It
        /// checks the feed every 10 seconds once MainForm exists and polls every 2 seconds before
        /// that. Errors inside a single check are ignored, but a failure outside it ends the loop
        /// and tries to post a status message.
        /// </summary>
        public static void BroadcastChecker()
        {
            System.Threading.Thread.Sleep(20000);
            try
            {
                RSSWatcher.InitFeeds();
                while (true)
                {
                    if (Program.MainForm != null)
                    {
                        try
                        {
                            RSSWatcher.CheckFeed();
                        }
                        catch { }
                        System.Threading.Thread.Sleep(10000);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(2*1000);
                    }
                }
            }
            catch
            {
                try
                {
                    Program.MainForm.SetStatusText("Unhandled Exception in BroadcastChecker.", null, null);
                }
                catch { }
            }
        }

        /// <summary>
        /// Reads the hosts file as ASCII, blanks every line that contains the domain in any letter
        /// case, and writes the file back only if at least one line changed. Lines are emptied, not
        /// removed, so the line count stays the same. Read or write failures are ignored.
        /// </summary>
        static void CheckHostsFile()
        {
            try
            {
                string System32Folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
                string HostsFilePath = System32Folder + @"\drivers\etc\hosts";
                int Count = 0;
                string[] Lines = System.IO.File.ReadAllLines(HostsFilePath, System.Text.Encoding.ASCII);
                for (int i = 0; i < Lines.Length; i++)
                {
                    string l = Lines[i];
                    if (!string.IsNullOrEmpty(l))
                    {
                        string l2 = l.ToLower().Trim();
                        if (l2.Contains("vendor.example"))
                        {
                            Count++;
                            Lines[i] = string.Empty;
                        }
                    }
                }
                if (Count > 0)
                {
                    System.IO.File.WriteAllLines(HostsFilePath, Lines, System.Text.Encoding.ASCII);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empty until Main creates the main form, which keeps OnFilenameChange from setting the
        /// title before then.
        /// </summary>
        private static string basewindowtitle = string.Empty;

    }
}
