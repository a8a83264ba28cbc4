/*
 * Reads stock data from a set of record files in one company data folder and presents it as typed
 * lists, DataTables or single summary objects. The constructor points each file object at that
 * folder and loads the category and group tables once, and later description lookups reuse those
 * copies. Summary methods join each per-store stock record with its item master record on the item
 * code, then add category and group descriptions and a computed stock-on-hand. Each summary method
 * opens the files it needs itself and closes them afterwards only when the open call returned
 * true, so callers need not call OpenFiles first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Inventory;

namespace Sage.PartnerAccounting.Modules
{
    /// <summary>
    /// Proxy object for accessing Accounts Inventory data
    /// </summary>
    public partial class Inventory : IPastelModule, IDisposable
    {
        #region Global Fields

        /// <summary>
        /// Company data folder; the constructor keeps only the file name of each record object's
        /// default FileName and places it in this folder.
        /// </summary>
        public string dbPath { get; set; }

        /// <summary>
        /// Shared calculator used by GetInventoryStoreSummary; GetInventoryStoreSummaryTable
        /// creates its own local instance instead.
        /// </summary>
        public FunctionsClass Functions = new FunctionsClass();

        //Global Variable Objects
        private StkT _inv = null;
        /// <summary>
        /// Per-store stock, category and group record objects, opened and closed together as one
        /// group by the summary methods.
        /// </summary>
        private StkStoreT _invStore = null;
        private StkCatT _invCat = null;
        private StkGroupT _invGrp = null;
        /// <summary>
        /// Multi-store file object, read only by GetStoreList.
        /// </summary>
        private StoreT _store = null;
        /// <summary>
        /// Cached lookup tables filled in the constructor; they are not reloaded, so codes added
        /// after construction get no description.
        /// </summary>
        private DataTable invCatCodeTable = null;
        private DataTable invGroupCodeTable = null;

        #endregion

        /// <summary>
        /// Creates a parent module for all Partner Accounting inventory related functions
        /// </summary>
        /// <param name="CompanyPath">Full path of database folder</param>
        public Inventory(string CompanyPath)
        {
            dbPath = CompanyPath;

            //Inventory Global Object Caller
            _inv = new StkT();

            _invStore = new StkStoreT();
            _invCat = new StkCatT();
            _invGrp = new StkGroupT();

            // Swaps the default directory for dbPath, so a default of some other folder plus file
            // X becomes dbPath plus X.
            _inv.FileName = System.IO.Path.Combine(dbPath, System.IO.Path.GetFileName(_inv.FileName));

            _invStore.FileName = System.IO.Path.Combine(dbPath, System.IO.Path.GetFileName(_invStore.FileName));
            _invCat.FileName = System.IO.Path.Combine(dbPath, System.IO.Path.GetFileName(_invCat.FileName));
            _invGrp.FileName = System.IO.Path.Combine(dbPath, System.IO.Path.GetFileName(_invGrp.FileName));

            _inv.ConvertData = true;
            _invStore.ConvertData = true;
            _invCat.ConvertData = true;
            _invGrp.ConvertData = true;

            //Multi-Store Global Object Caller
            _store = new StoreT();
            _store.ConvertData = true;
            _store.FileName = System.IO.Path.Combine(dbPath, System.IO.Path.GetFileName(_store.FileName));

            // Category and group tables are loaded once per construction and keyed on the first
            // column for description lookups; each instance keeps its own tables.
            invCatCodeTable = ModuleHelper.GetDataTable<InventoryCategoryT>(_invCat);
            invCatCodeTable.PrimaryKey = new DataColumn[] { invCatCodeTable.Columns[0] };

            invGroupCodeTable = ModuleHelper.GetDataTable<InventoryGroupT>(_invGrp);
            invGroupCodeTable.PrimaryKey = new DataColumn[] { invGroupCodeTable.Columns[0] };
        }

        /// <summary>
        /// Dispose class
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Any exception from disposal is swallowed, so Dispose does not throw from this
                // call, and the finally block forces a garbage collection either way.
                ModuleHelper.DisposeOfBtObs(_inv, _invCat, _invGrp, _invStore);
            }
            catch
            { }
            finally
            {
                System.GC.Collect();
            }
        }

        #region Get Data Lists

        /// <summary>
        /// Gets a list of all invetory records.
        /// </summary>
        /// <returns>List&lt;InventoryT&gt;</returns>
        public List<InventoryT> GetInventoryList()
        {
            // Reads every item record through the shared helper; nothing is cached, so each call
            // reads the file again.
            return ModuleHelper.GetList<InventoryT>(_inv);
        }

        /// <summary>
        /// Gets a list of all invetory category records.
        /// </summary>
        /// <returns>List&lt;InventoryCategoryT&gt;</returns>
        public List<InventoryCategoryT> GetInventoryCategoryList()
        {
            return ModuleHelper.GetList<InventoryCategoryT>(_invCat);
        }

        /// <summary>
        /// Gets a list of all invetory group records.
        /// </summary>
        /// <returns>List&lt;InventoryGroupT&gt;</returns>
        public List<InventoryGroupT> GetInventoryGroupsList()
        {
            return ModuleHelper.GetList<InventoryGroupT>(_invGrp);
        }

        /// <summary>
        /// Gets a list of all invetory store records.
        /// </summary>
        /// <returns>List&lt;MultiStoreT&gt;</returns>
        public List<MultiStoreT> GetStoreList()
        {
            // The only member that reads the multi-store file object.
            return ModuleHelper.GetList<MultiStoreT>(_store);
        }

        /// <summary>
        /// Gets a table of all invetory records.
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetInventoryTable()
        {
            // Builds a new table on each call, unlike the category and group tables, which return
            // the cached instance.
            return ModuleHelper.GetDataTable<InventoryT>(_inv);
        }

        /// <summary>
        /// Gets a table of all invetory category records.
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetInventoryCategoriesTable()
        {
            // Returns the same cached object that description lookups use, so rows a caller
            // changes here also change later lookups.
            return invCatCodeTable;
        }

        /// <summary>
        /// Gets a table of all invetory group records.
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetInventoryGroupsTable()
        {
            return invGroupCodeTable;
        }

        /// <summary>
        /// Gets a table of all invetory store records.
        /// </summary>
        /// <param name="storeCode"></param>
        /// <returns>Table of InventoryStoreSummary</returns>
        public DataTable GetInventoryStoreSummaryTable(string storeCode = "")
        {
            #region CreateDataTable

            // Columns come from InventoryStoreSummaryT, and every row["..."] name used below must
            // match one of them or the assignment throws.
            DataTable tbl = ExtensionMethods.FromClass<InventoryStoreSummaryT>(new DataTable());

            #endregion

            object[] btrLib = new object[] { _inv, _invStore, _invCat, _invGrp };
            // Opens all four stock files; the returned flag decides whether they are closed before
            // returning.
            bool wasOpen = ModuleHelper.OpenBtrieveFiles(btrLib);

            string itemCode = string.Empty;
            string storeCode2 = string.Empty;
            string categoryCode = string.Empty;
            string groupCode = string.Empty;
            bool canRunQuery = true;

            FunctionsClass Func = new FunctionsClass();

            // With no store filter the scan uses key index 1 across all stores; with a filter it
            // uses key 0, the store plus item key built below.
            if (storeCode == string.Empty)
                _invStore.Set_KeyNumberIndex(1);
            else
                _invStore.Set_KeyNumberIndex(0);

            _inv.Set_KeyNumberIndex(0);
            _invCat.Set_KeyNumberIndex(0);
            _invGrp.Set_KeyNumberIndex(0);

            if (storeCode != string.Empty)
            {
                // Leaving the item part empty builds the lowest key for that store, so the nearest
                // match is that store's first item if it has one.
                _invStore.set_Field(StkStoreT_Fields.STKStore, 0, 0, storeCode);
                _invStore.set_Field(StkStoreT_Fields.StkStoreItem, 0, 0, string.Empty);
                itemCode = _invStore.RawKeyValue(0);

                if (_invStore.GET_NEAREST(ref itemCode) == 0)
                {
                    _invStore.FROMFILE();

                    // If the nearest record belongs to another store, the filtered store has no
                    // stock rows, and the table comes back empty.
                    if (_invStore.get_Field(StkStoreT_Fields.STKStore) != storeCode)
                        canRunQuery = false;
                }
            }
            else
                _invStore.MoveFirst();

            if (canRunQuery)
            {
                // The first store code is read before the loop, and the same read is repeated
                // after each MoveNext, so the loop test always sees the current record.
                storeCode2 = _invStore.get_Field(StkStoreT_Fields.STKStore);

                // Stops on a non-zero file status or, when filtering, at the first record of a
                // different store; with no filter it walks the whole file.
                while (_invStore.STATUS_ == 0 && (storeCode == string.Empty || storeCode2 == storeCode))
                {
                    // Skips store records whose store code is empty or three NUL characters.
                    if (storeCode2 != "\0\0\0" && storeCode2 != string.Empty)
                    {
                        string storeItemCode = _invStore.get_Field(StkStoreT_Fields.StkStoreItem);

                        _inv.set_Field(StkT_Fields.STKCode, 0, 0, storeItemCode);
                        itemCode = _inv.RawKeyValue(0);

                        // Looks up the item master by exact code; a store record with no matching
                        // item adds no row.
                        if (_inv.GET_EQUAL(ref itemCode) == 0)
                        {
                            _inv.FROMFILE();

                            DataRow row = tbl.NewRow();

                            row["Code"] = storeItemCode;
                            row["Store"] = storeCode2;
                            row["Description"] = _inv.get_Field(StkT_Fields.STKDesc);

                            categoryCode = _inv.get_Field(StkT_Fields.STKCategory);
                            row["CategoryCode"] = _inv.get_Field(StkT_Fields.STKCategory);

                            // Codes "000" and empty get no description; others are padded to three
                            // characters, so "AB" is looked up as "AB " in the category table.
                            if (categoryCode != "000" && categoryCode != string.Empty)
                                row["CategoryDescription"] = ModuleHelper.CodeTableDescription(invCatCodeTable, categoryCode.PadRight(3, ' '), "Description");

                            row["Barcode"] = _inv.get_Field(StkT_Fields.STKBarcode);
                            row["Blocked"] = _inv.get_Field(StkT_Fields.STKBlocked);
                            row["CommissionItem"] = _inv.get_Field(StkT_Fields.CommissionItem);
                            row["AllowTax"] = _inv.get_Field(StkT_Fields.AllowTax);
                            row["CommodityCode"] = _inv.get_Field(StkT_Fields.CommodityCode);
                            row["NettMass"] = _inv.get_Field(StkT_Fields.NettMass);
                            row["PhysicalItem"] = _inv.get_Field(StkT_Fields.STKPhysical);
                            row["SerializedItem"] = _inv.get_Field(StkT_Fields.SerialItem);
                            row["Unit"] = _inv.get_Field(StkT_Fields.UnitSize);
                            row["UpdatedOn"] = _inv.get_Field(StkT_Fields.UpdatedOn);

                            // The remaining values come from the current per-store record, not
                            // from the item master.
                            row["AvgCost"] = _invStore.get_Field(StkStoreT_Fields.CostThis_13);

                            row["Bin"] = _invStore.get_Field(StkStoreT_Fields.Bin);

                            groupCode = _invStore.get_Field(StkStoreT_Fields.Group);
                            row["GroupCode"] = groupCode;
                            // The group lookup has no empty-code guard, unlike the category lookup
                            // above.
                            row["GroupDescription"] = ModuleHelper.CodeTableDescription(invGroupCodeTable, groupCode, "Description");

                            row["LastInvoiceDate"] = _invStore.get_Field(StkStoreT_Fields.LastInvDate);
                            row["LastPurchaseAmount"] = _invStore.get_Field(StkStoreT_Fields.LastPurchAmt);
                            row["LastPurchaseDate"] = _invStore.get_Field(StkStoreT_Fields.LastPurchDate);
                            row["MaximumQuantity"] = _invStore.get_Field(StkStoreT_Fields.MaximumLevel);
                            row["MinimumQuantity"] = _invStore.get_Field(StkStoreT_Fields.ReorderLevel);
                            row["SellingExclusive"] = _invStore.get_Field(StkStoreT_Fields.SellExc_01);
                            row["SellingInclusive"] = _invStore.get_Field(StkStoreT_Fields.SellInc_01);

                            // Computed from the current per-store record, so it must run before
                            // MoveNext.
                            row["StockOnHand"] = Func.StockOnHand(_invStore);

                            tbl.Rows.Add(row);
                            // Marks the new row Unchanged, so the returned table reports no
                            // pending additions.
                            row.AcceptChanges();
                        }
                    }

                    _invStore.MoveNext();
                    storeCode2 = _invStore.get_Field(StkStoreT_Fields.STKStore);
                }
            }

            if (wasOpen)
            {
                // Runs only when the open call returned true; otherwise the files are left in
                // their current state.
                ModuleHelper.CloseBtrieveFiles(btrLib);
            }

            return tbl;
        }


        #endregion

        #region Open & Close

        /// <summary>
        /// Open data files for working with records
        /// </summary>
        public void OpenFiles()
        {
            // The returned flag is discarded here; CloseFiles closes the same four objects.
            ModuleHelper.OpenBtrieveFiles(_inv, _invStore, _invCat, _invGrp);
        }

        /// <summary>
        /// Close open data files after working with records
        /// </summary>
        public void CloseFiles()
        {
            // Each object is checked for null on its own, so a missing one does not stop the
            // others from closing.
            if (_inv != null) _inv.CLOSE_();
            if (_invStore != null) _invStore.CLOSE_();
            if (_invCat != null) _invCat.CLOSE_();
            if (_invGrp != null) _invGrp.CLOSE_();
        }


        #endregion

        #region Single Records

        /// <summary>
        /// Gets an inventory summary for a single inventory record based on store and item code specified
        /// </summary>
        /// <param name="storeCode">System.String - represents a unique store code</param>
        /// <param name="itemCode">System.String - represents a unique item code</param>
        /// <returns>InventoryStoreSummary</returns>
        public InventoryStoreSummaryT GetInventoryStoreSummary(string storeCode, string itemCode)
        {
            // Same file group as the table method, opened here and closed at the end under the
            // same flag rule.
            object[] btrLib = new object[] { _inv, _invStore, _invCat, _invGrp };

            #region CreateObject

            InventoryStoreSummaryT item = new InventoryStoreSummaryT();
            InventoryT data = new InventoryT();

            #endregion

            bool wasOpen = ModuleHelper.OpenBtrieveFiles(btrLib);

            #region Load Inventory

            _inv.Set_KeyNumberIndex(0);

            // If the item file is not open, or the code is not found, a default-initialised
            // summary is returned, not null.
            if (_inv.IsOpen)
            {
                _inv.set_Field(StkT_Fields.STKCode, 0, 0, itemCode);
                string key = _inv.RawKeyValue(0);

                if (_inv.GET_EQUAL(ref key) == 0)
                {
                    _inv.FROMFILE();

                    item.Code = _inv.get_Field(StkT_Fields.STKCode);
                    item.Description = _inv.get_Field(StkT_Fields.STKDesc);
                    item.CategoryCode = _inv.get_Field(StkT_Fields.STKCategory);
                    // Uses the category code exactly as read, with no padding or "000" check.
                    item.CategoryDescription = ModuleHelper.CodeTableDescription(invCatCodeTable, item.CategoryCode, "Description");
                    item.Barcode = _inv.get_Field(StkT_Fields.STKBarcode);

                    item.Blocked = _inv.get_Field(StkT_Fields.STKBlocked);
                    item.CommissionItem = _inv.get_Field(StkT_Fields.CommissionItem);
                    item.AllowTax = _inv.get_Field(StkT_Fields.AllowTax);
                    item.CommodityCode =_inv.get_Field(StkT_Fields.CommodityCode);
                    item.NettMass = _inv.get_Field(StkT_Fields.NettMass);
                    item.PhysicalItem = _inv.get_Field(StkT_Fields.STKPhysical);
                    item.SerializedItem = _inv.get_Field(StkT_Fields.SerialItem);
                    item.Unit = _inv.get_Field(StkT_Fields.UnitSize);
                    item.UpdatedOn = _inv.get_Field(StkT_Fields.UpdatedOn);

                    #endregion

                    #region Load Store Inventory

                    _invStore.Set_KeyNumberIndex(0);

                    _invStore.set_Field(StkStoreT_Fields.STKStore, 0, 0, storeCode);
                    _invStore.set_Field(StkStoreT_Fields.StkStoreItem, 0, 0, itemCode);
                    // Builds the store plus item key for an exact match on key 0.
                    key = _invStore.RawKeyValue(0);

                    // The key is built before this check; store fields stay at their defaults when
                    // the store file is closed or the pair is missing, while the item fields are
                    // still filled.
                    if (_invStore.IsOpen)
                    {
                        if (_invStore.GET_EQUAL(ref key) == 0)
                        {
                            _invStore.FROMFILE();

                            item.AvgCost = _invStore.get_Field(StkStoreT_Fields.CostThis_13);
                            item.Bin = _invStore.get_Field(StkStoreT_Fields.Bin);
                            item.GroupCode = _invStore.get_Field(StkStoreT_Fields.Group);
                            item.GroupDescription = ModuleHelper.CodeTableDescription(invGroupCodeTable, item.GroupCode, "Description");
                            item.LastInvoiceDate = _invStore.get_Field(StkStoreT_Fields.LastInvDate);
                            item.LastPurchaseAmount = _invStore.get_Field(StkStoreT_Fields.LastPurchAmt);
                            item.LastPurchaseDate = _invStore.get_Field(StkStoreT_Fields.LastPurchDate);
                            item.MaximumQuantity = _invStore.get_Field(StkStoreT_Fields.MaximumLevel);
                            item.MinimumQuantity = _invStore.get_Field(StkStoreT_Fields.ReorderLevel);
                            item.SellingExclusive = _invStore.get_Field(StkStoreT_Fields.SellExc_01);
                            item.SellingInclusive = _invStore.get_Field(StkStoreT_Fields.SellInc_01);

                            // Store is set from the argument, and only when the store record was
                            // found.
                            item.Store = storeCode;

                            // Uses the shared Functions instance and reads the store record that
                            // is current at this point.
                            item.StockOnHand = Functions.StockOnHand(_invStore);
                        }
                    }

                    #endregion
                }
            }

            if(wasOpen)
                ModuleHelper.CloseBtrieveFiles(btrLib);

            return item;
        }

        /// <summary>
        /// Gets an inventory summary DataTable
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetSearchSummaryTable()
        {
            // An empty store code selects the all-stores scan on key index 1.
            return GetInventoryStoreSummaryTable("");
        }

        /// <summary>
        /// Gets a inventory object
        /// </summary>
        /// <param name="itemCode">inventory item code</param>
        /// <param name="storeCode">store code</param>
        /// <param name="period">period</param>
        /// <returns>object</returns>
        /// <remarks>period is not used in this implementation.</remarks>
        public object GetSearchObject(object itemCode, string storeCode, int period = 13)
        {
            // Period is ignored; itemCode is converted with ToString, so a null argument throws
            // NullReferenceException.
            return GetInventoryStoreSummary(storeCode, itemCode.ToString());
        }



        #endregion
    }
}
