/*
 * Numbers the three fields of a job code record for COM callers.
 */
using System.Runtime.InteropServices;

namespace BTCALL_VerX
{
	[GuidAttribute("DDB10E36-0A65-4775-B621-483B58C3085C"), ComVisibleAttribute(true)]
	public enum JobCodeT_Fields 
	{
		JCode = 1,
		JDesc = 2,
		JBlocked = 3,
	}
}
