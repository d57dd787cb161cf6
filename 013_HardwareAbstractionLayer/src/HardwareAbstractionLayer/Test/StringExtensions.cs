/*
 * Checks whether one string is a case-insensitive prefix of another and at least as long as a
 * required minimum.
 */
using System;

namespace HardwareAbstractionLayer.Test {
    public static class StringExtensions {
        public static bool Matches(this string a, string b, params int[] lengths) {
            if (lengths.Length == 0 && a.Length < 1)
                return false;
            // Only lengths[0] is read, so "PRO".Matches("program", 3) is true but "pr" fails.
            if (lengths.Length > 0 && a.Length < lengths[0])
                return false;
            return b.StartsWith(a, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
