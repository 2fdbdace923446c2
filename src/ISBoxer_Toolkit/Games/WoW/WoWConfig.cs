/*
 * Gathers World of Warcraft accounts and characters from game folders, and aligns Battle.net and
 * game config files with the loaded profile. On the instance side, it finds game folders through
 * profiles whose Executable setting names a WoW client or launcher, then parses each WTF\Account
 * subfolder into a case-insensitive account dictionary that GetAllCharacters flattens. On the
 * static side, it walks local profile characters, copies the shared Battle.net.config to a
 * per-character name, and edits JSON keys or SET lines for window mode, FPS limits and account
 * names. Every check shares one ref ConfigCheckOption, so a "don't ask again" answer carries
 * across files.
 */
namespace ISBoxer_Toolkit.Games.WoW
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Microsoft.Win32;

	using ISBoxer_Toolkit.Configs;
	using ISBoxer_Toolkit.Forms;
	using ISBoxer_Toolkit.JSON;

	public class WoWConfig
	{
		/// <summary>
		/// Keys compare ignoring case, and AddAccount also lowercases them, so account folders
		/// whose names differ only in case merge into one entry.
		/// </summary>
		private Dictionary<string, WoWAccount> _Accounts = new Dictionary<string, WoWAccount>(StringComparer.InvariantCultureIgnoreCase);

		public Dictionary<string, WoWAccount> Accounts
		{
			get
			{
				return _Accounts;
			}
		}
		
		/// <summary>
		/// Flattens accounts, then servers, then characters into one list. If enumeration throws,
		/// the exception is swallowed and whatever was collected so far is returned.
		/// </summary>
		public List<WoWCharacter> GetAllCharacters()
		{
			var r = new List<WoWCharacter>();
			
			try
			{
				foreach (var acctpair in _Accounts)
				{
					foreach (var serverpair in acctpair.Value.Servers)
					{
						foreach (var charpair in serverpair.Value.Characters)
						{
							r.Add(charpair.Value);
						}
					}
				}
			}
			catch {}
			
			return r;
		}
		
		/// <summary>
		/// Returns the stored account for the name, creating one if needed. The key is lowercased,
		/// while the new WoWAccount receives the name as given. A null name throws.
		/// </summary>
		public WoWAccount AddAccount(string name)
		{
			WoWAccount r = null;
			if (!_Accounts.TryGetValue(name.ToLowerInvariant(), out r))
			{
				r = new WoWAccount(name);
				_Accounts.Add(name.ToLowerInvariant(), r);
			}
			
			return r;
		}
		
		/// <summary>
		/// Compares a bare file name, lowercased, against fixed client and launcher names. A value
		/// that includes folders never matches, and null or empty returns false.
		/// </summary>
		public static bool IsWoWExecutable(string filename_only)
		{
			if(string.IsNullOrEmpty(filename_only))
				return false;
			
			filename_only = filename_only.ToLowerInvariant();
			switch(filename_only)
			{
				case "wow.exe":
				case "wowb.exe":
				case "wowt.exe":
				case "wow-64.exe":
				case "wowb-64.exe":
				case "wowt-64.exe":
				case "world of warcraft launcher.exe":
				case "world of warcraft public test launcher.exe":
				case "world of warcraft beta launcher.exe":
					return true;
				default:
					return false;
			}
		}
		
		/// <summary>
		/// Returns the distinct lowercased Path settings of every game profile whose Executable is
		/// a WoW executable. Profiles missing either setting, or with an empty Path, are skipped.
		/// If Program.Games is null, the list is empty.
		/// </summary>
		public List<string> GetAllWoWFolders()
		{
			var r = new List<string>();
			if(Program.Games == null)
				return r;
			
			foreach(var game in Program.Games)
			{
				var profiles = Program.ProfilesFor(game.Value);
				if(profiles == null)
					continue;
					
				foreach(var profile in profiles)
				{
					if(profile.Value == null)
						continue;
						
					var setting_name_path = profile.Value.FindSetting("Executable");
					if(setting_name_path == null)
						continue;
					if(!IsWoWExecutable(setting_name_path.Value))
						continue;
						
					var setting_working_path = profile.Value.FindSetting("Path");
					if(setting_working_path == null)
						continue;
					if(string.IsNullOrEmpty(setting_working_path.Value))
						continue;
					
					// Lowercasing before the Contains test is what makes paths that differ only in
					// case count as one folder.
					var lowerpath = setting_working_path.Value.ToLower();
					if(r.Contains(lowerpath))
						continue;
					
					r.Add(lowerpath);
				}
			}
			
			return r;
		}
		
		/// <summary>
		/// A failure in one folder is swallowed so that the remaining folders still get parsed.
		/// Only a failure while gathering the folder list shows a message box and returns false.
		/// </summary>
		public bool ParseAllWoWFolders()
		{
			try
			{
				var folders = GetAllWoWFolders();
				
				foreach(var wowfolder in folders)
				{
					try
					{
						ParseWoWFolder(wowfolder);
					}
					catch
					{
					}
				}
				
				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
				return false;
			}
		}
		
		/// <summary>
		/// Returns false only when WTF\Account can't be listed, for example when it is missing. If
		/// the folder exists but has no subfolders, it returns true. Account folders with the same
		/// name in different game folders merge into one WoWAccount through AddAccount.
		/// </summary>
		public bool ParseWoWFolder(string path)
		{
			string[] accounts = null;
			try
			{
				accounts = System.IO.Directory.GetDirectories(path + "\\WTF\\Account\\");
			}
			catch
			{
				return false;
			}
				
			if(accounts == null || accounts.Length < 1)
				return true;
			
			foreach(var account in accounts)
			{
				// FileInfo serves only to take the last path segment of the subfolder as the
				// account name.
				var af = new FileInfo(account);
				var a = AddAccount(af.Name);
			
				a.ParseFolder(account);
			}

			return true;
		}

		/// <summary>
		/// If the name has a '#' after its first character, the result is "WoW" plus the text after
		/// the last '#'. For example, "abc#2" gives "WoW2". A name with no '#', or whose only '#'
		/// is at index 0, is returned unchanged.
		/// </summary>
		public static string FixAccountName(string acctname)
		{
			if(string.IsNullOrEmpty(acctname))
				return acctname;
			
			int s = acctname.LastIndexOf("#");
			if(s > 0)
			{
				return "WoW" + acctname.Substring(s + 1);
			}
			
			return acctname;
		}
		
		/// <summary>
		/// Builds the %AppData%\Battle.net folder path once and caches it in the static field.
		/// Later calls reuse the cached value.
		/// </summary>
		public static string GetBattleNetConfigFilePath()
		{
			if (string.IsNullOrEmpty(_BattleNetConfigFilePath))
			{
				string InnerSpacePath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				_BattleNetConfigFilePath = InnerSpacePath + "\\Battle.net";
			}
			return _BattleNetConfigFilePath;
		}

		private static string _BattleNetConfigFilePath="";
		
		/// <summary>
		/// Returns true on every path. It only handles WoW or D3 characters that have a
		/// Battle.net.config target and are not bound to a remote computer.
		/// </summary>
		public static bool CheckBattleNetConfigFiles(ref ConfigCheckOption fixoption)
		{
			if (fixoption == ConfigCheckOption.DontFix)
				return true;

			VirtualFile vf = Program.ToolkitProfile.FindVirtualFile("Battle.net.config");
			if (vf == null)
				return true;

			string gameFolder = GetBattleNetConfigFilePath();

			if (Program.ToolkitProfile.Characters == null)
				return true;

			foreach (Character c in Program.ToolkitProfile.Characters)
			{
				if (c.KnownGame != KnownGameEnum.WoW && c.KnownGame != KnownGameEnum.D3)
					continue;

				if (c.Computer != null && !c.Computer.IsLocal)
					continue;

				VirtualFileTarget tg = c.FindVirtualFileTarget(vf);
				if (tg == null)
					continue;

				// File.Copy here doesn't overwrite, so it throws if the per-character file already
				// exists. That means copied is true only when this call created the file.
				bool copied = false;
				string file = gameFolder + "\\" + tg.Filename;
				string original = gameFolder + "\\" + "Battle.net.config";
				if (File.Exists(original))
				{
					try
					{
						File.Copy(original, file);
						copied = true;
					}
					catch
					{
					}
				}

				if (File.Exists(file))
				{
					// A freshly copied file is fixed with a local AutoFix value and initial_copy
					// set, so it is rewritten without a prompt. Existing files use the shared
					// option instead.
					if (copied)
					{
						ConfigCheckOption dummy = ConfigCheckOption.AutoFix;
						CheckBattleNetConfigFile(c,file,ref dummy, true);
					}
					else
					{
						CheckBattleNetConfigFile(c,file,ref fixoption, false);
					}
				}
			}

			return true;
		}
		
		/// <summary>
		/// Parses the file as JSON, edits the Client object in memory, and writes it back only if
		/// something changed and the fix is approved. Returns false if parsing, finding Client,
		/// prompting or writing throws.
		/// </summary>
		public static bool CheckBattleNetConfigFile(Character character, string filename, ref ConfigCheckOption fixoption, bool initial_copy)
		{
			if (fixoption == ConfigCheckOption.DontFix)
				return true;

			try
			{
				int fixable = 0;
				string explanation = string.Empty;

				JsonTextParser parser = new JsonTextParser();
				JsonBaseObject jbo = parser.ParseFile(filename);
				JsonBaseObject client = jbo.Object["Client"];

				// GameLaunchWindowBehavior must be the string "2". A missing key is added, and any
				// other value is overwritten.
				JsonBaseObject blaunch=client.Object["GameLaunchWindowBehavior"];
				if(blaunch==null)
				{
					client.Object.Add(new JsonStringValue("GameLaunchWindowBehavior","2"));
					fixable++;
					explanation += " * Battle.Net Launcher is configured to stay open after launching a game; ISBoxer requires it to close.\n";
				}
				else if(blaunch.String.Value!="2")
				{
					blaunch.String.Value="2";
					fixable++;
					explanation += " * Battle.Net Launcher is configured to stay open after launching a game; ISBoxer requires it to close.\n";
				}

				// How SavedAccountNames is handled depends on the character's AccountName. A
				// missing key is added only for a name containing '@'. An empty name clears a
				// saved value, but only on a fresh copy. An '@' name overwrites on a fresh copy,
				// or otherwise when the saved value doesn't start with it. A non-empty name
				// without '@' leaves the key alone.
				JsonBaseObject bname = client.Object["SavedAccountNames"];
				if (bname == null)
				{
					if (!string.IsNullOrEmpty(character.AccountName) && character.AccountName.Contains("@"))
					{
						client.Object.Add(new JsonStringValue("SavedAccountNames", character.AccountName));
						explanation += " * Battle.Net Launcher is configured without a Battle.Net account; ISBoxer can fill this in for each Character for you.\n";
						fixable++;
					}
				}
				else if (string.IsNullOrEmpty(character.AccountName))
				{
					if (initial_copy)
					{
						// If a character set has a single character and it uses the cached config file, we don't want to wipe out the configuration that player used to login but we also don't want to authenticate with that. Since this is the first opportunity to wipe it out, do it.
						bname.String.Value = string.Empty;
						// This change adds no explanation text. On this path the caller passes
						// AutoFix, so no prompt is shown.
						fixable++;
					}
				}
				else if (character.AccountName.Contains("@"))
				{
					if (initial_copy)
					{
						//We just initially copied the file - game is likely running off the default battle.net configuration file, so overwrite it
						bname.String.Value = character.AccountName;
						fixable++;
					}
					else if (!bname.String.Value.StartsWith(character.AccountName, StringComparison.InvariantCultureIgnoreCase))
					{
						bname.String.Value = character.AccountName;
						fixable++;
						explanation += " * Battle.Net Launcher is configured to log into a different Battle.Net account than is configured in ISBoxer\n";
					}
				}
				
				
				if (fixable > 0)
				{
					bool dofix = false;
					if (fixoption == ConfigCheckOption.Ask)
					{
						using (var dlg = new ConfigFileUpdatePrompt(filename, explanation))
						if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
						{
							dofix = true;
							if (dlg.DontAsk)
								fixoption = ConfigCheckOption.AutoFix;
						}
						else if (dlg.DontAsk)
						{
							fixoption = ConfigCheckOption.DontFix;
						}
					}
					else if (fixoption == ConfigCheckOption.AutoFix)
					{
						dofix = true;
					}

					if (dofix)
					{
						// Overwrites the file as UTF-8 without a byte-order mark.
						using (TextWriter tw = new StreamWriter(filename, false, new System.Text.UTF8Encoding(false)))
						{
							jbo.WriteTo(tw);
						}
					}
				}
				
			}
			catch
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Rewrites a WoW config file made of SET lines for one character. Returns false only if
		/// something throws, and returns early before reading when the option is DontFix.
		/// </summary>
		public static bool CheckConfigFile(Character character, string filename, ref ConfigCheckOption fixoption)
		{
			if (fixoption == ConfigCheckOption.DontFix)
				return true;

			try
			{
				int fixable = 0;
				string[] lines = File.ReadAllLines(filename, System.Text.Encoding.UTF8);
				string explanation = string.Empty;

				// Window, multisampling and resolution lines are enforced only when one of the
				// character's sets has a window layout or more than one slot.
				bool inMultiCharacter = false;
				var charsets = character.GetCharacterSets();
				if (charsets != null)
				{
					foreach(var charset in charsets)
					{
						if (ISBoxer_Toolkit.Configs.WindowLayoutLooseRef.GetWindowLayout(charset.WindowLayout) != null || 
							(charset.Slots != null && charset.Slots.Count > 1))
						{
							inMultiCharacter = true;
							break;
						}
					}
				}

				bool hasWindow = false;
				bool hasMaxFPS = false;
				bool hasMaxFPSBK = false;
				bool hasAccountName = false;
				bool hasAccountList = false;
				bool hasFGMaximumFPS = false;
				bool hasBGMaximumFPS = false;

				// If any slot has a positive foreground or background max FPS, ISBoxer limits FPS
				// itself, so the game's own maxfps or maxfpsbk value must be "0".
				var slots = character.GetCharacterSetSlots();
				foreach(var slot in slots)
				{
					if (slot.BackgroundMaxFPS > 0)
						hasBGMaximumFPS = true;
					if (slot.ForegroundMaxFPS > 0)
						hasFGMaximumFPS = true;
				}

				for (int i = 0; i < lines.Length; i++)
				{
					string line = lines[i];
					if (string.IsNullOrEmpty(line))
						continue;

					// Each line is matched on a lowercase key followed by a space, and only the
					// first matching branch applies. A matched line that needs fixing is replaced
					// whole.
					string low = line.ToLower().Trim();

					if (low.Contains("gxwindow "))
					{
						//Changing window settings breaks the layout options
						if (inMultiCharacter)
						{
							hasWindow = true;
							if (!low.Contains("\"1\""))
							{
								fixable++;
								lines[i] = "SET gxWindow \"1\"";
								explanation += " * Game is in Full Screen mode. ISBoxer requires the game to be in Windowed mode.\n";
							}
						}
					}
					else if (low.Contains("gxmultisample "))
					{
						//Changing window settings breaks the layout options
						if (inMultiCharacter)
						{
							// When NeverShowMultisamplingWarning is set, multisampling lines are
							// left as they are.
							if (!Program.GlobalSettings.NeverShowMultisamplingWarning)
							{
								if (!low.Contains("\"1\""))
								{
									fixable++;
									lines[i] = "SET gxMultisample \"1\"";
									explanation += " * Game has higher than 1x multisampling set. It is highly recommended to reduce this setting to 1x for performance reasons.\n";
								}
							}
						}
					}
					else if (low.Contains("gxresolution "))
					{
						//Changing window settings breaks the layout options
						if (inMultiCharacter)
						{
							// The wanted size comes from the character's layout. For example,
							// 1280x720 requires "1280x720" in quotes on the line; otherwise the
							// line becomes SET gxResolution "1280x720". With no ideal resolution,
							// or an empty size, the line is kept.
							var res = character.GetIdealResolution();
							if (res != null)
							{
								if (!res.Size.IsEmpty)
								{
									var size = res.Size;
									string ressize = size.Width.ToString() + "x" + size.Height.ToString();
									if (!low.Contains("\"" + ressize + "\""))
									{
										fixable++;
										lines[i] = "SET gxResolution \"" + size.Width.ToString() + "x" + size.Height.ToString() + "\"";
										explanation += " * The ideal resolution for the game to be configured in based on your Window Layout is " + ressize + ". The game has a different resolution configured.\n";
									}
								}
							}
						}
					}
					else if (low.Contains("gxcursor "))
					{
						if (!low.Contains("\"1\""))
						{
							fixable++;
							lines[i] = "SET gxCursor \"1\"";
							explanation += " * Game has Hardware Cursor disabled. Without Hardware Cursor, Mouse Repeat will not work correctly.\n";
						}
					}
					else if (low.Contains("gxapi "))
					{
						// An OpenGL gxApi line is blanked rather than replaced, so an empty line
						// is written back.
						if (low.Contains("opengl"))
						{
							fixable++;
							lines[i] = string.Empty;
							explanation += " * Game has OpenGL mode enabled. Inner Space does not currently support OpenGL.\n";
						}
					}
					else if (character != null && low.Contains("maxfpsbk "))
					{
						hasMaxFPSBK = true;
						if (!low.Contains("\"0\"") && hasBGMaximumFPS)
						{
							fixable++;
							lines[i] = "SET maxfpsbk \"0\"";
							explanation += " * Game has Background Maximum FPS enabled for Character '" + character.Name + "', but ISBoxer is configured to handle that (this can be disabled in your Character Set Slots).\n";
						}
					}
					else if (character != null && low.Contains("maxfps "))
					{
						hasMaxFPS = true;
						if (!low.Contains("\"0\"") && hasFGMaximumFPS)
						{
							fixable++;
							lines[i] = "SET maxfps \"0\"";
							explanation += " * Game has Foreground Maximum FPS enabled for Character '" + character.Name + "', but ISBoxer is configured to handle that (this can be disabled in your Character Set Slots).\n";
						}
					}
					else if (character != null && !string.IsNullOrEmpty(character.AccountName) && low.Contains("accountname "))
					{
						hasAccountName = true;
						// The expected name is lowercased because the line being searched was
						// lowercased above.
						if (!low.Contains("\"" + character.AccountName.ToLower() + "\""))
						{
							fixable++;
							lines[i] = "SET accountName \"" + character.AccountName + "\"";
							explanation += " * Game has the wrong Account Name saved for Character '" + character.Name + "'.\n";
						}
					}
					else if (character != null && !string.IsNullOrEmpty(character.SubAccountName) && low.Contains("accountlist "))
					{
						hasAccountList = true;
						var acctname = FixAccountName(character.SubAccountName);
						// accountList is a '|'-separated list in which a leading '!' marks the
						// selected sub-account. The line passes if the fixed name follows a '!'
						// and ends at either a '|' or the closing quote.
						if (!low.Contains("!" + acctname.ToLower() + "\"") && !low.Contains("!" + acctname.ToLower() + "|"))
						{

							// The text between the first and last quotes is rebuilt as follows.
							// Every '!' is stripped, the matching entry gets one back, and a
							// missing name is appended. For example, with WoW2, "!WoW1|WoW2|"
							// becomes "WoW1|!WoW2|". Empty entries are dropped, and the list
							// always ends in '|'.
							int namestart = line.IndexOf('\"');
							int nameend = line.LastIndexOf('\"');
							if (namestart > 0 && nameend > namestart)
							{
								var knownsubs = line.Substring(namestart + 1, nameend - (namestart + 1));

								var subparts = knownsubs.Split(new char[] { '|' });
								string newlist = "SET accountList \"";
								bool found = false;
								foreach (var sub in subparts)
								{
									if (string.IsNullOrEmpty(sub))
										continue;

									var cmp = sub;
									if (cmp.StartsWith("!"))
										cmp = cmp.Substring(1);

									if (acctname.Equals(cmp, StringComparison.InvariantCultureIgnoreCase))
									{
										cmp = cmp.Insert(0, "!");
										found = true;
									}

									newlist += cmp + "|";
								}

								if (!found)
								{
									newlist += acctname + "|";
								}

								newlist += "\"";
								fixable++;
								lines[i] = newlist;
								explanation += " * Game has the wrong Sub-Account Name (account merged into Battle.net account) saved for Character '" + character.Name + "'.\n";
							}
							else
							{
								// If the line has no usable quoted value, it is replaced by a list
								// holding only the selected name.
								fixable++;
								lines[i] = "SET accountList \"!" + acctname + "\"";
								explanation += " * Game has the wrong Sub-Account Name (account merged into Battle.net account) saved for Character '" + character.Name + "'.\n";
							}
						}
					}
				}

				// Settings missing from the file are appended after the scan, in this order:
				// gxWindow, maxfps, maxfpsbk, accountName, accountList.
				if (inMultiCharacter && !hasWindow)
				{
					var newlines = new string[lines.Length + 1];
					lines.CopyTo(newlines, 0);
					fixable++;
					newlines[lines.Length] = "SET gxWindow \"1\"";
					explanation += " * Game is in Full Screen mode. ISBoxer requires the game to be in Windowed mode.\n";
					lines = newlines;
				}

				// maxfps is appended only when some slot sets a foreground limit. The maxfpsbk
				// block below follows the same rule for background limits.
				if (!hasMaxFPS)
				{
					if (hasFGMaximumFPS)
					{
						var newlines = new string[lines.Length + 1];
						lines.CopyTo(newlines, 0);
						fixable++;
						newlines[lines.Length] = "SET maxfps \"0\"";
						explanation += " * Game has Foreground Maximum FPS enabled for Character '" + character.Name + "', but ISBoxer is configured to handle that (this can be disabled in your Character Set Slots).\n";
						lines = newlines;
					}
				}

				if (!hasMaxFPSBK)
				{
					if (hasBGMaximumFPS)
					{
						var newlines = new string[lines.Length + 1];
						lines.CopyTo(newlines, 0);
						fixable++;
						newlines[lines.Length] = "SET maxfpsbk \"0\"";
						explanation += " * Game has Background Maximum FPS enabled for Character '" + character.Name + "', but ISBoxer is configured to handle that (this can be disabled in your Character Set Slots).\n";
						lines = newlines;
					}
				}


				if (character != null && !string.IsNullOrEmpty(character.AccountName) && !hasAccountName)
				{
					var newlines = new string[lines.Length + 1];
					lines.CopyTo(newlines, 0);
					fixable++;
					newlines[lines.Length] = "SET accountName \"" + character.AccountName + "\"";
					explanation += " * Game has no stored Account Name for Character '" + character.Name + "', but ISBoxer is configured to use \"" + character.AccountName + "\"\n";
					lines = newlines;
				}

				if (character != null && !string.IsNullOrEmpty(character.SubAccountName) && !hasAccountList)
				{
					var newlines = new string[lines.Length + 1];
					lines.CopyTo(newlines, 0);
					fixable++;
					newlines[lines.Length] = "SET accountList \"!" + FixAccountName(character.SubAccountName) + "\"";
					explanation += " * Game has no stored Sub-Account Name (account merged into Battle.net account) for Character '" + character.Name + "', but ISBoxer is configured to use \"" + character.SubAccountName + "\"\n";
					lines = newlines;
				}

				// The prompt rule is the same as in the Battle.net check. Encoding.UTF8 writes a
				// byte-order mark, unlike the JSON writer above.
				if (fixable > 0)
				{
					bool dofix = false;
					if (fixoption == ConfigCheckOption.Ask)
					{
						using (var dlg = new ConfigFileUpdatePrompt(filename,explanation))
						if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
						{
							dofix = true;
							if (dlg.DontAsk)
								fixoption = ConfigCheckOption.AutoFix;
						}
						else if(dlg.DontAsk)
						{
							fixoption = ConfigCheckOption.DontFix;
						}
					}
					else if(fixoption == ConfigCheckOption.AutoFix)
					{
						dofix = true;
					}

					if (dofix)
					{
						File.WriteAllLines(filename, lines, System.Text.Encoding.UTF8);
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}
	}
}
