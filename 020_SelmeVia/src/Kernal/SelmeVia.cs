/*
 * Keeps reminders with their categories and snoozes, the single settings row and stored payments
 * in a local VistaDB database, and lets COM clients reach them and control a separate notifier
 * program through interfaces, since the exposed classes generate no class interface. Reminder and
 * payment rows go through static LocalTable instances shared by every object, while settings are
 * read over a connection from Globals and cached in one static field. Reminder reads pass name and
 * value pairs through SelectReminders, which builds a parameterized filter, sorts by due date and
 * can attach each reminder's category and snooze. Due reminders are picked by IsDue against
 * snoozes loaded once per call. The notifier's state is learned by sending it messages through
 * RemoteCom and polling until it answers or goes quiet, and verification results and checks come
 * from GLClass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using VistaDB;
using VistaDB.DDA;
using VistaDB.Provider;

namespace SelmeVia.Kernal
{
    namespace NotifierFunc
    {
        /// <summary>
        /// Every instance shares the static tables below, so reminders saved through one instance
        /// are seen through all others; COM clients reach the class only through IReminders because
        /// no class interface is generated.
        /// </summary>
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.ComVisible(true)]
        public class Reminders : SelmeVia.Kernal.NotifierFunc.IReminders
        {
            /// <summary>
            /// The snoozes a new database starts with.
            /// </summary>
            static readonly int[] DefaultSnoozeMinutes = { 5, 10, 15, 30, 60, 240, 1440 };

            /// <summary>
            /// The local tables; a reminder keeps its category and snooze by their ids.
            /// </summary>
            static readonly LocalTable<SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder> RemindersTable = new LocalTable<SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder>("tblReminders", "ReminderID");
            /// <summary>
            /// Unlike the snoozes table, this table gets no seed rows, so categories exist only
            /// once something saves them.
            /// </summary>
            static readonly LocalTable<SelmeVia.Kernal.DataLayer.NotifierFunc.Category> CategoriesTable = new LocalTable<SelmeVia.Kernal.DataLayer.NotifierFunc.Category>("tblCategories", "CategoryID");
            /// <summary>
            /// Each default becomes a seed snooze with a fresh Guid id, made when the class's
            /// statics initialize, and its description is built from the minutes: 5 gives "5
            /// minutes", 60 gives "1 hour" (singular only at exactly 60), 240 gives "4 hours" by
            /// integer division, and 1440 gives "1 day".
            /// </summary>
            static readonly LocalTable<SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze> SnoozesTable = new LocalTable<SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze>("tblSnoozes", "SnoozeID", DefaultSnoozeMinutes.Select(minutes => new SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze { SnoozeID = Guid.NewGuid().ToString(), Min = minutes,
                Description = minutes < 60 ? minutes + " minutes" : minutes < 1440 ? minutes / 60 + (minutes == 60 ? " hour" : " hours") : minutes / 1440 + " day" }).ToArray());

            /// <summary>
            /// The reminders whose columns equal the values (a null value matches any), by due date;
            /// with their category and snooze unless NullCategoriesANDSnoozes.
            /// </summary>
            SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] SelectReminders(bool NullCategoriesANDSnoozes, params object[] nameValues)
            {
                // nameValues holds column name and value pairs, so its length must be even: with
                // an odd length, nameValues[i + 1] throws on the last name.
                List<string> conditions = new List<string>();
                List<object> values = new List<object>();
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    // A null value adds no condition at all, which is how GetRemindersPerCategory
                    // lets a null key match any row.
                    if (nameValues[i + 1] == null) continue;
                    // Parameter numbers follow values.Count, not i, so skipped pairs leave no
                    // gaps: CompanyID "c", EmployeeID null and CategoryID "k" give "[CompanyID] =
                    // @p0 AND [CategoryID] = @p1" with values c and k. Column names go into the
                    // SQL text as given, so only column names written in code belong here.
                    conditions.Add("[" + nameValues[i] + "] = @p" + values.Count);
                    values.Add(nameValues[i + 1]);
                }
                // With no conditions a null filter is passed; rows are sorted by DueDate in memory
                // after they are read.
                List<SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder> reminders = RemindersTable.Select(conditions.Count == 0 ? null : string.Join(" AND ", conditions), values.ToArray()).OrderBy(remind => remind.DueDate).ToList();
                // Loading costs two queries per reminder, one for the category and one for the
                // snooze, so callers that only count or test reminders pass true to skip them.
                if (!NullCategoriesANDSnoozes)
                {
                    foreach (SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder remind in reminders)
                    {
                        // GetCategory and GetSnooze return null for a null id, and can find no row
                        // for an id not stored, so a reminder can come back with its id set but no
                        // object attached.
                        remind.Category = GetCategory(remind.CategoryID);
                        remind.Snooze = GetSnooze(remind.SnoozeID);
                    }
                }
                return reminders.ToArray();
            }

            /// <summary>
            /// A reminder is due once its due date has passed, unless it is dismissed or completed;
            /// a snoozed one (shown, then given a snooze) again once its snooze time after it was
            /// last shown has passed.
            /// </summary>
            public static bool IsDue(SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder remind, SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze snooze, DateTime now)
            {
                // Dismissed or completed reminders are never due, whatever their dates or snooze.
                if (remind.Dismissed || remind.Status == Status.Completed) return false;
                DateTime next = remind.DueDate;
                // The later of the due date and the last-shown time plus the snooze wins: due
                // 9:00, last shown 9:05 and a 10-minute snooze give 9:15, so at 9:10 it is not
                // due; last shown at 8:30 with the same snooze gives 8:40, which is earlier, so
                // 9:00 stands.
                if (snooze != null && remind.LastReminded.AddMinutes(snooze.Min) > next) next = remind.LastReminded.AddMinutes(snooze.Min);
                // A due moment equal to now counts as due.
                return next <= now;
            }

            public string CreateNewGuid()
            {
                // Ids are Guid strings in the default hyphenated form; both Add methods of this
                // class use this when an object has no id.
                return Guid.NewGuid().ToString();
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category AddCategory(string CategoryName)
            {
                // Goes through the object overload, so an existing category of the same name is
                // returned instead of a new one being made.
                return AddCategory(new SelmeVia.Kernal.DataLayer.NotifierFunc.Category { CategoryName = CategoryName });
            }

            /// <summary>
            /// Adds the category with a new id when it has none; a category of the same name is
            /// not added twice, the one stored is returned instead.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category AddCategory(SelmeVia.Kernal.DataLayer.NotifierFunc.Category categ)
            {
                // The name is looked up before the id is examined, so a stored category of that
                // name wins even when categ carries a different id; a null name finds nothing, and
                // the category is then always saved.
                SelmeVia.Kernal.DataLayer.NotifierFunc.Category stored = GetCategoryByName(categ.CategoryName);
                if (stored != null) return stored;
                // An id already set is kept, so callers can choose ids ahead of time.
                if (string.IsNullOrEmpty(categ.CategoryID)) categ.CategoryID = CreateNewGuid();
                CategoriesTable.Save(categ);
                return categ;
            }

            /// <summary>
            /// Adds the reminder with a new id when it has none; a category or snooze it carries
            /// gives its id.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder AddReminder(SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder remind)
            {
                // The id is fixed before saving, and the object returned is the one passed in, now
                // carrying that id.
                if (string.IsNullOrEmpty(remind.ReminderID)) remind.ReminderID = CreateNewGuid();
                // The category goes through AddCategory, so it may be created here; when one of
                // that name exists already, its stored id replaces the one the caller gave.
                if (remind.Category != null) remind.CategoryID = AddCategory(remind.Category).CategoryID;
                // Only the snooze's id is taken and the snooze itself is not saved, so it must
                // already be in the snoozes table for GetSnooze to find it later.
                if (remind.Snooze != null) remind.SnoozeID = remind.Snooze.SnoozeID;
                RemindersTable.Save(remind);
                return remind;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category GetCategory(object CategoryID)
            {
                // A null id gives null without a query; any other object is compared by its
                // ToString text.
                if (CategoryID == null) return null;
                return CategoriesTable.Select("[CategoryID] = @p0", CategoryID.ToString()).FirstOrDefault();
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category GetCategoryByName(string CategoryName)
            {
                if (CategoryName == null) return null;
                // AddCategory relies on this lookup, an exact equality in the query, to avoid a
                // second category of the same name.
                return CategoriesTable.Select("[CategoryName] = @p0", CategoryName).FirstOrDefault();
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze GetSnooze(object SnoozeID)
            {
                if (SnoozeID == null) return null;
                // Same null and ToString handling as GetCategory.
                return SnoozesTable.Select("[SnoozeID] = @p0", SnoozeID.ToString()).FirstOrDefault();
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze GetSnoozeByMin(int minutes)
            {
                // If several snoozes have the same minutes, the first one Select returns is used.
                return SnoozesTable.Select("[Min] = @p0", minutes).FirstOrDefault();
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder GetReminder(object ReminderID)
            {
                if (ReminderID == null) return null;
                // Unlike GetCategory, this also attaches the reminder's category and snooze,
                // because false is passed.
                return SelectReminders(false, "ReminderID", ReminderID.ToString()).FirstOrDefault();
            }

            /// <summary>
            /// The count of reminders deleted, 0 when there was none of the id.
            /// </summary>
            public int DeleteReminder(object ReminderID)
            {
                // A null id is passed as a null parameter instead of being skipped, so the filter
                // is still applied.
                return RemindersTable.Delete("[ReminderID] = @p0", ReminderID == null ? null : ReminderID.ToString());
            }

            public int DeleteAllCompanyReminders(string CompanyID)
            {
                // Removes every reminder of the company in one statement and returns what Delete
                // reports, as DeleteReminder does.
                return RemindersTable.Delete("[CompanyID] = @p0", CompanyID);
            }

            public int DeleteAllEmployeeReminders(string EmployeeID)
            {
                return RemindersTable.Delete("[EmployeeID] = @p0", EmployeeID);
            }

            public int DeleteCategory(object CategoryID)
            {
                // Reminders that still hold this CategoryID are left unchanged, and GetCategory
                // then finds nothing for them.
                return CategoriesTable.Delete("[CategoryID] = @p0", CategoryID == null ? null : CategoryID.ToString());
            }

            public void UpdateReminder(SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder remind)
            {
                // Unlike AddReminder, the category is not added: its id is copied as it stands,
                // even if that category was never stored.
                if (remind.Category != null) remind.CategoryID = remind.Category.CategoryID;
                if (remind.Snooze != null) remind.SnoozeID = remind.Snooze.SnoozeID;
                RemindersTable.Save(remind);
            }

            public void UpdateCategory(SelmeVia.Kernal.DataLayer.NotifierFunc.Category cat)
            {
                // Unlike AddCategory, no name check is made here, so a rename can leave two
                // categories with one name.
                CategoriesTable.Save(cat);
            }

            /// <summary>
            /// Every array-returning method here returns an empty array when nothing matches.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetAllReminders(bool NullCategoriesANDSnoozes)
            {
                // No pairs are passed, so SelectReminders sends a null filter.
                return SelectReminders(NullCategoriesANDSnoozes);
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetAllRemindersByCompanyID(string CompanyID, bool NullCategoriesANDSnoozes)
            {
                return SelectReminders(NullCategoriesANDSnoozes, "CompanyID", CompanyID);
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetAllRemindersByEmployeeID(string EmployeeID, bool NullCategoriesANDSnoozes)
            {
                return SelectReminders(NullCategoriesANDSnoozes, "EmployeeID", EmployeeID);
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder GetReminderByOne(string CompanyID, string EmployeeID, string CategoryID, bool NullCategoriesANDSnoozes)
            {
                // Takes the first match, and SelectReminders sorts by due date, so this is the
                // earliest due; null when nothing matches.
                return GetRemindersPerCategory(CompanyID, EmployeeID, CategoryID, NullCategoriesANDSnoozes).FirstOrDefault();
            }

            /// <summary>
            /// A null key matches any.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetRemindersPerCategory(string CompanyID, string EmployeeID, string CategoryID, bool NullCategoriesANDSnoozes)
            {
                // Pairs are given in CompanyID, EmployeeID, CategoryID order, and each null one
                // drops out of the filter, so all three null give the same query as
                // GetAllReminders.
                return SelectReminders(NullCategoriesANDSnoozes, "CompanyID", CompanyID, "EmployeeID", EmployeeID, "CategoryID", CategoryID);
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetAllDueReminders(bool NullCategoriesANDSnoozes)
            {
                // One instant is taken for the whole call, so every reminder is compared against
                // the same time.
                DateTime now = DateTime.Now;
                // Snoozes are loaded once and keyed by id, so the due test needs no query per
                // reminder and still works when NullCategoriesANDSnoozes leaves the Snooze
                // property empty; ToDictionary throws if two snoozes share an id.
                Dictionary<string, SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze> snoozes = GetAllReminderSnoozes().ToDictionary(snooze => snooze.SnoozeID);
                // A reminder with no SnoozeID, or with one not found, is tested with a null
                // snooze, so only its due date counts; Where keeps the due-date order
                // SelectReminders gave.
                return SelectReminders(NullCategoriesANDSnoozes).Where(remind => IsDue(remind, remind.SnoozeID != null && snoozes.ContainsKey(remind.SnoozeID) ? snoozes[remind.SnoozeID] : null, now)).ToArray();
            }

            public int DueRemindersCount
            {
                get
                {
                    // Passing true skips the category and snooze lookups, which a count does not
                    // need.
                    return GetAllDueReminders(true).Length;
                }
            }

            /// <summary>
            /// The due reminder of the highest priority, the earliest due first; null when none is due.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder GetReminderToShow(bool NullCategoriesANDSnoozes)
            {
                // Higher priority values come first, so High, 3 in the enum below, comes before
                // Low, 1; equal priorities fall back to the earlier due date.
                return GetAllDueReminders(NullCategoriesANDSnoozes).OrderByDescending(remind => remind.Priority).ThenBy(remind => remind.DueDate).FirstOrDefault();
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category[] GetAllReminderCategories()
            {
                // Sorted by name in memory after the rows are read.
                return CategoriesTable.Select().OrderBy(cat => cat.CategoryName).ToArray();
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category[] GetAllStaticCategories()
            {
                // Only rows whose Static column equals true are kept, and they are then sorted by
                // name.
                return CategoriesTable.Select("[Static] = @p0", true).OrderBy(cat => cat.CategoryName).ToArray();
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze[] GetAllReminderSnoozes()
            {
                // Sorted by minutes, so the seed snoozes come back shortest first, from 5 minutes
                // up to 1 day.
                return SnoozesTable.Select().OrderBy(snooze => snooze.Min).ToArray();
            }

            public void ShowRemindersWindow()
            {
                // The window is given this instance to work with, and ShowDialog blocks until the
                // user closes it.
                new RemindersWindow(this).ShowDialog();
            }

            public void ShowStaticCategoriesWindow()
            {
                new GridWindow("Static categories", GetAllStaticCategories()).ShowDialog();
            }

            /// <summary>
            /// Pairs a value with a display name and is kept out of COM, unlike the enums that
            /// follow.
            /// </summary>
            [System.Runtime.InteropServices.ComVisible(false)]
            public class EnumClass
            {
                int _Value;
                public int Value
                {
                    get
                    {
                        return _Value;
                    }

                    set
                    {
                        _Value = value;
                    }
                }

                string _Name;

                public string Name
                {
                    get
                    {
                        return _Name;
                    }

                    set
                    {
                        _Name = value;
                    }
                }

            }

            [System.Runtime.InteropServices.ComVisible(true)]
            public enum Status
            {
                /// <summary>
                /// Values start at 1, so default(Status), which is 0, names no member; IsDue treats
                /// only Completed as finished.
                /// </summary>
                Not_Started = 1,
                In_Progress,
                Completed,
                Deferred
            }

            [System.Runtime.InteropServices.ComVisible(true)]
            public enum Priority
            {
                /// <summary>
                /// Numbered from 1 up to High at 3; GetReminderToShow sorts these numbers in
                /// descending order.
                /// </summary>
                Low = 1,
                Medium,
                High
            }

            [System.Runtime.InteropServices.ComVisible(true)]
            public enum OccurenceType
            {
                /// <summary>
                /// Unlike Status and Priority, this enum starts at 0, so its default value is Once.
                /// </summary>
                Once = 0,
                Daily,
                Weekly,
                Monthly,
                Yearly
            }
        }

        /// <summary>
        /// Instance members forward to static ones, so all instances share one cached settings
        /// object; COM clients reach the class through ISettings.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        public class Settings : SelmeVia.Kernal.NotifierFunc.ISettings
        {
            #region ISettings Members

            public SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition CurrentUserSettings
            {
                get
                {
                    return CurrentSettings;
                }
            }

            public void UpdateUserSettings(SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition set)
            {
                UpdateSettings(set);
            }

            public void UpdateUserSettingsAndRSSRowFilters(SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition set)
            {
                UpdateSettingsAndRSSFilter(set);
            }

            public void AddUserRSSFilter(int ProductID, string ProductName, string VersionNumber, string SerialNumber)
            {
                // Only the product name affects the filter; the call goes to the static
                // AddRSSFilter.
                AddRSSFilter(ProductID, ProductName, VersionNumber, SerialNumber);
            }


            /// <summary>
            /// Shared by every instance, and null until the first read or refresh; after that it is
            /// either the object UpdateSettings last saved or the one built by the latest refresh.
            /// </summary>
            private static SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition cachedSettings;

            public void RefreshSettings()
            {
                RefreshCurrentSettings();
            }

            public static void RefreshCurrentSettings()
            {
                // The connection is disposed when the block ends; GetAllSettings may create the
                // table and its default row first, so even a first refresh can write to the
                // database.
                using (DbConnection conn = Globals.DBConn)
                {
                    // The cache then points to the object CopyValuesFrom returns, so definitions
                    // handed out earlier are no longer the current one.
                    cachedSettings = DataUtility.CopyValuesFrom<SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition>(GetAllSettings(conn));
                }
            }

            /// <summary>
            /// The settings of the local database, read once and then kept, so changes made to the
            /// returned definition are what UpdateSettings(CurrentSettings) saves.
            /// </summary>
            public static SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition CurrentSettings
            {
                get
                {
                    // The settings load on first use; later reads return the same object without
                    // touching the database.
                    if (cachedSettings == null) RefreshCurrentSettings();
                    return cachedSettings;
                }
            }

            /// <summary>
            /// Saves the definition into the settings table and makes it the current settings.
            /// </summary>
            public static void UpdateSettings(SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition set)
            {
                using (DbConnection conn = Globals.DBConn)
                {
                    // Called for its side effect: it creates the table and its default row when
                    // they are missing, so the UPDATE below has a row to change; its result is
                    // discarded.
                    GetAllSettings(conn);
                    OrderedTable tbl = DataUtility.CopyValuesFrom(set);
                    tbl.TableName = SettingsTableName;
                    UpdateSettings(conn, tbl);
                }
                // The cache is replaced only after the save returns, so an exception leaves it
                // unchanged; it becomes the caller's own object, so the caller's later edits show
                // in CurrentSettings before they are saved.
                cachedSettings = set;
            }

            /// <summary>
            /// The RSS row filter is a column of the settings: it is saved with them.
            /// </summary>
            public static void UpdateSettingsAndRSSFilter(SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition set)
            {
                UpdateSettings(set);
            }

            /// <summary>
            /// Whether the settings' RSS row filter (product names parted by commas) names the product.
            /// </summary>
            private static bool HasRSSFilter(int productId, string productName, string versionNumber, string serialNumber)
            {
                // A null filter is read as empty, and names are trimmed before an exact,
                // case-sensitive compare: with "A, B", product "B" matches and "b" does not. An
                // empty product name matches an empty filter, because splitting "" yields one
                // empty name.
                return (CurrentSettings.RssRowFilter ?? "").Split(',').Any(name => name.Trim() == productName);
            }

            /// <summary>
            /// Adds the product's name to the settings' RSS row filter, unless it names it already.
            /// </summary>
            public static void AddRSSFilter(int ProductID, string ProductName, string VersionNumber, string SerialNumber)
            {
                if (HasRSSFilter(ProductID, ProductName, VersionNumber, SerialNumber)) return;
                // Names are appended after a bare comma: "A" plus "C" gives "A,C", and an empty or
                // null filter becomes just the name. CurrentSettings is the cached object, so the
                // edit lands in the cache before it is saved.
                CurrentSettings.RssRowFilter = string.IsNullOrEmpty(CurrentSettings.RssRowFilter) ? ProductName : CurrentSettings.RssRowFilter + "," + ProductName;
                // Saves every setting, not only the filter.
                UpdateSettingsAndRSSFilter(CurrentSettings);
            }

            const string SettingsTableName = "tblSettings";

            /// <summary>
            /// Runs when reading the table raises any DbException, not only when the table is
            /// missing.
            /// </summary>
            const string CreateSettingsTableSql = "CREATE TABLE [tblSettings] ([CSIDURL] nvarchar(255) NULL, [CSURL] nvarchar(255) NULL, "
                + "[EnableApplications] bit NOT NULL, [EnableApplicationsComm] bit NOT NULL, [EnableFeedsUpdate] bit NOT NULL, [EnableReminders] bit NOT NULL, [EnableRss] bit NOT NULL, "
                + "[PollFeedsInterval] int NOT NULL, [PollRemindersInterval] int NOT NULL, [ProgramSerial] nvarchar(50) NULL, [ProxyPassword] nvarchar(100) NULL, [ProxyPort] int NOT NULL, "
                + "[ProxyServer] nvarchar(255) NULL, [ProxyUser] nvarchar(100) NULL, [ProxyUseDefaultCredentials] bit NOT NULL, [ProxyUseSystemProxy] bit NOT NULL, "
                + "[LastFeedPoll] datetime NULL, [RemindersLayout] image NULL, [RssLayout] image NULL, [RssRowFilter] ntext NULL, [SendErrCount] int NOT NULL, "
                + "[Theme] nvarchar(50) NULL, [Version] nvarchar(20) NULL)";

            /// <summary>
            /// The one row of the settings table. The caller owns the connection, which is left
            /// open. A missing table is made, and an empty one gets the default row.
            /// </summary>
            public static OrderedTable GetAllSettings(System.Data.Common.DbConnection conn)
            {
                List<OrderedTable> rows;
                try
                {
                    // The third argument is false, as in every SQLUtility call here, and the
                    // caller keeps ownership of conn.
                    rows = SQLUtility.ExecuteReaderReturns(conn, "SELECT * FROM [" + SettingsTableName + "]", null, false);
                }
                catch (DbException)
                {
                    // After the table is made, the empty row list sends control into the
                    // default-row insert below.
                    SQLUtility.ExecuteCommand(conn, CreateSettingsTableSql, false);
                    rows = new List<OrderedTable>();
                }
                if (rows.Count == 0)
                {
                    // The defaults are inserted with parameters named after their columns with an
                    // @ prefix, and the same table is returned, so the caller gets the defaults
                    // without a second read.
                    OrderedTable defaults = CreateSettingsTable();
                    SQLUtility.ExecuteCommand(conn, SQLUtility.CreateInsertQuery(SettingsTableName, defaults.HashTable), SQLUtility.GetDbParameters<DbParameter>(defaults, VistaDBProviderFactory.Instance, "@"), false);
                    return defaults;
                }
                // Only the first row is used and any further rows are ignored; the name is set so
                // that UpdateSettings(conn, tbl) targets this table.
                rows[0].TableName = SettingsTableName;
                return rows[0];
            }

            /// <summary>
            /// This overload takes the caller's connection and table, unlike the instance
            /// UpdateUserSettings: the table's values replace those of the settings row.
            /// </summary>
            public static void UpdateSettings(System.Data.Common.DbConnection conn, OrderedTable tbl)
            {
                // No condition is passed to CreateUpdateQuery, and a null TableName falls back to
                // the settings table.
                SQLUtility.ExecuteCommand(conn, SQLUtility.CreateUpdateQuery(tbl.TableName ?? SettingsTableName, tbl.HashTable, null), SQLUtility.GetDbParameters<DbParameter>(tbl, VistaDBProviderFactory.Instance, "@"), false);
            }

            /// <summary>
            /// The default settings: every option off, feeds polled hourly and reminders every five
            /// minutes, the system proxy with the default credentials.
            /// </summary>
            private static OrderedTable CreateSettingsTable()
            {
                // Options not set here keep the values a new SettingsDefinition has, and Version
                // comes from Globals.Version, so a new row records the running version.
                OrderedTable tbl = DataUtility.CopyValuesFrom(new SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition
                {
                    PollFeedsInterval = 60,
                    PollRemindersInterval = 5,
                    ProxyUseSystemProxy = true,
                    ProxyUseDefaultCredentials = true,
                    LastFeedPoll = new DateTime(2000, 1, 1),
                    RssRowFilter = string.Empty,
                    Theme = string.Empty,
                    Version = Globals.Version
                });
                tbl.TableName = SettingsTableName;
                return tbl;
            }

            public void ShowOptionsWindow()
            {
                // Opens the options window modally on the option fields that SettingsWindow
                // defines.
                new SettingsWindow("Options", SettingsWindow.OptionFields).ShowDialog();
            }

            public void ShowAccountLogWindow()
            {
                // Each log window reads a fresh set of logs from a new log reader and blocks until
                // it is closed.
                new GridWindow("Account verification log", new NetCashLogs().GetAllAccountsLogs()).ShowDialog();
            }

            public void ShowCreditCheckLogWindow()
            {
                new GridWindow("Credit check log", new NetCashLogs().GetAllCreditDataLogs()).ShowDialog();
            }

            public void ShowIDVerificationLogWindow()
            {
                new GridWindow("ID verification log", new NetCashLogs().GetAllIDVerDataLogs()).ShowDialog();
            }
            #endregion
        }

        /// <summary>
        /// Controls a separate notifier program: its path comes from this library's folder, whether
        /// it runs from whether it answers a message, and its startup from entries set through
        /// AutoRunHelper.
        /// </summary>
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.ComVisible(true)]
        public class Notifier : SelmeVia.Kernal.NotifierFunc.INotifier
        {
            /// <summary>
            /// The notifier program, beside this library.
            /// </summary>
            public const string NotifierProgram = "SelmeViaNotifier.exe";

            string NotifierPath
            {
                // Built from ProgramDirectory, not CurrentDirectory, so the path does not depend
                // on the caller's working directory.
                get { return System.IO.Path.Combine(ProgramDirectory, NotifierProgram); }
            }

            public string CurrentDirectory
            {
                get
                {
                    // The process's working directory, which can differ from ProgramDirectory.
                    return System.IO.Directory.GetCurrentDirectory();
                }
            }

            /// <summary>
            /// The machine's data folder of an earlier installation, which AlleTix moves from.
            /// </summary>
            public string OldDataDirectory
            {
                get
                {
                    // Registry.GetValue gives null when the key is missing and the null default
                    // when the value is, and the as cast gives null for a value that is not a
                    // string, so callers must allow null.
                    return Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Sage\CS\" + CALLARELRegHelper.ESSDataPath, "CloudAppsDataPath", null) as string;
                }
            }

            public string DataDirectory
            {
                get
                {
                    return Globals.DataPath;
                }
            }

            public string ProgramDirectory
            {
                get
                {
                    // Assembly.Location is the loaded library's file, so this is its folder.
                    return System.IO.Path.GetDirectoryName(typeof(Notifier).Assembly.Location);
                }
            }

            public bool IsEnabled
            {
                get
                {
                    // Always true; no setting is consulted.
                    return true;
                }
            }

            /// <summary>
            /// The processes an uninstall ends first.
            /// </summary>
            public string UninstallProcesses
            {
                get
                {
                    // The program's file name without its extension, which is the form process
                    // names are listed in.
                    return System.IO.Path.GetFileNameWithoutExtension(NotifierProgram);
                }
            }

            /// <summary>
            /// The command an uninstall runs first: the notifier asked to end.
            /// </summary>
            public string UninstallCommands
            {
                get
                {
                    // The path is quoted so a folder with spaces stays one argument, and /exit
                    // follows it.
                    return "\"" + NotifierPath + "\" /exit";
                }
            }

            public enum AutoRunFor
            {
                AllUsers,
                CurrentUser
            }

            public enum StartStatus
            {
                Stopped,
                Started,
                Invalid_Installation
            }

            /// <summary>
            /// Started while the notifier's service answers.
            /// </summary>
            public Notifier.StartStatus NotifierStatus
            {
                get
                {
                    // Each read sends a message to the notifier, so the status is live and never
                    // cached; this property never returns Invalid_Installation.
                    return IsRunningInstance() ? StartStatus.Started : StartStatus.Stopped;
                }
            }

            static bool WaitFor(Func<bool> done, int seconds)
            {
                // Each pass checks done first, then the deadline, then sleeps 250 ms, so a
                // 30-second wait polls about 120 times, and a done that turns true on the last
                // check still returns true.
                for (DateTime end = DateTime.Now.AddSeconds(seconds); !done(); System.Threading.Thread.Sleep(250))
                    if (DateTime.Now > end) return false;
                return true;
            }

            /// <summary>
            /// Starts the notifier program, unless it runs already, and waits for its service.
            /// </summary>
            public Notifier.StartStatus RunNotifier()
            {
                // Skips starting a second copy when one answers already.
                if (!IsRunningInstance())
                {
                    // Runs the file directly instead of through the shell, with the library's
                    // folder as the working directory.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(NotifierPath) { UseShellExecute = false, WorkingDirectory = ProgramDirectory });
                    // The wait's result is not used; the status below asks again, so a notifier
                    // still silent after 30 seconds reports Stopped.
                    WaitFor(IsRunningInstance, 30);
                }
                return NotifierStatus;
            }

            /// <summary>
            /// Asks the notifier to end and waits for its service to stop answering.
            /// </summary>
            public Notifier.StartStatus StopNotifier()
            {
                // The exit message is sent whether or not the notifier runs.
                SendMsgToExit();
                // Waits up to 10 seconds for the notifier to stop answering; the status below
                // decides the result.
                WaitFor(() => !IsRunningInstance(), 10);
                return NotifierStatus;
            }

            /// <summary>
            /// Whether the notifier's entry is in the Run key of the target now.
            /// </summary>
            public bool RegisterForStartUp(Notifier.AutoRunFor RegStart)
            {
                // When the target's key may not be written, nothing is changed and false is
                // returned.
                if (!SelmeVia.Kernal.AutoRun.AutoRunHelper.IsAutoRunAllowed(RegStart)) return false;
                SelmeVia.Kernal.AutoRun.AutoRunHelper.SetAutoRun(NotifierPath, RegStart);
                // Reports whether any entry exists afterwards, not whether it names this path.
                return IsStartUpShellRegistered(RegStart);
            }

            /// <summary>
            /// Removes the entry from both Run keys; whether none is left.
            /// </summary>
            public bool UnRegisterFromStartUp()
            {
                // Current user first, then all users; a target is cleared only when it has an
                // entry and may be written, and null is passed as the path to remove it.
                foreach (AutoRunFor target in new[] { AutoRunFor.CurrentUser, AutoRunFor.AllUsers })
                    if (IsStartUpShellRegistered(target) && SelmeVia.Kernal.AutoRun.AutoRunHelper.IsAutoRunAllowed(target)) SelmeVia.Kernal.AutoRun.AutoRunHelper.SetAutoRun(null, target);
                // True only when neither target has an entry, so an entry in a key that may not be
                // written makes this false.
                return !IsStartUpShellRegistered(AutoRunFor.CurrentUser) && !IsStartUpShellRegistered(AutoRunFor.AllUsers);
            }

            public bool IsStartUpShellRegistered(Notifier.AutoRunFor autor)
            {
                // Any entry at all counts, whatever program it names.
                return SelmeVia.Kernal.AutoRun.AutoRunHelper.GetAutoRun(autor) != null;
            }

            /// <summary>
            /// Whether this user's notifier on this machine answers on its local HTTP service.
            /// </summary>
            public bool IsRunningInstance()
            {
                SelmeVia.Kernal.CSClient.RemoteCom com = null;
                // Each check passes a fresh null handle by ref and drops whatever Send leaves in
                // it; the answer is Send's boolean result.
                return SelmeVia.Kernal.CSClient.RemoteCom.Send(ref com, "IsRunningInstance", null);
            }

            public void SendMsgToExit()
            {
                SelmeVia.Kernal.CSClient.RemoteCom com = null;
                // Send's result is ignored; StopNotifier does the waiting.
                SelmeVia.Kernal.CSClient.RemoteCom.Send(ref com, "Exit", null);
            }
        }
    }
}

namespace SelmeVia.Kernal.Conversion
{
    internal class ValidationTypeConverter
    {
        public static SelmeVia.Kernal.Communication.CreditDataValidationType ParseCreditDataValidationType(string value)
        {
            return default(SelmeVia.Kernal.Communication.CreditDataValidationType);
        }

        public static string CreditDataValidationTypeToString(SelmeVia.Kernal.Communication.CreditDataValidationType type)
        {
            return null;
        }

        public static SelmeVia.Kernal.Communication.AccountValidationType ParseAccountValidationType(string value)
        {
            return default(SelmeVia.Kernal.Communication.AccountValidationType);
        }

        public static string AccountValidationTypeToString(SelmeVia.Kernal.Communication.AccountValidationType type)
        {
            return null;
        }
    }
}

namespace SelmeVia.Kernal
{
    namespace Netcash
    {
        /// <summary>
        /// Reachable from COM only through INorsaToCheckResults.
        /// </summary>
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.ComVisible(true)]
        public class NorsaToCheckResults : SelmeVia.Kernal.Netcash.INorsaToCheckResults
        {
            #region INorsaToCheckResults Members

            /// <summary>
            /// The verified bank account checks of the log, checked since startDate.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.Netcash.VerifiedAccount[] GetVerifiedAccounts(DateTime startDate)
            {
                // Verified must be true and LastChecked at or after startDate, and LogTypeID is
                // shifted down by one before the cast, so a LogTypeID of 2 becomes
                // AccountValidationType value 1.
                return GLClass.AccountLogs.Select("[Verified] = @p0 AND [LastChecked] >= @p1", true, startDate).Select(l => new SelmeVia.Kernal.DataLayer.Netcash.VerifiedAccount { AccountID = l.AccountID, EmployeeID = l.EmployeeID, AccValidationType = (SelmeVia.Kernal.Communication.AccountValidationType)(l.LogTypeID - 1) }).ToArray();
            }

            public SelmeVia.Kernal.DataLayer.Netcash.VerifiedCreditCheck[] GetVerifiedCreditCheck(DateTime startDate)
            {
                // Unlike the account logs, ValidationType is cast with no shift.
                return GLClass.CreditLogs.Select("[Verified] = @p0 AND [LastChecked] >= @p1", true, startDate).Select(l => new SelmeVia.Kernal.DataLayer.Netcash.VerifiedCreditCheck { CreditCheckID = l.CreditCheckID, EmployeeID = l.EmployeeID, CCValidationType = (SelmeVia.Kernal.Communication.CreditDataValidationType)l.ValidationType }).ToArray();
            }

            /// <summary>
            /// The employees whose bank account or credit checks got a result since startDate.
            /// </summary>
            public string[] GetChangedEmployeeIDs(DateTime startDate)
            {
                // Both lists are read, blank ids are dropped and repeats removed, so an employee
                // with both a verified account and a verified credit check appears once.
                return GetVerifiedAccounts(startDate).Select(a => a.EmployeeID).Concat(GetVerifiedCreditCheck(startDate).Select(c => c.EmployeeID)).Where(e => !string.IsNullOrEmpty(e)).Distinct().ToArray();
            }

            #endregion
        }

        /// <summary>
        /// The checks of a whole request structure, as Communication's checks of its fields.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        public class NetcashChecks : SelmeVia.Kernal.Netcash.INetcashChecks
        {
            public SelmeVia.Kernal.DataLayer.Netcash.AccountValidationResult ValidateVerifyBankAccountADV(SelmeVia.Kernal.DataLayer.Netcash.AccountStructure acc)
            {
                // The check's outcome is passed through GLClass.AccountValidationResult to build
                // the returned result.
                return GLClass.AccountValidationResult(GLClass.CheckAccount(acc));
            }

            public SelmeVia.Kernal.DataLayer.Netcash.CreditDataValidationResult CreditCheckADV(SelmeVia.Kernal.DataLayer.Netcash.CreditCheckStructure cc)
            {
                // Builds the credit result from GLClass's check the same way the account check
                // does.
                return GLClass.CreditDataValidationResult(GLClass.CheckCredit(cc));
            }

        }

        /// <summary>
        /// The payments kept in the local database until Communication sends them; a payment is
        /// unsent while its DateSent is DateTime.MinValue.
        /// </summary>
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.ComVisible(true)]
        public class NetcashPayments : SelmeVia.Kernal.Netcash.INetcashPayments
        {
            /// <summary>
            /// Every instance works on the same shared table, the one whose unsent rows
            /// UnsentPayments returns.
            /// </summary>
            static LocalTable<SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2> Payments { get { return SelmeVia.Comms.System.Netcash2.Payments; } }

            public string CreateNewGuid()
            {
                return Guid.NewGuid().ToString();
            }

            public int UnsentPaymentCount
            {
                get
                {
                    // Builds the whole unsent array only to count it.
                    return SelmeVia.Comms.System.Netcash2.UnsentPayments().Length;
                }
            }

            /// <summary>
            /// Stores the payment, with a new id when it has none, and returns it.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 AddPayment(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 paym)
            {
                if (string.IsNullOrEmpty(paym.PaymentRecID)) paym.PaymentRecID = CreateNewGuid();
                Payments.Save(paym);
                return paym;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 GetPayment(object PaymentRecID)
            {
                // Concatenating with "" turns a null id into an empty string, so a null id
                // searches for an empty one instead of passing null as Reminders does.
                return Payments.Select("[PaymentRecID] = @p0", PaymentRecID + "").FirstOrDefault();
            }

            /// <summary>
            /// Returns the number of payments deleted.
            /// </summary>
            public int DeletePayment(object PaymentRecID)
            {
                // A null id becomes "" here too.
                return Payments.Delete("[PaymentRecID] = @p0", PaymentRecID + "");
            }

            public int DeleteAllCompanyPayments(string CompanyID)
            {
                return Payments.Delete("[CompanyID] = @p0", CompanyID);
            }

            public int DeleteAllEmployeePayments(string EmployeeID)
            {
                return Payments.Delete("[EmployeeID] = @p0", EmployeeID);
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPayments()
            {
                return Payments.Select().ToArray();
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllUnSentPayments()
            {
                return SelmeVia.Comms.System.Netcash2.UnsentPayments();
            }

            /// <summary>
            /// Overload filtered by product and service key.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllUnSentPayments(int ProductID, string ServiceKey)
            {
                // Filters in memory after loading every unsent payment; ServiceKey is compared
                // with ==, so a null key matches only payments whose key is null.
                return GetAllUnSentPayments().Where(p => p.ProductID == ProductID && p.ServiceKey == ServiceKey).ToArray();
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllSentPayments()
            {
                // A DateSent of DateTime.MinValue marks a payment as unsent, so every other value
                // counts as sent.
                return GetAllPayments().Where(p => p.DateSent != DateTime.MinValue).ToArray();
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPaymentsByCompanyID(string CompanyID)
            {
                return Payments.Select("[CompanyID] = @p0", CompanyID).ToArray();
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPaymentsByEmployeeID(string EmployeeID)
            {
                return Payments.Select("[EmployeeID] = @p0", EmployeeID).ToArray();
            }

            public void UpdatePayment(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 paym)
            {
                // No id is made here, unlike AddPayment, so the payment must already carry its
                // PaymentRecID.
                Payments.Save(paym);
            }

            public void UpdatePayments(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] pays)
            {
                // A null array is treated as empty, and payments are saved one at a time in array
                // order.
                foreach (SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 paym in pays ?? new SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[0]) Payments.Save(paym);
            }
        }
    }
}

namespace SelmeVia.Kernal.DataLayer
{
    /// <summary>
    /// Groups a logon user, a machine name and a port, and is kept out of COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class HttpPort
    {
        string _LogonUser;
        public string LogonUser
        {
            get
            {
                return _LogonUser;
            }

            set
            {
                _LogonUser = value;
            }
        }

        string _MachineName;
        public string MachineName
        {
            get
            {
                return _MachineName;
            }

            set
            {
                _MachineName = value;
            }
        }

        /// <summary>
        /// Port has no range check.
        /// </summary>
        private int _Port;
        public int Port
        {
            get
            {
                return _Port;
            }

            set
            {
                _Port = value;
            }
        }
    }
}
