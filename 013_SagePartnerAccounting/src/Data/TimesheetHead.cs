/*
 * Holds a timesheet number and an employee code as two strings.
 */
namespace Sage.PartnerAccounting.Data
{
    public class TimesheetHead
    {
        public string Timesheetno { get; set; }
        public string Employeecode { get; set; }
    }
}
