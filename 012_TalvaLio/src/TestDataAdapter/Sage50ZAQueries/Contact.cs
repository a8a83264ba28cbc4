/*
 * Row shape for the "contact" query, with a flat set of string properties. The address values
 * appear as underscore-joined names, because ContactQuery declares them as dotted schema names and
 * replaces the dot with an underscore to get its column names.
 */
using System;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class Contact
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string linkType { get; set; }
        public string linkId { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string jobRole { get; set; }
        public string type { get; set; }
        public string telephone { get; set; }
        public string mobilePhone { get; set; }
        public string otherTelephone { get; set; }
        /// <summary>
        /// The address_ prefix matches the column names made from "address.street1" and the other
        /// dotted schema names. Renaming one breaks that match.
        /// </summary>
        public string address_street1 { get; set; }
        public string address_street2 { get; set; }
        public string address_street3 { get; set; }
        public string address_city { get; set; }
        public string address_region { get; set; }
        public string address_postCode { get; set; }
        public string address_country { get; set; }
    }
}
