/*
 * Returns a refresh call's outcome to COM clients, along with any container of fields and
 * questions to complete.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Yodlee
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public partial class YRefreshResponse : IYRefreshResponse
    {
        public bool Success { get; set; }
        public string ErrMessage { get; set; }
        public bool IsRefreshing { get; set; }
        public  YRefreshDataContainer RefreshContainer { get; set; } 
    }
}
