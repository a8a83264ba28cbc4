/*
 * Record of one feed request exposed to COM, linking user and bank account identifiers to a
 * status, request and completion times, error text and import flags.
 */
using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Yodlee
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class YodleeFeedsRequest : IYodleeFeedsRequest
    {
        public string FeedRequestID { get; set; }
        public string UserGuid { get; set; }
        public string BankAccGuid { get; set; }
        public int StatusID { get; set; }
        /// <summary>
        /// DateTime is a non-nullable value type, so any date left unset reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime dtRequested { get; set; }
        public DateTime dtRequestedCompleted { get; set; }
        public bool iActive { get; set; }
        public DateTime LastLiveStatusCheck { get; set; }
        public string ErrorMessage { get; set; }    
        public bool Completed { get; set; }
        public bool Imported { get; set; }   
        public bool BMImported { get; set; }
        public DateTime BMImportedDate { get; set; }
    }
}
