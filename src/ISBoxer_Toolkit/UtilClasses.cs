/*
 * Defines the XML-serializable Set whose root element is InnerSpaceSettings, along with a loader
 * that deserializes it from a UTF-8 file.
 */
namespace ISBoxer_Toolkit
{
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
    using Microsoft.Win32;
	using System.Xml.Serialization;
	
	using ISBoxer_Toolkit.Forms;
	
	
    [System.Serializable]
    [XmlRoot("InnerSpaceSettings")]
	public class InnerSpaceSettings : Set
	{
		public InnerSpaceSettings()
		{
		}
		
		/// <summary>
		/// Takes Sets and Settings from another Set and does nothing else. A null copyfrom throws.
		/// </summary>
		public InnerSpaceSettings(Set copyfrom)
		{
			Sets = copyfrom.Sets;
			Settings = copyfrom.Settings;
		}
		
        /// <summary>
        /// Returns null without notice for a FileNotFoundException. Any other failure, such as
        /// malformed XML or a missing folder, shows a message box with the file name and exception,
        /// then also returns null.
        /// </summary>
        public static Set Load(string filename)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(InnerSpaceSettings));

                using (TextReader tr = new StreamReader(filename, Encoding.UTF8))
                {
                    return (InnerSpaceSettings)xs.Deserialize(tr);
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
