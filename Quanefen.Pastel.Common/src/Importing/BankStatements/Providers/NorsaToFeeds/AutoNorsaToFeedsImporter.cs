// The Netcash feed provider; its statement service is a plain stand-in (see the class comment).
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds
{
    /// <summary>
    /// The Netcash feeds: statements that Netcash's service sends for the product's service key.
    /// That service can't be had here and nothing names its address, so a request is answered
    /// with the service's refusal and an empty statement.
    /// </summary>
    [Export(typeof(IBankStatementImportProvider))]
    public sealed class AutoNorsaToFeedsImporter : BankStatementImportProviderBase
    {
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

        public BankStatement GetBankStatement()
        {
            throw new NorsaToStatementException(string.Format("The Netcash statement service is not available for key '{0}'.", norsaToGuid), new BankStatement(), true);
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
