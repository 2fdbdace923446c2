using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit
{
	/// <summary>
	/// Settings of the program itself, kept apart from any Toolkit Profile: the last profile, window
	/// and splitter placement, language, options, and the Click Bar images shared by all profiles.
	/// Stored as XML (ISBoxerToolkitGlobalSettings.XML).
	/// </summary>
	[Serializable]
	public class ISBoxerToolkitGlobalSettings
	{
		public ISBoxerToolkitGlobalSettings()
		{
			Images = new List<ClickBar.Image>();
		}

		[XmlAttribute]
		public uint Version { get; set; }

		public string LastProfileFilename { get; set; }

		public string LastLanguage { get; set; }

		public string LastImagePath { get; set; }

		public int LastMainSplitter { get; set; }

		public int LastBottomSplitter { get; set; }

		public bool LastMultiplePCHelperState { get; set; }

		public Utils.WindowPlacement LastWindowPlacement { get; set; }

		public bool NeverShowCompatibilityForm { get; set; }

		public bool NeverShowCPUThrottleForm { get; set; }

		public bool NeverShowMultisamplingWarning { get; set; }

		public bool UseInnerSpace64 { get; set; }

		[XmlElement(typeof(ClickBar.Image), ElementName = "Image")]
		public List<ClickBar.Image> Images { get; set; }

		public ClickBar.Image FindImage(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (Images == null) return null;
			foreach (ClickBar.Image image in Images)
				if (name.Equals(image.Name, StringComparison.InvariantCultureIgnoreCase)) return image;
			return null;
		}

		public ClickBar.Image FindImageByFilename(string filename)
		{
			if (string.IsNullOrEmpty(filename)) return null;
			if (Images == null) return null;
			foreach (ClickBar.Image image in Images)
				if (filename.Equals(image.Filename, StringComparison.InvariantCultureIgnoreCase)) return image;
			return null;
		}

		/// <summary>
		/// Reads the settings file; null when it is missing or cannot be read (a malformed file is
		/// reported).
		/// </summary>
		public static ISBoxerToolkitGlobalSettings Load(string filename)
		{
			try
			{
				var serializer = new XmlSerializer(typeof(ISBoxerToolkitGlobalSettings));
				using (TextReader reader = new StreamReader(filename, Encoding.UTF8))
				{
					return (ISBoxerToolkitGlobalSettings)serializer.Deserialize(reader);
				}
			}
			catch (Exception e)
			{
				if (e is InvalidOperationException)
					MessageBox.Show(e.ToString());
				return null;
			}
		}

		public void Store(string filename)
		{
			var serializer = new XmlSerializer(typeof(ISBoxerToolkitGlobalSettings));
			using (TextWriter writer = new StreamWriter(filename, false, Encoding.UTF8))
			{
				serializer.Serialize(writer, this);
			}
		}
	}
}
