/*
 * Lets the user pick a statement format and, for file-based formats, a statement file, then checks
 * that choice as the dialog closes. Load restores the last saved format from the Settings table or
 * picks a default, and shows the last import date from Util, which must be set before the form
 * loads. Changing the format turns the file inputs on or off, and the browse button builds its
 * file filter from the format's extensions. On OK, FormClosing checks feed setup or the file and
 * its import history, can cancel or keep the dialog open, and writes the chosen format id back to
 * Settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Quanefen.Pastel.Common.Importing.BankStatements;
using Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds;
using System.Linq;
using System.Diagnostics;
using Microsoft.Win32;
using Sage.Providers.AutoBankFeeds.DataAccess.Cloud;

namespace CashbookImport
{
    public partial class StatementBrowser : Controls.BaseForm
    {
        /// <summary>
        /// Must be assigned before the form is shown, because Load and FormClosing read its GUIDs
        /// and cloud settings with no null checks.
        /// </summary>
        internal ImportUtil Util { get; set; }
        public List<BankStatementFormat> ImportFormats
        {
            // Returns null if DataSource holds anything other than a List of BankStatementFormat.
            get { return cboProvider.DataSource as List<BankStatementFormat>; }
        }
        public BankStatementFormat SelectedFormat
        {
            // Null when no item is selected.
            get { return cboProvider.SelectedItem as BankStatementFormat; }
        }
        public string SelectedFile
        {
            // Returns the text as typed; whether the file exists is checked only in FormClosing.
            get { return txtStatementFile.Text; }
            set { txtStatementFile.Text = value; }
        }
        public StatementBrowser()
        {
            InitializeComponent();

            Icon = ImportUtil.AppIcon;
            ShowIcon = false;

            // Replaces the highlight colour set in InitializeComponent.
            cboProvider.HighlightColor = System.Drawing.Color.FromArgb(167, 217, 254);
            // Starts the combo with an empty list, so ImportFormats returns a list rather than
            // null, and Load has no item to select unless the list is replaced.
            cboProvider.DataSource = new List<BankStatementFormat>();
        }
        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.RestoreDirectory = true;
            BankStatementFormat bsf = cboProvider.SelectedItem as BankStatementFormat;
            // When the format lists extensions, they are joined into one pattern group: "CSV" and
            // "ofx" give the filter "Statements (*.csv;*.ofx)|*.csv;*.ofx". Otherwise all files
            // are offered.
            if (bsf != null && bsf.SupportedFileTypeExtensions.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string ext in bsf.SupportedFileTypeExtensions)
                {
                    if (sb.Length > 0)
                        sb.Append(";");
                    sb.Append("*." + ext.ToLower());
                }
                ofd.Filter = string.Format("Statements ({0})|{0}", sb.ToString());
            }
            else
            {
                ofd.Filter = "All files (*.*)|*.*";
            }
            // Only a confirmed choice overwrites the text box; cancelling keeps the previous path.
            if (ofd.ShowDialog(Owner) == DialogResult.OK)
                txtStatementFile.Text = ofd.FileName;
        }
        private void StatementBrowser_Load(object sender, EventArgs e)
        {
            // ValueMember must be set before LoadSelectedProvider runs, because assigning
            // SelectedValue matches items by their FormatId.
            cboProvider.ValueMember = "FormatId";
            cboProvider.DisplayMember = "Title";

            LoadSelectedProvider();
            // A restored selection wins, and the default applies only when nothing was restored.
            // With no bank-account or client GUID the first format is chosen; otherwise the "(Bank
            // Feeds)" entry is chosen if it is listed, and if it isn't, the combo stays
            // unselected.
            if (cboProvider.Items.Count > 0 && cboProvider.SelectedIndex == -1)
            {
				if (string.IsNullOrEmpty(Util.BankAccountGuid) && string.IsNullOrEmpty(Util.ClientGuid))
                    cboProvider.SelectedIndex = 0;
                else
                {
                    BankStatementFormat bankFeed = (cboProvider.Items.Cast<BankStatementFormat>().Where(x => x.Title == "(Bank Feeds)")).FirstOrDefault();
                    if (bankFeed != null)
                        cboProvider.SelectedItem = bankFeed;
                }
            }
            // Replaces the designer's "(unknown)" placeholder with the date supplied by Util.
            lblLastImport.Text = Util.GetLastImportDateFormatted(true);
        }
        private void LoadSelectedProvider()
        {
            // Fills the dataset through a new adapter, not through the designer's
            // settingsTableAdapter field.
            StatementDataSetTableAdapters.SettingsTableAdapter stadap = new CashbookImport.StatementDataSetTableAdapters.SettingsTableAdapter();
            stadap.Fill(statementDataSet.Settings);
            // Each row with this key is applied in turn, so with duplicates the last one decides.
            // Guid.Parse throws if the stored value isn't a GUID, and a GUID that matches no
            // FormatId leaves no item selected.
            foreach (StatementDataSet.SettingsRow row in statementDataSet.Settings.Where(s => s.Key == "SelectedStatementType"))
                cboProvider.SelectedValue = Guid.Parse(row.Value);
        }
        private void StatementBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Checks run only when closing with OK and a format selected; any other close
                // skips both the checks and the save.
                if (this.DialogResult == DialogResult.OK && cboProvider.SelectedItem != null)
                {
                    BankStatementFormat bsf = (BankStatementFormat)cboProvider.SelectedItem;

                    if (bsf.Title == "(Bank Feeds)")
                    {
                        btnBrowseFile.Enabled = false;
						txtStatementFile.Enabled = false;

                        // Setup counts as missing when there is no cloud setup, or when both
                        // server and settings are null; either one is enough to reach the mode
                        // check. Setting DialogResult to Cancel and returning lets the close go
                        // ahead as a cancel and skips saving the selection.
                        if (Util.CurCloudSetup == null || (Util.CurCloudServer == null && Util.CurCloudSettings == null))
                        {
                            MessageBox.Show("Your Banking Cloud settings have not been set up.", "Banking Cloud", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }

                        bool setupMode = false;
                        var cloudUtil = new CloudUtil(Util.CurCloudSetup, Util.CurCloudServer, Util.CurCloudSettings);
                        // Any setup mode other than ProcessBankAccount is treated as not ready,
                        // including a server or settings object that exists but is only partly
                        // configured.
                        setupMode = cloudUtil.CurSetupMode == CloudUtil.SetupMode.ProcessBankAccount;

                        if(!setupMode)
                        {
                            MessageBox.Show("Your Banking Cloud organisation settings have not been set up.", "Banking Cloud", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }
                    } 
                    else if(bsf.Title == "(Netcash Feeds)")
                    {
						btnBrowseFile.Enabled = false;
						txtStatementFile.Enabled = false;

                        // This feed needs a registered GUID in Util, which is handed to the
                        // format's provider; the cast throws if the provider is of another type.
                        if (string.IsNullOrEmpty(Util.NorsaToGuid))
                        {
                            MessageBox.Show("You are currently not registered for this service.\nPlease contact Pastel Sales on 012 345 6789", "Automatic Netcash Feeds", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }

						((AutoNorsaToFeedsImporter)bsf.Provider).Set(Util.NorsaToGuid);
                    }
                    else
                    {
                        // The file-based entry with this title also needs the registered GUID,
                        // passed to its CSV importer, before the usual file checks run.
                        if (bsf.Title == "Netcash")
                        {
                            //Trying to import CSV via automatic netcash import method
                            if (string.IsNullOrEmpty(Util.NorsaToGuid))
                            {
                                MessageBox.Show("You are currently not registered for this service.\nPlease contact Pastel Sales on 012 345 6789", "Automatic Netcash Feeds", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.DialogResult = DialogResult.Cancel;
                                return;
                            }

                            ((CsvImporter)bsf.Provider).Set(Util.NorsaToGuid);
                        }

                        // A missing or empty path shows a message, puts focus back in the box and
                        // sets e.Cancel, which keeps the dialog open.
                        if (File.Exists(SelectedFile))
                        {
                            FileInfo fi = new FileInfo(SelectedFile);

                            StatementDataSetTableAdapters.ImportHistoryTableAdapter historyAdapter = new CashbookImport.StatementDataSetTableAdapters.ImportHistoryTableAdapter();
                            // History is matched on file name, last write time and batch ID, so
                            // the same file in another folder still counts as imported, while a
                            // copy with a newer write time does not.
                            CashbookImport.StatementDataSet.ImportHistoryDataTable history = historyAdapter.GetFileImported(fi.Name, fi.LastWriteTime, ImportUtil.BatchID);

                            if (history.Rows.Count > 0)
                            {
                                // The last returned row supplies the date shown. Answering No sets
                                // e.Cancel and keeps the dialog open.
                                CashbookImport.StatementDataSet.ImportHistoryRow row = (CashbookImport.StatementDataSet.ImportHistoryRow)history.Rows[history.Rows.Count - 1];
                                if (MessageBox.Show(string.Format("The selected file ({0}, modified {1:g}) was previously handled by the import utility on {2:g}.  Do you still wish to proceed with the import?", fi.Name, fi.LastWriteTime, row.DateTime), "Possible Duplication", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.No)
                                    e.Cancel = true;
                            }
                            Properties.Settings.Default.StatementFormat = new Guid();
                        }
                        else
                        {
                            // Empty text gives "Please select a file."; any other text gives
                            // "Please select a valid file."
                            MessageBox.Show(string.Format("Please select a {0}file.", txtStatementFile.Text.Length == 0 ? string.Empty : "valid "), "Invalid File Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtStatementFile.Focus();
                            e.Cancel = true;
                        }
                    }

                    // Runs whenever the feed checks above passed, including when e.Cancel was set,
                    // so the format is stored even if the dialog stays open. SelectedValue is the
                    // FormatId, stored as text for LoadSelectedProvider to parse back into a Guid.
                    this.SaveSelectedProvider(cboProvider.SelectedValue.ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void SaveSelectedProvider(string provider)
        {
            VistaDB.Provider.VistaDBCommand cmd = new VistaDB.Provider.VistaDBCommand();
            cmd.Connection = settingsTableAdapter.Connection;
            // The UPDATE only changes an existing row with this key and never inserts one, so if
            // that row is missing, nothing is stored.
            cmd.CommandText = "Update Settings set [Value] = @val where [Key] = 'SelectedStatementType'";
            cmd.Parameters.AddWithValue("@val", provider);

            // Uses the designer adapter's connection, opening it just for this one statement and
            // closing it afterwards.
            cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
        }

        private void lnkWalkthrough_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var file = ImportUtil.WalkthrougPath;

			if (File.Exists(file))
            {
                var info = FileVersionInfo.GetVersionInfo(file);

                // A file whose version-info description matches the installer downloader's counts
                // as not installed, so the installer prompt runs instead of opening the file.
                if (info.FileDescription == "BM Walkthrough Intaller (Download)")
                    RunWalkthroughInstaller();
                else
                    Process.Start(file);
        	}

            else
                RunWalkthroughInstaller();
        }

        void RunWalkthroughInstaller()
        {
            var message = "The Bank Manager Walkthrough appears not to be installed.\r\nTo install the Bank Manager Walkthrough, the installation can be downloaded or ran from the DVD.\r\n\r\nWould you like to download and install it now?";
	        var exe =  Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Sage", "Bank Manager Walkthrough", "BMWalkthroughSetup.exe");

            var onError = "One or more Bank Manager Walkthrough files is missing. Please reinstall Pastel.";

            // If the setup program is missing, an error is shown and nothing runs; otherwise the
            // user must answer Yes before it is started.
            if (!File.Exists(exe))
            {
                MessageBox.Show(onError, "Pastel Bank Manager",  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var result = MessageBox.Show(message, "Pastel Bank Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
                Process.Start(exe);          
        }

        private void cboProvider_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;

            if (cmb.SelectedItem != null)
            {
                BankStatementFormat bsf = (BankStatementFormat)cmb.SelectedItem;

                // Both feed entries disable the file label, box and browse button, and any other
                // selection enables them again. Clearing the selection leaves them as they were.
                if (bsf.Title == "(Bank Feeds)" || bsf.Title == "(Netcash Feeds)")
                {
                    btnBrowseFile.Enabled = false;
                    txtStatementFile.Enabled = false;
                    label2.Enabled = false;                
                }
                else
                {
                    btnBrowseFile.Enabled = true;
                    txtStatementFile.Enabled = true;
                    label2.Enabled = true;
                }
            }            
        }
        private void OpenDownloadManager()
        {
            // Stays true unless a registry Path value was found and launched. The second app-path
            // key is tried only when the first key is absent, not when that key exists without a
            // Path, and if neither gives a path an exception is thrown.
            bool failedToFindKey = true;

            try
            {
				using (RegistryKey pastelKey = Registry.LocalMachine.OpenSubKey(string.Format(@"Software\Microsoft\Windows\CurrentVersion\App Paths\PartnerV{0}.exe", 18)))
				{
                    if (pastelKey != null)
                    {
                        Object pastelPath = pastelKey.GetValue("Path");
                        if (pastelPath != null)
                        {
                            failedToFindKey = false;
                            // The folder is joined by plain string concatenation, so the stored
                            // Path must end with a separator.
                            Process.Start((pastelPath as string) + "Custom\\DownloadManager\\DownloadManager.exe");
                        }
                    }
                    else
                    {
                        using (RegistryKey xpressKey = Registry.LocalMachine.OpenSubKey(string.Format(@"Software\Microsoft\Windows\CurrentVersion\App Paths\XpressV{0}.exe", 18)))
                        {
                            if (xpressKey != null)
                            {
                                Object xpressPath = xpressKey.GetValue("Path");
                                if (xpressPath != null)
                                {
                                    failedToFindKey = false;
                                    Process.Start((xpressPath as string) + "Custom\\DownloadManager\\DownloadManager.exe");
                                }
                            }
                        }
                    }
                }

                if (failedToFindKey)
                    throw new Exception("Keys not found");
            }
            catch (Exception)
            {               
                throw;
            }
        }
    }
}
