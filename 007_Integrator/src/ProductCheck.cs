/*
 * A record pairing a SKU with a Code plus an ActionIND, all strings.
 */
namespace Integrator
{
    class ProductCheck
    {
        public string SKU { get; set; }
        public string Code { get; set; }
        public string ActionIND { get; set; }
    }
}
