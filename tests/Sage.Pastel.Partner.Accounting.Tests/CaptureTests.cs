/*
 * Drives the capture window the way a user would, on the example company. Host.Run shows the form
 * on a window thread while each step waits for a form of the given type and acts on it. The tests
 * approve and reject documents, type into a grid cell, add rows, change the settings and open a
 * document's picture. They then check what the capture data layer reads back from the company
 * files. Company builds the folder and its data layer, Window builds the form with its language
 * literals, and each test class deletes its temporary folder when disposed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Sage.PartnerAccounting.Modules;
using Sage.Pastel.Partner.Accounting.SageCapture;
using Xunit;
using static Sage.Pastel.Partner.Accounting.Tests.Host;

namespace Sage.Pastel.Partner.Accounting.Tests
{
    public class CaptureTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a new temp folder, so no two tests share company files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "capture-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// A folder that can't be deleted because a file is still in use is left behind rather than
        /// failing the test.
        /// </summary>
        public void Dispose() { try { Directory.Delete(_folder, true); } catch (IOException) { } }

        internal const int Expense = (int)enmSageCaptureTransactionType.sageCaptureExpense;

        /// <summary>The example's company, with its capture data layer as the host makes it.</summary>
        internal static SageCaptureDAL Company(string folder)
        {
            // The company files are made before the data layer opens the folder.
            global::PartnerAccounting.Capture.MakeCompany(folder);
            var dal = new SageCaptureDAL(folder, string.Empty);
            dal.Literals = global::PartnerAccounting.Program.Literals(global::PartnerAccounting.Capture.DalLiterals, 100);
            return dal;
        }

        /// <summary>The capture window over the expenses, to edit and process.</summary>
        internal static SageCaptureForm Window(SageCaptureDAL dal)
        {
            string[] literals = global::PartnerAccounting.Program.Literals(global::PartnerAccounting.Capture.FormLiterals, 100);
            // Edit-and-process mode over expenses for user 1, whose batch and settings the tests
            // read back.
            return new SageCaptureForm(dal, SageCaptureForm.enmSageCaptureFormMode.modeEditAndProcess, "", Expense, 1, literals);
        }

        private static void Tick(SageCaptureForm form, string reference)
        {
            // Ticks the row with this reference in the grid's bound table and unticks all the
            // others, so the next button acts on that document alone.
            var table = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "grdCapture").DataSource;
            foreach (DataRow r in table.Rows) r["Selected"] = r["Reference"].ToString() == reference;
        }

        [Fact]
        public void Approving_and_rejecting_captured_documents_writes_them_through_013()
        {
            SageCaptureDAL dal = Company(_folder);
            Run(() => Window(dal).ShowDialog(),
                When<SageCaptureForm>(f =>
                {
                    // The example company starts with three pending expenses.
                    Assert.Equal(3, f.vwItemsRowCount());
                    Tick(f, "R1");
                    // Approve acts on the ticked row, R1.
                    Field<BarItem>(f, "btnApprove").PerformClick();
                }),
                When<SageCaptureForm>(f => { Tick(f, "R2"); Field<BarItem>(f, "btnReject").PerformClick(); }),
                When<RejectForm>(f =>
                {
                    // The reject dialog has one combo box, which takes the reason; setting
                    // DialogResult to OK closes it with that reason.
                    f.Controls.OfType<ComboBox>().Single().Text = "Blurred";
                    f.DialogResult = DialogResult.OK;
                }),
                When<SageCaptureForm>(f => { Assert.Equal(1, f.vwItemsRowCount()); f.Close(); }));

            DataTable processed = dal.GetSageCaptureTable(Expense, enmProcessState.Processed);
            // Both documents end up processed, R1 approved with no reason and R2 not approved with
            // "Blurred", while R3 is still pending.
            Assert.Equal(new[] { "R1 True ", "R2 False Blurred" }, processed.Rows.Cast<DataRow>().OrderBy(r => r["Reference"])
                .Select(r => r["Reference"] + " " + r["Approved"] + " " + r["RejectionReason"]));
            Assert.Equal("R3", dal.GetSageCaptureTable(Expense, enmProcessState.Pending).Rows.Cast<DataRow>().Single()["Reference"]);
            // The entry type is looked up from bank account 8400000, so the batch that is read is
            // user 1's cash book batch.
            using (var gl = new Sage.PartnerAccounting.Modules.GeneralLedger(_folder))
                // A cash book batch: the expense line; the bank is the cash book's own account.
                Assert.Equal(new[] { "3000010" }, gl.GetGLBatchTrnLines(1, dal.GetEntryType("8400000", 5)).Rows.Cast<DataRow>().Select(r => r["Account"].ToString()).OrderBy(a => a));
            // Disposed only after every read through it is done.
            dal.Dispose();
        }

        [Fact]
        public void A_description_typed_and_a_box_ticked_in_the_grid_reach_the_approved_document()
        {
            SageCaptureDAL dal = Company(_folder);
            Run(() => Window(dal).ShowDialog(),
                When<SageCaptureForm>(f =>
                {
                    // As the user does: the cell's text box is typed in, Tab goes on to the Selected box, a click ticks it.
                    var grid = Field<DevExpress.XtraGrid.GridControl>(f, "grdCapture");
                    // The grid control holds a DataGridView, and the typed text and the click are
                    // sent to that.
                    DataGridView g = grid.Controls.OfType<DataGridView>().Single();
                    int row = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Reference"].Value.ToString() == "R1").Index;
                    g.Focus();
                    g.CurrentCell = g.Rows[row].Cells["Description"];
                    // Making the cell current may already start edit mode, so BeginEdit is called
                    // only when it hasn't.
                    if (!g.IsCurrentCellInEditMode) g.BeginEdit(true);
                    g.EditingControl.Text = "Taxi to the airport";
                    // Moving to the Selected cell ends the edit, which commits the text to the
                    // bound row.
                    g.CurrentCell = g.Rows[row].Cells["Selected"];
                    // ClickCell sends mouse down, up and click to the centre of the cell.
                    ClickCell(g, g.CurrentCell.ColumnIndex, row);
                    DataRow data = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single(r => r["Reference"].ToString() == "R1");
                    // The text and the tick must both be in the bound DataRow before Approve runs.
                    Assert.Equal((true, "Taxi to the airport"), ((bool)data["Selected"], data["Description"].ToString()));
                    Field<BarItem>(f, "btnApprove").PerformClick();
                }),
                When<SageCaptureForm>(f => f.Close()));

            DataRow approved = dal.GetSageCaptureTable(Expense, enmProcessState.Processed).Rows.Cast<DataRow>().Single();
            Assert.Equal("R1 True Taxi to the airport", approved["Reference"] + " " + approved["Approved"] + " " + approved["Description"]);
            dal.Dispose();
        }

        [Fact]
        public void A_row_added_before_an_approval_is_written_once_with_a_guid_of_its_own()
        {
            SageCaptureDAL dal = Company(_folder);
            Run(() => Window(dal).ShowDialog(),
                When<SageCaptureForm>(f =>
                {
                    // Two blank rows, each with an empty reference.
                    Field<BarItem>(f, "btnAdd").PerformClick();
                    Field<BarItem>(f, "btnAdd").PerformClick();
                    Tick(f, "R1");
                    // Saves the added rows, approves R1 and saves again.
                    Field<BarItem>(f, "btnApprove").PerformClick();
                }),
                When<SageCaptureForm>(f => f.Close()));

            DataRow[] added = dal.GetSageCaptureTable(Expense, enmProcessState.Pending).Rows.Cast<DataRow>().Where(r => r["Reference"].ToString() == "").ToArray();
            Assert.Equal(2, added.Length);
            // Exactly two rows and two distinct GUIDs, neither of them Guid.Empty, so the saves
            // before and after the approval didn't write the added rows twice.
            Assert.Equal(2, added.Select(r => r["GUID"].ToString()).Where(g => g != Guid.Empty.ToString()).Distinct().Count());
            dal.Dispose();
        }
    }

    /// <summary>
    /// Each test gets its own company, made in the constructor and removed with its folder on
    /// dispose.
    /// </summary>
    public class CaptureWindowsTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "capture-" + Guid.NewGuid().ToString("N"));
        private readonly SageCaptureDAL _dal;

        public CaptureWindowsTests()
        {
            // xUnit makes a new instance for each test, so this runs once per test.
            _dal = CaptureTests.Company(_folder);
        }

        /// <summary>
        /// The data layer is disposed before its folder is deleted.
        /// </summary>
        public void Dispose() { _dal.Dispose(); try { Directory.Delete(_folder, true); } catch (IOException) { } }

        private void ShowCaptureForm()
        {
            CaptureTests.Window(_dal).ShowDialog();
        }

        [Fact]
        public void The_settings_window_asks_for_the_reimbursement_account_and_keeps_the_settings()
        {
            Run(ShowCaptureForm,
                When<SageCaptureForm>(f => Field<BarItem>(f, "btnSettings").PerformClick()),
                When<SageCaptureSettingsForm>(f =>
                {
                    // The default entry type shows as Journals.
                    Assert.Equal("Journals", Field<LookUpEdit>(f, "lueEntryTypes").Text);
                    var account = Field<LookUpEdit>(f, "lueAccounts");
                    // Override method 2 needs an account, so OK without one sets the error text
                    // and leaves the window open.
                    Field<RadioButton>(f, "optOverride2").Checked = true;
                    Field<Button>(f, "btnOk").PerformClick();
                    Assert.Equal("Choose the reimbursement account.", account.ErrorText);
                    // Enter gives the editor focus, changes it and then leaves it, so the value
                    // reaches its binding as if it had been typed.
                    Enter(account, () => account.EditValue = "8400000");
                    Field<Button>(f, "btnOk").PerformClick();
                }),
                When<SageCaptureForm>(f => f.Close()));

            // OK saved the settings for user 1: override method 2 with account 8400000.
            DataRow settings = _dal.GetSageCaptureSettingsDataSet(1).Tables["Settings"].Rows[0];
            Assert.Equal("2 8400000", settings["OverrideMethod"] + " " + settings["AccNum"]);
        }

        [Fact]
        public void A_documents_image_opens_in_a_window_of_its_own()
        {
            PictureBox picture = null;
            Run(ShowCaptureForm,
                When<SageCaptureForm>(f =>
                {
                    // A click on the second document's description.
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "vwItems");
                    view.FocusedColumn = view.Columns["Description"];
                    // Row handle 1 is the second document.
                    view.FocusedRowHandle = 1;
                    picture = Field<PictureBox>(f, "picImage");
                    // btnPop opens the focused document's image in its own window.
                    Field<Button>(f, "btnPop").PerformClick();
                }),
                When<ImageForm>(f =>
                {
                    // The window shows the document's picture, which the capture window loads from its file.
                    Assert.EndsWith("receipt2.png", picture.ImageLocation);
                    // The window's title is the image's path, and it shows the same Image object
                    // as the capture window, not a copy.
                    Assert.Equal(picture.ImageLocation, f.Text);
                    Assert.Same(picture.Image, f.pictureBox1.Image);
                    Assert.True(File.Exists(f.Text));
                    f.Close();
                }),
                When<SageCaptureForm>(f => f.Close()));
        }
    }

    internal static class CaptureFormExtensions
    {
        /// <summary>
        /// Counts the data rows the view shows, for example 3 before and 1 after one approval and
        /// one rejection.
        /// </summary>
        public static int vwItemsRowCount(this SageCaptureForm form)
        {
            return Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "vwItems").DataRowCount;
        }
    }
}
