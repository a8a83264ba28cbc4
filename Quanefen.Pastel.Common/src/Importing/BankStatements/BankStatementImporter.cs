using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Quanefen.Pastel.Common.Importing.BankStatements.Providers.NorsaToFeeds;

namespace Quanefen.Pastel.Common.Importing.BankStatements
{
    /// <summary>
    /// The MEF host of the import providers. They are found in the folder this assembly is loaded
    /// from, the host's own folder: the providers the host refers to (the bank feeds), the plug-ins
    /// laid out beside it (MT940) and this assembly's own (CSV, Netcash feeds).
    /// </summary>
    public class BankStatementImporter
    {
        private const string BankFeedsTitle = "(Bank Feeds)";
        private const string NetcashFeedsTitle = "(Netcash Feeds)";

        private readonly bool isCloud;
        private readonly bool registered;
        private readonly CompositionContainer container;

        [ImportMany(typeof(IBankStatementImportProvider))]
        private List<IBankStatementImportProvider> providers = new List<IBankStatementImportProvider>();

        /// <param name="isCloud">The host has the banking cloud set up.</param>
        /// <param name="registered">The product's registration, as the host gives it.</param>
        /// <param name="guid">The Netcash service key, handed on to the Netcash providers.</param>
        public BankStatementImporter(bool isCloud, bool registered, string guid)
        {
            this.isCloud = isCloud;
            this.registered = registered;
            container = new CompositionContainer(new DirectoryCatalog(Path.GetDirectoryName(typeof(BankStatementImporter).Assembly.Location)));
            container.ComposeParts(this);
            foreach (var provider in providers.OfType<CsvImporter>())
                provider.Set(guid);
            foreach (var provider in providers.OfType<AutoNorsaToFeedsImporter>())
                provider.Set(guid);
        }

        /// <summary>
        /// The formats of every provider found. The feeds are the product's online services: an
        /// unregistered product is not offered them, and the bank feeds need the banking cloud too.
        /// </summary>
        public List<BankStatementFormat> GetImportProviderFormats()
        {
            return providers.SelectMany(provider => provider.Formats)
                .Where(format => format.Provider.Title != BankFeedsTitle || (registered && isCloud))
                .Where(format => format.Provider.Title != NetcashFeedsTitle || registered)
                .ToList();
        }
    }
}
