namespace Sage.PartnerAccounting.Data
{
    /// <summary>
    /// Company settings row keyed by the string ID. Storeelectronicdocs and Location are plain
    /// strings, so any flag meaning depends on the exact stored text.
    /// </summary>
    public class CompanyParameters
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets the storeelectronicdocs.
        /// </summary>
        /// <value>
        /// The storeelectronicdocs.
        /// </value>
        public string Storeelectronicdocs { get; set; }
        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public string Location { get; set; }
    }
}
