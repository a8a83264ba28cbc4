/*
 * Pulls bank transactions from the cloud through CloudUtil and maps them into a BankStatement. The
 * constructor wires CloudUtil's token-change event to Organisation.SaveToken, so a token replaced
 * by the cloud layer is written to the CloudOrganisation table. GetBankStatements reads that table
 * back when the setup names an organisation but carries no token. Each cloud transaction becomes
 * one statement line through ConvertToBankTransaction.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Sage.BankingCloud.Client.Models;
using DataUI = Sage.Providers.AutoBankFeeds.DataAccess;
using Sage.Providers.AutoBankFeeds.DataAccess.Errors;
using Sage.Providers.AutoBankFeeds.DataAccess.Data;
using Sage.Providers.AutoBankFeeds.DataAccess.Cloud;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;
using Quanefen.Pastel.Common.Importing.BankStatements;

namespace Sage.Providers.AutoBankFeeds
{
    public class AutoBankFeedsParser
    {
        private CloudUtil _cloudUtil;

        public AutoBankFeedsParser(CloudSetup setup, Server server, DefaultSettings settings)
        {
            _cloudUtil = new CloudUtil(setup, server, settings);
            // Keeping the stored token current lets a later parser, built with an empty setup
            // token, reload it in GetBankStatements.
            _cloudUtil.CloudApiTokenChanged += new CloudUtil.CloudApiTokenChange(_cloudUtil_CloudApiTokenChanged);
        }

        public BankStatement GetBankStatements()
        {
            BankStatement bankStatement = new BankStatement();
            try
            {
                // The saved token is loaded only when an organisation is known and the setup has
                // no token; GetToken returns null when no row exists, and that null is passed on
                // to SetNewToken.
                if (!string.IsNullOrEmpty(_cloudUtil.CurSetup.OrganisationID) && string.IsNullOrEmpty(_cloudUtil.CurSetup.Token))
                {
                    string newToken = Organisation.GetToken(_cloudUtil.CurSetup.OrganisationID);
                    _cloudUtil.SetNewToken(newToken);
                }
   
                List<BankTransaction> res = _cloudUtil.GetTransactions();
                string accountId = _cloudUtil.CurSetup.BankAccountID;

                // A null result leaves the statement with no transactions rather than failing.
                if (res != null)
                {
                    List<BankStatementTransaction> transactions = new List<BankStatementTransaction>();
                    foreach (BankTransaction transaction in res)
                    {
                        transactions.Add(ConvertToBankTransaction(transaction, accountId));
                    }
                    bankStatement.Transactions.AddRange(transactions);
                }
            }
            catch(Exception e)
            {
                if (e is Models.DTO.Errors.DetailedException)
                {
                    Models.DTO.Errors.DetailedException ex = (Models.DTO.Errors.DetailedException)e;
                    // ErrorHelper sets SeeOther when a WebException arrived without a response.
                    // Such a DetailedException becomes a plain exception whose message is its
                    // StatusDescription, for example the internet-connection text; every other
                    // error is rethrown.
                    if (ex.ResponseDetails != null && ex.ResponseDetails.StatusCode == HttpStatusCode.SeeOther)
                    {
                        throw new Exception(ex.ResponseDetails.StatusDescription);
                    }
                    else 
                    {
                        throw e;
                    }                
                }
                else
                {
                    throw e;
                }
            }
            return bankStatement;
        }

        private void _cloudUtil_CloudApiTokenChanged(string OrganisationID, string newToken)
        {
            Organisation.SaveToken(OrganisationID, newToken);
        }

        private BankStatementTransaction ConvertToBankTransaction(BankTransaction transaction, string BankAccountID)
        {
            BankStatementTransaction newTrans = new BankStatementTransaction();

            // datePosted is nullable; a transaction without a posting date makes .Value throw
            // InvalidOperationException, which ends the whole statement through the catch above.
            newTrans.Date = transaction.datePosted.Value;
            newTrans.Description = transaction.transactionNarrative;
            // The id built on the next line joins the yyyyMMdd posting date, the cloud transaction
            // id and the account id with no separators, so id 42 on account ACC1 becomes the eight
            // date digits followed by 42ACC1.
            newTrans.InclusiveAmount = Convert.ToDecimal(transaction.transactionAmount);
            // Make transaction id unique by adding date string
            newTrans.TransactionId = string.Format("{0}{1}{2}", newTrans.Date.ToString("yyyyMMdd"), transaction.transactionId.ToString(), BankAccountID);
            // Zero counts as a receipt: 0.00 and 15.50 give Receipt, and -15.50 gives Payment.
            newTrans.PaymentReceipt = (newTrans.InclusiveAmount >= 0 ? "Receipt" : "Payment");
            newTrans.Reference = transaction.referenceNumber;
            newTrans.Category = transaction.category.topLevelCategory;
            newTrans.TransactionType = transaction.transactionType;
            // Extra1 keeps the bare cloud id, because TransactionId has the date and account mixed
            // in.
            newTrans.Extra1 = transaction.transactionId.ToString();

            return newTrans;
        }
    }
}
