/*
 * Checks three modules that read a fresh company folder. They are the parameter store, with its
 * general records and per-account last-edit stamps, the project module's cost code list, and the
 * code lists that turn ledger accounts and tax types into pick-list entries. Each test writes its
 * data through the Company helper or the module's own Insert, opens the module on the company path
 * and reads the data back. Every module sits in a using block, so its files are closed when the
 * test ends.
 */
using System;
using System.Linq;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Parameters;
using Sage.PartnerAccounting.Modules;
using Xunit;

namespace Sage.PartnerAccounting.Tests
{
    public class ParametersProjectCodeListsTests
    {
        [Fact]
        public void GeneralParameterRecordsAndLastEditStamps()
        {
            using (Company c = new Company())
            using (Parameters parms = new Parameters(c.Path))
            {
                // An Insert result of 0 means the record went in; it has an empty link type and
                // account, and the next lookup finds it under UserDefinedParm with an empty
                // account.
                Assert.Equal(0, parms.Insert(new GenericParmsT { ParmCode = "CURRENTSYNCPC", LinkType = "", LinkAccount = "", CharColumn = "PC-1" }));
                Assert.Equal("PC-1", parms.GetGenParmRecord("CURRENTSYNCPC", Parameters.enmLinkTypes.UserDefinedParm, "").CharColumn);
                // A parameter that was never written comes back as null, not as an empty record.
                Assert.Null(parms.GetGenParmRecord("ISO_HOME_CURR", Parameters.enmLinkTypes.glrFixed, ""));

                DateTime t = new DateTime(2026, 3, 1, 10, 0, 0);
                // Four stamps for three accounts: C001 is stamped at 10:00 and again below at
                // 11:00, so the second call must replace the first, not add a record.
                parms.SetLastUpdate(Parameters.enmLinkTypes.ltCustomers, "C001", t);
                parms.SetLastUpdate(Parameters.enmLinkTypes.ltCustomers, "C002", t.AddHours(2));
                parms.SetLastUpdate(Parameters.enmLinkTypes.ltSuppliers, "S001", t.AddHours(3));
                parms.SetLastUpdate(Parameters.enmLinkTypes.ltCustomers, "C001", t.AddHours(1));

                // C001 keeps only its last stamp, 11:00.
                Assert.Equal(t.AddHours(1), parms.GetLastEditRecord(Parameters.enmLinkTypes.ltCustomers, "C001").ModifyDate);
                // Customers edited after 10:30: the seek on parm code, link type and time stamp.
                Assert.Equal(new[] { "C001", "C002" }, parms.GetGenParms(Parameters.enmLinkTypes.ltCustomers, t.AddMinutes(30)).Select(x => x.LinkAccount));
                // C002 is stamped exactly at 12:00 and is not returned, so only stamps strictly
                // after the given time count.
                Assert.Empty(parms.GetGenParms(Parameters.enmLinkTypes.ltCustomers, t.AddHours(2)));
                // With no arguments every record is listed: the sync parameter plus C001, C002 and
                // S001 make 4, which shows the second C001 stamp overwrote the first.
                Assert.Equal(4, parms.GetGenParms().Count);
                // Stamps are held as yyyyMMddHHmmss text; this one parses back to the 10:00 stamp
                // used above.
                Assert.Equal(t, parms.ConvertToDate("20260301100000"));

                // Another company's parameters, made meanwhile, leave this one reading its own file.
                using (Company other = new Company())
                using (new Parameters(other.Path))
                    Assert.Equal("PC-1", parms.GetGenParmRecord("CURRENTSYNCPC", Parameters.enmLinkTypes.UserDefinedParm, "").CharColumn);
            }
        }

        [Fact]
        public void ProjectCostCodes()
        {
            using (Company c = new Company())
            {
                // P2 is blocked so that the lookup below can show the flag is carried through.
                c.Add<JobCodeT>(JobCodeT_Fields.JCode, "P1", JobCodeT_Fields.JDesc, "Roof", JobCodeT_Fields.JBlocked, false);
                c.Add<JobCodeT>(JobCodeT_Fields.JCode, "P2", JobCodeT_Fields.JDesc, "Walls", JobCodeT_Fields.JBlocked, true);
                using (Project p = new Project(c.Path))
                {
                    // Blocked codes are still listed.
                    Assert.Equal(new[] { "P1", "P2" }, p.GetCostCodeList().Select(x => x.Code));
                    Assert.True(p.GetCostCode("P2").Blocked);
                    // An unknown code gives null rather than throwing.
                    Assert.Null(p.GetCostCode("P9"));
                }
            }
        }

        [Fact]
        public void CodeListsOfAccountsAndTaxTypes()
        {
            // The ledger company already holds the accounts and the tax type that these lists
            // format.
            using (Company c = GeneralLedgerTests.MakeLedger())
            using (GeneralLedger gl = new GeneralLedger(c.Path))
            {
                CodeLists lists = new CodeLists(c.Path);
                var accounts = lists.GetAccountsList();
                // The list is filtered by account type from one full account list, and each
                // description puts a slash before the last three digits of the account number,
                // then " - " and the name: 3000010 becomes "3000/010 - Travel".
                Assert.Equal(new[] { "3000/000 - Expenses", "3000/010 - Travel" }, lists.GetGLAccountsList(enmGLAccountTypes.enmAccTypeExpenses, accounts).Select(x => x.Description));
                // Code keeps the raw seven-digit number; only the description is formatted.
                Assert.Equal(new[] { "8400000" }, lists.GetGLAccountsList(enmGLAccountTypes.enmAccTypeBankCashCard, accounts).Select(x => x.Code));
                // A tax type is shown as a two-digit code, its name and its rate: type 1 at 15%
                // becomes "01 - Standard (15%)".
                Assert.Equal("01 - Standard (15%)", lists.GetTaxTypesFormatted(gl.GetTaxTypeList()).Single().Description);
            }
        }
    }
}
