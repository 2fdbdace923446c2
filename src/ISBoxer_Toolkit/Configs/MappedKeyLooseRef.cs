/*
 * Holds a reference to a mapped key within a key map. The key map half lives in an inner
 * KeyMapLooseRef that is always present, while the key's name and cached object are kept here. The
 * MappedKey getter searches the resolved key map, so the key cannot resolve until the map does.
 */
using System;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.KeyMaps;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{
	public class MappedKeyLooseRef : ISBoxerLooseRef
	{
		private KeyMapLooseRef _KeyMapLooseRef = new KeyMapLooseRef();
		private string _MappedKeyString;
		private MappedKey _MappedKey;

		public MappedKeyLooseRef()
		{
		}

		public MappedKeyLooseRef(MappedKeyLooseRef copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(MappedKeyLooseRef copyfrom)
		{
			if (copyfrom == null) {
				return;
			}
			// Names are copied first so unresolved references carry over. Resolved objects are
			// assigned only when non-null, because assigning null would wipe the names just
			// copied.
			KeyMapString = copyfrom.KeyMapString;
			MappedKeyString = copyfrom.MappedKeyString;
			if (copyfrom.KeyMap != null) {
				KeyMap = copyfrom.KeyMap;
			}
			if (copyfrom.MappedKey != null) {
				MappedKey = copyfrom.MappedKey;
			}
		}

		public bool Equals(MappedKeyLooseRef mklr)
		{
			// Compares the resolved key map and mapped key by reference, which runs their lookups
			// on both sides.
			return mklr != null && KeyMap == mklr.KeyMap && MappedKey == mklr.MappedKey;
		}
		
		//This isn't IComparable because I don't want it to replace the standard comparator
		public int CompareTo(MappedKeyLooseRef other)
		{
			if (other == null) {
				return 1;
			}
			// Orders by key map name, then by mapped key name, with a null name sorting before any
			// string. For example, ("Main","A") sorts before ("Main","B").
			int ret = string.Compare(KeyMapString, other.KeyMapString);
			if (ret != 0) {
				return ret;
			} else {
				return string.Compare(MappedKeyString, other.MappedKeyString);
			}
		}

		[DefaultValue(null)]
		public string KeyMapString {
			get {
				return _KeyMapLooseRef.KeyMapString;
			}
			set {
				_KeyMapLooseRef.KeyMapString = value;
			}
		}

		[XmlIgnore]
		public KeyMap KeyMap {
			get {
				return _KeyMapLooseRef.KeyMap;
			}
			set {
				_KeyMapLooseRef.KeyMap = value;
			}
		}

		[DefaultValue(null)]
		public string MappedKeyString {
			get {
				if (_MappedKey != null) {
					return _MappedKey.Name;
				}
				return _MappedKeyString;
			}
			set {
				_MappedKeyString = value;
			}
		}

		[XmlIgnore]
		public MappedKey MappedKey {
			get {
				if (_MappedKey == null && _MappedKeyString != null && KeyMap != null) {
					_MappedKey = KeyMap.FindMappedKey(_MappedKeyString);
				}
				return _MappedKey;
			}
			set {
				_MappedKey = value;
				if (value == null) {
					_MappedKeyString = null;
				}
			}
		}

		public void Resolve()
		{
			// Each read forces its lookup now. The key map comes first, because the key is found
			// inside it.
			if (KeyMap != null) {
				KeyMap.GetType();
			}
			if (MappedKey != null) {
				MappedKey.GetType();
			}
		}

		public override string ToString()
		{
			string ret = string.Empty;
			if (MappedKey != null) {
				ret += MappedKey.ToString() + " in ";
			} else {
				ret += "<NO MAPPED KEY> in ";
			}
			
			if (KeyMap != null) {
				ret += KeyMap.ToString() + " Key Map";
			} else {
				ret += "<NO KEY MAP>";
			}
			
			return ret;
		}

		/// <summary>
		/// When a key map is present but no key, this drops the "&lt;NO MAPPED KEY&gt;" prefix, so
		/// it prints just "... Key Map".
		/// </summary>
		public string ToStringMaybeNoMappedKey() {
			string ret = string.Empty;
			if (MappedKey != null) {
				ret += MappedKey.ToString() + " in ";
			} else if (KeyMap == null) {
				ret += "<NO MAPPED KEY> in ";
			}
			
			if (KeyMap != null) {
				ret += KeyMap.ToString() + " Key Map";
			} else {
				ret += "<NO KEY MAP>";
			}
			
			return ret;
		}
	}
}
