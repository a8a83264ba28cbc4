using Sage.CAS.Common;
using Sage.CAS.PartnerAccounting.BusinessObjects;
using Sage.CAS.PartnerAccounting.CommonObjects;
using Sage.CAS.PartnerAccounting.Generic;
using Sage.CAS.Data.Access;
using Sage.CAS.Security;
using Sage.PartnerAccounting.CASConstants;
using Sage.PartnerAccounting.Common.Enum;
namespace Sage.PartnerAccounting.Modules
{
	/// <summary>
	/// Both properties start unset: AccountNumber is null, and AccountType holds its enum's zero
	/// value.
	/// </summary>
	public class SageCaptureAccount
	{
		public AccountType AccountType
		{
			get;
			set;
		}
		public string AccountNumber
		{
			get;
			set;
		}
	}
}
