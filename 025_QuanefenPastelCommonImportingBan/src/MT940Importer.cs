/*
 * Imports MT940 bank statements. MEF finds the importer through its export as
 * IBankStatementImportProvider. A caller passes a file path, with optional date formats that are
 * stored on the default format. The importer checks that the file exists, reads the whole stream
 * as text and hands it to MT940Parser. Failures while reading or parsing surface as
 * InvalidFileFormatImportException, and a missing path surfaces as FileNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Quanefen.Pastel.Common.Exceptions;
using Quanefen.Pastel.Common.Logging;

namespace Quanefen.Pastel.Common.Importing.BankStatements.Providers.MT940
{
    [Export(typeof(IBankStatementImportProvider))]
    public sealed class MT940Importer : BankStatementImportProviderBase
    {
        private const string title = "MT940";
        private const string description = "Bank Statement MT940 Importer";
        private const string providerId = "5945b661-790c-4c70-be25-2da5e7a79c6f";
        private const string supportedFileTypes = "940,STA";
        private const string InvalidFormatMessage = "File format is invalid";
        private ILogger logger;

        public override string Title { get { return title; } }

        public override string Description { get { return description; } }

        public override Guid ProviderId { get { return new Guid(providerId); } }

        /// <summary>
        /// Splitting builds a new list holding "940" and "STA" on each call, so a caller that
        /// changes it does not affect later calls.
        /// </summary>
        public override List<string> SupportedFileTypeExtensions { get { return supportedFileTypes.Split(',').ToList(); } }
        
        public MT940Importer()
        {
            logger = Logger.Create();
            // Adds the NL and INTL country codes to this instance's default format.
            DefaultFormat.SupportedCountryCodes.AddRange(new string[]{"NL", "INTL"});
        }

        public BankStatement GetBankStatement(string fullFileName, params string[] dateFormats)
        {
            DefaultFormat.DateFormats = dateFormats;
            return GetBankStatement(fullFileName, DefaultFormat);
        }

        public override BankStatement GetBankStatement(string fullFileName, BankStatementFormat format)
        {
            if (!File.Exists(fullFileName))
            {
                throw new FileNotFoundException("STA file not found.");
            }
            var statementFormat = format as MT940ImportFormat;
            // The FileStream is not disposed here; it closes when GetBankTransactions closes the
            // StreamReader that wraps it.
            return GetBankTransactions(new FileStream(fullFileName, FileMode.Open), statementFormat);
        }

        private BankStatement GetBankTransactions(Stream stream, MT940ImportFormat format)
        {
            StreamReader reader = null;
            var response = new BankStatement();
            try
            {
                var parser = new MT940Parser();
                reader = new StreamReader(stream);
                string content = reader.ReadToEnd();
                response = parser.ParseContent(content);
            }
            catch (InvalidFileFormatImportException icfe)
            {
                throw icfe;
            }
            catch (Exception e)
            {
                // Other errors, such as the FormatException MT940Parser throws for an unmatched
                // :61: message, are wrapped with the generic invalid-format message.
                throw new InvalidFileFormatImportException(InvalidFormatMessage, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return response;
        }

    }
}
