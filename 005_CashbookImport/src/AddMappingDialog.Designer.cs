using DevExpress.Utils;


namespace CashbookImport
{
    partial class AddMappingDialog
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMappingDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new CashbookImport.Controls.NoFocusCueButton();
            this.btnCancel = new CashbookImport.Controls.NoFocusCueButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtKeyword = new CashbookImport.Controls.AdvancedTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.radCashbookThis = new System.Windows.Forms.RadioButton();
            this.radCashbookAll = new System.Windows.Forms.RadioButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.chkApplyNewRule = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.matchRulesTableAdapter1 = new CashbookImport.StatementDataSetTableAdapters.MatchRulesTableAdapter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkToggleHint = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gridControlLedger = new DevExpress.XtraGrid.GridControl();
            this.gridViewLedger = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnLedger = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEditAbbreviations = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chkReceipts = new System.Windows.Forms.CheckBox();
            this.chkPayments = new System.Windows.Forms.CheckBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditAbbr = new DevExpress.XtraEditors.GridLookUpEdit();
            this.pnlSearchHint = new System.Windows.Forms.Panel();
            this.lblHintText = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLedger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLedger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEditAbbreviations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAbbr.Properties)).BeginInit();
            this.pnlSearchHint.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 276);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(545, 45);
            this.panel1.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(91)))), ((int)(((byte)(197)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(91)))), ((int)(((byte)(197)))));
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(71)))), ((int)(((byte)(154)))));
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(71)))), ((int)(((byte)(154)))));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(323, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(97, 29);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Save";
            this.btnOK.UseVisualStyleBackColor = false;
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
            this.btnCancel.Location = new System.Drawing.Point(434, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "Search Bank Statement for:";
            // 
            // txtKeyword
            // 
            this.txtKeyword.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(200)))), ((int)(((byte)(209)))));
            this.txtKeyword.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(91)))), ((int)(((byte)(199)))));
            this.txtKeyword.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(91)))), ((int)(((byte)(199)))));
            this.txtKeyword.Location = new System.Drawing.Point(218, 8);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(282, 23);
            this.txtKeyword.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 43);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Apply Mapping to:";
            // 
            // radCashbookThis
            // 
            this.radCashbookThis.AutoSize = true;
            this.radCashbookThis.Checked = true;
            this.radCashbookThis.Location = new System.Drawing.Point(218, 70);
            this.radCashbookThis.Name = "radCashbookThis";
            this.radCashbookThis.Size = new System.Drawing.Size(146, 19);
            this.radCashbookThis.TabIndex = 3;
            this.radCashbookThis.TabStop = true;
            this.radCashbookThis.Text = "Current Cashbook ({0})";
            this.radCashbookThis.UseVisualStyleBackColor = true;
            // 
            // radCashbookAll
            // 
            this.radCashbookAll.AutoSize = true;
            this.radCashbookAll.Location = new System.Drawing.Point(218, 99);
            this.radCashbookAll.Name = "radCashbookAll";
            this.radCashbookAll.Size = new System.Drawing.Size(100, 19);
            this.radCashbookAll.TabIndex = 4;
            this.radCashbookAll.Text = "All Cashbooks";
            this.radCashbookAll.UseVisualStyleBackColor = true;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(17, 136);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(0, 13);
            this.labelControl2.TabIndex = 9;
            // 
            // chkApplyNewRule
            // 
            this.chkApplyNewRule.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkApplyNewRule.Checked = true;
            this.chkApplyNewRule.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApplyNewRule.Location = new System.Drawing.Point(14, 117);
            this.chkApplyNewRule.Name = "chkApplyNewRule";
            this.chkApplyNewRule.Size = new System.Drawing.Size(218, 46);
            this.chkApplyNewRule.TabIndex = 5;
            this.chkApplyNewRule.Text = "Apply to Current Import on Save:";
            this.chkApplyNewRule.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(198, 23);
            this.label3.TabIndex = 11;
            this.label3.Text = "Ledger Description:";
            // 
            // matchRulesTableAdapter1
            // 
            this.matchRulesTableAdapter1.ClearBeforeFill = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkToggleHint);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtKeyword);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(545, 32);
            this.panel2.TabIndex = 13;
            // 
            // chkToggleHint
            // 
            this.chkToggleHint.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkToggleHint.AutoSize = true;
            this.chkToggleHint.Image = global::CashbookImport.Properties.Resources.info_icon;
            this.chkToggleHint.Location = new System.Drawing.Point(507, 8);
            this.chkToggleHint.Name = "chkToggleHint";
            this.chkToggleHint.Size = new System.Drawing.Size(20, 20);
            this.chkToggleHint.TabIndex = 1;
            this.chkToggleHint.UseVisualStyleBackColor = true;
            this.chkToggleHint.CheckedChanged += new System.EventHandler(this.chkToggleHint_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.gridControlLedger);
            this.panel3.Controls.Add(this.chkReceipts);
            this.panel3.Controls.Add(this.chkPayments);
            this.panel3.Controls.Add(this.labelControl3);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.labelControl1);
            this.panel3.Controls.Add(this.radCashbookThis);
            this.panel3.Controls.Add(this.radCashbookAll);
            this.panel3.Controls.Add(this.chkApplyNewRule);
            this.panel3.Controls.Add(this.lookUpEditAbbr);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 102);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(545, 166);
            this.panel3.TabIndex = 14;
            // 
            // gridControlLedger
            // 
            this.gridControlLedger.Location = new System.Drawing.Point(218, 3);
            this.gridControlLedger.LookAndFeel.SkinName = "Sage 2017";
            this.gridControlLedger.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlLedger.MainView = this.gridViewLedger;
            this.gridControlLedger.Name = "gridControlLedger";
            this.gridControlLedger.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpEditAbbreviations});
            this.gridControlLedger.Size = new System.Drawing.Size(282, 23);
            this.gridControlLedger.TabIndex = 0;
            this.gridControlLedger.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLedger});
            this.gridControlLedger.Enter += new System.EventHandler(this.gridControlLedger_Enter);
            // 
            // gridViewLedger
            // 
            this.gridViewLedger.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.gridViewLedger.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(88)))), ((int)(((byte)(0)))));
            this.gridViewLedger.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.gridViewLedger.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewLedger.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.gridViewLedger.Appearance.DetailTip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.DetailTip.Options.UseFont = true;
            this.gridViewLedger.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.Empty.Options.UseFont = true;
            this.gridViewLedger.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.gridViewLedger.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.EvenRow.Options.UseFont = true;
            this.gridViewLedger.Appearance.FilterCloseButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.FilterCloseButton.Options.UseFont = true;
            this.gridViewLedger.Appearance.FilterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.FilterPanel.Options.UseFont = true;
            this.gridViewLedger.Appearance.FixedLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.FixedLine.Options.UseFont = true;
            this.gridViewLedger.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.gridViewLedger.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.FocusedCell.Options.UseFont = true;
            this.gridViewLedger.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.gridViewLedger.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewLedger.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.FocusedRow.Options.UseFont = true;
            this.gridViewLedger.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewLedger.Appearance.FooterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.FooterPanel.Options.UseFont = true;
            this.gridViewLedger.Appearance.GroupButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.GroupButton.Options.UseFont = true;
            this.gridViewLedger.Appearance.GroupFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.GroupFooter.Options.UseFont = true;
            this.gridViewLedger.Appearance.GroupPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gridViewLedger.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.GroupPanel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridViewLedger.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewLedger.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewLedger.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridViewLedger.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewLedger.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.gridViewLedger.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.gridViewLedger.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.gridViewLedger.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridViewLedger.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewLedger.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewLedger.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.gridViewLedger.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewLedger.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gridViewLedger.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewLedger.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.gridViewLedger.Appearance.HorzLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.HorzLine.Options.UseFont = true;
            this.gridViewLedger.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.gridViewLedger.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.OddRow.Options.UseFont = true;
            this.gridViewLedger.Appearance.Preview.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.Preview.Options.UseFont = true;
            this.gridViewLedger.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.Row.Options.UseFont = true;
            this.gridViewLedger.Appearance.RowSeparator.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.RowSeparator.Options.UseFont = true;
            this.gridViewLedger.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.gridViewLedger.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewLedger.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewLedger.Appearance.SelectedRow.Options.UseFont = true;
            this.gridViewLedger.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewLedger.Appearance.TopNewRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.TopNewRow.Options.UseFont = true;
            this.gridViewLedger.Appearance.VertLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.VertLine.Options.UseFont = true;
            this.gridViewLedger.Appearance.ViewCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.gridViewLedger.Appearance.ViewCaption.Options.UseFont = true;
            this.gridViewLedger.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnLedger});
            this.gridViewLedger.GridControl = this.gridControlLedger;
            this.gridViewLedger.Name = "gridViewLedger";
            this.gridViewLedger.OptionsView.ShowColumnHeaders = false;
            this.gridViewLedger.OptionsView.ShowGroupPanel = false;
            this.gridViewLedger.OptionsView.ShowIndicator = false;
            this.gridViewLedger.RowHeight = 23;
            // 
            // gridColumnLedger
            // 
            this.gridColumnLedger.Caption = "gridColumnLedger";
            this.gridColumnLedger.ColumnEdit = this.repositoryItemGridLookUpEditAbbreviations;
            this.gridColumnLedger.FieldName = "Abbreviation";
            this.gridColumnLedger.Name = "gridColumnLedger";
            this.gridColumnLedger.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridColumnLedger.OptionsFilter.ShowBlanksFilterItems = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnLedger.ShowUnboundExpressionMenu = true;
            this.gridColumnLedger.Visible = true;
            this.gridColumnLedger.VisibleIndex = 0;
            // 
            // repositoryItemGridLookUpEditAbbreviations
            // 
            this.repositoryItemGridLookUpEditAbbreviations.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemGridLookUpEditAbbreviations.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.repositoryItemGridLookUpEditAbbreviations.Appearance.Options.UseFont = true;
            this.repositoryItemGridLookUpEditAbbreviations.AutoComplete = false;
            this.repositoryItemGridLookUpEditAbbreviations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookUpEditAbbreviations.DisplayMember = "Abbreviation";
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
            // chkReceipts
            // 
            this.chkReceipts.Location = new System.Drawing.Point(322, 42);
            this.chkReceipts.Name = "chkReceipts";
            this.chkReceipts.Size = new System.Drawing.Size(92, 20);
            this.chkReceipts.TabIndex = 2;
            this.chkReceipts.Text = "Receipts";
            this.chkReceipts.UseVisualStyleBackColor = true;
            this.chkReceipts.CheckedChanged += new System.EventHandler(this.chkPayments_CheckedChanged);
            // 
            // chkPayments
            // 
            this.chkPayments.Location = new System.Drawing.Point(218, 42);
            this.chkPayments.Name = "chkPayments";
            this.chkPayments.Size = new System.Drawing.Size(92, 20);
            this.chkPayments.TabIndex = 1;
            this.chkPayments.Text = "Payments";
            this.chkPayments.UseVisualStyleBackColor = true;
            this.chkPayments.CheckedChanged += new System.EventHandler(this.chkPayments_CheckedChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 104);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(93, 13);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "Transaction Types:";
            this.labelControl3.Visible = false;
            // 
            // lookUpEditAbbr
            // 
            this.lookUpEditAbbr.Location = new System.Drawing.Point(474, 100);
            this.lookUpEditAbbr.Name = "lookUpEditAbbr";
            this.lookUpEditAbbr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditAbbr.Size = new System.Drawing.Size(16, 20);
            this.lookUpEditAbbr.TabIndex = 200;
            this.lookUpEditAbbr.TabStop = false;
            this.lookUpEditAbbr.Visible = false;
            // 
            // pnlSearchHint
            // 
            this.pnlSearchHint.Controls.Add(this.lblHintText);
            this.pnlSearchHint.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearchHint.Location = new System.Drawing.Point(0, 32);
            this.pnlSearchHint.Name = "pnlSearchHint";
            this.pnlSearchHint.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlSearchHint.Size = new System.Drawing.Size(545, 70);
            this.pnlSearchHint.TabIndex = 15;
            this.pnlSearchHint.Visible = false;
            // 
            // lblHintText
            // 
            this.lblHintText.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblHintText.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblHintText.Location = new System.Drawing.Point(18, 3);
            this.lblHintText.Name = "lblHintText";
            this.lblHintText.Size = new System.Drawing.Size(527, 67);
            this.lblHintText.TabIndex = 0;
            this.lblHintText.Text = "[hint text]";
            // 
            // AddMappingDialog
            // 
          
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 321);
            this.ControlBox = false;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlSearchHint);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddMappingDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Mapping";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddMappingDialog_FormClosing);
            this.Load += new System.EventHandler(this.AddMappingDialog_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLedger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLedger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEditAbbreviations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAbbr.Properties)).EndInit();
            this.pnlSearchHint.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private CashbookImport.Controls.NoFocusCueButton btnOK;
        private CashbookImport.Controls.NoFocusCueButton btnCancel;
        private System.Windows.Forms.Label label1;
        internal CashbookImport.Controls.AdvancedTextBox txtKeyword;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        internal System.Windows.Forms.RadioButton radCashbookThis;
        internal System.Windows.Forms.RadioButton radCashbookAll;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        internal System.Windows.Forms.CheckBox chkApplyNewRule;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private StatementDataSetTableAdapters.MatchRulesTableAdapter matchRulesTableAdapter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkToggleHint;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlSearchHint;
        private System.Windows.Forms.Label lblHintText;
        internal System.Windows.Forms.CheckBox chkReceipts;
        internal System.Windows.Forms.CheckBox chkPayments;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GridLookUpEdit lookUpEditAbbr;
        private DevExpress.XtraGrid.GridControl gridControlLedger;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLedger;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLedger;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEditAbbreviations;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
    }
}
