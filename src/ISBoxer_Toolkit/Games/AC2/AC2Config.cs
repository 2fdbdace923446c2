/*
 * Forces fullscreen mode in the per-character AC2 copies of Preferences.ini on this computer.
 * CheckConfigFiles skips characters that are not AC2, lack a target for the Preferences.ini
 * virtual file, run on another computer, or have no game set, profile or game path. For each
 * remaining character it either creates the file from the game's own Preferences.ini or passes the
 * existing file to CheckClientSettings. The fixoption passed by reference is shared across
 * characters, so a DontAsk answer in one prompt carries over to the rest of the loop.
 */
using System;
using System.IO;
using System.Text;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Games.AC2
{
    class AC2Config
    {
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            VirtualFile virtualFile_Preferences = Program.ToolkitProfile.FindVirtualFile("Preferences.ini");
            if (virtualFile_Preferences == null)
                return true;
            
            if (Program.ToolkitProfile.Characters == null)
                return true;
            
            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                if (character.KnownGame != KnownGameEnum.AC2)
                    continue;
                
                VirtualFileTarget virtualFileTarget = character.FindVirtualFileTarget(virtualFile_Preferences);
                if (virtualFileTarget == null)
                    continue;
                // A character with no computer assigned is treated as local.
                if (character.Computer != null && (!character.Computer.IsLocal))
                    continue;
                if (character.GameSet == null || String.IsNullOrEmpty(character.GameProfile))
                    continue;
                FileInfo gamePath = character.GetGamePath();
                if (gamePath == null)
                    continue;
                String virtualFile = gamePath.DirectoryName + "\\" + virtualFileTarget.Filename;
                // A missing file is copied from the base Preferences.ini and fixed without asking.
                // The local AutoFix value leaves the caller's fixoption unchanged. Copy or check
                // failures are ignored and the character is skipped.
                if (!File.Exists(virtualFile))
                {
                    String sourceFile = gamePath.DirectoryName + "\\Preferences.ini";
                    if (File.Exists(sourceFile))
                    {
                        try
                        {
                            File.Copy(sourceFile,virtualFile);
                            ConfigCheckOption autoFix = ConfigCheckOption.AutoFix;
                            CheckClientSettings(character, virtualFile, ref autoFix);
                        }
                        catch { }
                    }
                    continue;
                }
                else
                {
                    CheckClientSettings(character, virtualFile, ref fixoption);
                }
            }
            return true;
        }

        public static bool CheckClientSettings(Character character, String filename, ref ConfigCheckOption fixoption)
        {
            // DontFix skips reading the file entirely and reports success.
            if (fixoption == ConfigCheckOption.DontFix)
                return true;

            try
            {
                int errors = 0;

                string[] lines = File.ReadAllLines(filename, Encoding.ASCII);
                string detailText = "";
                for (int i = 0; i < lines.Length; i++)
                {
                    var line = lines[i];
                    if (String.IsNullOrEmpty(line))
                        continue;
                    var line2 = line.ToLower().Trim();
                    // A line is rewritten when its lowercased, trimmed text starts with fullscreen
                    // and has no 1 anywhere. For example, FullScreen=0 becomes FullScreen=1, while
                    // fullscreen=1 is left alone.
                    if (line2.StartsWith("fullscreen") && (!line2.Contains("1")))
                    {
                        errors++;
                        lines[i] = "FullScreen=1";
                        detailText += " * Game is in Windowed mode. ISBoxer requires Fullscreen mode for this game.\n";
                    }
                }
                if (errors > 0)
                {
                    bool autofix = false;

                    if (fixoption == ConfigCheckOption.Prompt)
                    {
                        // Answering Yes applies the fix now. Ticking DontAsk turns the answer into
                        // AutoFix or DontFix for later characters that share this fixoption.
                        using (ConfigFileUpdatePrompt configFileUpdatePrompt = new ConfigFileUpdatePrompt(filename, detailText))
                        if (configFileUpdatePrompt.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            autofix = true;
                            if (configFileUpdatePrompt.DontAsk)
                                fixoption = ConfigCheckOption.AutoFix;
                        }
                        else
                        {
                            if (configFileUpdatePrompt.DontAsk)
                                fixoption = ConfigCheckOption.DontFix;
                        }
                    }
                    else if (fixoption == ConfigCheckOption.AutoFix)
                    {
                        autofix = true;
                    }
                    if (autofix)
                    {
                        // The whole file is written back in ASCII, like the read, only when the
                        // fix was approved or automatic.
                        File.WriteAllLines(filename, lines, Encoding.ASCII);
                    }
                }
            }
            catch
            { 
                // Any read, dialog or write failure is reported as false.
                return false;
            }
            return true;
        }

    }
}
