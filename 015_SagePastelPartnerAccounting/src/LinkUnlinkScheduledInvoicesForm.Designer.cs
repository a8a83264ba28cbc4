using System;
using System.Data;
using System.Drawing;
namespace Sage.Pastel.Partner.Accounting
{
    partial class LinkUnlinkScheduledInvoicesForm
    {
        public bool SingleTemplateOnly { get; set; }
        public int Interval { get; set; }
        public int Recur { get; set; }
        public int RecurMax { get; set; }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public LinkUnlinkScheduledInvoicesForm(RecurringInvoices recInv)
        {
            this._recInv = recInv;

            //Register Ribbon skin -- because we are not descending from ribbonform.
            var asm = typeof(DevExpress.UserSkins.SkinProject8).Assembly;
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(asm);
            DevExpress.Skins.SkinManager.EnableFormSkins();

            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Sage 2017";
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new Font("Segoe UI", 8F);
            this.Font = new Font("Segoe UI", 9F);

            //----------------------------------------

            InitializeComponent();
        }

        internal global::Sage.Pastel.Partner.Shared.PastelDatabaseConnection.PastelDataObject TemplatesDataObject
        {
            get { return this._templatesDataObject; }
            set { this._templatesDataObject = value; }
        }

        public DevExpress.XtraGrid.GridControl CustomerSelectionGrid
        {
            get { return this._customerSelectionGrid; }
            set { this._customerSelectionGrid = value; }
        }

        internal DateTime StartDate { get; set; }
        internal DateTime EndDate { get; set; }
        internal string SalesCode { get; set; }
        internal string Reference { get; set; }
        internal RecurringInvoices.enmCreateContractMode UpdateMode { get; set; }
        public DataRow[] SelectedRows
        {
            get { return this._selectedRows; }
            set { this._selectedRows = value; }
        }
        public RecurringInvoices RecInv
        {
            get { return this._recInv; }
            set { this._recInv = value; }
        }

        private DevExpress.XtraGrid.GridControl _customerSelectionGrid;
        private DataRow[] _selectedRows;
        private RecurringInvoices _recInv;
        private global::Sage.Pastel.Partner.Shared.PastelDatabaseConnection.PastelDataObject _salesmanDataObject;
        private global::Sage.Pastel.Partner.Shared.PastelDatabaseConnection.PastelDataObject _templatesDataObject;
        private System.Data.DataTable _defaultsTable;
        private DevExpress.XtraEditors.DateEdit dtStart;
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
        private DevExpress.XtraEditors.GridLookUpEdit lueTemplate;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbStartDate;
        private DevExpress.XtraEditors.SpinEdit spnRecurMax;
        private DevExpress.XtraEditors.CheckEdit chkPerpetual;
        private DevExpress.XtraBars.BarButtonItem btnDeselectAll;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevExpress.XtraBars.BarButtonItem btnSelectAll;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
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
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "@End Date";
            this.label2.Visible = false;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            // 
            // 
            // 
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
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.ShowOnMultiplePages;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(860, 94);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "@Link Schedule to Customers";
            this.btnSave.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSave.Glyph")));
            this.btnSave.Id = 1;
            this.btnSave.LargeGlyph = ((System.Drawing.Image)(global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_link_invoices1));
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "@Exit";
            this.btnClose.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClose.Glyph")));
            this.btnClose.Id = 2;
            this.btnClose.LargeGlyph = ((System.Drawing.Image)(global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_exit_red1));
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // btnSelect
            // 
            this.btnSelect.Caption = "@Select Highlighted";
            this.btnSelect.Id = 6;
            this.btnSelect.LargeGlyph = ((System.Drawing.Image)(global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_highlighted1));
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelect_ItemClick);
            // 
            // btnDeselect
            // 
            this.btnDeselect.Caption = "@Deselect Highlighted";
            this.btnDeselect.Id = 7;
            this.btnDeselect.LargeGlyph = ((System.Drawing.Image)(global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_deselect_highlighted2));
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselect_ItemClick);
            // 
            // btnSelectGroup
            // 
            this.btnSelectGroup.Caption = "@Select Group";
            this.btnSelectGroup.Id = 8;
            this.btnSelectGroup.LargeGlyph = ((System.Drawing.Image)(global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_group1));
            this.btnSelectGroup.Name = "btnSelectGroup";
            this.btnSelectGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSelectGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectGroup_ItemClick);
            // 
            // btnDeselectGroup
            // 
            this.btnDeselectGroup.Caption = "@Deselect Group";
            this.btnDeselectGroup.Id = 9;
            this.btnDeselectGroup.LargeGlyph = ((System.Drawing.Image)(global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_deselect_group3));
            this.btnDeselectGroup.Name = "btnDeselectGroup";
            this.btnDeselectGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnDeselectGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectGroup_ItemClick);
            // 
            // btnDeleteContracts
            // 
            this.btnDeleteContracts.Caption = "@Unlink from Customers";
            this.btnDeleteContracts.Glyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_unlink_invoices;
            this.btnDeleteContracts.Id = 10;
            this.btnDeleteContracts.LargeGlyph = ((System.Drawing.Image)(global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_unlink_invoices3));
            this.btnDeleteContracts.Name = "btnDeleteContracts";
            this.btnDeleteContracts.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnDeleteContracts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteContracts_ItemClick);
            // 
            // btnGroupByCategory
            // 
            this.btnGroupByCategory.Caption = "@Group by Category";
            this.btnGroupByCategory.Id = 11;
            this.btnGroupByCategory.LargeGlyph = ((System.Drawing.Image)(global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_group_by_category));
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
            this.btnDeselectAll.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_deselect_all;
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectAll_ItemClick);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Caption = "@Select All in Current Filter";
            this.btnSelectAll.Id = 14;
            this.btnSelectAll.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_all;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectAll_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgGeneral,
            this.rpgSelection,
            this.rpgGrouping});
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
            // lblSalesCode
            // 
            this.lblSalesCode.AutoSize = true;
            this.lblSalesCode.BackColor = System.Drawing.Color.Transparent;
            this.lblSalesCode.Location = new System.Drawing.Point(13, 109);
            this.lblSalesCode.Name = "lblSalesCode";
            this.lblSalesCode.Size = new System.Drawing.Size(74, 13);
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
            this.lblReference.Size = new System.Drawing.Size(69, 13);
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
            this.lblForMax.Size = new System.Drawing.Size(95, 13);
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
            this.splitContainerControl1.Size = new System.Drawing.Size(857, 417);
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
            this.grpShedInfo.Size = new System.Drawing.Size(857, 130);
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
            this.lblFirstInvDate.Size = new System.Drawing.Size(106, 13);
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
            this.lblOnDay.Size = new System.Drawing.Size(34, 13);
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
            this.lblRecurringInvoice.Size = new System.Drawing.Size(104, 13);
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
            this.cmbStartDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this.grpCustomers.Size = new System.Drawing.Size(857, 275);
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
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 521);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            helpProvider1.SetHelpKeyword(this, "1094");
            helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "LinkUnlinkScheduledInvoicesForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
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
    }
}
