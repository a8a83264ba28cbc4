/*
 * Holds one payment record as plain fields behind get/set properties, with no validation or other
 * logic. The attributes make the class serializable and expose it to COM through the IPaymentRec2
 * interface it implements. The constructor sets only the creation date, so every other member
 * starts at its type default. The setters of the flags, of the N_-prefixed transaction properties
 * and of the sent and status-check dates are marked ComVisible(false), and Clone returns a shallow
 * copy of the whole record.
 */
using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// ClassInterfaceType.None stops a class interface from being generated, so COM clients reach
    /// these members only through the implemented interface, not through the class itself.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PaymentRec2 : IPaymentRec2
    {
        /// <summary>
        /// Each field below backs exactly one property; no property reads or writes more than its
        /// own field.
        /// </summary>
        private string paymentRecID;
        private int productID;
        private string batchID;
        private string programVersion;
        private string customerAccount;
        private string payrollReferenceID;
        private string employeeID;
        private string companyID;
        private string accountName;
        private bool validated;
        private bool verified;
        private string bankAccountName;
        /// <summary>
        /// Stored as a raw short code; nothing here limits which values are accepted, so any short,
        /// including 0 or negatives, passes through.
        /// </summary>
        private short bankAccountType;
        private string bankBranchCode;
        private string bankAccountNo;
        private double paymentAmount;
        private DateTime paymentDate;
        private string beneficiaryReference;
        private string email;
        private string cellNo;
        private string errorMessage;
        private string serviceKey;
        private short bankDetailType;
        /// <summary>
        /// These six fields, from transactionDate through vat, back the N_ properties, whose names
        /// differ from the field names (for example, N_Transactionid reads transactionId), so
        /// search by property when tracing them.
        /// </summary>
        private DateTime transactionDate;
        private string transactionType;
        private string transactionId;
        private string description;
        private double amount;
        private string symbol;
        private double vat;
        private DateTime dateSent;
        private DateTime statusCheckDate;
        private string payUser;
        private string extraField302;
        private string extraField303;
        private DateTime dateCreated;

        /// <summary>
        /// DateTime.Today gives the local date with a time of 00:00:00, so a record built at 14:30
        /// still carries midnight of that day. Strings remain null, numbers 0, flags false and
        /// other dates DateTime.MinValue until set.
        /// </summary>
        public PaymentRec2() => this.dateCreated = DateTime.Today;

        public string PaymentRecID
        {
            get => this.paymentRecID;
            set => this.paymentRecID = value;
        }

        public int ProductID
        {
            get => this.productID;
            set => this.productID = value;
        }

        public string BatchID
        {
            get => this.batchID;
            set => this.batchID = value;
        }

        public string ProgramVersion
        {
            get => this.programVersion;
            set => this.programVersion = value;
        }

        public string CustomerAccount
        {
            get => this.customerAccount;
            set => this.customerAccount = value;
        }

        public string PayrollReferenceID
        {
            get => this.payrollReferenceID;
            set => this.payrollReferenceID = value;
        }

        public string EmployeeID
        {
            get => this.employeeID;
            set => this.employeeID = value;
        }

        public string CompanyID
        {
            get => this.companyID;
            set => this.companyID = value;
        }

        public string AccountName
        {
            get => this.accountName;
            set => this.accountName = value;
        }

        public short BankDetailType
        {
            get => this.bankDetailType;
            set => this.bankDetailType = value;
        }

        public string BankAccountName
        {
            get => this.bankAccountName;
            set => this.bankAccountName = value;
        }

        public short BankAccountType
        {
            get => this.bankAccountType;
            set => this.bankAccountType = value;
        }

        public string BankBranchCode
        {
            get => this.bankBranchCode;
            set => this.bankBranchCode = value;
        }

        public string BankAccountNo
        {
            get => this.bankAccountNo;
            set => this.bankAccountNo = value;
        }

        /// <summary>
        /// A double amount is binary floating point, so a value such as 0.1 is not held exactly;
        /// any rounding to a fixed number of decimals is left to callers.
        /// </summary>
        public double PaymentAmount
        {
            get => this.paymentAmount;
            set => this.paymentAmount = value;
        }

        public DateTime PaymentDate
        {
            get => this.paymentDate;
            set => this.paymentDate = value;
        }

        public string BeneficiaryReference
        {
            get => this.beneficiaryReference;
            set => this.beneficiaryReference = value;
        }

        public string Email
        {
            get => this.email;
            set => this.email = value;
        }

        public string CellNo
        {
            get => this.cellNo;
            set => this.cellNo = value;
        }

        public string ErrorMessage
        {
            get => this.errorMessage;
            set => this.errorMessage = value;
        }

        public string ServiceKey
        {
            get => this.serviceKey;
            set => this.serviceKey = value;
        }

        /// <summary>
        /// The getter stays visible to COM while the setter is marked ComVisible(false); the same
        /// pattern repeats on each property down to StatusCheckDate.
        /// </summary>
        public bool Validated
        {
            get => this.validated;
            [ComVisible(false)]
            set => this.validated = value;
        }

        public bool Verified
        {
            get => this.verified;
            [ComVisible(false)]
            set => this.verified = value;
        }

        /// <summary>
        /// Property name and backing field differ, as with the other N_ members: this reads and
        /// writes transactionDate.
        /// </summary>
        public DateTime N_TransactionDate
        {
            get => this.transactionDate;
            [ComVisible(false)]
            set => this.transactionDate = value;
        }

        public string N_TransactionType
        {
            get => this.transactionType;
            [ComVisible(false)]
            set => this.transactionType = value;
        }

        public string N_Transactionid
        {
            get => this.transactionId;
            [ComVisible(false)]
            set => this.transactionId = value;
        }

        public string N_Description
        {
            get => this.description;
            [ComVisible(false)]
            set => this.description = value;
        }

        public double N_Amount
        {
            get => this.amount;
            [ComVisible(false)]
            set => this.amount = value;
        }

        public string N_Symbol
        {
            get => this.symbol;
            [ComVisible(false)]
            set => this.symbol = value;
        }

        public double N_VAT
        {
            get => this.vat;
            [ComVisible(false)]
            set => this.vat = value;
        }

        /// <summary>
        /// Unlike DateCreated, this date is not set by the constructor, so it reads as
        /// DateTime.MinValue until assigned.
        /// </summary>
        public DateTime DateSent
        {
            get => this.dateSent;
            [ComVisible(false)]
            set => this.dateSent = value;
        }

        public DateTime StatusCheckDate
        {
            get => this.statusCheckDate;
            [ComVisible(false)]
            set => this.statusCheckDate = value;
        }

        public string PayUser
        {
            get => this.payUser;
            set => this.payUser = value;
        }

        public string ExtraField302
        {
            get => this.extraField302;
            set => this.extraField302 = value;
        }

        public string ExtraField303
        {
            get => this.extraField303;
            set => this.extraField303 = value;
        }

        /// <summary>
        /// Public read but internal write: code outside this assembly cannot change the creation
        /// date, although code inside it may overwrite the value set by the constructor.
        /// </summary>
        public DateTime DateCreated
        {
            get => this.dateCreated;
            internal set => this.dateCreated = value;
        }

        /// <summary>
        /// MemberwiseClone copies every field: numbers, flags and dates by value, strings by
        /// reference, which is harmless because strings are immutable. The result is typed as
        /// object, so callers must cast it back to PaymentRec2.
        /// </summary>
        public object Clone() => this.MemberwiseClone();
    }
}
