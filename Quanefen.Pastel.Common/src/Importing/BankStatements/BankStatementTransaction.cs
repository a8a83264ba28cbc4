using System;

namespace Quanefen.Pastel.Common.Importing.BankStatements
{
    /// <summary>
    /// One statement line. InclusiveAmount is signed: a receipt is positive, a payment negative.
    /// </summary>
    public class BankStatementTransaction
    {
        public string TransactionId { get; set; }
        public int LinkTypeId { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
        public decimal InclusiveAmount { get; set; }
        public string PaymentReceipt { get; set; }
        public string DocumentNumber { get; set; }
        public string Reference { get; set; }
        public string Category { get; set; }
        public string TransactionType { get; set; }
        public string Extra1 { get; set; }
    }

    /// <summary>
    /// A line of a Netcash statement, which also names the account it belongs to: GCS is "G", "C"
    /// or "S" for a ledger, customer or supplier account.
    /// </summary>
    public class SageBankStatementTransaction : BankStatementTransaction
    {
        public string Account { get; set; }
        public string GCS { get; set; }
        public string Extra2 { get; set; }
        public string Extra3 { get; set; }
        public string NorsaToLedgerAccount { get; set; }
    }
}
