/*
 * Windows Forms dialog that links a scheduled-invoice template to customers ticked in a grid the
 * caller supplies, with an unlink path behind a hidden button. The constructor takes a
 * RecurringInvoices, and CustomerSelectionGrid and TemplatesDataObject must be set before Load.
 * Load builds a one-row table that the editors bind to, fills the lookups and restores the
 * per-user grid layout. Choosing a template fills the read-only schedule fields and default dates.
 * Linking checks the template and start date, and ConfirmContracts copies the screen into
 * properties and gathers rows with a nonzero Selected value. After Yes the form either closes
 * (SingleTemplateOnly) or _recInv links and reports counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using PastelDatabaseConnection;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// The confirmed choices are kept in the public and internal properties below, so they can
    /// still be read after the form has closed.
    /// </summary>
    public class LinkUnlinkScheduledInvoicesForm : Form
    {
        /// <summary>
        /// Owned by the caller and placed into grpCustomers on Load. Its DataSource must be a
        /// DataTable with a numeric Selected column, which GetSelectedRows filters on, and a CCDesc
        /// column, which grouping uses. Its DefaultView must be a GridView.
        /// </summary>
        private DevExpress.XtraGrid.GridControl _customerSelectionGrid;
        /// <summary>
        /// Null until ConfirmContracts runs. It then holds the rows whose Selected value is
        /// nonzero, an empty array when none are ticked, or null again if the user answers No.
        /// </summary>
        private DataRow[] _selectedRows = null;
        /// <summary>
        /// Supplies the literals, help path, connection, date format and user id, and carries out
        /// the date check, link, unlink and result messages.
        /// </summary>
        private RecurringInvoices _recInv;

        /// <summary>
        /// Built in Load. Its DataTable feeds lueSalesman, and its DefaultCode seeds the bound
        /// sales code.
        /// </summary>
        private PastelDataObject _salesmanDataObject;    // Look Up Edit
        /// <summary>
        /// Must be set before Load. Its DataTable feeds lueTemplate and must contain the columns
        /// Id, Description, Recur, Interval, Code, BillDay, BillMonth and RecurMax, which are
        /// looked up by name.
        /// </summary>
        private PastelDataObject _templatesDataObject;   // Template grid lookup
        /// <summary>
        /// Holds a single row. The salesman, maximum, start, end and reference editors bind to its
        /// columns, so it must exist before SetControlProperties adds the bindings.
        /// </summary>
        private DataTable _defaultsTable = null; // must save default selections
        /// <summary>
        /// When true, a confirmed link or unlink closes the form without calling _recInv. The
        /// choices are left in SelectedRows, StartDate, EndDate, SalesCode, Reference and
        /// UpdateMode.
        /// </summary>
        public bool SingleTemplateOnly { get; set; }

        public int Interval { get; set; }
        public int Recur { get; set; }
        public int RecurMax { get; set; }

        /// <summary>
        /// The recInv argument must be non-null. Load and SetControlProperties dereference it
        /// without any check.
        /// </summary>
        public LinkUnlinkScheduledInvoicesForm(RecurringInvoices recInv)
        {
            _recInv = recInv;
            InitializeComponent();
        }

        #region Properties
        internal PastelDataObject TemplatesDataObject
        {
            set { _templatesDataObject = value; }
            get { return _templatesDataObject; }
        }

        public DevExpress.XtraGrid.GridControl CustomerSelectionGrid
        {
            get { return _customerSelectionGrid; }
            set { _customerSelectionGrid = value; }
        }

        /// <summary>
        /// ConfirmContracts fills these from the screen, and CreateContracts(updateMode) passes
        /// them on. They only hold meaningful values after a confirmation.
        /// </summary>
        internal DateTime StartDate { get; set; }
        internal DateTime EndDate { get; set; }
        internal String SalesCode   { get; set; }
        internal String Reference   { get; set; }
        internal RecurringInvoices.enmCreateContractMode UpdateMode { get; set; }

        public DataRow[] SelectedRows
        {
            get { return _selectedRows; }
            set { _selectedRows = value; }
        }

        public RecurringInvoices RecInv
        {
            get { return _recInv; }
            set { _recInv = value; }
        }
        #endregion

        /// <summary>
        /// The steps run in a fixed order. SetControlProperties comes last because it binds to the
        /// salesman data and the defaults table built here.
        /// </summary>
        private void CreateContracts_Load(object sender, EventArgs e)
        {
            helpProvider1.HelpNamespace = _recInv.HelpFilePath;
            grpCustomers.Controls.Add(_customerSelectionGrid);
            // Set up the sales persons lookup control
            Customers customer = new Customers(_recInv.DatabaseConnection,_recInv.HelpFilePath);
            // The resulting DataTable needs Code, Description and Blocked columns, because
            // SetControlProperties binds and hides them by name.
            _salesmanDataObject = customer.NewSalesmanDataObject(true, "", Literal(50), "SalesmanMaster");

            // initialise the defaults (used to bind child controls to their values)
            _defaultsTable = CreateDefaultTable();
            // Only one row is ever added. Every bound control edits this same row.
            DataRow newRow = _defaultsTable.NewRow();
            // Start and end both default to the current moment. Choosing a template later replaces
            // both through SetTemplateControls.
            DateTime newDate = DateTime.Now;
            DateTime nowDate = DateTime.Now;
            newRow["Salescode"]     = _salesmanDataObject.DefaultCode;
            newRow["StartDate"]     = newDate;
            newRow["EndDate"]       = nowDate;
            newRow["Reference"]     = string.Empty;
            _defaultsTable.Rows.Add(newRow);

            
            SetControlProperties();
        }

        /// <summary>
        /// Every caption and message on this form is taken from _recInv.Literals by its index.
        /// </summary>
        string Literal(int index) { return _recInv.Literals[index]; }

        /// <summary>
        /// Called once from Load, after the defaults table and salesman data exist. It sets
        /// localized captions, data sources and bindings, and then restores the customer grid
        /// layout.
        /// </summary>
        private void SetControlProperties() 
        {
            // Set Captions
            Text = Literal(80); //"Link / Unlink Scheduled Invoices";
            btnSave.Caption = Literal(81); //"Link Schedule to Customers"; 
            btnDeleteContracts.Caption = Literal(82); //"Unlink from Customers";
            btnClose.Caption = Literal(4); //"Exit"; 
            btnSelect.Caption = Literal(70); //"Select Highlighted";
            btnDeselect.Caption = Literal(71); //"Deselect Highlighted";
            btnSelectGroup.Caption = Literal(72); //"Select Group";
            btnDeselectGroup.Caption = Literal(73); //"Deselect Group";
            btnDeselectAll.Caption = Literal(69); //"Deselect All"
            btnGroupByCategory.Caption = Literal(83); //"Group by Category";
            btnCancelGrouping.Caption = Literal(75); //"Cancel Grouping";
            rpgGeneral.Text = Literal(65); //"General"; //ribbonGroupGeneral;
            rpgSelection.Text = Literal(76); //"Selection"; //ribbonGroupSelection;
            rpgGrouping.Text = Literal(77); //"Grouping"; //ribbonGroupGrouping;
            grpShedInfo.Text = Literal(106); //"Schedule Information";
            grpCustomers.Text = Literal(107); //"Select Customers";
            // frames
            lblRecurringInvoice.Text = Literal(108); //"Scheduled Invoice";
            lblFirstInvDate.Text = Literal(109);//"First Invoice Date";
            lblReference.Text = Literal(110); //"Reference";
            lblSalesCode.Text = Literal(111); //"Sales Code";
            lblRecursEvery.Text = Literal(27); //"Recurs Every";
            lblOnDay.Text = Literal(28); //"On";
            lblForMax.Text = Literal(112); //"For a maximum";
            btnSelectAll.Caption = Literal(174); //"Select all lines in the current filter";

            // Sales Person lookup control
            lueSalesman.DataBindings.Add("EditValue",_defaultsTable,"Salescode");
            // PopulateColumns builds the dropdown columns from this DataTable. It must therefore
            // run before Columns["Blocked"] is accessed. SortColumnIndex 1 sorts the list on the
            // column at index 1.
            this.lueSalesman.Properties.DataSource = this._salesmanDataObject.DataTable;
            this.lueSalesman.Properties.DisplayMember = "Description";
            this.lueSalesman.Properties.ValueMember = "Code";
            this.lueSalesman.Properties.NullText = "Default from Customer (if any)";
            this.lueSalesman.Properties.SortColumnIndex = 1;
            this.lueSalesman.Properties.PopulateColumns();
            this.lueSalesman.Properties.Columns["Blocked"].Visible = false;

            // Defaults
            spnRecurMax.DataBindings.Add("Text", _defaultsTable, "NumRecur");
            // dtEnd is hidden and disabled in the designer but is still bound here.
            // ConfirmContracts reads EndDate from it.
            dtStart.DataBindings.Add("DateTime", _defaultsTable, "StartDate");
            dtEnd.DataBindings.Add("DateTime", _defaultsTable, "EndDate");
            txtReference.DataBindings.Add("Text", _defaultsTable, "Reference");

            // Setup the template select grid control
            DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit cbe = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            // Inside the template popup, this lookup shows the Description that matches each
            // numeric Interval Id. The Id column is hidden once PopulateColumns has created it.
            cbe.DataSource = _recInv.IntervalTypesTable();
            cbe.DisplayMember = "Description";
            cbe.ValueMember = "Id";
            cbe.PopulateColumns();
            cbe.Columns["Id"].Visible = false;
            
            // PopulateViewColumns creates the popup columns from the template table. Each
            // View.Columns lookup below depends on it running first and on those column names
            // existing.
            lueTemplate.Properties.DataSource = _templatesDataObject.DataTable;
            lueTemplate.Properties.DisplayMember = "Description";
            lueTemplate.Properties.ValueMember = "Id";
            lueTemplate.Properties.NullText = "";
            lueTemplate.Properties.PopulateViewColumns();
            lueTemplate.Properties.View.Columns["Recur"].Caption = Literal(85); //"Starting Recurrence";
            // The Interval column is displayed through cbe, so the popup shows interval names
            // instead of the stored numbers.
            lueTemplate.Properties.View.Columns["Interval"].ColumnEdit = cbe;
            lueTemplate.Properties.View.Columns["Code"].Visible = false;
            lueTemplate.Properties.View.Columns["Id"].Visible = false;
            lueTemplate.Properties.View.Columns["BillDay"].Visible = false;
            lueTemplate.Properties.View.Columns["BillMonth"].Visible = false;
            lueTemplate.Properties.View.Columns["RecurMax"].Visible = false;
            lueTemplate.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            chkPerpetual.Text = Literal(145);
            chkPerpetual.Checked = false;

            // Retrieve previous layouts for selected grids
            LoadCustomerGridLayout();

            // The unlink button is hidden here, just as in the designer.
            // btnDeleteContracts_ItemClick can therefore only run if something makes the button
            // visible.
            btnDeleteContracts.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            // Formatting
            dtStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // The start date is both displayed and edited in the format that _recInv supplies, not
            // in the system culture's format.
            dtStart.Properties.DisplayFormat.FormatString = _recInv.PastelDateFormat;
            dtStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            dtStart.Properties.EditFormat.FormatString = _recInv.PastelDateFormat;
        }

        private DataTable CreateDefaultTable() {
            DataTable dt = new DataTable("BindingTable");
            dt.Columns.AddRange(new DataColumn[] { 
                new DataColumn("SalesCode", Type.GetType("System.String")),
                new DataColumn("StartDate", Type.GetType("System.DateTime")),
                new DataColumn("EndDate", Type.GetType("System.DateTime")),
                new DataColumn("NumRecur", Type.GetType("System.Int32")),
                new DataColumn("Reference", Type.GetType("System.String"))
                });
            return dt; }

        /// <summary>
        /// All validation, confirmation and saving for the link button happens in
        /// CreateContracts().
        /// </summary>
        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CreateContracts(); 
        }


        /// <summary>
        /// Validation runs as a chain. A template must be chosen. Then CheckNextInvoiceDate tests
        /// dtStart against the template's interval and bill day and reports through
        /// dxErrorProvider1. Then the user confirms. Errors are cleared first so that an earlier
        /// failure does not linger once the input has been fixed.
        /// </summary>
        private void CreateContracts()
        {
            int templateId;
            int interval = 0;
            int recur = 0;
            int recurMax = 0;
            int day = 0;
            int billMonth = 0;

            // Only interval and day are used here. The remaining values are read again in
            // CreateContracts(updateMode).
            GetTemplateValues(out templateId, out recur, out recurMax, out interval, out day, out billMonth);
            
            dxErrorProvider1.ClearErrors();
            if (lueTemplate.EditValue != null)
            {
                bool nextInvodateValid = _recInv.CheckNextInvoiceDate(interval, day, dxErrorProvider1, dtStart);
                if (nextInvodateValid)
                {
                    // Set before confirming, so that ConfirmContracts picks the add-only wording
                    // and a SingleTemplateOnly caller sees the mode.
                    UpdateMode = RecurringInvoices.enmCreateContractMode.ccmAddOnly;
                    if (ConfirmContracts(UpdateMode))
                    {
                        if (SingleTemplateOnly)
                        {
                            Close();
                        }
                        else
                        {
                            // Runs the link with the rows and screen values that ConfirmContracts
                            // has just stored.
                            CreateContracts(UpdateMode);

                            // Refresh the screen.
                            lueTemplate.EditValue = null;
                            // Setting the template to null just above raises EditValueChanged, so
                            // SetTemplateControls runs with no selected row and resets the dates,
                            // interval, recurrence and maximum. The salesman, reference and
                            // perpetual box are then cleared so the next link starts fresh.
                            lueSalesman.EditValue = "";
                            txtReference.EditValue = "";
                            chkPerpetual.Checked = false;
                            
                        }
                    }
                }
            }
            else
            {
                // Without a template nothing is confirmed, and the error icon with Literal(84) is
                // placed on lueTemplate.
                dxErrorProvider1.SetError(lueTemplate, Literal(84), DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default);
            }
        }

        /// <summary>
        /// Must run after ConfirmContracts, which fills StartDate, EndDate, SalesCode, Reference
        /// and _selectedRows. Called earlier, it would pass default values. The template id,
        /// interval and starting recurrence come from the selected template row.
        /// </summary>
        private void CreateContracts(RecurringInvoices.enmCreateContractMode updateMode)
        {
            int templateId;
            int interval = 0;
            int recur = 0;
            int recurMax = 0;
            int day = 0;
            int billMonth = 0;
            int contractsAffected;
            int contractsInserted;
            int contractsDeleted;

            GetTemplateValues(out templateId, out recur, out recurMax, out interval, out day, out billMonth);
            
            // The spinner overrides the template's RecurMax, so the maximum on screen is what gets
            // sent; 0 pairs with a ticked chkPerpetual. The designer caps the spinner at 9999, so
            // the cast fits in an int. The three counts returned are then shown, with a final 0 in
            // the slot DeleteContracts uses.
            recurMax = (int)spnRecurMax.Value;
                //StartDate, EndDate, SalesCode, Reference - are set on the screen
                _recInv.LinkUnlinkScheduledInvoices(_selectedRows
                                                , templateId
                                                , StartDate
                                                , EndDate
                                                , SalesCode
                                                , Reference
                                                , updateMode
                                                , interval
                                                , recur
                                                , recurMax
                                                , out contractsAffected
                                                , out contractsInserted
                                                , out contractsDeleted);
            // Feedback to the user
            _recInv.ShowContractChangeMessage(contractsInserted, contractsAffected, contractsDeleted,0);
        }


        /// <summary>
        /// Copies the screen values into the properties, commits pending grid edits, collects the
        /// ticked rows and asks the user to confirm. It returns true only when at least one row is
        /// ticked and the answer is Yes.
        /// </summary>
        private Boolean ConfirmContracts(RecurringInvoices.enmCreateContractMode updateMode)
        {
            bool ok = false;
            int iLinesSelected = 0;
            EndDate = dtEnd.DateTime;
            DateTime valueDate = DateTime.Today;
            // If the edit value's text does not parse, TryParse sets valueDate to
            // DateTime.MinValue, and StartDate receives that value.
            DateTime.TryParse(dtStart.EditValue.ToString(), out valueDate);
            StartDate = valueDate;
            SalesCode = lueSalesman.EditValue.ToString();
            Reference = txtReference.Text;

            //Commit any customer selection grid changes into the array of datarows
            CommitCustomerSelectionChanges();
            // The commit just above must come first. Otherwise a checkbox still open in the grid's
            // editor would not yet be written to the DataTable that GetSelectedRows filters.
            _selectedRows = GetSelectedRows();
            //Calculate Caption to use in the message
            string messageSelect = string.Empty;
            string messageContinue = string.Empty;
            // Any mode other than ccmDelete or ccmAddOnly leaves both message parts empty.
            if (updateMode == RecurringInvoices.enmCreateContractMode.ccmDelete)
            {
                messageSelect = Literal(87);
                messageContinue = Literal(98);
            }
            else if (updateMode == RecurringInvoices.enmCreateContractMode.ccmAddOnly)
            {
                messageSelect = Literal(89);
                messageContinue = Literal(97);
            }
            String templateText = lueTemplate.Text;
            String message = Literal(86);
            // Counts the selected rows, which gives the same number as _selectedRows.Length.
            foreach (DataRow row in _selectedRows)
            {
                iLinesSelected++;
            }
            if (iLinesSelected > 0)
            {
                // Fills the placeholders in Literal(86) in this order: {0} the mode text, {1} the
                // row count, {2} the closing text and {3} the template's display text. With 3
                // customers ticked in add-only mode, {1} becomes 3.
                message = string.Format(message, messageSelect, iLinesSelected, messageContinue, templateText);
                if (MessageBox.Show(message
                    , Text
                    , System.Windows.Forms.MessageBoxButtons.YesNo
                    , System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataRow currentRow = _defaultsTable.Rows[0];
                    //if blank option selected for salesman
                    if (SalesCode == Literal(5)) SalesCode = string.Empty;
                    ok = true;
                }
                else
                {
                    // Declining makes SelectedRows return null instead of the rows that were shown
                    // in the prompt.
                    _selectedRows = null;
                }
            }
            else
            {
                // With no rows ticked, the user is warned and false is returned. _selectedRows
                // stays as the empty array from GetSelectedRows.
                MessageBox.Show(Literal(91), Literal(92), MessageBoxButtons.OK, MessageBoxIcon.Warning); //No customers selected
            }
            return ok;

        }

        /// <summary>
        /// PostEditor writes the value of the open in-place editor to its row, and UpdateCurrentRow
        /// commits the focused row to the data source.
        /// </summary>
        private void CommitCustomerSelectionChanges()
        {
            GridView gv = (GridView)_customerSelectionGrid.DefaultView;
            gv.PostEditor();
            gv.UpdateCurrentRow();
        }

        /// <summary>
        /// Filters the grid's underlying DataTable rather than its view. Ticked rows are included
        /// even when the grid's filter hides them.
        /// </summary>
        private DataRow[] GetSelectedRows()
        {
            DataTable dtCreate = (DataTable)_customerSelectionGrid.DataSource;
            DataRow[] dtRows = dtCreate.Select("Selected <> 0");
            return dtRows;
        }

        /// <summary>
        /// Passes true here and false in btnDeselect_ItemClick. Both act on the Selected column
        /// that GetSelectedRows filters later.
        /// </summary>
        private void btnSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridView gView = (GridView)_customerSelectionGrid.DefaultView;
            gView.SelectHighlightedRows(true, "Selected", "", "");
        }

        private void btnDeselect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridView gView = (GridView)_customerSelectionGrid.DefaultView;
            gView.SelectHighlightedRows(false, "Selected", "", "");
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
            Close();
        }

        private void grdTemplates_Leave(object sender, EventArgs e)
        {

        }
 
        #region TEMPLATE INFO

        private void dtStart_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the read-only schedule fields and the default dates from the template chosen
        /// in lueTemplate. SetStartEndDates takes defaultStart, which starts at today, by ref and
        /// returns the end date. Both dates are then shown.
        /// </summary>
        private void SetTemplateControls()
        {
            int id = 0
                , recur = 0
                , windowRecurMax = 0
                , interval = 0
                , billDay = 0
                , billMonth = 0;
            DateTime defaultStart = DateTime.Today
                   , defaultEnd = DateTime.Now;
            dtStart.DateTime = DateTime.Today;
            GetTemplateValues(out id, out recur, out windowRecurMax, out interval, out billDay, out billMonth);
            _recInv.SetStartEndDates(interval, windowRecurMax, billDay, billMonth, ref defaultStart, out defaultEnd);
            txtInterval.Text = _recInv.IntervalName(interval);
            txtRecur.Text = recur.ToString();
            dtStart.DateTime = defaultStart;
            dtEnd.DateTime = defaultEnd;
            // Interval 0 shows nothing, 1 shows the DayNames entry at billDay, 2 shows billDay
            // itself, and any other value shows Literal(148). For example, interval 2 with billDay
            // 15 shows "15".
            if (interval == 0) txtOn.Text = string.Empty;
            else if (interval == 1) txtOn.Text = _recInv.DayNames[billDay];
            else if (interval == 2) txtOn.Text = billDay.ToString();
            else txtOn.Text = Literal(148);// //"dd (MM)";

            // A maximum of 0 shows the Literal(145) text and ticks chkPerpetual. Any other
            // maximum, for example 12, goes into the spinner. Setting Checked raises
            // chkPerpetual_CheckedChanged, which sets the spinner to 0 when the box is ticked.
            if (windowRecurMax == 0) spnRecurMax.Text = Literal(145); //"Perpetual";
            else spnRecurMax.Value = windowRecurMax;
            chkPerpetual.Checked = (windowRecurMax == 0);
        }

        /// <summary>
        /// Reads the selected template row by column name. A value that fails to parse comes back
        /// as 0, and this includes DBNull, whose text is empty. With no row selected, every output
        /// is 0.
        /// </summary>
        private void GetTemplateValues(out int id, out int recur, out int recurMax, out int interval, out int day, out int billMonth)
        {

            DataRowView currentRow = (DataRowView)lueTemplate.GetSelectedDataRow();
            if (currentRow != null)
            {
                int.TryParse(currentRow["Id"].ToString(), out id);
                int.TryParse(currentRow["Recur"].ToString(), out recur);
                int.TryParse(currentRow["RecurMax"].ToString(), out recurMax);
                int.TryParse(currentRow["Interval"].ToString(), out interval);
                int.TryParse(currentRow["BillDay"].ToString(), out day);
                int.TryParse(currentRow["BillMonth"].ToString(), out billMonth);
                // A stored 0 becomes 1 and a stored 11 becomes 12. The no-row branch below leaves
                // billMonth at 0 without this shift.
                billMonth += 1;         // otherwise January = 0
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
        #endregion

        /// <summary>
        /// Runs on every close, whether it comes from Exit, Escape, a SingleTemplateOnly close or
        /// the window's close box, so the grid layout is saved each time.
        /// </summary>
        private void CreateContractsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Save settings
            SaveCustomerGridLayout();
        }


        private void LoadCustomerGridLayout()
        {
            GridView gv = (GridView)_customerSelectionGrid.DefaultView;

            // using xml
            string path = "SelectCustomersForContracts.grd." + _recInv.UserId.ToString() + ".xml";
            // The file name includes _recInv.UserId, so each user keeps a separate layout. The
            // path is relative and resolves against the process working directory. If the file is
            // missing, the grid keeps its current layout.
            if (System.IO.File.Exists(path))
            {
                gv.RestoreLayoutFromXml(path);
            }
            // Applied after the restore, so the group panel text and expanded groups are set
            // whichever layout was loaded.
            gv.GroupPanelText = Literal(17);
            gv.ExpandAllGroups();
        }

        private void SaveCustomerGridLayout()
        {
            GridView gv = CustomerView();

            // using xml
            string path = "SelectCustomersForContracts.grd." + _recInv.UserId.ToString() + ".xml";
            // Overwrites the same per-user file that LoadCustomerGridLayout reads.
            gv.SaveLayoutToXml(path);
        }
        /// <summary>
        /// The layout and grouping handlers all rely on this cast, so the grid's DefaultView must
        /// be a GridView.
        /// </summary>
        private GridView CustomerView()
        {
            GridView gv = (GridView)_customerSelectionGrid.DefaultView;
            return gv;
        }

        private void btnGroupByCategory_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridView gv = CustomerView();
            // Grouping is cleared first so that CCDesc becomes the only group column. The groups
            // are then expanded so customers stay visible.
            gv.ClearGrouping();
            gv.Columns["CCDesc"].Group();
            gv.ExpandAllGroups();
        }

        private void btnCancelGrouping_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CustomerView().ClearGrouping();
        }

        private void splitContainerControl1_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The unlink path requires a template, confirms in ccmDelete mode, then either closes or
        /// deletes. Unlike the link path, UpdateMode is set only after confirmation, so
        /// ConfirmContracts takes the mode from its argument.
        /// </summary>
        private void btnDeleteContracts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (lueTemplate.EditValue != null)
            {
                dxErrorProvider1.ClearErrors();
                if (ConfirmContracts(RecurringInvoices.enmCreateContractMode.ccmDelete))
                {
                    UpdateMode = RecurringInvoices.enmCreateContractMode.ccmDelete;
                    if (SingleTemplateOnly)
                    {
                        Close();
                    }
                    else
                    {
                        DeleteContracts();
                    }
                }
            }
            else
            {
                dxErrorProvider1.SetError(lueTemplate, Literal(84), DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default);
            }
        }

        /// <summary>
        /// Takes the template Id from lueTemplate. With no selected row, or an Id of 0 (including
        /// one that fails to parse), nothing is deleted and no message appears. The deleted count
        /// goes in the last argument of the message, and the other three are 0.
        /// </summary>
        private void DeleteContracts()
        {
            // Get the current Template ID
            int templateId = 0;
            DataRowView currentRow = (DataRowView)lueTemplate.GetSelectedDataRow();
            if(currentRow != null)
            {
                int.TryParse(currentRow["Id"].ToString(), out templateId);
                if (templateId != 0)
                {
                    // Delete all the existing contracts
                    int contractsDeleted;
                    _recInv.DeleteCustomerContracts(_selectedRows
                                                        , templateId
                                                        , out contractsDeleted);

                    _recInv.ShowContractChangeMessage(0, 0, 0, contractsDeleted);
                }
            }
        }

        private void txtTemplate_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        /// <summary>
        /// Every template change, including the reset to null after a link, repopulates the
        /// schedule fields.
        /// </summary>
        private void lueTemplate_EditValueChanged(object sender, EventArgs e)
        {
            SetTemplateControls();
        }

        private void chkPerpetual_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking sets the spinner to 0, and unticking leaves the spinner unchanged. No loop
            // arises: the value 0 raises spnRecurMax_EditValueChanged, which sets Checked to true,
            // and since it is already true no second CheckedChanged is raised.
            if(chkPerpetual.Checked)
                spnRecurMax.Value = 0;
        }

        private void spnRecurMax_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the box in step with the spinner. A value of 6 unticks it, and 0 ticks it.
            chkPerpetual.Checked = (spnRecurMax.Value == 0);
        }
 
        private void LinkUnlinkScheduledInvoicesForm_KeyDown(object sender, KeyEventArgs e)
        {
            // This works because the designer sets KeyPreview, so the form receives Escape before
            // the focused control does.
            if(e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

        }

        private void btnDeselectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Both buttons call helpers on the caller's GridControl, passing the name of the
            // selection column.
            _customerSelectionGrid.DeselectAllRows("selected");
        }

        private void btnSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _customerSelectionGrid.SelectAllRows("Selected");
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components such as dxErrorProvider1. They are
            // released only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkUnlinkScheduledInvoicesForm));
            this.dtStart = new DevExpress.XtraEditors.DateEdit();
            this.dtEnd = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelect = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselect = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteContracts = new DevExpress.XtraBars.BarButtonItem();
            this.btnGroupByCategory = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgGeneral = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSelection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgGrouping = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.lblSalesCode = new System.Windows.Forms.Label();
            this.lueSalesman = new DevExpress.XtraEditors.LookUpEdit();
            this.lblReference = new System.Windows.Forms.Label();
            this.txtReference = new DevExpress.XtraEditors.TextEdit();
            this.lblForMax = new System.Windows.Forms.Label();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.grpShedInfo = new DevExpress.XtraEditors.GroupControl();
            this.chkPerpetual = new DevExpress.XtraEditors.CheckEdit();
            this.spnRecurMax = new DevExpress.XtraEditors.SpinEdit();
            this.lueTemplate = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblFirstInvDate = new System.Windows.Forms.Label();
            this.txtOn = new DevExpress.XtraEditors.TextEdit();
            this.lblOnDay = new System.Windows.Forms.Label();
            this.txtRecur = new DevExpress.XtraEditors.TextEdit();
            this.txtInterval = new DevExpress.XtraEditors.TextEdit();
            this.lblRecursEvery = new System.Windows.Forms.Label();
            this.lblRecurringInvoice = new DevExpress.XtraEditors.LabelControl();
            this.cmbStartDate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.grpCustomers = new DevExpress.XtraEditors.GroupControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.dtStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSalesman.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpShedInfo)).BeginInit();
            this.grpShedInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPerpetual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecurMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecur.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCustomers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // dtStart
            // 
            this.dtStart.EditValue = null;
            this.dtStart.Location = new System.Drawing.Point(127, 54);
            this.dtStart.Name = "dtStart";
            this.dtStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtStart.Size = new System.Drawing.Size(170, 20);
            this.dtStart.TabIndex = 0;
            this.dtStart.EditValueChanged += new System.EventHandler(this.dtStart_EditValueChanged);
            // 
            // dtEnd
            // 
            this.dtEnd.EditValue = null;
            this.dtEnd.Enabled = false;
            this.dtEnd.Location = new System.Drawing.Point(379, 54);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.dtEnd.Properties.Appearance.Options.UseBackColor = true;
            this.dtEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEnd.Size = new System.Drawing.Size(100, 20);
            this.dtEnd.TabIndex = 2;
            this.dtEnd.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(308, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "@End Date";
            this.label2.Visible = false;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnSave,
            this.btnClose,
            this.btnSelect,
            this.btnDeselect,
            this.btnSelectGroup,
            this.btnDeselectGroup,
            this.btnDeleteContracts,
            this.btnGroupByCategory,
            this.btnCancelGrouping,
            this.btnDeselectAll,
            this.btnSelectAll});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 15;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(784, 96);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "@Link Schedule to Customers";
            this.btnSave.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSave.Glyph")));
            this.btnSave.Id = 1;
            this.btnSave.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_link_invoices1;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "@Exit";
            this.btnClose.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClose.Glyph")));
            this.btnClose.Id = 2;
            this.btnClose.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_exit_red1;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // btnSelect
            // 
            this.btnSelect.Caption = "@Select Highlighted";
            this.btnSelect.Id = 6;
            this.btnSelect.LargeGlyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_select_highlighted1));
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelect_ItemClick);
            // 
            // btnDeselect
            // 
            this.btnDeselect.Caption = "@Deselect Highlighted";
            this.btnDeselect.Id = 7;
            this.btnDeselect.LargeGlyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_deselect_highlighted2));
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselect_ItemClick);
            // 
            // btnSelectGroup
            // 
            this.btnSelectGroup.Caption = "@Select Group";
            this.btnSelectGroup.Id = 8;
            this.btnSelectGroup.LargeGlyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_select_group1));
            this.btnSelectGroup.Name = "btnSelectGroup";
            this.btnSelectGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSelectGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectGroup_ItemClick);
            // 
            // btnDeselectGroup
            // 
            this.btnDeselectGroup.Caption = "@Deselect Group";
            this.btnDeselectGroup.Id = 9;
            this.btnDeselectGroup.LargeGlyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_deselect_group3));
            this.btnDeselectGroup.Name = "btnDeselectGroup";
            this.btnDeselectGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnDeselectGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectGroup_ItemClick);
            // 
            // btnDeleteContracts
            // 
            this.btnDeleteContracts.Caption = "@Unlink from Customers";
            this.btnDeleteContracts.Glyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_unlink_invoices));
            this.btnDeleteContracts.Id = 10;
            this.btnDeleteContracts.LargeGlyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_unlink_invoices3));
            this.btnDeleteContracts.Name = "btnDeleteContracts";
            this.btnDeleteContracts.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnDeleteContracts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteContracts_ItemClick);
            // 
            // btnGroupByCategory
            // 
            this.btnGroupByCategory.Caption = "@Group by Category";
            this.btnGroupByCategory.Id = 11;
            this.btnGroupByCategory.LargeGlyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_group_by_category));
            this.btnGroupByCategory.Name = "btnGroupByCategory";
            this.btnGroupByCategory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGroupByCategory_ItemClick);
            // 
            // btnCancelGrouping
            // 
            this.btnCancelGrouping.Caption = "@Cancel Grouping";
            this.btnCancelGrouping.Id = 12;
            this.btnCancelGrouping.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnCancelGrouping.LargeGlyph")));
            this.btnCancelGrouping.Name = "btnCancelGrouping";
            this.btnCancelGrouping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelGrouping_ItemClick);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Caption = "@Deselect All";
            this.btnDeselectAll.Id = 13;
            this.btnDeselectAll.LargeGlyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_deselect_all));
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectAll_ItemClick);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Caption = "@Select All in Current Filter";
            this.btnSelectAll.Id = 14;
            this.btnSelectAll.LargeGlyph = ((System.Drawing.Image)(Sage.Pastel.Partner.Shared.Properties.Resources.icon_select_all));
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectAll_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgGeneral,
            this.rpgSelection,
            this.rpgGrouping,
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            // 
            // rpgGeneral
            // 
            this.rpgGeneral.AllowTextClipping = false;
            this.rpgGeneral.ItemLinks.Add(this.btnSave);
            this.rpgGeneral.ItemLinks.Add(this.btnDeleteContracts);
            this.rpgGeneral.Name = "rpgGeneral";
            this.rpgGeneral.ShowCaptionButton = false;
            this.rpgGeneral.Text = "@Functions";
            // 
            // rpgSelection
            // 
            this.rpgSelection.ItemLinks.Add(this.btnSelect);
            this.rpgSelection.ItemLinks.Add(this.btnDeselect);
            this.rpgSelection.ItemLinks.Add(this.btnSelectGroup);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectGroup);
            this.rpgSelection.ItemLinks.Add(this.btnSelectAll);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectAll);
            this.rpgSelection.Name = "rpgSelection";
            this.rpgSelection.ShowCaptionButton = false;
            this.rpgSelection.Text = "@Customer Selection";
            // 
            // rpgGrouping
            // 
            this.rpgGrouping.AllowTextClipping = false;
            this.rpgGrouping.ItemLinks.Add(this.btnGroupByCategory);
            this.rpgGrouping.ItemLinks.Add(this.btnCancelGrouping);
            this.rpgGrouping.Name = "rpgGrouping";
            this.rpgGrouping.ShowCaptionButton = false;
            this.rpgGrouping.Text = "@Customer Grouping";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnClose);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            // 
            // lblSalesCode
            // 
            this.lblSalesCode.AutoSize = true;
            this.lblSalesCode.BackColor = System.Drawing.Color.Transparent;
            this.lblSalesCode.Location = new System.Drawing.Point(13, 109);
            this.lblSalesCode.Name = "lblSalesCode";
            this.lblSalesCode.Size = new System.Drawing.Size(70, 13);
            this.lblSalesCode.TabIndex = 15;
            this.lblSalesCode.Text = "@Sales Code";
            // 
            // lueSalesman
            // 
            this.lueSalesman.Location = new System.Drawing.Point(127, 106);
            this.lueSalesman.MenuManager = this.ribbonControl1;
            this.lueSalesman.Name = "lueSalesman";
            this.lueSalesman.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueSalesman.Size = new System.Drawing.Size(257, 20);
            this.lueSalesman.TabIndex = 3;
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.BackColor = System.Drawing.Color.Transparent;
            this.lblReference.Location = new System.Drawing.Point(13, 83);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(67, 13);
            this.lblReference.TabIndex = 13;
            this.lblReference.Text = "@Reference";
            // 
            // txtReference
            // 
            this.txtReference.EditValue = "";
            this.txtReference.Location = new System.Drawing.Point(127, 80);
            this.txtReference.MenuManager = this.ribbonControl1;
            this.txtReference.Name = "txtReference";
            this.txtReference.Properties.Mask.EditMask = "[0-9 A-Z -/\\()!@#$%^&*()_]+";
            this.txtReference.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtReference.Properties.MaxLength = 25;
            this.txtReference.Size = new System.Drawing.Size(171, 20);
            this.txtReference.TabIndex = 2;
            // 
            // lblForMax
            // 
            this.lblForMax.AutoSize = true;
            this.lblForMax.BackColor = System.Drawing.Color.Transparent;
            this.lblForMax.Location = new System.Drawing.Point(533, 92);
            this.lblForMax.Name = "lblForMax";
            this.lblForMax.Size = new System.Drawing.Size(89, 13);
            this.lblForMax.TabIndex = 10;
            this.lblForMax.Text = "@For a maximum";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.IsSplitterFixed = true;
            this.splitContainerControl1.Location = new System.Drawing.Point(1, 102);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.grpShedInfo);
            this.splitContainerControl1.Panel1.MinSize = 60;
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.grpCustomers);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(781, 417);
            this.splitContainerControl1.SplitterPosition = 130;
            this.splitContainerControl1.TabIndex = 18;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.splitContainerControl1.Resize += new System.EventHandler(this.splitContainerControl1_Resize);
            // 
            // grpShedInfo
            // 
            this.grpShedInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(225)))), ((int)(((byte)(221)))));
            this.grpShedInfo.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(225)))), ((int)(((byte)(221)))));
            this.grpShedInfo.Appearance.Options.UseBackColor = true;
            this.grpShedInfo.Appearance.Options.UseBorderColor = true;
            this.grpShedInfo.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            this.grpShedInfo.AppearanceCaption.Options.UseBackColor = true;
            this.grpShedInfo.Controls.Add(this.chkPerpetual);
            this.grpShedInfo.Controls.Add(this.spnRecurMax);
            this.grpShedInfo.Controls.Add(this.lueTemplate);
            this.grpShedInfo.Controls.Add(this.lblFirstInvDate);
            this.grpShedInfo.Controls.Add(this.txtOn);
            this.grpShedInfo.Controls.Add(this.lblOnDay);
            this.grpShedInfo.Controls.Add(this.txtRecur);
            this.grpShedInfo.Controls.Add(this.txtInterval);
            this.grpShedInfo.Controls.Add(this.lblRecursEvery);
            this.grpShedInfo.Controls.Add(this.dtStart);
            this.grpShedInfo.Controls.Add(this.lueSalesman);
            this.grpShedInfo.Controls.Add(this.lblSalesCode);
            this.grpShedInfo.Controls.Add(this.lblRecurringInvoice);
            this.grpShedInfo.Controls.Add(this.lblReference);
            this.grpShedInfo.Controls.Add(this.dtEnd);
            this.grpShedInfo.Controls.Add(this.txtReference);
            this.grpShedInfo.Controls.Add(this.lblForMax);
            this.grpShedInfo.Controls.Add(this.label2);
            this.grpShedInfo.Controls.Add(this.cmbStartDate);
            this.grpShedInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpShedInfo.Location = new System.Drawing.Point(0, 0);
            this.grpShedInfo.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.grpShedInfo.Name = "grpShedInfo";
            this.grpShedInfo.Size = new System.Drawing.Size(781, 130);
            this.grpShedInfo.TabIndex = 3;
            this.grpShedInfo.Text = "@Schedule Information";
            // 
            // chkPerpetual
            // 
            this.chkPerpetual.Location = new System.Drawing.Point(688, 87);
            this.chkPerpetual.MenuManager = this.ribbonControl1;
            this.chkPerpetual.Name = "chkPerpetual";
            this.chkPerpetual.Properties.Caption = "@Perpetual";
            this.chkPerpetual.Size = new System.Drawing.Size(82, 19);
            this.chkPerpetual.TabIndex = 44;
            this.chkPerpetual.CheckedChanged += new System.EventHandler(this.chkPerpetual_CheckedChanged);
            // 
            // spnRecurMax
            // 
            this.spnRecurMax.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnRecurMax.Location = new System.Drawing.Point(630, 87);
            this.spnRecurMax.Name = "spnRecurMax";
            this.spnRecurMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnRecurMax.Properties.Mask.EditMask = "####";
            this.spnRecurMax.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.spnRecurMax.Size = new System.Drawing.Size(52, 20);
            this.spnRecurMax.TabIndex = 6;
            this.spnRecurMax.EditValueChanged += new System.EventHandler(this.spnRecurMax_EditValueChanged);
            // 
            // lueTemplate
            // 
            this.lueTemplate.Location = new System.Drawing.Point(127, 28);
            this.lueTemplate.MenuManager = this.ribbonControl1;
            this.lueTemplate.Name = "lueTemplate";
            this.lueTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueTemplate.Properties.View = this.gridLookUpEdit1View;
            this.lueTemplate.Size = new System.Drawing.Size(352, 20);
            this.lueTemplate.TabIndex = 0;
            this.lueTemplate.EditValueChanged += new System.EventHandler(this.lueTemplate_EditValueChanged);
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // lblFirstInvDate
            // 
            this.lblFirstInvDate.AutoSize = true;
            this.lblFirstInvDate.BackColor = System.Drawing.Color.Transparent;
            this.lblFirstInvDate.Location = new System.Drawing.Point(13, 57);
            this.lblFirstInvDate.Name = "lblFirstInvDate";
            this.lblFirstInvDate.Size = new System.Drawing.Size(102, 13);
            this.lblFirstInvDate.TabIndex = 22;
            this.lblFirstInvDate.Text = "@First Invoice Date";
            // 
            // txtOn
            // 
            this.txtOn.Enabled = false;
            this.txtOn.Location = new System.Drawing.Point(630, 61);
            this.txtOn.MenuManager = this.ribbonControl1;
            this.txtOn.Name = "txtOn";
            this.txtOn.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.txtOn.Properties.Appearance.Options.UseBackColor = true;
            this.txtOn.Size = new System.Drawing.Size(140, 20);
            this.txtOn.TabIndex = 5;
            // 
            // lblOnDay
            // 
            this.lblOnDay.AutoSize = true;
            this.lblOnDay.BackColor = System.Drawing.Color.Transparent;
            this.lblOnDay.Location = new System.Drawing.Point(533, 64);
            this.lblOnDay.Name = "lblOnDay";
            this.lblOnDay.Size = new System.Drawing.Size(31, 13);
            this.lblOnDay.TabIndex = 20;
            this.lblOnDay.Text = "@On";
            // 
            // txtRecur
            // 
            this.txtRecur.Enabled = false;
            this.txtRecur.Location = new System.Drawing.Point(630, 29);
            this.txtRecur.MenuManager = this.ribbonControl1;
            this.txtRecur.Name = "txtRecur";
            this.txtRecur.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.txtRecur.Properties.Appearance.Options.UseBackColor = true;
            this.txtRecur.Size = new System.Drawing.Size(34, 20);
            this.txtRecur.TabIndex = 4;
            // 
            // txtInterval
            // 
            this.txtInterval.Enabled = false;
            this.txtInterval.Location = new System.Drawing.Point(670, 29);
            this.txtInterval.MenuManager = this.ribbonControl1;
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.txtInterval.Properties.Appearance.Options.UseBackColor = true;
            this.txtInterval.Size = new System.Drawing.Size(100, 20);
            this.txtInterval.TabIndex = 18;
            // 
            // lblRecursEvery
            // 
            this.lblRecursEvery.AutoSize = true;
            this.lblRecursEvery.BackColor = System.Drawing.Color.Transparent;
            this.lblRecursEvery.Location = new System.Drawing.Point(533, 32);
            this.lblRecursEvery.Name = "lblRecursEvery";
            this.lblRecursEvery.Size = new System.Drawing.Size(81, 13);
            this.lblRecursEvery.TabIndex = 17;
            this.lblRecursEvery.Text = "@Recurs Every";
            // 
            // lblRecurringInvoice
            // 
            this.lblRecurringInvoice.Location = new System.Drawing.Point(16, 31);
            this.lblRecurringInvoice.Name = "lblRecurringInvoice";
            this.lblRecurringInvoice.Size = new System.Drawing.Size(97, 13);
            this.lblRecurringInvoice.TabIndex = 14;
            this.lblRecurringInvoice.Text = "@Scheduled Invoice";
            // 
            // cmbStartDate
            // 
            this.cmbStartDate.Location = new System.Drawing.Point(409, 2);
            this.cmbStartDate.MenuManager = this.ribbonControl1;
            this.cmbStartDate.Name = "cmbStartDate";
            this.cmbStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbStartDate.Properties.DisplayFormat.FormatString = "d";
            this.cmbStartDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.cmbStartDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbStartDate.Size = new System.Drawing.Size(170, 20);
            this.cmbStartDate.TabIndex = 1;
            this.cmbStartDate.Visible = false;
            // 
            // grpCustomers
            // 
            this.grpCustomers.AppearanceCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            this.grpCustomers.AppearanceCaption.Options.UseBackColor = true;
            this.grpCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCustomers.Location = new System.Drawing.Point(0, 0);
            this.grpCustomers.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.grpCustomers.Name = "grpCustomers";
            this.grpCustomers.Size = new System.Drawing.Size(781, 282);
            this.grpCustomers.TabIndex = 0;
            this.grpCustomers.Text = "@Select Customers";
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // LinkUnlinkScheduledInvoicesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 521);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this, "1094");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "LinkUnlinkScheduledInvoicesForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Link / Unlink Invoice Schedules";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CreateContractsForm_FormClosed);
            this.Load += new System.EventHandler(this.CreateContracts_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LinkUnlinkScheduledInvoicesForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dtStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSalesman.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpShedInfo)).EndInit();
            this.grpShedInfo.ResumeLayout(false);
            this.grpShedInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPerpetual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecurMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecur.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCustomers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.DateEdit dtStart;
        /// <summary>
        /// Hidden and disabled in the designer. SetTemplateControls still writes the computed end
        /// date into it, and ConfirmContracts reads EndDate from it.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dtEnd;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnClose;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGeneral;
        private DevExpress.XtraBars.BarButtonItem btnSelect;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSelection;
        private DevExpress.XtraBars.BarButtonItem btnDeselect;
        private DevExpress.XtraBars.BarButtonItem btnSelectGroup;
        private DevExpress.XtraBars.BarButtonItem btnDeselectGroup;
        private System.Windows.Forms.Label lblForMax;
        private System.Windows.Forms.Label lblReference;
        /// <summary>
        /// The designer limits input to 25 characters that match a regular-expression mask.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtReference;
        private DevExpress.XtraEditors.LookUpEdit lueSalesman;
        private System.Windows.Forms.Label lblSalesCode;
        private DevExpress.XtraBars.BarButtonItem btnDeleteContracts;
        private DevExpress.XtraBars.BarButtonItem btnGroupByCategory;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGrouping;
        private DevExpress.XtraBars.BarButtonItem btnCancelGrouping;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl grpShedInfo;
        private DevExpress.XtraEditors.GroupControl grpCustomers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl lblRecurringInvoice;
        private DevExpress.XtraEditors.TextEdit txtInterval;
        private System.Windows.Forms.Label lblRecursEvery;
        private DevExpress.XtraEditors.TextEdit txtOn;
        private System.Windows.Forms.Label lblOnDay;
        private DevExpress.XtraEditors.TextEdit txtRecur;
        private System.Windows.Forms.Label lblFirstInvDate;
        /// <summary>
        /// Grid popup lookup of templates. Its EditValue is the template Id, and its change event
        /// drives SetTemplateControls.
        /// </summary>
        private DevExpress.XtraEditors.GridLookUpEdit lueTemplate;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        /// <summary>
        /// Shows the missing-template error on lueTemplate and receives the errors from
        /// CheckNextInvoiceDate. It is cleared before each link or unlink attempt.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbStartDate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        /// <summary>
        /// The designer limits it to 0–9999 with a four-digit mask and starts it at 1.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spnRecurMax;
        private DevExpress.XtraEditors.CheckEdit chkPerpetual;
        private DevExpress.XtraBars.BarButtonItem btnDeselectAll;
        /// <summary>
        /// Load sets its HelpNamespace from _recInv, and the designer gives the form a topic-id
        /// keyword.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevExpress.XtraBars.BarButtonItem btnSelectAll;
    }
}
