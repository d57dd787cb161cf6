using System.IO;
using System.Linq;

namespace Evlevex
{
    public static class MExtensions
    {
        /// <summary>
        /// Replaces every character that may not stand in a file name (such as the date's '/')
        /// with the given character.
        /// </summary>
        public static string GetValidString(string text, char replacement)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':' }).ToArray();
            return new string(text.Select(c => invalid.Contains(c) ? replacement : c).ToArray());
        }
    }
}
