namespace TalvaLio.TestAdapter.Configuration
{
  partial class ConfigureForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureForm));
      this.lstDataSources = new System.Windows.Forms.ListView();
      this.colName = new System.Windows.Forms.ColumnHeader();
      this.colPath = new System.Windows.Forms.ColumnHeader();
      this.colDataExchange = new System.Windows.Forms.ColumnHeader();
      this.colBackup = new System.Windows.Forms.ColumnHeader();
      this.colStatus = new System.Windows.Forms.ColumnHeader();
      this.colLastRun = new System.Windows.Forms.ColumnHeader();
      this.colSuccess = new System.Windows.Forms.ColumnHeader();
      this.label1 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnSave = new System.Windows.Forms.Button();
      this.timerRefresh = new System.Windows.Forms.Timer(this.components);
      this.btnDisconnect = new System.Windows.Forms.Button();
      this.btnEdit = new System.Windows.Forms.Button();
      this.btnListBackups = new System.Windows.Forms.Button();
      this.btnUploadFiles = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lstDataSources
      // 
      this.lstDataSources.Activation = System.Windows.Forms.ItemActivation.OneClick;
      resources.ApplyResources(this.lstDataSources, "lstDataSources");
      this.lstDataSources.BackColor = System.Drawing.SystemColors.Window;
      this.lstDataSources.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lstDataSources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colPath,
            this.colDataExchange,
            this.colBackup,
            this.colStatus,
            this.colLastRun,
            this.colSuccess});
      this.lstDataSources.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(64)))), ((int)(((byte)(74)))));
      this.lstDataSources.FullRowSelect = true;
      this.lstDataSources.HideSelection = false;
      this.lstDataSources.MultiSelect = false;
      this.lstDataSources.Name = "lstDataSources";
      this.lstDataSources.UseCompatibleStateImageBehavior = false;
      this.lstDataSources.View = System.Windows.Forms.View.Details;
      this.lstDataSources.SelectedIndexChanged += new System.EventHandler(this.lstDataSources_SelectedIndexChanged);
      // 
      // colName
      // 
      resources.ApplyResources(this.colName, "colName");
      // 
      // colPath
      // 
      resources.ApplyResources(this.colPath, "colPath");
      // 
      // colDataExchange
      // 
      resources.ApplyResources(this.colDataExchange, "colDataExchange");
      // 
      // colBackup
      // 
      resources.ApplyResources(this.colBackup, "colBackup");
      // 
      // colStatus
      // 
      resources.ApplyResources(this.colStatus, "colStatus");
      // 
      // colLastRun
      // 
      resources.ApplyResources(this.colLastRun, "colLastRun");
      // 
      // colSuccess
      // 
      resources.ApplyResources(this.colSuccess, "colSuccess");
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.BackColor = System.Drawing.Color.Transparent;
      this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(64)))), ((int)(((byte)(74)))));
      this.label3.Name = "label3";
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(66)))), ((int)(((byte)(79)))));
      resources.ApplyResources(this.label2, "label2");
      this.label2.ForeColor = System.Drawing.Color.White;
      this.label2.Name = "label2";
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(66)))), ((int)(((byte)(79)))));
      this.btnClose.FlatAppearance.BorderSize = 0;
      this.btnClose.ForeColor = System.Drawing.Color.White;
      this.btnClose.Image = global::TalvaLio.TestAdapter.Configuration.Properties.Resources.ico_cancel_24x24_white;
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = false;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnSave
      // 
      resources.ApplyResources(this.btnSave, "btnSave");
      this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(66)))), ((int)(((byte)(79)))));
      this.btnSave.FlatAppearance.BorderSize = 0;
      this.btnSave.ForeColor = System.Drawing.Color.White;
      this.btnSave.Image = global::TalvaLio.TestAdapter.Configuration.Properties.Resources.ico_ok_24x24_white;
      this.btnSave.Name = "btnSave";
      this.btnSave.UseVisualStyleBackColor = false;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // timerRefresh
      // 
      this.timerRefresh.Interval = 1000;
      this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
      // 
      // btnDisconnect
      // 
      resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
      this.btnDisconnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(66)))), ((int)(((byte)(79)))));
      this.btnDisconnect.FlatAppearance.BorderSize = 0;
      this.btnDisconnect.ForeColor = System.Drawing.Color.White;
      this.btnDisconnect.Image = global::TalvaLio.TestAdapter.Configuration.Properties.Resources.ico_delete_24x24_white;
      this.btnDisconnect.Name = "btnDisconnect";
      this.btnDisconnect.UseVisualStyleBackColor = false;
      this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
      // 
      // btnEdit
      // 
      resources.ApplyResources(this.btnEdit, "btnEdit");
      this.btnEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(66)))), ((int)(((byte)(79)))));
      this.btnEdit.FlatAppearance.BorderSize = 0;
      this.btnEdit.ForeColor = System.Drawing.Color.White;
      this.btnEdit.Image = global::TalvaLio.TestAdapter.Configuration.Properties.Resources.ico_edit_24x24_white;
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.UseVisualStyleBackColor = false;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnListBackups
      // 
      resources.ApplyResources(this.btnListBackups, "btnListBackups");
      this.btnListBackups.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(66)))), ((int)(((byte)(79)))));
      this.btnListBackups.FlatAppearance.BorderSize = 0;
      this.btnListBackups.ForeColor = System.Drawing.Color.White;
      this.btnListBackups.Image = global::TalvaLio.TestAdapter.Configuration.Properties.Resources.ico_folder_24x24_blue;
      this.btnListBackups.Name = "btnListBackups";
      this.btnListBackups.UseVisualStyleBackColor = false;
      this.btnListBackups.Click += new System.EventHandler(this.btnListBackups_Click);
      // 
      // btnUploadFiles
      // 
      resources.ApplyResources(this.btnUploadFiles, "btnUploadFiles");
      this.btnUploadFiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(66)))), ((int)(((byte)(79)))));
      this.btnUploadFiles.FlatAppearance.BorderSize = 0;
      this.btnUploadFiles.ForeColor = System.Drawing.Color.White;
      this.btnUploadFiles.Image = global::TalvaLio.TestAdapter.Configuration.Properties.Resources.ico_add_24x24_white;
      this.btnUploadFiles.Name = "btnUploadFiles";
      this.btnUploadFiles.UseVisualStyleBackColor = false;
      this.btnUploadFiles.Click += new System.EventHandler(this.btnUploadFiles_Click);
      // 
      // ConfigureForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(237)))), ((int)(((byte)(239)))));
      this.Controls.Add(this.btnUploadFiles);
      this.Controls.Add(this.btnListBackups);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.btnEdit);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.btnDisconnect);
      this.Controls.Add(this.lstDataSources);
      this.Controls.Add(this.label2);
      this.Name = "ConfigureForm";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ListView lstDataSources;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.ColumnHeader colPath;
    private System.Windows.Forms.ColumnHeader colName;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ColumnHeader colStatus;
    private System.Windows.Forms.ColumnHeader colLastRun;
    private System.Windows.Forms.Timer timerRefresh;
    private System.Windows.Forms.ColumnHeader colSuccess;
    private System.Windows.Forms.ColumnHeader colDataExchange;
    private System.Windows.Forms.ColumnHeader colBackup;
    private System.Windows.Forms.Button btnDisconnect;
    private System.Windows.Forms.Button btnEdit;
    private System.Windows.Forms.Button btnListBackups;
    private System.Windows.Forms.Button btnUploadFiles;
  }
}
