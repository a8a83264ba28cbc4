/*
 * Holds one tax period as public properties: a long id, a period code, start, end and submit
 * dates, a submit reference and user, and integer start and end period numbers.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class TaxPeriods
    {
        public long Taxperiodid { get; set; }
        public string Periodcode { get; set; }
        public DateTime Startdate { get; set; }
        public DateTime Enddate { get; set; }
        public DateTime Submitdate { get; set; }
        public string Submitref { get; set; }
        public int Submituserid { get; set; }
        public int Startperiod { get; set; }
        public int Endperiod { get; set; }
        public string Spare { get; set; }
    }
}
