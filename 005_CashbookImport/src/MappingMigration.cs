/*
 * Shows one row per historic mapping source format, with its record count, loaded from the
 * MappingMigration table. The user picks a cashbook for each row. On Save, the chosen cashbook is
 * written back per source. Load binds the cashbook lookup and fills the table, and FormClosing
 * either applies the choices or confirms a cancel. Util must be assigned before the form loads,
 * because Load reads its cashbook list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CashbookImport
{
    public partial class MappingMigration : Controls.BaseForm
    {
        #region Private member variables

        #endregion

        #region Properties

        internal DataRow FocusedRow { get; set; }

        #endregion

        #region Constructors

        public MappingMigration()
        {
            InitializeComponent();
            Icon = ImportUtil.AppIcon;
            ShowIcon = false;
        }

        #endregion

        #region User Defined Methods

        public ImportUtil Util { get; set; }

        internal bool WarnOnCancel { get; set; }

        #endregion

        #region Events

        private void MappingMigration_Load(object sender, EventArgs e)
        {
            // The lookup keys on ID and displays Code, so each CashbookID cell shows the
            // cashbook's code rather than its number.
            repositoryCashbookLookup.DataSource = Util.Cashbooks;
            mappingMigrationTableAdapter.Fill(statementDataSet.MappingMigration);

            // With no rows, Save is disabled, so the dialog can only be dismissed through Cancel.
            if (statementDataSet.MappingMigration.Rows.Count == 0)
            {
                lblInstruction.Text = "There are no historic mappings to convert.";
                btnOK.Enabled = false;
            }
        }

        private void MappingMigration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving runs during closing rather than on a button click, so a failed update can set
            // e.Cancel and keep the form open with the user's choices still visible.
            if (DialogResult == DialogResult.OK)
            {
                try
                {
                    foreach (StatementDataSet.MappingMigrationRow row in statementDataSet.MappingMigration)
                    {
                        // Rows whose CashbookID is zero or less are skipped, so formats left
                        // unassigned are not written.
                        if (row.CashbookID > 0)
                            mappingMigrationTableAdapter.UpdateCashbook(row.CashbookID, row.Source);
                    }
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                if (DialogResult == DialogResult.Cancel)
                {
                    // The confirmation appears only when WarnOnCancel is set; answering No cancels
                    // the close.
                    if (WarnOnCancel)
                    {
                        if (MessageBox.Show("Please note: it is highly advisable to re-assign historic mappings before importing any statements to avoid incorrect automatic allocations.  Are you sure you wish to cancel?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            e.Cancel = true;
                    }
                }
        }

        private string getLetDescription(string letFileName)
        {
            // The lowercase comparison makes matching case-insensitive, so "LET00003.DAT" hits the
            // same case as "let00003.dat".
            switch (letFileName.ToLower())
            {
                case "let00001.dat": return "ABSA Internet Banking";
                case "let00002.dat": return "ABSA Cashfocus";
                case "let00003.dat": return "FNB Personal Banking";
                case "let00004.dat": return "FNB Business Banking";
                case "let00005.dat": return "Investec";
                case "let00006.dat": return "Nedbank";
                case "let00007.dat": return "Nedinform";
                case "let00008.dat": return "Standard Bank";
                case "let00009.dat": return "Standard Bank - Cats";
                case "let00010.dat": return "Mercantile Bank";
                case "let00011.dat": return "Bank of Athens";
                case "let00012.dat": return "CSV (Bank Manager) format";
                case "let00013.dat": return "Rand Merchant Bank";
            }
            return string.Format("Unknown ({0})", letFileName);
        }

        #endregion

        private void repositoryFormatEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Only the shown text changes; the cell value stays the file name that UpdateCashbook
            // receives as Source.
            e.DisplayText = getLetDescription(Convert.ToString(e.Value));
        }
    }
}
