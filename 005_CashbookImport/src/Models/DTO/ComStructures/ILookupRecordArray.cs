/*
 * Declares a dispatch-only COM collection of LookupRecord items. It supports only adding an item
 * and getting one by index, with no count, removal or clearing.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    /// <summary>
    /// ILookupRecordArray
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("E0F4BDA3-2C8F-4C05-B1A1-91DA1426E3CE")]
    public interface ILookupRecordArray
    {
        [DispId(0)]
        void Add(LookupRecord tran);

        [DispId(1)]
        LookupRecord GetItem(int index);
    }
}
