/*
 * Reads three text formats into in-memory models: a line-based hotstring list (KCLFile), a
 * comma-separated region list (MAXFile) and an INI configuration (Config). A key combo is stored
 * throughout as a virtual-key number plus a Modifiers bit set, written in text as "vkey.mods".
 * Config is built from a parsed INIFile by Copy, which passes each named section to an Apply
 * method; these methods fill fields through ValueReader. A section that is absent or empty leaves
 * its fields untouched, so the list fields can stay null. ImportIntoKeyMap turns the round-robin
 * and whitelisted do-not-pass combos into MappedKey entries, and Command.GetKCLFile loads a
 * command's keymap file, with a fallback directory.
 */
namespace ISBoxer_Toolkit {
    using ISBoxer_Toolkit.Configs;
    using ISBoxer_Toolkit.Configs.KeyMaps;
    using ISBoxer_Toolkit.Games;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Acts only as an enclosing scope for the nested types; an instance holds no state.
    /// </summary>
    internal class Keyclone {
        public Keyclone() {
        }

        /// <summary>
        /// A named key combo; KCLFile.ParseFile makes one for each combo line and keys it by Name
        /// in KCLFile.HotStrings.
        /// </summary>
        public class HotString {
            /// <summary>
            /// The parameterless constructor allocates a KeyCombo, so KeyCombo is never null after
            /// default construction. A public parameterless constructor is also what XmlSerializer
            /// needs to create the object.
            /// </summary>
            public HotString() {
                this.KeyCombo = new Keyclone.KeyCombo();
            }

            public HotString(string name, uint vkey, Keyclone.Modifiers mods) {
                this.Name = name;
                this.KeyCombo = new Keyclone.KeyCombo { Mods = mods, VKey = vkey };
            }

            public string Name { get; set; }

            public KeyCombo KeyCombo { get; set; }
        }

        /// <summary>
        /// Pairs a virtual-key number with a Modifiers bit set. Config hotkeys, HotString and the
        /// INI lists all use it, and ImportIntoKeyMap wraps it in ISKeyCombo.
        /// </summary>
        public class KeyCombo {
            public KeyCombo() {
            }

            /// <summary>
            /// Parses "vkey.mods". For example, "65.6" gives VKey 65 and Mods RSHIFT|LCTRL (2|4).
            /// Null or empty text, or text with no dot, leaves both values at zero, and any parts
            /// after the second are ignored.
            /// </summary>
            public KeyCombo(string combo) {
                if (string.IsNullOrEmpty(combo)) {
                    return;
                }

                try {
                    string[] chunks = combo.Split('.');
                    if (chunks.Length < 2) {
                        return;
                    }

                    // VKey is assigned before the modifier part is parsed. If the modifier part
                    // then fails, VKey keeps its new value and the exception is swallowed below.
                    this.VKey = uint.Parse(chunks[0]);

                    // The string is parsed as an int and cast to the enum, so numbers outside the
                    // defined flags are stored unchanged.
                    this.Mods = (Keyclone.Modifiers)int.Parse(chunks[1]);
                }
                catch {
                }
            }

            public uint VKey { get; set; }

            /// <summary>
            /// XmlIgnore keeps VirtualKey out of the serialized form, so only VKey is written. Both
            /// properties read and write the same stored number.
            /// </summary>
            [XmlIgnore]

            public VirtualKeys VirtualKey {
                get {
                    return (VirtualKeys)this.VKey;
                }
                set {
                    this.VKey = (uint)value;
                }
            }

            public Modifiers Mods { get; set; }
        }

        /// <summary>
        /// Holds one hotstring file: a name line followed by combo lines. Instances can only be
        /// created through the static ParseFile, because the constructor is private.
        /// </summary>
        public class KCLFile {

            #region Constructors

            private KCLFile(string filename) {
                this.Filename = filename;
                // The comparer is invariant-culture and case-insensitive, so names that differ
                // only by case collide. In that case Add in ParseFile throws, and the whole file
                // fails to load.
                this.HotStrings = new Dictionary<string, HotString>(StringComparer.InvariantCultureIgnoreCase);
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// Opens the file, parses it, and returns null on any failure. show_messages controls
            /// whether a MessageBox appears. GetKCLFile passes false, so a failed first attempt
            /// stays silent before its fallback.
            /// </summary>
            public static KCLFile ParseFile(string filename, bool show_messages) {
                TextReader tr;
                try {
                    tr = new StreamReader(filename);
                }
                catch {
                    if (show_messages) {
                        MessageBox.Show("Could not open file " + filename);
                    }
                    return null;
                }

                try {
                    KCLFile file = new KCLFile(filename);
                    // Any exception during parsing lands in the catch below, for example a bad
                    // number, a short line or a duplicate name. The reader is disposed on both
                    // paths.
                    file.ParseFile(tr);
                    tr.Dispose();
                    return file;
                }
                catch {
                    tr.Dispose();
                    if (show_messages) {
                        MessageBox.Show("File " + filename + " had an error while reading. The data could not be imported.");
                    }
                    return null;
                }
            }

            /// <summary>
            /// The first line becomes Name; it is null for an empty file. Each later line is
            /// expected as "codes:text".
            /// </summary>
            private void ParseFile(TextReader tr) {
                this.Name = tr.ReadLine();
                while (true) {
                    string block;
                    try {
                        block = tr.ReadLine();
                    }
                    catch {
                        // A read error ends the loop and keeps the hotstrings collected so far.
                        // The caller still treats the result as a success.
                        break;
                    }

                    if (block == null) {
                        break;
                    }

                    int split_index = block.IndexOf(':');

                    // Lines with no colon, or with a colon as their first character, are skipped,
                    // so blank lines are harmless.
                    if (split_index > 0) {
                        string codes = block.Substring(0, split_index);
                        string text = block.Substring(split_index + 1);

                        // Splitting the codes "(65.4)" gives "", "65", "4", "", so chunks[1] holds
                        // the key and chunks[2] the modifiers. Any text before the '(' is ignored.
                        string[] chunks = codes.Split(new char[] { '(', '.', ')' } );
                        if (chunks.Length < 3) {
                            throw new Exception("Not enough combo parts");
                        }

                        // The name drops the first three characters of the text and everything
                        // from the last ')'. For example, "abcHello)" has its last ')' at index 8,
                        // so Substring(3, 5) gives "Hello". If the text is too short or has no
                        // ')', Substring throws and the file fails.
                        HotString hs = new HotString(text.Substring(3, text.LastIndexOf(')') - 3), uint.Parse(chunks[1]), (Modifiers)int.Parse(chunks[2]));
                        this.HotStrings.Add(hs.Name, hs);
                    }
                }
            }

            #endregion Methods

            #region Properties

            public string Filename { get; private set; }

            public string Name { get; set; }

            public Dictionary<string, HotString> HotStrings { get; private set; }

            #endregion Properties
        }

        /// <summary>
        /// Reads comma-separated lines, and only lines that begin with 'R' become Regions. This
        /// parser shares one pattern with KCLFile: a private constructor, a static loader and a
        /// line loop.
        /// </summary>
        public class MAXFile {

            #region Constructors

            private MAXFile(string filename) {
                this.Filename = filename;
                this.Regions = new List<Region>();
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// Works the same way as KCLFile.ParseFile, except that a MessageBox is always shown on
            /// failure.
            /// </summary>
            public static MAXFile ParseFile(string filename) {
                TextReader tr;
                try {
                    tr = new StreamReader(filename);
                }
                catch {
                    MessageBox.Show("Could not open file " + filename);
                    return null;
                }

                try {
                    MAXFile file = new MAXFile(filename);
                    file.ParseFile(tr);
                    tr.Dispose();
                    return file;
                }
                catch {
                    tr.Dispose();
                    MessageBox.Show("File " + filename + " had an error while reading. The data could not be imported.");
                    return null;
                }
            }

            public void ParseFile(TextReader tr) {
                while (true) {
                    string block;
                    try {
                        block = tr.ReadLine();
                    }
                    catch {
                        // A read error ends parsing and keeps the regions read so far.
                        break;
                    }

                    if (block == null) {
                        break;
                    }

                    string[] chunks = block.Split(',');

                    // One-field lines are skipped, and a blank line splits into a single chunk, so
                    // it never reaches chunks[0][0]. A line that starts with a comma has an empty
                    // first chunk; indexing it throws and fails the whole file.
                    if (chunks.Length > 1) {
                        // An 'R' line needs at least ten fields. A shorter line throws
                        // IndexOutOfRange, which aborts the whole file rather than just that line.
                        if (chunks[0][0] == 'R') {
                            Region region = new Region();
                            region.Name = chunks[1];
                            // Display is a single digit taken from the second-to-last character of
                            // the third field; in a 4-character field that is index 2. A
                            // multi-digit number would keep only that one digit.
                            region.Display = uint.Parse(chunks[2].Substring(chunks[2].Length - 2, 1));
                            // In the file the bounds are ordered left, top, right, bottom in
                            // chunks 3 to 6, even though they are assigned here in a different
                            // order.
                            region.Bounds.Left = int.Parse(chunks[3]);
                            region.Bounds.Right = int.Parse(chunks[5]);
                            region.Bounds.Top = int.Parse(chunks[4]);
                            region.Bounds.Bottom = int.Parse(chunks[6]);

                            // The first and last characters are stripped before splitting. For
                            // example, "(65.4)" becomes "65.4", giving VKey 65 and Mods LCTRL.
                            string[] kcode = chunks[7].Substring(1, chunks[7].Length - 2).Split('.');
                            region.VKey = uint.Parse(kcode[0]);
                            region.Mods = (Modifiers)int.Parse(kcode[1]);

                            // As above, "(1920x1080)" gives ResWidth 1920 and ResHeight 1080.
                            string[] res = chunks[8].Substring(1, chunks[8].Length - 2).Split('x');
                            region.ResWidth = uint.Parse(res[0]);
                            region.ResHeight = uint.Parse(res[1]);

                            region.UnknownValue = uint.Parse(chunks[9]);

                            this.Regions.Add(region);
                        }
                    }
                }
            }

            #endregion Methods

            #region Properties

            public string Filename { get; private set; }

            public List<Region> Regions { get; private set; }

            #endregion Properties

            /// <summary>
            /// Holds one parsed 'R' line. It is a separate type from Keyclone.Region, which is
            /// filled from the INI regions section.
            /// </summary>
            public class Region {
                #region Constructors

                /// <summary>
                /// Bounds is allocated here because ParseFile writes its fields directly instead of
                /// assigning a new Rect.
                /// </summary>
                public Region() {
                    this.Bounds = new WindowSnapperProfile.Rect();
                }

                #endregion Constructors

                #region Properties

                public string Name { get; set; }

                public uint Display { get; set; }

                public WindowSnapperProfile.Rect Bounds { get; set; }

                public uint VKey { get; set; }

                public Modifiers Mods { get; set; }

                public uint ResWidth { get; set; }

                public uint ResHeight { get; set; }

                public uint UnknownValue { get; set; }

                #endregion Properties
            }
        }

        /// <summary>
        /// Holds one entry of the INI regions section. Rect and PiPHotkey stay null, and Resolution
        /// stays empty, when their value is missing or cannot be parsed.
        /// </summary>
        public class Region {
            #region Fields

            public string Name;
            public KeyCombo PiPHotkey;
            public Size Resolution;
            public bool AlwaysOnTop;
            public WindowSnapperProfile.Rect Rect;

            #endregion Fields
        }

        /// <summary>
        /// Holds one entry of the INI commands section. Keymap is a file path that GetKCLFile
        /// loads.
        /// </summary>
        public class Command {
            #region Fields

            public string Name;
            public string Executable;
            public string Keymap;
            public string Region;
            public string Username;
            public uint CPUAffinity;
            public uint ForegroundFPS;
            public uint BackgroundFPS;
            public bool ExcludeRoundRobin;
            public bool AlwaysOnTop;
            public bool LockForeground;

            #endregion Fields

            #region Methods

            /// <summary>
            /// Tries Keymap as given, then the file name of Keymap inside trypath. For example,
            /// Keymap "C:\old\a.kcl" with trypath "D:\maps" retries "D:\maps\a.kcl". A null Keymap
            /// returns null after the first attempt, with no fallback; neither attempt shows a
            /// message.
            /// </summary>
            public KCLFile GetKCLFile(string trypath) {
                KCLFile kclFile = KCLFile.ParseFile(this.Keymap, false);
                if (kclFile != null || this.Keymap == null) {
                    return kclFile;
                }

                FileInfo fi = new FileInfo(this.Keymap);

                kclFile = KCLFile.ParseFile(trypath + "\\" + fi.Name, false);

                return kclFile;
            }

            #endregion Methods
        }

        /// <summary>
        /// Holds an INI configuration, filled by Copy. Scalar fields keep their defaults, and the
        /// lists stay null, when their section is absent or empty.
        /// </summary>
        public class Config {

            #region Fields

            public uint Version;
            public uint Port;
            public string Name;
            public bool BoostPerformance;
            public string AutoAdd;
            public string AutoAddKeymap;
            public string AutoConnect;
            public KeyCombo PassClicksHotkey; //pass clicks
            public bool MultipleInstances;
            public bool SendOnly;
            public bool DistinguishLeftRight;
            public bool MaximizerEnabled;
            public bool AlwaysOnTop; //always on top
            public bool ProxyEnabled;
            public string Proxy;
            public string ProxyUsername;
            public bool SnapToGrid;
            public string LastPosition;
            public bool HasStartupCmd;
            public string StartupCmd;
            public uint StartupCmdDelay;
            public KeyCombo BringToFront; //Bring to foreground hotkey
            public bool MouseFocus;

            public KeyCombo OverrideHotkey;
            public KeyCombo OverrideHotkey2;
            public KeyCombo SuspendHotkey;
            public KeyCombo DoNotPassHotkey;
            public KeyCombo RoundRobinHotkey;

            public bool EnableOverlays;

            public bool EnableAudioReminder;

            public uint ReminderDelay;
            public string ReminderMessage;
            public string ReminderFontName;
            public uint ReminderFontSize;
            public RGBColor ReminderFontColor;

            /// <summary>
            /// The four list fields below are replaced as a whole each time their section is
            /// applied; they are not appended to.
            /// </summary>
            public List<KeyCombo> RoundRobinKeys;

            public bool DoNotPassWhitelist;
            public bool DoNotPassStrict;
            public List<KeyCombo> DoNotPass;

            public List<Region> Regions;

            public List<Command> Commands;

            #endregion Fields

            #region Constructors

            /// <summary>
            /// Delegates to Copy; a null inifile leaves every field at its default.
            /// </summary>
            public Config(INIFile inifile) {
                this.Copy(inifile);
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// Adds MappedKey entries to km. It returns false for a null km, or at the first Import
            /// that fails; keys already imported by then stay in km. Otherwise it returns true,
            /// including when there was nothing to add.
            /// </summary>
            public bool ImportIntoKeyMap(KeyMap km) {
                if (km == null) {
                    return false;
                }

                // Commands is required because each round-robin key gets one step per command.
                if (this.RoundRobinKeys != null && this.Commands != null) {
                    foreach (KeyCombo keyCombo in this.RoundRobinKeys) {
                        MappedKey mkey = new MappedKey {
                            Combo = new ISKeyCombo(keyCombo),
                            Hold = new NullableBool { Value = true },
                            Steps = new List<Step>(),
                            UseFTLModifiers = new NullableBool { Value = false }
                        };

                        // Combos that ISKeyCombo reports as invalid are skipped without any error.
                        if (mkey.Combo.IsValid) {
                            mkey.Name = "RR " + mkey.Combo.ToString();

                            // Step j sends the combo to target j+1, so with three commands the
                            // steps target "1", "2" and "3".
                            for (int j = 0; j < this.Commands.Count; j++) {
                                mkey.Steps.Add(new Configs.KeyMaps.Step { Actions = new List<MappedKeyAction>() });
                                mkey.Steps[j].Actions.Add(new Configs.KeyMaps.Keystroke { Target = (j + 1).ToString(), Combo = new FullISKeyCombo(mkey.Combo) });
                            }

                            // The key is skipped if km already has an entry named "RR <combo>" or
                            // just "<combo>". The second name is the one the do-not-pass loop
                            // uses, so one combo never gets both kinds of entry, and existing
                            // entries are never replaced.
                            if (km.FindMappedKey(mkey.Name) == null && km.FindMappedKey(mkey.Combo.ToString()) == null) {
                                if (!km.Import(mkey)) {
                                    return false;
                                }
                            }
                        }
                    }
                }

                // Runs only in whitelist mode; otherwise the DoNotPass list is read from the INI
                // but not imported.
                if (this.DoNotPass != null && this.DoNotPassWhitelist) {
                    foreach (KeyCombo keyCombo in this.DoNotPass) {
                        MappedKey mkey = new MappedKey {
                            Combo = new ISKeyCombo(keyCombo),
                            Hold = new NullableBool { Value = true },
                            Steps = new List<Step>(),
                            UseFTLModifiers = new NullableBool { Value = false }
                        };

                        if (mkey.Combo.IsValid) {
                            mkey.Name = mkey.Combo.ToString();
                            mkey.Steps.Add(new Configs.KeyMaps.Step { Actions = new List<MappedKeyAction>() });
                            // A single step sends the combo to the target "all".
                            mkey.Steps[0].Actions.Add(new Configs.KeyMaps.Keystroke { Target = "all", Combo = new FullISKeyCombo(mkey.Combo) });

                            if (km.FindMappedKey(mkey.Name) == null && km.FindMappedKey("RR " + mkey.Name) == null) {
                                if (!km.Import(mkey)) {
                                    return false;
                                }
                            }
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Returns null when INIFile.ParseFile does; otherwise builds the Config through Copy.
            /// </summary>
            public static Config ReadINIFile(string filename) {
                INIFile inifile = INIFile.ParseFile(filename);
                if (inifile == null) {
                    return null;
                }

                return new Config(inifile);
            }

            #region Copy section classes
            /// <summary>
            /// Each section writes its own separate set of fields, so the order of these calls does
            /// not change the result. Calling Copy again on an existing Config overwrites only the
            /// fields whose sections are present.
            /// </summary>
            public void Copy(INIFile inifile) {
                if (inifile == null) {
                    return;
                }

                this.ApplyGeneralSection(inifile.GetSection("general"));
                this.ApplyCommandsSection(inifile.GetSection("commands"));
                this.ApplyDoNotPassSection(inifile.GetSection("donotpass"));
                this.ApplyOverrideSection(inifile.GetSection("override"));
                this.ApplyRegionsSection(inifile.GetSection("regions"));
                this.ApplyRoundRobinSection(inifile.GetSection("roundrobin"));
            }

            /// <summary>
            /// Gives typed lookups over one section's name/value dictionary, so each Apply method
            /// reads values by name.
            /// </summary>
            public class ValueReader {
                private Dictionary<string, string> Values;

                public ValueReader(INIFile.Section section) {
                    this.Values = section.GetValuesDictionary();
                }

                public ValueReader(Dictionary<string, string> values) {
                    this.Values = values;
                }

                public string GetValue(string name) {
                    return this.GetValue(name, null);
                }

                /// <summary>
                /// Returns null for a missing or empty value. Otherwise it returns a KeyCombo,
                /// whose constructor never throws and gives a zero combo for malformed text.
                /// </summary>
                public KeyCombo GetKeyCombo(string name) {
                    string s = this.GetValue(name);
                    if (string.IsNullOrEmpty(s)) {
                        return null;
                    }

                    return new KeyCombo(s);
                }

                public string GetValue(string name, string defaultvalue) {
                    string value = defaultvalue;
                    this.Values.TryGetValue(name, out value);

                    return value;
                }

                /// <summary>
                /// Any value that is missing, negative, non-numeric or too large for uint returns
                /// defaultvalue; for example, "-1" gives the default.
                /// </summary>
                public uint GetValue(string name, uint defaultvalue) {
                    uint result;
                    if (!uint.TryParse(this.GetValue(name), out result)) {
                        return defaultvalue;
                    }

                    return result;
                }

                /// <summary>
                /// Reads the value as a number with 0 as the fallback. "1" or "2" give true, while
                /// "0", "yes" or a missing value give false.
                /// </summary>
                public bool GetValue(string name, bool defaultvalue) {
                    return this.GetValue(name, 0) != 0;
                }
            }

            #region Section Methods

            /// <summary>
            /// Every Apply method follows the same pattern: return on a null or empty section, then
            /// read its values through a ValueReader.
            /// </summary>
            private void ApplyGeneralSection(INIFile.Section section) {
                if (section == null) {
                    return;
                }

                Dictionary<string, string> values = section.GetValuesDictionary();
                // An empty dictionary is treated like an absent section, so the fields keep their
                // prior values.
                if (values == null || values.Count == 0) {
                    return;
                }

                ValueReader reader = new ValueReader(values);

                this.Version = reader.GetValue("version", 0);
                this.Port = reader.GetValue("port", 0);
                this.Name = reader.GetValue("name");
                this.BoostPerformance = reader.GetValue("boost_performance", false);
                this.AutoAdd = reader.GetValue("auto_add");
                this.AutoAddKeymap = reader.GetValue("auto_add_keymap");
                this.AutoConnect = reader.GetValue("auto_connect");
                // The combo fields are null when their key is missing or empty.
                this.PassClicksHotkey = reader.GetKeyCombo("pass_clicks_hotkey");
                this.MultipleInstances = reader.GetValue("multiple_instances", false);
                this.SendOnly = reader.GetValue("send_only", false);
                this.DistinguishLeftRight = reader.GetValue("distinguish_lr", false);
                this.MaximizerEnabled = reader.GetValue("maximizer_enabled", false);
                this.AlwaysOnTop = reader.GetValue("always_on_top", false);
                this.ProxyEnabled = reader.GetValue("proxy_enabled", false);
                this.Proxy = reader.GetValue("proxy");
                this.ProxyUsername = reader.GetValue("proxy_uname");
                this.SnapToGrid = reader.GetValue("snap_to_grid", false);
                this.LastPosition = reader.GetValue("last_position");
                this.HasStartupCmd = reader.GetValue("has_startup_cmd", false);
                this.StartupCmd = reader.GetValue("startup_cmd");
                this.StartupCmdDelay = reader.GetValue("startup_cmd_delay", 0);
                this.BringToFront = reader.GetKeyCombo("hotkey_bringtofront");
                this.MouseFocus = reader.GetValue("mousefocus", false);
            }

            private void ApplyDoNotPassSection(INIFile.Section section) {
                if (section == null) {
                    return;
                }

                Dictionary<string, string> values = section.GetValuesDictionary();
                if (values == null || values.Count == 0) {
                    return;
                }

                ValueReader reader = new ValueReader(values);

                this.DoNotPassStrict = reader.GetValue("strict", false);
                this.DoNotPassWhitelist = reader.GetValue("whitelist", false);

                // count sets how many keys are read, named key_00 up to count-1. Missing or empty
                // keys are skipped, so the list can be shorter than count, and keys at or beyond
                // count are ignored.
                uint count = reader.GetValue("count", 0);

                this.DoNotPass = new List<KeyCombo>();

                for (uint i = 0; i < count; i++) {
                    // The "D2" format pads the index to at least two digits: 7 becomes "key_07"
                    // and 120 becomes "key_120".
                    KeyCombo kc = reader.GetKeyCombo("key_" + i.ToString("D2"));

                    if (kc != null) {
                        this.DoNotPass.Add(kc);
                    }
                }
            }

            private void ApplyRoundRobinSection(INIFile.Section section) {
                if (section == null) {
                    return;
                }

                Dictionary<string, string> values = section.GetValuesDictionary();
                if (values == null || values.Count == 0) {
                    return;
                }

                ValueReader reader = new ValueReader(values);

                uint count = reader.GetValue("count", 0);

                this.RoundRobinKeys = new List<KeyCombo>();

                for (uint i = 0; i < count; i++) {
                    KeyCombo kc = reader.GetKeyCombo("key_" + i.ToString("D2"));

                    if (kc != null) {
                        this.RoundRobinKeys.Add(kc);
                    }
                }
            }

            private void ApplyCommandsSection(INIFile.Section section) {
                if (section == null) {
                    return;
                }

                Dictionary<string, string> values = section.GetValuesDictionary();
                if (values == null || values.Count == 0) {
                    return;
                }

                ValueReader reader = new ValueReader(values);

                uint count = reader.GetValue("count", 0);

                this.Commands = new List<Command>();

                // One Command is added for each index even when all its values are missing; its
                // string fields are then null.
                for (uint i = 0; i < count; i++) {
                    Command cmd = new Command {
                        Name = reader.GetValue("command_" + i.ToString("D2")),
                        Executable = reader.GetValue("action_" + i.ToString("D2")),
                        Keymap = reader.GetValue("keymap_" + i.ToString("D2")),
                        Region = reader.GetValue("region_" + i.ToString("D2")),
                        Username = reader.GetValue("uname_" + i.ToString("D2")),
                        ExcludeRoundRobin = reader.GetValue("excludeRR_" + i.ToString("D2"), false),
                        AlwaysOnTop = reader.GetValue("alwaysOnTop_" + i.ToString("D2"), false),
                        LockForeground = reader.GetValue("lockInForeground_" + i.ToString("D2"), false)
                    };

                    // For example, "60.15" gives ForegroundFPS 60 and BackgroundFPS 15. A single
                    // number or an unparsable value leaves both at 0. If only the second part
                    // fails, ForegroundFPS is set and BackgroundFPS stays 0.
                    string fpslimits = reader.GetValue("maxfps_" + i.ToString("D2"));

                    if (!string.IsNullOrEmpty(fpslimits)) {
                        try {
                            string[] chunks = fpslimits.Split('.');
                            if (chunks.Length >= 2) {
                                cmd.ForegroundFPS = uint.Parse(chunks[0]);
                                cmd.BackgroundFPS = uint.Parse(chunks[1]);
                            }
                        }
                        catch {
                        }
                    }

                    this.Commands.Add(cmd);
                }

            }

            private void ApplyRegionsSection(INIFile.Section section) {
                if (section == null) {
                    return;
                }

                Dictionary<string, string> values = section.GetValuesDictionary();
                if (values == null || values.Count == 0) {
                    return;
                }

                ValueReader reader = new ValueReader(values);

                uint count = reader.GetValue("count", 0);

                this.Regions = new List<Region>();

                // Each of the three values is parsed in its own try block, so one bad value does
                // not block the others. A missing value makes Split on null throw, and that
                // exception is caught.
                for (uint i = 0; i < count; i++) {
                    Region r = new Region();
                    r.Name = reader.GetValue("region_name_" + i.ToString("D2"));

                    try {
                        string rawstring = reader.GetValue("region_" + i.ToString("D2"));
                        // Chunk 0 is not used. Chunks 1 to 4 are left, top, right and bottom, and
                        // a non-zero chunk 5 means always on top.
                        string[] chunks = rawstring.Split(',');

                        // The object initializer assigns r.Rect only after every parse succeeds.
                        // If any parse throws, Rect stays null, and AlwaysOnTop, parsed
                        // afterwards, stays false.
                        r.Rect = new ISBoxer_Toolkit.Configs.WindowSnapperProfile.Rect {
                            Left = int.Parse(chunks[1]),
                            Top = int.Parse(chunks[2]),
                            Right = int.Parse(chunks[3]),
                            Bottom = int.Parse(chunks[4])
                        };

                        r.AlwaysOnTop = int.Parse(chunks[5]) != 0;
                    }
                    catch {
                    }

                    try {
                        string rawstring = reader.GetValue("region_pip_" + i.ToString("D2"));
                        string[] chunks = rawstring.Split(',');

                        // Takes the second comma field and trims its surrounding parentheses; for
                        // example, "x,(65.4)" becomes "65.4".
                        r.PiPHotkey = new KeyCombo(chunks[1].Trim('(', ')'));
                    }
                    catch {
                    }

                    try {
                        string rawstring = reader.GetValue("region_res_" + i.ToString("D2"));
                        string[] chunks = rawstring.Split(',');

                        // For example, "1024,768" gives a 1024x768 Size; on failure Resolution
                        // stays Size.Empty.
                        r.Resolution = new Size(int.Parse(chunks[0]), int.Parse(chunks[1]));
                    }
                    catch {
                    }

                    this.Regions.Add(r);
                }
            }

            /// <summary>
            /// Reads the override hotkeys together with the overlay and reminder settings.
            /// </summary>
            private void ApplyOverrideSection(INIFile.Section section) {
                if (section == null) {
                    return;
                }

                Dictionary<string, string> values = section.GetValuesDictionary();
                if (values == null || values.Count == 0) {
                    return;
                }

                ValueReader reader = new ValueReader(values);

                this.OverrideHotkey = reader.GetKeyCombo("hotkey");
                this.OverrideHotkey2 = reader.GetKeyCombo("hotkey2");
                this.SuspendHotkey = reader.GetKeyCombo("suspend_hotkey");
                this.DoNotPassHotkey = reader.GetKeyCombo("dnp_hotkey");
                this.RoundRobinHotkey = reader.GetKeyCombo("rr_hotkey");
                this.EnableOverlays = reader.GetValue("enable_overlays", false);
                this.EnableAudioReminder = reader.GetValue("enable_audio_reminder", false);
                this.ReminderDelay = reader.GetValue("reminder_delay", 0);
                this.ReminderMessage = reader.GetValue("message");
                this.ReminderFontName = reader.GetValue("font_name");
                this.ReminderFontSize = reader.GetValue("font_sz", 0);

                // font_color holds three dot-separated unsigned values. A missing value, fewer
                // than three parts or a non-numeric part throws before the assignment, so
                // ReminderFontColor keeps its previous value.
                try {
                    string rawstring = reader.GetValue("font_color");

                    string[] chunks = rawstring.Split('.');

                    this.ReminderFontColor = new RGBColor {
                        Red = uint.Parse(chunks[0]),
                        Blue = uint.Parse(chunks[1]),
                        Green = uint.Parse(chunks[2])
                    };
                }
                catch {
                }
            }

            #endregion Section Methods

            #endregion Copy section classes

            #endregion Methods
        }

        /// <summary>
        /// The flags combine with OR, so 5 means LSHIFT|LCTRL; this is the modifier number used in
        /// "vkey.mods" strings.
        /// </summary>
        [Flags]
        public enum Modifiers {
            LSHIFT = 1,
            RSHIFT = 2,
            LCTRL = 4,
            RCTRL = 8,
            LALT = 16,
            RALT = 32
        }
    }
}
