/*
 * Holds an entire toolkit profile as one XML-serializable object tree: every list of configuration
 * objects, plus version stamps and an on-disk file name. The object is built by deserializing a
 * file, clipboard text or XML string, or by pasting Box-wrapped objects through the Import
 * overloads. It is kept consistent through the Find, Remove and ObjectRemoved methods. It is
 * written back as profile XML, as per-list Box files, as clipboard text with optional privacy
 * scrubbing, or turned into Set trees and ISUI XML for the KeyMapper, Repeater, MenuMan and main
 * profile settings. Store and StoreToClipboard restamp Version, VersionMinor and BuildDate before
 * they write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Utils;
using Clipboard = System.Windows.Forms.Clipboard;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;
using HotkeySet = ISBoxer_Toolkit.Configs.MenuMan.HotkeySet;
using static System.Environment;
using static System.Text.Encoding;
using static System.IO.File;
using static System.IO.Path;
using static System.DateTime;
using static System.Windows.Forms.DialogResult;
using static System.StringComparison;
using static System.String;

namespace ISBoxer_Toolkit.Configs
{
	[Serializable]
	public class ISBoxerToolkitProfile
	{
		/// <summary>
		/// Kept out of the XML so a profile file never records its own path; it is set by Load, by
		/// the clipboard and XML loaders, or by callers through Filename.
		/// </summary>
		[XmlIgnore]
		private string _filename;

		/// <summary>
		/// Every list starts non-null so Find, Store and Generate work on a new profile. The three
		/// stamps come from the running build and the local clock; for a loaded profile the XML
		/// attributes then overwrite them.
		/// </summary>
		public ISBoxerToolkitProfile()
		{
			CharacterSets = new List<CharacterSet>();
			Characters = new List<Character>();
			WindowSnapperProfiles = new List<WindowSnapperProfile>();
			WindowLayouts = new List<WindowLayout>();
			RepeaterProfiles = new List<RepeaterProfile>();
			RelayGroups = new List<RelayGroup>();
			KeyMaps = new List<KeyMap>();
			Computers = new List<Computer>();
			VirtualFiles = new List<VirtualFile>();
			ClickBars = new List<ClickBar>();
			WoWMacroSets = new List<WoWMacroSet>();
			CrypticMacroSets = new List<CrypticMacroSet>();
			ActionTimerPools = new List<ActionTimerPool>();
			VariableKeystrokes = new List<VariableKeystroke>();
			Menus = new List<Menu>();
			MenuTemplates = new List<ISBoxer_Toolkit.Configs.MenuMan.Template>();
			MenuHotkeySets = new List<HotkeySet>();
			MenuButtonSets = new List<ISBoxer_Toolkit.Configs.MenuMan.ButtonSet>();
			Computers = new List<Computer>();
			UserScreenSets = new List<UserScreenSet>();
			Version = (int)ISBoxerVersionInfo.CurrentVersion.BuildNumber;
			VersionMinor = (int)ISBoxerVersionInfo.CurrentVersion.BuildNumberMinor;
			BuildDate = Now.ToString();
		}

		/// <summary>
		/// Every assignment, including one that repeats the current value, also reports the new
		/// name to Program.OnFilenameChange.
		/// </summary>
		[XmlIgnore]
		public string Filename
		{
			get { return _filename; }
			set
			{
				_filename = value;
				Program.OnFilenameChange(value);
			}
		}

		[XmlAttribute]
		public int Version { get; set; }

		[XmlAttribute]
		public int VersionMinor { get; set; }

		[XmlAttribute]
		public string BuildDate { get; set; }

		/// <summary>
		/// Each list in this block is written as repeated sibling elements with the given name and
		/// no wrapper element. Changing an ElementName stops existing files and clipboard text from
		/// loading into that list.
		/// </summary>
		[XmlElement(typeof (CharacterSet), ElementName = "CharacterSet")]
		public List<CharacterSet> CharacterSets { get; set; }

		[XmlElement(typeof (Character), ElementName = "Character")]
		public List<Character> Characters { get; set; }

		[XmlElement(typeof (VirtualFile), ElementName = "VirtualFile")]
		public List<VirtualFile> VirtualFiles { get; set; }

		[XmlElement(typeof (Computer), ElementName = "Computer")]
		public List<Computer> Computers { get; set; }

		[XmlElement(typeof (WindowSnapperProfile), ElementName = "WindowSnapperProfile")]
		public List<WindowSnapperProfile> WindowSnapperProfiles { get; set; }

		[XmlElement(typeof (WindowLayout), ElementName = "WindowLayout")]
		public List<WindowLayout> WindowLayouts { get; set; }

		[XmlElement(typeof (RepeaterProfile), ElementName = "RepeaterProfile")]
		public List<RepeaterProfile> RepeaterProfiles { get; set; }

		[XmlElement(typeof (RelayGroup), ElementName = "RelayGroup")]
		public List<RelayGroup> RelayGroups { get; set; }

		[XmlElement(typeof (KeyMap), ElementName = "KeyMap")]
		public List<KeyMap> KeyMaps { get; set; }

		[XmlElement(typeof (WoWMacroSet), ElementName = "WoWMacroSet")]
		public List<WoWMacroSet> WoWMacroSets { get; set; }

		[XmlElement(typeof (CrypticMacroSet), ElementName = "CrypticMacroSet")]
		public List<CrypticMacroSet> CrypticMacroSets { get; set; }

		[XmlElement(typeof (ActionTimerPool), ElementName = "ActionTimerPool")]
		public List<ActionTimerPool> ActionTimerPools { get; set; }

		[XmlElement(typeof (VariableKeystroke), ElementName = "VariableKeystroke")]
		public List<VariableKeystroke> VariableKeystrokes { get; set; }

		[XmlElement(typeof (ClickBar), ElementName = "ClickBar")]
		public List<ClickBar> ClickBars { get; set; }

		/// <summary>
		/// The element names for the menu lists get a "Menu" prefix that the C# type names lack, so
		/// XML uses MenuButtonSet, MenuHotkeySet and MenuTemplate.
		/// </summary>
		[XmlElement(typeof (ISBoxer_Toolkit.Configs.MenuMan.ButtonSet), ElementName = "MenuButtonSet")]
		public List<ISBoxer_Toolkit.Configs.MenuMan.ButtonSet> MenuButtonSets { get; set; }

		[XmlElement(typeof (HotkeySet), ElementName = "MenuHotkeySet")]
		public List<HotkeySet> MenuHotkeySets { get; set; }

		[XmlElement(typeof (ISBoxer_Toolkit.Configs.MenuMan.Template), ElementName = "MenuTemplate")]
		public List<ISBoxer_Toolkit.Configs.MenuMan.Template> MenuTemplates { get; set; }
		
		[XmlElement(typeof(ISBoxer_Toolkit.Configs.MenuMan.Menu), ElementName = "Menu")]
		public List<ISBoxer_Toolkit.Configs.MenuMan.Menu> Menus { get; set; }

		[XmlElement(typeof (UserScreenSet), ElementName = "UserScreenSet")]
		public List<UserScreenSet> UserScreenSets { get; set; }

		/// <summary>
		/// Writes the Screen Layouts as a plain XML list, the form the Screen Layouts import reads.
		/// </summary>
		public bool StoreAllUserScreenSets(string filename)
		{
			// Unlike the other StoreAll methods, this one skips Box and serializes the bare
			// List<UserScreenSet>. The root element is therefore XmlSerializer's default one for a
			// list type.
			try
			{
				var serializer = new XmlSerializer(typeof (List<UserScreenSet>));
				// The second argument false truncates any existing file, so a serialization error
				// can leave it partly written.
				using (TextWriter writer = new StreamWriter(filename, false, UTF8))
				{
					serializer.Serialize(writer, UserScreenSets);
				}
				return true;
			}
			catch (Exception e)
			{
				// Errors are reported to the user and turned into a false result instead of
				// propagating.
				MessageBox.Show(e.ToString());
				return false;
			}
		}

		/// <summary>
		/// Lookup is case-insensitive under the invariant culture and returns the first match in
		/// list order. A null or empty name, or a null list, gives null. Every other Find method
		/// below follows the same pattern.
		/// </summary>
		public UserScreenSet FindUserScreenSet(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (UserScreenSets == null) return null;
			foreach (var set in UserScreenSets)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		/// <summary>
		/// This and the StoreAll methods that follow wrap the whole list in a Box before writing.
		/// That is the wrapper Import(Box) and the LoadFromXML fallback unpack.
		/// </summary>
		public bool StoreAllComputers(string filename)
		{
			return Box.BoxObject(Computers).Store(filename);
		}

		public bool StoreAllWindowLayouts(string filename)
		{
			return Box.BoxObject(WindowLayouts).Store(filename);
		}

		public bool StoreAllWindowSnapperProfiles(string filename)
		{
			return Box.BoxObject(WindowSnapperProfiles).Store(filename);
		}

		public bool StoreAllRepeaterProfiles(string filename)
		{
			return Box.BoxObject(RepeaterProfiles).Store(filename);
		}

		public bool StoreAllKeyMaps(string filename)
		{
			return Box.BoxObject(KeyMaps).Store(filename);
		}

		public bool StoreAllCharacters(string filename)
		{
			return Box.BoxObject(Characters).Store(filename);
		}

		public bool StoreAllCharacterSets(string filename)
		{
			return Box.BoxObject(CharacterSets).Store(filename);
		}

		public bool StoreAllRelayGroups(string filename)
		{
			return Box.BoxObject(RelayGroups).Store(filename);
		}

		public ISBoxer_Toolkit.Configs.MenuMan.Menu FindMenu(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (Menus == null) return null;
			foreach (var menu in Menus)
				if (menu.Name.Equals(name, InvariantCultureIgnoreCase)) return menu;
			return null;
		}

		public ISBoxer_Toolkit.Configs.MenuMan.Template FindMenuTemplate(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (MenuTemplates == null) return null;
			foreach (var template in MenuTemplates)
				if (template.Name.Equals(name, InvariantCultureIgnoreCase)) return template;
			return null;
		}

		public ISBoxer_Toolkit.Configs.MenuMan.ButtonSet FindMenuButtonSet(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (MenuButtonSets == null) return null;
			foreach (var set in MenuButtonSets)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public HotkeySet FindMenuHotkeySet(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (MenuHotkeySets == null) return null;
			foreach (var set in MenuHotkeySets)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public RelayGroup FindRelayGroup(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (RelayGroups == null) return null;
			foreach (var set in RelayGroups)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public Computer FindComputer(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (Computers == null) return null;
			foreach (var set in Computers)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		/// <summary>
		/// Each character is tested on Name, then on a non-empty ActualName, before moving on. List
		/// order therefore decides ties: an earlier character whose ActualName matches wins over a
		/// later one whose Name matches.
		/// </summary>
		public Character FindCharacter(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (Characters == null) return null;
			foreach (var set in Characters)
			{
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
				if (!IsNullOrEmpty(set.ActualName) && set.ActualName.Equals(name, InvariantCultureIgnoreCase))
					return set;
			}
			return null;
		}

		public CharacterSet FindCharacterSet(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (CharacterSets == null) return null;
			foreach (var set in CharacterSets)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public VirtualFile FindVirtualFile(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (VirtualFiles == null) return null;
			foreach (var set in VirtualFiles)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public ClickBar FindClickBar(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (ClickBars == null) return null;
			foreach (var set in ClickBars)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public RepeaterProfile FindRepeaterProfile(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (RepeaterProfiles == null) return null;
			foreach (var set in RepeaterProfiles)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public KeyMap FindKeyMap(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (KeyMaps == null) return null;
			foreach (var set in KeyMaps)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public WoWMacroSet FindWoWMacroSet(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (WoWMacroSets == null) return null;
			foreach (var set in WoWMacroSets)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public CrypticMacroSet FindCrypticMacroSet(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (CrypticMacroSets == null) return null;
			foreach (var set in CrypticMacroSets)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public ActionTimerPool FindActionTimerPool(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (ActionTimerPools == null) return null;
			foreach (var set in ActionTimerPools)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public VariableKeystroke FindVariableKeystroke(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (VariableKeystrokes == null) return null;
			foreach (var set in VariableKeystrokes)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		/// <summary>
		/// Only characters, character sets and key maps are told about a removed object; the other
		/// lists are not visited.
		/// </summary>
		public void ObjectRemoved(object o)
		{
			if (Characters != null)
				foreach (var character in Characters)
				{
					character.ObjectRemoved(o);
				}
			if (CharacterSets != null)
				foreach (var characterSet in CharacterSets)
				{
					characterSet.ObjectRemoved(o);
				}
			if (KeyMaps != null)
				foreach (var keyMap in KeyMaps)
				{
					keyMap.ObjectRemoved(o);
				}
		}

		/// <summary>
		/// The key map leaves the list first, so the notification loop at the end never sends the
		/// removed map its own removal. In between, its name is dropped from every character set's
		/// and character's key map name list.
		/// </summary>
		public void RemoveKeyMap(KeyMap keymap)
		{
			if (keymap == null) return;

			KeyMaps.Remove(keymap);

			if (CharacterSets != null)
				foreach (CharacterSet set in CharacterSets)
				{
					set.KeyMapStrings.Remove(keymap.Name);
				}
			if (Characters != null)
				foreach (var character in Characters)
				{
					character.KeyMapStrings.Remove(keymap.Name);
				}
			if (KeyMaps != null)
				foreach (var keyMap in KeyMaps)
				{
					keyMap.ObjectRemoved(keymap);
				}
		}

		public WindowSnapperProfile FindWindowSnapperProfile(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (WindowSnapperProfiles == null) return null;
			foreach (var set in WindowSnapperProfiles)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		public WindowLayout FindWindowLayout(string name)
		{
			if (IsNullOrEmpty(name)) return null;
			if (WindowLayouts == null) return null;
			foreach (var set in WindowLayouts)
				if (set.Name.Equals(name, InvariantCultureIgnoreCase)) return set;
			return null;
		}

		/// <summary>
		/// Parsing finishes before anything is merged: if any set under "Key Maps" fails to build a
		/// KeyMap, the method returns false and the profile is untouched. A missing file or section
		/// also gives false.
		/// </summary>
		public bool ImportKeymapperXML(string filename)
		{
			Set s = InnerSpaceSettings.Load(filename);
			if (s == null)
				return false;

			Set keymapSets = s.FindSet("Key Maps");
			if (keymapSets == null)
				return false;

			List<KeyMap> newKeymaps = new List<KeyMap>();
			foreach (Set set in keymapSets.Sets)
				try
				{
					newKeymaps.Add(new KeyMap(set));
				}
				catch
				{
					return false;
				}

			foreach (KeyMap kmap in newKeymaps)
			{
				KeyMap existing = FindKeyMap(kmap.Name);
				// A name clash asks the user. Yes copies the imported data into the existing
				// object, so references to it stay valid. No skips that map, and the rest still
				// import.
				if (existing != null)
					switch (MessageBox.Show(
					  "Key Map '" + kmap.Name + "' already exists. Replace with imported copy? (if you click No, the Key Map will not be imported)",
					  "Wait!", MessageBoxButtons.YesNo))
					{
						case Yes:
							existing.Copy(kmap);
							existing.DelayedLoad();
							break;
						
						case No:
							continue;
					}
				else
				{
					// DelayedLoad runs before the map is added, the same step that follows a Copy
					// onto an existing map.
					kmap.DelayedLoad();
					KeyMaps.Add(kmap);
				}
			}
			return true;
		}

		/// <summary>
		/// A profile with no file name yet cannot be saved this way and reports false without any
		/// dialog.
		/// </summary>
		public bool Store()
		{
			if (IsNullOrEmpty(Filename)) return false;
			return Store(Filename);
		}

		public bool Store(string filename)
		{
			// Stamps are refreshed in memory even if the write below fails.
			Version = (int) ISBoxerVersionInfo.CurrentVersion.BuildNumber;
			VersionMinor = (int) ISBoxerVersionInfo.CurrentVersion.BuildNumberMinor;
			BuildDate = Now.ToString();

			try
			{
				// The XML is written in full to a temporary file first and copied over the target
				// only after Serialize succeeds. A failed serialization therefore leaves the old
				// profile file intact.
				string tempFileName = GetTempFileName();
				try
				{
					var serializer = new XmlSerializer(typeof (ISBoxerToolkitProfile));
					using (TextWriter writer = new StreamWriter(tempFileName, false, UTF8))
					{ 
						serializer.Serialize(writer, this); 
					}
					Copy(tempFileName, filename, true);
				}
				finally
				{
					// The temporary file is deleted whether or not the copy succeeded.
					Delete(tempFileName);
				}

				// Global settings are saved only after the profile itself was written.
				Program.StoreGlobalSettings();
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
				return false;
			}
		}

		/// <summary>
		/// Import stops at the first item that reports failure; items before it stay imported. A
		/// null list counts as success.
		/// </summary>
		public bool Import(List<IImportable> list)
		{
			if (list == null) return true;
			foreach (IImportable i in list)
				if (!Import(i)) return false;
			return true;
		}

		/// <summary>
		/// Each element is cast to IImportable by the foreach, so a collection holding any other
		/// type throws InvalidCastException. Typed lists such as List&lt;Character&gt; land here
		/// because they do not convert to List&lt;IImportable&gt;.
		/// </summary>
		public bool Import(IEnumerable list)
		{
			if (list == null) return true;
			foreach (IImportable i in list)
				if (!Import(i)) return false;
			return true;
		}

		public bool Import(Sample sample)
		{
			if (sample == null) return true;
			return Import(sample.Objects);
		}

		/// <summary>
		/// Success is whatever the object's own OnImported reports.
		/// </summary>
		public bool Import(IImportable i)
		{
			if (i == null) return true;
			return i.OnImported();
		}

		/// <summary>
		/// A WindowLayout reports success through a non-null return from OnImported instead of a
		/// bool.
		/// </summary>
		public bool Import(WindowLayout wsprofile)
		{
			if (wsprofile == null) return true;
			return wsprofile.OnImported() != null;
		}

		/// <summary>
		/// Categories import in a fixed order, and the first failure stops the rest. For example, a
		/// failing key map means WoW macro sets and everything after them are never imported.
		/// </summary>
		public bool Import(VariousObjects vo)
		{
			if (vo == null) return true;

			if (!Import(vo.Characters)) return false;
			if (!Import(vo.CharacterSets)) return false;
			if (!Import(vo.ClickBars)) return false;
			if (!Import(vo.ClickBarImages)) return false;
			if (!Import(vo.Computers)) return false;
			if (!Import(vo.KeyMaps)) return false;
			if (!Import(vo.WoWMacroSets)) return false;
			if (!Import(vo.ActionTimerPools)) return false;
			if (!Import(vo.RelayGroups)) return false;
			if (!Import(vo.RepeaterProfiles)) return false;
			if (!Import(vo.VirtualFiles)) return false;
			if (!Import(vo.VariableKeystrokes)) return false;
			if (!Import(vo.WindowSnapperProfiles)) return false;
			if (!Import(vo.WindowLayouts)) return false;
			if (!Import(vo.MenuHotkeySets)) return false;
			if (!Import(vo.Menus)) return false;
			if (!Import(vo.MenuTemplates)) return false;
			if (!Import(vo.MenuButtonSets)) return false;

			return true;
		}

		/// <summary>
		/// Dispatches on the exact runtime type stored in the Box, which must match a listed type
		/// exactly; a subclass takes no branch. Lists go to the IEnumerable overload, single
		/// objects go to the best-matching overload, and Sample and VariousObjects fan out to their
		/// contents. An unrecognized type imports nothing yet returns true.
		/// </summary>
		public bool Import(Box box)
		{
			Type t = box.Type;
			//Toolkit Components that can be pasted straight onto a root node without additional packaging in VariousObjects
			if (t == typeof (List<Character>))
			{
				var list = box.UnboxObject<List<Character>>();
				return Import(list);
			}
			if (t == typeof (List<CharacterSet>))
			{
				List<CharacterSet> list = box.UnboxObject<List<CharacterSet>>();
				return Import(list);
			}
			if (t == typeof (List<Computer>))
			{
				List<Computer> list = box.UnboxObject<List<Computer>>();
				return Import(list);
			}
			if (t == typeof (List<KeyMap>))
			{
				List<KeyMap> list = box.UnboxObject<List<KeyMap>>();
				return Import(list);
			}
			if (t == typeof (List<ImageSet>))
			{
				List<ImageSet> list = box.UnboxObject<List<ImageSet>>();
				return Import(list);
			}
			if (t == typeof (List<WoWMacroSet>))
			{
				List<WoWMacroSet> list = box.UnboxObject<List<WoWMacroSet>>();
				return Import(list);
			}
			if (t == typeof (List<CrypticMacroSet>))
			{
				List<CrypticMacroSet> list = box.UnboxObject<List<CrypticMacroSet>>();
				return Import(list);
			}
			if (t == typeof (List<ActionTimerPool>))
			{
				List<ActionTimerPool> list = box.UnboxObject<List<ActionTimerPool>>();
				return Import(list);
			}
			if (t == typeof (List<RelayGroup>))
			{
				List<RelayGroup> list = box.UnboxObject<List<RelayGroup>>();
				return Import(list);
			}
			if (t == typeof (List<RepeaterProfile>))
			{
				List<RepeaterProfile> list = box.UnboxObject<List<RepeaterProfile>>();
				return Import(list);
			}
			if (t == typeof (List<VirtualFile>))
			{
				List<VirtualFile> list = box.UnboxObject<List<VirtualFile>>();
				return Import(list);
			}
			if (t == typeof (List<VariableKeystroke>))
			{
				List<VariableKeystroke> list = box.UnboxObject<List<VariableKeystroke>>();
				return Import(list);
			}
			if (t == typeof (List<WindowSnapperProfile>))
			{
				List<WindowSnapperProfile> list = box.UnboxObject<List<WindowSnapperProfile>>();
				return Import(list);
			}
			if (t == typeof (List<WindowLayout>))
			{
				List<WindowLayout> list = box.UnboxObject<List<WindowLayout>>();
				return Import(list);
			}
			if (t == typeof (List<ISBoxer_Toolkit.Configs.MenuMan.ButtonSet>))
			{
				List<ISBoxer_Toolkit.Configs.MenuMan.ButtonSet> list = box.UnboxObject<List<ISBoxer_Toolkit.Configs.MenuMan.ButtonSet>>();
				return Import(list);
			}
			if (t == typeof (List<HotkeySet>))
			{
				List<HotkeySet> list = box.UnboxObject<List<HotkeySet>>();
				return Import(list);
			}
			if (t == typeof (List<Menu>))
			{
				List<Menu> list = box.UnboxObject<List<Menu>>();
				return Import(list);
			}
			if (t == typeof (List<ISBoxer_Toolkit.Configs.MenuMan.Template>))
			{
				List<ISBoxer_Toolkit.Configs.MenuMan.Template> list = box.UnboxObject<List<ISBoxer_Toolkit.Configs.MenuMan.Template>>();
				return Import(list);
			}

			if (t == typeof (Sample))
			{
				Sample s = box.UnboxObject<Sample>();
				return Import(s);
			}
			if (t == typeof (Character))
			{
				Character one = box.UnboxObject<Character>();
				return Import(one);
			}
			if (t == typeof (CharacterSet))
			{
				CharacterSet one = box.UnboxObject<CharacterSet>();
				return Import(one);
			}
			if (t == typeof (ClickBar))
			{
				ClickBar one = box.UnboxObject<ClickBar>();
				return Import(one);
			}
			if (t == typeof (ClickBar.Image))
			{
				ClickBar.Image one = box.UnboxObject<ClickBar.Image>();
				return Import(one);
			}
			if (t == typeof (Computer))
			{
				Computer one = box.UnboxObject<Computer>();
				return Import(one);
			}
			if (t == typeof (KeyMap))
			{
				KeyMap one = box.UnboxObject<KeyMap>();
				return Import(one);
			}
			if (t == typeof (ImageSet))
			{
				ImageSet one = box.UnboxObject<ImageSet>();
				return Import(one);
			}
			if (t == typeof (WoWMacroSet))
			{
				WoWMacroSet one = box.UnboxObject<WoWMacroSet>();
				return Import(one);
			}
			if (t == typeof (CrypticMacroSet))
			{
				CrypticMacroSet one = box.UnboxObject<CrypticMacroSet>();
				return Import(one);
			}
			if (t == typeof (ActionTimerPool))
			{
				ActionTimerPool one = box.UnboxObject<ActionTimerPool>();
				return Import(one);
			}
			if (t == typeof (RelayGroup))
			{
				RelayGroup one = box.UnboxObject<RelayGroup>();
				return Import(one);
			}
			if (t == typeof (RepeaterProfile))
			{
				RepeaterProfile one = box.UnboxObject<RepeaterProfile>();
				return Import(one);
			}
			if (t == typeof (VirtualFile))
			{
				VirtualFile one = box.UnboxObject<VirtualFile>();
				return Import(one);
			}
			if (t == typeof (VariableKeystroke))
			{
				VariableKeystroke one = box.UnboxObject<VariableKeystroke>();
				return Import(one);
			}
			if (t == typeof (WindowSnapperProfile))
			{
				WindowSnapperProfile one = box.UnboxObject<WindowSnapperProfile>();
				return Import(one);
			}
			if (t == typeof (WindowLayout))
			{
				WindowLayout one = box.UnboxObject<WindowLayout>();
				return Import(one);
			}
			if (t == typeof (ISBoxer_Toolkit.Configs.MenuMan.ButtonSet))
			{
				ISBoxer_Toolkit.Configs.MenuMan.ButtonSet one = box.UnboxObject<ISBoxer_Toolkit.Configs.MenuMan.ButtonSet>();
				return Import(one);
			}
			if (t == typeof (HotkeySet))
			{
				HotkeySet one = box.UnboxObject<HotkeySet>();
				return Import(one);
			}
			if (t == typeof (Menu))
			{
				Menu one = box.UnboxObject<Menu>();
				return Import(one);
			}
			if (t == typeof (ISBoxer_Toolkit.Configs.MenuMan.Template))
			{
				ISBoxer_Toolkit.Configs.MenuMan.Template one = box.UnboxObject<ISBoxer_Toolkit.Configs.MenuMan.Template>();
				return Import(one);
			}
			if (t == typeof (VariousObjects))
			{
				VariousObjects vo = box.UnboxObject<VariousObjects>();
				return Import(vo);
			}

			return true;
		}

		/// <summary>
		/// Replaces every non-overlapping match left to right, using the given comparison. For
		/// example, Replace("AbcABC", "bc", "X", OrdinalIgnoreCase) finds index 1, appends "A" and
		/// "X" and jumps to 3, then finds index 4, appends "A" and "X" and jumps to 6. There
		/// IndexOf returns -1, so nothing more is appended and the result is "AXAX". A null
		/// original gives null, and an empty pattern returns the input unchanged.
		/// </summary>
		public static string Replace(string original, string pattern, string replacement, StringComparison comparisonType)
		{
			if (original == null)
			{
				return null;
			}

			if (String.IsNullOrEmpty(pattern))
			{
				return original;
			}

			int lenPattern = pattern.Length;
			int idxPattern = -1;
			int idxLast = 0;

			StringBuilder result = new StringBuilder();

			while (true)
			{
				idxPattern = original.IndexOf(pattern, idxLast, comparisonType);
				if (idxPattern < 0)
				{
					result.Append(original, idxLast, original.Length - idxLast);
					break;
				}

				result.Append(original, idxLast, idxPattern - idxLast);
				result.Append(replacement);

				// Scanning resumes after the whole match, so replacement text is never searched
				// again within this call and matches cannot overlap.
				idxLast = idxPattern + lenPattern;
			}

			return result.ToString();
		}

		public bool StoreToClipboard()
		{
			Version = (int) ISBoxerVersionInfo.CurrentVersion.BuildNumber;
			VersionMinor = (int) ISBoxerVersionInfo.CurrentVersion.BuildNumberMinor;
			BuildDate = Now.ToString();

			// Privacy choices start off, so a profile with no characters is copied without any
			// dialog.
			bool fHideAccountNames = false;
			bool fHideCharacterNames = false;
			bool fStripCharacters = false;
			if (Characters != null && Characters.Count > 0)
			{
				var f = new ClipboardPrivacyForm();
				// Any dialog result other than OK abandons the copy and returns false, leaving the
				// clipboard unchanged.
				switch (f.ShowDialog())
				{
					case OK:
						fHideAccountNames = f.HideAccountNames;
						fHideCharacterNames = f.HideCharacterNames;
						fStripCharacters = f.StripCharacters;
						break;
					case Cancel:
					default:
						return false;
				}
			}

			try
			{
				var serializer = new XmlSerializer(typeof (ISBoxerToolkitProfile));
				var sb = new StringBuilder();
				//We purposely save the Account/Character serialized names into temporary variables in case export fails we don't lose them in program data
				List<Character> savedCharacters = Characters;
				List<CharacterSet> savedCharacterSets = CharacterSets;
				// Setting both lists to null makes XmlSerializer leave out all Character and
				// CharacterSet elements from the copied text.
				if (fStripCharacters)
				{
					Characters = null;
					CharacterSets = null;
				}
				try
				{
					using (TextWriter writer = new UTF8StringWriter(sb))
					{ 
						serializer.Serialize(writer, this); 
					}
				}
				finally
				{
					// The finally block puts the real lists back even when Serialize throws, so
					// stripping never changes the profile in memory.
					Characters = savedCharacters;
					CharacterSets = savedCharacterSets;
				}

				// Scrubbing works on the finished XML text, not the objects. Every
				// case-insensitive occurrence of a name anywhere in the document is replaced,
				// including inside other names, values and element text.
				string str = sb.ToString();
				if (!fStripCharacters)
				{
					if (fHideAccountNames || fHideCharacterNames)
					{
						// Characters are numbered from 1 in list order. If the first character's
						// AccountName is "bob", every "bob" or "BOB" in the text becomes
						// "Character1Account". The replacements run one after another, so a later
						// search also sees text written by an earlier one.
						uint i = 1;
						if (Characters != null)
							foreach (Character chr in Characters)
							{
								if (fHideAccountNames)
								{
									if (!IsNullOrEmpty(chr.AccountName))
										str = Replace(str, chr.AccountName, ("Character" + i) + "Account",
										              InvariantCultureIgnoreCase);
									if (!IsNullOrEmpty(chr.SubAccountName))
										str = Replace(str, chr.SubAccountName, ("Character" + i) + "SubAccount",
										              InvariantCultureIgnoreCase);
								}
								if (fHideCharacterNames)
								{
									if (!IsNullOrEmpty(chr.Name))
										str = Replace(str, chr.Name, ("Character" + i) + "Name",
										              InvariantCultureIgnoreCase);
									if (!IsNullOrEmpty(chr.ActualName))
										str = Replace(str, chr.ActualName, ("Character" + i) + "ActualName",
										              InvariantCultureIgnoreCase);
								}
								i++;
							}
					}
				}

				Clipboard.SetText(str);
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
				return false;
			}
		}

		/// <summary>
		/// Builds the ISUI document by string concatenation. It starts with a fixed header with two
		/// window templates, where the client area begins at Y 24, the same value as the title bar
		/// height. Next comes a hidden frame holding every image in Program.GlobalSettings.Images,
		/// not images from this profile. Last comes the XML of each click bar and the closing tag.
		/// </summary>
		public string GenerateClickBarsXML()
		{
			var sb =
				@"<?xml version=""1.0"" encoding=""UTF-8""?>
<ISUI>
    <template name='clickbars.window.Client' template='window.Client'>
        <Y>" + 24u.ToString() + @"</Y>
        <Height>r" + 24u.ToString() + @"</Height>
    </template>
	<template name='clickbars.window.TitleBar' template='window.TitleBar'>
        <Height>" + 24u.ToString() +
				@"</Height>
		<Children>
    		<button name='sync' template='clickbars.window.TitleBar.Sync'>
	    		<OnLeftClick><![CDATA[
relay all ""UIElement[\""${This.Parent.Parent.Name.Escape}\""]:SetX[${This.Parent.Parent.X}]:SetY[${This.Parent.Parent.Y}]""
]]></OnLeftClick>
		    </button>
            <text Name='Title' template='window.TitleBar.title' />
            <button Name='Close' template='window.TitleBar.Close' />
            <button Name='Minimize' template='window.TitleBar.Minimize' />
            <button Name='Maximize' template='window.TitleBar.Maximize' />
		</Children>
	</template>
";
			sb += "\t<Frame Name='clickbarimages'>" + NewLine;
			sb += "\t<Visible>0</Visible>" + NewLine;
			sb += "\t<Children>" + NewLine;
			// The images come first so the click bar XML appended after them sits inside a
			// document that already contains the image store.
			foreach (ClickBar.Image image in Program.GlobalSettings.Images)
				sb += image.GenerateImageStoreXML();
			sb += "\t</Children>" + NewLine;
			sb += "\t</Frame>" + NewLine;

			if (ClickBars != null)
				foreach (ClickBar clickBar in ClickBars)
				{
					sb += clickBar.GenerateXML();
				}

			sb += "</ISUI>" + NewLine;
			return sb;
		}

		/// <summary>
		/// Produces a KeyMapper set with a single "Key Maps" child holding one set per key map, the
		/// same section ImportKeymapperXML reads back.
		/// </summary>
		public Set GenerateKeyMapperSettings()
		{
			var set = new Set("KeyMapper");
			var set2 = new Set("Key Maps");
			set.Add(set2);
			foreach (KeyMap keymap in KeyMaps)
			{
				set2.Add(keymap.GenerateInnerSpaceSettings());
			}
			return set;
		}

		/// <summary>
		/// Emits one set per repeater profile, named after the profile. It then adds one set per
		/// white or black list that a RepeaterListAction names. These actions are found by walking
		/// the key maps of Program.ToolkitProfile, not of this instance.
		/// </summary>
		public Set GenerateRepeaterSettings()
		{
			var r = new Set("Repeater");
			foreach (RepeaterProfile profile in RepeaterProfiles)
			{
				var repList = new Set(profile.Name);
				profile.GenerateRepeaterList(repList);
				r.Add(repList);
			}

			// The dictionary keeps only the first action seen for each list name, compared
			// case-sensitively. If two actions both name "Tanks", only the first one's key list is
			// emitted.
			var uniqueLists = new Dictionary<string, List<ISKey>>();
			if (Program.ToolkitProfile.KeyMaps != null)
				foreach (KeyMap keyMap in Program.ToolkitProfile.KeyMaps)
				{
					if (keyMap.Mappings != null)
						foreach (MappedKey mappedKey in keyMap.Mappings)
						{
							if (mappedKey.Steps != null)
								foreach (Step step in mappedKey.Steps)
								{
									if (step.Actions != null)
										foreach (MappedKeyAction action in step.Actions)
											if (action is RepeaterListAction)
											{
												var rep = (action as RepeaterListAction);
												String name = rep.ListName;
												if (!String.IsNullOrEmpty(name))
													if (!uniqueLists.ContainsKey(name))
														uniqueLists.Add(name, rep.WhiteOrBlackList);
											}
								}
						}
				}
			foreach (KeyValuePair<String, List<ISKey>> pair in uniqueLists)
			{
				var set = new Set(pair.Key);
				RepeaterProfile.GenerateRepeaterList(set, pair.Value);
				r.Add(set);
			}

			return r;
		}

		/// <summary>
		/// Builds the MenuMan set with Images, Menus, Templates, Hotkey Sets, Button Sets and
		/// Action Sets children. Each child is present even when its source list is null or empty.
		/// </summary>
		public Set GenerateMenuManSettings()
		{
			var m = new Set("MenuMan");
			var images = new Set("Images");
			m.Add(images);
			if (Program.GlobalSettings.Images != null)
				foreach (ClickBar.Image image in Program.GlobalSettings.Images)
					images.Add(image.GenerateInnerSpaceSetting());
			var menus = new Set("Menus");
			m.Add(menus);
			if (Menus != null)
				foreach (ISBoxer_Toolkit.Configs.MenuMan.Menu menu in Menus)
					menus.Add(menu.GenerateInnerSpaceSetting());
			var templates = new Set("Templates");
			m.Add(templates);
			if (MenuTemplates != null)
				foreach (ISBoxer_Toolkit.Configs.MenuMan.Template template in MenuTemplates)
					templates.Add(template.GenerateInnerSpaceSettings());
			var hotkeySets = new Set("Hotkey Sets");
			m.Add(hotkeySets);
			if (MenuHotkeySets != null)
				foreach (HotkeySet hotkeyset in MenuHotkeySets)
					hotkeySets.Add(hotkeyset.GenerateInnerSpaceSettings());

			var buttonSets = new Set("Button Sets");
			m.Add(buttonSets);
			var actionSets = new Set("Action Sets");
			m.Add(actionSets);
			if (MenuButtonSets != null)
				foreach (ISBoxer_Toolkit.Configs.MenuMan.ButtonSet buttonSet in MenuButtonSets)
				{
					buttonSets.Add(buttonSet.GenerateInnerSpaceSettings());
					if (buttonSet.Buttons != null)
					{
						// Button numbers restart at 1 for each button set. A set "Main" with three
						// buttons gives action sets for (Main, 1), (Main, 2) and (Main, 3), all
						// collected in the one flat Action Sets child.
						int numButton = 1;
						foreach (ISBoxer_Toolkit.Configs.MenuMan.Button button in buttonSet.Buttons)
						{
							actionSets.Add(button.GenerateActionSet(
							               	new ISBoxer_Toolkit.Configs.MenuMan.MenuButtonLooseRef
							               		{MenuButtonSetString = buttonSet.Name, NumButton = numButton}));
							numButton++;
						}
					}
				}
			return m;
		}

		/// <summary>
		/// Always returns the same nine child sets in a fixed order; a null list yields an empty
		/// section instead of a missing one.
		/// </summary>
		public Set GenerateInnerSpaceSettings()
		{
			var set = new Set("ISBoxer Toolkit Profile");
			var set2 = new Set("Characters");
			set.Add(set2);
			if (Characters != null)
				foreach (Character character in Characters)
					set2.Add(character.GenerateInnerSpaceSettings());

			var set3 = new Set("Character Sets");
			set.Add(set3);
			if (CharacterSets != null)
				foreach (CharacterSet characterset in CharacterSets)
					set3.Add(characterset.GenerateInnerSpaceSettings());

			var set4 = new Set("WindowSnapper Profiles");
			set.Add(set4);
			if (WindowSnapperProfiles != null)
				foreach (WindowSnapperProfile profile in WindowSnapperProfiles)
					set4.Add(profile.GenerateInnerSpaceSettings());

			var set5 = new Set("Window Layouts");
			set.Add(set5);
			if (WindowLayouts != null)
				foreach (WindowLayout layout in WindowLayouts)
					set5.Add(layout.GenerateInnerSpaceSettings());

			var set6 = new Set("Repeater Profiles");
			set.Add(set6);
			if (RepeaterProfiles != null)
				foreach (RepeaterProfile profile in RepeaterProfiles)
					set6.Add(profile.GenerateInnerSpaceSettings());

			var set7 = new Set("Computers");
			set.Add(set7);
			if (Computers != null)
				foreach (Computer computer in Computers)
					set7.Add(computer.GenerateInnerSpaceSettings());


			var set8 = new Set("Relay Groups");
			set.Add(set8);
			if (RelayGroups != null)
				foreach (RelayGroup group in RelayGroups)
					set8.Add(new Setting(group.Name, ""));

			var set9 = new Set("Action Timer Pools");
			set.Add(set9);
			if (ActionTimerPools != null)
				foreach (ActionTimerPool pool in ActionTimerPools)
					set9.Add(pool.GetSetting());

			var set10 = new Set("Variable Keystrokes");
			set.Add(set10);
			if (VariableKeystrokes != null)
				foreach (VariableKeystroke key in VariableKeystrokes)
					set10.Add(key.GenerateInnerSpaceSetting());

			return set;
		}

		/// <summary>
		/// Reads the clipboard only as a whole profile. Any failure, including non-profile XML,
		/// gives null with no message and without trying the Box form that LoadFromXML tries.
		/// </summary>
		public static ISBoxerToolkitProfile LoadFromClipboardNoException()
		{
			string text = string.Empty;
			try
			{
				text = Clipboard.GetText();
				if (IsNullOrEmpty(text)) return null;
				var serializer = new XmlSerializer(typeof (ISBoxerToolkitProfile));
				using (TextReader reader = new StringReader(text))
				{ 
					var result = (ISBoxerToolkitProfile)serializer.Deserialize(reader);
					if (result != null)
						result.Filename = "ISBoxerToolkitProfile.XML";
					return result;
				}
			} catch
			{
				return null;
			}
		}

		/// <summary>
		/// An empty clipboard gives null. Otherwise parsing is left to LoadFromXML, which may show
		/// a message box before returning null.
		/// </summary>
		public static ISBoxerToolkitProfile LoadFromClipboard()
		{
			var text = string.Empty;
			try
			{
				text = Clipboard.GetText();
				if (IsNullOrEmpty(text)) return null;
				return LoadFromXML(text);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Tries the text first as a profile document, then as a Box holding a profile. A Box
		/// holding anything else gives null.
		/// </summary>
		public static ISBoxerToolkitProfile LoadFromXML(String xml)
		{
			try
			{
				var serializer = new XmlSerializer(typeof (ISBoxerToolkitProfile));
				using (TextReader reader = new StringReader(xml))
				{ 
					var result = (ISBoxerToolkitProfile)serializer.Deserialize(reader);
					if (result != null)
						result.Filename = "ISBoxerToolkitProfile.XML";
					return result;
				}
			}
			catch (Exception e)
			{
				//maybe it was a clipboard paste of a node? try to unserialize it as such
				try
				{
					Box box = Box.Deserialize(xml);

					if (!box.Is(typeof (ISBoxerToolkitProfile))) return null;

					var result = box.UnboxObject<ISBoxerToolkitProfile>();

					if (result != null)
						result.Filename = "ISBoxerToolkitProfile.XML";

					return result;
				}
				catch
				{
					// The original profile parse error is shown only if it was an
					// InvalidOperationException, the type XmlSerializer throws when it cannot read
					// a document. Errors from the Box attempt are never shown.
					if (e is InvalidOperationException) MessageBox.Show(e.ToString());
				}
				return null;
			}
		}

		/// <summary>
		/// Unlike the clipboard loaders, Filename becomes the real path, so a later Store() writes
		/// back to the file that was read. Failure returns null, showing a message only for
		/// XmlSerializer read errors.
		/// </summary>
		public static ISBoxerToolkitProfile Load(string filename)
		{
			try
			{
				var serializer = new XmlSerializer(typeof (ISBoxerToolkitProfile));
				using (TextReader reader = new StreamReader(filename, UTF8))
				{ 
					var result = (ISBoxerToolkitProfile)serializer.Deserialize(reader);
					if (result != null)
						result.Filename = filename;
					return result;
				}
			}
			catch (Exception e)
			{
				if (e is InvalidOperationException)
					MessageBox.Show(e.ToString());
				return null;
			}
		}
	}
}
