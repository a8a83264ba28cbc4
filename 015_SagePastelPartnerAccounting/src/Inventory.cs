/*
 * Builds inventory and store data objects from SQL select text run on the connection assigned
 * through DatabaseConnection, and shows an inventory listing in a search dialog for COM callers.
 * DatabaseConnection must be set before any method that reads data, because each data object takes
 * its command from _db.DBConnection. ShowInventoryListing fetches a filled listing object with the
 * default query, hands it to a SearchEdit dialog, sets the captions, help context and grid
 * columns, then shows it modally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using Sage.Pastel.Partner.Shared;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Win32;


namespace Sage.Pastel.Partner.Accounting
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through IInteropInventory,
    /// which ComSourceInterfaces also names as its event source interface.
    /// </summary>
    [Guid("92348F61-7A92-437E-8B16-3758FBDDFCEA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IInteropInventory))]
    public class Inventory : IInteropInventory
    {
        /// <summary>
        /// Stays null until a caller sets DatabaseConnection; the data object methods dereference
        /// it without a check, so they throw if it was never set.
        /// </summary>
        private PastelDatabaseConnection _db;
        public PastelDatabaseConnection DatabaseConnection { get { return _db; } set { _db = value; } }
        /// <summary>
        /// Passed to the search dialog as its user ID; it starts at 0.
        /// </summary>
        private int _userId = 0;

        public Inventory()
        {
        }

        /// <summary>
        /// The default query lists only stores whose Blocked flag is 0. The data object gets no
        /// second command, and it is filled at once unless autoFill is false.
        /// </summary>
        internal PastelDatabaseConnection.PastelDataObject NewStoresListDataObject(string selectCommandText = "Select StoreCode, Description from MultiStore WHERE Blocked = 0", bool autoFill = true)
        {
            System.Data.Common.DbCommand selectCommand = _db.DBConnection.CreateCommand();
            selectCommand.CommandText = selectCommandText;
            PastelDatabaseConnection.PastelDataObject returnObject = new PastelDatabaseConnection.PastelDataObject(selectCommand, null);

            if (autoFill) returnObject.Fill("");
            return returnObject;
        }

        /// <param name="selectQry">Select qry</param>
        /// <param name="updateQry">Update Qry</param>
        /// <param name="autoFill">Fill automatically?</param>
        /// <returns>Returns a PastelDataObject, filled when autoFill is true</returns>
        internal PastelDatabaseConnection.PastelDataObject NewInventoryListingDataObject(string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string selectCommandText;
            // An empty selectQry selects the built-in query below; any other text is run
            // unchanged.
            if (selectQry == string.Empty)
                selectCommandText = @"Select  
            RTRIM(M.ItemCode) AS ItemCode,
	          RTRIM(I.Description) AS InventoryDesc,
	          M.StoreCode,
	          RTRIM(S.Description) AS StoreDesc,
	          I.Category AS CategoryCode,
	          IC.ICDesc AS CategoryDesc,
	          RTRIM(I.Barcode) AS Barcode,
	          M.InvGroup,
	          IG.Description AS InvGroupDesc,
	          RTRIM(M.Bin) AS Bin,
	          PS.SupplierCode,
	          SM.SupplDesc AS SupplierDesc,
	          I.UnitSize,
	          ISNULL(M.OpeningQty,0) + 
	          (ISNULL(M.QtyBuyThis01,0)+
		        ISNULL(M.QtyBuyThis02,0)+
		        ISNULL(M.QtyBuyThis03,0)+
		        ISNULL(M.QtyBuyThis04,0)+
		        ISNULL(M.QtyBuyThis05,0)+
		        ISNULL(M.QtyBuyThis06,0)+
		        ISNULL(M.QtyBuyThis07,0)+
		        ISNULL(M.QtyBuyThis08,0)+
		        ISNULL(M.QtyBuyThis09,0)+
		        ISNULL(M.QtyBuyThis10,0)+
		        ISNULL(M.QtyBuyThis11,0)+
		        ISNULL(M.QtyBuyThis12,0)+
		        ISNULL(M.QtyBuyThis13,0)) -
	          (ISNULL(M.QtySellThis01,0)+
		        ISNULL(M.QtySellThis02,0)+
		        ISNULL(M.QtySellThis03,0)+
		        ISNULL(M.QtySellThis04,0)+
		        ISNULL(M.QtySellThis05,0)+
		        ISNULL(M.QtySellThis06,0)+
		        ISNULL(M.QtySellThis07,0)+
		        ISNULL(M.QtySellThis08,0)+
		        ISNULL(M.QtySellThis09,0)+
		        ISNULL(M.QtySellThis10,0)+
		        ISNULL(M.QtySellThis11,0)+
		        ISNULL(M.QtySellThis12,0)+
		        ISNULL(M.QtySellThis13,0)) + 
	          (ISNULL(M.QtyAdjustThis01,0)+
		        ISNULL(M.QtyAdjustThis02,0)+
		        ISNULL(M.QtyAdjustThis03,0)+
		        ISNULL(M.QtyAdjustThis04,0)+
		        ISNULL(M.QtyAdjustThis05,0)+
		        ISNULL(M.QtyAdjustThis06,0)+
		        ISNULL(M.QtyAdjustThis07,0)+
		        ISNULL(M.QtyAdjustThis08,0)+
		        ISNULL(M.QtyAdjustThis09,0)+
		        ISNULL(M.QtyAdjustThis10,0)+
		        ISNULL(M.QtyAdjustThis11,0)+
		        ISNULL(M.QtyAdjustThis12,0)+
		        ISNULL(M.QtyAdjustThis13,0))+
            ISNULL(U.BatchQty,0) AS OnHand,
	          ISNULL(U.SalesOrder,0) AS SalesOrderQty,
	          ISNULL(U.PurchOrder,0) AS PurchOrderQty,
	          ISNULL(U.BatchQty,0) AS UnpostedQty,
	          CostThis13 AS AvgCost,
	          LastPurchAmt AS LastCost,
	          ReorderLevel AS MinQty,
	          MaximumLevel AS MaxQty,
	          I.Blocked 
	          FROM MultiStoreTrn M 
            INNER JOIN Inventory I 
            ON I.ItemCode = M.ItemCode 
            INNER JOIN MultiStore S 
            ON S.StoreCode = M.StoreCode 
            LEFT JOIN InventoryCategory IC 
            ON IC.ICCode = I.Category 
            LEFT JOIN InventoryGroups IG 
            ON IG.InvGroup = M.InvGroup 
            LEFT JOIN PreferredSupplier PS 
            ON PS.ItemCode = M.ItemCode AND PS.StoreCode = M.StoreCode 
            LEFT JOIN SupplierMaster SM 
            ON SM.SupplCode = PS.SupplierCode 
            LEFT JOIN Unposted U 
            ON U.ItemCode = M.ItemCode AND U.StoreCode = M.StoreCode 
            ORDER BY M.ItemCode, M.StoreCode";
            else
                selectCommandText = selectQry;

            // This uses the same construction as the stores object: a command on the shared
            // connection and no second command passed to the data object.
            System.Data.Common.DbCommand selectCommand = _db.DBConnection.CreateCommand();
            selectCommand.CommandText = selectCommandText;
            PastelDatabaseConnection.PastelDataObject returnObject = new PastelDatabaseConnection.PastelDataObject(selectCommand, null);

            if (autoFill) returnObject.Fill("");
            return returnObject;
        }

        public void ShowInventoryListing()
        {
            // autoFill is true here, so the rows are loaded before the dialog is built on them.
            PastelDatabaseConnection.PastelDataObject pDataObject = NewInventoryListingDataObject("", "", true);
            SearchEdit pSearch = new SearchEdit("Inventory Listing", pDataObject);

            pSearch.HelpFilePath = "";
            pSearch.HelpContextID = 1193;
            pSearch.DeletionProhibitedErrorText = "Cannot delete inventory";
            pSearch.DescriptionColumnName = "InventoryDesc";
            pSearch.ConfirmDeleteMessage = "Are you sure you want to delete this inventory item";
            pSearch.ButtonNewCaption = "New";
            pSearch.ButtonEditCaption = "Edit";
            pSearch.ButtonDeleteCaption = "Delete";
            pSearch.ButtonExitCaption = "Exit";
            pSearch.FunctionButtonGroupText = "Inventory Functions";
            // Until something changes _userId, the dialog receives 0.
            pSearch.UserID = _userId;
            pSearch.SearchEditID = "INVLIST";
            pSearch.GroupingButtonGroupText = "Gouping By";

            // 'Change how the columns are formatted
            DevExpress.XtraGrid.Columns.GridColumnCollection pGridCollection = new DevExpress.XtraGrid.Columns.GridColumnCollection(pSearch.vwSelection);
            pSearch.SpecificFormatGridColumns = pGridCollection;

            // This shows the dialog modally, so the call returns only after the user closes it.
            pSearch.ShowDialog();
        }
        /// <summary>
        /// This releases nothing, and the assigned connection is left as it is.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
