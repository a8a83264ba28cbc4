/*
 * Pairs a String code with a String description. Both are null until set.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class GAAP
    {
        public String Code { get; set; }
        public String Description { get; set; }
    }
}
