/*
 * Describes one stock item. Product keeps most values in private backing fields behind
 * pass-through properties that do no validation, and adds auto-properties for linked price-list
 * prices and thirteen-value numbered series of sell amounts and quantities. ProductPrices holds
 * one price list's exclusive and inclusive price. The string constructor returns a Product with
 * only ProductError set, so callers of getProduct or getProductStock can check that field to tell
 * an error from real stock data.
 */
using System;
using System.Collections.Generic;

namespace Edge_Data.Custom_Objects
{
    public class Product
    {
        #region Private Variables
        private string _code;
        private string _description;
        private string _group;
        private double _lastCost;
        private double _averageCost;
        /// <summary>
        /// Null until assigned, with no fixed length; check before indexing.
        /// </summary>
        private double[] _prices;
        /// <summary>
        /// Starts as an empty list, so images can be added at once on a new instance; the setter
        /// replaces the list and stores null if given it.
        /// </summary>
        private List<String> _images = new List<string>();
        private bool _discountAllowed;
        private string _vatCode;
        /// <summary>
        /// Stock quantities are doubles, while the on-order count in _qtyOnPO is an int.
        /// </summary>
        private double _quantityOnHand;
        private double _storeQuantityOnHand;
        private double _specialPrice;
        /// <summary>
        /// Both special dates default to DateTime.MinValue when not set; nothing here checks that
        /// start precedes end.
        /// </summary>
        private DateTime _specialStartDate;
        private DateTime _specialEndDate;
        private string _unitOfMeasure;
        private bool _showUnitOfMeasure;
        private string _barcode;
        private double _weight;
        /// <summary>
        /// Set by the string constructor; null on a normally built product.
        /// </summary>
        private string _productError;
        private int _qtyOnPO;
        #endregion

        #region Properties and Getters/Setters

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public double LastCost
        {
            get { return _lastCost; }
            set { _lastCost = value; }
        }

        public double AverageCost
        {
            get { return _averageCost; }
            set { _averageCost = value; }
        }

        public double[] Prices
        {
            get { return _prices; }
            set { _prices = value; }
        }

        /// <summary>
        /// Unlike Images, this list has no initializer and is null until assigned.
        /// </summary>
        public List<ProductPrices> linkedPrices { get; set; }

        public bool DiscountAllowed
        {
            get { return _discountAllowed; }
            set { _discountAllowed = value; }
        }

        public string VatCode
        {
            get { return _vatCode; }
            set { _vatCode = value; }
        }

        public double QuantityOnHand
        {
            get { return _quantityOnHand; }
            set { _quantityOnHand = value; }
        }

        public double StoreQuantityOnHand
        {
            get { return _storeQuantityOnHand; }
            set { _storeQuantityOnHand = value; }
        }

        public double SpecialPrice
        {
            get { return _specialPrice;}
            set { _specialPrice = value; }
        }

        public DateTime SpecialStartDate
        {
            get { return _specialStartDate; }
            set { _specialStartDate = value; }
        }

        public DateTime SpecialEndDate
        {
            get { return _specialEndDate; }
            set { _specialEndDate = value; }
        }

        public string UnitOfMeasure
        {
            get
            {
                return _unitOfMeasure;
            }
            set
            {
                _unitOfMeasure = value;
            }
        }

        public bool ShowUnitOfMeasure
        {
            get
            {
                return _showUnitOfMeasure;
            }
            set
            {
                _showUnitOfMeasure = value;
            }
        }

        public string Barcode
        {
            get
            {
                return _barcode;
            }
            set
            {
                _barcode = value;
            }
        }

        public List<String> Images
        {
            get
            {
                return _images;
            }
            set
            {
                _images = value;
            }
        }

        public double Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }

        public string ProductError
        {
            get { return _productError; }
            set { _productError = value; }
        }

        public int QtyOnPO
        {
            get { return _qtyOnPO; }
            set { _qtyOnPO = value; }
        }

        /// <summary>
        /// Thirteen numbered decimal values per series; mixing them with the double fields above
        /// needs an explicit conversion.
        /// </summary>
        public decimal AmtSellThis01 { get; set; }
        public decimal AmtSellThis02 { get; set; }
        public decimal AmtSellThis03 { get; set; }
        public decimal AmtSellThis04 { get; set; }
        public decimal AmtSellThis05 { get; set; }
        public decimal AmtSellThis06 { get; set; }
        public decimal AmtSellThis07 { get; set; }
        public decimal AmtSellThis08 { get; set; }
        public decimal AmtSellThis09 { get; set; }
        public decimal AmtSellThis10 { get; set; }
        public decimal AmtSellThis11 { get; set; }
        public decimal AmtSellThis12 { get; set; }
        public decimal AmtSellThis13 { get; set; }
        public decimal QtySellThis01 { get; set; }
        public decimal QtySellThis02 { get; set; }
        public decimal QtySellThis03 { get; set; }
        public decimal QtySellThis04 { get; set; }
        public decimal QtySellThis05 { get; set; }
        public decimal QtySellThis06 { get; set; }
        public decimal QtySellThis07 { get; set; }
        public decimal QtySellThis08 { get; set; }
        public decimal QtySellThis09 { get; set; }
        public decimal QtySellThis10 { get; set; }
        public decimal QtySellThis11 { get; set; }
        public decimal QtySellThis12 { get; set; }
        public decimal QtySellThis13 { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Needed because the error constructor removes the implicit parameterless one.
        /// </summary>
        public Product() { }

        /// <summary>
        /// Leaves _images as the initialized empty list and every other field at its default.
        /// </summary>
        public Product (string error)
        {
            _productError = error;
        }
  
        #endregion
    }

    /// <summary>
    /// This exists for syncing, it is to store product prices as per the pricelists the customer is attached to.
    /// </summary>
    public class ProductPrices
    {
        /// <summary>
        /// An int like Debtor.PriceList, so an entry can be matched to a customer's list by
        /// equality.
        /// </summary>
        public int priceList { get; set; }
        /// <summary>
        /// Both prices are stored as given; nothing here derives one from the other.
        /// </summary>
        public decimal exclPrice { get; set; }
        public decimal inclPrice { get; set; }
    }
}
