/*
 * Edits one recurring-invoice schedule template held in the first row of the base class's data
 * table. The Load handler creates the invoice picker's data object and then binds every control
 * through bindingSource1. Edit handlers flag unsaved changes and keep linked controls consistent:
 * the interval choice decides which day picker is visible, and the perpetual box is tied to the
 * recurrence limit. ValidateData commits the bindings, then checks the description, the base
 * invoice and its currency, and warns if the template is already in a batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Sage.Pastel.Partner.Accounting;

namespace Sage.Pastel.Partner.Shared
{
    internal class TemplateEditDialog : EditDialogBase
    {
        private DevExpress.XtraEditors.GroupControl grpBillingGroupDetails;
        private DevExpress.XtraEditors.LookUpEdit lueMonthDay;
        private DevExpress.XtraEditors.LabelControl lblON;
        private DevExpress.XtraEditors.LabelControl lblIntervalName;
        private DevExpress.XtraEditors.SpinEdit spnRecur;
        private DevExpress.XtraEditors.LabelControl lblRecursEvery;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.RadioGroup rgrpInterval;
        private DevExpress.XtraEditors.GroupControl grpSchedule;
        private DevExpress.XtraEditors.LookUpEdit lueWeekDay;
        private DevExpress.XtraEditors.SpinEdit spnRecurMax;
        private DevExpress.XtraEditors.LabelControl lblRecurMax;
        private DevExpress.XtraEditors.LookUpEdit lueMonth;
        private DevExpress.XtraEditors.LabelControl lblScheduleNumber;
        private DevExpress.XtraEditors.TextEdit txtCode;
        private DevExpress.XtraEditors.LabelControl lblRecurringInvoice;
        private DevExpress.XtraEditors.ButtonEdit txtInvoice;
        private DevExpress.XtraEditors.CheckEdit chkPerpetual;
        private DevExpress.XtraEditors.TextEdit txtAnniversary;
        /// <summary>
        /// Picker source for the recurring-invoice lookup; it stays null until the Load handler
        /// runs, so selection works only after the form has loaded.
        /// </summary>
        private PastelDatabaseConnection.PastelDataObject _recurringInvoices = null;
        /// <summary>
        /// Supplies the localized literals, lookup tables, the help path and the database queries
        /// this dialog uses.
        /// </summary>
        private RecurringInvoices _recInv = null;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The base class receives Literals[18] and the data object before _recInv is stored, which
        /// is fine because _recInv is first read in the Load handler.
        /// </summary>
        public TemplateEditDialog(RecurringInvoices recInv, EditDialogBase.enmFormMode formMode, PastelDatabaseConnection.PastelDataObject dataObject)
            : base(recInv.Literals[18], formMode, dataObject)
        {
            InitializeComponent();
            _recInv = recInv;
        }

        #region Edit data form

        private void Templates_Load(object sender, EventArgs e)
        {
            helpProvider1.HelpNamespace = _recInv.HelpFilePath;

            this.Text = _recInv.Literals[29];
            rpgButtonGroup.Text = _recInv.Literals[65];

            // Created before SetControlProperties so the invoice picker has its data object once
            // the controls go live.
            _recurringInvoices = _recInv.NewRecurringInvoicesDataObject("", "", true);
            SetControlProperties();
        }

        private String DayName(int index)  // deal with 0..6
        {
            string result = string.Empty;
            if (index > -1 && index < 7)
                result = _recInv.DayNames[index];
            return result;
        }

        private string MonthName(int index)
        {
            return _recInv.MonthNames[index];
        }

        private void SetControlProperties()
        {
            // All later DataBindings go through this source, so the row they edit is whatever
            // _dataObject.DataTable holds.
            bindingSource1.DataSource = _dataObject.DataTable;
            //
            //    Initialise Weekdays
            //
            lueWeekDay.Top = lueMonthDay.Top;
            // Puts the weekday lookup exactly over the month-day lookup so the two can swap in the
            // same spot; rgrpInterval_EditValueChanged later decides which one shows.
            lueWeekDay.Left = lueMonthDay.Left;
            lueWeekDay.Visible = false;
            // Schedule Number
            if (_formMode == EditDialogBase.enmFormMode.fmNew)  //  we cannot change the Id
            {

                // Id is never bound in new mode, so the placeholder text is not written back to
                // the row.
                txtCode.Text = _recInv.Literals[128]; // "<AUTO>";
                txtCode.Enabled = false;
            }
            else
            {
                txtCode.DataBindings.Add("Text", bindingSource1, "Id");
                txtCode.Enabled = false;
            }
            // Description
            txtName.DataBindings.Add("Text", bindingSource1, "Description");
            // Caps the description at 40 characters in the editor itself.
            txtName.Properties.MaxLength = 40;
            //spnRecur
            spnRecur.DataBindings.Add("Value", bindingSource1, "Recur");
            //
            spnRecurMax.DataBindings.Add("Value", bindingSource1, "RecurMax");
            //lueMonthDay
            lueMonthDay.Properties.DataSource = _recInv.DaysOfMonthTable();
            lueMonthDay.Properties.ValueMember = "Id";
            lueMonthDay.Properties.DisplayMember = "Description";
            // lueWeekDay is bound to this same BillDay column, so whichever lookup is visible
            // writes the one stored day value.
            lueMonthDay.DataBindings.Add("EditValue", bindingSource1, "BillDay");
            lueMonthDay.Properties.PopulateColumns();
            // Hides the key column so the drop-down lists only the descriptions.
            lueMonthDay.Properties.Columns["Id"].Visible = false;
            //lueWeekDay
            lueWeekDay.Properties.DataSource = _recInv.DaysOfWeekTable();
            lueWeekDay.Properties.ValueMember = "Id";
            lueWeekDay.Properties.DisplayMember = "Description";
            lueWeekDay.DataBindings.Add("EditValue", bindingSource1, "BillDay");
            lueWeekDay.Properties.PopulateColumns();
            lueWeekDay.Properties.Columns["Id"].Visible = false;
            // "none" is not offered as a recurrence
            rgrpInterval.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, _recInv.RecurrenceName(1)));
            rgrpInterval.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(2, _recInv.RecurrenceName(2)));
            // Item values 1, 2 and 3 are the values written to the Interval column through the
            // binding below.
            rgrpInterval.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(3, _recInv.RecurrenceName(3)));

            //  NOW FOR THE KEY BIT
            txtInvoice.DataBindings.Add("Text", bindingSource1, "Invoice");
          
            // This runtime mask replaces the designer's mask: uppercase letters and digits only,
            // up to 8 characters. The "*" allows an empty value, which ValidateData rejects.
            txtInvoice.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtInvoice.Properties.Mask.EditMask = "[A-Z0-9]*";
            txtInvoice.Properties.MaxLength = 8;


            //Different way of binding
            rgrpInterval.DataBindings.Add("EditValue", bindingSource1, "Interval");

            btnSaveAndClose.Caption = _recInv.Literals[15];  //"Save and &Close";
            btnUndoAll.Caption = _recInv.Literals[16];  // "U&ndo All";
            btnClose.Caption = _recInv.Literals[4];  // "Cl&ose"
                //
            lblScheduleNumber.Text = _recInv.Literals[63];
            grpBillingGroupDetails.Text = _recInv.Literals[22];//"Recurring Invoice Description"
            grpSchedule.Text = _recInv.Literals[23];//"Template Editor"
            lblDescription.Text = _recInv.Literals[25]; // Description:
            lblRecurringInvoice.Text = _recInv.Literals[26]; // Recurring Invoice:
            lblRecursEvery.Text = _recInv.Literals[27]; // Recurs every :
            lblON.Text = _recInv.Literals[28];
            
            lblRecurMax.Text = _recInv.Literals[34]; 
            //
            txtAnniversary.Text = _recInv.Literals[147];
            chkPerpetual.Text = _recInv.Literals[145];
         
            // A limit of 0 means no maximum, so the box starts checked only when the bound
            // RecurMax is 0.
            chkPerpetual.Checked = spnRecurMax.Value == 0;
            // Set last, after every binding exists, so errors can be shown against the bound
            // controls.
            dxErrorProvider1.DataSource = bindingSource1;
        }

        private void rgrpInterval_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        private int DaysInMonth(int month)
        {
            return DateTime.DaysInMonth(DateTime.Now.Year, month);
        }

        /// <summary>
        /// Maps 0 to Literals[8], 1 to Literals[9], 2 to Literals[10], and anything else to
        /// Literals[11]; for example, interval 3 falls to the last branch.
        /// </summary>
        private string IntervalLabel(int interval)
        {
            string result;
            if (interval == 0)
                result = _recInv.Literals[8]; // WEEK
            else if (interval == 1)
                result = _recInv.Literals[9]; // MONTH
            else if (interval == 2)
                result = _recInv.Literals[10]; // Calendar Months
            else // Special Terms Anniversary
                result = _recInv.Literals[11]; // days

            return result;
        }

        protected override bool ValidateData()
        {
            bool result = true;
            int interval = 0;
            // If parsing fails, TryParse leaves interval at 0.
            int.TryParse(rgrpInterval.EditValue.ToString(), out interval);
            // Commits pending control values into the row, so the Id read below and the saved
            // values match what is on screen.
            bindingSource1.EndEdit();

            // Requires the table to hold at least one row; the dialog edits only Rows[0].
            DataRow trgRow = _dataObject.DataTable.Rows[0];
            int templateId = 0;
            // An Id that is empty or not numeric parses to 0, which the batch check below treats
            // as a template that is not yet saved.
            int.TryParse(trgRow["Id"].ToString(), out templateId);
            //
            //
            // Description of recurrence
            if (txtName.Text.Trim() == string.Empty)
            {
                dxErrorProvider1.SetError(txtName, _recInv.Literals[40]); // "Enter a description for this recurrence. ");
                result = false;
            }
            //
            //
            if (_recInv.IsDuplicateTemplateValue("Description", txtName.Text, templateId))
            {
                dxErrorProvider1.SetError(txtName, _recInv.Literals[42]); // "A record with the same Description exists.");
                result = false;
            }
            //
            // Invoice
            if (txtInvoice.Text.Trim() == string.Empty)
            {
                dxErrorProvider1.SetError(txtInvoice, _recInv.Literals[41]);
                result = false;
            }
            //
            DataRow trgDocument = _recInv.GetRecurringInvoiceRow(txtInvoice.Text.Trim());
            int currencyCode;
            if (trgDocument == null)
            {
                // "Invoice number has to refer to an existing Recurring Invoice. "
                dxErrorProvider1.SetError(txtInvoice, _recInv.Literals[47]);
                result = false;
            }
            else
            {
                currencyCode = -1;
                // TryParse sets currencyCode to 0 on failure, so a value that is not numeric
                // passes this check just as the base currency does.
                int.TryParse(trgDocument["CurrencyCode"].ToString(), out currencyCode);
                if (currencyCode != 0)
                {
                    dxErrorProvider1.SetError(txtInvoice, _recInv.Literals[150]); // "The base document for a schedule can only be in the base currency of the company"
                    result = false;
                }
            }
            //
            // Is this template in a Billing Run
            if (templateId != 0)
            {
                // Only informs the user; it does not change result, so saving still goes ahead.
                if (_recInv.IsTemplateInBatch(templateId))
                {
                    // " You are potentially going to disrupt the recurring invoice run for this template."
                    MessageBox.Show(_recInv.Literals[170].Replace("\\n", "\n"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return result;
        }

        private void lueWeekDay_Leave(object sender, EventArgs e)
        {
        }

        private void spnRecur_Leave(object sender, EventArgs e)
        {
   
        }

        private void lueMonthDay_Leave(object sender, EventArgs e)
        {

        }

        private void txtInvoice_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SelectRecurringInvoice();
        }

        private void SelectRecurringInvoice()
        {
            String result = _recInv.SelectRecurringInvoice(_recurringInvoices);
            // A null or empty result, for example from a cancelled picker, keeps the current
            // invoice number.
            if (result != string.Empty && result != null)
            {
                txtInvoice.Text = result;
            }
            
          }

       

        private void txtInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 opens the same picker as the glyph button.
            if (e.KeyCode == Keys.F5)
            {
                SelectRecurringInvoice();
            }
        }

        //Test to see if anything has changed in any of the controls.

        private void txtName_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        private void txtInvoice_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }


        private void lueWeekDay_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
 
        }

        private void spnRecur_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        private void lueMonthDay_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        private void lueMonth_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
        }

        private void spnRecurMax_EditValueChanged(object sender, EventArgs e)
        {
            SetDataHasChanged();
            // A positive limit turns perpetual off. Setting the value to 0 re-enters this handler,
            // but 0 fails the test, so the two handlers do not loop.
            if (spnRecurMax.Value > 0)
            {
                chkPerpetual.Checked = false;
            }
        }

        #region Special terms
        private void chkPerpetual_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking leaves the value at 0; the user must enter a positive limit.
            if (chkPerpetual.Checked)
            {
                spnRecurMax.Value = 0;
            }
        }
        #endregion

        private void rgrpInterval_EditValueChanged(object sender, EventArgs e)
        {
            int i = 0;
            // EditValue comes from the bound Interval column or from the radio item values 1 to 3;
            // anything unparseable becomes 0 and hides all three day controls.
            int.TryParse(rgrpInterval.EditValue.ToString(), out i);
            //
            lueWeekDay.Visible = (i == 1);
            lueMonthDay.Visible = (i == 2);
            // The anniversary text also takes the month-day position, so exactly one of the three
            // controls fills that spot for intervals 1 to 3.
            txtAnniversary.Top = lueMonthDay.Top;
            txtAnniversary.Left = lueMonthDay.Left;
            txtAnniversary.Visible = (i == 3);
            // Set the label for the chosen interval
            lblIntervalName.Text = IntervalLabel(i);
            //
            if (i == 1) // Week
            {
                // Both lookups share BillDay. A month-day index past 6, for example 14, has no
                // weekday, so the weekday pick resets to the first entry.
                int day = lueMonthDay.ItemIndex;  // Assume monthDay corresponds to 0..30
                if (day > 6)
                {
                    lueWeekDay.ItemIndex = 0;
                }
            }
            else
                if (i == 2) // Month
                {
                    // ItemIndex is -1 when the bound value matches no row, so the first month day
                    // is chosen.
                    if (lueMonthDay.ItemIndex < 0)
                    {
                        lueMonthDay.ItemIndex = 0;
                    }
                }

        }

         private void lblRecurringInvoice_Click(object sender, EventArgs e)
        {
            
        }

        private void lblDescription_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created components; the controls are released through
            // the form's own disposal in base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateEditDialog));
            this.grpBillingGroupDetails = new DevExpress.XtraEditors.GroupControl();
            this.txtInvoice = new DevExpress.XtraEditors.ButtonEdit();
            this.lblRecurringInvoice = new DevExpress.XtraEditors.LabelControl();
            this.lblScheduleNumber = new DevExpress.XtraEditors.LabelControl();
            this.txtCode = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.rgrpInterval = new DevExpress.XtraEditors.RadioGroup();
            this.lueMonthDay = new DevExpress.XtraEditors.LookUpEdit();
            this.lblON = new DevExpress.XtraEditors.LabelControl();
            this.lblIntervalName = new DevExpress.XtraEditors.LabelControl();
            this.spnRecur = new DevExpress.XtraEditors.SpinEdit();
            this.lblRecursEvery = new DevExpress.XtraEditors.LabelControl();
            this.grpSchedule = new DevExpress.XtraEditors.GroupControl();
            this.txtAnniversary = new DevExpress.XtraEditors.TextEdit();
            this.chkPerpetual = new DevExpress.XtraEditors.CheckEdit();
            this.lueMonth = new DevExpress.XtraEditors.LookUpEdit();
            this.lueWeekDay = new DevExpress.XtraEditors.LookUpEdit();
            this.spnRecurMax = new DevExpress.XtraEditors.SpinEdit();
            this.lblRecurMax = new DevExpress.XtraEditors.LabelControl();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBillingGroupDetails)).BeginInit();
            this.grpBillingGroupDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgrpInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueMonthDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecur.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSchedule)).BeginInit();
            this.grpSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnniversary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPerpetual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueWeekDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecurMax.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Size = new System.Drawing.Size(513, 96);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // grpBillingGroupDetails
            // 
            this.grpBillingGroupDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBillingGroupDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.grpBillingGroupDetails.Controls.Add(this.txtInvoice);
            this.grpBillingGroupDetails.Controls.Add(this.lblRecurringInvoice);
            this.grpBillingGroupDetails.Controls.Add(this.lblScheduleNumber);
            this.grpBillingGroupDetails.Controls.Add(this.txtCode);
            this.grpBillingGroupDetails.Controls.Add(this.lblDescription);
            this.grpBillingGroupDetails.Controls.Add(this.txtName);
            this.grpBillingGroupDetails.Location = new System.Drawing.Point(0, 110);
            this.grpBillingGroupDetails.LookAndFeel.SkinName = "Visual Studio 2013 Dark";
            this.grpBillingGroupDetails.Name = "grpBillingGroupDetails";
            this.grpBillingGroupDetails.Size = new System.Drawing.Size(511, 100);
            this.grpBillingGroupDetails.TabIndex = 1;
            this.grpBillingGroupDetails.Text = "@Billing Group Details";
            // 
            // txtInvoice
            // 
            this.txtInvoice.Location = new System.Drawing.Point(131, 63);
            this.txtInvoice.Name = "txtInvoice";
            this.txtInvoice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Sage.Pastel.Partner.Shared.Properties.Resources.Zoom3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtInvoice.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.txtInvoice.Properties.Mask.EditMask = "[0-9A-Z]+";
            this.txtInvoice.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtInvoice.Properties.MaxLength = 8;
            this.txtInvoice.Size = new System.Drawing.Size(113, 20);
            this.txtInvoice.TabIndex = 16;
            this.txtInvoice.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtInvoice_ButtonClick);
            this.txtInvoice.EditValueChanged += new System.EventHandler(this.txtInvoice_EditValueChanged);
            this.txtInvoice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInvoice_KeyDown);
            // 
            // lblRecurringInvoice
            // 
            this.lblRecurringInvoice.Location = new System.Drawing.Point(12, 66);
            this.lblRecurringInvoice.Name = "lblRecurringInvoice";
            this.lblRecurringInvoice.Size = new System.Drawing.Size(94, 13);
            this.lblRecurringInvoice.TabIndex = 15;
            this.lblRecurringInvoice.Text = "@Recurring Invoice";
            this.lblRecurringInvoice.Click += new System.EventHandler(this.lblRecurringInvoice_Click);
            // 
            // lblScheduleNumber
            // 
            this.lblScheduleNumber.Location = new System.Drawing.Point(331, 0);
            this.lblScheduleNumber.Name = "lblScheduleNumber";
            this.lblScheduleNumber.Size = new System.Drawing.Size(97, 13);
            this.lblScheduleNumber.TabIndex = 14;
            this.lblScheduleNumber.Text = "@Scheduled Invoice";
            this.lblScheduleNumber.Visible = false;
            // 
            // txtCode
            // 
            this.txtCode.EditValue = "";
            this.txtCode.Location = new System.Drawing.Point(446, -3);
            this.txtCode.Name = "txtCode";
            this.txtCode.Properties.Mask.EditMask = "[0-9A-Z]+";
            this.txtCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtCode.Properties.MaxLength = 5;
            this.txtCode.Size = new System.Drawing.Size(60, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.Visible = false;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 36);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "@Description";
            this.lblDescription.Click += new System.EventHandler(this.lblDescription_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(131, 33);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(246, 20);
            this.txtName.TabIndex = 1;
            this.txtName.EditValueChanged += new System.EventHandler(this.txtName_EditValueChanged);
            // 
            // rgrpInterval
            // 
            this.rgrpInterval.Location = new System.Drawing.Point(5, 26);
            this.rgrpInterval.Name = "rgrpInterval";
            this.rgrpInterval.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.rgrpInterval.Properties.Appearance.Options.UseBackColor = true;
            this.rgrpInterval.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgrpInterval.Size = new System.Drawing.Size(143, 90);
            this.rgrpInterval.TabIndex = 0;
            this.rgrpInterval.SelectedIndexChanged += new System.EventHandler(this.rgrpInterval_SelectedIndexChanged);
            this.rgrpInterval.EditValueChanged += new System.EventHandler(this.rgrpInterval_EditValueChanged);
            // 
            // lueMonthDay
            // 
            this.lueMonthDay.Location = new System.Drawing.Point(266, 61);
            this.lueMonthDay.Name = "lueMonthDay";
            this.lueMonthDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueMonthDay.Size = new System.Drawing.Size(78, 20);
            this.lueMonthDay.TabIndex = 3;
            this.lueMonthDay.EditValueChanged += new System.EventHandler(this.lueMonthDay_EditValueChanged);
            this.lueMonthDay.Leave += new System.EventHandler(this.lueMonthDay_Leave);
            // 
            // lblON
            // 
            this.lblON.Location = new System.Drawing.Point(174, 64);
            this.lblON.Name = "lblON";
            this.lblON.Size = new System.Drawing.Size(24, 13);
            this.lblON.TabIndex = 2;
            this.lblON.Text = "@On";
            // 
            // lblIntervalName
            // 
            this.lblIntervalName.Location = new System.Drawing.Point(309, 36);
            this.lblIntervalName.Name = "lblIntervalName";
            this.lblIntervalName.Size = new System.Drawing.Size(45, 13);
            this.lblIntervalName.TabIndex = 9;
            this.lblIntervalName.Text = "@Months";
            // 
            // spnRecur
            // 
            this.spnRecur.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnRecur.Location = new System.Drawing.Point(266, 32);
            this.spnRecur.Name = "spnRecur";
            this.spnRecur.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnRecur.Properties.MaxValue = new decimal(new int[] {
            48,
            0,
            0,
            0});
            this.spnRecur.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnRecur.Size = new System.Drawing.Size(37, 20);
            this.spnRecur.TabIndex = 1;
            this.spnRecur.EditValueChanged += new System.EventHandler(this.spnRecur_EditValueChanged);
            this.spnRecur.Leave += new System.EventHandler(this.spnRecur_Leave);
            // 
            // lblRecursEvery
            // 
            this.lblRecursEvery.Location = new System.Drawing.Point(174, 36);
            this.lblRecursEvery.Name = "lblRecursEvery";
            this.lblRecursEvery.Size = new System.Drawing.Size(74, 13);
            this.lblRecursEvery.TabIndex = 7;
            this.lblRecursEvery.Text = "@Recurs Every";
            // 
            // grpSchedule
            // 
            this.grpSchedule.Controls.Add(this.txtAnniversary);
            this.grpSchedule.Controls.Add(this.chkPerpetual);
            this.grpSchedule.Controls.Add(this.lueMonth);
            this.grpSchedule.Controls.Add(this.lueWeekDay);
            this.grpSchedule.Controls.Add(this.spnRecurMax);
            this.grpSchedule.Controls.Add(this.lblRecurMax);
            this.grpSchedule.Controls.Add(this.rgrpInterval);
            this.grpSchedule.Controls.Add(this.lblIntervalName);
            this.grpSchedule.Controls.Add(this.spnRecur);
            this.grpSchedule.Controls.Add(this.lblRecursEvery);
            this.grpSchedule.Controls.Add(this.lueMonthDay);
            this.grpSchedule.Controls.Add(this.lblON);
            this.grpSchedule.Location = new System.Drawing.Point(0, 216);
            this.grpSchedule.Name = "grpSchedule";
            this.grpSchedule.Size = new System.Drawing.Size(511, 126);
            this.grpSchedule.TabIndex = 15;
            this.grpSchedule.Text = "@Schedule";
            // 
            // txtAnniversary
            // 
            this.txtAnniversary.EditValue = "@Anniversary of Start Date";
            this.txtAnniversary.Enabled = false;
            this.txtAnniversary.Location = new System.Drawing.Point(353, 0);
            this.txtAnniversary.Name = "txtAnniversary";
            this.txtAnniversary.Properties.Mask.EditMask = "[0-9A-Z]+";
            this.txtAnniversary.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtAnniversary.Properties.MaxLength = 5;
            this.txtAnniversary.Size = new System.Drawing.Size(153, 20);
            this.txtAnniversary.TabIndex = 17;
            // 
            // chkPerpetual
            // 
            this.chkPerpetual.Location = new System.Drawing.Point(309, 90);
            this.chkPerpetual.MenuManager = this.ribbonControl1;
            this.chkPerpetual.Name = "chkPerpetual";
            this.chkPerpetual.Properties.Caption = "@Perpetual";
            this.chkPerpetual.Size = new System.Drawing.Size(129, 19);
            this.chkPerpetual.TabIndex = 43;
            this.chkPerpetual.CheckedChanged += new System.EventHandler(this.chkPerpetual_CheckedChanged);
            // 
            // lueMonth
            // 
            this.lueMonth.Location = new System.Drawing.Point(347, 61);
            this.lueMonth.Name = "lueMonth";
            this.lueMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueMonth.Size = new System.Drawing.Size(99, 20);
            this.lueMonth.TabIndex = 4;
            this.lueMonth.Visible = false;
            this.lueMonth.EditValueChanged += new System.EventHandler(this.lueMonth_EditValueChanged);
            // 
            // lueWeekDay
            // 
            this.lueWeekDay.Location = new System.Drawing.Point(10, 32);
            this.lueWeekDay.Name = "lueWeekDay";
            this.lueWeekDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueWeekDay.Size = new System.Drawing.Size(132, 20);
            this.lueWeekDay.TabIndex = 0;
            this.lueWeekDay.EditValueChanged += new System.EventHandler(this.lueWeekDay_EditValueChanged);
            this.lueWeekDay.Leave += new System.EventHandler(this.lueWeekDay_Leave);
            // 
            // spnRecurMax
            // 
            this.spnRecurMax.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnRecurMax.Location = new System.Drawing.Point(266, 90);
            this.spnRecurMax.Name = "spnRecurMax";
            this.spnRecurMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnRecurMax.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.spnRecurMax.Size = new System.Drawing.Size(37, 20);
            this.spnRecurMax.TabIndex = 5;
            this.spnRecurMax.EditValueChanged += new System.EventHandler(this.spnRecurMax_EditValueChanged);
            // 
            // lblRecurMax
            // 
            this.lblRecurMax.Location = new System.Drawing.Point(174, 93);
            this.lblRecurMax.Name = "lblRecurMax";
            this.lblRecurMax.Size = new System.Drawing.Size(70, 13);
            this.lblRecurMax.TabIndex = 16;
            this.lblRecurMax.Text = "@Recurrences";
            // 
            // TemplateEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 343);
            this.Controls.Add(this.grpSchedule);
            this.Controls.Add(this.grpBillingGroupDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.helpProvider1.SetHelpKeyword(this, "1094");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplateEditDialog";
            this.helpProvider1.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "@Edit Schedules";
            this.Load += new System.EventHandler(this.Templates_Load);
            this.Controls.SetChildIndex(this.grpBillingGroupDetails, 0);
            this.Controls.SetChildIndex(this.grpSchedule, 0);
            this.Controls.SetChildIndex(this.ribbonControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBillingGroupDetails)).EndInit();
            this.grpBillingGroupDetails.ResumeLayout(false);
            this.grpBillingGroupDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgrpInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueMonthDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecur.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSchedule)).EndInit();
            this.grpSchedule.ResumeLayout(false);
            this.grpSchedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnniversary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPerpetual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueWeekDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecurMax.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }




        #endregion

    }
}
