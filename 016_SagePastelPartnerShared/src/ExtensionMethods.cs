/*
 * Adds small shared helpers: Visual Basic style string slicing and checks, single-quote escaping
 * for SQL literals, a column-filtered DataTable copy, and DevExpress grid helpers. The grid
 * helpers set a selection flag column in the bound DataTable. They flag either the highlighted
 * rows, with group rows expanded to their children first, or every row that passes the view's
 * active filter. The NewGridColumn overloads build detached template columns that
 * AssignColumnProperties later copies onto a view's real columns by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using static Sage.Pastel.Partner.Shared.PastelDatabaseConnection;

namespace Sage.Pastel.Partner.Shared;

public static class ExtensionMethods
{
    /// <summary>
    /// Uses only the first link of the item, so the item must already sit on a bar or ribbon; the
    /// editor is opened after focusing so the user can type at once.
    /// </summary>
    public static void Focus(this DevExpress.XtraBars.BarEditItem barEditItem)
    {
        ((DevExpress.XtraBars.BarEditItemLink)barEditItem.Links[0]).Focus();
        ((DevExpress.XtraBars.BarEditItemLink)barEditItem.Links[0]).ShowEditor();
    }

    /// <summary>
    /// Returns the edit value as formatted by the item's repository editor, the text the user sees,
    /// not the raw EditValue.
    /// </summary>
    public static string GetText(this DevExpress.XtraBars.BarEditItem barEditItem)
    {
        return barEditItem.Edit.GetDisplayText(barEditItem.EditValue);
    }

    public static int TextLength(this DevExpress.XtraBars.BarEditItem barEditItem)
    {
        return barEditItem.Edit.GetDisplayText(barEditItem.EditValue).Length;
    }

    /// <summary>
    /// Parses with any number style and the invariant culture, so "1,234.5" and "(12)" both count
    /// as numeric; a null string gives false.
    /// </summary>
    public static bool IsNumeric(this string Expression)
    {
        // Variable to collect the Return value of the TryParse method.
        bool isNum;
        // Define variable to collect out parameter of the TryParse method.
        // If the conversion fails, the out parameter is zero.
        double retNum;

        // The TryParse method converts a string in a specified style and
        // culture-specific format to its double-precision floating point
        // number equivalent.
        // The TryParse method does not generate an exception if the conversion fails.
        // If the conversion passes, True is returned.  If it does not, False is returned.
        isNum = double.TryParse(Convert.ToString(Expression),
                 NumberStyles.Any,
                 NumberFormatInfo.InvariantInfo,
            out retNum);
        return isNum;
    }

    /// <summary>
    /// When NumChars exceeds the length the caught exception leaves the whole string, e.g.
    /// "abc".Left(5) gives "abc"; a null string gives an empty string.
    /// </summary>
    public static string Left(this string value, int NumChars)
    {
        string retVal = value ?? string.Empty;
        try
        {
            retVal = value.Substring(0, NumChars);
        }
        catch { }

        return retVal;
    }

    /// <summary>
    /// Unlike Left, any failure gives an empty string: "abc".Right(2) is "bc", but "abc".Right(5)
    /// is "".
    /// </summary>
    public static string Right(this string value, int NumChars)
    {
        string retVal = string.Empty;
        try
        {
            retVal = value.Substring(value.Length - NumChars, NumChars);
        }
        catch { }

        return retVal;
    }

    /// <summary>
    /// On an out-of-range start or length the input comes back unchanged, e.g. "abcdef".Mid(2,3) is
    /// "cde" but "abc".Mid(2,5) is "abc".
    /// </summary>
    public static string Mid(this string value, int start, int length)
    {
        string retVal = value;
        try
        {
            retVal = value.Substring(start, length);
        }
        catch { }
        return retVal;
    }

    /// <summary>
    /// Wraps the escaped text in single quotes, e.g. O'Neil becomes 'O''Neil'.
    /// </summary>
    public static string SQLEncase(this string value)
    {
        return "'" + value.ParseSpecialSQLChars() + "'";
    }

    public static string ParseSpecialSQLChars(this string value)
    {
        string result = value;
        result = result.Replace("'", "''");
        return result;
    }

    public static bool IsValidEmail(this string email)
    {
        //https://stackoverflow.com/questions/1365407/c-sharp-code-to-validate-email-address

        try
        {
            // MailAddress throws on text it cannot parse, which the catch turns into false;
            // comparing Address with the input also rejects text the parser accepts but reshapes,
            // such as a display name followed by an address in angle brackets.
            var addr = new System.Net.Mail.MailAddress(email);

            //https://stackoverflow.com/questions/5393431/dot-in-a-email-address-7/5393458#5393458
            return addr.Address == email;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Copies structure and data first, then drops each column whose name is not in includeColumns,
    /// matched case-sensitively by List.Contains; e.g. columns A, B, C with [A, C] leaves A and C.
    /// </summary>
    public static DataTable Copy(this DataTable sourceTable, List<string> includeColumns)
    {

        DataTable targetTable = new DataTable(sourceTable.TableName);
        targetTable = sourceTable.Copy();

        foreach (DataColumn cl in sourceTable.Columns)
        {
            if (!includeColumns.Contains(cl.ColumnName))
            {
                targetTable.Columns.Remove(cl.ColumnName);
            }
        }
        return targetTable;
    }

    public static void ExportGridToExcel(this DevExpress.XtraGrid.GridControl value, string fileName)
    {
        System.Windows.Forms.SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        saveFileDialog1.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
        // fileName is only the suggested name; nothing is written unless the user confirms the
        // dialog.
        saveFileDialog1.FileName = fileName;

        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            string MYExcelPathName;
            MYExcelPathName = saveFileDialog1.FileName;
            value.ExportToXlsx(MYExcelPathName);
        }
    }

    /// <summary>
    /// Order matters: group rows are expanded into their child rows first, so the later pass over
    /// GetSelectedRows also flags those children. Rows whose exclusion column text equals
    /// exclusionColumnValue are skipped; an empty exclusionColumnName turns exclusion off.
    /// </summary>
    public static void SelectHighlightedRows(this GridView view, bool select, string selectedColumnName = "Selected",
        string exclusionColumnName = "", string exclusionColumnValue = "")
    {
        SelectGroupRows(view, select, exclusionColumnName, exclusionColumnValue);

        SetColumnForSelectedRows(view, select, selectedColumnName, exclusionColumnName, exclusionColumnValue);
    }

    public static void SelectGroupRows(GridView view, bool select, string exclusionColumnName, string exclusionColumnValue)
    {
        int[] selection = view.GetSelectedRows();

        SelectGroupRows(view, select, selection, exclusionColumnName, exclusionColumnValue);
    }

    /// <summary>
    /// Only group-row handles do anything; data-row handles are ignored. Each group's children are
    /// selected as one range from first to last child handle, then the method recurses into them so
    /// nested groups expand too. With select false nothing is selected and only the recursion runs.
    /// </summary>
    private static void SelectGroupRows(GridView view, bool select, int[] rowHandles,
        string exclusionColumnName, string exclusionColumnValue)
    {
        foreach (int rowHandle in rowHandles)
        {
            if (view.IsGroupRow(rowHandle))
            {
                DataRow row = view.GetDataRow(rowHandle);

                if (exclusionColumnName == string.Empty ||
                    (row[exclusionColumnName].ToString() != exclusionColumnValue))
                {
                    int[] childHandles = new int[view.GetChildRowCount(rowHandle)];

                    for (int i = 0; i < view.GetChildRowCount(rowHandle); i++)
                    {
                        childHandles[i] = view.GetChildRowHandle(rowHandle, i);
                    }

                    if (select)
                    {
                        view.BeginSelection();
                        view.SelectRows(view.GetChildRowHandle(rowHandle, 0),
                            view.GetChildRowHandle(rowHandle, view.GetChildRowCount(rowHandle) - 1));
                        view.EndSelection();
                    }

                    SelectGroupRows(view, select, childHandles, exclusionColumnName, exclusionColumnValue);
                }
            }
        }
    }

    /// <summary>
    /// PostEditor and UpdateCurrentRow commit the cell being edited first so its value is included;
    /// then every row whose flag is 1 is set to 0. Any error, such as a data source that is not a
    /// DataTable, is swallowed.
    /// </summary>
    public static void DeselectAllRows(this DevExpress.XtraGrid.GridControl grid, string selectedColumnName = "selected")
    {
        try
        {
            grid.DefaultView.PostEditor();
            grid.DefaultView.UpdateCurrentRow();
            DataTable dt = (DataTable)grid.DataSource;
            // With the default name the filter reads "selected = 1".
            DataRow[] dataRows = dt.Select(string.Format("{0} = 1", selectedColumnName));
            foreach (DataRow dr in dataRows)
            {
                dr[selectedColumnName] = 0;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// With an enabled, non-empty filter the view's criteria are turned into a DataView RowFilter
    /// over the underlying table; otherwise the data source is returned as a DataView, or null if
    /// it is not one.
    /// </summary>
    private static DataView GetFilteredData(this DevExpress.XtraGrid.Views.Base.ColumnView view)
    {
        if (view == null) return null;

        if (view.ActiveFilter != null && view.ActiveFilterEnabled && view.ActiveFilter.Expression != "")
        {
            DataTable dt = ((DataView)view.DataSource).Table;
            DataView dv = new DataView(dt);
            dv.RowFilter = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(view.ActiveFilterCriteria);
            return dv;
        }
        else
        {
            return view.DataSource as DataView;
        }
    }

    /// <summary>
    /// Flags every row that passes the view's active filter, so rows hidden by filtering stay
    /// unselected; errors are swallowed as in DeselectAllRows.
    /// </summary>
    public static void SelectAllRows(this DevExpress.XtraGrid.GridControl grid, string selectedColumnName = "selected")
    {
        try
        {
            grid.DefaultView.PostEditor();
            grid.DefaultView.UpdateCurrentRow();
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)grid.DefaultView;
            DataView dv = view.GetFilteredData();

            string filter = dv.RowFilter;
            DataTable dt = (DataTable)grid.DataSource;
            // DataTable.Select with an empty filter returns every row, so with no filter
            // expression all rows are flagged.
            DataRow[] collection = dt.Select(filter);
            foreach (DataRow r in collection)
            {
                r[selectedColumnName] = 1;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Writes the select value as a bool to the flag column of every selected row outside the
    /// exclusion.
    /// </summary>
    private static void SetColumnForSelectedRows(GridView view, bool selected,
        string selectedColumnName, string exclusionColumnName, string exclusionColumnValue)
    {
        int[] rowHandles = view.GetSelectedRows();

        foreach (int rowHandle in rowHandles)
        {
            DataRow row = view.GetDataRow(rowHandle);

            if (exclusionColumnName == string.Empty ||
                (row[exclusionColumnName].ToString() != exclusionColumnValue))
            {
                row[selectedColumnName] = selected;
            }
        }
    }

    #region grid display functions

    #region new grid columns
    /// <summary>
    /// Each overload returns a new, detached column used as a template; its Name is the key
    /// AssignColumnProperties uses to find the matching column in a view.
    /// </summary>
    public static DevExpress.XtraGrid.Columns.GridColumn NewGridColumn(this DevExpress.XtraGrid.Columns.GridColumn value, string name, bool visible = true,
            string displayFormatString = "")
    {
        DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        gridColumn.Name = name;
        gridColumn.Visible = visible;

        // An empty format string leaves the column's default display format in place.
        if (displayFormatString != "")
        {
            gridColumn.DisplayFormat.FormatString = displayFormatString;
        }

        return gridColumn;
    }

    public static DevExpress.XtraGrid.Columns.GridColumn NewGridColumn(this DevExpress.XtraGrid.Columns.GridColumn value, string name, bool visible)
    {
        DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();

        gridColumn.Name = name;
        gridColumn.Visible = visible;

        return gridColumn;
    }

    /// <summary>
    /// Sets FormatType to Custom with the given provider and format string, so cell values are
    /// formatted through that provider.
    /// </summary>
    public static DevExpress.XtraGrid.Columns.GridColumn NewGridColumn(this DevExpress.XtraGrid.Columns.GridColumn value, string fieldName, string columnCaption,
        System.IFormatProvider format, string displayFormatString, bool visible)
    {
        DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();

        gridColumn.Name = fieldName;
        gridColumn.Caption = columnCaption;
        gridColumn.DisplayFormat.FormatType = FormatType.Custom;
        gridColumn.DisplayFormat.Format = format;
        gridColumn.DisplayFormat.FormatString = displayFormatString;
        gridColumn.Visible = visible;

        return gridColumn;
    }

    public static DevExpress.XtraGrid.Columns.GridColumn NewGridColumn(this DevExpress.XtraGrid.Columns.GridColumn value, string fieldName, string columnCaption,
        System.IFormatProvider format, string displayFormatString)
    {
        DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();

        gridColumn.Name = fieldName;
        gridColumn.Caption = columnCaption;
        gridColumn.DisplayFormat.FormatType = FormatType.Custom;
        gridColumn.DisplayFormat.Format = format;
        gridColumn.DisplayFormat.FormatString = displayFormatString;
        gridColumn.Visible = true;

        return gridColumn;
    }

    public static DevExpress.XtraGrid.Columns.GridColumn NewGridColumn(this DevExpress.XtraGrid.Columns.GridColumn value, string fieldName, string columnCaption,
        string displayFormatString)
    {
        DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();

        gridColumn.Name = fieldName;
        gridColumn.Caption = columnCaption;
        gridColumn.DisplayFormat.FormatType = FormatType.Custom;
        gridColumn.DisplayFormat.FormatString = displayFormatString;
        gridColumn.Visible = true;

        return gridColumn;
    }

    /// <summary>
    /// Only caption and Custom format type are set; with an empty format string
    /// AssignColumnProperties leaves the view column's format string alone.
    /// </summary>
    public static DevExpress.XtraGrid.Columns.GridColumn NewGridColumn(this DevExpress.XtraGrid.Columns.GridColumn value, string fieldName, string columnCaption)
    {
        DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();

        gridColumn.Name = fieldName;
        gridColumn.Caption = columnCaption;
        gridColumn.DisplayFormat.FormatType = FormatType.Custom;
        gridColumn.Visible = true;

        return gridColumn;
    }
    #endregion


    /// <summary>
    /// For each template, the view column with the same name always takes the format type and
    /// Visible. It takes the provider, format string, caption and editor only when the template
    /// sets them. When editable is false the view becomes read-only and quick-hiding is turned off;
    /// best fit runs last, after captions and visibility are final.
    /// </summary>
    public static DevExpress.XtraGrid.Views.Grid.GridView AssignColumnProperties(this DevExpress.XtraGrid.Views.Grid.GridView gridView,
        DevExpress.XtraGrid.Columns.GridColumnCollection gridColumns, bool editable = false, bool bestFitCols = true)
    {
        if (gridColumns != null)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in (System.Collections.CollectionBase)gridColumns)
            {
                gridView.Columns[gridColumn.Name].DisplayFormat.FormatType = gridColumn.DisplayFormat.FormatType;

                if (gridColumn.DisplayFormat.Format != null)
                    gridView.Columns[gridColumn.Name].DisplayFormat.Format = gridColumn.DisplayFormat.Format;

                if (gridColumn.DisplayFormat.FormatString != string.Empty)
                    gridView.Columns[gridColumn.Name].DisplayFormat.FormatString = gridColumn.DisplayFormat.FormatString;

                if (gridColumn.Caption != string.Empty)
                    gridView.Columns[gridColumn.Name].Caption = gridColumn.Caption;

                if (gridColumn.ColumnEdit != null)
                    gridView.Columns[gridColumn.Name].ColumnEdit = gridColumn.ColumnEdit;

                gridView.Columns[gridColumn.Name].Visible = gridColumn.Visible;
            }
        }

        if (!editable)
        {
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
        }

        if (bestFitCols) gridView.BestFitColumns();
        return gridView;
    }
    #endregion
}
