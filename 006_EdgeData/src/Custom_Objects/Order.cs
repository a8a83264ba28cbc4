/*
 * Describes an order as data. OrderHeader carries customer and shipping addresses, contact
 * numbers, totals and delivery and payment choices; OrderLine carries one item row; Order extends
 * the header with description fields and its Lines list, and importOrderFromWeb in IPastelData
 * takes an Order. GenericParameter pairs a name with an untyped value.
 */
using System;
using System.Collections.Generic;

namespace Edge_Data.Custom_Objects
{
    /// <summary>
    /// The attribute is not inherited, so Order, which derives from this class, is not marked
    /// serializable by it.
    /// </summary>
    [Serializable()]
    public class OrderHeader
    {
        public string OrderNumber { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue, unlike RequiredDeliveryDate,
        /// which can be null.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public string EMail { get; set; }
        public string ContactName { get; set; }
        public string CustomerCode { get; set; }
        public string RepCode { get; set; }
        public string CompanyName { get; set; }

        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }

        public string ShippingContactName { get; set; }

        public string ShippingAddress1 { get; set; }
        public string ShippingAddress2 { get; set; }
        public string ShippingAddress3 { get; set; }
        public string ShippingAddress4 { get; set; }
        public string ShippingAddress5 { get; set; }
        public string ShippingCountryCode { get; set; }
        public decimal OrderDiscountPercent { get; set; }
        public string Message { get; set; }
        public string ShippingContactNumber { get; set; }
        public string ShippingContactMobile { get; set; }
        public string ContactNumber { get; set; }
        public string ContactMobile { get; set; }
        public string PurchaseNumber { get; set; }

        /// <summary>
        /// Null when not supplied; readers must check HasValue before using the total.
        /// </summary>
        public Nullable<decimal> TotalOrderValueIncl { get; set; }
        public Nullable<int> TotalOrderItems { get; set; }
        public string CourierCode { get; set; }

        public string PaymentMethod { get; set; }
        public string ShippingMethod { get; set; }
        public decimal ShippingCost { get; set; }

        public Nullable<DateTime> RequiredDeliveryDate { get; set; }
        public Nullable<decimal> TotalOrderValueInclPreDiscount { get; set; }
    }

    [Serializable()]
    public class OrderLine
    {
        public string SKU { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Whole units only, unlike the double quantities on Product.
        /// </summary>
        public int Qty { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Price is always present, while OriginalPrice and AdjustedPrice may be null.
        /// </summary>
        public Nullable<decimal> OriginalPrice { get; set; }
        public Nullable<decimal> AdjustedPrice { get; set; }
        public decimal Tax { get; set; }
        public Nullable<decimal> DiscountPercent { get; set; }
        public string TaxCode { get; set; }
        /// <summary>
        /// A nullable byte rather than a bool, so null and any value from 0 to 255 can appear.
        /// </summary>
        public Nullable<byte> AllowCustomerDiscount { get; set; }
        public string UnitOfMeasure { get; set; }
        public string Message { get; set; }
    }

    public class Order : OrderHeader
    {
        public string DocumentType { get; set; }
        public string ShippingMethodDescription { get; set; }
        public string PaymentMethodDescription { get; set; }
        public string CountryDescription { get; set; }
        public string ShippingCountryDescription { get; set; }
        /// <summary>
        /// No initializer, so Lines is null until assigned and must be checked before iterating.
        /// </summary>
        public List<OrderLine> Lines { get; set; }
    }

    /// <summary>
    /// No access modifier, so the class is internal and visible only inside this assembly.
    /// </summary>
    class GenericParameter
    {
        public string ParamName { get; set; }
        /// <summary>
        /// Typed as object, so value types are boxed and readers must cast back to the expected
        /// type.
        /// </summary>
        public object ParamValue { get; set; }

        public GenericParameter(string _paramName, object _paramValue) {
            this.ParamName = _paramName;
            this.ParamValue = _paramValue;
        }
    }
}
