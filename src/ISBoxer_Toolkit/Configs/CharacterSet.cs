/*
 * Holds one character set: an ordered list of slots, each tying a character to per-window launch
 * settings, plus the key maps, click bars, menus, macro sets, virtual files and linked sets that
 * apply to it. Objects the set refers to are kept as name strings for XML and resolved lazily
 * against the program-wide ToolkitProfile, with DelayedLoad forcing that resolution once the
 * profile is loaded. ObjectRemoved drops references when the profile deletes something.
 * GenerateInnerSpaceSettings turns the set into a nested Set/Setting tree for Inner Space,
 * throwing InnerSpaceExportException on configurations it cannot export. Import and OnImported
 * merge incoming sets or slots, asking the user through ImportConflict when a name clashes.
 */
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

namespace ISBoxer_Toolkit.Configs
{
    public class CharacterSet : IVirtualMappedKeys, IDescribable, INamed, IImportable, IVariableKeystrokeInstances, IMenuInstances
    {
        /// <summary>
        /// Sets the same starting values that the DefaultValue attributes below declare, so XML
        /// serialization can omit them when unchanged. Slots, KeyMaps and the other reference lists
        /// are left null here and are created by their getters or by Copy.
        /// </summary>
        public CharacterSet()
        {
            KeyMapWhiteOrBlackList = new List<KeyMapLooseRef>();
            LaunchDelay = 1f;
            VirtualMappedKeys = new List<VirtualMappedKey>();
            VariableKeystrokeInstances = new List<VariableKeystrokeInstance>();
            CursorClippingMode = OnOffAllow.Allow;
            DisableVSync = true;
            LockForeground = true;
        }
        /// <summary>
        /// Unlike the default constructor, this path applies no defaults of its own; if copyfrom is
        /// null, Copy returns at once and every member keeps its type default, for example
        /// LaunchDelay 0 and null lists.
        /// </summary>
        public CharacterSet(CharacterSet copyfrom)
        {
            Copy(copyfrom);
        }
        /// <summary>
        /// Also used by OnImported to overwrite an existing set in place, so members the source
        /// lacks are not always reset. ConsoleToggleCombo, ExecuteOnLoad, ClickBars and
        /// VirtualMappedKeys are only assigned when the source has a value, and otherwise the
        /// target keeps its earlier one. Slots, loose references, virtual files and keystroke
        /// instances get new copies. KeyMaps, ClickBars and LaunchCharacterSets get new lists that
        /// hold the same shared objects.
        /// </summary>
        private void Copy(CharacterSet copyfrom)
        {
            if(copyfrom == null)
                return;
            this.KeyMapWhiteOrBlackList = new List<KeyMapLooseRef>();
            if (copyfrom.KeyMapWhiteOrBlackList != null)
            {
                // Each entry is copied, so editing a loose reference in one set leaves the other
                // set's list untouched.
                foreach (var kmlr in copyfrom.KeyMapWhiteOrBlackList)
                    this.KeyMapWhiteOrBlackList.Add(new KeyMapLooseRef(kmlr));
            }
            this.KeyMapWhiteOrBlackListType = copyfrom.KeyMapWhiteOrBlackListType;
            this.DynamicLaunchMode = copyfrom.DynamicLaunchMode;
            if (copyfrom.ConsoleToggleCombo != null)
            {
                this.ConsoleToggleCombo = new ISKeyCombo(copyfrom.ConsoleToggleCombo);
            }
            this.UseConsoleToggleCombo = copyfrom.UseConsoleToggleCombo;
            this.DisableFPSIndicator = copyfrom.DisableFPSIndicator;
            this.DisableForceWindowed = copyfrom.DisableForceWindowed;
            this.DisableVSync = copyfrom.DisableVSync;
            this.AutoMuteBackground = copyfrom.AutoMuteBackground;
            this.DisableJambaTeamManagement = copyfrom.DisableJambaTeamManagement;
            this.EnforceSingleWindowControl = copyfrom.EnforceSingleWindowControl;
            this.EnforceSingleWindowControlTested = copyfrom.EnforceSingleWindowControlTested;
            this.LockForeground = copyfrom.LockForeground;
            this.LockWindow = copyfrom.LockWindow;
            this.CursorClippingMode = copyfrom.CursorClippingMode;
            this.LaunchDelay = copyfrom.LaunchDelay;
            if (copyfrom.ExecuteOnLoad != null)
                this.ExecuteOnLoad = (MappedKeyExecuteAction)copyfrom.ExecuteOnLoad.DeepCopy();
            this.Name = copyfrom.Name;
            // A combo that IsNullOrInvalid rejects is dropped as null instead of being copied, so
            // only usable combos carry over.
            if (ISKeyCombo.IsNullOrInvalid(copyfrom.GUIToggleCombo))
                this.GUIToggleCombo = null;
            else
                this.GUIToggleCombo = new ISKeyCombo(copyfrom.GUIToggleCombo);
            if (ISKeyCombo.IsNullOrInvalid(copyfrom.VideoFXFocusCombo))
                this.VideoFXFocusCombo = null;
            else
                this.VideoFXFocusCombo = new ISKeyCombo(copyfrom.VideoFXFocusCombo);
            this.Slots = new List<Slot>();
            if (copyfrom.Slots != null)
            {
                // Each copied slot has its CharacterSet back-pointer set to the new set; the Slot
                // copy constructor would otherwise leave it pointing at the source set.
                foreach (var slot in copyfrom.Slots)
                    this.Slots.Add(new Slot(slot) { CharacterSet = this });
            }
            // Reading copyfrom.KeyMaps goes through the lazy getter, so names that were not
            // resolved yet are resolved here, and unknown names become new key maps in the
            // profile.
            if (copyfrom.KeyMaps != null)
            {
                this.KeyMaps = new List<KeyMap>();
                // Only the list is new; the KeyMap objects stay shared with the profile and the
                // source set.
                foreach (var km in copyfrom.KeyMaps)
                    this.KeyMaps.Add(km);
            }
            else
                this.KeyMaps = null;
            if (copyfrom.ClickBars != null)
            {
                this.ClickBars = new List<ClickBar>();
                foreach (var km in copyfrom.ClickBars)
                    this.ClickBars.Add(km);
            }
            if (copyfrom.LaunchCharacterSets != null)
            {
                this.LaunchCharacterSets = new List<CharacterSet>();
                foreach (var km in copyfrom.LaunchCharacterSets)
                    this.LaunchCharacterSets.Add(km);
            }
            else
                this.LaunchCharacterSets = null;
            if (copyfrom.VirtualFileTargets != null)
            {
                this.VirtualFileTargets = new List<VirtualFileTarget>();
                foreach (var vft in copyfrom.VirtualFileTargets)
                    this.VirtualFileTargets.Add(new VirtualFileTarget(vft));
            }
            else
                this.VirtualFileTargets = null;
            if (copyfrom.VirtualMappedKeys != null)
            {
                this.VirtualMappedKeys = new List<VirtualMappedKey>();
                foreach (var vmk in copyfrom.VirtualMappedKeys)
                    this.VirtualMappedKeys.Add(new VirtualMappedKey(vmk));
            }
            if (copyfrom.WoWMacroSets != null)
            {
                this.WoWMacroSets = new List<WoWMacroSetLooseRef>();
                foreach (var wms in copyfrom.WoWMacroSets)
                    this.WoWMacroSets.Add(new WoWMacroSetLooseRef(wms));
            }
            else
                this.WoWMacroSets = null;
            if (copyfrom.CrypticMacroSets != null)
            {
                this.CrypticMacroSets = new List<CrypticMacroSetLooseRef>();
                foreach (var macroSetRef in copyfrom.CrypticMacroSets)
                    this.CrypticMacroSets.Add(new CrypticMacroSetLooseRef(macroSetRef));
            }
            else
                this.CrypticMacroSets = null;
            if (copyfrom.MenuInstances != null)
            {
                this.MenuInstances = new List<MenuInstance>();
                foreach (var menuInstance in copyfrom.MenuInstances)
                    this.MenuInstances.Add(new MenuInstance(menuInstance));
            }
            else
                this.MenuInstances = null;
            if (copyfrom.WindowLayout != null)
            {
                this.WindowLayout = new WindowLayoutLooseRef(copyfrom.WindowLayout);
            }
            else
                this.WindowLayout = null;
            this.VariableKeystrokeInstances = new List<VariableKeystrokeInstance>();
            if (copyfrom.VariableKeystrokeInstances != null)
            {
                foreach (var variableKeystrokeInstance in copyfrom.VariableKeystrokeInstances)
                    this.VariableKeystrokeInstances.Add(new VariableKeystrokeInstance(variableKeystrokeInstance));
            }
            // The backing field is copied directly and ComputerString is copied as well, so the
            // copy keeps an unresolved computer name even when no Computer object was found yet.
            this._Computer = copyfrom._Computer;
            this.ComputerString = copyfrom.ComputerString;
            this.Description = copyfrom.Description;
            // This reads through the source getters, which resolve the profiles by name. When a
            // setter receives null, it also clears this set's stored profile name.
            this.RepeaterSettings = copyfrom.RepeaterSettings;
            this.WindowSnapperSettings = copyfrom.WindowSnapperSettings;
        }
        /// <summary>
        /// Lazily resolved from the stored name the first time it is read. The name side
        /// (ComputerString) is what gets serialized, since this object is XmlIgnore. While the
        /// lookup finds nothing, it runs again on every read.
        /// </summary>
        [XmlIgnore]
        public Computer Computer
        {
            get
            {
                if (_Computer == null && _ComputerString != null)
                    _Computer = Program.ToolkitProfile.FindComputer(_ComputerString);
                return _Computer;
            }
            set
            {
                // Assigning null also clears the stored name, so the getter cannot bring the old
                // computer back. A non-null value leaves the old string in place, but
                // ComputerString then reports the object's name.
                _Computer = value;
                if (value == null)
                    _ComputerString = null;
            }
        }
        private Computer _Computer;
        [DefaultValue(null)]
        public string ComputerString
        {
            get
            {
                // A resolved computer's current name wins over the stored string, so renaming the
                // Computer changes what is saved here.
                if (_Computer != null)
                    return _Computer.Name;
                return _ComputerString;
            }
            set
            {
                _ComputerString = value;
            }
        }
        private string _ComputerString;
        /// <summary>
        /// Runs after the whole profile has been loaded, so name lookups can find their targets.
        /// Each GetType call exists only to read a lazy property and make it resolve now. Loose
        /// references are resolved, each slot gets its back-pointer and character, and virtual
        /// files and mapped keys finish their own loading.
        /// </summary>
        public void DelayedLoad()
        {
            // The null test is itself a read of the getter; for KeyMaps and LaunchCharacterSets
            // that read builds the lists, and the getters never return null afterwards.
            if (KeyMaps != null)
                KeyMaps.GetType();
            if (Computer != null)
                Computer.GetType();
            if (LaunchCharacterSets != null)
                LaunchCharacterSets.GetType();
            if (RepeaterProfile != null)
                RepeaterProfile.GetType();
            if (WindowSnapperProfile != null)
                WindowSnapperProfile.GetType();
            if (WindowLayout != null)
                WindowLayout.Resolve();
            if (WoWMacroSets != null)
            {
                foreach (var m in WoWMacroSets)
                    m.Resolve();
            }
            if (CrypticMacroSets != null)
            {
                foreach (var m in CrypticMacroSets)
                    m.Resolve();
            }
            if (Slots != null)
            {
                foreach (var s in Slots)
                    s.DelayedLoad(this);
            }
            if (VirtualFileTargets != null)
            {
                foreach (var vf in VirtualFileTargets)
                    vf.DelayedLoad();
            }
            if (VirtualMappedKeys != null)
            {
                foreach (var vmk in VirtualMappedKeys)
                    vmk.DelayedLoad();
            }
            // The single-window check runs until it has completed once.
            // EnforceSingleWindowControlTested is set to true whatever the result, so a user who
            // later turns enforcement off is not overridden on the next load.
            if (!EnforceSingleWindowControlTested)
            {
                if (Slots != null)
                {
                    foreach (var slot in Slots)
                    {
                        // Any one slot whose character's game is reported by QSW42Generator as
                        // prohibiting multi-window control is enough to turn enforcement on. Slots
                        // without a character are skipped.
                        if (slot.Character != null && QSW42Generator.GameProhibitsMultipleWindowControl(slot.Character.KnownGame))
                        {
                            this.EnforceSingleWindowControl = true;
                            this.EnforceSingleWindowControlTested = true;
                        }
                    }
                }
                this.EnforceSingleWindowControlTested = true;
            }
        }

        /// <summary>
        /// Called when the profile deletes an object, so this set drops its references to it. Macro
        /// sets, menus and virtual files are matched through the Find methods, which compare by
        /// name or object. Key maps are matched by reference. A removed character only empties the
        /// first slot that holds it, and the slot stays in place so later slot numbers keep their
        /// position.
        /// </summary>
        public void ObjectRemoved(object o)
        {
            if (o is VirtualFile)
            {
                VirtualFileTarget vft = FindVirtualFileTarget((VirtualFile)o);
                if (vft != null)
                    VirtualFileTargets.Remove(vft);
            }
            else if (o is WoWMacroSet)
            {
                WoWMacroSetLooseRef wms = FindWoWMacroSet((WoWMacroSet)o);
                if (wms != null)
                    WoWMacroSets.Remove(wms);
            }
            else if (o is CrypticMacroSet)
            {
                CrypticMacroSetLooseRef macroSetRef = FindCrypticMacroSet((CrypticMacroSet)o);
                if (macroSetRef != null)
                    CrypticMacroSets.Remove(macroSetRef);
            }
            else if (o is Menu)
            {
                MenuInstance mi = FindMenu((Menu)o);
                if (mi != null)
                    MenuInstances.Remove(mi);
            }
            else if (o is KeyMap)
            {
                var km = o as KeyMap;
                // KeyMaps is never null when read, because its getter creates an empty list.
                if (KeyMaps.Contains(km))
                    KeyMaps.Remove(km);
            }
            else if (o is Character)
            {
                int s = FindCharacter((Character)o);
                // FindCharacter returns the first matching index or -1. If the same character sits
                // in several slots, only the first slot is cleared.
                if (s >= 0)
                    Slots[s].Character = null;
            }
            else if (o is WindowLayout)
            {
                if (this.WindowLayout != null)
                {
                    var wl = o as WindowLayout;
                    // The layout is matched by name, ignoring case, against the loose reference's
                    // string. Only the resolved object is cleared, and the reference itself stays
                    // in the set.
                    if (wl.Name.Equals(this.WindowLayout.WindowLayoutString, StringComparison.InvariantCultureIgnoreCase))
                        this.WindowLayout.WindowLayout = null;
                }
            }
            else if (o is ISBoxer_Toolkit.Configs.RepeaterProfile)
            {
                var rp = o as RepeaterProfile;
                // If this set has no repeater name, Equals(null) returns false and nothing
                // changes. On a match, the null assignment also clears the stored profile name.
                if (rp.Name.Equals(this.RepeaterProfile, StringComparison.InvariantCultureIgnoreCase))
                    this.RepeaterSettings = null;
            }
        }
        public string Name { get; set; }
        [DefaultValue(null)]
        public string Description { get; set; }
        [DefaultValue(false)]
        public bool DisableFPSIndicator { get; set; }
        [DefaultValue(false)]
        public bool DisableForceWindowed { get; set; }
        [DefaultValue(true)]
        public bool DisableVSync { get; set; }
        [DefaultValue(false)]
        public bool AutoMuteBackground { get; set; }
        [DefaultValue(false)]
        public bool EnforceSingleWindowControl { get; set; }
        [DefaultValue(false)]
        public bool EnforceSingleWindowControlTested { get; set; }
        /// <summary>
        /// Not serialized; it maps onto CursorClippingMode. Reading it gives true only for Off.
        /// Writing true sets Off, and writing false leaves the mode as it was, so this property
        /// cannot switch clipping back on.
        /// </summary>
        [XmlIgnore]
        public bool DisableCursorClipping
        {
            get
            {
                return CursorClippingMode == OnOffAllow.Off;
            }
            set
            {
                if (value)
                    CursorClippingMode = OnOffAllow.Off;
            }
        }

        [DefaultValue(OnOffAllow.Allow)]
        public OnOffAllow CursorClippingMode { get; set; }
        [DefaultValue(null)]
        public ISKeyCombo GUIToggleCombo { get; set; }
        [DefaultValue(null)]
        public ISKeyCombo ConsoleToggleCombo { get; set; }
        [DefaultValue(null)]
        public ISKeyCombo VideoFXFocusCombo { get; set; }
        [DefaultValue(false)]
        public bool UseConsoleToggleCombo { get; set; }
        [DefaultValue(false)]
        public bool DynamicLaunchMode { get; set; }
        [DefaultValue(1f)]
        public float LaunchDelay { get; set; }
        /// <summary>
        /// Position in this list is the slot number: index 0 is exported as "Slot 1", and a number
        /// in ResolveTarget is taken as index plus one.
        /// </summary>
        public List<Slot> Slots { get; set; }
        /// <summary>
        /// Counts every slot that is not a DxNothing character, including null slots and slots with
        /// no character. Together with DxNothingSlots it always adds up to Slots.Count; for
        /// example, three slots with one DxNothing character give 2 and 1.
        /// </summary>
        [XmlIgnore]
        public int NonDxNothingSlots
        {
            get
            {
                if(Slots == null)
                    return 0;
                int n = 0;
                foreach (var slot in Slots)
                {
                    if (slot == null || slot.Character == null || slot.Character.KnownGame != KnownGameEnum.DxNothing)
                        n++;
                }
                return n;
            }
        }
        /// <summary>
        /// Counts only slots that hold a character whose KnownGame is DxNothing. Null slots and
        /// empty slots are counted by NonDxNothingSlots instead.
        /// </summary>
        [XmlIgnore]
        public int DxNothingSlots
        {
            get
            {
                if (Slots == null)
                    return 0;
                int n = 0;
                foreach (var slot in Slots)
                {
                    if (slot != null && slot.Character != null && slot.Character.KnownGame == KnownGameEnum.DxNothing)
                        n++;
                }
                return n;
            }
        }

        [DefaultValue(true)]
        public bool LockForeground { get; set; }
        [DefaultValue(false)]
        public bool LockWindow { get; set; }
        [DefaultValue(false)]
        public bool DisableJambaTeamManagement { get; set; }
        /// <summary>
        /// Resolved lazily from the RepeaterProfile name and cached. While the cache is null, each
        /// read runs the lookup again, including when no name is set.
        /// </summary>
        [XmlIgnore]
        public RepeaterProfile RepeaterSettings
        {
            get
            {
                if (_RepeaterSettings == null)
                    _RepeaterSettings = Program.ToolkitProfile.FindRepeaterProfile(RepeaterProfile);
                return _RepeaterSettings;
            }
            set
            {
                _RepeaterSettings = value;
                if (value == null)
                    _RepeaterProfile = null;
            }
        }
        private RepeaterProfile _RepeaterSettings;
        [DefaultValue(null)]
        public string RepeaterProfile
        {
            get
            {
                if (_RepeaterSettings != null)
                    return _RepeaterSettings.Name;
                return _RepeaterProfile;
            }
            set
            {
                _RepeaterProfile = value;
            }
        }
        private string _RepeaterProfile;

        /// <summary>
        /// The object list is XmlIgnore; KeyMapStrings carries the names through XML. On first read
        /// each name is resolved in the profile. A name the profile does not know makes a new,
        /// empty KeyMap with that name, adds it to the profile, and uses it, so reading this
        /// property can change the profile.
        /// </summary>
        [XmlIgnore]
        public List<KeyMap> KeyMaps
        {
            get
            {
                if (_KeyMaps == null)
                {
                    _KeyMaps = new List<KeyMap>();
                    if (_KeyMapStrings != null)
                    {
                        foreach (string s in _KeyMapStrings)
                        {
                            var km = Program.ToolkitProfile.FindKeyMap(s);
                            if (km == null)
                            {
                                km = new KeyMap(){Name = s};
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
                _KeyMaps = value;
                if (value == null)
                    _KeyMapStrings = null;
            }
        }
        private List<KeyMap> _KeyMaps;
        /// <summary>
        /// Rebuilt from the resolved key maps on every read once they exist, so the names saved
        /// always follow the current KeyMap names. Before resolution, it returns the raw list that
        /// was loaded.
        /// </summary>
        public List<string> KeyMapStrings
        {
            get
            {
                if (_KeyMaps != null)
                {
                    _KeyMapStrings = new List<string>();
                    foreach (var km in _KeyMaps)
                        _KeyMapStrings.Add(km.Name);
                }
                return _KeyMapStrings;
            }
            set
            {
                _KeyMapStrings = value;
            }
        }
        private List<string> _KeyMapStrings;
        /// <summary>
        /// Selects how KeyMapWhiteOrBlackList is read in IsKeyMapAllowed and
        /// GenerateKeyMapWhiteListSettings; with None, the list is ignored.
        /// </summary>
        public RepeaterProfile.ListType KeyMapWhiteOrBlackListType { get; set; }
        public List<KeyMapLooseRef> KeyMapWhiteOrBlackList { get; set; }
        /// <summary>
        /// Resolved from ClickBarStrings in the same way as KeyMaps: an unknown name creates a new
        /// ClickBar in the profile, so every name survives resolution.
        /// </summary>
        [XmlIgnore]
        public List<ClickBar> ClickBars
        {
            get
            {
                if (_ClickBars == null)
                {
                    _ClickBars = new List<ClickBar>();
                    if (_ClickBarStrings != null)
                    {
                        foreach (string s in _ClickBarStrings)
                        {
                            var km = Program.ToolkitProfile.FindClickBar(s);
                            if (km == null)
                            {
                                km = new ClickBar() {Name = s};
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
        private List<ClickBar> _ClickBars;
        /// <summary>
        /// As with KeyMapStrings, the names come from the live ClickBar objects once they are
        /// resolved, so a rename is saved here.
        /// </summary>
        public List<string> ClickBarStrings
        {
            get
            {
                if (_ClickBars != null)
                {
                    _ClickBarStrings = new List<string>();
                    foreach (var km in _ClickBars)
                        _ClickBarStrings.Add(km.Name);
                }
                return _ClickBarStrings;
            }
            set
            {
                _ClickBarStrings = value;
            }
        }
        private List<string> _ClickBarStrings;

        /// <summary>
        /// With None, every key map is allowed. Otherwise the list is searched by reference for an
        /// entry whose KeyMap is this keymap. A black list allows a map when it was not found; a
        /// white list allows it only when found. For example, under WhiteList with a null or empty
        /// list, no key map is allowed.
        /// </summary>
        public bool IsKeyMapAllowed(KeyMap keymap)
        {
            bool found = false;
            if (KeyMapWhiteOrBlackListType == ISBoxer_Toolkit.Configs.RepeaterProfile.ListType.None)
                return true;
            if (KeyMapWhiteOrBlackList != null)
            {
                foreach (KeyMapLooseRef km in KeyMapWhiteOrBlackList)
                {
                    if (km.KeyMap == keymap)
                    {
                        found = true;
                        break;
                    }
                }
            }
            switch (KeyMapWhiteOrBlackListType)
            {
                case ISBoxer_Toolkit.Configs.RepeaterProfile.ListType.BlackList:
                    return (!found);
                case ISBoxer_Toolkit.Configs.RepeaterProfile.ListType.WhiteList:
                    return (found);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Matches by object reference to the VirtualFile, not by name. It returns the first target
        /// or null, and null also when the set has no targets list.
        /// </summary>
        public VirtualFileTarget FindVirtualFileTarget(VirtualFile vfile)
        {
            if (VirtualFileTargets == null)
                return null;
            foreach (VirtualFileTarget vf in VirtualFileTargets)
            {
                if (vf.VirtualFile == vfile)
                    return vf;
            }
            return null;
        }
        public List<VirtualFileTarget> VirtualFileTargets { get; set; }

        /// <summary>
        /// Both parts of the source must match: the key map and the mapped key. A virtual mapped
        /// key with no FromMappedKey is never returned.
        /// </summary>
        public VirtualMappedKey FindVirtualMappedKey(KeyMap keymap, MappedKey mappedkey)
        {
            if (VirtualMappedKeys == null)
                return null;
            foreach (VirtualMappedKey vmk in VirtualMappedKeys)
            {
                if (vmk.FromMappedKey != null && vmk.FromMappedKey.KeyMap == keymap && vmk.FromMappedKey != null && vmk.FromMappedKey.MappedKey == mappedkey)
                    return vmk;
            }
            return null;
        }
        public List<VirtualMappedKey> VirtualMappedKeys { get; set; }
        public List<VariableKeystrokeInstance> VariableKeystrokeInstances { get; set; }
        /// <summary>
        /// Lookup ignores case. A null or empty name returns null before the list is searched.
        /// </summary>
        public VariableKeystrokeInstance FindVariableKeystrokeInstance(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (VariableKeystrokeInstances == null)
                return null;
            foreach (VariableKeystrokeInstance vki in VariableKeystrokeInstances)
            {
                if (vki.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return vki;
            }
            return null;
        }

        public List<MenuInstance> MenuInstances { get; set; }
        /// <summary>
        /// Adds a copy of the given instance rather than the instance itself, so later edits to the
        /// argument do not reach this set. The copy is returned for the caller to use.
        /// </summary>
        public MenuInstance AddMenu(MenuInstance menu)
        {
            if (MenuInstances == null)
                MenuInstances = new List<MenuInstance>();
            MenuInstance li = new MenuInstance(menu);
            MenuInstances.Add(li);
            return li;
        }
        /// <summary>
        /// Removes only the first instance whose menu name equals the argument's, comparing with
        /// case. Returning right after Remove ends the foreach, so the enumerator is never advanced
        /// over the changed list, which would throw InvalidOperationException.
        /// </summary>
        public void RemoveMenu(MenuInstance menu)
        {
            if (MenuInstances == null)
                return;
            foreach (var mi in MenuInstances)
            {
                if (mi.MenuString == menu.MenuString)
                {
                    MenuInstances.Remove(mi);
                    return;
                }
            }
        }
        /// <summary>
        /// Wraps the menu in a new instance. Nothing stops a second instance of the same menu from
        /// being added.
        /// </summary>
        public MenuInstance AddMenu(Menu menu)
        {
            if (MenuInstances == null)
                MenuInstances = new List<MenuInstance>();
            MenuInstance li = new MenuInstance() { Menu = menu };
            MenuInstances.Add(li);
            return li;
        }
        public void RemoveMenu(Menu menu)
        {
            if (MenuInstances == null)
                return;
            foreach (var mi in MenuInstances)
            {
                if (mi.MenuString == menu.Name)
                {
                    MenuInstances.Remove(mi);
                    return;
                }
            }
        }
        /// <summary>
        /// Compares names ignoring case and skips null entries and unnamed ones. FindMenu below
        /// compares with exact case instead.
        /// </summary>
        public MenuInstance FindMenuInstance(string name)
        {
            if (MenuInstances == null)
                return null;
            foreach (MenuInstance menuInstance in MenuInstances)
            {
                if (menuInstance != null && menuInstance.MenuString != null && menuInstance.MenuString.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return menuInstance;
            }
            return null;
        }
        /// <summary>
        /// Matches the instance whose MenuString equals the menu's Name exactly, case included.
        /// ObjectRemoved uses it to find what to delete.
        /// </summary>
        public MenuInstance FindMenu(Menu menu)
        {
            if (MenuInstances == null)
                return null;
            foreach (MenuInstance menuInstance in MenuInstances)
            {
                if (menuInstance.MenuString == menu.Name)
                    return menuInstance;
            }
            return null;
        }

        public List<WoWMacroSetLooseRef> WoWMacroSets { get; set; }
        /// <summary>
        /// Matches the loose reference by its stored name string with exact case, not by the
        /// object.
        /// </summary>
        public WoWMacroSetLooseRef FindWoWMacroSet(WoWMacroSet wms)
        {
            if (WoWMacroSets == null)
                return null;
            foreach (WoWMacroSetLooseRef wmi in WoWMacroSets)
            {
                if (wmi.WoWMacroSetString == wms.Name)
                    return wmi;
            }
            return null;
        }

        public List<CrypticMacroSetLooseRef> CrypticMacroSets { get; set; }
        /// <summary>
        /// Same name match as FindWoWMacroSet: the first reference whose stored string equals the
        /// set's Name with exact case.
        /// </summary>
        public CrypticMacroSetLooseRef FindCrypticMacroSet(CrypticMacroSet macroSet)
        {
            if (CrypticMacroSets == null)
                return null;
            foreach (CrypticMacroSetLooseRef macroSetRef in CrypticMacroSets)
            {
                if (macroSetRef.CrypticMacroSetString == macroSet.Name)
                    return macroSetRef;
            }
            return null;
        }

        /// <summary>
        /// Built on each read by scanning every character set in the profile for one whose
        /// LaunchCharacterSets contains this set by reference. Reading it resolves the launch lists
        /// of all those sets.
        /// </summary>
        [XmlIgnore]
        public List<CharacterSet> ParentCharacterSets
        {
            get
            {
                var parents = new List<CharacterSet>();
                foreach(var cs in Program.ToolkitProfile.CharacterSets)
                {
                    if (cs.LaunchCharacterSets.Contains(this))
                        parents.Add(cs);
                }
                return parents;
            }
        }

        /// <summary>
        /// False when any slot across the linked group holds a WoW character with no server name,
        /// and true otherwise. Slots with no character and characters from other games do not
        /// affect the result.
        /// </summary>
        [XmlIgnore]
        public bool UseServerName
        {
            get
            {
                var foundSlots = LinkedCharacterSetSlots;
                if (foundSlots != null)
                {
                    foreach (var slot in foundSlots)
                    {
                        if (slot.Character != null && slot.Character.KnownGame == KnownGameEnum.WoW && string.IsNullOrEmpty(slot.Character.ServerName))
                            return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Finds the group this set launches with. With exactly one parent, the parent is the root;
        /// with none, or more than one, this set is the root. The root comes first, followed by its
        /// LaunchCharacterSets. For example, if A launches B and C, then B's group is A, B, C.
        /// </summary>
        [XmlIgnore]
        public List<CharacterSet> LinkedCharacterSets
        {
            get
            {
                var groupSets = new List<CharacterSet>();
                var parents = ParentCharacterSets;
                CharacterSet root = this;
                if (parents.Count == 1)
                    root = parents[0];
                groupSets.Add(root);
                foreach (var also in root.LaunchCharacterSets)
                    groupSets.Add(also);
                return groupSets;
            }
        }

        /// <summary>
        /// Joins the slots of every set in LinkedCharacterSets in group order, skipping sets with
        /// no slot list.
        /// </summary>
        [XmlIgnore]
        public List<CharacterSet.Slot> LinkedCharacterSetSlots
        {
            get
            {
                var foundSlots = new List<CharacterSet.Slot>();
                var groupSets = LinkedCharacterSets;
                foreach (var slotting in groupSets)
                {
                    if(slotting.Slots != null)
                    {
                        foreach (var slot in slotting.Slots)
                        {
                            foundSlots.Add(slot);
                        }
                    }
                }
                return foundSlots;
            }
        }

        /// <summary>
        /// Resolved from LaunchCharacterSetStrings on first read. Unlike KeyMaps, a name with no
        /// matching set is dropped rather than created, so unknown names are lost the next time the
        /// names are written back.
        /// </summary>
        [XmlIgnore]
        public List<CharacterSet> LaunchCharacterSets 
        {
            get
            {
                if (_LaunchCharacterSets == null)
                {
                    _LaunchCharacterSets = new List<CharacterSet>();
                    if (_LaunchCharacterSetStrings != null)
                    {
                        foreach (string s in _LaunchCharacterSetStrings)
                        {
                            var cs = Program.ToolkitProfile.FindCharacterSet(s);
                            if(cs != null)
                                _LaunchCharacterSets.Add(cs);
                        }
                    }
                }
                return _LaunchCharacterSets;
            }
            set
            {
                _LaunchCharacterSets = value;
                if (value == null)
                    _LaunchCharacterSetStrings = null;
            }
        }
        private List<CharacterSet> _LaunchCharacterSets;
        /// <summary>
        /// Once the set objects are resolved, the names are rebuilt from them on each read, so
        /// dropped or renamed sets show up in what is saved.
        /// </summary>
        public List<string> LaunchCharacterSetStrings
        {
            get
            {
                if (_LaunchCharacterSets != null)
                {
                    _LaunchCharacterSetStrings = new List<string>();
                    foreach (var cs in _LaunchCharacterSets)
                        _LaunchCharacterSetStrings.Add(cs.Name);
                }
                return _LaunchCharacterSetStrings;
            }
            set
            {
                _LaunchCharacterSetStrings = value;
            }
        }
        private List<string> _LaunchCharacterSetStrings;

        /// <summary>
        /// A public field, not a property, with a DefaultValue of null. Copy makes a deep copy
        /// through DeepCopy, and GenerateBaseSettings exports it only when it is complete.
        /// </summary>
        [DefaultValue(null)]
        public MappedKeyExecuteAction ExecuteOnLoad;

        [DefaultValue(null)]
        public WindowLayoutLooseRef WindowLayout { get; set; }

        /// <summary>
        /// Uses the same lazy pattern as RepeaterSettings: the object is XmlIgnore and resolved
        /// from WindowSnapperProfile; assigning null clears the name.
        /// </summary>
        [XmlIgnore]
        public WindowSnapperProfile WindowSnapperSettings
        {
            get
            {
                if (_WindowSnapperSettings == null)
                    _WindowSnapperSettings = Program.ToolkitProfile.FindWindowSnapperProfile(WindowSnapperProfile);
                return _WindowSnapperSettings;
            }
            set
            {
                _WindowSnapperSettings = value;
                if (value == null)
                    _WindowSnapperProfile = null;
            }
        }
        private WindowSnapperProfile _WindowSnapperSettings;
        [DefaultValue(null)]
        public string WindowSnapperProfile
        {
            get
            {
                if (_WindowSnapperSettings != null)
                    return _WindowSnapperSettings.Name;
                return _WindowSnapperProfile;
            }
            set
            {
                _WindowSnapperProfile = value;
            }
        }
        private string _WindowSnapperProfile;

        /// <summary>
        /// Returns the index of the first slot that holds this character by reference, or -1 when
        /// there is none or the set has no slots.
        /// </summary>
        public int FindCharacter(Character c)
        {
            if (Slots == null)
                return -1;
            for (int i = 0; i < Slots.Count; i++)
            {
                if (Slots[i].Character == c)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Turns a target word into slot entries. "all", "all other" and "self" each return every
        /// slot that holds a character. A number is 1-based, so "2" gives index 1, and an
        /// out-of-range number gives an empty list. Any other text matches character names,
        /// ignoring case, and then relay groups. The matches are case sensitive on the keywords.
        /// </summary>
        public List<CharacterInSlot> ResolveTarget(string target)
        {
            List<CharacterInSlot> targets = new List<CharacterInSlot>();
            int n;
            if (target == "all" || target == "all other" || target == "self")
            {
                for (n = 0; n < Slots.Count; n++)
                {
                    if (Slots[n].Character != null)
                        targets.Add(new CharacterInSlot() { Character = Slots[n].Character, Slot = n, CharacterSet = this });
                }
                return targets;
            }
            // Only reached for text that is not one of the three keywords. A successful parse
            // returns at once, so a character named "3" is never matched by name.
            if (Int32.TryParse(target, out n))
            {
                n -= 1;
                if(n >= 0 && n < Slots.Count && Slots[n].Character != null)
                    targets.Add(new CharacterInSlot() { Character = Slots[n].Character, Slot = n, CharacterSet = this });
                return targets;
            }
            for (n = 0; n < Slots.Count; n++)
            {
                var slot = Slots[n];
                if (slot.Character != null)
                {
                    var character = slot.Character;
                    if(target.Equals(character.Name, StringComparison.InvariantCultureIgnoreCase))
                        targets.Add(new CharacterInSlot(){Character = character, Slot = n, CharacterSet = this});
                }
            }
            // The "other " prefix is removed only for the relay group lookup; the name match above
            // used the full text.
            if(target.StartsWith("other "))
                target = target.Substring(6);
            var relayGroup = Program.ToolkitProfile.FindRelayGroup(target);
            if (relayGroup != null)
            {
                for (n = 0; n < Slots.Count; n++)
                {
                    var slot = Slots[n];
                    if (slot.Character != null)
                    {
                        var character = slot.Character;
                        // Each character that belongs to the named relay group is added in slot
                        // order, after any name matches found above.
                        if (character.RelayGroups != null && character.RelayGroups.Contains(relayGroup))
                            targets.Add(new CharacterInSlot() { Character = character, Slot = n, CharacterSet = this });
                    }
                }
            }
            return targets;
        }
        /// <summary>
        /// Writes one child Set per slot, named "Slot 1", "Slot 2" and so on. An empty slot throws
        /// InnerSpaceExportException and stops the whole export, leaving the slots before it
        /// already added.
        /// </summary>
        public void GenerateSlotSettings(Set set)
        {
            if (Slots != null)
            {
                Set slotsSet = new Set("Slots");
                set.Add(slotsSet);
                for (int i = 0; i < Slots.Count; i++)
                {
                    Set slotSet = new Set("Slot " + (i + 1).ToString());
                    slotsSet.Add(slotSet);
                    if (Slots[i].Character == null)
                        throw new InnerSpaceExportException("Character Set '" + this.Name + "' has no Character in " + slotSet.Name + "." + System.Environment.NewLine + System.Environment.NewLine + "Please make sure all Character Sets have all Slots assigned before exporting to Inner Space.");
                    Slots[i].GenerateInnerSpaceSettings(slotSet);
                }
            }
        }
        /// <summary>
        /// Checks that no two slots use the same FTL modifier combination. _UsedFTLModifiers is
        /// shared with GenerateAlsoLaunchSettings, so linked sets are checked against these slots
        /// as well. On the first clash the user is asked once per call whether to auto-fix. An
        /// auto-fix changes the slot's stored FTLModifiers. Slots with no modifiers are not checked
        /// or recorded.
        /// </summary>
        public void GenerateFTLSettings(Set set, ref List<string> _UsedFTLModifiers)
        {
            if (Slots != null)
            {
                bool? WantsToAutofix = null;
                foreach (var slot in Slots)
                {
                    if (slot.FTLModifiers != null && slot.FTLModifiers.Count > 0)
                    {
                        // Combinations are compared by their joined display string, so the order
                        // of the list is part of its identity.
                        string s = slot.FTLModifierString;
                        if (_UsedFTLModifiers.Contains(s))
                        {
                            if (!WantsToAutofix.HasValue)
                            {
                                switch (MessageBox.Show("Character Set '" + this.Name + "' has duplicate FTL Modifiers in use. Do you want ISBoxer to try to automatically fix this for you?", "Duplicate FTL Modifiers in use", MessageBoxButtons.YesNo))
                                {
                                    case DialogResult.Yes:
                                        WantsToAutofix = true;
                                        break;
                                    case DialogResult.No:
                                        WantsToAutofix = false;
                                        break;
                                }
                            }
                            if (WantsToAutofix.GetValueOrDefault(false))
                            {
                                // Tries candidates 0, 1, 2 and onward from GenerateFTLModifiers
                                // with right-hand keys, stopping at the first combination not yet
                                // used. Past candidate 25 the generator returns null, so at most
                                // 26 are tried even though the bound is 32.
                                for (int n = 0; n < 32; n++)
                                {
                                    List<FTLModifierEnum> FTLModifiers_New = Slot.GenerateFTLModifiers(n, true);
                                    if (FTLModifiers_New == null)
                                        break;
                                    string SNEW = Slot.GetFTLModifierString(FTLModifiers_New);
                                    if (!_UsedFTLModifiers.Contains(SNEW))
                                    {
                                        slot.FTLModifiers = FTLModifiers_New;
                                        break;
                                    }
                                }
                            }
                            // Read again because the auto-fix may have replaced the list. If the
                            // user declined or every candidate was taken, the string is still in
                            // use and export fails.
                            s = slot.FTLModifierString;
                            if (_UsedFTLModifiers.Contains(s))
                                throw new InnerSpaceExportException("Character Set '" + this.Name + "' has FTL Modifiers '" + s + "' selected in more than one Slot." + System.Environment.NewLine + System.Environment.NewLine + "Make sure the selected FTL Modifiers are not the same for any two Slots in your Character Set.");
                        }
                        _UsedFTLModifiers.Add(s);
                    }
                }
            }
        }
        /// <summary>
        /// The KeyMaps getter never returns null, so a "Key Maps" set is always written, empty when
        /// no maps are assigned. Each map is a Setting with an empty value, so only its name
        /// carries meaning.
        /// </summary>
        public void GenerateKeyMapSettings(Set set)
        {
            if (KeyMaps != null)
            {
                Set keyMapsSet = new Set("Key Maps");
                set.Add(keyMapsSet);
                foreach (KeyMap keyMap in KeyMaps)
                    keyMapsSet.Add(new Setting(keyMap.Name, ""));
            }
        }
        /// <summary>
        /// Each MenuInstance supplies its own Setting. No "Menus" set is written when MenuInstances
        /// is null.
        /// </summary>
        public void GenerateMenuSettings(Set set)
        {
            if (MenuInstances != null)
            {
                Set menusSet = new Set("Menus");
                set.Add(menusSet);
                foreach (MenuInstance menuInstance in MenuInstances)
                    menusSet.Add(menuInstance.GenerateInnerSpaceSetting());
            }
        }

        public void GenerateVariableKeystrokeSettings(Set set)
        {
            if (VariableKeystrokeInstances != null)
            {
                Set vkSet = new Set("Variable Keystrokes");
                set.Add(vkSet);
                foreach (VariableKeystrokeInstance vki in VariableKeystrokeInstances)
                    vkSet.Add(vki.GenerateInnerSpaceSetting());
            }
        }

        /// <summary>
        /// Each target becomes a Setting from the virtual file's name to the replacement filename.
        /// A target with no filename throws InnerSpaceExportException and aborts the export.
        /// </summary>
        public void GenerateVirtualFileSettings(Set set)
        {
            if (VirtualFileTargets != null)
            {
                Set vfSet = new Set("Virtual Files");
                set.Add(vfSet);
                foreach (VirtualFileTarget vf in VirtualFileTargets)
                {
                    if(string.IsNullOrEmpty(vf.Filename))
                        throw new InnerSpaceExportException("Character Set '" + this.Name + "' has no virtualized filename for Virtual File '" + vf.VirtualFileString + "'");
                    vfSet.Add(new Setting(vf.VirtualFileString, vf.Filename));
                }
            }
        }
        /// <summary>
        /// Only entries with both a source and a destination key are exported. The counter advances
        /// only for those, so if the second entry is incomplete, the third is written as "VMK #2".
        /// </summary>
        public void GenerateVirtualMappedKeySettings(Set set)
        {
            if (VirtualMappedKeys != null)
            {
                Set vmkSet = new Set("Virtual Mapped Keys");
                set.Add(vmkSet);
                int n = 1;
                foreach (VirtualMappedKey vmk in VirtualMappedKeys)
                {
                    if (vmk.FromMappedKey != null && vmk.ToMappedKey != null)
                    {
                        Setting vmkSetting = vmk.GetSetting();
                        vmkSetting.Name = "VMK #" + n.ToString();
                        vmkSet.Add(vmkSetting);
                        n++;
                    }
                }
            }
        }
        /// <summary>
        /// The set name takes the list type from the enum's ToString, for example "Key Maps
        /// BlackList". References whose key map did not resolve are skipped.
        /// </summary>
        public void GenerateKeyMapWhiteListSettings(Set set)
        {
            if (KeyMapWhiteOrBlackListType != ISBoxer_Toolkit.Configs.RepeaterProfile.ListType.None && KeyMapWhiteOrBlackList != null)
            {
                Set wlbSet = new Set("Key Maps " + KeyMapWhiteOrBlackListType.ToString());
                set.Add(wlbSet);
                foreach (KeyMapLooseRef kmk in KeyMapWhiteOrBlackList)
                {
                    if (kmk != null && kmk.KeyMap != null)
                        wlbSet.Add(new Setting(kmk.KeyMap.Name, ""));
                }
            }
        }
        public void GenerateClickBarSettings(Set set)
        {
            if (ClickBars != null)
            {
                Set clickBarSet = new Set("Click Bars");
                set.Add(clickBarSet);
                foreach (var clickBar in ClickBars)
                    clickBarSet.Add(new Setting(clickBar.Name, ""));
            }
        }
        /// <summary>
        /// Writes the set-level settings. LaunchDelay is exported in tenths as a truncated int, so
        /// 1 becomes 10 and 0.25 becomes 2. The repeater and computer names appear only when
        /// present. Disable Cursor Clipping and Enforce Single Window Control are written only when
        /// true, while the other flags are always written.
        /// </summary>
        public void GenerateBaseSettings(Set set)
        {
            if (!string.IsNullOrEmpty(RepeaterProfile))
                set.Add(new Setting("Repeater", RepeaterProfile));
            if (Computer != null)
                set.Add(new Setting("Computer", ComputerString));
            set.Add(new Setting("Launch Delay", (int)(LaunchDelay * 10)));
            set.Add(new Setting("Dynamic Launch Mode", DynamicLaunchMode));
            set.Add(new Setting("Lock Foreground", LockForeground));
            set.Add(new Setting("Auto Mute Background", AutoMuteBackground));
            set.Add(new Setting("Disable FPS Indicator", DisableFPSIndicator));
            set.Add(new Setting("Disable Force Windowed", DisableForceWindowed));
            set.Add(new Setting("Disable Vertical Sync", DisableVSync));
            if (DisableCursorClipping)
                set.Add(new Setting("Disable Cursor Clipping", DisableCursorClipping));
            set.Add(new Setting("Cursor Clipping Mode", CursorClippingMode.ToString()));
            if (EnforceSingleWindowControl)
                set.Add(new Setting("Enforce Single Window Control", EnforceSingleWindowControl));
            // IsNullOrIncomplete guards the call, so GetSetting is only asked for a complete
            // action. Its result is renamed to fit this set.
            if (!MappedKeyExecuteAction.IsNullOrIncomplete(ExecuteOnLoad))
            {
                var settings = ExecuteOnLoad.GetSetting(1, null, null, null, null);
                settings.Name = "Execute On Load";
                set.Add(settings);
            }
            // A present but invalid console combo, or an absent one while UseConsoleToggleCombo is
            // on, exports an empty hotkey value. With no combo and the flag off, nothing is
            // written.
            if (ConsoleToggleCombo != null)
            {
                if(ConsoleToggleCombo.IsValid)
                    set.Add(new Setting("Console Toggle Hotkey", ConsoleToggleCombo.NumericCombo));
                else
                    set.Add(new Setting("Console Toggle Hotkey", ""));
            }
            else if (UseConsoleToggleCombo)
            {
                set.Add(new Setting("Console Toggle Hotkey", ""));
            }
            if (!ISKeyCombo.IsNullOrInvalid(GUIToggleCombo))
                set.Add(new Setting("GUI Toggle Hotkey", GUIToggleCombo.NumericCombo));
            if (!ISKeyCombo.IsNullOrInvalid(VideoFXFocusCombo))
                set.Add(new Setting("Video FX Focus Hotkey", VideoFXFocusCombo.NumericCombo));
            // The layout is checked against this set through Validate before its name is written,
            // and only when the loose reference has resolved to a layout.
            if (WindowLayout != null && WindowLayout.WindowLayout != null)
            {
                WindowLayout.WindowLayout.Validate(this);
                set.Add(new Setting("Window Layout", WindowLayout.WindowLayoutString));
            }
        }
        /// <summary>
        /// Lists the other sets this one launches and checks that each runs on its own computer:
        /// the same computer as this set, or as an earlier linked set, throws. Two sets whose
        /// Computer is null compare equal, so they also throw. The slots of every linked set then
        /// go through the same FTL duplicate check as GenerateFTLSettings, sharing
        /// _UsedFTLModifiers.
        /// </summary>
        public void GenerateAlsoLaunchSettings(Set set, ref List<string> _UsedFTLModifiers)
        {
            if (LaunchCharacterSets != null)
            {
                bool? WantsToAutofix = null;
                List<Computer> usedComputers = new List<Computer>();
                Set overSet = new Set("Launch Other Character Sets");
                set.Add(overSet);
                foreach (var cs in LaunchCharacterSets)
                {
                    // This set is skipped if it appears in its own launch list, so it is not
                    // checked against itself.
                    if (cs != this)
                    {
                        if (cs.Computer == this.Computer)
                            throw new InnerSpaceExportException("Character Set '" + this.Name + "' is configured to also launch '" + cs.Name + "', but on the same Computer!" + System.Environment.NewLine + System.Environment.NewLine + "Please make sure each Character Set linked to '" + this.Name + "' is on a different Computer.");
                        if(usedComputers.Contains(cs.Computer))
                            throw new InnerSpaceExportException("Character Set '" + this.Name + "' is configured to also launch '" + cs.Name + "', but on the same Computer as another linked Character Set!" + System.Environment.NewLine + System.Environment.NewLine + "Please make sure each Character Set linked to '" + this.Name + "' is on a different Computer.");
                        usedComputers.Add(cs.Computer);
                        overSet.Add(new Setting(cs.Name, ""));
                        if (cs.Slots != null)
                        {
                            foreach (var slot in cs.Slots)
                            {
                                if (slot.FTLModifiers != null && slot.FTLModifiers.Count > 0)
                                {
                                    string s = slot.FTLModifierString;
                                    if (_UsedFTLModifiers.Contains(s))
                                    {
                                        if (!WantsToAutofix.HasValue)
                                        {
                                            switch (MessageBox.Show("Character Set '" + this.Name + "' has duplicate FTL Modifiers in use in its linked Character Sets. Do you want ISBoxer to try to automatically fix this for you?", "Duplicate FTL Modifiers in use", MessageBoxButtons.YesNo))
                                            {
                                                case DialogResult.Yes:
                                                    WantsToAutofix = true;
                                                    break;
                                                case DialogResult.No:
                                                    WantsToAutofix = false;
                                                    break;
                                            }
                                        }
                                        if (WantsToAutofix.GetValueOrDefault(false))
                                        {
                                            // Same candidate search as in GenerateFTLSettings; the
                                            // first free combination replaces the linked slot's
                                            // modifiers in its own character set.
                                            for (int n = 0; n < 32; n++)
                                            {
                                                List<FTLModifierEnum> FTLModifiers_New = Slot.GenerateFTLModifiers(n, true);
                                                if (FTLModifiers_New == null)
                                                    break;
                                                string SNEW = Slot.GetFTLModifierString(FTLModifiers_New);
                                                if (!_UsedFTLModifiers.Contains(SNEW))
                                                {
                                                    slot.FTLModifiers = FTLModifiers_New;
                                                    break;
                                                }
                                            }
                                        }
                                        s = slot.FTLModifierString;
                                        if (_UsedFTLModifiers.Contains(s))
                                            throw new InnerSpaceExportException("Character Set '" + this.Name + "' has FTL Modifiers '" + s + "' selected in its linked Character Sets." + System.Environment.NewLine + System.Environment.NewLine + "Make sure the selected FTL Modifiers are not the same for any two Slots in your linked Character Sets (alternatively, uncheck FTL Modifiers if you are not using them).");
                                    }
                                    _UsedFTLModifiers.Add(s);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Export order matters: base settings first, then slots and the listed sections, and the
        /// FTL checks last. Any InnerSpaceExportException stops the export with the Set only partly
        /// built. A fresh _UsedFTLModifiers list starts with this set's slots and then collects
        /// those of the linked sets.
        /// </summary>
        public Set GenerateInnerSpaceSettings()
        {
            Set set = new Set(Name);
            GenerateBaseSettings(set);
            GenerateSlotSettings(set);
            GenerateKeyMapSettings(set);
            GenerateMenuSettings(set);
            GenerateKeyMapWhiteListSettings(set);
            GenerateClickBarSettings(set);
            GenerateVirtualFileSettings(set);
            GenerateVirtualMappedKeySettings(set);
            GenerateVariableKeystrokeSettings(set);
            List<string> _UsedFTLModifiers = new List<string>();
            GenerateFTLSettings(set, ref _UsedFTLModifiers);
            GenerateAlsoLaunchSettings(set, ref _UsedFTLModifiers);
            return set;
        }
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// One window in the set: the character it runs and its per-window launch options.
        /// CharacterSet is an XmlIgnore back-pointer, which DelayedLoad and Import set again after
        /// loading or adding a slot.
        /// </summary>
        public class Slot : IVariableKeystrokeInstances
        {
            public enum SwitchToEffectTypes
            {
                None,
                OnHotkey,
                OnFocus
            }
            /// <summary>
            /// Defaults of 60 FPS in the foreground and 30 in the background, a global switch
            /// hotkey and no switch effect.
            /// </summary>
            public Slot()
            {
                this.EffectType = SwitchToEffectTypes.None;
                this.BackgroundMaxFPS = 30;
                this.ForegroundMaxFPS = 60;
                this.VariableKeystrokeInstances = new List<VariableKeystrokeInstance>();
                this.SwitchToComboIsGlobal = true;
            }
            /// <summary>
            /// Runs the defaults above and then sets the owner.
            /// </summary>
            public Slot(CharacterSet cset) : this()
            {
                this.CharacterSet = cset;
            }
            /// <summary>
            /// Does not chain to the default constructor. If copyfrom is null, the fields keep type
            /// defaults: 0 FPS, a non-global hotkey and a null keystroke list.
            /// </summary>
            public Slot(Slot copyfrom)
            {
                Copy(copyfrom);
            }
            private void Copy(Slot copyfrom)
            {
                if (copyfrom == null)
                    return;
                // The owner is copied as well, so callers that place the copy in another set must
                // reset CharacterSet, as CharacterSet.Copy does.
                this.CharacterSet = copyfrom.CharacterSet;
                this.SwitchToComboIsGlobal = copyfrom.SwitchToComboIsGlobal;
                this.ForegroundMaxFPS = copyfrom.ForegroundMaxFPS;
                this.BackgroundMaxFPS = copyfrom.BackgroundMaxFPS;
                // Character is shared, not copied; both slots point at the same Character object.
                this.Character = copyfrom.Character;
                this.EffectType = copyfrom.EffectType;
                this.GenerateFocusTargetMacro = copyfrom.GenerateFocusTargetMacro;
                this.GenerateFollowMacro = copyfrom.GenerateFollowMacro;
                this.GenerateFollowEnablesJambaStrobing = copyfrom.GenerateFollowEnablesJambaStrobing;
                this.LoadTwitch = copyfrom.LoadTwitch;
                this.LoadOBSRemote = copyfrom.LoadOBSRemote;
                this.WindowTitle = copyfrom.WindowTitle;
                if (copyfrom.TwitchConfig != null)
                    this.TwitchConfig = new TwitchStreamingConfiguration(copyfrom.TwitchConfig);
                else
                    this.TwitchConfig = null;
                if (copyfrom.SwitchToCombo != null)
                    this.SwitchToCombo = new ISKeyCombo(copyfrom.SwitchToCombo);
                else
                    this.SwitchToCombo = null;
                if (copyfrom.SwitchToEffect != null)
                    this.SwitchToEffect = new FullISKeyCombo(copyfrom.SwitchToEffect);
                else
                    this.SwitchToEffect = null;
                this.SwitchToKeyMapString = copyfrom.SwitchToKeyMapString;
                this.SwitchToMappedKeyString = copyfrom.SwitchToMappedKeyString;
                if (copyfrom.CPUCores != null)
                {
                    this.CPUCores = new List<uint>();
                    foreach (uint b in copyfrom.CPUCores)
                        this.CPUCores.Add(b);
                }
                else
                    this.CPUCores = null;
                if (copyfrom.FTLModifiers != null)
                {
                    this.FTLModifiers = new List<FTLModifierEnum>();
                    foreach (FTLModifierEnum b in copyfrom.FTLModifiers)
                        this.FTLModifiers.Add(b);
                }
                else
                    this.FTLModifiers = null;
                this.VariableKeystrokeInstances = new List<VariableKeystrokeInstance>();
                if (copyfrom.VariableKeystrokeInstances != null)
                {
                    foreach (var vki in copyfrom.VariableKeystrokeInstances)
                        this.VariableKeystrokeInstances.Add(new VariableKeystrokeInstance(vki));
                }
            }
            /// <summary>
            /// nSlot is 0-based. Slots 0 to 8 get Ctrl+Alt plus the digit nSlot+1, so slot 0 gets
            /// Ctrl+Alt+1. From index 9 on there is no single digit left, and the combo is "NONE".
            /// When the keyboard has AltGr, or the caller forces it, every slot gets "NONE" instead
            /// of Ctrl+Alt.
            /// </summary>
            public void AssignDefaultHotkey(int nSlot, bool force_hasaltgr)
            {
                if (nSlot < 9)
                {
                    if (ISKey.HasAltGr || force_hasaltgr)
                        this.SwitchToCombo = new ISKeyCombo("NONE");
                    else
                        this.SwitchToCombo = new ISKeyCombo(ISKeyCombo.ModifierKeys.Ctrl | ISKeyCombo.ModifierKeys.Alt, (nSlot + 1).ToString());
                }
                else
                    this.SwitchToCombo = new ISKeyCombo("NONE");
                this.SwitchToComboIsGlobal = true;
            }
            /// <summary>
            /// Called from CharacterSet.DelayedLoad. It restores the back-pointer and reads
            /// Character so its lazy lookup resolves now.
            /// </summary>
            public void DelayedLoad(CharacterSet cset)
            {
                this.CharacterSet = cset;
                if (this.Character != null)
                    this.Character.GetType();
            }
            [XmlIgnore]
            public CharacterSet CharacterSet { get; set; }
            /// <summary>
            /// Resolved by name from the profile on first read, as CharacterSet.Computer is.
            /// Assigning null also clears the stored name.
            /// </summary>
            [XmlIgnore]
            public Character Character
            {
                get
                {
                    if (_Character == null && _CharacterString != null)
                        _Character = Program.ToolkitProfile.FindCharacter(_CharacterString);
                    return _Character;
                }
                set
                {
                    _Character = value;
                    if (value == null)
                        _CharacterString = null;
                }
            }
            /// <summary>
            /// The serialized form of the character. A resolved character's current name wins, so a
            /// rename is saved through it.
            /// </summary>
            public string CharacterString
            {
                get
                {
                    if (_Character != null)
                        return _Character.Name;
                    return _CharacterString;
                }
                set
                {
                    _CharacterString = value;
                }
            }
            private Character _Character;
            private string _CharacterString;
            /// <summary>
            /// Plain public fields, exported as "Foreground Max FPS" and "Background Max FPS" with
            /// no range check here.
            /// </summary>
            public int ForegroundMaxFPS;
            public int BackgroundMaxFPS;
            public ISKeyCombo SwitchToCombo { get; set; }
            [DefaultValue(true)]
            public bool SwitchToComboIsGlobal { get; set; }
            public SwitchToEffectTypes EffectType { get; set; }
            public FullISKeyCombo SwitchToEffect { get; set; }
            [DefaultValue(false)]
            public bool GenerateFocusTargetMacro { get; set; }
            [DefaultValue(false)]
            public bool GenerateFollowMacro { get; set; }
            [DefaultValue(false)]
            public bool GenerateFollowEnablesJambaStrobing { get; set; }
            [DefaultValue(false)]
            public bool LoadOBSRemote { get; set; }
            [DefaultValue(false)]
            public bool LoadTwitch { get; set; }
            public TwitchStreamingConfiguration TwitchConfig { get; set; }
            [DefaultValue(null)]
            public string WindowTitle { get; set; }
            [DefaultValue(null)]
            public string SwitchToKeyMapString { get; set; }
            [DefaultValue(null)]
            public string SwitchToMappedKeyString { get; set; }
            public List<FTLModifierEnum> FTLModifiers { get; set; }
            /// <summary>
            /// Gives the nSlot-th modifier combination in a fixed table. With right-hand keys there
            /// are 26 entries, 0 to 25; without them there are 7, 0 to 6. Any other index returns
            /// null, which the auto-fix loops treat as the end of the table. The order in which
            /// keys are added sets the order of the exported string; for example, entry 9 gives
            /// LAlt, LCtrl, LShift.
            /// </summary>
            public static List<FTLModifierEnum> GenerateFTLModifiers(int nSlot, bool use_right)
            {
                List<FTLModifierEnum> FTLMs = new List<FTLModifierEnum>();
                if (use_right)
                {
                    switch (nSlot)
                    {
                        case 0:
                            FTLMs.Add(FTLModifierEnum.LShift);
                            break;
                        case 1:
                            FTLMs.Add(FTLModifierEnum.RShift);
                            break;
                        case 2:
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 3:
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 4:
                            FTLMs.Add(FTLModifierEnum.LShift);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 5:
                            FTLMs.Add(FTLModifierEnum.LShift);
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 6:
                            FTLMs.Add(FTLModifierEnum.RShift);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 7:
                            FTLMs.Add(FTLModifierEnum.RShift);
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 8:
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 9:
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            FTLMs.Add(FTLModifierEnum.LShift);
                            break;
                        case 10:
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            FTLMs.Add(FTLModifierEnum.RShift);
                            break;
                        case 11:
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            break;
                        case 12:
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            FTLMs.Add(FTLModifierEnum.LShift);
                            break;
                        case 13:
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            FTLMs.Add(FTLModifierEnum.RShift);
                            break;
                        case 14:
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 15:
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            FTLMs.Add(FTLModifierEnum.LShift);
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 16:
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            FTLMs.Add(FTLModifierEnum.RShift);
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 17:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            break;
                        case 18:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            FTLMs.Add(FTLModifierEnum.LShift);
                            break;
                        case 19:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            FTLMs.Add(FTLModifierEnum.RShift);
                            break;
                        case 20:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 21:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            break;
                        case 22:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            FTLMs.Add(FTLModifierEnum.LShift);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 23:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            FTLMs.Add(FTLModifierEnum.RShift);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 24:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            FTLMs.Add(FTLModifierEnum.LShift);
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            break;
                        case 25:
                            FTLMs.Add(FTLModifierEnum.RAlt);
                            FTLMs.Add(FTLModifierEnum.RShift);
                            FTLMs.Add(FTLModifierEnum.RCtrl);
                            break;
                        default:
                            return null;
                    }
                }
                else
                {
                    switch (nSlot)
                    {
                        case 0:
                            FTLMs.Add(FTLModifierEnum.LShift);
                            break;
                        case 1:
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 2:
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 3:
                            FTLMs.Add(FTLModifierEnum.LShift);
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 4:
                            FTLMs.Add(FTLModifierEnum.LShift);
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            break;
                        case 5:
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            break;
                        case 6:
                            FTLMs.Add(FTLModifierEnum.LCtrl);
                            FTLMs.Add(FTLModifierEnum.LAlt);
                            FTLMs.Add(FTLModifierEnum.LShift);
                            break;
                        default:
                            return null;
                    }
                }
                return FTLMs;
            }
            public List<uint> CPUCores { get; set; }
            /// <summary>
            /// Lists every core number from 1 to the computer's processor count, or to this
            /// machine's count when no computer is known, each marked on or off. With 4 processors
            /// and CPUCores {1, 3}, it gives "1 on 2 off 3 on 4 off". If no listed core falls in
            /// that range, or CPUCores is null, the result is empty.
            /// </summary>
            [XmlIgnore]
            public string CPUCoresString
            {
                get
                {
                    string s = string.Empty;
                    if (CPUCores != null)
                    {
                        bool found = false;
                        int n;
                        n = Environment.ProcessorCount;
                        if (this.CharacterSet != null && this.CharacterSet.Computer != null)
                            n = this.CharacterSet.Computer.ProcessorCount;
                        for (int i = 0; i < n; i++)
                        {
                            uint cpu = (uint)i + 1;
                            if (!string.IsNullOrEmpty(s))
                                s += " ";
                            if (CPUCores.Contains(cpu))
                            {
                                found = true;
                                s += cpu.ToString() + " on";
                            }
                            else
                            {
                                s += cpu.ToString() + " off";
                            }
                        }
                        if (!found)
                            return string.Empty;
                    }
                    return s;
                }
            }
            /// <summary>
            /// Joins a fixed number for each modifier with "+", in list order; for example [LShift,
            /// LCtrl] gives "160+162". Slot export uses this numeric form, and a null or empty list
            /// gives an empty string.
            /// </summary>
            public static string GetFTLModifierNumericString(List<FTLModifierEnum> FTLModifiers)
            {
                string s = string.Empty;
                if (FTLModifiers != null)
                {
                    foreach (var ftlm in FTLModifiers)
                    {
                        switch (ftlm)
                        {
                            case FTLModifierEnum.LAlt:
                                if (s != string.Empty)
                                    s += "+";
                                s += 164.ToString();
                                break;
                            case FTLModifierEnum.LCtrl:
                                if (s != string.Empty)
                                    s += "+";
                                s += 162.ToString();
                                break;
                            case FTLModifierEnum.LShift:
                                if (s != string.Empty)
                                    s += "+";
                                s += 160.ToString();
                                break;
                            case FTLModifierEnum.RAlt:
                                if (s != string.Empty)
                                    s += "+";
                                s += 165.ToString();
                                break;
                            case FTLModifierEnum.RCtrl:
                                if (s != string.Empty)
                                    s += "+";
                                s += 163.ToString();
                                break;
                            case FTLModifierEnum.RShift:
                                if (s != string.Empty)
                                    s += "+";
                                s += 161.ToString();
                                break;
                        }
                    }
                }
                return s;
            }
            /// <summary>
            /// Same join as the numeric form but with ISKey's key names. The export methods use
            /// this string to compare combinations for duplicates.
            /// </summary>
            public static string GetFTLModifierString(List<FTLModifierEnum> FTLModifiers)
            {
                string s = string.Empty;
                if (FTLModifiers != null)
                {
                    foreach (var ftlm in FTLModifiers)
                    {
                        switch (ftlm)
                        {
                            case FTLModifierEnum.LAlt:
                                if (s != string.Empty)
                                    s += "+";
                                s += ISKey.Alt;
                                break;
                            case FTLModifierEnum.LCtrl:
                                if (s != string.Empty)
                                    s += "+";
                                s += ISKey.Ctrl;
                                break;
                            case FTLModifierEnum.LShift:
                                if (s != string.Empty)
                                    s += "+";
                                s += ISKey.Shift;
                                break;
                            case FTLModifierEnum.RAlt:
                                if (s != string.Empty)
                                    s += "+";
                                s += ISKey.RightAlt;
                                break;
                            case FTLModifierEnum.RCtrl:
                                if (s != string.Empty)
                                    s += "+";
                                s += ISKey.RightCtrl;
                                break;
                            case FTLModifierEnum.RShift:
                                if (s != string.Empty)
                                    s += "+";
                                s += ISKey.RightShift;
                                break;
                        }
                    }
                }
                return s;
            }
            [XmlIgnore]
            public string FTLModifierString
            {
                get
                {
                    return GetFTLModifierString(FTLModifiers);
                }
            }
            [XmlIgnore]
            public string FTLModifierNumericString
            {
                get
                {
                    return GetFTLModifierNumericString(FTLModifiers);
                }
            }
            /// <summary>
            /// Always writes the character name, CPU Cores (possibly empty) and both FPS limits.
            /// FTL modifiers and window title are written only when non-empty, and the Twitch
            /// subsection only when LoadTwitch is on and a config exists.
            /// </summary>
            public void GenerateInnerSpaceSettings(Set set)
            {
                set.Add(new Setting("Character", this.CharacterString));
                set.Add(new Setting("CPU Cores", CPUCoresString));
                string ftlms = FTLModifierNumericString;
                if (!string.IsNullOrEmpty(ftlms))
                    set.Add(new Setting("FTL Modifiers", ftlms));
                if (!string.IsNullOrEmpty(WindowTitle))
                    set.Add(new Setting("Window Title", WindowTitle));
                if (LoadTwitch)
                {
                    set.Add(new Setting("Load Twitch", LoadTwitch));
                    if (TwitchConfig != null)
                    {
                        Set twitchSettings = new Set("Twitch");
                        TwitchConfig.GenerateInnerSpaceSettings(twitchSettings);
                        set.Add(twitchSettings);
                    }
                }
                if (LoadOBSRemote)
                {
                    set.Add(new Setting("Load OBSRemote", LoadOBSRemote));
                }
                set.Add(new Setting("Foreground Max FPS", ForegroundMaxFPS));
                set.Add(new Setting("Background Max FPS", BackgroundMaxFPS));
                // A global hotkey is exported in text form from Combo, a non-global one as
                // NumericCombo. A missing or invalid combo is written as "NONE" and non-global,
                // whatever SwitchToComboIsGlobal holds.
                if (!ISKeyCombo.IsNullOrInvalid(SwitchToCombo))
                {
                    if (SwitchToComboIsGlobal)
                    {
                        set.Add(new Setting("Switch To Hotkey", SwitchToCombo.Combo));
                        set.Add(new Setting("Switch To Hotkey is Global", SwitchToComboIsGlobal));
                    }
                    else
                    {
                        set.Add(new Setting("Switch To Hotkey", SwitchToCombo.NumericCombo));
                        set.Add(new Setting("Switch To Hotkey is Global", SwitchToComboIsGlobal));
                    }
                }
                else
                {
                    set.Add(new Setting("Switch To Hotkey", "NONE"));
                    set.Add(new Setting("Switch To Hotkey is Global", false));
                }
                // A valid effect combo takes precedence. Without one, the effect is exported as a
                // key map and mapped key pair, and only when both names are set; otherwise no
                // effect settings are written at all.
                if(EffectType != SwitchToEffectTypes.None)
                {
                    if (!FullISKeyCombo.IsNullOrInvalid(SwitchToEffect))
                    {
                        set.Add(new Setting("Switch To Effect", SwitchToEffect.NumericCombo));
                        set.Add(new Setting("Switch To Effect Type", EffectType.ToString()));
                    }
                    else if (!string.IsNullOrEmpty(SwitchToKeyMapString) && !string.IsNullOrEmpty(SwitchToMappedKeyString))
                    {
                        set.Add(new Setting("Switch To Effect Type", EffectType.ToString()));
                        set.Add(new Setting("Switch To Effect Key Map", SwitchToKeyMapString));
                        set.Add(new Setting("Switch To Effect Mapped Key", SwitchToMappedKeyString));
                    }
                }
                if (VariableKeystrokeInstances != null)
                {
                    Set vkSet = new Set("Variable Keystrokes");
                    set.Add(vkSet);
                    foreach (VariableKeystrokeInstance vki in VariableKeystrokeInstances)
                        vkSet.Add(vki.GenerateInnerSpaceSetting());
                }
            }
            public List<VariableKeystrokeInstance> VariableKeystrokeInstances { get; set; }
            /// <summary>
            /// Works as the set-level lookup does: ignores case, and returns null for an empty name
            /// or a missing list.
            /// </summary>
            public VariableKeystrokeInstance FindVariableKeystrokeInstance(string name)
            {
                if (string.IsNullOrEmpty(name))
                    return null;
                if (VariableKeystrokeInstances == null)
                    return null;
                foreach (VariableKeystrokeInstance vki in VariableKeystrokeInstances)
                {
                    if (vki.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                        return vki;
                }
                return null;
            }
        }
        /// <summary>
        /// Wraps this set in a Box and returns Box's result for the file write.
        /// </summary>
        public bool Store(string filename)
        {
            return Box.BoxObject(this).Store(filename);
        }

        /// <summary>
        /// Adds the imported set under a free name. Each Rename changes the name and loops back to
        /// check again. Replace copies this set into the existing one and returns the existing
        /// object, so references to it stay valid. Skip returns null, and Stop returns null with
        /// stop set. Any other resolution shows the dialog again.
        /// </summary>
        public CharacterSet OnImported(out bool stop)
        {
            stop = false;
            while (true)
            {
                CharacterSet current = Program.ToolkitProfile.FindCharacterSet(this.Name);
                if (current == null)
                {
                    Program.ToolkitProfile.CharacterSets.Add(this);
                    return this;
                }
                using (ImportConflict ic = new ImportConflict(Localizers.Terms.CharacterSet, this.Name))
                {
                ic.ShowDialog();
                switch(ic.Resolution)
                {
                    case ImportConflict.ImportResolution.Rename:
                        this.Name = ic.NewName;
                        break;
                    case ImportConflict.ImportResolution.Replace:
                        current.Copy(this);
                        return current;
                    case ImportConflict.ImportResolution.Skip:
                        return null;
                    case ImportConflict.ImportResolution.Stop:
                        stop = true;
                        return null;
                }
                }
            }
        }
        /// <summary>
        /// Same loop as the overload above, but reports only whether importing should go on: Stop
        /// gives false, while Replace and Skip give true.
        /// </summary>
        public bool OnImported()
        {
            while (true)
            {
                CharacterSet current = Program.ToolkitProfile.FindCharacterSet(this.Name);
                if (current == null)
                {
                    Program.ToolkitProfile.CharacterSets.Add(this);
                    return true;
                }
                using (ImportConflict ic = new ImportConflict(Localizers.Terms.CharacterSet, this.Name))
                {
                ic.ShowDialog();
                switch (ic.Resolution)
                {
                    case ImportConflict.ImportResolution.Rename:
                        this.Name = ic.NewName;
                        break;
                    case ImportConflict.ImportResolution.Replace:
                        current.Copy(this);
                        return true;
                    case ImportConflict.ImportResolution.Skip:
                        return true;
                    case ImportConflict.ImportResolution.Stop:
                        return false;
                }
                }
            }
        }

        /// <summary>
        /// Characters in slot order, skipping empty slots. A character placed in two slots appears
        /// twice.
        /// </summary>
        public List<Character> GetCharacterList()
        {
            List<Character> list = new List<Character>();
            if (this.Slots != null)
            {
                foreach (var s in this.Slots)
                {
                    if(s.Character != null)
                        list.Add(s.Character);
                }
            }
            return list;
        }
        /// <summary>
        /// A null list counts as success. The loop stops at the first slot whose import fails.
        /// </summary>
        public bool Import(List<Slot> list)
        {
            if (list == null)
                return true;
            foreach (var s in list)
            {
                if (!Import(s))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Appends the slot even when its character is already in this set; in that case the
        /// incoming slot's character is cleared so no character holds two slots. Setting Character
        /// to null also nulls the name, so the empty string set just before does not last. Always
        /// returns true.
        /// </summary>
        public bool Import(Slot s)
        {
            if (this.Slots == null)
                this.Slots = new List<Slot>();
            foreach(var slot in this.Slots)
            {
                if (s.CharacterString == slot.CharacterString)
                {
                    s.CharacterString = string.Empty;
                    s.Character = null;
                    break;
                }
            }
            this.Slots.Add(s);
            s.CharacterSet = this;
            return true;
        }
        /// <summary>
        /// Only a boxed list of slots or a single slot is handled. Any other boxed type is ignored
        /// and reported as success.
        /// </summary>
        public bool Import(Box box)
        {
            Type t = box.Type;
            if (t == typeof(List<Slot>))
            {
                List<Slot> listToImport = box.UnboxObject<List<Slot>>();
                return Import(listToImport);
            }
            else if (t == typeof(Slot))
            {
                Slot slotToImport = box.UnboxObject<Slot>();
                return Import(slotToImport);
            }
            return true;
        }

        /// <summary>
        /// Rejects empty names, names with a control character from 1 to 31, names made only of
        /// digits, and names with any of the listed path or wildcard characters. The flag starts
        /// true and turns false at the first non-digit, so "123" is rejected while "123a" passes.
        /// </summary>
        public static bool IsValidName(string name)
        {
            if (name.Length < 1)
                return false;
            bool hasNonNumeric = true;
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c >= 1 && c <= 31)
                    return false;
                if (c < '0' || c > '9')
                    hasNonNumeric = false;
            }
            if (hasNonNumeric)
                return false;
            if (name.IndexOfAny(new char[] { '\\', '/', '*', ':', '?', '"', '<', '>', '|' }) >= 0)
                return false;
            return true;
        }
    }
}
