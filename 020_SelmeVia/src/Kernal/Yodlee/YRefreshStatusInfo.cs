/*
 * Reports a refresh status check to COM clients as a numeric code with description and message,
 * plus flags for further refresh or changed credentials.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Yodlee
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class YRefreshStatusInfo : IYRefreshStatusInfo
    {
        public bool Success { get; set; }
        public int StatusCode { get; set; }
        public  string StatusDecription { get; set; } 
        public  string StatusMessage { get; set; }
        public bool NeedsRefresh { get; set; }
        public  bool ChangeCredentials { get; set; }
    }
}
