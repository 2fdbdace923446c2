/*
 * Reads INI text into named sections of key/value pairs and writes it back out. The static
 * ParseFile opens the file and fills a new instance through the private line parser, returning
 * null if opening or parsing throws. Section names are matched case-insensitively, so repeated
 * headers add to one section, while keys keep every occurrence in order. Serialize rebuilds the
 * text from the sections alone, so comments, blank lines and skipped lines from the input are not
 * carried over.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Microsoft.Win32;

namespace ISBoxer_Toolkit.Games
{
    public class INIFile
    {
        /// <summary>
        /// Instances come only from ParseFile; the section map ignores case, so [Video] and [video]
        /// are the same section.
        /// </summary>
        private INIFile(string filename) { Filename = filename; Sections = new Dictionary<string, Section>(StringComparer.InvariantCultureIgnoreCase); }
        //INIFile parsing

        public string Filename { get; private set; }

        /// <summary>
        /// Concatenates each section's text in the dictionary's enumeration order.
        /// </summary>
        public string Serialize()
        {
            string outputini = string.Empty;
            foreach (KeyValuePair<string, Section> kvp in Sections)
            {
                outputini += kvp.Value.Serialize();
            }
            return outputini;
        }

        public void WriteUTF8(string filename)
        {
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            File.WriteAllText(filename, Serialize(), Encoding.UTF8);
        }
        public void Write(string filename, Encoding encoding)
        {
            File.WriteAllText(filename, Serialize(),encoding);
        }

        public static INIFile ParseFile(string filename)
        {
            TextReader tr;
            try
            {
                tr = new StreamReader(filename);
            }
            catch
            {
                return null;
            }
            try
            {
                // The reader is disposed on both paths; any exception while parsing discards the
                // partial result and returns null.
                INIFile inifile = new INIFile(filename);
                inifile.ParseFile(tr);
                tr.Dispose();
                return inifile;
            }
            catch
            {
                tr.Dispose();
                return null;
            }
        }

        public class Section
        {
            public Section(string name)
            {
                Name = name;
                Values = new List<KeyValuePair<string, string>>();
            }

            /// <summary>
            /// Writes the header, then one key=value line per entry in stored order with duplicates
            /// kept, then a blank line; a section with an empty name is written as '[]'.
            /// </summary>
            public string Serialize()
            {
                string outputini = string.Empty;
                outputini += "[" + this.Name + "]" + Environment.NewLine;
                foreach (KeyValuePair<string, string> kvp in this.Values)
                {
                    outputini += kvp.Key + "=" + kvp.Value + Environment.NewLine;
                }
                outputini += Environment.NewLine;
                return outputini;
            }

            public string Name { get; private set; }
            public List<KeyValuePair<string, string>> Values { get; private set; }

            public Dictionary<string, string> GetValuesDictionary()
            {
                // Returns null for a section with no entries. Keys map case-insensitively and the
                // first occurrence wins, since Add throws on a later duplicate and that exception
                // is ignored.
                if (Values == null || Values.Count == 0) return null;
                Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                foreach (KeyValuePair<string, string> kvp in Values)
                {
                    try
                    {
                        map.Add(kvp.Key, kvp.Value);
                    }
                    catch { }
                }
                return map;
            }

            public static string GetValue(Dictionary<string, string> dictionary, string name)
            {
                return GetValue(dictionary, name, null);
            }

            public static string GetValue(Dictionary<string, string> dictionary, string name, string defaultvalue)
            {
                string value = defaultvalue;
                // TryGetValue sets value to null on a miss, so the default is restored here.
                if (!dictionary.TryGetValue(name, out value))
                    value = defaultvalue;
                return value;
            }

            public static uint GetValue(Dictionary<string, string> dictionary, string name, uint defaultvalue)
            {
                uint ret;
                // A missing key, or text that isn't a non-negative 32-bit integer such as '-1' or
                // '5000000000', gives the default.
                if (!UInt32.TryParse(GetValue(dictionary, name), out ret))
                {
                    return defaultvalue;
                }
                return ret;
            }
        }

        public Dictionary<string, Section> Sections { get; private set; }

        public Section GetSection(string name)
        {
            // Returns null when no section has that name, compared ignoring case.
            if (Sections == null) return null;
            Section s = null;
            Sections.TryGetValue(name, out s);
            return s;
        }
        private void ParseFile(TextReader tr)
        {
            Section CurrentSection = null;
            while (true)
            {
                string line;
                try
                {
                    // End of input is handled here: ReadLine yields null, calling Trim on it
                    // throws, and the catch returns, keeping the sections read so far; a read
                    // error ends parsing the same way.
                    line = tr.ReadLine().Trim();
                }
                catch { return; }
                if (line == null) return;
                if (line.Length < 1) continue;
                // Lines starting with ';' are comments and are dropped.
                if (line[0] == ';') continue; //comment line
                if (line[0] == '[')//section
                {
                    // Strips the first and last characters, so '[Video]' gives 'Video'; a lone '['
                    // throws, which makes ParseFile return null.
                    string sectionName = line.Substring(1, line.Length - 2);
                    if (!Sections.TryGetValue(sectionName, out CurrentSection))
                    {
                        CurrentSection = new Section(sectionName);
                        Sections.Add(CurrentSection.Name, CurrentSection);
                    }
                    continue;
                }
                int split = line.IndexOf('=');
                // Lines with no '=' or an empty key before it are skipped.
                if (split <= 0) continue; //invalid line
                // Pairs that come before any header go into a section with an empty name.
                if (CurrentSection == null)
                {
                    CurrentSection = new Section(String.Empty);
                    Sections.Add(CurrentSection.Name, CurrentSection);
                }
                // Splits at the first '=', so 'Path = a=b' gives key 'Path' and value 'a=b', both
                // trimmed.
                CurrentSection.Values.Add(new KeyValuePair<string, string>(line.Substring(0, split).Trim(), line.Substring(split + 1).Trim()));
            }
        }
    }
}
