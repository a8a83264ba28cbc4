/*
 * Holds the settings for one search as a COM-visible IDispatch interface. These cover the master
 * and detail view names, the where and order-by clause strings, the key and description column
 * names, result limits, and a set of Allow flags for the grid actions.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Pastel.Partner.Shared
{
    [Guid("4DF0A122-04B9-4C81-977A-6C98392175EA")]
    [ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISearchCriteria
   {
      int AutoSearchLength { get; set; }
      int TopN { get; set; }
      bool AllowGrouping { get; set; }
      /// <summary>
      /// Takes one of the two enmSearchMethods values declared in MyEnums, smWildcard or
      /// smLeftToRight.
      /// </summary>
      enmSearchMethods SearchMethod { get; set; }
      string MasterViewName { get; set; }
      string DetailViewName { get; set; }
      string WhereClause { get; set; }
      string AdditionalWhereClause { get; set; }
      string OrderByClause { get; set; }
      string LastDatabaseSearchText { get; set; }
      bool UseGridFilter { get; set; }
      bool InitialQuery { get; set; }
      string KeyColumnName { get; set; }
      string DescriptionColumnName { get; set; }
      string ForeignKeyColumnName { get; set; }
      string OrderByColumnName { get; set; }
      string SearchText { get; set; }
      bool DataRefreshRequired { get; set; }
      bool AllowAdd { get; set; }
      bool AllowModify { get; set; }
      bool AllowEnquiry { get; set; }
      bool AllowExpand { get; set; }
      bool AllowCollapse { get; set; }
      bool AllowCollapseAll { get; set; }
      bool AllowRestoreLayout { get; set; }
      bool AllowExport { get; set; }
   }
}
