/*
 * Provides static helpers for turning order data into field values. It maps three-letter country
 * codes to numeric code strings and formats a date-like value as year-month-day text. It checks
 * whether a value parses as a number, truncates text and doubles its single quotes so it can sit
 * inside a single-quoted SQL string literal, and strips punctuation and spaces from a string. The
 * methods share no state and call one another nowhere, so any of them can be called on its own and
 * in any order.
 */
using System;
using System.Data.OleDb;

namespace Edge_Data
{
    /// <summary>
    /// Holds only static methods and no fields, so it is never meant to carry state between calls.
    /// Each helper works purely on its arguments, and none of them catches exceptions, so bad input
    /// such as null surfaces as an exception in the caller.
    /// </summary>
    public class GenericFunctions
    {
        /// <summary>
        /// Translates a three-letter country code such as those in ISO 3166-1 alpha-3 into a
        /// numeric code held as a string. The lookup ignores letter case and surrounding
        /// whitespace. Codes it does not recognise are passed back unchanged, so the caller cannot
        /// tell a mapped code from an unmapped one by type alone. A null argument throws a
        /// NullReferenceException, because ToUpper is called on it before any check.
        /// </summary>
        public static string getCountryCodes(string orderCountryCode)
        {
            // Starts empty, but every path through the switch assigns it, including the default
            // branch, so this initial value is never what gets returned.
            string PelsalioCountryCode = "";

            // Upper-casing before trimming means input such as " usa " or "Usa" matches the "USA"
            // case. Only this normalised copy is used for matching. The original argument is
            // untouched and is what the default branch returns.
            switch (orderCountryCode.ToUpper().Trim())
            {
                // Each case assigns one decimal string and breaks. Because a C# switch cannot hold
                // duplicate string labels, every code maps to exactly one value. Adding a country
                // means adding one more case with its number as a string, keeping the same
                // pattern.
                case "AFG":
                    PelsalioCountryCode = "1";
                    break;
                case "ALB":
                    PelsalioCountryCode = "2";
                    break;
                case "DZA":
                    PelsalioCountryCode = "3";
                    break;
                case "ASM":
                    PelsalioCountryCode = "4";
                    break;
                case "AND":
                    PelsalioCountryCode = "5";
                    break;
                case "AGO":
                    PelsalioCountryCode = "6";
                    break;
                case "AIA":
                    PelsalioCountryCode = "7";
                    break;
                case "ATA":
                    PelsalioCountryCode = "8";
                    break;
                case "ATG":
                    PelsalioCountryCode = "9";
                    break;
                case "ARG":
                    PelsalioCountryCode = "10";
                    break;
                case "ARM":
                    PelsalioCountryCode = "11";
                    break;
                case "ABW":
                    PelsalioCountryCode = "12";
                    break;
                case "AUS":
                    PelsalioCountryCode = "13";
                    break;
                case "AUT":
                    PelsalioCountryCode = "14";
                    break;
                case "AZE":
                    PelsalioCountryCode = "15";
                    break;
                case "BHS":
                    PelsalioCountryCode = "16";
                    break;
                case "BHR":
                    PelsalioCountryCode = "17";
                    break;
                case "BGD":
                    PelsalioCountryCode = "18";
                    break;
                case "BRB":
                    PelsalioCountryCode = "19";
                    break;
                case "BLR":
                    PelsalioCountryCode = "20";
                    break;
                case "BEL":
                    PelsalioCountryCode = "21";
                    break;
                case "BLZ":
                    PelsalioCountryCode = "22";
                    break;
                case "BEN":
                    PelsalioCountryCode = "23";
                    break;
                case "BMU":
                    PelsalioCountryCode = "24";
                    break;
                case "BTN":
                    PelsalioCountryCode = "25";
                    break;
                case "BOL":
                    PelsalioCountryCode = "26";
                    break;
                case "BIH":
                    PelsalioCountryCode = "27";
                    break;
                case "BWA":
                    PelsalioCountryCode = "28";
                    break;
                case "BVT":
                    PelsalioCountryCode = "29";
                    break;
                case "BRA":
                    PelsalioCountryCode = "30";
                    break;
                case "IOT":
                    PelsalioCountryCode = "31";
                    break;
                case "VGB":
                    PelsalioCountryCode = "32";
                    break;
                case "BRN":
                    PelsalioCountryCode = "33";
                    break;
                case "BGR":
                    PelsalioCountryCode = "34";
                    break;
                case "BFA":
                    PelsalioCountryCode = "35";
                    break;
                case "BDI":
                    PelsalioCountryCode = "36";
                    break;
                case "KHM":
                    PelsalioCountryCode = "37";
                    break;
                case "CMR":
                    PelsalioCountryCode = "38";
                    break;
                case "CAN":
                    PelsalioCountryCode = "39";
                    break;
                case "CPV":
                    PelsalioCountryCode = "40";
                    break;
                case "CYM":
                    PelsalioCountryCode = "41";
                    break;
                case "CAF":
                    PelsalioCountryCode = "42";
                    break;
                case "TCD":
                    PelsalioCountryCode = "43";
                    break;
                case "CHL":
                    PelsalioCountryCode = "44";
                    break;
                case "CHN":
                    PelsalioCountryCode = "45";
                    break;
                case "CXR":
                    PelsalioCountryCode = "46";
                    break;
                case "CCK":
                    PelsalioCountryCode = "47";
                    break;
                case "COL":
                    PelsalioCountryCode = "48";
                    break;
                case "COM":
                    PelsalioCountryCode = "49";
                    break;
                case "COG":
                    PelsalioCountryCode = "50";
                    break;
                case "COK":
                    PelsalioCountryCode = "51";
                    break;
                case "CRI":
                    PelsalioCountryCode = "52";
                    break;
                case "CIV":
                    PelsalioCountryCode = "53";
                    break;
                case "HRV":
                    PelsalioCountryCode = "54";
                    break;
                case "CUB":
                    PelsalioCountryCode = "55";
                    break;
                case "CYP":
                    PelsalioCountryCode = "56";
                    break;
                case "CZE":
                    PelsalioCountryCode = "57";
                    break;
                case "PRK":
                    PelsalioCountryCode = "58";
                    break;
                case "DNK":
                    PelsalioCountryCode = "59";
                    break;
                case "DJI":
                    PelsalioCountryCode = "60";
                    break;
                case "DMA":
                    PelsalioCountryCode = "61";
                    break;
                case "DOM":
                    PelsalioCountryCode = "62";
                    break;
                case "TMP":
                    PelsalioCountryCode = "63";
                    break;
                case "ECU":
                    PelsalioCountryCode = "64";
                    break;
                case "EGY":
                    PelsalioCountryCode = "65";
                    break;
                case "SLV":
                    PelsalioCountryCode = "66";
                    break;
                case "GNQ":
                    PelsalioCountryCode = "67";
                    break;
                case "ERI":
                    PelsalioCountryCode = "68";
                    break;
                case "EST":
                    PelsalioCountryCode = "69";
                    break;
                case "ETH":
                    PelsalioCountryCode = "70";
                    break;
                case "FLK":
                    PelsalioCountryCode = "71";
                    break;
                case "FRO":
                    PelsalioCountryCode = "72";
                    break;
                case "FJI":
                    PelsalioCountryCode = "73";
                    break;
                case "FIN":
                    PelsalioCountryCode = "74";
                    break;
                case "ATF":
                    PelsalioCountryCode = "75";
                    break;
                case "FRA":
                    PelsalioCountryCode = "76";
                    break;
                case "FXX":
                    PelsalioCountryCode = "77";
                    break;
                case "GUF":
                    PelsalioCountryCode = "78";
                    break;
                case "PYF":
                    PelsalioCountryCode = "79";
                    break;
                case "GAB":
                    PelsalioCountryCode = "80";
                    break;
                case "GMB":
                    PelsalioCountryCode = "81";
                    break;
                case "GEO":
                    PelsalioCountryCode = "82";
                    break;
                case "DEU":
                    PelsalioCountryCode = "83";
                    break;
                case "GHA":
                    PelsalioCountryCode = "84";
                    break;
                case "GIB":
                    PelsalioCountryCode = "85";
                    break;
                case "GRC":
                    PelsalioCountryCode = "86";
                    break;
                case "GRL":
                    PelsalioCountryCode = "87";
                    break;
                case "GRD":
                    PelsalioCountryCode = "88";
                    break;
                case "GLP":
                    PelsalioCountryCode = "89";
                    break;
                case "GUM":
                    PelsalioCountryCode = "90";
                    break;
                case "GTM":
                    PelsalioCountryCode = "91";
                    break;
                case "GIN":
                    PelsalioCountryCode = "92";
                    break;
                case "GNB":
                    PelsalioCountryCode = "93";
                    break;
                case "GUY":
                    PelsalioCountryCode = "94";
                    break;
                case "HTI":
                    PelsalioCountryCode = "95";
                    break;
                case "HMD":
                    PelsalioCountryCode = "96";
                    break;
                case "HND":
                    PelsalioCountryCode = "97";
                    break;
                case "HKG":
                    PelsalioCountryCode = "98";
                    break;
                case "HUN":
                    PelsalioCountryCode = "99";
                    break;
                case "ISL":
                    PelsalioCountryCode = "100";
                    break;
                case "IND":
                    PelsalioCountryCode = "101";
                    break;
                case "IDN":
                    PelsalioCountryCode = "102";
                    break;
                case "IRN":
                    PelsalioCountryCode = "103";
                    break;
                case "IRQ":
                    PelsalioCountryCode = "104";
                    break;
                case "IRL":
                    PelsalioCountryCode = "105";
                    break;
                case "ISR":
                    PelsalioCountryCode = "106";
                    break;
                case "ITA":
                    PelsalioCountryCode = "107";
                    break;
                case "JAM":
                    PelsalioCountryCode = "108";
                    break;
                case "JPN":
                    PelsalioCountryCode = "109";
                    break;
                case "JOR":
                    PelsalioCountryCode = "110";
                    break;
                case "KAZ":
                    PelsalioCountryCode = "111";
                    break;
                case "KEN":
                    PelsalioCountryCode = "112";
                    break;
                case "KIR":
                    PelsalioCountryCode = "113";
                    break;
                case "KWT":
                    PelsalioCountryCode = "114";
                    break;
                case "KGZ":
                    PelsalioCountryCode = "115";
                    break;
                case "LAO":
                    PelsalioCountryCode = "116";
                    break;
                case "LVA":
                    PelsalioCountryCode = "117";
                    break;
                case "LBN":
                    PelsalioCountryCode = "118";
                    break;
                case "LSO":
                    PelsalioCountryCode = "119";
                    break;
                case "LBR":
                    PelsalioCountryCode = "120";
                    break;
                case "LBY":
                    PelsalioCountryCode = "121";
                    break;
                case "LIE":
                    PelsalioCountryCode = "122";
                    break;
                case "LTU":
                    PelsalioCountryCode = "123";
                    break;
                case "LUX":
                    PelsalioCountryCode = "124";
                    break;
                case "MAC":
                    PelsalioCountryCode = "125";
                    break;
                case "MKD":
                    PelsalioCountryCode = "126";
                    break;
                case "MDG":
                    PelsalioCountryCode = "127";
                    break;
                case "MWI":
                    PelsalioCountryCode = "128";
                    break;
                case "MYS":
                    PelsalioCountryCode = "129";
                    break;
                case "MDV":
                    PelsalioCountryCode = "130";
                    break;
                case "MLI":
                    PelsalioCountryCode = "131";
                    break;
                case "MLT":
                    PelsalioCountryCode = "132";
                    break;
                case "MHL":
                    PelsalioCountryCode = "133";
                    break;
                case "MTQ":
                    PelsalioCountryCode = "134";
                    break;
                case "MRT":
                    PelsalioCountryCode = "135";
                    break;
                case "MUS":
                    PelsalioCountryCode = "136";
                    break;
                case "MYT":
                    PelsalioCountryCode = "137";
                    break;
                case "MEX":
                    PelsalioCountryCode = "138";
                    break;
                case "FSM":
                    PelsalioCountryCode = "139";
                    break;
                case "MDA":
                    PelsalioCountryCode = "140";
                    break;
                case "MCO":
                    PelsalioCountryCode = "141";
                    break;
                case "MNG":
                    PelsalioCountryCode = "142";
                    break;
                case "MSR":
                    PelsalioCountryCode = "143";
                    break;
                case "MAR":
                    PelsalioCountryCode = "144";
                    break;
                case "MOZ":
                    PelsalioCountryCode = "145";
                    break;
                case "MMR":
                    PelsalioCountryCode = "146";
                    break;
                case "NAM":
                    PelsalioCountryCode = "147";
                    break;
                case "NRU":
                    PelsalioCountryCode = "148";
                    break;
                case "NPL":
                    PelsalioCountryCode = "149";
                    break;
                case "NLD":
                    PelsalioCountryCode = "150";
                    break;
                case "ANT":
                    PelsalioCountryCode = "151";
                    break;
                case "NCL":
                    PelsalioCountryCode = "152";
                    break;
                case "NZL":
                    PelsalioCountryCode = "153";
                    break;
                case "NIC":
                    PelsalioCountryCode = "154";
                    break;
                case "NER":
                    PelsalioCountryCode = "155";
                    break;
                case "NGA":
                    PelsalioCountryCode = "156";
                    break;
                case "NIU":
                    PelsalioCountryCode = "157";
                    break;
                case "NFK":
                    PelsalioCountryCode = "158";
                    break;
                case "MNP":
                    PelsalioCountryCode = "159";
                    break;
                case "NOR":
                    PelsalioCountryCode = "160";
                    break;
                case "OMN":
                    PelsalioCountryCode = "161";
                    break;
                case "PAK":
                    PelsalioCountryCode = "162";
                    break;
                case "PLW":
                    PelsalioCountryCode = "163";
                    break;
                case "PAN":
                    PelsalioCountryCode = "164";
                    break;
                case "PNG":
                    PelsalioCountryCode = "165";
                    break;
                case "PRY":
                    PelsalioCountryCode = "166";
                    break;
                case "PER":
                    PelsalioCountryCode = "167";
                    break;
                case "PHL":
                    PelsalioCountryCode = "168";
                    break;
                case "PCN":
                    PelsalioCountryCode = "169";
                    break;
                case "POL":
                    PelsalioCountryCode = "170";
                    break;
                case "PRT":
                    PelsalioCountryCode = "171";
                    break;
                case "PRI":
                    PelsalioCountryCode = "172";
                    break;
                case "QAY":
                    PelsalioCountryCode = "173";
                    break;
                case "KOR":
                    PelsalioCountryCode = "174";
                    break;
                case "REU":
                    PelsalioCountryCode = "175";
                    break;
                case "ROM":
                    PelsalioCountryCode = "176";
                    break;
                case "RUS":
                    PelsalioCountryCode = "177";
                    break;
                case "RWA":
                    PelsalioCountryCode = "178";
                    break;
                case "SGS":
                    PelsalioCountryCode = "179";
                    break;
                case "WSM":
                    PelsalioCountryCode = "180";
                    break;
                case "SMR":
                    PelsalioCountryCode = "181";
                    break;
                case "STP":
                    PelsalioCountryCode = "182";
                    break;
                case "SAU":
                    PelsalioCountryCode = "183";
                    break;
                case "SEN":
                    PelsalioCountryCode = "184";
                    break;
                case "SYC":
                    PelsalioCountryCode = "185";
                    break;
                case "SLE":
                    PelsalioCountryCode = "186";
                    break;
                case "SGP":
                    PelsalioCountryCode = "187";
                    break;
                case "SVK":
                    PelsalioCountryCode = "188";
                    break;
                case "SVN":
                    PelsalioCountryCode = "189";
                    break;
                case "SLB":
                    PelsalioCountryCode = "190";
                    break;
                case "SOM":
                    PelsalioCountryCode = "191";
                    break;
                case "ZAF":
                    PelsalioCountryCode = "192";
                    break;
                case "ESP":
                    PelsalioCountryCode = "193";
                    break;
                case "LKA":
                    PelsalioCountryCode = "194";
                    break;
                case "SHN":
                    PelsalioCountryCode = "195";
                    break;
                case "KNA":
                    PelsalioCountryCode = "196";
                    break;
                case "LCA":
                    PelsalioCountryCode = "197";
                    break;
                case "SPM":
                    PelsalioCountryCode = "198";
                    break;
                case "VCT":
                    PelsalioCountryCode = "199";
                    break;
                case "SDN":
                    PelsalioCountryCode = "200";
                    break;
                case "SUR":
                    PelsalioCountryCode = "201";
                    break;
                case "SJM":
                    PelsalioCountryCode = "202";
                    break;
                case "SWZ":
                    PelsalioCountryCode = "203";
                    break;
                case "SWE":
                    PelsalioCountryCode = "204";
                    break;
                case "CHE":
                    PelsalioCountryCode = "205";
                    break;
                case "SYR":
                    PelsalioCountryCode = "206";
                    break;
                case "TWN":
                    PelsalioCountryCode = "207";
                    break;
                case "TJK":
                    PelsalioCountryCode = "208";
                    break;
                case "TZA":
                    PelsalioCountryCode = "209";
                    break;
                case "THA":
                    PelsalioCountryCode = "210";
                    break;
                case "TGO":
                    PelsalioCountryCode = "211";
                    break;
                case "TKL":
                    PelsalioCountryCode = "212";
                    break;
                case "TON":
                    PelsalioCountryCode = "213";
                    break;
                case "TTO":
                    PelsalioCountryCode = "214";
                    break;
                case "TUN":
                    PelsalioCountryCode = "215";
                    break;
                case "TUR":
                    PelsalioCountryCode = "216";
                    break;
                case "TKM":
                    PelsalioCountryCode = "217";
                    break;
                case "TCA":
                    PelsalioCountryCode = "218";
                    break;
                case "TUV":
                    PelsalioCountryCode = "219";
                    break;
                case "UGA":
                    PelsalioCountryCode = "220";
                    break;
                case "UKR":
                    PelsalioCountryCode = "221";
                    break;
                case "ARE":
                    PelsalioCountryCode = "222";
                    break;
                case "GBR":
                    PelsalioCountryCode = "223";
                    break;
                // Worked example: an input of "usa" becomes "USA" after normalisation, lands here
                // and returns "224". The next case, "URY", returns "226", so the returned numbers
                // are not a gap-free sequence and must not be computed from a position in the
                // list.
                case "USA":
                    PelsalioCountryCode = "224";
                    break;
                case "URY":
                    PelsalioCountryCode = "226";
                    break;
                case "UMI":
                    PelsalioCountryCode = "227";
                    break;
                case "VIR":
                    PelsalioCountryCode = "228";
                    break;
                case "UZB":
                    PelsalioCountryCode = "229";
                    break;
                case "VUT":
                    PelsalioCountryCode = "230";
                    break;
                case "VAT":
                    PelsalioCountryCode = "231";
                    break;
                case "VEN":
                    PelsalioCountryCode = "232";
                    break;
                case "VNM":
                    PelsalioCountryCode = "233";
                    break;
                case "WLF":
                    PelsalioCountryCode = "234";
                    break;
                case "ESH":
                    PelsalioCountryCode = "235";
                    break;
                case "YEM":
                    PelsalioCountryCode = "236";
                    break;
                case "YUG":
                    PelsalioCountryCode = "237";
                    break;
                case "ZAR":
                    PelsalioCountryCode = "238";
                    break;
                case "ZMB":
                    PelsalioCountryCode = "239";
                    break;
                case "ZWE":
                    PelsalioCountryCode = "240";
                    break;
                // Reached for any input that does not match a listed code, including an empty or
                // all-space string. In those cases the normalised string would be "" and matches
                // no case.
                default:
                    // Returns the caller's original text, not the trimmed upper-case copy. For
                    // example, " xyz " comes back as " xyz " with its spaces and case intact. An
                    // unknown code is therefore passed through as-is rather than replaced or
                    // rejected.
                    PelsalioCountryCode = orderCountryCode;
                    break;
            }

            // Always a non-null string here. It is either a mapped number such as "1" to "240" or
            // the untouched input from the default branch.
            return PelsalioCountryCode;
        }

        /// <summary>
        /// Renders a value, typically a DateTime read from a database, as text with a four-digit
        /// year, two-digit month and two-digit day joined by hyphens. It takes object so that
        /// values from data readers can be passed without a cast.
        /// </summary>
        public static string pervasiveDate(object databaseDate)
        {
            // The custom format string is applied only when the argument is formattable, as a
            // DateTime is. Other objects, such as a string, are written using their own ToString
            // and the pattern is ignored. A null argument produces an empty string, and so does
            // DBNull.Value, whose ToString returns an empty string. The hyphens are literal
            // characters, so they do not change with the culture's date separator.
            return String.Format("{0:yyyy-MM-dd}", databaseDate);
        }

        /// <summary>
        /// Reports whether the value's text form parses as a whole number or a floating-point
        /// number. Null is deliberately reported as numeric, so callers must handle null themselves
        /// before converting.
        /// </summary>
        public static bool isNumber(object o)
        {
            // These receive the parsed values only because TryParse requires out arguments. The
            // method never reads them; only the true or false result matters.
            int result1 = 0;
            double result2 = 0;

            // Returning true for null means a missing value passes the numeric check. Calling
            // o.ToString() below on null would throw, so this test must stay first.
            if (o == null)
            {
                // Null counts as a valid number for this check.
                return true;
            }
            else if (Int32.TryParse(o.ToString(), out result1))
            {
                // Whole numbers within the Int32 range, such as "42" or "-7", succeed here. The
                // current culture decides which sign and group characters are accepted.
                return true;
            }
            else if (double.TryParse(o.ToString(), out result2))
            {
                // Reached for text that is not a plain Int32, such as "3.5", "1e5" or an integer
                // too large for Int32. Double parsing uses the current culture, so "3.5" parses
                // only where "." is the decimal separator, and a thousands group such as "1,000"
                // is also accepted. Text such as "abc" or "" fails both parses and returns false.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Cuts input to at most length characters and then doubles every single quote, preparing
        /// the text for a single-quoted SQL string literal. Because quotes are doubled after the
        /// cut, the result can be longer than length. For example, "O'Brien" with length 10 gives
        /// "O''Brien", which is 8 characters, and "O'" with length 2 gives "O''", which is 3. A
        /// null input throws. A negative length makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string trimLength(string input, int length)
        {
            // Always overwritten by one of the two branches below before it is used.
            string result = "";

            // Only strings strictly longer than the limit are cut. A string whose length equals
            // the limit is kept whole, and a length of 0 turns any non-empty input into "".
            if (input.Length > length)
            {
                // Keeps the first length characters. For example, "ABCDEFG" with length 4 gives
                // "ABCD".
                result = input.Substring(0, length);
            }
            else
            {
                // The input already fits, so it is kept unchanged apart from the quote doubling
                // below.
                result = input;
            }

            // Each single quote becomes two, which is how standard SQL writes a literal quote
            // inside a quoted string. Doubling after truncation keeps the cut from splitting a
            // doubled pair, at the cost of the length growth noted above.
            return result.Replace("'", "''");
        }

        /// <summary>
        /// Removes single quotes, periods, commas, spaces, slashes, backslashes, parentheses,
        /// ampersands, at signs, hyphens and double quotes, and keeps every other character. For
        /// example, "St. John's (N/A)" becomes "StJohnsNA". Tabs and other whitespace besides the
        /// plain space are kept, and letter case is left as it is. A null input throws on the first
        /// Replace, and an empty string comes back empty.
        /// </summary>
        public static string cleanString(string input)
        {
            // Each Replace returns a new string, so the result is reassigned at every step.
            string output = input;
            // The order of the removals does not change the result, because removing one character
            // never creates another character from the list.
            output = output.Replace("'", "");
            output = output.Replace(".", "");
            output = output.Replace(",", "");
            output = output.Replace(" ", "");
            output = output.Replace("/", "");
            // The verbatim string holds a single backslash character.
            output = output.Replace(@"\", "");
            output = output.Replace("(", "");
            output = output.Replace(")", "");
            output = output.Replace("&", "");
            output = output.Replace("@", "");
            output = output.Replace("-", "");
            // The escaped form holds a single double-quote character.
            output = output.Replace("\"", "");

            // The result is never longer than the input, and it equals the input when none of the
            // listed characters occur.
            return output;
        }        
    }
}
