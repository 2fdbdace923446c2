using System;
using System.Collections.Generic;
using System.IO;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Games.EQ1
{
    class EQ1Config
    {
        /// <summary>
        /// The folders of every Inner Space game profile that starts EverQuest (eqgame.exe, or
        /// LaunchPad.exe in a folder that holds eqgame.exe), lower case, each once.
        /// </summary>
        public static List<String> GetAllEQ1Folders()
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
                    Setting path_set = profile.Value.FindSetting("Path");
                    if (path_set == null || path_set.Value == null) { continue; }
                    String path = path_set.Value.ToLower();
                    if (executable.Value.Equals("eqgame.exe", StringComparison.InvariantCultureIgnoreCase) ||
                        (executable.Value.Equals("launchpad.exe", StringComparison.InvariantCultureIgnoreCase) && File.Exists(path + "\\eqgame.exe")))
                    {
                        if (!list.Contains(path))
                        {
                            list.Add(path);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// EverQuest keeps one settings file per character in its folder, named
        /// "Name_server.ini" (for example "Bob_tunare.ini"). Each such file gives a character.
        /// Other files with an underscore ("UI_Name_server.ini", names with anything but letters)
        /// are not character files.
        /// </summary>
        public static List<CharacterInfo> AutoDetectCharacters()
        {
            List<CharacterInfo> result = new List<CharacterInfo>();

            foreach (String dir in GetAllEQ1Folders())
            {
                FileInfo[] files = null;
                try
                {
                    files = new DirectoryInfo(dir).GetFiles("*_*.ini");
                }
                catch { continue; }

                foreach (FileInfo file in files)
                {
                    String stem = Path.GetFileNameWithoutExtension(file.Name);
                    int underscore = stem.IndexOf('_');
                    if (underscore <= 0 || underscore == stem.Length - 1) { continue; }
                    String name = stem.Substring(0, underscore);
                    String server = stem.Substring(underscore + 1);
                    if (name.Equals("UI", StringComparison.InvariantCultureIgnoreCase)) { continue; }
                    bool letters = true;
                    foreach (char ch in name)
                    {
                        if (!Char.IsLetter(ch)) { letters = false; break; }
                    }
                    if (!letters) { continue; }

                    result.Add(new CharacterInfo()
                    {
                        KnownGame = KnownGameEnum.EQ1,
                        ActualName = name,
                        DisplayName = name + " (" + server + ")",
                        ServerName = server,
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// True if the file starts with a UTF-8 byte order mark (EF BB BF), which the game does
        /// not expect at the start of its settings files.
        /// </summary>
        public static bool HasBOM(string filename)
        {
            try
            {
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] bom = new byte[3];
                    return fs.Read(bom, 0, 3) == 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
