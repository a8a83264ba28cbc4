/*
 * Carries one delivery address for a customer code: its own delivery code, salesman, phone and fax
 * numbers, five address lines, and contact details.
 */
namespace Sage.PartnerAccounting.Data.Customers
{
	public class DeliveryAddressT
	{
		public string CustomerCode { get; set; }

		public string CustDelivCode { get; set; }

		public string SalesmanCode { get; set; }

		public string Contact { get; set; }

		public string Telephone { get; set; }

		public string CellPhone { get; set; }

		public string Fax { get; set; }

		/// <summary>
		/// The physical address is kept as five separate numbered strings, 01 to 05, not as one
		/// field, so an address with more lines has nowhere to go.
		/// </summary>
		public string PhysicalAddress01 { get; set; }

		public string PhysicalAddress02 { get; set; }

		public string PhysicalAddress03 { get; set; }

		public string PhysicalAddress04 { get; set; }

		public string PhysicalAddress05 { get; set; }

		public string Email { get; set; }

		/// <summary>
		/// Documents and statements each have their own contact and email, alongside the general
		/// Contact and Email above.
		/// </summary>
		public string ContactDocs { get; set; }

		public string EmailDocs { get; set; }

		public string ContactStatement { get; set; }

		public string EmailStatement { get; set; }
	}
}
