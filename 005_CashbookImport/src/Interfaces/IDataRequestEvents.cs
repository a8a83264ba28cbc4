/*
 * Declares a dispatch-only COM interface with a single DataRequest callback at dispatch ID 1,
 * taking a sender and a DataRequestEventArgs.
 */
using CashbookImport.Helpers;
using System;
using System.Runtime.InteropServices;

namespace CashbookImport.Interfaces
{
    /// <summary>
    /// IDataRequestEvents
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("CBE12FD7-3FA9-4059-B351-505706D19ACC")]
    public interface IDataRequestEvents
    {
        [DispId(1)] void DataRequest(object sender, DataRequestEventArgs e);
    }
}
