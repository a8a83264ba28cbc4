/*
 * Tests the Partner connector against a company seeded through Company.Seed. Each test builds a
 * fresh Partner on the seeded connection string. It then checks what the product, stock, debtor,
 * permission and statement queries return for known rows in that seed.
 */
using System;
using System.Linq;
using Edge_Data;
using Edge_Data.Custom_Objects;
using Xunit;

namespace Integrator.Tests
{
    /// <summary>The rules of the Partner connector that the sync and the order import rest on.</summary>
    public class PartnerTests
    {
        private static Partner NewPartner()
        {
            Company.Seed();
            return new Partner(Company.ConnectionString, "", "");
        }

        [Fact]
        public void Product_stock_prices_special_price_and_discount_come_from_its_store()
        {
            Partner partner = NewPartner();
            // getProduct takes the warehouse code first and the item code second. The remaining
            // arguments are the same in every call here, so only the store and the item vary.
            Product tent = partner.getProduct("001", "TENT01", false, "Normal", "", false);
            // Opening 10, bought 5, sold 3, adjusted -1 in the store; 4 more in the branch.
            Assert.Equal(11, tent.StoreQuantityOnHand);
            // QuantityOnHand covers every store: store 001 holds 10 + 5 - 3 - 1 = 11, and adding
            // the branch's 4 gives 15.
            Assert.Equal(15, tent.QuantityOnHand);
            // Each linked price is rendered as list number, exclusive price and inclusive price
            // with no decimals, and only the first two are checked. List 1 sells at 800 before tax
            // and 920 with it; list 2 at 720 and 828.
            Assert.Equal(new[] { "1 800 920", "2 720 828" }, tent.linkedPrices.Take(2).Select(p => p.priceList + " " + p.exclPrice.ToString("0") + " " + p.inclPrice.ToString("0")));
            Assert.True(tent.DiscountAllowed);
            Assert.Equal("01", tent.VatCode);
            Assert.True(tent.ShowUnitOfMeasure);
            // No warehouse is the default store.
            Assert.Equal(11, partner.getProduct("", "TENT01", false, "Normal", "", false).StoreQuantityOnHand);

            Product bag = partner.getProduct("001", "BAG01", false, "Normal", "", false);
            Assert.False(bag.DiscountAllowed);
            Assert.False(bag.ShowUnitOfMeasure);
            // BAG01's special of 150 starts before now and ends after it, so it is active whenever
            // the test runs.
            Assert.Equal(150, bag.SpecialPrice);
            Assert.True(bag.SpecialStartDate < DateTime.Now && bag.SpecialEndDate > DateTime.Now);
            // An item with no record in the asked store comes back as null, not as an empty
            // product.
            Assert.Null(partner.getProduct("002", "BAG01", false, "Normal", "", false));

            // What is on sales orders of the store is not available.
            Company.Sql("INSERT INTO HistoryLines (DocumentType, DocumentNumber, LineNumber, ItemCode, Qty, MultiStore) VALUES (2, 'WW000009', 1, 'TENT01', 4, '001')");
            // LessSalesOrder takes the store's sales-order quantity off store stock: the 4 on
            // WW000009 (document type 2) bring 11 down to 7. QuantityOnHand here reads 11, not the
            // 15 that getProduct reported.
            Product less = partner.getProductStock("001", "TENT01", "LessSalesOrder", false);
            Assert.Equal(7, less.StoreQuantityOnHand);
            Assert.Equal(11, less.QuantityOnHand);
        }

        [Fact]
        public void Debtor_tax_statement_type_group_and_statement_lines()
        {
            Partner partner = NewPartner();
            // The seeded company has the GDPR and customer-zone flags on and mobile sales off.
            Assert.True(partner.GDPRActive && partner.CustomerZoneActive && !partner.MobileSalesActive);
            Debtor acker = partner.getDebtor("ACK001", false, true, false);
            Assert.Equal("00", acker.VatCode);
            Assert.Equal("O", acker.StatementType);
            Assert.Equal("001", acker.Category);
            // The date is compared exactly against midnight ten days back, so the stored last
            // invoice date must carry no time part.
            Assert.Equal(1150, acker.LastInvAmt);
            Assert.Equal(DateTime.Today.AddDays(-10), acker.LastInvDate);
            Debtor crane = partner.getDebtor("BLU001", false, true, false);
            Assert.Equal("02", crane.VatCode);
            Assert.Equal("B", crane.StatementType);
            Assert.Equal(2, crane.PriceList);
            // An unknown debtor code gives null, as an unknown product does.
            Assert.Null(partner.getDebtor("CAP001", false, true, false));
            // Single requires exactly one permission row for ACK001, and its integer type must
            // cast to CustomerZone.
            Assert.Equal(PermissionTypes.CustomerZone, (PermissionTypes)partner.getDebtorPermission("ACK001").Single().PermissionType);

            // IN000101 is on ACK001's account, so asking for it under BLU001 returns no lines
            // rather than another debtor's lines.
            Assert.Empty(partner.getStatementLines("BLU001", "IN000101"));
            StatementLine bag = partner.getStatementLines("ACK001", "IN000101").Single(l => l.ItemCode == "BAG01");
            Assert.Equal(20m, bag.DiscountAmount);
            Assert.Equal(180m, bag.ExclusiveAmount);
            // Headers are limited to a 30-day window ending today. The credit note gives its type
            // as text and its totals as negatives: -200 exclusive, -230 outstanding.
            StatementHeader credit = partner.getStatementHeaders("ACK001", DateTime.Today.AddDays(-30), DateTime.Today).Single(h => h.DocumentNumber == "CN000012");
            Assert.Equal("Credit Note", credit.DocumentType);
            Assert.Equal(-200m, credit.ExclTotal);
            Assert.Equal(-230m, credit.OutstandingAmt);
            // BLU001 has exactly one header in the window, with nothing outstanding on it.
            Assert.Equal(0m, partner.getStatementHeaders("BLU001", DateTime.Today.AddDays(-30), DateTime.Today).Single().OutstandingAmt);
        }
    }
}
