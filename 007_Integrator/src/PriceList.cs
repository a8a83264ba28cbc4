/*
 * Two price list shapes sharing an int PriceListID: an internal one with Name and Default, and a
 * public one with Description, IsDefault and ActionIND.
 */
namespace Integrator
{
    class PriceList
    {
        public int PriceListID { get; set; }
        public string Name { get; set; }
        public bool Default { get; set; }
    }

    public class ServerPriceList
    {
        public int PriceListID { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }
        public string ActionIND { get; set; }
    }
}
