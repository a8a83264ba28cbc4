/*
 * Links a chosen invoice schedule template to the customers ticked in a supplied grid, or removes
 * those links. On load it builds a one-row defaults table that the salesman, start date, end date,
 * reference and maximum-recurrence editors bind to, then fills captions and lookups from the
 * RecurringInvoices object given to the constructor. Choosing a template refreshes the read-only
 * schedule fields and dates through GetTemplateValues. Saving validates, then ConfirmContracts
 * copies editor values into the properties and gathers the ticked rows, and only after the user
 * agrees does the link or delete call reach RecurringInvoices. When SingleTemplateOnly is true the
 * form closes instead, with UpdateMode, StartDate, EndDate, SalesCode, Reference and SelectedRows
 * already filled in.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Sage.Pastel.Partner.Shared;

namespace Sage.Pastel.Partner.Accounting
{
    public partial class LinkUnlinkScheduledInvoicesForm : XtraForm
    {
        #region Event Handlers

        /// <summary>
        /// Dereferences _customerSelectionGrid here and _templatesDataObject in
        /// SetControlProperties, so CustomerSelectionGrid and TemplatesDataObject must be set
        /// before the form loads. The defaults row has to exist before SetControlProperties adds
        /// bindings to _defaultsTable.
        /// </summary>
        private void CreateContracts_Load(object sender, EventArgs e)
        {
            helpProvider1.HelpNamespace = _recInv.HelpFilePath;
            this.grpCustomers.Controls.Add(_customerSelectionGrid);

            var custs = new Customers(_recInv.DatabaseConnection, _recInv.HelpFilePath);
            _salesmanDataObject = custs.NewSalesmanDataObject(true, "", this.Literal(50), "SalesmanMaster");

            _defaultsTable = CreateDefaultTable();
            var row = _defaultsTable.NewRow();
            var d = DateTime.Now;
            var e1 = DateTime.Now;
            // DataTable column lookup by name falls back to a case-insensitive match, so
            // "Salescode" reaches the SalesCode column; NumRecur is left as DBNull in this row.
            row["Salescode"] = _salesmanDataObject.DefaultCode;
            row["StartDate"] = d;
            row["EndDate"] = e1;
            row["Reference"] = string.Empty;

            _defaultsTable.Rows.Add(row);

            SetControlProperties();
        }

        /// <summary>
        /// Replaces the designer captions by index into _recInv.Literals; every caption and message
        /// on the form goes through here.
        /// </summary>
        private string Literal(int index)
        {
            return _recInv.Literals[index];
        }

        private void SetControlProperties()
        {
            //Text
            this.Text = this.Literal(80);
            //Main tasks
            this.btnSave.Caption = this.Literal(81);
            this.btnDeleteContracts.Caption = this.Literal(82);
            this.btnClose.Caption = this.Literal(4);
            //Selection
            this.btnSelect.Caption = this.Literal(70);
            this.btnDeselect.Caption = this.Literal(71);
            this.btnSelectGroup.Caption = this.Literal(72);
            this.btnDeselectGroup.Caption = this.Literal(73);
            this.btnDeselectAll.Caption = this.Literal(69);
            //Grouping
            this.btnGroupByCategory.Caption = this.Literal(83);
            this.btnCancelGrouping.Caption = this.Literal(75);
            //Ribbon Page Groups
            this.rpgGeneral.Text = this.Literal(65);
            this.rpgSelection.Text = this.Literal(76);
            this.rpgGrouping.Text = this.Literal(77);
            //GroupBox
            this.grpShedInfo.Text = this.Literal(106);
            this.grpCustomers.Text = this.Literal(107);
            //Labels
            this.lblRecurringInvoice.Text = this.Literal(108);
            this.lblFirstInvDate.Text = this.Literal(109);
            this.lblReference.Text = this.Literal(110);
            this.lblSalesCode.Text = this.Literal(111);
            this.lblRecursEvery.Text = this.Literal(27);
            this.lblOnDay.Text = this.Literal(28);
            this.lblForMax.Text = this.Literal(112);

            this.btnSelectAll.Caption = this.Literal(174);

            //Bindings
            this.lueSalesman.DataBindings.Add("EditValue", _defaultsTable, "Salescode");
            this.lueSalesman.Properties.DataSource = _salesmanDataObject.DataTable;
            this.lueSalesman.Properties.DisplayMember = "Description";
            this.lueSalesman.Properties.ValueMember = "Code";
            this.lueSalesman.Properties.NullText = "Default from Customer (if any)";
            this.lueSalesman.Properties.SortColumnIndex = 1;
            // PopulateColumns creates the popup columns from the data source, so it must run
            // before "Blocked" can be hidden by name.
            this.lueSalesman.Properties.PopulateColumns();
            this.lueSalesman.Properties.Columns["Blocked"].Visible = false;
            this.spnRecurMax.DataBindings.Add("Text", _defaultsTable, "NumRecur");
            this.dtStart.DataBindings.Add("DateTime", _defaultsTable, "StartDate");
            this.dtEnd.DataBindings.Add("DateTime", _defaultsTable, "EndDate");
            this.txtReference.DataBindings.Add("Text", _defaultsTable, "Reference");

            // Turns the numeric Interval values in the template popup into their descriptions from
            // _recInv.IntervalTypesTable.
            var riLookUpIntervalTypes = new RepositoryItemLookUpEdit();
            riLookUpIntervalTypes.DataSource = _recInv.IntervalTypesTable();
            riLookUpIntervalTypes.DisplayMember = "Description";
            riLookUpIntervalTypes.ValueMember = "Id";
            riLookUpIntervalTypes.PopulateColumns();
            riLookUpIntervalTypes.Columns["Id"].Visible = false;
            // The template lookup's EditValue is the template Id; GetTemplateValues later reads
            // the whole row through GetSelectedDataRow, so the hidden columns must stay in the
            // data source.
            this.lueTemplate.Properties.DataSource = _templatesDataObject.DataTable;
            this.lueTemplate.Properties.DisplayMember = "Description";
            this.lueTemplate.Properties.ValueMember = "Id";
            this.lueTemplate.Properties.NullText = "";
            this.lueTemplate.Properties.PopulateViewColumns();
            this.lueTemplate.Properties.View.Columns["Recur"].Caption = this.Literal(85);
            this.lueTemplate.Properties.View.Columns["Interval"].ColumnEdit = riLookUpIntervalTypes;
            this.lueTemplate.Properties.View.Columns["Code"].Visible = false;
            this.lueTemplate.Properties.View.Columns["Id"].Visible = false;
            this.lueTemplate.Properties.View.Columns["BillDay"].Visible = false;
            this.lueTemplate.Properties.View.Columns["BillMonth"].Visible = false;
            this.lueTemplate.Properties.View.Columns["RecurMax"].Visible = false;
            this.lueTemplate.Properties.BestFitMode = BestFitMode.BestFitResizePopup;
            chkPerpetual.Text = this.Literal(145);
            this.chkPerpetual.Checked = false;
            LoadCustomerGridLayout();
            // The unlink button stays hidden here, as it is in the designer.
            this.btnDeleteContracts.Visibility = BarItemVisibility.Never;

            //Formats
            dtStart.Properties.DisplayFormat.FormatType = FormatType.Custom;
            dtStart.Properties.DisplayFormat.FormatString = _recInv.PastelDateFormat;
            dtStart.Properties.EditFormat.FormatType = FormatType.Custom;
            dtStart.Properties.EditFormat.FormatString = _recInv.PastelDateFormat;
        }

        /// <summary>
        /// Column types fix what the bound editors write back; for example NumRecur is Int32, so
        /// the spinner's text must convert to a whole number.
        /// </summary>
        private DataTable CreateDefaultTable()
        {
            var table = new DataTable("BindingTable");
            table.Columns.Add("SalesCode", System.Type.GetType("System.String"));
            table.Columns.Add("StartDate", System.Type.GetType("System.DateTime"));
            table.Columns.Add("EndDate", System.Type.GetType("System.DateTime"));
            table.Columns.Add("NumRecur", System.Type.GetType("System.Int32"));
            table.Columns.Add("Reference", System.Type.GetType("System.String"));

            return table;
        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CreateContracts();
        }

        /// <summary>
        /// Template values are read first because CheckNextInvoiceDate needs the interval and bill
        /// day. A null template puts an error on lueTemplate and stops; a false result from
        /// CheckNextInvoiceDate also stops without linking.
        /// </summary>
        private void CreateContracts()
        {
            int id;
            int numRecur = 0;
            int numRecurMax = 0;
            int interval = 0;
            int billDay = 0;
            int billMonth = 0;

            GetTemplateValues(out id, out numRecur, out numRecurMax, out interval, out billDay, out billMonth);

            //Validate
            dxErrorProvider1.ClearErrors();

            if (this.lueTemplate.EditValue == null)
            {
                dxErrorProvider1.SetError(lueTemplate, this.Literal(84), ErrorType.Default);
                return;
            }
            else
            {
                var next = _recInv.CheckNextInvoiceDate(interval, billDay, this.dxErrorProvider1, this.dtStart);
                if (next == false)
                {
                    return;
                }
            }

            // Set before confirmation so that, when SingleTemplateOnly closes the form, UpdateMode
            // already says add.
            UpdateMode = RecurringInvoices.enmCreateContractMode.ccmAddOnly;
            if (ConfirmContracts(UpdateMode))
            {
                if (this.SingleTemplateOnly == true)
                {
                    this.Close();
                }
                else
                {
                    CreateContracts(UpdateMode);
                    // Clearing the template fires lueTemplate_EditValueChanged, so
                    // SetTemplateControls runs with no selected row: all values are 0, txtOn goes
                    // empty and recurMax 0 checks Perpetual, which the next lines then clear
                    // again.
                    this.lueTemplate.EditValue = null;
                    this.lueSalesman.EditValue = "";
                    this.txtReference.EditValue = "";
                    this.chkPerpetual.Checked = false;
                }
            }
        }

        /// <summary>
        /// Must run after ConfirmContracts, which fills StartDate, EndDate, SalesCode, Reference
        /// and _selectedRows. The recurrence maximum comes from the spinner, not the template: a
        /// template RecurMax of 12 with the spinner at 6 passes 6, and Perpetual passes 0.
        /// </summary>
        private void CreateContracts(RecurringInvoices.enmCreateContractMode updateMode)
        {
            int id;
            int numRecur = 0;
            int numRecurMax = 0;
            int interval = 0;
            int created = 0;
            int updated = 0;
            int deleted = 0;
            int billDay = 0;
            int billMonth = 0;

            GetTemplateValues(out id, out numRecur, out numRecurMax, out interval, out billDay, out billMonth);
            numRecurMax = (int)spnRecurMax.Value;

            _recInv.LinkUnlinkScheduledInvoices(_selectedRows, id, StartDate, EndDate, SalesCode, Reference, updateMode,
                interval, numRecur,
                numRecurMax, out created, out updated, out deleted);

            // The deleted count is passed as 0 because this path only adds or updates.
            _recInv.ShowContractChangeMessage(updated, created, deleted, 0);
        }

        /// <summary>
        /// Copies the editors into the public properties, commits the grid and collects ticked rows
        /// before asking the user. If the start date text does not parse, DateTime.TryParse leaves
        /// d at DateTime.MinValue and that becomes StartDate.
        /// </summary>
        private bool ConfirmContracts(RecurringInvoices.enmCreateContractMode updateMode)
        {
            bool confirmed = false;
            var count = 0;

            DateTime d;
            DateTime startDate2 = DateTime.Today;
            DateTime.TryParse(this.dtStart.EditValue.ToString(), out d);
            startDate2 = d;


            EndDate = dtEnd.DateTime;
            StartDate = startDate2;

            SalesCode = this.lueSalesman.EditValue.ToString();
            Reference = this.txtReference.Text;
            // Commits first so a checkbox still being edited in the grid is counted by
            // GetSelectedRows.
            CommitCustomerSelectionChanges();
            _selectedRows = GetSelectedRows();
            var v1 = string.Empty;
            var v2 = string.Empty;
            if (updateMode == RecurringInvoices.enmCreateContractMode.ccmDelete)
            {
                v1 = this.Literal(87);
                v2 = this.Literal(98);
            }
            else if (updateMode == RecurringInvoices.enmCreateContractMode.ccmAddOnly)
            {
                v1 = this.Literal(89);
                v2 = this.Literal(97);
            }
            var template = this.lueTemplate.Text;

            // Literal 86 is a format string that takes four arguments: the mode phrase, the row
            // count, the second mode phrase and the template text.
            var mesg = this.Literal(86);

            // The loop count equals _selectedRows.Length; zero rows shows a warning and returns
            // false.
            foreach (DataRow row in _selectedRows)
                count++;

            if (count > 0)
            {
                mesg = string.Format(mesg, v1, count, v2, template);
                if (MessageBox.Show(mesg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
                {
                    DataRow defaultsRowData = _defaultsTable.Rows[0];
                    // A sales code equal to literal 5 is turned into an empty string before
                    // confirming.
                    if (SalesCode == this.Literal(5))
                        SalesCode = string.Empty;
                    confirmed = true;
                }
                else
                {
                    // Declining clears _selectedRows, so a closing caller sees no rows.
                    _selectedRows = null;
                }
            }
            else
            {
                MessageBox.Show(this.Literal(91), this.Literal(92), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return confirmed;
        }

        /// <summary>
        /// PostEditor pushes the active in-cell editor value into the view, and UpdateCurrentRow
        /// writes the focused row into the underlying DataTable.
        /// </summary>
        private void CommitCustomerSelectionChanges()
        {
            GridView view = (GridView)_customerSelectionGrid.DefaultView;
            view.PostEditor();
            view.UpdateCurrentRow();

        }



        /// <summary>
        /// The grid's data source must be a DataTable; Select returns rows whose Selected value is
        /// non-zero, or an empty array when none are ticked.
        /// </summary>
        private DataRow[] GetSelectedRows()
        {
            var table = (DataTable)_customerSelectionGrid.DataSource;
            var sr = table.Select("Selected <> 0");
            return sr;
        }

        /// <summary>
        /// Passes true and the Selected column name to the grid helper for the highlighted rows;
        /// the deselect handler below passes false.
        /// </summary>
        private void btnSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var view = (GridView)_customerSelectionGrid.DefaultView;
            view.SelectHighlightedRows(true, "Selected", "", "");
        }

        private void btnDeselect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var view = (GridView)_customerSelectionGrid.DefaultView;
            view.SelectHighlightedRows(false, "Selected", "", "");
        }

        private void btnSelectGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void btnDeselectGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void vwTemplates_DoubleClick(object sender, EventArgs e)
        {

        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void grdTemplates_Leave(object sender, EventArgs e)
        {

        }

        private void dtStart_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resets the start date to today, then lets SetStartEndDates move it (ref a) and compute
        /// the end date (out b) from the template's interval, maximum, bill day and month.
        /// </summary>
        private void SetTemplateControls()
        {
            int id;
            int recur;
            int recurMax;
            int interval;
            int billday;
            int billmonth;

            DateTime a = DateTime.Today;
            DateTime b = DateTime.Now;
            dtStart.DateTime = DateTime.Today;

            GetTemplateValues(out id, out recur, out recurMax, out interval, out billday, out billmonth);

            _recInv.SetStartEndDates(interval, recurMax, billday, billmonth, ref a, out b);

            txtInterval.Text = _recInv.IntervalName(interval);
            txtRecur.Text = recur.ToString();
            this.dtStart.DateTime = a;
            this.dtEnd.DateTime = b;

            // Interval 1 shows the day name at index billday of _recInv.DayNames, interval 2 shows
            // the number (bill day 15 shows "15"), 0 shows nothing, and any other interval shows
            // literal 148.
            if (interval == 0)
                txtOn.Text = string.Empty;
            else if (interval == 1)
                txtOn.Text = _recInv.DayNames[billday];
            else if (interval == 2)
                txtOn.Text = billday.ToString();
            else
                txtOn.Text = this.Literal(148);

            // A maximum of 0 shows the perpetual caption in the spinner and checks Perpetual,
            // whose handler sets the spinner value to 0.
            if (recurMax == 0)
                spnRecurMax.Text = this.Literal(145);
            else
                spnRecurMax.Value = recurMax;

            chkPerpetual.Checked = (recurMax == 0);
        }

        /// <summary>
        /// All six values come from the row selected in lueTemplate; int.TryParse leaves 0 for any
        /// value that does not parse, such as DBNull, which becomes an empty string.
        /// </summary>
        private void GetTemplateValues(out int id, out int recur, out int recurMax, out int interval, out int day,
            out int billMonth)
        {
            var templateRow = (DataRowView)lueTemplate.GetSelectedDataRow();

            if (templateRow != null)
            {
                int.TryParse(templateRow["Id"].ToString(), out id);
                int.TryParse(templateRow["Recur"].ToString(), out recur);
                int.TryParse(templateRow["RecurMax"].ToString(), out recurMax);
                int.TryParse(templateRow["Interval"].ToString(), out interval);
                int.TryParse(templateRow["BillDay"].ToString(), out day);
                int.TryParse(templateRow["BillMonth"].ToString(), out billMonth);

                // The stored BillMonth is raised by one before returning, so a stored 0 gives 1;
                // only the no-selection branch returns a billMonth of 0.
                billMonth = billMonth + 1;

            }
            else
            {
                id = 0;
                recur = 0;
                recurMax = 0;
                interval = 0;
                day = 0;
                billMonth = 0;
            }
        }

        /// <summary>
        /// Saves the customer grid layout on every close so the next open restores it through
        /// LoadCustomerGridLayout.
        /// </summary>
        private void CreateContractsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveCustomerGridLayout();
        }

        private void LoadCustomerGridLayout()
        {
            GridView view = (GridView)_customerSelectionGrid.DefaultView;
            // The file name is relative, so it resolves against the process's current directory,
            // with one file per _recInv.UserId.
            string layoutFile = @"SelectCustomersForContracts.grd." + _recInv.UserId + ".xml";
            if (File.Exists(layoutFile))
            {
                view.RestoreLayoutFromXml(layoutFile);
            }
            view.GroupPanelText = Literal(17);
            // Expands any grouping restored from the layout so grouped customers are visible
            // straight away.
            view.ExpandAllGroups();

        }

        private void SaveCustomerGridLayout()
        {
            var view = this.CustomerView();
            string layoutFile = @"SelectCustomersForContracts.grd." + _recInv.UserId + ".xml";
            view.SaveLayoutToXml(layoutFile);
        }

        private GridView CustomerView()
        {
            var view = (GridView)_customerSelectionGrid.DefaultView;
            return view;
        }

        /// <summary>
        /// Clears existing grouping first so the customers end up grouped by the CCDesc column
        /// alone.
        /// </summary>
        private void btnGroupByCategory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var view = this.CustomerView();
            view.ClearGrouping();
            view.Columns["CCDesc"].Group();
            view.ExpandAllGroups();
        }

        private void btnCancelGrouping_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.CustomerView().ClearGrouping();
        }

        private void splitContainerControl1_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needs a template; after confirmation UpdateMode is set to delete, then the form either
        /// closes for the caller or deletes the links itself.
        /// </summary>
        private void btnDeleteContracts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.lueTemplate.EditValue != null)
            {
                dxErrorProvider1.ClearErrors();

                var updateMode = RecurringInvoices.enmCreateContractMode.ccmDelete;

                if (ConfirmContracts(updateMode))
                {
                    UpdateMode = updateMode;
                    if (SingleTemplateOnly == true)
                    {
                        this.Close();
                    }
                    else
                    {
                        DeleteContracts();
                    }
                }
            }
            else
            {
                dxErrorProvider1.SetError(lueTemplate, this.Literal(84), ErrorType.Default);
            }
        }

        /// <summary>
        /// Reads the template Id again and skips the delete when it is 0; the rows are those
        /// ConfirmContracts collected, and only the deleted count is shown.
        /// </summary>
        private void DeleteContracts()
        {
            int id;
            int deleted = 0;

            var templateRow = (DataRowView)lueTemplate.GetSelectedDataRow();

            if (templateRow != null)
            {
                int.TryParse(templateRow["Id"].ToString(), out id);

                if (id != 0)
                {
                    _recInv.DeleteCustomerContracts(_selectedRows, id, out deleted);

                    _recInv.ShowContractChangeMessage(0, 0, 0, deleted);
                }
            }
        }

        private void txtTemplate_ButtonClick(object sender, ButtonPressedEventArgs e)
        {

        }

        private void lueTemplate_EditValueChanged(object sender, EventArgs e)
        {
            SetTemplateControls();
        }

        /// <summary>
        /// Checking the box sets the spinner to 0, whose handler re-checks it with no further
        /// change; unchecking leaves the spinner value as it is.
        /// </summary>
        private void chkPerpetual_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPerpetual.Checked) spnRecurMax.Value = 0;
        }

        private void spnRecurMax_EditValueChanged(object sender, EventArgs e)
        {
            // Any non-zero maximum unchecks Perpetual, for example 5 gives false.
            chkPerpetual.Checked = (spnRecurMax.Value == 0);
        }

        private void LinkUnlinkScheduledInvoicesForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form receives Escape even when a child
            // editor has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnDeselectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _customerSelectionGrid.DeselectAllRows("selected");
        }

        /// <summary>
        /// Passes the Selected column name to the grid helper so every row is ticked; the
        /// deselect-all handler above clears them the same way.
        /// </summary>
        private void btnSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _customerSelectionGrid.SelectAllRows("Selected");
        }




        #endregion
    }
}
