using System.Collections;

namespace DataUtil.DataLayer
{
    /// <summary>
    /// 020's OrderedTable (ordered name/value pairs of one row), under DataUtil's namespace.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class OrderedTable : SelmeVia.Kernal.OrderedTable
    {
        public OrderedTable()
        {
        }

        public OrderedTable(Hashtable table) : base(table)
        {
        }
    }
}
