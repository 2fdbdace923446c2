/*
 * Adjusts each local Atlantica character's own copy of SoundConfig.dat so the game runs fullscreen
 * at the resolution the window layout calls for. The file lives in the Config folder under the
 * game profile's install path. CheckConfigFiles selects qualifying characters and resolves the
 * install path from the profile's Path setting. It then either seeds a missing per-character file
 * from SoundConfig.dat and fixes it silently, or checks the existing one under the caller's fix
 * option. CheckClientSettings edits the lines in memory and writes them back only when a fix is
 * found and allowed; the fix option is shared by reference across characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Games.Atlantica
{
    public class AtlanticaConfig
    {
        /// <summary>
        /// Returns true on every path; a character whose profile or Path setting can't be found is
        /// simply skipped.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            VirtualFile visystemcfg = Program.ToolkitProfile.FindVirtualFile("SoundConfig.dat");
            if (visystemcfg == null) return true;

            if (Program.ToolkitProfile.Characters == null) return true;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                if (character.KnownGame != KnownGameEnum.Atlantica) continue;
                VirtualFileTarget vftgameprofile = character.FindVirtualFileTarget(visystemcfg);
                if (vftgameprofile == null) continue;
                if (character.Computer != null && !character.Computer.IsLocal) continue;
                if (character.GameSet == null || String.IsNullOrEmpty(character.GameProfile)) continue;

                // The character's game profile name is looked up among the profiles of its game
                // set to reach the Path setting.
                Dictionary<string, Set> profiles = Program.ProfilesFor(character.GameSet);
                Set profile;
                if (!profiles.TryGetValue(character.GameProfile, out profile)) continue;
                if (profile == null) continue;

                Setting path = profile.FindSetting("Path");
                if (path == null) continue;

                string pathstr = path.Value.ToLowerInvariant();

                // For example, a Path of c:\games\atlantica and a target named char1.dat gives
                // c:\games\atlantica\Config\char1.dat.
                string filename = pathstr + "\\Config\\" + vftgameprofile.Filename;
                if (!File.Exists(filename))
                {
                    string orig = pathstr + "\\Config\\SoundConfig.dat";
                    if (File.Exists(orig))
                    {
                        try
                        {
                            File.Copy(orig, filename);
                            // Seeded files are fixed with a local AutoFix option, so no prompt
                            // appears and the caller's option stays as it was; failures are
                            // ignored.
                            ConfigCheckOption opt = ConfigCheckOption.AutoFix;
                            CheckClientSettings(character, filename, ref opt);
                        }
                        catch { }
                    }
                }
                else
                {
                    // Check the client settings to make sure they are optimal
                    //   AND configured for ISBoxer
                    CheckClientSettings(character, filename, ref fixoption);
                }
            } // foreach character

            return true;
        }

        // Checks each character's config file to see if the Resolution is set. If not, it prompts the user to set it.
        public static bool CheckClientSettings(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            // DontFix returns success without reading the file.
            if (fixoption == ConfigCheckOption.DontFix) return true;

            try
            {
                int fixesNeeded = 0;

                string[] allLines = File.ReadAllLines(filename, Encoding.ASCII);

                //Determine the ideal configuration params that are being missed.
                Size idealSize;
                string recommendations = string.Empty;
                for (int i = 0; i < allLines.Length; i++)
                {
                    string ln = allLines[i];
                    if (string.IsNullOrEmpty(ln)) continue;

                    string thisLn = ln.ToLower().Trim();
                    // Keys are found anywhere on the lower-cased, trimmed line, so case and
                    // indentation don't matter.
                    if (thisLn.Contains("fullscreenmode:"))
                    {
                        //Configure for Fullscreen
                        if (thisLn.Contains("0"))
                        {
                            // Any '0' on a fullscreen line means windowed; every '0' in the
                            // original line becomes '1', so 'FullScreenMode: 0' turns into
                            // 'FullScreenMode: 1'.
                            fixesNeeded += 1;
                            allLines[i] = ln.Replace("0","1");
                            recommendations += " * Game is in Windowed mode. ISBoxer requires Fullscreen mode for this game.\n";
                        }
                    }
                    else if (thisLn.Contains("resolution:"))
                    {
                        // The ideal size is fetched each time a resolution line is met; a missing
                        // or empty size leaves the line alone.
                        WindowLayout.RenderingSizePair idealResolution = character.GetIdealResolution();
                        if (idealResolution != null)
                        {
                            if (!idealResolution.Size.IsEmpty)
                            {
                                idealSize = idealResolution.Size;
                                // Width and height are compared as one space-separated pair: for
                                // 1920x1080 the line must contain '1920 1080', else it is replaced
                                // by 'resolution: 1920 1080'.
                                string valueAsString = idealSize.Width.ToString() + " " + idealSize.Height.ToString();
                                if (!(thisLn.Contains(valueAsString)))
                                {
                                    fixesNeeded += 1;
                                    allLines[i] = "resolution: " + idealSize.Width.ToString() + " " + idealSize.Height.ToString();
                                    recommendations += " * The ideal resolution for the game to be configured in based on your Window Layout is " + idealSize.Width.ToString() + "x" + idealSize.Height.ToString() + ". The game has a different resolution configured.\n";
                                }
                            }
                        }
                    }
                }

                //Prompt user to fix the ini
                if (fixesNeeded > 0)
                {
                    bool dowrite = false;

                    // Yes writes the edits; with the don't-ask box ticked the option becomes
                    // AutoFix after Yes or DontFix after No, which later characters then see.
                    if (fixoption == ConfigCheckOption.Prompt)
                    {
                        using (ConfigFileUpdatePrompt fixprompt = new ConfigFileUpdatePrompt(filename, recommendations))
                        if (fixprompt.ShowDialog() == DialogResult.Yes)
                        {
                            dowrite = true;
                            if (fixprompt.DontAsk) fixoption = ConfigCheckOption.AutoFix;
                        }
                        else
                        {
                            if (fixprompt.DontAsk) fixoption = ConfigCheckOption.DontFix;
                        }
                    }
                    else if (fixoption == ConfigCheckOption.AutoFix)
                    {
                        dowrite = true;
                    }

                    if (dowrite)
                    {
                        // The whole array is written back; any read or write error returns false
                        // from the catch.
                        File.WriteAllLines(filename, allLines, Encoding.ASCII);
                    }

                }
            }
            catch { return false; }

            return true;
        }
    }
}
