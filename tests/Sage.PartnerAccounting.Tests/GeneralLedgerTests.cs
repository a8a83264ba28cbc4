/*
 * Tests the general ledger module on a company folder seeded by MakeLedger with ledger parameters,
 * financial categories, three accounts and one tax rate. The tests check account, category,
 * period, cash book and tax lookups; the recent cash book transactions of an account; batch lines
 * kept per user; reading a whole account file into a DataTable and writing back only its edits;
 * and a failed update leaving no last-edit stamp. Each test creates its own ledger and disposes
 * it, which deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.GeneralLedger;
using Sage.PartnerAccounting.Modules;
using Xunit;

namespace Sage.PartnerAccounting.Tests
{
    public class GeneralLedgerTests
    {
        /// <summary>A ledger for 2026 in 12 monthly periods (2025 last year), entry types 1 Receipts (cash book 1,
        /// bank 8400000), 2 Payments, 5 Journals (G/L), tax type 1 Standard 15%, and three accounts.</summary>
        public static Company MakeLedger()
        {
            Company c = new Company();
            // The parameter record is built as one list of field and value pairs and inserted in a
            // single Add call.
            var parm = new List<object> { GParmT_Fields.NumberPeriods_01, 12, GParmT_Fields.VERSION, (short)1234 };
            // Thirteen period slots are filled though the ledger has 12 periods; slot 13 runs
            // through January 2027 this year and January 2026 last year. For p = 3 the slot runs
            // from 1 to 31 March 2026, and last year from 1 to 31 March 2025.
            for (int p = 1; p <= 13; p++)
            {
                DateTime start = new DateTime(2026, 1, 1).AddMonths(p - 1);
                parm.AddRange(new object[] { Field("PerSDateThis_", p), start, Field("PerEDateThis_", p), start.AddMonths(1).AddDays(-1),
                    Field("PerSDateLast_", p), start.AddYears(-1), Field("PerEDateLast_", p), start.AddYears(-1).AddMonths(1).AddDays(-1), Field("PerDescThis_", p), start.ToString("MMM") });
            }
            parm.AddRange(new object[] { GParmT_Fields.TypeDesc_01, "Receipts", GParmT_Fields.TypeDrCr_01, "D", GParmT_Fields.TypeDesc_02, "Payments", GParmT_Fields.TypeDrCr_02, "C",
                GParmT_Fields.TypeDesc_05, "Journals", GParmT_Fields.AllowGDC_05, "1", GParmT_Fields.CBFirstEntryType_01, 1, GParmT_Fields.CBBank_01, "8400000" });
            c.Add<GParmT>(parm.ToArray());
            c.Add<FinCodeFileT>(1, 60, 2, "Bank");
            c.Add<FinCodeFileT>(1, 105, 2, "Expenses");
            // One handle writes all three accounts and is closed after them. The Expenses main
            // account gets one sub-account count, which makes it not postable.
            AccountT accounts = c.Open<AccountT>();
            ModuleHelper.Insert(new LedgerMasterT { Code = "8400000", Description = "Bank", FinancialCategory = 60 }, accounts);
            ModuleHelper.Insert(new LedgerMasterT { Code = "3000000", Description = "Expenses", FinancialCategory = 105, NumberSubAccs = 1 }, accounts);
            ModuleHelper.Insert(new LedgerMasterT { Code = "3000010", Description = "Travel", FinancialCategory = 105 }, accounts);
            accounts.CLOSE_();
            c.Add<TParmTaxBoxDescT>(TParmTaxBoxDescT_Fields.TaxDesc_01, "Standard");
            c.Add<TParmT>(TParmT_Fields.TaxPercent_01, 15.0, TParmT_Fields.TaxSDate_01, new DateTime(2020, 1, 1), TParmT_Fields.TaxEDate_01, new DateTime(2030, 12, 31));
            return c;
        }

        private static GParmT_Fields Field(string stem, int n)
        {
            // Builds the enum name from a stem and a two-digit number, for example "PerSDateThis_"
            // and 3 give PerSDateThis_03; a name with no such member makes Enum.Parse throw.
            return (GParmT_Fields)Enum.Parse(typeof(GParmT_Fields), stem + n.ToString("00"));
        }

        [Fact]
        public void AccountsCategoriesPeriodsCashBooksAndTaxTypes()
        {
            using (Company c = MakeLedger())
            using (GeneralLedger gl = new GeneralLedger(c.Path))
            {
                Assert.Equal(3, gl.GetAccountsList().Count);
                // Categories come back as 60 then 105, the codes seeded above.
                Assert.Equal(new[] { 60, 105 }, gl.GetFinancialCatogoriesList().Select(x => x.Code));
                // A main account with sub-accounts is not postable.
                var expenses = gl.GetAccountSummaryList(GeneralLedger.enmFinancialCategory.Assets_105, GeneralLedger.enmPostability.Postable);
                // Category 105 holds both Expenses accounts, but only the sub-account 3000010 is
                // postable; the summary shows the category by its description.
                Assert.Equal(new[] { "3000010" }, expenses.Select(x => x.Code));
                Assert.Equal("Expenses", expenses[0].FinancialCategory);
                Assert.Equal("Travel", gl.GetAccount("3000010").Description);

                bool thisYear;
                // 15 March 2026 falls in this year's period 3.
                Assert.Equal(3, gl.PeriodFromDate(new DateTime(2026, 3, 15), out thisYear));
                Assert.True(thisYear);
                // 1 December 2025 falls in last year's period 12, which runs from 1 to 31 December
                // 2025, so thisYear is false.
                Assert.Equal(12, gl.PeriodFromDate(new DateTime(2025, 12, 1), out thisYear));
                Assert.False(thisYear);
                // A date beyond both years' periods gives 0.
                Assert.Equal(0, gl.PeriodFromDate(new DateTime(2028, 1, 1), out thisYear));

                CashbookT cb = gl.GetCashbooksList().Single();
                Assert.Equal(new object[] { 1, 1, "8400000", "Bank" }, new object[] { cb.CBNumber, cb.EntryType, cb.Account, cb.Description });
                // Entry type 2 (Payments) is also expected to map to cash book 1.
                Assert.Equal(1, gl.GetCashbookNumber(2));

                TaxTypeT tax = gl.GetTaxTypeList().Single();
                Assert.Equal(new object[] { 1, "Standard", 15.0 }, new object[] { tax.Code, tax.Description, tax.Percentage });
            }
        }

        [Fact]
        public void RecentCashbookTransactionsOfAnAccountNewestFirst()
        {
            using (Company c = MakeLedger())
            {
                TrnT trn = c.Open<TrnT>();
                // Five transactions in period 2: C001 receipts on the 10th, 20th and 5th of
                // February, a C002 receipt on the 25th, and a C001 journal (entry type 5) on the
                // 22nd.
                foreach (var t in new[] { Tuple.Create("C001", 10, "R1", 1), Tuple.Create("C001", 20, "R2", 1), Tuple.Create("C001", 5, "R0", 1), Tuple.Create("C002", 25, "R3", 1), Tuple.Create("C001", 22, "J1", 5) })
                    ModuleHelper.Insert(new LedgerTransactionsT { GDC = "D", AccNumber = t.Item1, EntryType = t.Item4, Period = 2, Date = new DateTime(2026, 2, t.Item2), Reference = t.Item3, DiscFlag = "N", Amount = 100 }, trn);
                trn.CLOSE_();
                using (GeneralLedger gl = new GeneralLedger(c.Path))
                {
                    var list = gl.GetRecentCashbookTransactionList(GeneralLedger.enmGDCIndicator.C, "C001", new DateTime(2026, 2, 8), 5, "D");
                    // R0 is before 8 February, R3 belongs to C002 and J1 is a journal, so only R2
                    // (20 February) and R1 (10 February) are left, newest first.
                    Assert.Equal(new[] { "R2", "R1" }, list.Select(x => x.Reference));
                }
            }
        }

        [Fact]
        public void BatchLinesAreNumberedAndReadBack()
        {
            using (Company c = MakeLedger())
            using (GeneralLedger gl = new GeneralLedger(c.Path))
            {
                gl.InstallPath = c.Path;
                // An empty ACCBTN.DB is created in the company folder before any batch line is
                // inserted.
                File.WriteAllText(Path.Combine(c.Path, "ACCBTN.DB"), "");
                // The two lines of user 1, entry type 5, are expected to be numbered 1 and 2 in
                // insert order.
                Assert.Equal(0, gl.InsertBatchTrn(new GLBatchTrnT { UserID = 1, EntryType = 5, GDC = "G", Account = "3000010", Amount = 100, Date = new DateTime(2026, 2, 1) }));
                Assert.Equal(0, gl.InsertBatchTrn(new GLBatchTrnT { UserID = 1, EntryType = 5, GDC = "G", Account = "8400000", Amount = -100, Date = new DateTime(2026, 2, 1) }));
                // A line that sums to nothing is not written.
                Assert.Equal(-100, gl.InsertBatchTrn(new GLBatchTrnT { UserID = 1, EntryType = 5, GDC = "G", Account = "8400000" }));

                Assert.Equal(2, gl.GetGLBatchTrnLines(1, 5).Rows.Count);
                GLBatchTrnT line = gl.GetGLBatchTrnLine(1, 5, 2);
                Assert.Equal("8400000", line.Account);
                Assert.Null(gl.GetGLBatchTrnLine(1, 5, 3));

                // Insert goes to the batch file of the line's own user, not the one used last.
                gl.CreateEmptyBatchFile(5, 2);
                Assert.Equal(0, gl.Insert(new GLBatchTrnT { UserID = 2, EntryType = 5, LineNum = 1, GDC = "G", Account = "3000010", Amount = 50, Date = new DateTime(2026, 2, 1) }));
                Assert.Equal(1, gl.GetGLBatchTrnLines(2, 5).Rows.Count);
                // User 1's file still holds its two lines after user 2's insert.
                Assert.Equal(2, gl.GetGLBatchTrnLines(1, 5).Rows.Count);
            }
        }

        [Fact]
        public void AccountTableIsReadThenOnlyItsEditsAreWrittenBack()
        {
            using (Company c = MakeLedger())
            {
                AccountT accounts = c.Open<AccountT>();
                accounts.CLOSE_();
                // The table is read through a handle that was closed first, and the handle is left
                // closed afterwards.
                DataTable table = ModuleHelper.GetDataTable<LedgerMasterT>(accounts);
                Assert.False(accounts.IsOpen);
                // Nothing changed yet; then one account is edited and another deleted from the table only.
                Assert.Equal(0, ModuleHelper.Update(table, accounts));
                table.Rows[0]["Description"] = "Costs";
                table.Rows[1].Delete();
                // The result keeps three accounts, so the row deleted from the table stays in the
                // file; only row 0's new description is written. Row 0 is Expenses, the first
                // account by code (3000000, 3000010, 8400000).
                Assert.Equal(0, ModuleHelper.Update(table, accounts));
                Assert.Equal(new[] { "Costs", "Travel", "Bank" }, ModuleHelper.GetList<LedgerMasterT>(accounts).Select(x => x.Description));
            }
        }

        [Fact]
        public void FailedUpdateIsReportedAndNotStamped()
        {
            using (Company c = MakeLedger())
            {
                // Account 8400000 is found, but writing it under the code 3000010, which another account has, fails.
                MethodInfo update = typeof(ModuleHelper).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Static);
                object[] args = { new LedgerMasterT { Code = "3000010", Description = "Bank" }, c.Open<AccountT>(), 0, "8400000", new Parameters(c.Path), Parameters.enmLinkTypes.ltGeneralLedger, "8400000" };
                // The record found by key 8400000 is written with the code 3000010, which another
                // account already has, and 5 is the status returned.
                Assert.Equal(5, update.Invoke(null, args));
                // The failed write sets no last-edit stamp, whereas the customer tests show that a
                // successful update sets one.
                Assert.Null(new Parameters(c.Path).GetLastEditRecord(Parameters.enmLinkTypes.ltGeneralLedger, "8400000"));
            }
        }
    }
}
