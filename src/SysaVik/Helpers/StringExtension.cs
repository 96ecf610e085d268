/*
 * Provides string extensions that hash text or strip a fixed set of symbols.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SysaVik.Helpers
{
    public static class StringExtension
    {
        public static string GetSHA1(this string str)
        {
            SHA1 sha1 = SHA1Managed.Create();
            ASCIIEncoding encoding = new ASCIIEncoding();
            StringBuilder sb = new StringBuilder();

            // ASCII encoding turns non-ASCII characters into '?', so strings that differ only in
            // those characters hash alike.
            byte[] hash = sha1.ComputeHash(encoding.GetBytes(str));
            for (int i = 0; i < hash.Length; i++)
            {
                // Two lowercase hex digits per byte give a 40-character result; byte 10 becomes
                // 0a.
                sb.AppendFormat("{0:x2}", hash[i]);
            }

            return sb.ToString();
        }

        public static string RemoveInvalidXmlChars(this string text)
        {
            // Removes only the characters ! @ # $ % and _.
            return System.Text.RegularExpressions.Regex.Replace(text, "[!@#$%_]", "");
        }
    }
}
