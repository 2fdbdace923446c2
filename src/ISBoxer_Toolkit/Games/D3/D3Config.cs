/*
 * Brings each local Diablo III character's own preferences file to the Fullscreen (Windowed)
 * display mode and to the width and height from the window layout. These files are kept beside
 * D3Prefs.txt in Documents\Diablo III. CheckConfigFiles picks qualifying characters and either
 * creates a missing per-character file from D3Prefs.txt and fixes it without asking, or checks the
 * existing one under the caller's fix option. CheckClientSettings rewrites matching lines in the
 * in-memory array, using FirstWord to keep each setting's key while replacing its quoted value. It
 * writes the array back only when fixes are found and allowed, and the fix option is passed by
 * reference so a don't-ask answer holds for later characters.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Games.D3
{
    class D3Config
    {
        /// <summary>
        /// Returns true on every path; failures for one character don't stop the loop.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            VirtualFile viD3Prefs = Program.ToolkitProfile.FindVirtualFile("D3Prefs.txt");
            if (viD3Prefs == null) return true;

            // The folder is built from the Documents special folder and ends in a backslash, so
            // target names are appended directly.
            string BattleNetCacheFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            BattleNetCacheFolder += "\\Diablo III\\";

                if (Program.ToolkitProfile.Characters == null) return true;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                // Only local Diablo III characters with a D3Prefs.txt target and a game set and
                // profile are handled.
                if (character.KnownGame != KnownGameEnum.D3) continue;
                VirtualFileTarget vftD3Prefs = character.FindVirtualFileTarget(viD3Prefs);
                if (vftD3Prefs == null) continue;
                if (character.Computer != null && !character.Computer.IsLocal) continue;
                if (character.GameSet == null || String.IsNullOrEmpty(character.GameProfile)) continue;
                string filename = BattleNetCacheFolder + vftD3Prefs.Filename;
                if (!File.Exists(filename))
                {
                    string orig = BattleNetCacheFolder + "D3Prefs.txt";
                    if (File.Exists(orig))
                    {
                        // create the prefs from the original prefs file
                        try
                        {
                            File.Copy(orig, filename);
                            // A copied file is corrected with a local AutoFix option, so no prompt
                            // appears and the caller's option is unchanged; copy or check errors
                            // are ignored.
                            ConfigCheckOption opt = ConfigCheckOption.AutoFix;
                            CheckClientSettings(character, filename, ref opt);
                        }
                        catch { }
                    }
                    continue;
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

        //This function returns everything BEFORE the first space/tab. So if you start with a string like "key value" it returns string "key", and you can add the value afterword.
        public static string FirstWord(string input)
        {
            // Splits at the first space or tab: 'DisplayModeWidth "800"' gives 'DisplayModeWidth',
            // and a line with neither is returned whole.
            int idx = input.IndexOfAny(new char[] { ' ', '\t' });
            if (idx < 0) return input; // no whitespace
            return input.Substring(0, idx);
        }

        // Checks each character's config file to see if the Resolution is set. If not, it prompts the user to set it.
        // If the DisplayMode is set to windowed, then it fails this check. It prompts the user to set it to 2 ("Fullscreen (Windowed)")
        public static bool CheckClientSettings(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            // DontFix returns success without opening the file.
            if (fixoption == ConfigCheckOption.DontFix) return true;

            try
            {
                int fixesNeeded = 0;

                string[] allLines = File.ReadAllLines(filename, Encoding.ASCII);
                WindowLayout.RenderingSizePair idealResolution = character.GetIdealResolution();

                //Determine the ideal configuration params that are being missed.
                Size idealSize;
                string recommendations = string.Empty;
                // Several keys carry a width or height, so these flags keep one note per dimension
                // in the prompt text while every mismatched line is still rewritten.
                bool foundwidth = false, foundheight = false;
                for (int i = 0; i < allLines.Length; i++)
                {
                    string ln = allLines[i];
                    if (string.IsNullOrEmpty(ln)) continue;
                    string thisLn = ln.ToLower().Trim();

                    // The window-mode key is tested first; a line without '2' anywhere is replaced
                    // by DisplayModeWindowMode "2".
                    if (thisLn.Contains("displaymodewindowmode"))
                    {
                        //Configure for Fullscreen (Windowed)
                        if (!thisLn.Contains("2"))
                        {
                            fixesNeeded += 1;
                            allLines[i] = "DisplayModeWindowMode \"2\"";
                            recommendations += " * Game is in Windowed or Fullscreen mode. ISBoxer requires Fullscreen (Windowed) mode for this game.\n";
                        }
                    }
                    else if (thisLn.Contains("displaymodewinwidth") || thisLn.Contains("displaymodeuioptwidth") || thisLn.Contains("displaymodewidth"))
                    {
                        if (idealResolution != null)
                        {
                            if (!idealResolution.Size.IsEmpty)
                            {
                            idealSize = idealResolution.Size;
                            // The value must appear quoted: with an ideal width of 1920,
                            // 'DisplayModeWidth "800"' becomes 'DisplayModeWidth "1920"', and the
                            // key keeps its original case; window, UI option and display widths
                            // all get the same value.
                            if (!thisLn.Contains("\"" + idealSize.Width.ToString() + "\""))
                            {
                                fixesNeeded += 1;
                                allLines[i] = FirstWord(allLines[i]) + " \"" + idealSize.Width.ToString() + "\"";
                                if (!foundwidth)
                                {
                                    foundwidth = true; //this is to avoid a 'find' of the setting multiple times.
                                    recommendations += " * The ideal Width for the game to be configured in based on your Window Layout is " + idealSize.Width.ToString() + ". The game has a different Width configured.\n";
                                }
                            }
                        }
                        }
                        continue;
                    }
                    else if (thisLn.Contains("displaymodewinheight") || thisLn.Contains("displaymodeuioptheight") || thisLn.Contains("displaymodeheight"))
                    {
                        // check for DisplayModeHeight
                        if (idealResolution != null)
                        {
                            if (!idealResolution.Size.IsEmpty)
                            {
                                idealSize = idealResolution.Size;
                                // Same quoted test for height: with 1080, 'DisplayModeHeight
                                // "600"' becomes 'DisplayModeHeight "1080"'.
                                if (!thisLn.Contains("\"" + idealSize.Height.ToString() + "\""))
                                {
                                    fixesNeeded += 1;
                                    allLines[i] = FirstWord(allLines[i]) + " \"" + idealSize.Height.ToString() + "\"";
                                    if (!foundheight)
                                    {
                                        foundheight = true;
                                        recommendations += " * The ideal Height for the game to be configured in based on your Window Layout is " + idealSize.Height.ToString() + ". The game has a different Height configured.\n";
                                    }
                                }
                            }
                        }
                        continue;
                    }
                    continue;
                }

                //Prompt user to fix the ini
                if (fixesNeeded > 0)
                {
                    bool dowrite = false;

                    // Yes writes the edits; the don't-ask box turns the option into AutoFix after
                    // Yes or DontFix after No.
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
                        // Any read or write failure is caught and reported as false.
                        File.WriteAllLines(filename, allLines, Encoding.ASCII);
                    }

                }
            }
            catch { return false; }

            return true;
        }
    }
}
