/*
 * Links per-character copies of a game's settings or account files to chosen characters. The
 * constructor builds a game page and a characters page, both owned by this wizard. When the user
 * finishes, OnFinish reads the selected game, the custom filename and the character list from
 * those pages and passes them to the public ApplyVirtualFile. That method maps the game to zero or
 * more entries, each a name, a description and a name format. Each entry goes through a private
 * overload that finds or creates one VirtualFile in the toolkit profile, adds a new one to the
 * main form's tree, and gives each listed character a target unless it already has one.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit;
using ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard;

using ISBoxer_Toolkit.Configs;


namespace ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard
{
	/// <summary>
	/// The pages are created once in the constructor and kept for the wizard's lifetime. OnFinish
	/// reads their state at the end instead of gathering results as the user moves between pages.
	/// </summary>
	internal class VirtualFileWizard : Wizard
	{
		/// <summary>
		/// Supplies KnownGame and, for the Unknown game, the Filename used as the virtual file's
		/// name. It is set only in the constructor.
		/// </summary>
		public GamePage pgGame { get; private set; }
		/// <summary>
		/// Supplies the Characters list that OnFinish hands to ApplyVirtualFile. It is set only in
		/// the constructor.
		/// </summary>
		public CharactersPage pgCharacters { get; private set; }

		/// <summary>
		/// The pages are built first because FirstPage and SetPageSize both need the page
		/// instances.
		/// </summary>
		public VirtualFileWizard()
		{

			pgGame = new GamePage(this);
			pgCharacters = new CharactersPage(this);

			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			ClientSize = new System.Drawing.Size(284, 71);
			Name = "VirtualFileWizard";
			Text = Localizers.Wizards.VirtualFileWizard;

			FirstPage = pgGame;
			SetPageSize(new Control[] { pgGame, pgCharacters });
		}

        /// <summary>
        /// Finds or creates the virtual file named filename. Each character that lacks a target for
        /// it gets a new target whose Filename is newfilename_format with the character's name at
        /// {0}. For example, the format "global-{0}.cfg" and a character named Alpha give
        /// "global-Alpha.cfg". Running it twice adds nothing new: the existing virtual file is
        /// reused and characters that already have a target are skipped.
        /// </summary>
        static void ApplyVirtualFile(string filename, string Description, string newfilename_format, IEnumerable<Character> list)
        {
            // A null or empty name means there is nothing to link, so no virtual file is created
            // and no character is touched.
            if (string.IsNullOrEmpty(filename))
                return;
            // Matching by name keeps one virtual file per name even when several games use the
            // same name. A file that already exists keeps its old Description, because the given
            // one is only applied on creation.
            VirtualFile vf = Program.ToolkitProfile.FindVirtualFile(filename);
            if (vf == null)
            {
                vf = new VirtualFile() { Name = filename };
                vf.Description = Description;
                // A new virtual file is added both to the profile's VirtualFiles list and to the
                // virtual-files node of the main form's tree, so it appears in both.
                Program.ToolkitProfile.VirtualFiles.Add(vf);
                Program.MainForm.MainPage.ISBoxerTreeRoot.VirtualFilesRoot.AddVirtualFile(vf);
            }
            VirtualFileTarget line;
            foreach (Character ch in list)
            {
                // A character that already targets this virtual file keeps its existing target and
                // filename, even if the format would now give a different name.
                line = ch.FindVirtualFileTarget(vf);
                if (line == null)
                {
                    // string.Format puts the character's name where {0} is. Entries whose names
                    // end in '/' are paths rather than file names, and the name is inserted the
                    // same way. For example, "Prefs-ISBoxer/{0}/" becomes "Prefs-ISBoxer/Alpha/".
                    line = new VirtualFileTarget() { VirtualFile = vf, Filename = string.Format(newfilename_format, ch.Name) };
                    // A character that has never had a target has a null list, so the list is
                    // created on first use before the add.
                    if (ch.VirtualFileTargets == null)
                        ch.VirtualFileTargets = new List<ISBoxer_Toolkit.Configs.VirtualFileTarget>();
                    ch.VirtualFileTargets.Add(line);
                }
            }
        }
        /// <summary>
        /// Follows the same find-or-create and skip-if-present flow as the overload above, but has
        /// no name format. Each new target comes from the VirtualFileTarget(vf, ch, filename)
        /// constructor, which is given the virtual file, the character and the unchanged filename.
        /// Only the Unknown case in the switch below calls this overload.
        /// </summary>
        static void ApplyVirtualFile(string filename, string Description, IEnumerable<Character> list)
        {
            if (string.IsNullOrEmpty(filename))
                return;
            VirtualFile vf = Program.ToolkitProfile.FindVirtualFile(filename);
            if (vf == null)
            {
                vf = new VirtualFile() { Name = filename };
                vf.Description = Description;
                Program.ToolkitProfile.VirtualFiles.Add(vf);
                Program.MainForm.MainPage.ISBoxerTreeRoot.VirtualFilesRoot.AddVirtualFile(vf);
            }
            VirtualFileTarget line;
            foreach (Character ch in list)
            {
                line = ch.FindVirtualFileTarget(vf);
                if (line == null)
                {
                    line = new VirtualFileTarget(vf, ch, filename);
                    if (ch.VirtualFileTargets == null)
                        ch.VirtualFileTargets = new List<ISBoxer_Toolkit.Configs.VirtualFileTarget>();
                    ch.VirtualFileTargets.Add(line);
                }
            }
        }
        /// <summary>
        /// Maps a known game to the virtual files it needs and applies each one to the characters
        /// in the list. Each case calls the formatted overload once per file, in the order listed.
        /// Each call passes the file name, a description that is only stored on newly created
        /// virtual files, and a name format whose {0} becomes the character name. Unknown uses the
        /// caller's custom_filename instead. The values grouped at the end, and any value no case
        /// names, change nothing.
        /// </summary>
        public static void ApplyVirtualFile(KnownGameEnum known_game, string custom_filename, List<Character> characters)
        {
            switch (known_game)
            {
                // C# matches switch cases by value, not by position, so default only catches
                // values that no case below names, even though it is written first.
                default:
                    break;
                case KnownGameEnum.Unknown:
                    {
                        // The user's filename is used as is, with an empty description. An empty
                        // custom_filename leads to no change because of the check in the overload.
                        ApplyVirtualFile(custom_filename, string.Empty, characters);
                        break;
                    }
                case KnownGameEnum.AoW:
                    {
                        ApplyVirtualFile("system_set.ini", "system_set.ini stores Age of Wushu settings, including saved account information.", "system_set-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.Allods:
                    {
                        ApplyVirtualFile("global.cfg", "global.cfg stores your video, sound, saved account information and other settings. This Virtual File allows different global.cfg files per Character.", "global-{0}.cfg", characters);
                        break;
                    }
                case KnownGameEnum.Anarchy:
                    {
                        ApplyVirtualFile("Prefs.xml", "Prefs.xml stores your video, sound, saved account information and other settings. This Virtual File allows different Prefs.xml files per Character.", "Prefs-{0}.xml", characters);
                        break;
                    }
                case KnownGameEnum.Atlantica:
                    {
                        // Cases with several entries apply them in order. Each entry stands on its
                        // own, so one that already exists does not stop the next from being
                        // created.
                        ApplyVirtualFile("SoundConfig.dat", "SoundConfig.dat stores your video, sound and other settings. This Virtual File allows different SoundConfig.dat files per Character.", "SoundConfig-{0}.dat", characters);
                        ApplyVirtualFile("Log.dat", "Log.dat stores your saved account information. This Virtual File allows different Log.dat files per Character.", "Log-{0}.dat", characters);
                        break;
                    }
                case KnownGameEnum.Minecraft:
                    {
                        ApplyVirtualFile("lastlogin", "lastlogin stores saved account information for Minecraft.", "lastlogin-{0}", characters);
                        break;
                    }
                case KnownGameEnum.WoW:
                    {
                        // The third entry is a path ending in '/', not a file. Its format makes
                        // the character name a separate path segment, so a character named Alpha
                        // gets a path ending in "-ISBoxer/Alpha/".
                        ApplyVirtualFile("Battle.net.config", "Battle.net.config stores your Battle.net stored account information and other launcher settings. This Virtual File allows different Battle.net.config files per Character.", "Battle.net-{0}.config", characters);
                        ApplyVirtualFile("Config.WTF", "Config.WTF stores your last Battle.net and World of Warcraft account names, last realm and characters played, as well as video, sound and other settings. This Virtual File allows different Config.WTF files per Character.", "Config-{0}.WTF", characters);
                        ApplyVirtualFile(@"Software/Blizzard Entertainment/Battle.net/", @"HKCU/Software/Blizzard Entertainment/Battle.net/ stores your Battle.net and World of Warcraft account information, and other settings.", @"Software/Blizzard Entertainment/Battle.net-ISBoxer/{0}/", characters);
                        break;
                    }
                case KnownGameEnum.EQ1:
                    {
                        ApplyVirtualFile("eqclient.ini", "eqclient.ini stores your video, sound and other settings. This Virtual File allows different eqclient.ini files per Character.", "eqclient-{0}.ini", characters);
                        ApplyVirtualFile("eqlsPlayerData.ini", "eqlsPlayerData.ini stores your EverQuest account names. This Virtual File allows different eqlsPlayerData.ini files per Character.", "eqlsPlayerData-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.LOTRO:
                    {
                        ApplyVirtualFile("UserPreferences.ini", "UserPreferences.ini stores your stored account name, video, sound and other settings. This Virtual File allows different UserPreferences.ini files per Character.", "UserPreferences-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.ArcheAge:
                    {
                        ApplyVirtualFile("GlyphClient.cfg", "GlyphClient.cfg stores your last-played ArcheAge (Glyph) account name and other Glyph settings. This Virtual File allows different GlyphClient.cfg files per Character.", "GlyphClient-{0}.cfg", characters);
                        ApplyVirtualFile("system.cfg", "system.cfg stores your video, sound and other settings. This Virtual File allows different system.cfg files per Character.", "system-{0}.cfg", characters);
                        break;
                    }
                case KnownGameEnum.Devilian:
                    {
                        // GlyphClient.cfg is also listed by three other cases. Because virtual
                        // files are found by name, they all share one virtual file, and whichever
                        // case created it first sets its Description.
                        ApplyVirtualFile("GlyphClient.cfg", "GlyphClient.cfg stores your last-played Devilian (Glyph) account name and other Glyph settings. This Virtual File allows different GlyphClient.cfg files per Character.", "GlyphClient-{0}.cfg", characters);
                        ApplyVirtualFile("ClientOption.xml", "ClientOption.xml stores your video, sound and other settings. This Virtual File allows different ClientOption.xml files per Character.", "ClientOption-{0}.xml", characters);
                        ApplyVirtualFile("Autojoin.xml", "Autojoin.xml stores certain Devilian settings.", "Autojoin-{0}.xml", characters);
                        ApplyVirtualFile("Chattingoption.xml", "Chattingoption.xml stores certain Devilian settings.", "Chattingoption-{0}.xml", characters);
                        break;
                    }
                case KnownGameEnum.D3:
                    {
                        // The first and third entries reuse names from other cases in this switch,
                        // so they resolve to the same virtual files as those cases.
                        ApplyVirtualFile("Battle.net.config", "Battle.net.config stores your Battle.net stored account information and other launcher settings. This Virtual File allows different Battle.net.config files per Character.", "Battle.net-{0}.config", characters);
                        ApplyVirtualFile("D3Prefs.txt", "D3Prefs.txt stores your video, sound and other settings. This Virtual File allows different D3Prefs.txt files per Character.", "D3Prefs-{0}.txt", characters);
                        ApplyVirtualFile(@"Software/Blizzard Entertainment/Battle.net/", @"HKCU/Software/Blizzard Entertainment/Battle.net/ stores your Battle.net and Diablo 3 account information, and other settings.", @"Software/Blizzard Entertainment/Battle.net-ISBoxer/{0}/", characters);
                        break;
                    }
                case KnownGameEnum.HotS:
                    {
                        ApplyVirtualFile("Battle.net.config", "Battle.net.config stores your Battle.net stored account information and other launcher settings. This Virtual File allows different Battle.net.config files per Character.", "Battle.net-{0}.config", characters);
                        ApplyVirtualFile("Variables.txt", "Variables.txt stores your in-client saved accounts, video, sound and other settings. This Virtual File allows different Variables.txt files per Character.", "Variables-{0}.txt", characters);
                        ApplyVirtualFile(@"Software/Blizzard Entertainment/Battle.net/", @"HKCU/Software/Blizzard Entertainment/Battle.net/ stores your Battle.net and HotS account information, and other settings.", @"Software/Blizzard Entertainment/Battle.net-ISBoxer/{0}/", characters);
                        break;
                    }
                case KnownGameEnum.FFXIV:
                    {
                        ApplyVirtualFile("ffxiv.cfg", "ffxiv.cfg stores your video, sound and other settings", "ffxiv-{0}.cfg", characters);
                        break;
                    }
                case KnownGameEnum.MH:
                    {
                        ApplyVirtualFile("MarvelUI.ini", "MarvelUI.ini stores your Marvel Heroes account names and other settings.", "MarvelUI-{0}.ini", characters);
                        ApplyVirtualFile("MarvelUIUserSettings.ini", "MarvelUIUserSettings.ini stores your Marvel Heroes account names.", "MarvelUIUserSettings-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.CO:
                    {
                        ApplyVirtualFile("Gameprefs.Pref", "Gameprefs.Pref stores your Champions Online account name for the in-client login screen, as well as other game settings", "Gameprefs-{0}.Pref", characters);
                        // Two later cases repeat this pair of names. A character set up through
                        // more than one of them still has only one target per virtual file.
                        ApplyVirtualFile(@"Software/Cryptic/Cryptic Launcher/", @"HKCU/Software/Cryptic/Cryptic Launcher/ stores your Champions Online account names.", @"Software/Cryptic/Cryptic Launcher-{0}/", characters);
                        break;
                    }
                case KnownGameEnum.Wakfu:
                    {
                        ApplyVirtualFile("userPreferences.properties", "userPreferences.properties stores your Wakfu account name for the in-client login screen, as well as other game settings", "userPreferences-{0}.properties", characters);
                        break;
                    }
                case KnownGameEnum.NW:
                    {
                        ApplyVirtualFile("Gameprefs.Pref", "Gameprefs.Pref stores your Neverwinter account name for the in-client login screen, as well as other game settings", "Gameprefs-{0}.Pref", characters);
                        ApplyVirtualFile(@"Software/Cryptic/Cryptic Launcher/", @"HKCU/Software/Cryptic/Cryptic Launcher/ stores your Neverwinter account names.", @"Software/Cryptic/Cryptic Launcher-{0}/", characters);
                        break;
                    }
                case KnownGameEnum.STO:
                    {
                        ApplyVirtualFile("Gameprefs.Pref", "Gameprefs.Pref stores your Star Trek Online account name for the in-client login screen, as well as other game settings", "Gameprefs-{0}.Pref", characters);
                        ApplyVirtualFile(@"Software/Cryptic/Cryptic Launcher/", @"HKCU/Software/Cryptic/Cryptic Launcher/ stores your Star Trek Online account names.", @"Software/Cryptic/Cryptic Launcher-{0}/", characters);
                        break;
                    }
                case KnownGameEnum.DDO:
                    {
                        ApplyVirtualFile("UserPreferences.ini", "UserPreferences.ini stores your video, sound and other settings. This Virtual File allows different UserPreferences.ini files per Character.", "UserPreferences-{0}.ini", characters);
                        ApplyVirtualFile("LauncherUserSettings.xml", "LauncherUserSettings.xml stores your LOTRO or DDO account names.", "LauncherUserSettings-{0}.xml", characters);
                        break;
                    }
                case KnownGameEnum.DAoC:
                    {
                        ApplyVirtualFile("user.dat", "user.dat stores your video, sound and other settings. This Virtual File allows different user.dat files per Character.", "user-{0}.dat", characters);
                        ApplyVirtualFile("char.bin", "char.bin stores your characters for Quick Entry. This Virtual File allows different char.bin files per ISBoxer Character.", "char-{0}.bin", characters);
                        break;
                    }
                case KnownGameEnum.EQ2:
                    {
                        ApplyVirtualFile("eq2_recent.ini", "eq2_recent.ini stores your video, sound and other settings. This Virtual File allows different eq2_recent.ini files per Character.", "eq2_recent-{0}.ini", characters);
                        // The name cookies is shared with four other cases. They all resolve to
                        // one VirtualFile, whose description comes from whichever case created it.
                        ApplyVirtualFile("cookies", "cookies stores LaunchPad settings for EverQuest II, including saved account information.", "cookies-{0}", characters);
                        break;
                    }
                case KnownGameEnum.VGSoH:
                    {
                        ApplyVirtualFile("cookies", "cookies stores LaunchPad settings for Vanguard, including saved account information.", "cookies-{0}", characters);
                        break;
                    }
                case KnownGameEnum.EVE:
                    {
                        ApplyVirtualFile("cookies", "cookies stores certain launcher settings for EVE Online, including saved account information.", "cookies-{0}", characters);
                        break;
                    }
                case KnownGameEnum.GW2:
                    {
                        ApplyVirtualFile("local.dat", "local.dat stores Guild Wars 2 settings.", "local-{0}.dat", characters);
                        break;
                    }
                case KnownGameEnum.PS2:
                    {
                        ApplyVirtualFile("cookies", "cookies stores LaunchPad settings for PlanetSide 2, including saved account information.", "cookies-{0}", characters);
                        break;
                    }
                case KnownGameEnum.WO:
                    {
                        ApplyVirtualFile("cookies", "cookies stores LaunchPad settings for Wizardry Online, including saved account information.", "cookies-{0}", characters);
                        break;
                    }
                case KnownGameEnum.PoE:
                    {
                        ApplyVirtualFile("production_Config.ini", "production_Config.ini stores Path of Exile settings, including saved account information.", "production_Config-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.POTBS:
                    {
                        ApplyVirtualFile("prefs.xml", "prefs.xml stores your video, sound and other settings. This Virtual File allows different prefs.xml files per Character.", "prefs-{0}.xml", characters);
                        break;
                    }
                case KnownGameEnum.RIFT:
                    {
                        ApplyVirtualFile("GlyphClient.cfg", "GlyphClient.cfg stores your last-played RIFT (Glyph) account name and other Glyph settings. This Virtual File allows different GlyphClient.cfg files per Character.", "GlyphClient-{0}.cfg", characters);
                        ApplyVirtualFile("rift.cfg", "rift.cfg stores your video, sound and other settings. This Virtual File allows different rift.cfg files per Character.", "rift-{0}.cfg", characters);
                        ApplyVirtualFile("riftpatch.cfg", "riftpatch.cfg stores your last-played RIFT account and other settings.", "ritpatch-{0}.cfg", characters);
                        break;
                    }
                case KnownGameEnum.RoM:
                    {
                        // A null Description is stored as is on a newly created virtual file. An
                        // existing file is not changed.
                        ApplyVirtualFile("GameSettings.ini", null, "GameSettings-{0}.ini", characters);
                        ApplyVirtualFile("client.config.ini", null, "client.config-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.RotMG:
                    {
                        ApplyVirtualFile("rotmg.sol", "rotmg.sol stores your last-played Realm of the Mad God account.", "rotmg-{0}.sol", characters);
                        break;
                    }
                case KnownGameEnum.Skyforge:
                    {
                        ApplyVirtualFile("MyComGames.ini", null, "MyComGames-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.SWTOR:
                    {
                        ApplyVirtualFile("client_settings.ini", "client_settings.ini stores your video, sound and other settings. This Virtual File allows different client_settings.ini files per Character.", "client_settings-{0}.ini", characters);
                        ApplyVirtualFile("launcher.settings", "launcher.settings stores your last-played SWTOR account and other settings.", "launcher-{0}.settings", characters);
                        break;
                    }
                case KnownGameEnum.UO:
                    {
                        ApplyVirtualFile("UserSettings.XML", "UserSettings.XML stores your video, sound and other settings. This Virtual File allows different UserSettings.XML files per Character.", "UserSettings-{0}.XML", characters);
                        break;
                    }
                case KnownGameEnum.ESO:
                    {
                        ApplyVirtualFile("UserSettings.txt", "UserSettings.txt stores your video, sound, saved account information and other settings. This Virtual File allows different UserSettings.txt files per Character.", "UserSettings-{0}.txt", characters);
                        break;
                    }
                case KnownGameEnum.WildStar:
                    {
                        ApplyVirtualFile("User.ini", "User.ini stores your video, sound, saved account information and other settings. This Virtual File allows different User.ini files per Character.", "User-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.WoT:
                    {
                        ApplyVirtualFile("Preferences.XML", "Preferences.XML stores your account names as well as video, sound and other settings. This Virtual File allows different Preferences.XML files per Character.", "Preferences-{0}.XML", characters);
                        break;
                    }
                case KnownGameEnum.AC1:
                    {
                        ApplyVirtualFile("UserPreferences.ini", "UserPreferences.ini stores your video, sound and other settings. This Virtual File allows different UserPreferences.ini files per Character.", "UserPreferences-{0}.ini", characters);
                        ApplyVirtualFile("launcher.ini", "launcher.ini stores your last-played Asheron's Call account and other settings.", "launcher-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.AC2:
                    {
                        ApplyVirtualFile("Preferences.ini", "Preferences.ini stores your video, sound and other settings. This Virtual File allows different Preferences.ini files per Character.", "Preferences-{0}.ini", characters);
                        ApplyVirtualFile("launcher.ini", "launcher.ini stores your last-played Asheron's Call account and other settings.", "launcher-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.Swordsman:
                    {
                        ApplyVirtualFile("config.ini", "config.ini stores your last-played Arc (Swordsman Online) account and other settings.", "config-{0}.ini", characters);
                        break;
                    }
                case KnownGameEnum.SK:
                    {
                        ApplyVirtualFile(@"Software/JavaSoft/Prefs/projectx/", @"HKCU/Software/JavaSoft/Prefs/projectx/ stores your Spiral Knights account information, video, sound and other settings.", @"Software/JavaSoft/Prefs/projectx-ISBoxer/{0}/", characters);
                        break;
                    }
                case KnownGameEnum.Trove:
                    {
                        ApplyVirtualFile("GlyphClient.cfg", "GlyphClient.cfg stores your last-played Trove (Glyph) account name and other Glyph settings. This Virtual File allows different GlyphClient.cfg files per Character.", "GlyphClient-{0}.cfg", characters);
                        ApplyVirtualFile("Trove.cfg", "Trove.cfg stores your video and other Trove settings. This Virtual File allows different Trove.cfg files per Character.", "Trove-{0}.cfg", characters);
                        break;
                    }
                case KnownGameEnum.TSW:
                    {
                        ApplyVirtualFile("Prefs_3.xml", "Prefs_3.xml stores your video, sound, saved account information and other settings. This Virtual File allows different Prefs_3.xml files per Character.", "Prefs_3-{0}.xml", characters);
                        break;
                    }
                // These values create no virtual file and change no character, the same as
                // default.
                case KnownGameEnum.SWG:
                case KnownGameEnum.WAR:
                case KnownGameEnum.Perpetuum:
                case KnownGameEnum.Terraria:
                case KnownGameEnum.Drakensang:
                case KnownGameEnum.Aion:
                case KnownGameEnum.GW:
                case KnownGameEnum.ToS:
                case KnownGameEnum.DxNothing:
                    break;
            }
        }

		/// <summary>
		/// Applies the choice before base.OnFinish runs, so the profile and the tree already hold
		/// the new virtual files and targets by then. Filename is passed for every game but is only
		/// read for Unknown.
		/// </summary>
		public override void OnFinish()
		{

			//mark characters with selected virtual file
			List<Character> list = pgCharacters.Characters;
			KnownGameEnum known_game = pgGame.KnownGame;
			ApplyVirtualFile(known_game, pgGame.Filename, list);
		
			//finish
			base.OnFinish();
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // VirtualFileWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(276, 63);
            this.Name = "VirtualFileWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

		}
	}
}
