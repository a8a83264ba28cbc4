/*
 * Describes one search column as a field name and caption plus display and search flags. It is
 * exposed to COM through IDispatch under a fixed GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Pastel.Partner.Shared
{
    [Guid("72CF1090-490E-45DE-A083-B61E7D7B0553")]
    [ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISearchColumn
   {
      string FieldName { get; set; }
      string Caption { get; set; }
      bool IsSearchable { get; set; }
      bool IncludeInSearch { get; set; }
      bool IsValueColumn { get; set; }
      bool Visible { get; set; }
      bool DefaultShow { get; set; }
      bool DefaultSearch { get; set; }
   }

}
