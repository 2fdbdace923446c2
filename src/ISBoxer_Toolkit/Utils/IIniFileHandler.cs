using System;

namespace ISBoxer_Toolkit.Utils
{
    /// <summary>
    /// Receives what IniFileReader.ReadFile finds in an INI file, in file order.
    /// </summary>
    interface IIniFileHandler
    {
        void OnSectionBegin(string name);
        void OnSectionEnd(string name);
        void OnValue(string section, string key, string value);
        void OnUnknown(string section, string line);
    }
}
