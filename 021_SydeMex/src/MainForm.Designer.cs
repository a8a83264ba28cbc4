using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Properties;

namespace SydeMex
{
	partial class MainForm
	{
		private IContainer components;
		private Label label3;
		private Label label5;
		private Label label1;
		private FlowLayoutPanel flowPanel;
		private Button btnCommonSettings;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel lblStatus;
		private ToolStripProgressBar tsProgress;
		private Button btnHelp;
		private Button btnLogs;
		private CheckBox chkSyncAfterSave;
		private ComboBox cboDataSyncAdapter;
		private GroupBox groupBox1;
		private CheckBox chkBackupAfterSave;
		private ComboBox cboBackupAdapter;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
			this.label3 = new Label();
			this.label5 = new Label();
			this.label1 = new Label();
			this.flowPanel = new FlowLayoutPanel();
			this.btnCommonSettings = new Button();
			this.statusStrip = new StatusStrip();
			this.lblStatus = new ToolStripStatusLabel();
			this.tsProgress = new ToolStripProgressBar();
			this.btnHelp = new Button();
			this.btnLogs = new Button();
			this.chkSyncAfterSave = new CheckBox();
			this.cboDataSyncAdapter = new ComboBox();
			this.groupBox1 = new GroupBox();
			this.chkBackupAfterSave = new CheckBox();
			this.cboBackupAdapter = new ComboBox();
			this.statusStrip.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = Color.Transparent;
			this.label3.ForeColor = Color.FromArgb(63, 64, 74);
			this.label3.Name = "label3";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = Color.FromArgb(63, 64, 74);
			this.label5.Name = "label5";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = Color.FromArgb(63, 64, 74);
			this.label1.Name = "label1";
			// 
			// flowPanel
			// 
			resources.ApplyResources(this.flowPanel, "flowPanel");
			this.flowPanel.BackColor = Color.White;
			this.flowPanel.BorderStyle = BorderStyle.FixedSingle;
			this.flowPanel.Name = "flowPanel";
			// 
			// btnCommonSettings
			// 
			resources.ApplyResources(this.btnCommonSettings, "btnCommonSettings");
			this.btnCommonSettings.BackColor = Color.White;
			this.btnCommonSettings.FlatAppearance.BorderColor = Color.Black;
			this.btnCommonSettings.ForeColor = Color.FromArgb(63, 64, 74);
			this.btnCommonSettings.Image = Resources.ico_settings_16x16_blue;
			this.btnCommonSettings.Name = "btnCommonSettings";
			this.btnCommonSettings.UseVisualStyleBackColor = false;
			this.btnCommonSettings.Click += new System.EventHandler(this.btnCommonSettings_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.BackColor = Color.FromArgb(60, 66, 79);
			this.statusStrip.ImageScalingSize = new Size(20, 20);
			this.statusStrip.Items.AddRange(new ToolStripItem[] {
				this.lblStatus,
				this.tsProgress});
			resources.ApplyResources(this.statusStrip, "statusStrip");
			this.statusStrip.Name = "statusStrip";
			// 
			// lblStatus
			// 
			this.lblStatus.ForeColor = Color.White;
			this.lblStatus.Name = "lblStatus";
			resources.ApplyResources(this.lblStatus, "lblStatus");
			// 
			// tsProgress
			// 
			this.tsProgress.BackColor = Color.White;
			this.tsProgress.ForeColor = Color.White;
			this.tsProgress.Name = "tsProgress";
			resources.ApplyResources(this.tsProgress, "tsProgress");
			this.tsProgress.Style = ProgressBarStyle.Marquee;
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.BackColor = Color.Transparent;
			this.btnHelp.FlatAppearance.BorderSize = 0;
			this.btnHelp.ForeColor = Color.FromArgb(63, 64, 74);
			this.btnHelp.Image = Resources.ico_help_24x24_blue;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnLogs
			// 
			resources.ApplyResources(this.btnLogs, "btnLogs");
			this.btnLogs.BackColor = Color.White;
			this.btnLogs.FlatAppearance.BorderColor = Color.Black;
			this.btnLogs.ForeColor = Color.FromArgb(63, 64, 74);
			this.btnLogs.Image = Resources.ico_log_16x16_blue;
			this.btnLogs.Name = "btnLogs";
			this.btnLogs.UseVisualStyleBackColor = false;
			this.btnLogs.Click += new System.EventHandler(this.btnLogs_Click);
			// 
			// chkSyncAfterSave
			// 
			resources.ApplyResources(this.chkSyncAfterSave, "chkSyncAfterSave");
			this.chkSyncAfterSave.Checked = true;
			this.chkSyncAfterSave.CheckState = CheckState.Checked;
			this.chkSyncAfterSave.Name = "chkSyncAfterSave";
			this.chkSyncAfterSave.UseVisualStyleBackColor = true;
			// 
			// cboDataSyncAdapter
			// 
			resources.ApplyResources(this.cboDataSyncAdapter, "cboDataSyncAdapter");
			this.cboDataSyncAdapter.DisplayMember = "Name";
			this.cboDataSyncAdapter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboDataSyncAdapter.FormattingEnabled = true;
			this.cboDataSyncAdapter.Name = "cboDataSyncAdapter";
			this.cboDataSyncAdapter.ValueMember = "Adapter";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.chkBackupAfterSave);
			this.groupBox1.Controls.Add(this.chkSyncAfterSave);
			this.groupBox1.Controls.Add(this.cboBackupAdapter);
			this.groupBox1.Controls.Add(this.cboDataSyncAdapter);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// chkBackupAfterSave
			// 
			resources.ApplyResources(this.chkBackupAfterSave, "chkBackupAfterSave");
			this.chkBackupAfterSave.Checked = true;
			this.chkBackupAfterSave.CheckState = CheckState.Checked;
			this.chkBackupAfterSave.Name = "chkBackupAfterSave";
			this.chkBackupAfterSave.UseVisualStyleBackColor = true;
			// 
			// cboBackupAdapter
			// 
			resources.ApplyResources(this.cboBackupAdapter, "cboBackupAdapter");
			this.cboBackupAdapter.DisplayMember = "Name";
			this.cboBackupAdapter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboBackupAdapter.FormattingEnabled = true;
			this.cboBackupAdapter.Name = "cboBackupAdapter";
			this.cboBackupAdapter.ValueMember = "Adapter";
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(235, 237, 239);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnLogs);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCommonSettings);
			this.Controls.Add(this.flowPanel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.statusStrip);
			this.Name = "MainForm";
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
