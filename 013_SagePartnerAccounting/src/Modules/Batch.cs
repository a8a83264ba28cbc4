/*
 * Posts single ledger batch lines. A caller fills a BatchRow with the application's own enums and
 * plain types, and Import converts it into a BatchLineClass and hands it to the shared
 * Transactions object. The data and install paths given to the constructor are copied onto that
 * object on every Import, so changing DataPath or InstallPath later affects the next import.
 */
using System;
using BTCALL_VerX;

namespace Sage.PartnerAccounting.Modules
{
	public class Batch
	{
		public class BatchRow
		{
			/// <summary>
			/// The enm-prefixed members are aliases that share the values of the first three, so
			/// either name compares equal.
			/// </summary>
			public enum enmAccType
			{
				atGeneralLedger,
				atCustomer,
				atSupplier,
				enmAccTypeGL = atGeneralLedger,
				enmAccTypeDebtors = atCustomer,
				enmAccTypeCreditors = atSupplier
			}

			public enum enmDrCr
			{
				Debit,
				Credit,
				enmDrCrDR = Debit,
				enmDrCrCR = Credit
			}

			public enmAccType AccountType { get; set; }

			public enmDrCr DrCr { get; set; }

			public string AccountNumber { get; set; }

			public double Amount { get; set; }

			public double BankExchangeRate { get; set; }

			public string ContraAccount { get; set; }

			public string Description { get; set; }

			public double DiscountAmount { get; set; }

			public int DiscountTaxType { get; set; }

			public int EntryType { get; set; }

			public double ExchangeRate { get; set; }

			public DateTime TrnDate { get; set; }

			public string JobCode { get; set; }

			public string MatchRef { get; set; }

			public bool OriginalInvoice { get; set; }

			public int Period { get; set; }

			public string Reference { get; set; }

			public double TaxAmount { get; set; }

			public int TaxType { get; set; }

			public int UserId { get; set; }
		}

		private string _dataPath = string.Empty;

		private string _installPath = string.Empty;

		private Transactions _trn = new Transactions();

		private BatchLineClass bl = new BatchLineClass();

		private AccountT acc = new AccountT();

		public string DataPath
		{
			get
			{
				return _dataPath;
			}
			set
			{
				_dataPath = value;
			}
		}

		public string InstallPath
		{
			get
			{
				return _installPath;
			}
			set
			{
				_installPath = value;
			}
		}

		public Batch(string dataPath, string installPath)
		{
			DataPath = dataPath;
			InstallPath = installPath;
		}

		/// <summary>
		/// Import fails with an exception if the ledger call returns any status other than zero.
		/// </summary>
		public void Import(BatchRow btRow)
		{
			try
			{
				_trn.DataPath = _dataPath;
				_trn.InstallPath = _installPath;
				BatchLineClass bat = new BatchLineClass();
				// Only general ledger and customer are tested explicitly; any other value,
				// including one cast from an out-of-range integer, is posted as a supplier line.
				if (btRow.AccountType == BatchRow.enmAccType.atGeneralLedger)
				{
					bat.AccountType = (enmAccountType.acGeneralLedger);
				}
				else if (btRow.AccountType == BatchRow.enmAccType.atCustomer)
				{
					bat.AccountType = (enmAccountType.acCustomer);
				}
				else
				{
					bat.AccountType = (enmAccountType.acSupplier);
				}
				// A credit is marked "C" and its Amount and TaxAmount are negated, so a credit of
				// 100 with tax 15 goes out as -100 and -15. A debit keeps its signs.
				bat.DrCr = ((btRow.DrCr == BatchRow.enmDrCr.Debit) ? "D" : "C");
				bat.Amount = (double)((btRow.DrCr == BatchRow.enmDrCr.Credit) ? (btRow.Amount * -1.0) : btRow.Amount);
				bat.TaxAmount = (double)((btRow.DrCr == BatchRow.enmDrCr.Credit) ? (btRow.TaxAmount * -1.0) : btRow.TaxAmount);
				bat.AccountNumber = btRow.AccountNumber;
				bat.BankExchangeRate = btRow.BankExchangeRate;
				bat.ContraAccount = btRow.ContraAccount;
				bat.Description = btRow.Description;
				bat.DiscountAmount = btRow.DiscountAmount;
				// Convert.ToInt16 throws OverflowException for values outside -32768 to 32767, so
				// an oversized Period, UserId, TaxType or EntryType stops the import before
				// anything is posted.
				bat.DiscountTaxType = System.Convert.ToInt16(btRow.DiscountTaxType);
				bat.EntryType = System.Convert.ToInt16(btRow.EntryType);
				bat.ExchangeRate = btRow.ExchangeRate;
				bat.JobCode = btRow.JobCode;
				bat.TrnDate = btRow.TrnDate;
				bat.MatchRef = btRow.MatchRef;
				bat.OriginalInvoice = btRow.OriginalInvoice;
				bat.Period = System.Convert.ToInt16(btRow.Period);
				bat.Reference = btRow.Reference;
				bat.TaxType = System.Convert.ToInt16(btRow.TaxType);
				bat.UserId = System.Convert.ToInt16(btRow.UserId);
				int res = _trn.ImportGLBatch(_installPath, _dataPath, bat);
				if (res != 0)
				{
					throw new Exception("Batch line import returned status " + res);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
