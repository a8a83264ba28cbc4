/*
 * Tests for the settings database that ImportUtil builds in its settings folder, and for a private
 * SQL quoting helper reached by reflection. The first test starts the host, then works through a
 * VistaDBHelper: the schema version, mapping and unmapping the transaction types of a ledger
 * account, AddNorsaToMappings creating match rules and filling every empty reviewed flag, and new
 * types inheriting the flag of their account. The calls run in order, so each step sees the flags
 * the previous one left.
 */
using System;
using System.Linq;
using Sage.Pastel.Persistence;
using VistaDB.Provider;
using Xunit;

namespace CashbookImport.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void The_settings_folder_gets_the_last_version_whose_ledger_accounts_map_their_Netcash_types()
        {
            using (var host = new Host())
            {
                // Setting SettingsPath inside Start creates the database the helper opens next;
                // OnUiThread runs Start on its own STA thread and rethrows any failure here.
                Host.OnUiThread(() => host.Start());
                // The database that SettingsPath made and upgraded (DBUtil), as 017 then keeps it.
                var helper = new VistaDBHelper();
                Assert.Equal(21, helper.GetDBVersion());
                Assert.Equal("Input VAT", helper.GetNorsaToTransactionTypeDictionary()["VAT"]);
                // Item2 is a type's ledger account, so this counts the Debtors types; mapping and
                // unmapping must each report exactly that many, e.g. three types give 3 and 3.
                int debtors = helper.GetNorsaToTransactionTypes().Count(t => t.Item2 == "Debtors");
                Assert.Equal(debtors, helper.MapLedgerAccount("Debtors"));
                Assert.All(helper.GetNorsaToTransactionTypes().Where(t => t.Item2 == "Debtors"), t => Assert.True(t.Item3));
                Assert.Equal(debtors, helper.UnmapLedgerAccount("Debtors"));
                // An account no type belongs to changes nothing and reports 0.
                Assert.Equal(0, helper.MapLedgerAccount("No such account"));

                // The accounts never reviewed get one rule each, and are then marked reviewed.
                helper.MapLedgerAccount("Salaries");
                helper.AddNorsaToMappings();
                using (var connection = new VistaDBConnection(helper.ConnectionString))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = "select Keywords from MatchRules where NorsaToLedgerAccount in ('Salaries', 'Creditors')";
                    // ExecuteScalar reads only the first column of the first row, so this checks
                    // that the first rule found for the two accounts carries the Creditors
                    // keywords.
                    Assert.Equal("Netcash - Creditors", command.ExecuteScalar());
                }
                // After AddNorsaToMappings, no type keeps a null reviewed flag.
                Assert.DoesNotContain(helper.GetNorsaToTransactionTypes(), t => t.Item3 == null);

                // A new type takes the value of the types of its ledger account.
                helper.UpdateNorsaToTransactionTypes(new[] { Tuple.Create("SL2", "Salary run", "Salaries"), Tuple.Create("DR2", "Debit order", "Debtors") }.ToList());
                var types = helper.GetNorsaToTransactionTypes();
                // Salaries was mapped above, so SL2 inherits true; Debtors was unmapped earlier in
                // this test, so DR2 inherits false.
                Assert.True(types.Single(t => t.Item1 == "SL2").Item3);
                Assert.False(types.Single(t => t.Item1 == "DR2").Item3);
            }
        }

        [Fact]
        public void A_value_that_begins_and_ends_with_an_apostrophe_is_quoted_as_one_literal()
        {
            var quote = typeof(CashbookImport.ImportUtil).Assembly.GetType("Pastel.Evolution.Internal.SqlQueryBuilder+Utils")
                .GetMethod("quoteEscape", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            // Every apostrophe is doubled and the result is wrapped: 'Tis Jo's shop' becomes ''Tis
            // Jo''s shop'' and then '''Tis Jo''s shop'''.
            Assert.Equal("'''Tis Jo''s shop'''", quote.Invoke(null, new object[] { "'Tis Jo's shop'" }));
            // A value that is already a literal, with its inner apostrophe doubled, comes back
            // unchanged.
            Assert.Equal("'O''Brien'", quote.Invoke(null, new object[] { "'O''Brien'" }));
        }
    }
}
