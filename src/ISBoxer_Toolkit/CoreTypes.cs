/*
 * Describes the key map choices and per-character setup records the toolkit works with. KeyMapInfo
 * names a key map to apply, either a built-in set picked through its static properties or a key
 * map object held in ExistingKeyMap. CharacterInfo holds a character's names, account, server,
 * game and profile, plus the key maps and action target groups to apply. CharacterInfo copies its
 * lists so that edits to a copy's relay groups leave the source untouched, and it compares and
 * hashes characters by display name alone.
 */
namespace ISBoxer_Toolkit
{
    using System.Collections.Generic;
    using System.Runtime.Remoting;
    using ISBoxer_Toolkit.Configs;

    /// <summary>
    /// A chosen key map. Name and QSWKeyMap identify one of the preset sets, while ExistingKeyMap,
    /// when set, takes over how the choice is shown.
    /// </summary>
    public class KeyMapInfo
    {
        public KeyMapInfo(string name)
        {
            this.Name = name;
        }


        /// <summary>
        /// Each preset property builds a new instance on every read, so a caller may change
        /// Description or ExistingKeyMap on the result without affecting later reads.
        /// </summary>
        public static KeyMapInfo Standard_AlwaysOn { get { return new KeyMapInfo("ISB42 - Always On") { QSWKeyMap = QSWKeyMapEnum.Standard_AlwaysOn, Description = "" }; } }
        public static KeyMapInfo Standard_BaseHotkeys { get { return new KeyMapInfo("ISB42 - Base Hotkeys") { QSWKeyMap = QSWKeyMapEnum.Standard_BaseHotkeys, Description = "" }; } }
        public static KeyMapInfo Standard_CombatBroadcastHotkeys { get { return new KeyMapInfo("ISB42 - Combat Broadcast Hotkeys") { QSWKeyMap = QSWKeyMapEnum.Standard_CombatBroadcastHotkeys, Description = "" }; } }
        public static KeyMapInfo Standard_CombatBroadcast { get { return new KeyMapInfo("ISB42 - Combat Broadcast") { QSWKeyMap = QSWKeyMapEnum.Standard_CombatBroadcast, Description = "" }; } }
        public static KeyMapInfo Standard_Party { get { return new KeyMapInfo("ISB42 - Party") { QSWKeyMap = QSWKeyMapEnum.Standard_Party, Description = "" }; } }
        public static KeyMapInfo Standard_Toggles { get { return new KeyMapInfo("ISB42 - Toggles") { QSWKeyMap = QSWKeyMapEnum.Standard_Toggles, Description = "" }; } }
        public static KeyMapInfo Standard_ROTMG { get { return new KeyMapInfo("ISB42 - Realm of the Mad God") { QSWKeyMap = QSWKeyMapEnum.Standard_ROTMG, Description = "" }; } }
        public static KeyMapInfo Standard_WoW { get { return new KeyMapInfo("ISB42 - WoW") { QSWKeyMap = QSWKeyMapEnum.Standard_WoW, Description = "" }; } }
        public static KeyMapInfo Standard_CustomHotkeys { get { return new KeyMapInfo("ISB42 - Custom Hotkeys") { QSWKeyMap = QSWKeyMapEnum.Standard_CustomHotkeys, Description = "" }; } }

        public static KeyMapInfo Pro_CombatHotkeys { get { return new KeyMapInfo("ISB42 - Combat Hotkeys") { QSWKeyMap = QSWKeyMapEnum.Pro_CombatHotkeys, Description = "" }; } }
        public static KeyMapInfo Pro_VirtualCombat { get { return new KeyMapInfo("ISB42 - Virtual Combat") { QSWKeyMap = QSWKeyMapEnum.Pro_VirtualCombat, Description = "" }; } }

        public string Description;
        public Configs.KeyMaps.KeyMap ExistingKeyMap;
        public QSWKeyMapEnum QSWKeyMap;
        public string Name;

        /// <summary>
        /// An existing key map wins over Name and gives text such as "Existing: " followed by that
        /// key map's name; otherwise Name is shown as is.
        /// </summary>
        public override string ToString() { if (this.ExistingKeyMap != null) { return "Existing: " + this.ExistingKeyMap.Name; } return this.Name; }
    }

    /// <summary>
    /// One character's setup. ToString shows DisplayName, and the same field drives equality and
    /// hashing.
    /// </summary>
    public class CharacterInfo
    {
        public CharacterInfo()
        {

        }
        public CharacterInfo(CharacterInfo copyfrom)
        {
            this.Copy(copyfrom);
        }
        /// <summary>
        /// Scalar fields are copied by value. A null source returns early and leaves this instance
        /// as it was.
        /// </summary>
        public void Copy(CharacterInfo other)
        {
            if (other == null)
            {
                return;
            }
            this.ActualName = other.ActualName;
            this.DisplayName = other.DisplayName;
            this.Account = other.Account;
            this.SubAccount = other.SubAccount;
            this.ServerName = other.ServerName;
            this.KnownGame = other.KnownGame;
            this.Game = other.Game;
            this.GameProfile = other.GameProfile;

            // Each RelayGroup is rebuilt through its copy constructor, so the new list holds
            // separate group objects. A null source list stays null rather than becoming empty.
            if (other.ApplyActionTargetGroups != null)
            {
                this.ApplyActionTargetGroups = new List<ISBoxer_Toolkit.Configs.RelayGroup>();
                foreach (RelayGroup i in other.ApplyActionTargetGroups)
                {
                    this.ApplyActionTargetGroups.Add(new RelayGroup(i));
                }
            }
            else
            {
                this.ApplyActionTargetGroups = null;
            }
            // Unlike relay groups, KeyMapInfo entries are shared: the list is new but holds the
            // same objects, so changing an entry's fields shows in both characters.
            if (other.ApplyKeyMaps != null)
            {
                this.ApplyKeyMaps = new List<KeyMapInfo>();
                foreach (KeyMapInfo i in other.ApplyKeyMaps)
                {
                    this.ApplyKeyMaps.Add(i);
                }
            }
            else
            {
                this.ApplyKeyMaps = null;
            }            
        }

        public bool PreExisting;
        public string ActualName;
        public string DisplayName;
        public string ServerName;
        public string Account;
        public string SubAccount;
        public KnownGameEnum KnownGame;
        public string Game;
        public string GameProfile;
        public List<KeyMapInfo> ApplyKeyMaps;
        public List<ISBoxer_Toolkit.Configs.RelayGroup> ApplyActionTargetGroups;

        public override string ToString()
        {
            return this.DisplayName;
        }
        /// <summary>
        /// Hashing uses DisplayName only, matching Equals, so two characters with the same display
        /// name count as one in sets and as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return this.DisplayName.GetHashCode();
        }
        /// <summary>
        /// Any object that is not a CharacterInfo, including null, is unequal. Otherwise only the
        /// display names are compared, using ordinal, case-sensitive string equality, so "Bob" and
        /// "bob" differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is CharacterInfo))
            {
                return false;
            }
            CharacterInfo other = obj as CharacterInfo;
            return (other.DisplayName == this.DisplayName);
        }
    }
}
