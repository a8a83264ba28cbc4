/*
 * Names one credit check to act on, by CreditCheckID and EmployeeID, together with a validation
 * type. Its internal Instruction starts as Communication.Instruction.VerifyCredit, whereas
 * CreditCheckStructure starts as Status. The setters do no checks, and COM clients reach the
 * members only through IVerifiedCreditCheck.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class VerifiedCreditCheck : IVerifiedCreditCheck
	{
		private string _CreditCheckID = null;

		private string _EmployeeID = null;

		/// <summary>
		/// Starts at the enum's zero value until a caller sets it.
		/// </summary>
		private Communication.CreditDataValidationType _CCValidationType = 0;

		private string _Instruction = Communication.Instruction.VerifyCredit;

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
