namespace Sage.Pastel.Partner.Shared
{
    partial class GenerateInvoicesForm
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl grdContracts;
        private DevExpress.XtraGrid.Views.Grid.GridView vwContracts;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnClose;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGeneral;
        private DevExpress.XtraBars.BarButtonItem btnSelectNextDate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSelection;
        private DevExpress.XtraBars.BarButtonItem btnDeselectAll;
        private DevExpress.XtraBars.BarButtonItem btnSelectHighlighted;
        private DevExpress.XtraBars.BarButtonItem btnDeselectHighlighted;
        private DevExpress.XtraBars.BarButtonItem btnSelectGroup;
        private DevExpress.XtraBars.BarButtonItem btnDeselectGroup;
        private DevExpress.XtraBars.BarButtonItem btnDefaultGrouping;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGrouping;
        private DevExpress.XtraBars.BarButtonItem btnCancelGrouping;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnRef;
        private System.Windows.Forms.HelpProvider helpProvider1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateInvoicesForm));
            this.grdContracts = new DevExpress.XtraGrid.GridControl();
            this.vwContracts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectNextDate = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnDefaultGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.btnRef = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgGeneral = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSelection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgGrouping = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.grdContracts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwContracts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdContracts
            // 
            this.grdContracts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdContracts.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdContracts.Location = new System.Drawing.Point(0, 102);
            this.grdContracts.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdContracts.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdContracts.MainView = this.vwContracts;
            this.grdContracts.Name = "grdContracts";
            this.grdContracts.Size = new System.Drawing.Size(898, 417);
            this.grdContracts.TabIndex = 0;
            this.grdContracts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwContracts});
            this.grdContracts.Click += new System.EventHandler(this.grdContracts_Click);
            // 
            // vwContracts
            // 
            this.vwContracts.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.vwContracts.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(88)))), ((int)(((byte)(0)))));
            this.vwContracts.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.vwContracts.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.vwContracts.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.vwContracts.Appearance.DetailTip.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.DetailTip.Options.UseFont = true;
            this.vwContracts.Appearance.Empty.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.Empty.Options.UseFont = true;
            this.vwContracts.Appearance.EvenRow.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.EvenRow.Options.UseFont = true;
            this.vwContracts.Appearance.FilterCloseButton.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.FilterCloseButton.Options.UseFont = true;
            this.vwContracts.Appearance.FilterPanel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.FilterPanel.Options.UseFont = true;
            this.vwContracts.Appearance.FixedLine.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.FixedLine.Options.UseFont = true;
            this.vwContracts.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(234)))), ((int)(((byte)(202)))));
            this.vwContracts.Appearance.FocusedCell.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vwContracts.Appearance.FocusedCell.Options.UseFont = true;
            this.vwContracts.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(234)))), ((int)(((byte)(202)))));
            this.vwContracts.Appearance.FocusedRow.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.vwContracts.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.FocusedRow.Options.UseFont = true;
            this.vwContracts.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vwContracts.Appearance.FooterPanel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.FooterPanel.Options.UseFont = true;
            this.vwContracts.Appearance.GroupButton.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.GroupButton.Options.UseFont = true;
            this.vwContracts.Appearance.GroupFooter.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.GroupFooter.Options.UseFont = true;
            this.vwContracts.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.vwContracts.Appearance.GroupPanel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.GroupPanel.ForeColor = System.Drawing.Color.White;
            this.vwContracts.Appearance.GroupPanel.Options.UseBackColor = true;
            this.vwContracts.Appearance.GroupPanel.Options.UseFont = true;
            this.vwContracts.Appearance.GroupPanel.Options.UseForeColor = true;
            this.vwContracts.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(225)))), ((int)(((byte)(221)))));
            this.vwContracts.Appearance.GroupRow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwContracts.Appearance.GroupRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.GroupRow.Options.UseFont = true;
            this.vwContracts.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            this.vwContracts.Appearance.HeaderPanel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.vwContracts.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vwContracts.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.vwContracts.Appearance.HeaderPanel.Options.UseFont = true;
            this.vwContracts.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.vwContracts.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(234)))), ((int)(((byte)(202)))));
            this.vwContracts.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vwContracts.Appearance.HorzLine.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.HorzLine.Options.UseFont = true;
            this.vwContracts.Appearance.OddRow.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.OddRow.Options.UseFont = true;
            this.vwContracts.Appearance.Preview.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.Preview.Options.UseFont = true;
            this.vwContracts.Appearance.Row.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.Row.Options.UseFont = true;
            this.vwContracts.Appearance.RowSeparator.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.RowSeparator.Options.UseFont = true;
            this.vwContracts.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(234)))), ((int)(((byte)(202)))));
            this.vwContracts.Appearance.SelectedRow.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.vwContracts.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.SelectedRow.Options.UseFont = true;
            this.vwContracts.Appearance.SelectedRow.Options.UseForeColor = true;
            this.vwContracts.Appearance.TopNewRow.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.TopNewRow.Options.UseFont = true;
            this.vwContracts.Appearance.VertLine.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.VertLine.Options.UseFont = true;
            this.vwContracts.Appearance.ViewCaption.Font = new System.Drawing.Font("Arial", 8.25F);
            this.vwContracts.Appearance.ViewCaption.Options.UseFont = true;
            this.vwContracts.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwContracts.GridControl = this.grdContracts;
            this.vwContracts.Name = "vwContracts";
            this.vwContracts.OptionsBehavior.AllowIncrementalSearch = true;
            this.vwContracts.OptionsSelection.MultiSelect = true;
            this.vwContracts.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.vwContracts_ShowingEditor);
            this.vwContracts.EndGrouping += new System.EventHandler(this.vwContracts_EndGrouping);
            this.vwContracts.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwContracts_CellValueChanging);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(225)))), ((int)(((byte)(221)))));
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnSave,
            this.btnClose,
            this.btnSelectNextDate,
            this.btnDeselectAll,
            this.btnSelectHighlighted,
            this.btnDeselectHighlighted,
            this.btnSelectGroup,
            this.btnDeselectGroup,
            this.btnDefaultGrouping,
            this.btnCancelGrouping,
            this.btnRef});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 23;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(898, 96);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "@Create Scheduled Invoices";
            this.btnSave.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSave.Glyph")));
            this.btnSave.Id = 1;
            this.btnSave.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_ok2;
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
            // btnSelectNextDate
            // 
            this.btnSelectNextDate.Caption = "@Select All in Next Invoice Date";
            this.btnSelectNextDate.Id = 10;
            this.btnSelectNextDate.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_select_all_next_invoice_date;
            this.btnSelectNextDate.Name = "btnSelectNextDate";
            this.btnSelectNextDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectNextDate_ItemClick);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Caption = "@Deselect All";
            this.btnDeselectAll.Id = 11;
            this.btnDeselectAll.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnDeselectAll.LargeGlyph")));
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectAll_ItemClick);
            // 
            // btnSelectHighlighted
            // 
            this.btnSelectHighlighted.Caption = "@Select Highlighted";
            this.btnSelectHighlighted.Id = 12;
            this.btnSelectHighlighted.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_select_highlighted1;
            this.btnSelectHighlighted.Name = "btnSelectHighlighted";
            this.btnSelectHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectHighlighted_ItemClick);
            // 
            // btnDeselectHighlighted
            // 
            this.btnDeselectHighlighted.Caption = "@Deselect Highlighted";
            this.btnDeselectHighlighted.Id = 13;
            this.btnDeselectHighlighted.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_deselect_highlighted2;
            this.btnDeselectHighlighted.Name = "btnDeselectHighlighted";
            this.btnDeselectHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectHighlighted_ItemClick);
            // 
            // btnSelectGroup
            // 
            this.btnSelectGroup.Caption = "@Select Group";
            this.btnSelectGroup.Id = 14;
            this.btnSelectGroup.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_select_group1;
            this.btnSelectGroup.Name = "btnSelectGroup";
            this.btnSelectGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSelectGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectGroup_ItemClick);
            // 
            // btnDeselectGroup
            // 
            this.btnDeselectGroup.Caption = "@Deselect Group";
            this.btnDeselectGroup.Id = 15;
            this.btnDeselectGroup.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_deselect_group3;
            this.btnDeselectGroup.Name = "btnDeselectGroup";
            this.btnDeselectGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnDeselectGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectGroup_ItemClick);
            // 
            // btnDefaultGrouping
            // 
            this.btnDefaultGrouping.Caption = "@Group By Date + Contract";
            this.btnDefaultGrouping.Id = 16;
            this.btnDefaultGrouping.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_group_by_date_invoice1;
            this.btnDefaultGrouping.Name = "btnDefaultGrouping";
            this.btnDefaultGrouping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDefaultGrouping_ItemClick);
            // 
            // btnCancelGrouping
            // 
            this.btnCancelGrouping.Caption = "@Cancel Grouping";
            this.btnCancelGrouping.Id = 17;
            this.btnCancelGrouping.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icon_cancel_grouping;
            this.btnCancelGrouping.Name = "btnCancelGrouping";
            this.btnCancelGrouping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelGrouping_ItemClick);
            // 
            // btnRef
            // 
            this.btnRef.Caption = "Change Reference on highlighted rows";
            this.btnRef.Id = 18;
            this.btnRef.LargeGlyph = global::Sage.Pastel.Partner.Shared.Properties.Resources.icons_set_reference;
            this.btnRef.Name = "btnRef";
            this.btnRef.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRef_ItemClick);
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
            this.rpgGeneral.ItemLinks.Add(this.btnRef);
            this.rpgGeneral.Name = "rpgGeneral";
            this.rpgGeneral.ShowCaptionButton = false;
            this.rpgGeneral.Text = "@Contracts";
            // 
            // rpgSelection
            // 
            this.rpgSelection.ItemLinks.Add(this.btnSelectNextDate);
            this.rpgSelection.ItemLinks.Add(this.btnSelectHighlighted);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectHighlighted);
            this.rpgSelection.ItemLinks.Add(this.btnSelectGroup);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectGroup);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectAll);
            this.rpgSelection.Name = "rpgSelection";
            this.rpgSelection.ShowCaptionButton = false;
            this.rpgSelection.Text = "@Selection";
            // 
            // rpgGrouping
            // 
            this.rpgGrouping.AllowTextClipping = false;
            this.rpgGrouping.ItemLinks.Add(this.btnDefaultGrouping);
            this.rpgGrouping.ItemLinks.Add(this.btnCancelGrouping);
            this.rpgGrouping.Name = "rpgGrouping";
            this.rpgGrouping.ShowCaptionButton = false;
            this.rpgGrouping.Text = "@Grouping";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnClose);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            // 
            // GenerateInvoicesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(898, 521);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.grdContracts);
            this.helpProvider1.SetHelpKeyword(this, "1094");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GenerateInvoicesForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Invoices";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenerateInvoicesForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GenerateInvoicesForm_FormClosed);
            this.Load += new System.EventHandler(this.GenerateInvoicesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdContracts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwContracts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
