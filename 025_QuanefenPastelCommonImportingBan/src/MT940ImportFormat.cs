/*
 * Describes the MT940 statement format by tying a provider to the given format id, and starts it
 * with an empty parameter set.
 */
using System;

namespace Quanefen.Pastel.Common.Importing.BankStatements.Providers.MT940
{
    internal class MT940ImportFormat : BankStatementFormat
    {
        public MT940ImportFormat(IBankStatementImportProvider provider, Guid formatID)
            : base(provider)
        {
            FormatId = formatID;
            Parameters = new BankStatementParameters();
        }

        public BankStatementParameters Parameters { get; set; }
    }
}
