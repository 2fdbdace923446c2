/*
 * Brings each LOTRO character's own copies of UserPreferences.ini into line with what multiboxing
 * needs. CheckConfigFiles walks the profile's LOTRO characters and finds each one's target
 * filename for the UserPreferences.ini virtual file. It checks two copies per character: one
 * directly under Documents, run through the launcher checks, and one under Documents\The Lord of
 * the Rings Online, run through the gameplay checks. Each section checker edits matching keys in
 * place in the parsed INI, counts its edits and adds a line of explanation; the file-level method
 * then uses the ConfigCheckOption to prompt, write without asking or skip. Because fixoption is
 * passed by ref, a "don't ask again" answer carries into every later file in the same run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ISBoxer_Toolkit;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Games.LOTRO;

namespace ISBoxer_Toolkit.Games.LOTRO
{
    /// <summary>
    /// Holds no state; every member is static and works on files named through
    /// Program.ToolkitProfile.
    /// </summary>
    public class LOTROConfig
    {
        /// <summary>
        /// Returns true on every path, so the result never says whether anything was fixed. With
        /// DontFix nothing is read at all.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            if (fixoption == ConfigCheckOption.DontFix)
                return true;

            // Per-character targets hang off this virtual file, so if the profile doesn't define
            // it there is nothing to check.
            VirtualFile gameprefsvf = Program.ToolkitProfile.FindVirtualFile("UserPreferences.ini");
            if (gameprefsvf == null)
                return true;

            if (Program.ToolkitProfile.Characters == null)
                return true;

            // Only characters marked as LOTRO are considered; an empty result ends the pass before
            // any file is touched.
            List<Character> characters = new List<Character>();
            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                if (character.KnownGame == KnownGameEnum.LOTRO)
                    characters.Add(character);
            }
            if (0 == characters.Count)
                return true;

            // Remembers the paths already checked, so characters that share a target filename
            // cause only one check, and at most one prompt, per file.
            List<string> filepathsused = new List<string>();
            string userdocsfolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            string configdir = userdocsfolder;
            // configdir holds the launcher copies directly under Documents; configdir2 holds the
            // copies in the game's own settings folder.
            string configdir2 = userdocsfolder + "\\The Lord of the Rings Online\\";
            string origconfigfile = configdir + "\\UserPreferences.ini";
            string origconfigfile2 = configdir2 + "\\UserPreferences.ini";
            foreach (Character character in characters)
            {
                // A character with no target for UserPreferences.ini has neither copy checked.
                VirtualFileTarget vft = character.FindVirtualFileTarget(gameprefsvf);
                if (null == vft)
                    continue;

                bool fromFile = false;
                string configfile = configdir + "\\" + vft.Filename;
                // A missing per-character copy is seeded from the shared UserPreferences.ini. A
                // failed copy is ignored, and the check below still runs on the path.
                if (!File.Exists(configfile))
                {
                    if (File.Exists(origconfigfile))
                    {
                        try
                        {
                            File.Copy(origconfigfile, configfile);
                            fromFile = true;
                        }
                        catch { }
                    }
                }
                // The path is recorded whether or not the copy succeeded, so a later character
                // with the same target skips it.
                if (!filepathsused.Contains(configfile))
                {
                    filepathsused.Add(configfile);

                    if (fromFile)
                    {
                        // A freshly copied file is fixed without asking. A local option is used so
                        // that this file can't change the caller's fixoption.
                        ConfigCheckOption altfixoption = ConfigCheckOption.AutoFix;
                        CheckLauncherConfigFile(character, configfile, ref altfixoption);
                    }
                    else
                    {
                        // Existing files follow the caller's choice, and a "don't ask again"
                        // answer given here updates fixoption for every later file.
                        CheckLauncherConfigFile(character, configfile, ref fixoption);
                    }
                }

                fromFile = false;
                // Same steps as above, for the copy in the game's settings folder seeded from its
                // own shared UserPreferences.ini.
                configfile = configdir2 + "\\" + vft.Filename;
                if (!File.Exists(configfile))
                {
                    if (File.Exists(origconfigfile2))
                    {
                        try
                        {
                            File.Copy(origconfigfile2, configfile);
                            fromFile = true;
                        }
                        catch { }
                    }
                }
                if (!filepathsused.Contains(configfile))
                {
                    filepathsused.Add(configfile);

                    if (fromFile)
                    {
                        ConfigCheckOption altfixoption = ConfigCheckOption.AutoFix;
                        // New copies in the game folder are again fixed without asking through a
                        // local option.
                        CheckGameplayConfigFile(character, configfile, ref altfixoption);
                    }
                    else
                    {
                        CheckGameplayConfigFile(character, configfile, ref fixoption);
                    }
                }
            }
            return true;
        }

#region Launcher File Updating
        /// <summary>
        /// Only the [Launcher] section is examined. A file that ParseFile can't read, or one where
        /// no key needs a change, is left alone with no prompt.
        /// </summary>
        public static void CheckLauncherConfigFile(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            if (character == null)
                return;

            INIFile ini = INIFile.ParseFile(filename);
            if (ini == null)
                return;

            string info = string.Empty;
            int nfixes = 0;
            CheckLauncherSection(character, ini.GetSection("Launcher"), ref nfixes, ref info);
            if (nfixes == 0)
                return;

            bool write = false;
            // Yes writes the file, and with DontAsk ticked switches to AutoFix for the rest of the
            // run. No with DontAsk ticked switches to DontFix. No alone keeps AskFix, so the next
            // file prompts again. Any other option value leaves write false.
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
                    // Written as UTF-8 without a byte order mark; any write error propagates to
                    // the caller.
                    ini.Write(filename, new UTF8Encoding(false));
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Corrects only keys already present; a missing key is never added. A KeyValuePair can't
        /// be changed in place, so each correction replaces the list entry at the same index. Each
        /// correction also adds one to nFixes and appends one line to moreinfo.
        /// </summary>
        private static void CheckLauncherSection(Character character, INIFile.Section section, ref int nFixes, ref string moreinfo)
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

                        if (value.Key.Equals("username", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // An empty AccountName leaves the saved username as is. The comparison
                            // ignores case, so a name that differs only in case counts as a match
                            // and isn't rewritten.
                            if (!String.IsNullOrEmpty(character.AccountName))
                            {
                                if (!value.Value.Equals(character.AccountName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    section.Values[ii] = new KeyValuePair<string, string>(value.Key, character.AccountName);
                                    moreinfo += " * Launcher has the wrong Account Name saved for Character '"+character.Name+"'.\n";
                                    ++nFixes;
                                }
                            }
                        }
                        else if (value.Key.Equals("autoretrieveupdates", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Any value other than false, in any case, is set to "False"; for
                            // example "True" or "1" each count as one fix.
                            if (!value.Value.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                            {
                                section.Values[ii] = new KeyValuePair<string, string>(value.Key, "False");
                                moreinfo += " * Launcher is currently configured to remain running after game launch.\n";
                                ++nFixes;
                            }
                        }
                        else if (value.Key.Equals("minimizetotray", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Same rule as above: anything but false becomes "False".
                            if (!value.Value.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                            {
                                section.Values[ii] = new KeyValuePair<string, string>(value.Key, "False");
                                moreinfo += " * Launcher is currently configured to minimize to the system tray.\n";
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
        /// Only WindowedResolution in [Display] is checked, and it is compared as text with the
        /// window layout's ideal size.
        /// </summary>
        private static void CheckDisplaySection(Character character, INIFile.Section section, ref int nFixes, ref string moreinfo)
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

                        if (value.Key.Equals("WindowedResolution", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // With no ideal resolution from the window layout, the key is left
                            // unchanged.
                            Configs.WindowLayout.RenderingSizePair ideal = character.GetIdealResolution();
                            if (ideal != null)
                            {
                                string rr;
                                // For an ideal size of 1280 by 720 this gives "1280x720"; a saved
                                // "1920x1080" is then replaced and reported once.
                                rr = "" + ideal.Size.Width + "x" + ideal.Size.Height;
                                if (!value.Value.Equals(rr, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    section.Values[ii] = new KeyValuePair<string, string>(value.Key, rr);
                                    moreinfo += " * Game is currently configured with resolution " + value.Value.ToString() + "; according to your Window Layout it will work best in " + rr + ".\n";
                                    ++nFixes;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Checks GraphicsCore in [Render].
        /// </summary>
        private static void CheckRenderSection(Character character, INIFile.Section section, ref int nFixes, ref string moreinfo)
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

                        if (value.Key.Equals("graphicscore", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Only an exact D3D10, in any case, is changed, to D3D9; any other
                            // value, D3D11 included, is kept.
                            if(value.Value.Equals("D3D10", StringComparison.InvariantCultureIgnoreCase))
                            {
                                section.Values[ii] = new KeyValuePair<string, string>(value.Key, "D3D9");
                                moreinfo += " * Game is currently configured for Direct3D 10 mode. ISBoxer requires either Direct3D 9 or Direct3D 11 modes instead.\n";
                                ++nFixes;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Checks ComputeUniquePort in [Net].
        /// </summary>
        private static void CheckNetSection(Character character, INIFile.Section section, ref int nFixes, ref string moreinfo)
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

                        if (value.Key.Equals("computeuniqueport", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // ComputeUniquePort is forced to False whenever its value is anything
                            // else.
                            if (!value.Value.Equals("False", StringComparison.InvariantCultureIgnoreCase))
                            {
                                section.Values[ii] = new KeyValuePair<string, string>(value.Key, "False");
                                moreinfo += " * Game is currently configured with 'ComputeUniquePort=True' and this must be False for multiboxing.\n";
                                ++nFixes;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs four section checks on the game-folder copy, including the same [Launcher] checks
        /// as CheckLauncherConfigFile. All their fixes are gathered into one message, one prompt
        /// and at most one write.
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
            CheckDisplaySection(character, ini.GetSection("Display"), ref nfixes, ref info);
            CheckLauncherSection(character, ini.GetSection("Launcher"), ref nfixes, ref info);
            CheckRenderSection(character, ini.GetSection("Render"), ref nfixes, ref info);
            CheckNetSection(character, ini.GetSection("Net"), ref nfixes, ref info);

            // No fixes means no prompt and no write, so fixoption can only change when something
            // differs.
            if (nfixes == 0)
                return;

            bool write = false;
            // Same prompt rules as in CheckLauncherConfigFile: Yes writes, and DontAsk turns the
            // answer into AutoFix or DontFix for later files.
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
                    // UTF-8 without a byte order mark; write errors reach the caller.
                    ini.Write(filename, new UTF8Encoding(false));
                }
                catch
                {
                    throw;
                }
            }
        }
#endregion

    }
}
