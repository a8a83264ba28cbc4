namespace Sage.Pastel.Partner.Shared
{
    partial class ContractEditDialog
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
            this.grpBillingGroupDetails = new DevExpress.XtraEditors.GroupControl();
            this.dtStartDate = new DevExpress.XtraEditors.DateEdit();
            this.spnNumInvoices = new DevExpress.XtraEditors.SpinEdit();
            this.cmbStartDate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkPerpetual = new DevExpress.XtraEditors.CheckEdit();
            this.lblStartDate = new DevExpress.XtraEditors.LabelControl();
            this.txtCustDesc = new DevExpress.XtraEditors.TextEdit();
            this.txtCustCode = new DevExpress.XtraEditors.ButtonEdit();
            this.lblCustomer = new DevExpress.XtraEditors.LabelControl();
            this.lblInvoicesLeft = new DevExpress.XtraEditors.LabelControl();
            this.spnInvoicesLeft = new DevExpress.XtraEditors.SpinEdit();
            this.lblNumInvoices = new DevExpress.XtraEditors.LabelControl();
            this.lblLastDocNum = new DevExpress.XtraEditors.LabelControl();
            this.txtLastInvoice = new DevExpress.XtraEditors.TextEdit();
            this.lblReference = new DevExpress.XtraEditors.LabelControl();
            this.txtReference = new DevExpress.XtraEditors.TextEdit();
            this.lblSalesCode = new DevExpress.XtraEditors.LabelControl();
            this.lueSalesCode = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblNextInvoice = new DevExpress.XtraEditors.LabelControl();
            this.dtNextInvoiceDate = new DevExpress.XtraEditors.DateEdit();
            this.lblEndDate = new DevExpress.XtraEditors.LabelControl();
            this.dtEndDate = new DevExpress.XtraEditors.DateEdit();
            this.lueTemplate = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblScheduleInvoice = new DevExpress.XtraEditors.LabelControl();
            this.chkBlocked = new DevExpress.XtraEditors.CheckEdit();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBillingGroupDetails)).BeginInit();
            this.grpBillingGroupDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnNumInvoices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPerpetual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnInvoicesLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSalesCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNextInvoiceDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNextInvoiceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBlocked.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Size = new System.Drawing.Size(488, 96);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // grpBillingGroupDetails
            // 
            this.grpBillingGroupDetails.Controls.Add(this.dtStartDate);
            this.grpBillingGroupDetails.Controls.Add(this.spnNumInvoices);
            this.grpBillingGroupDetails.Controls.Add(this.cmbStartDate);
            this.grpBillingGroupDetails.Controls.Add(this.chkPerpetual);
            this.grpBillingGroupDetails.Controls.Add(this.lblStartDate);
            this.grpBillingGroupDetails.Controls.Add(this.txtCustDesc);
            this.grpBillingGroupDetails.Controls.Add(this.txtCustCode);
            this.grpBillingGroupDetails.Controls.Add(this.lblCustomer);
            this.grpBillingGroupDetails.Controls.Add(this.lblInvoicesLeft);
            this.grpBillingGroupDetails.Controls.Add(this.spnInvoicesLeft);
            this.grpBillingGroupDetails.Controls.Add(this.lblNumInvoices);
            this.grpBillingGroupDetails.Controls.Add(this.lblLastDocNum);
            this.grpBillingGroupDetails.Controls.Add(this.txtLastInvoice);
            this.grpBillingGroupDetails.Controls.Add(this.lblReference);
            this.grpBillingGroupDetails.Controls.Add(this.txtReference);
            this.grpBillingGroupDetails.Controls.Add(this.lblSalesCode);
            this.grpBillingGroupDetails.Controls.Add(this.lueSalesCode);
            this.grpBillingGroupDetails.Controls.Add(this.lblNextInvoice);
            this.grpBillingGroupDetails.Controls.Add(this.dtNextInvoiceDate);
            this.grpBillingGroupDetails.Controls.Add(this.lblEndDate);
            this.grpBillingGroupDetails.Controls.Add(this.dtEndDate);
            this.grpBillingGroupDetails.Controls.Add(this.lueTemplate);
            this.grpBillingGroupDetails.Controls.Add(this.lblScheduleInvoice);
            this.grpBillingGroupDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBillingGroupDetails.Location = new System.Drawing.Point(0, 96);
            this.grpBillingGroupDetails.LookAndFeel.SkinName = "Visual Studio 2013 Dark";
            this.grpBillingGroupDetails.Name = "grpBillingGroupDetails";
            this.grpBillingGroupDetails.Size = new System.Drawing.Size(488, 210);
            this.grpBillingGroupDetails.TabIndex = 0;
            this.grpBillingGroupDetails.Text = "@Billing Group Details";
            // 
            // dtStartDate
            // 
            this.dtStartDate.EditValue = null;
            this.dtStartDate.Location = new System.Drawing.Point(654, 38);
            this.dtStartDate.MenuManager = this.ribbonControl1;
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtStartDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dtStartDate.Size = new System.Drawing.Size(100, 20);
            this.dtStartDate.TabIndex = 6;
            this.dtStartDate.Visible = false;
            this.dtStartDate.EditValueChanged += new System.EventHandler(this.dtStartDate_EditValueChanged);
            // 
            // spnNumInvoices
            // 
            this.spnNumInvoices.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnNumInvoices.Location = new System.Drawing.Point(654, 109);
            this.spnNumInvoices.MenuManager = this.ribbonControl1;
            this.spnNumInvoices.Name = "spnNumInvoices";
            this.spnNumInvoices.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnNumInvoices.Properties.Mask.EditMask = "####";
            this.spnNumInvoices.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.spnNumInvoices.Size = new System.Drawing.Size(100, 20);
            this.spnNumInvoices.TabIndex = 15;
            this.spnNumInvoices.Visible = false;
            this.spnNumInvoices.EditValueChanged += new System.EventHandler(this.spnNumInvoices_EditValueChanged);
            // 
            // cmbStartDate
            // 
            this.cmbStartDate.Location = new System.Drawing.Point(654, 64);
            this.cmbStartDate.MenuManager = this.ribbonControl1;
            this.cmbStartDate.Name = "cmbStartDate";
            this.cmbStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbStartDate.Size = new System.Drawing.Size(100, 20);
            this.cmbStartDate.TabIndex = 5;
            this.cmbStartDate.Visible = false;
            this.cmbStartDate.SelectedIndexChanged += new System.EventHandler(this.cmbStartDate_SelectedIndexChanged_1);
            this.cmbStartDate.Popup += new System.EventHandler(this.cmbStartDate_Popup);
            // 
            // chkPerpetual
            // 
            this.chkPerpetual.Location = new System.Drawing.Point(228, 181);
            this.chkPerpetual.MenuManager = this.ribbonControl1;
            this.chkPerpetual.Name = "chkPerpetual";
            this.chkPerpetual.Properties.Caption = "@Perpetual";
            this.chkPerpetual.Size = new System.Drawing.Size(90, 19);
            this.chkPerpetual.TabIndex = 9;
            this.chkPerpetual.CheckedChanged += new System.EventHandler(this.chkPerpetual_CheckedChanged);
            this.chkPerpetual.EditValueChanged += new System.EventHandler(this.chkPerpetual_EditValueChanged);
            // 
            // lblStartDate
            // 
            this.lblStartDate.Location = new System.Drawing.Point(654, 90);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(60, 13);
            this.lblStartDate.TabIndex = 25;
            this.lblStartDate.Text = "@Start Date";
            this.lblStartDate.Visible = false;
            // 
            // txtCustDesc
            // 
            this.txtCustDesc.EditValue = "";
            this.txtCustDesc.Enabled = false;
            this.txtCustDesc.Location = new System.Drawing.Point(217, 38);
            this.txtCustDesc.MenuManager = this.ribbonControl1;
            this.txtCustDesc.Name = "txtCustDesc";
            this.txtCustDesc.Properties.Mask.EditMask = "[A-Z0-9 ]+";
            this.txtCustDesc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtCustDesc.Properties.MaxLength = 25;
            this.txtCustDesc.Size = new System.Drawing.Size(257, 20);
            this.txtCustDesc.TabIndex = 1;
            // 
            // txtCustCode
            // 
            this.txtCustCode.EditValue = "";
            this.txtCustCode.Location = new System.Drawing.Point(122, 38);
            this.txtCustCode.MenuManager = this.ribbonControl1;
            this.txtCustCode.Name = "txtCustCode";
            this.txtCustCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Sage.Pastel.Partner.Shared.Properties.Resources.Zoom3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F5), serializableAppearanceObject1, "", null, null, true)});
            this.txtCustCode.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.txtCustCode.Properties.Mask.EditMask = "[0-9A-Z]+";
            this.txtCustCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtCustCode.Properties.MaxLength = 6;
            this.txtCustCode.Size = new System.Drawing.Size(89, 20);
            this.txtCustCode.TabIndex = 0;
            this.txtCustCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtCustCode_ButtonClick);
            this.txtCustCode.EditValueChanged += new System.EventHandler(this.txtCustCode_EditValueChanged);
            this.txtCustCode.Leave += new System.EventHandler(this.txtCustCode_Leave);
            // 
            // lblCustomer
            // 
            this.lblCustomer.Location = new System.Drawing.Point(7, 41);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(56, 13);
            this.lblCustomer.TabIndex = 41;
            this.lblCustomer.Text = "@Customer";
            // 
            // lblInvoicesLeft
            // 
            this.lblInvoicesLeft.Location = new System.Drawing.Point(7, 182);
            this.lblInvoicesLeft.Name = "lblInvoicesLeft";
            this.lblInvoicesLeft.Size = new System.Drawing.Size(72, 13);
            this.lblInvoicesLeft.TabIndex = 40;
            this.lblInvoicesLeft.Text = "@Invoices Left";
            // 
            // spnInvoicesLeft
            // 
            this.spnInvoicesLeft.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnInvoicesLeft.Location = new System.Drawing.Point(122, 179);
            this.spnInvoicesLeft.MenuManager = this.ribbonControl1;
            this.spnInvoicesLeft.Name = "spnInvoicesLeft";
            this.spnInvoicesLeft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnInvoicesLeft.Properties.Mask.EditMask = "####";
            this.spnInvoicesLeft.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.spnInvoicesLeft.Size = new System.Drawing.Size(100, 20);
            this.spnInvoicesLeft.TabIndex = 8;
            this.spnInvoicesLeft.EditValueChanged += new System.EventHandler(this.spnInvoicesLeft_EditValueChanged);
            // 
            // lblNumInvoices
            // 
            this.lblNumInvoices.Location = new System.Drawing.Point(651, 24);
            this.lblNumInvoices.Name = "lblNumInvoices";
            this.lblNumInvoices.Size = new System.Drawing.Size(103, 13);
            this.lblNumInvoices.TabIndex = 14;
            this.lblNumInvoices.Text = "@Number of Invoices";
            this.lblNumInvoices.Visible = false;
            // 
            // lblLastDocNum
            // 
            this.lblLastDocNum.Location = new System.Drawing.Point(654, 160);
            this.lblLastDocNum.Name = "lblLastDocNum";
            this.lblLastDocNum.Size = new System.Drawing.Size(105, 13);
            this.lblLastDocNum.TabIndex = 10;
            this.lblLastDocNum.Text = "@last Invoice Number";
            this.lblLastDocNum.Visible = false;
            // 
            // txtLastInvoice
            // 
            this.txtLastInvoice.Location = new System.Drawing.Point(654, 135);
            this.txtLastInvoice.MenuManager = this.ribbonControl1;
            this.txtLastInvoice.Name = "txtLastInvoice";
            this.txtLastInvoice.Size = new System.Drawing.Size(100, 20);
            this.txtLastInvoice.TabIndex = 11;
            this.txtLastInvoice.Visible = false;
            this.txtLastInvoice.EditValueChanged += new System.EventHandler(this.txtLastInvoice_EditValueChanged);
            // 
            // lblReference
            // 
            this.lblReference.Location = new System.Drawing.Point(7, 130);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(60, 13);
            this.lblReference.TabIndex = 34;
            this.lblReference.Text = "@Reference";
            // 
            // txtReference
            // 
            this.txtReference.EditValue = "";
            this.txtReference.Location = new System.Drawing.Point(122, 127);
            this.txtReference.MenuManager = this.ribbonControl1;
            this.txtReference.Name = "txtReference";
            this.txtReference.Properties.Mask.EditMask = "[A-Z0-9 ]+";
            this.txtReference.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtReference.Properties.MaxLength = 25;
            this.txtReference.Size = new System.Drawing.Size(161, 20);
            this.txtReference.TabIndex = 4;
            this.txtReference.EditValueChanged += new System.EventHandler(this.txtReference_EditValueChanged);
            // 
            // lblSalesCode
            // 
            this.lblSalesCode.Location = new System.Drawing.Point(7, 102);
            this.lblSalesCode.Name = "lblSalesCode";
            this.lblSalesCode.Size = new System.Drawing.Size(63, 13);
            this.lblSalesCode.TabIndex = 32;
            this.lblSalesCode.Text = "@Sales Code";
            // 
            // lueSalesCode
            // 
            this.lueSalesCode.Location = new System.Drawing.Point(122, 99);
            this.lueSalesCode.MenuManager = this.ribbonControl1;
            this.lueSalesCode.Name = "lueSalesCode";
            this.lueSalesCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueSalesCode.Properties.View = this.gridView1;
            this.lueSalesCode.Size = new System.Drawing.Size(352, 20);
            this.lueSalesCode.TabIndex = 3;
            this.lueSalesCode.EditValueChanged += new System.EventHandler(this.lueSalesCode_EditValueChanged);
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // lblNextInvoice
            // 
            this.lblNextInvoice.Location = new System.Drawing.Point(7, 156);
            this.lblNextInvoice.Name = "lblNextInvoice";
            this.lblNextInvoice.Size = new System.Drawing.Size(97, 13);
            this.lblNextInvoice.TabIndex = 30;
            this.lblNextInvoice.Text = "@Next Invoice Date";
            // 
            // dtNextInvoiceDate
            // 
            this.dtNextInvoiceDate.EditValue = null;
            this.dtNextInvoiceDate.Location = new System.Drawing.Point(122, 153);
            this.dtNextInvoiceDate.MenuManager = this.ribbonControl1;
            this.dtNextInvoiceDate.Name = "dtNextInvoiceDate";
            this.dtNextInvoiceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtNextInvoiceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtNextInvoiceDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dtNextInvoiceDate.Size = new System.Drawing.Size(100, 20);
            this.dtNextInvoiceDate.TabIndex = 7;
            this.dtNextInvoiceDate.EditValueChanged += new System.EventHandler(this.dtNextInvoiceDate_EditValueChanged);
            // 
            // lblEndDate
            // 
            this.lblEndDate.Location = new System.Drawing.Point(720, 90);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(54, 13);
            this.lblEndDate.TabIndex = 12;
            this.lblEndDate.Text = "@End Date";
            this.lblEndDate.Visible = false;
            // 
            // dtEndDate
            // 
            this.dtEndDate.EditValue = null;
            this.dtEndDate.Location = new System.Drawing.Point(654, 178);
            this.dtEndDate.MenuManager = this.ribbonControl1;
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEndDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dtEndDate.Size = new System.Drawing.Size(100, 20);
            this.dtEndDate.TabIndex = 13;
            this.dtEndDate.Visible = false;
            // 
            // lueTemplate
            // 
            this.lueTemplate.Location = new System.Drawing.Point(122, 71);
            this.lueTemplate.MenuManager = this.ribbonControl1;
            this.lueTemplate.Name = "lueTemplate";
            this.lueTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueTemplate.Properties.View = this.gridLookUpEdit1View;
            this.lueTemplate.Size = new System.Drawing.Size(352, 20);
            this.lueTemplate.TabIndex = 2;
            this.lueTemplate.EditValueChanged += new System.EventHandler(this.lueTemplate_EditValueChanged);
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // lblScheduleInvoice
            // 
            this.lblScheduleInvoice.Location = new System.Drawing.Point(7, 74);
            this.lblScheduleInvoice.Name = "lblScheduleInvoice";
            this.lblScheduleInvoice.Size = new System.Drawing.Size(97, 13);
            this.lblScheduleInvoice.TabIndex = 14;
            this.lblScheduleInvoice.Text = "@Scheduled Invoice";
            // 
            // chkBlocked
            // 
            this.chkBlocked.Location = new System.Drawing.Point(406, 13);
            this.chkBlocked.MenuManager = this.ribbonControl1;
            this.chkBlocked.Name = "chkBlocked";
            this.chkBlocked.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.chkBlocked.Properties.Appearance.Options.UseBackColor = true;
            this.chkBlocked.Properties.Appearance.Options.UseTextOptions = true;
            this.chkBlocked.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.chkBlocked.Properties.Caption = "@Blocked";
            this.chkBlocked.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkBlocked.Size = new System.Drawing.Size(75, 19);
            this.chkBlocked.TabIndex = 0;
            // 
            // ContractEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 306);
            this.Controls.Add(this.chkBlocked);
            this.Controls.Add(this.grpBillingGroupDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.helpProvider1.SetHelpKeyword(this, "1094");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContractEditDialog";
            this.helpProvider1.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Scheduled Incvoice";
            this.Activated += new System.EventHandler(this.ContractEditDialog_Activated);
            this.Load += new System.EventHandler(this.ContractEditDialog_Load);
            this.Controls.SetChildIndex(this.ribbonControl1, 0);
            this.Controls.SetChildIndex(this.grpBillingGroupDetails, 0);
            this.Controls.SetChildIndex(this.chkBlocked, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBillingGroupDetails)).EndInit();
            this.grpBillingGroupDetails.ResumeLayout(false);
            this.grpBillingGroupDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnNumInvoices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPerpetual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnInvoicesLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSalesCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNextInvoiceDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNextInvoiceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBlocked.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.GroupControl grpBillingGroupDetails;
        private DevExpress.XtraEditors.LabelControl lblScheduleInvoice;
        private DevExpress.XtraEditors.GridLookUpEdit lueTemplate;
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
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;


    }

}
