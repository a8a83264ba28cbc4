/*
 * Records one tax transaction line as plain public properties, with decimal amounts, a date, a
 * reference, an account and several integer codes.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class TaxTransactions
    {
        public long Taxtrnid { get; set; }
        /// <summary>
        /// Taxperiodid is an int here, while TaxPeriods declares its Taxperiodid as long, so
        /// copying a value from there needs an explicit cast.
        /// </summary>
        public int Taxperiodid { get; set; }
        public int Autonumber { get; set; }
        public int Boxno { get; set; }
        public int Entrytype { get; set; }
        public int Taxtype { get; set; }
        public string GDC { get; set; }
        public DateTime Ddate { get; set; }
        public string Ref { get; set; }
        public string Accnumber { get; set; }
        public decimal Amount { get; set; }
        public decimal Taxamt { get; set; }
        public string Description { get; set; }
        public int Reconflag { get; set; }
        public string Paybased { get; set; }
        public string Discflag { get; set; }
        public int Finperiod { get; set; }
    }
}
