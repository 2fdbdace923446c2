/*
 * Gathers many kinds of config objects under one XML-serializable root, with each kind in its own
 * list. Each list is written as flat repeated elements under the given names. AddObject sorts an
 * untyped object into the right list by its runtime type. Each Add overload creates its list on
 * first use, so kinds that are never added stay null and produce no elements on serialization.
 */
using System;
using System.Collections.Generic;

using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Utils;


using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs
{
    // This class provides a container for the toolkit's config entities and the config bits.
    // It is only used for serializing purposes, it's much easier to deal with the various configuration objects seperatly.

    public class VariousObjects
    {
        /// <summary>
        /// Written as an attribute of the root element. It is 0 unless set; nothing in this class
        /// sets or checks it.
        /// </summary>
        [XmlAttribute]
        public int Version { get; set; }

        /// <summary>
        /// Each list is written as repeated elements with no wrapper, so lists of different kinds
        /// can sit side by side under one root.
        /// </summary>
        [XmlElement(typeof(CharacterSet), ElementName = "CharacterSet")]
        public List<CharacterSet> CharacterSets { get; set; }

        [XmlElement(typeof(Character), ElementName = "Character")]
        public List<Character> Characters { get; set; }

        [XmlElement(typeof(VirtualFile), ElementName = "VirtualFile")]
        public List<VirtualFile> VirtualFiles { get; set; }

        [XmlElement(typeof(VariableKeystroke), ElementName = "VariableKeystroke")]
        public List<VariableKeystroke> VariableKeystrokes { get; set; }

        [XmlElement(typeof(Computer), ElementName = "Computer")]
        public List<Computer> Computers { get; set; }

        [XmlElement(typeof(WindowSnapperProfile), ElementName = "WindowSnapperProfile")]
        public List<WindowSnapperProfile> WindowSnapperProfiles { get; set; }

        [XmlElement(typeof(WindowLayout), ElementName = "WindowLayout")]
        public List<WindowLayout> WindowLayouts { get; set; }

        [XmlElement(typeof(RepeaterProfile), ElementName = "RepeaterProfile")]
        public List<RepeaterProfile> RepeaterProfiles { get; set; }

        [XmlElement(typeof(RelayGroup), ElementName = "RelayGroup")]
        public List<RelayGroup> RelayGroups { get; set; }

        [XmlElement(typeof(KeyMap), ElementName = "KeyMap")]
        public List<KeyMap> KeyMaps { get; set; }

        [XmlElement(typeof(WoWMacroSet), ElementName = "WoWMacroSet")]
        public List<WoWMacroSet> WoWMacroSets { get; set; }

        [XmlElement(typeof(CrypticMacroSet), ElementName = "CrypticMacroSet")]
        public List<CrypticMacroSet> CrypticMacroSets { get; set; }

        [XmlElement(typeof(ActionTimerPool), ElementName = "ActionTimerPool")]
        public List<ActionTimerPool> ActionTimerPools { get; set; }

        [XmlElement(typeof(ClickBar), ElementName = "ClickBar")]
        public List<ClickBar> ClickBars { get; set; }

        /// <summary>
        /// Stored under the element name ClickBarImage rather than the type's own name.
        /// </summary>
        [XmlElement(typeof(ClickBar.Image), ElementName = "ClickBarImage")]
        public List<ClickBar.Image> ClickBarImages { get; set; }

        /// <summary>
        /// The menu lists use element names with a Menu prefix. AddObject has no branch for them or
        /// for VariableKeystrokes, so these lists are filled only by deserialization or by direct
        /// assignment.
        /// </summary>
        [XmlElement(typeof(ButtonSet), ElementName = "MenuButtonSet")]
        public List<ButtonSet> MenuButtonSets { get; set; }

        [XmlElement(typeof(HotkeySet), ElementName = "MenuHotkeySet")]
        public List<HotkeySet> MenuHotkeySets { get; set; }

        [XmlElement(typeof(Template), ElementName = "MenuTemplate")]
        public List<Template> MenuTemplates { get; set; }

        [XmlElement(typeof(Menu), ElementName = "Menu")]
        public List<Menu> Menus { get; set; }



        /// <summary>
        /// Tests the runtime type in the order written, and the first match wins. A null argument,
        /// or any type without a branch (including VariableKeystroke and the menu types), is
        /// ignored without error.
        /// </summary>
        public void AddObject(object o)
        {
            // Because each "as" follows a successful "is" test, the cast never yields null and
            // each overload receives a non-null object.
            if (o is CharacterSet)
            {
                Add(o as CharacterSet);
            }
            else if (o is Character)
            {
                Add(o as Character);
            }
            else if (o is VirtualFile)
            {
                Add(o as VirtualFile);
            }
            else if (o is Computer)
            {
                Add(o as Computer);
            }
            else if (o is WindowSnapperProfile)
            {
                Add(o as WindowSnapperProfile);
            }
            else if (o is WindowLayout)
            {
                Add(o as WindowLayout);
            }
            else if (o is RepeaterProfile)
            {
                Add(o as RepeaterProfile);
            }
            else if (o is RelayGroup)
            {
                Add(o as RelayGroup);
            }
            else if (o is KeyMap)
            {
                Add(o as KeyMap);
            }
            else if (o is WoWMacroSet)
            {
                Add(o as WoWMacroSet);
            }
            else if (o is CrypticMacroSet)
            {
                Add(o as CrypticMacroSet);
            }
            else if (o is ActionTimerPool)
            {
                Add(o as ActionTimerPool);
            }
            else if (o is ClickBar)
            {
                Add(o as ClickBar);
            }
            else if (o is ClickBar.Image)
            {
                Add(o as ClickBar.Image);
            }
        }

        /// <summary>
        /// Creates the list on first use and then appends. Duplicates are not checked, and a null
        /// argument is stored as a null entry. Every overload below follows this pattern for its
        /// own list.
        /// </summary>
        public void Add(CharacterSet cset)
        {
            if (CharacterSets == null)
            {
                CharacterSets = new List<CharacterSet>();
            }
            CharacterSets.Add(cset);
        }
        public void Add(ClickBar cset)
        {
            if (ClickBars == null)
            {
                ClickBars = new List<ClickBar>();
            }
            ClickBars.Add(cset);
        }
        /// <summary>
        /// Goes into ClickBarImages, which is serialized as ClickBarImage elements, not as Image.
        /// </summary>
        public void Add(ClickBar.Image cset)
        {
            if (ClickBarImages == null)
            {
                ClickBarImages = new List<ClickBar.Image>();
            }
            ClickBarImages.Add(cset);
        }

        public void Add(Computer cset)
        {
            if (Computers == null)
            {
                Computers = new List<Computer>();
            }
            Computers.Add(cset);
        }
        public void Add(Character cset)
        {
            if (Characters == null)
            {
                Characters = new List<Character>();
            }
            Characters.Add(cset);
        }
        public void Add(WindowSnapperProfile cset)
        {
            if (WindowSnapperProfiles == null)
            {
                WindowSnapperProfiles = new List<WindowSnapperProfile>();
            }
            WindowSnapperProfiles.Add(cset);
        }
        public void Add(WindowLayout cset)
        {
            if (WindowLayouts == null)
            {
                WindowLayouts = new List<WindowLayout>();
            }
            WindowLayouts.Add(cset);
        }
        public void Add(RepeaterProfile cset)
        {
            if (RepeaterProfiles == null)
            {
                RepeaterProfiles = new List<RepeaterProfile>();
            }
            RepeaterProfiles.Add(cset);
        }
        public void Add(RelayGroup cset)
        {
            if (RelayGroups == null)
            {
                RelayGroups = new List<RelayGroup>();
            }
            RelayGroups.Add(cset);
        }
        public void Add(KeyMap cset)
        {
            if (KeyMaps == null)
            {
                KeyMaps = new List<KeyMap>();
            }
            KeyMaps.Add(cset);
        }
        public void Add(WoWMacroSet cset)
        {
            if (WoWMacroSets == null)
            {
                WoWMacroSets = new List<WoWMacroSet>();
            }
            WoWMacroSets.Add(cset);
        }
        public void Add(CrypticMacroSet cset)
        {
            if (CrypticMacroSets == null)
            {
                CrypticMacroSets = new List<CrypticMacroSet>();
            }
            CrypticMacroSets.Add(cset);
        }
        public void Add(ActionTimerPool cset)
        {
            if (ActionTimerPools == null)
            {
                ActionTimerPools = new List<ActionTimerPool>();
            }
            ActionTimerPools.Add(cset);
        }
        
        /// <summary>
        /// VirtualFile has both an overload and an AddObject branch; VariableKeystroke has neither.
        /// </summary>
        public void Add(VirtualFile cset)
        {
            if (VirtualFiles == null)
            {
                VirtualFiles = new List<VirtualFile>();
            }
            VirtualFiles.Add(cset);
        }
    }
}
