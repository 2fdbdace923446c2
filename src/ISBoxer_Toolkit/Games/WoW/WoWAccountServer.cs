/*
 * Holds the character names found under one server folder of an account. ParseFolder turns each
 * subfolder name into a WoWCharacter through AddCharacter, which returns the existing entry when
 * the name differs only in letter case. Only folder names are read here; race, class, level and
 * guild stay unset until ParseArmoryData fills them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ISBoxer_Toolkit.Games.WoW
{
    public class WoWAccountServer
    {
        public WoWAccountServer(WoWAccount account, string name)
        {
            _Name = name;
            _Account = account;
        }
        
        public string Name
        {
            get { return _Name; }
        }
        private string _Name; //server name
        
        public WoWAccount Account
        {
            get { return _Account; }
        }
        private WoWAccount _Account; //server account

        public Dictionary<string, WoWCharacter> Characters
        {
            get { return _Characters; }
        }
        private Dictionary<string, WoWCharacter> _Characters = new Dictionary<string, WoWCharacter>(StringComparer.InvariantCultureIgnoreCase);
        
        /// <summary>
        /// Each call for an existing name returns the same instance, so repeated parses do not
        /// create duplicates.
        /// </summary>
        public WoWCharacter AddCharacter(string name)
        {
            WoWCharacter character = null;
            if (!_Characters.TryGetValue(name.ToLowerInvariant(), out character))
            {
                character = new WoWCharacter(this, name);
                _Characters.Add(name.ToLowerInvariant(), character);
            }
            return character;
        }
        /// <summary>
        /// Returns false only if listing the folder throws. A folder with no subfolders returns
        /// true with no characters added.
        /// </summary>
        public bool ParseFolder(string path)
        {
            string[] directories = null;
            try
            {
                directories = Directory.GetDirectories(path);
            }
            catch
            {
                return false; //no characters... maybe bad folder, or no wtf folder
            }

            if (directories == null || directories.Length < 1)
                return true;

            foreach (string dir in directories)
            {
                FileInfo directory = new FileInfo(dir);
                // The returned character is not needed here; adding it to the dictionary is the
                // only effect.
                AddCharacter(directory.Name);
            }
            return true;
        }

    }
}
