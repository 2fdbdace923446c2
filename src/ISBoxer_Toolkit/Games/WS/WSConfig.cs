/*
 * Checks WildStar settings files for characters that use a per-character copy of User.ini and
 * makes sure each one sets video.fullscreen=false. CheckConfigFiles walks the profile's characters
 * and skips those that don't match. When a character's file is missing, it creates it from the
 * shared User.ini and fixes it without asking. Files that already exist go to CheckClientSettings
 * with the caller's fix option. A "don't ask again" answer given in the prompt changes that shared
 * option for every later character.
 */
namespace ISBoxer_Toolkit.Games.WS
{
    using System;
    using System.IO;
    using System.Collections.Generic;

	using ISBoxer_Toolkit.Configs;
	using ISBoxer_Toolkit.Forms;

    class WSConfig
    {
        /// <summary>
        /// Returns true on every path, because copy and check failures are swallowed. fixoption is
        /// passed by ref so that a prompt choice made for one character applies to the rest.
        /// </summary>
        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            VirtualFile vf = Program.ToolkitProfile.FindVirtualFile("User.ini");
            if (vf == null)
                return true;

            string gameFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            gameFolder+="\\NCSOFT\\WildStar\\";

            if (Program.ToolkitProfile.Characters == null)
                return true;

            foreach (Character c in Program.ToolkitProfile.Characters)
            {
	            if (c.KnownGame != KnownGameEnum.WildStar)
		            continue;

	            VirtualFileTarget tg = c.FindVirtualFileTarget(vf);
	            if (tg == null)
		            continue;

	            // Characters bound to a non-local computer are skipped, since the path built above
	            // is on this machine.
	            if (c.Computer != null && !c.Computer.IsLocal)
		            continue;
	            if (c.GameSet == null)
	            {
		            continue;
	            }

	            if (string.IsNullOrEmpty(c.GameProfile))
		            continue;

	            string file = gameFolder + tg.Filename;
	            if (!File.Exists(file))
	            {
		            // A missing file is created by copying the shared User.ini. It is then checked
		            // with a local AutoFix value, so no prompt appears and the caller's fixoption
		            // stays unchanged. If the copy or the check throws, the error is ignored, and
		            // the character is skipped either way.
		            string original = gameFolder + "User.ini";
		            if (File.Exists(original))
		            {
			            try
			            {
				            File.Copy(original, file);
				            ConfigCheckOption dummy = ConfigCheckOption.AutoFix;
				            CheckClientSettings(c, file, ref dummy);
			            }
			            catch
			            {
			            }
		            }
		            continue;
	            }

	            CheckClientSettings(c, file, ref fixoption);
            }

            return true;
        }

		/// <summary>
		/// Returns false only if reading, prompting or writing throws. DontFix returns true before
		/// the file is even read.
		/// </summary>
		public static bool CheckClientSettings(Character character, string filename, ref ConfigCheckOption fixoption)
		{
			if (fixoption == ConfigCheckOption.DontFix)
				return true;

			try
			{
				int fixable = 0;
				string[] lines = File.ReadAllLines(filename, System.Text.Encoding.ASCII);
				string explanation = string.Empty;

				bool fullscreen=false;

				for (int i = 0; i < lines.Length; i++)
				{
					string line = lines[i];
					if (string.IsNullOrEmpty(line))
						continue;

					// Matching is a case-insensitive substring test. A video.fullscreen line is
					// kept only if it contains "false" anywhere; otherwise the whole line is
					// replaced.
					string low = line.ToLower().Trim();

					if(low.Contains("video.fullscreen"))
					{
						fullscreen=true;
						if (!low.Contains("false"))
						{
							fixable++;
							lines[i] = "video.fullscreen=false";
							explanation += " * Game is in Fullscreen mode. ISBoxer requires Windowed mode for this game.\n";
						}
					}
				}

				// When no fullscreen line exists, one is appended. For example, a 10-line file
				// becomes 11 lines ending in video.fullscreen=false.
				if(!fullscreen)
				{
					var newlines=new string[lines.Length+1];
					lines.CopyTo(newlines, 0);
					fixable++;
					newlines[lines.Length]="video.fullscreen=false";
					explanation += " * Game is in Fullscreen mode. ISBoxer requires Windowed mode for this game.\n";
					lines=newlines;
				}

				if (fixable > 0)
				{
					bool dofix = false;
					// Yes applies the fix, and with DontAsk ticked it switches later checks to
					// AutoFix. Any other answer with DontAsk ticked switches them to DontFix.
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
						File.WriteAllLines(filename, lines, System.Text.Encoding.ASCII);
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
