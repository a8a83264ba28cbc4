namespace CashbookImport
{
    partial class MappingMigration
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingMigration));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new CashbookImport.Controls.NoFocusCueButton();
            this.btnCancel = new CashbookImport.Controls.NoFocusCueButton();
            this.repositoryLookupAccount = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryLookupModule = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryLookupTax = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryLookupProject = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryLookUpCustomer = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryPriorityEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryCboEffect = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryCashbookLookup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryLookupEffect = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.vwStatement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCashBookID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryFormatEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.grdStatement = new DevExpress.XtraGrid.GridControl();
            this.mappingMigrationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.statementDataSet = new CashbookImport.StatementDataSet();
            this.repositoryLookPriority = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryComboPriority = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mappingMigrationTableAdapter = new CashbookImport.StatementDataSetTableAdapters.MappingMigrationTableAdapter();
            this.tableAdapterManager = new CashbookImport.StatementDataSetTableAdapters.TableAdapterManager();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryPriorityEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCboEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCashbookLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryFormatEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingMigrationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryComboPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 298);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(520, 42);
            this.panel1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(39, 91, 197);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(39, 91, 197);
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(31, 71, 154);
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(31, 71, 154);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(302, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(97, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&Save";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(245, 246, 248);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(149, 152, 163);
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 225, 226);
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 225, 226);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(30, 34, 40);
            this.btnCancel.Location = new System.Drawing.Point(409, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 29);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // repositoryLookupAccount
            // 
            this.repositoryLookupAccount.AutoHeight = false;
            this.repositoryLookupAccount.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupAccount.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description")});
            this.repositoryLookupAccount.DisplayMember = "Code";
            this.repositoryLookupAccount.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupAccount.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupAccount.Name = "repositoryLookupAccount";
            this.repositoryLookupAccount.NullText = "";
            this.repositoryLookupAccount.ValueMember = "Code";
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
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.repositoryItemTextEdit1.MaxLength = 12;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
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
            // 
            // repositoryPriorityEdit
            // 
            this.repositoryPriorityEdit.Appearance.Options.UseTextOptions = true;
            this.repositoryPriorityEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryPriorityEdit.AutoHeight = false;
            this.repositoryPriorityEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp, "", -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown)});
            this.repositoryPriorityEdit.Name = "repositoryPriorityEdit";
            // 
            // repositoryCboEffect
            // 
            this.repositoryCboEffect.AutoHeight = false;
            this.repositoryCboEffect.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryCboEffect.Name = "repositoryCboEffect";
            // 
            // repositoryCashbookLookup
            // 
            this.repositoryCashbookLookup.AutoHeight = false;
            this.repositoryCashbookLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryCashbookLookup.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code", 20, DevExpress.Utils.FormatType.Custom, "D2", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 60, "Description")});
            this.repositoryCashbookLookup.DisplayMember = "Code";
            this.repositoryCashbookLookup.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryCashbookLookup.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryCashbookLookup.Name = "repositoryCashbookLookup";
            this.repositoryCashbookLookup.NullText = "";
            this.repositoryCashbookLookup.ShowHeader = false;
            this.repositoryCashbookLookup.ValueMember = "ID";
            // 
            // repositoryLookupEffect
            // 
            this.repositoryLookupEffect.AutoHeight = false;
            this.repositoryLookupEffect.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupEffect.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Transactions")});
            this.repositoryLookupEffect.DisplayMember = "Code";
            this.repositoryLookupEffect.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupEffect.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupEffect.Name = "repositoryLookupEffect";
            this.repositoryLookupEffect.NullText = "";
            this.repositoryLookupEffect.ShowHeader = false;
            this.repositoryLookupEffect.ValueMember = "ID";
            // 
            // vwStatement
            // 
            this.vwStatement.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.vwStatement.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(255, 88, 0);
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
            this.vwStatement.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwStatement.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.vwStatement.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwStatement.Appearance.FocusedRow.Options.UseFont = true;
            this.vwStatement.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vwStatement.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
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
            this.vwStatement.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwStatement.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwStatement.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vwStatement.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.vwStatement.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.vwStatement.Appearance.HeaderPanel.Options.UseFont = true;
            this.vwStatement.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.vwStatement.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwStatement.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStatement.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.vwStatement.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vwStatement.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vwStatement.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vwStatement.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(195, 195, 195);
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
            this.vwStatement.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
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
            this.colCashBookID,
            this.colCount,
            this.colFileName});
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
            this.vwStatement.OptionsView.ShowGroupPanel = false;
            this.vwStatement.OptionsView.ShowIndicator = false;
            this.vwStatement.PaintStyleName = "Flat";
            this.vwStatement.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            // 
            // colCashBookID
            // 
            this.colCashBookID.Caption = "Cashbook";
            this.colCashBookID.ColumnEdit = this.repositoryCashbookLookup;
            this.colCashBookID.FieldName = "CashbookID";
            this.colCashBookID.Name = "colCashBookID";
            this.colCashBookID.Visible = true;
            this.colCashBookID.VisibleIndex = 2;
            this.colCashBookID.Width = 155;
            // 
            // colCount
            // 
            this.colCount.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colCount.AppearanceCell.Options.UseBackColor = true;
            this.colCount.Caption = "Mappings";
            this.colCount.FieldName = "RecordCount";
            this.colCount.Name = "colCount";
            this.colCount.OptionsColumn.AllowEdit = false;
            this.colCount.Visible = true;
            this.colCount.VisibleIndex = 1;
            this.colCount.Width = 63;
            // 
            // colFileName
            // 
            this.colFileName.AppearanceCell.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colFileName.AppearanceCell.Options.UseBackColor = true;
            this.colFileName.Caption = "Format";
            this.colFileName.ColumnEdit = this.repositoryFormatEdit;
            this.colFileName.FieldName = "Source";
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowEdit = false;
            this.colFileName.Visible = true;
            this.colFileName.VisibleIndex = 0;
            this.colFileName.Width = 158;
            // 
            // repositoryFormatEdit
            // 
            this.repositoryFormatEdit.AutoHeight = false;
            this.repositoryFormatEdit.Name = "repositoryFormatEdit";
            this.repositoryFormatEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryFormatEdit_CustomDisplayText);
            // 
            // grdStatement
            // 
            this.grdStatement.DataSource = this.mappingMigrationBindingSource;
            this.grdStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStatement.Location = new System.Drawing.Point(0, 80);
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
            this.repositoryLookUpCustomer,
            this.repositoryPriorityEdit,
            this.repositoryCboEffect,
            this.repositoryCashbookLookup,
            this.repositoryLookupEffect,
            this.repositoryLookPriority,
            this.repositoryComboPriority,
            this.repositoryFormatEdit});
            this.grdStatement.Size = new System.Drawing.Size(520, 218);
            this.grdStatement.TabIndex = 16;
            this.grdStatement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwStatement});
            // 
            // mappingMigrationBindingSource
            // 
            this.mappingMigrationBindingSource.AllowNew = false;
            this.mappingMigrationBindingSource.DataMember = "MappingMigration";
            this.mappingMigrationBindingSource.DataSource = this.statementDataSet;
            // 
            // statementDataSet
            // 
            this.statementDataSet.DataSetName = "StatementDataSet";
            this.statementDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // repositoryLookPriority
            // 
            this.repositoryLookPriority.AutoHeight = false;
            this.repositoryLookPriority.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookPriority.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookPriority.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookPriority.Name = "repositoryLookPriority";
            // 
            // repositoryComboPriority
            // 
            this.repositoryComboPriority.AutoHeight = false;
            this.repositoryComboPriority.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryComboPriority.ImmediatePopup = true;
            this.repositoryComboPriority.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.repositoryComboPriority.Name = "repositoryComboPriority";
            this.repositoryComboPriority.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // mappingMigrationTableAdapter
            // 
            this.mappingMigrationTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.Connection = null;
            this.tableAdapterManager.ImportHistoryTableAdapter = null;
            this.tableAdapterManager.MatchRulesTableAdapter = null;
            this.tableAdapterManager.ReferenceSequenceTableAdapter = null;
            this.tableAdapterManager.SettingsTableAdapter = null;
            this.tableAdapterManager.StatementTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = CashbookImport.StatementDataSetTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // lblInstruction
            // 
            this.lblInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInstruction.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstruction.Location = new System.Drawing.Point(0, 0);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Padding = new System.Windows.Forms.Padding(12);
            this.lblInstruction.Size = new System.Drawing.Size(520, 80);
            this.lblInstruction.TabIndex = 17;
            this.lblInstruction.Text = resources.GetString("lblInstruction.Text");
            // 
            // MappingMigration
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 340);
            this.Controls.Add(this.grdStatement);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblInstruction);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(462, 333);
            this.Name = "MappingMigration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Convert Mappings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MappingMigration_FormClosing);
            this.Load += new System.EventHandler(this.MappingMigration_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryPriorityEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCboEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryCashbookLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryFormatEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingMigrationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryComboPriority)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private CashbookImport.Controls.NoFocusCueButton btnOK;
        private CashbookImport.Controls.NoFocusCueButton btnCancel;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedRulesToolStripMenuItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupAccount;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupModule;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupProject;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpCustomer;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryPriorityEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryCboEffect;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryCashbookLookup;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupEffect;
        private DevExpress.XtraGrid.Views.Grid.GridView vwStatement;
        private DevExpress.XtraGrid.GridControl grdStatement;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryComboPriority;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookPriority;
        private DevExpress.XtraGrid.Columns.GridColumn colCashBookID;
        private DevExpress.XtraGrid.Columns.GridColumn colCount;
        private DevExpress.XtraGrid.Columns.GridColumn colFileName;
        private StatementDataSet statementDataSet;
        private System.Windows.Forms.BindingSource mappingMigrationBindingSource;
        private CashbookImport.StatementDataSetTableAdapters.MappingMigrationTableAdapter mappingMigrationTableAdapter;
        private CashbookImport.StatementDataSetTableAdapters.TableAdapterManager tableAdapterManager;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryFormatEdit;
        private System.Windows.Forms.Label lblInstruction;
    }
}
