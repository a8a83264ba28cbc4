/*
 * Numbers stock item fields for COM callers, with values 1 to 28 running without gaps and two
 * members standing apart at 200 and 201.
 */
using System.Runtime.InteropServices;

namespace BTCALL_VerX
{
	[GuidAttribute("35F262D4-C6B8-449F-99F7-B175EE9513B1"), ComVisibleAttribute(true)]
	public enum StkT_Fields 
	{
		STKCategory = 1,
		STKCode = 2,
		STKDesc = 3,
		STKBarcode = 4,
		STKDiscountType = 5,
		STKBlocked = 6,
		STKFixed = 7,
		STKShowQty = 8,
		STKPhysical = 9,
		UnitSize = 10,
		SalesTaxType = 11,
		PurchTaxType = 12,
		GlCode = 13,
		AllowTax = 14,
		LinkWeb = 15,
		CommissionItem = 16,
		SerialItem = 17,
		STKPicture = 18,
		UserDefText_01 = 19,
		UserDefText_02 = 20,
		UserDefText_03 = 21,
		UserDefNum_01 = 22,
		UserDefNum_02 = 23,
		UserDefNum_03 = 24,
		CommodityCode = 25,
		NettMass = 26,
		UpdatedOn = 27,
		STKGuid = 28,
		/// <summary>
		/// UserDefText_0 and UserDefNum_0 sit outside the run, apart from UserDefText_01 to 03 and
		/// UserDefNum_01 to 03.
		/// </summary>
		UserDefText_0 = 200,
		UserDefNum_0 = 201,
	}
}
