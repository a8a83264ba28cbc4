using System;
using System.Collections.Generic;
using System.Data.Common;
using VistaDB;
using VistaDB.DDA;
using VistaDB.Provider;

namespace SelmeVia.Kernal
{
    namespace NotifierFunc
    {
        /// <summary>
        /// With ClassInterfaceType.None, COM clients reach this class only through IReminders, so
        /// public members not on that interface are visible to .NET callers only.
        /// </summary>
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.ComVisible(true)]
        public class Reminders : SelmeVia.Kernal.NotifierFunc.IReminders
        {
            /// <summary>
            /// Returns null as written, so callers must handle a null id.
            /// </summary>
            public string CreateNewGuid()
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category AddCategory(string CategoryName)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category AddCategory(SelmeVia.Kernal.DataLayer.NotifierFunc.Category categ)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder AddReminder(SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder remind)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category GetCategory(object CategoryID)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category GetCategoryByName(string CategoryName)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze GetSnooze(object SnoozeID)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze GetSnoozeByMin(int minutes)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder GetReminder(object ReminderID)
            {
                return null;
            }

            public int DeleteReminder(object ReminderID)
            {
                return default;
            }

            public int DeleteAllCompanyReminders(string CompanyID)
            {
                return default;
            }

            public int DeleteAllEmployeeReminders(string EmployeeID)
            {
                return default;
            }

            public int DeleteCategory(object CategoryID)
            {
                return default;
            }

            public void UpdateReminder(SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder remind)
            {
            }

            public void UpdateCategory(SelmeVia.Kernal.DataLayer.NotifierFunc.Category cat)
            {
            }

            /// <summary>
            /// Every array-returning method here returns null, never an empty array, so callers
            /// must check for null before reading Length or iterating.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetAllReminders(bool NullCategoriesANDSnoozes)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetAllRemindersByCompanyID(string CompanyID, bool NullCategoriesANDSnoozes)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetAllRemindersByEmployeeID(string EmployeeID, bool NullCategoriesANDSnoozes)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder GetReminderByOne(string CompanyID, string EmployeeID, string CategoryID, bool NullCategoriesANDSnoozes)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetRemindersPerCategory(string CompanyID, string EmployeeID, string CategoryID, bool NullCategoriesANDSnoozes)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder[] GetAllDueReminders(bool NullCategoriesANDSnoozes)
            {
                return null;
            }

            /// <summary>
            /// Reads as 0 as written, so callers cannot tell "no due reminders" from any other
            /// state by this count.
            /// </summary>
            public int DueRemindersCount
            {
                get
                {
                    return default;
                }
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Reminder GetReminderToShow(bool NullCategoriesANDSnoozes)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category[] GetAllReminderCategories()
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Category[] GetAllStaticCategories()
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.NotifierFunc.Snooze[] GetAllReminderSnoozes()
            {
                return null;
            }

            public void ShowRemindersWindow()
            {
            }

            public void ShowStaticCategoriesWindow()
            {
            }

            /// <summary>
            /// Hidden from COM, so it is not exported in the type library and only .NET code can
            /// use it.
            /// </summary>
            [System.Runtime.InteropServices.ComVisible(false)]
            public class EnumClass
            {
                int _Value;
                public int Value
                {
                    get
                    {
                        return default;
                    }

                    set
                    {
                    }
                }

                string _Name;

                public string Name
                {
                    get
                    {
                        return default;
                    }

                    set
                    {
                    }
                }

            }

            /// <summary>
            /// Numbering starts at 1, so 0 is not a named member. A default(Status) or an
            /// uninitialised COM value therefore matches none of these.
            /// </summary>
            [System.Runtime.InteropServices.ComVisible(true)]
            public enum Status
            {
                /// <summary>
                /// COM clients and stored data hold the numbers, not the names. Inserting or
                /// reordering members shifts later values (e.g. Completed is 3) and changes their
                /// meaning.
                /// </summary>
                Not_Started = 1,
                In_Progress,
                Completed,
                Deferred
            }

            /// <summary>
            /// Also starts at 1, so 0 is not a valid priority. Low=1, Medium=2, High=3.
            /// </summary>
            [System.Runtime.InteropServices.ComVisible(true)]
            public enum Priority
            {
                Low = 1,
                Medium,
                High
            }

            [System.Runtime.InteropServices.ComVisible(true)]
            public enum OccurenceType
            {
                /// <summary>
                /// Unlike Status and Priority, this starts at 0, so a default or unset value reads
                /// as Once rather than as an invalid value.
                /// </summary>
                Once = 0,
                Daily,
                Weekly,
                Monthly,
                Yearly
            }
        }

        /// <summary>
        /// Only the ISettings members are reachable from COM. The static members below exist for
        /// .NET callers only.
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
            }

            public void AddUserRSSFilter(int ProductID, string ProductName, string VersionNumber, string SerialNumber)
            {
            }


            /// <summary>
            /// Static, so one cached value is shared by every Settings instance and every thread in
            /// the process.
            /// </summary>
            private static SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition cachedSettings;

            public void RefreshSettings()
            {
                RefreshCurrentSettings();
            }

            /// <summary>
            /// Static counterpart of RefreshSettings, for .NET callers that have no Settings
            /// instance.
            /// </summary>
            public static void RefreshCurrentSettings()
            {
                using (DbConnection conn = Globals.DBConn)
                {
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
                    GetAllSettings(conn);
                    OrderedTable tbl = DataUtility.CopyValuesFrom(set);
                    tbl.TableName = SettingsTableName;
                    UpdateSettings(conn, tbl);
                }
                cachedSettings = set;
            }

            public static void UpdateSettingsAndRSSFilter(SelmeVia.Kernal.DataLayer.NotifierFunc.SettingsDefinition set)
            {
            }

            /// <summary>
            /// Returns true for any input, so any caller that skips adding a filter when this is
            /// true will skip every add.
            /// </summary>
            private static bool HasRSSFilter(int productId, string productName, string versionNumber, string serialNumber)
            {
                return true;
            }

            public static void AddRSSFilter(int ProductID, string ProductName, string VersionNumber, string SerialNumber)
            {
            }

            const string SettingsTableName = "tblSettings";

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
                    rows = SQLUtility.ExecuteReaderReturns(conn, "SELECT * FROM [" + SettingsTableName + "]", null, false);
                }
                catch (DbException)
                {
                    SQLUtility.ExecuteCommand(conn, CreateSettingsTableSql, false);
                    rows = new List<OrderedTable>();
                }
                if (rows.Count == 0)
                {
                    OrderedTable defaults = CreateSettingsTable();
                    SQLUtility.ExecuteCommand(conn, SQLUtility.CreateInsertQuery(SettingsTableName, defaults.HashTable), SQLUtility.GetDbParameters<DbParameter>(defaults, VistaDBProviderFactory.Instance, "@"), false);
                    return defaults;
                }
                rows[0].TableName = SettingsTableName;
                return rows[0];
            }

            /// <summary>
            /// This overload takes the caller's connection and table, unlike the instance
            /// UpdateUserSettings: the table's values replace those of the settings row.
            /// </summary>
            public static void UpdateSettings(System.Data.Common.DbConnection conn, OrderedTable tbl)
            {
                SQLUtility.ExecuteCommand(conn, SQLUtility.CreateUpdateQuery(tbl.TableName ?? SettingsTableName, tbl.HashTable, null), SQLUtility.GetDbParameters<DbParameter>(tbl, VistaDBProviderFactory.Instance, "@"), false);
            }

            /// <summary>
            /// The default settings: every option off, feeds polled hourly and reminders every five
            /// minutes, the system proxy with the default credentials.
            /// </summary>
            private static OrderedTable CreateSettingsTable()
            {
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
            }

            public void ShowAccountLogWindow()
            {
            }

            public void ShowCreditCheckLogWindow()
            {
            }

            public void ShowIDVerificationLogWindow()
            {
            }
            #endregion
        }

        /// <summary>
        /// COM clients see only INotifier. The nested enums travel through it as plain integers.
        /// </summary>
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.ComVisible(true)]
        public class Notifier : SelmeVia.Kernal.NotifierFunc.INotifier
        {
            public string CurrentDirectory
            {
                get
                {
                    return null;
                }
            }

            public string OldDataDirectory
            {
                get
                {
                    return null;
                }
            }

            public string DataDirectory
            {
                get
                {
                    return null;
                }
            }

            public string ProgramDirectory
            {
                get
                {
                    return null;
                }
            }

            public bool IsEnabled
            {
                get
                {
                    return true;
                }
            }

            public string UninstallProcesses
            {
                get
                {
                    return null;
                }
            }

            public string UninstallCommands
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// AllUsers is 0, so an unset value selects AllUsers, not CurrentUser.
            /// </summary>
            public enum AutoRunFor
            {
                AllUsers,
                CurrentUser
            }

            /// <summary>
            /// Stopped is 0, so default(StartStatus) means Stopped. Adding members before Stopped
            /// would change what a default value means.
            /// </summary>
            public enum StartStatus
            {
                Stopped,
                Started,
                Invalid_Installation
            }

            /// <summary>
            /// Returns default(StartStatus), which is Stopped.
            /// </summary>
            public Notifier.StartStatus NotifierStatus
            {
                get
                {
                    return default(Notifier.StartStatus);
                }
            }

            /// <summary>
            /// Returns Stopped, not Started, as written, so callers that check for Started will
            /// treat the call as failed.
            /// </summary>
            public Notifier.StartStatus RunNotifier()
            {
                return default(Notifier.StartStatus);
            }

            /// <summary>
            /// Returns default(StartStatus), which is Stopped.
            /// </summary>
            public Notifier.StartStatus StopNotifier()
            {
                return default(Notifier.StartStatus);
            }

            /// <summary>
            /// Returns true for either AutoRunFor value.
            /// </summary>
            public bool RegisterForStartUp(Notifier.AutoRunFor RegStart)
            {
                return true;
            }

            public bool UnRegisterFromStartUp()
            {
                return true;
            }

            public bool IsStartUpShellRegistered(Notifier.AutoRunFor autor)
            {
                return true;
            }

            /// <summary>
            /// Always true as written, so callers that wait for the instance to end will not see it
            /// end.
            /// </summary>
            public bool IsRunningInstance()
            {
                return true;
            }

            public void SendMsgToExit()
            {
            }
        }
    }
}

namespace SelmeVia.Kernal.Conversion
{
    /// <summary>
    /// Internal, so it is not reachable from COM or from other assemblies.
    /// </summary>
    internal class ValidationTypeConverter
    {
        /// <summary>
        /// Returns the enum's default for every input, including null or empty strings. That
        /// default is the member whose value is 0, if one exists.
        /// </summary>
        public static SelmeVia.Kernal.Communication.CreditDataValidationType ParseCreditDataValidationType(string value)
        {
            return default(SelmeVia.Kernal.Communication.CreditDataValidationType);
        }

        /// <summary>
        /// Returns null for every type, so a Parse call on this result receives null.
        /// </summary>
        public static string CreditDataValidationTypeToString(SelmeVia.Kernal.Communication.CreditDataValidationType type)
        {
            return null;
        }

        /// <summary>
        /// Returns the enum's default for every input, including null or empty strings.
        /// </summary>
        public static SelmeVia.Kernal.Communication.AccountValidationType ParseAccountValidationType(string value)
        {
            return default(SelmeVia.Kernal.Communication.AccountValidationType);
        }

        /// <summary>
        /// Returns null for every type.
        /// </summary>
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
            /// The startDate argument is not read, and the result is null.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.Netcash.VerifiedAccount[] GetVerifiedAccounts(DateTime startDate)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.VerifiedCreditCheck[] GetVerifiedCreditCheck(DateTime startDate)
            {
                return null;
            }

            /// <summary>
            /// Returns null rather than an empty array when nothing changed.
            /// </summary>
            public string[] GetChangedEmployeeIDs(DateTime startDate)
            {
                return null;
            }

            #endregion
        }

        /// <summary>
        /// Both checks return null results, so callers must handle a null result before reading its
        /// fields.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        public class NetcashChecks : SelmeVia.Kernal.Netcash.INetcashChecks
        {
            public SelmeVia.Kernal.DataLayer.Netcash.AccountValidationResult ValidateVerifyBankAccountADV(SelmeVia.Kernal.DataLayer.Netcash.AccountStructure acc)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.CreditDataValidationResult CreditCheckADV(SelmeVia.Kernal.DataLayer.Netcash.CreditCheckStructure cc)
            {
                return null;
            }

        }

        [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.ComVisible(true)]
        public class NetcashPayments : SelmeVia.Kernal.Netcash.INetcashPayments
        {
            /// <summary>
            /// Returns null as written, so a payment created with this id has no key.
            /// </summary>
            public string CreateNewGuid()
            {
                return null;
            }

            /// <summary>
            /// Reads as 0 as written.
            /// </summary>
            public int UnsentPaymentCount
            {
                get
                {
                    return default;
                }
            }

            /// <summary>
            /// Returns null, not the passed record, so callers must keep their own reference to
            /// paym.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 AddPayment(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 paym)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 GetPayment(object PaymentRecID)
            {
                return null;
            }

            /// <summary>
            /// Returns 0, so callers reading this as a deleted-row count will see 0.
            /// </summary>
            public int DeletePayment(object PaymentRecID)
            {
                return default;
            }

            public int DeleteAllCompanyPayments(string CompanyID)
            {
                return default;
            }

            public int DeleteAllEmployeePayments(string EmployeeID)
            {
                return default;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPayments()
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllUnSentPayments()
            {
                return null;
            }

            /// <summary>
            /// Overload filtered by product and service key. It also returns null.
            /// </summary>
            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllUnSentPayments(int ProductID, string ServiceKey)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllSentPayments()
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPaymentsByCompanyID(string CompanyID)
            {
                return null;
            }

            public SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] GetAllPaymentsByEmployeeID(string EmployeeID)
            {
                return null;
            }

            public void UpdatePayment(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2 paym)
            {
            }

            /// <summary>
            /// A null or empty array is accepted without effect.
            /// </summary>
            public void UpdatePayments(SelmeVia.Kernal.DataLayer.Netcash.PaymentRec2[] pays)
            {
            }
        }
    }
}

namespace SelmeVia.Kernal.DataLayer
{
    /// <summary>
    /// Hidden from COM, so it is usable only from .NET.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class HttpPort
    {
        string _LogonUser;
        public string LogonUser
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        string _MachineName;
        public string MachineName
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Port has no range check. The setter ignores its value, and the getter returns 0.
        /// </summary>
        private int _Port;
        public int Port
        {
            get
            {
                return default;
            }

            set
            {
            }
        }
    }
}
