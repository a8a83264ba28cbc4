using System;

namespace TalvaLio.Framework
{
    /// <summary>Text helpers of the configuration window.</summary>
    public static class Utils
    {
        /// <summary>The text with its first letter upper-cased ("myco" gives "Myco"); empty stays empty.</summary>
        public static string FirstCharToUpper(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            return input.Substring(0, 1).ToUpper() + input.Substring(1);
        }
    }
}
