/*
 * A modal dialog that edits the first row of a "Settings" table in place. Entry type, tax type,
 * account number and the no-post-bank flag are bound directly to controls, while the override
 * method (0, 1 or 2) is mapped by hand onto three radio buttons. The constructor stores the lookup
 * tables and the caption strings, and Load sets the captions, wires the bindings and checks the
 * radio that matches the stored method. OK writes the chosen method back, blanks AccNum for
 * methods 0 and 1, then validates. Only a passing check clears Cancelled and closes the form.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Pastel.Partner.Accounting.SageCapture
{
    public class SageCaptureSettingsForm : XtraForm
    {
        private DataTable _dtBalanceSheetAccounts;
        private DataTable _dtTaxTypes;
        private DataTable _dtEntryTypes;
        /// <summary>
        /// Caption and message strings looked up by fixed index. The highest index read is 54, so
        /// the array needs at least 55 entries.
        /// </summary>
        private string[] _literals;
        /// <summary>
        /// Every read and write in this class uses only Rows[0], so the table must hold at least
        /// one row before Load runs.
        /// </summary>
        private DataTable _dtSettings;

        private LabelControl lblEntryType;
        private LookUpEdit lueEntryTypes;
        private LookUpEdit lueTaxTypes;
        private LabelControl lblTaxType;
        private LookUpEdit lueAccounts;
        private Zalvetix.Forms.Button btnCancel;
        private Zalvetix.Forms.Button btnOk;
        private CheckEdit chkNoPostBank;
        private RadioButton optOverride1;
        private RadioButton optOverride2;
        private RadioButton optOverride0;
        private LabelControl labelControl1;

        private IContainer components = null;

        public DataTable DtEntryTypes
        {
            get { return _dtEntryTypes; }
            set { _dtEntryTypes = value; }
        }

        /// <summary>
        /// Starts true and is set false only in SaveAndClose after validation passes, so closing
        /// through Cancel or Escape leaves it true.
        /// </summary>
        public bool Cancelled { get; set; } = true;

        /// <summary>
        /// Skin and default font are set before InitializeComponent creates the controls.
        /// Tables["Settings"] returns null if the data set has no table of that name.
        /// </summary>
        public SageCaptureSettingsForm(DataSet dsSettings, DataTable dtEntryTypes, DataTable dtTaxTypes, DataTable dtBalanceSheetAccounts, string[] literals)
        {
            _literals = literals;
            // Theming stuff: Let Devexpress know about the latest version of themes
            System.Reflection.Assembly skinAssembly = typeof(DevExpress.UserSkins.SkinProject8).Assembly;
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(skinAssembly);
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Sage 2017";
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new Font("Segoe UI", 8);
            this.Font = new Font("Segoe UI", 9);

            _dtEntryTypes = dtEntryTypes;
            _dtTaxTypes = dtTaxTypes;
            _dtSettings = dsSettings.Tables["Settings"];
            _dtBalanceSheetAccounts = dtBalanceSheetAccounts;

            InitializeComponent();
        }

        #region Form events

        /// <summary>
        /// Each lookup gets its DataSource before PopulateColumns, which builds one column per
        /// field of that source. The lines after it hide every column except Description by name,
        /// so those fields must exist in the tables passed in.
        /// </summary>
        private void SageCaptureSettingsForm_Load(object sender, EventArgs e)
        {
            this.Text = _literals[36];

            lblEntryType.Text = _literals[37];
            lblTaxType.Text = _literals[38];
            optOverride1.Text = _literals[53];
            optOverride2.Text = _literals[40];
            optOverride0.Text = _literals[54];
            chkNoPostBank.Text = _literals[52];

            // EditValue is bound two-way to the EntryType field of the settings table, and the
            // lookup stores the chosen row's EntryType while showing its Description.
            lueEntryTypes.DataBindings.Add("EditValue", _dtSettings, "EntryType");
            lueEntryTypes.Properties.DataSource = _dtEntryTypes;
            lueEntryTypes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            lueEntryTypes.Properties.ValueMember = "EntryType";
            lueEntryTypes.Properties.DisplayMember = "Description";
            lueEntryTypes.Properties.PopulateColumns();
            lueEntryTypes.Properties.Columns["EntryType"].Visible = false;
            lueEntryTypes.Properties.Columns["DrCr"].Visible = false;
            lueEntryTypes.Properties.Columns["GenerateDetails"].Visible = false;
            lueEntryTypes.Properties.Columns["DefaultGDC"].Visible = false;
            lueEntryTypes.Properties.Columns["PeriodOrDate"].Visible = false;
            lueEntryTypes.Properties.Columns["CBNumber"].Visible = false;
            lueEntryTypes.Properties.Columns["BankAccount"].Visible = false;
            lueEntryTypes.Properties.Columns["CurrencyCode"].Visible = false;
            lueEntryTypes.Properties.AllowFocused = true;
            lueEntryTypes.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lueEntryTypes.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lueEntryTypes.Properties.HideSelection = false;
            lueEntryTypes.Properties.ShowLines = false;
            lueEntryTypes.Properties.ReadOnly = false;
            lueEntryTypes.Properties.ShowHeader = false;

            lueTaxTypes.DataBindings.Add("EditValue", _dtSettings, "TaxType");
            lueTaxTypes.Properties.DataSource = _dtTaxTypes;
            lueTaxTypes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            lueTaxTypes.Properties.NullText = "";
            lueTaxTypes.Properties.ValueMember = "Code";
            lueTaxTypes.Properties.DisplayMember = "Description";
            lueTaxTypes.Properties.PopulateColumns();
            lueTaxTypes.Properties.Columns["Code"].Visible = false;
            lueTaxTypes.Properties.Columns["StartDate"].Visible = false;
            lueTaxTypes.Properties.Columns["EndDate"].Visible = false;
            lueTaxTypes.Properties.Columns["Percentage"].Visible = false;
            lueTaxTypes.Properties.AllowFocused = true;
            lueTaxTypes.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lueTaxTypes.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lueTaxTypes.Properties.HideSelection = false;
            lueTaxTypes.Properties.ShowLines = false;
            lueTaxTypes.Properties.ReadOnly = false;
            lueTaxTypes.Properties.ShowHeader = false;

            // AccNum holds a Code from the balance-sheet accounts table, with the Description
            // shown.
            lueAccounts.DataBindings.Add("EditValue", _dtSettings, "AccNum");
            lueAccounts.Properties.ShowHeader = false;
            lueAccounts.Properties.DataSource = _dtBalanceSheetAccounts;
            lueAccounts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            lueAccounts.Properties.NullText = string.Empty;
            lueAccounts.Properties.ValueMember = "Code";
            lueAccounts.Properties.DisplayMember = "Description";
            lueAccounts.Properties.PopulateColumns();
            lueAccounts.Properties.Columns["Code"].Visible = false;
            lueAccounts.Properties.AllowFocused = true;
            lueAccounts.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lueAccounts.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lueAccounts.Properties.HideSelection = false;
            lueAccounts.Properties.ShowLines = false;
            lueAccounts.Properties.ReadOnly = false;

            chkNoPostBank.DataBindings.Add("Checked", _dtSettings, "NoPostBank");

            // Handle the override method setting
            int iOverrideMethod;
            // TryParse leaves 0 on failure, so a null or non-numeric value selects "do not
            // override". A value such as 5 leaves all three radios unchecked. Checking a radio
            // raises optOverride_CheckedChanged, which sets the account and bank controls to
            // match.
            int.TryParse(_dtSettings.Rows[0]["OverrideMethod"].ToString(), out iOverrideMethod);
            if (iOverrideMethod == 0)
                optOverride0.Checked = true;
            else if (iOverrideMethod == 1)
                optOverride1.Checked = true;
            else if (iOverrideMethod == 2)
                optOverride2.Checked = true;
        }

        #endregion

        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveAndClose();
        }

        /// <summary>
        /// The method is written into the row before validation, so if validation fails the row
        /// already holds the new method and the form stays open. Methods 0 and 1 blank AccNum.
        /// Method 2 keeps whatever the account lookup put there.
        /// </summary>
        private void SaveAndClose()
        {
            if (optOverride0.Checked)
            {
                _dtSettings.Rows[0]["OverrideMethod"] = 0;
                _dtSettings.Rows[0]["AccNum"] = "";
            }
            else if (optOverride1.Checked)
            {
                _dtSettings.Rows[0]["OverrideMethod"] = 1;
                _dtSettings.Rows[0]["AccNum"] = "";
            }
            else if (optOverride2.Checked)
            {
                _dtSettings.Rows[0]["OverrideMethod"] = 2;
            }

            if (ValidData())
            {
                Cancelled = false;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads from the row, not from the controls, so it sees what SaveAndClose just wrote.
        /// </summary>
        private bool ValidData()
        {
            bool blnRes = true;
            string strAccNum = _dtSettings.Rows[0]["AccNum"].ToString().Trim();
            int iOverrideMethod;
            int.TryParse(_dtSettings.Rows[0]["OverrideMethod"].ToString(), out iOverrideMethod);

            int iEntryType = 0;
            int.TryParse(_dtSettings.Rows[0]["EntryType"].ToString(), out iEntryType);

            lueAccounts.ErrorText = string.Empty;
            lueEntryTypes.ErrorText = string.Empty;

            // Earlier errors are cleared first so they don't carry over into this check.
            _dtSettings.Rows[0].ClearErrors();

            // The only failing case: OverrideMethod 2 with AccNum "  " trims to empty, shows the
            // account error text and returns false.
            if (strAccNum == string.Empty && iOverrideMethod == 2)
            {
                lueAccounts.ErrorText = _literals[39];
                blnRes = false;
            }

            return blnRes;
        }
        #endregion

        /// <summary>
        /// The Delete button added in InitializeComponent clears the account by setting an empty
        /// string rather than null.
        /// </summary>
        private void lueAccounts_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                lueAccounts.EditValue = string.Empty;
            }
        }

        private void lueAccounts_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void chkNoPostBank_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void lueTaxTypes_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by all three radios. It fires both for the radio losing its check and for the one
        /// gaining it, and each call recomputes from the current state. Under method 2 the bank box
        /// is disabled and forced off, and the account lookup is enabled. Under 0 or 1 the box is
        /// enabled, and the account is blanked and disabled.
        /// </summary>
        private void optOverride_CheckedChanged(object sender, EventArgs e)
        {
            if (optOverride0.Checked || optOverride1.Checked)
            {
                chkNoPostBank.Enabled = true;
            }
            else
            {
                chkNoPostBank.Enabled = false;
                chkNoPostBank.Checked = false;
            }
            if (!optOverride2.Checked)
                lueAccounts.EditValue = string.Empty;
            lueAccounts.Enabled = optOverride2.Checked;
        }

        /// <summary>
        /// The component container is disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the entry-type and tax-type lookups at the top, the three override radios under
        /// the account heading, then the account lookup, the bank check box and the OK and Cancel
        /// buttons. AcceptButton and CancelButton route Enter and Escape to the OK and Cancel click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEntryType = new DevExpress.XtraEditors.LabelControl();
            this.lueEntryTypes = new DevExpress.XtraEditors.LookUpEdit();
            this.lueTaxTypes = new DevExpress.XtraEditors.LookUpEdit();
            this.lblTaxType = new DevExpress.XtraEditors.LabelControl();
            this.lueAccounts = new DevExpress.XtraEditors.LookUpEdit();
            this.btnCancel = new Zalvetix.Forms.Button();
            this.btnOk = new Zalvetix.Forms.Button();
            this.chkNoPostBank = new DevExpress.XtraEditors.CheckEdit();
            this.optOverride1 = new System.Windows.Forms.RadioButton();
            this.optOverride2 = new System.Windows.Forms.RadioButton();
            this.optOverride0 = new System.Windows.Forms.RadioButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.lueEntryTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTaxTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoPostBank.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEntryType
            // 
            this.lblEntryType.Location = new System.Drawing.Point(12, 22);
            this.lblEntryType.Name = "lblEntryType";
            this.lblEntryType.Size = new System.Drawing.Size(178, 13);
            this.lblEntryType.TabIndex = 37;
            this.lblEntryType.Text = "Entry Type for Expense Transactions";
            // 
            // lueEntryTypes
            // 
            this.lueEntryTypes.Location = new System.Drawing.Point(285, 19);
            this.lueEntryTypes.Name = "lueEntryTypes";
            this.lueEntryTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueEntryTypes.Size = new System.Drawing.Size(325, 20);
            this.lueEntryTypes.TabIndex = 0;
            // 
            // lueTaxTypes
            // 
            this.lueTaxTypes.Location = new System.Drawing.Point(285, 45);
            this.lueTaxTypes.Name = "lueTaxTypes";
            this.lueTaxTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueTaxTypes.Size = new System.Drawing.Size(325, 20);
            this.lueTaxTypes.TabIndex = 1;
            this.lueTaxTypes.EditValueChanged += new System.EventHandler(this.lueTaxTypes_EditValueChanged);
            // 
            // lblTaxType
            // 
            this.lblTaxType.Location = new System.Drawing.Point(12, 48);
            this.lblTaxType.Name = "lblTaxType";
            this.lblTaxType.Size = new System.Drawing.Size(149, 13);
            this.lblTaxType.TabIndex = 39;
            this.lblTaxType.Text = "Tax Type for Zero Rated Items";
            // 
            // lueAccounts
            // 
            this.lueAccounts.Location = new System.Drawing.Point(28, 168);
            this.lueAccounts.Name = "lueAccounts";
            this.lueAccounts.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lueAccounts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lueAccounts.Size = new System.Drawing.Size(345, 20);
            this.lueAccounts.TabIndex = 5;
            this.lueAccounts.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lueAccounts_ButtonClick);
            this.lueAccounts.EditValueChanged += new System.EventHandler(this.lueAccounts_EditValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(244, 245, 248);
            this.btnCancel.ButtonType = Zalvetix.Forms.Button.ZalvetixButtonType.Secondary;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(144, 148, 159);
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 225, 226);
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 225, 226);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(30, 34, 40);
            this.btnCancel.Location = new System.Drawing.Point(524, 224);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MinimumSize = new System.Drawing.Size(75, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.btnCancel.Size = new System.Drawing.Size(86, 29);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(37, 91, 199);
            this.btnOk.ButtonType = Zalvetix.Forms.Button.ZalvetixButtonType.Primary;
            this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(144, 148, 159);
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(29, 71, 156);
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(29, 71, 156);
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(432, 224);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.MinimumSize = new System.Drawing.Size(75, 25);
            this.btnOk.Name = "btnOk";
            this.btnOk.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.btnOk.Size = new System.Drawing.Size(86, 29);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkNoPostBank
            // 
            this.chkNoPostBank.Location = new System.Drawing.Point(12, 194);
            this.chkNoPostBank.Name = "chkNoPostBank";
            this.chkNoPostBank.Properties.Appearance.Options.UseTextOptions = true;
            this.chkNoPostBank.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.chkNoPostBank.Properties.Caption = "Do not create Cash Book batch entries";
            this.chkNoPostBank.Size = new System.Drawing.Size(291, 19);
            this.chkNoPostBank.TabIndex = 6;
            this.chkNoPostBank.CheckedChanged += new System.EventHandler(this.chkNoPostBank_CheckedChanged);
            // 
            // optOverride1
            // 
            this.optOverride1.AutoSize = true;
            this.optOverride1.Location = new System.Drawing.Point(12, 122);
            this.optOverride1.Name = "optOverride1";
            this.optOverride1.Size = new System.Drawing.Size(248, 17);
            this.optOverride1.TabIndex = 3;
            this.optOverride1.TabStop = true;
            this.optOverride1.Text = "Override with last entered Account per sender";
            this.optOverride1.UseVisualStyleBackColor = true;
            this.optOverride1.CheckedChanged += new System.EventHandler(this.optOverride_CheckedChanged);
            // 
            // optOverride2
            // 
            this.optOverride2.AutoSize = true;
            this.optOverride2.Location = new System.Drawing.Point(12, 145);
            this.optOverride2.Name = "optOverride2";
            this.optOverride2.Size = new System.Drawing.Size(192, 17);
            this.optOverride2.TabIndex = 4;
            this.optOverride2.TabStop = true;
            this.optOverride2.Text = "Override with specified GL Account";
            this.optOverride2.UseVisualStyleBackColor = true;
            this.optOverride2.CheckedChanged += new System.EventHandler(this.optOverride_CheckedChanged);
            // 
            // optOverride0
            // 
            this.optOverride0.AutoSize = true;
            this.optOverride0.Location = new System.Drawing.Point(12, 99);
            this.optOverride0.Name = "optOverride0";
            this.optOverride0.Size = new System.Drawing.Size(100, 17);
            this.optOverride0.TabIndex = 2;
            this.optOverride0.TabStop = true;
            this.optOverride0.Text = "Do not override";
            this.optOverride0.UseVisualStyleBackColor = true;
            this.optOverride0.CheckedChanged += new System.EventHandler(this.optOverride_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 80);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(87, 13);
            this.labelControl1.TabIndex = 40;
            this.labelControl1.Text = "Bank / GL Account";
            // 
            // SageCaptureSettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(622, 262);
            this.ControlBox = false;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.optOverride0);
            this.Controls.Add(this.optOverride2);
            this.Controls.Add(this.optOverride1);
            this.Controls.Add(this.chkNoPostBank);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lueAccounts);
            this.Controls.Add(this.lueTaxTypes);
            this.Controls.Add(this.lblTaxType);
            this.Controls.Add(this.lueEntryTypes);
            this.Controls.Add(this.lblEntryType);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SageCaptureSettingsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sage Capture Settings";
            this.Load += new System.EventHandler(this.SageCaptureSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lueEntryTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTaxTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoPostBank.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
