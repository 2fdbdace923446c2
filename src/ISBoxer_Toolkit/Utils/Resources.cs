using System;
using System.IO;
using System.Reflection;

namespace ISBoxer_Toolkit.Utils
{
	/// <summary>
	/// Finds the data files embedded in the program (key maps, macro sets and the like that the
	/// wizards import), by the end of their resource name.
	/// </summary>
	public class Resources
	{
		static Resources _Instance;

		public static Resources Instance
		{
			get
			{
				if (_Instance == null)
					_Instance = new Resources(typeof(Resources).Assembly);
				return _Instance;
			}
		}

		Assembly Assembly;

		Resources(Assembly assembly)
		{
			this.Assembly = assembly;
		}

		/// <summary>
		/// Opens the embedded resource whose name ends with the given name, for example
		/// "WoW.WoWMacroSet.QuickSetup.42.xml"; null when there is none.
		/// </summary>
		public Stream FindStream(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			foreach (string resourceName in Assembly.GetManifestResourceNames())
			{
				if (resourceName.EndsWith(name, StringComparison.OrdinalIgnoreCase))
					return Assembly.GetManifestResourceStream(resourceName);
			}
			return null;
		}
	}
}
