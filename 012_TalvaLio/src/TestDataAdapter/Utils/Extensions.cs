/*
 * Wraps a string in single quotes: abc becomes 'abc', and null gives ''.
 */
using TalvaLio.Model;

namespace TalvaLio.TestDataAdapter.Utils
{
    internal static class Extensions
    {
        internal static string AddExcelQuotes(this string theLine)
        {
            return "'" + theLine + "'";
        }
    }
}
