/*
 * Keeps each local ArcheAge character's own copy of the game's system.cfg, found in the user's
 * Documents\ArcheAge folder, set up the way ISBoxer needs it. CheckConfigFiles walks the profile's
 * characters. For each one whose virtual file target names a per-character config, it either seeds
 * that file from system.cfg and corrects it without asking, or checks an existing file under the
 * caller's fix option. CheckClientSettings rewrites the multithreaded-rendering, width and height
 * lines in memory and writes the whole file back only when fixes were found and the option or the
 * user allows it. The fix option is passed by reference, so a don't-ask answer carries to later
 * characters and back to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Games.ArcheAge
{
    public class ArcheAgeConfig
    {
        /// <summary>
        /// Returns true on every path, so failures for a single character never reach the caller;
        /// fixoption may be changed by prompts raised for existing files.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            // With no virtual file named system.cfg in the profile there are no per-character
            // targets to check, so nothing is done.
            VirtualFile visystemcfg = Program.ToolkitProfile.FindVirtualFile("system.cfg");
            if (visystemcfg == null) return true;

            if (Program.ToolkitProfile.Characters == null) return true;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                // A character is handled only if it is an ArcheAge character, maps system.cfg to a
                // target file, runs on this computer or has no computer set, and has a game set
                // and profile.
                if (character.KnownGame != KnownGameEnum.ArcheAge) continue;
                VirtualFileTarget vftgameprofile = character.FindVirtualFileTarget(visystemcfg);
                if (vftgameprofile == null) continue;
                if (character.Computer != null && !character.Computer.IsLocal) continue;
                if (character.GameSet == null || String.IsNullOrEmpty(character.GameProfile)) continue;

                // use special folder so it will be consistent even if there's path redirection
                FileInfo dataFolder = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ArcheAge\\");
                if (dataFolder == null) continue;

                // FileInfo on a path ending in a backslash reports the folder itself as
                // DirectoryName, so a target named Char1.cfg resolves to
                // ...\Documents\ArcheAge\Char1.cfg.
                string filename = dataFolder.DirectoryName + "\\" + vftgameprofile.Filename;
                if (!File.Exists(filename))
                {
                    // A missing per-character file is seeded from the game's own system.cfg; if
                    // that is also missing the character is skipped.
                    string orig = dataFolder.DirectoryName + "\\system.cfg";
                    if (File.Exists(orig))
                    {
                        try
                        {
                            File.Copy(orig, filename);
                            // A freshly copied file is corrected with a local AutoFix option, so
                            // no prompt appears and the caller's choice is left unchanged; any
                            // copy or check failure is ignored.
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
                    continue;
                }
            } // foreach character

            return true;
        }

        // Checks each character's config file to see if the Resolution is set. If not, it prompts the user to set it.
        public static bool CheckClientSettings(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            // DontFix skips reading the file altogether and counts as success.
            if (fixoption == ConfigCheckOption.DontFix) return true;

            try
            {
                int fixesNeeded = 0;

                // The array is edited in place and written back whole, so untouched lines keep
                // their text and order.
                string[] allLines = File.ReadAllLines(filename, Encoding.ASCII);
                WindowLayout.RenderingSizePair idealResolution = character.GetIdealResolution();

                //Determine the ideal configuration params that are being missed.
                Size idealSize;
                string recommendations = string.Empty;
                for (int i = 0; i < allLines.Length; i++)
                {
                    string ln = allLines[i];
                    if (string.IsNullOrEmpty(ln)) continue;
                    // Matching uses a lower-cased, trimmed copy so keys match in any case or
                    // indentation; replaced lines are written in lower case without indentation.
                    string thisLn = ln.ToLower().Trim();
                    string valueAsString;

                    if (thisLn.StartsWith("r_multithreaded"))
                    {
                        // check for r_MultiThreaded 0
                        if (!thisLn.Contains("0"))
                        {
                            // Any '0' on the line is taken as disabled; otherwise the line becomes
                            // 'r_multithreaded = 0' and a note is added to the text shown in the
                            // prompt.
                            fixesNeeded++;
                            allLines[i] = "r_multithreaded = 0";
                            recommendations += " * Game is set to multi-threaded rendering mode. ISBoxer currently requires this setting disabled for this game.\n";
                        }
                    }
                    else if (thisLn.StartsWith("r_width"))
                    {
                        // check for r_width
                        if (idealResolution != null)
                        {
                            // An empty ideal size leaves the width line as it is.
                            if (!idealResolution.Size.IsEmpty)
                            {
                                idealSize = idealResolution.Size;
                                valueAsString = idealSize.Width.ToString();
                                // This is a substring test: with an ideal width of 1920, 'r_width
                                // = 1920' passes, while 'r_width = 1280' is replaced by 'r_width =
                                // 1920'.
                                if (!(thisLn.Contains(valueAsString)))
                                {
                                    fixesNeeded += 1;
                                    allLines[i] = "r_width = " + idealSize.Width.ToString();
                                    recommendations += " * The ideal Width for the game to be configured in based on your Window Layout is " + idealSize.Width.ToString() + ". The game has a different Width configured.\n";
                                }
                            }
                        }
                        continue;
                    }
                    else if (thisLn.StartsWith("r_height"))
                    {
                        // check for r_height
                        if (idealResolution != null)
                        {
                            if (!idealResolution.Size.IsEmpty)
                            {
                                idealSize = idealResolution.Size;
                                valueAsString = idealSize.Height.ToString();
                                // Same substring test as the width: an ideal height of 1080
                                // replaces 'r_height = 720' with 'r_height = 1080'.
                                if (!(thisLn.Contains(valueAsString)))
                                {
                                    fixesNeeded += 1;
                                    allLines[i] = "r_height = " + idealSize.Height.ToString();
                                    recommendations += " * The ideal Height for the game to be configured in based on your Window Layout is " + idealSize.Height.ToString() + ". The game has a different Height configured.\n";
                                }
                            }
                        }
                        continue;
                    }
                }

                //Prompt user to fix the ini
                if (fixesNeeded > 0)
                {
                    // Prompt shows the collected notes and Yes writes the file; ticking the
                    // don't-ask box turns the option into AutoFix after Yes or DontFix after No
                    // for the rest of the run.
                    bool dowrite = false;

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
                        // Only this write changes the file; a read or write failure lands in the
                        // catch and returns false.
                        File.WriteAllLines(filename, allLines, Encoding.ASCII);
                    }

                }
            }
            catch { return false; }

            return true;
        }
    }
}
