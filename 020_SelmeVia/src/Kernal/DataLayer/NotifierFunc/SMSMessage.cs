using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// A text message kept by SMS until it is sent, with the status the SMS service gave it.
    /// </summary>
    [ComVisible(false)]
    public class SMSMessage
    {
        public string MessageID { get; set; }
        public string SerialNo { get; set; }
        public string CellNo { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DateSent { get; set; }
    }
}
