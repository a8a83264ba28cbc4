/*
 * Stores per-document user-defined text, dates and export fields as plain properties.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class HistoryUserDesc
    {
        public Int32 Documenttype { get; set; }
        public String Documentnumber { get; set; }
        public Int32 Pperiod { get; set; }
        public String Userdef01 { get; set; }
        public String Userdef02 { get; set; }
        public String Userdef03 { get; set; }
        /// <summary>
        /// DateTime is a non-nullable struct, so an unset date reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime Userdefdate01 { get; set; }
        public DateTime Userdefdate02 { get; set; }
        public DateTime Userdefdate03 { get; set; }
        public String Spare { get; set; }
        public String Exported { get; set; }
        public String Exportref { get; set; }
        public Int32 Exportnum { get; set; }
    }
}
