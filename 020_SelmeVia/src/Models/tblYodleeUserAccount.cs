/*
 * Holds one bank account linked to a user, keyed by the UserGuid and BankAccGuid pair as set in
 * tblYodleeUserAccountMap.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SelmeVia.Models
{
    [ComVisibleAttribute(false)]
    public class tblYodleeUserAccount
    {
        public System.Guid UserGuid { get; set; }
        public System.Guid BankAccGuid { get; set; }
        public System.Guid BankGuid { get; set; }
        public System.Guid CompanyGuid { get; set; }
        public string AccountType { get; set; }
        public string BankName { get; set; }
        public string AccountName { get; set; }
        public string AccountDisplayName { get; set; }
        public string AccountHolderName { get; set; }
        /// <summary>
        /// Stored in iCashbookNum; null means no cashbook number is recorded.
        /// </summary>
        public short? CashBookNum { get; set; }
        public bool iActive { get; set; }
        public Nullable<System.DateTime> DateCreated { get; set; }
    }
}
