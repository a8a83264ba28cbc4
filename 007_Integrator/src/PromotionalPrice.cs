using System;

namespace Integrator
{
    /// <summary>
    /// One row of eProductPromotionPrice: a product's special price and the dates it holds.
    /// </summary>
    class PromotionalPrice
    {
        public string Code { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public decimal price { get; set; }
        public string ActionIND { get; set; }
    }
}
