/*
 * Builds an in-memory map of one account's server folders from the directory tree. ParseFolder
 * lists the account folder's subfolders and adds a WoWAccountServer for each through AddServer,
 * which reuses an existing entry whose name differs only in letter case. Each server then parses
 * its own folder in turn.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ISBoxer_Toolkit.Games.WoW
{
    public class WoWAccount
    {
        public WoWAccount(string name)
        {
            _Name = name;
        }
        
        public string Name
        {
            get { return _Name; }
        }
        private string _Name;
        public Dictionary<string, WoWAccountServer> Servers
        {
            get { return _Servers; }
        }
        /// <summary>
        /// Keys are compared ignoring case, so "Realm" and "REALM" resolve to the same server.
        /// </summary>
        private Dictionary<string, WoWAccountServer> _Servers = new Dictionary<string, WoWAccountServer>(StringComparer.InvariantCultureIgnoreCase);
        public WoWAccountServer AddServer(string name)
        {
            WoWAccountServer server = null;
            // The server keeps the spelling of the first name seen, even though the key is
            // lowercased.
            string key = name.ToLowerInvariant();
            if (!_Servers.TryGetValue(key, out server))
            {
                server = new WoWAccountServer(this, name);
                _Servers.Add(key, server);
            }
            return server;
        }

        public bool ParseFolder(string path)
        {
            string[] directories = null;
            try
            {
                directories = Directory.GetDirectories(path);
            }
            catch
            {
                // False is returned only when listing the folder throws; an empty folder still
                // counts as success.
                return false; //no servers... maybe bad folder
            }

            if (directories == null || directories.Length < 1)
                return true;

            foreach (string dir in directories)
            {
                //Skip some special folders
                if (dir.Contains("SavedVariables"))
                    continue;
                // FileInfo is used only for its Name, the last segment of the path.
                FileInfo directory = new FileInfo(dir);
                WoWAccountServer server = AddServer(directory.Name);
                server.ParseFolder(dir);
            }
            return true;
        }

    }
}
