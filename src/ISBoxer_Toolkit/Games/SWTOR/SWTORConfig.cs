/*
 * Checks SWTOR's per-character client_settings.ini and launcher.settings copies for settings that
 * stop windowed multiboxing. CheckConfigFiles runs the client settings pass, then the launcher
 * pass, each for local SWTOR characters that have a target for the matching virtual file. The
 * client pass reads the copy in the SWTOR settings folder under local application data. It fixes
 * full-screen flags, width, height and a byte order mark. The launcher pass finds the game folder
 * from the character's game profile and turns off BitRaider patching. Both edit the file as plain
 * lines and share one prompt-or-autofix rule through a fixoption passed by ref.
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

namespace ISBoxer_Toolkit.Games.SWTOR
{
    public class SWTORConfig
    {
        /// <summary>
        /// Returns true on every path; each file's own result from CheckConfigFile is discarded
        /// here.
        /// </summary>
        private static bool CheckClientSettingsFile(ref ConfigCheckOption fixoption)
        {
            VirtualFile generalvf = Program.ToolkitProfile.FindVirtualFile("client_settings.ini");
            if (generalvf == null)
                return true;

            List<string> dirstocheck = new List<string>();
            // configdir ends with a separator, so the target filename is appended directly.
            string configdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            configdir += "\\SWTOR\\swtor\\settings\\";

            if (Program.ToolkitProfile.Characters == null)
                return true;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                if (character.KnownGame != KnownGameEnum.SWTOR)
                    continue;

                //At this time, only support multiboxing clients on the same machine as the toolkit itself
                if (character.Computer != null && false == character.Computer.IsLocal)
                    continue;

                VirtualFileTarget vft = character.FindVirtualFileTarget(generalvf);
                if (null != vft)
                {
                    // A "don't ask again" answer for one character's file updates fixoption for
                    // every later character.
                    CheckConfigFile(character, configdir + vft.Filename, ref fixoption);
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true on every path.
        /// </summary>
        private static bool CheckLauncherSettingsFile(ref ConfigCheckOption fixoption)
        {
            VirtualFile launchervf = Program.ToolkitProfile.FindVirtualFile("launcher.settings");
            if (launchervf == null)
                return true;

            if (Program.ToolkitProfile.Characters == null)
                return true;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                if (character.KnownGame != KnownGameEnum.SWTOR)
                    continue;

                VirtualFileTarget vft = character.FindVirtualFileTarget(launchervf);
                // Characters without a target for launcher.settings, or on a remote computer, are
                // skipped.
                if (null == vft)
                    continue;

                //At this time, only support multiboxing clients on the same machine as the toolkit itself
                if (character.Computer != null && false == character.Computer.IsLocal)
                    continue;

                // The game folder comes from the "Path" setting of the character's game profile.
                // Without a game set, a profile name, a matching profile or that setting, there is
                // nothing to check.
                if (character.GameSet == null || String.IsNullOrEmpty(character.GameProfile))
                    continue;
                
                Dictionary<string, Set> profiles = Program.ProfilesFor(character.GameSet);
                Set launcherconfig;
                if (!profiles.TryGetValue(character.GameProfile, out launcherconfig))
                    continue;
                if (null == launcherconfig)
                    continue;
                Setting pathsetting = launcherconfig.FindSetting("Path");
                if (null == pathsetting)
                    continue;

                string path = pathsetting.Value.ToLowerInvariant();
                // The per-character file sits in the game folder next to the shared
                // launcher.settings.
                string configfile = path + "\\" + vft.Filename;
                if (!File.Exists(configfile))
                {
                    //If the character specific settings file isn't found, look for the shared file
                    string sharedfile = path + "\\launcher.settings";
                    if (File.Exists(sharedfile))
                    {
                        //Copy it to ensure the next launch will use the patcher specific settings
                        try
                        {
                            // The copy runs only when the target is missing. The new copy is then
                            // fixed without asking, and any failure, including from the copy, is
                            // ignored.
                            File.Copy(sharedfile, configfile);
                            ConfigCheckOption autofix = ConfigCheckOption.AutoFix;
                            CheckLauncherSettings(character, configfile, ref autofix);
                        }
                        catch { }
                    }
                }
                else
                {
                    // An existing per-character file follows the caller's fixoption, which a
                    // prompt answer may change.
                    CheckLauncherSettings(character, configfile, ref fixoption);
                }
            }
            return true;
        }
        /// <summary>
        /// With DontFix nothing is read. Client settings are checked first, so a "don't ask again"
        /// answer given there already applies to the launcher files.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            if (fixoption == ConfigCheckOption.DontFix)
                return true;

            if (!CheckClientSettingsFile(ref fixoption))
                return false;
            if (!CheckLauncherSettingsFile(ref fixoption))
                return false;

            return true;
        }

#region Launcher Settings File
        /// <summary>
        /// Treats the file as ASCII lines and matches each line by a lower-cased, trimmed copy, but
        /// edits the original line. Returns false when reading or writing throws, and true
        /// otherwise, including when nothing needed changing.
        /// </summary>
        public static bool CheckLauncherSettings(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            if (fixoption == ConfigCheckOption.DontFix)
                return true;
            try
            {
                int nfixes = 0;
                string[] lines = File.ReadAllLines(filename, Encoding.ASCII);
                string info = string.Empty;
                string currsection = string.Empty;
                for (int ii = 0; ii < lines.Length; ++ii)
                {
                    string line = lines[ii];
                    if (string.IsNullOrEmpty(line))
                        continue;
                    string ltrim = line.ToLower().Trim();
                    if (ltrim.Contains("\"bitraider_disable\""))
                    {
                        // On a bitraider_disable line that holds false, every "false" on that line
                        // becomes "true".
                        if (ltrim.Contains("false"))
                        {
                            ++nfixes;
                            lines[ii] = line.Replace("false", "true");
                            info += " * Launcher is in BitRaider mode. ISBoxer requires BitRaider disabled for this game.\n";
                        }
                    }
                    else if (ltrim.Contains("\"patchingmode\""))
                    {
                        // The patchingmode value is stored with escaped quotes, so the search text
                        // includes the backslashes: \"br\" is swapped for \"SSN\".
                        if (ltrim.Contains("\\\"br\\\""))
                        {
                            ++nfixes;
                            lines[ii] = line.Replace("\\\"br\\\"", "\\\"SSN\\\"");
                            info += " * Launcher is in BitRaider mode. ISBoxer requires BitRaider disabled for this game.\n";
                        }
                    }
                }
                if (nfixes > 0)
                {
                    bool write = false;
                    // Yes writes, and with DontAsk ticked switches to AutoFix. No with DontAsk
                    // switches to DontFix. No alone keeps AskFix.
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
                        // Written back as ASCII, one line per entry.
                        File.WriteAllLines(filename, lines, Encoding.ASCII);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
#endregion
#region Client settings File
        /// <summary>
        /// Reads UTF-8 lines, tracks the current [section] and checks key = value pairs only inside
        /// [Renderer]. Returns false when reading or writing throws, and true otherwise.
        /// </summary>
        public static bool CheckConfigFile(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            if (fixoption == ConfigCheckOption.DontFix)
                return true;
            try 
            {
                int nfixes = 0;
                string[] lines = File.ReadAllLines(filename, Encoding.UTF8);
                string info = string.Empty;
                string currsection = string.Empty;

                // With no ideal resolution, idealsize stays empty and the width and height checks
                // are skipped. idealsizestr is used only in messages, for example "1280x720".
                Configs.WindowLayout.RenderingSizePair ideal = character.GetIdealResolution();
                Size idealsize = Size.Empty;
                if (ideal != null)
                    idealsize = ideal.Size;
                string idealsizestr = "" + idealsize.Width + "x" + idealsize.Height;

                // A byte order mark counts as a fix by itself, so the file is rewritten below with
                // UTF8Encoding(false), which leaves the mark out.
                if (ISBoxer_Toolkit.Games.EQ1.EQ1Config.HasBOM(filename))
                {
                    ++nfixes;
                    info += " * " + filename + " needs repair\n";
                }
                for (int ii = 0; ii < lines.Length; ++ii)
                {
                    string line = lines[ii];
                    if (string.IsNullOrEmpty(line))
                        continue;

                    string ltrim = line.ToLower().Trim();
                    // Section names are lower-cased, so [Renderer] becomes "renderer" for the
                    // check below.
                    if (ltrim.Length > 0 && ltrim[0] == '[' && ltrim.EndsWith("]"))
                    {
                        currsection = ltrim.Substring(1, ltrim.Length - 2);
                        continue;
                    }

                    int eqIndex = ltrim.IndexOf('=');
                    // Lines with no "=", or starting with it, aren't key-value pairs and are
                    // skipped.
                    if (eqIndex <= 0)
                        continue;

                    string key = ltrim.Substring(0, eqIndex).Trim();
                    string value = ltrim.Substring(eqIndex + 1).Trim();

                    if (currsection == "renderer")
                    {
                        if (key == "fullscreen")
                        {
                            if (value == "true" || value == "1")
                            {
                                ++nfixes;
                                // The whole line is replaced with a fixed form, dropping its
                                // original spacing and case.
                                lines[ii] = "FullScreen = false";

                                info += " * Game is in Full Screen mode. ISBoxer requires the game to be in Windowed mode.\n";
                            }
                        }
                        if (key == "d3dfullscreen")
                        {
                            if (value == "true" || value == "1")
                            {
                                ++nfixes;
                                lines[ii] = "D3DFullScreen = false";

                                info += " * Game is in Full Screen mode. ISBoxer requires the game to be in Windowed mode.\n";
                            }
                        }
                        if (key == "width")
                        {
                            if (!idealsize.IsEmpty)
                            {
                                // Compared as text: with an ideal width of 1280, a saved "1280"
                                // matches, but "1920" is replaced with "Width = 1280".
                                if (value != idealsize.Width.ToString())
                                {
                                    ++nfixes;
                                    lines[ii] = "Width = " + idealsize.Width;

                                    info += " * The ideal resolution for the game to be configured in based on your Window Layout is "+idealsizestr+". Game has window width=" + value+".\n";
                                }
                            }
                        }
                        else if (key == "height")
                        {
                            if (!idealsize.IsEmpty)
                            {
                                // Same text comparison for the height, e.g. a saved "1080" against
                                // an ideal 720 becomes "Height = 720".
                                if (value != idealsize.Height.ToString())
                                {
                                    ++nfixes;
                                    lines[ii] = "Height = " + idealsize.Height;

                                    info += " * The ideal resolution for the game to be configured in based on your Window Layout is " + idealsizestr + ". Game has window height=" + value + ".\n";
                                }
                            }
                        }
                    }
                }
                if (nfixes > 0)
                {
                    bool write = false;
                    // Same prompt rule as in CheckLauncherSettings; a DontAsk answer changes
                    // fixoption for later files.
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
                        // Written as UTF-8 without a byte order mark, which is what removes a mark
                        // found earlier.
                        File.WriteAllLines(filename, lines, new UTF8Encoding(false));
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
#endregion
    }
}
