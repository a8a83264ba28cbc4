/*
 * Acts as the COM-facing entry point for a cashbook statement import: a host creates it, sets
 * SettingsPath to open and upgrade the local statement database, fills lookup lists through the
 * Add methods or through DataRequest events raised by RequestData, then shows the
 * StatementWorkspace preview and accepts or rejects the resulting FinalBatch. One static
 * StatementWorkspace is shared by every instance; each constructor replaces it and points it back
 * at the new instance, and BatchID, UseTax, Visible and FinalBatch all read or write it.
 * SetCloudDetails stores the cloud setup, server and settings so DeregisterOrganisation and
 * DeleteBankAccount can reuse them, and token changes are saved per organisation. The Clear
 * methods reseed placeholder first entries, which the GL lookups skip by rejecting blank codes.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using CashbookImport.Helpers;
using CashbookImport.Exceptions;
using System.ComponentModel.Design;
using CashbookImport.Interfaces;
using System.Text.RegularExpressions;
using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using CashbookImport.DataAccess;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using System.Reflection;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;
using CashbookImport.Models.DTO.ComStructures;
using CashbookImport.Models.DTO.Cloud;
using static CashbookImport.StatementDataSetTableAdapters.MatchRulesTableAdapter;
using Sage.Providers.AutoBankFeeds.DataAccess.Data;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace CashbookImport
{
    /// <summary>
    /// Exposes the class to COM under a fixed ProgId and GUID with no generated class interface, so
    /// COM clients work through IImportUtil and receive DataRequest through IDataRequestEvents.
    /// </summary>
    [ComVisible(true)]
    [ProgId("CashbookImport.ImportUtil")]
    [Guid("D41B56A2-152C-4AAB-A47E-ABFCC599092A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces.IDataRequestEvents))]
    public class ImportUtil : IImportUtil
    {
        #region Internal Constants
        internal const int PartnerVersion = 18;
        /// <summary>
        /// Built from the Program Files folder plus a fixed relative path; nothing here checks that
        /// the file exists.
        /// </summary>
        internal static string WalkthrougPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Sage\Bank Manager Walkthrough\BM Walkthrough.exe");
        internal static int TBL_GL_DESCRIPTION_MAX = 36;
        internal static int TBL_GL_REFERENCE_MAX = 8;
        #endregion
        #region Internal Variables
        private string currentDir = Directory.GetCurrentDirectory();
        /// <summary>
        /// Static, so every ImportUtil in the process shares one workspace; the instance
        /// constructor replaces it, and the static UseTax and BatchID properties forward to
        /// whichever instance was created last.
        /// </summary>
        private static StatementWorkspace workSpace;
        /// <summary>
        /// Set by SetCloudDetails and read by DeregisterOrganisation and DeleteBankAccount, which
        /// dereference CurCloudSetup without a null check, so SetCloudDetails must run first; a
        /// successful deregistration nulls all three.
        /// </summary>
        internal Sage.Providers.AutoBankFeeds.Models.DTO.Cloud.CloudSetup CurCloudSetup { get; set; }
        internal Sage.Providers.AutoBankFeeds.Models.DTO.Cloud.Server CurCloudServer { get; set; }
        internal Sage.Providers.AutoBankFeeds.Models.DTO.Cloud.DefaultSettings CurCloudSettings { get; set; }
        internal bool IgnoreZeroTrans = true;
        internal string BankCode;
        internal string BankDescription;
        internal CashbookImport.Enumerations.CashBookTransactionAccountModule NullModule;
        /// <summary>
        /// Holds the code of the first tax rate added while TaxRates was empty; GetGLAccountTaxRate
        /// falls back to it, and ClearTaxRates leaves it unchanged.
        /// </summary>
        internal string NullTaxRate = string.Empty;
        internal static System.Drawing.Icon AppIcon { get; set; } = Properties.Resources.EmptyIcon;
        /// <summary>
        /// Seeded once by the constructor with IDs 0, 1 and 2; ClearLookups does not touch it, and
        /// the module lookups compare these IDs with the integer values of
        /// CashBookTransactionAccountModule.
        /// </summary>
        internal List<LookupRecord> Modules = new List<LookupRecord>();
        internal List<LookupRecord> Cashbooks = new List<LookupRecord>();
        internal List<LookupRecord> Customers = new List<LookupRecord>();
        internal List<LookupRecord> Suppliers = new List<LookupRecord>();
        internal List<GLAccount> GLAccounts = new List<GLAccount>();
        internal List<LookupRecord> TaxRates = new List<LookupRecord>();
        internal List<LookupRecord> Projects = new List<LookupRecord>();
        internal List<LookupRecord> Priorities = new List<LookupRecord>();
        /// <summary>
        /// Periods and History are not cleared by ClearLookups, so repeated Add calls keep
        /// accumulating entries.
        /// </summary>
        internal List<Period> Periods = new List<Period>();
        internal CashBookTransactionArray History = new CashBookTransactionArray();
        internal List<AbbreviationRecord> LedgerAbbreviations = new List<AbbreviationRecord>();
        /// <summary>
        /// Becomes true on the first ImportMapping call and is never reset by this class.
        /// </summary>
        internal bool MappingsImported { get; private set; } = false;
        /// <summary>
        /// Runs once before the type is first used, registering the skin assembly and selecting the
        /// named skin so forms opened afterwards use it.
        /// </summary>
        static ImportUtil()
        {
            Assembly skinf = typeof(SkinProject8).Assembly;
            SkinManager.Default.RegisterAssembly(skinf);
            SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SkinName = "Sage 2017";
        }

        #endregion
        #region Public Variables
        /// <summary>
        /// Gets or sets the settings path.
        /// </summary>
        /// <value>
        /// The settings path.
        /// </value>
        public string SettingsPath
        {
            get => settingsPath;
            // Assigns the field before InitDB so InitDB's second connection string, which reads
            // settingsPath, sees the new value; a missing folder throws from InitDB after
            // settingsPath has already changed.
            set
            {
                settingsPath = value;
                InitDB(settingsPath);
            }
        }
        public string ClientGuid { get; set; }
        public string BankAccountGuid { get; set; }
        public bool AccountLinked { get; set; }
        public string NorsaToGuid { get; set; }
        public bool Registered { get; set; }
        public string CountryCode { get; set; }
        public string DecimalGroupingSymbol { get; set; }
        public CashbookImport.Enumerations.CashBookBatch ElectedBatch { get; set; }
        public string RequiredCALLARELVersion { get; set; } = "0.0.0.0";
        public bool Visible
        {
            get { return workSpace.Visible; }

        }
        /// <summary>
        /// Both forward to the static workspace, so reading or writing them before any ImportUtil
        /// has been constructed throws NullReferenceException.
        /// </summary>
        public static bool UseTax { get => workSpace.UseTax; set => workSpace.UseTax = value; }
        public static int BatchID { get => workSpace.BatchID; set => workSpace.BatchID = value; }
        private string settingsPath;
        public CashBookTransactionArray FinalBatch
        {
            get
            {
                return workSpace.FinalBatch;
            }
        }

        /// <summary>
        /// Handles a data request.
        /// </summary>
        public delegate void DataRequestDelegate(object sender, DataRequestEventArgs e);

        /// <summary>
        /// Occurs when [data request].
        /// </summary>
        public event DataRequestDelegate DataRequest;
        #endregion
        /// <summary>
        /// Gets the instruction queue.
        /// </summary>
        /// <value>
        /// The instruction queue.
        /// </value>
        public string InstructionQueue => sb.ToString();
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportUtil"/> class.
        /// </summary>
        public ImportUtil()
        {
            Application.EnableVisualStyles();
            // Seeds the placeholder first entries (blank customer, supplier, GL account and
            // project, the "(All)" cashbook and priorities 1 to 10) before the workspace is built.
            ClearLookups();
            // These IDs must equal the integer values of the matching
            // CashBookTransactionAccountModule members, because GetModuleCode and GetCodeModule
            // convert between the two by casting.
            Modules.Add(new LookupRecord { ID = 0, Code = "GL" });
            Modules.Add(new LookupRecord { ID = 1, Code = "AR" });
            Modules.Add(new LookupRecord { ID = 2, Code = "AP" });
            // Replaces the static workspace shared by all instances and links it back to this
            // instance.
            workSpace = new StatementWorkspace();
            workSpace.Util = this;
            // Random per instance until the host assigns its own values through the public
            // setters.
            ClientGuid = Guid.NewGuid().ToString();
            BankAccountGuid = Guid.NewGuid().ToString();

        }
        public bool DeleteAutoBankFeed(string clientGuid, string bankAccountGuid)
        {
            return false;
        }
        /// <summary>
        /// Sets the batch particulars.
        /// </summary>
        /// <param name="cashbookID">The cashbook identifier.</param>
        /// <param name="bankCode">The bank code.</param>
        /// <param name="bankDescription">The bank description.</param>
        public void SetBatchParticulars(int cashbookID, string bankCode, string bankDescription)
        {
            // BatchID and UseTax are static and stored on the shared workspace, while the trimmed
            // bank code and description stay on this instance; a null bankCode or bankDescription
            // throws on Trim.
            BatchID = cashbookID;
            BankCode = bankCode.Trim();
            BankDescription = bankDescription.Trim();
            UseTax = true;
        }
        /// <summary>
        /// Sets the batch particulars.
        /// </summary>
        /// <param name="cashbookID">The cashbook identifier.</param>
        /// <param name="bankCode">The bank code.</param>
        /// <param name="bankDescription">The bank description.</param>
        /// <param name="useTax">if set to <c>true</c> [use tax].</param>
        public void SetBatchParticulars2(int cashbookID, string bankCode, string bankDescription, bool useTax)
        {
            // Differs from SetBatchParticulars only in letting the caller choose useTax instead of
            // forcing it on.
            BatchID = cashbookID;
            BankCode = bankCode.Trim();
            BankDescription = bankDescription.Trim();
            UseTax = useTax;
        }

        #region Internal Methods
        /// <summary>
        /// Gets the last import date.
        /// </summary>
        /// <param name="inclFileName">if set to <c>true</c> [incl file name].</param>
        /// <returns></returns>
        internal string GetLastImportDateFormatted(bool inclFileName = true)
        {
            // Looks up import history for the current static BatchID; only the first returned row
            // is used.
            var lastImport = new CashbookImport.StatementDataSetTableAdapters.ImportHistoryTableAdapter().GetLastImport(BatchID);
            if (lastImport.Rows.Count == 0)
                return "(Unknown)";
            var row = lastImport.Rows[0] as StatementDataSet.ImportHistoryRow;
            // "g" gives the culture's short date and short time; with the file name included, the
            // name follows on a second line in parentheses, such as "(statement.csv)".
            if (inclFileName)
                return string.Format("{0:g}\r\n({1})", row.DateTime, row.FileName);
            else
                return string.Format("{0:g}", row.DateTime);
        }
        /// <summary>
        /// Truncates the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="maxLen">Length of the maximum.</param>
        /// <returns></returns>
        internal string Truncate(string input, int maxLen)
        {
            // Keeps maxLen - 1 characters and appends a one-character ellipsis, so the result is
            // exactly maxLen long: "ABCDEFGHIJ" with maxLen 8 gives "ABCDEFG…". maxLen must be at
            // least 1 whenever input is longer, and a null input throws.
            if (input.Length > maxLen)
                return input.Substring(0, maxLen - 1) + "…";
            return input;
        }
        /// <summary>
        /// Escapes the connection string.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        internal string EscapeConnectionString(string input)
        {
            // The pattern "'{1}" matches each single quote, which is doubled, so "it's" becomes
            // "it''s"; all other characters pass through unchanged.
            return Regex.Replace(input, "'{1}", "''");
        }
        /// <summary>
        /// Shows the preview Modal.
        /// </summary>
        public bool ShowPreview()
        {
            // Captures the working directory just before the modal preview and restores it
            // afterwards, so any directory change made while the preview ran does not carry over
            // to the host; settings are saved after every preview.
            currentDir = Directory.GetCurrentDirectory();
            var result = workSpace.ShowPreview(true);
            Directory.SetCurrentDirectory(currentDir);
            CashbookImport.Properties.Settings.Default.Save();
            return result;
        }
        /// <summary>
        /// Shows the preview non modal.
        /// </summary>
        public void ShowPreviewNonModal()
        {
            workSpace.ShowPreview(false);
            // Subscribed after the form is shown; workSpace_FormClosed removes this handler again,
            // so repeated calls do not stack handlers once each form has closed.
            workSpace.FormClosed += workSpace_FormClosed;
        }
        /// <summary>
        /// Sets the cloud details.
        /// </summary>
        /// <param name="setup">The setup.</param>
        /// <returns></returns>
        public CloudSetupResultCom SetCloudDetails(CloudSetupCom setup, ServerCom server, DefaultSettingsCom sett)
        {
            // CloudUtil is built from the caller's setup, but CurCloudSetup takes CloudUtil's own
            // setup object, so later calls work with what CloudUtil holds.
            var cloudUtil = new Sage.Providers.AutoBankFeeds.DataAccess.Cloud.CloudUtil(setup.GetSetup(), server, sett);
            CurCloudSetup = cloudUtil.CurSetup;
            CurCloudServer = server;
            CurCloudSettings = sett;
            // Any token refresh during this call is saved for the organisation through
            // CloudUtil_CloudApiTokenChanged.
            cloudUtil.CloudApiTokenChanged += CloudUtil_CloudApiTokenChanged;
            // With an organisation ID but no token, the token saved earlier for that organisation
            // is loaded before any cloud call.
            if (!string.IsNullOrEmpty(setup.OrganisationID) && string.IsNullOrEmpty(setup.Token))
            {
                var token = Sage.Providers.AutoBankFeeds.DataAccess.Data.Organisation.GetToken(setup.OrganisationID);
                cloudUtil.SetNewToken(token);
            }
            var res = cloudUtil.SetupBankAccount();
            // The nested NewBankAccountDetails is named in this copy and converted on its own
            // below into its COM type, only when a bank account was created.
            var dtoRes = DataAccess.Data.DataUtility.CopyObject<Models.DTO.Cloud.CloudSetupResultCom>(res, "NewBankAccountDetails");
            // In ProcessBankAccount mode, NewBankAccountDetails is never filled in.
            if (cloudUtil.CurSetupMode != Sage.Providers.AutoBankFeeds.DataAccess.Cloud.CloudUtil.SetupMode.ProcessBankAccount)
            {
                if (res.BankAccountCreated)
                    dtoRes.NewBankAccountDetails = DataAccess.Data.DataUtility.CopyObject<Models.DTO.Cloud.NewBankAccountCom>(res.NewBankAccountDetails, null);
            }
            // A token for a new organisation is saved only in CreateNewOrganisation mode.
            if (cloudUtil.CurSetupMode == Sage.Providers.AutoBankFeeds.DataAccess.Cloud.CloudUtil.SetupMode.CreateNewOrganisation)
            {
                if (dtoRes.OrganisationCreated)
                    Sage.Providers.AutoBankFeeds.DataAccess.Data.Organisation.SaveToken(res.OrganisationID, res.Token);
            }


            return dtoRes;
        }
        /// <summary>
        /// Deregisters the organisation.
        /// </summary>
        /// <returns></returns>
        public bool DeregisterOrganisation()
        {
            // Reuses the setup, server and settings stored by SetCloudDetails; CurCloudSetup must
            // be non-null or the OrganisationID check throws.
            var cloudUtil = new Sage.Providers.AutoBankFeeds.DataAccess.Cloud.CloudUtil(CurCloudSetup, CurCloudServer, CurCloudSettings);
            cloudUtil.CloudApiTokenChanged += CloudUtil_CloudApiTokenChanged;
            if (!string.IsNullOrEmpty(CurCloudSetup.OrganisationID) && string.IsNullOrEmpty(CurCloudSetup.Token))
            {
                var token = Sage.Providers.AutoBankFeeds.DataAccess.Data.Organisation.GetToken(CurCloudSetup.OrganisationID);
                cloudUtil.SetNewToken(token);
            }
            var res = cloudUtil.RemoveOrganisationBankAccounts();
            // The saved token and stored cloud state are dropped only on success, so a later cloud
            // call needs SetCloudDetails again; on failure everything stays as it was.
            if(res)
            {
                Sage.Providers.AutoBankFeeds.DataAccess.Data.Organisation.DeleteToken(CurCloudSetup.OrganisationID);
                CurCloudSetup = null;
                CurCloudServer = null;
                CurCloudSettings = null;
            }
            return res;
        }
        /// <summary>
        /// Deletes the bank account.
        /// </summary>
        /// <returns></returns>
        public bool DeleteBankAccount()
        {
            var cloudUtil = new Sage.Providers.AutoBankFeeds.DataAccess.Cloud.CloudUtil(CurCloudSetup, CurCloudServer, CurCloudSettings);
            cloudUtil.CloudApiTokenChanged += CloudUtil_CloudApiTokenChanged;
            if (!string.IsNullOrEmpty(CurCloudSetup.OrganisationID) && string.IsNullOrEmpty(CurCloudSetup.Token))
            {
                var token = Sage.Providers.AutoBankFeeds.DataAccess.Data.Organisation.GetToken(CurCloudSetup.OrganisationID);
                cloudUtil.SetNewToken(token);
            }
            var res = cloudUtil.RemoveBankAccount();
            // Success clears only the bank account ID; the organisation, server and settings stay
            // stored.
            if (res)
                CurCloudSetup.BankAccountID = null;
            return res;
        }

        /// <summary>
        /// Keeps the stored token for each organisation in step with CloudUtil, so later GetToken
        /// calls read back the newest one.
        /// </summary>
        private void CloudUtil_CloudApiTokenChanged(string OrganisationID, string newToken)
        {
            Sage.Providers.AutoBankFeeds.DataAccess.Data.Organisation.SaveToken(OrganisationID, newToken);
        }
        private void InitDB(string FilePath)
        {
            // Checked before any connection string is changed, so a missing folder leaves the
            // previous settings untouched.
            if (!Directory.Exists(FilePath))
                throw new ImportUtilException(string.Format("Settings path '{0}' does not exist", FilePath));
            // Both connection strings point inside the settings folder, and the .sdf one feeds the
            // upgrade below; settingsPath equals FilePath here because the SettingsPath setter
            // assigns it before calling InitDB.
            CashbookImport.Properties.Settings.Default["OldStatementDataConnectionString"] = string.Format(@"Data Source={0}\StatementData.sdf", FilePath);
            CashbookImport.Properties.Settings.Default["StatementDataConnectionString"] = string.Format(@"Data Source={0}\StatementData.vdb5;Open Mode=NonExclusiveReadWrite;Password=YOUR_DB_PASSWORD", settingsPath);

            try
            {
                // The upgrade runs before LoadReferences so the workspace loads from the upgraded
                // database; a failure in either is shown in a message box and swallowed, so the
                // SettingsPath setter still returns normally.
                DBUtil dbUpgrader = new DBUtil(new SqlCeConnection(CashbookImport.Properties.Settings.Default["OldStatementDataConnectionString"] as string), this,FilePath);
                dbUpgrader.UpgradeDB();
                workSpace.LoadReferences();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Upgrade error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public void ShowDialog()
        {
            // Shows the shared workspace dialog; unlike ShowPreview, this method does not save
            // settings.
            workSpace.ShowDialog();

        }
        private void workSpace_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves settings when the non-modal preview closes, then unsubscribes so the handler
            // runs once per ShowPreviewNonModal call.
            CashbookImport.Properties.Settings.Default.Save();
            workSpace.FormClosed -= workSpace_FormClosed;
        }

        internal void QueryAbbreviations()
        {
            // Cleared before querying so a repeated call does not duplicate entries; unlike the
            // account lists, no placeholder entry is added.
            LedgerAbbreviations.Clear();
            try
            {
                // Page and page size 0 make RequestData send FirstRecord 1 and LastRecord 0.
                var rs = RequestData("ACCLEDGERABBR", new string[] { "Abbreviation", "Description" }, 0, 0);
                while (rs.Next())
                {
                    // Abbreviations are uppercased on load; if a request or read fails, the
                    // message box appears and the entries already added stay in the list.
                    LedgerAbbreviations.Add(new AbbreviationRecord
                    {
                        Abbreviation = rs.GetString("Abbreviation").ToUpper(),
                        Description = rs.GetString("Description"),
                    });
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("An error occurred while loading abbreviations. " + exc.Message + Environment.NewLine + exc.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        internal void QueryAccounts()
        {
            try
            {
                // Each Clear call reseeds a blank placeholder first entry, so the loaded records
                // follow it.
                ClearCustomers();
                ClearSuppliers();
                ClearGLAccounts();
                var rs = RequestData("ACCMASD", new string[] { "Number", "Description" }, 0, 0);
                while (rs.Next())
                {
                    Customers.Add(new LookupRecord { Code = rs.GetString("Number"), Description = rs.GetString("Description") });
                }
                var rs2 = RequestData("ACCMASC", new string[] { "Number", "Description" }, 0, 0);
                while (rs2.Next())
                {
                    Suppliers.Add(new LookupRecord { Code = rs2.GetString("Number"), Description = rs2.GetString("Description") });
                }
                var rs3 = RequestData("ACCMAS", new string[] { "Number", "Description", "TaxType", "DefaultTax", "NumberSubAccs" }, 0, 0);
                while (rs3.Next())
                {
                    var acc = new GLAccount();
                    acc.Code = rs3.GetString("Number");
                    acc.Description = rs3.GetString("Description");
                    // The TaxType column feeds DefaultTaxRate and the DefaultTax column feeds
                    // TaxType; assigning TaxType also sets TaxRateEnforced when the value is "2".
                    acc.DefaultTaxRate = rs3.GetString("TaxType");
                    acc.TaxType = rs3.GetString("DefaultTax");//PAST-26595
                    // Any positive sub-account count marks the account as having sub-accounts.
                    acc.HasSubAccounts = rs3.GetInt("NumberSubAccs") > 0;
                    GLAccounts.Add(acc);
                }
            }
            catch (Exception exc)
            {
                // A failure stops loading at that point, so lists filled earlier stay complete and
                // later ones keep only what was read; the stack trace is shown to the user.
                MessageBox.Show("An error occurred while loading accounts. " + exc.Message + Environment.NewLine + exc.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Clears the lookups.
        /// </summary>
        public void ClearLookups()
        {
            // Periods, History and Modules are not cleared here.
            ClearCashbooks();
            ClearCustomers();
            ClearSuppliers();
            ClearGLAccounts();
            ClearTaxRates();
            ClearProjects();
            ClearPriorities();
            ClearLedgerAbbreviations();
        }
        /// <summary>
        /// Clears the cashbooks.
        /// </summary>
        public void ClearCashbooks()
        {
            Cashbooks.Clear();
            // After a clear, the "(All)" entry with ID 0 is always the first cashbook.
            AddCashbook(0, "(All)", string.Empty);
        }
        /// <summary>
        /// Clears the ledger abbreviations.
        /// </summary>
        public void ClearLedgerAbbreviations()
        {
            LedgerAbbreviations.Clear();
        }

        /// <summary>
        /// Clears the customers.
        /// </summary>
        public void ClearCustomers()
        {
            Customers.Clear();
            AddCustomer(string.Empty, string.Empty);
        }
        /// <summary>
        /// Clears the suppliers.
        /// </summary>
        public void ClearSuppliers()
        {
            Suppliers.Clear();
            AddSupplier(string.Empty, string.Empty);
        }
        /// <summary>
        /// Clears the gl accounts.
        /// </summary>
        public void ClearGLAccounts()
        {
            GLAccounts.Clear();
            // The placeholder has an empty code, so GetGLAccountTaxRate("") matches it and returns
            // NullTaxRate, while the other GL lookups reject blank codes before searching.
            AddGLAccount(string.Empty, string.Empty, string.Empty);
        }
        /// <summary>
        /// Clears the tax rates.
        /// </summary>
        public void ClearTaxRates()
        {
            // Adds no placeholder and leaves NullTaxRate as it was; the next AddTaxRate sets it
            // afresh.
            TaxRates.Clear();
        }
        /// <summary>
        /// Clears the projects.
        /// </summary>
        public void ClearProjects()
        {
            Projects.Clear();
            AddProject(string.Empty, string.Empty);
        }
        /// <summary>
        /// Clears the priorities.
        /// </summary>
        public void ClearPriorities()
        {
            // Rebuilds ten priorities with IDs 1 to 10, the first labelled as highest.
            Priorities.Clear();
            AddPriority(1, "1 (highest)");
            AddPriority(2, "2");
            AddPriority(3, "3");
            AddPriority(4, "4");
            AddPriority(5, "5");
            AddPriority(6, "6");
            AddPriority(7, "7");
            AddPriority(8, "8");
            AddPriority(9, "9");
            AddPriority(10, "10");
        }
        /// <summary>
        /// Sets the module code.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="code">The code.</param>
        public void SetModuleCode(CashbookImport.Enumerations.CashBookTransactionAccountModule module, string code)
        {
            // Updates every module whose ID matches; a module value with no seeded ID changes
            // nothing.
            foreach (var mod in Modules)
            {
                if (mod.ID == (int)module)
                    mod.Code = code;
            }
        }
        /// <summary>
        /// Gets the module code.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <returns></returns>
        public string GetModuleCode(CashbookImport.Enumerations.CashBookTransactionAccountModule module)
        {
            // Returns the first match, or an empty string for a module value with no seeded ID.
            foreach (var mod in Modules)
            {
                if (mod.ID == (int)module)
                    return mod.Code;
            }
            return string.Empty;
        }
        /// <summary>
        /// Gets the code module.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        public CashbookImport.Enumerations.CashBookTransactionAccountModule GetCodeModule(string code)
        {
            foreach (var mod in Modules)
            {
                // Case-insensitive in the current culture, so "gl" matches "GL"; a code that
                // matches nothing returns Unknown.
                if (mod.Code.Equals(code, StringComparison.CurrentCultureIgnoreCase))
                    return (CashbookImport.Enumerations.CashBookTransactionAccountModule)mod.ID;
            }
            return CashbookImport.Enumerations.CashBookTransactionAccountModule.Unknown;
        }
        /// <summary>
        /// Adds the cashbook.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="code">The code.</param>
        /// <param name="description">The description.</param>
        public void AddCashbook(int id, string code, string description)
        {
            // Only the description is trimmed, and a null description throws.
            Cashbooks.Add(new LookupRecord { ID = id, Code = code, Description = description.Trim() });
        }
        /// <summary>
        /// Adds the ledger abbreviation.
        /// </summary>
        /// <param name="abbreviation">The abbreviation.</param>
        /// <param name="description">The description.</param>
        public void AddLedgerAbbreviation(string abbreviation, string description)
        {
            // Stored as given, whereas QueryAbbreviations uppercases the abbreviations it loads.
            LedgerAbbreviations.Add(new AbbreviationRecord { Abbreviation = abbreviation, Description = description.Trim() });
        }
        /// <summary>
        /// Adds the customer.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="description">The description.</param>
        internal void AddCustomer(string code, string description)
        {
            Customers.Add(new LookupRecord { Code = code, Description = description });
        }
        /// <summary>
        /// Adds the supplier.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="description">The description.</param>
        internal void AddSupplier(string code, string description)
        {
            Suppliers.Add(new LookupRecord { Code = code, Description = description });
        }
        /// <summary>
        /// Adds the gl account.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="description">The description.</param>
        /// <param name="defaultTaxRate">The default tax rate.</param>
        internal void AddGLAccount(string code, string description, string defaultTaxRate)
        {
            GLAccounts.Add(new GLAccount { Code = code, Description = description, DefaultTaxRate = defaultTaxRate });
        }
        /// <summary>
        /// Adds the tax rate.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="description">The description.</param>
        public void AddTaxRate(string code, string description)
        {
            TaxRates.Add(new LookupRecord { Code = code, Description = description });
            // Count 1 means this is the first rate added since the list was last emptied, so its
            // code becomes the fallback NullTaxRate.
            if (TaxRates.Count == 1)
                NullTaxRate = TaxRates[0].Code;
        }
        /// <summary>
        /// Adds the project.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="description">The description.</param>
        public void AddProject(string code, string description)
        {
            Projects.Add(new LookupRecord { Code = code, Description = description });
        }
        /// <summary>
        /// Adds the priority.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="code">The code.</param>
        public void AddPriority(int id, string code)
        {
            Priorities.Add(new LookupRecord { ID = id, Code = code });
        }
        /// <summary>
        /// Adds the period balance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="code">The code.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="balance">The balance.</param>
        /// <param name="isPosted">if set to <c>true</c> [is posted].</param>
        public void AddPeriodBalance(int id, string code, DateTime startDate, DateTime endDate, double balance, bool isPosted)
        {
            Periods.Add(new Period
            {
                ID = id,
                Code = code,
                StartDate = startDate,
                EndDate = endDate,
                Balance = balance,
                IsPosted = isPosted
            });
        }
        /// <summary>
        /// Adds the historic transaction.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="reference">The reference.</param>
        /// <param name="description">The description.</param>
        /// <param name="value">The value.</param>
        public void AddHistoricTransaction(DateTime date, string reference, string description, double value)
        {
            History.Add(new CashBookTransaction
            {
                Date = date,
                Reference = reference,
                Description = description,
                NetEffect = value
            });
        }
        /// <summary>
        /// Accepts the batch.
        /// </summary>
        public void AcceptBatch()
        {
            // Acts on the shared workspace's FinalBatch; the archiving itself is done by
            // StatementWorkspace.
            workSpace.ArchiveBatch(FinalBatch);
        }
        /// <summary>
        /// Rejects the batch.
        /// </summary>
        public void RejectBatch()
        {
            workSpace.DisplayErrors(FinalBatch);
        }
        /// <summary>
        /// Imports the mapping.
        /// </summary>
        /// <param name="keywords">The keywords.</param>
        /// <param name="description">The description.</param>
        /// <param name="module">The module.</param>
        /// <param name="account">The account.</param>
        /// <param name="taxCode">The tax code.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="projectCode">The project code.</param>
        /// <param name="fileName">Name of the file.</param>
        public void ImportMapping(string keywords, string description, CashbookImport.Enumerations.CashBookTransactionAccountModule module, string account, string taxCode, int priority, string projectCode, string fileName)
        {
            // Set before the insert, so it stays true even if the insert throws.
            MappingsImported = true;
            var tableAdapter = new CashbookImport.StatementDataSetTableAdapters.MatchRulesTableAdapter();
            // Keywords and description are trimmed, and a null in either throws; the tax code is
            // stored only for GL mappings and other modules get "0"; the flag after it is 1 for
            // Suppliers, 2 for Customers and 0 otherwise; the row is stamped with today's date.
            tableAdapter.Insert(
                keywords.Trim(),
                (int)module,
                account,
                description.Trim(),
                string.Empty, //GL trans type
                priority,
                projectCode,
                module == Enumerations.CashBookTransactionAccountModule.GL ? taxCode : "0",
                module == Enumerations.CashBookTransactionAccountModule.Suppliers ? 1 : (module == Enumerations.CashBookTransactionAccountModule.Customers ? 2 : 0),
                0, //NLTotalizeFlag
                DateTime.Today,
                fileName
            );
        }
        /// <summary>
        /// Requests the data.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="cols">The cols.</param>
        /// <param name="page">The page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns></returns>
        /// <exception cref="ImportUtilException">Data request for {0} failed. Request unhandled.</exception>
        public SimpleRecordSet RequestData(string table, string[] cols, int page, int pageSize)
        {
            // With no DataRequest subscriber the request throws ImportUtilException naming the
            // table.
            if (DataRequest != null)
            {
                // Records are numbered from 1: page 2 with pageSize 50 asks for records 51 to 100,
                // and page 1 with pageSize 10 gives 1 to 10.
                var e = new DataRequestEventArgs
                {
                    Table = table,
                    FirstRecord = 1 + pageSize * (page - 1),
                    LastRecord = page * pageSize
                };
                // The column names are added before the handlers run, and ResetCursor is called
                // after they fill the data and before the caller's Next loop reads it.
                e.Data.fields.AddRange(cols);
                DataRequest.Invoke(this, e);
                e.Data.ResetCursor();
                return e.Data;
            }
            throw new ImportUtilException("Data request for {0} failed. Request unhandled.", table);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Gets the GL account tax rate.
        /// </summary>
        /// <param name="accCode">The acc code.</param>
        /// <returns></returns>
        internal string GetGLAccountTaxRate(string accCode)
        {
            // Compares codes with ==, so unlike the other GL lookups it is case-sensitive; the
            // first matching account's default rate is used, and a blank rate or an unknown code
            // falls back to NullTaxRate.
            foreach (var account in GLAccounts)
            {
                if (account.Code == accCode)
                {
                    if (!string.IsNullOrWhiteSpace(account.DefaultTaxRate))
                        return account.DefaultTaxRate;
                    return NullTaxRate;
                }
            }
            return NullTaxRate;//PAST-26595
        }
        /// <summary>
        /// Gets the description of the GL account.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        internal string GetGLAccountDescription(string code)
        {
            // A blank code or one with no match is returned unchanged, so callers always get
            // something to display.
            if (!string.IsNullOrWhiteSpace(code))
            {
                foreach (var account in GLAccounts)
                {
                    if (account.Code.Equals(code, StringComparison.CurrentCultureIgnoreCase))
                        return account.Description;
                }
            }
            return code;
        }
        /// <summary>
        /// Gets the GL account.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        internal GLAccount GetGLAccount(string code)
        {
            // Blank codes return null without searching, so the blank placeholder account is never
            // returned; matching is case-insensitive in the current culture.
            if (!string.IsNullOrWhiteSpace(code))
            {
                foreach (var account in GLAccounts)
                {
                    if (account.Code.Equals(code, StringComparison.CurrentCultureIgnoreCase))
                        return account;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the GL account tax rate enforced.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        internal bool GetGLAccountTaxRateEnforced(string code)
        {
            // False for a blank or unknown code; otherwise the account's flag, which is set when
            // its TaxType is "2".
            if (!string.IsNullOrWhiteSpace(code))
            {
                foreach (var account in GLAccounts)
                {
                    if (account.Code.Equals(code, StringComparison.CurrentCultureIgnoreCase))
                        return account.TaxRateEnforced;
                }
            }
            return false;
        }
        /// <summary>
        /// Gets the GL account has subaccounts.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        internal bool GetGLAccountHasSubAccounts(string code)
        {
            // False for a blank or unknown code; otherwise whether the account reported a positive
            // sub-account count.
            if (!string.IsNullOrWhiteSpace(code))
            {
                foreach (var account in GLAccounts)
                {
                    if (account.Code.Equals(code, StringComparison.CurrentCultureIgnoreCase))
                        return account.HasSubAccounts;
                }
            }
            return false;
        }
        #endregion
    }
}
