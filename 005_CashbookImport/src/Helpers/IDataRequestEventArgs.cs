/*
 * COM-visible dispatch interface describing a data request. It carries a table, criteria, a
 * first-to-last record range and a SimpleRecordSet holding the data.
 */
using System;
using System.Runtime.InteropServices;

namespace CashbookImport.Helpers
{
    [ComVisible(true)]
    [Guid("D53B7CED-F3B3-4567-9352-C6F1C985C5E6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDataRequestEventArgs
    {
        string Criteria { get; set; }
        SimpleRecordSet Data { get; set; }
        int FirstRecord { get; set; }
        int LastRecord { get; set; }
        string Table { get; set; }
    }
}
