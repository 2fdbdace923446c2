/*
 * Holds one language's UI strings as named categories of key/value pairs, read from and written to
 * an InnerSpace settings tree in a file named from the LCID and language. Load reads that file at
 * most once per instance. For any instance other than the shared US English one, it copies US
 * English and merges the file over it, so keys missing from the translation keep their English
 * text. GetLocalString triggers the load lazily, and Store rebuilds the tree from the merged
 * categories and saves it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit
	{
	public class Localizer
		{
		public string Language;
		public int LCID;
		public Dictionary<string, Category> Categories;
		[XmlIgnore] public bool Loaded;
		[XmlIgnore] public bool LoadAttempted;

		public Localizer()
			{
			Categories = new Dictionary<string, Category>();
			}
		public Localizer(int lcid, string language)
			{
			Categories = new Dictionary<string, Category>();
			LCID = lcid;
			Language = language;
			}
			public Localizer(Set set)
			{
				Categories = new Dictionary<string, Category>();
				Language = set.Name;
				Setting lcidsetting = set.FindSetting("LCID");
				if(lcidsetting != null)
					int.TryParse(lcidsetting.Value, out LCID);
				foreach(Set cat in set.Sets)
				{
					var c = new Localizer.Category(cat);
					// A repeated category name makes Add throw, and the catch keeps the first
					// category.
					try
					{
						Categories.Add(c.Name, c);
					}
					catch
					{
					}
				}
			}
			/// <summary>
			/// Existing categories are overwritten key by key through Category.Merge, and unknown
			/// categories are added whole.
			/// </summary>
			public void Merge(Set set)
			{
				{
					Setting lcidsetting = set.FindSetting("LCID");
					if(lcidsetting != null)
						int.TryParse(lcidsetting.Value, out LCID);
				}
				foreach(Set cat in set.Sets)
				{
					Category exist;
					if(Categories.TryGetValue(cat.Name, out exist))
						exist.Merge(cat);
					else
					{
						var c = new Localizer.Category(cat);
						try
						{
							Categories.Add(c.Name, c);
						}
						catch
						{
						}
					}
				}
			}
			public void Merge(Localizer other)
			{
				{
					// Unlike Merge(Set), this takes the other localizer's LCID unconditionally,
					// even when it is 0.
					LCID = other.LCID;
				}
				foreach(var cat in other.Categories)
				{
					Category exist;
					if(Categories.TryGetValue(cat.Key, out exist))
						exist.Merge(cat.Value);
					else
					{
						var c = new Localizer.Category(cat.Value);
						try
						{
							Categories.Add(c.Name, c);
						}
						catch
						{
						}
					}
				}
			}



		public string GetFilename()
			{
			// The LCID is written as unpadded upper-case hex, so 1033 with Language "English"
			// gives "...\Language\ISBoxer.Locale.409.English.xml".
			return Program.ISBoxerPath + "\\Language\\ISBoxer.Locale." + LCID.ToString("X") + "." + Language + ".xml"; 
			}

		public bool Load()
			{
			// Each instance makes one attempt, so after a failure later calls return false without
			// rereading the file.
			if(LoadAttempted)
				return this.Loaded;
			LoadAttempted = true;
				try
				{
					Localizer loc = Localizer.Load(GetFilename());
					if(loc == null)
							return false;
					// This is a reference comparison with the shared US English instance, which is
					// the only one loaded without an English base underneath.
					if(this != Localizers.Instance.USEnglish)
					{
						Localizer localizername = new Localizer();
						localizername.CopyFrom(Localizers.Instance.USEnglish);
						localizername.Merge(loc);
						// CopyFrom adds into this.Categories, and any exception from it is caught,
						// so Load returns false and Loaded stays false.
						this.CopyFrom(localizername);
					}
					else
					{
						this.CopyFrom(loc);
					}
					this.Loaded = true;
					return this.Loaded;
				}
				catch
				{
					return false;
				}
			}

		public bool GetLocalString(string category, string key, out string value)
			{
			if(!Load())
				{
				value = null;
				return false;
				}
			Category cat;
			if(!Categories.TryGetValue(category, out cat))
				{
				value = null;
				return false;
				}
			return cat.GetLocalString(key, out value);
			}
		public string GetLocalString(string category, string key, string _default)
			{
			string output;
			// A failed load, a missing category or key, or an empty stored value all return
			// _default.
			if(GetLocalString(category, key, out output))
				return output;
			return _default;
			}

		public void CopyFromBlank(Localizer other)
			{
			if(other.Categories == null)
				return;
			foreach(var kvp in other.Categories)
				{
				var newcategory = new Category(kvp.Key);
				this.Categories.Add(kvp.Key, newcategory);
				}
			}
		public void CopyFrom(Localizer other)
			{
			if(other.Categories == null)
				return;
			foreach(var kvp in other.Categories)
				{
				var newcategory = new Category(kvp.Key);
				newcategory.CopyFrom(kvp.Value);
				this.Categories.Add(kvp.Key, newcategory);
				}
			}
		public bool Store()
			{
			return Store(GetFilename());
			}

		public Set GenerateInnerSpaceSettings()
			{
			// Loading first makes the tree reflect the file merged over US English, not only the
			// categories held in memory.
			Load();
			Set output = new Set(Language);
			output.Add(new Setting("LCID", LCID));
			foreach(var kvp in Categories)
				{
				output.Add(kvp.Value.GenerateInnerSpaceSettings());
				}
			return output;
			}
		public bool Store(string filename)
			{
			Set output = GenerateInnerSpaceSettings();
			return output.Store(filename);
			}

		public static Localizer Load(string filename)
			{
			Set set = InnerSpaceSettings.Load(filename);
			if(set == null)
				return null;

			return new Localizer(set);
			}

		public override string ToString()
			{
			return Language + " (LCID:" + LCID.ToString("X4") + ")";
			}

		public class Category
			{
			public string Name;

			public Dictionary<string, string> LocalizedStrings;

			public Category()
				{
				LocalizedStrings = new SerializableDictionary<string, string>();
				}
			public Category(string name)
				{
				LocalizedStrings = new SerializableDictionary<string, string>();
				Name = name;
				}
			public Category(Set set)
				{
				LocalizedStrings = new SerializableDictionary<string, string>();
				Name = set.Name;
				foreach(Setting s in set.Settings)
					{
					try
						{
						LocalizedStrings.Add(s.Name, s.Value);
						}
					catch
						{
						}
					}
				}
			public Category(Category copyfrom)
				{
				LocalizedStrings = new SerializableDictionary<string, string>();
				Name = copyfrom.Name;
				CopyFrom(copyfrom);
				}


				/// <summary>
				/// Values from set replace existing values for the same key, and new keys are
				/// appended.
				/// </summary>
				public void Merge(Set set)
				{
					foreach(Setting s in set.Settings)
					{
						if(LocalizedStrings.ContainsKey(s.Name))
							LocalizedStrings[s.Name] = s.Value;
						else
						{
							try
							{
								LocalizedStrings.Add(s.Name, s.Value);
							}
							catch
							{
							}
						}
					}
				}
				public void Merge(Category cat)
				{
					foreach(var kvp in cat.LocalizedStrings)
					{
						if(LocalizedStrings.ContainsKey(kvp.Key))
							LocalizedStrings[kvp.Key] = kvp.Value;
						else
						{
							try
							{
								LocalizedStrings.Add(kvp.Key, kvp.Value);
							}
							catch
							{
							}
						}
					}
				}

			public bool GetLocalString(string key, out string value)
				{
				// An empty stored value counts as missing, so callers get their default rather
				// than a blank string.
				return LocalizedStrings.TryGetValue(key, out value) && !string.IsNullOrEmpty(value);
				}
			public void CopyFrom(Category other)
				{
				if(other.LocalizedStrings == null)
					return;
				foreach(var kvp in other.LocalizedStrings)
					{
					// This Add is unguarded, so copying a key the category already holds throws.
					LocalizedStrings.Add(kvp.Key, kvp.Value);
					}
				}

			public Set GenerateInnerSpaceSettings()
				{
				Set output = new Set(Name);
				foreach(var kvp in LocalizedStrings)
					{
					output.Add(new Setting(kvp.Key, kvp.Value));
					}
				return output;
				}
			}
		}
	}
