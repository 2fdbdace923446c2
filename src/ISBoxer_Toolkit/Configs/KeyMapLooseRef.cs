/*
 * Holds a reference to a key map by name. The KeyMap getter resolves the stored name against the
 * toolkit profile on first read and caches it. While no profile is loaded the lookup is skipped,
 * so an early read returns null and a later read can still resolve.
 */
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.KeyMaps;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{
	public class KeyMapLooseRef : ISBoxerLooseRef
	{
		private string _KeyMapString;
		private KeyMap _KeyMap;

		public KeyMapLooseRef()
		{
		}

		public KeyMapLooseRef(KeyMapLooseRef copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(KeyMapLooseRef copyfrom)
		{
			if (copyfrom == null) {
				return;
			}
			// Reading the source's properties resolves the source's key map as a side effect.
			_KeyMapString = copyfrom.KeyMapString;
			_KeyMap = copyfrom.KeyMap;
		}

		[DefaultValue(null)]
		public string KeyMapString {
			get {
				if (_KeyMap != null) {
					return _KeyMap.Name;
				}
				return _KeyMapString;
			}
			set {
				_KeyMapString = value;
			}
		}

		[XmlIgnore]
		public KeyMap KeyMap {
			get {
				if (_KeyMap == null && _KeyMapString != null && Program.ToolkitProfile != null) {
					_KeyMap = Program.ToolkitProfile.FindKeyMap(_KeyMapString);
				}
				return _KeyMap;
			}
			set {
				_KeyMap = value;
				if (value == null) {
					_KeyMapString = null;
				}
			}
		}

		public void Resolve()
		{
			if (KeyMap != null) {
				KeyMap.GetType();
			}
		}
	}
}
