/*
 * Describes one logged bank account check as a plain mutable record. Every property has a public
 * getter and setter that simply read or write a backing field, with no validation or cross-checks.
 * The Serializable attribute lets the whole object, private fields included, pass through .NET
 * serialization. Because of that, any value stored in the object-typed date fields must itself be
 * serializable. LogTypeID and AccountType are plain ints, and the nested LogType and
 * BankAccountType enums supply named values for them. Both enums start numbering at 1, so a newly
 * constructed log holding 0 in either field matches no named member.
 */
using System;
using System.Data.SqlClient;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    [Serializable]
    public class NetCashAccountLog
    {
        /// <summary>
        /// Holds a LogType value as an int. For example, (int)LogType.Account_Verification stores
        /// 2, and 0 means it was never set.
        /// </summary>
        private int logTypeId;
        private string accountId;

        public int LogTypeID
        {
            get
            {
                return (logTypeId);
            }
            set
            {
                logTypeId = value;
            }
        }

        /// <summary>
        /// The product that asked for the check.
        /// </summary>
        public int ProductID { get; set; }

        public string AccountID
        {
            get
            {
                return (accountId);
            }
            set
            {
                accountId = value;
            }
        }

        private string companyId;

        public string CompanyID
        {
            get
            {
                return (companyId);
            }
            set
            {
                companyId = value;
            }
        }

        private string employeeId;

        public string EmployeeID
        {
            get
            {
                return (employeeId);
            }
            set
            {
                employeeId = value;
            }
        }

        private string idNumber;

        public string IDNumber
        {
            get
            {
                return (idNumber);
            }
            set
            {
                idNumber = value;
            }
        }

        /// <summary>
        /// IsIDNumber is a flag kept apart from IDNumber. Nothing here derives it from the content
        /// of that string.
        /// </summary>
        private bool isIdNumber;

        public bool IsIDNumber
        {
            get
            {
                return (isIdNumber);
            }
            set
            {
                isIdNumber = value;
            }
        }

        private string accountName;

        public string AccountName
        {
            get
            {
                return (accountName);
            }
            set
            {
                accountName = value;
            }
        }

        /// <summary>
        /// Holds a BankAccountType value as an int; for example, Savings is stored as 2. Any other
        /// int is accepted without error.
        /// </summary>
        private int accountType;

        public int AccountType
        {
            get
            {
                return (accountType);
            }
            set
            {
                accountType = value;
            }
        }

        private string accountBranch;

        public string AccountBranch
        {
            get
            {
                return (accountBranch);
            }
            set
            {
                accountBranch = value;
            }
        }

        private string accountNumber;

        public string AccountNumber
        {
            get
            {
                return (accountNumber);
            }
            set
            {
                accountNumber = value;
            }
        }

        /// <summary>
        /// IsValid, Validated and Verified are three separate flags with no link in code. Setting
        /// one never changes another.
        /// </summary>
        private bool isValid;

        public bool IsValid
        {
            get
            {
                return (isValid);
            }
            set
            {
                isValid = value;
            }
        }

        private bool avsCheckMatch;

        public bool AVSCheckMatch
        {
            get
            {
                return (avsCheckMatch);
            }
            set
            {
                avsCheckMatch = value;
            }
        }

        private string lastNameMatch;

        public string LastNameMatch
        {
            get
            {
                return (lastNameMatch);
            }
            set
            {
                lastNameMatch = value;
            }
        }

        /// <summary>
        /// AccountActive and PeriodActive are free text, not booleans, and stay null unless
        /// assigned.
        /// </summary>
        private string accountActive;

        public string AccountActive
        {
            get
            {
                return (accountActive);
            }
            set
            {
                accountActive = value;
            }
        }

        private string periodActive;

        public string PeriodActive
        {
            get
            {
                return (periodActive);
            }
            set
            {
                periodActive = value;
            }
        }

        private string serviceKey;

        public string ServiceKey
        {
            get
            {
                return (serviceKey);
            }
            set
            {
                serviceKey = value;
            }
        }

        /// <summary>
        /// Typed object rather than DateTime, so it can be null, which a DateTime could not.
        /// Readers must check the runtime type before casting. DateSent and DateCreated work the
        /// same way.
        /// </summary>
        private object lastChecked;

        public object LastChecked
        {
            get
            {
                return (lastChecked);
            }
            set
            {
                lastChecked = value;
            }
        }

        private object dateSent;

        public object DateSent
        {
            get
            {
                return (dateSent);
            }
            set
            {
                dateSent = value;
            }
        }

        private string errorMessage;

        public string ErrorMessage
        {
            get
            {
                return (errorMessage);
            }
            set
            {
                errorMessage = value;
            }
        }

        private bool validated;

        public bool Validated
        {
            get
            {
                return (validated);
            }
            set
            {
                validated = value;
            }
        }

        private bool verified;

        public bool Verified
        {
            get
            {
                return (verified);
            }
            set
            {
                verified = value;
            }
        }

        /// <summary>
        /// PollIdentifier and BatchID are stored exactly as given and are null until assigned.
        /// </summary>
        private string pollIdentifier;

        public string PollIdentifier
        {
            get
            {
                return (pollIdentifier);
            }
            set
            {
                pollIdentifier = value;
            }
        }

        private string batchId;

        public string BatchID
        {
            get
            {
                return (batchId);
            }
            set
            {
                batchId = value;
            }
        }

        private object dateCreated;

        public object DateCreated
        {
            get
            {
                return (dateCreated);
            }
            set
            {
                dateCreated = value;
            }
        }

        /// <summary>
        /// Underlying values are Current__Checking 1, Savings 2 and Transmission 3. The double
        /// underscore is part of the member name, so ToString yields it as written.
        /// </summary>
        public enum BankAccountType
        {
            Current__Checking = 1,
            Savings = 2,
            Transmission = 3
        }

        /// <summary>
        /// LogType values 1 and 2 match what LogTypeID holds when set from this enum. An int
        /// outside that range still assigns to LogTypeID without complaint.
        /// </summary>
        public enum LogType
        {
            Account_Validation = 1,
            Account_Verification = 2
        }
    }   

}
