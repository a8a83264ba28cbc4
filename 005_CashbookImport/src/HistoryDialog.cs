/*
 * Shows a list of past cashbook transactions in a read-only grid. On load it points the module,
 * tax and project lookup editors at lists held by Util. It then copies each transaction in
 * Util.History into a new row of the dataset's Statement table, which the grid reads through
 * statementBindingSource. Util must be assigned before the form loads, because every list property
 * and the load handler read it directly. Escape, or the Close button (which carries
 * DialogResult.Cancel and is also the AcceptButton), dismisses the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using CashbookImport.Models.DTO.ComStructures;

namespace CashbookImport
{
    public class HistoryDialog : CashbookImport.Controls.BaseForm
    {
        public HistoryDialog()
        {
            InitializeComponent();

           
            // Runs after InitializeComponent, so it replaces the icon that the designer code loads
            // from resources.
            this.Icon = ImportUtil.AppIcon;
        }

      
        /// <summary>
        /// Must be set before Load fires; nothing here checks it for null.
        /// </summary>
        internal ImportUtil Util { get; set; }

      
        /// <summary>
        /// Each of these reads through Util on every access rather than caching, so they always
        /// return Util's current lists.
        /// </summary>
        private List<LookupRecord> ModuleList { get { return this.Util.Modules; } }
        private List<LookupRecord> TaxRateList { get { return this.Util.TaxRates; } }
        private List<LookupRecord> ProjectList { get { return this.Util.Projects; } }
        private List<LookupRecord> CustomerList { get { return this.Util.Customers; } }
        private List<LookupRecord> SupplierList { get { return this.Util.Suppliers; } }
        private List<GLAccount> GLAccountList { get { return this.Util.GLAccounts; } }
        private List<LookupRecord> CashbookList { get { return this.Util.Cashbooks; } }
        
        private Boolean validateData()
        {

            return false;
        }

        /// <summary>
        /// The lookup data sources are set before any rows are added, so coded values such as
        /// TaxRate display through each lookup's DisplayMember.
        /// </summary>
        private void SplitDialog_Load(object sender, EventArgs e)
        {
            this.repositoryLookupModule.DataSource = this.ModuleList;
            this.repositoryLookupTax.DataSource = this.TaxRateList;
            this.repositoryLookupProject.DataSource = this.ProjectList;
            // Rows are appended to the table without clearing it first.
            foreach (CashBookTransaction item in this.Util.History)
            {
                StatementDataSet.StatementRow r = this.statementDataSet.Statement.NewStatementRow();
                // Account, Module, Project and Description get fixed blank or zero values rather
                // than anything from the transaction.
                r.Account = string.Empty;
                r.Module = 0;
                r.Project = string.Empty;
                r.Reference = item.Reference;
                r.Description = string.Empty;
                // Trim is called on Description directly, so a null description throws here; the
                // trimmed text is passed to Util.Truncate with the column's MaxLength as the
                // limit.
                r.LedgerDescription = this.Util.Truncate(item.Description.Trim(), this.statementDataSet.Statement.LedgerDescriptionColumn.MaxLength);
                r.Date = item.Date;
                r.TaxRate = item.TaxRate;
                r.Debit = item.Debit;
                r.Credit = item.Credit;
                r.Extra1 = item.Extra1;
                r.Extra2 = item.Extra2;
                r.Extra3 = item.Extra3;
                r.TransactionType = item.TransactionType;

                this.statementDataSet.Statement.AddStatementRow(r);
            }

        }

        /// <summary>
        /// The account lookup is given no data source, so this shows the stored account code
        /// itself; a null value shows as blank.
        /// </summary>
        private void repositoryLookupAccount_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is null)
            {
                e.DisplayText = "";
            }
            else
            {
                e.DisplayText = e.Value.ToString();
            }
        }

        private void HistoryDialog_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so the form sees Escape even while the grid has focus.
        /// </summary>
        private void HistoryDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

      
        /// <summary>
        /// Disposes the designer's component container, which owns the binding source, before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

      
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryDialog));
            this.statementBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.statementDataSet = new CashbookImport.StatementDataSet();
            this.statementTableAdapter = new CashbookImport.StatementDataSetTableAdapters.StatementTableAdapter();
            this.grdStatement = new DevExpress.XtraGrid.GridControl();
            this.vwStatement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModule1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupModule = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAccount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupAccount = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colReference1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLedgerDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupTax = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colProjectID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupProject = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDebit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryValueEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colCredit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new CashbookImport.Controls.NoFocusCueButton();
            ((System.ComponentModel.ISupportInitialize)(this.statementBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryValueEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statementBindingSource
            // 
            this.statementBindingSource.DataMember = "Statement";
            this.statementBindingSource.DataSource = this.statementDataSet;
            // 
            // statementDataSet
            // 
            this.statementDataSet.DataSetName = "StatementDataSet";
            this.statementDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // statementTableAdapter
            // 
            this.statementTableAdapter.ClearBeforeFill = true;
            // 
            // grdStatement
            // 
            this.grdStatement.DataSource = this.statementBindingSource;
            this.grdStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStatement.Location = new System.Drawing.Point(0, 0);
            this.grdStatement.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdStatement.LookAndFeel.UseWindowsXPTheme = true;
            this.grdStatement.MainView = this.vwStatement;
            this.grdStatement.Name = "grdStatement";
            this.grdStatement.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryLookupAccount,
            this.repositoryLookupModule,
            this.repositoryLookupTax,
            this.repositoryLookupProject,
            this.repositoryItemTextEdit1,
            this.repositoryValueEdit,
            this.repositoryItemCalcEdit1});
            this.grdStatement.Size = new System.Drawing.Size(607, 259);
            this.grdStatement.TabIndex = 16;
            this.grdStatement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwStatement});
            // 
            // vwStatement
            // 
            this.vwStatement.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.vwStatement.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(88)))), ((int)(((byte)(0)))));
            this.vwStatement.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.vwStatement.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.vwStatement.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.vwStatement.Appearance.DetailTip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.DetailTip.Options.UseFont = true;
            this.vwStatement.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.Empty.Options.UseFont = true;
            this.vwStatement.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.vwStatement.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.EvenRow.Options.UseBackColor = true;
            this.vwStatement.Appearance.EvenRow.Options.UseFont = true;
            this.vwStatement.Appearance.FilterCloseButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.FilterCloseButton.Options.UseFont = true;
            this.vwStatement.Appearance.FilterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.FilterPanel.Options.UseFont = true;
            this.vwStatement.Appearance.FixedLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.FixedLine.Options.UseFont = true;
            this.vwStatement.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.vwStatement.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vwStatement.Appearance.FocusedCell.Options.UseFont = true;
            this.vwStatement.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwStatement.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.vwStatement.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwStatement.Appearance.FocusedRow.Options.UseFont = true;
            this.vwStatement.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vwStatement.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.vwStatement.Appearance.FooterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.FooterPanel.Options.UseBackColor = true;
            this.vwStatement.Appearance.FooterPanel.Options.UseFont = true;
            this.vwStatement.Appearance.GroupButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.GroupButton.Options.UseFont = true;
            this.vwStatement.Appearance.GroupFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.GroupFooter.Options.UseFont = true;
            this.vwStatement.Appearance.GroupPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.vwStatement.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.GroupPanel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.vwStatement.Appearance.GroupPanel.Options.UseBackColor = true;
            this.vwStatement.Appearance.GroupPanel.Options.UseFont = true;
            this.vwStatement.Appearance.GroupPanel.Options.UseForeColor = true;
            this.vwStatement.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.vwStatement.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.GroupRow.Options.UseBackColor = true;
            this.vwStatement.Appearance.GroupRow.Options.UseFont = true;
            this.vwStatement.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.vwStatement.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.vwStatement.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vwStatement.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.vwStatement.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.vwStatement.Appearance.HeaderPanel.Options.UseFont = true;
            this.vwStatement.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.vwStatement.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwStatement.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.vwStatement.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vwStatement.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vwStatement.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vwStatement.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.vwStatement.Appearance.HorzLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.HorzLine.Options.UseBackColor = true;
            this.vwStatement.Appearance.HorzLine.Options.UseFont = true;
            this.vwStatement.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.vwStatement.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.OddRow.Options.UseBackColor = true;
            this.vwStatement.Appearance.OddRow.Options.UseFont = true;
            this.vwStatement.Appearance.Preview.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.Preview.Options.UseFont = true;
            this.vwStatement.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.Row.Options.UseFont = true;
            this.vwStatement.Appearance.RowSeparator.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.RowSeparator.Options.UseFont = true;
            this.vwStatement.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwStatement.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.vwStatement.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwStatement.Appearance.SelectedRow.Options.UseFont = true;
            this.vwStatement.Appearance.SelectedRow.Options.UseForeColor = true;
            this.vwStatement.Appearance.TopNewRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.TopNewRow.Options.UseFont = true;
            this.vwStatement.Appearance.VertLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.VertLine.Options.UseFont = true;
            this.vwStatement.Appearance.ViewCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.ViewCaption.Options.UseFont = true;
            this.vwStatement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDate,
            this.colModule1,
            this.colAccount1,
            this.colReference1,
            this.colLedgerDescription1,
            this.colTaxRate1,
            this.colProjectID,
            this.colDebit,
            this.colCredit});
            this.vwStatement.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwStatement.GridControl = this.grdStatement;
            this.vwStatement.GroupFormat = "[#image]{1} {2}";
            this.vwStatement.Name = "vwStatement";
            this.vwStatement.OptionsBehavior.Editable = false;
            this.vwStatement.OptionsCustomization.AllowFilter = false;
            this.vwStatement.OptionsCustomization.AllowGroup = false;
            this.vwStatement.OptionsCustomization.AllowQuickHideColumns = false;
            this.vwStatement.OptionsSelection.MultiSelect = true;
            this.vwStatement.OptionsView.EnableAppearanceEvenRow = true;
            this.vwStatement.OptionsView.EnableAppearanceOddRow = true;
            this.vwStatement.OptionsView.ShowGroupPanel = false;
            this.vwStatement.OptionsView.ShowIndicator = false;
            this.vwStatement.PaintStyleName = "Flat";
            // 
            // colDate
            // 
            this.colDate.FieldName = "Date";
            this.colDate.MinWidth = 70;
            this.colDate.Name = "colDate";
            this.colDate.OptionsColumn.FixedWidth = true;
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 0;
            this.colDate.Width = 80;
            // 
            // colModule1
            // 
            this.colModule1.Caption = "Type";
            this.colModule1.ColumnEdit = this.repositoryLookupModule;
            this.colModule1.FieldName = "Module";
            this.colModule1.MinWidth = 37;
            this.colModule1.Name = "colModule1";
            this.colModule1.OptionsColumn.FixedWidth = true;
            this.colModule1.Width = 37;
            // 
            // repositoryLookupModule
            // 
            this.repositoryLookupModule.AutoHeight = false;
            this.repositoryLookupModule.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupModule.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code")});
            this.repositoryLookupModule.DisplayMember = "Code";
            this.repositoryLookupModule.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupModule.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupModule.Name = "repositoryLookupModule";
            this.repositoryLookupModule.NullText = "";
            this.repositoryLookupModule.ShowHeader = false;
            this.repositoryLookupModule.ValueMember = "ID";
            // 
            // colAccount1
            // 
            this.colAccount1.ColumnEdit = this.repositoryLookupAccount;
            this.colAccount1.FieldName = "Account";
            this.colAccount1.Name = "colAccount1";
            this.colAccount1.OptionsColumn.FixedWidth = true;
            this.colAccount1.Width = 70;
            // 
            // repositoryLookupAccount
            // 
            this.repositoryLookupAccount.AutoHeight = false;
            this.repositoryLookupAccount.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupAccount.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 80, "Description")});
            this.repositoryLookupAccount.DisplayMember = "Code";
            this.repositoryLookupAccount.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupAccount.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupAccount.Name = "repositoryLookupAccount";
            this.repositoryLookupAccount.NullText = "";
            this.repositoryLookupAccount.PopupWidth = 250;
            this.repositoryLookupAccount.ValueMember = "Code";
            this.repositoryLookupAccount.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryLookupAccount_CustomDisplayText);
            // 
            // colReference1
            // 
            this.colReference1.ColumnEdit = this.repositoryItemTextEdit1;
            this.colReference1.FieldName = "Reference";
            this.colReference1.Name = "colReference1";
            this.colReference1.Visible = true;
            this.colReference1.VisibleIndex = 2;
            this.colReference1.Width = 72;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.repositoryItemTextEdit1.MaxLength = 12;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colLedgerDescription1
            // 
            this.colLedgerDescription1.FieldName = "LedgerDescription";
            this.colLedgerDescription1.Name = "colLedgerDescription1";
            this.colLedgerDescription1.Visible = true;
            this.colLedgerDescription1.VisibleIndex = 1;
            this.colLedgerDescription1.Width = 156;
            // 
            // colTaxRate1
            // 
            this.colTaxRate1.Caption = "Tax";
            this.colTaxRate1.ColumnEdit = this.repositoryLookupTax;
            this.colTaxRate1.FieldName = "TaxRate";
            this.colTaxRate1.Name = "colTaxRate1";
            this.colTaxRate1.OptionsColumn.FixedWidth = true;
            this.colTaxRate1.Width = 60;
            // 
            // repositoryLookupTax
            // 
            this.repositoryLookupTax.AutoHeight = false;
            this.repositoryLookupTax.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupTax.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 60, "Description")});
            this.repositoryLookupTax.DisplayMember = "Description";
            this.repositoryLookupTax.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupTax.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupTax.Name = "repositoryLookupTax";
            this.repositoryLookupTax.NullText = "";
            this.repositoryLookupTax.ValueMember = "Code";
            // 
            // colProjectID
            // 
            this.colProjectID.Caption = "Project";
            this.colProjectID.ColumnEdit = this.repositoryLookupProject;
            this.colProjectID.FieldName = "Project";
            this.colProjectID.Name = "colProjectID";
            this.colProjectID.OptionsColumn.FixedWidth = true;
            this.colProjectID.Width = 64;
            // 
            // repositoryLookupProject
            // 
            this.repositoryLookupProject.AutoHeight = false;
            this.repositoryLookupProject.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupProject.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 60, "Description")});
            this.repositoryLookupProject.DisplayMember = "Code";
            this.repositoryLookupProject.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupProject.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupProject.Name = "repositoryLookupProject";
            this.repositoryLookupProject.NullText = "";
            this.repositoryLookupProject.ValueMember = "Code";
            // 
            // colDebit
            // 
            this.colDebit.AppearanceHeader.Options.UseTextOptions = true;
            this.colDebit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colDebit.Caption = "Receipt";
            this.colDebit.ColumnEdit = this.repositoryValueEdit;
            this.colDebit.DisplayFormat.FormatString = "F";
            this.colDebit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colDebit.FieldName = "Debit";
            this.colDebit.Name = "colDebit";
            this.colDebit.OptionsColumn.FixedWidth = true;
            this.colDebit.Visible = true;
            this.colDebit.VisibleIndex = 3;
            this.colDebit.Width = 90;
            // 
            // repositoryValueEdit
            // 
            this.repositoryValueEdit.AutoHeight = false;
            this.repositoryValueEdit.Name = "repositoryValueEdit";
            // 
            // colCredit
            // 
            this.colCredit.AppearanceHeader.Options.UseTextOptions = true;
            this.colCredit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colCredit.Caption = "Payment";
            this.colCredit.ColumnEdit = this.repositoryValueEdit;
            this.colCredit.DisplayFormat.FormatString = "F";
            this.colCredit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCredit.FieldName = "Credit";
            this.colCredit.Name = "colCredit";
            this.colCredit.OptionsColumn.FixedWidth = true;
            this.colCredit.Visible = true;
            this.colCredit.VisibleIndex = 4;
            this.colCredit.Width = 90;
            // 
            // repositoryItemCalcEdit1
            // 
            this.repositoryItemCalcEdit1.AutoHeight = false;
            this.repositoryItemCalcEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCalcEdit1.Name = "repositoryItemCalcEdit1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 259);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(607, 44);
            this.panel1.TabIndex = 17;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(248)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(152)))), ((int)(((byte)(163)))));
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(225)))), ((int)(((byte)(226)))));
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(225)))), ((int)(((byte)(226)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(34)))), ((int)(((byte)(40)))));
            this.btnCancel.Location = new System.Drawing.Point(496, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 29);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // HistoryDialog
            // 
            this.AcceptButton = this.btnCancel;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 303);
            this.Controls.Add(this.grdStatement);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(536, 297);
            this.Name = "HistoryDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transaction History";
            this.Load += new System.EventHandler(this.SplitDialog_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HistoryDialog_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HistoryDialog_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.statementBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryValueEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCalcEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private BindingSource statementBindingSource;
        
        private StatementDataSetTableAdapters.StatementTableAdapter statementTableAdapter;
        /// <summary>
        /// Filled on Load and shown through statementBindingSource; the table adapter is never used
        /// to fill it here.
        /// </summary>
        internal StatementDataSet statementDataSet;
        private DevExpress.XtraGrid.GridControl grdStatement;
        private DevExpress.XtraGrid.Views.Grid.GridView vwStatement;
        private DevExpress.XtraGrid.Columns.GridColumn colModule1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupModule;
        private DevExpress.XtraGrid.Columns.GridColumn colAccount1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colReference1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colLedgerDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupTax;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectID;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupProject;
        /// <summary>
        /// Debit is captioned "Receipt" and Credit "Payment"; both share repositoryValueEdit and
        /// the numeric "F" display format.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDebit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryValueEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCredit;
        private Panel panel1;
        private Controls.NoFocusCueButton btnCancel;
    }
}
