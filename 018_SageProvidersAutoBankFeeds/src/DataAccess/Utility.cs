/*
 * Offers two string checks: one for address-like text and one for digit-only text.
 */
using System.Text.RegularExpressions;

namespace Sage.Providers.AutoBankFeeds.DataAccess
{
    class Utility
    {
        public static bool IsEmailAddress(string Email)
        {
            return Regex.IsMatch(Email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.IgnoreCase);
        }

        public static bool IsNumeric(string ValueStr)
        {
            if (ValueStr == null)
            {
                return false;
            }
            else if (ValueStr == "")
            {
                return false;
            }
            else
            {
                char[] charArry = ValueStr.ToCharArray();
                foreach (char c in charArry)
                {
                    // char.IsNumber also accepts other Unicode numerals such as superscript
                    // digits, while signs and decimal points fail, so "0123" passes but "-1" and
                    // "1.5" do not.
                    if (!char.IsNumber(c)) { return false; }
                }
                return true;
            }
        }
    }
}
