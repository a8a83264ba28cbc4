/*
 * Holds one line record, keyed by Bomcode and Lineno, with a Multistore string, an item code and a
 * decimal Rmqty.
 */
namespace Sage.PartnerAccounting.Data
{
    public class BOMLines
    {
        public string Bomcode { get; set; }
        public int Lineno { get; set; }
        public string Multistore { get; set; }
        public string Itemcode { get; set; }
        public decimal Rmqty { get; set; }
    }
}
