using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Games;
using ISBoxer_Toolkit.Games.AC2;
using ISBoxer_Toolkit.Games.ArcheAge;
using ISBoxer_Toolkit.Games.Atlantica;
using ISBoxer_Toolkit.Games.D3;
using ISBoxer_Toolkit.Games.Devilian;
using ISBoxer_Toolkit.Games.EQ2;
using ISBoxer_Toolkit.Games.LOTRO;
using ISBoxer_Toolkit.Games.RIFT;
using ISBoxer_Toolkit.Games.SWTOR;
using ISBoxer_Toolkit.Games.Trove;
using ISBoxer_Toolkit.Games.WoW;
using ISBoxer_Toolkit.Games.WS;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    /// <summary>
    /// Page of the "Inner Space" node of the options tree: shows the Inner Space folder and the
    /// games configured there, and exports the profile to it. The static methods do the work for
    /// the File menu, the Character Set launch commands and the multiple-computer helper.
    /// </summary>
    public class InnerSpacePage : ISBoxerPageBase
    {
        /// <summary>
        /// Files the export writes into the Scripts folder of Inner Space, one per generated Set
        /// (named after it) plus the click bars' ISUI XML.
        /// </summary>
        const string ProfileFilename = "ISBoxer Toolkit Profile.XML";
        const string KeyMapperFilename = "ISBoxer Toolkit KeyMapper.XML";
        const string RepeaterFilename = "ISBoxer Toolkit Repeater.XML";
        const string MenuManFilename = "ISBoxer Toolkit MenuMan.XML";
        const string ClickBarsFilename = "ISBoxer Toolkit Click Bars.XML";

        private IContainer components;
        private Label labelInfo;
        private Label labelFolder;
        private TextBox textISPath;
        private Label labelGames;
        private ListBox listGames;
        private Button buttonExport;

        public InnerSpacePage()
        {
            InitializeComponent();
            ResetChanges();
        }

        #region Export

        /// <summary>
        /// Writes everything the profile generates for Inner Space into its Scripts folder, after
        /// checking the macro sets and the games' configuration files, then keeps a copy of the
        /// exported profile (ISBoxerToolkitProfile.LastExported.XML). A problem is shown in a
        /// message box and gives false; showmessage also confirms a finished export.
        /// </summary>
        public static bool ExportToInnerSpace(bool showmessage)
        {
            try
            {
                if (string.IsNullOrEmpty(Program.ISPath) || !Directory.Exists(Program.ISPath))
                {
                    MessageBox.Show("Inner Space was not found in the selected folder (" + Program.ISPath + "). Please locate the Inner Space folder in the ISBoxer Toolkit options, then export again.");
                    return false;
                }

                ISBoxerToolkitProfile profile = Program.ToolkitProfile;

                if (profile.WoWMacroSets != null)
                    foreach (WoWMacroSet set in profile.WoWMacroSets)
                        set.Validate();
                if (profile.CrypticMacroSets != null)
                    foreach (CrypticMacroSet set in profile.CrypticMacroSets)
                        set.Validate();

                // Everything is generated before anything is written, so a profile that cannot be
                // exported leaves the previous export in place.
                Set profileSettings = profile.GenerateInnerSpaceSettings();
                Set keyMapperSettings = profile.GenerateKeyMapperSettings();
                Set repeaterSettings = profile.GenerateRepeaterSettings();
                Set menuManSettings = profile.GenerateMenuManSettings();
                string clickBars = profile.GenerateClickBarsXML();
                Dictionary<string, string> macroFiles = GenerateMacroFiles(profile);

                CheckGameConfigFiles();

                string scripts = Program.ISPath + "\\Scripts";
                if (!Directory.Exists(scripts))
                    Directory.CreateDirectory(scripts);

                // Store shows its own message when a file cannot be written.
                if (!profileSettings.Store(scripts + "\\" + ProfileFilename)
                    || !keyMapperSettings.Store(scripts + "\\" + KeyMapperFilename)
                    || !repeaterSettings.Store(scripts + "\\" + RepeaterFilename)
                    || !menuManSettings.Store(scripts + "\\" + MenuManFilename))
                {
                    return false;
                }
                File.WriteAllText(scripts + "\\" + ClickBarsFilename, clickBars, Encoding.UTF8);
                foreach (KeyValuePair<string, string> file in macroFiles)
                    File.WriteAllText(scripts + "\\" + file.Key, file.Value);
                // Macro files of an earlier export that this one no longer writes are removed.
                foreach (string pattern in new string[] { "ISBoxer Toolkit WoW Macros - *.lua", "ISBoxer Toolkit Cryptic Macros - *.txt" })
                    foreach (string old in Directory.GetFiles(scripts, pattern))
                        if (!macroFiles.ContainsKey(Path.GetFileName(old)))
                            File.Delete(old);

                ToolkitOptionsPage.PostExportSave();

                if (showmessage)
                    MessageBox.Show("Export to Inner Space completed.");
                return true;
            }
            catch (InnerSpaceExportException e)
            {
                MessageBox.Show(e.Message, Localizers.Menus.ExportToIS);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// The macros of each slot of each Character Set, from the WoW and Cryptic Macro Sets linked
        /// to the Character Set or to the slot's Character: a file of the WoW macros' Lua lines and
        /// one of the Cryptic macros' key bindings, by file name.
        /// </summary>
        static Dictionary<string, string> GenerateMacroFiles(ISBoxerToolkitProfile profile)
        {
            Dictionary<string, string> files = new Dictionary<string, string>();
            foreach (CharacterSet cs in profile.CharacterSets)
            {
                FTLModifierSet conditionalmods = WoWMacro.GenerateCompoundFTLModifierSet(cs);
                for (int slot = 0; slot < cs.Slots.Count; slot++)
                {
                    Character character = cs.Slots[slot].Character;
                    if (character == null) continue;
                    string name = " - " + cs.Name + " - Slot " + (slot + 1);
                    string where = " for Character Set '" + cs.Name + "' slot " + (slot + 1);

                    List<WoWMacroSet> wowSets = profile.WoWMacroSets.FindAll(s => cs.FindWoWMacroSet(s) != null || character.FindWoWMacroSet(s) != null);
                    WoWMacroSet.Validate(wowSets, where);
                    string conditionals = WoWMacro.GenerateConditionalsFor(cs, slot);
                    string lua = string.Empty;
                    foreach (WoWMacroSet set in wowSets)
                        foreach (WoWMacro macro in set.WoWMacros)
                            lua += macro.GenerateLua(" in WoW Macro '" + macro.Name + "' of WoW Macro Set '" + set.Name + "'" + where, cs, slot, conditionals, conditionalmods);
                    if (wowSets.Count > 0)
                        files.Add("ISBoxer Toolkit WoW Macros" + name + ".lua", lua);

                    List<CrypticMacroSet> crypticSets = profile.CrypticMacroSets.FindAll(s => cs.FindCrypticMacroSet(s) != null || character.FindCrypticMacroSet(s) != null);
                    CrypticMacroSet.Validate(crypticSets, where);
                    string binds = string.Empty;
                    foreach (CrypticMacroSet set in crypticSets)
                        foreach (CrypticMacro macro in set.CrypticMacros)
                            if (!FullISKeyCombo.IsNullOrInvalid(macro.Combo))
                                binds += macro.Combo.CrypticCombo + " \"" + macro.GetCrypticMacroText(" in Cryptic Macro '" + macro.Name + "' of Cryptic Macro Set '" + set.Name + "'" + where, cs, slot) + "\"\n";
                    if (crypticSets.Count > 0)
                        files.Add("ISBoxer Toolkit Cryptic Macros" + name + ".txt", binds);
                }
            }
            return files;
        }

        /// <summary>
        /// Runs the configuration file checks of the games in the profile. One option is shared,
        /// so "give the same answer for other files" in a prompt holds for the rest of the export.
        /// </summary>
        static void CheckGameConfigFiles()
        {
            ConfigCheckOption fixoption = ConfigCheckOption.Ask;

            CheckWoWConfigFiles(ref fixoption);
            WoWConfig.CheckBattleNetConfigFiles(ref fixoption);
            D3Config.CheckConfigFiles(ref fixoption);
            EQ2Config.CheckConfigFiles(ref fixoption);
            LOTROConfig.CheckConfigFiles(ref fixoption);
            RIFTConfig.CheckConfigFiles(ref fixoption);
            SWTORConfig.CheckConfigFiles(ref fixoption);
            WSConfig.CheckConfigFiles(ref fixoption);
            TroveConfig.CheckConfigFiles(ref fixoption);
            AC2Config.CheckConfigFiles(ref fixoption);
            AtlanticaConfig.CheckConfigFiles(ref fixoption);
            ArcheAgeConfig.CheckConfigFiles(ref fixoption);
            DevilianConfig.CheckConfigFiles(ref fixoption);
        }

        /// <summary>
        /// Each local WoW character with a target for the Config.WTF Virtual File has its own copy
        /// in the game's WTF folder. A missing copy is made from Config.WTF and fixed without
        /// asking; an existing one is checked with the shared option.
        /// </summary>
        static void CheckWoWConfigFiles(ref ConfigCheckOption fixoption)
        {
            if (fixoption == ConfigCheckOption.DontFix) return;
            VirtualFile configWTF = Program.ToolkitProfile.FindVirtualFile("Config.WTF");
            if (configWTF == null) return;
            if (Program.ToolkitProfile.Characters == null) return;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                if (character.KnownGame != KnownGameEnum.WoW) continue;
                if (character.Computer != null && !character.Computer.IsLocal) continue;
                VirtualFileTarget target = character.FindVirtualFileTarget(configWTF);
                if (target == null || string.IsNullOrEmpty(target.Filename)) continue;
                FileInfo game = character.GetGamePath();
                if (game == null) continue;

                string filename = game.DirectoryName + "\\WTF\\" + target.Filename;
                string original = game.DirectoryName + "\\WTF\\Config.WTF";
                if (!File.Exists(filename))
                {
                    if (File.Exists(original))
                    {
                        try
                        {
                            File.Copy(original, filename);
                            ConfigCheckOption copiedfix = ConfigCheckOption.AutoFix;
                            WoWConfig.CheckConfigFile(character, filename, ref copiedfix);
                        }
                        catch { }
                    }
                }
                else
                {
                    WoWConfig.CheckConfigFile(character, filename, ref fixoption);
                }
            }
        }

        /// <summary>
        /// Inner Space writes its configuration (GameConfiguration.XML among it) when it runs. So
        /// this starts Inner Space from Program.ISPath unless it is already running. False when it
        /// is not installed there or could not be started.
        /// </summary>
        public static bool SaveInnerSpaceSettings()
        {
            if (string.IsNullOrEmpty(Program.ISPath) || !File.Exists(Program.ISExecutable))
                return false;
            if (Process.GetProcessesByName("InnerSpace").Length > 0)
                return true;
            try
            {
                Process.Start(Program.ISExecutable);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Page

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeExporting);
                return;
            }
            ExportToInnerSpace(true);
        }

        public override void ResetChanges()
        {
            textISPath.Text = Program.ISPath;

            listGames.Items.Clear();
            Dictionary<string, Set> games = Program.Games;
            if (games == null)
            {
                listGames.Items.Add("(" + Program.ISPath + "\\GameConfiguration.XML could not be loaded)");
                return;
            }
            foreach (KeyValuePair<string, Set> game in games)
            {
                Dictionary<string, Set> profiles = Program.ProfilesFor(game.Value);
                if (profiles == null || profiles.Count == 0)
                {
                    listGames.Items.Add(game.Key);
                    continue;
                }
                foreach (KeyValuePair<string, Set> profile in profiles)
                {
                    Setting executable = profile.Value == null ? null : profile.Value.FindSetting("Executable");
                    listGames.Items.Add(game.Key + ": " + profile.Key + (executable == null ? string.Empty : " (" + executable.Value + ")"));
                }
            }
        }

        public override void ApplyChanges()
        {
        }

        public override bool Finish()
        {
            if (!base.Finish())
            {
                return false;
            }
            this.ApplyChanges();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.labelFolder = new Label();
            this.textISPath = new TextBox();
            this.labelGames = new Label();
            this.listGames = new ListBox();
            this.buttonExport = new Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelInfo.Location = new Point(3, 4);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(395, 56);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Exporting to Inner Space writes your Characters, Character Sets, Key Maps, Repeater settings, Menus and Click Bars into the Scripts folder of Inner Space. Your Characters' Games and Game Profiles come from the Inner Space game configuration listed below.";
            // 
            // labelFolder
            // 
            this.labelFolder.AutoSize = true;
            this.labelFolder.Location = new Point(3, 66);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new Size(99, 13);
            this.labelFolder.TabIndex = 1;
            this.labelFolder.Text = "Inner Space folder:";
            // 
            // textISPath
            // 
            this.textISPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textISPath.Location = new Point(108, 63);
            this.textISPath.Name = "textISPath";
            this.textISPath.ReadOnly = true;
            this.textISPath.Size = new Size(290, 20);
            this.textISPath.TabIndex = 2;
            // 
            // labelGames
            // 
            this.labelGames.AutoSize = true;
            this.labelGames.Location = new Point(3, 92);
            this.labelGames.Name = "labelGames";
            this.labelGames.Size = new Size(162, 13);
            this.labelGames.TabIndex = 3;
            this.labelGames.Text = "Games and Game Profiles:";
            // 
            // listGames
            // 
            this.listGames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listGames.FormattingEnabled = true;
            this.listGames.IntegralHeight = false;
            this.listGames.Location = new Point(6, 108);
            this.listGames.Name = "listGames";
            this.listGames.SelectionMode = SelectionMode.None;
            this.listGames.Size = new Size(392, 179);
            this.listGames.TabIndex = 4;
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonExport.AutoSize = true;
            this.buttonExport.Location = new Point(6, 293);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(140, 23);
            this.buttonExport.TabIndex = 5;
            this.buttonExport.Text = Localizers.Menus.ExportToIS;
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            // 
            // InnerSpacePage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.listGames);
            this.Controls.Add(this.labelGames);
            this.Controls.Add(this.textISPath);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.labelInfo);
            this.Name = "InnerSpacePage";
            this.Size = new Size(401, 322);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
