/*
 * A COM-visible set of request parameters (table, record range, criteria) with a SimpleRecordSet
 * in Data, which the constructor creates empty so it is not null. ClassInterfaceType.None exposes
 * it to COM only through IDataRequestEventArgs, and COM clients bind to the Guid and ProgId.
 */
using CashbookImport.Models.DTO.ComStructures;
using System.Runtime.InteropServices;

namespace CashbookImport.Helpers
{
    [Guid("54D9CBA5-2DE8-444E-9EAA-CF62A30A218B")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CashbookImport.Helpers.DataRequestEventArgs")]
    public class DataRequestEventArgs : IDataRequestEventArgs
    {
        public DataRequestEventArgs()
        {
            Data = new SimpleRecordSet();
        }

        public SimpleRecordSet Data { get; set; }

        public string Table { get; set; }

        public int FirstRecord { get; set; }

        public int LastRecord { get; set; }

        public string Criteria { get; set; }
    }
}
