/*
 * Describes one store as public properties: its code and description, a Blocked flag, five postal
 * and five physical address lines, and contact fields, all strings except Blocked.
 */
namespace Sage.PartnerAccounting.Data.Inventory
{
    public class MultiStoreT
    {
        #region Public Properties
        public string Storecode { get; set; }
        public string Description { get; set; }
        public bool Blocked { get; set; }
        public string Postaladdress01 { get; set; }
        public string Postaladdress02 { get; set; }
        public string Postaladdress03 { get; set; }
        public string Postaladdress04 { get; set; }
        public string Postaladdress05 { get; set; }
        public string Physicaladdress01 { get; set; }
        public string Physicaladdress02 { get; set; }
        public string Physicaladdress03 { get; set; }
        public string Physicaladdress04 { get; set; }
        public string Physicaladdress05 { get; set; }

        public string Contact { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Cellphone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Defaultstore is a string, not a bool like Blocked, so any check on it compares text
        /// rather than testing a flag.
        /// </summary>
        public string Defaultstore { get; set; }
        #endregion
    }
}
