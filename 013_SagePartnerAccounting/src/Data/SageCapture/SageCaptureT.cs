/*
 * Represents one captured transaction: upload and transaction dates, sender email, debit and
 * credit GDC and account pairs, reference, description, tax and amounts, job code, local and
 * remote image locations, and edit, approval, status, selection and rejection fields.
 */
using System;

namespace Sage.PartnerAccounting.Data.SageCapture
{
    public class SageCaptureT
    {
		public int Id { get; set; }

		/// <summary>
		/// TrnType and UserId are set to 0 explicitly, the same value an int would take anyway.
		/// </summary>
		public int TrnType { get; set; } = 0;

		public int UserId { get; set; } = 0;

		public DateTime UploadDate { get; set; }

		/// <summary>
		/// TrnDate is nullable while UploadDate is not, so a capture can exist without a
		/// transaction date but always has an upload date.
		/// </summary>
		public DateTime? TrnDate { get; set; }

		public String SenderEmail { get; set; }

		public int EntryType { get; set; }

		public String GDCDebit { get; set; }

		public String AccountDebit { get; set; }

		public String GDCCredit { get; set; }

		public String AccountCredit { get; set; }

		public String Reference { get; set; }

		public String Description { get; set; }

		public int TaxType { get; set; }

		public double Amount { get; set; }

		public double TaxAmount { get; set; }

		public String JobCode { get; set; }

		public Boolean SplitTax { get; set; }

		public String LocalImageLocation { get; set; }

		public Boolean Edited { get; set; }

		/// <summary>
		/// Backing fields for EditDate and ApprovedDate; those properties pass values straight
		/// through, so they act like auto-properties.
		/// </summary>
		private DateTime? editDate;
		private DateTime? approvedDate;

		public DateTime? EditDate
		{
			get
			{
				return editDate;
			}
			set
			{
				editDate = value;
			}
		}

		public Boolean Approved { get; set; }

		public DateTime? ApprovedDate
		{
			get
			{
				return approvedDate;
			}
			set
			{
				approvedDate = value;
			}
		}

		public int Status { get; set; }

		public Boolean Selected { get; set; }

		public String GUID { get; set; }

		public String RemoteImageLocation { get; set; }

		public String RejectionReason { get; set; }

		public String Spare { get; set; }
	}
}
