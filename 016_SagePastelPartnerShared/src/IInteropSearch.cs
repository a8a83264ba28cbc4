/*
 * Declares the search contract that COM clients reach late-bound through IDispatch. It gathers
 * search criteria, language captions, column definitions, a database connection and user settings
 * behind one interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// COM clients bind to this interface through its fixed GUID and dispatch kind, so changing
    /// either breaks callers registered or compiled against it.
    /// </summary>
    [Guid("8D745F62-DF80-491A-9A45-12498778E268")]
    [ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IInteropSearch
   {
      SearchCriteria Criteria { get; set;}
      SearchLaguage Language { get; set;}
      string ShowSearchForm(bool newSearchForm);
      void AddMasterColumn(SearchColumn searchCol);
      void AddDetailColumn(SearchColumn searchCol);
      void ClearSearchCriteria();
      PastelDatabaseConnection DatabaseConnection { get; set;}
      bool EnquiryClicked { get; set;}
      bool AddClicked { get; set;}
      bool ModifyClicked { get; set;}
      bool CancelClicked { get; set;}
      SearchColumn NewSearchColumn(string ColumnName, string Caption, bool Visible, bool IsSearchable, bool IncludeInSearch, bool IsValueColumn);
      int UserId { get; set;}
      int SearchType { get; set;}
      string Description { get; set;}
      void Dispose();
      string ErrorText { get; set;}
      bool UseOldZoom { get; set; }
   }
}
