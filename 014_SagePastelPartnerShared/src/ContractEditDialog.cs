/*
 * Lets the user edit one recurring-invoice contract row, the first row of the base dialog's data
 * object, through editors bound to bindingSource1. On Load, SetControlProperties sets date
 * formats, bindings, lookup sources and captions taken from _recInv.Literals. After loading,
 * picking a template fills the invoice counts and the next and end dates from that template's
 * values, using _recInv.SetStartEndDates. The perpetual checkbox and the invoices-left spinner
 * keep the two counts in step, and a contract with both counts at zero is treated as perpetual.
 * ValidateData overrides the base dialog's check: it tests the template, the next invoice date,
 * the customer, and in Add mode a duplicate contract, and commits the binding only when every test
 * passes.
 */
using System;
using System.Windows.Forms;
using PastelDatabaseConnection;
using PSSShared;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace Sage.Pastel.Partner.Shared
{
    internal partial class ContractEditDialog : EditDialogBase
    {
        #region LOCAL DATA
        // Data
        private PastelDataObject _templateDataObject;
        private PastelDataObject _salesCodeDataObject;
        Customers _customers;
        RecurringInvoices _recInv;
        private bool _forceSalesCode = false;
        private string _custCode;
        private string _custDesc;
        /// <summary>
        /// Read once in SetControlProperties during Load, so it must be set before the form loads.
        /// It enables the customer code editor and shows its lookup button.
        /// </summary>
        private bool _enableCustomerSelection = false;
        #endregion LOCAL DATA
        #region CONSTRUCTOR
        /// <summary>
        /// The caption comes from the Contracts literal. _customers is built from the same
        /// connection and help path as recInv and serves both the name lookup and the customer
        /// picker. Data bindings are not made here; they wait for Load.
        /// </summary>
        public ContractEditDialog(RecurringInvoices recInv, enmFormMode formMode,
            PastelDataObject dataObject, PastelDataObject templateDataObject, PastelDataObject salesCodeDataObject)
            : base(recInv.Literals[(int)Literal.Contracts], formMode, dataObject)
        {
            _recInv = recInv;
            _templateDataObject = templateDataObject;
            _salesCodeDataObject = salesCodeDataObject;
            _customers = new Customers(_recInv.DatabaseConnection, _recInv.HelpFilePath);

            InitializeComponent();
        }

        #endregion constructor
        #region LOCAL PROPERTIES
        internal bool ForceSalesCode
        {
            get { return _forceSalesCode; }
            set { _forceSalesCode = value; }
        }
        internal string CustCode
        {
            get { return _custCode; }
            set { _custCode = value; }
        }
        internal string CustDesc
        {
            get { return _custDesc; }
            set { _custDesc = value; }
        }
        internal bool EnableCustomerSelection
        {
            get { return _enableCustomerSelection; }
            set { _enableCustomerSelection = value; }
        }

        #endregion LOCAL PROPERTIES
        #region LOCAL METHODS
        /// <summary>
        /// Runs every check instead of stopping at the first failure, so each failing control gets
        /// its own error marker. Returns true only when no check cleared isValid, and only then
        /// calls EndEdit to push pending edits into the row.
        /// </summary>
        protected override bool ValidateData()
        {
            bool isValid = true;
            DataRow dataRow = this._dataObject.GetRows()[0];
            int templateId = 0;
            string custCode = string.Empty;
            int interval = 0;
            int day = 0;

            // Interval and bill day come from the template lookup's selected row, not from the
            // data row. With nothing selected both stay 0 and are passed to CheckNextInvoiceDate
            // as 0.
            DataRowView rowView = (DataRowView)lueTemplate.GetSelectedDataRow();
            if (rowView != null)
            {
                Int32.TryParse(rowView["Interval"].ToString(), out interval);
                Int32.TryParse(rowView["BillDay"].ToString(), out day);
            }

            dxErrorProvider1.ClearErrors();

            // The number-of-invoices spinner is hidden in the designer, so its value is copied
            // into NumInvoices here, before any check runs.
            dataRow["NumInvoices"] = spnNumInvoices.Value;
            // TryParse leaves templateId at 0 when TemplateId is DBNull (its ToString is empty).
            // That case is then reported as an empty template.
            Int32.TryParse(dataRow["TemplateId"].ToString(), out templateId);

            // This value comes from the bound row's CustCode, while the blank check below reads
            // the editor text.
            custCode = dataRow["CustCode"].ToString().Trim();
            if (templateId == 0 || lueTemplate.Text == lueTemplate.Properties.NullText)
            {
                dxErrorProvider1.SetError(lueTemplate, _recInv.Literals[(int)Literal.Cannot_insert_empty_String_into_field]);
                isValid = false;
            }
            // run checks on the next invoice date
            if (!_recInv.CheckNextInvoiceDate(interval, day, dxErrorProvider1, dtNextInvoiceDate))
            {
                isValid = false;
            }

            // check that cust code is not blank
            if (txtCustCode.Text.Trim() == string.Empty)
            {
                dxErrorProvider1.SetError(txtCustCode, _recInv.Literals[(int)Literal.Customer_code_cannot_be_blank]);
                isValid = false;
            }
            else
            {
                // Single quotes in the code are doubled so the value stays inside the SQL string
                // literal.
                string sql = string.Format("Select CustomerCode,CurrencyCode, CashAccount From CustomerMaster Where CustomerCode = '{0}'", custCode.Replace("'", "''"));
                PastelDataObject customer = new PastelDataObject(sql, string.Empty);
                customer.Fill(string.Empty);

                if (customer.RowCount == 0) // customer not found
                {
                    dxErrorProvider1.SetError(txtCustCode, string.Format(_recInv.Literals[(int)Literal.Customer__0__does_not_exist], custCode));
                    isValid = false;
                }
                else  // check currency
                {
                    int currencyCode = -1;
                    bool cashAccount = false;
                    // If CurrencyCode fails to parse, TryParse sets currencyCode to 0 and the
                    // customer passes the currency test. If CashAccount fails to parse,
                    // cashAccount becomes false.
                    Int32.TryParse(customer.DataTable.Rows[0]["CurrencyCode"].ToString(), out currencyCode);
                    Boolean.TryParse(customer.DataTable.Rows[0]["CashAccount"].ToString(), out cashAccount);
                    if (currencyCode != 0)
                    {

                        dxErrorProvider1.SetError(txtCustCode, string.Format(_recInv.Literals[(int)Literal.Customer__0__is_NOT_using_Sage_One_Default_Currency], custCode));
                        isValid = false;

                    }
                    if (cashAccount == true)
                    {
                        // Set on the same control as the currency error, so for a customer failing
                        // both tests this cash-account message is the one left showing.
                        dxErrorProvider1.SetError(txtCustCode, string.Format(_recInv.Literals[(int)Literal.Customer__0__is_a_Cash_Account], custCode));
                        isValid = false;
                    }



                }
                customer = null;

            }


            if (interval == 3)
            {
                cmbStartDate.EditValue = dtStartDate.EditValue;
            }
            // The duplicate test runs only when adding. In other modes SetControlProperties
            // disables the template lookup, so the customer and template pair cannot change.
            if (_formMode == enmFormMode.Add)
            {
                if (_recInv.ContractExists(custCode, templateId))
                {
                    dxErrorProvider1.SetError(lueTemplate, _recInv.Literals[(int)Literal.Recurring_Invoice_with_the_same_template_already_exists_for_customer]);
                    isValid = false;
                }
            }

            if (isValid)
            {
                bindingSource1.EndEdit();
            }
            return isValid;
        }
        /// <summary>
        /// Seeds the start date with today and passes it by ref, so SetStartEndDates can move it.
        /// The resulting start date becomes the next invoice date and the end date fills dtEndDate.
        /// Example: a template with RecurMax 12 in Add mode sets both spinners to 12. When editing
        /// a contract with 5 invoices left, the left count stays 5 and only the number becomes 12.
        /// Any exception ends the method silently, so some controls may already be updated.
        /// </summary>
        private void SetTemplateControls()
        {
            int id;
            int recur;
            int recurMax;
            int interval;
            int day;
            int billMonth;
            this.GetTemplateValues(out id, out recur, out recurMax, out interval, out day, out billMonth);

            try
            {
                DataRow dataRow = this._dataObject.GetRows()[0];

                DateTime startDate = DateTime.Now;
                DateTime endDate = DateTime.Now;

                _recInv.SetStartEndDates(interval, recurMax, day, billMonth, ref  startDate,out endDate);

                spnNumInvoices.Value = recurMax;
                if (_formMode == enmFormMode.Add)
                {
                    spnInvoicesLeft.Value = recurMax;
                }
                dtEndDate.DateTime = endDate;
                dtNextInvoiceDate.DateTime = startDate;
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Both branches assign every out parameter, as C# requires. A column that fails to parse
        /// yields 0, and with no template selected all six values are 0.
        /// </summary>
        private void GetTemplateValues(out int id, out int recur, out int recurMax, out int interval,
            out int day, out int billMonth)
        {

            DataRowView rowView = (DataRowView)lueTemplate.GetSelectedDataRow();

            if (rowView != null)
            {
                Int32.TryParse(rowView["Id"].ToString(), out id);
                Int32.TryParse(rowView["Recur"].ToString(), out recur);
                Int32.TryParse(rowView["RecurMax"].ToString(), out recurMax);
                Int32.TryParse(rowView["Interval"].ToString(), out interval);
                Int32.TryParse(rowView["BillDay"].ToString(), out day);
                Int32.TryParse(rowView["BillMonth"].ToString(), out billMonth);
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

        #endregion LOCAL METHODS
        #region EVENT HANDLER

        /// <summary>
        /// The help namespace is set before the control setup, so F1 help works as soon as the form
        /// shows.
        /// </summary>
        private void ContractEditDialog_Load(object sender, EventArgs e)
        {

            //Create the link to the help file
            this.helpProvider1.HelpNamespace = _recInv.HelpFilePath;
            this.SetControlProperties();
        }

        /// <summary>
        /// All three date editors use the Pastel date format for both display and editing.
        /// </summary>
        private void SetControlProperties()
        {
            dtStartDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            dtStartDate.Properties.DisplayFormat.FormatString = _recInv.PastelDateFormat;
            dtStartDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            dtStartDate.Properties.EditFormat.FormatString = _recInv.PastelDateFormat;

            dtNextInvoiceDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            dtNextInvoiceDate.Properties.EditFormat.FormatString = _recInv.PastelDateFormat;
            dtNextInvoiceDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            dtNextInvoiceDate.Properties.DisplayFormat.FormatString = _recInv.PastelDateFormat;

            dtEndDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            dtEndDate.Properties.EditFormat.FormatString = _recInv.PastelDateFormat;
            dtEndDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            dtEndDate.Properties.DisplayFormat.FormatString = _recInv.PastelDateFormat;


            // The binding source holds the whole table, but its current position starts at the
            // first row, the same row that GetRows()[0] returns elsewhere in this class.
            bindingSource1.DataSource = this._dataObject.DataTable;
            this.txtCustCode.Enabled = this.EnableCustomerSelection;
            this.txtCustCode.DataBindings.Add("Text", bindingSource1, "CustCode");
            txtCustCode.Properties.Buttons[0].Visible = this.txtCustCode.Enabled;
            // The description is fetched after the CustCode binding is added, so it uses the bound
            // customer code.
            this.txtCustDesc.Text = _customers.GetName(this.txtCustCode.Text.Trim());
            this.lblCustomer.Text = _recInv.Literals[(int)Literal.Customer];


            // Used as the template popup's Interval column editor, so interval Ids show as
            // descriptions from IntervalTypesTable.
            RepositoryItemLookUpEdit ri = new RepositoryItemLookUpEdit();
            ri.DataSource = _recInv.IntervalTypesTable(); ;
            ri.DisplayMember = "Description";
            ri.ValueMember = "Id";
            ri.PopulateColumns();
            ri.Columns["Id"].Visible = false;

            // The columns below are looked up by field name, so the template table must contain
            // each of them.
            lueTemplate.DataBindings.Add("EditValue", bindingSource1, "TemplateId");
            lueTemplate.Properties.DataSource = _templateDataObject.DataTable;
            lueTemplate.Properties.DisplayMember = "Description";
            lueTemplate.Properties.ValueMember = "Id";
            lueTemplate.Properties.NullText = "";
            lueTemplate.Properties.PopulateViewColumns();
            lueTemplate.Properties.View.Columns["Recur"].Caption = "Every";
            lueTemplate.Properties.View.Columns["Interval"].ColumnEdit = ri;
            lueTemplate.Properties.View.Columns["Id"].Visible = false;
            lueTemplate.Properties.View.Columns["Code"].Visible = false;
            lueTemplate.Properties.View.Columns["BillDay"].Visible = false;
            lueTemplate.Properties.View.Columns["BillMonth"].Visible = false;
            lueTemplate.Properties.View.Columns["RecurMax"].Visible = false;
            lueTemplate.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;

            // these are populated from template

            dtStartDate.DataBindings.Add("EditValue", bindingSource1, "StartDate");
            dtEndDate.DataBindings.Add("EditValue", bindingSource1, "EndDate");
            dtNextInvoiceDate.DataBindings.Add("EditValue", bindingSource1, "NextDate");
            txtLastInvoice.DataBindings.Add("Text", bindingSource1, "LastInvoice");
            txtReference.DataBindings.Add("Text", bindingSource1, "Reference");
            chkBlocked.DataBindings.Add("Checked", bindingSource1, "Blocked");
            spnNumInvoices.DataBindings.Add("Value", bindingSource1, "NumInvoices");
            spnInvoicesLeft.DataBindings.Add("Value", bindingSource1, "InvoicesLeft");
            // The template can be chosen only in Add mode; the end date and last invoice number
            // are always read-only.
            bool canEdit = _formMode == enmFormMode.Add;
            lueTemplate.Enabled = canEdit;
            dtEndDate.Enabled = false;
            dtNextInvoiceDate.Enabled = true;
            txtLastInvoice.Enabled = false;
            spnNumInvoices.Enabled = true;
            spnInvoicesLeft.Enabled = true;

            lueSalesCode.DataBindings.Add("EditValue", bindingSource1, "SalesCode");
            lueSalesCode.Properties.DataSource = _salesCodeDataObject.DataTable;
            lueSalesCode.Properties.NullText = string.Empty;
            lueSalesCode.Properties.DisplayMember = "Description";
            lueSalesCode.Properties.ValueMember = "Code";
            lueSalesCode.Properties.PopulateViewColumns();
            spnInvoicesLeft.Properties.MaxValue = (decimal)9999;
            spnInvoicesLeft.Properties.MinValue = (decimal)0;
            // Only the first two sales-code columns stay visible in the popup.
            for (int idx = 0; idx < lueSalesCode.Properties.View.Columns.Count; idx++)
            {
                lueSalesCode.Properties.View.Columns[idx].Visible = (idx < 2);
            }
            lueSalesCode.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;

            DataRow rowView = this._dataObject.GetRows()[0];

            btnSaveAndClose.Caption = _recInv.Literals[(int)Literal.SaveClose];
            btnUndoAll.Caption = _recInv.Literals[(int)Literal.UndoAll];
            btnClose.Caption = _recInv.Literals[(int)Literal.Close];

            rpgButtonGroup.Text = _recInv.Literals[(int)Literal.Options];
            grpBillingGroupDetails.Text = _recInv.Literals[(int)Literal.Billing_Group_Details];
            lblScheduleInvoice.Text = _recInv.Literals[(int)Literal.Schedule_Invoice];
            lblSalesCode.Text = _recInv.Literals[(int)Literal.Sales_Code];
            lblReference.Text = _recInv.Literals[(int)Literal.Reference];
            lblStartDate.Text = _recInv.Literals[(int)Literal.Start_Date];
            lblNextInvoice.Text = _recInv.Literals[(int)Literal.Next_Invoice_Date];
            lblLastDocNum.Text = _recInv.Literals[(int)Literal.Last_Invoice_Number];
            lblNumInvoices.Text = _recInv.Literals[(int)Literal.Number_of_Invoices];
            lblInvoicesLeft.Text = _recInv.Literals[(int)Literal.Invoices_Left];
            lblEndDate.Text = _recInv.Literals[(int)Literal.End_Date];
            chkBlocked.Text = _recInv.Literals[(int)Literal.Blocked];
            chkPerpetual.Text = _recInv.Literals[(int)Literal.Perpetual];
            // Perpetual is derived, not stored: it is checked when NumInvoices plus InvoicesLeft
            // is 0. For example, 0 and 0 gives perpetual, while 12 and 5 does not.
            int invLeft = 0;
            int num = 0;
            Int32.TryParse(rowView["NumInvoices"].ToString(), out num);
            Int32.TryParse(rowView["InvoicesLeft"].ToString(), out invLeft);
            chkPerpetual.Checked = (num + invLeft) == 0;

        }
        private void lueSalesCode_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        /// <summary>
        /// Skipped while the form is loading, so the binding's initial template value does not
        /// overwrite the stored counts and dates.
        /// </summary>
        private void lueTemplate_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
            if (!_formLoading)
            {
                SetTemplateControls();
            }
        }

        private void txtReference_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        private void cmbStartDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        private void dtNextInvoiceDate_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        private void txtLastInvoice_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A positive remaining count clears perpetual and raises the total to at least that count:
        /// 8 left with a total of 5 makes the total 8. A value of 0 does not check perpetual.
        /// </summary>
        private void spnInvoicesLeft_EditValueChanged(object sender, EventArgs e)
        {
            if (spnInvoicesLeft.Value > 0)
            {
                chkPerpetual.Checked = false;
                if (spnInvoicesLeft.Value > spnNumInvoices.Value)
                {
                    spnNumInvoices.Value = spnInvoicesLeft.Value;
                }
            }

            SetDataHasChanged();
        }

        /// <summary>
        /// Focus goes to the customer code when it is editable, otherwise to the sales code.
        /// </summary>
        private void ContractEditDialog_Activated(object sender, EventArgs e)
        {
            if (txtCustCode.Enabled)
                this.txtCustCode.Focus();
            else if (lueSalesCode.Enabled)
                this.lueSalesCode.Focus();
        }

        private void txtCustCode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            SelectCustomer();
        }

        /// <summary>
        /// Opens the customer picker with localized titles. A null row, as when nothing is picked,
        /// leaves both fields unchanged, and exceptions are swallowed.
        /// </summary>
        private void SelectCustomer()
        {
            try
            {
                DataRow dataRow = _customers.SelectCustomer(_recInv.Literals[(int)Literal.Customers],
                    _recInv.Literals[(int)Literal.Customer_Code], _recInv.Literals[(int)Literal.Description],String.Empty);
                if (dataRow != null)
                {
                    string code = dataRow["Code"].ToString().Trim();
                    string description = dataRow["Description"].ToString().Trim();
                    txtCustCode.Text = code;
                    txtCustDesc.Text = description;
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Refreshes the description each time focus leaves the code field, so typed codes get
        /// their name as well as picked ones.
        /// </summary>
        private void txtCustCode_Leave(object sender, EventArgs e)
        {
            txtCustDesc.Text = _customers.GetName(this.txtCustCode.Text.Trim());
        }

        /// <summary>
        /// Checking perpetual zeroes both counts. Unchecking when both are zero sets the total to
        /// 1; otherwise the next load would see 0 + 0 and show the contract as perpetual again.
        /// </summary>
        private void chkPerpetual_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPerpetual.Checked)
            {
                spnInvoicesLeft.Value = 0;
                spnNumInvoices.Value = 0;
            }
            else
            {
                if (spnInvoicesLeft.Value == 0 && spnNumInvoices.Value == 0)
                {
                    spnNumInvoices.Value = 1;
                }
            }

        }


        private void GetInvoicesLeft(out int invoicesLeft, out int numInvoices)
        {
            invoicesLeft = 0;
            numInvoices = 0;

            DataRow dataRow = this._dataObject.GetRows()[0];
            if (dataRow != null)
            {
                Int32.TryParse(dataRow["InvoicesLeft"].ToString(), out invoicesLeft);
                Int32.TryParse(dataRow["NumInvoices"].ToString(), out numInvoices);
            }
        }


        #endregion EVENT HANDLER

        /// <summary>
        /// Repeats the zeroing done in CheckedChanged whenever the value changes to checked.
        /// </summary>
        private void chkPerpetual_EditValueChanged(object sender, EventArgs e)
        {
            if (chkPerpetual.Checked)
            {
                spnInvoicesLeft.Value = 0;
                spnNumInvoices.Value = 0;
            }
        }

        private void cmbStartDate_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any start date change is copied into the next invoice date, which triggers that editor's
        /// change handler.
        /// </summary>
        private void dtStartDate_EditValueChanged(object sender, EventArgs e)
        {
            dtNextInvoiceDate.EditValue = dtStartDate.EditValue;
        }

        private void txtCustCode_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void spnNumInvoices_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void cmbStartDate_Popup(object sender, EventArgs e)
        {

        }
    }
}
