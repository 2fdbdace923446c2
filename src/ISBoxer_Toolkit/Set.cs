using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit {
	/// <summary>
	/// A named node of Inner Space's settings tree: Settings (name/value) and child Sets. Written by
	/// Store as the XML that Inner Space reads (root element InnerSpaceSettings).
	/// </summary>
	[System.Serializable]
	public class Set {
		[XmlAttribute]
		public string Name { get; set; }

		[XmlElement("Setting")]
		public List<Setting> Settings { get; set; }

		[XmlElement("Set")]
		public List<Set> Sets { get; set; }

		public Set() {
			Settings = new List<Setting>();
			Sets = new List<Set>();
		}
		public Set(string name) : this() {
			Name = name;
		}

		/// <summary>
		/// The child Sets by name (first one wins, names compare case-insensitively).
		/// </summary>
		[XmlIgnore]
		public Dictionary<string, Set> SetsDictionary {
			get {
				Dictionary<string, Set> result = new Dictionary<string, Set>(StringComparer.InvariantCultureIgnoreCase);
				if (Sets != null)
					foreach (Set s in Sets)
						if (s.Name != null && !result.ContainsKey(s.Name))
							result.Add(s.Name, s);
				return result;
			}
		}

		/// <summary>
		/// Adds a Setting; a null one (e.g. a generator with nothing to give) is left out.
		/// </summary>
		public void Add(Setting setting) {
			if (setting == null) return;
			Settings.Add(setting);
		}

		/// <summary>
		/// Adds a child Set; a null one (e.g. a generator with nothing to give) is left out.
		/// </summary>
		public void Add(Set set) {
			if (set == null) return;
			Sets.Add(set);
		}

		public Set FindSet(string name) {
			if (string.IsNullOrEmpty(name) || Sets == null) return null;
			foreach (Set s in Sets)
				if (name.Equals(s.Name, StringComparison.InvariantCultureIgnoreCase))
					return s;
			return null;
		}

		public Setting FindSetting(string name) {
			if (string.IsNullOrEmpty(name) || Settings == null) return null;
			foreach (Setting s in Settings)
				if (name.Equals(s.Name, StringComparison.InvariantCultureIgnoreCase))
					return s;
			return null;
		}

		/// <summary>
		/// Writes this Set as an Inner Space settings file: its name, Settings and Sets under the root
		/// element InnerSpaceSettings, in UTF-8 (read back by InnerSpaceSettings.Load). A failure is
		/// shown and gives false.
		/// </summary>
		public bool Store(string filename) {
			try {
				InnerSpaceSettings root = this as InnerSpaceSettings;
				if (root == null) {
					root = new InnerSpaceSettings(this);
					root.Name = this.Name;
				}
				XmlSerializer xs = new XmlSerializer(typeof(InnerSpaceSettings));
				using (TextWriter tw = new StreamWriter(filename, false, Encoding.UTF8)) {
					xs.Serialize(tw, root);
				}
				return true;
			}
			catch (Exception ex) {
				MessageBox.Show("Error storing file " + filename + "... " + System.Environment.NewLine + ex.ToString());
				return false;
			}
		}
	}
}
