/*
 * Declares the dispatch-only COM shape of one cashbook transaction line. It holds the date,
 * reference and description, the debit, credit and net effect amounts, the account by code and ID
 * with its module, a project, a tax rate, the batch, three extra text fields and a validation
 * error text. Members carry fixed dispatch IDs 0 to 17, giving late-bound callers a stable layout.
 */
using CashbookImport.Enumerations;
using System;
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    /// <summary>
    /// ICashBookTransaction
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("5ECEA2D9-1937-46D3-8F6D-D502A5D633B4")]
    public interface ICashBookTransaction
    {
        [DispId(0)]
        string Account { get; set; }
        [DispId(1)]
        int AccountID { get; set; }
        [DispId(2)]
        CashBookBatch Batch { get; set; }
        /// <summary>
        /// Credit, debit and net effect are doubles, so they carry binary floating-point rounding
        /// rather than exact decimal amounts.
        /// </summary>
        [DispId(3)]
        double Credit { get; set; }
        [DispId(4)]
        DateTime Date { get; set; }
        [DispId(5)]
        double Debit { get; set; }
        [DispId(6)]
        string Description { get; set; }
        [DispId(7)]
        string Extra1 { get; set; }
        [DispId(8)]
        string Extra2 { get; set; }
        [DispId(9)]
        string Extra3 { get; set; }
        [DispId(10)]
        CashBookTransactionAccountModule Module { get; set; }
        [DispId(11)]
        double NetEffect { get; set; }
        [DispId(12)]
        string Project { get; set; }
        [DispId(13)]
        string Reference { get; set; }
        [DispId(14)]
        string NorsaToLedgerAccount { get; set; }
        [DispId(15)]
        string TaxRate { get; set; }
        [DispId(16)]
        string TransactionType { get; set; }
        [DispId(17)]
        string ValidationError { get; set; }
    }

}
