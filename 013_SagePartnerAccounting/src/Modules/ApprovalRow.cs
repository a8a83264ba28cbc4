/*
 * Holds the data for one transaction row and gives each field a default; only UserId checks its
 * input, and every other property accepts any assigned value.
 */
using System;


namespace Sage.PartnerAccounting.Modules
{
	public class ApprovalRow
	{
		/// <summary>
		/// Fallback stored by the UserId setter when the assigned value lies outside 0 to 99.
		/// </summary>
		private int _defaultUserId = 0;
		private int _userId = 0;
		public int UserId
		{
			get
			{
				return _userId;
			}
			// Out-of-range values are replaced rather than rejected: assigning 150 or -1 stores 0,
			// while 42 is stored as given.
			set
			{
				if (value < 0 || value > 99)
				{
					_userId = _defaultUserId;
				}
				else
				{
					_userId = value;
				}
			}
		}
		public string GUID
		{
			get;
			set;
		} = string.Empty;
		public enmSageCaptureTransactionType TrnType
		{
			get;
			set;
		} = enmSageCaptureTransactionType.sageCaptureExpense;
		public SageCaptureAccount BankAccount
		{
			get;
			set;
		}
		public SageCaptureAccount OtherAccount
		{
			get;
			set;
		}
		/// <summary>
		/// This default and the TrnDate default both take the clock time when the row is
		/// constructed, not when the property is read.
		/// </summary>
		public DateTime UploadDate
		{
			get;
			set;
		} = DateTime.Now;
		public string SenderEmail
		{
			get;
			set;
		} = string.Empty;
		public string Reference
		{
			get;
			set;
		} = string.Empty;
		public string Description
		{
			get;
			set;
		} = string.Empty;
		public int TaxType
		{
			get;
			set;
		} = 0;
		public double Amount
		{
			get;
			set;
		} = 0;
		public double TaxAmount
		{
			get;
			set;
		} = 0;
		public string JobCode
		{
			get;
			set;
		} = string.Empty;
		public string LocalImageLocation
		{
			get;
			set;
		} = string.Empty;
		public string RemoteImageLocation
		{
			get;
			set;
		} = string.Empty;
		public DateTime TrnDate
		{
			get;
			set;
		} = DateTime.Now;
	}
}
