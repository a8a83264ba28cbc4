/*
 * Declares the COM-visible surface of Communication. It covers serial number lookups and resets,
 * credit checks, and ID number, credit card and bank account validation. It also covers processing
 * of unsent and sent payments, sending accounts and checks for verification, and upgrade paths.
 * The nested enums of Communication, such as CreditDataValidationType and BankAccountType, pick
 * the kind of check, and results come back in the DataLayer.Netcash result types.
 */
using Newtonsoft.Json;
using SelmeVia.Comms.System;
using SelmeVia.Kernal.DataLayer.Netcash;
using SelmeVia.Kernal.Http;
using SelmeVia.Kernal.Reminders;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections;
using System.Net.Security;
using System.Net;
using System.Security.Cryptography;
using System;

namespace SelmeVia.Kernal
{
    /// <summary>
    /// The interface through which COM clients reach Communication.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface ICommunication
    {
        /// <summary>
        /// Returns an OrderedTable, so COM clients read the fields by key through IOrderedTable.
        /// </summary>
        OrderedTable GetSerialDetails(string key, string SerialNo);
        void ResetSerialNos(Communication.AuthCodeAplication app);
        CreditDataValidationResult CreditCheck(string ServiceKey, string CreditCheckID, string CustomerAccount, string CompanyID, string EmployeeID, string IDNumber, string Name, string Surname, Communication.CreditDataValidationType cvalType);
        AccountValidationResult ValidateCreditCard(Communication.CreditCardType CardType, int ExpiryMonth, int ExpiryYear, string CreditCardNo);
        IDValidationResult ValidateSAIDNumber(string SAIDNumber);
        AccountValidationResult GetBankAccountResult(string AccountID);
        AccountValidationResult GetBankAccountResult2(string AccountHolderName, string AVSNumber, bool SA_ID, Communication.BankAccountType BankAccountType, string BankBranchCode, string BankAccountNo, Communication.AccountValidationType valType);
        CreditDataValidationResult GetCreditCheckResult(string CreditCheckID);
        CreditDataValidationResult GetCreditCheckResult2(string IDNumber, Communication.CreditDataValidationType cvalType);
        CreditDataValidationResult GetIDCreditCheck(string IDNumber, string Name, string Surname);
        string ProccessUnsentPayments();
        /// <summary>
        /// Takes a product and a service key, and returns an array of strings where
        /// ProccessUnsentPayments returns one string.
        /// </summary>
        string[] ProccessUnsentPayments2(int ProductID, string ServiceKey);
        int ProccessStatusForSentPayments();
        void ProcessStatusForAccountsCreditData();
        /// <summary>
        /// The array is passed by ref, so the callee may replace the caller's reference.
        /// </summary>
        void WriteBytesToFile(ref byte[] bytes, string FilePath);
        void SendAccountsForVerification(string ServerPath);
        void SendCCHecksForVerification(string ServerPath);
        string[] GetUpgradePath(string AppName, string SerialNo);
    }
}
