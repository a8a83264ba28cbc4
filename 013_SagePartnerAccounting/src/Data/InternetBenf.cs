/*
 * Holds one record of eight String fields, all null until set. The key is spelled ID here, unlike
 * Id in CustSuppParameters.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class InternetBenf
    {
        public String ID { get; set; }
        public String Benftype { get; set; }
        public String Accnumber { get; set; }
        public String Name { get; set; }
        public String Bankacc { get; set; }
        public String Branchcode { get; set; }
        public String Ourtrnref { get; set; }
        public String Benfref { get; set; }
    }
}
