/*
 * Stores a document type and number, a description, five address lines and export fields. Exported
 * is a String while Exportnum is an Int32, so the two are read differently.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class HistoryTax
    {
        public Int32 Documenttype { get; set; }
        public String Documentnumber { get; set; }
        public String Description { get; set; }
        public String Address01 { get; set; }
        public String Address02 { get; set; }
        public String Address03 { get; set; }
        public String Address04 { get; set; }
        public String Address05 { get; set; }
        public String Exemptref { get; set; }
        public String Exported { get; set; }
        public String Exportref { get; set; }
        public Int32 Exportnum { get; set; }
    }
}
