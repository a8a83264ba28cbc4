/*
 * Exposes the cloud bank feed as a bank statement import provider, published through a MEF export.
 * A host first passes in the cloud setup, server and settings with SetCloudInfo. Each
 * GetBankStatement call then builds a fresh AutoBankFeedsParser from those stored objects and
 * returns its statement, so nothing fetched is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Quanefen.Pastel.Common.Importing.BankStatements;
using Sage.Providers.AutoBankFeeds.Models.DTO.Cloud;

namespace Sage.Providers.AutoBankFeeds
{
    [Export(typeof(IBankStatementImportProvider))]
    public sealed class AutoBankFeedsImporter : BankStatementImportProviderBase
    {
        private readonly string title = "(Bank Feeds)";
        private readonly string description = "Auto Bank Feeds Importer";
        /// <summary>
        /// Parsed into a Guid on every ProviderId read, so it must stay a valid GUID string or that
        /// getter throws FormatException.
        /// </summary>
        private readonly string providerId = "19A6A1BE-279A-4A65-BC82-B762C8AA7A3E";
        private readonly Quanefen.Pastel.Common.Logging.ILogger logger;

        private CloudSetup _setup;
        private Server _server;
        private DefaultSettings _settings;

        public override string Title
        {
            get { return this.title; }
        }

        public override Guid ProviderId
        {
            get { return Guid.Parse(this.providerId); }
        }

        public override string Description
        {
            get { return this.description; }
        }

        public AutoBankFeedsImporter()
        {
            
        }

        /// <summary>
        /// Must run before either GetBankStatement overload; until then the three fields are null
        /// and are handed to the parser as null.
        /// </summary>
        public void SetCloudInfo(CloudSetup setup, Server server, DefaultSettings settings)
        {
            _setup = setup;
            _server = server;
            _settings = settings;
        }

        public BankStatement GetBankStatement()
        {
            AutoBankFeedsParser parser = new AutoBankFeedsParser(_setup, _server, _settings);
            return parser.GetBankStatements();
        }

        /// <summary>
        /// The file name and format are ignored; the statement always comes from the cloud feed,
        /// exactly as in the parameterless overload.
        /// </summary>
        public override BankStatement GetBankStatement(string fullFileName, BankStatementFormat format)
        {
            AutoBankFeedsParser parser = new AutoBankFeedsParser(_setup, _server, _settings);
            return parser.GetBankStatements();
        }

        public override List<string> SupportedFileTypeExtensions
        {
            get
            {
                // A single placeholder entry rather than a real extension, since this provider
                // reads no files.
                return new List<string>() { "Not Supported" };
            }
        }
    }
}
