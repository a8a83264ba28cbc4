/*
 * Describes a user group by integer id and description, with navigator, auto-invoke and
 * auto-refresh flags as bools and a default store code.
 */
namespace Sage.PartnerAccounting.Data.Security
{
	public class UserGroupsT
	{
		public int Groupid { get; set; }

		public string Description { get; set; }

		public bool Usenavigator { get; set; }

		public bool Autoinvoke { get; set; }

		public string Defaultstore { get; set; }

		public bool Autorefreshexplore { get; set; }
	}
}
