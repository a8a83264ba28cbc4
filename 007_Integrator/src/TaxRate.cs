/*
 * A tax code record with a Description, a double Rate and an ActionIND.
 */
namespace Integrator
{
    class TaxRate
    {
        public string TaxCode { get; set; }
        public string Description { get; set; }
        public double Rate { get; set; }
        public string ActionIND { get; set; }
    }
}
