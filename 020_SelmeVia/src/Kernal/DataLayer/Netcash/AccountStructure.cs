/*
 * Holds the input values for one bank-account request as a plain settable record. Each public
 * property reads and writes only its own backing field with no checks, so null, empty or badly
 * formatted values are stored as given. Because the class is ComVisible with
 * ClassInterfaceType.None, COM clients reach these members only through IAccountStructure and not
 * through a generated class interface. The internal Instruction property starts as
 * Communication.Instruction.Status and is hidden from COM and other assemblies.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class AccountStructure : IAccountStructure
	{
		private string _ServiceKey = null;

		private int _ProductID = 0;

		private string _ProgramVersion = null;

		private string _AccountID = null;

		private string _CustomerAccount = null;

		private string _CompanyID = null;

		private string _EmployeeID = null;

		private string _AVSNumber = null;

		/// <summary>
		/// Starts false, so a new instance reports false until a caller sets it.
		/// </summary>
		private bool _SA_ID = false;

		private string _BankAccountName = null;

		/// <summary>
		/// The field starts at the enum's zero value, so an unset instance carries 0 whether or not
		/// BankAccountType names a member for it.
		/// </summary>
		private Communication.BankAccountType _BankAccountType = 0;

		private string _BankBranchCode = null;

		private string _BankAccountNo = null;

		/// <summary>
		/// The field starts at the enum's zero value until the caller picks a validation type.
		/// </summary>
		private Communication.AccountValidationType _AccValidationType = 0;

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

		public string AccountID
		{
			get
			{
				return _AccountID;
			}
			set
			{
				_AccountID = value;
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

		public string AVSNumber
		{
			get
			{
				return _AVSNumber;
			}
			set
			{
				_AVSNumber = value;
			}
		}

		public bool SA_ID
		{
			get
			{
				return _SA_ID;
			}
			set
			{
				_SA_ID = value;
			}
		}

		public string BankAccountName
		{
			get
			{
				return _BankAccountName;
			}
			set
			{
				_BankAccountName = value;
			}
		}

		public Communication.BankAccountType BankAccountType
		{
			get
			{
				return _BankAccountType;
			}
			set
			{
				_BankAccountType = value;
			}
		}

		public string BankBranchCode
		{
			get
			{
				return _BankBranchCode;
			}
			set
			{
				_BankBranchCode = value;
			}
		}

		public string BankAccountNo
		{
			get
			{
				return _BankAccountNo;
			}
			set
			{
				_BankAccountNo = value;
			}
		}

		public Communication.AccountValidationType AccValidationType
		{
			get
			{
				return _AccValidationType;
			}
			set
			{
				_AccValidationType = value;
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
