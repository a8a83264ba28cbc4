/*
 * Carries one timesheet line that shares Timesheetno and Employeecode with TimesheetHead and adds
 * a Lineno, activity details, and decimal units, rates and amounts.
 */
using System;

namespace Sage.PartnerAccounting.Data
{
    public class TimesheetLines
    {
        public string Timesheetno { get; set; }
        public string Employeecode { get; set; }
        public int Lineno { get; set; }
        public string Invoiceno { get; set; }
        public DateTime Activitydate { get; set; }
        public string Customercode { get; set; }
        public string Costcode { get; set; }
        public string Activitycode { get; set; }
        public string Storecode { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// All quantities and money values are decimal, so base-ten values such as 0.25 units are
        /// held exactly, and nothing here multiplies units by rate to produce Amount.
        /// </summary>
        public decimal Unitsworked { get; set; }
        public decimal Unitscharged { get; set; }
        public int Taxtype { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
        public decimal Defaultrate { get; set; }
        public decimal Exchangerate { get; set; }
        public decimal Currenyamount { get; set; }
    }
}
