namespace Sage.PartnerAccounting.Data
{
    /// <summary>
    /// Billing settings keyed by the string ID. The value types matter when comparing: Nodecimals
    /// and Priceregime are ints, Rate is a decimal, and the remaining settings are strings.
    /// </summary>
    public class BillingParameters
    {
        /// <summary>
        /// Gets or sets the i d.
        /// </summary>
        /// <value>
        /// The i d.
        /// </value>
        public string ID { get; set; }
        /// <summary>
        /// Gets or sets the nodecimals.
        /// </summary>
        /// <value>
        /// The nodecimals.
        /// </value>
        public int Nodecimals { get; set; }
        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public string Unit { get; set; }
        /// <summary>
        /// Gets or sets the rate.
        /// </summary>
        /// <value>
        /// The rate.
        /// </value>
        public decimal Rate { get; set; }
        /// <summary>
        /// Gets or sets the invlinked.
        /// </summary>
        /// <value>
        /// The invlinked.
        /// </value>
        public string Invlinked { get; set; }
        /// <summary>
        /// Gets or sets the copyunit.
        /// </summary>
        /// <value>
        /// The copyunit.
        /// </value>
        public string Copyunit { get; set; }
        /// <summary>
        /// Gets or sets the priceregime.
        /// </summary>
        /// <value>
        /// The priceregime.
        /// </value>
        public int Priceregime { get; set; }
        /// <summary>
        /// Gets or sets the copyactivity.
        /// </summary>
        /// <value>
        /// The copyactivity.
        /// </value>
        public string Copyactivity { get; set; }
        /// <summary>
        /// Gets or sets the noperuser.
        /// </summary>
        /// <value>
        /// The noperuser.
        /// </value>
        public string Noperuser { get; set; }
        /// <summary>
        /// Gets or sets the enterownno.
        /// </summary>
        /// <value>
        /// The enterownno.
        /// </value>
        public string Enterownno { get; set; }
    }
}
