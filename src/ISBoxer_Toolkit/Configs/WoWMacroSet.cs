/*
 * Represents a named group of WoW macros and links it to the rest of the toolkit profile. It
 * imports macros, checks key combinations for clashes, finds macros by name, and adds or removes
 * name-based references to itself on characters and character sets. Validate checks one set, and a
 * static overload checks a whole list of sets; both throw InnerSpaceExportException when one key
 * combination is bound to different macro commands. Two OnImported overloads merge an imported set
 * into Program.ToolkitProfile.WoWMacroSets, settling name clashes through an ImportConflict
 * dialog.
 */
using System;
using System.Collections.Generic;
using ISBoxer_Toolkit.Utils;
using System.ComponentModel;
using static ISBoxer_Toolkit.Localizers;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Configs
{
    public class WoWMacroSet : IDescribable, INamed, IImportable
    {
        public WoWMacroSet()
        {
            this.WoWMacros = new List<WoWMacro>();
            // Description starts as the empty string to match its DefaultValue, so an untouched
            // description is left out of the serialized XML.
            this.Description = string.Empty;
        }

        public WoWMacroSet(WoWMacroSet copyfrom)
            : this()
        {
            this.Copy(copyfrom);
        }

        public void Copy(WoWMacroSet copyfrom)
        {
            if (null == copyfrom) return;
            this.Name = copyfrom.Name;
            this.Description = copyfrom.Description;
            // The macro list is replaced with fresh copies, so later edits to this set's macros do
            // not reach the source's.
            this.WoWMacros = new List<WoWMacro>();
            if (null != copyfrom.WoWMacros)
            {
                foreach (WoWMacro mk in copyfrom.WoWMacros)
                {
                    this.WoWMacros.Add(new WoWMacro(mk));
                }
            }
        }

        public string Name { get; set; }
        [DefaultValue("")]
        public string Description { get; set; }

        public bool Import(List<WoWMacro> list)
        {
            // A null list imports nothing and still succeeds. The loop stops at the first macro
            // whose import fails.
            if (null == list) return true;
            foreach (WoWMacro mka in list)
            {
                if (false == this.Import(mka)) return false;
            }
            return true;
        }

        public bool Import(WoWMacro mka)
        {
            // Appends the macro as it is, with no check against existing names or combos; Validate
            // catches combo clashes later.
            this.WoWMacros.Add(mka);
            return true;
        }

        public bool Import(Box box)
        {
            System.Type t = box.Type;
            // The list type is tested first by exact Type. Anything that is neither that list nor
            // a WoWMacro returns true without importing.
            if (typeof(List<WoWMacro>) == t)
            {
                List<WoWMacro> list = box.UnboxObject<List<WoWMacro>>();
                return this.Import(list);
            }
            object o = box.UnboxObject();
            if (o is WoWMacro)
            {
                return this.Import(o as WoWMacro);
            }
            return true; // was not an accepted type, but silently succeed
        }

        // within a WoWMacroSet, each combo must be unique with respect to each macro string
        public void Validate()
        {
            if (null == this.WoWMacros) return;
            // Maps each WoW combo string to the first macro that used it. A repeat is allowed only
            // when its MacroCommands compare equal with the first one's. For example, if A and B
            // share a combo with different commands it throws, but C with A's commands on that
            // combo passes.
            Dictionary<string, WoWMacroLooseRef> d = new Dictionary<string, WoWMacroLooseRef>();
            foreach (WoWMacro mk in this.WoWMacros)
            {
                if (FullISKeyCombo.IsNullOrInvalid(mk.Combo)) continue;
                WoWMacroLooseRef mklr = new WoWMacroLooseRef()
                {
                    WoWMacroSet = this,
                    WoWMacro = mk,
                };
                WoWMacroLooseRef exists_mklr = null;
                // Keyed by the WoWCombo text, so two separate combo objects with the same text are
                // treated as one key.
                string comboStr = mk.Combo.WoWCombo;
                if (d.TryGetValue(comboStr, out exists_mklr))
                {
                    if (mk.MacroCommands != exists_mklr.WoWMacro.MacroCommands)
                    {
                        throw new InnerSpaceExportException("WoW Macros '" + mk.Name + "' and '" + exists_mklr.WoWMacroString +
                            "' in WoW Macro Set '" + this.Name + "' both use the Key Combination '" + comboStr + "' but for different macros!");
                    }
                }
                else
                {
                    d.Add(comboStr, mklr);
                }
            }
        }

        /// <summary>
        /// Same rule as the instance Validate, but one dictionary spans every set in the list, so
        /// macros in different sets that clash also throw. The message names each macro and its set
        /// through WoWMacroLooseRef.ToString.
        /// </summary>
        public static void Validate(List<WoWMacroSet> sets, string prefix)
        {
            if (null == sets) return;
            Dictionary<string, WoWMacroLooseRef> d = new Dictionary<string, WoWMacroLooseRef>();
            foreach (WoWMacroSet mcs in sets)
            {
                if (null == mcs.WoWMacros) continue;
                foreach (WoWMacro mk in mcs.WoWMacros)
                {
                    if (FullISKeyCombo.IsNullOrInvalid(mk.Combo)) continue;
                    WoWMacroLooseRef mklr = new WoWMacroLooseRef()
                    {
                        WoWMacroSet = mcs,
                        WoWMacro = mk,
                    };
                    WoWMacroLooseRef exists_mklr = null;
                    string comboStr = mk.Combo.WoWCombo;
                    if (d.TryGetValue(comboStr, out exists_mklr))
                    {
                        if (mk.MacroCommands != exists_mklr.WoWMacro.MacroCommands)
                        {
                            throw new InnerSpaceExportException(
                                "WoW Macros " + mklr.ToString() + " and " +
                                exists_mklr.ToString() + " both use the Key Combination '" + comboStr + "' but for different macros!");
                        }
                    }
                    else
                    {
                        d.Add(comboStr, mklr);
                    }
                }
            }
        }

        public WoWMacro FindWoWMacro(string name)
        {
            // A null or empty name returns null. Otherwise names are matched case-insensitively
            // with the invariant culture, and the first match is returned.
            if (string.IsNullOrEmpty(name)) return null;
            if (null == this.WoWMacros) return null;
            foreach (WoWMacro mk in this.WoWMacros)
            {
                if (mk.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return mk;
                }
            }
            return null;
        }

        public List<WoWMacro> WoWMacros { get; set; }

        public List<Character> GetCharacters()
        {
            List<Character> rv = new List<Character>();
            // Returns an empty list, not null, when the profile has no characters.
            if (null == Program.ToolkitProfile.Characters) return rv;
            foreach (Character c in Program.ToolkitProfile.Characters)
            {
                if (null != c.FindWoWMacroSet(this))
                {
                    rv.Add(c);
                }
            }
            return rv;
        }

        /// <summary>
        /// Returns all CharacterSets that include this WoWMacroSet.
        /// </summary>
        /// <returns>List of types \c CharacterSet .</returns>
        public List<CharacterSet> GetCharacterSets()
        {
            List<CharacterSet> rv = new List<CharacterSet>();
            if (null == Program.ToolkitProfile.CharacterSets) return rv;
            foreach (CharacterSet cs in Program.ToolkitProfile.CharacterSets)
            {
                if (null != cs.FindWoWMacroSet(this))
                {
                    rv.Add(cs);
                }
            }
            return rv;
        }

        /// <summary>
        /// Causes each \c Character in Program.ToolkitProfile.Characters to reference this WoWMacroSet
        /// when matched in the passed List of \c Character .
        /// </summary>
        /// <param name="list">List of \c Character references to enforce on Program.ToolkitProfile.Characters.</param>
        public void SetCharacters(List<Character> list)
        {
            if (null == Program.ToolkitProfile.Characters) return;
            foreach (Character c in Program.ToolkitProfile.Characters)
            {
                if (null == c) continue;
                // A null list matches nothing, so this branch removes the set from every
                // character.
                if (null != list && list.Contains(c))
                {
                    // ensure c has this wowmacroset
                    if (null == c.FindWoWMacroSet(this))
                    {
                        if (null == c.WoWMacroSets)
                        {
                            c.WoWMacroSets = new List<WoWMacroSetLooseRef>();
                        }
                        // Adds a reference holding only the name, which the loose reference
                        // resolves later through the profile lookup.
                        c.WoWMacroSets.Add(new WoWMacroSetLooseRef() { WoWMacroSetString = this.Name });
                    }
                }
                else
                {
                    // ensure c does not have this wowmacroset
                    WoWMacroSetLooseRef mksr = c.FindWoWMacroSet(this);
                    if (null != mksr)
                    {
                        c.WoWMacroSets.Remove(mksr);
                    }
                }
            }
        }

        /// <summary>
        /// Causes each \c CharacterSet in Program.ToolkitProfile.CharacterSets to reference this WoWMacroSet
        /// when matched in the passed List of \c CharacterSet .
        /// </summary>
        /// <param name="list">List of \c CharacterSet references to enforce.</param>
        public void SetCharacterSets(List<CharacterSet> list)
        {
            if (null == Program.ToolkitProfile.CharacterSets) return;
            foreach (CharacterSet cs in Program.ToolkitProfile.CharacterSets)
            {
                if (null == cs) continue;
                // A null list matches nothing, so every character set ends up without this set.
                if (null != list && list.Contains(cs))
                {
                    // ensure cs has this wowmacroset
                    if (null == cs.FindWoWMacroSet(this))
                    {
                        if (null == cs.WoWMacroSets)
                        {
                            cs.WoWMacroSets = new List<WoWMacroSetLooseRef>();
                        }
                        cs.WoWMacroSets.Add(new WoWMacroSetLooseRef() { WoWMacroSetString = this.Name });
                    }
                }
                else
                {
                    // ensure cs does not have this wowmacroset
                    WoWMacroSetLooseRef mksr = cs.FindWoWMacroSet(this);
                    if (null != mksr)
                    {
                        cs.WoWMacroSets.Remove(mksr);
                    }
                }
            }
        }

        public WoWMacroSet OnImported(out bool stop)
        {
            // Returns the set that now holds the imported data: this object when added fresh, the
            // existing set on Replace, or null on Skip or Stop. stop is true only for Stop, so a
            // caller can end a batch import. Rename loops back to check the new name.
            stop = false;
            WoWMacroSet conflict;
            while (true)
            {
                conflict = Program.ToolkitProfile.FindWoWMacroSet(this.Name);
                if (null == conflict)
                {
                    Program.ToolkitProfile.WoWMacroSets.Add(this);
                    return this;
                }
                else
                {
                    using (ImportConflict ic = new ImportConflict(Terms.WoWMacroSet, this.Name))
                    {
                    ic.ShowDialog();
                    switch (ic.Resolution)
                    {
                        case ImportConflict.ImportResolution.Rename:
                            this.Name = ic.NewName;
                            break;
                        case ImportConflict.ImportResolution.Replace:
                            // Overwrites the existing set in place rather than adding this object,
                            // so holders of that existing object see the imported macros.
                            conflict.Copy(this);
                            return conflict;
                        case ImportConflict.ImportResolution.Skip:
                            return null;
                        case ImportConflict.ImportResolution.Stop:
                            stop = true;
                            return null;
                    }
                    }
                }
            }
        }

        public bool OnImported()
        {
            // Same flow as the overload above, but it only reports whether to go on: false for
            // Stop, and true otherwise, including Skip.
            WoWMacroSet conflict;
            while (true)
            {
                conflict = Program.ToolkitProfile.FindWoWMacroSet(this.Name);
                if (null == conflict)
                {
                    Program.ToolkitProfile.WoWMacroSets.Add(this);
                    return true;
                }
                else
                {
                    using (ImportConflict ic = new ImportConflict(Terms.WoWMacroSet, this.Name))
                    {
                    ic.ShowDialog();
                    switch (ic.Resolution)
                    {
                        case ImportConflict.ImportResolution.Rename:
                            this.Name = ic.NewName;
                            break;
                        case ImportConflict.ImportResolution.Replace:
                            conflict.Copy(this);
                            return true;
                        case ImportConflict.ImportResolution.Skip:
                            return true;
                        case ImportConflict.ImportResolution.Stop:
                            return false;
                    }
                    }
                }
            }
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
