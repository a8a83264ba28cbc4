/*
 * Carries the outcome of one credit data check back to callers. Public getters and internal
 * setters mean only this assembly can populate it. COM exposure uses ClassInterfaceType.None, so
 * COM clients see only the ICreditDataValidationResult members. Each property is an independent
 * stored value with no checks and no derived data, and anything left unassigned keeps its type's
 * default.
 */
using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class CreditDataValidationResult : ICreditDataValidationResult
    {
        private Communication.ValidationStatus status;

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

        /// <summary>
        /// The getter hands back the same array reference the setter received, with no copy. A
        /// caller that changes its elements therefore changes what every later reader sees. It is
        /// null until set.
        /// </summary>
        private byte[] result;

        public byte[] Result
        {
            get
            {
                return(result);
            }
            internal set
            {
                result = value;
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

        private string creditCheckId;

        public string CreditCheckID
        {
            get
            {
                return (creditCheckId);
            }
            internal set
            {
                creditCheckId = value;
            }
        }

        /// <summary>
        /// IDVCode and IDVCodeDescription are stored separately. Nothing here keeps the description
        /// in step with the code.
        /// </summary>
        private string idvCode;

        public string IDVCode
        {
            get
            {
                return (idvCode);
            }
            internal set
            {
                idvCode = value;
            }
        }

        private string idvCodeDescription;

        public string IDVCodeDescription
        {
            get
            {
                return (idvCodeDescription);
            }
            internal set
            {
                idvCodeDescription = value;
            }
        }

        /// <summary>
        /// MatchingName and MatchingSurname are independent strings and are null when never
        /// assigned.
        /// </summary>
        private string matchingName;

        public string MatchingName
        {
            get
            {
                return (matchingName);
            }
            internal set
            {
                matchingName = value;
            }
        }

        private string matchingSurname;

        public string MatchingSurname
        {
            get
            {
                return (matchingSurname);
            }
            internal set
            {
                matchingSurname = value;
            }
        }

        /// <summary>
        /// DateTime cannot be null, so an unassigned deceased date reads as DateTime.MinValue.
        /// Callers can only tell "not set" by comparing against that value.
        /// </summary>
        private DateTime deceasedDate;

        public DateTime DeceasedDate
        {
            get
            {
                return (deceasedDate);
            }
            internal set
            {
                deceasedDate = value;
            }
        }

        /// <summary>
        /// Not tied to CreditCheckID; changing one leaves the other as it was.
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
