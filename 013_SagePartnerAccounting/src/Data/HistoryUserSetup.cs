/*
 * Holds seven String descriptions and seven Int32 options for one user, lined up by the suffixes
 * 01 to 07.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class HistoryUserSetup
    {
        /// <summary>
        /// Declared as String here, while Fonts and JumpUserAccess declare Userid as Int32.
        /// Comparing ids across these classes needs an explicit conversion.
        /// </summary>
        public String Userid { get; set; }
        public String Userdescription01 { get; set; }
        public String Userdescription02 { get; set; }
        public String Userdescription03 { get; set; }
        public String Userdescription04 { get; set; }
        public String Userdescription05 { get; set; }
        public String Userdescription06 { get; set; }
        public String Userdescription07 { get; set; }
        public Int32 Useroption01 { get; set; }
        public Int32 Useroption02 { get; set; }
        public Int32 Useroption03 { get; set; }
        public Int32 Useroption04 { get; set; }
        public Int32 Useroption05 { get; set; }
        public Int32 Useroption06 { get; set; }
        public Int32 Useroption07 { get; set; }
    }
}
