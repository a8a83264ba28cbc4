/*
 * Gives instance-based access to GLClass's account, credit-check and ID-verification log queries
 * and returns their arrays unchanged.
 */
namespace SelmeVia.Kernal 
{
	using SelmeVia.Kernal.DataLayer.Netcash;

	public class NetCashLogs
	{
		public NetCashAccountLog[] GetAllAccountsLogs()
		{
			return GLClass.GetAllAccountsLogs();
		}

		/// <summary>
		/// Each ForProduct variant passes productID to the matching GLClass query, while the other
		/// variants take no filter.
		/// </summary>
		public NetCashAccountLog[] GetAllAccountsLogsForProduct(int productID)
		{
			return GLClass.GetAllAccountsLogsForProduct(productID);
		}

		public NetCashCCheckLog[] GetAllCreditDataLogs()
		{
			return GLClass.GetAllCreditDataLogs();
		}

		public NetCashCCheckLog[] GetAllCreditDataLogsForProduct(int productID)
		{
			return GLClass.GetAllCreditDataLogsForProduct(productID);
		}

		public NetCashIDVerLog[] GetAllIDVerDataLogs()
		{
			return GLClass.GetAllIDVerDataLogs();
		}

		public NetCashIDVerLog[] GetAllIDVerDataLogsForProduct(int productID)
		{
			return GLClass.GetAllIDVerDataLogsForProduct(productID);
		}
	}
}
