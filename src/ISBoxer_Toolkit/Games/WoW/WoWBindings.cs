/*
 * Reads a bindings file into two case-insensitive maps, one keyed by command for "bind" lines and
 * one for "modifiedclick" lines. Get wraps construction and parsing and turns any failure into
 * null. Each line is split on spaces and tabs, and only the first three tokens are used: the line
 * type, then the key, then the command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ISBoxer_Toolkit.Games.WoW
{
    public class WoWBindings
    {
        /// <summary>
        /// Returns null when ParseFile fails, so callers must check for null before using the maps.
        /// </summary>
        public static WoWBindings Get(string bindings_cache_wtf)
        {
            WoWBindings b = new WoWBindings();
            if (!b.ParseFile(bindings_cache_wtf))
            {
                return null;
            }
            return b;
        }

        public WoWBindings()
        {
            // Parsing leaves this value unchanged.
            BindingMode = "0";
            Bindings = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            ModifiedClicks = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        }

        public bool ParseFile(string bindings_cache_wtf)
        {
            try
            {
                string[] lines = File.ReadAllLines(bindings_cache_wtf, Encoding.UTF8);
                string currentInterface = string.Empty;
                for (int l = 0; l < lines.Length; l++)
                {
                    string line = lines[l];
                    if (string.IsNullOrEmpty(line))
                        continue;
                    // Each space or tab splits separately, so two separators in a row yield an
                    // empty token. For example, "bind SHIFT-1 ACTIONBUTTON1" yields tokens "bind",
                    // "SHIFT-1" and "ACTIONBUTTON1".
                    string[] tokens = line.Split(new char[] {' ', '\t'} );
                    if (tokens.Length < 3)
                        continue;

                    bool isbind = tokens[0].Equals("bind", StringComparison.InvariantCultureIgnoreCase);
                    bool ismodifiedclick = tokens[0].Equals("modifiedclick", StringComparison.InvariantCultureIgnoreCase);

                    //STANCEBUTTON1 MOUSEWHEELUP ; SHIFT-MOUSEWHEELUP
                    //SPELL PASSIVE_SPELL; CTRL-SHIFT-NUMPAD0

                    if (isbind)
                    {
                        // The "NONE" check is case-sensitive and drops unbound commands.
                        if (tokens[2] != "NONE")
                        {
                            if (Bindings.ContainsKey(tokens[2]))
                            {
                                // A second key for the same command is stored under "<command>
                                // Alternate". A third key then overwrites that Alternate entry.
                                Bindings[tokens[2] + " Alternate"] = tokens[1];
                            }
                            else
                            {
                                Bindings.Add(tokens[2], tokens[1]);
                            }
                        }
                    }
                    else if (ismodifiedclick)
                    {
                        if (tokens[2] != "NONE")
                        {
                            if (ModifiedClicks.ContainsKey(tokens[2]))
                            {
                                // For modified clicks, a later line replaces the earlier key.
                                ModifiedClicks[tokens[2]] = tokens[1];
                            }
                            else
                            {
                                ModifiedClicks.Add(tokens[2], tokens[1]);
                            }
                        }
                    }
                }
                return true;
            }
            catch
            {
                // Any exception, including a missing file, discards the whole result and returns
                // false.
                return false; //file not found, error parsing
            }
        }



        public string BindingMode { get; private set; }

        public Dictionary<string, string> Bindings { get; private set; }

        public Dictionary<string, string> ModifiedClicks { get; private set; }

    }
}
