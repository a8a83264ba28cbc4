/*
 * Holds the input values for one credit-check request as a plain settable record, covering the
 * trading name, registration number, ID number, name and surname of the subject. Each public
 * property reads and writes only its own backing field with no checks, so null, empty or badly
 * formatted values are stored as given. COM clients see the class only through
 * ICreditCheckStructure, because ClassInterfaceType.None suppresses a generated class interface.
 * The internal Instruction property starts as Communication.Instruction.Status and is hidden from
 * COM and other assemblies.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class CreditCheckStructure : ICreditCheckStructure
	{
		private string _ServiceKey = null;

		private int _ProductID = 0;

		private string _ProgramVersion = null;

		private string _CreditCheckID = null;

		private string _TradingName = null;

		private string _RegistrationNumber = null;

		private string _ReasonCode = null;

		private string _CustomerAccount = null;

		private string _CompanyID = null;

		private string _EmployeeID = null;

		private string _IDNumber = null;

		private string _Name = null;

		private string _Surname = null;

		/// <summary>
		/// The field starts at the enum's zero value, so an unset instance carries 0 whether or not
		/// CreditDataValidationType names a member for it.
		/// </summary>
		private Communication.CreditDataValidationType _CCValidationType = 0;

		private string _Instruction = Communication.Instruction.Status;

		public string ServiceKey
		{
			get
			{
				return _ServiceKey;
			}
			set
			{
				_ServiceKey = value;
			}
		}

		public int ProductID
		{
			get
			{
				return _ProductID;
			}
			set
			{
				_ProductID = value;
			}
		}

		public string ProgramVersion
		{
			get
			{
				return _ProgramVersion;
			}
			set
			{
				_ProgramVersion = value;
			}
		}

		public string CreditCheckID
		{
			get
			{
				return _CreditCheckID;
			}
			set
			{
				_CreditCheckID = value;
			}
		}

		public string TradingName
		{
			get
			{
				return _TradingName;
			}
			set
			{
				_TradingName = value;
			}
		}

		public string RegistrationNumber
		{
			get
			{
				return _RegistrationNumber;
			}
			set
			{
				_RegistrationNumber = value;
			}
		}

		public string ReasonCode
		{
			get
			{
				return _ReasonCode;
			}
			set
			{
				_ReasonCode = value;
			}
		}

		public string CustomerAccount
		{
			get
			{
				return _CustomerAccount;
			}
			set
			{
				_CustomerAccount = value;
			}
		}

		public string CompanyID
		{
			get
			{
				return _CompanyID;
			}
			set
			{
				_CompanyID = value;
			}
		}

		public string EmployeeID
		{
			get
			{
				return _EmployeeID;
			}
			set
			{
				_EmployeeID = value;
			}
		}

		public string IDNumber
		{
			get
			{
				return _IDNumber;
			}
			set
			{
				_IDNumber = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		public string Surname
		{
			get
			{
				return _Surname;
			}
			set
			{
				_Surname = value;
			}
		}

		public Communication.CreditDataValidationType CCValidationType
		{
			get
			{
				return _CCValidationType;
			}
			set
			{
				_CCValidationType = value;
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly can read it or replace the Status default set on
		/// the field.
		/// </summary>
		internal string Instruction
		{
			get
			{
				return _Instruction;
			}
			set
			{
				_Instruction = value;
			}
		}
	}
}
