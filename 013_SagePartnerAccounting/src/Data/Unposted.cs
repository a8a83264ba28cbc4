/*
 * Holds an item code, a store code and three decimal quantities, all public and unchecked.
 */
namespace Sage.PartnerAccounting.Data
{
    public class Unposted
    {
        public string Itemcode { get; set; }
        public string Storecode { get; set; }
        public decimal Batchqty { get; set; }
        public decimal Salesorder { get; set; }
        public decimal Purchorder { get; set; }
    }
}
