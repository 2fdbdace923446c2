/*
 * Holds a named group of click bar images and moves it between XML text, files, the clipboard and
 * the import path. Image filenames are absolute while in memory and relative to a base directory
 * in XML. PreparePostLoad makes the stored names absolute after every load, and PrepareForStorage
 * strips the base prefix before every save. Load and LoadFromXML return null instead of throwing.
 * ScanImageSets passes each loaded set to Import, which hands its images to
 * ClickBar.Image.OnImported.
 */
using System;
using System.Collections.Generic;

using System.Text;

using System.Windows.Forms;
using System.IO;

using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs
{
    // An ImageSet is a level above ClickBar.Image. This is the class that we store in XML and use the XmlSerializer (built-in)
    // to save/load from file. The serializer will at the same time load/save the nested class ClickBar.Image.
    public class ImageSet : IImportable
    {
        public string Name;

        /// <summary>
        /// Not written to XML; PreparePostLoad sets it to the source directory so that relative
        /// names can be resolved.
        /// </summary>
        [XmlIgnore]
        public string BasePath;

        /// <summary>
        /// Serialized as repeated Image elements directly under the root, with no wrapping list
        /// element.
        /// </summary>
        [XmlElement(typeof(ClickBar.Image), ElementName = "Image")]
        public List<ClickBar.Image> Images { get; set; }

        public ImageSet()
        {
            // The XmlSerializer also runs this constructor, so a deserialized set keeps this
            // default until PreparePostLoad overwrites it.
            BasePath = Program.ISPath + "\\Scripts\\ISBoxer Images\\";
            Images = new List<ClickBar.Image>();
        }

        /// <summary>
        /// Tries the text as a plain ImageSet first. If that throws for any reason, it tries the
        /// text as a Utils.Box holding an ImageSet. Returns null when neither works or when the box
        /// holds another type.
        /// </summary>
        public static ImageSet LoadFromXML(string xml, string basePath)
        {
            try
            {
                ImageSet returnValue;
                XmlSerializer serializer = new XmlSerializer(typeof(ImageSet));

                using (TextReader tr = new StringReader(xml))
                {
                    returnValue = (ImageSet)serializer.Deserialize(tr);
                    returnValue.PreparePostLoad(basePath);
                    return returnValue;
                }
            }
            catch (Exception) {
                try
                { // Try to load as a boxed ImageSet instead
                    Utils.Box aaBox = Utils.Box.Deserialize(xml);
                    if (aaBox.Is(typeof(ImageSet)))
                    {
                        ImageSet iset = aaBox.UnboxObject<ImageSet>();
                        iset.PreparePostLoad(basePath);
                        return iset;
                    }
                } catch { }
                return null;
            }
        }
        /// <summary>
        /// The base path is the file's own directory plus a backslash, so images stored beside the
        /// XML file resolve. Any failure, including a missing or malformed file, gives null.
        /// </summary>
        public static ImageSet Load(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            string basePath = fi.DirectoryName + "\\";

            try
            {
                ImageSet returnValue;
                XmlSerializer serializer = new XmlSerializer(typeof(ImageSet));

                using (TextReader tr = new StreamReader(filename, Encoding.UTF8))
                {
                    returnValue = (ImageSet)serializer.Deserialize(tr);
                    returnValue.PreparePostLoad(basePath);
                    return returnValue;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        public string GetRelativePath(string filename)
        {
            if (string.IsNullOrEmpty(filename)) return filename;

            // Case-sensitive prefix test: with BasePath "D:\Img\", "D:\Img\a\b.gif" gives
            // "a\b.gif", while a file elsewhere is returned whole.
            if (filename.StartsWith(BasePath))
            {
                return filename.Substring(BasePath.Length);
            }
            else return filename;
        }

        public static string GetRelativePath(string basePath, string filename)
        {
            if (string.IsNullOrEmpty(filename)) return filename;

            if (filename.StartsWith(basePath))
            {
                return filename.Substring(basePath.Length);
            }
            else return filename;
        }
        /// <summary>
        /// Builds new Image objects so that the original objects keep their absolute names. After
        /// this call the set itself holds relative names until PreparePostLoad runs again.
        /// </summary>
        public void PrepareForStorage(string basePath)
        {
            // The filename is an absolute filename on the file system while in use. Let's strip off the base path
            // so when sharing the images, it at least refers to it relatively.
            if (Images == null) return;

            List<ClickBar.Image> newImageObjects = new List<ClickBar.Image>();
            foreach (ClickBar.Image image in Images)
            {
                ClickBar.Image clone = new ClickBar.Image(image);
                clone.Filename = GetRelativePath(basePath, image.Filename);
                newImageObjects.Add(clone);
            }
            Images = newImageObjects;
        }

        private void PreparePostLoad(string basePath)
        {
            BasePath = basePath;
            // The XML format will contain a relative path like "sample1.gif". Lets convert it on load into
            // the absolute filename when that file exists.
            if (Images == null) return;
            foreach (ClickBar.Image image in Images)
            {
                    // Only names whose file exists under the base are made absolute. With base
                    // "D:\Img\", "sample1.gif" becomes "D:\Img\sample1.gif", and a missing file
                    // keeps its relative name.
                    if (File.Exists(BasePath + image.Filename))
                    {
                        image.Filename = BasePath + image.Filename;
                    }
            }
        }

        public bool CopyToClipboard()
        {
            string xml = GenerateXML();
            // Returns false only for null or empty text; exceptions from serialization are not
            // caught here.
            if (string.IsNullOrEmpty(xml)) return false;

            Clipboard.SetText(xml);
            return true;
        }

        public string GenerateXML()
        {
            // Names become relative to the set's current BasePath, that is, where it was loaded
            // from.
            PrepareForStorage(BasePath);
            StringBuilder sb = new StringBuilder();

            XmlSerializer serializer = new XmlSerializer(typeof(ImageSet));
            using (TextWriter tw = new StringWriter(sb))
            {
                serializer.Serialize(tw, this);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Serializes to a temporary file first and copies it over the target only once writing has
        /// finished, so a failed write leaves an existing target untouched. Errors are shown in a
        /// message box and return false.
        /// </summary>
        public bool Store(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            string basePath = fi.DirectoryName + "\\";

            // Names are made relative to the target file's directory, which may differ from
            // BasePath.
            PrepareForStorage(basePath);
            string tmpfile = null;
            try
            {
                tmpfile = Path.GetTempFileName();
                XmlSerializer serializer = new XmlSerializer(typeof(ImageSet));
                using (TextWriter tw = new StreamWriter(tmpfile, false, Encoding.UTF8))
                {
                    serializer.Serialize(tw, this);
                }

                File.Copy(tmpfile, filename, true);
                File.Delete(tmpfile);

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }
            finally
            {
                // Removes the temporary file if an earlier step failed before deleting it; errors
                // here are ignored.
                try { if (tmpfile != null && File.Exists(tmpfile)) File.Delete(tmpfile); }
                catch { }
            }
        }

        /// <summary>
        /// Loads every *.xml file in one directory and imports each one that parses. Files that
        /// fail to load are skipped, and a directory error ends the scan silently.
        /// </summary>
        private static void ScanImageSets(string file_path, bool overrideExisting)
        {
            try
            {
                DirectoryInfo d = new DirectoryInfo(file_path);
                FileInfo[] fi = d.GetFiles("*.xml");
                if (fi == null) return;
                foreach (FileInfo f in fi)
                {
                   ImageSet c = Load(f.FullName);
                   if (c != null) c.Import(overrideExisting);
                }
            }
            catch { }
        }
        /// <summary>
        /// Scans the default images folder and its immediate subdirectories, one level deep only.
        /// </summary>
        public static void ScanImageSets(bool overrideExisting)
        {
            try
            {
                DirectoryInfo d = new DirectoryInfo(Program.ISPath + "\\Scripts\\ISBoxer Images\\");
                ScanImageSets(d.FullName, overrideExisting);

                DirectoryInfo[] subdirs = d.GetDirectories();
                if (subdirs == null) return;
                foreach (DirectoryInfo sd in subdirs)
                {
                    ScanImageSets(sd.FullName, overrideExisting);
                }
            }
            catch { }
        }

        /// <summary>
        /// Stamps each image with this set's Name, then lets it import itself, replacing existing
        /// entries or skipping conflicts according to the flag.
        /// </summary>
        public void Import(bool overrideExisting)
        {
            if (Images == null) return;

            foreach(ClickBar.Image i in Images)
            {
                i.ImageSet = Name;
                if (overrideExisting) i.OnImported(Forms.ImportConflict.ImportResolution.Replace);
                else i.OnImported(Forms.ImportConflict.ImportResolution.Skip);
            }
        }

        // IImportable
        public bool OnImported()
        {
            // Resolves names against the default images folder, then imports with replacement;
            // always reports success.
            PreparePostLoad(Program.ISPath + "\\Scripts\\ISBoxer Images\\");
            Import(true);
                
            return true;
        }
    }
}
