/*
 * Builds data objects for a store list and an inventory-by-store listing, and shows that listing
 * in a modal search form that late-bound COM clients can open. ShowInventoryListing asks
 * NewInventoryListingDataObject for the default query with filling on. It then hands the filled
 * object, captions, the stored user id and a grid column collection to a SearchEdit form. The
 * default query returns one row per MultiStoreTrn item and store, joined to item, store, category,
 * group, supplier and unposted data.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Sage.Pastel.Partner.Shared;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;


namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// Exposed to COM. ClassInterfaceType.AutoDispatch generates a dispatch-only class interface,
    /// so late-bound COM clients reach the public members of this type.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class Inventory
    {
        private PastelDatabaseConnection _db;
        /// <summary>
        /// Defaults to 0 and keeps that value when the parameterless constructor is used, so
        /// ShowInventoryListing then passes 0 as the user id.
        /// </summary>
        private int _userId = 0;

        public Inventory(PastelDatabaseConnection dbConn, int userId)
        {
            _userId = userId;
            _db = dbConn;
        }

        /// <summary>
        /// COM clients can create objects only through a public parameterless constructor; objects
        /// made this way keep _db null and _userId at 0.
        /// </summary>
        public Inventory()
        {
        }

        /// <summary>
        /// The default query lists only stores whose Blocked flag is 0; unlike the inventory
        /// listing, this method fills by default.
        /// </summary>
        internal PastelDatabaseConnection.PastelDataObject NewStoresListDataObject(string selectCommandText = "Select StoreCode, Description from MultiStore WHERE Blocked = 0", bool autoFill = true)
        {
            PastelDatabaseConnection.PastelDataObject result = new PastelDatabaseConnection.PastelDataObject(selectCommandText, "");
            if (autoFill) result.Fill("");
            return result;
        }

        /// <summary>
        /// The default query uses inner joins to Inventory and MultiStore, so MultiStoreTrn rows
        /// without a matching item or store are left out. Left joins keep rows that lack a
        /// category, group, preferred supplier or unposted entry, with NULL in those columns.
        /// </summary>
        internal PastelDatabaseConnection.PastelDataObject NewInventoryListingDataObject(string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string acceptQry;

            // A null selectQry is not equal to string.Empty, so it is passed on as the query
            // instead of being replaced by the default.
            if (selectQry == string.Empty)
                acceptQry = "Select " 
                        + " RTRIM(M.ItemCode) AS ItemCode, "
                        + " RTRIM(I.Description) AS InventoryDesc, "
                        + " M.StoreCode, "
                        + " RTRIM(S.Description) AS StoreDesc, "
                        + " I.Category AS CategoryCode, "
                        + " IC.ICDesc AS CategoryDesc, "
                        + " RTRIM(I.Barcode) AS Barcode, "
                        + " M.InvGroup, "
                        + " IG.Description AS InvGroupDesc, "
                        + " RTRIM(M.Bin) AS Bin, "
                        + " PS.SupplierCode,"
                        + " SM.SupplDesc AS SupplierDesc, "
                        + " I.UnitSize, "
                        + " ISNULL(M.OpeningQty,0) + " 
                        + "(ISNULL(M.QtyBuyThis01,0)+ISNULL(M.QtyBuyThis02,0)+ISNULL(M.QtyBuyThis03,0)+ISNULL(M.QtyBuyThis04,0)+ISNULL(M.QtyBuyThis05,0)+ISNULL(M.QtyBuyThis06,0)+ISNULL(M.QtyBuyThis07,0)+ISNULL(M.QtyBuyThis08,0)+ISNULL(M.QtyBuyThis09,0)+ISNULL(M.QtyBuyThis10,0)+ISNULL(M.QtyBuyThis11,0)+ISNULL(M.QtyBuyThis12,0)+ISNULL(M.QtyBuyThis13,0)) -" 
                        + "(ISNULL(M.QtySellThis01,0)+ISNULL(M.QtySellThis02,0)+ISNULL(M.QtySellThis03,0)+ISNULL(M.QtySellThis04,0)+ISNULL(M.QtySellThis05,0)+ISNULL(M.QtySellThis06,0)+ISNULL(M.QtySellThis07,0)+ISNULL(M.QtySellThis08,0)+ISNULL(M.QtySellThis09,0)+ISNULL(M.QtySellThis10,0)+ISNULL(M.QtySellThis11,0)+ISNULL(M.QtySellThis12,0)+ISNULL(M.QtySellThis13,0)) +" 
                        + "(ISNULL(M.QtyAdjustThis01,0)+ISNULL(M.QtyAdjustThis02,0)+ISNULL(M.QtyAdjustThis03,0)+ISNULL(M.QtyAdjustThis04,0)+ISNULL(M.QtyAdjustThis05,0)+ISNULL(M.QtyAdjustThis06,0)+ISNULL(M.QtyAdjustThis07,0)+ISNULL(M.QtyAdjustThis08,0)+ISNULL(M.QtyAdjustThis09,0)+ISNULL(M.QtyAdjustThis10,0)+ISNULL(M.QtyAdjustThis11,0)+ISNULL(M.QtyAdjustThis12,0)+ISNULL(M.QtyAdjustThis13,0))+" 
                        + "ISNULL(U.BatchQty,0) AS OnHand,"
                        + "ISNULL(U.SalesOrder,0) AS SalesOrderQty, "
                        + "ISNULL(U.PurchOrder,0) AS PurchOrderQty, "
                        + "ISNULL(U.BatchQty,0) AS UnpostedQty, "
                        + "CostThis13 AS AvgCost, "
                        + "LastPurchAmt AS LastCost, "
                        + "ReorderLevel AS MinQty, "
                        + "MaximumLevel AS MaxQty, "
                        + "I.Blocked "
                        + "FROM MultiStoreTrn M "
                        + "Inner Join Inventory I ON I.ItemCode = M.ItemCode "
                        + "Inner Join MultiStore S ON S.StoreCode = M.StoreCode "
                        + "Left Join InventoryCategory IC ON IC.ICCode = I.Category "
                        + "Left Join InventoryGroups IG ON IG.InvGroup = M.InvGroup "
                        + "left join PreferredSupplier PS ON PS.ItemCode = M.ItemCode AND PS.StoreCode = M.StoreCode "
                        + "left join SupplierMaster SM ON SM.SupplCode = PS.SupplierCode "
                        + "left join Unposted U ON U.ItemCode = M.ItemCode AND U.StoreCode = M.StoreCode "
                        + "ORDER BY M.ItemCode, M.StoreCode";
            else
                acceptQry = selectQry;
            PastelDatabaseConnection.PastelDataObject result = new PastelDatabaseConnection.PastelDataObject(acceptQry, "");
            // Without autoFill the caller gets an unfilled object and must fill it before the rows
            // can be used.
            if (autoFill) result.Fill("");
            return result;
        }


        public void ShowInventoryListing()
        {
            // Passing empty strings selects the default listing query, and true fills it before
            // the form receives it.
            PastelDatabaseConnection.PastelDataObject pastelDataObject = NewInventoryListingDataObject("", "", true);
            SearchEdit FormSelection = new SearchEdit("Inventory Listing", pastelDataObject);
            FormSelection.HelpFilePath = "";
            FormSelection.HelpContextID = 1193;
            FormSelection.DeletionProhibitedErrorText = "Cannot delete inventory";
            FormSelection.DescriptionColumnName = "InventoryDesc";
            FormSelection.ConfirmDeleteMessage = "Are you sure you want to delete this inventory item";
            FormSelection.ButtonNewCaption = "New";
            FormSelection.ButtonEditCaption = "Edit";
            FormSelection.ButtonDeleteCaption = "Delete";
            FormSelection.ButtonExitCaption = "Exit";
            FormSelection.FunctionButtonGroupText = "Inventory Functions";
            // Carries the id from the two-argument constructor, or 0 from the parameterless one.
            FormSelection.UserID  = _userId;
            FormSelection.SearchEditID = "INVLIST";
            FormSelection.GroupingButtonGroupText = "Gouping By";
            // A new column collection tied to the form's grid view; no columns are added to it
            // here.
            DevExpress.XtraGrid.Columns.GridColumnCollection dgridColumns = new GridColumnCollection(FormSelection.vwSelection);
            FormSelection.SpecificFormatGridColumns = dgridColumns;
            // ShowDialog blocks until the user closes the form.
            FormSelection.ShowDialog();
        }

    }
}
