namespace Sage.Pastel.Partner.Shared
{
    partial class Form1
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSalesDesc = new DevExpress.XtraEditors.TextEdit();
            this.lblSalesCode = new DevExpress.XtraEditors.LabelControl();
            this.txtSalesCode = new DevExpress.XtraEditors.ButtonEdit();
            this.grpPhysicalAddress = new DevExpress.XtraEditors.GroupControl();
            this.txtPhysical5 = new DevExpress.XtraEditors.TextEdit();
            this.txtPhysical4 = new DevExpress.XtraEditors.TextEdit();
            this.txtPhysical3 = new DevExpress.XtraEditors.TextEdit();
            this.txtPhysical2 = new DevExpress.XtraEditors.TextEdit();
            this.txtPhysical1 = new DevExpress.XtraEditors.TextEdit();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtMobile = new DevExpress.XtraEditors.TextEdit();
            this.lblMobilePhone = new DevExpress.XtraEditors.LabelControl();
            this.txtFax = new DevExpress.XtraEditors.TextEdit();
            this.lblFax = new DevExpress.XtraEditors.LabelControl();
            this.txtTelephone = new DevExpress.XtraEditors.TextEdit();
            this.txtContact = new DevExpress.XtraEditors.TextEdit();
            this.lblTelephone = new DevExpress.XtraEditors.LabelControl();
            this.lblContact = new DevExpress.XtraEditors.LabelControl();
            this.vGrdDeliveryAddresses = new DevExpress.XtraVerticalGrid.VGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtSalesDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSalesCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhysicalAddress)).BeginInit();
            this.grpPhysicalAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelephone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContact.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGrdDeliveryAddresses)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(25, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(90, 13);
            this.labelControl1.TabIndex = 38;
            this.labelControl1.Text = "@Physical Address";
            // 
            // txtSalesDesc
            // 
            this.txtSalesDesc.EditValue = "";
            this.txtSalesDesc.EnterMoveNextControl = true;
            this.txtSalesDesc.Location = new System.Drawing.Point(218, 201);
            this.txtSalesDesc.Name = "txtSalesDesc";
            this.txtSalesDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.txtSalesDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtSalesDesc.Properties.MaxLength = 4;
            this.txtSalesDesc.Size = new System.Drawing.Size(299, 20);
            this.txtSalesDesc.TabIndex = 37;
            // 
            // lblSalesCode
            // 
            this.lblSalesCode.Location = new System.Drawing.Point(25, 204);
            this.lblSalesCode.Name = "lblSalesCode";
            this.lblSalesCode.Size = new System.Drawing.Size(63, 13);
            this.lblSalesCode.TabIndex = 36;
            this.lblSalesCode.Text = "@Sales Code";
            // 
            // txtSalesCode
            // 
            this.txtSalesCode.EditValue = "";
            this.txtSalesCode.Location = new System.Drawing.Point(138, 201);
            this.txtSalesCode.Name = "txtSalesCode";
            this.txtSalesCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Sage.Pastel.Partner.Shared.Properties.Resources.Zoom3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtSalesCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSalesCode.Properties.MaxLength = 5;
            this.txtSalesCode.Size = new System.Drawing.Size(74, 20);
            this.txtSalesCode.TabIndex = 35;
            // 
            // grpPhysicalAddress
            // 
            this.grpPhysicalAddress.Controls.Add(this.txtPhysical5);
            this.grpPhysicalAddress.Controls.Add(this.txtPhysical4);
            this.grpPhysicalAddress.Controls.Add(this.txtPhysical3);
            this.grpPhysicalAddress.Controls.Add(this.txtPhysical2);
            this.grpPhysicalAddress.Controls.Add(this.txtPhysical1);
            this.grpPhysicalAddress.Location = new System.Drawing.Point(138, 18);
            this.grpPhysicalAddress.Name = "grpPhysicalAddress";
            this.grpPhysicalAddress.ShowCaption = false;
            this.grpPhysicalAddress.Size = new System.Drawing.Size(272, 99);
            this.grpPhysicalAddress.TabIndex = 34;
            this.grpPhysicalAddress.Text = "Physical Address";
            // 
            // txtPhysical5
            // 
            this.txtPhysical5.EnterMoveNextControl = true;
            this.txtPhysical5.Location = new System.Drawing.Point(2, 78);
            this.txtPhysical5.Name = "txtPhysical5";
            this.txtPhysical5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtPhysical5.Properties.MaxLength = 30;
            this.txtPhysical5.Size = new System.Drawing.Size(268, 18);
            this.txtPhysical5.TabIndex = 4;
            // 
            // txtPhysical4
            // 
            this.txtPhysical4.EnterMoveNextControl = true;
            this.txtPhysical4.Location = new System.Drawing.Point(2, 59);
            this.txtPhysical4.Name = "txtPhysical4";
            this.txtPhysical4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtPhysical4.Properties.MaxLength = 30;
            this.txtPhysical4.Size = new System.Drawing.Size(268, 18);
            this.txtPhysical4.TabIndex = 3;
            // 
            // txtPhysical3
            // 
            this.txtPhysical3.EnterMoveNextControl = true;
            this.txtPhysical3.Location = new System.Drawing.Point(2, 40);
            this.txtPhysical3.Name = "txtPhysical3";
            this.txtPhysical3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtPhysical3.Properties.MaxLength = 30;
            this.txtPhysical3.Size = new System.Drawing.Size(268, 18);
            this.txtPhysical3.TabIndex = 2;
            // 
            // txtPhysical2
            // 
            this.txtPhysical2.EnterMoveNextControl = true;
            this.txtPhysical2.Location = new System.Drawing.Point(2, 21);
            this.txtPhysical2.Name = "txtPhysical2";
            this.txtPhysical2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtPhysical2.Properties.MaxLength = 30;
            this.txtPhysical2.Size = new System.Drawing.Size(268, 18);
            this.txtPhysical2.TabIndex = 1;
            // 
            // txtPhysical1
            // 
            this.txtPhysical1.EditValue = "";
            this.txtPhysical1.EnterMoveNextControl = true;
            this.txtPhysical1.Location = new System.Drawing.Point(2, 2);
            this.txtPhysical1.Name = "txtPhysical1";
            this.txtPhysical1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtPhysical1.Properties.MaxLength = 30;
            this.txtPhysical1.Size = new System.Drawing.Size(268, 18);
            this.txtPhysical1.TabIndex = 0;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(25, 178);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(34, 13);
            this.lblEmail.TabIndex = 33;
            this.lblEmail.Text = "@Email";
            // 
            // txtEmail
            // 
            this.txtEmail.EditValue = "";
            this.txtEmail.EnterMoveNextControl = true;
            this.txtEmail.Location = new System.Drawing.Point(138, 175);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.MaxLength = 200;
            this.txtEmail.Size = new System.Drawing.Size(379, 20);
            this.txtEmail.TabIndex = 32;
            // 
            // txtMobile
            // 
            this.txtMobile.EditValue = "";
            this.txtMobile.EnterMoveNextControl = true;
            this.txtMobile.Location = new System.Drawing.Point(374, 149);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Properties.MaxLength = 16;
            this.txtMobile.Size = new System.Drawing.Size(143, 20);
            this.txtMobile.TabIndex = 31;
            // 
            // lblMobilePhone
            // 
            this.lblMobilePhone.Location = new System.Drawing.Point(291, 152);
            this.lblMobilePhone.Name = "lblMobilePhone";
            this.lblMobilePhone.Size = new System.Drawing.Size(73, 13);
            this.lblMobilePhone.TabIndex = 30;
            this.lblMobilePhone.Text = "@Mobile Phone";
            // 
            // txtFax
            // 
            this.txtFax.EditValue = "";
            this.txtFax.EnterMoveNextControl = true;
            this.txtFax.Location = new System.Drawing.Point(138, 149);
            this.txtFax.Name = "txtFax";
            this.txtFax.Properties.MaxLength = 16;
            this.txtFax.Size = new System.Drawing.Size(143, 20);
            this.txtFax.TabIndex = 29;
            // 
            // lblFax
            // 
            this.lblFax.Location = new System.Drawing.Point(25, 152);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(28, 13);
            this.lblFax.TabIndex = 28;
            this.lblFax.Text = "@Fax";
            // 
            // txtTelephone
            // 
            this.txtTelephone.EditValue = "";
            this.txtTelephone.EnterMoveNextControl = true;
            this.txtTelephone.Location = new System.Drawing.Point(374, 123);
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Properties.MaxLength = 16;
            this.txtTelephone.Size = new System.Drawing.Size(143, 20);
            this.txtTelephone.TabIndex = 27;
            // 
            // txtContact
            // 
            this.txtContact.EditValue = "";
            this.txtContact.EnterMoveNextControl = true;
            this.txtContact.Location = new System.Drawing.Point(138, 123);
            this.txtContact.Name = "txtContact";
            this.txtContact.Properties.MaxLength = 16;
            this.txtContact.Size = new System.Drawing.Size(143, 20);
            this.txtContact.TabIndex = 26;
            // 
            // lblTelephone
            // 
            this.lblTelephone.Location = new System.Drawing.Point(291, 126);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(60, 13);
            this.lblTelephone.TabIndex = 25;
            this.lblTelephone.Text = "@Telephone";
            // 
            // lblContact
            // 
            this.lblContact.Location = new System.Drawing.Point(25, 126);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(48, 13);
            this.lblContact.TabIndex = 24;
            this.lblContact.Text = "@Contact";
            // 
            // vGrdDeliveryAddresses
            // 
            this.vGrdDeliveryAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGrdDeliveryAddresses.Location = new System.Drawing.Point(12, 245);
            this.vGrdDeliveryAddresses.Name = "vGrdDeliveryAddresses";
            this.vGrdDeliveryAddresses.Size = new System.Drawing.Size(662, 308);
            this.vGrdDeliveryAddresses.TabIndex = 39;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 600);
            this.Controls.Add(this.vGrdDeliveryAddresses);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSalesDesc);
            this.Controls.Add(this.lblSalesCode);
            this.Controls.Add(this.txtSalesCode);
            this.Controls.Add(this.grpPhysicalAddress);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.lblMobilePhone);
            this.Controls.Add(this.txtFax);
            this.Controls.Add(this.lblFax);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.lblContact);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.txtSalesDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSalesCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPhysicalAddress)).EndInit();
            this.grpPhysicalAddress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysical1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelephone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContact.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGrdDeliveryAddresses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtSalesDesc;
        private DevExpress.XtraEditors.LabelControl lblSalesCode;
        private DevExpress.XtraEditors.ButtonEdit txtSalesCode;
        private DevExpress.XtraEditors.GroupControl grpPhysicalAddress;
        private DevExpress.XtraEditors.TextEdit txtPhysical5;
        private DevExpress.XtraEditors.TextEdit txtPhysical4;
        private DevExpress.XtraEditors.TextEdit txtPhysical3;
        private DevExpress.XtraEditors.TextEdit txtPhysical2;
        private DevExpress.XtraEditors.TextEdit txtPhysical1;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtMobile;
        private DevExpress.XtraEditors.LabelControl lblMobilePhone;
        private DevExpress.XtraEditors.TextEdit txtFax;
        private DevExpress.XtraEditors.LabelControl lblFax;
        private DevExpress.XtraEditors.TextEdit txtTelephone;
        private DevExpress.XtraEditors.TextEdit txtContact;
        private DevExpress.XtraEditors.LabelControl lblTelephone;
        private DevExpress.XtraEditors.LabelControl lblContact;
        private DevExpress.XtraVerticalGrid.VGridControl vGrdDeliveryAddresses;
    }
}
