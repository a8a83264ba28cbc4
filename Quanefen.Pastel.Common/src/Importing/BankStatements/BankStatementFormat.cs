using System;
using System.Collections.Generic;

namespace Quanefen.Pastel.Common.Importing.BankStatements
{
    /// <summary>
    /// A statement layout that a provider reads. A provider's default format takes the provider's
    /// title and id; the host lists formats sorted by title and keeps the chosen FormatId.
    /// </summary>
    public class BankStatementFormat : IComparable<BankStatementFormat>
    {
        public BankStatementFormat(IBankStatementImportProvider provider)
        {
            Provider = provider;
            Title = provider.Title;
            FormatId = provider.ProviderId;
            SupportedCountryCodes = new List<string>();
            DateFormats = new string[0];
        }

        public IBankStatementImportProvider Provider { get; private set; }

        public string Title { get; set; }

        public Guid FormatId { get; set; }

        /// <summary>
        /// Countries whose hosts are offered this format; an empty list offers it to every host.
        /// </summary>
        public List<string> SupportedCountryCodes { get; private set; }

        /// <summary>
        /// Date layouts tried in turn on a file's dates, for formats whose files carry them as text.
        /// </summary>
        public string[] DateFormats { get; set; }

        public List<string> SupportedFileTypeExtensions
        {
            get { return Provider.SupportedFileTypeExtensions; }
        }

        public bool CountryCodeSupported(string countryCode)
        {
            return SupportedCountryCodes.Count == 0 || SupportedCountryCodes.Contains(countryCode);
        }

        public int CompareTo(BankStatementFormat other)
        {
            return string.Compare(Title, other.Title, StringComparison.CurrentCultureIgnoreCase);
        }
    }

    /// <summary>
    /// Parameters of a format; the MT940 format starts with an empty set.
    /// </summary>
    public class BankStatementParameters
    {
    }

    /// <summary>
    /// Where a field stands on a fixed-width statement line.
    /// </summary>
    public class BankStatementField
    {
        public int Position { get; set; }
        public int Length { get; set; }
    }
}
