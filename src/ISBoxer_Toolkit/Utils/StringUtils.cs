/*
 * Treats null, empty, or text that Trim reduces to nothing, such as "  \t", as blank.
 */
using System;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Utils
{
    public static class StringUtils
    {
        public static bool IsNullOrWhitespace(string str)
        {
            if (string.IsNullOrEmpty(str)) return true;
            return string.IsNullOrEmpty(str.Trim());
        }
    }
}
