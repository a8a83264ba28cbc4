namespace Sage.Pastel.Partner.Shared
{
    partial class SearchSettingsForm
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.grdSearchColumns = new DevExpress.XtraGrid.GridControl();
            this.vwSearchCols = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.spnAutoSearchLength = new DevExpress.XtraEditors.SpinEdit();
            this.lblSearchMin = new DevExpress.XtraEditors.LabelControl();
            this.lblSearchType = new DevExpress.XtraEditors.LabelControl();
            this.lblGridCaption = new DevExpress.XtraEditors.LabelControl();
            this.chkGrouping = new DevExpress.XtraEditors.CheckEdit();
            this.cmbSearchType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spnRecs = new DevExpress.XtraEditors.SpinEdit();
            this.lblTopN = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new Zalvetix.Forms.Button();
            this.btnCancel = new Zalvetix.Forms.Button();
            this.btnRestore = new Zalvetix.Forms.Button();
            this.chkUseZoom = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearchColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwSearchCols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnAutoSearchLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGrouping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseZoom.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grdSearchColumns
            // 
            this.grdSearchColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSearchColumns.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdSearchColumns.Location = new System.Drawing.Point(14, 208);
            this.grdSearchColumns.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdSearchColumns.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdSearchColumns.MainView = this.vwSearchCols;
            this.grdSearchColumns.Name = "grdSearchColumns";
            this.grdSearchColumns.Size = new System.Drawing.Size(399, 287);
            this.grdSearchColumns.TabIndex = 4;
            this.grdSearchColumns.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwSearchCols,
            this.gridView2});
            // 
            // vwSearchCols
            // 
            this.vwSearchCols.ActiveFilterEnabled = false;
            this.vwSearchCols.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.vwSearchCols.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(88)))), ((int)(((byte)(0)))));
            this.vwSearchCols.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.vwSearchCols.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.vwSearchCols.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.vwSearchCols.Appearance.DetailTip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.DetailTip.Options.UseFont = true;
            this.vwSearchCols.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.Empty.Options.UseFont = true;
            this.vwSearchCols.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.vwSearchCols.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.EvenRow.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.EvenRow.Options.UseFont = true;
            this.vwSearchCols.Appearance.FilterCloseButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.FilterCloseButton.Options.UseFont = true;
            this.vwSearchCols.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.vwSearchCols.Appearance.FilterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.FilterPanel.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.FilterPanel.Options.UseFont = true;
            this.vwSearchCols.Appearance.FixedLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.FixedLine.Options.UseFont = true;
            this.vwSearchCols.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.vwSearchCols.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.FocusedCell.Options.UseFont = true;
            this.vwSearchCols.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwSearchCols.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.vwSearchCols.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.FocusedRow.Options.UseFont = true;
            this.vwSearchCols.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vwSearchCols.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.vwSearchCols.Appearance.FooterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.FooterPanel.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.FooterPanel.Options.UseFont = true;
            this.vwSearchCols.Appearance.GroupButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.GroupButton.Options.UseFont = true;
            this.vwSearchCols.Appearance.GroupFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.GroupFooter.Options.UseFont = true;
            this.vwSearchCols.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.vwSearchCols.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.GroupPanel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.vwSearchCols.Appearance.GroupPanel.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.GroupPanel.Options.UseFont = true;
            this.vwSearchCols.Appearance.GroupPanel.Options.UseForeColor = true;
            this.vwSearchCols.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.vwSearchCols.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.GroupRow.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.GroupRow.Options.UseFont = true;
            this.vwSearchCols.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.vwSearchCols.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(92)))), ((int)(((byte)(104)))));
            this.vwSearchCols.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vwSearchCols.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.vwSearchCols.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.vwSearchCols.Appearance.HeaderPanel.Options.UseFont = true;
            this.vwSearchCols.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.vwSearchCols.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwSearchCols.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.vwSearchCols.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vwSearchCols.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vwSearchCols.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.vwSearchCols.Appearance.HorzLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.HorzLine.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.HorzLine.Options.UseFont = true;
            this.vwSearchCols.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.vwSearchCols.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.OddRow.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.OddRow.Options.UseFont = true;
            this.vwSearchCols.Appearance.Preview.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.Preview.Options.UseFont = true;
            this.vwSearchCols.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.Row.Options.UseFont = true;
            this.vwSearchCols.Appearance.RowSeparator.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.RowSeparator.Options.UseFont = true;
            this.vwSearchCols.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(217)))), ((int)(((byte)(254)))));
            this.vwSearchCols.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.vwSearchCols.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwSearchCols.Appearance.SelectedRow.Options.UseFont = true;
            this.vwSearchCols.Appearance.SelectedRow.Options.UseForeColor = true;
            this.vwSearchCols.Appearance.TopNewRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.TopNewRow.Options.UseFont = true;
            this.vwSearchCols.Appearance.VertLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.VertLine.Options.UseFont = true;
            this.vwSearchCols.Appearance.ViewCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSearchCols.Appearance.ViewCaption.Options.UseFont = true;
            this.vwSearchCols.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwSearchCols.GridControl = this.grdSearchColumns;
            this.vwSearchCols.Name = "vwSearchCols";
            this.vwSearchCols.OptionsBehavior.AllowIncrementalSearch = true;
            this.vwSearchCols.OptionsCustomization.AllowColumnMoving = false;
            this.vwSearchCols.OptionsCustomization.AllowColumnResizing = false;
            this.vwSearchCols.OptionsCustomization.AllowFilter = false;
            this.vwSearchCols.OptionsCustomization.AllowGroup = false;
            this.vwSearchCols.OptionsCustomization.AllowSort = false;
            this.vwSearchCols.OptionsDetail.ShowDetailTabs = false;
            this.vwSearchCols.OptionsMenu.EnableColumnMenu = false;
            this.vwSearchCols.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.vwSearchCols.OptionsView.ShowGroupPanel = false;
            this.vwSearchCols.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.vwSearchCols_FocusedRowChanged);
            this.vwSearchCols.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwSearchCols_CellValueChanged);
            this.vwSearchCols.CellValueChanging += vwSearchCols_CellValueChanging;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.grdSearchColumns;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // spnAutoSearchLength
            // 
            this.spnAutoSearchLength.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.spnAutoSearchLength.Location = new System.Drawing.Point(206, 14);
            this.spnAutoSearchLength.Name = "spnAutoSearchLength";
            this.spnAutoSearchLength.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.spnAutoSearchLength.Properties.Appearance.Options.UseFont = true;
            this.spnAutoSearchLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Delete), serializableAppearanceObject1, "", null, null, true)});
            this.spnAutoSearchLength.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spnAutoSearchLength.Properties.Mask.EditMask = "0";
            this.spnAutoSearchLength.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.spnAutoSearchLength.Size = new System.Drawing.Size(79, 22);
            this.spnAutoSearchLength.TabIndex = 0;
            this.spnAutoSearchLength.ButtonClick += spnAutoSearchLength_ButtonClick;
            this.spnAutoSearchLength.EditValueChanged += spnAutoSearchLength_EditValueChanged;
            // 
            // lblSearchMin
            // 
            this.lblSearchMin.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblSearchMin.Location = new System.Drawing.Point(15, 17);
            this.lblSearchMin.Name = "lblSearchMin";
            this.lblSearchMin.Size = new System.Drawing.Size(104, 15);
            this.lblSearchMin.TabIndex = 14;
            this.lblSearchMin.Text = "Auto Search Length";
            // 
            // lblSearchType
            // 
            this.lblSearchType.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblSearchType.Location = new System.Drawing.Point(15, 77);
            this.lblSearchType.Name = "lblSearchType";
            this.lblSearchType.Size = new System.Drawing.Size(64, 15);
            this.lblSearchType.TabIndex = 19;
            this.lblSearchType.Text = "Search Type";
            // 
            // lblGridCaption
            // 
            this.lblGridCaption.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblGridCaption.Location = new System.Drawing.Point(16, 187);
            this.lblGridCaption.Name = "lblGridCaption";
            this.lblGridCaption.Size = new System.Drawing.Size(126, 15);
            this.lblGridCaption.TabIndex = 20;
            this.lblGridCaption.Text = "Show / Search Columns";
            // 
            // chkGrouping
            // 
            this.chkGrouping.Location = new System.Drawing.Point(14, 107);
            this.chkGrouping.Name = "chkGrouping";
            this.chkGrouping.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkGrouping.Properties.Appearance.Options.UseFont = true;
            this.chkGrouping.Properties.Caption = "Allow &Grouping";
            this.chkGrouping.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkGrouping.Size = new System.Drawing.Size(207, 19);
            this.chkGrouping.TabIndex = 3;
            // 
            // cmbSearchType
            // 
            this.cmbSearchType.Location = new System.Drawing.Point(206, 74);
            this.cmbSearchType.Name = "cmbSearchType";
            this.cmbSearchType.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbSearchType.Properties.Appearance.Options.UseFont = true;
            this.cmbSearchType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSearchType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbSearchType.Size = new System.Drawing.Size(198, 22);
            this.cmbSearchType.TabIndex = 2;
            // 
            // spnRecs
            // 
            this.spnRecs.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spnRecs.Location = new System.Drawing.Point(206, 44);
            this.spnRecs.Name = "spnRecs";
            this.spnRecs.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.spnRecs.Properties.Appearance.Options.UseFont = true;
            this.spnRecs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnRecs.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spnRecs.Properties.Mask.EditMask = "d";
            this.spnRecs.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spnRecs.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spnRecs.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.spnRecs_Properties_ButtonClick);
            this.spnRecs.Size = new System.Drawing.Size(79, 22);
            this.spnRecs.TabIndex = 1;
            // 
            // lblTopN
            // 
            this.lblTopN.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblTopN.Location = new System.Drawing.Point(15, 47);
            this.lblTopN.Name = "lblTopN";
            this.lblTopN.Size = new System.Drawing.Size(135, 15);
            this.lblTopN.TabIndex = 26;
            this.lblTopN.Text = "Initial Number of Records";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(37, 91, 199);
            this.btnOK.ButtonType = Zalvetix.Forms.Button.ZalvetixButtonType.Primary;
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(144, 148, 159);
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(29, 71, 156);
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(29, 71, 156);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(232, 503);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.MinimumSize = new System.Drawing.Size(75, 25);
            this.btnOK.Name = "btnOK";
            this.btnOK.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.btnOK.Size = new System.Drawing.Size(86, 29);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(327, 503);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MinimumSize = new System.Drawing.Size(75, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.btnCancel.Size = new System.Drawing.Size(86, 29);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.BackColor = System.Drawing.Color.FromArgb(237, 28, 95);
            this.btnRestore.ButtonType = Zalvetix.Forms.Button.ZalvetixButtonType.Accent;
            this.btnRestore.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(144, 148, 159);
            this.btnRestore.FlatAppearance.BorderSize = 0;
            this.btnRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(184, 15, 69);
            this.btnRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(184, 15, 69);
            this.btnRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestore.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnRestore.ForeColor = System.Drawing.Color.White;
            this.btnRestore.Location = new System.Drawing.Point(14, 503);
            this.btnRestore.Margin = new System.Windows.Forms.Padding(0);
            this.btnRestore.MinimumSize = new System.Drawing.Size(75, 25);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.btnRestore.Size = new System.Drawing.Size(136, 29);
            this.btnRestore.TabIndex = 27;
            this.btnRestore.Text = "Restore Defaults";
            this.btnRestore.UseVisualStyleBackColor = false;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // chkUseZoom
            // 
            this.chkUseZoom.Location = new System.Drawing.Point(13, 132);
            this.chkUseZoom.Name = "chkUseZoom";
            this.chkUseZoom.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chkUseZoom.Properties.Appearance.Options.UseFont = true;
            this.chkUseZoom.Properties.Appearance.Options.UseTextOptions = true;
            this.chkUseZoom.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkUseZoom.Properties.Caption = "Stop using Enhanced Search and revert to standard Zoom screen";
            this.chkUseZoom.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkUseZoom.Size = new System.Drawing.Size(208, 34);
            this.chkUseZoom.TabIndex = 4;
            // 
            // SearchSettingsForm
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(428, 536);
            this.Controls.Add(this.chkUseZoom);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTopN);
            this.Controls.Add(this.spnRecs);
            this.Controls.Add(this.cmbSearchType);
            this.Controls.Add(this.chkGrouping);
            this.Controls.Add(this.lblGridCaption);
            this.Controls.Add(this.lblSearchType);
            this.Controls.Add(this.grdSearchColumns);
            this.Controls.Add(this.spnAutoSearchLength);
            this.Controls.Add(this.lblSearchMin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchSettingsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "@Search Settings";
            this.Activated += new System.EventHandler(this.SearchSettingsForm_Activated);
            this.Load += new System.EventHandler(this.SearchSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdSearchColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwSearchCols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnAutoSearchLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGrouping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseZoom.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DevExpress.XtraGrid.GridControl grdSearchColumns;
        public DevExpress.XtraGrid.Views.Grid.GridView vwSearchCols;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.SpinEdit spnAutoSearchLength;
        private DevExpress.XtraEditors.LabelControl lblSearchMin;
        private DevExpress.XtraEditors.LabelControl lblSearchType;
        private DevExpress.XtraEditors.LabelControl lblGridCaption;
        private DevExpress.XtraEditors.CheckEdit chkGrouping;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSearchType;
        private DevExpress.XtraEditors.SpinEdit spnRecs;
        private DevExpress.XtraEditors.LabelControl lblTopN;
        private Zalvetix.Forms.Button btnOK;
        private Zalvetix.Forms.Button btnCancel;
        private Zalvetix.Forms.Button btnRestore;
        private DevExpress.XtraEditors.CheckEdit chkUseZoom;
    }
}
