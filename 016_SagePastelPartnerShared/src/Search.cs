/*
 * Drives a COM-exposed record search: it collects master and detail columns and other settings in
 * a SearchCriteria object, turns them into SQL SELECT text, fills DataTables through a
 * PastelDatabaseConnection and shows a SearchForm dialog whose button results it copies back.
 * FetchData loads a result set, and FetchNextN appends further pages of TopN rows above the
 * largest ordered value seen so far, kept in _highValue. Building a master query rewrites the
 * criteria's AdditionalWhereClause whenever search text is set. Per-user settings go to XML files
 * named from SearchType and UserId. The dialog is held in a static field that every instance
 * shares.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Linq;
using System.IO;
using System.Globalization;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// ComSourceInterfaces names IInteropSearch as the event interface COM clients can sink; each
    /// instance carries its own criteria and paging state.
    /// </summary>
    [Guid("F93D9A97-9A7B-437C-972D-74F5EC753048")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Sage.Pastel.Partner.Shared.IInteropSearch))]

    public class Search : IInteropSearch, IDisposable
    {
        /// <summary>
        /// P/Invoke declaration for the user32 SetParent call, which ShowEmbeddedForm uses to place
        /// a form inside a native parent window.
        /// </summary>
        public static class UnsafeCode
        {
            [System.Runtime.InteropServices.DllImport("User32.dll", SetLastError =true)]
            public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        }

        //The form instance must be a static variable as we don't have access to the FormClosing event
        private static SearchForm sf = null;

        /// <summary>
        /// Dispose disposes this connection, so whatever is assigned through DatabaseConnection
        /// becomes owned by this Search.
        /// </summary>
        private PastelDatabaseConnection _dbConn;
        /// <summary>
        /// Guard that makes a FetchData call do nothing while another FetchData on this instance is
        /// still running.
        /// </summary>
        private bool _fetchingData = false;
        private SearchCriteria _criteria = new SearchCriteria();
        private SearchLaguage _language = new SearchLaguage();
        private string _description = string.Empty;

        private bool _EnquiryClicked = false;
        private bool _AddClicked = false;
        private bool _ModifyClicked = false;
        private bool _cancelClicked = false;
        /// <summary>
        /// Largest trimmed value of OrderByColumnName from the last fetched rows; the next-page
        /// query uses it as an exclusive lower bound, and null is treated as an empty string.
        /// </summary>
        private string _highValue = null;
        /// <summary>
        /// Set once a next-page query returns no rows; neither Reset nor ClearSearchCriteria sets
        /// it back.
        /// </summary>
        private bool _allRecordsLoaded = false;
        private string _errorText = string.Empty;
        private int _userId = 0;
        /// <summary>
        /// SearchType and UserId together select which settings file this instance reads and
        /// writes.
        /// </summary>
        private int _searchType = 0;

        #region Initialise

        public Search()
        {
        }

        #endregion

        #region COM Interface Properties

        /// <summary>
        /// Overwritten with the form's Description each time ShowSearchForm returns.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public bool UseOldZoom
        {
            get;
            set;
        }
       
        /// <summary>
        /// True only while FetchData is running.
        /// </summary>
        public bool FetchingData
        {
            get { return _fetchingData; }
        }

        /// <summary>
        /// True if Enquiry clicked, else False for cancel
        /// </summary>
        public bool EnquiryClicked
        {
            get { return _EnquiryClicked; }
            set { _EnquiryClicked = value; }
        }

        /// <summary>
        /// True if Add clicked, else False for cancel
        /// </summary>
        public bool AddClicked
        {
            get { return _AddClicked; }
            set { _AddClicked = value; }
        }

        /// <summary>
        /// True if Modify clicked, else False for cancel
        /// </summary>
        public bool ModifyClicked
        {
            get { return _ModifyClicked; }
            set { _ModifyClicked = value; }
        }

        /// <summary>
        /// True if Cancel clicked, else False 
        /// </summary>
        public bool CancelClicked
        {
            get { return _cancelClicked; }
            set { _cancelClicked = value; }
        }

        /// <summary>
        /// Holds the message of the last exception caught in ShowSearchForm or FetchData; nothing
        /// here clears it, so a stale message survives later successful calls.
        /// </summary>
        public string ErrorText
        {
            get { return _errorText; }
            set { _errorText = value; }
        }

        public PastelDatabaseConnection DatabaseConnection
        {
            get { return _dbConn; }
            set { _dbConn = value; }
        }

        public SearchCriteria Criteria
        {
            get { return _criteria; }
            set { _criteria = value; }
        }

        public SearchLaguage Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Formatted as three digits in file names, so 7 gives "007"; values above 999 give longer
        /// suffixes.
        /// </summary>
        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Formatted as two digits in file names, so 3 gives "03".
        /// </summary>
        public int SearchType
        {
            get { return _searchType; }
            set { _searchType = value; }
        }

        #endregion

        #region COM Interface Methods

        /// <summary>
        /// Clears only the paging bound and text search state, keeping columns, clauses and form
        /// settings, unlike ClearSearchCriteria, which discards everything.
        /// </summary>
        public void Reset()
        {
            _highValue = string.Empty;
            _criteria.UseGridFilter = false;
            _criteria.LastDatabaseSearchText = string.Empty;
            _criteria.SearchText = string.Empty;
        }

        /// <summary>
        /// Columns and settings loaded earlier are lost, so master and detail columns must be added
        /// again before the next query.
        /// </summary>
        public void ClearSearchCriteria()
        {
            _criteria = new SearchCriteria();
        }

        public void AddMasterColumn(SearchColumn searchColumn)
        {
            // Adding order sets the column order in the SELECT list and in the saved settings
            // file.
            _criteria.MasterColumns.Add(searchColumn);
        }

        public void AddDetailColumn(SearchColumn searchColumn)
        {
            _criteria.DetailColumns.Add(searchColumn);
        }

        /// <summary>
        /// The new column is not added to the criteria; the caller still passes it to
        /// AddMasterColumn or AddDetailColumn. DefaultShow and DefaultSearch keep the starting
        /// Visible and IncludeInSearch values even after ReadSearchCriteria overwrites those.
        /// </summary>
        public SearchColumn NewSearchColumn(string ColumnName, string Caption, bool Visible, bool IsSearchable, bool IncludeInSearch, bool IsValueColumn)
        {
            SearchColumn newSCol = new SearchColumn();
            newSCol.FieldName = ColumnName;
            newSCol.Caption = Caption;
            newSCol.Visible = Visible;
            newSCol.IsSearchable = IsSearchable;
            newSCol.IncludeInSearch = IncludeInSearch;
            newSCol.IsValueColumn = IsValueColumn;
            newSCol.DefaultShow = Visible;
            newSCol.DefaultSearch = IncludeInSearch;
            return newSCol;
        }

        /// <summary>
        /// This function displays the search form and returns Ok or Cancel
        /// </summary>
        /// <returns>"OK" or "Cancel"</returns>
        [STAThread()]
        public string ShowSearchForm(bool newSearchForm)
        {
            // A reused form keeps its previous button state, so the flags on the form and on this
            // instance are first set to Cancel; closing without choosing a button then reports
            // Cancel. A reused form was built with whichever Search instance created it, because
            // sf is static.
            if ((sf == null) || (newSearchForm == true))
            {
                sf = new SearchForm(this);
            }
            else
            {
                sf.CancelClicked = true;
                sf.EnquiryClicked = false;
                sf.ModifyClicked = false;
                sf.AddClicked = false;

                _cancelClicked = true;
                _EnquiryClicked = false;
                _ModifyClicked = false;
                _AddClicked = false;
            }

                        // An exception from the dialog is stored in ErrorText rather than thrown,
                        // and the form's results are still copied back below.
                        try
                        {
                            sf.ShowDialog();
                        }
                        catch(Exception e)
                        {
                            _errorText = e.Message;
                        }

            // Results are read from the form after the dialog closes; the return value is the
            // form's ReturnCode.
            UseOldZoom = sf.UseOldZoom;
            _EnquiryClicked = sf.EnquiryClicked;
            _AddClicked = sf.AddClicked;
            _ModifyClicked = sf.ModifyClicked;
            _cancelClicked = sf.CancelClicked;
            _description = sf.Description;

            return sf.ReturnCode;
        }

        [STAThread()]
        private static void ShowEmbeddedForm(System.Windows.Forms.Form frm, IntPtr parent)
        {
            try
            {
                // Reading frm.Handle creates the window handle if needed; Application.Run then
                // blocks this thread in a message loop until the form closes, and the catch
                // rethrows unchanged.
                UnsafeCode.SetParent(frm.Handle, parent);
                System.Windows.Forms.Application.Run(frm);
            }
            catch
            {
                throw;
            }
        }

        [STAThread()]
        private static void ShowFormModal(System.Windows.Forms.Form frm)
        {
            try
            {
                // Application.Run blocks until frm closes and runs its own message loop, rather
                // than opening a dialog under an existing one.
                System.Windows.Forms.Application.Run(frm);
                
            }
            catch
            {
                throw ;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Master view: optional "Top N", the master field list, a WHERE built from up to three
        /// parts, then ORDER BY. Detail view: only the detail field list, with no filter or order.
        /// Example with columns A,B, view V, WhereClause "X=1", text column B searched
        /// left-to-right for "ab", nextN set, key K and _highValue "100": "Select A,B From V WHERE
        /// X=1 AND (Lower(B) like 'ab%') AND (K &gt; '100' ) ORDER BY ...".
        /// </summary>
        public string GetSelectCommandText(enmViewType viewType, bool nextN = false)
        {
            System.Data.Odbc.OdbcCommandBuilder str = new System.Data.Odbc.OdbcCommandBuilder();
            string strSQL;

            strSQL = "Select ";

            if (viewType == enmViewType.vtMaster)
            {
                // FetchNextN sets InitialQuery to true before calling here, so each next page is
                // also limited to TopN rows.
                if ((_criteria.InitialQuery == true) && (_criteria.TopN > 0))
                {
                    strSQL += string.Format("Top {0} ", _criteria.TopN);
                }
                strSQL += GetDisplayFieldList(viewType, _criteria) + " From " + _criteria.MasterViewName;

                // With search text present, AdditionalWhereClause is replaced by the column
                // filter; with empty text the previous value stays, and only an initial FetchData
                // clears it.
                if (_criteria.SearchText != string.Empty)
                    _criteria.AdditionalWhereClause = this.GetFilterString();

                // Doubling single quotes keeps the bound a valid literal: "O'Neil" becomes
                // 'O''Neil'.
                string escapedHighValue = (_highValue ?? string.Empty).Replace("'", "''");

                // The three branches make sure WHERE appears once and any later part is joined
                // with AND. The bound is compared on KeyColumnName while _highValue comes from
                // OrderByColumnName, so paging relies on both naming the same ordered column.
                if (_criteria.WhereClause != string.Empty)
                {
                    strSQL += " WHERE " + _criteria.WhereClause;
                    if (_criteria.AdditionalWhereClause != string.Empty)
                    {
                        strSQL += " AND (" + _criteria.AdditionalWhereClause + ")";
                    }
                    if (nextN == true)
                    {
                        strSQL += " AND (" + Criteria.KeyColumnName + " > '" + escapedHighValue + "' )";
                    }
                }
                else if (_criteria.AdditionalWhereClause != string.Empty)
                {
                    strSQL += " WHERE (" + _criteria.AdditionalWhereClause + ")";
                    if (nextN == true)
                    {
                        strSQL += " AND (" + Criteria.KeyColumnName + " > '" + escapedHighValue + "' )";
                    }
                }
                else
                {
                    if (nextN == true)
                    {
                        strSQL += " WHERE (" + Criteria.KeyColumnName + " > '" + escapedHighValue + "' )";
                    }
                }

                if (_criteria.OrderByClause != string.Empty)
                    strSQL += " ORDER BY " + _criteria.OrderByClause;
            }
            else
            {
                strSQL += GetDisplayFieldList(viewType, _criteria) + " From " + _criteria.DetailViewName;
            }

            return strSQL;
        }


        /// <summary>
        /// Builds an OR list with one condition per master column whose IncludeInSearch is true;
        /// prefix is empty before the first condition and " OR " after it. When no column qualifies
        /// the result is empty, and the query then gets no text filter.
        /// </summary>
        public string GetFilterString()
        {
            string strFilter = string.Empty;
            string prefix = string.Empty;
            foreach (SearchColumn Col in _criteria.MasterColumns)
            {
                if (Col.IncludeInSearch == true)
                {
                    if (Col.IsValueColumn == true)
                    {
                        decimal numericValue;
                        // A value column is compared only when the text passes IsNumeric and
                        // parses in the current culture; otherwise it is skipped, so non-numeric
                        // text over value columns alone gives an empty filter.
                        if (ExtensionMethods.IsNumeric(_criteria.SearchText)
                            && decimal.TryParse(_criteria.SearchText, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.CurrentCulture, out numericValue))
                        {
                            // The number is written with the invariant culture, so in a culture
                            // with a comma decimal separator "1,5" becomes "Amt = 1.5".
                            strFilter += prefix + Col.FieldName + " = " + numericValue.ToString(CultureInfo.InvariantCulture);
                            prefix = " OR ";
                        }
                    }
                    else
                    {
                        // Text columns are compared in lower case against lowered text with quotes
                        // doubled: "Ab" gives Lower(Name) like 'ab%', or '%ab%' under the wildcard
                        // method.
                        strFilter += prefix + "Lower(" + Col.FieldName + ")" + string.Format(" like " + ((_criteria.SearchMethod == enmSearchMethods.smWildcard) ? "'%{0}%'" : "'{0}%'"), _criteria.SearchText.Replace("'", "''").ToLower());
                        prefix = " OR ";
                    }
                }
            }
            return strFilter;
        }


        /// <summary>
        /// Joins the chosen view's field names with commas and then drops the trailing comma, so A
        /// and B give "A,B," and then "A,B".
        /// </summary>
        private string GetDisplayFieldList(enmViewType viewType, SearchCriteria searchCriteria)
        {
            string fieldList = "";

            if (viewType == enmViewType.vtMaster)
            {
                foreach (SearchColumn ss in searchCriteria.MasterColumns)
                {
                    fieldList += ss.FieldName + ",";
                }
            }
            else
            {
                foreach (SearchColumn ss in searchCriteria.DetailColumns)
                {
                    fieldList += ss.FieldName + ",";
                }
            }

            fieldList = ExtensionMethods.Left(fieldList, fieldList.Length - 1);
            return fieldList;
        }

        /// <summary>
        /// Only an initial query clears the extra filter and grid-filter flag, yet
        /// GetSelectCommandText rebuilds the filter if SearchText is set. A failed fill stores the
        /// error and processing continues with whatever rows dt holds, since this method does not
        /// clear dt.
        /// </summary>
        public void FetchData(System.Data.DataTable dt, bool initialQuery)
        {
            if (_fetchingData == false)
            {
                _fetchingData = true;
                _criteria.InitialQuery = initialQuery;

                if (initialQuery == true)
                {
                    _criteria.AdditionalWhereClause = string.Empty;
                    _criteria.UseGridFilter = false;
                }

                string strSQL = GetSelectCommandText(enmViewType.vtMaster);

                try
                {
                    this._dbConn.FillDataTable(dt, strSQL);
                }
                catch (Exception e)
                {
                    _fetchingData = false;
                    _errorText = e.Message;

                }

                // A non-initial search that returns rows records its text and turns on
                // UseGridFilter, which stops FetchNextN from loading further pages.
                if ((initialQuery == false) && (dt.Rows.Count > 0))
                {
                    _criteria.LastDatabaseSearchText = _criteria.SearchText;
                    _criteria.UseGridFilter = true;
                }

                _criteria.InitialQuery = false;

                if (dt.Rows.Count > 0)
                {
                    if (_criteria.OrderByColumnName != string.Empty)
                    {
                        // The bound is the maximum of the OrderByColumnName values as objects, so
                        // those values must be comparable with each other; with no rows,
                        // _highValue keeps its previous value.
                        _highValue = (from row in dt.AsEnumerable()
                                      select row[_criteria.OrderByColumnName]).Max().ToString().Trim();
                    }
                }

                _fetchingData = false;
            }
        }


        /// <summary>
        /// Runs only when grid filtering is off, TopN is positive and an ORDER BY exists. Example:
        /// with TopN 50 and _highValue "A050", the query adds "AND (K &gt; 'A050' )" and the
        /// largest fetched value, say "A100", becomes the next bound. Unlike FetchData there is no
        /// error capture and no _fetchingData guard, and InitialQuery stays true afterward.
        /// </summary>
        public void FetchNextN(System.Data.DataTable existingTable)
        {
            if ((_criteria.UseGridFilter == false) && (_criteria.TopN > 0) && (_criteria.OrderByClause != string.Empty))
            {
                _criteria.InitialQuery = true;           
                string strSQL = GetSelectCommandText(enmViewType.vtMaster, true);
           
                System.Data.DataTable newRecords = DatabaseConnection.FillNewDataTable(strSQL);
            
                if (newRecords.Rows.Count > 0)
                {
                    _highValue = (from row in newRecords.AsEnumerable()
                                  select row[_criteria.OrderByColumnName]).Max().ToString().Trim();
                    // Merge adds the fetched rows to existingTable; where both tables have a
                    // primary key, rows with matching keys are updated instead of added.
                    existingTable.Merge(newRecords);
                }
                else
                {
                    _allRecordsLoaded = true;
                }
            }
        }
        /// <summary>
        /// Write the Users search options out to file.
        /// </summary>
        public void WriteSearchCriterea()
        {
            // Builds a DataSet with one SearchSettings row and one SearchColumns row per master
            // column, then writes it as XML with an inline schema to a relative file name, which
            // resolves against the process's current directory.
            string searchCriteriaFileName;
            string gridFileName;
            searchCriteriaFileName = this.GetSearchCriteriaFileName();
            gridFileName = this.GetGridLayoutFileName();

            DataTable searchSettings = new DataTable("SearchSettings");
            searchSettings.Columns.Add(new DataColumn("AllowGrouping", Type.GetType("System.Boolean")));
            // AutoSearchLength is stored in an Int16 column, so it must fit that range.
            searchSettings.Columns.Add(new DataColumn("SearchLength", Type.GetType("System.Int16")));
            searchSettings.Columns.Add(new DataColumn("TopN", Type.GetType("System.Int32")));
            searchSettings.Columns.Add(new DataColumn("SearchType", Type.GetType("System.String")));
            searchSettings.Columns.Add(new DataColumn("Height", Type.GetType("System.Int32")));
            searchSettings.Columns.Add(new DataColumn("Width", Type.GetType("System.Int32")));
            searchSettings.Columns.Add(new DataColumn("Top", Type.GetType("System.Int32")));
            searchSettings.Columns.Add(new DataColumn("Left", Type.GetType("System.Int32")));

            DataTable searchColumns = new DataTable("SearchColumns");
            searchColumns.Columns.Add(new DataColumn("Caption", Type.GetType("System.String")));
            searchColumns.Columns.Add(new DataColumn("FieldName", Type.GetType("System.String")));
            searchColumns.Columns.Add(new DataColumn("Visible", Type.GetType("System.Boolean")));
            searchColumns.Columns.Add(new DataColumn("IncludeInSearch", Type.GetType("System.Boolean")));
            searchColumns.Columns.Add(new DataColumn("IsSearchable", Type.GetType("System.Boolean")));


            DataRow dr = searchSettings.NewRow();
            dr["AllowGrouping"] = _criteria.AllowGrouping;
            dr["SearchLength"] = _criteria.AutoSearchLength;
            // The search method is stored as text; ReadSearchCriteria only checks it for
            // "wildcard" without regard to case.
            dr["SearchType"] = _criteria.SearchMethod;
            dr["TopN"] = _criteria.TopN;
            dr["Height"] = _criteria.FormHeight;
            dr["Width"] = _criteria.FormWidth;
            dr["Top"] = _criteria.FormTop;
            dr["Left"] = _criteria.FormLeft;
            searchSettings.Rows.Add(dr);
            dr.AcceptChanges();
            DataRow drC;
            foreach (SearchColumn sCol in _criteria.MasterColumns)
            {
                drC = searchColumns.NewRow();
                drC["Caption"] = sCol.Caption;
                drC["FieldName"] = sCol.FieldName;
                drC["Visible"] = sCol.Visible;
                drC["IncludeInSearch"] = sCol.IncludeInSearch;
                drC["IsSearchable"] = sCol.IsSearchable;
                searchColumns.Rows.Add(drC);
                drC.AcceptChanges();
            }

            DataSet ds = new DataSet("SearchCriteria");
            ds.Tables.Add(searchSettings);
            ds.Tables.Add(searchColumns);

            StringWriter tw = new StringWriter();

            ds.WriteXml(tw, XmlWriteMode.WriteSchema);
            // Only the file write is guarded, and its failure is silently ignored; errors while
            // building or serialising the XML still propagate.
            try
            {
                File.WriteAllText(searchCriteriaFileName, tw.ToString());
            }
            catch
            {

            }
            

        }

        /// <summary>
        /// Call after the master columns are added, because saved column flags are applied only to
        /// columns already present; the saved Caption is not restored. ReadXml sits outside any
        /// try, so a malformed file throws.
        /// </summary>
        public void ReadSearchCriteria()
        {
            string searchCriteriaFileName;
            searchCriteriaFileName = this.GetSearchCriteriaFileName();
            System.Data.DataSet ds = new System.Data.DataSet();
            if (File.Exists(searchCriteriaFileName) == true)
            {
                // InferSchema ignores the inline schema and infers column types from the data,
                // which is why every value below is read back through ToString and parsed.
                ds.ReadXml(searchCriteriaFileName, System.Data.XmlReadMode.InferSchema);
                try
                {
                    // Each setting has its own try, so a missing or unparsable value leaves that
                    // setting unchanged while the others still load.
                    _criteria.AllowGrouping = bool.Parse(ds.Tables["SearchSettings"].Rows[0]["AllowGrouping"].ToString());
                }
                catch { }
                try
                {
                    _criteria.AutoSearchLength = int.Parse(ds.Tables["SearchSettings"].Rows[0]["SearchLength"].ToString());
                }
                catch { }
                try
                {
                    _criteria.TopN = int.Parse(ds.Tables["SearchSettings"].Rows[0]["TopN"].ToString());
                }
                catch { }
                try
                {
                    _criteria.FormHeight = int.Parse(ds.Tables["SearchSettings"].Rows[0]["Height"].ToString());
                }
                catch { }
                try
                {
                    _criteria.FormWidth = int.Parse(ds.Tables["SearchSettings"].Rows[0]["Width"].ToString());
                }
                catch { }
                try
                {
                    _criteria.FormTop = int.Parse(ds.Tables["SearchSettings"].Rows[0]["Top"].ToString());
                }
                catch { }
                try
                {
                    _criteria.FormLeft = int.Parse(ds.Tables["SearchSettings"].Rows[0]["Left"].ToString());
                }
                catch { }

                try
                {
                    string value = ds.Tables["SearchSettings"].Rows[0]["SearchType"].ToString();
                    if (value.ToLower().Contains("wildcard"))
                    {
                        _criteria.SearchMethod = enmSearchMethods.smWildcard;
                    }
                    else
                    {
                        _criteria.SearchMethod = enmSearchMethods.smLeftToRight;
                    }
                }
                catch { }
                // One try covers the whole loop, so a bad boolean in one row skips that row and
                // all rows after it; saved fields with no matching master column are ignored.
                try
                {
                
                    foreach (System.Data.DataRow row in ds.Tables["SearchColumns"].Rows)
                    {
                        string val = row["FieldName"].ToString();

                        SearchColumn searchCol = _criteria.MasterColumns.Find(x => x.FieldName == row["FieldName"].ToString());
                        if (searchCol != null)
                        {
                            searchCol.IncludeInSearch = Boolean.Parse(row["IncludeInSearch"].ToString());
                            searchCol.IsSearchable = Boolean.Parse(row["IsSearchable"].ToString());
                            searchCol.Visible = Boolean.Parse(row["Visible"].ToString());
                        }
                    }
                }
                catch { }

            }
        }

        public string GetSearchCriteriaFileName()
        {
            string searchFileName;
            // SearchType 3 and UserId 12 give "SearchCriteria03.012".
            searchFileName= "SearchCriteria" + _searchType.ToString("00") + "." + this._userId.ToString("000");
            return searchFileName;
        }
        public string GetGridLayoutFileName()
        {
            string gridLayoutFileName;
            // SearchType 3 and UserId 12 give "SearchGrid03.012".
            gridLayoutFileName = "SearchGrid" + _searchType.ToString("00") + "." + this._userId.ToString("000");
            return gridLayoutFileName;
        }


        /// <summary>
        /// Only the connection is disposed; the shared static form is left as it is.
        /// </summary>
        public void Dispose()
        {
            if (_dbConn != null)
                _dbConn.Dispose();
        }
        #endregion
    }
}
