// Stand-in for the SUID helper of the display maker's card SDK (CyleTo2). In this stand-in a SUID
// is a GUID in its 36-character hyphenated form.
using System;

namespace CyleTo2
{
    public static class V2_SUID
    {
        public static bool IsSUIDValid(string suid)
        {
            Guid guid;
            return Guid.TryParseExact(suid, "D", out guid);
        }

        /// <summary>A fresh SUID for an object the card creates.</summary>
        public static string NewSUID()
        {
            return Guid.NewGuid().ToString("D").ToUpperInvariant();
        }
    }
}
