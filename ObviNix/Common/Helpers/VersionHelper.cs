/*
 * Returns true when actualVersion is strictly lower than compareVersion, compared part by part as
 * numbers: "1.2" is older than "1.10", and unparsable text throws.
 */
using System;

namespace ObviNix.Common.Helpers
{
    public static class VersionHelper
    {
        public static bool IsOlder(string actualVersion, string compareVersion)
        {
            Version actual = new Version(actualVersion); Version compare = new Version(compareVersion);
            if (actual.CompareTo(compare) < 0)
                return true;
            else
                return false;
        }
    }
}
