/*
 * Numbers the 28 fields of a capture record, 1 to 28 with no gaps, for COM callers that address
 * fields by these integers.
 */
using System.Runtime.InteropServices;

namespace BTCALL_VerX
{
	/// <summary>
	/// The fixed GUID keeps the enum's COM identity stable across builds, so registered clients
	/// still bind after a rebuild.
	/// </summary>
	[GuidAttribute("CCE7ED07-5AD1-4043-850D-CABC4847DD15"), ComVisibleAttribute(true)]
	public enum SageCaptureT_Fields
	{
		scapId = 1,
		scapTrnType = 2,
		scapUserId = 3,
		scapUploadDate = 4,
		scapTrnDate = 5,
		scapSenderEmail = 6,
		scapEntryType = 7,
		scapGDCDebit = 8,
		scapAccountDebit = 9,
		scapGDCCredit = 10,
		scapAccountCredit = 11,
		scapReference = 12,
		scapDescription = 13,
		scapTaxType = 14,
		scapAmount = 15,
		scapTaxAmount = 16,
		scapJobCode = 17,
		scapSplitTax = 18,
		scapImageLocation = 19,
		scapEdited = 20,
		scapEditDate = 21,
		scapApproved = 22,
		scapApprovedDate = 23,
		scapStatus = 24,
		scapSelected = 25,
		scapGUID = 26,
		scapRemoteImageLocation = 27,
		scapRejectionReason = 28,
	}
}
