/*
 * Keeps a cached search summary table from a module and filters it with DataTable.Select
 * expressions built across several columns. Before each wildcard search the cache is brought up to
 * date by scanning GenParm records keyed "LAST_EDIT" plus a one-letter link for the lookup type
 * whose timestamp sorts after the cache time, and re-reading each linked account into the table.
 * SingleColumnSearch instead reads a Btrieve file directly, starting at the nearest key and
 * collecting records while the primary field still starts with the search text. Each routine
 * closes a Btrieve file only if it opened it itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Sage.PartnerAccounting.Modules
{

    /// <summary>
    /// Each instance owns one cache and one GenParm Btrieve object, which Dispose releases.
    /// </summary>
    public class Lookup : IDisposable
    {
        #region "Public Classes And Enums"

        public enum enmBaseLookupOrder
        {
            All = 0,
            ByCode = 1,
            ByDescription = 2
        }

        public enum enmInventoryLookupOrder
        {
            All = 0,
            ByCode = 1,
            ByDescription = 2,
            ByBarcode = 3
        }

        public enum enmLookupType
        {
            UnAssigned = 0,
            Customers = 1,
            Suppliers = 2,
            Inventory = 3,
            GeneralLedger = 4
        }

        public enum enmSearchType
        {
            LeftToRight = 0,
            Wildcard = 1
        }

        #endregion "Public Classes And Enums"

        #region "Private Classes"

        /// <summary>
        /// LastCacheTime is set only when the table is first loaded, so every refresh compares
        /// edits against that load time and not against the previous refresh.
        /// </summary>
        internal class LookupCache
        {
            internal string PrimaryColumnName;
            internal DateTime LastCacheTime;
            internal enmLookupType LookupType = enmLookupType.UnAssigned;
            internal DataTable CachedTable = null;
        }

        #endregion "Private Classes"

        #region "Private Fields"

        private LookupCache _cache = null;
        private IPastelModule _module = null;
        private BTCALL_VerX.GenParmT _genParm = new BTCALL_VerX.GenParmT();
        private BTCALL_VerX.TParmT _tParm = null;
        private BTCALL_VerX.TParmTaxBoxDescT _taxBoxDesc = null;

        #endregion "Private Fields"

        #region "Constructor/Destructor"

        public Lookup(IPastelModule module, enmLookupType lookupType, string primaryColumnName)
        {
            _module = module;
            // Keeps only the file name part of the object's default FileName and places it under
            // the module's database folder.
            _genParm.FileName = System.IO.Path.Combine(module.dbPath, System.IO.Path.GetFileName(_genParm.FileName));
            _cache = new LookupCache() { LookupType = lookupType, PrimaryColumnName = primaryColumnName };
        }

        public void Dispose()
        {
            try
            {
                // Errors while releasing the Btrieve object are swallowed so that the forced
                // collection in finally still runs.
                try { ModuleHelper.DisposeOfBtObj(_genParm); } catch { }

            }
            finally
            {
                System.GC.Collect();
            }
        }

        #endregion "Constructor/Destructor"

        #region "Public Methods"

        /// <summary>
        /// Only Wildcard searches do any work, so a LeftToRight search returns null, and so does a
        /// search with no matching rows.
        /// </summary>
        public System.Data.DataTable GetMatching(List<string> columnsToSearch, enmSearchType searchType, string search, bool updateCache = true)
        {
            System.Data.DataTable table = null;
            bool newTable = false;

            if (searchType == enmSearchType.Wildcard)
            {
                if (_cache.CachedTable == null)
                {
                    newTable = true;
                    _cache.CachedTable = _module.GetSearchSummaryTable();
                    _cache.LastCacheTime = DateTime.Now;
                }

                // A table that was just loaded is already current, so the edit scan only runs on
                // later calls.
                if (updateCache == true && newTable == false)
                {
                    ModifyCachedData(_cache, _module);
                }

                var matchedRow = MultiColumnSearch(_cache.CachedTable, columnsToSearch, searchType, search);
                // GetUpperBound(0) is -1 for an empty array, and the copy is skipped because
                // CopyToDataTable throws on an empty sequence.
                if (matchedRow.GetUpperBound(0) >= 0)
                    table = matchedRow.CopyToDataTable();
            }

            return table;
        }

        #endregion "Public Methods"

        #region "Private Methods"

        private void ModifyCachedData(LookupCache cache, dynamic module)
        {
            string useLastEdit = "LAST_EDIT";
            string lastEditLink = LinkTypeChar(cache.LookupType);
            string parmCode = string.Empty;
            string linkType = string.Empty;
            string charColumn = string.Empty;
            string linkAccount = string.Empty;

            bool openedHere = ModuleHelper.OpenBtrieveFile(_genParm);
            _genParm.Set_KeyNumberIndex(1);
            _genParm.MoveFirst();

            // Fourteen digits with the most significant field first, so an ordinary string
            // comparison with CharColumn orders by time.
            var cacheDate = cache.LastCacheTime.ToString("yyyyMMddHHmmss");
            _genParm.set_Field(BTCALL_VerX.GenParmT_Fields.GPParmCode, 0, 0, useLastEdit);
            _genParm.set_Field(BTCALL_VerX.GenParmT_Fields.GPLinkType, 0, 0, lastEditLink);
            _genParm.set_Field(BTCALL_VerX.GenParmT_Fields.GPCharColumn, 0, 0, cacheDate);
            _genParm.set_Field(BTCALL_VerX.GenParmT_Fields.GPLinkAccount, 0, 0, string.Empty);
            // The key combines parm code, link letter, cache timestamp and an empty account, so
            // GET_NEAREST positions on the first edit record for this lookup type at or after the
            // cache time.
            var aKey = _genParm.RawKeyValue(1);

            if (_genParm.GET_NEAREST(aKey) == 0)
            {
                _genParm.FROMFILE();
                parmCode = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPParmCode, 0, 0);
                linkType = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPLinkType, 0, 0);
                charColumn = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPCharColumn, 0, 0);
                linkAccount = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPLinkAccount, 0, 0);

                // Stops on a read error or as soon as a record leaves the LAST_EDIT group, carries
                // another link letter, or is not strictly newer than the cache time.
                while (_genParm.STATUS_ == 0 && parmCode == useLastEdit && linkType == lastEditLink && charColumn.CompareTo(cacheDate) > 0)
                {
                    UpdateCache(cache, module, linkAccount);
                    _genParm.MoveNext();
                    // Fields are re-read only after a successful MoveNext; otherwise the failed
                    // STATUS_ ends the loop.
                    if (_genParm.STATUS_ == 0)
                    {
                        parmCode = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPParmCode, 0, 0);
                        linkType = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPLinkType, 0, 0);
                        charColumn = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPCharColumn, 0, 0);
                        linkAccount = _genParm.get_Field(BTCALL_VerX.GenParmT_Fields.GPLinkAccount, 0, 0);
                    }
                }
            }
            if (openedHere)
                ModuleHelper.CloseBtrieveFile(_genParm);
        }

        private void UpdateCache(LookupCache cache, IPastelModule module, string code)
        {
            // The returned object is copied field by field into a row by AssignClassToDataRow.
            dynamic searchObject = module.GetSearchObject(code, "", 13);

            var filter = cache.PrimaryColumnName + " = '" + EscapeFilterValue(code) + "'";
            var results = cache.CachedTable.Select(filter);
            // Exactly one match is overwritten in place, and no match adds a new row;
            // AcceptChanges leaves either row in the Unchanged state. With two or more matches the
            // table is left as it was.
            if (results.GetUpperBound(0) == 0)
            {
                ModuleHelper.AssignClassToDataRow(searchObject, results[0]);
                results[0].AcceptChanges();
            }
            else if (results.GetUpperBound(0) == -1)
            {
                var newRow = cache.CachedTable.NewRow();
                ModuleHelper.AssignClassToDataRow(searchObject, newRow);
                newRow.AcceptChanges();
                cache.CachedTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Returns an empty string for UnAssigned, which then matches no edit records.
        /// </summary>
        private string LinkTypeChar(enmLookupType lookupType)
        {
            string ret = string.Empty;

            if (lookupType == enmLookupType.GeneralLedger)
                ret = "G";
            else if (lookupType == enmLookupType.Customers)
                ret = "D";
            else if (lookupType == enmLookupType.Suppliers)
                ret = "S";
            else if (lookupType == enmLookupType.Inventory)
                ret = "I";

            return ret;
        }

        /// <summary>
        /// Builds one Like clause per column and joins them with OR. For example, columns Code and
        /// Name with a wildcard search for AB give "Code Like '%AB%' OR Name Like '%AB%'". An empty
        /// column list gives an empty filter, and Select then returns every row.
        /// </summary>
        private DataRow[] MultiColumnSearch(DataTable sourceTable, List<string> columnsToSearch, enmSearchType searchType, string search)
        {
            var filter = string.Empty;
            var escapedSearch = EscapeFilterValue(search);

            foreach (var column in columnsToSearch)
            {
                if (filter != string.Empty)
                    filter += " OR ";
                if (searchType == enmSearchType.LeftToRight)
                    filter += column + " Like '" + escapedSearch + "%'";
                else
                    filter += column + " Like '%" + escapedSearch + "%'";
            }

            DataRow[] result = sourceTable.Select(filter);
            return result;
        }

        /// <summary>
        /// Doubles single quotes so a value such as it's becomes it''s and cannot close the quoted
        /// literal early.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The result table's columns come from T. The search text is placed in the primary field
        /// to build the key for keyNum, and records are read forward from the nearest key for as
        /// long as the field still starts with the search text.
        /// </summary>
        public System.Data.DataTable SingleColumnSearch<T>(dynamic btObj, short keyNum, short primaryFieldNumber, string search)
        {
            System.Data.DataTable ret;
            ret = new DataTable().FromClass<T>();
            // Joins the database folder with the object's FileName exactly as it is set.
            btObj.FileName = System.IO.Path.Combine(_module.dbPath, btObj.FileName);
            btObj.ConvertData = true;

            bool openedHere = ModuleHelper.OpenBtrieveFile(btObj);
            btObj.Set_FieldByIndex(primaryFieldNumber, search);

            string key = btObj.RawKeyValue(keyNum);

            // If the file did not open, no search runs and the empty table is returned.
            if (btObj.IsOpen == true && btObj.GET_NEAREST(key) == 0)
            {
                btObj.FROMFILE();
                string primaryData = btObj.Get_FieldByIndex(primaryFieldNumber);

                while (btObj.STATUS_ == 0 && Matched(primaryData, search, enmSearchType.LeftToRight))
                {
                    DataRow newRow = ret.NewRow();
                    ModuleHelper.AssignBtrieveObjectToRow(btObj, newRow);
                    ret.Rows.Add(newRow);
                    btObj.MoveNext();
                    // This is read right after MoveNext; if the move failed, STATUS_ ends the loop
                    // at the next check.
                    primaryData = btObj.Get_FieldByIndex(primaryFieldNumber);
                }
            }
            if (openedHere == true)
                ModuleHelper.CloseBtrieveFile(btObj);

            return ret;
        }

        /// <summary>
        /// LeftToRight is an ordinal, case-sensitive prefix test. Any other type is a
        /// case-insensitive substring test: for ABC123, the search bc matches as a wildcard, but
        /// the search ab fails as LeftToRight.
        /// </summary>
        private bool Matched(string primaryData, string search, enmSearchType searchType)
        {
            bool ret = false;

            if (searchType == enmSearchType.LeftToRight)
            {
                ret = primaryData.StartsWith(search, StringComparison.Ordinal);
            }
            else
            {
                ret = primaryData.ToUpper().Contains(search.ToUpper());
            }

            return ret;
        }

        #endregion "Private Methods"
    }
}
