/*
 * Pairs an employee code and an activity code with a Decimal rate, and nothing else.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class EmployeeActivities
    {
        public String Employeecode { get; set; }
        public String Activitycode { get; set; }
        public Decimal Rate { get; set; }
    }
}
