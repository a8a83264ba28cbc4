/*
 * Declares the COM-visible shape of a reminder: its ID, company and employee, its category and
 * snooze both as IDs and as objects, the subject and its dates, status, priority and occurrence,
 * progress, and dismissal state. Clone returns object.
 */
using Newtonsoft.Json;
using SelmeVia.Kernal.NotifierFunc;
using System.Runtime.InteropServices;
using System;
using static SelmeVia.Kernal.NotifierFunc.Reminders;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// The interface through which COM clients reach Reminder.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IReminder
    {
        string ReminderID { get; set; }
        string CompanyID { get; set; }
        string EmployeeID { get; set; }
        string CategoryID { get; set; }
        string SnoozeID { get; set; }
        Category Category { get; set; }
        Snooze Snooze { get; set; }
        string Subject { get; set; }
        DateTime DueDate { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        /// <summary>
        /// RunsInNextMinutes and RunsInNextTimeSpan are read-only, so COM clients cannot set them.
        /// </summary>
        double RunsInNextMinutes { get; }
        TimeSpan RunsInNextTimeSpan { get; }
        /// <summary>
        /// The using static of Reminders lets its nested types be named here without a qualifier.
        /// </summary>
        Status Status { get; set; }
        Priority Priority { get; set; }
        OccurenceType Occurrence { get; set; }
        short Complete { get; set; }
        string Description { get; set; }
        DateTime LastReminded { get; set; }
        bool Dismissed { get; set; }
        string Link { get; set; }
        DateTime SyncDateCreated { get; set; }
        object Clone();
    }
}
