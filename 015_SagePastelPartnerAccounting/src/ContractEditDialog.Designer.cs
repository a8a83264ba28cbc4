namespace Sage.Pastel.Partner.Accounting
{
    partial class ContractEditDialog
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            grpBillingGroupDetails = new DevExpress.XtraEditors.GroupControl();
            dtStartDate = new DevExpress.XtraEditors.DateEdit();
            spnNumInvoices = new DevExpress.XtraEditors.SpinEdit();
            cmbStartDate = new DevExpress.XtraEditors.ComboBoxEdit();
            chkPerpetual = new DevExpress.XtraEditors.CheckEdit();
            lblStartDate = new DevExpress.XtraEditors.LabelControl();
            txtCustDesc = new DevExpress.XtraEditors.TextEdit();
            txtCustCode = new DevExpress.XtraEditors.ButtonEdit();
            lblCustomer = new DevExpress.XtraEditors.LabelControl();
            lblInvoicesLeft = new DevExpress.XtraEditors.LabelControl();
            spnInvoicesLeft = new DevExpress.XtraEditors.SpinEdit();
            lblNumInvoices = new DevExpress.XtraEditors.LabelControl();
            lblLastDocNum = new DevExpress.XtraEditors.LabelControl();
            txtLastInvoice = new DevExpress.XtraEditors.TextEdit();
            lblReference = new DevExpress.XtraEditors.LabelControl();
            txtReference = new DevExpress.XtraEditors.TextEdit();
            lblSalesCode = new DevExpress.XtraEditors.LabelControl();
            lueSalesCode = new DevExpress.XtraEditors.GridLookUpEdit();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblNextInvoice = new DevExpress.XtraEditors.LabelControl();
            dtNextInvoiceDate = new DevExpress.XtraEditors.DateEdit();
            lblEndDate = new DevExpress.XtraEditors.LabelControl();
            dtEndDate = new DevExpress.XtraEditors.DateEdit();
            lueTemplate = new DevExpress.XtraEditors.GridLookUpEdit();
            gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            lblScheduleInvoice = new DevExpress.XtraEditors.LabelControl();
            chkBlocked = new DevExpress.XtraEditors.CheckEdit();
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpBillingGroupDetails)).BeginInit();
            grpBillingGroupDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spnNumInvoices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkPerpetual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCustDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCustCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spnInvoicesLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtLastInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtReference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lueSalesCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtNextInvoiceDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtNextInvoiceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lueTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkBlocked.Properties)).BeginInit();
            SuspendLayout();
            // 
            // ribbonControl1
            // 
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Size = new System.Drawing.Size(569, 100);
            ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // grpBillingGroupDetails
            // 
            grpBillingGroupDetails.Controls.Add(dtStartDate);
            grpBillingGroupDetails.Controls.Add(spnNumInvoices);
            grpBillingGroupDetails.Controls.Add(cmbStartDate);
            grpBillingGroupDetails.Controls.Add(chkPerpetual);
            grpBillingGroupDetails.Controls.Add(lblStartDate);
            grpBillingGroupDetails.Controls.Add(txtCustDesc);
            grpBillingGroupDetails.Controls.Add(txtCustCode);
            grpBillingGroupDetails.Controls.Add(lblCustomer);
            grpBillingGroupDetails.Controls.Add(lblInvoicesLeft);
            grpBillingGroupDetails.Controls.Add(spnInvoicesLeft);
            grpBillingGroupDetails.Controls.Add(lblNumInvoices);
            grpBillingGroupDetails.Controls.Add(lblLastDocNum);
            grpBillingGroupDetails.Controls.Add(txtLastInvoice);
            grpBillingGroupDetails.Controls.Add(lblReference);
            grpBillingGroupDetails.Controls.Add(txtReference);
            grpBillingGroupDetails.Controls.Add(lblSalesCode);
            grpBillingGroupDetails.Controls.Add(lueSalesCode);
            grpBillingGroupDetails.Controls.Add(lblNextInvoice);
            grpBillingGroupDetails.Controls.Add(dtNextInvoiceDate);
            grpBillingGroupDetails.Controls.Add(lblEndDate);
            grpBillingGroupDetails.Controls.Add(dtEndDate);
            grpBillingGroupDetails.Controls.Add(lueTemplate);
            grpBillingGroupDetails.Controls.Add(lblScheduleInvoice);
            grpBillingGroupDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            grpBillingGroupDetails.Location = new System.Drawing.Point(0, 100);
            grpBillingGroupDetails.LookAndFeel.SkinName = "Visual Studio 2013 Dark";
            grpBillingGroupDetails.Name = "grpBillingGroupDetails";
            grpBillingGroupDetails.Size = new System.Drawing.Size(569, 228);
            grpBillingGroupDetails.TabIndex = 0;
            grpBillingGroupDetails.Text = "@Billing Group Details";
            // 
            // dtStartDate
            // 
            dtStartDate.EditValue = null;
            dtStartDate.Location = new System.Drawing.Point(763, 41);
            dtStartDate.MenuManager = ribbonControl1;
            dtStartDate.Name = "dtStartDate";
            dtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtStartDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            dtStartDate.Size = new System.Drawing.Size(117, 22);
            dtStartDate.TabIndex = 6;
            dtStartDate.Visible = false;
            dtStartDate.EditValueChanged += new System.EventHandler(dtStartDate_EditValueChanged);
            // 
            // spnNumInvoices
            // 
            spnNumInvoices.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            spnNumInvoices.Location = new System.Drawing.Point(763, 117);
            spnNumInvoices.MenuManager = ribbonControl1;
            spnNumInvoices.Name = "spnNumInvoices";
            spnNumInvoices.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnNumInvoices.Properties.Mask.EditMask = "####";
            spnNumInvoices.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            spnNumInvoices.Size = new System.Drawing.Size(117, 22);
            spnNumInvoices.TabIndex = 15;
            spnNumInvoices.Visible = false;
            spnNumInvoices.EditValueChanged += new System.EventHandler(spnNumInvoices_EditValueChanged);
            // 
            // cmbStartDate
            // 
            cmbStartDate.Location = new System.Drawing.Point(763, 69);
            cmbStartDate.MenuManager = ribbonControl1;
            cmbStartDate.Name = "cmbStartDate";
            cmbStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cmbStartDate.Size = new System.Drawing.Size(117, 22);
            cmbStartDate.TabIndex = 5;
            cmbStartDate.Visible = false;
            cmbStartDate.SelectedIndexChanged += new System.EventHandler(cmbStartDate_SelectedIndexChanged_1);
            cmbStartDate.Popup += new System.EventHandler(cmbStartDate_Popup);
            // 
            // chkPerpetual
            // 
            chkPerpetual.Location = new System.Drawing.Point(266, 194);
            chkPerpetual.MenuManager = ribbonControl1;
            chkPerpetual.Name = "chkPerpetual";
            chkPerpetual.Properties.Caption = "@Perpetual";
            chkPerpetual.Size = new System.Drawing.Size(105, 19);
            chkPerpetual.TabIndex = 9;
            chkPerpetual.CheckedChanged += new System.EventHandler(chkPerpetual_CheckedChanged);
            chkPerpetual.EditValueChanged += new System.EventHandler(chkPerpetual_EditValueChanged);
            // 
            // lblStartDate
            // 
            lblStartDate.Location = new System.Drawing.Point(763, 96);
            lblStartDate.Name = "lblStartDate";
            lblStartDate.Size = new System.Drawing.Size(62, 15);
            lblStartDate.TabIndex = 25;
            lblStartDate.Text = "@Start Date";
            lblStartDate.Visible = false;
            // 
            // txtCustDesc
            // 
            txtCustDesc.EditValue = "";
            txtCustDesc.Enabled = false;
            txtCustDesc.Location = new System.Drawing.Point(253, 41);
            txtCustDesc.MenuManager = ribbonControl1;
            txtCustDesc.Name = "txtCustDesc";
            txtCustDesc.Properties.Mask.EditMask = "[A-Z0-9 ]+";
            txtCustDesc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtCustDesc.Properties.MaxLength = 25;
            txtCustDesc.Size = new System.Drawing.Size(300, 22);
            txtCustDesc.TabIndex = 1;
            // 
            // txtCustCode
            // 
            txtCustCode.EditValue = "";
            txtCustCode.Location = new System.Drawing.Point(142, 41);
            txtCustCode.MenuManager = ribbonControl1;
            txtCustCode.Name = "txtCustCode";
            txtCustCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Sage.Pastel.Partner.Accounting.Properties.Resources.Zoom3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F5), serializableAppearanceObject1, "", null, null, true)});
            txtCustCode.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            txtCustCode.Properties.Mask.EditMask = "[0-9A-Z]+";
            txtCustCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtCustCode.Properties.MaxLength = 6;
            txtCustCode.Size = new System.Drawing.Size(104, 22);
            txtCustCode.TabIndex = 0;
            txtCustCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(txtCustCode_ButtonClick);
            txtCustCode.EditValueChanged += new System.EventHandler(txtCustCode_EditValueChanged);
            txtCustCode.Leave += new System.EventHandler(txtCustCode_Leave);
            // 
            // lblCustomer
            // 
            lblCustomer.Location = new System.Drawing.Point(8, 44);
            lblCustomer.Name = "lblCustomer";
            lblCustomer.Size = new System.Drawing.Size(63, 15);
            lblCustomer.TabIndex = 41;
            lblCustomer.Text = "@Customer";
            // 
            // lblInvoicesLeft
            // 
            lblInvoicesLeft.Location = new System.Drawing.Point(8, 195);
            lblInvoicesLeft.Name = "lblInvoicesLeft";
            lblInvoicesLeft.Size = new System.Drawing.Size(77, 15);
            lblInvoicesLeft.TabIndex = 40;
            lblInvoicesLeft.Text = "@Invoices Left";
            // 
            // spnInvoicesLeft
            // 
            spnInvoicesLeft.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            spnInvoicesLeft.Location = new System.Drawing.Point(142, 192);
            spnInvoicesLeft.MenuManager = ribbonControl1;
            spnInvoicesLeft.Name = "spnInvoicesLeft";
            spnInvoicesLeft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spnInvoicesLeft.Properties.Mask.EditMask = "####";
            spnInvoicesLeft.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            spnInvoicesLeft.Size = new System.Drawing.Size(117, 22);
            spnInvoicesLeft.TabIndex = 8;
            spnInvoicesLeft.EditValueChanged += new System.EventHandler(spnInvoicesLeft_EditValueChanged);
            // 
            // lblNumInvoices
            // 
            lblNumInvoices.Location = new System.Drawing.Point(759, 26);
            lblNumInvoices.Name = "lblNumInvoices";
            lblNumInvoices.Size = new System.Drawing.Size(115, 15);
            lblNumInvoices.TabIndex = 14;
            lblNumInvoices.Text = "@Number of Invoices";
            lblNumInvoices.Visible = false;
            // 
            // lblLastDocNum
            // 
            lblLastDocNum.Location = new System.Drawing.Point(763, 171);
            lblLastDocNum.Name = "lblLastDocNum";
            lblLastDocNum.Size = new System.Drawing.Size(117, 15);
            lblLastDocNum.TabIndex = 10;
            lblLastDocNum.Text = "@last Invoice Number";
            lblLastDocNum.Visible = false;
            // 
            // txtLastInvoice
            // 
            txtLastInvoice.Location = new System.Drawing.Point(763, 145);
            txtLastInvoice.MenuManager = ribbonControl1;
            txtLastInvoice.Name = "txtLastInvoice";
            txtLastInvoice.Size = new System.Drawing.Size(117, 22);
            txtLastInvoice.TabIndex = 11;
            txtLastInvoice.Visible = false;
            txtLastInvoice.EditValueChanged += new System.EventHandler(txtLastInvoice_EditValueChanged);
            // 
            // lblReference
            // 
            lblReference.Location = new System.Drawing.Point(8, 139);
            lblReference.Name = "lblReference";
            lblReference.Size = new System.Drawing.Size(63, 15);
            lblReference.TabIndex = 34;
            lblReference.Text = "@Reference";
            // 
            // txtReference
            // 
            txtReference.EditValue = "";
            txtReference.Location = new System.Drawing.Point(142, 136);
            txtReference.MenuManager = ribbonControl1;
            txtReference.Name = "txtReference";
            txtReference.Properties.Mask.EditMask = "[A-Z0-9 ]+";
            txtReference.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtReference.Properties.MaxLength = 25;
            txtReference.Size = new System.Drawing.Size(188, 22);
            txtReference.TabIndex = 4;
            txtReference.EditValueChanged += new System.EventHandler(txtReference_EditValueChanged);
            // 
            // lblSalesCode
            // 
            lblSalesCode.Location = new System.Drawing.Point(8, 109);
            lblSalesCode.Name = "lblSalesCode";
            lblSalesCode.Size = new System.Drawing.Size(68, 15);
            lblSalesCode.TabIndex = 32;
            lblSalesCode.Text = "@Sales Code";
            // 
            // lueSalesCode
            // 
            lueSalesCode.Location = new System.Drawing.Point(142, 106);
            lueSalesCode.MenuManager = ribbonControl1;
            lueSalesCode.Name = "lueSalesCode";
            lueSalesCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            lueSalesCode.Properties.View = gridView1;
            lueSalesCode.Size = new System.Drawing.Size(411, 22);
            lueSalesCode.TabIndex = 3;
            lueSalesCode.EditValueChanged += new System.EventHandler(lueSalesCode_EditValueChanged);
            // 
            // gridView1
            // 
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // lblNextInvoice
            // 
            lblNextInvoice.Location = new System.Drawing.Point(8, 167);
            lblNextInvoice.Name = "lblNextInvoice";
            lblNextInvoice.Size = new System.Drawing.Size(103, 15);
            lblNextInvoice.TabIndex = 30;
            lblNextInvoice.Text = "@Next Invoice Date";
            // 
            // dtNextInvoiceDate
            // 
            dtNextInvoiceDate.EditValue = null;
            dtNextInvoiceDate.Location = new System.Drawing.Point(142, 164);
            dtNextInvoiceDate.MenuManager = ribbonControl1;
            dtNextInvoiceDate.Name = "dtNextInvoiceDate";
            dtNextInvoiceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtNextInvoiceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtNextInvoiceDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            dtNextInvoiceDate.Size = new System.Drawing.Size(117, 22);
            dtNextInvoiceDate.TabIndex = 7;
            dtNextInvoiceDate.EditValueChanged += new System.EventHandler(dtNextInvoiceDate_EditValueChanged);
            // 
            // lblEndDate
            // 
            lblEndDate.Location = new System.Drawing.Point(840, 96);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new System.Drawing.Size(58, 15);
            lblEndDate.TabIndex = 12;
            lblEndDate.Text = "@End Date";
            lblEndDate.Visible = false;
            // 
            // dtEndDate
            // 
            dtEndDate.EditValue = null;
            dtEndDate.Location = new System.Drawing.Point(763, 191);
            dtEndDate.MenuManager = ribbonControl1;
            dtEndDate.Name = "dtEndDate";
            dtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dtEndDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            dtEndDate.Size = new System.Drawing.Size(117, 22);
            dtEndDate.TabIndex = 13;
            dtEndDate.Visible = false;
            // 
            // lueTemplate
            // 
            lueTemplate.Location = new System.Drawing.Point(142, 76);
            lueTemplate.MenuManager = ribbonControl1;
            lueTemplate.Name = "lueTemplate";
            lueTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            lueTemplate.Properties.View = gridLookUpEdit1View;
            lueTemplate.Size = new System.Drawing.Size(411, 22);
            lueTemplate.TabIndex = 2;
            lueTemplate.EditValueChanged += new System.EventHandler(lueTemplate_EditValueChanged);
            // 
            // gridLookUpEdit1View
            // 
            gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // lblScheduleInvoice
            // 
            lblScheduleInvoice.Location = new System.Drawing.Point(8, 79);
            lblScheduleInvoice.Name = "lblScheduleInvoice";
            lblScheduleInvoice.Size = new System.Drawing.Size(107, 15);
            lblScheduleInvoice.TabIndex = 14;
            lblScheduleInvoice.Text = "@Scheduled Invoice";
            // 
            // chkBlocked
            // 
            chkBlocked.Location = new System.Drawing.Point(474, 14);
            chkBlocked.MenuManager = ribbonControl1;
            chkBlocked.Name = "chkBlocked";
            chkBlocked.Properties.Appearance.BackColor = System.Drawing.Color.White;
            chkBlocked.Properties.Appearance.Options.UseBackColor = true;
            chkBlocked.Properties.Appearance.Options.UseTextOptions = true;
            chkBlocked.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            chkBlocked.Properties.Caption = "@Blocked";
            chkBlocked.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            chkBlocked.Size = new System.Drawing.Size(87, 19);
            chkBlocked.TabIndex = 0;
            // 
            // ContractEditDialog
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(569, 328);
            Controls.Add(chkBlocked);
            Controls.Add(grpBillingGroupDetails);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            helpProvider1.SetHelpKeyword(this, "1094");
            helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ContractEditDialog";
            helpProvider1.SetShowHelp(this, true);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Edit Scheduled Incvoice";
            Activated += new System.EventHandler(ContractEditDialog_Activated);
            Load += new System.EventHandler(ContractEditDialog_Load);
            Controls.SetChildIndex(ribbonControl1, 0);
            Controls.SetChildIndex(grpBillingGroupDetails, 0);
            Controls.SetChildIndex(chkBlocked, 0);
            ((System.ComponentModel.ISupportInitialize)(ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpBillingGroupDetails)).EndInit();
            grpBillingGroupDetails.ResumeLayout(false);
            grpBillingGroupDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spnNumInvoices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkPerpetual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCustDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCustCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spnInvoicesLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtLastInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtReference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lueSalesCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtNextInvoiceDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtNextInvoiceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lueTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkBlocked.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private DevExpress.XtraEditors.GroupControl grpBillingGroupDetails;
        private DevExpress.XtraEditors.LabelControl lblScheduleInvoice;
        private DevExpress.XtraEditors.GridLookUpEdit lueTemplate;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraEditors.LabelControl lblNextInvoice;
        private DevExpress.XtraEditors.DateEdit dtNextInvoiceDate;
        private DevExpress.XtraEditors.LabelControl lblEndDate;
        private DevExpress.XtraEditors.DateEdit dtEndDate;
        private DevExpress.XtraEditors.LabelControl lblStartDate;
        private DevExpress.XtraEditors.LabelControl lblInvoicesLeft;
        private DevExpress.XtraEditors.SpinEdit spnInvoicesLeft;
        private DevExpress.XtraEditors.LabelControl lblNumInvoices;
        private DevExpress.XtraEditors.LabelControl lblLastDocNum;
        private DevExpress.XtraEditors.TextEdit txtLastInvoice;
        private DevExpress.XtraEditors.LabelControl lblReference;
        private DevExpress.XtraEditors.TextEdit txtReference;
        private DevExpress.XtraEditors.LabelControl lblSalesCode;
        private DevExpress.XtraEditors.GridLookUpEdit lueSalesCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        protected DevExpress.XtraEditors.CheckEdit chkBlocked;
        private DevExpress.XtraEditors.TextEdit txtCustDesc;
        private DevExpress.XtraEditors.ButtonEdit txtCustCode;
        private DevExpress.XtraEditors.LabelControl lblCustomer;
        private DevExpress.XtraEditors.CheckEdit chkPerpetual;
        private DevExpress.XtraEditors.ComboBoxEdit cmbStartDate;
        private DevExpress.XtraEditors.SpinEdit spnNumInvoices;
        private DevExpress.XtraEditors.DateEdit dtStartDate;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
