/*
 * Names one bank account to act on, by AccountID and EmployeeID, together with a validation type.
 * Its internal Instruction starts as Communication.Instruction.VerifyBank, whereas
 * AccountStructure starts as Status. The setters do no checks, and COM clients reach the members
 * only through IVerifiedAccount.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class VerifiedAccount : IVerifiedAccount
	{
		private string _AccountID = null;

		private string _EmployeeID = null;

		/// <summary>
		/// Starts at the enum's zero value until a caller sets it.
		/// </summary>
		private Communication.AccountValidationType _AccValidationType = 0;

		private string _Instruction = Communication.Instruction.VerifyBank;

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
