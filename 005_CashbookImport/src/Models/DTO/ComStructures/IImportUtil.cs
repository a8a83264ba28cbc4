/*
 * Declares the main dispatch-only COM entry point of the import. Its members clear and fill lookup
 * lists such as cashbooks, projects, tax rates, ledger abbreviations and module codes, add
 * historic transactions, period balances and keyword mappings, and set batch particulars. Other
 * members preview, accept or reject a batch, expose the FinalBatch, and carry cloud setup, feed
 * linking and registration state. Each member has a fixed dispatch ID from 0 to 37 that late-bound
 * callers depend on.
 */
using CashbookImport.Enumerations;
using CashbookImport.Helpers;
using CashbookImport.Models.DTO.Cloud;
using System;
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    /// <summary>
    /// IImportUtil
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("EEE6EFF0-4296-4380-865F-4A96A93DBB97")]
    public interface IImportUtil
    {
        [DispId(0)]
        void AcceptBatch();
        [DispId(1)]
        void AddCashbook(int id, string code, string description);
        [DispId(2)]
        void AddHistoricTransaction(DateTime date, string reference, string description, double value);
        /// <summary>
        /// Each period balance carries its own start and end dates and a posted flag, keyed by
        /// cashbook id and code.
        /// </summary>
        [DispId(3)]
        void AddPeriodBalance(int id, string code, DateTime startDate, DateTime endDate, double balance, bool isPosted);
        [DispId(4)]
        void AddProject(string code, string description);
        [DispId(5)]
        void AddTaxRate(string code, string description);
        [DispId(6)]
        void AddLedgerAbbreviation(string abbreviation, string description);
        [DispId(7)]
        void ClearCashbooks();
        [DispId(8)]
        void ClearCustomers();
        [DispId(9)]
        void ClearGLAccounts();
        [DispId(10)]
        void ClearLookups();
        [DispId(11)]
        void ClearProjects();
        [DispId(12)]
        void ClearSuppliers();
        [DispId(13)]
        void ClearTaxRates();
        [DispId(14)]
        string CountryCode { get; set; }
        [DispId(15)]
        CashBookBatch ElectedBatch { get; set; }
        [DispId(16)]
        CashBookTransactionArray FinalBatch { get; }
        [DispId(17)]
        string GetModuleCode(CashBookTransactionAccountModule module);
        /// <summary>
        /// keywords, description,TranModule, accountCode, taxRateCode, priority,projectCode,fileName
        /// </summary>
        [DispId(18)]
        void ImportMapping(string keywords, string description, CashBookTransactionAccountModule module,
           string account, string taxCode, int priority, string projectCode, string fileName);
        [DispId(19)]
        void RejectBatch();
        [DispId(20)]
        void SetBatchParticulars(int batchID, string bankCode, string bankDescription);
        [DispId(21)]
        void SetModuleCode(CashBookTransactionAccountModule module, string code);
        [DispId(22)]
        string SettingsPath { get; set; }
        /// <summary>
        /// ShowPreview returns a bool, while ShowPreviewNonModal returns nothing; Visible is
        /// read-only.
        /// </summary>
        [DispId(23)]
        bool ShowPreview();
        [DispId(24)]
        void ShowPreviewNonModal();
        /// <summary>
        /// Takes the concrete setup, server and settings classes rather than their ICloud
        /// interfaces, and returns a CloudSetupResultCom.
        /// </summary>
        [DispId(25)]
        CloudSetupResultCom SetCloudDetails(CloudSetupCom setup, ServerCom server, DefaultSettingsCom sett);
        [DispId(26)]
        bool Visible { get; }
        [DispId(27)]
        bool DeleteAutoBankFeed(string clientGuid, string bankAccountGuid);
        [DispId(28)]
        string ClientGuid { get; set; }
        [DispId(29)]
        string BankAccountGuid { get; set; }
        [DispId(30)]
        bool AccountLinked { get; set; }
        [DispId(31)]
        string NorsaToGuid { get; set; }
        [DispId(32)]
        string RequiredCALLARELVersion { get; set; }
        [DispId(33)]
        bool Registered { get; set; }
        /// <summary>
        /// Takes a table name, a column list and page and pageSize numbers, and returns the rows as
        /// a SimpleRecordSet.
        /// </summary>
        [DispId(34)]
        SimpleRecordSet RequestData(string table, string[] cols, int page, int pageSize);
        [DispId(35)]
        string InstructionQueue { get; }
        [DispId(36)]
        bool DeregisterOrganisation();
        /// <summary>
        /// Takes the same arguments as SetBatchParticulars plus useTax, under a new dispatch ID 37,
        /// so DispId 20 keeps its three-argument signature for existing callers.
        /// </summary>
        [DispId(37)]
        void SetBatchParticulars2(int batchID, string bankCode, string bankDescription, bool useTax);
    }
}
