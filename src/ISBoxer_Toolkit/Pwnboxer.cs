/*
 * Reads a Pwnboxer JSON settings document into a tree of plain objects, and can copy one of its
 * keyboard lists into a key map. Config.Parse or Config.ParseFile parses the text, and Config.Copy
 * passes each top-level section to its class's constructor. Those constructors in turn build
 * nested classes from sub-objects and arrays, and each returns early on a null JSON value, leaving
 * its properties at their defaults. Key strings anywhere in the tree become KeyCombo objects,
 * which split off Ctrl, Shift and Alt and resolve the remaining text to an ISKey. ImportIntoKeyMap
 * uses KeyboardConfiguration.GetKeyLists to choose one list and turns each usable combo into a
 * mapped key.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.JSON;

namespace ISBoxer_Toolkit
{
    /// <summary>
    /// Acts only as an enclosing scope for the nested types below; it holds no state, and its
    /// constructor does nothing.
    /// </summary>
    class Pwnboxer
    {
        public Pwnboxer()
        {

        }

        /// <summary>
        /// A key string split into modifier flags and one base key. The constructor discards
        /// Parse's result, so an empty, null or unresolvable string still yields an instance, but
        /// one whose Key is null; ImportIntoKeyMap skips such combos.
        /// </summary>
        public class KeyCombo
        {
            public ISKeyCombo.ModifierKeys Modifiers { get; set; }
            public ISKey Key { get; set; }

            public KeyCombo(string parse)
            {
                Parse(parse);
            }

            /// <summary>
            /// Removes one occurrence of a modifier name from parse and reports whether it did. It
            /// tries three placements in order, all ignoring case: at the start followed by "+", at
            /// the start followed by " + ", or in the middle between two " + " separators. A name
            /// in any other position is left in place, and false is returned.
            /// </summary>
            static bool StripModifier(ref string parse, string modifier)
            {
                // modifier + "+"
                {
                    if (parse.StartsWith(modifier + "+", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Drops the name plus its one-character "+"; for example "ctrl+A" becomes
                        // "A".
                        parse = parse.Remove(0, modifier.Length + 1);
                        return true;
                    }
                }

                // modifier + " + "
                {
                    if (parse.StartsWith(modifier + " + ", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Drops the name plus the three characters of " + ", so "Ctrl + A" becomes
                        // "A".
                        parse = parse.Remove(0, modifier.Length + 3);
                        return true;
                    }
                }

                // " + " + modifier + " + "
                {
                    // Example: for "Shift + Ctrl + A" and modifier "Ctrl", both start checks fail
                    // and IndexOf finds " + Ctrl + " at position 5.
                    int pos = parse.IndexOf(" + " + modifier + " + ", StringComparison.InvariantCultureIgnoreCase);
                    if (pos < 0)
                    {
                        return false;
                    }

                    // Skips the leading " + " (pos + 3) and removes the name with its trailing " +
                    // ". With pos 5 and "Ctrl", that removes 7 characters from index 8, turning
                    // "Shift + Ctrl + A" into "Shift + A", so one separator still sits between the
                    // remaining parts.
                    parse = parse.Remove(pos + 3, modifier.Length + 3);
                    return true;
                }
            }

            /// <summary>
            /// Strips modifiers the same way Parse does, but as a static helper: the flags come
            /// back through the out parameter and the key text stays in parse. On null or empty
            /// input it returns None and leaves parse unchanged.
            /// </summary>
            public static void StripModifiers(ref string parse, out ISKeyCombo.ModifierKeys Modifiers)
            {
                Modifiers = ISKeyCombo.ModifierKeys.None;
                if (string.IsNullOrEmpty(parse))
                {
                    return;
                }

                // remove each modifier found in any position and record it
                {
                    // Because of ||, the literal "Ctrl" is tried only when the ISKey.Ctrl name
                    // fails to match, so at most one occurrence of each modifier is removed.
                    if (StripModifier(ref parse, ISKey.Ctrl) || StripModifier(ref parse, "Ctrl"))
                    {
                        Modifiers |= ISKeyCombo.ModifierKeys.Ctrl;
                    }

                    // Shift is checked after Ctrl has been removed, so its text may now be at the
                    // start. For example, "Ctrl+Shift+F1" becomes "Shift+F1" and then "F1".
                    if (StripModifier(ref parse, ISKey.Shift) || StripModifier(ref parse, "Shift"))
                    {
                        Modifiers |= ISKeyCombo.ModifierKeys.Shift;
                    }

                    if (StripModifier(ref parse, ISKey.Alt) || StripModifier(ref parse, "Alt"))
                    {
                        Modifiers |= ISKeyCombo.ModifierKeys.Alt;
                    }
                }
            }

            /// <summary>
            /// Returns true once Modifiers and Key are both set. On null or empty text it returns
            /// false without touching either property. If resolving the key throws, it returns
            /// false with Modifiers already updated and Key left as it was.
            /// </summary>
            public bool Parse(string parse)
            {
                if (string.IsNullOrEmpty(parse))
                {
                    return false;
                }

                try
                {
                    // remove each modifier found in any position and record it
                    Modifiers = ISKeyCombo.ModifierKeys.None;
                    {
                        if (StripModifier(ref parse, ISKey.Ctrl) || StripModifier(ref parse, "Ctrl"))
                        {
                            Modifiers |= ISKeyCombo.ModifierKeys.Ctrl;
                        }

                        if (StripModifier(ref parse, ISKey.Shift) || StripModifier(ref parse, "Shift"))
                        {
                            Modifiers |= ISKeyCombo.ModifierKeys.Shift;
                        }

                        if (StripModifier(ref parse, ISKey.Alt) || StripModifier(ref parse, "Alt"))
                        {
                            Modifiers |= ISKeyCombo.ModifierKeys.Alt;
                        }
                    }

                    // Whatever text remains after stripping, such as "F1" from "Ctrl+Shift+F1", is
                    // looked up by its Pwnboxer name. Any exception from the lookup or from the
                    // ISKey constructor is handled by the catch below.
                    Key = new ISKey(ISKey.FromPwnboxerName(parse));
                    return true;
                }
                catch
                {
                    // The failure is absorbed here, and the constructor ignores this result, so a
                    // bad key name produces a combo with no Key rather than an exception.
                    return false;
                }
            }
        }
        public class ClickMapping
        {
            public bool EnableClickMapping { get; set; }
        }
        /// <summary>
        /// Settings read from the "General" object, plus the per-game entries of its "Static Data"
        /// array.
        /// </summary>
        public class General
        {
            /// <summary>
            /// Each GetValue call pairs a JSON key with a second argument whose type picks the
            /// overload, and so the property's type. On a null section every property keeps its
            /// default, so BattleNetAccounts and StaticData stay null rather than empty.
            /// </summary>
            public General(JsonObjectCollection obj)
            {
                if (obj == null)
                {
                    return;
                }

                AutofocusGameWindowsonMouseHover = obj.GetValue("Autofocus Game Windows on Mouse Hover", false);
                // The list is created before the lookup, so a missing "Battle.net Accounts" array
                // yields an empty list rather than null.
                BattleNetAccounts = new List<string>();
                {
                    JsonArrayCollection array = obj.GetArray("Battle.net Accounts");
                    if (array != null)
                    {
                        // foreach casts each element to JsonStringValue, so a non-string element
                        // throws InvalidCastException out of this constructor.
                        foreach (JsonStringValue val in array)
                        {
                            BattleNetAccounts.Add(val.Value);
                        }
                    }
                }

                EnableKeyBroadcasting = obj.GetValue("Enable Key Broadcasting", false);
                EnableMouseBroadcasting = obj.GetValue("Enable Mouse Broadcasting", false);
                EnableOverlayTransparency = obj.GetValue("Enable Overlay Transparency", false);
                EnablePwnboxerBrowser = obj.GetValue("Enable PwnBoxer Browser", false);
                EnablePwnboxerPanel = obj.GetValue("Enable PwnBoxer Panel", false);
                FastSwitchEnabled = obj.GetValue("Fast Switch Enabled", false);
                GridSize = obj.GetValue("Grid Size", 0);
                LastLeftCoord = obj.GetValue("Last Left Coord", 0);
                LastTopCoord = obj.GetValue("Last Top Coord", 0);
                MainWindowLeft = obj.GetValue("Main Window Left", 0);
                MainWindowTop = obj.GetValue("Main Window Top", 0);
                Minimized = obj.GetValue("Minimized", false);
                NumLockLocking = obj.GetValue("Numlock Locking", 0);
                NumberOfGames = obj.GetValue("Number Of Games", 0);
                // An absent keystroke becomes an empty string, which yields a KeyCombo with a null
                // Key rather than a null property, whenever the section exists.
                OverlayToggleKeystroke = new KeyCombo(obj.GetValue("Overlay Toggle Keystroke", string.Empty));
                OverlayTransparencyValue = obj.GetValue("Overlay Transparency Value", false);
                PauseKeystroke = new KeyCombo(obj.GetValue("Pause Keystroke", string.Empty));
                PwnboxerBrowserDefaultAddress = obj.GetValue("PwnBoxer Browser Default Address", string.Empty);
                RemoveWindowsBorder = obj.GetValue("Remove Windows Border", false);
                RunningGameWindowsMovement = obj.GetValue("Running Game Windows Movement", false);
                SnapToGrid = obj.GetValue("Snap To Grid", false);
                // Each object in "Static Data" becomes one _StaticData, kept in array order. The
                // list is empty, not null, when the array is missing.
                StaticData = new List<_StaticData>();
                {
                    JsonArrayCollection array = obj.GetArray("Static Data");
                    if (array != null)
                    {
                            // Every element is cast to JsonObjectCollection, so a non-object entry
                            // throws.
                            foreach (JsonObjectCollection val in array)
                            {
                            StaticData.Add(new _StaticData(val));
                        }
                    }
                }

                StickyStateEnabled = obj.GetValue("Sticky State Enabled", false);
                TroubleshootingModeEnabled = obj.GetValue("Troubleshooting Mode Enabled", false);
                UsePing = obj.GetValue("Use Ping", false);
                ZoomBottom = obj.GetValue("Zoom Bottom", 0);
                ZoomEnabled = obj.GetValue("Zoom Enabled", false);
                ZoomLeft = obj.GetValue("Zoom Left", 0);
                ZoomRight = obj.GetValue("Zoom Right", 0);
                ZoomTop = obj.GetValue("Zoom Top", 0);
                ZoomTopMost = obj.GetValue("Zoom Top Most", false);
                ZoomMonitor = obj.GetValue("Zoom Monitor", 0);
            }

            /// <summary>
            /// One entry of the "Static Data" array, read with the same key-and-second-argument
            /// pattern. A null entry leaves every property at its default, including a null
            /// FastSwitchKey.
            /// </summary>
            public class _StaticData
            {
                public _StaticData(JsonObjectCollection obj)
                {
                    if (obj == null)
                    {
                        return;
                    }

                    AttachProgramName = obj.GetValue("Attach Program Name", string.Empty);
                    AttachToProcess = obj.GetValue("Attach To Process", false);
                    // BattleNetAccount and CPUAffinityMask are read with 3 as the second argument,
                    // unlike the integer fields elsewhere in this document, which use 0.
                    BattleNetAccount = obj.GetValue("Battle.net Account", 3);
                    CPUAffinityMask = obj.GetValue("CPU Affinity Mask", 3);
                    DisableSound = obj.GetValue("Dosable Sound", false);
                    EnableBattleNetLogin = obj.GetValue("Enable Battle.net Login", false);
                    EnableCPUAffinity = obj.GetValue("Enable CPU Affinity", false);
                    EnableFPSLimit = obj.GetValue("Enable FPS Limit", false);
                    EnableGraphics = obj.GetValue("Enable Graphics", false);
                    FastSwitchKey = new KeyCombo(obj.GetValue("FastSwitchKey", string.Empty));
                    GraphicsLevel = obj.GetValue("Graphics Level", 0);
                    MaxBackgroundFPS = obj.GetValue("Max Background FPS", 0);
                    MaxFPS = obj.GetValue("Max FPS", 0);
                    MaximizedMode = obj.GetValue("Maximized Mode", false);
                    Params = obj.GetValue("Params", string.Empty);
                    Path = obj.GetValue("Path", string.Empty);
                    Username = obj.GetValue("Username", string.Empty);
                }

                public string AttachProgramName { get; set; }
                public bool AttachToProcess { get; set; }
                public int BattleNetAccount { get; set; }
                public int CPUAffinityMask { get; set; }
                public bool DisableSound { get; set; }
                public bool EnableBattleNetLogin { get; set; }
                public bool EnableCPUAffinity { get; set; }
                public bool EnableFPSLimit { get; set; }
                public bool EnableGraphics { get; set; }
                public KeyCombo FastSwitchKey { get; set; }
                public int GraphicsLevel { get; set; }
                public int MaxBackgroundFPS { get; set; }
                public int MaxFPS { get; set; }
                public bool MaximizedMode { get; set; }
                public string Params { get; set; }
                public string Path { get; set; }
                public string Username { get; set; }
            }

            public bool AutofocusGameWindowsonMouseHover { get; set; }
            public List<string> BattleNetAccounts { get; set; }
            public bool EnableKeyBroadcasting { get; set; }
            public bool EnableMouseBroadcasting { get; set; }
            public bool EnableOverlayTransparency { get; set; }
            public bool EnablePwnboxerBrowser { get; set; }
            public bool EnablePwnboxerPanel { get; set; }
            public bool FastSwitchEnabled { get; set; }
            public int GridSize { get; set; }
            public int LastLeftCoord { get; set; }
            public int LastTopCoord { get; set; }
            public int MainWindowLeft { get; set; }
            public int MainWindowTop { get; set; }
            public bool Minimized { get; set; }
            public int NumLockLocking { get; set; }
            public int NumberOfGames { get; set; }
            public KeyCombo OverlayToggleKeystroke { get; set; }
            public bool OverlayTransparencyValue { get; set; }
            public KeyCombo PauseKeystroke { get; set; }
            public string PwnboxerBrowserDefaultAddress { get; set; }
            public bool RemoveWindowsBorder { get; set; }
            public bool RunningGameWindowsMovement { get; set; }
            public bool SnapToGrid { get; set; }
            public List<_StaticData> StaticData { get; set; }
            public bool StickyStateEnabled { get; set; }
            public bool TroubleshootingModeEnabled { get; set; }
            public bool UsePing { get; set; }
            public int ZoomBottom { get; set; }
            public bool ZoomEnabled { get; set; }
            public int ZoomLeft { get; set; }
            public int ZoomRight { get; set; }
            public int ZoomTop { get; set; }
            public bool ZoomTopMost { get; set; }
            public int ZoomMonitor { get; set; }

        }
        /// <summary>
        /// Reads the "Key Remapping" section: an enabled flag, a toggle key and an ordered list of
        /// input-to-output key rules.
        /// </summary>
        public class KeyRemappingList
        {
            public KeyRemappingList(JsonObjectCollection obj)
            {
                if (obj == null)
                {
                    return;
                }

                Enabled = obj.GetValue("Enabled", false);
                KeyToggle = new KeyCombo(obj.GetValue("Key Toggle", string.Empty));
                // Items is empty rather than null when "Items" is missing; a non-object element
                // makes the foreach cast throw.
                Items = new List<KeyRemapping>();
                {
                    JsonArrayCollection array = obj.GetArray("Items");
                    if (array != null)
                    {
                        foreach (JsonObjectCollection val in array)
                        {
                            Items.Add(new KeyRemapping(val));
                        }
                    }
                }
            }
            /// <summary>
            /// One rule pairing an input combo with an output combo and two integer window fields.
            /// Absent keys give combos with no Key and window values of 0.
            /// </summary>
            public class KeyRemapping
            {
                public KeyRemapping(JsonObjectCollection obj)
                {
                    if (obj == null)
                    {
                        return;
                    }

                    ActiveWindow = obj.GetValue("Active Window", 0);
                    InputKey = new KeyCombo(obj.GetValue("Input Key", string.Empty));
                    OutputKey = new KeyCombo(obj.GetValue("Output Key", string.Empty));
                    OutputWindow = obj.GetValue("Output Window", 0);
                }

                public int ActiveWindow { get; set; }
                public KeyCombo InputKey { get; set; }
                public KeyCombo OutputKey { get; set; }
                public int OutputWindow { get; set; }
            }

            public bool Enabled { get; set; }
            public List<KeyRemapping> Items { get; set; }
            public KeyCombo KeyToggle { get; set; }
        }
        /// <summary>
        /// Reads "Keyboard Configuration" as three key sets of two lists each, and flattens them
        /// into named choices through GetKeyLists.
        /// </summary>
        public class KeyboardConfiguration
        {
            public KeyboardConfiguration(JsonObjectCollection obj)
            {
                if (obj == null)
                {
                    return;
                }

                ActiveKeySet = obj.GetValue("Active Keyset", 0);
                // Three KeySets are added whenever the section exists, even if "KeySet1" to
                // "KeySet3" are missing. A missing one becomes a KeySet whose Lists is null, which
                // GetKeyLists tolerates.
                KeySets = new List<KeySet>();
                KeySets.Add(new KeySet(obj.GetObject("KeySet1")));
                KeySets.Add(new KeySet(obj.GetObject("KeySet2")));
                KeySets.Add(new KeySet(obj.GetObject("KeySet3")));
            }

            /// <summary>
            /// Names each non-empty list by its 1-based position, so the second list of the first
            /// set becomes "KeySet 1 List 2", and skips null or empty lists. Lookups ignore case.
            /// Each set and list index pair occurs once, so Add never meets a duplicate. A null
            /// KeySets gives an empty dictionary.
            /// </summary>
            public Dictionary<string, KeyList> GetKeyLists()
            {
                var dict = new Dictionary<string, KeyList>(StringComparer.InvariantCultureIgnoreCase);
                if (KeySets != null)
                {
                    for (int i = 0; i < KeySets.Count; i++)
                    {
                        KeySet ks = KeySets[i];
                        if (ks.Lists != null)
                        {
                            for (int j = 0; j < ks.Lists.Count; j++)
                            {
                                KeyList list = ks.Lists[j];
                                // A KeyList built from a missing array has a null List, so both
                                // null checks must come before Count.
                                if (list != null && list.List != null && list.List.Count > 0)
                                {
                                    dict.Add("KeySet " + (i + 1).ToString() + " List " + (j + 1).ToString(), list);
                                }
                            }
                        }
                    }
                }
                return dict;
            }

            /// <summary>
            /// One JSON array of key strings. List stays null when the array is missing and is
            /// empty when the array has no elements; each string becomes a KeyCombo in array order.
            /// </summary>
            public class KeyList
            {
                public KeyList(JsonArrayCollection obj)
                {
                    if (obj == null)
                    {
                        return;
                    }

                    List = new List<KeyCombo>();
                    foreach (JsonStringValue val in obj)
                    {
                        List.Add(new KeyCombo(val.Value));
                    }
                }

                public List<KeyCombo> List { get; set; }
            }
            /// <summary>
            /// Two lists read from "List1" and "List2", plus a profile-switching key and an "Active
            /// List" index.
            /// </summary>
            public class KeySet
            {
                public int ActiveList;

                public KeySet(JsonObjectCollection obj)
                {
                    if (obj == null)
                    {
                        return;
                    }

                    ActiveList = obj.GetValue("Active List", 0);
                    // Lists gets two entries, at indexes 0 and 1 for "List1" and "List2", which
                    // GetKeyLists labels List 1 and List 2.
                    Lists = new List<KeyList>();
                    Lists.Add(new KeyList(obj.GetArray("List1")));
                    Lists.Add(new KeyList(obj.GetArray("List2")));
                    ProfileSwitchingKey = new KeyCombo(obj.GetValue("Profile Switching Key", string.Empty));
                }

                public List<KeyList> Lists { get; set; }
                public KeyCombo ProfileSwitchingKey { get; set; }
            }

            public int ActiveKeySet;
            public List<KeySet> KeySets;
        }
        /// <summary>
        /// Reads the top-level "Layouts" array, three levels deep: layout arrays hold named
        /// layouts, and each layout holds placement items.
        /// </summary>
        public class Layouts
        {
            public List<LayoutArray> List { get; set; }


            /// <summary>
            /// Takes the array itself rather than an object. Null leaves List null, and each
            /// element must be an object or the cast throws.
            /// </summary>
            public Layouts(JsonArrayCollection obj)
            {
                if (obj == null)
                {
                    return;
                }

                List = new List<LayoutArray>();
                foreach (JsonObjectCollection val in obj)
                {
                    List.Add(new LayoutArray(val));
                }
            }

            /// <summary>
            /// One placement: four edge coordinates, a monitor, a box position, two flags and a
            /// zoom ratio. Every key carries a "LayoutItem " prefix.
            /// </summary>
            public class LayoutItem
            {
                public LayoutItem(JsonObjectCollection obj)
                {
                    if (obj == null)
                    {
                        return;
                    }

                    Bottom = obj.GetValue("LayoutItem Bottom", 0);
                    BoxX = obj.GetValue("LayoutItem BoxX", 0);
                    BoxY = obj.GetValue("LayoutItem BoxY", 0);
                    Left = obj.GetValue("LayoutItem Left", 0);
                    Monitor = obj.GetValue("LayoutItem Monitor", 0);
                    Right = obj.GetValue("LayoutItem Right", 0);
                    Top = obj.GetValue("LayoutItem Top", 0);
                    TopMost = obj.GetValue("LayoutItem Top Most", false);
                    VisibleBox = obj.GetValue("LayoutItem Visible Box", false);
                    // The 0.0 literal selects the double overload, so the ratio keeps its
                    // fractional part.
                    ZoomRatio = obj.GetValue("LayoutItem Zoom Ratio", 0.0);
                }

                public int Bottom { get; set; }
                public int BoxX { get; set; }
                public int BoxY { get; set; }
                public int Left { get; set; }
                public int Monitor { get; set; }
                public int Right { get; set; }
                public int Top { get; set; }
                public bool TopMost { get; set; }
                public bool VisibleBox { get; set; }
                public double ZoomRatio { get; set; }
            }
            /// <summary>
            /// A named layout; Items is empty rather than null when "Layout Items" is missing.
            /// </summary>
            public class Layout
            {
                public Layout(JsonObjectCollection obj)
                {
                    if (obj == null)
                    {
                        return;
                    }

                    Name = obj.GetValue("Layout Name", string.Empty);
                    Items = new List<LayoutItem>();
                    {
                        JsonArrayCollection array = obj.GetArray("Layout Items");
                        if (array != null)
                        {
                            foreach (JsonObjectCollection val in array)
                            {
                                Items.Add(new LayoutItem(val));
                            }
                        }
                    }
                }

                public List<LayoutItem> Items { get; set; }
                public string Name { get; set; }
            }
            /// <summary>
            /// Holds a list of layouts together with CurrentLayout and DefaultCount integers, all
            /// read with a "LayoutArray " key prefix.
            /// </summary>
            public class LayoutArray
            {
                public LayoutArray(JsonObjectCollection obj)
                {
                    if (obj == null)
                    {
                        return;
                    }

                    CurrentLayout = obj.GetValue("LayoutArray Current Layout", 0);
                    DefaultCount = obj.GetValue("LayoutArray Default Count", 0);
                    Layouts = new List<Layout>();
                    {
                        JsonArrayCollection array = obj.GetArray("LayoutArray Layouts");
                        if (array != null)
                        {
                            foreach (JsonObjectCollection val in array)
                            {
                                Layouts.Add(new Layout(val));
                            }
                        }
                    }
                }

                public int CurrentLayout { get; set; }
                public int DefaultCount { get; set; }
                public List<Layout> Layouts { get; set; }
            }
        }
        public class MouseConfiguration
        {
            public MouseConfiguration(JsonObjectCollection obj)
            {
                if (obj == null)
                {
                    return;
                }

                ActivationKeystroke = new KeyCombo(obj.GetValue("ActivationKeystroke", string.Empty));
                DeactivationKeystroke = new KeyCombo(obj.GetValue("DeactivationKeystroke", string.Empty));
                EnableScrollBroadcasting = obj.GetValue("Enable Scroll Broadcasting", false);
                // The dictionary keys are exactly the JSON names "Keystroke1" to "Keystroke10",
                // with no space, matched ignoring case. All ten keys are present even when the
                // file lacks them; each missing one holds a combo with a null Key.
                Keystrokes = new Dictionary<string, KeyCombo>(StringComparer.InvariantCultureIgnoreCase);
                for (int i = 1; i <= 10; i++)
                {
                    Keystrokes.Add("Keystroke" + i.ToString(), new KeyCombo(obj.GetValue("Keystroke" + i.ToString(), string.Empty)));
                }

                MCLikeBroadcast = obj.GetValue("MC-like Broadcast", false);
                PCSpeed = obj.GetValue("PCSpeed", 0);
                RealtimeBroadcast = obj.GetValue("Realtime Broadcast", false);
            }

            public KeyCombo ActivationKeystroke { get; set; }
            public KeyCombo DeactivationKeystroke { get; set; }
            public bool EnableScrollBroadcasting { get; set; }
            public Dictionary<string, KeyCombo> Keystrokes { get; set; }
            public bool MCLikeBroadcast { get; set; }
            public int PCSpeed { get; set; }
            public bool RealtimeBroadcast { get; set; }
        }
        /// <summary>
        /// Holds ten keystrokes named "Keystroke 3" to "Keystroke 12", with a space, unlike
        /// MouseConfiguration. Lookups must use that exact form, though case is ignored.
        /// </summary>
        public class MouseToKeyRemapping
        {
            public MouseToKeyRemapping(JsonObjectCollection obj)
            {
                if (obj == null)
                {
                    return;
                }

                Keystrokes = new Dictionary<string, KeyCombo>(StringComparer.InvariantCultureIgnoreCase);
                // The loop runs from 3 through 12 inclusive, giving ten entries.
                for (int i = 3; i <= 12; i++)
                {
                    Keystrokes.Add("Keystroke " + i.ToString(), new KeyCombo(obj.GetValue("Keystroke " + i.ToString(), string.Empty)));
                }
            }

            public Dictionary<string, KeyCombo> Keystrokes { get; set; }
        }
        public class VideoCapture
        {
            public VideoCapture(JsonObjectCollection obj)
            {
                if (obj == null)
                {
                    return;
                }

                CaptureCursor = obj.GetValue("Capture Cursor", false);
                // The cast makes the literal a uint, so the uint overload is chosen for Codec.
                Codec = obj.GetValue("Codec", (uint)0);
                EnableCapture = obj.GetValue("Enable Capture", false);
                FilePath = obj.GetValue("File Path", string.Empty);
                FrameRate = obj.GetValue("Frame Rate", 0);
                FullScreen = obj.GetValue("Full Screen", false);
                // "Screen Region" is a nested object with its own four edge keys. When it is
                // missing, ScreenRegion is not assigned and keeps the property's default.
                JsonObjectCollection c0 = obj.GetObject("Screen Region");
                if (c0 != null)
                {
                    ScreenRegion = new WindowSnapperProfile.Rect()
                    {
                        Bottom = c0.GetValue("Bottom", 0),
                        Left = c0.GetValue("Left", 0),
                        Right = c0.GetValue("Right", 0),
                        Top = c0.GetValue("Top", 0),
                    };
                }
                StartKeystroke = new KeyCombo(obj.GetValue("Start Keystroke", string.Empty));
                StopKeystroke = new KeyCombo(obj.GetValue("Stop Keystroke", string.Empty));
            }

            public bool CaptureCursor { get; set; }
            public uint Codec { get; set; }
            public bool EnableCapture { get; set; }
            public string FilePath { get; set; }
            public int FrameRate { get; set; }
            public bool FullScreen { get; set; }
            public WindowSnapperProfile.Rect ScreenRegion { get; set; }
            public KeyCombo StartKeystroke { get; set; }
            public KeyCombo StopKeystroke { get; set; }
        }
        /// <summary>
        /// Root of the parsed settings and the entry point for both parsing and import.
        /// </summary>
        public class Config
        {
            /// <summary>
            /// Returns null when the parser yields nothing; otherwise the root's Object is passed
            /// to the constructor. Parser exceptions are not caught here.
            /// </summary>
            public static Config Parse(string text)
            {
                JsonTextParser parser = new JsonTextParser();
                JsonBaseObject obj = parser.Parse(text);
                if (obj == null)
                {
                    return null;
                }

                return new Config(obj.Object);
            }

            /// <summary>
            /// Same as Parse but reads from a file; neither method catches exceptions from the
            /// parser.
            /// </summary>
            public static Config ParseFile(string filename)
            {
                JsonTextParser parser = new JsonTextParser();
                JsonBaseObject obj = parser.ParseFile(filename);
                if (obj == null)
                {
                    return null;
                }

                return new Config(obj.Object);
            }

            public Config(JsonObjectCollection json)
            {
                Copy(json);
            }

            /// <summary>
            /// Rebuilds each section from json, replacing whatever instances the properties held.
            /// On null json it returns before touching anything, so earlier values remain.
            /// "Layouts" is read as an array; the other sections are read as objects.
            /// </summary>
            public void Copy(JsonObjectCollection json)
            {
                if (json == null)
                {
                    return;
                }

                // A missing section passes null to its constructor, which still creates an
                // instance. These properties are therefore non-null after Copy even when the JSON
                // lacks them, and only their contents show whether the section was present.
                General = new General(json.GetObject("General"));
                KeyRemapping = new KeyRemappingList(json.GetObject("Key Remapping"));
                KeyboardConfiguration = new KeyboardConfiguration(json.GetObject("Keyboard Configuration"));
                Layouts = new Layouts(json.GetArray("Layouts"));
                MouseConfiguration = new MouseConfiguration(json.GetObject("Mouse Configuration"));
                MouseToKeyRemapping = new MouseToKeyRemapping(json.GetObject("Mouse To Key Remapping"));
                VideoCapture = new VideoCapture(json.GetObject("Video Capture"));
            }

            public ClickMapping ClickMapping { get; set; }
            public General General { get; set; }
            public KeyRemappingList KeyRemapping { get; set; }
            public KeyboardConfiguration KeyboardConfiguration { get; set; }
            public Layouts Layouts { get; set; }
            public MouseConfiguration MouseConfiguration { get; set; }
            public MouseToKeyRemapping MouseToKeyRemapping { get; set; }
            public VideoCapture VideoCapture { get; set; }

            /// <summary>
            /// Copies one keyboard list into km as mapped keys that send the same combo to target
            /// "all" while held. Returns false when km is null, when no keyboard data or non-empty
            /// list exists, or when no list is chosen. Once a list is chosen it returns true,
            /// whatever number of keys is imported.
            /// </summary>
            public bool ImportIntoKeyMap(KeyMap km)
            {
                if (km == null)
                {
                    return false;
                }

                // KeySets is null when the "Keyboard Configuration" object was missing, because
                // the constructor then returns before creating it.
                if (KeyboardConfiguration.KeySets == null)
                {
                    return false;
                }

                Dictionary<string, KeyboardConfiguration.KeyList> dict = KeyboardConfiguration.GetKeyLists();
                if (dict.Count == 0)
                {
                    return false;
                }

                KeyboardConfiguration.KeyList k = null;
                // With one candidate no dialog is shown; the loop just takes the only value.
                if (dict.Count == 1)
                {
                    foreach (KeyValuePair<string, KeyboardConfiguration.KeyList> kvp in dict)
                    {
                        k = kvp.Value;
                        break;
                    }
                }
                else
                {
                    // With several candidates the user picks one by name in a modal dialog, which
                    // the using block disposes. Any result other than OK ends the import.
                    using (Forms.PwnboxerKeySetPicker p = new Forms.PwnboxerKeySetPicker(dict))
                    {
                        if (p.ShowDialog() == DialogResult.OK)
                        {
                            k = p.SelectedKeyList;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // The picker's SelectedKeyList can also be null, which ends the import here.
                if (k == null)
                {
                    return false;
                }

                foreach (KeyCombo kc in k.List)
                {
                    // Combos whose key was blank or failed to resolve have a null Key and are
                    // skipped.
                    if (kc.Key == null)
                    {
                        continue;
                    }

                    // The combo keeps the parsed modifier flags; Hold is set to true and FTL
                    // modifiers to false.
                    MappedKey mk = new MappedKey()
                    {
                        Combo = new ISKeyCombo(kc.Modifiers, kc.Key.Key),
                        Hold = new NullableBool(){Value = true},
                        UseFTLModifiers = new NullableBool(){Value = false},
                    };
                    // The combo's text is also the mapped key's name, which the duplicate check
                    // below relies on. For example, two list entries that parse to the same combo
                    // are imported once.
                    mk.Name = mk.Combo.ToString();
                    // The next statement addresses this step as Steps[0], so it relies on Steps
                    // holding no earlier step.
                    mk.Steps.Add(new Step(){
                        Actions = new List<MappedKeyAction>(),
                    });
                    // The single action replays the same combo with target "all".
                    mk.Steps[0].Actions.Add(new Keystroke(){
                        Combo = new FullISKeyCombo(mk.Combo),
                        Target = "all"
                    });

                    // Mapped keys that already exist in km by name are kept as they are, not
                    // overwritten.
                    if (km.FindMappedKey(mk.Name) != null)
                    {
                        continue;
                    }

                    // A failed Import stops processing of the remaining combos; keys imported
                    // earlier stay in km, and the method still returns true.
                    if (!km.Import(mk))
                    {
                        break;
                    }
                }
                return true;
            }
        }
    }
}
