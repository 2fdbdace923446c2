/*
 * Holds a reference to a click bar by name, and the name is what gets serialized. The ClickBar
 * getter looks the name up in the toolkit profile on first read and caches the result. After that,
 * ClickBarString reports the cached bar's Name.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{
	public class ClickBarLooseRef : ISBoxerLooseRef
	{
		private string _ClickBarString;
		private ClickBar _ClickBar;

		[DefaultValue(null)]
		public string ClickBarString {
			get {
				if (_ClickBar != null) {
					return _ClickBar.Name;
				}
				return _ClickBarString;
			}
			set {
				_ClickBarString = value;
			}
		}

		[XmlIgnore]
		public ClickBar ClickBar {
			get {
				if (_ClickBar == null && _ClickBarString != null) {
					_ClickBar = Program.ToolkitProfile.FindClickBar(_ClickBarString);
				}
				return _ClickBar;
			}
			set {
				_ClickBar = value;
				if (value == null) {
					_ClickBarString = null;
				}
			}
		}
		
		public void Resolve()
		{
			if (ClickBar != null) {
				ClickBar.GetType();
			}
		}
	}
}
