/*
 * Shows a dialog that collects a reference text and an auto-increment choice. The caller sets
 * Reference, Label, the button captions, CheckBoxText and SelectedRowCount before showing it, and
 * Load copies these into the controls. Afterwards the caller reads Reference and AutoIncrement,
 * where a null Reference means OK was not clicked.
 */
namespace Sage.Pastel.Partner.Shared {
	using System;
	using System.ComponentModel;
	using System.Drawing;

	using System.Windows.Forms;

	public class ReferenceForm : System.Windows.Forms.Form {
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private DevExpress.XtraEditors.TextEdit txtInput;
		private System.Windows.Forms.Label lblInfo;
		private DevExpress.XtraEditors.CheckEdit chkIncremental;
        private System.Windows.Forms.HelpProvider helpProvider1;
        
        string _Reference;
		public string Reference {
			get { return _Reference; }
			set { _Reference = value; }
		}

		string _Label;
		public string Label {
			get { return _Label; }
			set { _Label = value; }
		}

		string _OKCaption;
		public string OKCaption {
			get { return _OKCaption; }
			set { _OKCaption = value; }
		}

		string _CancelCaption;
		public string CancelCaption {
			get { return _CancelCaption; }
			set { _CancelCaption = value; }
		}

		bool _AutoIncrement;
		public bool AutoIncrement {
			get { return _AutoIncrement; }
			set { _AutoIncrement = value; }
		}

		string _CheckBoxText;
		public string CheckBoxText {
			get { return _CheckBoxText; }
			set { _CheckBoxText = value; }
		}

        string _HelpFilePath;
        public string HelpFilePath {
            get { return _HelpFilePath; }
            set { _HelpFilePath = value; }
        }

        int _SelectedRowCount;
        public int SelectedRowCount
        {
            get { return _SelectedRowCount; }
            set { _SelectedRowCount = value; }
        }

        private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// The help file path is stored before InitializeComponent runs, and Load later hands it to
		/// the help provider.
		/// </summary>
		public ReferenceForm(string helpFilePath) {
            HelpFilePath = helpFilePath;
			InitializeComponent();
		}

		private void ReferenceForm_Load(object sender, EventArgs e) {
            helpProvider1.HelpNamespace = HelpFilePath;
            helpProvider1.SetHelpKeyword(this, "1094");

            txtInput.Text = Reference;
            // Stays null unless OK is clicked, so closing the window any other way reads as cancelled.
            Reference = null;
			lblInfo.Text = Label;
			btnOK.Text = OKCaption;
			btnCancel.Text = CancelCaption;
			chkIncremental.Text = CheckBoxText;
            // Auto-increment can be chosen only when more than one row is selected; for example, a
            // SelectedRowCount of 1 leaves the box disabled.
            chkIncremental.Enabled = SelectedRowCount > 1;
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			Reference = null;
			Close();
		}

		/// <summary>
		/// Copies the typed text back to Reference, along with the checkbox state for the caller.
		/// The text is already limited by the input mask to uppercase letters and digits, at most
		/// 25 characters.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			Reference = txtInput.Text;
			AutoIncrement = chkIncremental.Checked;
			Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtInput = new DevExpress.XtraEditors.TextEdit();
            this.lblInfo = new System.Windows.Forms.Label();
            this.chkIncremental = new DevExpress.XtraEditors.CheckEdit();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.txtInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncremental.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(119, 87);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 87);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtInput
            // 
            this.txtInput.EditValue = "";
            this.txtInput.Location = new System.Drawing.Point(15, 36);
            this.txtInput.Name = "txtInput";
            this.txtInput.Properties.Mask.EditMask = "[A-Z0-9]*";
            this.txtInput.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtInput.Properties.MaxLength = 25;
            this.txtInput.Size = new System.Drawing.Size(179, 20);
            this.txtInput.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(269, 13);
            this.lblInfo.TabIndex = 3;
            this.lblInfo.Text = "@Apply the following Reference to all selected invoices";
            // 
            // chkIncremental
            // 
            this.chkIncremental.Location = new System.Drawing.Point(13, 62);
            this.chkIncremental.Name = "chkIncremental";
            this.chkIncremental.Properties.Caption = "Apply Auto-Increment to Reference";
            this.chkIncremental.Size = new System.Drawing.Size(262, 19);
            this.chkIncremental.TabIndex = 1;
            // 
            // ReferenceForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(288, 119);
            this.Controls.Add(this.chkIncremental);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.helpProvider1.SetHelpKeyword(this, "1094");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReferenceForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "@Set Reference";
            this.Load += new System.EventHandler(this.ReferenceForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncremental.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
