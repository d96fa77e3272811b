/*
 * Converts a UintPair holding the two 32-bit halves of a Unix seconds count into a local DateTime.
 */
using System;

namespace App.Licensing.Core
{
    internal static class UnixTimeConverter
    {
        internal static DateTime ToDateTime(UintPair value)
        {
            return FromUnixSeconds(CombineParts(value));
        }

        internal static ulong CombineParts(UintPair value)
        {
            // second is the high half, e.g. second=1 and first=16 give 4294967312 seconds.
            return ((ulong)value.second << 32) | value.first;
        }

        public static DateTime FromUnixSeconds(ulong seconds)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return epoch.AddSeconds(seconds).ToLocalTime();
        }
    }
}
