namespace ISBoxer_Toolkit
{
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
    using Microsoft.Win32;
	using System.Xml.Serialization;
	
    using Ini;
	using ISBoxer_Toolkit.Forms;
	
	public class Attribute
	{
		public string Name;
		public string Value;
		
		public Attribute()
		{
		}
		
		public Attribute(string name, string value)
		{
			Name = name;
			Value = value;
		}
		
		/// <summary>
		/// Booleans are stored as upper-case "TRUE"/"FALSE".
		/// </summary>
		public Attribute(string name, bool value) : this(name, value ? "TRUE" : "FALSE")
		{
		}
		
		public Attribute(string name, int value) : this(name, value.ToString())
		{
		}
		
		public Attribute(string name, uint value) : this(name, value.ToString())
		{
		}
		
		/// <summary>
		/// Uses the current culture, so the decimal separator can differ between machines.
		/// </summary>
		public Attribute(string name, float value) : this(name, value.ToString())
		{
		}
		
	}
	
    [System.Serializable]
    [XmlRoot("InnerSpaceSettings")]
	public class InnerSpaceSettings : Set
	{
		public InnerSpaceSettings()
		{
		}
		
		public InnerSpaceSettings(Set copyfrom)
		{
			Sets = copyfrom.Sets;
			Settings = copyfrom.Settings;
		}
		
        /// <summary>
        /// A missing file returns null with no message. Any other failure, including a missing
        /// directory, shows the error and then returns null.
        /// </summary>
        public static Set Load(string filename)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(InnerSpaceSettings));

                using (TextReader tr = new StreamReader(filename, Encoding.UTF8))
                {
                    Set s = ((InnerSpaceSettings)xs.Deserialize(tr));
                    return s;
                }
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading file " + filename + "... " + System.Environment.NewLine + ex.ToString());

                return null;
            }
        }
	}

}
