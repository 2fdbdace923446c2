using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using ISBoxer_Toolkit;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;


namespace ISBoxer_Toolkit.Games.Trove
{
    class TroveConfig
    {
        private static string _ConfigFilePath = null;
        private static string _GlyphFilePath = null;
        private static ConfigCheckOption configcheck = ConfigCheckOption.Prompt;

        static public string GetConfigFilePath()
        {
            //%APPDATA%\Trove
            if (string.IsNullOrEmpty(_ConfigFilePath))
            {
                string rootpath =  Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                _ConfigFilePath = rootpath + "\\Trove";
            }
            return _ConfigFilePath;
        }
        static public string GetGlyphFilePath()
        {
            //%LOCALAPPDATA%\Glyph
            if (string.IsNullOrEmpty(_GlyphFilePath))
            {
                string rootpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                _GlyphFilePath = rootpath + "\\Glyph";
            }
            return _GlyphFilePath;
        }

        private static void ApplyAccountName(string filename, Character c, ref ConfigCheckOption fixoption)
        {
            if (string.IsNullOrEmpty(c.AccountName))
                return; //no account name known, just abort

            INIFile inifile = INIFile.ParseFile(filename);
            if (inifile == null)
                return; //not a valid INI file, abort

            INIFile.Section section = inifile.GetSection("Glyph");
            if (section == null)
                return; //not a valid INI section

            if (section.Values != null && section.Values.Count > 0)
                for (int i=0;i<section.Values.Count;i++)
                {
                    KeyValuePair<string, string> kvp = section.Values[i];
                    if (kvp.Key.Equals("Login", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (kvp.Value.Equals(c.AccountName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            //Setting is good, exit
                        }
                        else
                        {
                            //Setting needs altering
                            //Set to desired value
                            section.Values[i] = new KeyValuePair<string, string>(kvp.Key, c.AccountName);

                            string info = " * Game has the wrong Account Name saved for Character '" + c.Name + "'.\n";
                            bool overwrite = false;
                            if (fixoption == ConfigCheckOption.Prompt)
                            {
                                using (ConfigFileUpdatePrompt prompt = new ConfigFileUpdatePrompt(filename,info))
                                if (prompt.ShowDialog() == DialogResult.Yes)
                                {
                                    overwrite = true;
                                    if (prompt.DontAsk)
                                        fixoption = ConfigCheckOption.AutoFix;
                                }
                                else if (prompt.DontAsk)
                                    fixoption = ConfigCheckOption.DontFix;
                            }
                            else if (fixoption == ConfigCheckOption.AutoFix)
                            {
                                //For Auto-Decline option we can just exit, already done by now though
                                overwrite = true;
                            }
                            if (overwrite)
                            {
                                try
                                {
                                    inifile.Write(filename, new UTF8Encoding(false));
                                }
                                catch
                                {
                                    throw;
                                }
                            }
                        }
                        return;
                    }
                }            
        }

        private static void CheckRenderingSection(Character character, INIFile.Section section, ref int nFixes, ref string moreinfo)
        {

            if (section == null)
                return;

            if (section.Values != null && section.Values.Count > 0)
                for (int i = 0; i < section.Values.Count; i++)
                {
                    KeyValuePair<string, string> kvp = section.Values[i];
                    if (kvp.Key.Equals("Device", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (kvp.Value.Equals("directx", StringComparison.InvariantCultureIgnoreCase))
                        {
                            //Setting is good, exit
                        }
                        else
                        {
                            //Setting needs altering
                            //Set to desired value
                            section.Values[i] = new KeyValuePair<string, string>(kvp.Key, "directx");
                            moreinfo += " * Game is set to OpenGL mode. ISBoxer will work best in Direct3D mode.\n";
                            nFixes++;
                        }
                    }
                }
        }


        public static void CheckGameplayConfigFile(Character character, string filename, ref ConfigCheckOption fixoption)
        {
            if (character == null)
                return; //no character to check, abort

            INIFile inifile = INIFile.ParseFile(filename);
            if (inifile == null)
                return; //not a valid INI file, abort

            //#) Check each section found for known stuff
            String moreinfo = "";
            int nFixes = 0;

            //Should force DirectX mode
            CheckRenderingSection(character, inifile.GetSection("Rendering"), ref nFixes, ref moreinfo);



            //#) If we found any we may want to fix, ask the user
            if (nFixes == 0)
                return;


            bool overwrite = false;
            if (fixoption == ConfigCheckOption.Prompt)
            {
                using (ConfigFileUpdatePrompt prompt = new ConfigFileUpdatePrompt(filename, moreinfo))
                if (prompt.ShowDialog() == DialogResult.Yes)
                {
                    overwrite = true;
                    if (prompt.DontAsk)
                        fixoption = ConfigCheckOption.AutoFix;
                }
                else if (prompt.DontAsk)
                    fixoption = ConfigCheckOption.DontFix;
            }
            else if (fixoption == ConfigCheckOption.AutoFix)
            {
                //For Auto-Decline option we can just exit, already done by now though
                overwrite = true;
            }

            if (overwrite)
            {
                try
                {
                    inifile.Write(filename, new UTF8Encoding(false));
                }
                catch
                {
                    throw;
                }
            }
        }

       


        public static bool CheckConfigFiles(ref ConfigCheckOption fixoption)
        {
            //if the user refused remembrance, lets abort now
            if (fixoption == ConfigCheckOption.DontFix)
                return true;


            //Return if we cannot locate the virtual files
            VirtualFile virtualGlobals = Program.ToolkitProfile.FindVirtualFile("GlyphClient.cfg");
            VirtualFile virtualGameplay = Program.ToolkitProfile.FindVirtualFile("Trove.cfg");
            if (virtualGlobals == null && virtualGameplay == null)
                return true;



            List<string> commandargs = new List<string>();
            string workingdir = GetConfigFilePath();

            //Apply to all Trove characters
            if (Program.ToolkitProfile.Characters == null)
                return true;
            foreach (Character c in Program.ToolkitProfile.Characters)
            {                     
                if (c.KnownGame == KnownGameEnum.Trove)
                {
                    if (c.Computer == null || c.Computer.IsLocal)
                    {
                        if (virtualGlobals != null  && !string.IsNullOrEmpty(c.AccountName))
                        {
                            VirtualFileTarget targetGlobals = c.FindVirtualFileTarget(virtualGlobals);
                            if (targetGlobals != null)
                            {
                                bool shouldReload = false;

                                //1) Check and Copy File to target destination
                                string targetpath = GetGlyphFilePath() + "\\" + targetGlobals.Filename; //fully qualified target path
                                string sourcefile = GetGlyphFilePath() + "\\GlyphClient.cfg"; //main config file
                                if (File.Exists(sourcefile))
                                {
                                    try
                                    {
                                        File.Copy(sourcefile, targetpath);
                                        shouldReload = true; //set this so we know we can rerun the function
                                    }
                                    catch
                                    {
                                        //error ignored for now
                                    }

                                }

                                //2) Apply any changes to the config file, if neccessary
                                if (shouldReload)
                                {
                                    ConfigCheckOption tempfixoption = ConfigCheckOption.AutoFix; //default to autofix as we just reloaded it
                                    ApplyAccountName(targetpath, c, ref tempfixoption); //can't do on last execute as file could have been updated already
                                }
                                else
                                {
                                    ApplyAccountName(targetpath, c, ref fixoption); //can't do on last execute as file could have been updated already
                                }



                            }
                        }

                        if (virtualGameplay != null)
                        {
                            VirtualFileTarget targetGameplay = c.FindVirtualFileTarget(virtualGameplay);
                            if (targetGameplay != null)
                            {
                                bool shouldReload = false;

                                //1) Check and Copy File to target destination
                                string targetpath = GetConfigFilePath() + "\\" + targetGameplay.Filename; //fully qualified target path
                                string sourcefile = GetConfigFilePath() + "\\Trove.cfg"; //main config file
                                if (File.Exists(sourcefile))
                                {
                                    try
                                    {
                                        //Copy latest file
                                        File.Copy(sourcefile, targetpath);
                                        shouldReload = true; //set this so we know we can rerun the function
                                    }
                                    catch
                                    {
                                        //error ignored for now
                                    }

                                }

                                //2) Apply any changes to the config file, if neccessary
                                if (shouldReload)
                                {
                                    ConfigCheckOption tempfixoption = ConfigCheckOption.AutoFix; //default to autofix as we just reloaded it
                                    CheckGameplayConfigFile(c, targetpath, ref tempfixoption);
                                }
                                else
                                {
                                    CheckGameplayConfigFile(c, targetpath, ref fixoption);
                                }



                            }

                        }
                    }
                }
            }

            return true;
        }
    }

}
