/*
 * Holds a numbered category with a description, an account string and a decimal Limit that starts
 * at zero.
 */
namespace Sage.PartnerAccounting.Data
{
    public class Category1099
    {
        public int Number { get; set; }
        public string Description { get; set; }
        public string Account { get; set; }
        public decimal Limit { get; set; }
    }
}
