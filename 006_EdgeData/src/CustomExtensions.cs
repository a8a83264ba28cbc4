using System.Linq;
using System.Text;

namespace Edge_Data
{
    /// <summary>
    /// String helpers used across the data layer so callers avoid length checks before trimming
    /// values.
    /// </summary>
    public static class CustomExtensions
    {
        /// <summary>
        /// Returns the substring, starting at the index provided and ending at the
        /// index of the length provided.  Handles cases for null/empty strings, indexes
        /// that fall outside the range of the string, and lengths that exceed the length of the string
        /// after accounting for the start position.
        /// </summary>
        /// <param name="text">The string that the method is being called upon/searched.</param>
        /// <param name="start">The starting index for the first character to include in the substring.</param>
        /// <param name="returnLength">The length of the substring (from the start index).</param>
        /// <returns>The original string if it's null or less than the provided return length,
        /// the substring of the string from the start index and for the return Length if it's longer than
        /// the return length, or the substring from the start index to the end of the string if the length of
        /// the original string from the start index to the end is less than the return length.</returns>
        public static string SafeSubString(this string text, int start, int returnLength)
        {
            if (text != null)
            {
                // A string no longer than returnLength comes back whole, so a value that already
                // fits is never cut.
                if (text.Length <= returnLength)
                    return text;
                else
                {
                    // When fewer than returnLength characters remain after start, the tail from
                    // start is returned. For example, "ABCDEFGH" with start 5 and returnLength 4
                    // gives "FGH".
                    if (text.Length - start <= returnLength)
                        return start > text.Length ? string.Empty : text.Substring(start);
                    else
                        return text.Substring(start, returnLength);
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Returns a boolean of whether the string is ASCII compatible or not
        /// based on the byte count of the string (characters).  Modified from example here:
        /// http://stackoverflow.com/questions/8511901/system-string-tobase64string-fails-when-img-src-has-%C3%A2-storing-image-in-db  
        /// </summary>
        /// <param name="value">The string to test for ASCII compatibility.</param>
        /// <returns>True or false based on whether the string is ASCII compatible.</returns>
        public static bool IsASCII(this string value)
        {
            // UTF-8 writes every character below 0x80 as one byte and all others as two or more.
            // Equal counts therefore mean every character is in the ASCII range. For example,
            // "abc" gives 3 == 3, while "aé" gives 3 != 2.
            return System.Text.Encoding.UTF8.GetByteCount(value) == value.Length;
        }
    }
}
