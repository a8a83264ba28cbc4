/*
 * Pairs an AccountType value with an account number string, with no validation or defaults.
 */
namespace Sage.PartnerAccounting.Modules
{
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
