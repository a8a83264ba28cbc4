/*
 * Computes stock on hand for whichever per-store record is currently loaded in the StkStoreT
 * object passed in; it reads fields and never moves the record pointer.
 */
using System.Runtime.CompilerServices;
using BTCALL_VerX;
using static Sage.PartnerAccounting.Modules.ModuleHelper;

namespace Sage.PartnerAccounting.Modules
{
    public partial class Inventory
    {
        /// <summary>
        /// Define the functions available in this class
        /// </summary>
        public class FunctionsClass
        {
            /// <summary>
            /// Calculates StockOnHand for the current active inventory record
            /// </summary>
            /// <param name="stkStore"></param>
            /// <returns></returns>
            public double StockOnHand(StkStoreT stkStore)
            {
                double retStockOnHand = 0;

                #region Get Stock On Hand

                // Starts from the opening quantity, adds purchases, subtracts sales and adds
                // adjustments.
                retStockOnHand = stkStore.get_Field(StkStoreT_Fields.OpeningQty);
                retStockOnHand += stkStore.get_Field(StkStoreT_Fields.QBuyLast);
                retStockOnHand -= stkStore.get_Field(StkStoreT_Fields.QSellLast);
                retStockOnHand += stkStore.get_Field(StkStoreT_Fields.QAdjLast);

                // Each of the three loops runs exactly once: it adds index 70, subtracts index 96
                // and adds index 83, all read by field index.
                for (int ctr = 70; ctr < 70 + 1; ctr++)
                {
                    retStockOnHand += stkStore.Get_FieldByIndex((short)ctr);
                }

                for (int ctr = 96; ctr < 96 + 1; ctr++)
                {
                    retStockOnHand -= stkStore.Get_FieldByIndex((short)ctr);
                }

                for (int ctr = 83; ctr < 83 + 1; ctr++)
                {
                    retStockOnHand += stkStore.Get_FieldByIndex((short)ctr);
                }

                #endregion

                return retStockOnHand;
            }

        }


    }
}
