/*
 * Supplies every user-visible UI string through one lazily created registry of Localizer objects.
 * The nested category classes turn each string request into a GetLocalString call with a category,
 * a key and an English default. The registry fills itself from locale XML files found on disk,
 * then picks a fallback localizer (US English) and a preferred one (matching the current keyboard
 * input language). Lookups try the preferred localizer first, then the fallback, then the built-in
 * default. Until ReadAvailableLocalizers has run, both localizers are null, so every string comes
 * back as its default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace ISBoxer_Toolkit {
    /// <summary>
    /// Singleton registry; its only constructor is private, so all access goes through Instance. It
    /// maps a key string to each loaded Localizer and holds the preferred and fallback choices that
    /// every string property below reads.
    /// </summary>
    public class Localizers {

        /// <summary>
        /// Each property here looks up its text in the "Actions" category. Nothing is cached, so a
        /// property reads the current Preferred_Localizer every time it is accessed, and a change
        /// of language shows up on the next access.
        /// </summary>
        public class Actions
        {
            /// <summary>
            /// The pattern used by every property that follows is category name, lookup key, then
            /// the English text returned when neither the preferred nor the fallback localizer has
            /// an entry for that key.
            /// </summary>
            public static string KeystrokeAction { get { return Localizers.Instance.GetLocalString("Actions", "Keystroke Action", "Keystroke Action"); } }
            public static string VariableKeystrokeAction { get { return Localizers.Instance.GetLocalString("Actions", "Variable Keystroke Action", "Variable Keystroke Action"); } }
            public static string SetVariableKeystrokeAction { get { return Localizers.Instance.GetLocalString("Actions", "Set Variable Keystroke Action", "Set Variable Keystroke Action"); } }
            public static string KeyStringAction { get { return Localizers.Instance.GetLocalString("Actions", "Key String Action", "Key String Action"); } }
            public static string NamedWoWMacroAction { get { return Localizers.Instance.GetLocalString("Actions", "Named World of Warcraft Macro Action", "Named World of Warcraft Macro Action"); } }
            public static string WoWMacroAction { get { return Localizers.Instance.GetLocalString("Actions", "World of Warcraft Macro Action", "World of Warcraft Macro Action"); } }
            public static string ClickBarButtonAction { get { return Localizers.Instance.GetLocalString("Actions", "Click Bar Button Action", "Click Bar Button Action"); } }
            public static string ClickBarStateAction { get { return Localizers.Instance.GetLocalString("Actions", "Click Bar State Action", "Click Bar State Action"); } }
            public static string InputDeviceKeySetAction { get { return Localizers.Instance.GetLocalString("Actions", "Input Device Key Set Action", "Input Device Key Set Action"); } }
            public static string DoMappedKeyAction { get { return Localizers.Instance.GetLocalString("Actions", "Do Mapped Key Action", "Do Mapped Key Action"); } }
            public static string KeyMapStateAction { get { return Localizers.Instance.GetLocalString("Actions", "Key Map State Action", "Key Map State Action"); } }
            public static string MappedKeyStateAction { get { return Localizers.Instance.GetLocalString("Actions", "Mapped Key State Action", "Mapped Key State Action"); } }
            public static string MappedKeyStepAction { get { return Localizers.Instance.GetLocalString("Actions", "Mapped Key Step Action", "Mapped Key Step Action"); } }
            public static string MappedKeyStepStateAction { get { return Localizers.Instance.GetLocalString("Actions", "Mapped Key Step State Action", "Mapped Key Step State Action"); } }
            public static string MappedKeyVirtualizationAction { get { return Localizers.Instance.GetLocalString("Actions", "Mapped Key Virtualization Action", "Mapped Key Virtualization Action"); } }
            public static string DoMenuButtonAction { get { return Localizers.Instance.GetLocalString("Actions", "Do Menu Button Action", "Do Menu Button Action"); } }
            public static string MenuButtonAction { get { return Localizers.Instance.GetLocalString("Actions", "Menu Button Action", "Menu Button Action"); } }
            public static string MenuStateAction { get { return Localizers.Instance.GetLocalString("Actions", "Menu State Action", "Menu State Action"); } }
            public static string MenuStyleAction { get { return Localizers.Instance.GetLocalString("Actions", "Menu Style Action", "Menu Style Action"); } }
            public static string HotkeySetAction { get { return Localizers.Instance.GetLocalString("Actions", "Hotkey Set Action", "Hotkey Set Action"); } }
            public static string PopupTextAction { get { return Localizers.Instance.GetLocalString("Actions", "Popup Text Action", "Popup Text Action"); } }
            public static string RepeaterListAction { get { return Localizers.Instance.GetLocalString("Actions", "Repeater List Action", "Repeater List Action"); } }
            public static string RepeaterRegionsAction { get { return Localizers.Instance.GetLocalString("Actions", "Repeater Regions Action", "Repeater Regions Action"); } }
            public static string RepeaterStateAction { get { return Localizers.Instance.GetLocalString("Actions", "Repeater State Action", "Repeater State Action"); } }
            public static string RepeaterTargetAction { get { return Localizers.Instance.GetLocalString("Actions", "Repeater Target Action", "Repeater Target Action"); } }
            public static string ScreenshotAction { get { return Localizers.Instance.GetLocalString("Actions", "Screenshot Action", "Screenshot Action"); } }
            public static string SendNextClickAction { get { return Localizers.Instance.GetLocalString("Actions", "Send Next Click Action", "Send Next Click Action"); } }
            public static string SoundAction { get { return Localizers.Instance.GetLocalString("Actions", "Sound Action", "Sound Action"); } }
            public static string SyncCursorAction { get { return Localizers.Instance.GetLocalString("Actions", "Sync Cursor Action", "Sync Cursor Action"); } }
            public static string TargetGroupAction { get { return Localizers.Instance.GetLocalString("Actions", "Target Group Action", "Target Group Action"); } }
            public static string TimerGroupAction { get { return Localizers.Instance.GetLocalString("Actions", "Timer Group Action", "Timer Group Action"); } }
            public static string TwitchAction { get { return Localizers.Instance.GetLocalString("Actions", "Twitch Action", "Twitch Action"); } }
            public static string WindowCloseAction { get { return Localizers.Instance.GetLocalString("Actions", "Window Close Action", "Window Close Action"); } }
            public static string WindowFocusAction { get { return Localizers.Instance.GetLocalString("Actions", "Window Focus Action", "Window Focus Action"); } }
            public static string WindowStateAction { get { return Localizers.Instance.GetLocalString("Actions", "Window State Action", "Window State Action"); } }
            public static string WindowStyleAction { get { return Localizers.Instance.GetLocalString("Actions", "Window Style Action", "Window Style Action"); } }
            public static string WindowZoomAction { get { return Localizers.Instance.GetLocalString("Actions", "Window Zoom Action", "Window Zoom Action"); } }
            public static string VideoFXAction { get { return Localizers.Instance.GetLocalString("Actions", "Video FX Action", "Video FX Action"); } }
            public static string VolumeAction { get { return Localizers.Instance.GetLocalString("Actions", "Volume Action", "Volume Action"); } }
            public static string LightAction { get { return Localizers.Instance.GetLocalString("Actions", "Light Action", "Light Action"); } }
        }
        /// <summary>
        /// Strings for the "Terms" category. Many of them are passed as the term argument of the
        /// formatting helpers in Trees and Menus, for example CreateTerm(Terms.KeyMap).
        /// </summary>
        public class Terms
        {
            public static string Action { get { return Localizers.Instance.GetLocalString("Terms", "Action", "Action"); } }
            public static string Actions { get { return Localizers.Instance.GetLocalString("Terms", "Actions", "Actions"); } }
            public static string ActionTargetGroup { get { return Localizers.Instance.GetLocalString("Terms", "Action Target Group", "Action Target Group"); } }
            public static string ActionTargetGroups { get { return Localizers.Instance.GetLocalString("Terms", "Action Target Groups", "Action Target Groups"); } }
            /// <summary>
            /// The property name and the lookup key differ here. Translation files are matched on
            /// the key "Action Timer Group", not on the property name.
            /// </summary>
            public static string ActionTimerPool { get { return Localizers.Instance.GetLocalString("Terms", "Action Timer Group", "Action Timer Group"); } }
            public static string ActionTimerPools { get { return Localizers.Instance.GetLocalString("Terms", "Action Timer Groups", "Action Timer Groups"); } }
            public static string Button { get { return Localizers.Instance.GetLocalString("Terms", "Button", "Button"); } }
            public static string Buttons { get { return Localizers.Instance.GetLocalString("Terms", "Buttons", "Buttons"); } }
            public static string ButtonSet { get { return Localizers.Instance.GetLocalString("Terms", "Button Set", "Button Set"); } }
            public static string ButtonSets { get { return Localizers.Instance.GetLocalString("Terms", "Button Sets", "Button Sets"); } }
            public static string Character { get { return Localizers.Instance.GetLocalString("Terms", "Character", "Character"); } }
            public static string Characters { get { return Localizers.Instance.GetLocalString("Terms", "Characters", "Characters"); } }
            public static string CharacterSet { get { return Localizers.Instance.GetLocalString("Terms", "Character Set", "Character Set"); } }
            public static string CharacterSets { get { return Localizers.Instance.GetLocalString("Terms", "Character Sets", "Character Sets"); } }
            public static string ClickBar { get { return Localizers.Instance.GetLocalString("Terms", "Click Bar", "Click Bar"); } }
            public static string ClickBars { get { return Localizers.Instance.GetLocalString("Terms", "Click Bars", "Click Bars"); } }
            public static string Computer { get { return Localizers.Instance.GetLocalString("Terms", "Computer", "Computer"); } }
            public static string Computers { get { return Localizers.Instance.GetLocalString("Terms", "Computers", "Computers"); } }
            public static string Game { get { return Localizers.Instance.GetLocalString("Terms", "Game", "Game"); } }
            public static string Games { get { return Localizers.Instance.GetLocalString("Terms", "Games", "Games"); } }
            public static string GameHelper { get { return Localizers.Instance.GetLocalString("Terms", "Game Helper", "Game Helper"); } }
            public static string GameHelpers { get { return Localizers.Instance.GetLocalString("Terms", "Game Helpers", "Game Helpers"); } }
            public static string GameProfile { get { return Localizers.Instance.GetLocalString("Terms", "Game Profile", "Game Profile"); } }
            public static string GameProfiles { get { return Localizers.Instance.GetLocalString("Terms", "Game Profiles", "Game Profiles"); } }
            public static string Hotkey { get { return Localizers.Instance.GetLocalString("Terms", "Hotkey", "Hotkey"); } }
            public static string Hotkeys { get { return Localizers.Instance.GetLocalString("Terms", "Hotkeys", "Hotkeys"); } }
            public static string HotkeySet { get { return Localizers.Instance.GetLocalString("Terms", "Hotkey Set", "Hotkey Set"); } }
            public static string HotkeySets { get { return Localizers.Instance.GetLocalString("Terms", "Hotkey Sets", "Hotkey Sets"); } }
            public static string Image { get { return Localizers.Instance.GetLocalString("Terms", "Image", "Image"); } }
            public static string Images { get { return Localizers.Instance.GetLocalString("Terms", "Images", "Images"); } }
            public static string ImageSet { get { return Localizers.Instance.GetLocalString("Terms", "Image Set", "Image Set"); } }
            public static string ImageSets { get { return Localizers.Instance.GetLocalString("Terms", "Image Sets", "Image Sets"); } }
            public static string ISBoxerToolkitProfile { get { return Localizers.Instance.GetLocalString("Terms", "ISBoxer Toolkit Profile", "ISBoxer Toolkit Profile"); } }
            public static string KeyCombination { get { return Localizers.Instance.GetLocalString("Terms", "Key Combination", "Key Combination"); } }
            public static string KeyCombinations { get { return Localizers.Instance.GetLocalString("Terms", "Key Combinations", "Key Combinations"); } }
            public static string KeyMap { get { return Localizers.Instance.GetLocalString("Terms", "Key Map", "Key Map"); } }
            public static string KeyMaps { get { return Localizers.Instance.GetLocalString("Terms", "Key Maps", "Key Maps"); } }
            public static string MappedKey { get { return Localizers.Instance.GetLocalString("Terms", "Mapped Key", "Mapped Key"); } }
            public static string MappedKeys { get { return Localizers.Instance.GetLocalString("Terms", "Mapped Keys", "Mapped Keys"); } }
            public static string Menu { get { return Localizers.Instance.GetLocalString("Terms", "Menu", "Menu"); } }
            public static string Menus { get { return Localizers.Instance.GetLocalString("Terms", "Menus", "Menus"); } }
            public static string MenuTemplate { get { return Localizers.Instance.GetLocalString("Terms", "Menu Template", "Menu Template"); } }
            public static string MenuTemplates { get { return Localizers.Instance.GetLocalString("Terms", "Menu Templates", "Menu Templates"); } }
            public static string MultipleComputerHelper { get { return Localizers.Instance.GetLocalString("Terms", "Multiple Computer Helper", "Multiple Computer Helper"); } }
            public static string RepeaterProfile { get { return Localizers.Instance.GetLocalString("Terms", "Repeater Profile", "Repeater Profile"); } }
            public static string RepeaterProfiles { get { return Localizers.Instance.GetLocalString("Terms", "Repeater Profiles", "Repeater Profiles"); } }
            public static string Region { get { return Localizers.Instance.GetLocalString("Terms", "Region", "Region"); } }
            public static string Regions { get { return Localizers.Instance.GetLocalString("Terms", "Regions", "Regions"); } }
            public static string Sample { get { return Localizers.Instance.GetLocalString("Terms", "Sample", "Sample"); } }
            public static string Samples { get { return Localizers.Instance.GetLocalString("Terms", "Samples", "Samples"); } }
            public static string Slot { get { return Localizers.Instance.GetLocalString("Terms", "Slot", "Slot"); } }
            public static string Slots { get { return Localizers.Instance.GetLocalString("Terms", "Slots", "Slots"); } }
            public static string Step { get { return Localizers.Instance.GetLocalString("Terms", "Step", "Step"); } }
            public static string Steps { get { return Localizers.Instance.GetLocalString("Terms", "Steps", "Steps"); } }
            public static string Target { get { return Localizers.Instance.GetLocalString("Terms", "Target", "Target"); } }
            public static string Targets { get { return Localizers.Instance.GetLocalString("Terms", "Targets", "Targets"); } }
            public static string Timer { get { return Localizers.Instance.GetLocalString("Terms", "Timer", "Timer"); } }
            public static string Timers { get { return Localizers.Instance.GetLocalString("Terms", "Timers", "Timers"); } }
            public static string VariableKeystroke { get { return Localizers.Instance.GetLocalString("Terms", "Variable Keystroke", "Variable Keystroke"); } }
            public static string VariableKeystrokes { get { return Localizers.Instance.GetLocalString("Terms", "Variable Keystrokes", "Variable Keystrokes"); } }
            public static string VideoFX { get { return Localizers.Instance.GetLocalString("Terms", "Video FX", "Video FX"); } }
            public static string VirtualFile { get { return Localizers.Instance.GetLocalString("Terms", "Virtual File", "Virtual File"); } }
            public static string VirtualFiles { get { return Localizers.Instance.GetLocalString("Terms", "Virtual Files", "Virtual Files"); } }
            public static string VirtualMappedKey { get { return Localizers.Instance.GetLocalString("Terms", "Virtual Mapped Key", "Virtual Mapped Key"); } }
            public static string VirtualMappedKeys { get { return Localizers.Instance.GetLocalString("Terms", "Virtual Mapped Keys", "Virtual Mapped Keys"); } }
            public static string WindowLayout { get { return Localizers.Instance.GetLocalString("Terms", "Window Layout", "Window Layout"); } }
            public static string WindowLayouts { get { return Localizers.Instance.GetLocalString("Terms", "Window Layouts", "Window Layouts"); } }
            public static string WoWMacro { get { return Localizers.Instance.GetLocalString("Terms", "WoW Macro", "WoW Macro"); } }
            public static string WoWMacros { get { return Localizers.Instance.GetLocalString("Terms", "WoW Macro", "WoW Macro"); } }
            public static string WoWMacroSet { get { return Localizers.Instance.GetLocalString("Terms", "WoW Macro Set", "WoW Macro Set"); } }
            public static string WoWMacroSets { get { return Localizers.Instance.GetLocalString("Terms", "WoW Macro Sets", "WoW Macro Sets"); } }
            public static string CrypticMacro { get { return Localizers.Instance.GetLocalString("Terms", "Cryptic Macro", "Cryptic Macro"); } }
            public static string CrypticMacros { get { return Localizers.Instance.GetLocalString("Terms", "Cryptic Macro", "Cryptic Macro"); } }
            public static string CrypticMacroSet { get { return Localizers.Instance.GetLocalString("Terms", "Cryptic Macro Set", "Cryptic Macro Set"); } }
            public static string CrypticMacroSets { get { return Localizers.Instance.GetLocalString("Terms", "Cryptic Macro Sets", "Cryptic Macro Sets"); } }

        }
        /// <summary>
        /// Strings for the "Trees" category. The key and the default text need not match: Images
        /// looks up "Images" but falls back to "Images (global)".
        /// </summary>
        public class Trees
        {
            public static string Advanced { get { return Localizers.Instance.GetLocalString("Trees", "Advanced", "Advanced"); } }
            public static string AlsoLaunch { get { return Localizers.Instance.GetLocalString("Trees", "Also Launch", "Also Launch"); } }
            public static string Buttons { get { return Localizers.Instance.GetLocalString("Trees", "Buttons", "Buttons"); } }
            public static string Images { get { return Localizers.Instance.GetLocalString("Trees", "Images", "Images (global)"); } }
            public static string MacroSets { get { return Localizers.Instance.GetLocalString("Trees", "Macro Sets", "Macro Sets"); } }
            public static string Screens { get { return Localizers.Instance.GetLocalString("Trees", "Screens", "Screens"); } }
            /// <summary>
            /// The localized text is a String.Format pattern with one argument. If a translation
            /// uses a placeholder index above {0}, String.Format throws FormatException. For
            /// example, NewTerm("Key Map") gives "New Key Map" when no localizer has the entry.
            /// </summary>
            public static string NewTerm(string term) { return String.Format(Localizers.Instance.GetLocalString("Trees", "New Term", "New {0}"), term); }
            /// <summary>
            /// Same one-argument pattern contract as NewTerm. CopyOfItem("Main") yields "Copy of
            /// Main" under the default.
            /// </summary>
            public static string CopyOfItem(string item) { return String.Format(Localizers.Instance.GetLocalString("Trees", "Copy of Item", "Copy of {0}"), item); }
        }
        /// <summary>
        /// Strings for the "Menus" category. Several defaults contain '&amp;', which Windows Forms
        /// menu items treat as the marker for the following letter's access key. For example,
        /// "E&amp;xit" underlines x, so translations can carry their own '&amp;'.
        /// </summary>
        public class Menus
        {
            public static string File { get { return Localizers.Instance.GetLocalString("Menus", "File", "&File"); } }
            public static string Wizards { get { return Localizers.Instance.GetLocalString("Menus", "Wizards", "&Wizards"); } }
            public static string Help { get { return Localizers.Instance.GetLocalString("Menus", "Help", "&Help"); } }
            public static string Open { get { return Localizers.Instance.GetLocalString("Menus", "Open", "&Open"); } }
            public static string Save { get { return Localizers.Instance.GetLocalString("Menus", "Save", "&Save"); } }
            public static string SaveAs { get { return Localizers.Instance.GetLocalString("Menus", "Save As", "Save &As"); } }
            public static string Clear { get { return Localizers.Instance.GetLocalString("Menus", "Clear", "&Clear"); } }
            public static string Exit { get { return Localizers.Instance.GetLocalString("Menus", "Exit", "E&xit"); } }
            /// <summary>
            /// The keyboard shortcut text is part of the localizable string itself. A translation
            /// can therefore change or drop the shortcut hint shown in the menu.
            /// </summary>
            public static string MoveUp { get { return Localizers.Instance.GetLocalString("Menus", "Move Up", "Move Up (Alt+Up)"); } }
            public static string MoveDown { get { return Localizers.Instance.GetLocalString("Menus", "Move Down", "Move Down (Alt+Down)"); } }
            public static string HelpF1 { get { return Localizers.Instance.GetLocalString("Menus", "Help F1", "Help (F1)"); } }
            public static string Launch { get { return Localizers.Instance.GetLocalString("Menus", "Launch", "Launch"); } }
            public static string LaunchShortcut { get { return Localizers.Instance.GetLocalString("Menus", "Launch Shortcut", "Create desktop Launch shortcut"); } }
            public static string MakeCopy { get { return Localizers.Instance.GetLocalString("Menus", "Make Copy", "Make Copy"); } }
            public static string Delete { get { return Localizers.Instance.GetLocalString("Menus", "Delete", "Delete (Del)"); } }
            public static string Rename { get { return Localizers.Instance.GetLocalString("Menus", "Rename", "Rename (F2)"); } }
            public static string Sort { get { return Localizers.Instance.GetLocalString("Menus", "Sort", "Sort"); } }
            public static string ExportToIS { get { return Localizers.Instance.GetLocalString("Menus", "Export to IS", "Export to Inner Space"); } }
            public static string UndoPage { get { return Localizers.Instance.GetLocalString("Menus", "Undo Page", "Undo changes to this page"); } }
            public static string ApplyPage { get { return Localizers.Instance.GetLocalString("Menus", "Apply Page", "Apply changes to this page"); } }

            /// <summary>
            /// Captions for the submenus that group the individual action entries from the Actions
            /// class.
            /// </summary>
            public static string KeystrokeActions { get { return Localizers.Instance.GetLocalString("Menus", "Keystroke Actions", "Keystroke Actions"); } }
            public static string ClickBarActions { get { return Localizers.Instance.GetLocalString("Menus", "Click Bar Actions", "Click Bar Actions"); } }
            public static string InputDeviceActions { get { return Localizers.Instance.GetLocalString("Menus", "Input Device Actions", "Input Device Actions"); } }
            public static string KeyMapActions { get { return Localizers.Instance.GetLocalString("Menus", "Key Map Actions", "Key Map Actions"); } }
            public static string MenuActions { get { return Localizers.Instance.GetLocalString("Menus", "Menu Actions", "Menu Actions"); } }
            public static string SoundActions { get { return Localizers.Instance.GetLocalString("Menus", "Sound Actions", "Sound Actions"); } }
            public static string RepeaterActions { get { return Localizers.Instance.GetLocalString("Menus", "Repeater Actions", "Repeater Actions"); } }
            public static string WindowActions { get { return Localizers.Instance.GetLocalString("Menus", "Window Actions", "Window Actions"); } }

            /// <summary>
            /// One-argument pattern. With the default, RecommendedItem("Quick Setup") gives "Quick
            /// Setup (Recommended)".
            /// </summary>
            public static string RecommendedItem(string item) { return String.Format(Localizers.Instance.GetLocalString("Menus", "Recommended Item", "{0} (Recommended)"), item); }
            /// <summary>
            /// Unlike the other helpers here, this returns the given term unchanged without any
            /// lookup. Callers therefore need to pass text that is already localized, such as an
            /// Actions property.
            /// </summary>
            public static string CreateAction(string term) { return term; }
            /// <summary>
            /// Uses the "Menus" key "Create Term", which is separate from the "Trees" key "New
            /// Term". The two can be translated differently even though both default to "New {0}".
            /// </summary>
            public static string CreateTerm(string term) { return String.Format(Localizers.Instance.GetLocalString("Menus", "Create Term", "New {0}"), term); }
            public static string CopyTerm(string term) { return String.Format(Localizers.Instance.GetLocalString("Menus", "Copy Term", "Copy {0} to Clipboard"), term); }
            public static string PasteTerm(string term) { return String.Format(Localizers.Instance.GetLocalString("Menus", "Paste Term", "Paste {0} from Clipboard"), term); }
            public static string StartTerm(string term) { return String.Format(Localizers.Instance.GetLocalString("Menus", "Start Term", "Start {0}"), term); }
            public static string StopTerm(string term) { return String.Format(Localizers.Instance.GetLocalString("Menus", "Stop Term", "Stop {0}"), term); }
        }
        /// <summary>
        /// Strings for the "Dialogs" category. The properties follow the same lookup order as every
        /// other category.
        /// </summary>
        public class Dialogs
        {
            public static string MyISBoxerVersion { get { return Localizers.Instance.GetLocalString("Dialogs", "My ISBoxer version", "My ISBoxer version"); } }
            public static string UpdateAvailable { get { return Localizers.Instance.GetLocalString("Dialogs", "Update available", "A new version of ISBoxer Suite is available"); } }
            public static string UpdateNow { get { return Localizers.Instance.GetLocalString("Dialogs", "Update now", "Update now"); } }
            public static string DownloadUpdate { get { return Localizers.Instance.GetLocalString("Dialogs", "Download Update", "Download Update"); } }
            public static string RemindMeLater { get { return Localizers.Instance.GetLocalString("Dialogs", "Remind me Later", "Remind me Later"); } }
            public static string LatestVersion { get { return Localizers.Instance.GetLocalString("Dialogs", "Latest Version", "Latest Version"); } }
        }
        /// <summary>
        /// Strings for the "Pages" category. The two helpers take a term, typically a Terms
        /// property, as their single format argument.
        /// </summary>
        public class Pages
        {
            public static string RoundRobinWithinTarget { get { return Localizers.Instance.GetLocalString("Pages", "Round-robin within Target", "Round-robin within selected Target"); } }
            public static string Description { get { return Localizers.Instance.GetLocalString("Pages", "Description", "Description"); } }

            /// <summary>
            /// DescriptionOfTerm("Hotkey") gives "Description of this Hotkey" under the default
            /// pattern.
            /// </summary>
            public static string DescriptionOfTerm(string term) { return String.Format(Localizers.Instance.GetLocalString("Pages", "Description of Term", "Description of this {0}"), term); }
            public static string DescriptionOfSelectedTerm(string term) { return String.Format(Localizers.Instance.GetLocalString("Pages", "Description of Selected Term", "Description of the selected {0}"), term); }
        }
        /// <summary>
        /// Strings for the "Messages" category.
        /// </summary>
        public class Messages
        {
            public static string Wait { get { return Localizers.Instance.GetLocalString("Messages", "Wait!", "Wait!"); } }
            public static string ConfirmClear { get { return Localizers.Instance.GetLocalString("Messages", "Confirm Clear", "Are you absolutely sure you want to clear everything? You might be losing some work!"); } }
            /// <summary>
            /// The pattern takes two arguments: {0} is the term and {1} is the name. A translation
            /// may reorder them, but it must not use an index above {1}. ImportConflict("Key Map",
            /// "Main") gives "An existing Key Map is named 'Main'. Would you like to ...".
            /// </summary>
            public static string ImportConflict(string term, string name) { return String.Format(Localizers.Instance.GetLocalString("Messages", "Import Conflict", "An existing {0} is named '{1}'. Would you like to ..."), term, name); }
            public static string FinishBeforeImporting { get { return Localizers.Instance.GetLocalString("Messages", "Finish before importing", "Please finish up on the current page before importing."); } }
            public static string FinishBeforeSaving { get { return Localizers.Instance.GetLocalString("Messages", "Finish before saving", "Please finish up on the current page before saving."); } }
            public static string FinishBeforeSorting { get { return Localizers.Instance.GetLocalString("Messages", "Finish before sorting", "Please finish up on the current page before sorting."); } }
            public static string FinishBeforeExporting { get { return Localizers.Instance.GetLocalString("Messages", "Finish before exporting", "Please finish up on the current page before Exporting to Inner Space."); } }
            public static string FinishFirst { get { return Localizers.Instance.GetLocalString("Messages", "Finish first", "Please finish up on the current page first."); } }
        }
        /// <summary>
        /// Strings for the "Wizards" category.
        /// </summary>
        public class Wizards
        {
            public static string CPUStrategyWizard { get { return Localizers.Instance.GetLocalString("Wizards", "CPU Strategy Wizard", "CPU Strategy Wizard"); } }
            public static string MappedKeyWizard { get { return Localizers.Instance.GetLocalString("Wizards", "Mapped Key Wizard", "Mapped Key Wizard"); } }
            public static string QuickSetupWizard { get { return Localizers.Instance.GetLocalString("Wizards", "Quick Setup Wizard", "Quick Setup Wizard"); } }
            public static string VirtualFileWizard { get { return Localizers.Instance.GetLocalString("Wizards", "Virtual File Wizard", "Virtual File Wizard"); } }
            public static string WindowLayoutWizard { get { return Localizers.Instance.GetLocalString("Wizards", "Window Layout Wizard", "Window Layout Wizard"); } }
        }

        /// <summary>
        /// Created on first access to Instance and kept for the life of the process.
        /// </summary>
        private static Localizers _Instance;
        /// <summary>
        /// Keyed by each Localizer's ToString() text. A second localizer whose ToString matches an
        /// existing key replaces the first (see AddLocalizer), so there is one entry per distinct
        /// key.
        /// </summary>
        private Dictionary<string, Localizer> _AvailableLocalizers;
        /// <summary>
        /// Backing field for Preferred_Localizer. Code inside the class that assigns through the
        /// property rather than this field also raises PreferredLocalizerChanged.
        /// </summary>
        private Localizer _Preferred_Localizer;

        /// <summary>
        /// Raised by the Preferred_Localizer setter on every assignment, including one that stores
        /// null or the same value again. It is raised with null EventArgs.
        /// </summary>
        public event EventHandler PreferredLocalizerChanged;

        private Localizers()
        {
            _AvailableLocalizers = new Dictionary<string, Localizer>();
        }
        /// <summary>
        /// Lazy creation with a plain null check. The first read of any localized string therefore
        /// builds the registry, and that registry is still empty at this point.
        /// </summary>
        public static Localizers Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new Localizers();
                }
                return _Instance;
            }
        }
        /// <summary>
        /// Second step in the lookup order. It is set by ReadAvailableLocalizers and re-pointed by
        /// AddLocalizer or RemoveLocalizer. It stays null when no US English locale file has been
        /// loaded.
        /// </summary>
        public Localizer Fallback_Localizer { get; private set; }
        /// <summary>
        /// Set alongside Fallback_Localizer the first time the fallback is chosen, and holds the
        /// same object at that moment.
        /// </summary>
        public Localizer USEnglish { get; private set; }
        /// <summary>
        /// First step in the lookup order. It may be null, in which case lookups go straight to the
        /// fallback.
        /// </summary>
        public Localizer Preferred_Localizer
        {
            get
            {
                return _Preferred_Localizer;
            }
            set
            {
                _Preferred_Localizer = value;
                // Subscribers are notified after the field is updated. A handler that reads
                // Preferred_Localizer or any localized string already sees the new language.
                if (PreferredLocalizerChanged != null) PreferredLocalizerChanged(this, null);
            }
        }

        /// <summary>
        /// Builds a new list on every read, in the dictionary's enumeration order. Adding or
        /// removing items from the returned list does not change the registry.
        /// </summary>
        public List<Localizer> AvailableLocalizers
        {
            get
            {
                var ll = new List<Localizer>();
                foreach (var kv in _AvailableLocalizers)
                {
                    ll.Add(kv.Value);
                }
                return ll;
            }
        }

        /// <summary>
        /// Rescans the Language folder before taking the snapshot. Each call can pick up newly
        /// added files, and it replaces entries whose keys already exist.
        /// </summary>
        public List<Localizer> GetAvailableLocalizers()
        {
            ReadAvailableLocalizers();
            return AvailableLocalizers;
        }

        public Localizer GetLocalizer(string language)
        {
            // Null or empty input returns null without touching the dictionary.
            if (string.IsNullOrEmpty(language)) return null;
            Localizer loc = null;
            // First tries the argument as a registry key (the Localizer's ToString text). On a
            // miss, it compares the argument against each localizer's Language property and
            // returns the first match.
            if (!_AvailableLocalizers.TryGetValue(language, out loc))
            {
                foreach (var kv in _AvailableLocalizers)
                {
                    if (kv.Value.Language == language) return kv.Value;
                }
            }
            // Reached either after a direct key hit or after a miss with no Language match. In the
            // second case TryGetValue has left loc as null.
            return loc;
        }

        /// <summary>
        /// Registers a localizer, or replaces the one already stored under the same ToString key. A
        /// null argument is ignored.
        /// </summary>
        public void AddLocalizer(Localizer l)
        {
            if (l == null) return;
            var key = l.ToString();
            if (!_AvailableLocalizers.ContainsKey(key))
            {
                _AvailableLocalizers.Add(key, l);
            }
            else
            {
                // For a replacement, the references to the old object are moved to the new one
                // first. Otherwise Preferred_Localizer or Fallback_Localizer would keep pointing
                // at an object that is no longer in the registry.
                var existing = _AvailableLocalizers[key];

                // Reference comparison: only the exact old instance is swapped. Assigning through
                // the property raises PreferredLocalizerChanged.
                if (existing == Preferred_Localizer) Preferred_Localizer = l;

                if (existing == Fallback_Localizer) Fallback_Localizer = l;

                _AvailableLocalizers[key] = l;
            }
        }

        /// <summary>
        /// Removes by key. An instance that differs from the stored one but has the same ToString
        /// text still removes the stored entry. Preferred and fallback are cleared only if they are
        /// this same instance.
        /// </summary>
        public void RemoveLocalizer(Localizer l)
        {
            if (l == null) return;
            var key = l.ToString();
            if (_AvailableLocalizers.ContainsKey(key))
            {
                _AvailableLocalizers.Remove(key);
            }
            if (l == Fallback_Localizer) Fallback_Localizer = null;
            // Clearing the preferred localizer raises PreferredLocalizerChanged. Lookups then use
            // the fallback, or the defaults if that is null too.
            if (l == Preferred_Localizer) Preferred_Localizer = null;
        }

        /// <summary>
        /// Loads locale descriptors from the file names in the Language folder, then, only while no
        /// fallback is set, picks the fallback and preferred localizers. Any exception while
        /// listing or parsing files ends the scan silently, keeps what was added so far, and the
        /// selection step below still runs.
        /// </summary>
        public void ReadAvailableLocalizers()
        {
            try
            {
                // Top directory only. Files whose names match the pattern but are not well-formed
                // are filtered by the piece count and the hex parse below.
                var fs = Directory.GetFiles(Program.ISBoxerPath + @"\Language\", "ISBoxer.Locale.*.xml", SearchOption.TopDirectoryOnly);
                foreach (var f in fs)
                {
                    // A matching file name is split on every dot. For a file named
                    // ISBoxer.Locale.0409.English.xml the pieces are "ISBoxer", "Locale",
                    // "0409", "English" and "xml", so index 2 holds the LCID and index 3 the
                    // language. Names with fewer than five pieces are skipped.
                    var parts = Path.GetFileName(f).Split('.');
                    if (parts.Length >= 5)
                    {
                        int LCID = 0;
                        // The LCID piece is parsed as hexadecimal, so "0409" becomes 0x409, which
                        // is 1033. A piece that is not valid hex makes TryParse fail, and that
                        // file is skipped without an error.
                        if (int.TryParse(parts[2], System.Globalization.NumberStyles.HexNumber, null, out LCID))
                        {
                            var language = parts[3];
                            // Only the LCID and language name come from the file name.
                            // AddLocalizer then decides whether this is a new entry or replaces
                            // one with the same key.
                            var l = new Localizer(LCID, language);
                            AddLocalizer(l);
                        }
                    }
                }
            }
            catch { }
            // Runs on every call until a fallback exists. Once one is set, later rescans leave
            // both the fallback and the preferred choice alone, apart from the re-pointing that
            // AddLocalizer does on replacement.
            if (Fallback_Localizer == null)
            {
                Localizer l = null;
                // This exact text is hit only if a loaded localizer's ToString produced it. If
                // none did, l stays null, and the fallback and USEnglish stay null, so the
                // selection is retried on the next call.
                _AvailableLocalizers.TryGetValue("English (United States) (LCID:0409)", out l);
                Fallback_Localizer = l;
                USEnglish = l;
                try
                {
                    l = null;
                    // Builds candidate keys from the current keyboard input language's culture: a
                    // name, then " (LCID:", then the LCID as four uppercase hex digits, then ")".
                    // For LCID 1033 this gives "...(LCID:0409)".
                    _AvailableLocalizers.TryGetValue(InputLanguage.CurrentInputLanguage.Culture.EnglishName + " (LCID:" + InputLanguage.CurrentInputLanguage.Culture.LCID.ToString("X4") + ")", out l);
                    // Tries the culture's EnglishName, then DisplayName, then NativeName, stopping
                    // at the first key present in the registry.
                    if (l == null)
                    {
                        _AvailableLocalizers.TryGetValue(InputLanguage.CurrentInputLanguage.Culture.DisplayName + " (LCID:" + InputLanguage.CurrentInputLanguage.Culture.LCID.ToString("X4") + ")", out l);
                        if (l == null)
                        {
                            _AvailableLocalizers.TryGetValue(InputLanguage.CurrentInputLanguage.Culture.NativeName + " (LCID:" + InputLanguage.CurrentInputLanguage.Culture.LCID.ToString("X4") + ")", out l);
                        }
                    }
                    // Assigned even when no candidate matched, so Preferred_Localizer becomes null
                    // and the change event fires. A failure reading the input language skips this
                    // assignment entirely.
                    Preferred_Localizer = l;
                }
                catch { }
            }
        }

        /// <summary>
        /// Skips the preferred localizer and answers from the fallback, or from the given default
        /// when the fallback is null or lacks the entry.
        /// </summary>
        public string GetFallbackString(string category, string key, string _default)
        {
            string val;
            if (Fallback_Localizer != null && Fallback_Localizer.GetLocalString(category, key, out val)) return val;
            return _default;
        }

        /// <summary>
        /// The lookup used by every category property. For example, with a preferred localizer that
        /// has no "Trees"/"Screens" entry and an English fallback that does, the fallback's text is
        /// returned. With neither, "Screens" is returned.
        /// </summary>
        public string GetLocalString(string category, string key, string _default)
        {
            string val;
            if (Preferred_Localizer != null && Preferred_Localizer.GetLocalString(category, key, out val)) return val;
            // The reference check avoids asking the same localizer twice when preferred and
            // fallback are one object.
            if (Fallback_Localizer != null && Fallback_Localizer != Preferred_Localizer && Fallback_Localizer.GetLocalString(category, key, out val)) return val;
            return _default;
        }

        /// <summary>
        /// Creates a locale file for the given input language, named from its LCID and DisplayName
        /// and seeded from the fallback localizer when one exists. It returns false if the file
        /// already exists, if storing fails, or on any exception.
        /// </summary>
        public bool GenerateLocalizer(InputLanguage lang)
        {
            try
            {
                var l = new Localizer(lang.Culture.LCID, lang.Culture.DisplayName);
                // With no fallback, the new localizer is stored without being seeded from the
                // fallback.
                if (Fallback_Localizer != null) l.CopyFromBlank(Fallback_Localizer);
                var fn = l.GetFilename();
                // Existing files are never overwritten. This check comes before Store, so an
                // existing translation on disk is left intact.
                if (File.Exists(fn)) return false;
                return l.Store(fn);
            }
            catch { return false; }
        }
    }
}
