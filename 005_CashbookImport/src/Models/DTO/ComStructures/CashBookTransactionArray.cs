/*
 * A COM-visible typed list of CashBookTransaction built on CollectionBase. Add also tracks the
 * highest numeric Extra1 seen, in LastTransactionID.
 */
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;

namespace CashbookImport.Models.DTO.ComStructures
{
    [Guid("CFD65826-0D51-49DF-889A-3AACC881544F")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CashbookImport.CashBookTransactionArray")]
    public class CashBookTransactionArray : CollectionBase, ICashBookTransactionArray
    {
        public bool AccountRemoved { get; set; }

        public int LastTransactionID { get; set; }

        /// <summary>
        /// Fills InnerList directly, bypassing Add, so LastTransactionID is not updated from these
        /// items.
        /// </summary>
        public CashBookTransactionArray(CashBookTransaction[] trans)
        {
            foreach (var t in trans)
                InnerList.Add(t);
        }
        public CashBookTransactionArray()
        {
        }

        public void Add(CashBookTransaction tran)
        {
            // Only an Extra1 made entirely of digits counts. With LastTransactionID at 95, "120"
            // raises it to 120, while "12a" or "-5" leave it unchanged. A digit string too large
            // for int makes int.Parse throw.
            if (!string.IsNullOrEmpty(tran.Extra1) && tran.Extra1.All(char.IsDigit))
            {
                var tid = int.Parse(tran.Extra1);

                if (tid > LastTransactionID)
                    LastTransactionID = tid;
            }

            InnerList.Add(tran);
        }

        public CashBookTransaction GetItem(int index)
        {
            // The as cast gives null if the stored item is not a CashBookTransaction; an index out
            // of range throws.
            return InnerList[index] as CashBookTransaction;
        }

        public CashBookTransaction this[int idx]
        {
            get => (InnerList[idx] as CashBookTransaction);
        }
    }
}
