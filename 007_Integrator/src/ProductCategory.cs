/*
 * A record with catCode, catDesc and actionIND strings, all null until set.
 */
namespace Integrator
{
    class ProductCategory
    {
        public string catCode { get; set; }
        public string catDesc { get; set; }
        public string actionIND { get; set; }
    }
}
