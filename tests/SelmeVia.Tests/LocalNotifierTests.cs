/*
 * Runs the notifier on the test's data folder. With reminders enabled and one reminder five
 * minutes overdue, starting the notifier must show that reminder, which stamps its LastReminded,
 * and stopping it must leave no running instance. A second test registers start-up for the current
 * user and then removes it.
 */
using System;
using System.Threading;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using SelmeVia.Kernal.NotifierFunc;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalNotifierTests : LocalDataFolder
    {
        [Fact]
        public void NotifierStartsShowsTheDueReminderAndEndsWhenAsked()
        {
            Settings settings = new Settings();
            SettingsDefinition current = settings.CurrentUserSettings;
            current.EnableReminders = true;
            settings.UpdateUserSettings(current);
            Reminders reminders = new Reminders();
            Reminder due = reminders.AddReminder(new Reminder { Subject = "Submit EMP201", CompanyID = "C1", DueDate = DateTime.Now.AddMinutes(-5) });

            // Taken a second before the start, so a stamp written once the notifier runs compares
            // as later.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Notifier notifier = new Notifier();
            // The notifier reads its data directory from the registry value the base class wrote.
            Assert.Equal(Folder, notifier.DataDirectory);
            Assert.Equal(Notifier.StartStatus.Started, notifier.RunNotifier());
            // The reminders window, open while the reminder is due, marks it reminded.
            for (int i = 0; i < 100 && reminders.GetReminder(due.ReminderID).LastReminded < start; i++) Thread.Sleep(100);
            // The loop above polls up to 100 times at 100 ms, about 10 seconds, for the stamp
            // before this check.
            Assert.True(reminders.GetReminder(due.ReminderID).LastReminded >= start);
            Assert.Equal(Notifier.StartStatus.Stopped, notifier.StopNotifier());
            Assert.False(notifier.IsRunningInstance());
        }

        [Fact]
        public void NotifierRegistersForStartUp()
        {
            Notifier notifier = new Notifier();
            // Each register and unregister call reports success, and the registration check then
            // follows it.
            Assert.True(notifier.RegisterForStartUp(Notifier.AutoRunFor.CurrentUser));
            Assert.True(notifier.IsStartUpShellRegistered(Notifier.AutoRunFor.CurrentUser));
            Assert.True(notifier.UnRegisterFromStartUp());
            Assert.False(notifier.IsStartUpShellRegistered(Notifier.AutoRunFor.CurrentUser));
        }
    }
}
