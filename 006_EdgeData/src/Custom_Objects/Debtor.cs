/*
 * Holds one customer account record as plain settable properties: identity, contact and address
 * lines, pricing and tax settings, ageing amounts, and two pairs of thirteen-value numbered series
 * for sales and balances. There is no logic; an instance carries only what its builder assigns,
 * and getDebtor in IPastelData returns this type. The string constructor lets a failure travel as
 * an object whose DebtorError is set while every other member stays at its default.
 * DebtorPermission is a separate one-value holder returned in lists by getDebtorPermission.
 */
using System;

namespace Edge_Data.Custom_Objects
{
    public class Debtor
    {
        /// <summary>
        /// String key with no format enforced here; empty or null is accepted.
        /// </summary>
        public string DebtorID { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string VatCode { get; set; }
        /// <summary>
        /// Integer price list number, the same type as ProductPrices.priceList and the priceList
        /// argument of addNewDebtor.
        /// </summary>
        public int PriceList { get; set; }
        public double DocDiscount { get; set; }
        public double LastInvAmt { get; set; }
        public double LastPayAmt { get; set; }
        /// <summary>
        /// Null means no date is set; a plain DateTime would instead default to DateTime.MinValue.
        /// </summary>
        public DateTime? LastPayDate { get; set; }
        public DateTime? LastInvDate { get; set; }
        public string Postal1 { get; set; }
        public string Postal2 { get; set; }
        public string Postal3 { get; set; }
        public string Postal4 { get; set; }
        public string Postal5 { get; set; }
        public string Delivery1 { get; set; }
        public string Delivery2 { get; set; }
        public string Delivery3 { get; set; }
        public string Delivery4 { get; set; }
        public string Delivery5 { get; set; }
        public string DeliveryPC { get; set; }
        public string Telephone { get; set; }
        public string DeliveryPhone { get; set; }
        public string DeliveryMobile { get; set; }
        public string Fax { get; set; }
        public string Mobile { get; set; }
        public string ContactName { get; set; }
        public string EmailAddress { get; set; }
        public string CustomerTerms { get; set; }
        public double CreditLimit { get; set; }
        /// <summary>
        /// The ageing amounts are doubles while the numbered series below are decimal, so combining
        /// them in arithmetic needs an explicit conversion.
        /// </summary>
        public double Current { get; set; }
        public double ThirtyDays { get; set; }
        public double SixtyDays { get; set; }
        public double NinetyDays { get; set; }
        public double One20Days { get; set; }
        public double One50Days { get; set; }
        public double One80Days { get; set; }
        public string SalesPerson { get; set; }
        public string StatementType { get; set; }
        public bool Blocked { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// Null until assigned and no length is fixed here, so readers must check for null and
        /// Length before indexing.
        /// </summary>
        public double[] Balances { get; set; }
        /// <summary>
        /// A string, unlike the bool flags Blocked and Exempt, so its values are whatever the
        /// builder writes.
        /// </summary>
        public string NoTaxCharged { get; set; }
        public bool AllowAccountPayments { get; set; }
        public string TaxReference { get; set; }
        public string UserDefField { get; set; }
        /// <summary>
        /// Set only by the string constructor or a caller; null on a normally built record, which
        /// lets a caller tell an error result from real data.
        /// </summary>
        public string DebtorError { get; set; }
        /// <summary>
        /// Thirteen numbered values for each of This and Last, as separate properties rather than
        /// an array, so any loop over them must name each one.
        /// </summary>
        public decimal SalesThis01 { get; set; }
        public decimal SalesThis02 { get; set; }
        public decimal SalesThis03 { get; set; }
        public decimal SalesThis04 { get; set; }
        public decimal SalesThis05 { get; set; }
        public decimal SalesThis06 { get; set; }
        public decimal SalesThis07 { get; set; }
        public decimal SalesThis08 { get; set; }
        public decimal SalesThis09 { get; set; }
        public decimal SalesThis10 { get; set; }
        public decimal SalesThis11 { get; set; }
        public decimal SalesThis12 { get; set; }
        public decimal SalesThis13 { get; set; }
        public decimal SalesLast01 { get; set; }
        public decimal SalesLast02 { get; set; }
        public decimal SalesLast03 { get; set; }
        public decimal SalesLast04 { get; set; }
        public decimal SalesLast05 { get; set; }
        public decimal SalesLast06 { get; set; }
        public decimal SalesLast07 { get; set; }
        public decimal SalesLast08 { get; set; }
        public decimal SalesLast09 { get; set; }
        public decimal SalesLast10 { get; set; }
        public decimal SalesLast11 { get; set; }
        public decimal SalesLast12 { get; set; }
        public decimal SalesLast13 { get; set; }
        public decimal BalanceThis01 { get; set; }
        public decimal BalanceThis02 { get; set; }
        public decimal BalanceThis03 { get; set; }
        public decimal BalanceThis04 { get; set; }
        public decimal BalanceThis05 { get; set; }
        public decimal BalanceThis06 { get; set; }
        public decimal BalanceThis07 { get; set; }
        public decimal BalanceThis08 { get; set; }
        public decimal BalanceThis09 { get; set; }
        public decimal BalanceThis10 { get; set; }
        public decimal BalanceThis11 { get; set; }
        public decimal BalanceThis12 { get; set; }
        public decimal BalanceThis13 { get; set; }
        public decimal BalanceLast01 { get; set; }
        public decimal BalanceLast02 { get; set; }
        public decimal BalanceLast03 { get; set; }
        public decimal BalanceLast04 { get; set; }
        public decimal BalanceLast05 { get; set; }
        public decimal BalanceLast06 { get; set; }
        public decimal BalanceLast07 { get; set; }
        public decimal BalanceLast08 { get; set; }
        public decimal BalanceLast09 { get; set; }
        public decimal BalanceLast10 { get; set; }
        public decimal BalanceLast11 { get; set; }
        public decimal BalanceLast12 { get; set; }
        public decimal BalanceLast13 { get; set; }

        public bool Exempt { get; set; }
        public string ExemptRef { get; set; }

        public string DeliveryAddressID { get; set; }

        /// <summary>
        /// Error result: only DebtorError is assigned, so numbers read as zero, strings and dates
        /// as null, and flags as false.
        /// </summary>
        public Debtor(string error)
        {
            DebtorError = error;
        }

        /// <summary>
        /// Needed because declaring the error constructor removes the implicit parameterless one,
        /// which object initializers use.
        /// </summary>
        public Debtor() { }
    }

    public class DebtorPermission
    {
        /// <summary>
        /// A plain int; nothing here ties it to the values of the PermissionTypes enum.
        /// </summary>
        public int PermissionType { get; set; }

        public DebtorPermission() { }
    }
}
