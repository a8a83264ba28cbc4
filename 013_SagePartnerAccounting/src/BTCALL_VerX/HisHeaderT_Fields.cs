/*
 * Numbers the fields of a header record for COM clients, which pass these integers instead of
 * names, so renumbering or reusing a value changes which field an existing caller addresses.
 */
using System.Runtime.InteropServices;

namespace BTCALL_VerX
{
	[GuidAttribute("59BEDA58-BE18-4F36-954B-A4B6F80A80B2"), ComVisibleAttribute(true)]
	public enum HisHeaderT_Fields 
	{
		HHDocumentType = 1,
		HHDocumentNumber = 2,
		HHCustomerCode = 3,
		HHDate = 4,
		OrderNumber = 5,
		HHSalesmanCode = 6,
		HHUserID = 7,
		Exclusive = 8,
		Message_01 = 9,
		Message_02 = 10,
		Message_03 = 11,
		HHDelAddress_01 = 12,
		HHDelAddress_02 = 13,
		HHDelAddress_03 = 14,
		HHDelAddress_04 = 15,
		HHDelAddress_05 = 16,
		Terms = 17,
		ExtraCosts = 18,
		HHJobCode = 19,
		HHPeriod = 20,
		ClosingDate = 21,
		HHTelephone = 22,
		HHFax = 23,
		HHContact = 24,
		HHCurrencyCode = 25,
		HHExchangeRate = 26,
		DiscPercent = 27,
		HHTotal = 28,
		FCTotal = 29,
		TotalTax = 30,
		FCTotalTax = 31,
		TotalCost = 32,
		HHDeleted = 33,
		PrintStatus = 34,
		HHOnHold = 35,
		GRNMisc = 36,
		Paid = 37,
		HHFreight = 38,
		HHShip = 39,
		IsTMBDoc = 40,
		HHSpare = 41,
		HHExported = 42,
		HHExportRef = 43,
		HHExportNum = 44,
		HHEmailed = 45,
		/// <summary>
		/// These two members jump to 200 and 201, leaving a gap after 45, so a new field can take
		/// 46 without clashing with them.
		/// </summary>
		Message_0 = 200,
		HHDelAddress_0 = 201,
	}
}
