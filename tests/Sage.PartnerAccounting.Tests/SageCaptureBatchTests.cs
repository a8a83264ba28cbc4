/*
 * Exercises the capture data layer and the batch import on a ledger company. The first test takes
 * captured documents through their whole life. Inserted rows read back as pending, and approving
 * or rejecting them through an updated DataTable changes the state reported for each GUID and
 * moves them out of the pending list. Validation marks column errors, deletion makes a GUID
 * unknown, and per-user settings files are built from defaults, written and read again. The second
 * test imports a debit line and a credit line into one user's batch and reads them back through
 * the general ledger module.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sage.PartnerAccounting.Modules;
using Xunit;

namespace Sage.PartnerAccounting.Tests
{
    public class SageCaptureBatchTests
    {
        /// <summary>
        /// Builds one expense document with bank account 8400000, expense account 3000010, amount
        /// 100 and tax 15; only the GUID differs between the rows made.
        /// </summary>
        private static ApprovalRow Row(string guid)
        {
            return new ApprovalRow
            {
                GUID = guid, TrnType = enmSageCaptureTransactionType.sageCaptureExpense, UploadDate = new DateTime(2026, 3, 2), TrnDate = new DateTime(2026, 3, 1),
                SenderEmail = "anna@example.com", BankAccount = new SageCaptureAccount { AccountNumber = "8400000" }, OtherAccount = new SageCaptureAccount { AccountNumber = "3000010" },
                Reference = "R1", Description = "Taxi", TaxType = 1, Amount = 100, TaxAmount = 15, JobCode = "", LocalImageLocation = "a.jpg", RemoteImageLocation = "x/a.jpg"
            };
        }

        [Fact]
        public void ApprovalRowsVerbStateValidationAndSettings()
        {
            using (Company c = GeneralLedgerTests.MakeLedger())
            {
                SageCaptureDAL dal = new SageCaptureDAL(c.Path, "");
                // The ledger's tax type 1 is 15%.
                Assert.Equal(1, dal.FirstTaxType(15));
                string g1 = Guid.NewGuid().ToString(), g2 = Guid.NewGuid().ToString();
                // Insert returns 0 when the row is written.
                Assert.Equal(0, dal.InsertApprovalRow(Row(g1)));
                Assert.Equal(0, dal.InsertApprovalRow(Row(g2)));
                string notes;
                // A freshly inserted document reports Accepted; an unknown GUID reports Unknown
                // rather than failing.
                Assert.Equal(VerbState.Accepted, dal.GetVerbState(g1, out notes));
                Assert.Equal(VerbState.Unknown, dal.GetVerbState("none", out notes));

                int expense = (int)enmSageCaptureTransactionType.sageCaptureExpense;
                // The table is filtered by transaction type and process state; both inserted
                // expenses are still pending.
                DataTable pending = dal.GetSageCaptureTable(expense, enmProcessState.Pending);
                Assert.Equal(2, pending.Rows.Count);
                // For an expense the credit side is the bank, given as a general ledger ("G")
                // account.
                Assert.Equal("G", pending.Rows[0]["GDCCredit"]);
                Assert.Equal("8400000", pending.Rows[0]["AccountCredit"]);

                // Approving one row and rejecting the other with a reason.
                DataRow r1 = pending.Select("GUID = '" + g1 + "'")[0], r2 = pending.Select("GUID = '" + g2 + "'")[0];
                // Approval is a flag on the row and rejection is a status with a reason; neither
                // reaches the file until UpdateSageCaptureTable runs.
                r1["Approved"] = true;
                r2["Status"] = (int)enmSageCaptureStatus.InError;
                r2["RejectionReason"] = "Blurred";
                dal.UpdateSageCaptureTable(pending);
                // After the update the approved row reads Completed and the rejected one Failed,
                // with its reason returned through notes.
                Assert.Equal(VerbState.Completed, dal.GetVerbState(g1, out notes));
                Assert.Equal(VerbState.Failed, dal.GetVerbState(g2, out notes));
                Assert.Equal("Blurred", notes);
                // Neither row is pending now, but only one of them, the approved row, is listed as
                // processed.
                Assert.Empty(dal.GetSageCaptureTable(expense, enmProcessState.Pending).Rows);
                Assert.Single(dal.GetSageCaptureTable(expense, enmProcessState.Processed).Rows);

                // The entry type is still 0 and the job code P9 is unknown.
                DataRow row = dal.GetSageCaptureTable(expense, enmProcessState.Processed).Rows[0];
                row["JobCode"] = "P9";
                // The error count is passed by ref and added to: the entry type still 0 and the
                // unknown job code make 2.
                int errors = 0;
                dal.ValidateSageCaptureRow(row, ref errors, enmErrorType.TaskPane, new List<string>());
                Assert.Equal(2, errors);
                // Messages come from the language literals (none loaded here), so only the job code's shows its code.
                Assert.Contains("P9", row.GetColumnError("JobCode"));
                Assert.Equal(1, dal.GetEntryType("8400000", 9));

                // Deleting by the row's Id removes the document, so its GUID reads as Unknown
                // again.
                Assert.True(dal.DeleteRow((int)row["Id"]));
                Assert.Equal(VerbState.Unknown, dal.GetVerbState(g1, out notes));

                // Settings: a default file is made from the ledger, then written and read back per user.
                DataSet settings = dal.GetSageCaptureSettingsDataSet(0);
                // User 0 has no settings file, so the defaults are built from the ledger, with
                // entry type 5.
                Assert.Equal(5, Convert.ToInt32(settings.Tables["Settings"].Rows[0]["EntryType"]));
                settings.Tables["Settings"].Rows[0]["AccNum"] = "8400000";
                // Writing under user 3 makes that user's own file, which the next read returns.
                dal.WriteSageCaptureSettings(settings, 3);
                Assert.Equal("8400000", dal.GetSageCaptureSettingsDataSet(3).Tables["Settings"].Rows[0]["AccNum"]);
                // Defaults made for a user without a file leave the default user's saved settings alone.
                dal.WriteSageCaptureSettings(settings, dal.DefaultUserId);
                // User 4 has no file and gets fresh defaults with an empty account, while the
                // default user's file still holds 8400000.
                Assert.Equal("", dal.GetSageCaptureSettingsDataSet(4).Tables["Settings"].Rows[0]["AccNum"]);
                Assert.Equal("8400000", dal.GetSageCaptureSettingsDataSet(dal.DefaultUserId).Tables["Settings"].Rows[0]["AccNum"]);
            }
        }

        [Fact]
        public void BatchImportAddsLinesToTheUsersBatchFile()
        {
            using (Company c = GeneralLedgerTests.MakeLedger())
            {
                Batch batch = new Batch(c.Path, "");
                // A general ledger debit of 100 plus 15 tax for user 2, entry type 5, period 3.
                batch.Import(new Batch.BatchRow { AccountType = Batch.BatchRow.enmAccType.enmAccTypeGL, DrCr = Batch.BatchRow.enmDrCr.enmDrCrDR, AccountNumber = "3000010", Amount = 100, TaxAmount = 15, EntryType = 5, UserId = 2, Period = 3, TrnDate = new DateTime(2026, 3, 1), Reference = "R1", Description = "Taxi", TaxType = 1 });
                // A customer credit of 115 for the same user and entry type, so both lines land in
                // the same batch.
                batch.Import(new Batch.BatchRow { AccountType = Batch.BatchRow.enmAccType.enmAccTypeDebtors, DrCr = Batch.BatchRow.enmDrCr.enmDrCrCR, AccountNumber = "C001", Amount = 115, EntryType = 5, UserId = 2, Period = 3, TrnDate = new DateTime(2026, 3, 1), Reference = "R1", Description = "Taxi" });

                using (GeneralLedger gl = new GeneralLedger(c.Path))
                {
                    // Lines are read back by user 2 and entry type 5, numbered 1 and 2 in import
                    // order, with account types G for ledger and D for customers.
                    DataTable lines = gl.GetGLBatchTrnLines(2, 5);
                    Assert.Equal(new object[] { (short)1, "G", "3000010", 100.0, 15.0 }, new[] { "LineNum", "GDC", "Account", "Amount", "TaxAmount" }.Select(n => lines.Rows[0][n]));
                    // The record's last field is read too (the import leaves it empty).
                    Assert.Equal("", lines.Rows[0]["RoundFunny"]);
                    // Credits go in as negative amounts.
                    Assert.Equal(new object[] { (short)2, "D", "C001", -115.0 }, new[] { "LineNum", "GDC", "Account", "Amount" }.Select(n => lines.Rows[1][n]));
                }
            }
        }
    }
}
