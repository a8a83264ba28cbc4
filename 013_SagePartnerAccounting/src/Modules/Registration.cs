/*
 * Wraps a BTCALL_VerX.RegInfoClass instance. The constructor creates it and fetches its data once.
 * Each method then reads one of its properties, narrowing index arguments to Int16 and converting
 * some results to bool or int.
 */
using System;


using BTCALL_VerX;
namespace Sage.PartnerAccounting.Modules
{
	public class Registration
	{
		
		private BTCALL_VerX.RegInfoClass _regInfo = null;
		/// <summary>
		/// Both codes pass through Convert.ToInt16, so a value outside the Int16 range throws
		/// OverflowException before the fetch runs.
		/// </summary>
		public Registration(int partnerCode = 35, int productCode = 11)
		{
			_regInfo = new BTCALL_VerX.RegInfoClass();
			_regInfo.FetchRegInfo(Convert.ToInt16(partnerCode), Convert.ToInt16(productCode));
		}
		public string BaseSerialBNumber()
		{
			return _regInfo.BaseSerialNumber;
		}
		/// <summary>
		/// The index is narrowed to Int16 before the lookup, and the returned element is converted
		/// to bool with Convert.ToBoolean.
		/// </summary>
		public bool ModuleRegistered(int index)
		{
			return Convert.ToBoolean(_regInfo.ModuleRegistered[Convert.ToInt16(index)]);
		}
		public string AddOnModuleName(int index)
		{
			return _regInfo.AddOnModuleName[Convert.ToInt16(index)];
		}
		public bool AddOnModuleRegistered(int index)
		{
			return Convert.ToBoolean(_regInfo.AddOnModuleRegistered[Convert.ToInt16(index)]);
		}
		public string CountryCode()
		{
			return _regInfo.CountryCode;
		}
		public string AppPath()
		{
			return _regInfo.AppPath;
		}
		public bool Expired()
		{
			return _regInfo.Expired;
		}
		public DateTime ExpiryDate()
		{
			return _regInfo.ExpiryDate;
		}
		public string RegisteredName()
		{
			return _regInfo.RegisteredName;
		}
		public string ServerName()
		{
			return _regInfo.ServerName;
		}
		public int NumberUsers()
		{
			return Convert.ToInt32(_regInfo.NumberUsers);
		}
	}
}
