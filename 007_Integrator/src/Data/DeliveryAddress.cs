namespace Integrator.Data
{
    /// <summary>
    /// One row of eDeliveryAddress: a customer's address for the store (its billing lines and its
    /// shipping lines), with the ActionIND of the sync.
    /// </summary>
    class DeliveryAddress
    {
        public string DeliveryAddressID { get; set; }
        public string DebtorID { get; set; }
        public string EmailAddress { get; set; }
        public string Name { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string StateProvince { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public string ContactNumber { get; set; }
        public string ContactNumber2 { get; set; }
        public string ShippingContact { get; set; }
        public string ShippingAddressLine1 { get; set; }
        public string ShippingAddressLine2 { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingStateProvince { get; set; }
        public string ShippingPostalCode { get; set; }
        public string ShippingCountryCode { get; set; }
        public string ShippingContactNumber { get; set; }
        public string ShippingContactNumber2 { get; set; }
        public string ActionIND { get; set; }
    }
}
