/*
 * Carries a feed request's outcome to COM clients: a success flag plus an error code and
 * description.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Yodlee
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class YFeedRequestInfo : IYFeedRequestInfo
    {
        public bool Success { get; set; }
        public  string ErrCode { get; set; }
        public  string ErrDescription { get; set; }
    }
}
