/*
 * Holds one ledger transaction as a mutable record of auto-implemented properties with no logic,
 * validation or defaults of its own, so each value is whatever the caller last assigned.
 */
namespace Sage.PartnerAccounting.Data.GeneralLedger
{
    using System;

    /// <summary>
    /// Unset members keep the language defaults: strings are null, numbers 0, and both DateTime
    /// members DateTime.MinValue. Nothing distinguishes these from values deliberately set to the
    /// same thing.
    /// </summary>
    public class LedgerTransactionsT
    {
        public string GDC
        {
            get;
            set;
        }

        public string AccNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Flag-like members here are strings (DiscFlag, Spare, Generated, PayBased, Chequeflag,
        /// Exported), while ReconFlag, UpdateReconflag, InInv and CostSyncDone are ints; nothing
        /// limits either kind to particular values.
        /// </summary>
        public string DiscFlag
        {
            get;
            set;
        }

        public int CurrCode
        {
            get;
            set;
        }

        public string Spare
        {
            get;
            set;
        }

        public int Period
        {
            get;
            set;
        }

        /// <summary>
        /// No link is kept between Date and Period, or between TaxReportDate and TaxReportPeriod;
        /// each is set independently.
        /// </summary>
        public DateTime Date
        {
            get;
            set;
        }

        public int EntryType
        {
            get;
            set;
        }

        public string Reference
        {
            get;
            set;
        }

        public string Jobcode
        {
            get;
            set;
        }

        /// <summary>
        /// The money members are double, which holds values like 0.1 only approximately, so 0.1 +
        /// 0.2 gives 0.30000000000000004.
        /// </summary>
        public double Amount
        {
            get;
            set;
        }

        public double TaxAmt
        {
            get;
            set;
        }

        public double ThisCurrTaxAmount
        {
            get;
            set;
        }

        public double BankTaxAmount
        {
            get;
            set;
        }

        public double CurrAmt
        {
            get;
            set;
        }

        public double BankCurrAmount
        {
            get;
            set;
        }

        public int ReconFlag
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public int TaxType
        {
            get;
            set;
        }

        public string Country
        {
            get;
            set;
        }

        public string Generated
        {
            get;
            set;
        }

        public string PayBased
        {
            get;
            set;
        }

        public int UserId
        {
            get;
            set;
        }

        public string WhichUserDef
        {
            get;
            set;
        }

        public string LinkAcc
        {
            get;
            set;
        }

        public int UpdateReconflag
        {
            get;
            set;
        }

        public string Chequeflag
        {
            get;
            set;
        }

        public int LinkId
        {
            get;
            set;
        }

        public int InInv
        {
            get;
            set;
        }

        public DateTime TaxReportDate
        {
            get;
            set;
        }

        public int TaxReportPeriod
        {
            get;
            set;
        }

        /// <summary>
        /// BatchId, TransactionId, AutoNumber and LinkId are plain ints with no uniqueness or range
        /// checks.
        /// </summary>
        public int BatchId
        {
            get;
            set;
        }

        public int TransactionId
        {
            get;
            set;
        }

        public int AutoNumber
        {
            get;
            set;
        }

        public string Exported
        {
            get;
            set;
        }

        public string Exportref
        {
            get;
            set;
        }

        public int ExportNum
        {
            get;
            set;
        }

        public int CostSyncDone
        {
            get;
            set;
        }
    }
}
