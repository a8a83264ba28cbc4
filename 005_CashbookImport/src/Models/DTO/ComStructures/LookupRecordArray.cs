/*
 * A COM-visible typed list of LookupRecord built on CollectionBase. It is filled from an array in
 * the constructor or one item at a time through Add, and read back by index with GetItem.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    [Guid("EF5E4677-6882-4BE0-9FDE-F3736FF9CBA2")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CashbookImport.LookupRecordArray")]
    public class LookupRecordArray : CollectionBase, ILookupRecordArray
    {
        public LookupRecordArray(LookupRecord[] trans)
        {
            foreach (var t in trans)
                InnerList.Add(t);
        }
        public LookupRecordArray()
        {
        }

        public void Add(LookupRecord tran)
        {
            InnerList.Add(tran);
        }

        public LookupRecord GetItem(int index)
        {
            // Returns null if the stored item is not a LookupRecord; an index out of range throws.
            return InnerList[index] as LookupRecord;
        }
    }
}
