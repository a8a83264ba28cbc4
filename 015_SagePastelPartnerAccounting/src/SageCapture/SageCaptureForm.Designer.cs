namespace Sage.Pastel.Partner.Accounting.SageCapture
{
    partial class SageCaptureForm
    {
        private System.ComponentModel.IContainer components = null;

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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSelect = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselect = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.barEditDetails = new DevExpress.XtraBars.BarEditItem();
            this.dtPicker = new DevExpress.XtraBars.BarEditItem();
            this.btnDeselectHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelGrp = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnApprove = new DevExpress.XtraBars.BarButtonItem();
            this.btnReject = new DevExpress.XtraBars.BarButtonItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnUndo = new DevExpress.XtraBars.BarButtonItem();
            this.lueTrnType = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetAccount = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectOlder = new DevExpress.XtraBars.BarButtonItem();
            this.btnRestoreLayout = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgFunction = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSelection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbnGrpSettings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.grdCapture = new DevExpress.XtraGrid.GridControl();
            this.vwItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lueTaxTypes = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.lueGDC = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.lueEntryType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.btnSearchJobCode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lueBankAccount = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.lueExpenseAccount = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.txtReference = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.txtDescription = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.txtAmount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.chkSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAccName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlTools = new DevExpress.XtraEditors.PanelControl();
            this.btnShowInFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetImage = new DevExpress.XtraEditors.SimpleButton();
            this.btnMSPaint = new DevExpress.XtraEditors.SimpleButton();
            this.btnRotateRight = new DevExpress.XtraEditors.SimpleButton();
            this.btnRotateLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnPop = new DevExpress.XtraEditors.SimpleButton();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.btnExpenseView = new System.Windows.Forms.Button();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCapture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTaxTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueGDC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueEntryType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearchJobCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueBankAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueExpenseAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTools)).BeginInit();
            this.pnlTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnSelect,
            this.btnDeselect,
            this.btnCancelGrouping,
            this.barEditDetails,
            this.dtPicker,
            this.btnDeselectHighlighted,
            this.btnSelectHighlighted,
            this.btnCancelGrp,
            this.btnDeselectAll,
            this.btnApprove,
            this.btnReject,
            this.btnSave,
            this.barButtonItem1,
            this.btnUndo,
            this.lueTrnType,
            this.btnAdd,
            this.btnSelectAll,
            this.btnSettings,
            this.btnRefresh,
            this.btnSetAccount,
            this.btnDeleteSelected,
            this.btnSelectOlder,
            this.btnRestoreLayout,
            this.btnExpandAll,
            this.btnCollapseAll});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ribbonControl1.MaxItemId = 56;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1105, 95);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.barButtonItem1);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnSelect
            // 
            this.btnSelect.Caption = "Select Highlighted";
            this.btnSelect.Id = 6;
            this.btnSelect.Name = "btnSelect";
            // 
            // btnDeselect
            // 
            this.btnDeselect.Caption = "Deselect Highlighted";
            this.btnDeselect.Id = 7;
            this.btnDeselect.Name = "btnDeselect";
            // 
            // btnCancelGrouping
            // 
            this.btnCancelGrouping.Caption = "Cancel Grouping";
            this.btnCancelGrouping.Id = 12;
            this.btnCancelGrouping.Name = "btnCancelGrouping";
            // 
            // barEditDetails
            // 
            this.barEditDetails.Edit = null;
            this.barEditDetails.Id = 24;
            this.barEditDetails.Name = "barEditDetails";
            // 
            // dtPicker
            // 
            this.dtPicker.Caption = "Last Used Before";
            this.dtPicker.Edit = null;
            this.dtPicker.Id = 32;
            this.dtPicker.Name = "dtPicker";
            this.dtPicker.Width = 100;
            // 
            // btnDeselectHighlighted
            // 
            this.btnDeselectHighlighted.Caption = "Deselect Highlighted";
            this.btnDeselectHighlighted.Id = 34;
            this.btnDeselectHighlighted.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_deselect_highlighted2;
            this.btnDeselectHighlighted.Name = "btnDeselectHighlighted";
            this.btnDeselectHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectHighlighted_ItemClick);
            // 
            // btnSelectHighlighted
            // 
            this.btnSelectHighlighted.Caption = "Select Highlighted";
            this.btnSelectHighlighted.Id = 35;
            this.btnSelectHighlighted.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_highlighted;
            this.btnSelectHighlighted.Name = "btnSelectHighlighted";
            this.btnSelectHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectHighlighted_ItemClick);
            // 
            // btnCancelGrp
            // 
            this.btnCancelGrp.Caption = "Cancel Grouping";
            this.btnCancelGrp.Id = 37;
            this.btnCancelGrp.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_cancel_grouping;
            this.btnCancelGrp.Name = "btnCancelGrp";
            this.btnCancelGrp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelGrp_ItemClick);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Caption = "Deselect All";
            this.btnDeselectAll.Id = 38;
            this.btnDeselectAll.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_deselect_all;
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectAll_ItemClick);
            // 
            // btnApprove
            // 
            this.btnApprove.Caption = "Approve Selected";
            this.btnApprove.Id = 39;
            this.btnApprove.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.ApproveSelected_Normal;
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnApprove_ItemClick);
            // 
            // btnReject
            // 
            this.btnReject.Caption = "Reject";
            this.btnReject.Id = 40;
            this.btnReject.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.Reject_Normal;
            this.btnReject.Name = "btnReject";
            this.btnReject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReject_ItemClick);
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Id = 41;
            this.btnSave.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.disk_green;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 43;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // btnUndo
            // 
            this.btnUndo.Caption = "Undo Changes";
            this.btnUndo.Id = 44;
            this.btnUndo.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_undo_changes;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUndo_ItemClick);
            // 
            // lueTrnType
            // 
            this.lueTrnType.Caption = "Transaction Type";
            this.lueTrnType.Edit = this.repositoryItemButtonEdit1;
            this.lueTrnType.Id = 45;
            this.lueTrnType.Name = "lueTrnType";
            this.lueTrnType.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditItem1_ItemClick);
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // btnAdd
            // 
            this.btnAdd.Caption = "Add";
            this.btnAdd.Id = 46;
            this.btnAdd.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.document_add;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAdd_ItemClick);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Caption = "Select All";
            this.btnSelectAll.Id = 47;
            this.btnSelectAll.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_all;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectAll_ItemClick);
            // 
            // btnSettings
            // 
            this.btnSettings.Caption = "Settings";
            this.btnSettings.Id = 48;
            this.btnSettings.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.Settings;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSettings_ItemClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Caption = "Refresh";
            this.btnRefresh.Id = 49;
            this.btnRefresh.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.Refresh_Normal;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefresh_ItemClick);
            // 
            // btnSetAccount
            // 
            this.btnSetAccount.Caption = "Set Reimbursement Account";
            this.btnSetAccount.Id = 50;
            this.btnSetAccount.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.SetReimbAcc_Normal;
            this.btnSetAccount.Name = "btnSetAccount";
            toolTipItem1.Text = "Set Reimbursement Account for Highlighted rows";
            superToolTip1.Items.Add(toolTipItem1);
            this.btnSetAccount.SuperTip = superToolTip1;
            this.btnSetAccount.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSetAccount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetAccount_ItemClick);
            // 
            // btnDeleteSelected
            // 
            this.btnDeleteSelected.Caption = "Delete Highlighted\r\n";
            this.btnDeleteSelected.Id = 51;
            this.btnDeleteSelected.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.Reject_Normal;
            this.btnDeleteSelected.Name = "btnDeleteSelected";
            this.btnDeleteSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteSelected_ItemClick);
            // 
            // btnSelectOlder
            // 
            this.btnSelectOlder.Caption = "Highlight Older than";
            this.btnSelectOlder.Id = 52;
            this.btnSelectOlder.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_all_next_invoice_date;
            this.btnSelectOlder.Name = "btnSelectOlder";
            this.btnSelectOlder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectOlder_ItemClick);
            // 
            // btnRestoreLayout
            // 
            this.btnRestoreLayout.Caption = "Restore Grid Layout";
            this.btnRestoreLayout.Id = 53;
            this.btnRestoreLayout.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.Restore_Grid_Layout;
            this.btnRestoreLayout.Name = "btnRestoreLayout";
            this.btnRestoreLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRestoreLayout_ItemClick);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.Caption = "Expand All Groups";
            this.btnExpandAll.Id = 54;
            this.btnExpandAll.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.Expand_All;
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpandAll_ItemClick);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.Caption = "Collapse All Groups";
            this.btnCollapseAll.Id = 55;
            this.btnCollapseAll.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.Collapse_All;
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollapseAll_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgFunction,
            this.rpgSelection,
            this.rbnGrpSettings});
            this.ribbonPage1.Name = "ribbonPage1";
            // 
            // rpgFunction
            // 
            this.rpgFunction.AllowTextClipping = false;
            this.rpgFunction.ItemLinks.Add(this.btnSave);
            this.rpgFunction.ItemLinks.Add(this.dtPicker);
            this.rpgFunction.ItemLinks.Add(this.btnUndo);
            this.rpgFunction.ItemLinks.Add(this.btnApprove);
            this.rpgFunction.ItemLinks.Add(this.btnReject);
            this.rpgFunction.ItemLinks.Add(this.btnDeleteSelected);
            this.rpgFunction.ItemLinks.Add(this.btnSelectOlder);
            this.rpgFunction.ItemLinks.Add(this.btnAdd);
            this.rpgFunction.ItemLinks.Add(this.btnSetAccount);
            this.rpgFunction.Name = "rpgFunction";
            this.rpgFunction.ShowCaptionButton = false;
            this.rpgFunction.Text = "Functions";
            // 
            // rpgSelection
            // 
            this.rpgSelection.AllowTextClipping = false;
            this.rpgSelection.ItemLinks.Add(this.btnSelectHighlighted);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectHighlighted);
            this.rpgSelection.ItemLinks.Add(this.btnSelectAll);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectAll);
            this.rpgSelection.ItemLinks.Add(this.btnCancelGrp);
            this.rpgSelection.ItemLinks.Add(this.btnExpandAll);
            this.rpgSelection.ItemLinks.Add(this.btnCollapseAll);
            this.rpgSelection.ItemLinks.Add(this.btnRestoreLayout);
            this.rpgSelection.Name = "rpgSelection";
            this.rpgSelection.ShowCaptionButton = false;
            this.rpgSelection.Text = "Selection and Grouping";
            // 
            // rbnGrpSettings
            // 
            this.rbnGrpSettings.AllowTextClipping = false;
            this.rbnGrpSettings.ItemLinks.Add(this.btnSettings);
            this.rbnGrpSettings.ItemLinks.Add(this.btnRefresh);
            this.rbnGrpSettings.Name = "rbnGrpSettings";
            this.rbnGrpSettings.ShowCaptionButton = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 95);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlTools);
            this.splitContainer1.Panel2.Controls.Add(this.picImage);
            this.splitContainer1.Size = new System.Drawing.Size(1105, 595);
            this.splitContainer1.SplitterDistance = 785;
            this.splitContainer1.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.txtSearch);
            this.splitContainer2.Panel1.Controls.Add(this.lblSearch);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.grdCapture);
            this.splitContainer2.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer2.Size = new System.Drawing.Size(785, 595);
            this.splitContainer2.SplitterDistance = 35;
            this.splitContainer2.TabIndex = 11;
            this.splitContainer2.TabStop = false;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(59, 6);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.ShortcutsEnabled = false;
            this.txtSearch.Size = new System.Drawing.Size(257, 22);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(12, 9);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(41, 13);
            this.lblSearch.TabIndex = 8;
            this.lblSearch.Text = "Search";
            // 
            // grdCapture
            // 
            this.grdCapture.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdCapture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCapture.Location = new System.Drawing.Point(0, 0);
            this.grdCapture.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdCapture.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdCapture.MainView = this.vwItems;
            this.grdCapture.Name = "grdCapture";
            this.grdCapture.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lueTaxTypes,
            this.lueGDC,
            this.lueEntryType,
            this.btnSearchJobCode,
            this.lueBankAccount,
            this.lueExpenseAccount,
            this.txtReference,
            this.txtDescription,
            this.txtAmount,
            this.chkSelected});
            this.grdCapture.Size = new System.Drawing.Size(785, 534);
            this.grdCapture.TabIndex = 1;
            this.grdCapture.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwItems});
            // 
            // vwItems
            // 
            this.vwItems.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.vwItems.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(255, 88, 0);
            this.vwItems.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.vwItems.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.vwItems.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.vwItems.Appearance.DetailTip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.DetailTip.Options.UseFont = true;
            this.vwItems.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.Empty.Options.UseFont = true;
            this.vwItems.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.vwItems.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.EvenRow.Options.UseBackColor = true;
            this.vwItems.Appearance.EvenRow.Options.UseFont = true;
            this.vwItems.Appearance.FilterCloseButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FilterCloseButton.Options.UseFont = true;
            this.vwItems.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwItems.Appearance.FilterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FilterPanel.Options.UseBackColor = true;
            this.vwItems.Appearance.FilterPanel.Options.UseFont = true;
            this.vwItems.Appearance.FixedLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FixedLine.Options.UseFont = true;
            this.vwItems.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.vwItems.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vwItems.Appearance.FocusedCell.Options.UseFont = true;
            this.vwItems.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwItems.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.vwItems.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwItems.Appearance.FocusedRow.Options.UseFont = true;
            this.vwItems.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vwItems.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            this.vwItems.Appearance.FooterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FooterPanel.Options.UseBackColor = true;
            this.vwItems.Appearance.FooterPanel.Options.UseFont = true;
            this.vwItems.Appearance.GroupButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.GroupButton.Options.UseFont = true;
            this.vwItems.Appearance.GroupFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.GroupFooter.Options.UseFont = true;
            this.vwItems.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.vwItems.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.GroupPanel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.vwItems.Appearance.GroupPanel.Options.UseBackColor = true;
            this.vwItems.Appearance.GroupPanel.Options.UseFont = true;
            this.vwItems.Appearance.GroupPanel.Options.UseForeColor = true;
            this.vwItems.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.vwItems.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.GroupRow.Options.UseBackColor = true;
            this.vwItems.Appearance.GroupRow.Options.UseFont = true;
            this.vwItems.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwItems.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwItems.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vwItems.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.vwItems.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.vwItems.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.vwItems.Appearance.HeaderPanel.Options.UseFont = true;
            this.vwItems.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.vwItems.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwItems.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.vwItems.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vwItems.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vwItems.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vwItems.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(195, 195, 195);
            this.vwItems.Appearance.HorzLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.HorzLine.Options.UseBackColor = true;
            this.vwItems.Appearance.HorzLine.Options.UseFont = true;
            this.vwItems.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            this.vwItems.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.OddRow.Options.UseBackColor = true;
            this.vwItems.Appearance.OddRow.Options.UseFont = true;
            this.vwItems.Appearance.Preview.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.Preview.Options.UseFont = true;
            this.vwItems.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.Row.Options.UseFont = true;
            this.vwItems.Appearance.RowSeparator.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.RowSeparator.Options.UseFont = true;
            this.vwItems.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwItems.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.vwItems.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwItems.Appearance.SelectedRow.Options.UseFont = true;
            this.vwItems.Appearance.SelectedRow.Options.UseForeColor = true;
            this.vwItems.Appearance.TopNewRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.TopNewRow.Options.UseFont = true;
            this.vwItems.Appearance.VertLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.VertLine.Options.UseFont = true;
            this.vwItems.Appearance.ViewCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.ViewCaption.Options.UseFont = true;
            this.vwItems.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.vwItems.GridControl = this.grdCapture;
            this.vwItems.Name = "vwItems";
            this.vwItems.OptionsBehavior.AllowIncrementalSearch = true;
            this.vwItems.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.vwItems.OptionsFind.AllowFindPanel = false;
            this.vwItems.OptionsNavigation.AutoFocusNewRow = true;
            this.vwItems.OptionsSelection.MultiSelect = true;
            this.vwItems.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.vwItems.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.vwItems_RowCellClick);
            this.vwItems.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.vwItems_PopupMenuShowing);
            this.vwItems.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.vwItems_FocusedRowChanged);
            this.vwItems.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.vwItems_FocusedColumnChanged);
            this.vwItems.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwItems_CellValueChanged);
            this.vwItems.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwItems_CellValueChanging);
            this.vwItems.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.vwItems_RowUpdated);
            this.vwItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwItems_KeyDown);
            this.vwItems.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.vwItems_ValidatingEditor);
            // 
            // lueTaxTypes
            // 
            this.lueTaxTypes.AutoHeight = false;
            this.lueTaxTypes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueTaxTypes.Name = "lueTaxTypes";
            // 
            // lueGDC
            // 
            this.lueGDC.AutoHeight = false;
            this.lueGDC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueGDC.Name = "lueGDC";
            // 
            // lueEntryType
            // 
            this.lueEntryType.AutoHeight = false;
            this.lueEntryType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueEntryType.Name = "lueEntryType";
            // 
            // btnSearchJobCode
            // 
            this.btnSearchJobCode.AutoHeight = false;
            this.btnSearchJobCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Sage.Pastel.Partner.Accounting.Properties.Resources.Zoom3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.btnSearchJobCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.btnSearchJobCode.Mask.EditMask = "(\\d | [A-Z] | [0-9]){0,7}";
            this.btnSearchJobCode.Mask.SaveLiteral = false;
            this.btnSearchJobCode.Mask.ShowPlaceHolders = false;
            this.btnSearchJobCode.MaxLength = 5;
            this.btnSearchJobCode.Name = "btnSearchJobCode";
            this.btnSearchJobCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnSearchJobCode_ButtonClick);
            // 
            // lueBankAccount
            // 
            this.lueBankAccount.AutoHeight = false;
            this.lueBankAccount.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueBankAccount.Name = "lueBankAccount";
            this.lueBankAccount.EditValueChanged += new System.EventHandler(this.lueBankAccount_EditValueChanged);
            // 
            // lueExpenseAccount
            // 
            this.lueExpenseAccount.AutoHeight = false;
            this.lueExpenseAccount.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueExpenseAccount.Name = "lueExpenseAccount";
            this.lueExpenseAccount.EditValueChanged += new System.EventHandler(this.lueExpenseAccount_EditValueChanged);
            // 
            // txtReference
            // 
            this.txtReference.AutoHeight = false;
            this.txtReference.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReference.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.txtReference.Mask.SaveLiteral = false;
            this.txtReference.Mask.ShowPlaceHolders = false;
            this.txtReference.MaxLength = 8;
            this.txtReference.Name = "txtReference";
            // 
            // txtDescription
            // 
            this.txtDescription.AutoHeight = false;
            this.txtDescription.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.txtDescription.Mask.ShowPlaceHolders = false;
            this.txtDescription.MaxLength = 36;
            this.txtDescription.Name = "txtDescription";
            // 
            // txtAmount
            // 
            this.txtAmount.AutoHeight = false;
            this.txtAmount.Mask.EditMask = "###########0.##";
            this.txtAmount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAmount.Mask.PlaceHolder = ' ';
            this.txtAmount.Mask.ShowPlaceHolders = false;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.txtAmount_EditValueChanging);
            this.txtAmount.Enter += new System.EventHandler(this.txtAmount_Enter);
            // 
            // chkSelected
            // 
            this.chkSelected.AutoHeight = false;
            this.chkSelected.Name = "chkSelected";
            this.chkSelected.CheckStateChanged += new System.EventHandler(this.chkSelected_CheckStateChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAccName,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 534);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(785, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblAccName
            // 
            this.lblAccName.Name = "lblAccName";
            this.lblAccName.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // pnlTools
            // 
            this.pnlTools.Controls.Add(this.btnShowInFolder);
            this.pnlTools.Controls.Add(this.btnSetImage);
            this.pnlTools.Controls.Add(this.btnMSPaint);
            this.pnlTools.Controls.Add(this.btnRotateRight);
            this.pnlTools.Controls.Add(this.btnRotateLeft);
            this.pnlTools.Controls.Add(this.btnPop);
            this.pnlTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTools.Location = new System.Drawing.Point(0, 0);
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Size = new System.Drawing.Size(316, 36);
            this.pnlTools.TabIndex = 1;
            // 
            // btnShowInFolder
            // 
            this.btnShowInFolder.Image = global::Sage.Pastel.Partner.Accounting.Properties.Resources.folder_view;
            this.btnShowInFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnShowInFolder.Location = new System.Drawing.Point(34, 7);
            this.btnShowInFolder.Name = "btnShowInFolder";
            this.btnShowInFolder.Size = new System.Drawing.Size(25, 23);
            this.btnShowInFolder.TabIndex = 12;
            this.btnShowInFolder.ToolTip = "View in MS Paint";
            this.btnShowInFolder.Click += new System.EventHandler(this.btnShowInFolder_Click);
            // 
            // btnSetImage
            // 
            this.btnSetImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetImage.Image = global::Sage.Pastel.Partner.Accounting.Properties.Resources.photo_scenery;
            this.btnSetImage.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnSetImage.Location = new System.Drawing.Point(223, 8);
            this.btnSetImage.Name = "btnSetImage";
            this.btnSetImage.Size = new System.Drawing.Size(25, 23);
            this.btnSetImage.TabIndex = 11;
            this.btnSetImage.ToolTip = "Set Image";
            this.btnSetImage.Visible = false;
            this.btnSetImage.Click += new System.EventHandler(this.btnSetImage_Click);
            // 
            // btnMSPaint
            // 
            this.btnMSPaint.Image = global::Sage.Pastel.Partner.Accounting.Properties.Resources.mspaint_3;
            this.btnMSPaint.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMSPaint.Location = new System.Drawing.Point(114, 8);
            this.btnMSPaint.Name = "btnMSPaint";
            this.btnMSPaint.Size = new System.Drawing.Size(25, 23);
            this.btnMSPaint.TabIndex = 10;
            this.btnMSPaint.ToolTip = "View in MS Paint";
            this.btnMSPaint.Visible = false;
            this.btnMSPaint.Click += new System.EventHandler(this.btnMSPaint_Click);
            // 
            // btnRotateRight
            // 
            this.btnRotateRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRotateRight.Image = global::Sage.Pastel.Partner.Accounting.Properties.Resources.arrow_right_blue;
            this.btnRotateRight.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnRotateRight.Location = new System.Drawing.Point(286, 8);
            this.btnRotateRight.Name = "btnRotateRight";
            this.btnRotateRight.Size = new System.Drawing.Size(25, 23);
            this.btnRotateRight.TabIndex = 9;
            this.btnRotateRight.ToolTip = "Rotate Right";
            this.btnRotateRight.Click += new System.EventHandler(this.btnRotateRight_Click_1);
            // 
            // btnRotateLeft
            // 
            this.btnRotateLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRotateLeft.Image = global::Sage.Pastel.Partner.Accounting.Properties.Resources.arrow_left_blue;
            this.btnRotateLeft.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnRotateLeft.Location = new System.Drawing.Point(254, 8);
            this.btnRotateLeft.Name = "btnRotateLeft";
            this.btnRotateLeft.Size = new System.Drawing.Size(26, 23);
            this.btnRotateLeft.TabIndex = 8;
            this.btnRotateLeft.ToolTip = "Rotate Left";
            this.btnRotateLeft.Click += new System.EventHandler(this.btnRotateLeft_Click_1);
            // 
            // btnPop
            // 
            this.btnPop.Image = global::Sage.Pastel.Partner.Accounting.Properties.Resources.windows;
            this.btnPop.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPop.Location = new System.Drawing.Point(3, 8);
            this.btnPop.Name = "btnPop";
            this.btnPop.Size = new System.Drawing.Size(25, 23);
            this.btnPop.TabIndex = 7;
            this.btnPop.ToolTip = "Pop Out";
            this.btnPop.Click += new System.EventHandler(this.btnPop_Click);
            // 
            // picImage
            // 
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Location = new System.Drawing.Point(0, 0);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(316, 595);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            this.picImage.DoubleClick += new System.EventHandler(this.picImage_DoubleClick);
            // 
            // btnExpenseView
            // 
            this.btnExpenseView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpenseView.Location = new System.Drawing.Point(934, 67);
            this.btnExpenseView.Name = "btnExpenseView";
            this.btnExpenseView.Size = new System.Drawing.Size(57, 22);
            this.btnExpenseView.TabIndex = 6;
            this.btnExpenseView.Text = "View";
            this.btnExpenseView.UseVisualStyleBackColor = true;
            this.btnExpenseView.Visible = false;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Reject";
            this.barButtonItem2.Id = 40;
            this.barButtonItem2.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.Reject_Normal;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // SageCaptureForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1105, 690);
            this.Controls.Add(this.btnExpenseView);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ribbonControl1);
            this.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.KeyPreview = true;
            this.Name = "SageCaptureForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SageCauptureForm";
            this.Activated += new System.EventHandler(this.SageCauptureForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SageCauptureForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SageCaptureForm_FormClosed);
            this.Load += new System.EventHandler(this.SageCauptureForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SageCaptureForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdCapture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTaxTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueGDC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueEntryType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearchJobCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueBankAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueExpenseAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTools)).EndInit();
            this.pnlTools.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnSelect;
        private DevExpress.XtraBars.BarButtonItem btnDeselect;
        private DevExpress.XtraBars.BarButtonItem btnCancelGrouping;
        private DevExpress.XtraBars.BarEditItem barEditDetails;
        private DevExpress.XtraBars.BarEditItem dtPicker;
        private DevExpress.XtraBars.BarButtonItem btnDeselectHighlighted;
        private DevExpress.XtraBars.BarButtonItem btnSelectHighlighted;
        private DevExpress.XtraBars.BarButtonItem btnCancelGrp;
        private DevExpress.XtraBars.BarButtonItem btnDeselectAll;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFunction;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSelection;
        private DevExpress.XtraBars.BarButtonItem btnApprove;
        private DevExpress.XtraBars.BarButtonItem btnReject;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox picImage;
        private DevExpress.XtraEditors.PanelControl pnlTools;
        private DevExpress.XtraEditors.SimpleButton btnPop;
        private DevExpress.XtraEditors.SimpleButton btnRotateLeft;
        private DevExpress.XtraEditors.SimpleButton btnRotateRight;
        private DevExpress.XtraEditors.SimpleButton btnMSPaint;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem btnUndo;
        private DevExpress.XtraBars.BarEditItem lueTrnType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarButtonItem btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnSetImage;
        private DevExpress.XtraBars.BarButtonItem btnSelectAll;
        private DevExpress.XtraBars.BarButtonItem btnSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbnGrpSettings;
        private System.Windows.Forms.Button btnExpenseView;
        private DevExpress.XtraBars.BarButtonItem btnRefresh;
        private DevExpress.XtraBars.BarButtonItem btnSetAccount;
        private DevExpress.XtraBars.BarButtonItem btnDeleteSelected;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem btnSelectOlder;
        private DevExpress.XtraBars.BarButtonItem btnRestoreLayout;
        private DevExpress.XtraEditors.SimpleButton btnShowInFolder;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblSearch;
        private DevExpress.XtraBars.BarButtonItem btnExpandAll;
        private DevExpress.XtraBars.BarButtonItem btnCollapseAll;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblAccName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        public DevExpress.XtraGrid.GridControl grdCapture;
        public DevExpress.XtraGrid.Views.Grid.GridView vwItems;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueTaxTypes;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueGDC;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueEntryType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnSearchJobCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueBankAccount;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueExpenseAccount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtReference;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelected;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
