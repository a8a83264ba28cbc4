using System;
using System.Collections.Generic;

namespace Quanefen.Pastel.Common.Importing.BankStatements
{
    /// <summary>
    /// The contract under which import providers are exported: [Export(typeof(IBankStatementImportProvider))].
    /// </summary>
    public interface IBankStatementImportProvider
    {
        string Title { get; }

        Guid ProviderId { get; }

        /// <summary>
        /// File extensions without the leading dot, e.g. "940" and "STA".
        /// </summary>
        List<string> SupportedFileTypeExtensions { get; }

        /// <summary>
        /// The formats the provider offers the host.
        /// </summary>
        List<BankStatementFormat> Formats { get; }

        BankStatement GetBankStatement(string fullFileName, BankStatementFormat format);
    }

    /// <summary>
    /// Base of the providers: each has a default format that carries its own title and id.
    /// </summary>
    public abstract class BankStatementImportProviderBase : IBankStatementImportProvider
    {
        private BankStatementFormat defaultFormat;

        public abstract string Title { get; }

        public abstract string Description { get; }

        public abstract Guid ProviderId { get; }

        public abstract List<string> SupportedFileTypeExtensions { get; }

        public BankStatementFormat DefaultFormat
        {
            get { return defaultFormat ?? (defaultFormat = new BankStatementFormat(this)); }
        }

        public virtual List<BankStatementFormat> Formats
        {
            get { return new List<BankStatementFormat> { DefaultFormat }; }
        }

        public abstract BankStatement GetBankStatement(string fullFileName, BankStatementFormat format);
    }

    /// <summary>
    /// Base of the statement parsers; it numbers the documents of each day in turn.
    /// </summary>
    public abstract class ParserBase
    {
        private readonly Dictionary<string, int> sequences = new Dictionary<string, int>();

        public abstract BankStatement ParseContent(string fileContent);

        /// <summary>
        /// 1 for the first call with a date key, then 2, 3 and so on for that key.
        /// </summary>
        protected int GetNextSequenceNumberForDate(string dateKey)
        {
            int sequence;
            sequences.TryGetValue(dateKey, out sequence);
            sequences[dateKey] = ++sequence;
            return sequence;
        }
    }
}
