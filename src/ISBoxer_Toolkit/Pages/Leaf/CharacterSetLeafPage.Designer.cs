namespace ISBoxer_Toolkit.Pages.Leaf
{
    partial class CharacterSetLeafPage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharacterSetLeafPage));
            ISBoxer_Toolkit.Configs.KeyMaps.MappedKeyExecuteAction mappedKeyExecuteAction1 = new ISBoxer_Toolkit.Configs.KeyMaps.MappedKeyExecuteAction();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkLockWindows = new System.Windows.Forms.CheckBox();
            this.checkDisableForceWindowed = new System.Windows.Forms.CheckBox();
            this.checkLockForeground = new System.Windows.Forms.CheckBox();
            this.checkGUIToggleHotkey = new System.Windows.Forms.CheckBox();
            this.checkAutoMuteBackground = new System.Windows.Forms.CheckBox();
            this.checkDynamicLaunch = new System.Windows.Forms.CheckBox();
            this.checkBlockVSync = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.checkEnforceSingleWindowControl = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboClipMode = new System.Windows.Forms.ComboBox();
            this.hotkeyVideoFXFocus = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.checkVideoFXFocusHotkey = new System.Windows.Forms.CheckBox();
            this.labelLaunch1 = new System.Windows.Forms.Label();
            this.numericLaunchInterval = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.labelLaunch2 = new System.Windows.Forms.Label();
            this.mappedkeyOnLoad = new ISBoxer_Toolkit.Controls.MiniTargetMappedKeyControl();
            this.checkDisableJambaTeamManagement = new System.Windows.Forms.CheckBox();
            this.hotkeyISConsole = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.hotkeyGUIToggle = new ISBoxer_Toolkit.Controls.HotkeyControl();
            this.checkDisableFPSIndicator = new System.Windows.Forms.CheckBox();
            this.checkConsoleHotkey = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioNoList = new System.Windows.Forms.RadioButton();
            this.listKeyMaps = new System.Windows.Forms.ListBox();
            this.radioBlacklist = new System.Windows.Forms.RadioButton();
            this.radioWhitelist = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.variableKeystrokeInstancesLeafPage1 = new ISBoxer_Toolkit.Pages.Leaf.VariableKeystrokeInstancesLeafPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.virtualMappedKeysPage = new ISBoxer_Toolkit.Pages.Leaf.VirtualMappedKeysLeafPage();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLaunchInterval)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // checkLockWindows
            // 
            this.checkLockWindows.AutoSize = true;
            this.checkLockWindows.Location = new System.Drawing.Point(9, 360);
            this.checkLockWindows.Name = "checkLockWindows";
            this.checkLockWindows.Size = new System.Drawing.Size(291, 17);
            this.checkLockWindows.TabIndex = 14;
            this.checkLockWindows.Text = "Prevent game from repositioning windows (EQ1,LOTRO)";
            this.toolTip1.SetToolTip(this.checkLockWindows, resources.GetString("checkLockWindows.ToolTip"));
            this.checkLockWindows.UseVisualStyleBackColor = true;
            this.checkLockWindows.Visible = false;
            // 
            // checkDisableForceWindowed
            // 
            this.checkDisableForceWindowed.AutoSize = true;
            this.checkDisableForceWindowed.Location = new System.Drawing.Point(9, 245);
            this.checkDisableForceWindowed.Name = "checkDisableForceWindowed";
            this.checkDisableForceWindowed.Size = new System.Drawing.Size(365, 17);
            this.checkDisableForceWindowed.TabIndex = 11;
            this.checkDisableForceWindowed.Text = "Prevent ISBoxer from forcing the game into windowed mode (advanced)";
            this.toolTip1.SetToolTip(this.checkDisableForceWindowed, "ISBoxer forces the game into a window if you have multiple characters in your Cha" +
        "racter Set to protect you from crashes. Check this only if you are okay with tak" +
        "ing care of those crashes yourself!");
            this.checkDisableForceWindowed.UseVisualStyleBackColor = true;
            // 
            // checkLockForeground
            // 
            this.checkLockForeground.AutoSize = true;
            this.checkLockForeground.Location = new System.Drawing.Point(9, 102);
            this.checkLockForeground.Name = "checkLockForeground";
            this.checkLockForeground.Size = new System.Drawing.Size(423, 17);
            this.checkLockForeground.TabIndex = 2;
            this.checkLockForeground.Text = "Make game believe it is foreground window (the game may otherwise ignore buttons)" +
    "";
            this.toolTip1.SetToolTip(this.checkLockForeground, resources.GetString("checkLockForeground.ToolTip"));
            this.checkLockForeground.UseVisualStyleBackColor = true;
            // 
            // checkGUIToggleHotkey
            // 
            this.checkGUIToggleHotkey.AutoSize = true;
            this.checkGUIToggleHotkey.Location = new System.Drawing.Point(9, 125);
            this.checkGUIToggleHotkey.Name = "checkGUIToggleHotkey";
            this.checkGUIToggleHotkey.Size = new System.Drawing.Size(193, 17);
            this.checkGUIToggleHotkey.TabIndex = 3;
            this.checkGUIToggleHotkey.Text = "In-game ISBoxer GUI toggle hotkey";
            this.toolTip1.SetToolTip(this.checkGUIToggleHotkey, resources.GetString("checkGUIToggleHotkey.ToolTip"));
            this.checkGUIToggleHotkey.UseVisualStyleBackColor = true;
            // 
            // checkAutoMuteBackground
            // 
            this.checkAutoMuteBackground.AutoSize = true;
            this.checkAutoMuteBackground.Location = new System.Drawing.Point(9, 79);
            this.checkAutoMuteBackground.Name = "checkAutoMuteBackground";
            this.checkAutoMuteBackground.Size = new System.Drawing.Size(392, 17);
            this.checkAutoMuteBackground.TabIndex = 21;
            this.checkAutoMuteBackground.Text = "Mute background game window audio and un-Mute foreground window audio";
            this.toolTip1.SetToolTip(this.checkAutoMuteBackground, "Use this option to only hear one window at a time.");
            this.checkAutoMuteBackground.UseVisualStyleBackColor = true;
            // 
            // checkDynamicLaunch
            // 
            this.checkDynamicLaunch.AutoSize = true;
            this.checkDynamicLaunch.Location = new System.Drawing.Point(9, 10);
            this.checkDynamicLaunch.Name = "checkDynamicLaunch";
            this.checkDynamicLaunch.Size = new System.Drawing.Size(388, 17);
            this.checkDynamicLaunch.TabIndex = 23;
            this.checkDynamicLaunch.Text = "I want to launch a Game Profile for each Slot myself (Dynamic Launch Mode)";
            this.toolTip1.SetToolTip(this.checkDynamicLaunch, resources.GetString("checkDynamicLaunch.ToolTip"));
            this.checkDynamicLaunch.UseVisualStyleBackColor = true;
            this.checkDynamicLaunch.CheckedChanged += new System.EventHandler(this.checkDynamicLaunch_CheckedChanged);
            // 
            // checkBlockVSync
            // 
            this.checkBlockVSync.AutoSize = true;
            this.checkBlockVSync.Location = new System.Drawing.Point(9, 266);
            this.checkBlockVSync.Name = "checkBlockVSync";
            this.checkBlockVSync.Size = new System.Drawing.Size(401, 17);
            this.checkBlockVSync.TabIndex = 12;
            this.checkBlockVSync.Text = "Disable Vertical Sync (allowing V-Sync may reduce \"tearing\" at the cost of FPS)";
            this.checkBlockVSync.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(647, 429);
            this.tabControl1.TabIndex = 17;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.checkDynamicLaunch);
            this.tabPage1.Controls.Add(this.checkEnforceSingleWindowControl);
            this.tabPage1.Controls.Add(this.checkAutoMuteBackground);
            this.tabPage1.Controls.Add(this.checkBlockVSync);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.comboClipMode);
            this.tabPage1.Controls.Add(this.hotkeyVideoFXFocus);
            this.tabPage1.Controls.Add(this.checkVideoFXFocusHotkey);
            this.tabPage1.Controls.Add(this.labelLaunch1);
            this.tabPage1.Controls.Add(this.numericLaunchInterval);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.labelLaunch2);
            this.tabPage1.Controls.Add(this.mappedkeyOnLoad);
            this.tabPage1.Controls.Add(this.checkLockWindows);
            this.tabPage1.Controls.Add(this.checkDisableForceWindowed);
            this.tabPage1.Controls.Add(this.checkLockForeground);
            this.tabPage1.Controls.Add(this.checkDisableJambaTeamManagement);
            this.tabPage1.Controls.Add(this.checkGUIToggleHotkey);
            this.tabPage1.Controls.Add(this.hotkeyISConsole);
            this.tabPage1.Controls.Add(this.hotkeyGUIToggle);
            this.tabPage1.Controls.Add(this.checkDisableFPSIndicator);
            this.tabPage1.Controls.Add(this.checkConsoleHotkey);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(639, 403);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // checkEnforceSingleWindowControl
            // 
            this.checkEnforceSingleWindowControl.AutoSize = true;
            this.checkEnforceSingleWindowControl.Location = new System.Drawing.Point(9, 287);
            this.checkEnforceSingleWindowControl.Name = "checkEnforceSingleWindowControl";
            this.checkEnforceSingleWindowControl.Size = new System.Drawing.Size(617, 17);
            this.checkEnforceSingleWindowControl.TabIndex = 22;
            this.checkEnforceSingleWindowControl.Text = "Disable capabilities to control multiple windows simultaneously, including Broadca" +
    "sting and Action Target Groups (EVE Online)";
            this.checkEnforceSingleWindowControl.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(229, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Lock cursor inside game window while focused";
            // 
            // comboClipMode
            // 
            this.comboClipMode.FormattingEnabled = true;
            this.comboClipMode.Location = new System.Drawing.Point(245, 55);
            this.comboClipMode.Name = "comboClipMode";
            this.comboClipMode.Size = new System.Drawing.Size(200, 21);
            this.comboClipMode.TabIndex = 1;
            // 
            // hotkeyVideoFXFocus
            // 
            this.hotkeyVideoFXFocus.AllowInputDevices = true;
            this.hotkeyVideoFXFocus.AllowRightModifiers = false;
            this.hotkeyVideoFXFocus.Location = new System.Drawing.Point(241, 176);
            this.hotkeyVideoFXFocus.Name = "hotkeyVideoFXFocus";
            this.hotkeyVideoFXFocus.Size = new System.Drawing.Size(138, 20);
            this.hotkeyVideoFXFocus.TabIndex = 8;
            this.hotkeyVideoFXFocus.TextBackColor = System.Drawing.SystemColors.Control;
            this.hotkeyVideoFXFocus.Tooltip = null;
            this.hotkeyVideoFXFocus.YesNo_WarningBeforeChanging = null;
            // 
            // checkVideoFXFocusHotkey
            // 
            this.checkVideoFXFocusHotkey.AutoSize = true;
            this.checkVideoFXFocusHotkey.Location = new System.Drawing.Point(9, 176);
            this.checkVideoFXFocusHotkey.Name = "checkVideoFXFocusHotkey";
            this.checkVideoFXFocusHotkey.Size = new System.Drawing.Size(226, 17);
            this.checkVideoFXFocusHotkey.TabIndex = 7;
            this.checkVideoFXFocusHotkey.Text = "Video FX Focus (switch to window) hotkey";
            this.checkVideoFXFocusHotkey.UseVisualStyleBackColor = true;
            // 
            // labelLaunch1
            // 
            this.labelLaunch1.AutoSize = true;
            this.labelLaunch1.Location = new System.Drawing.Point(6, 33);
            this.labelLaunch1.Name = "labelLaunch1";
            this.labelLaunch1.Size = new System.Drawing.Size(119, 13);
            this.labelLaunch1.TabIndex = 1;
            this.labelLaunch1.Text = "Launch each Character";
            // 
            // numericLaunchInterval
            // 
            this.numericLaunchInterval.DecimalPlaces = 1;
            this.numericLaunchInterval.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericLaunchInterval.Location = new System.Drawing.Point(129, 31);
            this.numericLaunchInterval.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericLaunchInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericLaunchInterval.Name = "numericLaunchInterval";
            this.numericLaunchInterval.Size = new System.Drawing.Size(61, 20);
            this.numericLaunchInterval.TabIndex = 0;
            this.numericLaunchInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 308);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(323, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Perform this Mapped Key when Character Set is loaded or reloaded";
            // 
            // labelLaunch2
            // 
            this.labelLaunch2.AutoSize = true;
            this.labelLaunch2.Location = new System.Drawing.Point(196, 33);
            this.labelLaunch2.Name = "labelLaunch2";
            this.labelLaunch2.Size = new System.Drawing.Size(149, 13);
            this.labelLaunch2.TabIndex = 2;
            this.labelLaunch2.Text = "seconds after another is ready";
            // 
            // mappedkeyOnLoad
            // 
            this.mappedkeyOnLoad.Location = new System.Drawing.Point(53, 324);
            mappedKeyExecuteAction1.ConditionalKey = null;
            mappedKeyExecuteAction1.KeyMap = null;
            mappedKeyExecuteAction1.KeyMapString = null;
            mappedKeyExecuteAction1.MappedKey = null;
            mappedKeyExecuteAction1.MappedKeyString = null;
            mappedKeyExecuteAction1.RoundRobin = false;
            mappedKeyExecuteAction1.Target = null;
            this.mappedkeyOnLoad.MappedKeyExecuteAction = mappedKeyExecuteAction1;
            this.mappedkeyOnLoad.Name = "mappedkeyOnLoad";
            this.mappedkeyOnLoad.Size = new System.Drawing.Size(346, 19);
            this.mappedkeyOnLoad.TabIndex = 13;
            // 
            // checkDisableJambaTeamManagement
            // 
            this.checkDisableJambaTeamManagement.AutoSize = true;
            this.checkDisableJambaTeamManagement.Location = new System.Drawing.Point(9, 222);
            this.checkDisableJambaTeamManagement.Name = "checkDisableJambaTeamManagement";
            this.checkDisableJambaTeamManagement.Size = new System.Drawing.Size(305, 17);
            this.checkDisableJambaTeamManagement.TabIndex = 10;
            this.checkDisableJambaTeamManagement.Text = "WoW: Disable ISBoxer management of Jamba Addon team";
            this.checkDisableJambaTeamManagement.UseVisualStyleBackColor = true;
            // 
            // hotkeyISConsole
            // 
            this.hotkeyISConsole.AllowInputDevices = true;
            this.hotkeyISConsole.AllowRightModifiers = false;
            this.hotkeyISConsole.Location = new System.Drawing.Point(241, 150);
            this.hotkeyISConsole.Name = "hotkeyISConsole";
            this.hotkeyISConsole.Size = new System.Drawing.Size(138, 20);
            this.hotkeyISConsole.TabIndex = 6;
            this.hotkeyISConsole.TextBackColor = System.Drawing.SystemColors.Control;
            this.hotkeyISConsole.Tooltip = null;
            this.hotkeyISConsole.YesNo_WarningBeforeChanging = null;
            // 
            // hotkeyGUIToggle
            // 
            this.hotkeyGUIToggle.AllowInputDevices = true;
            this.hotkeyGUIToggle.AllowRightModifiers = false;
            this.hotkeyGUIToggle.Location = new System.Drawing.Point(241, 124);
            this.hotkeyGUIToggle.Name = "hotkeyGUIToggle";
            this.hotkeyGUIToggle.Size = new System.Drawing.Size(138, 20);
            this.hotkeyGUIToggle.TabIndex = 4;
            this.hotkeyGUIToggle.TextBackColor = System.Drawing.SystemColors.Control;
            this.hotkeyGUIToggle.Tooltip = null;
            this.hotkeyGUIToggle.YesNo_WarningBeforeChanging = null;
            // 
            // checkDisableFPSIndicator
            // 
            this.checkDisableFPSIndicator.AutoSize = true;
            this.checkDisableFPSIndicator.Location = new System.Drawing.Point(9, 199);
            this.checkDisableFPSIndicator.Name = "checkDisableFPSIndicator";
            this.checkDisableFPSIndicator.Size = new System.Drawing.Size(167, 17);
            this.checkDisableFPSIndicator.TabIndex = 9;
            this.checkDisableFPSIndicator.Text = "Hide FPS (framerate) indicator";
            this.checkDisableFPSIndicator.UseVisualStyleBackColor = true;
            // 
            // checkConsoleHotkey
            // 
            this.checkConsoleHotkey.AutoSize = true;
            this.checkConsoleHotkey.Location = new System.Drawing.Point(9, 150);
            this.checkConsoleHotkey.Name = "checkConsoleHotkey";
            this.checkConsoleHotkey.Size = new System.Drawing.Size(200, 17);
            this.checkConsoleHotkey.TabIndex = 5;
            this.checkConsoleHotkey.Text = "In-game Inner Space console hotkey";
            this.checkConsoleHotkey.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(639, 403);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Key Map White/Black lists";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.radioNoList);
            this.groupBox1.Controls.Add(this.listKeyMaps);
            this.groupBox1.Controls.Add(this.radioBlacklist);
            this.groupBox1.Controls.Add(this.radioWhitelist);
            this.groupBox1.Location = new System.Drawing.Point(6, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 320);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // radioNoList
            // 
            this.radioNoList.AutoSize = true;
            this.radioNoList.Location = new System.Drawing.Point(17, 14);
            this.radioNoList.Name = "radioNoList";
            this.radioNoList.Size = new System.Drawing.Size(127, 17);
            this.radioNoList.TabIndex = 7;
            this.radioNoList.TabStop = true;
            this.radioNoList.Text = "No White or Black list";
            this.radioNoList.UseVisualStyleBackColor = true;
            // 
            // listKeyMaps
            // 
            this.listKeyMaps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listKeyMaps.FormattingEnabled = true;
            this.listKeyMaps.Location = new System.Drawing.Point(43, 83);
            this.listKeyMaps.Name = "listKeyMaps";
            this.listKeyMaps.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listKeyMaps.Size = new System.Drawing.Size(241, 212);
            this.listKeyMaps.TabIndex = 6;
            // 
            // radioBlacklist
            // 
            this.radioBlacklist.AutoSize = true;
            this.radioBlacklist.Location = new System.Drawing.Point(17, 60);
            this.radioBlacklist.Name = "radioBlacklist";
            this.radioBlacklist.Size = new System.Drawing.Size(299, 17);
            this.radioBlacklist.TabIndex = 5;
            this.radioBlacklist.TabStop = true;
            this.radioBlacklist.Text = "Black list - allow Key Maps if they are NOT selected below";
            this.radioBlacklist.UseVisualStyleBackColor = true;
            // 
            // radioWhitelist
            // 
            this.radioWhitelist.AutoSize = true;
            this.radioWhitelist.Location = new System.Drawing.Point(17, 37);
            this.radioWhitelist.Name = "radioWhitelist";
            this.radioWhitelist.Size = new System.Drawing.Size(306, 17);
            this.radioWhitelist.TabIndex = 4;
            this.radioWhitelist.TabStop = true;
            this.radioWhitelist.Text = "White list - allow Key Maps ONLY if they are selected below";
            this.radioWhitelist.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(376, 48);
            this.label3.TabIndex = 11;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.variableKeystrokeInstancesLeafPage1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(639, 403);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Variable Keystrokes";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // variableKeystrokeInstancesLeafPage1
            // 
            this.variableKeystrokeInstancesLeafPage1.AllowDrop = true;
            this.variableKeystrokeInstancesLeafPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variableKeystrokeInstancesLeafPage1.Location = new System.Drawing.Point(3, 3);
            this.variableKeystrokeInstancesLeafPage1.Name = "variableKeystrokeInstancesLeafPage1";
            this.variableKeystrokeInstancesLeafPage1.Size = new System.Drawing.Size(633, 397);
            this.variableKeystrokeInstancesLeafPage1.TabIndex = 2;
            this.variableKeystrokeInstancesLeafPage1.TabStop = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.virtualMappedKeysPage);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(639, 403);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Virtual Mapped Keys";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // virtualMappedKeysPage
            // 
            this.virtualMappedKeysPage.AllowDrop = true;
            this.virtualMappedKeysPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.virtualMappedKeysPage.Location = new System.Drawing.Point(3, 3);
            this.virtualMappedKeysPage.Name = "virtualMappedKeysPage";
            this.virtualMappedKeysPage.Size = new System.Drawing.Size(633, 397);
            this.virtualMappedKeysPage.TabIndex = 3;
            this.virtualMappedKeysPage.TabStop = false;
            // 
            // CharacterSetLeafPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl1);
            this.Name = "CharacterSetLeafPage";
            this.Size = new System.Drawing.Size(647, 429);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLaunchInterval)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numericLaunchInterval;
        private System.Windows.Forms.Label labelLaunch1;
        private System.Windows.Forms.Label labelLaunch2;
        private System.Windows.Forms.CheckBox checkLockWindows;
        private System.Windows.Forms.CheckBox checkLockForeground;
        private System.Windows.Forms.CheckBox checkGUIToggleHotkey;
        private Controls.HotkeyControl hotkeyGUIToggle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkConsoleHotkey;
        private System.Windows.Forms.CheckBox checkDisableFPSIndicator;
        private Controls.HotkeyControl hotkeyISConsole;
        private System.Windows.Forms.CheckBox checkDisableJambaTeamManagement;
        private System.Windows.Forms.CheckBox checkDisableForceWindowed;
        private Controls.MiniTargetMappedKeyControl mappedkeyOnLoad;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private VariableKeystrokeInstancesLeafPage variableKeystrokeInstancesLeafPage1;
        private System.Windows.Forms.TabPage tabPage4;
        private VirtualMappedKeysLeafPage virtualMappedKeysPage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioNoList;
        private System.Windows.Forms.ListBox listKeyMaps;
        private System.Windows.Forms.RadioButton radioBlacklist;
        private System.Windows.Forms.RadioButton radioWhitelist;
        private System.Windows.Forms.Label label3;
        private Controls.HotkeyControl hotkeyVideoFXFocus;
        private System.Windows.Forms.CheckBox checkVideoFXFocusHotkey;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboClipMode;
        private System.Windows.Forms.CheckBox checkBlockVSync;
        private System.Windows.Forms.CheckBox checkAutoMuteBackground;
        private System.Windows.Forms.CheckBox checkEnforceSingleWindowControl;
        private System.Windows.Forms.CheckBox checkDynamicLaunch;

    }
}
