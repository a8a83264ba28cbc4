/*
 * Two price row shapes: an internal one holding Code, PriceLevel and PriceLevelCode, and a public
 * one holding SKU and PriceListID; both store exclusive and inclusive prices as separate decimals,
 * neither computed from the other.
 */
namespace Integrator
{
    class ProductPrice
    {
        public string Code { get; set; }
        public int PriceLevel { get; set; }
        public int PriceLevelCode { get; set; }
        public decimal ExclPrice { get; set; }
        public decimal InclPrice { get; set; }
    }

    public class ServerProductPrice
    {
        public string SKU { get; set; }
        public int PriceListID { get; set; }
        public decimal PriceExcl { get; set; }
        public decimal PriceIncl { get; set; }
        public string ActionIND { get; set; }
    }
}
