/*
 * Declares a dispatch-only COM collection of CashBookTransaction items with count, indexer, add,
 * get, remove and clear. It also carries the last transaction ID and a flag set when accounts were
 * removed for being unbalanced. IImportUtil exposes one as FinalBatch.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    /// <summary>
    /// ICashbookTransactionArray
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("455A8721-F726-40D2-B6B2-8851CD499588")]
    public interface ICashBookTransactionArray
    {
        [DispId(0)]
        int LastTransactionID { get; set; }
        /// <summary>
        /// When one or more accounts have been removed because they are unbalanced.
        /// </summary>
        [DispId(1)]
        bool AccountRemoved { get; set; }
        [DispId(2)]
        int Count { get; }
        /// <summary>
        /// The indexer and GetItem both return an item by position, so dispatch clients can use
        /// either form.
        /// </summary>
        [DispId(3)]
        CashBookTransaction this[int idx] { get; }
        [DispId(4)]
        void Add(CashBookTransaction tran);
        [DispId(5)]
        CashBookTransaction GetItem(int index);
        [DispId(6)]
        void Clear();
        [DispId(7)]
        void RemoveAt(int index);
    }

}
