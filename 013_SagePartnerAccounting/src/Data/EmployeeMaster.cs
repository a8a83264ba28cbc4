/*
 * Holds four String fields for one employee. Blocked is text rather than Boolean and defaults to
 * null.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class EmployeeMaster
    {
        public String Employeecode { get; set; }
        public String Employeedesc { get; set; }
        public String Picture { get; set; }
        public String Blocked { get; set; }
    }
}
