/*
 * Looks up a localized string for a given text. The key is "_" followed by the text's SHA-256 hash
 * in uppercase hex without dashes. When the lookup throws or finds nothing, the original text is
 * returned.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace App.Licensing.Core
{
    internal static class Localizer
    {
        internal static string Localize(string text)
        {
            // The lock serialises use of the single shared hasher.
            lock (hasher)
            {
                string localized = string.Empty;

                try
                {
                    string key = "_" + BitConverter.ToString(hasher.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
                    localized = ResourceStrings.Manager.GetString(key);
                }
                catch
                {
                }

                if (string.IsNullOrEmpty(localized))
                {
                    localized = text;
                }

                return localized;
            }
        }

        private static SHA256 hasher = SHA256.Create();
    }
}
