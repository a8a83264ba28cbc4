using System.IO;
using System.Linq;

namespace Sage.Core.Common.Validation
{
    /// <summary>
    /// Cleans text read from configuration before it is used as an identifier, a display name or
    /// a file path. Null stays null.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>Keeps letters, digits, spaces and - _ . @ { }; identifiers and GUIDs pass unchanged.</summary>
        public static string ToSafeText(string text)
        {
            return Keep(text, c => char.IsLetterOrDigit(c) || " -_.@{}".IndexOf(c) >= 0);
        }

        /// <summary>Drops control characters and the mark-up and script characters &lt; &gt; " % ; \ only.</summary>
        public static string ToExtendedSafeText(string text)
        {
            return Keep(text, c => !char.IsControl(c) && "<>\"%;\\".IndexOf(c) < 0);
        }

        /// <summary>Drops control characters and characters no path may hold (&lt; &gt; | " * ?).</summary>
        public static string ToSafeFilePath(string path)
        {
            return Keep(path, c => !char.IsControl(c) && "<>|\"*?".IndexOf(c) < 0 && !Path.GetInvalidPathChars().Contains(c))?.Trim();
        }

        private static string Keep(string text, System.Func<char, bool> keep)
        {
            return text == null ? null : new string(text.Where(keep).ToArray());
        }
    }
}
