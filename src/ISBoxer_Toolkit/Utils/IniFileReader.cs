/*
 * Reads a UTF-8 INI-style file line by line and reports each line to an IIniFileHandler as a
 * section header, a name=value pair or an unknown line. The current section name is passed to
 * every value and unknown callback. Blank lines are skipped.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Utils
{
    class IniFileReader
    {
        public static void ReadFile(string filename, IIniFileHandler iface)
        {
            string[] lines = File.ReadAllLines(filename, Encoding.UTF8);
            string section = string.Empty;

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (!string.IsNullOrWhiteSpace(line))
                {
                    line = line.Trim();
                    // Indexing line[0] is safe because whitespace-only lines never get here;
                    // "[Main]" yields the section name "Main".
                    if (line[0] == '[' && line.EndsWith("]"))
                    {
                        // OnSectionEnd fires for the previous section only when a new header
                        // appears, so the last section gets no end call at the end of the file. A
                        // header "[]" gives an empty name, so the next header does not end it.
                        // Lines before the first header carry an empty section.
                        if (!string.IsNullOrEmpty(section))
                        {
                            iface.OnSectionEnd(section);
                        }

                        section = line.Substring(1, line.Length - 2);

                        iface.OnSectionBegin(section);
                    }
                    else
                    {
                        int pos = line.IndexOf('=');
                        // A line with no '=' or one that starts with '=' goes to OnUnknown. "Key =
                        // Value" gives "Key" and "Value", and "a=b=c" gives "a" and "b=c".
                        if (pos <= 0)
                        {
                            iface.OnUnknown(section, line);
                        }
                        else
                        {
                            string name = line.Substring(0, pos).Trim();
                            string value = line.Substring(pos + 1).Trim();

                            iface.OnValue(section, name, value);
                        }
                    }
                }
            }
        }
    }
}
