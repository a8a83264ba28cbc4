/*
 * Tests the Inventory and Documents modules over a Company folder of empty record files. Each test
 * inserts records through ModuleHelper.Insert on one open handle, or through Company.Add, and
 * closes each record file. Only after that are the modules built on the folder path and their
 * list, summary and history queries checked. The static history calls run while a Documents on
 * that folder is open.
 */
using System;
using System.Data;
using System.Linq;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Documents;
using Sage.PartnerAccounting.Data.Inventory;
using Sage.PartnerAccounting.Modules;
using Xunit;

namespace Sage.PartnerAccounting.Tests
{
    public class InventoryDocumentsTests
    {
        [Fact]
        public void InventoryItemsCategoriesGroupsAndStores()
        {
            using (Company c = new Company())
            {
                StkT items = c.Open<StkT>();
                // Items go in through one open handle, which is closed before any module reads the
                // file; NUT has no unit size.
                ModuleHelper.Insert(new InventoryT { Category = "001", Code = "BOLT", Description = "Bolt", UnitSize = "EA" }, items);
                ModuleHelper.Insert(new InventoryT { Category = "001", Code = "NUT", Description = "Nut" }, items);
                items.CLOSE_();
                // Field numbers 1 and 2 carry the code and the description in these small records.
                c.Add<StkCatT>(1, "001", 2, "Hardware");
                c.Add<StkGroupT>(1, "GRP", 2, "Fasteners");
                c.Add<StoreT>(1, "001", 2, "Main store");
                // BOLT in store 001: opening 10, bought 5, sold 3, excl selling price 2.5 on list
                // 01. NUT sits in store 002 with no other fields set.
                c.Add<StkStoreT>(StkStoreT_Fields.STKStore, "001", StkStoreT_Fields.StkStoreItem, "BOLT", StkStoreT_Fields.Group, "GRP", StkStoreT_Fields.OpeningQty, 10.0, StkStoreT_Fields.QBuyLast, 5.0, StkStoreT_Fields.QSellLast, 3.0, StkStoreT_Fields.SellExc_01, 2.5);
                c.Add<StkStoreT>(StkStoreT_Fields.STKStore, "002", StkStoreT_Fields.StkStoreItem, "NUT");

                using (Inventory inv = new Inventory(c.Path))
                {
                    Assert.Equal(new[] { "BOLT", "NUT" }, inv.GetInventoryList().Select(x => x.Code));
                    Assert.Equal("Hardware", inv.GetInventoryCategoryList().Single().Description);
                    Assert.Equal("Fasteners", inv.GetInventoryGroupsList().Single().Description);
                    Assert.Equal("Main store", inv.GetStoreList().Single().Description);

                    // Given store 001 only BOLT's row comes back; with no store both store records
                    // are counted.
                    DataTable store1 = inv.GetInventoryStoreSummaryTable("001");
                    Assert.Equal("BOLT", store1.Rows.Cast<DataRow>().Single()["Code"]);
                    Assert.Equal(2, inv.GetInventoryStoreSummaryTable().Rows.Count);

                    InventoryStoreSummaryT bolt = inv.GetInventoryStoreSummary("001", "BOLT");
                    // Stock on hand is opening plus bought less sold, 10 + 5 - 3 = 12. Category
                    // and group descriptions are resolved from the codes in the store record.
                    Assert.Equal(new object[] { "Bolt", "Hardware", "Fasteners", 12.0, 2.5 }, new object[] { bolt.Description, bolt.CategoryDescription, bolt.GroupDescription, bolt.StockOnHand, bolt.SellingExclusive });

                    // Another company's inventory, made and disposed meanwhile, leaves this one reading its own files.
                    using (Company other = new Company())
                    using (new Inventory(other.Path)) { }
                    Assert.Equal(new[] { "BOLT", "NUT" }, inv.GetInventoryList().Select(x => x.Code));
                }
            }
        }

        [Fact]
        public void DocumentsRecentListAndHistory()
        {
            using (Company c = new Company())
            {
                HisHeaderT headers = c.Open<HisHeaderT>();
                // INV001 is dated before the 1 February cutoff, PI001 is document type 8, and
                // INV003 belongs to C002 in currency 1.
                ModuleHelper.Insert(new HistoryHeaderT { DocumentType = 3, DocumentNumber = "INV001", CustomerCode = "C001", DocumentDate = new DateTime(2026, 1, 5) }, headers);
                ModuleHelper.Insert(new HistoryHeaderT { DocumentType = 3, DocumentNumber = "INV002", CustomerCode = "C001", DocumentDate = new DateTime(2026, 2, 5) }, headers);
                ModuleHelper.Insert(new HistoryHeaderT { DocumentType = 8, DocumentNumber = "PI001", CustomerCode = "C001", DocumentDate = new DateTime(2026, 2, 6) }, headers);
                ModuleHelper.Insert(new HistoryHeaderT { DocumentType = 3, DocumentNumber = "INV003", CustomerCode = "C002", DocumentDate = new DateTime(2026, 2, 7), CurrencyCode = 1 }, headers);
                headers.CLOSE_();
                HisDetailT lines = c.Open<HisDetailT>();
                ModuleHelper.Insert(new HistoryLinesT { DocumentType = 3, DocumentNumber = "INV002", ItemCode = "BOLT", LinkId = 1 }, lines);
                ModuleHelper.Insert(new HistoryLinesT { DocumentType = 3, DocumentNumber = "INV002", ItemCode = "NUT", LinkId = 2 }, lines);
                ModuleHelper.Insert(new HistoryLinesT { DocumentType = 3, DocumentNumber = "INV001", ItemCode = "NUT", LinkId = 3 }, lines);
                lines.CLOSE_();

                using (Documents docs = new Documents(c.Path))
                {
                    // Only C001 invoices from 1 February on are returned: INV001 is too early and
                    // PI001 is not an invoice.
                    var recent = docs.GetRecentDocumentList(Documents.enmDocumentType.dtInvoice, "C001", new DateTime(2026, 2, 1), 5);
                    Assert.Equal(new[] { "INV002" }, recent.Select(x => x.DocumentNumber));
                    // Only documents in the given currency (the short form means currency 0).
                    Assert.Empty(docs.GetRecentDocumentList(Documents.enmDocumentType.dtInvoice, "C002", new DateTime(2026, 1, 1), 5));
                    // With null for the currency, INV003 in currency 1 is returned as well.
                    Assert.Single(docs.GetRecentDocumentList(Documents.enmDocumentType.dtInvoice, "C002", new DateTime(2026, 1, 1), 5, null));

                    // Lines are picked by document type and number, so INV001's NUT line is left
                    // out.
                    Assert.Equal(new[] { "BOLT", "NUT" }, Documents.GetHistoryLinesList(3, "INV002").Select(x => x.ItemCode));
                    Assert.Equal("C001", Documents.GetHistoryHeader(8, "PI001").CustomerCode);
                    // An unknown type and number combination gives null rather than an empty
                    // header.
                    Assert.Null(Documents.GetHistoryHeader(8, "PI999"));
                }
            }
        }
    }
}
