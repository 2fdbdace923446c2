/*
 * Finds EverQuest II install folders from the game profiles in Program.Games and reads each
 * folder's *_characters.ini files into CharacterInfo records. It also checks each local EQ2
 * character's copy of eq2_recent.ini for windowed mode and the right account name.
 * AutoDetectCharacters builds on GetAllEQ2Folders and hands each matching file to a
 * CharactersReader, and all readers append into one shared result list. CheckConfigFiles finds
 * each character's target file, creates it from eq2_recent.ini when it is missing, then passes it
 * to CheckConfig. CheckConfig rewrites lines and then prompts, writes or skips according to a
 * ConfigCheckOption passed by reference, so a "don't ask" answer carries over to later characters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.Games.EQ2
{
    class EQ2Config
    {


        /// <summary>
        /// Collects distinct, lowercased folder paths from profiles whose Executable setting is
        /// EverQuest2.exe or EQ2.exe. A launchpad.exe profile counts only when its folder also
        /// holds EverQuest2.exe. Null games, profile dictionaries, profiles or settings are
        /// skipped, and with no games the list comes back empty.
        /// </summary>
        public static List<String> GetAllEQ2Folders()
        {
            List<String> list = new List<String>();
            if (Program.Games == null) { return list; }
            foreach (KeyValuePair<String, Set> game in Program.Games)
            {
                if (game.Value == null) { continue; }
                Dictionary<String, Set> profile_dict = Program.ProfilesFor(game.Value);
                if (profile_dict == null) { continue; }
                foreach (KeyValuePair<String, Set> profile in profile_dict)
                {
                    if (profile.Value == null) { continue; }
                    Setting executable = profile.Value.FindSetting("Executable");
                    if (executable == null || executable.Value == null) { continue; }
                    if (
                        executable.Value.Equals("EverQuest2.exe", StringComparison.InvariantCultureIgnoreCase) ||
                        executable.Value.Equals("EQ2.exe", StringComparison.InvariantCultureIgnoreCase)
                    )
                    {
                        Setting path_set = profile.Value.FindSetting("Path");
                        if (path_set == null || path_set.Value == null) { continue; }
                        // Lowercasing before the Contains check merges paths that differ only in
                        // case, e.g. "C:\Games\EQ2" and "c:\games\eq2" become one entry.
                        String path = path_set.Value.ToLower();
                        if (!list.Contains(path))
                        {
                            list.Add(path);
                        }
                    }
                    else if (executable.Value.Equals("launchpad.exe", StringComparison.InvariantCultureIgnoreCase))
                    {
                        Setting path_set = profile.Value.FindSetting("Path");
                        if (path_set == null || path_set.Value == null) { continue; }
                        String path = path_set.Value.ToLower();
                        // Only the launcher profile needs this existence check; the direct
                        // game-executable profiles above are added without touching the disk.
                        if (File.Exists(path + "\\EverQuest2.exe") && !list.Contains(path))
                        {
                            list.Add(path);
                        }
                    }
                }
            }
            return list;
        }



        /// <summary>
        /// Returns one CharacterInfo per well-formed Characters entry across all detected folders.
        /// A folder that throws while being listed is skipped silently, and no folders gives an
        /// empty list.
        /// </summary>
        public static List<CharacterInfo> AutoDetectCharacters()
        {
            List<CharacterInfo> result = new List<CharacterInfo>();

            List<String> potential_dirs = GetAllEQ2Folders();

            foreach (String dir in potential_dirs)
            {
                DirectoryInfo info = null;
                FileInfo[] files = null;
                try
                {
                    info = new DirectoryInfo(dir);
                    files = info.GetFiles("*_characters.ini");
                }
                catch { continue; }

                if (files != null)
                {
                    foreach (FileInfo file in files)
                    {
                        // Strips the fixed suffix to get the account name, e.g.
                        // "bob_characters.ini" gives "bob".
                        String accountName = file.Name.Remove(file.Name.Length - "_characters.ini".Length);
                        int accountNumericCheck = 0;
                        int.TryParse(accountName, out accountNumericCheck);
                        // Skips names that survive a round trip through int parsing, such as
                        // "12345". "0123" is kept because it parses to 123 and "123" differs. A
                        // non-numeric name parses to 0, and "0" differs from it, so that name is
                        // kept too.
                        if (accountName.Equals(accountNumericCheck.ToString())) { continue; }
                        
                        // Every reader shares result, so characters from all files and folders
                        // accumulate in one list.
                        CharactersReader reader = new CharactersReader(accountName, result);
                        IniFileReader.ReadFile(file.FullName, reader);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Turns each value in a [Characters] section into a CharacterInfo tagged with this file's
        /// account. Section begin and end events and unparsed lines are ignored.
        /// </summary>
        private class CharactersReader : IIniFileHandler
        {
            #region Variables
            private String AccountName;
            #endregion Variables



            #region Properties
            public List<CharacterInfo> List { get; private set; }
            #endregion Properties



            #region Constructors
            public CharactersReader(String accountName, List<CharacterInfo> list)
            {
                this.AccountName = accountName;
                this.List = list;
            }
            #endregion Constructors



            #region Functions
            public void OnSectionBegin(String name)
            {
            }
            public void OnSectionEnd(String name)
            {
            }
            public void OnValue(String section, String key, String value)
            {
                if (section.Equals("Characters", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Expects exactly "Name,Server", e.g. "Hero,Realm" gives DisplayName "Hero
                    // (Realm)". Values with no comma or with extra commas are dropped.
                    String[] parts = value.Split(',');
                    if (parts == null || parts.Length != 2) { return; }
                    CharacterInfo character = new CharacterInfo()
                    {
                        KnownGame = KnownGameEnum.EQ2,
                        ActualName = parts[0],
                        DisplayName = parts[0] + " (" + parts[1] + ")",
                        Account = this.AccountName,
                        ServerName = parts[1],
                    };
                    this.List.Add(character);
                }
            }
            public void OnUnknown(String section, String line)
            {
            }
            #endregion Functions
        }


        private static ConfigCheckOption configcheck = ConfigCheckOption.Ask;

        /// <summary>
        /// Rewrites one character's EQ2 settings file line by line. Windowed mode is required when
        /// a character set has more than one slot or a resolvable window layout. The layout case
        /// also requires that the window not be maximized. Any exception, including a missing or
        /// unreadable file, abandons the check without changes.
        /// </summary>
        private static void CheckConfig(String filename, Character c, ref ConfigCheckOption fixoption)
        {
            try
            {
                int changes = 0;
                String[] lines = File.ReadAllLines(filename, Encoding.UTF8);
                bool fullscreenSetting = false;
                bool maximizedSetting = false;
                if (c.GetCharacterSets() != null)
                {
                    foreach(CharacterSet cs in c.GetCharacterSets())
                    {
                        // The loop stops at the first qualifying set, so order matters. If a
                        // multi-slot set comes before a set with a layout, maximizedSetting stays
                        // false.
                        if (cs.Slots != null && cs.Slots.Count > 1) {
                            fullscreenSetting = true;
                            break;
                        } else if (WindowLayoutLooseRef.GetWindowLayout(cs.WindowLayout) != null) {
                            fullscreenSetting = true;
                            maximizedSetting = true;
                            break;
                        }
                    }
                }
                bool foundFullScreen = false;
                String note = "";
                for (int i = 0; i < lines.Length; ++i)
                {
                    String line = lines[i];
                    if (String.IsNullOrEmpty(line)) { continue; }
                    // Matching is case-insensitive and by substring on the trimmed text. The
                    // trailing space in each key excludes longer keys that only start with the
                    // same letters.
                    String loline = line.ToLower().Trim();
                    if (loline.Contains("cl_fullscreen "))
                    {
                        if (fullscreenSetting)
                        {
                            foundFullScreen = true;
                            // Any value lacking "false", such as "true" or "1", makes the whole
                            // line be replaced.
                            if (!loline.Contains("false"))
                            {
                                changes += 1;
                                lines[i] = "cl_fullscreen false";
                                note += " * Game is in Full Screen mode. ISBoxer will work better if EverQuest II is in Windowed mode.\n";
                            }
                        }
                    }
                    else if (loline.Contains("cl_username "))
                    {
                        // This check is skipped when the character has no account name. The
                        // comparison ignores case, so "CL_USERNAME Bob" counts as matching "bob".
                        if (!String.IsNullOrEmpty(c.AccountName) && !loline.Equals("cl_username " + c.AccountName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            changes += 1;
                            lines[i] = "cl_username " + c.AccountName;
                            note += " * Game has the wrong Account Name saved for Character '" + c.Name + "'.\n";
                        }
                    }
                    else if (loline.Contains("cl_maximized "))
                    {
                        if (maximizedSetting && !loline.Contains("false"))
                        {
                            changes += 1;
                            lines[i] = "cl_maximized false";
                            note += " * Game is in Maximized mode. ISBoxer will work better if EverQuest II is not in Maximized mode.\n";
                        }
                    }
                }
                // When windowed mode is wanted but no cl_fullscreen line exists, one is appended
                // at the end, and that counts as a change.
                if (!foundFullScreen && fullscreenSetting)
                {
                    String[] newlines = new String[lines.Length + 1];
                    lines.CopyTo(newlines, 0);
                    changes += 1;
                    newlines[lines.Length] = "cl_fullscreen false";
                    note += " * Game may be in Full Screen mode. ISBoxer will work better if EverQuest II is in Windowed mode.\n";
                    lines = newlines;
                }
                if (changes > 0)
                {
                    bool update = false;
                    // Ask shows the prompt, and ticking DontAsk turns the answer into AutoFix or
                    // DontFix through the ref parameter. Any other option value writes nothing.
                    if (fixoption == ConfigCheckOption.Ask)
                    {
                        using (ConfigFileUpdatePrompt prompt = new ConfigFileUpdatePrompt(filename, note))
                        if (prompt.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            update = true;
                            if (prompt.DontAsk) { fixoption = ConfigCheckOption.AutoFix; }
                        }
                        else
                        {
                            if (prompt.DontAsk) { fixoption = ConfigCheckOption.DontFix; }
                        }
                    }
                    else if (fixoption == ConfigCheckOption.AutoFix)
                    {
                        update = true;
                    }
                    if (update)
                    {
                        // Writes every line back as UTF-8, not just the changed ones.
                        File.WriteAllLines(filename, lines, Encoding.UTF8);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Always returns true. DontFix, a missing eq2_recent.ini virtual file or a null character
        /// list ends the method before any file is touched. Only EQ2 characters with no computer or
        /// a local one, and with a target for the virtual file, are checked.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            if (fixoption == ConfigCheckOption.DontFix) { return true; }
            VirtualFile eq2recent = Program.ToolkitProfile.FindVirtualFile("eq2_recent.ini");
            if (eq2recent == null) { return true; }
            if (Program.ToolkitProfile.Characters == null) { return true; }
            foreach (Character c in Program.ToolkitProfile.Characters)
            {
                if (c.KnownGame == KnownGameEnum.EQ2)
                {
                    if (c.Computer == null || c.Computer.IsLocal)
                    {
                        VirtualFileTarget vft = c.FindVirtualFileTarget(eq2recent);
                        if (vft != null)
                        {
                            FileInfo info = c.GetGamePath();
                            if (info != null)
                            {
                                String filename = info.DirectoryName + "\\eq2_recent.ini";
                                String targetfilename = info.DirectoryName + "\\" + vft.Filename;
                                // A missing target is first copied from eq2_recent.ini and then
                                // fixed without prompting, using a local AutoFix. The caller's
                                // fixoption stays unchanged. If the copy fails, CheckConfig's read
                                // then fails and the exception is swallowed.
                                if (File.Exists(filename) && !File.Exists(targetfilename))
                                {
                                    try { File.Copy(filename, targetfilename); }
                                    catch { }
                                    ConfigCheckOption copiedfix = ConfigCheckOption.AutoFix;
                                    CheckConfig(targetfilename, c, ref copiedfix);
                                }
                                else
                                {
                                    // Existing targets use the shared option, so a "don't ask"
                                    // answer given here applies to the remaining characters.
                                    CheckConfig(targetfilename, c, ref fixoption);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
    }
}
