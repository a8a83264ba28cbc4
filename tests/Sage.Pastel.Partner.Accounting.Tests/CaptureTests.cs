using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Sage.PartnerAccounting.Modules;
using Sage.Pastel.Partner.Accounting.SageCapture;
using Xunit;
using static Sage.Pastel.Partner.Accounting.Tests.Host;

namespace Sage.Pastel.Partner.Accounting.Tests
{
    public class CaptureTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "capture-" + Guid.NewGuid().ToString("N"));

        public void Dispose() { try { Directory.Delete(_folder, true); } catch (IOException) { } }

        private static void Tick(SageCaptureForm form, string reference)
        {
            var table = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "grdCapture").DataSource;
            foreach (DataRow r in table.Rows) r["Selected"] = r["Reference"].ToString() == reference;
        }

        [Fact]
        public void Approving_and_rejecting_captured_documents_writes_them_through_013()
        {
            global::PartnerAccounting.Capture.MakeCompany(_folder);
            var dal = new SageCaptureDAL(_folder, string.Empty);
            dal.Literals = global::PartnerAccounting.Program.Literals(global::PartnerAccounting.Capture.DalLiterals, 100);
            int expense = (int)enmSageCaptureTransactionType.sageCaptureExpense;
            string[] literals = global::PartnerAccounting.Program.Literals(global::PartnerAccounting.Capture.FormLiterals, 100);
            Run(() => new SageCaptureForm(dal, SageCaptureForm.enmSageCaptureFormMode.modeEditAndProcess, "", expense, 1, literals).ShowDialog(),
                When<SageCaptureForm>(f =>
                {
                    Assert.Equal(3, f.vwItemsRowCount());
                    Tick(f, "R1");
                    Field<BarItem>(f, "btnApprove").PerformClick();
                }),
                When<SageCaptureForm>(f => { Tick(f, "R2"); Field<BarItem>(f, "btnReject").PerformClick(); }),
                When<RejectForm>(f =>
                {
                    f.Controls.OfType<ComboBox>().Single().Text = "Blurred";
                    f.DialogResult = DialogResult.OK;
                }),
                When<SageCaptureForm>(f => { Assert.Equal(1, f.vwItemsRowCount()); f.Close(); }));

            DataTable processed = dal.GetSageCaptureTable(expense, enmProcessState.Processed);
            Assert.Equal(new[] { "R1 True ", "R2 False Blurred" }, processed.Rows.Cast<DataRow>().OrderBy(r => r["Reference"])
                .Select(r => r["Reference"] + " " + r["Approved"] + " " + r["RejectionReason"]));
            Assert.Equal("R3", dal.GetSageCaptureTable(expense, enmProcessState.Pending).Rows.Cast<DataRow>().Single()["Reference"]);
            using (var gl = new Sage.PartnerAccounting.Modules.GeneralLedger(_folder))
                // A cash book batch: the expense line; the bank is the cash book's own account.
                Assert.Equal(new[] { "3000010" }, gl.GetGLBatchTrnLines(1, dal.GetEntryType("8400000", 5)).Rows.Cast<DataRow>().Select(r => r["Account"].ToString()).OrderBy(a => a));
            dal.Dispose();
        }
    }

    internal static class CaptureFormExtensions
    {
        public static int vwItemsRowCount(this SageCaptureForm form)
        {
            return Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "vwItems").DataRowCount;
        }
    }
}
