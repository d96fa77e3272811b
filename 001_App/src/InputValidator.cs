/*
 * Static checks on user input: host names or IP addresses, yes answers, port numbers and non-empty
 * text, each returning a bool, plus a combinable ValidationKinds flags enum.
 */
using System;
using System.Net;

namespace App
{
    internal class InputValidator
    {
        /// <summary>
        /// Checks if IP/HostName is valid
        /// </summary>
        /// <param name="sHost"></param>
        /// <returns></returns>
        public static bool IsValidHost(string sHost)
        {
            if (!String.IsNullOrEmpty(sHost))
            {
                IPAddress ipAddr;
                // Null or empty input is rejected. Otherwise the host passes if it parses as an IP
                // address or if Uri.CheckHostName reports a well-formed DNS name.
                if (IPAddress.TryParse(sHost, out ipAddr) == false && Uri.CheckHostName(sHost) != UriHostNameType.Dns)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the value against the accepted answers
        /// </summary>
        /// <param name="sType"></param>
        /// <returns></returns>
        public static bool IsYes(string sType)
        {
            // Uppercases with the current culture and accepts either of two resource values; a
            // null sType throws.
            if (sType.ToUpper(System.Globalization.CultureInfo.CurrentCulture) == Assets.ResourceKeys.V() || sType.ToUpper(System.Globalization.CultureInfo.CurrentCulture) == Assets.ResourceKeys.v())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Identifies Port range is correct input
        /// </summary>
        /// <param name="sPort"></param>
        /// <returns></returns>
        public static bool IsValidPort(string sPort)
        {
            Int32 port;
            // Surrounding whitespace is trimmed and the range 1 to 65535 is accepted, so " 8080 "
            // passes while "0" and "70000" fail. A null sPort throws.
            if (Int32.TryParse(sPort.Trim(), out port) && port >= 1 && port <= 65535)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks that the value is not empty
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static bool IsNonEmpty(string sValue)
        {
            // Any string of length one or more passes, including one that is only whitespace; a
            // null value throws.
            if (sValue.Length >= 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The values are distinct powers of two, so they can be combined; for example, Host | Port
        /// is 3.
        /// </summary>
        [Flags]
        public enum ValidationKinds
        {
            None = 0,

            Host = 1,

            Port = 2,

            Text = 4,

            Count = 8,

            Extended = 16
        }
    }
}
