/*
 * Holds one feed request row, as mapped by tblYodleeFeedsRequestMap. It exposes the stored integer
 * status as a YodleeData.RequestStatusEnum value through a computed property.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SelmeVia.Kernal.Yodlee;

namespace SelmeVia.Models
{
    [ComVisibleAttribute(false)]
    public class tblYodleeFeedsRequest
    {
        public System.Guid FeedRequestID { get; set; }
        public System.Guid UserGuid { get; set; }
        public System.Guid BankAccGuid { get; set; }
        public int StatusID { get; set; }
        /// <summary>
        /// This is a plain cast, so a StatusID with no matching enum member gives an unnamed enum
        /// value rather than an error. The property has no setter; to change the status, assign
        /// StatusID.
        /// </summary>
        public YodleeData.RequestStatusEnum RequestStatus { get { return (YodleeData.RequestStatusEnum)this.StatusID; } }
        public System.DateTime dtRequested { get; set; }
        public  Nullable<System.DateTime> dtRequestedCompleted { get; set; }
        public Nullable<System.DateTime> TransStartDate { get; set; }
        public bool iActive { get; set; }
        public Nullable<System.DateTime> LastLiveStatusCheck { get; set; }
        public string ErrorMessage { get; set; }
        public bool Completed { get; set; }
        public bool Imported { get; set; }
        public bool BMImported { get; set; }
        public Nullable<System.DateTime> BMDateUpdated { get; set; }
    }
}
