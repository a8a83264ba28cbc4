namespace Edge_Data.Custom_Objects
{
    /// <summary>
    /// A customer's details as changed on the web store (the store's customers/getUpdatedCustomers
    /// list), to be written back into the accounting company by updateDebtorDetails.
    /// </summary>
    public class ChangedCustomers
    {
        public string DebtorID { get; set; }
        public string ContactName { get; set; }
        public string ContactNumber { get; set; }
        public string ContactNumber2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string StateProvince { get; set; }
        public string PostalCode { get; set; }
        public string ShippingContact { get; set; }
        public string ShippingContactNumber { get; set; }
        public string ShippingContactNumber2 { get; set; }
        public string ShippingAddress1 { get; set; }
        public string ShippingAddress2 { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingStateProvince { get; set; }
        public string ShippingPostalCode { get; set; }
        public string TaxReference { get; set; }
    }
}
