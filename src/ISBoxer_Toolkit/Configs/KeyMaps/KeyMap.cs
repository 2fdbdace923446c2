using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// A named group of Mapped Keys, with the defaults (Hold, Mode, FTL modifiers) its keys take
	/// unless they set their own. Exported to the key mapper by GenerateInnerSpaceSettings.
	/// </summary>
	public class KeyMap : IDescribable, INamed, IImportable
	{
		public KeyMap()
		{
			Description = string.Empty;
			Mode = MappedKeyMode.OnRelease;
			Mappings = new List<MappedKey>();
		}

		public KeyMap(KeyMap copyfrom) : this()
		{
			Copy(copyfrom);
		}

		/// <summary>
		/// Reads a Key Map from key mapper settings (a Set as written by GenerateInnerSpaceSettings):
		/// its options and one Mapped Key per child Set.
		/// </summary>
		public KeyMap(Set set) : this()
		{
			Name = set.Name;
			Setting s;
			bool b;
			if ((s = set.FindSetting("Description")) != null)
				Description = s.Value;
			if ((s = set.FindSetting("Hold")) != null && s.GetValue(out b))
				Hold = b;
			MappedKeyMode mode;
			if ((s = set.FindSetting("Mode")) != null && Enum.TryParse(s.Value, true, out mode) && mode != MappedKeyMode.Default)
				Mode = mode;
			if ((s = set.FindSetting("Use FTL Modifiers")) != null && s.GetValue(out b))
				UseFTLModifiers = b;
			foreach (Set mappedKeySet in set.Sets)
				Mappings.Add(new MappedKey(mappedKeySet, this));
		}

		/// <summary>
		/// Makes this Key Map a deep copy of another (its Mapped Keys are copied, not shared).
		/// </summary>
		public void Copy(KeyMap copyfrom)
		{
			if (copyfrom == null) return;
			Name = copyfrom.Name;
			Description = copyfrom.Description;
			Hold = copyfrom.Hold;
			Mode = copyfrom.Mode;
			UseFTLModifiers = copyfrom.UseFTLModifiers;
			Mappings = new List<MappedKey>();
			if (copyfrom.Mappings != null)
				foreach (MappedKey mk in copyfrom.Mappings)
					Mappings.Add(new MappedKey(mk));
		}

		public string Name { get; set; }

		[DefaultValue("")]
		public string Description { get; set; }

		/// <summary>
		/// Whether the Mapped Keys' Actions are also done on release, unless a key sets its own.
		/// </summary>
		[DefaultValue(false)]
		public bool Hold { get; set; }

		[DefaultValue(MappedKeyMode.OnRelease)]
		public MappedKeyMode Mode { get; set; }

		[DefaultValue(false)]
		public bool UseFTLModifiers { get; set; }

		public List<MappedKey> Mappings { get; set; }

		public MappedKey FindMappedKey(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (Mappings == null) return null;
			foreach (MappedKey mk in Mappings)
				if (name.Equals(mk.Name, StringComparison.InvariantCultureIgnoreCase)) return mk;
			return null;
		}

		/// <summary>
		/// The Character Sets that use this Key Map.
		/// </summary>
		public List<CharacterSet> GetCharacterSets()
		{
			List<CharacterSet> list = new List<CharacterSet>();
			if (Program.ToolkitProfile.CharacterSets != null)
				foreach (CharacterSet cs in Program.ToolkitProfile.CharacterSets)
					if (cs.KeyMaps != null && cs.KeyMaps.Contains(this))
						list.Add(cs);
			return list;
		}

		/// <summary>
		/// Resolves what the Actions refer to, once the whole profile is loaded.
		/// </summary>
		public void DelayedLoad()
		{
			if (Mappings == null) return;
			foreach (MappedKey mk in Mappings)
			{
				if (mk.Steps == null) continue;
				foreach (Step step in mk.Steps)
				{
					if (step.Actions == null) continue;
					foreach (MappedKeyAction a in step.Actions)
					{
						a.DelayedLoad();
						if (a is IHasATimer)
						{
							ActionTimer timer = ((IHasATimer)a).ActionTimer;
							if (timer != null)
								timer.DelayedLoad();
						}
					}
				}
			}
		}

		/// <summary>
		/// Called after an object has been removed so that the Actions can clean up their references
		/// </summary>
		public void ObjectRemoved(object o)
		{
			if (Mappings == null) return;
			foreach (MappedKey mk in Mappings)
			{
				if (mk.Steps == null) continue;
				foreach (Step step in mk.Steps)
				{
					if (step.Actions == null) continue;
					foreach (MappedKeyAction a in step.Actions)
						a.ObjectRemoved(o);
				}
			}
		}

		/// <summary>
		/// Adds a Mapped Key, dealing with a name conflict.
		/// </summary>
		/// <returns>false if the import process should be stopped, true otherwise</returns>
		public bool Import(MappedKey mappedkey)
		{
			while (true)
			{
				MappedKey existing = FindMappedKey(mappedkey.Name);
				if (existing == null)
				{
					Mappings.Add(mappedkey);
					return true;
				}

				using (ImportConflict ic = new ImportConflict(Localizers.Terms.MappedKey, mappedkey.Name))
				{
				ic.ShowDialog();
				switch (ic.Resolution)
				{
					case ImportConflict.ImportResolution.Rename:
						mappedkey.Name = ic.NewName;
						continue;
					case ImportConflict.ImportResolution.Replace:
						existing.Copy(mappedkey);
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

		/// <summary>
		/// Adds this Key Map to the Toolkit Profile, dealing with a name conflict.
		/// </summary>
		/// <returns>false if the import process should be stopped, true otherwise</returns>
		public bool OnImported()
		{
			while (true)
			{
				KeyMap existing = Program.ToolkitProfile.FindKeyMap(Name);
				if (existing == null)
				{
					Program.ToolkitProfile.KeyMaps.Add(this);
					return true;
				}

				using (ImportConflict ic = new ImportConflict(Localizers.Terms.KeyMap, Name))
				{
				ic.ShowDialog();
				switch (ic.Resolution)
				{
					case ImportConflict.ImportResolution.Rename:
						Name = ic.NewName;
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

		public bool Store(string filename)
		{
			return Box.BoxObject(this).Store(filename);
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// The Set of this Key Map for the key mapper: its options, then one Set per Mapped Key.
		/// </summary>
		public Set GenerateInnerSpaceSettings()
		{
			Set set = new Set(Name);
			if (!string.IsNullOrEmpty(Description))
				set.Add(new Setting("Description", Description));
			set.Add(new Setting("Hold", Hold));
			set.Add(new Setting("Mode", Mode.ToString()));
			set.Add(new Setting("Use FTL Modifiers", UseFTLModifiers));
			if (Mappings != null)
				foreach (MappedKey mk in Mappings)
					set.Add(mk.GenerateInnerSpaceSettings(this));
			return set;
		}
	}
}
