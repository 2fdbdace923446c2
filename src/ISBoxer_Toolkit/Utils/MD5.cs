/*
 * Returns the MD5 of a string as 32 uppercase hex characters, or null for null or empty input.
 */
using System.Text;
using System.Security.Cryptography;

namespace ISBoxer_Toolkit.Utils
{
    public static class MD5
    {
        public static string Hash(string Value)
        {
            if (string.IsNullOrEmpty(Value)) return null;

            MD5CryptoServiceProvider cryptoService = new MD5CryptoServiceProvider();
            // ASCII encoding turns each non-ASCII character into '?', so strings that differ only
            // in such characters hash the same.
            var data = System.Text.Encoding.ASCII.GetBytes(Value);
            data = cryptoService.ComputeHash(data);
            string hashRet = string.Empty;
            for (int i = 0; i < data.Length; i++)
            {
                hashRet += data[i].ToString("X2");
            }
            return hashRet;
        }
    }
}
