/*
 * Bundles a customer code, an int period, a decimal amount and a PeriodYear value into one
 * internal record.
 */
namespace Sage.PartnerAccounting.Data.Customers
{
    internal class CustomerBalanceT
    {
        private string Customercode { get; set; }

        private int Period { get; set; }

        private System.Decimal Amount { get; set; }

        private PeriodYear Year { get; set; }
    }
}
