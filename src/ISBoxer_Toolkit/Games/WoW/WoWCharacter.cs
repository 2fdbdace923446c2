/*
 * Represents one character under an account server folder. Account and server names come from the
 * parent WoWAccountServer chain rather than stored copies. Race, class, level and guild stay at
 * their defaults until ParseArmoryData reads them from an XML document; that method may also
 * replace the name.
 */
using System;
using System.Xml;

namespace ISBoxer_Toolkit.Games.WoW
{
    public class WoWCharacter
    {
        public WoWCharacter(WoWAccountServer accountserver, string name)
        {
            _AccountServer = accountserver;
            _Name = name;
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
        }

        private WoWAccountServer _AccountServer;

        public string AccountName
        {
            // This assumes the server was built with a non-null account, as AddServer does.
            get { return _AccountServer.Account.Name; }
        }

        public string ServerName
        {
            get { return _AccountServer.Name; }
        }

        private CharacterRace _Race;
        public CharacterRace Race
        {
            get { return _Race; }
        }


        private CharacterClass _Class;
        public CharacterClass Class
        {
            get { return _Class; }
        }

        private int _Level;
        public int Level
        {
            get { return _Level; }
        }

        private string _Guild;
        public string Guild
        {
            get { return _Guild; }
        }

        /// <summary>
        /// Fields are assigned one after another, so a missing attribute partway through leaves the
        /// earlier fields updated even though false is returned.
        /// </summary>
        public bool ParseArmoryData(XmlDocument xml)
        {
            try
            {
                // If the node or any attribute is absent, the resulting null dereference is caught
                // and false is returned.
                XmlNode characternode = xml.SelectSingleNode("page/characterInfo/character");
                _Race = (CharacterRace)Int32.Parse(characternode.Attributes["raceId"].Value);
                _Class = (CharacterClass)Int32.Parse(characternode.Attributes["classId"].Value);
                _Level = Int32.Parse(characternode.Attributes["level"].Value);
                // This replaces the folder-derived name with the one in the XML.
                _Name = characternode.Attributes["name"].Value;
                _Guild = characternode.Attributes["guildName"].Value;
                return true;
            }
            catch
            {
                return false; //error finding entries; xml file is messed up
            }
        }
        
        public override string ToString()
        {
            // This produces a string such as "Server - Name (Account)".
            return _AccountServer.Name + " - " + _Name + " (" + AccountName + ")";
        }
    }
}
