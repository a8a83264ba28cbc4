/*
 * Works through Reminders on the test's data folder. Categories are added once per name, and
 * reminders are read back with their category and found by company, employee and due state.
 * Deletes return the number of rows removed. IsDue is also checked directly with a snooze and a
 * given time, and the status enum's names and values are read through DataUtility.
 */
using System;
using System.Linq;
using SelmeVia.Kernal;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using SelmeVia.Kernal.NotifierFunc;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalRemindersTests : LocalDataFolder
    {
        readonly Reminders reminders = new Reminders();

        [Fact]
        public void RemindersAreKeptFoundDueAndDeleted()
        {
            Category payroll = reminders.AddCategory("Payroll");
            Category tax = reminders.AddCategory(new Category { CategoryName = "Tax", Static = true });
            // Adding a name that already exists returns the stored category rather than a second
            // one.
            Assert.Equal(payroll.CategoryID, reminders.AddCategory("Payroll").CategoryID);
            Assert.Equal(new[] { "Payroll", "Tax" }, reminders.GetAllReminderCategories().Select(c => c.CategoryName));
            Assert.Equal("Tax", Assert.Single(reminders.GetAllStaticCategories()).CategoryName);

            DateTime now = DateTime.Now;
            Reminder vat = reminders.AddReminder(new Reminder { Subject = "VAT", Category = tax, CompanyID = "C1", DueDate = now.AddDays(-1), Priority = Reminders.Priority.Low, Status = Reminders.Status.Not_Started });
            Reminder payslips = reminders.AddReminder(new Reminder { Subject = "Payslips", CategoryID = payroll.CategoryID, CompanyID = "C1", EmployeeID = "E1", DueDate = now.AddMinutes(-5), Priority = Reminders.Priority.High, Status = Reminders.Status.In_Progress });
            reminders.AddReminder(new Reminder { Subject = "Leave", CategoryID = payroll.CategoryID, CompanyID = "C2", EmployeeID = "E2", DueDate = now.AddHours(1), Priority = Reminders.Priority.Medium, Status = Reminders.Status.Not_Started });

            Reminder read = reminders.GetReminder(payslips.ReminderID);
            Assert.Equal("Payroll", read.Category.CategoryName);
            Assert.Equal(Reminders.Priority.High, read.Priority);
            Assert.Equal(Reminders.Status.In_Progress, read.Status);
            // The list leaves Category unset, even for VAT, which was added with one, while
            // GetReminder fills it.
            Assert.Null(reminders.GetAllReminders(true)[0].Category);
            Assert.Equal(new[] { "VAT", "Payslips" }, reminders.GetAllRemindersByCompanyID("C1", true).Select(r => r.Subject));
            Assert.Equal("Leave", Assert.Single(reminders.GetAllRemindersByEmployeeID("E2", true)).Subject);
            Assert.Equal("Payslips", reminders.GetReminderByOne("C1", null, payroll.CategoryID, true).Subject);
            // Only the two reminders past their DueDate are due; Leave, due in an hour, is not.
            Assert.Equal(new[] { "VAT", "Payslips" }, reminders.GetAllDueReminders(true).Select(r => r.Subject));
            Assert.Equal(2, reminders.DueRemindersCount);
            // Of the two due reminders it returns Payslips, the High priority one, though VAT is
            // due earlier.
            Assert.Equal("Payslips", reminders.GetReminderToShow(true).Subject);

            vat.Status = Reminders.Status.Completed;
            reminders.UpdateReminder(vat);
            // Once updated to Completed, VAT is no longer due.
            Assert.Equal("Payslips", Assert.Single(reminders.GetAllDueReminders(true)).Subject);

            Assert.Equal(1, reminders.DeleteReminder(vat.ReminderID));
            // Deleting an id that is already gone returns 0 rather than throwing.
            Assert.Equal(0, reminders.DeleteReminder(vat.ReminderID));
            Assert.Equal(1, reminders.DeleteAllEmployeeReminders("E2"));
            Assert.Equal(1, reminders.DeleteAllCompanyReminders("C1"));
            Assert.Empty(reminders.GetAllReminders(true));
        }

        [Fact]
        public void SnoozedReminderIsDueAgainAfterItsSnoozeTime()
        {
            Snooze tenMinutes = reminders.GetSnoozeByMin(10);
            // Snooze lengths in minutes, in the order stored.
            Assert.Equal(new[] { 5, 10, 15, 30, 60, 240, 1440 }, reminders.GetAllReminderSnoozes().Select(s => s.Min));
            DateTime now = DateTime.Now;
            Reminder remind = new Reminder { DueDate = now.AddHours(-1), LastReminded = now.AddMinutes(-3), Status = Reminders.Status.Not_Started };
            // Worked case: last reminded 3 minutes ago. With no snooze it is due at once. With a
            // 10-minute snooze it is not due, and 7 minutes later (3 + 7 = 10) it is.
            Assert.True(Reminders.IsDue(remind, null, now));
            Assert.False(Reminders.IsDue(remind, tenMinutes, now));
            Assert.True(Reminders.IsDue(remind, tenMinutes, now.AddMinutes(7)));
            // A reminder not yet past its DueDate is not due, and a dismissed one is not due even
            // when overdue.
            Assert.False(Reminders.IsDue(new Reminder { DueDate = now.AddMinutes(1) }, null, now));
            remind.Dismissed = true;
            Assert.False(Reminders.IsDue(remind, null, now));
        }

        [Fact]
        public void EnumNamesComeFromTheirMembers()
        {
            var statuses = DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(Reminders.Status.Completed);
            // Values 1 to 4, with names read back with spaces where the members have underscores,
            // such as In_Progress as In Progress.
            Assert.Equal(new[] { 1, 2, 3, 4 }, statuses.Select(e => e.Value));
            Assert.Equal(new[] { "Not Started", "In Progress", "Completed", "Deferred" }, statuses.Select(e => e.Name));
        }
    }
}
