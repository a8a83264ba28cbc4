namespace CashbookImport
{
    partial class RulesWorkspace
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesWorkspace));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.matchRulesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.statementDataSet = new CashbookImport.StatementDataSet();
            this.statementTableAdapter = new CashbookImport.StatementDataSetTableAdapters.StatementTableAdapter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkApply = new System.Windows.Forms.CheckBox();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.lnkMigrateMappings = new System.Windows.Forms.LinkLabel();
            this.buttonEdit1 = new CashbookImport.Controls.ThemedButtonEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new CashbookImport.Controls.NoFocusCueButton();
            this.btnCancel = new CashbookImport.Controls.NoFocusCueButton();
            this.matchRulesTableAdapter = new CashbookImport.StatementDataSetTableAdapters.MatchRulesTableAdapter();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repositoryLookupAccount = new CashbookImport.RepositoryItemMyLookUpEdit();
            this.repositoryLookupModule = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryLookupTax = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryLookupProject = new CashbookImport.RepositoryItemMyLookUpEdit();
            this.repositoryLookupCashbook = new CashbookImport.RepositoryItemMyLookUpEdit();
            this.repositoryLookupEffect = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.vwStatement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.maxLengthEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colCashbook = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModule1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLedgerDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEditAbbreviations = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaxRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryLookupPriority = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTransactions = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransactionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNorsaToLedgerAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdStatement = new DevExpress.XtraGrid.GridControl();
            this.repositoryComboPriority = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.matchRulesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupCashbook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEditAbbreviations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryComboPriority)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // matchRulesBindingSource
            // 
            this.matchRulesBindingSource.DataMember = "MatchRules";
            this.matchRulesBindingSource.DataSource = this.statementDataSet;
            this.matchRulesBindingSource.Sort = "";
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
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lnkMigrateMappings);
            this.panel1.Controls.Add(this.buttonEdit1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 342);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(816, 84);
            this.panel1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.chkApply);
            this.groupBox1.Controls.Add(this.chkOverwrite);
            this.groupBox1.Location = new System.Drawing.Point(319, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 74);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.Text = "Save Options";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(200)))), ((int)(((byte)(209)))));
            this.label3.Location = new System.Drawing.Point(82, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 15);
            this.label3.TabIndex = 22;
            this.label3.Text = "──────────────────────";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 15);
            this.label2.TabIndex = 21;
            this.label2.Text = "Save Options";
            // 
            // chkApply
            // 
            this.chkApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkApply.AutoSize = true;
            this.chkApply.Location = new System.Drawing.Point(10, 25);
            this.chkApply.Name = "chkApply";
            this.chkApply.Size = new System.Drawing.Size(197, 19);
            this.chkApply.TabIndex = 19;
            this.chkApply.Text = "Apply to Current Import on Save";
            this.chkApply.UseVisualStyleBackColor = true;
            this.chkApply.CheckedChanged += new System.EventHandler(this.chkApply_CheckedChanged);
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkOverwrite.AutoSize = true;
            this.chkOverwrite.Enabled = false;
            this.chkOverwrite.Location = new System.Drawing.Point(10, 46);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.Size = new System.Drawing.Size(210, 19);
            this.chkOverwrite.TabIndex = 20;
            this.chkOverwrite.Text = "Overwrite All Mapped Transactions";
            this.chkOverwrite.UseVisualStyleBackColor = true;
            // 
            // lnkMigrateMappings
            // 
            this.lnkMigrateMappings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkMigrateMappings.AutoSize = true;
            this.lnkMigrateMappings.Location = new System.Drawing.Point(12, 17);
            this.lnkMigrateMappings.Name = "lnkMigrateMappings";
            this.lnkMigrateMappings.Size = new System.Drawing.Size(105, 15);
            this.lnkMigrateMappings.TabIndex = 18;
            this.lnkMigrateMappings.TabStop = true;
            this.lnkMigrateMappings.Text = "Convert Mappings";
            this.lnkMigrateMappings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEdit1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(200)))), ((int)(((byte)(209)))));
            this.buttonEdit1.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(91)))), ((int)(((byte)(199)))));
            this.buttonEdit1.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(91)))), ((int)(((byte)(199)))));
            this.buttonEdit1.Location = new System.Drawing.Point(60, 50);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("buttonEdit1.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEdit1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.buttonEdit1.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.buttonEdit1.Size = new System.Drawing.Size(210, 20);
            this.buttonEdit1.TabIndex = 3;
            this.buttonEdit1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonPressed);
            this.buttonEdit1.EditValueChanged += new System.EventHandler(this.buttonEdit1_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Search";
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
            this.btnOK.Location = new System.Drawing.Point(591, 46);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(97, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&Save";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(703, 46);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 29);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // matchRulesTableAdapter
            // 
            this.matchRulesTableAdapter.ClearBeforeFill = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteRowToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.deleteRowToolStripMenuItem.Text = "Delete Row";
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.deleteRowToolStripMenuItem_Click);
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
            this.repositoryLookupAccount.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryLookupAccount_CustomDisplayText);
            this.repositoryLookupAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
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
            this.repositoryLookupTax.Enter += new System.EventHandler(this.repositoryLookupTax_Enter);
            this.repositoryLookupTax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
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
            this.repositoryLookupProject.ValueMember = "Code";
            this.repositoryLookupProject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
            // 
            // repositoryLookupCashbook
            // 
            this.repositoryLookupCashbook.AutoHeight = false;
            this.repositoryLookupCashbook.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupCashbook.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code", 20, DevExpress.Utils.FormatType.Custom, "D2", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 60, "Description")});
            this.repositoryLookupCashbook.DisplayMember = "Code";
            this.repositoryLookupCashbook.FilterColumn = "Code";
            this.repositoryLookupCashbook.FilterColumn2 = "Description";
            this.repositoryLookupCashbook.LookAndFeel.SkinName = "Sage 2017";
            this.repositoryLookupCashbook.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryLookupCashbook.Name = "repositoryLookupCashbook";
            this.repositoryLookupCashbook.NullText = "";
            this.repositoryLookupCashbook.ShowHeader = false;
            this.repositoryLookupCashbook.ValueMember = "ID";
            this.repositoryLookupCashbook.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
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
            this.repositoryLookupEffect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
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
            this.vwStatement.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.vwStatement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription1,
            this.colCashbook,
            this.colModule1,
            this.colAccount1,
            this.colLedgerDescription1,
            this.colTaxRate1,
            this.colProjectID,
            this.colPriority,
            this.colTransactions,
            this.colTransactionType,
            this.colNorsaToLedgerAccount});
            this.vwStatement.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwStatement.GridControl = this.grdStatement;
            this.vwStatement.GroupFormat = "[#image]{1} {2}";
            this.vwStatement.Name = "vwStatement";
            this.vwStatement.OptionsCustomization.AllowFilter = false;
            this.vwStatement.OptionsCustomization.AllowGroup = false;
            this.vwStatement.OptionsCustomization.AllowQuickHideColumns = false;
            this.vwStatement.OptionsSelection.MultiSelect = true;
            this.vwStatement.OptionsView.EnableAppearanceEvenRow = true;
            this.vwStatement.OptionsView.EnableAppearanceOddRow = true;
            this.vwStatement.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwStatement.OptionsView.ShowGroupPanel = false;
            this.vwStatement.OptionsView.ShowIndicator = false;
            this.vwStatement.PaintStyleName = "Flat";
            this.vwStatement.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.vwStatement.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.vwStatement_CustomDrawCell);
            this.vwStatement.ShownEditor += new System.EventHandler(this.vwStatement_ShownEditor);
            // 
            // colDescription1
            // 
            this.colDescription1.Caption = "Search Descriptions";
            this.colDescription1.ColumnEdit = this.maxLengthEdit;
            this.colDescription1.FieldName = "Keywords";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.Visible = true;
            this.colDescription1.VisibleIndex = 1;
            this.colDescription1.Width = 210;
            // 
            // maxLengthEdit
            // 
            this.maxLengthEdit.AutoHeight = false;
            this.maxLengthEdit.Name = "maxLengthEdit";
            this.maxLengthEdit.Enter += new System.EventHandler(this.maxLengthEdit_Enter);
            // 
            // colCashbook
            // 
            this.colCashbook.Caption = "Cashbook";
            this.colCashbook.ColumnEdit = this.repositoryLookupCashbook;
            this.colCashbook.FieldName = "CashbookID";
            this.colCashbook.Name = "colCashbook";
            this.colCashbook.Visible = true;
            this.colCashbook.VisibleIndex = 0;
            this.colCashbook.Width = 61;
            // 
            // colModule1
            // 
            this.colModule1.Caption = "GCS";
            this.colModule1.ColumnEdit = this.repositoryLookupModule;
            this.colModule1.FieldName = "Module";
            this.colModule1.MinWidth = 37;
            this.colModule1.Name = "colModule1";
            this.colModule1.Visible = true;
            this.colModule1.VisibleIndex = 3;
            this.colModule1.Width = 42;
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
            this.colAccount1.VisibleIndex = 4;
            this.colAccount1.Width = 70;
            // 
            // colLedgerDescription1
            // 
            this.colLedgerDescription1.ColumnEdit = this.repositoryItemGridLookUpEditAbbreviations;
            this.colLedgerDescription1.FieldName = "LedgerDescription";
            this.colLedgerDescription1.Name = "colLedgerDescription1";
            this.colLedgerDescription1.Visible = true;
            this.colLedgerDescription1.VisibleIndex = 5;
            this.colLedgerDescription1.Width = 163;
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
            this.repositoryItemGridLookUpEditAbbreviations.Name = "repositoryItemGridLookUpEditAbbreviations";
            this.repositoryItemGridLookUpEditAbbreviations.NullText = "";
            this.repositoryItemGridLookUpEditAbbreviations.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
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
            this.colTaxRate1.MinWidth = 42;
            this.colTaxRate1.Name = "colTaxRate1";
            this.colTaxRate1.OptionsColumn.FixedWidth = true;
            this.colTaxRate1.Visible = true;
            this.colTaxRate1.VisibleIndex = 6;
            this.colTaxRate1.Width = 60;
            // 
            // colProjectID
            // 
            this.colProjectID.Caption = "Project";
            this.colProjectID.ColumnEdit = this.repositoryLookupProject;
            this.colProjectID.FieldName = "Project";
            this.colProjectID.Name = "colProjectID";
            this.colProjectID.OptionsColumn.FixedWidth = true;
            this.colProjectID.OptionsFilter.AllowAutoFilter = false;
            this.colProjectID.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.True;
            this.colProjectID.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.colProjectID.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colProjectID.Visible = true;
            this.colProjectID.VisibleIndex = 7;
            this.colProjectID.Width = 60;
            // 
            // colPriority
            // 
            this.colPriority.Caption = "Priority";
            this.colPriority.ColumnEdit = this.repositoryLookupPriority;
            this.colPriority.FieldName = "Priority";
            this.colPriority.Name = "colPriority";
            this.colPriority.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.colPriority.Visible = true;
            this.colPriority.VisibleIndex = 8;
            this.colPriority.Width = 45;
            // 
            // repositoryLookupPriority
            // 
            this.repositoryLookupPriority.BestFitRowCount = 10;
            this.repositoryLookupPriority.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryLookupPriority.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Code", "Code")});
            this.repositoryLookupPriority.DisplayMember = "ID";
            this.repositoryLookupPriority.DropDownRows = 10;
            this.repositoryLookupPriority.Name = "repositoryLookupPriority";
            this.repositoryLookupPriority.NullText = "";
            this.repositoryLookupPriority.PopupFormMinSize = new System.Drawing.Size(30, 0);
            this.repositoryLookupPriority.PopupWidth = 60;
            this.repositoryLookupPriority.ShowHeader = false;
            this.repositoryLookupPriority.ShowLines = false;
            this.repositoryLookupPriority.ShowPopupShadow = false;
            this.repositoryLookupPriority.ValueMember = "ID";
            this.repositoryLookupPriority.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryLookup_KeyDown);
            // 
            // colTransactions
            // 
            this.colTransactions.Caption = "Transactions";
            this.colTransactions.ColumnEdit = this.repositoryLookupEffect;
            this.colTransactions.FieldName = "Effect";
            this.colTransactions.Name = "colTransactions";
            this.colTransactions.Visible = true;
            this.colTransactions.VisibleIndex = 2;
            this.colTransactions.Width = 88;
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
            // grdStatement
            // 
            this.grdStatement.ContextMenuStrip = this.contextMenuStrip1;
            this.grdStatement.DataSource = this.matchRulesBindingSource;
            this.grdStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStatement.Location = new System.Drawing.Point(0, 72);
            this.grdStatement.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdStatement.LookAndFeel.UseWindowsXPTheme = true;
            this.grdStatement.MainView = this.vwStatement;
            this.grdStatement.Name = "grdStatement";
            this.grdStatement.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryLookupAccount,
            this.repositoryLookupModule,
            this.repositoryLookupTax,
            this.repositoryLookupProject,
            this.repositoryLookupCashbook,
            this.repositoryLookupEffect,
            this.repositoryComboPriority,
            this.repositoryLookupPriority,
            this.maxLengthEdit,
            this.repositoryItemGridLookUpEditAbbreviations});
            this.grdStatement.Size = new System.Drawing.Size(816, 270);
            this.grdStatement.TabIndex = 16;
            this.grdStatement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwStatement});
            this.grdStatement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdStatement_KeyDown);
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
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(248)))));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton6,
            this.toolStripButton7});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(816, 72);
            this.toolStrip1.TabIndex = 18;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.AutoSize = false;
            this.toolStripButton6.AutoToolTip = false;
            this.toolStripButton6.Image = global::CashbookImport.Properties.Resources.Export_Normal;
            this.toolStripButton6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(56, 68);
            this.toolStripButton6.Text = "Export";
            this.toolStripButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.AutoSize = false;
            this.toolStripButton7.AutoToolTip = false;
            this.toolStripButton7.Image = global::CashbookImport.Properties.Resources.Import_Normal;
            this.toolStripButton7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(56, 68);
            this.toolStripButton7.Text = "Import";
            this.toolStripButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // RulesWorkspace
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 426);
            this.Controls.Add(this.grdStatement);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(832, 407);
            this.Name = "RulesWorkspace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mapping Rules";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RulesWorkspace_FormClosing);
            this.Load += new System.EventHandler(this.RulesWorkspace_Load);
            ((System.ComponentModel.ISupportInitialize)(this.matchRulesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupCashbook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEditAbbreviations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryLookupPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryComboPriority)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.BindingSource matchRulesBindingSource;
        private CashbookImport.StatementDataSetTableAdapters.StatementTableAdapter statementTableAdapter;
        private System.Windows.Forms.Panel panel1;
        private CashbookImport.Controls.NoFocusCueButton btnOK;
        private CashbookImport.Controls.NoFocusCueButton btnCancel;
        private CashbookImport.StatementDataSetTableAdapters.MatchRulesTableAdapter matchRulesTableAdapter;
        internal StatementDataSet statementDataSet;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedRulesToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteRowToolStripMenuItem;
        private CashbookImport.Controls.ThemedButtonEdit buttonEdit1;
        private System.Windows.Forms.Label label1;
        private RepositoryItemMyLookUpEdit repositoryLookupAccount;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupModule;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupTax;
        private RepositoryItemMyLookUpEdit repositoryLookupProject;
        private RepositoryItemMyLookUpEdit repositoryLookupCashbook;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupEffect;
        private DevExpress.XtraGrid.Views.Grid.GridView vwStatement;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colCashbook;
        private DevExpress.XtraGrid.Columns.GridColumn colModule1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccount1;
        private DevExpress.XtraGrid.Columns.GridColumn colLedgerDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate1;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectID;
        private DevExpress.XtraGrid.Columns.GridColumn colPriority;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactions;
        private DevExpress.XtraGrid.GridControl grdStatement;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryComboPriority;
        private System.Windows.Forms.LinkLabel lnkMigrateMappings;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupPriority;
        internal System.Windows.Forms.CheckBox chkApply;
        internal System.Windows.Forms.CheckBox chkOverwrite;
        private System.Windows.Forms.Panel groupBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit maxLengthEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEditAbbreviations;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionType;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.Columns.GridColumn colNorsaToLedgerAccount;
        private System.Windows.Forms.Label label3;
    }
}
