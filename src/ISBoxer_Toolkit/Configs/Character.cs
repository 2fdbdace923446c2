/*
 * Models one game character in a toolkit profile and turns it into the settings tree exported to
 * Inner Space. It holds names, the chosen game and game profile, and lists of attached relay
 * groups, key maps, click bars, menus, macro sets, virtual files, virtual mapped keys and variable
 * keystrokes. Relay groups, key maps and click bars are stored as name strings and turned into
 * objects on first access, by lookup in Program.ToolkitProfile; a name it cannot find becomes a
 * new object added to the profile. Helper queries search the profile's character sets for this
 * character by reference, and the import handlers settle name clashes through a dialog loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;

using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Games.WoW;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Utils;


namespace ISBoxer_Toolkit.Configs
{
    /// <summary>
    /// The object lists for relay groups, key maps and click bars are XmlIgnore, so XML holds only
    /// their name lists (the *Strings properties), which are rebuilt from the resolved objects on
    /// each read.
    /// </summary>
    public class Character : ISBoxer_Toolkit.Configs.KeyMaps.IVirtualMappedKeys, INamed, IImportable, IVariableKeystrokeInstances, ISBoxer_Toolkit.Configs.MenuMan.IMenuInstances
    {
        /// <summary>
        /// Backing stores for ServerName and ActualName; the autofill properties read these fields
        /// directly to decide on their fallbacks.
        /// </summary>
        private string _ServerName = null;
        private string _ActualName = null;

        /// <summary>
        /// Optional action for this character. Copy deep-copies it, and GenerateInnerSpaceSettings
        /// exports it as "Execute On Load" only when MappedKeyExecuteAction.IsNullOrIncomplete
        /// reports it usable.
        /// </summary>
        public MappedKeyExecuteAction ExecuteOnLoad = null;

        /// <summary>
        /// Creates a default Character
        /// </summary>
        public Character()
        {
            // Only KnownGame and VariableKeystrokeInstances get values here; every other list
            // stays null until set or, for the lazily resolved lists, first read.
            this.KnownGame = KnownGameEnum.Unknown;
            this.VariableKeystrokeInstances = new List<VariableKeystrokeInstance>();
        }

        /// <summary>
        /// Creates a duplicate of Character
        /// </summary>
        /// <param name="copyfrom">Character to copy from</param>
        public Character(Character copyfrom)
        {
            // All state comes through Copy, so a null source gives an object whose lists are all
            // null, including VariableKeystrokeInstances, and whose KnownGame is the enum's
            // default value.
            this.Copy(copyfrom);
        }

        /// <summary>
        /// Duplicates target Character
        /// </summary>
        /// <param name="copyfrom">Target Character</param>
        public void Copy(Character copyfrom)
        {
            // A null source leaves this object unchanged.
            if (copyfrom == null)
                return;

            this.Name = copyfrom.Name;
            this.ComputerName = copyfrom.ComputerName;
            // Reads the raw ActualName from the source but writes through ActualNameAutoFill,
            // whose setter stores into _ActualName unchanged, so the Name fallback is not baked
            // into the copy.
            this.ActualNameAutoFill = copyfrom.ActualName;
            this.ServerName = copyfrom.ServerName;
            this.KnownGame = copyfrom.KnownGame;

            this.VideoFeedViewersPermanent = copyfrom.VideoFeedViewersPermanent;
            this.MuteBroadcasts = copyfrom.MuteBroadcasts;
            this.KeyMapWhiteOrBlackListType = copyfrom.KeyMapWhiteOrBlackListType;
            // The list is new, but it holds the same KeyMapLooseRef objects as the source.
            this.KeyMapWhiteOrBlackList = copyfrom.KeyMapWhiteOrBlackList == null ? null : new List<KeyMapLooseRef>(copyfrom.KeyMapWhiteOrBlackList);

            // Reading copyfrom.KeyMaps runs its lazy getter, which never returns null, so this
            // branch always runs and may first resolve the source's names against the profile. The
            // copy shares the KeyMap objects themselves, as ClickBars and RelayGroups do below.
            if (copyfrom.KeyMaps != null)
            {
                KeyMaps = new List<KeyMap>();
                foreach (KeyMap t in copyfrom.KeyMaps)
                    this.KeyMaps.Add(t);
            }
            if (copyfrom.ClickBars != null)
            {
                this.ClickBars = new List<ClickBar>();
                foreach (ClickBar t in copyfrom.ClickBars)
                    this.ClickBars.Add(t);
            }
            if (copyfrom.RelayGroups != null)
            {
                this.RelayGroups = new List<RelayGroup>();
                foreach (RelayGroup t in copyfrom.RelayGroups)
                    this.RelayGroups.Add(t);
            }
            // From here on, each entry is built anew through its type's constructor from the
            // source entry. When a source list is null, this object's existing list is left as it
            // was, which matters when Copy runs on an existing character during an import Replace.
            if (copyfrom.VirtualFileTargets != null)
            {
                this.VirtualFileTargets = new List<VirtualFileTarget>();
                foreach (VirtualFileTarget t in copyfrom.VirtualFileTargets)
                    this.VirtualFileTargets.Add(new VirtualFileTarget(t));
            }

            if (copyfrom.VirtualMappedKeys != null)
            {
                this.VirtualMappedKeys = new List<VirtualMappedKey>();
                foreach (VirtualMappedKey t in copyfrom.VirtualMappedKeys)
                    this.VirtualMappedKeys.Add(new VirtualMappedKey(t));
            }
            if (copyfrom.WoWMacroSets != null)
            {
                this.WoWMacroSets = new List<WoWMacroSetLooseRef>();
                foreach (WoWMacroSetLooseRef t in copyfrom.WoWMacroSets)
                    this.WoWMacroSets.Add(new WoWMacroSetLooseRef(t));
            }
            if (copyfrom.CrypticMacroSets != null)
            {
                this.CrypticMacroSets = new List<CrypticMacroSetLooseRef>();
                foreach (CrypticMacroSetLooseRef t in copyfrom.CrypticMacroSets)
                    this.CrypticMacroSets.Add(new CrypticMacroSetLooseRef(t));
            }
            if (copyfrom.MenuInstances != null)
            {
                this.MenuInstances = new List<MenuInstance>();
                foreach (MenuInstance t in copyfrom.MenuInstances)
                    this.MenuInstances.Add(new MenuInstance(t));
            }


            // Unlike the lists above, this one is always replaced, so a null source list leaves
            // this object with an empty list rather than its old one.
            this.VariableKeystrokeInstances = new List<VariableKeystrokeInstance>();
            if (copyfrom.VariableKeystrokeInstances != null)
                foreach (VariableKeystrokeInstance t in copyfrom.VariableKeystrokeInstances)
                    this.VariableKeystrokeInstances.Add(new VariableKeystrokeInstance(t));

            this.GameProfile = copyfrom.GameProfile;

            this.Game = copyfrom.Game;
            this.AccountName = copyfrom.AccountName;
            this.SubAccountName = copyfrom.SubAccountName;

            // A null source action leaves any existing ExecuteOnLoad in place.
            if (copyfrom.ExecuteOnLoad != null) this.ExecuteOnLoad = copyfrom.ExecuteOnLoad.DeepCopy() as MappedKeyExecuteAction;
        }

        
        
        /// <summary>
        /// To speed the initial load of a Toolkit Profile, some data is loaded on a delayed-basis so that the UI will respond faster.  This method loads this data
        /// </summary>
        public void DelayedLoad()
        {
            // Calling GetType only forces the lazy RelayGroups and KeyMaps getters to run,
            // resolving the stored names into profile objects now instead of on first use.
            if (RelayGroups!=null) { RelayGroups.GetType(); };
            if (KeyMaps!=null) { KeyMaps.GetType(); };

            // Resolve is called on each loose reference to macro sets; after that, the virtual
            // file targets and virtual mapped keys run their own delayed loading.
            if (WoWMacroSets != null)
                foreach (WoWMacroSetLooseRef r in WoWMacroSets)
                    r.Resolve();
            if (CrypticMacroSets != null)
                foreach (CrypticMacroSetLooseRef r in CrypticMacroSets)
                    r.Resolve();

            if (VirtualFileTargets != null)
                foreach (VirtualFileTarget v in VirtualFileTargets)
                    v.DelayedLoad();

            if (this.VirtualMappedKeys != null)
                foreach (VirtualMappedKey v in this.VirtualMappedKeys)
                    v.DelayedLoad();
        }

        /// <summary>
        /// Called after an object has been removed so that the Character can clean up its references
        /// </summary>
        /// <param name="o">Object that was removed</param>
        public void ObjectRemoved(object o)
        {
            // Each branch finds this character's entry for the removed object and drops it.
            // Virtual files are matched by reference, macro sets and menus by name, and key maps
            // and relay groups are removed only if they are in the list.
            if (o is VirtualFile)
            {
                VirtualFileTarget vft = FindVirtualFileTarget((VirtualFile)o);
                if (vft != null)
                    this.VirtualFileTargets.Remove(vft);
            }
            else if (o is WoWMacroSet)
            {
                WoWMacroSetLooseRef wmslf = FindWoWMacroSet((WoWMacroSet)o);
                if (wmslf != null)
                    this.WoWMacroSets.Remove(wmslf);
            }
            else if (o is CrypticMacroSet)
            {
                CrypticMacroSetLooseRef cmslf = FindCrypticMacroSet((CrypticMacroSet)o);
                if (cmslf != null)
                    this.CrypticMacroSets.Remove(cmslf);
            }
            else if (o is Menu)
            {
                MenuInstance menu = FindMenu((Menu)o);
                if (menu != null)
                    this.MenuInstances.Remove(menu);
            }
            else if (o is KeyMap)
            {
                KeyMap km = o as KeyMap;
                // Reading KeyMaps or RelayGroups here can resolve names for the first time, which
                // may add missing objects to the profile before the removal check.
                if (this.KeyMaps != null && this.KeyMaps.Contains(km))
                    this.KeyMaps.Remove(km);
            }
            else if (o is RelayGroup)
            {
                RelayGroup rg = o as RelayGroup;
                if (this.RelayGroups != null && this.RelayGroups.Contains(rg))
                    this.RelayGroups.Remove(rg);
            }
        }

        #region Object Properties
        /// <summary>
        /// The name of the Character
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Account name for Character
        /// </summary>
        [DefaultValue(null)]
        public string AccountName { get; set; }

        /// <summary>
        /// SubAccount name for Character
        /// </summary>
        [DefaultValue(null)]
        public string SubAccountName { get; set; }

        /// <summary>
        /// Server name for Character
        /// </summary>
        [DefaultValue(null)]
        public string ServerName
        {
            get 
            { 
                return _ServerName; 
            }
            set 
            { 
                _ServerName = value;
            }
        }


        /// <summary>
        /// Actual name for Character 
        /// </summary>
        [DefaultValue(null)]
        public string ActualName
        {
            get 
            {
                return _ActualName;
            }
            set 
            {
                _ActualName = value;
            }
        }

        /// <summary>
        /// Gets/Sets ActualName, but returns Name if _ActualName is null, empty or "New Character"
        /// </summary>
        [XmlIgnore]
        public string ActualNameAutoFill
        {
            get
            {
                // Falls back to Name when _ActualName is null, empty, the literal "New Character",
                // or the localized new-character term. For example, _ActualName "New Character"
                // with Name "Alpha" gives "Alpha".
                if (!string.IsNullOrEmpty(this._ActualName) && this._ActualName != "New Character" && _ActualName != Localizers.Trees.NewTerm(Localizers.Terms.Character))
                    return _ActualName;
                else
                    return Name;

            }
            set
            {
                _ActualName = value;
            }
        }

        /// <summary>
        /// Gets ActualName, but returns Name-ServerName if _ActualName is null, empty or "New Character"
        /// </summary>
        [XmlIgnore]
        public string ActualNameAndServerAutoFill
        {
            get
            {
                string serverNameSuffix = string.Empty; 
                // The suffix is added only when a server name is set. For example, Name "Alpha"
                // with no actual name and server "Bravo" gives "Alpha-Bravo"; with no server it
                // gives just "Alpha".
                if (!string.IsNullOrEmpty(this._ServerName))
                    serverNameSuffix = "-" + _ServerName;

                if (!string.IsNullOrEmpty(this._ActualName) && this._ActualName != "New Character" && _ActualName != Localizers.Trees.NewTerm(Localizers.Terms.Character))
                    return _ActualName + serverNameSuffix;
                else
                    return Name + serverNameSuffix;
            }
        }




        /// <summary>
        /// Name of game to use for Character
        /// </summary>
        public string Game { get; set; }

        /// <summary>
        /// The Game Set itself for character
        /// </summary>
        [XmlIgnore]
        public Set GameSet
        {
            get
            {
                // Only the game name is stored; the Set is looked up in Program.Games on each
                // read. It is null when Game is empty, when the table is null, or when no entry
                // has that key.
                if (string.IsNullOrEmpty(this.Game))
                    return null;

                Set retSet = null;
                if (ISBoxer_Toolkit.Program.Games == null || ISBoxer_Toolkit.Program.Games.TryGetValue(this.Game, out retSet) == false)
                    return null;

                return retSet;
            }
            set
            {
                // Setting a Set stores only its Name, so reading GameSet again returns whatever
                // Program.Games holds under that name.
                if (value == null)
                {
                    this.Game = null;
                }
                else
                {
                    this.Game = value.Name;
                }
            }
        }

        /// <summary>
        /// Game Profile to use for character
        /// </summary>
        public string GameProfile { get; set; }

        /// <summary>
        /// Computer Name to use for character
        /// </summary>
        [DefaultValue(null)]
        public string ComputerName { get; set; }
        
        /// <summary>
        /// Do not modify without the ISBToolkitProfile imitating a change in Computers's Name, please.
        /// </summary>
        [XmlIgnore]
        public Configs.Computer Computer { get; set; }

        /// <summary>
        /// Resolved relay groups; it stays null until the first read of RelayGroups, which fills it
        /// from _RelayGroupStrings.
        /// </summary>
        private List<RelayGroup> _RelayGroups = null;
        [XmlIgnore]
        public List<RelayGroup> RelayGroups
        {
            get
            {
                // Resolution happens once. Each stored name is looked up in the profile, and a
                // name not found becomes a new RelayGroup added to the profile, so reading this
                // property can change the profile. With no stored names, the result is an empty
                // list, never null.
                if (_RelayGroups == null)
                {
                    _RelayGroups = new List<RelayGroup>();
                    if (this._RelayGroupStrings != null)
                    {
                        foreach (string s in this._RelayGroupStrings)
                        {
                            RelayGroup rg = Program.ToolkitProfile.FindRelayGroup(s);
                            if (rg == null)
                            {
                                rg = new Configs.RelayGroup() { Name = s };
                                Program.ToolkitProfile.RelayGroups.Add(rg);
                            }
                            _RelayGroups.Add(rg);
                        }
                    }
                }
                return _RelayGroups;
            }
            set
            {
                // Setting null also clears the stored names, so the next read yields an empty
                // list. A non-null list becomes the source for RelayGroupStrings from then on.
                _RelayGroups = value;
                if (value == null)
                    this._RelayGroupStrings = null;
            }
        }


        /// <summary>
        /// If true, video feed viewers are permanent for this character
        /// </summary>
        [DefaultValue(false)]
        public bool VideoFeedViewersPermanent { get; set; }

        /// <summary>
        /// If true, the character will ignore broadcast ControlCategory's
        /// </summary>
        [DefaultValue(false)]
        public bool MuteBroadcasts { get; set; }

        /// <summary>
        /// If not Unknown, then this character is an instance of a known game/MMO/MUD
        /// </summary>
        public KnownGameEnum KnownGame { get; set; }

        /// <summary>
        /// Names of relay groups as loaded from XML, used until RelayGroups has been resolved.
        /// </summary>
        private List<string> _RelayGroupStrings = null;
        public List<string> RelayGroupStrings
        {
            get
            {
                // Once the objects are resolved, the name list is rebuilt from their current names
                // on every read, so a renamed group is written under its new name.
                if (this._RelayGroups != null)
                {
                    _RelayGroupStrings = new List<string>();
                    foreach (RelayGroup rg in _RelayGroups)
                        _RelayGroupStrings.Add(rg.Name);
                }
                return _RelayGroupStrings;
            }
            set
            {
                _RelayGroupStrings = value; 
            }
        }

        /// <summary>
        /// Gets the string name of a KnownGameEnum
        /// </summary>
        /// <param name="kg">KnownGameEnum</param>
        /// <returns>A string name</returns>
        public static string GetKnownGameName(KnownGameEnum kg)
        {
            // Maps each KnownGameEnum value to a display title.
            switch (kg)
            {
                case KnownGameEnum.DAoC:
                    return "Dark Age of Camelot";
                case KnownGameEnum.EQ1:
                    return "EverQuest";
                case KnownGameEnum.EQ2:
                    return "EverQuest II";
                case KnownGameEnum.EVE:
                    return "EVE Online";
                case KnownGameEnum.LOTRO:
                    return "Lord of the Rings Online";
                case KnownGameEnum.RoM:
                    return "Runes of Magic";
                case KnownGameEnum.STO:
                    return "Star Trek Online";
                case KnownGameEnum.SWG:
                    return "Star Wars Galaxies";
                case KnownGameEnum.VGSoH:
                    return "Vanguard: Saga of Heroes";
                case KnownGameEnum.WAR:
                    return "Warhammer Online";
                case KnownGameEnum.WoW:
                    return "World of Warcraft";
                case KnownGameEnum.RIFT:
                    return "RIFT";
                case KnownGameEnum.DDO:
                    return "Dungeons & Dragons Online";
                case KnownGameEnum.POTBS:
                    return "Pirates of the Burning Sea";
                case KnownGameEnum.UO:
                    return "Ultima Online";
                    case KnownGameEnum.Perpetuum:
                    return "Perpetuum";
                case KnownGameEnum.CO:
                    return "Champions Online";
                case KnownGameEnum.SWTOR:
                    return "Star Wars: The Old Republic";
                case KnownGameEnum.Terraria:
                    return "Terraria";
                case KnownGameEnum.RotMG:
                    return "Realm of the Mad God";
                case KnownGameEnum.Drakensang:
                    return "Drakensang Online";
                case KnownGameEnum.Aion:
                    return "Aion";
                case KnownGameEnum.D3:
                    return "Diablo 3";
                case KnownGameEnum.GW:
                    return "Guild Wars";
                case KnownGameEnum.GW2:
                    return "Guild Wars 2";
                case KnownGameEnum.WoT:
                    return "World of Tanks";
                case KnownGameEnum.PS2:
                    return "PlanetSide 2";
                case KnownGameEnum.WO:
                    return "Wizardry Online";
                case KnownGameEnum.PoE:
                    return "Path of Exile";
                case KnownGameEnum.AoW:
                    return "Age of Wushu";
                case KnownGameEnum.Minecraft:
                    return "Minecraft";
                case KnownGameEnum.NW:
                    return "Neverwinter";
                case KnownGameEnum.MH:
                    return "Marvel Heroes";

                
                case KnownGameEnum.FFXIV:
                    return "Final Fantasy XIV";
                case KnownGameEnum.Wakfu:
                    return "Wakfu";
                case KnownGameEnum.Atlantica:
                    return "Atlantica Online";
                case KnownGameEnum.Anarchy:
                    return "Anarchy Online";
                case KnownGameEnum.Allods:
                    return "Allods Online";
                case KnownGameEnum.WildStar:
                    return "WildStar";
                case KnownGameEnum.ESO:
                    return "Elder Scrolls Online";

                
                case KnownGameEnum.Swordsman:
                    return "Swordsman Online";
                case KnownGameEnum.AC1:
                    return "Asheron's Call";
                case KnownGameEnum.AC2:
                    return "Asheron's Call 2";
                case KnownGameEnum.SK:
                    return "Spiral Knights";
                case KnownGameEnum.Trove:
                    return "Trove";
                case KnownGameEnum.ToS:
                    return "Tree of Savior";
                case KnownGameEnum.TSW:
                    return "The Secret World";

                
                case KnownGameEnum.Skyforge:
                    return "Skyforge";
                case KnownGameEnum.Devilian:
                    return "Devilian";
                case KnownGameEnum.DxNothing:
                    return "DxNothing";
                case KnownGameEnum.ArcheAge:
                    return "ArcheAge";
                case KnownGameEnum.HotS:
                    return "Heroes of the Storm";
                case KnownGameEnum.Unknown:
                // Unknown and any value without a case both give "Unknown".
                default:
                    return "Unknown";
            }
        }

        #region Methods for Manipulatig a Character's Windows


        public bool IsInCharacterSet(string name)
        {
            // Resolves the set by name in the profile; an unknown name gives a null set and
            // therefore false.
            CharacterSet cset = ISBoxer_Toolkit.Program.ToolkitProfile.FindCharacterSet(name);
            return this.IsInCharacterSet(cset);
        }

        public bool IsInCharacterSet(CharacterSet cset)
        {
            if (cset == null)
                return false;

            // Membership is by reference to this Character object, not by matching names.
            foreach (CharacterSet.Slot s in cset.Slots)
                if (s.Character == this)
                    return true;

            return false;
        }

        /// <summary>
        /// Finds the Slot in a CharacterSet that this Character has
        /// </summary>
        /// <param name="cset">CharacterSet to search in</param>
        /// <returns>Slot if Character is found, null otherwise</returns>
        public CharacterSet.Slot GetSlotInCharacterSet(CharacterSet cset)
        {
            {
                // Returns the first slot holding this character, so a character placed twice in
                // one set gives only its earlier slot.
                if (cset == null)
                    return null;

                foreach (CharacterSet.Slot s in cset.Slots)
                    if (s.Character == this)
                        return s;

                return null;
            }
        }


        /// <summary>
        /// Gets the rendering size shared by every slot this character is in
        /// </summary>
        /// <returns>The common rendering size, or null if none is set or they differ</returns>
        public WindowLayout.RenderingSizePair GetIdealResolution()
        {
            // Holds the first non-empty rendering size found across all the sets this character is
            // in.
            WindowLayout.RenderingSizePair POR = null;

            List<CharacterInSlot> CharInSets = this.GetCharacterInSlots();

            foreach (CharacterInSlot c in CharInSets)
            {
                WindowLayout WL = WindowLayoutLooseRef.GetWindowLayout(c.CharacterSet.WindowLayout);
                if (WL != null)
                {
                    WindowLayout.RenderingSizePair RS = WL.GetRenderingSize(c.Slot);
                    // Slots with no layout, no rendering size or an empty size are ignored. Any
                    // two sizes that differ make the whole result null. For example, slots sized
                    // 1920x1080 and 1920x1080 return that pair, but 1920x1080 and 1280x720 return
                    // null.
                    if (RS != null && RS.Size.IsEmpty == false)
                    {
                        if (POR == null)
                        {
                            POR = RS;
                        }
                        else if (POR.Size != RS.Size)
                            return null;
                    }
                }
            }

            return POR;
        }


        /// <summary>
        /// Gets a list of slots that this character is in
        /// </summary>
        /// <returns>List of Slots</returns>
        public List<CharacterSet.Slot> GetCharacterSetSlots()
        {
            // Collects at most one slot per character set, through GetSlotInCharacterSet. The
            // result is an empty list, not null, when the profile has no sets.
            List<CharacterSet.Slot> retval = new List<CharacterSet.Slot>();
            List<CharacterSet> csets = Program.ToolkitProfile.CharacterSets;

            if (csets == null)
                return retval;

            foreach (CharacterSet cset in csets)
            {
                CharacterSet.Slot s = this.GetSlotInCharacterSet(cset);
                if (s != null)
                    retval.Add(s);
            }

            return retval;
        }


        /// <summary>
        /// Gets a list of CharacterInSlots that this character is in
        /// </summary>
        /// <returns></returns>
        public List<CharacterInSlot> GetCharacterInSlots()
        {
            List<CharacterInSlot> retval = new List<CharacterInSlot>();
            List<CharacterSet> csets = Program.ToolkitProfile.CharacterSets;

            if (csets == null)
                return retval;

            foreach (CharacterSet cset in csets)
            {
                // FindCharacter gives a slot index, and a negative index means the character is
                // not in that set. Each match is paired with its set and index for callers such as
                // GetIdealResolution.
                int s = cset.FindCharacter(this);
                if (s >= 0)
                    retval.Add(new CharacterInSlot() { CharacterSet = cset, Character = this, Slot = s });
            }

            return retval;
        }

        /// <summary>
        /// Gets a list of CharacterSets that this character is in
        /// </summary>
        /// <returns></returns>
        public List<CharacterSet> GetCharacterSets()
        {
            List<CharacterSet> retval = new List<CharacterSet>();
            List<CharacterSet> csets = Program.ToolkitProfile.CharacterSets;

            if (csets == null)
                return retval;

            foreach (CharacterSet cset in csets)
            {
                // Keeps each set that holds this character in any slot, in the profile's order.
                if (this.IsInCharacterSet(cset) == true)
                    retval.Add(cset);
            }

            return retval;
        }
        #endregion

        /// <summary>
        /// Determines if the character is Character.Name or a member of group Name
        /// </summary>
        /// <param name="name">Name of character or group</param>
        /// <returns>True if character is in name, false otherwise</returns>
        public bool IsInGroup(string name)
        {
            // The name must not be null. A match on the character's own name or on any relay group
            // name counts, both ignoring case.
            if (name.Equals(this.Name, StringComparison.InvariantCultureIgnoreCase))
                return true;

            // Reading RelayGroups here may resolve names for the first time and add missing groups
            // to the profile.
            foreach (RelayGroup rg in RelayGroups)
                if (rg.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return true;

            return false;
        }

        public bool IsInTarget(CharacterSet cset, string target)
        {
            // A null or empty target, or "self" in any case, matches every character.
            if (string.IsNullOrEmpty(target))
                return true;
            if (target.Equals("self", StringComparison.InvariantCultureIgnoreCase))
                return true;

            int x = 0;
            // A numeric target is read as a slot index in cset, which must be non-null here. For
            // example, "2" matches only if Slots[2] holds this character. A number out of range or
            // negative skips the slot test, and every target still falls through to the name and
            // group match below.
            if (Int32.TryParse(target, out x) == true)
            {
                if (x >= 0 && cset.Slots.Count > x && cset.Slots[x] != null && cset.Slots[x].Character == this)
                    return true;
            }

            if (this.IsInGroup(target) == true)
                return true;

            return false;
        }

        public bool IsInTarget(CharacterSet cset, List<string> targets)
        {
            // True if any target matches; an empty list gives false.
            foreach (string t in targets)
                if (this.IsInTarget(cset, t) == true)
                    return true;
            return false;
        }


        /// <summary>
        /// Listed of KeyMaps to Load for character
        /// </summary>
        [XmlIgnore]
        public List<KeyMap> KeyMaps
        {
            get
            {
                // Same lazy pattern as RelayGroups. Stored names are resolved once through
                // FindKeyMap, and a name not found becomes a new KeyMap added to the profile. The
                // result is never null.
                if (this._KeyMaps == null)
                {
                    _KeyMaps = new List<KeyMap>();
                    if (this._KeyMapStrings != null)
                    {
                        foreach (string s in this._KeyMapStrings)
                        {
                            KeyMap km = Program.ToolkitProfile.FindKeyMap(s);
                            if (km == null)
                            {
                                km = new KeyMap() { Name = s };
                                Program.ToolkitProfile.KeyMaps.Add(km);
                            }
                            _KeyMaps.Add(km);
                        }
                    }
                }
                return _KeyMaps;
            }
            set
            {
                // Setting null clears the stored names too; otherwise KeyMapStrings is rebuilt
                // from the assigned list on its next read.
                this._KeyMaps = value;
                if (value == null)
                    this._KeyMapStrings = null;
            }
        }

        private List<KeyMap> _KeyMaps = null;
        private List<string> _KeyMapStrings = null;
        public List<string> KeyMapStrings
        {
            get
            {
                // After resolution, the serialized names always come from the KeyMap objects'
                // current names.
                if (this._KeyMaps != null)
                {
                    this._KeyMapStrings = new List<string>();
                    foreach (KeyMap km in this._KeyMaps)
                        this._KeyMapStrings.Add(km.Name);
                }
                return this._KeyMapStrings;
            }
            set { this._KeyMapStrings = value; }
        }

        /// <summary>
        /// KeyMapWhiteOrBlackListType and KeyMapWhiteOrBlackList are used only by
        /// GenerateKeyMapWhiteListSettings, which emits nothing when the type is None or the list
        /// is null.
        /// </summary>
        public RepeaterProfile.ListType KeyMapWhiteOrBlackListType { get; set; }
        public List<KeyMapLooseRef> KeyMapWhiteOrBlackList { get; set; }


        [XmlIgnore]
        public List<ClickBar> ClickBars
        {
            get
            {
                // Same lazy pattern as KeyMaps. Names are resolved through FindClickBar, and a
                // name not found becomes a new ClickBar added to the profile.
                if (this._ClickBars == null)
                {
                    _ClickBars = new List<ClickBar>();
                    if (this._ClickBarStrings != null)
                    {
                        foreach (string s in this._ClickBarStrings)
                        {
                            ClickBar km = Program.ToolkitProfile.FindClickBar(s);
                            if (km == null)
                            {
                                km = new ClickBar() { Name = s };
                                Program.ToolkitProfile.ClickBars.Add(km);
                            }
                            _ClickBars.Add(km);
                        }
                    }
                }
                return _ClickBars;
            }
            set
            {
                _ClickBars = value;
                if (value == null)
                    _ClickBarStrings = null;
            }
        }

        private List<ClickBar> _ClickBars = null;
        private List<string> _ClickBarStrings = null;
        public List<string> ClickBarStrings
        {
            get
            {
                // Rebuilt from the resolved click bars whenever they exist, so renamed bars
                // serialize under their new names.
                if (this._ClickBars != null)
                {
                    this._ClickBarStrings = new List<string>();
                    foreach (ClickBar km in this._ClickBars)
                        this._ClickBarStrings.Add(km.Name);
                }
                return this._ClickBarStrings;
            }
            set { this._ClickBarStrings = value; }
        }



        public List<MenuInstance> MenuInstances { get; set; }
        /// <summary>
        /// Creates the list on demand and adds a new MenuInstance built from the argument. The
        /// returned instance is the one stored, not the argument.
        /// </summary>
        public MenuInstance AddMenu(MenuInstance menu)
        {
            if (this.MenuInstances == null)
                this.MenuInstances = new List<MenuInstance>();
            MenuInstance menuInstance = new MenuInstance(menu);
            this.MenuInstances.Add(menuInstance);
            return menuInstance;
        }
        public void RemoveMenu(MenuInstance menu)
        {
            if (this.MenuInstances == null)
                return;
            // Removes only the first instance with the same MenuString, compared exactly.
            // Returning right after Remove stops the foreach from going on over a list that has
            // just changed, which would throw.
            foreach (MenuInstance menuInstance in MenuInstances)
                if (menuInstance.MenuString == menu.MenuString)
                {
                    this.MenuInstances.Remove(menuInstance);
                    return;
                }
        }

        public MenuInstance AddMenu(Menu menu)
        {
            if (this.MenuInstances == null)
                this.MenuInstances = new List<MenuInstance>();
            // This overload wraps the Menu object itself in a new instance instead of building one
            // from another instance.
            MenuInstance menuInstance = new MenuInstance() { Menu = menu };
            this.MenuInstances.Add(menuInstance);
            return menuInstance;
        }
        public void RemoveMenu(Menu menu)
        {
            if (this.MenuInstances == null)
                return;
            // Matches MenuString against the menu's Name, compared exactly, and removes the first
            // match only.
            foreach (MenuInstance menuInstance in MenuInstances)
                if (menuInstance.MenuString == menu.Name)
                {
                    this.MenuInstances.Remove(menuInstance);
                    return;
                }
        }


        /// <summary>
        /// Matching ignores case, and null entries or null MenuStrings are skipped. FindMenu below
        /// compares exactly instead.
        /// </summary>
        public MenuInstance FindMenuInstance(string name)
        {
            if (this.MenuInstances == null)
                return null;

            foreach (MenuInstance m in MenuInstances)
                if (m != null && m.MenuString != null && m.MenuString.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return m;

            return null;
        }

        public MenuInstance FindMenu(MenuInstance menu)
        {
            if (this.MenuInstances == null)
                return null;

            // Exact string comparison of MenuString; ObjectRemoved relies on the Menu overload to
            // find the instance to drop.
            foreach (MenuInstance menuInstance in MenuInstances)
                if (menuInstance.MenuString == menu.MenuString)
                    return menuInstance;

            return null;
        }
        public MenuInstance FindMenu(Menu menu)
        {
            if (this.MenuInstances == null)
                return null;

            foreach (MenuInstance menuInstance in MenuInstances)
                if (menuInstance.MenuString == menu.Name)
                    return menuInstance;

            return null;
        }


        public VirtualFileTarget FindVirtualFileTarget(VirtualFile vfile)
        {
            if (VirtualFileTargets == null)
                return null;

            // Matches by reference to the VirtualFile object; returns null when no target or no
            // list exists.
            foreach (VirtualFileTarget vft in VirtualFileTargets)
                if (vft.VirtualFile == vfile)
                    return vft;

            return null;
        }

        /// <summary>
        /// List of virtualized file targets
        /// </summary>
        public List<VirtualFileTarget> VirtualFileTargets { get; set; }

        /// <summary>
        /// List of Character Specific WoW Macro Sets to Bind for character
        /// </summary>
        public List<WoWMacroSetLooseRef> WoWMacroSets { get; set; }

        public WoWMacroSetLooseRef FindWoWMacroSet(WoWMacroSet wms)
        {
            if (this.WoWMacroSets == null)
                return null;

            // Macro sets are matched by their stored name string, compared exactly, against the
            // set's Name. The Cryptic lookup below works the same way.
            foreach (WoWMacroSetLooseRef wmslf in WoWMacroSets)
                if (wmslf.WoWMacroSetString == wms.Name)
                    return wmslf;

            return null;
        }

        /// <summary>
        /// List of Character Specific Cryptic (Champions/CoX/CoH) Macro Sets to Bind for character
        /// </summary>
        public List<CrypticMacroSetLooseRef> CrypticMacroSets { get; set; }

        public CrypticMacroSetLooseRef FindCrypticMacroSet(CrypticMacroSet macroSet)
        {
            if (this.CrypticMacroSets == null)
                return null;

            foreach (CrypticMacroSetLooseRef cmslf in CrypticMacroSets)
                if (cmslf.CrypticMacroSetString == macroSet.Name)
                    return cmslf;

            return null;
        }


        /// <summary>
        /// Finds the Virtual Mapped key for this Keymap/MappedKey combination
        /// </summary>
        /// <param name="keymap">Target KeyMap</param>
        /// <param name="mappedkey">Target MappedKey</param>
        /// <returns>VirtualMappedKey for target keymap/mappedkey or null</returns>
        public VirtualMappedKey FindVirtualMappedKey(KeyMap keymap, MappedKey mappedkey)
        {
            if (this.VirtualMappedKeys == null)
                return null;

            // Both KeyMap and MappedKey are compared by reference. Entries without FromMappedKey
            // are skipped.
            foreach (VirtualMappedKey vmk in this.VirtualMappedKeys)
                if (vmk.FromMappedKey != null && vmk.FromMappedKey.KeyMap == keymap && vmk.FromMappedKey != null && vmk.FromMappedKey.MappedKey == mappedkey)
                    return vmk;

            return null;
        }

        /// <summary>
        /// Finds the Virtual Mapped key for this Keymap/MappedKey combination using string names
        /// </summary>
        /// <param name="keymap">Target KeyMap</param>
        /// <param name="mappedkey">Target MappedKey</param>
        /// <returns>VirtualMappedKey for target keymap/mappedkey or null</returns>
        public VirtualMappedKey FindVirtualMappedKey(string keymap, string mappedkey)
        {
            if (this.VirtualMappedKeys == null)
                return null;

            // The string overload compares the stored key map and mapped key names exactly, case
            // included.
            foreach (VirtualMappedKey vmk in this.VirtualMappedKeys)
                if (vmk.FromMappedKey != null && vmk.FromMappedKey.KeyMapString == keymap && vmk.FromMappedKey.MappedKeyString == mappedkey)
                    return vmk;

            return null;
        }

        /// <summary>
        /// List of MappedKeys to Virtualize for character
        /// </summary>
        public List<VirtualMappedKey> VirtualMappedKeys { get; set; }

        #endregion

        #region Object Methods
        /// <summary>
        /// Gets the target path & Executable name, or null
        /// </summary>
        /// <returns>FileInfo of full path</returns>
        public FileInfo GetGamePath()
        {
            // Any exception, such as an invalid path string in FileInfo, gives null, as does a
            // missing game, game profile, profile entry, or Executable or Path setting.
            try
            {
                if (this.GameSet == null)
                    return null;
                if (string.IsNullOrEmpty(this.GameProfile))
                    return null;

                // Profiles for the selected game are keyed by profile name, and GameProfile picks
                // one.
                Dictionary<string, Set> Profiles = Program.ProfilesFor(this.GameSet);

                Set gs = null;
                if (Profiles.TryGetValue(this.GameProfile, out gs) == false || gs == null)
                    return null;

                Setting se = gs.FindSetting("Executable");
                if (se == null)
                    return null;

                Setting sp = gs.FindSetting("Path");
                if (sp == null)
                    return null;

                // Joins the two settings with a backslash. For example, Path "C:\Games\X" and
                // Executable "Game.exe" give "C:\Games\X\Game.exe".
                return new FileInfo(sp.Value + "\\" + se.Value);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Cache for GetWoWBindings: the flag records that a load was attempted, and the field
        /// holds its result, which may be null.
        /// </summary>
        private bool _TriedWoWBindings = false;
        private WoWBindings _WoWBindings = null;

        public WoWBindings GetWoWBindings()
        {
            if (this._TriedWoWBindings == true)
                return _WoWBindings;

            // The flag is set before any work, so a failed or non-WoW attempt is not retried;
            // later calls return the cached value, null in those cases.
            this._TriedWoWBindings = true;

            try
            {
                if (this.KnownGame != KnownGameEnum.WoW)
                    return null;

                FileInfo WoWexe = this.GetGamePath();
                if (WoWexe == null)
                    return null;

                // The bindings file is looked up under the game executable's folder, in
                // WTF\Account\<SubAccountName>\bindings-cache.wtf.
                string bindingpath = WoWexe.DirectoryName + @"\WTF\Account\" + this.SubAccountName + @"\bindings-cache.wtf";
                this._WoWBindings = WoWBindings.Get(bindingpath);
                // A file that yields no bindings is treated the same as no file: the cache stays
                // null.
                if (this._WoWBindings.Bindings.Count == 0)
                {
                    this._WoWBindings = null;
                    return null;
                }
                return this._WoWBindings;
            }
            catch
            {
                return null;
            }
        }

        public void GenerateKeyMapWhiteListSettings(Set set)
        {
            if (this.KeyMapWhiteOrBlackListType != RepeaterProfile.ListType.None && this.KeyMapWhiteOrBlackList != null)
            {
                // The subset is named from the enum value, such as "Key Maps " followed by the
                // list type's name. It holds one empty-valued setting per key map it resolves, and
                // null refs or unresolved maps are skipped.
                Set whiteorblack = new Set("Key Maps " + this.KeyMapWhiteOrBlackListType.ToString());
                set.Add(whiteorblack);

                foreach (KeyMapLooseRef klf in this.KeyMapWhiteOrBlackList)
                    if (klf != null && klf.KeyMap != null)
                        whiteorblack.Add(new Setting(klf.KeyMap.Name, ""));
            }
        }

        /// <summary>
        /// Converts the Character its proper format for exporting to Inner Space
        /// </summary>
        /// <returns>Set of Character in Inner Space format</returns>
        public Set GenerateInnerSpaceSettings()
        {
            // The exported set is named after Name, and children are added in a fixed order: game,
            // game profile, optional on-load action, flags, then the lists.
            Set set = new Set(this.Name);

            // Export stops with InnerSpaceExportException when Game or GameProfile is empty, since
            // both are written as required settings.
            if (string.IsNullOrEmpty(this.Game))
                throw new InnerSpaceExportException("Character '" + Name + "' has no Game selected." + Environment.NewLine + Environment.NewLine + "Please select a Game and Game Profile for each character before exporting to Inner Space.");
            if (string.IsNullOrEmpty(this.GameProfile))
                throw new InnerSpaceExportException("Character '" + Name + "' has no Game Profile selected." + Environment.NewLine + Environment.NewLine + "Please select a Game and Game Profile for each character before exporting to Inner Space.");

            set.Add(new Setting("Game", this.Game));
            set.Add(new Setting("Game Profile", this.GameProfile));


            // The action's setting is renamed so it appears as "Execute On Load" under this
            // character.
            if (MappedKeyExecuteAction.IsNullOrIncomplete(ExecuteOnLoad) == false) { var s = ExecuteOnLoad.GetSetting(); s.Name = "Execute On Load"; set.Add(s); }


            set.Add(new Setting("Video Feed Viewers Permanent", this.VideoFeedViewersPermanent));
            set.Add(new Setting("Mute Broadcasts", this.MuteBroadcasts));

            // RelayGroups, KeyMaps and ClickBars never return null, so their subsets are always
            // written, possibly empty. Reading them here also resolves any names still unresolved.
            if (this.RelayGroups != null)
            {
                Set relaygroups = new Set("Relay Groups");
                set.Add(relaygroups);

                foreach (RelayGroup RG in this.RelayGroups)
                    relaygroups.Add(new Setting(RG.Name, string.Empty));
            }

            if (this.KeyMaps != null)
            {
                Set keymaps = new Set("Key Maps");
                set.Add(keymaps);

                foreach (KeyMap km in this.KeyMaps)
                    keymaps.Add(new Setting(km.Name, ""));
            }

            // Writes the key map white or black list subset, if one is configured, into the same
            // character set.
            this.GenerateKeyMapWhiteListSettings(set);

            // Menus are written only when the list exists, each through the instance's own setting
            // generator.
            if (this.MenuInstances != null)
            {
                Set menus = new Set("Menus");
                set.Add(menus);

                foreach (MenuInstance mset in this.MenuInstances)
                    menus.Add(mset.GenerateInnerSpaceSetting());
            }
            if (this.ClickBars != null)
            {
                Set clickbars = new Set("Click Bars");
                set.Add(clickbars);

                foreach (ClickBar cb in this.ClickBars)
                    clickbars.Add(new Setting(cb.Name, ""));
            }

            if (this.VirtualFileTargets != null)
            {
                Set files = new Set("Virtual Files");
                set.Add(files);

                // A target with no filename stops the export with an exception, even after earlier
                // settings have been added.
                foreach (VirtualFileTarget v in this.VirtualFileTargets)
                    if (string.IsNullOrEmpty(v.Filename))
                        throw new InnerSpaceExportException("Character '" + this.Name + "' has no virtualized filename for Virtual File '" + v.VirtualFileString + "'");
                    else
                        files.Add(new Setting(v.VirtualFileString, v.Filename));
            }

            if (this.VirtualMappedKeys != null)
            {
                Set vmappedkeys = new Set("Virtual Mapped Keys");
                set.Add(vmappedkeys);

                // Only entries with both From and To keys are written, and numbering counts only
                // those. For example, three entries where the second lacks ToMappedKey give "VMK
                // #1" and "VMK #2".
                int iCount = 1;
                foreach (VirtualMappedKey vmk in this.VirtualMappedKeys)
                    if (vmk.FromMappedKey != null && vmk.ToMappedKey != null)
                    {
                        
                        Setting s = vmk.GetSetting();
                        s.Name = "VMK #" + iCount.ToString();
                        vmappedkeys.Add(s);
                        ++iCount;
                    }
            }

            // Variable keystroke instances are written last, each through its own setting
            // generator.
            if (this.VariableKeystrokeInstances != null)
            {
                Set varkeyinstances = new Set("Variable Keystrokes");
                set.Add(varkeyinstances);

                foreach (VariableKeystrokeInstance t in this.VariableKeystrokeInstances)
                    varkeyinstances.Add(t.GenerateInnerSpaceSetting());
            }

            return set;
        }

        /// <summary>
        /// Gets the name of the Character
        /// </summary>
        /// <returns>Name of character</returns>
        public override string ToString()
        {
            return Name;
        }

        public bool Store(string filename)
        {
            // Wraps this character in a Box and stores it to the file, returning the Box's result.
            Box b = Box.BoxObject(this);
            return b.Store(filename);
        }
        #endregion

        #region IImportable
        /// <summary>
        /// Handles import and replacement of this object
        /// </summary>
        /// <param name="stop">Set to true if the import process should be stopped.</param>
        /// <returns>Character added or replaced, or null if it existed already and it was skipped</returns>
        public Character OnImported(out bool stop)
        {
            stop = false;
            // Loops until the name is free or the user picks an outcome. A rename is checked again
            // against the profile, so the new name can clash once more.
            while (true)
            {
                Character existing = Program.ToolkitProfile.FindCharacter(this.Name);
                if (existing == null)
                {
                    Program.ToolkitProfile.Characters.Add(this);
                    return this;
                }
                else
                {
                    // The dialog is disposed after each pass; a new one is shown for each clash.
                    using (ImportConflict ic = new ImportConflict(Localizers.Terms.Character, this.Name))
                    {
                        ic.ShowDialog();

                        switch (ic.Resolution)
                        {
                            case ImportConflict.ImportResolution.Rename:
                                this.Name = ic.NewName;
                                continue;
                            case ImportConflict.ImportResolution.Replace:
                                // Replace copies this object's data into the existing character
                                // and returns it, so the imported object itself is never added to
                                // the profile.
                                existing.Copy(this);
                                return existing;
                            case ImportConflict.ImportResolution.Skip:
                                return null;
                            case ImportConflict.ImportResolution.Stop:
                                stop = true;
                                return null;
                            // Any other resolution, such as the dialog closing without a choice,
                            // shows the dialog again.
                            default:
                                continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depricated.  Use OnImported(out bool stop)
        /// </summary>
        /// <returns>False if the import process should be stopped, true otherwise</returns>
        public bool OnImported()
        {
            // Same conflict loop as the overload above, reporting only whether to continue: Skip
            // and Replace give true, and Stop gives false.
            while (true)
            {
                Character existing = Program.ToolkitProfile.FindCharacter(this.Name);
                if (existing == null)
                {
                    Program.ToolkitProfile.Characters.Add(this);
                    return true;
                }
                else
                {

                    using (ImportConflict ic = new ImportConflict(Localizers.Terms.Character, this.Name))
                    {
                        ic.ShowDialog();

                        switch (ic.Resolution)
                        {
                            case ImportConflict.ImportResolution.Rename:
                                this.Name = ic.NewName;
                                continue;
                            case ImportConflict.ImportResolution.Replace:
                                existing.Copy(this);
                                return true;
                            case ImportConflict.ImportResolution.Skip:
                                return true;
                            case ImportConflict.ImportResolution.Stop:
                                return false;
                            default:
                                continue;
                        }
                    }
                }
            }
        }

        #endregion

        #region IVariableKeystrokeInstances Members

        public List<VariableKeystrokeInstance> VariableKeystrokeInstances { get; set; }

        public VariableKeystrokeInstance FindVariableKeystrokeInstance(string name)
        {
            // Empty names and a missing list give null. Otherwise the first instance whose Name
            // matches, ignoring case, is returned.
            if (string.IsNullOrEmpty(name))
                return null;
            if (VariableKeystrokeInstances == null)
                return null;
            foreach (VariableKeystrokeInstance vki in this.VariableKeystrokeInstances)
                if (vki.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return vki;
            return null;
        }

        public static bool IsValidName(string name)
        {
            // The name must not be null. Empty names fail at once.
            if (name.Length < 1)
                return false;

            bool allDigits = true;
            for (int i = 0; i < name.Length; i++)
            {
                char cur = name[i];
                // Control characters with codes 1 through 31 make the name invalid.
                if (cur >= 1 && cur <= 31)
                    return false;
                if (cur < '0' || cur > '9')
                    allDigits = false;
            }
            // A name made only of digits is rejected, which keeps it apart from the numeric slot
            // targets that IsInTarget parses first. For example, "123" fails but "a123" can pass.
            if (allDigits)
                return false;

            // The characters backslash, slash, asterisk, colon, question mark, double quote, angle
            // brackets and pipe are also rejected.
            if (name.IndexOfAny(new char[] 
            {
                '\\', '/', '*', ':', '?', '"', '<', '>', '|'
            }) >= 0)
                return false;

            return true;
        }
        #endregion
    }
}
