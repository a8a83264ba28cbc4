/*
 * Like the internal PriceList class, with Name and Default, plus an ActionIND string.
 */
namespace Integrator
{
    class checkPriceList
    {
        public int PriceListID { get; set; }
        public string Name { get; set; }
        public bool Default { get; set; }
        public string ActionIND { get; set; }
    }
}
