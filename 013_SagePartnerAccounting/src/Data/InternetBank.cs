/*
 * Describes one account by number, branch, type and ledger code. Its five switches are Int32, not
 * Boolean, so any integer can be stored.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class InternetBank
    {
        public String Accountno { get; set; }
        public String Branchcode { get; set; }
        public String Accounttype { get; set; }
        public Int32 Active { get; set; }
        public String Glacccode { get; set; }
        public Int32 Statements { get; set; }
        public Int32 Transferto { get; set; }
        public Int32 Transferfrom { get; set; }
        public Int32 Allowpayments { get; set; }
    }
}
