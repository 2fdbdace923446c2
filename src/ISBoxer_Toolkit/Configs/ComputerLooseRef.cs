/*
 * Holds a reference to a computer by name, and ComputerString is what gets serialized. The
 * Computer getter looks the name up in the toolkit profile on first read and caches the match.
 */
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs
{
	public class ComputerLooseRef : ISBoxerLooseRef
	{
		private string _ComputerString;
		private Computer _Computer;
		
		public ComputerLooseRef()
		{
		}

		public ComputerLooseRef(ComputerLooseRef copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(ComputerLooseRef copyfrom)
		{
			if (copyfrom == null) {
				return;
			}
			// Only the resolved computer is copied. If the source resolves to null, the setter
			// also clears this reference's name.
			Computer = copyfrom.Computer;
		}

		public string ComputerString {
			get {
				if (_Computer != null) {
					return _Computer.Name;
				}
				return _ComputerString;
			}
			set {
				_ComputerString = value;
			}
		}

		[XmlIgnore]
		public Computer Computer {
			get {
				if (_Computer == null && _ComputerString != null) {
					_Computer = Program.ToolkitProfile.FindComputer(_ComputerString);
				}
				return _Computer;
			}
			set {
				_Computer = value;
				if (value == null) {
					_ComputerString = null;
				}
			}
		}
		
		public void Resolve()
		{
			if (Computer != null) {
				Computer.GetType();
			}
		}
	}
}
