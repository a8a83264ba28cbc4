namespace CashbookImport
{
    partial class StatementBrowser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatementBrowser));
            this.btnBrowseFile = new CashbookImport.Controls.NoFocusCueButton();
            this.btnOK = new CashbookImport.Controls.NoFocusCueButton();
            this.btnCancel = new CashbookImport.Controls.NoFocusCueButton();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.lblLastImport = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStatementFile = new CashbookImport.Controls.AdvancedTextBox();
            this.cboProvider = new CashbookImport.Controls.AdvancedComboBox();
            this.lblQuirkyHint = new System.Windows.Forms.Label();
            this.lnkWalkthrough = new System.Windows.Forms.LinkLabel();
            this.settingsTableAdapter = new CashbookImport.StatementDataSetTableAdapters.SettingsTableAdapter();
            this.statementDataSet = new CashbookImport.StatementDataSet();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBrowseFile
            // 
            this.btnBrowseFile.Location = new System.Drawing.Point(400, 43);
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.Size = new System.Drawing.Size(28, 23);
            this.btnBrowseFile.TabIndex = 3;
            this.btnBrowseFile.Text = "...";
            this.btnBrowseFile.UseVisualStyleBackColor = true;
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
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
            this.btnOK.Location = new System.Drawing.Point(240, 216);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(97, 29);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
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
            this.btnCancel.Location = new System.Drawing.Point(351, 216);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 29);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblLastImport);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnBrowseFile);
            this.groupBox1.Controls.Add(this.txtStatementFile);
            this.groupBox1.Controls.Add(this.cboProvider);
            this.groupBox1.Location = new System.Drawing.Point(14, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(434, 130);
            this.groupBox1.TabIndex = 7;
            // 
            // lblLastImport
            // 
            this.lblLastImport.AutoEllipsis = true;
            this.lblLastImport.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLastImport.Location = new System.Drawing.Point(146, 79);
            this.lblLastImport.Name = "lblLastImport";
            this.lblLastImport.Size = new System.Drawing.Size(741, 37);
            this.lblLastImport.TabIndex = 10;
            this.lblLastImport.Text = "(unknown)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label3.Location = new System.Drawing.Point(7, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 15);
            this.label3.TabIndex = 9;
            this.label3.Text = "Last Import: ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "Statement File:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "Statement Provider:";
            // 
            // txtStatementFile
            // 
            this.txtStatementFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtStatementFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtStatementFile.BorderColor = System.Drawing.Color.FromArgb(197, 200, 209);
            this.txtStatementFile.FocusBorderColor = System.Drawing.Color.FromArgb(37, 91, 199);
            this.txtStatementFile.HoverBorderColor = System.Drawing.Color.FromArgb(37, 91, 199);
            this.txtStatementFile.Location = new System.Drawing.Point(146, 43);
            this.txtStatementFile.Name = "txtStatementFile";
            this.txtStatementFile.Size = new System.Drawing.Size(250, 23);
            this.txtStatementFile.TabIndex = 2;
            // 
            // cboProvider
            // 
            this.cboProvider.BackColor = System.Drawing.Color.White;
            this.cboProvider.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProvider.FormattingEnabled = true;
            this.cboProvider.HighlightColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.cboProvider.Location = new System.Drawing.Point(146, 10);
            this.cboProvider.Name = "cboProvider";
            this.cboProvider.Size = new System.Drawing.Size(250, 24);
            this.cboProvider.TabIndex = 1;
            this.cboProvider.SelectedValueChanged += new System.EventHandler(this.cboProvider_SelectedValueChanged);
            // 
            // lblQuirkyHint
            // 
            this.lblQuirkyHint.Location = new System.Drawing.Point(14, 10);
            this.lblQuirkyHint.Name = "lblQuirkyHint";
            this.lblQuirkyHint.Size = new System.Drawing.Size(434, 40);
            this.lblQuirkyHint.TabIndex = 10;
            this.lblQuirkyHint.Text = "Banks have different layout formats.  Please consult the Bank Manager \r\nWalkthrough to see the download procedures.";
            // 
            // lnkWalkthrough
            // 
            this.lnkWalkthrough.AutoSize = true;
            this.lnkWalkthrough.LinkArea = new System.Windows.Forms.LinkArea(38, 10);
            this.lnkWalkthrough.Location = new System.Drawing.Point(17, 53);
            this.lnkWalkthrough.Name = "lnkWalkthrough";
            this.lnkWalkthrough.Size = new System.Drawing.Size(283, 21);
            this.lnkWalkthrough.TabIndex = 11;
            this.lnkWalkthrough.TabStop = true;
            this.lnkWalkthrough.Text = "To view the Bank Manager Walkthrough, click here.";
            this.lnkWalkthrough.UseCompatibleTextRendering = true;
            this.lnkWalkthrough.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWalkthrough_LinkClicked);
            // 
            // settingsTableAdapter
            // 
            this.settingsTableAdapter.ClearBeforeFill = true;
            // 
            // statementDataSet
            // 
            this.statementDataSet.DataSetName = "StatementDataSet";
            this.statementDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // StatementBrowser
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(462, 253);
            this.Controls.Add(this.lnkWalkthrough);
            this.Controls.Add(this.lblQuirkyHint);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatementBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Statement File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatementBrowser_FormClosing);
            this.Load += new System.EventHandler(this.StatementBrowser_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statementDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CashbookImport.Controls.AdvancedTextBox txtStatementFile;
        private CashbookImport.Controls.AdvancedComboBox cboProvider;
        private CashbookImport.Controls.NoFocusCueButton btnBrowseFile;
        private CashbookImport.Controls.NoFocusCueButton btnOK;
        private CashbookImport.Controls.NoFocusCueButton btnCancel;
        private System.Windows.Forms.Panel groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblLastImport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblQuirkyHint;
        private System.Windows.Forms.LinkLabel lnkWalkthrough;
        private CashbookImport.StatementDataSetTableAdapters.SettingsTableAdapter settingsTableAdapter;
        private StatementDataSet statementDataSet;
    }
}
