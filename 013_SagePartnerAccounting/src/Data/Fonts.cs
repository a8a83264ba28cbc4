/*
 * Holds a user's printer and font settings as plain properties. The style switches are Int32, so
 * nothing limits them to 0 or 1.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class Fonts
    {
        public Int32 Userid { get; set; }
        public Int32 Fonttype { get; set; }
        public String Printername { get; set; }
        public String Reportfont { get; set; }
        public Int32 Reportsize { get; set; }
        public Int32 Reportbold { get; set; }
        public Int32 Landscape { get; set; }
        public Int32 Reportunderline { get; set; }
        public Int32 Reportitalic { get; set; }
        public String Headerfont { get; set; }
        /// <summary>
        /// Decimal, unlike the Int32 Reportsize, so a header size of 10.5 is kept while report
        /// sizes hold whole numbers only.
        /// </summary>
        public Decimal Headersize { get; set; }
        public Int32 Headerbold { get; set; }
        public Int32 Headerstrike { get; set; }
        public Int32 Headerunderline { get; set; }
        public Int32 Headeritalic { get; set; }
        public Int32 Headerusebold { get; set; }
    }
}
