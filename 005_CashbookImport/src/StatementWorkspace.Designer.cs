namespace CashbookImport
{
	using System;
	
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraEditors.Repository;

	public partial class StatementWorkspace : CashbookImport.Controls.BaseForm
	{
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatementWorkspace));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.statementBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.statementDataSet = new CashbookImport.StatementDataSet();
            this.statementTableAdapter = new CashbookImport.MyStatementTableAdapter();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnRevert = new System.Windows.Forms.ToolStripButton();
            this.btnSubmit = new System.Windows.Forms.ToolStripSplitButton();
            this.btnSubmitCollective = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSubmitPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSubmitReceipts = new System.Windows.Forms.ToolStripMenuItem();

            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddMapping = new System.Windows.Forms.ToolStripButton();
            this.btnMappingConfig = new System.Windows.Forms.ToolStripButton();

            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSummary = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();

            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExcelExportAll = new System.Windows.Forms.ToolStripSplitButton();
            this.btnExcelExportCollective = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcelExportPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcelExportReceipts = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcelImportAll = new System.Windows.Forms.ToolStripSplitButton();
            this.btnExcelImportCollective = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcelImportPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExcelImportReceipts = new System.Windows.Forms.ToolStripMenuItem();

            this.btnBankingCloud = new System.Windows.Forms.ToolStripSplitButton();
            this.miDisconnectAccount = new System.Windows.Forms.ToolStripMenuItem();

            this.btnAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.paymentsBatchOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiptsBatchOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabDebitsCredits = new CashbookImport.Controls.ThemedTabControl();
            this.tabPayments = new System.Windows.Forms.TabPage();
            this.tabReceipts = new System.Windows.Forms.TabPage();
            this.tabAllTrans = new System.Windows.Forms.TabPage();
            this.grdStatement = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addMappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitTransactionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSelectedValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vwStatement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModule1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupModule = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAccount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupAccount = new CashbookImport.RepositoryItemMyLookUpEdit();
            this.colReference1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.maxLengthEditRef = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLedgerDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEditAbbreviations = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaxRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupTax = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colProjectID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupProject = new CashbookImport.RepositoryItemMyLookUpEdit();
            this.colDebit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCredit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookUpCustomer = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.maxLengthEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pnlHist = new System.Windows.Forms.Panel();
            this.grdHistory = new DevExpress.XtraGrid.GridControl();
            this.historyDataSet = new CashbookImport.StatementDataSet();
            this.vwHistory = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colBatchID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModule = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLedgerDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCredit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUniqueID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPosted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGridStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransactionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNorsaToLedgerAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.referenceSequenceTableAdapter = new CashbookImport.StatementDataSetTableAdapters.ReferenceSequenceTableAdapter();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblRecordCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusCashbook = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusBankAccount = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlFilterWarning = new System.Windows.Forms.Panel();
            this.lnkClearFilter = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtFilterBox = new CashbookImport.Controls.ThemedButtonEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.statementBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tabDebitsCredits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vwStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthEditRef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEditAbbreviations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthEdit)).BeginInit();
            this.pnlHist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.historyDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwHistory)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.pnlFilterWarning.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterBox.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statementBindingSource
            // 
            this.statementBindingSource.DataMember = "Statement";
            this.statementBindingSource.DataSource = this.statementDataSet;
            this.statementBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.statementBindingSource_ListChanged);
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
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(248)))));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnImport,
            this.btnSave,
            this.btnRevert,
            this.btnSubmit,

            this.toolStripSeparator3,
            this.btnAddMapping,
            this.btnMappingConfig,

            this.toolStripSeparator2,
            this.btnSummary,
            this.toolStripButton1,

            this.toolStripSeparator1,
            this.btnExcelExportAll,
            this.btnExcelImportAll,

            this.btnBankingCloud,

            this.btnAbout,
            this.toolStripButton2,

            this.toolStripButton4,
            this.toolStripButton3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1008, 72);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = false;
            this.btnClose.AutoToolTip = false;
            this.btnClose.Image = global::CashbookImport.Properties.Resources.Close_Normal;
            this.btnClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(40, 58);
            this.btnClose.Text = "Close\r\n";
            this.btnClose.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnImport
            // 
            this.btnImport.AutoSize = false;
            this.btnImport.AutoToolTip = false;
            this.btnImport.Image = global::CashbookImport.Properties.Resources.Download_File_Normal;
            this.btnImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnImport.Size = new System.Drawing.Size(56, 68);
            this.btnImport.Text = "Import\r\nFile";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = false;
            this.btnSave.AutoToolTip = false;
            this.btnSave.Image = global::CashbookImport.Properties.Resources.Save_Normal;
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(56, 68);
            this.btnSave.Text = "Save\r\nChanges";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRevert
            // 
            this.btnRevert.AutoSize = false;
            this.btnRevert.AutoToolTip = false;
            this.btnRevert.Image = global::CashbookImport.Properties.Resources.Cancel_Normal;
            this.btnRevert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRevert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.Size = new System.Drawing.Size(56, 68);
            this.btnRevert.Text = "Revert\r\nChanges";
            this.btnRevert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AutoSize = false;
            this.btnSubmit.AutoToolTip = false;
            this.btnSubmit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSubmitCollective,
            this.btnSubmitPayments,
            this.btnSubmitReceipts});
            this.btnSubmit.Image = global::CashbookImport.Properties.Resources.Create_Batches_Normal;
            this.btnSubmit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(64, 68);
            this.btnSubmit.Text = "Create\r\nBatches";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.ButtonClick += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnSubmitCollective
            // 
            this.btnSubmitCollective.Name = "btnSubmitCollective";
            this.btnSubmitCollective.Size = new System.Drawing.Size(187, 22);
            this.btnSubmitCollective.Text = "All Batches";
            this.btnSubmitCollective.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnSubmitPayments
            // 
            this.btnSubmitPayments.Name = "btnSubmitPayments";
            this.btnSubmitPayments.Size = new System.Drawing.Size(187, 22);
            this.btnSubmitPayments.Text = "Payments Batch Only";
            this.btnSubmitPayments.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnSubmitReceipts
            // 
            this.btnSubmitReceipts.Name = "btnSubmitReceipts";
            this.btnSubmitReceipts.Size = new System.Drawing.Size(187, 22);
            this.btnSubmitReceipts.Text = "Receipts Batch Only";
            this.btnSubmitReceipts.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 72);
            // 
            // btnAddMapping
            // 
            this.btnAddMapping.AutoSize = false;
            this.btnAddMapping.AutoToolTip = false;
            this.btnAddMapping.Image = global::CashbookImport.Properties.Resources.Add_Normal;
            this.btnAddMapping.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddMapping.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddMapping.Name = "btnAddMapping";
            this.btnAddMapping.Size = new System.Drawing.Size(56, 68);
            this.btnAddMapping.Text = "Add\r\nMapping";
            this.btnAddMapping.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAddMapping.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btnMappingConfig
            // 
            this.btnMappingConfig.AutoSize = false;
            this.btnMappingConfig.AutoToolTip = false;
            this.btnMappingConfig.Image = global::CashbookImport.Properties.Resources.Configure_Mappings_Normal;
            this.btnMappingConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMappingConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMappingConfig.Name = "btnMappingConfig";
            this.btnMappingConfig.Size = new System.Drawing.Size(65, 68);
            this.btnMappingConfig.Text = "Configure \r\nMappings";
            this.btnMappingConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMappingConfig.Click += new System.EventHandler(this.btnMappingConfig_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 72);
            // 
            // btnSummary
            // 
            this.btnSummary.AutoSize = false;
            this.btnSummary.AutoToolTip = false;
            this.btnSummary.Image = global::CashbookImport.Properties.Resources.Summary_Normal;
            this.btnSummary.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSummary.Name = "btnSummary";
            this.btnSummary.Size = new System.Drawing.Size(60, 68);
            this.btnSummary.Text = "Summary\r\n";
            this.btnSummary.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSummary.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.AutoSize = false;
            this.toolStripButton1.AutoToolTip = false;
            this.toolStripButton1.Enabled = false;
            this.toolStripButton1.Image = global::CashbookImport.Properties.Resources.ListView_Details24;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(56, 68);
            this.toolStripButton1.Text = "Show\r\nHistory";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 72);
            // 
            // btnExcelExportAll
            // 
            this.btnExcelExportAll.AutoSize = false;
            this.btnExcelExportAll.AutoToolTip = false;
            this.btnExcelExportAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExcelExportCollective,
            this.btnExcelExportPayments,
            this.btnExcelExportReceipts});
            this.btnExcelExportAll.Image = global::CashbookImport.Properties.Resources.Export_Normal;
            this.btnExcelExportAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExcelExportAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcelExportAll.Name = "btnExcelExportAll";
            this.btnExcelExportAll.Size = new System.Drawing.Size(56, 68);
            this.btnExcelExportAll.Text = "Export\r\n";
            this.btnExcelExportAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExcelExportAll.ButtonClick += new System.EventHandler(this.excelExport_Click);
            // 
            // btnExcelExportCollective
            // 
            this.btnExcelExportCollective.Name = "btnExcelExportCollective";
            this.btnExcelExportCollective.Size = new System.Drawing.Size(159, 22);
            this.btnExcelExportCollective.Text = "All Batches";
            this.btnExcelExportCollective.Click += new System.EventHandler(this.excelExport_Click);
            // 
            // btnExcelExportPayments
            // 
            this.btnExcelExportPayments.Name = "btnExcelExportPayments";
            this.btnExcelExportPayments.Size = new System.Drawing.Size(159, 22);
            this.btnExcelExportPayments.Text = "Payments Batch";
            this.btnExcelExportPayments.Click += new System.EventHandler(this.excelExport_Click);
            // 
            // btnExcelExportReceipts
            // 
            this.btnExcelExportReceipts.Name = "btnExcelExportReceipts";
            this.btnExcelExportReceipts.Size = new System.Drawing.Size(159, 22);
            this.btnExcelExportReceipts.Text = "Receipts Batch";
            this.btnExcelExportReceipts.Click += new System.EventHandler(this.excelExport_Click);
            // 
            // btnExcelImportAll
            // 
            this.btnExcelImportAll.AutoSize = false;
            this.btnExcelImportAll.AutoToolTip = false;
            this.btnExcelImportAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExcelImportCollective,
            this.btnExcelImportPayments,
            this.btnExcelImportReceipts});
            this.btnExcelImportAll.Image = global::CashbookImport.Properties.Resources.Import_Normal;
            this.btnExcelImportAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExcelImportAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcelImportAll.Name = "btnExcelImportAll";
            this.btnExcelImportAll.Size = new System.Drawing.Size(59, 68);
            this.btnExcelImportAll.Text = "Import\r\n";
            this.btnExcelImportAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExcelImportAll.ButtonClick += new System.EventHandler(this.excelImport_Click);
            // 
            // btnExcelImportCollective
            // 
            this.btnExcelImportCollective.Name = "btnExcelImportCollective";
            this.btnExcelImportCollective.Size = new System.Drawing.Size(159, 22);
            this.btnExcelImportCollective.Text = "All Batches";
            this.btnExcelImportCollective.Click += new System.EventHandler(this.excelImport_Click);
            // 
            // btnExcelImportPayments
            // 
            this.btnExcelImportPayments.Name = "btnExcelImportPayments";
            this.btnExcelImportPayments.Size = new System.Drawing.Size(159, 22);
            this.btnExcelImportPayments.Text = "Payments Batch";
            this.btnExcelImportPayments.Click += new System.EventHandler(this.excelImport_Click);
            // 
            // btnExcelImportReceipts
            // 
            this.btnExcelImportReceipts.Name = "btnExcelImportReceipts";
            this.btnExcelImportReceipts.Size = new System.Drawing.Size(159, 22);
            this.btnExcelImportReceipts.Text = "Receipts Batch";
            this.btnExcelImportReceipts.Click += new System.EventHandler(this.excelImport_Click);

            // 
            // btnBankingCloud
            // 
            this.btnBankingCloud.AutoSize = false;
            this.btnBankingCloud.AutoToolTip = false;
            this.btnBankingCloud.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miDisconnectAccount });
            this.btnBankingCloud.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.btnBankingCloud.Image = global::CashbookImport.Properties.Resources.bank1_24;
            this.btnBankingCloud.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBankingCloud.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBankingCloud.Name = "btnBankingCloud";
            this.btnBankingCloud.Size = new System.Drawing.Size(60, 69);
            this.btnBankingCloud.Text = "Bank\r\nFeeds";
            this.btnBankingCloud.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBankingCloud.ButtonClick += new System.EventHandler(this.btnBankingCloud_ButtonClick);
            // 
            // miDisconnectAccount
            // 
            this.miDisconnectAccount.Name = "miDisconnectAccount";
            this.miDisconnectAccount.Size = new System.Drawing.Size(152, 22);
            this.miDisconnectAccount.Text = "Disconnect";
            this.miDisconnectAccount.Click += new System.EventHandler(this.miDisconnectAccount_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.AutoSize = false;
            this.btnAbout.AutoToolTip = false;
            this.btnAbout.Image = global::CashbookImport.Properties.Resources.About_Normal;
            this.btnAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(56, 68);
            this.btnAbout.Text = "About\r\n";
            this.btnAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(76, 69);
            this.toolStripButton2.Text = "[Clone Cols]";
            this.toolStripButton2.Visible = false;
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(79, 69);
            this.toolStripButton4.Text = "[Single View]";
            this.toolStripButton4.Visible = false;
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(109, 19);
            this.toolStripButton3.Text = "[Request Lookups]";
            this.toolStripButton3.Visible = false;
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click_1);
            // 
            // paymentsBatchOnlyToolStripMenuItem
            // 
            this.paymentsBatchOnlyToolStripMenuItem.Name = "paymentsBatchOnlyToolStripMenuItem";
            this.paymentsBatchOnlyToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.paymentsBatchOnlyToolStripMenuItem.Text = "Payments Batch Only";
            // 
            // receiptsBatchOnlyToolStripMenuItem
            // 
            this.receiptsBatchOnlyToolStripMenuItem.Name = "receiptsBatchOnlyToolStripMenuItem";
            this.receiptsBatchOnlyToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.receiptsBatchOnlyToolStripMenuItem.Text = "Receipts Batch Only";
            // 
            // tabDebitsCredits
            // 
            this.tabDebitsCredits.Controls.Add(this.tabPayments);
            this.tabDebitsCredits.Controls.Add(this.tabReceipts);
            this.tabDebitsCredits.Controls.Add(this.tabAllTrans);
            this.tabDebitsCredits.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabDebitsCredits.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabDebitsCredits.Location = new System.Drawing.Point(0, 72);
            this.tabDebitsCredits.Name = "tabDebitsCredits";
            this.tabDebitsCredits.SelectedIndex = 0;
            this.tabDebitsCredits.Size = new System.Drawing.Size(1008, 25);
            this.tabDebitsCredits.TabIndex = 14;
            this.tabDebitsCredits.SelectedIndexChanged += new System.EventHandler(this.tabDebitsCredits_SelectedIndexChanged);
            // 
            // tabPayments
            // 
            this.tabPayments.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(34)))), ((int)(((byte)(40)))));
            this.tabPayments.Location = new System.Drawing.Point(4, 25);
            this.tabPayments.Name = "tabPayments";
            this.tabPayments.Padding = new System.Windows.Forms.Padding(3);
            this.tabPayments.Size = new System.Drawing.Size(1000, 0);
            this.tabPayments.TabIndex = 1;
            this.tabPayments.Text = "Payments";
            this.tabPayments.UseVisualStyleBackColor = true;
            // 
            // tabReceipts
            // 
            this.tabReceipts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(34)))), ((int)(((byte)(40)))));
            this.tabReceipts.Location = new System.Drawing.Point(4, 25);
            this.tabReceipts.Name = "tabReceipts";
            this.tabReceipts.Padding = new System.Windows.Forms.Padding(3);
            this.tabReceipts.Size = new System.Drawing.Size(1000, 0);
            this.tabReceipts.TabIndex = 0;
            this.tabReceipts.Text = "Receipts";
            this.tabReceipts.UseVisualStyleBackColor = true;
            // 
            // tabAllTrans
            // 
            this.tabAllTrans.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(34)))), ((int)(((byte)(40)))));
            this.tabAllTrans.Location = new System.Drawing.Point(4, 25);
            this.tabAllTrans.Name = "tabAllTrans";
            this.tabAllTrans.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllTrans.Size = new System.Drawing.Size(1000, 0);
            this.tabAllTrans.TabIndex = 2;
            this.tabAllTrans.Text = "All";
            this.tabAllTrans.UseVisualStyleBackColor = true;
            // 
            // grdStatement
            // 
            this.grdStatement.ContextMenuStrip = this.contextMenuStrip1;
            this.grdStatement.DataSource = this.statementBindingSource;
            this.grdStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStatement.Location = new System.Drawing.Point(0, 338);
            this.grdStatement.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdStatement.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdStatement.MainView = this.vwStatement;
            this.grdStatement.Name = "grdStatement";
            this.grdStatement.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryLookupAccount,
            this.repositoryLookupModule,
            this.repositoryLookupTax,
            this.repositoryLookupProject,
            this.maxLengthEditRef,
            this.repositoryLookUpCustomer,
            this.repositoryItemDateEdit1,
            this.maxLengthEdit,
            this.repositoryItemGridLookUpEditAbbreviations});
            this.grdStatement.Size = new System.Drawing.Size(1008, 243);
            this.grdStatement.TabIndex = 15;
            this.grdStatement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwStatement});
            this.grdStatement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdStatement_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addMappingToolStripMenuItem,
            this.deleteRowToolStripMenuItem,
            this.splitTransactionToolStripMenuItem,
            this.fillToolStripMenuItem,
            this.moveToToolStripMenuItem,
            this.clearSelectedValuesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 136);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addMappingToolStripMenuItem
            // 
            this.addMappingToolStripMenuItem.Name = "addMappingToolStripMenuItem";
            this.addMappingToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.addMappingToolStripMenuItem.Text = "Add Mapping";
            this.addMappingToolStripMenuItem.Click += new System.EventHandler(this.addMappingToolStripMenuItem_Click);
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.deleteRowToolStripMenuItem.Text = "Delete Row";
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.deleteRowToolStripMenuItem_Click);
            // 
            // splitTransactionToolStripMenuItem
            // 
            this.splitTransactionToolStripMenuItem.Name = "splitTransactionToolStripMenuItem";
            this.splitTransactionToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.splitTransactionToolStripMenuItem.Text = "Split Transaction...";
            this.splitTransactionToolStripMenuItem.Click += new System.EventHandler(this.splitTransactionToolStripMenuItem_Click);
            // 
            // fillToolStripMenuItem
            // 
            this.fillToolStripMenuItem.Name = "fillToolStripMenuItem";
            this.fillToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.fillToolStripMenuItem.Text = "Fill Down...";
            this.fillToolStripMenuItem.Click += new System.EventHandler(this.fillToolStripMenuItem_Click);
            // 
            // moveToToolStripMenuItem
            // 
            this.moveToToolStripMenuItem.Name = "moveToToolStripMenuItem";
            this.moveToToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.moveToToolStripMenuItem.Text = "Move to...";
            this.moveToToolStripMenuItem.Visible = false;
            this.moveToToolStripMenuItem.Click += new System.EventHandler(this.moveToToolStripMenuItem_Click);
            // 
            // clearSelectedValuesToolStripMenuItem
            // 
            this.clearSelectedValuesToolStripMenuItem.Name = "clearSelectedValuesToolStripMenuItem";
            this.clearSelectedValuesToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.clearSelectedValuesToolStripMenuItem.Text = "Clear Values";
            this.clearSelectedValuesToolStripMenuItem.Visible = false;
            this.clearSelectedValuesToolStripMenuItem.Click += new System.EventHandler(this.clearSelectedValuesToolStripMenuItem_Click);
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
            this.colDate1,
            this.colDescription1,
            this.colModule1,
            this.colAccount1,
            this.colReference1,
            this.colLedgerDescription1,
            this.colTaxRate1,
            this.colProjectID,
            this.colDebit1,
            this.colCredit1,
            this.colPeriod,
            this.colRowNumber,
            this.gridColumn1});

            this.vwStatement.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwStatement.GridControl = this.grdStatement;
            this.vwStatement.GroupFormat = "[#image]{1} {2}";
            this.vwStatement.Name = "vwStatement";
            this.vwStatement.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwStatement.OptionsCustomization.AllowFilter = false;
            this.vwStatement.OptionsCustomization.AllowGroup = false;
            this.vwStatement.OptionsCustomization.AllowQuickHideColumns = false;
            this.vwStatement.OptionsSelection.MultiSelect = true;
            this.vwStatement.OptionsView.EnableAppearanceEvenRow = true;
            this.vwStatement.OptionsView.EnableAppearanceOddRow = true;
            this.vwStatement.OptionsView.ShowFooter = true;
            this.vwStatement.OptionsView.ShowGroupPanel = false;
            this.vwStatement.OptionsView.ShowIndicator = false;
            this.vwStatement.PaintStyleName = "Flat";
            this.vwStatement.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colRowNumber, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.vwStatement.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.vwStatement.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.vwStatement_CustomDrawCell);
            this.vwStatement.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.vwStatement_CustomDrawGroupRow);
            this.vwStatement.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.vwStatement_ColumnWidthChanged);
            this.vwStatement.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.vwStatement_SelectionChanged);
            this.vwStatement.ShownEditor += new System.EventHandler(this.vwStatement_ShownEditor);
            this.vwStatement.EndGrouping += new System.EventHandler(this.vwStatement_EndGrouping);
            this.vwStatement.ColumnPositionChanged += new System.EventHandler(this.vwStatement_ColumnPositionChanged);
            this.vwStatement.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.vwStatement_CustomColumnDisplayText);
            // 
            // colDate1
            // 
            this.colDate1.ColumnEdit = this.repositoryItemDateEdit1;
            this.colDate1.FieldName = "Date";
            this.colDate1.MinWidth = 70;
            this.colDate1.Name = "colDate1";
            this.colDate1.OptionsColumn.FixedWidth = true;
            this.colDate1.Visible = true;
            this.colDate1.VisibleIndex = 1;
            this.colDate1.Width = 80;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEdit1.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemDateEdit_EditValueChanging);
            // 
            // colDescription1
            // 
            this.colDescription1.Caption = "Statement Description";
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.OptionsColumn.AllowEdit = false;
            this.colDescription1.Visible = true;
            this.colDescription1.VisibleIndex = 3;
            this.colDescription1.Width = 160;
            // 
            // colModule1
            // 
            this.colModule1.Caption = "GCS";
            this.colModule1.ColumnEdit = this.repositoryLookupModule;
            this.colModule1.FieldName = "Module";
            this.colModule1.MinWidth = 37;
            this.colModule1.Name = "colModule1";
            this.colModule1.OptionsColumn.FixedWidth = true;
            this.colModule1.Visible = true;
            this.colModule1.VisibleIndex = 4;
            this.colModule1.Width = 40;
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
            this.repositoryLookupModule.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
            // 
            // colAccount1
            // 
            this.colAccount1.ColumnEdit = this.repositoryLookupAccount;
            this.colAccount1.FieldName = "Account";
            this.colAccount1.Name = "colAccount1";
            this.colAccount1.OptionsColumn.FixedWidth = true;
            this.colAccount1.OptionsFilter.AllowAutoFilter = false;
            this.colAccount1.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.True;
            this.colAccount1.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colAccount1.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colAccount1.Visible = true;
            this.colAccount1.VisibleIndex = 5;
            this.colAccount1.Width = 70;
            // 
            // repositoryLookupAccount
            // 
            this.repositoryLookupAccount.AutoHeight = false;
            this.repositoryLookupAccount.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupAccount.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", 30, "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 80, "Description")});
            this.repositoryLookupAccount.DisplayMember = "Code";
            this.repositoryLookupAccount.FilterColumn = "Code";
            this.repositoryLookupAccount.FilterColumn2 = "Description";
            this.repositoryLookupAccount.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupAccount.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupAccount.Name = "repositoryLookupAccount";
            this.repositoryLookupAccount.NullText = "";
            this.repositoryLookupAccount.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryLookupAccount.ValueMember = "Code";
            this.repositoryLookupAccount.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryLookup_RawCustomDisplayText);
            // 
            // colReference1
            // 
            this.colReference1.ColumnEdit = this.maxLengthEditRef;
            this.colReference1.FieldName = "Reference";
            this.colReference1.Name = "colReference1";
            this.colReference1.Visible = true;
            this.colReference1.VisibleIndex = 7;
            this.colReference1.Width = 59;
            // 
            // maxLengthEditRef
            // 
            this.maxLengthEditRef.AutoHeight = false;
            this.maxLengthEditRef.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.maxLengthEditRef.MaxLength = 8;
            this.maxLengthEditRef.Name = "maxLengthEditRef";
            this.maxLengthEditRef.Enter += new System.EventHandler(this.maxLengthEdit_Enter);
            // 
            // colLedgerDescription1
            // 
            this.colLedgerDescription1.ColumnEdit = this.repositoryItemGridLookUpEditAbbreviations;
            this.colLedgerDescription1.FieldName = "LedgerDescription";
            this.colLedgerDescription1.Name = "colLedgerDescription1";
            this.colLedgerDescription1.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colLedgerDescription1.OptionsFilter.ShowBlanksFilterItems = DevExpress.Utils.DefaultBoolean.True;
            this.colLedgerDescription1.ShowUnboundExpressionMenu = true;
            this.colLedgerDescription1.Visible = true;
            this.colLedgerDescription1.VisibleIndex = 6;
            this.colLedgerDescription1.Width = 145;
            // 
            // repositoryItemGridLookUpEditAbbreviations
            // 
            this.repositoryItemGridLookUpEditAbbreviations.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemGridLookUpEditAbbreviations.AutoComplete = false;
            this.repositoryItemGridLookUpEditAbbreviations.AutoHeight = false;
            this.repositoryItemGridLookUpEditAbbreviations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookUpEditAbbreviations.DisplayMember = "Abbreviation";
            this.repositoryItemGridLookUpEditAbbreviations.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryItemGridLookUpEditAbbreviations.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryItemGridLookUpEditAbbreviations.MaxLength = 35;
            this.repositoryItemGridLookUpEditAbbreviations.Name = "repositoryItemGridLookUpEditAbbreviations";
            this.repositoryItemGridLookUpEditAbbreviations.NullText = "";
            this.repositoryItemGridLookUpEditAbbreviations.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.repositoryItemGridLookUpEditAbbreviations.SuppressMouseEventOnOuterMouseClick = true;
            this.repositoryItemGridLookUpEditAbbreviations.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemGridLookUpEditAbbreviations.ValueMember = "Abbreviation";
            this.repositoryItemGridLookUpEditAbbreviations.View = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowIndicator = false;
            // 
            // colTaxRate1
            // 
            this.colTaxRate1.Caption = "Tax";
            this.colTaxRate1.ColumnEdit = this.repositoryLookupTax;
            this.colTaxRate1.FieldName = "TaxRate";
            this.colTaxRate1.Name = "colTaxRate1";
            this.colTaxRate1.OptionsColumn.FixedWidth = true;
            this.colTaxRate1.Visible = true;
            this.colTaxRate1.VisibleIndex = 8;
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
            this.repositoryLookupTax.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryLookupTax.ValueMember = "Code";
            this.repositoryLookupTax.Enter += new System.EventHandler(this.repositoryLookupTax_Enter);
            this.repositoryLookupTax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
            // 
            // colProjectID
            // 
            this.colProjectID.Caption = "Project";
            this.colProjectID.ColumnEdit = this.repositoryLookupProject;
            this.colProjectID.FieldName = "Project";
            this.colProjectID.Name = "colProjectID";
            this.colProjectID.OptionsColumn.FixedWidth = true;
            this.colProjectID.Visible = true;
            this.colProjectID.VisibleIndex = 9;
            this.colProjectID.Width = 60;
            // 
            // repositoryLookupProject
            // 
            this.repositoryLookupProject.AutoHeight = false;
            this.repositoryLookupProject.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupProject.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 80, "Description")});
            this.repositoryLookupProject.DisplayMember = "Code";
            this.repositoryLookupProject.FilterColumn = "Code";
            this.repositoryLookupProject.FilterColumn2 = "Description";
            this.repositoryLookupProject.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupProject.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupProject.Name = "repositoryLookupProject";
            this.repositoryLookupProject.NullText = "";
            this.repositoryLookupProject.PopupWidth = 250;
            this.repositoryLookupProject.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryLookupProject.ValueMember = "Code";
            this.repositoryLookupProject.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryLookup_RawCustomDisplayText);
            this.repositoryLookupProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
            // 
            // colDebit1
            // 
            this.colDebit1.AppearanceHeader.Options.UseTextOptions = true;
            this.colDebit1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colDebit1.Caption = "Receipt";
            this.colDebit1.DisplayFormat.FormatString = "N";
            this.colDebit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colDebit1.FieldName = "Debit";
            this.colDebit1.Name = "colDebit1";
            this.colDebit1.OptionsColumn.AllowEdit = false;
            this.colDebit1.OptionsColumn.FixedWidth = true;
            this.colDebit1.Visible = true;
            this.colDebit1.VisibleIndex = 10;
            this.colDebit1.Width = 105;
            this.colDebit1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Debit", "{0:N}")});
            // 
            // colCredit1
            // 
            this.colCredit1.AppearanceHeader.Options.UseTextOptions = true;
            this.colCredit1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colCredit1.Caption = "Payment";
            this.colCredit1.DisplayFormat.FormatString = "N";
            this.colCredit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCredit1.FieldName = "Credit";
            this.colCredit1.Name = "colCredit1";
            this.colCredit1.OptionsColumn.AllowEdit = false;
            this.colCredit1.OptionsColumn.FixedWidth = true;
            this.colCredit1.Visible = true;
            this.colCredit1.VisibleIndex = 11;
            this.colCredit1.Width = 110;
            this.colCredit1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Credit", "{0:N}")});
            // 
            // colPeriod
            // 
            this.colPeriod.AppearanceCell.ForeColor = System.Drawing.SystemColors.GrayText;
            this.colPeriod.AppearanceCell.Options.UseForeColor = true;
            this.colPeriod.Caption = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.OptionsColumn.AllowEdit = false;
            this.colPeriod.OptionsColumn.FixedWidth = true;
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 2;
            this.colPeriod.Width = 49;
            // 
            // colRowNumber
            // 
            this.colRowNumber.AppearanceCell.BackColor = System.Drawing.SystemColors.Control;
            this.colRowNumber.AppearanceCell.Options.UseBackColor = true;
            this.colRowNumber.Caption = "Row";
            this.colRowNumber.FieldName = "RowNumber";
            this.colRowNumber.MinWidth = 43;
            this.colRowNumber.Name = "colRowNumber";
            this.colRowNumber.OptionsColumn.AllowEdit = false;
            this.colRowNumber.OptionsColumn.AllowFocus = false;
            this.colRowNumber.OptionsColumn.AllowMove = false;
            this.colRowNumber.OptionsColumn.AllowSize = false;
            this.colRowNumber.OptionsColumn.FixedWidth = true;
            this.colRowNumber.Visible = true;
            this.colRowNumber.VisibleIndex = 0;
            this.colRowNumber.Width = 44;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridColumn1.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.FieldName = "ID";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ShowInCustomizationForm = false;

            // 
            // repositoryLookUpCustomer
            // 
            this.repositoryLookUpCustomer.AutoHeight = false;
            this.repositoryLookUpCustomer.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookUpCustomer.DisplayMember = "Code";
            this.repositoryLookUpCustomer.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookUpCustomer.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookUpCustomer.Name = "repositoryLookUpCustomer";
            this.repositoryLookUpCustomer.ValueMember = "Code";
            this.repositoryLookUpCustomer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
            // 
            // maxLengthEdit
            // 
            this.maxLengthEdit.AutoHeight = false;
            this.maxLengthEdit.Name = "maxLengthEdit";
            this.maxLengthEdit.Enter += new System.EventHandler(this.maxLengthEdit_Enter);
            // 
            // pnlHist
            // 
            this.pnlHist.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.pnlHist.Controls.Add(this.grdHistory);
            this.pnlHist.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHist.Location = new System.Drawing.Point(0, 97);
            this.pnlHist.Name = "pnlHist";
            this.pnlHist.Size = new System.Drawing.Size(1008, 209);
            this.pnlHist.TabIndex = 16;
            this.pnlHist.Visible = false;
            // 
            // grdHistory
            // 
            this.grdHistory.DataMember = "Statement";
            this.grdHistory.DataSource = this.historyDataSet;
            this.grdHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdHistory.Location = new System.Drawing.Point(0, 0);
            this.grdHistory.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdHistory.LookAndFeel.UseWindowsXPTheme = true;
            this.grdHistory.MainView = this.vwHistory;
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.Size = new System.Drawing.Size(1008, 209);
            this.grdHistory.TabIndex = 0;
            this.grdHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwHistory});
            // 
            // historyDataSet
            // 
            this.historyDataSet.DataSetName = "StatementDataSet";
            this.historyDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // vwHistory
            // 
            this.vwHistory.Appearance.Row.BackColor = System.Drawing.SystemColors.Info;
            this.vwHistory.Appearance.Row.Options.UseBackColor = true;
            this.vwHistory.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBatchID,
            this.colDate,
            this.colDescription,
            this.colModule,
            this.colAccount,
            this.colReference,
            this.colLedgerDescription,
            this.colTaxRate,
            this.colProjectID1,
            this.colID,
            this.colDebit,
            this.colCredit,
            this.colUniqueID,
            this.colPosted,
            this.colGridStatus,
            this.colTransactionType,
            this.colNorsaToLedgerAccount});
            this.vwHistory.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwHistory.GridControl = this.grdHistory;
            this.vwHistory.Name = "vwHistory";
            this.vwHistory.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwHistory.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwHistory.OptionsBehavior.Editable = false;
            this.vwHistory.OptionsCustomization.AllowFilter = false;
            this.vwHistory.OptionsCustomization.AllowGroup = false;
            this.vwHistory.OptionsCustomization.AllowQuickHideColumns = false;
            this.vwHistory.OptionsCustomization.AllowSort = false;
            this.vwHistory.OptionsView.ShowGroupPanel = false;
            this.vwHistory.OptionsView.ShowIndicator = false;
            this.vwHistory.PaintStyleName = "Skin";
            this.vwHistory.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.vwHistory.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.vwStatement_ColumnWidthChanged);
            this.vwHistory.ColumnPositionChanged += new System.EventHandler(this.vwStatement_ColumnPositionChanged);
            // 
            // colBatchID
            // 
            this.colBatchID.FieldName = "BatchID";
            this.colBatchID.Name = "colBatchID";
            this.colBatchID.Visible = true;
            this.colBatchID.VisibleIndex = 0;
            // 
            // colDate
            // 
            this.colDate.FieldName = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 1;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            // 
            // colModule
            // 
            this.colModule.Caption = "Type";
            this.colModule.FieldName = "Module";
            this.colModule.Name = "colModule";
            this.colModule.Visible = true;
            this.colModule.VisibleIndex = 3;
            // 
            // colAccount
            // 
            this.colAccount.FieldName = "Account";
            this.colAccount.Name = "colAccount";
            this.colAccount.Visible = true;
            this.colAccount.VisibleIndex = 4;
            // 
            // colReference
            // 
            this.colReference.FieldName = "Reference";
            this.colReference.Name = "colReference";
            this.colReference.Visible = true;
            this.colReference.VisibleIndex = 5;
            // 
            // colLedgerDescription
            // 
            this.colLedgerDescription.FieldName = "LedgerDescription";
            this.colLedgerDescription.Name = "colLedgerDescription";
            this.colLedgerDescription.Visible = true;
            this.colLedgerDescription.VisibleIndex = 6;
            // 
            // colTaxRate
            // 
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            this.colTaxRate.Visible = true;
            this.colTaxRate.VisibleIndex = 7;
            // 
            // colProjectID1
            // 
            this.colProjectID1.FieldName = "ProjectID";
            this.colProjectID1.Name = "colProjectID1";
            this.colProjectID1.Visible = true;
            this.colProjectID1.VisibleIndex = 8;
            // 
            // colID
            // 
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Visible = true;
            this.colID.VisibleIndex = 9;
            // 
            // colDebit
            // 
            this.colDebit.FieldName = "Debit";
            this.colDebit.Name = "colDebit";
            this.colDebit.Visible = true;
            this.colDebit.VisibleIndex = 10;
            // 
            // colCredit
            // 
            this.colCredit.FieldName = "Credit";
            this.colCredit.Name = "colCredit";
            this.colCredit.Visible = true;
            this.colCredit.VisibleIndex = 11;
            // 
            // colUniqueID
            // 
            this.colUniqueID.FieldName = "UniqueID";
            this.colUniqueID.Name = "colUniqueID";
            this.colUniqueID.Visible = true;
            this.colUniqueID.VisibleIndex = 12;
            // 
            // colPosted
            // 
            this.colPosted.FieldName = "Posted";
            this.colPosted.Name = "colPosted";
            this.colPosted.Visible = true;
            this.colPosted.VisibleIndex = 13;
            // 
            // colGridStatus
            // 
            this.colGridStatus.AppearanceCell.ForeColor = System.Drawing.SystemColors.GrayText;
            this.colGridStatus.AppearanceCell.Options.UseForeColor = true;
            this.colGridStatus.FieldName = "ID";
            this.colGridStatus.Name = "colGridStatus";
            this.colGridStatus.Visible = true;
            this.colGridStatus.VisibleIndex = 14;
            // 
            // colTransactionType
            // 
            this.colTransactionType.Caption = "TransactionType";
            this.colTransactionType.FieldName = "TransactionType";
            this.colTransactionType.Name = "colTransactionType";
            // 
            // colNorsaToLedgerAccount
            // 
            this.colNorsaToLedgerAccount.Caption = "NorsaToLedgerAccount";
            this.colNorsaToLedgerAccount.FieldName = "NorsaToLedgerAccount";
            this.colNorsaToLedgerAccount.Name = "colNorsaToLedgerAccount";
            // 
            // referenceSequenceTableAdapter
            // 
            this.referenceSequenceTableAdapter.ClearBeforeFill = true;
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl1.Location = new System.Drawing.Point(0, 306);
            this.splitterControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.splitterControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(1008, 4);
            this.splitterControl1.TabIndex = 17;
            this.splitterControl1.TabStop = false;
            this.splitterControl1.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblRecordCount,
            this.toolStripStatusLabel2,
            this.lblStatusCashbook,
            this.lblStatusBankAccount});
            this.statusStrip1.Location = new System.Drawing.Point(0, 613);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1008, 22);
            this.statusStrip1.TabIndex = 18;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblRecordCount
            // 
            this.lblRecordCount.Name = "lblRecordCount";
            this.lblRecordCount.Size = new System.Drawing.Size(55, 17);
            this.lblRecordCount.Text = "0 records";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(743, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // lblStatusCashbook
            // 
            this.lblStatusCashbook.Name = "lblStatusCashbook";
            this.lblStatusCashbook.Size = new System.Drawing.Size(63, 17);
            this.lblStatusCashbook.Text = "Cashbook:";
            // 
            // lblStatusBankAccount
            // 
            this.lblStatusBankAccount.Name = "lblStatusBankAccount";
            this.lblStatusBankAccount.Size = new System.Drawing.Size(130, 17);
            this.lblStatusBankAccount.Text = "8400 - Current Account";
            // 
            // pnlFilterWarning
            // 
            this.pnlFilterWarning.BackColor = System.Drawing.SystemColors.Info;
            this.pnlFilterWarning.Controls.Add(this.lnkClearFilter);
            this.pnlFilterWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilterWarning.Location = new System.Drawing.Point(0, 310);
            this.pnlFilterWarning.Name = "pnlFilterWarning";
            this.pnlFilterWarning.Size = new System.Drawing.Size(1008, 28);
            this.pnlFilterWarning.TabIndex = 19;
            this.pnlFilterWarning.Visible = false;
            // 
            // lnkClearFilter
            // 
            this.lnkClearFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lnkClearFilter.AutoSize = true;
            this.lnkClearFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkClearFilter.LinkArea = new System.Windows.Forms.LinkArea(28, 8);
            this.lnkClearFilter.Location = new System.Drawing.Point(393, 3);
            this.lnkClearFilter.Name = "lnkClearFilter";
            this.lnkClearFilter.Size = new System.Drawing.Size(191, 19);
            this.lnkClearFilter.TabIndex = 0;
            this.lnkClearFilter.TabStop = true;
            this.lnkClearFilter.Text = "Transactions are filtered.  View All";
            this.lnkClearFilter.UseCompatibleTextRendering = true;
            this.lnkClearFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClearFilter_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtFilterBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 581);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 32);
            this.panel1.TabIndex = 20;
            // 
            // txtFilterBox
            // 
            this.txtFilterBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(200)))), ((int)(((byte)(209)))));
            this.txtFilterBox.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(91)))), ((int)(((byte)(199)))));
            this.txtFilterBox.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(91)))), ((int)(((byte)(199)))));
            this.txtFilterBox.Location = new System.Drawing.Point(60, 5);
            this.txtFilterBox.Name = "txtFilterBox";

            this.txtFilterBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, ((System.Drawing.Image)(resources.GetObject("txtFilterBox.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtFilterBox.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.txtFilterBox.Properties.LookAndFeel.UseWindowsXPTheme = true;

            this.txtFilterBox.Size = new System.Drawing.Size(236, 20);
            this.txtFilterBox.TabIndex = 3;
            this.txtFilterBox.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFilterBox_ButtonPressed);
            this.txtFilterBox.EditValueChanged += new System.EventHandler(this.txtFilterBox_EditValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Search";
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(5, 1);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(58, 15);
            this.lblAccount.TabIndex = 21;
            this.lblAccount.Text = "Account: ";
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(385, 1);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(50, 15);
            this.lblProject.TabIndex = 22;
            this.lblProject.Text = "Project: ";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.panel2.Controls.Add(this.lblAccount);
            this.panel2.Controls.Add(this.lblProject);
            this.panel2.Location = new System.Drawing.Point(3, 555);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(718, 20);
            this.panel2.TabIndex = 23;
            // 
            // StatementWorkspace
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 635);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.grdStatement);
            this.Controls.Add(this.pnlFilterWarning);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.pnlHist);
            this.Controls.Add(this.tabDebitsCredits);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "StatementWorkspace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Statement Preview";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatementWorkspace_FormClosing);
            this.Load += new System.EventHandler(this.StatementPreview_Load);
            this.VisibleChanged += new System.EventHandler(this.StatementWorkspace_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.StatementWorkspace_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.statementBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabDebitsCredits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vwStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthEditRef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEditAbbreviations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthEdit)).EndInit();
            this.pnlHist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.historyDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwHistory)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlFilterWarning.ResumeLayout(false);
            this.pnlFilterWarning.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterBox.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            
		}
	}
		
}
