/*
 * Declares the reminder contract: categories and reminders are added, read, updated and deleted,
 * snoozes are only read, and there are due-reminder queries and two window-showing entry points.
 * Both AddCategory overloads and AddReminder return a Category or Reminder, so the caller gets an
 * object back from the add. Delete methods return an int. Single IDs are passed as object, while
 * bulk deletes are scoped by a company or employee ID string.
 */
using SelmeVia.Kernal.DataLayer.NotifierFunc;

namespace SelmeVia.Kernal.NotifierFunc
{
    public interface IReminders
    {
        Category AddCategory(string CategoryName);
        Category AddCategory(Category categ);
        Reminder AddReminder(Reminder remind);
        string CreateNewGuid();

        int DeleteCategory(object CategoryID);
        int DeleteReminder(object ReminderID);
        int DeleteAllCompanyReminders(string CompanyID);
        int DeleteAllEmployeeReminders(string EmployeeID);
        
        /// <summary>
        /// The same NullCategoriesANDSnoozes flag is taken by seven reminder queries, so a change
        /// to its meaning reaches all of them.
        /// </summary>
        Reminder[] GetAllDueReminders(bool NullCategoriesANDSnoozes);
        
        Category[] GetAllReminderCategories();
        Category[] GetAllStaticCategories();
        Reminder[] GetAllReminders(bool NullCategoriesANDSnoozes);
        Reminder[] GetAllRemindersByCompanyID(string CompanyID, bool NullCategoriesANDSnoozes);
        Reminder[] GetAllRemindersByEmployeeID(string EmployeeID, bool NullCategoriesANDSnoozes);
        /// <summary>
        /// GetReminderByOne and GetRemindersPerCategory take the same three IDs and flag; the first
        /// returns one Reminder, the second an array.
        /// </summary>
        Reminder GetReminderByOne(string CompanyID, string EmployeeID, string CategoryID, bool NullCategoriesANDSnoozes);
        Reminder[] GetRemindersPerCategory(string CompanyID, string EmployeeID, string CategoryID, bool NullCategoriesANDSnoozes);
        Snooze[] GetAllReminderSnoozes();
        Category GetCategory(object CategoryID);
        Category GetCategoryByName(string CategoryName);
        int DueRemindersCount { get; }
        Reminder GetReminder(object ReminderID);
        Reminder GetReminderToShow(bool NullCategoriesANDSnoozes);
        Snooze GetSnooze(object SnoozeID);

        void UpdateCategory(Category cat);
        void UpdateReminder(Reminder remind);

        void ShowRemindersWindow();
        void ShowStaticCategoriesWindow();
    }
}
