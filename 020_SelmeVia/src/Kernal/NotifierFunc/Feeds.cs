using System.Windows.Forms;
using SelmeVia.Kernal.Data;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.NotifierFunc
{
    [ComVisible(true),ClassInterface(ClassInterfaceType.None)]
    public class Feeds:IFeeds
    {
        public int NewFeedsCount
        {
            get
            {
                // Always 0 as written.
                return 0;
            }
        }

        public int GetNewFeedsCount(string ProductNameFilter)
        {
            // The filter is ignored and the result is always 0.
            return 0;
        }


        public void ShowFeedsWindow()
        {
        }

        public bool FeedsUpdateEnabled
        {
            get
            {
                // Always true, like DBUtil.FeedsUpdateEnabled.
                return true;
            }
        }
    }
}
