/*
 * Defines a named list of hotkey combos and a loose by-name reference to one. HotkeySetLooseRef
 * keeps either a resolved HotkeySet or just its name, and looks the object up in the profile on
 * first read; only the name is serialized, because the object property is XmlIgnore. HotkeySet
 * copies its combos, writes an Inner Space settings block of numbered hotkeys, and joins the
 * profile on import, asking the user through a dialog when the name is already taken.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.Live;
using ISBoxer_Toolkit.Forms;
using static ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.Configs.MenuMan
{
    /// <summary>
    /// A mapping of a <see cref="Menu"/> to a named HotkeySet in different configurations
    /// </summary>
    public class HotkeySetLooseRef : ISBoxerLooseRef, IDescribable
    {
        #region Fields (2) 

        /// <summary>
        /// Cached result of the profile lookup; null until it is resolved or assigned.
        /// </summary>
        private HotkeySet _HotkeySet = null;
        private string _HotkeySetString = null;

        #endregion Fields

        #region Constructors (2) 

        public HotkeySetLooseRef()
        {
        }

        public HotkeySetLooseRef(HotkeySetLooseRef copyfrom)
        {
            Copy(copyfrom);
        }

        #endregion Constructors

        #region Properties (3) 

        [DefaultValue(null)]
        public string HotkeySetString
        {
            get
            {
                // A resolved set's current name is preferred, so a renamed set is written out
                // under its new name; the stored string is used only while unresolved.
                if (_HotkeySet != null)
                {
                    return _HotkeySet.Name;
                }
                return _HotkeySetString;
            }
            set
            {
                _HotkeySetString = value;
            }
        }

        [XmlIgnore]
        public HotkeySet HotkeySet
        {
            get
            {
                // Looks up only while unresolved and a name exists. A failed lookup leaves the
                // cache null, so the lookup is tried again on the next read.
                if (_HotkeySet == null && _HotkeySetString != null)
                {
                    _HotkeySet = Program.ToolkitProfile.FindMenuHotkeySet(_HotkeySetString);
                }
                return _HotkeySet;
            }
            set
            {
                _HotkeySet = value;
                // Clearing the object also clears the name, whereas assigning a set leaves the old
                // string in place, and the getter then ignores it.
                if (value == null)
                {
                    _HotkeySetString = null;
                }
            }
        }

        public string Description
        {
            get
            {
                if (HotkeySet == null)
                {
                    return null;
                }
                return HotkeySet.Description;
            }
        }

        #endregion Properties

        #region Methods (2) 

        /// <summary>
        /// Copy the mappings of another HotkeySetRef to this one
        /// </summary>
        public void Copy(HotkeySetLooseRef copyfrom)
        {
            if (copyfrom == null)
            {
                return;
            }
            _HotkeySet = copyfrom._HotkeySet;
            // Reads the name through the property, so the source's resolved name wins over its
            // stored string.
            _HotkeySetString = copyfrom.HotkeySetString;
        }

        /// <summary>
        /// Resolve references with <see cref="Program.ToolkitProfile"/>
        /// </summary>
        public void Resolve()
        {
            // Reading the property triggers the lookup and caches any match; the local only turns
            // the read into a statement.
            if (HotkeySet != null) { var devnull = HotkeySet; }
        }

        #endregion Methods
    }

    public class HotkeySet : INamed, IImportable, IDescribable
    {
        #region Properties (3) 

        /// <example>
        /// letter-buttons
        /// </example>
        public List<FullISKeyCombo> Hotkeys 
        {
            get;
            set; 
        }

        /// <example>
        /// Some buttons
        /// </example>
        [DefaultValue("")]
        public string Description
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        #endregion Properties

        #region Constructors (2) 

        public HotkeySet()
        {
            // An empty list and description by default let GenerateInnerSpaceSettings count
            // Hotkeys without a null check.
            Hotkeys = new List<FullISKeyCombo>();
            Description = string.Empty;
        }

        public HotkeySet(HotkeySet copyfrom)
        {
            Copy(copyfrom);
        }

        #endregion Constructors

        #region Methods (4) 

        public void Copy(HotkeySet copyfrom)
        {
            if (copyfrom == null)
            {
                return;
            }

            Name = copyfrom.Name;
            Description = copyfrom.Description;
            Hotkeys = new List<FullISKeyCombo>();
            if (copyfrom.Hotkeys != null)
            {
                foreach (FullISKeyCombo kc in copyfrom.Hotkeys)
                {
                    // Each combo goes through the FullISKeyCombo copy constructor instead of the
                    // two sets sharing one list.
                    Hotkeys.Add(new FullISKeyCombo(kc));
                }
            }
        }

        public Set GenerateInnerSpaceSettings()
        {
            Set input = new Set(Name);
            input.Add(new Setting("Capacity", Hotkeys.Count)); 
            // Keys are numbered from 1. With two combos the block holds Capacity 2, Hotkey 1 and
            // Hotkey 2, each set to that combo's NumericCombo.
            for (int i=0; i<Hotkeys.Count; i++)
            {
                input.Add(new Setting("Hotkey " + (i+1).ToString(), Hotkeys[i].NumericCombo));
            }
            return input;
        }

        public bool OnImported()
        {
            HotkeySet old;
            // Rename re-checks the new name on the next pass. Replace overwrites the existing set
            // in place, Skip returns true without adding this set, Stop returns false, and any
            // other resolution shows the dialog again.
            while (true)
            {
                old = Program.ToolkitProfile.FindMenuHotkeySet(Name);
                if (old == null)
                {
                    Program.ToolkitProfile.MenuHotkeySets.Add(this);
                    return true;
                }
                using (ImportConflict conflict = new ImportConflict(Localizers.Terms.HotkeySet, Name))
                {
                conflict.ShowDialog();
                switch (conflict.Resolution)
                {
                    case ImportConflict.ImportResolution.Rename:
                        Name = conflict.NewName;
                        break;
                    case ImportConflict.ImportResolution.Replace:
                        old.Copy(this);
                        return true;
                    case ImportConflict.ImportResolution.Skip:
                        return true;
                    case ImportConflict.ImportResolution.Stop:
                        return false;
                }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion Methods
    }
}
