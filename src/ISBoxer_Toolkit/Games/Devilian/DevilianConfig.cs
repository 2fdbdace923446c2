/*
 * Finds the Devilian install folder and keeps each local Devilian character's own copy of
 * ClientOption.xml set to windowed mode at the window layout's width and height. The install
 * folder comes from the Glyph uninstall registry entries for the US or EU release. Failing those,
 * it comes from a Games\Devilian subfolder of the path of whichever game profile runs
 * GlyphClient.exe. CheckConfigFiles resolves that folder once, then seeds missing per-character
 * files from ClientOption.xml and fixes them silently, or checks existing ones under the caller's
 * fix option. CheckClientSettings treats the XML as plain lines and rewrites whole lines for the
 * screen size and window mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Games.Devilian
{
    public class DevilianConfig
    {
        /// <summary>
        /// Compares the bare file name case-insensitively against glyphclient.exe; null, empty or
        /// any other name gives false.
        /// </summary>
        public static bool IsGlyphClient(String filename_only)
        {
            if (string.IsNullOrEmpty(filename_only)) { return false; }
            filename_only = filename_only.ToLowerInvariant();
            switch (filename_only)
            {
                case "glyphclient.exe": return true;
                default: return false;
            }
        }

        /// <summary>
        /// Scans every game's profiles and returns the Path setting of the first profile whose
        /// Executable is the Glyph client, or null when none qualifies or there are no games.
        /// </summary>
        public static string GlyphPath
        {
            get
            {
                if (Program.Games == null) return null;

                foreach (KeyValuePair<String, Set> kvp in Program.Games)
                {
                    Dictionary<string, Set> profiles = Program.ProfilesFor(kvp.Value);
                    // Games without profiles, and profiles missing an Executable or Path, are
                    // passed over rather than ending the search.
                    if (profiles == null) continue;
                    foreach (KeyValuePair<string, Set> profile in profiles)
                    {
                        Setting filename = profile.Value.FindSetting("Executable");
                        if (filename == null) continue;
                        if (!IsGlyphClient(filename.Value)) continue;

                        Setting g = profile.Value.FindSetting("Path");
                        if (g == null) continue;
                        return g.Value;
                    }
                }
                return null;
            }
        }

        public static string GlyphDevilianPath
        {
            get
            {
                // The US uninstall key is tried before the EU one under HKEY_LOCAL_MACHINE, both
                // opened read-only.
                RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey subKey = rKey.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Glyph Devilian Live-US", false);
                if (subKey == null) subKey = rKey.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Glyph Devilian Live-EU", false);
                // Without either key, the Glyph client's folder is searched for a Live-US, then a
                // Live-EU game folder, which is returned with a trailing backslash.
                if (subKey == null)
                {
                    string path = GlyphPath;
                    if (String.IsNullOrEmpty(path)) return null;

                    DirectoryInfo usDir = new DirectoryInfo(path + "\\Games\\Devilian\\Live-US\\");
                    if (usDir.Exists) return path + "\\Games\\Devilian\\Live-US\\";

                    DirectoryInfo euDir = new DirectoryInfo(path + "\\Games\\Devilian\\Live-EU\\");
                    if (euDir.Exists) return path + "\\Games\\Devilian\\Live-EU\\";

                    return null;
                }
                // InstallLocation is read as a string, so a missing or non-string value yields
                // null.
                String subKeyValue = subKey.GetValue("InstallLocation") as String;
                subKey.Close();
                return subKeyValue;
            }
        }

        /// <summary>
        /// Returns false only when no install folder is found; every other path returns true.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            VirtualFile viClientOption = Program.ToolkitProfile.FindVirtualFile("ClientOption.xml");
            if (viClientOption == null) return true;

            string glyphPath = GlyphDevilianPath;
            // Without a folder no character's file can be located, so the check fails for all
            // characters at once.
            if (String.IsNullOrEmpty(glyphPath)) return false;

            if (Program.ToolkitProfile.Characters == null) return true;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                // Only local Devilian characters with a ClientOption.xml target and a game set and
                // profile are handled.
                if (character.KnownGame != KnownGameEnum.Devilian) continue;
                VirtualFileTarget vftgameprofile = character.FindVirtualFileTarget(viClientOption);
                if (vftgameprofile == null) continue;
                if (character.Computer != null && !character.Computer.IsLocal) continue;
                if (character.GameSet == null || String.IsNullOrEmpty(character.GameProfile)) continue;
                // Target files sit directly in the install folder, next to ClientOption.xml.
                string filename = glyphPath + "\\" + vftgameprofile.Filename;
                if (!File.Exists(filename))
                {
                    string orig = glyphPath + "\\ClientOption.xml";
                    if (File.Exists(orig))
                    {
                        try
                        {
                            File.Copy(orig, filename);
                            // A copied file is fixed with a local AutoFix option, so no prompt
                            // appears and the caller's option is kept; errors are ignored.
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
        // If the window mode is not set to windowed, then it fails this check. It prompts the user to set it to 0 (Windowed)
        public static bool CheckClientSettings(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            // DontFix returns success without reading the file.
            if (fixoption == ConfigCheckOption.DontFix) return true;

            try
            {
                int fixesNeeded = 0;

                string[] allLines = File.ReadAllLines(filename, Encoding.ASCII);
                WindowLayout.RenderingSizePair idealResolution = character.GetIdealResolution();

                //Determine the ideal configuration params that are being missed.
                Size idealSize;
                string recommendations = string.Empty;
                for (int i = 0; i < allLines.Length; i++)
                {
                    string ln = allLines[i];
                    if (string.IsNullOrEmpty(ln)) continue;
                    string thisLn = ln.ToLower().Trim();

                    // Tags are found anywhere on the lower-cased line, so matching ignores case
                    // and indentation.
                    if (thisLn.Contains("m_screenx"))
                    {
                        // check for m_screenX
                        if (idealResolution != null)
                        {
                            if (!idealResolution.Size.IsEmpty) 
                            { 
                                idealSize = idealResolution.Size;
                                // The value must sit between '>' and '<': for width 1920,
                                // '<m_screenX>1280</m_screenX>' is replaced by
                                // '<m_screenX>1920</m_screenX>', dropping the line's indentation.
                                if (!(thisLn.Contains(">" + idealSize.Width.ToString() + "<")))
                                {
                                    fixesNeeded += 1;
                                    allLines[i] = "<m_screenX>" + idealSize.Width.ToString() + "</m_screenX>";
                                    recommendations += " * The ideal Width for the game to be configured in based on your Window Layout is " + idealSize.Width.ToString() + ". The game has a different Width configured.\n";
                                }
                            }
                        }
                        continue;
                    }
                    else if (thisLn.Contains("m_screeny"))
                    {
                        // check for m_screenY
                        if (idealResolution != null)
                        {
                            if (!idealResolution.Size.IsEmpty)
                            {
                                idealSize = idealResolution.Size;
                                // Same test for height: 1080 replaces '<m_screenY>720</m_screenY>'
                                // with '<m_screenY>1080</m_screenY>'.
                                if (!(thisLn.Contains(">" + idealSize.Height.ToString() + "<")))
                                {
                                    fixesNeeded += 1;
                                    allLines[i] = "<m_screenY>" + idealSize.Height.ToString() + "</m_screenY>";
                                    recommendations += " * The ideal Height for the game to be configured in based on your Window Layout is " + idealSize.Height.ToString() + ". The game has a different Height configured.\n";
                                }
                            }
                        }
                        continue;
                    }
                    else if (thisLn.Contains("m_windowmode"))
                    {
                        //Configure for Windowed
                        if (!thisLn.Contains(">0<"))
                        {
                            // Any value other than 0 between the tags, such as 1, is replaced with
                            // the windowed value 0.
                            fixesNeeded += 1;
                            allLines[i] = "<m_windowMode>0</m_windowMode>";
                            recommendations += " * ISBoxer requires Windowed mode for this game.\n";
                        }
                    }
                }

                //Prompt user to fix the ini
                if (fixesNeeded > 0)
                {
                    bool dowrite = false;

                    // Yes writes the edits; the don't-ask box turns the option into AutoFix after
                    // Yes or DontFix after No, and the dialog is disposed once the answer is read.
                    if (fixoption == ConfigCheckOption.Prompt)
                    {
                        ConfigFileUpdatePrompt fixprompt = new ConfigFileUpdatePrompt(filename, recommendations);
                        if (fixprompt.ShowDialog() == DialogResult.Yes)
                        {
                            dowrite = true;
                            if (fixprompt.DontAsk) fixoption = ConfigCheckOption.AutoFix;
                        }
                        else
                        {
                            if (fixprompt.DontAsk) fixoption = ConfigCheckOption.DontFix;
                        }
                        fixprompt.Dispose();
                    }
                    else if (fixoption == ConfigCheckOption.AutoFix)
                    {
                        dowrite = true;
                    }

                    if (dowrite)
                    {
                        // The lines are written back in ASCII; a read or write error returns false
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
