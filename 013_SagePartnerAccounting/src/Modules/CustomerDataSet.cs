/*
 * Defines IPastelModule, a disposable contract for modules that open and close files under dbPath
 * and serve search objects and summary tables, plus enums shared by those modules.
 */
using Sage.PartnerAccounting.Data.Customers;
using System;
using System.Data;

namespace Sage.PartnerAccounting.Modules
{
    public interface IPastelModule : IDisposable
    {
        object GetSearchObject(object primaryCode, string secondaryCode = "", int period = 13);
        DataTable GetSearchSummaryTable();
        string dbPath { get; set; }
        void OpenFiles();
        void CloseFiles();
    }
    public enum AccountType
    {
        GeneralLedger = 0,
        Customer = 1,
        Supplier = 2
    }
    /// <summary>
    /// Accepted, Completed and Failed alias 3, 1 and 2. ToString on such a value may print either
    /// name, and a switch cannot list an alias and its original as separate cases.
    /// </summary>
    public enum VerbState
    {
        Unknown = 0,
        Success = 1,
        Failure = 2,
        Pending = 3,
        Accepted = Pending,
        Completed = Success,
        Failed = Failure
    }
    /// <summary>
    /// Rejected and AllRows are both 2, and Pending equals PendingApproval at 3, so neither pair
    /// can be told apart at runtime.
    /// </summary>
    public enum enmProcessState
    {
        Unprocessed,
        Processed,
        AllRows,
        PendingApproval,
        Pending = PendingApproval,
        // The capture record's status of a rejected document, which the data layer lists as processed.
        Rejected = 2,
    }
    public enum enmErrorType
    {
        CriticalOnly,
        WarningsOnly,
        TreatWarningsAsCritical,
        TaskPane,
    }
    public enum ErrorSeverity
    {
        Warning,
        Critical,
    }
    public enum enmDrCr
    {
        DebitAccount,
        CreditAccount,
    }
    public enum enmGLAccountTypes
    {
        atIncomeStatement,
        atBalanceSheet,
        atBank,
        atExpense,
        atIncome,
        atAll,
        atSalesTax,
        enmAccTypeBankCashCard = atBank,
        enmAccTypeExpenses = atExpense
    }
    public enum enmSageCaptureTransactionType
    {
        sageCaptureGeneric,
        sageCaptureExpense,
        sageCaptureIncome,
        AccountsTransaction,
    }
}

namespace Sage.PartnerAccounting.Data.Customers
{
    enum PeriodYear
    {
        thisYear,
        lastYear
    }
}
