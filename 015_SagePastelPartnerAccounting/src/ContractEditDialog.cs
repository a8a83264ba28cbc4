/*
 * Edits one recurring-invoice contract row held in _dataObject, which is bound through
 * bindingSource1 to the dialog's controls when the form loads. On load, SetControlProperties sets
 * the date formats and adds the bindings. It also fills the template and sales-code lookups and
 * sets captions from _recInv.Literals. Picking a template after loading recomputes the invoice
 * count and the next and end dates through _recInv.SetStartEndDates. The Perpetual check box and
 * the two invoice spinners keep each other consistent. On save, ValidateData checks the template,
 * the next invoice date, the customer and, on new forms, a duplicate contract, and commits the
 * bindings only when every check passes; several methods read row 0, so the data object must hold
 * at least one row.
 */
using Sage.Pastel.Partner.Shared;
using static Sage.Pastel.Partner.Shared.PastelDatabaseConnection;
using System;
using System.Data;
using System.Windows.Forms;


namespace Sage.Pastel.Partner.Accounting
{
    internal partial class ContractEditDialog : EditDialogBase
    {
        internal bool ForceSalesCode { get; set; }
        internal string CustCode { get; set; }
        internal string CustDesc { get; set; }

        /// <summary>
        /// Read once in SetControlProperties during Load to enable txtCustCode and show its lookup
        /// button, so it must be set before the form is shown.
        /// </summary>
        internal bool EnableCustomerSelection { get; set; }

        /// <summary>
        /// Rows for the template lookup; the code reads columns Id, Code, Description, Recur,
        /// RecurMax, Interval, BillDay and BillMonth from it.
        /// </summary>
        private PastelDataObject _templateDataObject;
        /// <summary>
        /// Rows for the sales-code lookup, keyed by Code and displayed by Description.
        /// </summary>
        private PastelDataObject _salesCodeDataObject;
        private Customers _customers;
        private RecurringInvoices _recInv;


        /// <summary>
        /// recInv is dereferenced in the base call for the title, so it cannot be null; the
        /// Customers helper reuses its connection and help path.
        /// </summary>
        public ContractEditDialog(RecurringInvoices recInv, enmFormMode formMode, 
            PastelDataObject dataObject, PastelDataObject templateDataObject,
            PastelDataObject salesCodeDataObject)
            : base(recInv.Literals[18], formMode, dataObject)
        {
            _recInv = recInv;
            _templateDataObject = templateDataObject;
            _salesCodeDataObject = salesCodeDataObject;

            _customers = new Customers(_recInv.DatabaseConnection, _recInv.HelpFilePath);

            InitializeComponent();
        }

        /// <summary>
        /// Each failing check sets an error on its own control and carries on rather than returning
        /// early, so the user sees every problem in one pass; the result is true only if no check
        /// cleared it.
        /// </summary>
        protected override bool ValidateData()
        {
            bool result = true;
            DataRow dataRow = _dataObject.GetRows()[0];
            int templateId = 0;
            string custcode = string.Empty;
            int interval = 0;
            int billDay = 0;

            // With no template selected, interval and billDay stay 0 and are passed as zeros to
            // CheckNextInvoiceDate and to the interval test below.
            DataRowView drwTemplate = (DataRowView)lueTemplate.GetSelectedDataRow();
            if (drwTemplate != null)
            {
                int.TryParse(drwTemplate["Interval"].ToString(), out interval);
                int.TryParse(drwTemplate["BillDay"].ToString(), out billDay);
            }

            // Clears errors from the previous attempt so only this pass's errors remain visible.
            dxErrorProvider1.ClearErrors();

            // Written straight into the row before any check, so this value lands in the row even
            // when validation fails.
            dataRow["NumInvoices"] = spnNumInvoices.Value;


            // TemplateId and CustCode are read from the controls, not the bound row; the row may
            // still hold the old values until EndEdit below.
            int.TryParse(Convert.ToString(lueTemplate.EditValue), out templateId);
            custcode = txtCustCode.Text.Trim();

            // NullText is set to an empty string on load, so an empty display text also counts as
            // no template; an EditValue that is null or unparsable parses to 0 and fails here too.
            if ((templateId == 0) || (lueTemplate.Text == lueTemplate.Properties.NullText))
            {
                dxErrorProvider1.SetError(lueTemplate, _recInv.Literals[66]);
                result = false;
            }

            // The error provider and the date editor are passed in so a failure can be shown
            // against that control; a false return fails the whole validation.
            if (!_recInv.CheckNextInvoiceDate(interval, billDay, dxErrorProvider1, dtNextInvoiceDate))
            {
                result = false;
            }

            if (txtCustCode.Text.Trim() == string.Empty)
            {
                dxErrorProvider1.SetError(txtCustCode, _recInv.Literals[142]);
                result = false;
            }
            else
            {
                // Uses a positional ? placeholder bound to a single parameter holding the trimmed
                // code.
                string SQLString = @"Select CustomerCode,CurrencyCode, CashAccount From CustomerMaster " +
                                        @"Where CustomerCode = ?";

                System.Data.Common.DbCommand selectCmd = _recInv.DatabaseConnection.DBConnection.CreateCommand();
                selectCmd.CommandText = SQLString;
                System.Data.Common.DbParameter custCodeParameter = selectCmd.CreateParameter();
                custCodeParameter.Value = custcode;
                selectCmd.Parameters.Add(custCodeParameter);
                PastelDataObject dataObject = new PastelDataObject(selectCmd, null);

                dataObject.Fill("");

                // No matching CustomerMaster row means the typed code does not exist; the message
                // is formatted with that code.
                if (dataObject.RowCount == 0)
                {
                    dxErrorProvider1.SetError(txtCustCode, string.Format(_recInv.Literals[126], custcode));
                    result = false;
                }
                else
                {
                    //'** check for the presence of an invalid foreign account
                    int currency = -1;
                    bool cash = false;
                    // int.TryParse sets currency to 0 when the text cannot be parsed, so the -1
                    // default never survives: for example, "0" or an empty value passes, and "2"
                    // is rejected.
                    int.TryParse(dataObject.DataTable.Rows[0]["CurrencyCode"].ToString(), out currency);
                    // bool.TryParse accepts only text such as "True" or "False"; anything else
                    // leaves cash false.
                    bool.TryParse(dataObject.DataTable.Rows[0]["CashAccount"].ToString(), out cash);

                    if (currency != 0)
                    {
                        dxErrorProvider1.SetError(txtCustCode, string.Format(_recInv.Literals[149] , custcode));
                        result = false;
                    }
                    // When both the currency and cash checks fail, this second SetError on
                    // txtCustCode replaces the first message, so only the cash message is shown.
                    if (cash)
                    {
                        dxErrorProvider1.SetError(txtCustCode, string.Format(_recInv.Literals[175] , custcode));
                        result = false;
                    }
                }
                dataObject = null;
            }

            // For a template whose Interval is 3, the start-date combo takes the date editor's
            // value.
            if (interval == 3)
            {
                cmbStartDate.EditValue = dtStartDate.EditValue;
            }

            //** Check that this customer doesn't already have a contract billing group,
            //** and that this is the Add form.
            
            if (_formMode == enmFormMode.fmNew)
            {
                // Only new contracts are checked for a duplicate, using the customer code and
                // template id read from the controls above.
                if (_recInv.ContractExists(custcode, templateId))
                {
                    dxErrorProvider1.SetError(lueTemplate, _recInv.Literals[93]);
                    result = false;
                }
            }
        

            if (result)
            {
                // Pending control edits are committed to the row only on success; on failure they
                // stay in the binding source for the user to correct.
                bindingSource1.EndEdit();
            }

            return result;

        }

        /// <summary>
        /// Recomputes the counts and dates from the currently selected template. nextDate is seeded
        /// with the current time and passed by ref, so SetStartEndDates can adjust it, and endDate
        /// comes back as an out value.
        /// </summary>
        private void SetTemplateControls()
        {
            int id, recur, recurMax, interval, day, billMonth;

            GetTemplateValues(out id, out recur, out recurMax, out interval,
                                    out day, out billMonth);

            try
            {
                DataRow dataRow = _dataObject.GetRows()[0];
                DateTime nextDate = DateTime.Now;
                DateTime endDate = DateTime.Now;

                _recInv.SetStartEndDates(interval, recurMax, day, billMonth, ref nextDate, out endDate);

                // The total invoice count always follows the template's RecurMax, while invoices
                // left is reset only on a new form so an existing contract keeps its remaining
                // count.
                spnNumInvoices.Value = recurMax;

                if (_formMode == enmFormMode.fmNew)
                {
                    spnInvoicesLeft.Value = recurMax;
                }

                dtEndDate.DateTime = endDate;
                dtNextInvoiceDate.DateTime = nextDate;

 
            }
            catch { }
        }

        /// <summary>
        /// Each out value is 0 when nothing is selected or when its column text does not parse,
        /// because TryParse writes 0 on failure.
        /// </summary>
        private void GetTemplateValues(out int id, out int recur, out int recurMax, out int interval,
                                    out int day, out int billMonth)
        {
            DataRowView drwTemplate = (DataRowView)lueTemplate.GetSelectedDataRow();
            if (drwTemplate != null)
            {
                int.TryParse(drwTemplate["Id"].ToString(), out id);
                int.TryParse(drwTemplate["Recur"].ToString(), out recur);
                int.TryParse(drwTemplate["RecurMax"].ToString(), out recurMax);
                int.TryParse(drwTemplate["Interval"].ToString(), out interval);
                int.TryParse(drwTemplate["BillDay"].ToString(), out day);
                int.TryParse(drwTemplate["BillMonth"].ToString(), out billMonth);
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

        void ContractEditDialog_Load(object sender, EventArgs e)
        {
            // The help file path must be assigned before F1 help works; the topic keyword and
            // navigator are set in the designer.
            helpProvider1.HelpNamespace = _recInv.HelpFilePath;

            SetControlProperties();
        }

        /// <summary>
        /// Order matters here: bindingSource1 gets its DataSource before any binding is added, and
        /// txtCustDesc is filled only after txtCustCode is bound, so it looks up the row's stored
        /// customer code.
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

            bindingSource1.DataSource = _dataObject.DataTable;

            txtCustCode.Enabled = EnableCustomerSelection;
            txtCustCode.DataBindings.Add("Text", bindingSource1, "CustCode");
            txtCustCode.Properties.Buttons[0].Visible = txtCustCode.Enabled;

            txtCustDesc.Text = _customers.GetName(txtCustCode.Text.Trim());
            lblCustomer.Text = _recInv.Literals[114];

            // This repository editor is assigned below as the Interval column's editor in the
            // template popup, so that column shows Description text instead of raw Id values.
            DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rilueIntervalsType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            rilueIntervalsType.DataSource = _recInv.IntervalTypesTable();
            rilueIntervalsType.DisplayMember = "Description";
            rilueIntervalsType.ValueMember = "Id";
            rilueIntervalsType.PopulateColumns();
            rilueIntervalsType.Columns["Id"].Visible = false;

            // Binding TemplateId raises lueTemplate_EditValueChanged while _formLoading is set,
            // which is why that handler skips recomputing the template values during load.
            lueTemplate.DataBindings.Add("EditValue", bindingSource1, "TemplateId");
            lueTemplate.Properties.DataSource = _templateDataObject.DataTable;
            lueTemplate.Properties.DisplayMember = "Description";
            lueTemplate.Properties.ValueMember = "Id";
            lueTemplate.Properties.NullText = "";
            lueTemplate.Properties.PopulateViewColumns();
            lueTemplate.Properties.View.Columns["Recur"].Caption = "Every";
            lueTemplate.Properties.View.Columns["Interval"].ColumnEdit = rilueIntervalsType;
            lueTemplate.Properties.View.Columns["Id"].Visible = false;                                                                               
            lueTemplate.Properties.View.Columns["Code"].Visible = false;
            lueTemplate.Properties.View.Columns["BillDay"].Visible = false;
            lueTemplate.Properties.View.Columns["BillMonth"].Visible = false;
            lueTemplate.Properties.View.Columns["RecurMax"].Visible = false;
            lueTemplate.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;





            dtStartDate.DataBindings.Add("EditValue", bindingSource1, "StartDate");
            dtEndDate.DataBindings.Add("EditValue", bindingSource1, "EndDate");
            dtNextInvoiceDate.DataBindings.Add("EditValue", bindingSource1, "NextDate");
            txtLastInvoice.DataBindings.Add("Text", bindingSource1, "LastInvoice");
            txtReference.DataBindings.Add("Text", bindingSource1, "Reference");
            chkBlocked.DataBindings.Add("Checked", bindingSource1, "Blocked");

           
            spnNumInvoices.DataBindings.Add("Value", bindingSource1, "NumInvoices");
            spnInvoicesLeft.DataBindings.Add("Value", bindingSource1, "InvoicesLeft");


            bool newContract = (_formMode == enmFormMode.fmNew);
            // The template can be chosen only when adding a contract; the end date and last
            // invoice number are display-only.
            lueTemplate.Enabled = newContract;
            dtEndDate.Enabled = false;
            dtNextInvoiceDate.Enabled = true;
            txtLastInvoice.Enabled = false;
            spnNumInvoices.Enabled = true;
            spnInvoicesLeft.Enabled = true;

 

            lueSalesCode.DataBindings.Add("EditValue", bindingSource1, "SalesCode");
            lueSalesCode.Properties.DataSource = _salesCodeDataObject.DataTable;
            lueSalesCode.Properties.NullText = String.Empty;
            lueSalesCode.Properties.DisplayMember = "Description";
            lueSalesCode.Properties.ValueMember = "Code";
            lueSalesCode.Properties.PopulateViewColumns();

            // Keeps invoices left within 0 to 9999, the same upper bound and four-digit mask used
            // in the designer.
            spnInvoicesLeft.Properties.MaxValue = 9999;
            spnInvoicesLeft.Properties.MinValue = 0;
            

            // Only the first two generated columns stay visible in the sales-code popup.
            for (int counter = 0; counter < lueSalesCode.Properties.View.Columns.Count; counter++)
            {
                lueSalesCode.Properties.View.Columns[counter].Visible = counter < 2;

            }

            lueSalesCode.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;


            DataRow dataRow = _dataObject.GetRows()[0];
            btnSaveAndClose.Caption = _recInv.Literals[15];
            btnUndoAll.Caption = _recInv.Literals[16];
            btnClose.Caption = _recInv.Literals[4];
            rpgButtonGroup.Text = _recInv.Literals[65];


            grpBillingGroupDetails.Text = _recInv.Literals[62];
            lblScheduleInvoice.Text = _recInv.Literals[108];
            lblSalesCode.Text = _recInv.Literals[111];
            lblReference.Text = _recInv.Literals[110];
            lblStartDate.Text = _recInv.Literals[115];
            lblNextInvoice.Text = _recInv.Literals[120];
            lblLastDocNum.Text = _recInv.Literals[121];
            lblNumInvoices.Text = _recInv.Literals[122];
            lblInvoicesLeft.Text = _recInv.Literals[116];
            lblEndDate.Text = _recInv.Literals[123];
            chkBlocked.Text = _recInv.Literals[124];
            chkPerpetual.Text = _recInv.Literals[145];

            int numInvoices = 0;
            int invoicesLeft = 0;

            int.TryParse(dataRow["NumInvoices"].ToString(), out numInvoices);
            int.TryParse(dataRow["InvoicesLeft"].ToString(), out invoicesLeft);
            // Perpetual means both counts are zero: 0 and 0 checks it, while 12 and 5 leaves it
            // clear. Setting it here fires the checkbox handlers, which zero both spinners, but
            // those spinners are already zero in the checked case.
            chkPerpetual.Checked = (numInvoices + invoicesLeft) == 0;

        }

        private void lueSalesCode_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        private void lueTemplate_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
            // Skipped during load so that binding the stored TemplateId does not overwrite the
            // saved counts and dates with the template's defaults.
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
        /// A positive count clears Perpetual and raises the total to at least the remaining count;
        /// for example, left 8 with total 5 makes the total 8. A zero count leaves Perpetual
        /// unchanged, so the zeroing done by the Perpetual handlers does not loop back.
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
        /// Puts focus on the customer code when it is editable, otherwise on the sales code.
        /// </summary>
        private void ContractEditDialog_Activated(object sender, EventArgs e)
        {
            if (txtCustCode.Enabled)
                txtCustCode.Focus();
            else if (lueSalesCode.Enabled)
                lueSalesCode.Focus();

        }

        private void txtCustCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SelectCustomer();
        }

        /// <summary>
        /// When the picker returns no row, both customer fields are left as they were; otherwise
        /// the trimmed code and description are written into them.
        /// </summary>
        private void SelectCustomer()
        {
            try
            {
                DataRow drSelected = _customers.SelectCustomer(_recInv.Literals[30], _recInv.Literals[6], _recInv.Literals[7], "");

                if (drSelected != null)
                {
                    string custcode = drSelected["Code"].ToString().Trim();
                    string custdesc = drSelected["Description"].ToString().Trim();

                    txtCustCode.Text = custcode;
                    txtCustDesc.Text = custdesc;
                }
            }
            catch { }


        }

        /// <summary>
        /// Refreshes the description whenever focus leaves a hand-typed code, matching what
        /// SelectCustomer writes when a customer is picked.
        /// </summary>
        private void txtCustCode_Leave(object sender, EventArgs e)
        {
            txtCustDesc.Text = _customers.GetName(txtCustCode.Text.Trim());
        }

        /// <summary>
        /// Checking zeros both counts. Unchecking while both are zero sets the total to 1, so the
        /// contract no longer matches the both-zero rule that marks it perpetual on load.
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
                if ((spnInvoicesLeft.Value == 0) && (spnNumInvoices.Value == 0))
                {
                    spnNumInvoices.Value = 1;
                }
            }
        }

        private void GetInvoicesLeft(out int invoicesLeft, out int numInvoices)
        {
            invoicesLeft = 0;
            numInvoices = 0;

            DataRow dataRow = _dataObject.GetRows()[0];

            if (dataRow != null)
            {
                int.TryParse(dataRow["InvoicesLeft"].ToString(), out invoicesLeft);
                int.TryParse(dataRow["NumInvoices"].ToString(), out numInvoices);
            }
        }

        /// <summary>
        /// Repeats the zeroing on an edit-value change; both this handler and CheckedChanged are
        /// wired, so checking the box zeros the counts from either event.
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
        /// Picking a start date moves the next invoice date to the same value.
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
