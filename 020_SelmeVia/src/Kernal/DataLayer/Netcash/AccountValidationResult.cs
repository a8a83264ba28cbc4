/*
 * Holds the outcome of one account validation for outside callers. Every property has a public
 * getter and an internal setter, so only code in the same assembly can fill it in. COM exposure
 * uses ClassInterfaceType.None, so COM clients reach the object only through
 * IAccountValidationResult and not through a generated class interface. Each property returns
 * whatever was last assigned. Fields never assigned keep their defaults: false, null, or the enum
 * value 0.
 */
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class AccountValidationResult : IAccountValidationResult
    {
        /// <summary>
        /// Both enum fields hold the underlying value 0 until the assembly assigns them.
        /// </summary>
        private Communication.ValidationStatus status;
        private Communication.AccountValidationType validType;

        public Communication.ValidationStatus Status
        {
            get
            {
                return(status);
            }
            internal set
            {
                status = value;
            }
        }

        public Communication.AccountValidationType ValidType
        {
            get
            {
                return(validType);
            }
            internal set
            {
                validType = value;
            }
        }

        /// <summary>
        /// Stays false unless set, so a result that was never filled in reads as an invalid
        /// account.
        /// </summary>
        private bool accountValid;

        public bool AccountValid
        {
            get
            {
                return (accountValid);
            }
            internal set
            {
                accountValid = value;
            }
        }

        private bool avsCheckMatch;

        public bool AVSCheckMatch
        {
            get
            {
                return (avsCheckMatch);
            }
            internal set
            {
                avsCheckMatch = value;
            }
        }

        /// <summary>
        /// LastNameMatch, AccountActive and PeriodActive are strings rather than flags. They carry
        /// whatever text was assigned and are null when never set.
        /// </summary>
        private string lastNameMatch;

        public string LastNameMatch
        {
            get
            {
                return (lastNameMatch);
            }
            internal set
            {
                lastNameMatch = value;
            }
        }

        private string accountActive;

        public string AccountActive
        {
            get
            {
                return (accountActive);
            }
            internal set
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
            internal set
            {
                periodActive = value;
            }
        }

        private string errorMessage;

        public string ErrorMessage
        {
            get
            {
                return (errorMessage);
            }
            internal set
            {
                errorMessage = value;
            }
        }

        private string accountId;

        public string AccountID
        {
            get
            {
                return (accountId);
            }
            internal set
            {
                accountId = value;
            }
        }

        /// <summary>
        /// IDChanged is independent of AccountID. Assigning one never touches the other.
        /// </summary>
        private bool idChanged;

        public bool IDChanged
        {
            get
            {
                return (idChanged);
            }
            internal set
            {
                idChanged = value;
            }
        }
    }
}
