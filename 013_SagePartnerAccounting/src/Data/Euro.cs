/*
 * Holds a numeric code, a text code, a country, a currency and a Decimal rate as plain properties.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class Euro
    {
        public Int32 Eunumcode { get; set; }
        public String Eucode { get; set; }
        public String Country { get; set; }
        public String Eucurrency { get; set; }
        public Decimal Eurate { get; set; }
    }
}
