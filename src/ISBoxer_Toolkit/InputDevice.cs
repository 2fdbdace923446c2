/*
 * Maps a controller definition between the generic Set/Setting tree and objects. The device set's
 * own Buttons, Axes and DPads child sets become a key set named "default", and each child of a
 * "Key Sets" set becomes a further named key set. Each control is stored as a Setting whose name
 * is its number and whose value is its label. GetSet reverses the mapping: it writes the default
 * key set straight into the output set and the others under a "Key Sets" child.
 */
using System;
using System.Collections.Generic;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit
	{
	public class InputDevice
		{
		public InputDevice(Set set)
			{
			// Key set names are compared ignoring case, so "Combat" and "combat" count as the same
			// key.
			KeySets = new Dictionary<string, KeySet>(StringComparer.InvariantCultureIgnoreCase);
			Name = set.Name;
			ImportSet(set);
			}
		void ImportSet(Set set)
			{
			KeySet def = new KeySet("default");
			def.ImportSet(set);
			// "default" is registered before the "Key Sets" children, so a child with that name in
			// any case makes Add throw ArgumentException out of the constructor.
			KeySets.Add("default", def);

			Set s = set.FindSet("Key Sets");
			if(s == null || s.Sets == null)
				return;

			foreach(Set kss in s.Sets)
				{
				KeySet keyset = new KeySet(kss);
				KeySets.Add(keyset.Name, keyset);
				}
			}


		public string Name { get; set; }
		public Dictionary<string, KeySet> KeySets { get; set; }

		public Set GetSet()
			{
			Set output = new Set(Name);

			if(KeySets != null)
				foreach(KeyValuePair<string, KeySet> kvp in KeySets)
					{
					KeySet keyset = kvp.Value;
					// This test is case-sensitive, unlike the dictionary, and only the key set
					// named exactly "default" is flattened into output.
					if(keyset.Name == "default")
						keyset.PopulateSet(output);			// stick the default keyset directly into the specified set
					else
						{
						Set keysets = output.FindSet("Key Sets");
						if(keysets == null)
							{
							keysets = new Set("Key Sets");
							output.Add(keysets);
							}

						// A key set is skipped when "Key Sets" already holds a set of that name,
						// so the first one written wins.
						if(keysets.FindSet(keyset.Name) == null)
							{
							Set result = new Set(keyset.Name);
							keyset.PopulateSet(result);
							keysets.Add(result);
							}
						}
					}

			return output;
			}

		public override string ToString()
			{
			return Name;
			}

		public class Control
			{
			public Control()
				{
				}
			public Control(Setting setting, ControlType type)
				{
				Name = setting.Value;
				// Throws FormatException when the setting name is not an integer, and
				// KeySet.ImportSet depends on that to skip such entries.
				Number = int.Parse(setting.Name);
				Type = type;
				}

			public enum ControlType { Button, Axis, DPad }

			public string Name { get; set; }
			public int Number { get; set; }
			public ControlType Type { get; set; }

			public Setting GetSetting()
				{
				return new Setting(Number.ToString(), Name);
				}

			public override string ToString()
				{
				return Type.ToString() + ": " + Name;
				}
			};

		public class KeySet
			{
			public KeySet(string name)
				{
				Name = name;
				Axes = new Dictionary<int, Control>();
				DPads = new Dictionary<int, Control>();
				Buttons = new Dictionary<int, Control>();
				}
			public KeySet(Set set) : this(set.Name)
				{
				ImportSet(set);
				}



			public string Name { get; set; }
			public Dictionary<int, Control> Axes { get; set; }
			public Dictionary<int, Control> DPads { get; set; }
			public Dictionary<int, Control> Buttons { get; set; }

			public void ImportSet(Set set)
				{
				ImportSet(set.FindSet("Buttons"), Buttons, Control.ControlType.Button);
				ImportSet(set.FindSet("Axes"), Axes, Control.ControlType.Axis);
				ImportSet(set.FindSet("DPads"), DPads, Control.ControlType.DPad);
				}
			void ImportSet(Set set, Dictionary<int, Control> dict, Control.ControlType type)
				{
				if(set == null || set.Settings == null)
					return;

				foreach(Setting setting in set.Settings)
					{
					Control ctrl;
					try
						{
						ctrl = new Control(setting, type);
						// Parse failures and repeated numbers both fall into the empty catch. With
						// settings "3"=Jump, "3"=Duck and "x"=Fire, only 3→Jump is kept.
						dict.Add(ctrl.Number, ctrl);
						}
					catch
						{
						}
					}
				}

			void ExportDictionary(Set set, string name, Dictionary<int, Control> dict)
				{
				// An empty group writes no child set, so a key set with no axes comes back out
				// without an "Axes" entry.
				if(dict == null || dict.Count == 0)
					return;

				Set newset = new Set(name);
				set.Add(newset);

				foreach(KeyValuePair<int, Control> kvp in dict)
					newset.Add(kvp.Value.GetSetting());
				}
			public void PopulateSet(Set set)
				{
				ExportDictionary(set, "Buttons", Buttons);
				ExportDictionary(set, "Axes", Axes);
				ExportDictionary(set, "DPads", DPads);
				}
			
			public override string ToString()
				{
				return Name;
				}
			};
		}
	}
