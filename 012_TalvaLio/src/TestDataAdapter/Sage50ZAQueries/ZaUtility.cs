/*
 * Small helpers: parse a date string, falling back to 1990-01-01 when parsing fails, and strip
 * every null character from a string.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public static class ZAUtility
    {
        public static DateTime ValidDate(string dateToCheck)
        {
            DateTime dateValue;
            if (!DateTime.TryParse(dateToCheck, out dateValue))
            {
                // return somewhere in the past.
                return new DateTime(1990, 1, 1);
            }
            return dateValue;
        }
        public static String StripNulls(String input)
        {
            // A null input throws NullReferenceException.
            return input.Replace("\0", String.Empty);
        }
    }
}
