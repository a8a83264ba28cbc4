/*
 * Links two Int32 user ids with a Boolean Linked flag, which is false by default.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class JumpUserAccess
    {
        public Int32 Userid { get; set; }
        public Int32 Jumptouser { get; set; }
        public Boolean Linked { get; set; }
    }
}
