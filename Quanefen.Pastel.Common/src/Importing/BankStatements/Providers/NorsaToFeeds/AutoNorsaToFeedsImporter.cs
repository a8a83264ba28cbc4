using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using NifServiceContracts;
using Sage.Pastel.Persistence;

namespace Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds
{
    /// <summary>
    /// The Netcash feeds: the merchant statement that the payment service (NorsaToNIF.INIWS_NIF, the
    /// host's configured endpoint "BasicHttpBinding_INIWS_NIF") keeps for the product's service key.
    /// A statement is asked for from the day after the last statement date of the key's feeds in
    /// the cashbook database, and fetched by the polling id that the request answers. Its text is a
    /// Netcash CSV statement (see CsvImporter); an answer that starts with "ERROR" is the
    /// service's refusal.
    /// </summary>
    [Export(typeof(IBankStatementImportProvider))]
    public sealed class AutoNorsaToFeedsImporter : BankStatementImportProviderBase
    {
        private const string Refused = "ERROR";
        private string norsaToGuid;

        public override string Title { get { return "(Netcash Feeds)"; } }

        public override string Description { get { return "Automatic Netcash Feeds Importer"; } }

        public override Guid ProviderId { get { return new Guid("6C1D2E3F-4A5B-4C6D-8E9F-0A1B2C3D4E5F"); } }

        /// <summary>
        /// Nothing is read from disk.
        /// </summary>
        public override List<string> SupportedFileTypeExtensions { get { return new List<string> { "Not Supported" }; } }

        /// <summary>
        /// The Netcash service key of the product.
        /// </summary>
        public void Set(string guid)
        {
            norsaToGuid = guid;
        }

        /// <summary>
        /// The statement's lines carry their Netcash transaction type and its ledger account; the
        /// feed is recorded with the date of its newest line.
        /// </summary>
        public BankStatement GetBankStatement()
        {
            var helper = new VistaDBHelper();
            string fromDate = helper.GetLastStatementImportDate(norsaToGuid).AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string answer;
            // The workspace asks on its window's thread: under Mono, a service call made there with
            // the window's SynchronizationContext waits for that thread and times out.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                using (var factory = new ChannelFactory<INorsaToNifContract>("BasicHttpBinding_INIWS_NIF"))
                {
                    INorsaToNifContract service = factory.CreateChannel();
                    answer = service.RequestMerchantStatement(norsaToGuid, fromDate);
                    if (!answer.StartsWith(Refused))
                        answer = service.RetrieveMerchantStatement(norsaToGuid, answer);
                }
            }
            catch (Exception e) when (e is CommunicationException || e is TimeoutException)
            {
                throw new NorsaToStatementException(e.Message, new BankStatement(), false);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
            if (answer.StartsWith(Refused))
                throw new NorsaToStatementException(answer, new BankStatement(), true);

            BankStatement statement = new CsvImporter.CsvParser(CsvImporter.DateFormats, norsaToGuid, true).ParseContent(answer);
            Dictionary<string, string> ledgers = helper.GetNorsaToTransactionTypeDictionary();
            foreach (SageBankStatementTransaction tran in statement.Transactions)
            {
                string ledger;
                ledgers.TryGetValue(tran.TransactionType ?? "", out ledger);
                tran.NorsaToLedgerAccount = ledger;
            }
            if (statement.Transactions.Count > 0)
                helper.SaveFeed(norsaToGuid, statement.Transactions.Max(t => t.Date), DateTime.Now);
            return statement;
        }

        /// <summary>
        /// The file name and format are ignored; the statement comes from the feed.
        /// </summary>
        public override BankStatement GetBankStatement(string fullFileName, BankStatementFormat format)
        {
            return GetBankStatement();
        }
    }

    /// <summary>
    /// A Netcash feed request that failed, with what was read before the failure. A service
    /// defined error is one the service itself reported, whose message is meant for the user.
    /// </summary>
    public class NorsaToStatementException : Exception
    {
        public NorsaToStatementException(string message, BankStatement statement, bool isServiceDefinedError)
            : base(message)
        {
            Statement = statement;
            IsServiceDefinedError = isServiceDefinedError;
        }

        public BankStatement Statement { get; private set; }

        public bool IsServiceDefinedError { get; private set; }
    }
}
