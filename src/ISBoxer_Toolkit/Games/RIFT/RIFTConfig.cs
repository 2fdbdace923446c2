/*
 * Reads and repairs RIFT configuration kept in the RIFT folder under the roaming application data
 * folder. AutoDetectCharacters parses recents.cfg through a nested INI handler that turns each
 * [Title] value into a CharacterInfo. CheckConfigFiles goes over local RIFT characters that have a
 * target for riftpatch.cfg or rift.cfg. For each, it seeds a per-character copy from the shared
 * file, then sets the saved login to the character's account name or forces WindowMode=2.
 * ApplyAccountName(Character) does the login part for one character. A ConfigCheckOption passed by
 * ref chooses between prompting, writing without asking and skipping, and carries a "don't ask
 * again" answer forward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ISBoxer_Toolkit;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.Games.RIFT
{
    class RIFTConfig
    {
        /// <summary>
        /// Computed once and cached; an empty value causes it to be computed again.
        /// </summary>
        private static string _ConfigFilePath;
        /// <summary>
        /// Never assigned in this class, so it keeps its default until ApplyAccountName(Character)
        /// passes it by ref. A prompt answer stored there then persists for later calls.
        /// </summary>
        private static ConfigCheckOption configcheck;
        public static string GetConfigFilePath()
        {
            if (String.IsNullOrEmpty(_ConfigFilePath))
            {
                // With a roaming folder of ...\AppData\Roaming this yields
                // ...\AppData\Roaming\RIFT, without a trailing separator, so callers add one.
                string appdatapath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                _ConfigFilePath = appdatapath + "\\RIFT";
            }
            return _ConfigFilePath;
        }

        /// <summary>
        /// Any exception while reading is swallowed; the list then holds whatever entries were
        /// added before it, possibly none.
        /// </summary>
        public static List<CharacterInfo> AutoDetectCharacters()
        {
            List<CharacterInfo> list = new List<CharacterInfo>();
            try
            {
                string recentfilepath = GetConfigFilePath() + "\\recents.cfg";
                RecentsReader reader = new RecentsReader(list);
                IniFileReader.ReadFile(recentfilepath, reader);
            }
            catch
            {
            }
            return list;
        }
        /// <summary>
        /// Receives callbacks from IniFileReader.ReadFile and appends to the list it was given;
        /// only OnValue does any work.
        /// </summary>
        private class RecentsReader : IIniFileHandler
        {
            public List<CharacterInfo> List { get; private set; }
            public RecentsReader(List<CharacterInfo> list)
            {
                List = list;
            }

            public void OnSectionBegin(string name)
            {
            }

            public void OnSectionEnd(string name)
            {
            }

            public void OnValue(string section, string key, string value)
            {
                // Every value in the [Title] section is parsed, whatever its key; values in other
                // sections are ignored.
                if(section.Equals("Title", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A value such as "Hero - 50 Realm (Shard)" traces as follows. divider 5 gives
                    // the name "Hero", with the character just before the dash dropped and the
                    // rest trimmed. The location is "50 Realm (Shard)". halff 2 gives level "50"
                    // and the text "Realm (Shard)". divider2 6 gives realm "Realm", and trimming
                    // ")" and spaces gives shard "Shard".
                    int divider = value.IndexOf('-');
                    string charactername = value.Substring(0, divider - 1).Trim();
                    string location = value.Substring(divider + 1).Trim();
                    int halff = location.IndexOf(' ');
                    string level = location.Substring(0, halff);
                    string realmandshard = location.Substring(halff + 1).Trim();

                    int divider2 = realmandshard.IndexOf('(');
                    string realm = realmandshard.Substring(0, divider2 - 1).Trim();
                    string shard = realmandshard.Substring(divider2 + 1).TrimEnd(new char[]{')', ' '});

                    // For the example above the display name is "Hero - Realm (Shard)", while
                    // ActualName stays "Hero" and the level is left out.
                    CharacterInfo info = new CharacterInfo()
                    {
                        KnownGame = KnownGameEnum.RIFT,
                        ActualName = charactername,
                        DisplayName = charactername + " - " + realm + " (" + shard + ")",
                    };
                    List.Add(info);
                }
            }

            public void OnUnknown(string section, string line)
            {
            }
        }

#region Config File Editing
        /// <summary>
        /// Looks only at the [Patcher] section and stops at the first Login key, whether or not it
        /// needed a change; a file with no Login key is left unchanged. The prompt and write happen
        /// right here, for that one key.
        /// </summary>
        private static void ApplyAccountName(string filename, Character c, ref ConfigCheckOption fixoption)
        {
            // Without an account name there is nothing to compare against, so the file isn't even
            // parsed.
            if (String.IsNullOrEmpty(c.AccountName))
                return;

            INIFile ini = INIFile.ParseFile(filename);
            if (ini == null)
                return;

            INIFile.Section section = ini.GetSection("Patcher");
            if (section == null)
                return;

            if (section.Values != null)
            {
                if (section.Values.Count > 0)
                {
                    for (int ii = 0; ii < section.Values.Count; ++ii)
                    {
                        KeyValuePair<string, string> value = section.Values[ii];

                        if (value.Key.Equals("Login", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The comparison ignores case, so a saved login that differs only in
                            // case is kept.
                            if (!value.Value.Equals(c.AccountName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                section.Values[ii] = new KeyValuePair<string, string>(value.Key, c.AccountName);

                                string info = " * Game has the wrong Account Name saved for Character '" + c.Name + "'.\n";

                                bool write = false;
                                // Yes writes and, with DontAsk ticked, switches to AutoFix. No
                                // with DontAsk switches to DontFix. No alone leaves AskFix. Any
                                // other option value writes nothing.
                                if (ConfigCheckOption.AskFix == fixoption)
                                {
                                    using (ConfigFileUpdatePrompt prompt = new ConfigFileUpdatePrompt(filename, info))
                                    if (DialogResult.Yes == prompt.ShowDialog())
                                    {
                                        write = true;
                                        if (prompt.DontAsk)
                                            fixoption = ConfigCheckOption.AutoFix;
                                    }
                                    else if (prompt.DontAsk)
                                    {
                                        fixoption = ConfigCheckOption.DontFix;
                                    }
                                }
                                else if (ConfigCheckOption.AutoFix == fixoption)
                                {
                                    write = true;
                                }

                                if (write)
                                {
                                    try
                                    {
                                        // UTF-8 without a byte order mark; write errors propagate
                                        // to the caller.
                                        ini.Write(filename, new UTF8Encoding(false));
                                    }
                                    catch 
                                    {
                                        throw;
                                    }
                                }
                            }
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Any WindowMode in [Video] other than "2" is replaced by "2"; for example WindowMode=0
        /// counts as one fix and is reported with its old value.
        /// </summary>
        private static void CheckVideoSection(Character character, INIFile.Section section, ref int nFixes, ref string moreinfo)
        {
            if (section == null)
                return;

            if (section.Values != null)
            {
                if (section.Values.Count > 0)
                {
                    for (int ii = 0; ii < section.Values.Count; ++ii)
                    {
                        KeyValuePair<string, string> value = section.Values[ii];

                        if (value.Key.Equals("WindowMode", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (!value.Value.Equals("2", StringComparison.InvariantCultureIgnoreCase))
                            {
                                section.Values[ii] = new KeyValuePair<string, string>(value.Key, "2");
                                moreinfo += " * Game is set to WindowMode=" + value.Value + " ISBoxer will work best in WindowMode=2 (Fullscreen Windowed).\n";
                                ++nFixes;
                            }
                        }
                    }
                }
            }
        }
#endregion

#region Gameplay File Updating
        /// <summary>
        /// Only the [Video] section is checked. The prompt and write rules match those in
        /// ApplyAccountName, but here all fixes share one prompt.
        /// </summary>
        public static void CheckGameplayConfigFile(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            if (character == null)
                return;

            INIFile ini = INIFile.ParseFile(filename);
            if (ini == null)
                return;

            string info = string.Empty;
            int nfixes = 0;
            CheckVideoSection(character, ini.GetSection("Video"), ref nfixes, ref info);

            // Nothing to fix means no prompt, so fixoption stays as it was.
            if (nfixes == 0)
                return;

            bool write = false;
            if (ConfigCheckOption.AskFix == fixoption)
            {
                using (ConfigFileUpdatePrompt prompt = new ConfigFileUpdatePrompt(filename, info))
                if (DialogResult.Yes == prompt.ShowDialog())
                {
                    write = true;
                    if (prompt.DontAsk)
                        fixoption = ConfigCheckOption.AutoFix;
                }
                else if (prompt.DontAsk)
                {
                    fixoption = ConfigCheckOption.DontFix;
                }
            }
            else if (ConfigCheckOption.AutoFix == fixoption)
            {
                write = true;
            }

            if (write)
            {
                try
                {
                    ini.Write(filename, new UTF8Encoding(false));
                }
                catch
                {
                    throw;
                }
            }
        }
#endregion

        /// <summary>
        /// Returns true on every path. Characters on a remote computer are skipped, and a character
        /// without an account name gets only the rift.cfg check.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            if (fixoption == ConfigCheckOption.DontFix)
                return true;

            VirtualFile accountvf = Program.ToolkitProfile.FindVirtualFile("riftpatch.cfg");
            VirtualFile generalvf = Program.ToolkitProfile.FindVirtualFile("rift.cfg");
            // Continues if either virtual file exists; each of the two parts below is guarded on
            // its own.
            if(null == accountvf && null == generalvf)
                return true;

            List<string> dirstocheck = new List<string>();
            string configdir = GetConfigFilePath();
            
            if (Program.ToolkitProfile.Characters == null)
                return true;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                if (character.KnownGame != KnownGameEnum.RIFT)
                    continue;

                //At this time, only support multiboxing clients on the same machine as the toolkit itself
                if (character.Computer != null && false == character.Computer.IsLocal)
                    continue;

                // The login check needs both the riftpatch.cfg virtual file and a non-empty
                // account name.
                if (accountvf != null && !String.IsNullOrEmpty(character.AccountName))
                {
                    VirtualFileTarget vft = character.FindVirtualFileTarget(accountvf);
                    if (null != vft)
                    {
                        bool fromFile = false;
                        string configfile = configdir + "\\" + vft.Filename;
                        // File.Copy without overwrite fails when the per-character copy already
                        // exists, so fromFile becomes true only when a new copy was just made; the
                        // failure is ignored.
                        string origconfigfile = GetConfigFilePath() + "\\riftpatch.cfg";
                        if (File.Exists(origconfigfile))
                        {
                            try
                            {
                                File.Copy(origconfigfile, configfile);
                                fromFile = true;
                            }
                            catch { }
                        }
                        // New copies are fixed without asking through a local option; existing
                        // ones follow fixoption, which a prompt answer can change for later
                        // characters.
                        if (fromFile)
                        {
                            ConfigCheckOption fix = ConfigCheckOption.AutoFix;
                            ApplyAccountName(configfile, character, ref fix);
                        }
                        else
                        {
                            ApplyAccountName(configfile, character, ref fixoption);
                        }
                    }
                }

                if (generalvf != null)
                {
                    VirtualFileTarget vft = character.FindVirtualFileTarget(generalvf);
                    if (null != vft)
                    {
                        bool fromFile = false;
                        string configfile = configdir + "\\" + vft.Filename;
                        // Same seeding for rift.cfg, followed by the WindowMode check.
                        string origconfigfile = GetConfigFilePath() + "\\rift.cfg";
                        if (File.Exists(origconfigfile))
                        {
                            try
                            {
                                File.Copy(origconfigfile, configfile);
                                fromFile = true;
                            }
                            catch { }
                        }
                        if (fromFile)
                        {
                            ConfigCheckOption fix = ConfigCheckOption.AutoFix;
                            CheckGameplayConfigFile(character, configfile, ref fix);
                        }
                        else
                        {
                            CheckGameplayConfigFile(character, configfile, ref fixoption);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the login for one character outside the full check, using the same riftpatch.cfg
        /// target as CheckConfigFiles.
        /// </summary>
        public static void ApplyAccountName(Character c)
        {
            string vfname = "riftpatch.cfg";
            VirtualFile accountvf = Program.ToolkitProfile.FindVirtualFile(vfname);
            if (accountvf == null)
                return;

            VirtualFileTarget vft = c.FindVirtualFileTarget(accountvf);
            if (vft == null)
                return;

            string configfile = GetConfigFilePath() + "\\" + vft.Filename;
            // No account name means nothing to apply, and no file is touched.
            if (String.IsNullOrEmpty(c.AccountName))
                return;

            string origconfigfile = GetConfigFilePath() + "\\" + vfname;
            // Whenever the shared riftpatch.cfg exists, the per-character file is fixed without
            // asking. This happens whether the copy succeeded or failed because the target already
            // existed.
            if (File.Exists(origconfigfile))
            {
                try
                {
                    File.Copy(origconfigfile, configfile);
                }
                catch { }
                ConfigCheckOption fix = ConfigCheckOption.AutoFix;
                ApplyAccountName(configfile, c, ref fix);
                return;
            }

            // Without a shared file, only an existing per-character file is checked, under the
            // shared configcheck option.
            if (File.Exists(configfile))
                ApplyAccountName(configfile, c, ref configcheck);
        }
    }
}
