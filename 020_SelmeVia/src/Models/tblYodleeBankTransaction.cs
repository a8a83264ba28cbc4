/*
 * Holds one bank transaction row. Its column names, required fields and identity key are set in
 * tblYodleeBankTransactionMap.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SelmeVia.Models
{
    [ComVisibleAttribute(false)]
    public class tblYodleeBankTransaction
    {
        public System.Guid FeedRequestID { get; set; }
        public System.Guid BankAccGuid { get; set; }
        public System.Guid UserGuid { get; set; }
        public string Description { get; set; }
        public Nullable<double> Amount { get; set; }
        /// <summary>
        /// This value is generated by the database on insert.
        /// </summary>
        public long UniqueID { get; set; }
        public Nullable<System.DateTime> TransDate { get; set; }
        public Nullable<System.DateTime> dtStamp { get; set; }
    }
}
