/*
 * Shows all reminders in a GridWindow bound to a DataTable that Fill rebuilds from the Reminders
 * store, due ones first and then by due date. The first fill stamps LastReminded on the due ones.
 * Each button runs Act, which reloads the selected reminder by its hidden ReminderID, changes it
 * through the store, and refills the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelmeVia.Kernal.DataLayer.NotifierFunc;

namespace SelmeVia.Kernal.NotifierFunc
{
    /// <summary>
    /// The reminders window: every reminder, the due ones first; the selected one is dismissed,
    /// snoozed for the chosen time or deleted. Showing a due reminder marks it reminded.
    /// </summary>
    [ComVisible(false)]
    public class RemindersWindow : GridWindow
    {
        readonly Reminders reminders;
        readonly ComboBox snoozes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Description", Width = 120 };

        public RemindersWindow(Reminders reminders) : base("Reminders", null)
        {
            this.reminders = reminders;
            // Added before Fill binds the table, so the base's DataBindingComplete handler hides
            // the column on that first binding.
            Hidden.Add("ReminderID");
            AddButton("Delete", delegate { Act(remind => reminders.DeleteReminder(remind.ReminderID)); });
            AddButton("Dismiss", delegate { Act(remind => { remind.Dismissed = true; reminders.UpdateReminder(remind); }); });
            AddButton("Snooze", delegate { Act(remind => { remind.Snooze = (Snooze)snoozes.SelectedItem; remind.LastReminded = DateTime.Now; reminders.UpdateReminder(remind); }); });
            Buttons.Controls.Add(snoozes);
            snoozes.Items.AddRange(reminders.GetAllReminderSnoozes());
            // Preselects the first snooze so the Snooze button has a choice to apply.
            if (snoozes.Items.Count > 0) snoozes.SelectedIndex = 0;
            Fill(true);
        }

        void Act(Action<Reminder> action)
        {
            // Rows bound from a DataTable come back as DataRowView, so no selection or any other
            // item ends the action.
            DataRowView row = Selected as DataRowView;
            if (row == null) return;
            // Reloads the reminder from the store rather than building one from the grid row.
            action(reminders.GetReminder(row["ReminderID"]));
            Fill(false);
        }

        static Dictionary<int, string> Names(Enum enu)
        {
            return DataUtility.GetEnumValuesAndNames<Reminders.EnumClass>(enu).ToDictionary(e => e.Value, e => e.Name);
        }

        void Fill(bool markShown)
        {
            Dictionary<int, string> priorities = Names(default(Reminders.Priority)), statuses = Names(default(Reminders.Status));
            HashSet<string> due = new HashSet<string>(reminders.GetAllDueReminders(true).Select(remind => remind.ReminderID));
            DataTable table = new DataTable("tblReminders");
            foreach (string column in new[] { "ReminderID", "Due", "Subject", "DueDate", "Category", "Priority", "Status", "CompanyID", "EmployeeID", "Dismissed" })
                table.Columns.Add(column, column == "Due" || column == "Dismissed" ? typeof(bool) : column == "DueDate" ? typeof(DateTime) : typeof(string));
            // Descending on a bool puts true first. E.g. A due on the 5th, B not due on the 1st
            // and C due on the 3rd list as C, A, B.
            foreach (Reminder remind in reminders.GetAllReminders(false).OrderByDescending(remind => due.Contains(remind.ReminderID)).ThenBy(remind => remind.DueDate))
            {
                string priority, status;
                priorities.TryGetValue((int)remind.Priority, out priority);
                statuses.TryGetValue((int)remind.Status, out status);
                table.Rows.Add(remind.ReminderID, due.Contains(remind.ReminderID), remind.Subject, remind.DueDate, remind.Category == null ? null : remind.Category.CategoryName,
                    priority, status, remind.CompanyID, remind.EmployeeID, remind.Dismissed);
                // Only the constructor's fill stamps LastReminded, so refills after Delete,
                // Dismiss or Snooze don't stamp the due ones again.
                if (markShown && due.Contains(remind.ReminderID))
                {
                    remind.LastReminded = DateTime.Now;
                    reminders.UpdateReminder(remind);
                }
            }
            Grid.DataSource = table;
        }
    }
}
