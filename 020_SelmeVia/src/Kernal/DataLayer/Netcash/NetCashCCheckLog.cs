/*
 * Defines two serializable log rows. NetCashCCheckLog keeps a credit check request together with
 * its result and sending state, and NetCashIDVerLog keeps an ID number verification with its
 * outcome. Both are plain property bags.
 */
using System;

namespace SelmeVia.Kernal.DataLayer.Netcash
{
    /// <summary>
    /// One logged credit check request and its result, as NetCashAccountLog is for a bank account.
    /// </summary>
    [Serializable]
    public class NetCashCCheckLog
    {
        public int LogTypeID { get; set; }
        public int ProductID { get; set; }
        public string CreditCheckID { get; set; }
        public string CompanyID { get; set; }
        public string EmployeeID { get; set; }
        public string IDNumber { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        /// <summary>
        /// ValidationType is stored as an int, not as the Communication.CreditDataValidationType
        /// that the request interface uses.
        /// </summary>
        public int ValidationType { get; set; }
        public string IDVCode { get; set; }
        public string IDVCodeDescription { get; set; }
        public string MatchingName { get; set; }
        public string MatchingSurname { get; set; }
        public string DeceasedDate { get; set; }
        /// <summary>
        /// Result is text here, while ICreditDataValidationResult gives the result as a byte array.
        /// </summary>
        public string Result { get; set; }
        public string ServiceKey { get; set; }
        /// <summary>
        /// LastChecked, DateSent and DateCreated are typed object rather than DateTime, so they can
        /// hold any value, including null.
        /// </summary>
        public object LastChecked { get; set; }
        public object DateSent { get; set; }
        public string ErrorMessage { get; set; }
        public bool Validated { get; set; }
        public bool Verified { get; set; }
        public string PollIdentifier { get; set; }
        public string BatchID { get; set; }
        public object DateCreated { get; set; }
    }

    /// <summary>
    /// One logged ID number verification and its result.
    /// </summary>
    [Serializable]
    public class NetCashIDVerLog
    {
        public int LogTypeID { get; set; }
        public int ProductID { get; set; }
        public string IDNumber { get; set; }
        public string CompanyID { get; set; }
        public string EmployeeID { get; set; }
        public bool IDValid { get; set; }
        public string IDVCode { get; set; }
        public string IDVCodeDescription { get; set; }
        public string MatchingName { get; set; }
        public string MatchingSurname { get; set; }
        public string DeceasedDate { get; set; }
        public string ServiceKey { get; set; }
        /// <summary>
        /// As in NetCashCCheckLog, LastChecked and DateCreated are object rather than DateTime.
        /// </summary>
        public object LastChecked { get; set; }
        public string ErrorMessage { get; set; }
        public bool Verified { get; set; }
        public object DateCreated { get; set; }
    }
}
