/*
 * Groups named macros into a set and manages the set's place in the toolkit profile. Copy
 * deep-copies the macro list, the Import overloads append macros from a list or a box, and
 * Validate checks that no key combination is bound to two different command texts, either within
 * this set or across a list of sets. The character and character set methods read and rewrite
 * membership by scanning Program.ToolkitProfile and adding or removing name-based references.
 * OnImported settles name clashes with an existing profile set through a dialog before adding this
 * set to the profile.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs {
	public class CrypticMacroSet : IDescribable, INamed, IImportable {
		public CrypticMacroSet() {
			this.CrypticMacros = new List<CrypticMacro>();
			this.Description = string.Empty;
		}
		public CrypticMacroSet(CrypticMacroSet copyfrom) {
			Copy(copyfrom);
		}
		/// <summary>
		/// Replaces the macro list with new CrypticMacro copies, so later edits to one set's macros
		/// do not show in the other's; the Replace path in OnImported relies on this when copying
		/// an imported set into an existing one.
		/// </summary>
		public void Copy(CrypticMacroSet copyfrom) {
			if (copyfrom==null) {
				return;
			}
			this.Name = copyfrom.Name;
			this.Description = copyfrom.Description;
			this.CrypticMacros = new List<CrypticMacro>();
			if (copyfrom.CrypticMacros!=null) {
				foreach(CrypticMacro macro in copyfrom.CrypticMacros) {
					this.CrypticMacros.Add(new CrypticMacro(macro));
				}
			}
		}

		public string Name {get;set;}
		[System.ComponentModel.DefaultValue("")]
		public string Description { get; set; }
		
		/// <summary>
		/// A null list counts as success; importing stops at the first macro that reports failure.
		/// </summary>
		public bool Import(List<CrypticMacro> list) {
			if (list==null) return true;
			foreach(CrypticMacro macro in list) {
				if (!this.Import(macro)) return false;
			}
			return true;
		}
		/// <summary>
		/// Appends without checking for a macro of the same name, so duplicates are kept.
		/// </summary>
		public bool Import(CrypticMacro macro) {
			this.CrypticMacros.Add(macro);
			return true;
		}
		/// <summary>
		/// Only an exact List&lt;CrypticMacro&gt; type takes the list path; any other boxed content
		/// is imported if it is a single CrypticMacro and otherwise ignored, still returning true.
		/// </summary>
		public bool Import(ISBoxer_Toolkit.Utils.Box box) {
			Type type = box.Type;
			if (type==typeof(List<CrypticMacro>)) {
				List<CrypticMacro> list = box.UnboxObject<List<CrypticMacro>>();
				return this.Import(list);
			}
			object obj = box.UnboxObject();
			if (obj is CrypticMacro) return this.Import((CrypticMacro)obj);
			return true;
		}
        
		/// <summary>
		/// Macros without a valid combo are skipped. The first macro seen for each combo string is
		/// remembered, and a later macro with the same combo passes only if its command text is the
		/// same. For example, two macros sharing a combo that both hold "x" pass, but if the second
		/// holds "y" an exception naming both is thrown.
		/// </summary>
		public void Validate() {
			if (this.CrypticMacros==null) {
				return;
			}
			Dictionary<string,CrypticMacroLooseRef> combosobjects = new Dictionary<string,CrypticMacroLooseRef>();
			foreach(CrypticMacro cm in this.CrypticMacros) {
				if (FullISKeyCombo.IsNullOrInvalid(cm.Combo)) continue;
				CrypticMacroLooseRef mklr = new CrypticMacroLooseRef() {CrypticMacroSet=this,CrypticMacro=cm};
				CrypticMacroLooseRef mklrref = null;
				string comboname = cm.Combo.CrypticCombo;
				if (combosobjects.TryGetValue(comboname, out mklrref)) {
					if (cm.MacroCommands!=mklrref.CrypticMacro.MacroCommands) {
						throw new InnerSpaceExportException("Cryptic Macros '" + cm.Name + "' and '" + mklrref.CrypticMacroString + "' in Cryptic Macro Set '" + this.Name + "' both use the Key Combination '" + comboname + "' but for different macros!");
					}
				} else {
					combosobjects.Add(comboname, mklr);
				}		
			}
		}

		/// <summary>
		/// Does the same check as the instance Validate, but one dictionary spans every set in the
		/// list, so two sets binding one combo to different commands also throw; the message names
		/// each macro and set through the loose references' ToString.
		/// </summary>
		public static void Validate(List<CrypticMacroSet> sets, string prefix) {
			if (sets==null) {
				return;
			}
			Dictionary<string,CrypticMacroLooseRef> combosobjects = new Dictionary<string,CrypticMacroLooseRef>();
			foreach(CrypticMacroSet cms in sets) {
				if (cms.CrypticMacros==null) continue;
				foreach(CrypticMacro cm in cms.CrypticMacros) {
					if (FullISKeyCombo.IsNullOrInvalid(cm.Combo)) continue;
					CrypticMacroLooseRef mklr = new CrypticMacroLooseRef() {CrypticMacroSet=cms,CrypticMacro=cm};
					CrypticMacroLooseRef mklrref = null;
					string comboname = cm.Combo.CrypticCombo;
					if (combosobjects.TryGetValue(comboname, out mklrref)) {
						if (cm.MacroCommands!=mklrref.CrypticMacro.MacroCommands) {
							throw new InnerSpaceExportException("Cryptic Macros " + mklr.ToString() + " and " + mklrref.ToString() + " both use the Key Combination '" + comboname + "' but for different macros!");
						}
					} else {
						combosobjects.Add(comboname, mklr);
					}		
				}
			}
		}
		/// <summary>
		/// Returns the first macro in list order whose name matches, ignoring case under the
		/// invariant culture; a null or empty name, or a null list, gives null.
		/// </summary>
		public CrypticMacro FindCrypticMacro(string name) {
			if (string.IsNullOrEmpty(name)) {
				return null;
			}
			if (this.CrypticMacros==null) {
				return null;
			}
			foreach(CrypticMacro macro in this.CrypticMacros) {
				if (macro.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)) {
					return macro;
				}
			}
			return null;
		}
		public List<CrypticMacro> CrypticMacros {get;set;}
		/// <summary>
		/// Collects every profile character that already holds a reference to this set; the list is
		/// empty when the profile has no characters.
		/// </summary>
		public List<Character> GetCharacters() {
			List<Character> list = new List<Character>();
			if (Program.ToolkitProfile.Characters==null) {
				return list;
			}
			foreach(Character character in Program.ToolkitProfile.Characters) {
				if (character.FindCrypticMacroSet(this)!=null) {
					list.Add(character);
				}
			}
			return list;
		}
		public List<CharacterSet> GetCharacterSets() {
			List<CharacterSet> list = new List<CharacterSet>();
			if (Program.ToolkitProfile.CharacterSets==null) {
				return list;
			}
			foreach(CharacterSet characterset in Program.ToolkitProfile.CharacterSets) {
				if (characterset.FindCrypticMacroSet(this)!=null) {
					list.Add(characterset);
				}
			}
			return list;
		}
		/// <summary>
		/// Makes the profile match the given list: each listed character gets a reference to this
		/// set if it lacks one, and each unlisted character loses any it has. A null list therefore
		/// removes this set from every character.
		/// </summary>
		public void SetCharacters(List<Character> list) {
			if (Program.ToolkitProfile.Characters==null) {
				return;
			}
			foreach(Character character in Program.ToolkitProfile.Characters) {
				if (object.ReferenceEquals(character, null)) continue;
				if (list!=null && list.Contains(character)) {
					if (character.FindCrypticMacroSet(this)!=null) continue;
					// ADD CrypticMacroSet TO Character.CrypticMacroSets
					if (character.CrypticMacroSets==null) {
						character.CrypticMacroSets = new List<CrypticMacroSetLooseRef>();
					}
					// The new reference stores only the set name and resolves it through the
					// profile on first use.
					character.CrypticMacroSets.Add(new CrypticMacroSetLooseRef() {CrypticMacroSetString=this.Name});
				} else {
					// The removal goes through the loose reference's Equals, which matches by set
					// name.
					CrypticMacroSetLooseRef mklr = character.FindCrypticMacroSet(this);
					if (mklr!=null) {
						character.CrypticMacroSets.Remove(mklr);
					}
				}
			}
		}
		/// <summary>
		/// Applies the same synchronization as SetCharacters to the profile's character sets.
		/// </summary>
		public void SetCharacterSets(List<CharacterSet> list) {
			if (Program.ToolkitProfile.CharacterSets==null) {
				return;
			}
			foreach(CharacterSet characterset in Program.ToolkitProfile.CharacterSets) {
				if (object.ReferenceEquals(characterset, null)) continue;
				if (list!=null && list.Contains(characterset)) {
					if (characterset.FindCrypticMacroSet(this)!=null) continue;
					// ADD CrypticMacroSet TO CharacterSet.CrypticMacroSets
					if (characterset.CrypticMacroSets==null) {
						characterset.CrypticMacroSets = new List<CrypticMacroSetLooseRef>();
					}
					characterset.CrypticMacroSets.Add(new CrypticMacroSetLooseRef() {CrypticMacroSetString=this.Name});
				} else {
					CrypticMacroSetLooseRef mklr = characterset.FindCrypticMacroSet(this);
					if (mklr!=null) {
						characterset.CrypticMacroSets.Remove(mklr);
					}
				}
			}
		}
		/// <summary>
		/// Loops while the profile already has a set with this name. Rename changes this set's name
		/// and checks again, so the dialog repeats until the name is free. Replace copies this
		/// set's content into the existing one and returns it, so the existing object stays in the
		/// profile. Skip returns null, Stop also returns null and sets stop, and any other result
		/// shows the dialog again. With no clash left, this set is added to the profile and
		/// returned.
		/// </summary>
		public CrypticMacroSet OnImported(out bool stop) {
			stop = false;
			CrypticMacroSet existing = null;
			while ((existing = Program.ToolkitProfile.FindCrypticMacroSet(this.Name))!=null) {
				using (Forms.ImportConflict conflict = new Forms.ImportConflict(Localizers.Terms.CrypticMacroSet, this.Name)) {
				conflict.ShowDialog();
				switch(conflict.Resolution) {
					case(Forms.ImportConflict.ImportResolution.Rename): {
						this.Name = conflict.NewName;
						continue;
					}
					case(Forms.ImportConflict.ImportResolution.Replace): {
						existing.Copy(this);
						return existing;
					}
					case(Forms.ImportConflict.ImportResolution.Skip): {
						return null;
					}
					case(Forms.ImportConflict.ImportResolution.Stop): {
						stop = true;
						return null;
					}
					default: {
						continue;
					}
				}
				}
			}
			Program.ToolkitProfile.CrypticMacroSets.Add(this);
			return this;
		}
		/// <summary>
		/// Handles conflicts the same way as the overload above, but reports only whether to go on:
		/// false for Stop, true otherwise, including Skip.
		/// </summary>
		public bool OnImported() {
			CrypticMacroSet existing = null;
			while ((existing = Program.ToolkitProfile.FindCrypticMacroSet(this.Name))!=null) {
				using (Forms.ImportConflict conflict = new Forms.ImportConflict(Localizers.Terms.CrypticMacroSet, this.Name)) {
				conflict.ShowDialog();
				switch(conflict.Resolution) {
					case(Forms.ImportConflict.ImportResolution.Rename): {
						this.Name = conflict.NewName;
						continue;
					}
					case(Forms.ImportConflict.ImportResolution.Replace): {
						existing.Copy(this);
						return true;
					}
					case(Forms.ImportConflict.ImportResolution.Skip): {
						return true;
					}
					case(Forms.ImportConflict.ImportResolution.Stop): {
						return false;
					}
					default: {
						continue;
					}
				}
				}
			}
			Program.ToolkitProfile.CrypticMacroSets.Add(this);
			return true;
		}
		public override string ToString() {
			return this.Name;
		}
	}
}
