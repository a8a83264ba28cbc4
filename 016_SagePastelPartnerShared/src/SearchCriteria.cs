/*
 * Bundles everything a search screen needs for one query: master and detail columns, view names,
 * SQL clause fragments, search method, row limit, enabled actions, and the saved form position and
 * size. Every property except SearchText simply stores its value. SearchText also decides whether
 * a shorter text can keep filtering rows already in the grid or must clear UseGridFilter. COM
 * clients reach the class only through ISearchCriteria.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace Sage.Pastel.Partner.Shared
{
    #region Interface3
    [Guid("E4B09AEE-93CE-4759-87A3-17137FDEA8BD")]
    [ComSourceInterfaces(typeof(ISearchCriteria))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SearchCriteria:
        ISearchCriteria
    {
        /// <summary>
        /// The setter reads AutoSearchLength, UseGridFilter and LastDatabaseSearchText, and may
        /// change UseGridFilter as a side effect. Those values therefore need to be current before
        /// SearchText is assigned. A null value throws at value.Length.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set 
            {
                // Text shorter than AutoSearchLength, while the grid filter is in use, arms
                // _resetFetch. For example, with AutoSearchLength 3 and UseGridFilter true,
                // assigning "AB" (length 2) arms it. With the default AutoSearchLength of 0 no
                // length is below it, so this branch never fires until a positive length is set.
                if (value.Length < AutoSearchLength && UseGridFilter)
                {
                    _resetFetch = true;
                };
                // Once armed, _resetFetch stays set across later assignments. It is cleared,
                // together with UseGridFilter, only when a new text differs from what Left returns
                // for LastDatabaseSearchText at that text's length. While the texts match, the
                // grid filter stays on and the flag stays armed.
                if (_resetFetch)
                {
                    if (value != LastDatabaseSearchText.Left(value.Length))
                    {
                        UseGridFilter = false;
                        _resetFetch = false;
                    };
                };

                // The text is stored whether or not the filter state changed above.
                _searchText = value;
            }
        }

        public enmSearchMethods SearchMethod
        {
            get { return _searchMethod; }
            set { _searchMethod = value; }
        }

        public int TopN
        {
            get { return _topN; }
            set { _topN = value; }
        }

        public int AutoSearchLength 
        {
            get { return _autoSearchLength; }
            set { _autoSearchLength = value; }
        }

        public bool AllowGrouping
        {
            get { return _allowGrouping; }
            set { _allowGrouping = value; }
        }

        public List<SearchColumn> MasterColumns
        {
            get { return _masterColumns; }
            set { _masterColumns = value; }
        }

        public List<SearchColumn> DetailColumns
        {
            get { return _detailColumns; }
            set { _detailColumns = value; }
        }

        public string MasterViewName
        {
            get { return _masterViewName; }
            set { _masterViewName = value; }
        }

        public string DetailViewName
        {
            get { return _detailViewName; }
            set { _detailViewName = value; }
        }

        public string WhereClause
        {
            get { return _whereClause; }
            set { _whereClause = value; }
        }

        public string AdditionalWhereClause
        {
            get { return _additionalWhereClause; }
            set { _additionalWhereClause = value; }
        }

        public string OrderByClause
        {
            get { return _orderByClause; }
            set { _orderByClause = value; }
        }

        public string OrderByColumnName 
        {
            get { return _orderByColumnName; }
            set { _orderByColumnName = value; }
        }

        public string LastDatabaseSearchText
        {
            get { return _lastDatabaseSearchText; }
            set { _lastDatabaseSearchText = value; }
        }

        public bool UseGridFilter
        {
            get { return _useGridFilter; }
            set { _useGridFilter = value; }
        }

        public bool InitialQuery
        {
            get { return _initialQuery; }
            set { _initialQuery = value; }
        }

        public string ForeignKeyColumnName
        {
            get { return _foreignKeyColumnName; }
            set { _foreignKeyColumnName = value; }
        }

        public string KeyColumnName
        {
            get { return _keyColumnName; }
            set { _keyColumnName = value; }
        }

        public bool DataRefreshRequired
        {
            get { return _dataRefreshRequired; }
            set { _dataRefreshRequired = value; }
        }

        public string DescriptionColumnName { get; set; } = "Description";

        public bool AllowAdd 
        {
            get { return _allowAdd; }
            set { _allowAdd = value; }
        }

        public bool AllowModify 
        {
            get { return _allowModify; }
            set { _allowModify = value; }
        }

        public bool AllowEnquiry 
        {
            get { return _allowEnquiry; }
            set { _allowEnquiry = value; }
        }

        public bool AllowExport 
        {
            get { return _alloWExport; }
            set { _alloWExport = value; }
        }

        public bool AllowExpand 
        {
            get { return _allowExpand; }
            set { _allowExpand = value; }
        }

        public bool AllowCollapse 
        {
            get { return _allowCollapse; }
            set { _allowCollapse = value; }
        }

        public bool AllowCollapseAll
        {
            get { return _allowCollapseAll; }
            set { _allowCollapseAll = value; }
        }

        public bool AllowRestoreLayout
        {
            get { return _allowRestoreLayout; }
            set { _allowRestoreLayout = value; }
        }

        public int FormHeight 
        {
            get { return _formHeight; }
            set { _formHeight = value; }
        }

        public int FormWidth 
        {
            get { return _formWidth; }
            set { _formWidth = value; }
        }

        public int FormTop 
        {
            get { return _formTop; }
            set { _formTop = value; }
        }

        public int FormLeft 
        {
            get { return _formLeft; }
            set { _formLeft = value; }
        }

        /// <summary>
        /// Position and size start at int.MinValue until a caller assigns them.
        /// </summary>
        private int _formHeight = int.MinValue;
        private int _formWidth = int.MinValue;
        private int _formTop = int.MinValue;
        private int _formLeft = int.MinValue;


        /// <summary>
        /// Both column lists start empty rather than null, so callers can add to them at once. The
        /// setters accept any list, including null.
        /// </summary>
        List<SearchColumn> _masterColumns = new List<SearchColumn>();
        List<SearchColumn> _detailColumns = new List<SearchColumn>();

        /// <summary>
        /// Defaults are wildcard search, 100 rows, no grouping and an AutoSearchLength of 0, which
        /// never arms _resetFetch.
        /// </summary>
        enmSearchMethods _searchMethod = enmSearchMethods.smWildcard;
        int _topN = 100;
        bool _allowGrouping = false;
        int _autoSearchLength = 0;

        string _masterViewName = string.Empty;
        string _detailViewName = string.Empty;
        string _whereClause = string.Empty;
        string _additionalWhereClause = string.Empty;
        string _orderByClause = string.Empty;
        string _orderByColumnName = string.Empty;

        string _lastDatabaseSearchText = string.Empty;
        bool _useGridFilter = false;
        /// <summary>
        /// InitialQuery starts true, and nothing in this class changes it.
        /// </summary>
        bool _initialQuery = true;

        string _foreignKeyColumnName = string.Empty;
        string _keyColumnName = string.Empty;
        bool _dataRefreshRequired = false;

        string _searchText = string.Empty;

        bool _resetFetch = false;

        /// <summary>
        /// Every action flag starts off except AllowRestoreLayout, which starts on.
        /// </summary>
        bool _allowAdd = false;
        bool _allowModify = false;
        bool _allowEnquiry = false;
        bool _alloWExport = false;
        bool _allowExpand = false;
        bool _allowCollapse = false;
        bool _allowCollapseAll = false;
        bool _allowRestoreLayout = true;
    }
    #endregion
}
