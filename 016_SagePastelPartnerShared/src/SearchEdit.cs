/*
 * Shows a data object's table in a read-only grid with ribbon buttons for New, Edit and Delete,
 * and leaves the real work to whoever handles CurrentRowEditAction. Act collects the Ids of the
 * highlighted rows from IdColumnName, checks how many are chosen, asks before a delete and calls
 * the handler. It then mirrors the handler's answer into the data object's table, either by
 * removing the deleted rows or by copying the returned row into a matching or new list row.
 * Captions, messages and options are plain properties that must be set before Load. Load binds the
 * grid, unless a source was already set, and restores the layout saved under SearchEditID and
 * UserID; closing saves it under the same key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// A list of the rows of a data object with New, Edit and Delete. Each action is handed to the
    /// caller through CurrentRowEditAction with the Ids of the chosen rows; the row it gives back
    /// (the saved row, or for Delete the deleted one) is put into the list, and HandleSpecificChanges
    /// lets the caller fill the list's own columns of it.
    /// </summary>
    public class SearchEdit : BaseForm
    {
        /// <summary>
        /// Event data for CurrentRowEditAction. IDs holds the selected rows' Ids; for New it is
        /// passed on unchecked and may be empty or hold several Ids.
        /// </summary>
        public class SearchSelectionButtonClickedArgs : EventArgs
        {
            public enum enmAction { New, Edit, Delete }
            public enmAction Action { get; set; }
            public int[] IDs { get; set; }
            public string ParentCode { get; set; }
        }

        /// <summary>
        /// The handler returns the saved row, or for Delete the deleted one. Null means nothing
        /// changed, and for Delete it means the deletion was refused.
        /// </summary>
        public delegate DataRow ActionEventHandler(object sender, SearchSelectionButtonClickedArgs e);
        /// <summary>
        /// changedRow is the handler's returned row and targetRow is the list row it was copied
        /// into. The handler can fill here the columns the plain copy skips: read-only columns,
        /// columns of another type, or columns changedRow lacks.
        /// </summary>
        public delegate void SpecificChangesEventHandler(object sender, DataRow changedRow, DataRow targetRow);
        public event ActionEventHandler CurrentRowEditAction;
        public event SpecificChangesEventHandler HandleSpecificChanges;

        /// <summary>
        /// Its DataTable is the grid's default source and the table that Act edits, whatever the
        /// grid is bound to.
        /// </summary>
        private readonly PastelDatabaseConnection.PastelDataObject _dataObject;
        private readonly RibbonControl _ribbon = new RibbonControl();
        private readonly RibbonPageGroup _functions = new RibbonPageGroup();
        private readonly RibbonPageGroup _grouping = new RibbonPageGroup();
        private readonly BarButtonItem _new = new BarButtonItem(), _edit = new BarButtonItem(), _delete = new BarButtonItem(), _exit = new BarButtonItem(), _cancelGrouping = new BarButtonItem();
        /// <summary>
        /// Public, so a caller may set DataSource before Load; Load then keeps that source.
        /// </summary>
        public GridControl grdSelection = new GridControl { Dock = DockStyle.Fill };
        public GridView vwSelection = new GridView();

        public SearchEdit(string caption, PastelDatabaseConnection.PastelDataObject dataObject)
        {
            Text = caption;
            _dataObject = dataObject;
            ClientSize = new System.Drawing.Size(760, 480);
            StartPosition = FormStartPosition.CenterScreen;
            grdSelection.MainView = vwSelection;
            // The grid never edits rows itself; every change goes through the handler.
            vwSelection.OptionsBehavior.Editable = false;
            var page = new RibbonPage();
            page.Groups.AddRange(new[] { _functions, _grouping });
            _functions.ItemLinks.Add(_new);
            _functions.ItemLinks.Add(_edit);
            _functions.ItemLinks.Add(_delete);
            _functions.ItemLinks.Add(_exit);
            _grouping.ItemLinks.Add(_cancelGrouping);
            _ribbon.Pages.Add(page);
            _new.ItemClick += (s, e) => Act(SearchSelectionButtonClickedArgs.enmAction.New);
            _edit.ItemClick += (s, e) => Act(SearchSelectionButtonClickedArgs.enmAction.Edit);
            _delete.ItemClick += (s, e) => Act(SearchSelectionButtonClickedArgs.enmAction.Delete);
            _exit.ItemClick += (s, e) => Close();
            _cancelGrouping.ItemClick += (s, e) => vwSelection.ClearGrouping();
            // A double click is the same as the Edit button, with the same selection checks.
            vwSelection.DoubleClick += (s, e) => Act(SearchSelectionButtonClickedArgs.enmAction.Edit);
            Controls.Add(grdSelection);
            Controls.Add(_ribbon);
            Load += SearchEdit_Load;
            // The layout is saved under the same SearchEditID and UserID key that Load reads, so
            // each SearchEditID keeps a separate layout for each user.
            FormClosing += (s, e) => SaveGridLayout(grdSelection, SearchEditID, UserID);
        }

        public string ButtonNewCaption { get { return _new.Caption; } set { _new.Caption = value; } }
        public string ButtonEditCaption { get { return _edit.Caption; } set { _edit.Caption = value; } }
        public string ButtonDeleteCaption { get { return _delete.Caption; } set { _delete.Caption = value; } }
        public string ButtonExitCaption { get { return _exit.Caption; } set { _exit.Caption = value; } }
        public string ButtonCancelGroupingText { get { return _cancelGrouping.Caption; } set { _cancelGrouping.Caption = value; } }
        public string FunctionButtonGroupText { get { return _functions.Text; } set { _functions.Text = value; } }
        public string GroupingButtonGroupText { get { return _grouping.Text; } set { _grouping.Text = value; } }
        /// <summary>
        /// This is a format string. {0} is the first selected row's DescriptionColumnName text and
        /// {1} its DescriptionColumnName2 text. For example, "Delete {0} {1}?" with Description
        /// "Widget" and no second column shows "Delete Widget ?".
        /// </summary>
        public string ConfirmDeleteMessage { get; set; } = string.Empty;
        public string DeletionProhibitedErrorText { get; set; } = string.Empty;
        public string TooManyRowsSelectedMessageText { get; set; } = string.Empty;
        public string DescriptionColumnName { get; set; } = "Description";
        public string DescriptionColumnName2 { get; set; } = string.Empty;
        public string IdColumnName { get; set; } = "Id";
        public string HelpFilePath { get; set; }
        public int HelpContextID { get; set; }
        public int UserID { get; set; }
        public string SearchEditID { get; set; } = "SearchEdit";
        public bool AllowMultiSelect { get; set; }
        public GridColumnCollection SpecificFormatGridColumns { get; set; }
        public string ListCaption { get; set; }
        public string ParentCode { get; set; }
        public string DetailsCaption { get; set; }
        public string DetailsText { get; set; }
        public string ExportGroupCaption { get; set; }
        public string ExcelButtonCaption { get; set; }
        public string ExcelFileName { get; set; }
        public string PrintButtonCaption { get; set; }
        public bool ShowExcelButton { get; set; }
        public bool ShowPrintButton { get; set; }

        private void SearchEdit_Load(object sender, EventArgs e)
        {
            // Read only at load, so AllowMultiSelect must be set before the form is shown.
            vwSelection.OptionsSelection.MultiSelect = AllowMultiSelect;
            if (grdSelection.DataSource == null) grdSelection.DataSource = _dataObject.DataTable;
            // Column settings are applied before the saved layout is loaded, so the layout is laid
            // on top of them.
            vwSelection.AssignColumnProperties(SpecificFormatGridColumns);
            LoadGridLayout(grdSelection, SearchEditID, UserID);
        }

        /// <summary>The text of a description column, which ConfirmDeleteMessage shows as {0} and {1}.</summary>
        private static string Describe(DataRow row, string column)
        {
            // A missing or empty column name gives an empty string instead of an error, so
            // DescriptionColumnName2 can stay unset.
            return row.Table.Columns.Contains(column) ? row[column].ToString().Trim() : string.Empty;
        }

        /// <summary>Hands the action to the caller, if one takes it; Edit and Delete need a chosen
        /// row, and one only unless several may be chosen. Delete asks first.</summary>
        private void Act(SearchSelectionButtonClickedArgs.enmAction action)
        {
            // With no handler every action is ignored, with no message and no confirmation.
            if (CurrentRowEditAction == null) return;
            // Selected row handles without a DataRow, such as group rows, are dropped.
            DataRow[] rows = vwSelection.GetSelectedRows().Select(h => vwSelection.GetDataRow(h)).Where(r => r != null).ToArray();
            // Ids are read with Convert.ToInt32, so IdColumnName must hold integer values; a
            // DBNull Id in a selected row throws.
            int[] ids = rows.Select(r => Convert.ToInt32(r[IdColumnName])).ToArray();
            if (action != SearchSelectionButtonClickedArgs.enmAction.New)
            {
                // Edit or Delete with nothing selected returns silently.
                if (ids.Length == 0) return;
                if (ids.Length > 1 && !AllowMultiSelect) { MessageBox.Show(TooManyRowsSelectedMessageText, Text); return; }
                // Only the first selected row is described, even when several are being deleted.
                // Any answer but Yes cancels before the handler is called.
                if (action == SearchSelectionButtonClickedArgs.enmAction.Delete &&
                    MessageBox.Show(string.Format(ConfirmDeleteMessage, Describe(rows[0], DescriptionColumnName), Describe(rows[0], DescriptionColumnName2)), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            }
            var args = new SearchSelectionButtonClickedArgs { Action = action, IDs = ids, ParentCode = ParentCode };
            DataRow changed = CurrentRowEditAction?.Invoke(this, args);
            DataTable list = _dataObject.DataTable;
            if (action == SearchSelectionButtonClickedArgs.enmAction.Delete)
            {
                if (changed == null) { MessageBox.Show(DeletionProhibitedErrorText, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return; }
                // This builds a filter such as "Id IN (3,7)" and removes every matching list row
                // outright, so no deleted-row state remains.
                foreach (DataRow r in list.Select(IdColumnName + " IN (" + string.Join(",", ids) + ")")) list.Rows.Remove(r);
                return;
            }
            if (changed == null) return;
            // A new row has no Id yet: it is added, and HandleSpecificChanges gives it its Id.
            DataRow target = changed[IdColumnName] is DBNull ? null : list.Select(IdColumnName + " = " + Convert.ToInt32(changed[IdColumnName])).FirstOrDefault();
            // A returned row whose Id matches no list row is added as a new row too, for example a
            // row created by New that already carries Id 12.
            if (target == null) { target = list.NewRow(); list.Rows.Add(target); }
            // Only columns that exist in both tables, are writable in the list and have the same
            // type are copied. A decimal list column fed by a double column is skipped and left to
            // HandleSpecificChanges.
            foreach (DataColumn c in list.Columns)
                if (changed.Table.Columns.Contains(c.ColumnName) && !c.ReadOnly && c.DataType == changed.Table.Columns[c.ColumnName].DataType) target[c] = changed[c.ColumnName];
            HandleSpecificChanges?.Invoke(this, changed, target);
            // The row is marked unchanged, so the list holds no pending edits after an action.
            target.AcceptChanges();
        }
    }
}
