/*
 * Holds a reference to a button inside a click bar, stored as names for XML and turned into live
 * objects when read. The click bar half is handed to an inner ClickBarLooseRef, which is created
 * the first time either click bar property is set. The button name and the cached button are kept
 * here. Reading ClickBarButton searches the resolved click bar for the button, so the click bar
 * has to resolve first.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{
	public class ClickBarButtonLooseRef : ISBoxerLooseRef
	{
		private ClickBarLooseRef _ClickBar;
		private string _ClickBarButtonString;
		private ClickBar.Button _ClickBarButton;
		
		public ClickBarButtonLooseRef()
		{
		}

		public ClickBarButtonLooseRef(ClickBarButtonLooseRef copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(ClickBarButtonLooseRef copyfrom)
		{
			if (copyfrom == null) {
				return;
			}
			// Copies through the public properties, so only the button name is carried over, not a
			// resolved button. This copy looks the button up again on first read.
			ClickBar = copyfrom.ClickBar;
			ClickBarButtonString = copyfrom.ClickBarButtonString;
		}

		[DefaultValue(null)]
		public string ClickBarString {
			get {
				if (_ClickBar != null) {
					return _ClickBar.ClickBarString;
				}
				return null;
			}
			set {
				if (_ClickBar == null) {
					_ClickBar = new ClickBarLooseRef();
					_ClickBar.ClickBarString = value;
				} else {
					_ClickBar.ClickBarString = value;
				}
			}
		}

		[XmlIgnore]
		public ClickBar ClickBar {
			get {
				if (_ClickBar != null) {
					return _ClickBar.ClickBar;
				}
				return null;
			}
			set {
				if (_ClickBar == null) {
					_ClickBar = new ClickBarLooseRef();
					_ClickBar.ClickBar = value;
				} else {
					_ClickBar.ClickBar = value;
				}
			}
		}

		[DefaultValue(null)]
		public string ClickBarButtonString {
			get {
				if (_ClickBarButton != null) {
					return _ClickBarButton.Name;
				}
				return _ClickBarButtonString;
			}
			set {
				_ClickBarButtonString = value;
			}
		}

		[XmlIgnore]
		public ClickBar.Button ClickBarButton {
			get {
				// A successful lookup is cached; a failed lookup leaves the field null, so the
				// next read tries again.
				if (_ClickBarButton == null && _ClickBarButtonString != null && ClickBar != null) {
					_ClickBarButton = ClickBar.FindButton(_ClickBarButtonString);
				}
				return _ClickBarButton;
			}
			set {
				_ClickBarButton = value;
				// Clearing the button also clears its stored name, so it cannot be looked up again
				// later.
				if (value == null) {
					_ClickBarButtonString = null;
				}
			}
		}

		public void Resolve()
		{
			if (ClickBar != null) {
				ClickBar.GetType();
			}
			if (ClickBarButton != null) {
				ClickBarButton.GetType();
			}
		}

		public override string ToString()
		{
			string ret = string.Empty;
			if (!string.IsNullOrEmpty(ClickBarButtonString)) {
				ret += ClickBarButtonString + " in ";
			} else {
				ret += "<NO BUTTON> in ";
			}
			
			if (ClickBar != null) {
				ret += ClickBar.ToString() + " Click Bar";
			} else {
				ret += "<NO CLICK BAR>";
			}
			
			return ret;
		}
	}
}
