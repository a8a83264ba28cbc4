/*
 * A COM-visible cash book transaction made of plain properties; its only logic is NetEffect, which
 * derives a signed amount from Debit and Credit. ClassInterfaceType.None limits COM clients to the
 * ICashBookTransaction members.
 */
using CashbookImport.Enumerations;
using System;
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    [Guid("116C1E49-AC56-476A-8209-88D79A27DD0F")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CashbookImport.CashBookTransaction")]
    public class CashBookTransaction : ICashBookTransaction
    {
        public DateTime Date { get; set; }

        public string Description { get; set; }

        public string Reference { get; set; }

        public double Debit { get; set; }

        public double Credit { get; set; }

        public CashBookTransactionAccountModule Module { get; set; }

        public string Account { get; set; }

        public int AccountID { get; set; }

        public string TaxRate { get; set; }

        public string Project { get; set; }

        public string ValidationError { get; set; }

        /// <summary>
        /// Reads as Debit minus Credit; for example, Debit 0 and Credit 25 give -25. Setting a
        /// positive value writes Debit, while zero or a negative value writes its negation to
        /// Credit (for example, -25 sets Credit to 25). The other side keeps its old value.
        /// </summary>
        public double NetEffect
        {
            get { return Debit - Credit; }
            set
            {
                if (value > 0)
                    Debit = value;
                else
                    Credit = -value;
            }
        }

        public CashBookBatch Batch { get; set; }

        /// <summary>
        /// Internal, so it is not part of the COM-visible surface.
        /// </summary>
        internal int RecordID { get; set; }

        public string Extra1 { get; set; }
        public string Extra2 { get; set; }
        public string Extra3 { get; set; }

        public string TransactionType { get; set; }
        public string NorsaToLedgerAccount { get; set; }
    }
}
