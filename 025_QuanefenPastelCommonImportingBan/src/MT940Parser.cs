/*
 * Turns raw MT940 text into a BankStatement with one transaction per :61: record. findRecords
 * splits the text into tagged records and glues continuation lines onto the record they follow.
 * ParseContent then walks those records. It reads the date, sign and amount of each :61: message
 * through getTranRecord, and takes the description from an immediately following :86: record.
 * Document numbers come from the base parser's per-date sequence, so the order of the :61: records
 * decides their numbering.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Quanefen.Pastel.Common.Importing;

namespace Quanefen.Pastel.Common.Importing.BankStatements.Providers.MT940
{
    public class MT940Parser : ParserBase
    {
        private const string DATE_FORMAT = "yyMMdd";

        public MT940Parser()
        {
        }

        public override BankStatement ParseContent(string fileContent)
        {
            BankStatement oBankStatement = new BankStatement();
            oBankStatement.Transactions = new List<BankStatementTransaction>();
            var records = findRecords(fileContent);
            BankStatementTransaction oBankTran = new BankStatementTransaction();
            for (int index = 0; index < records.Count; index++)
            {
                Record record = records[index];
                // Only :61: records create transactions; a :86: record is read only as the
                // description of the :61: just before it, and other tags are skipped.
                if (record.Tag == Tags.STATEMENT)
                {
                    var tranRecord = getTranRecord(record.Message);
                    oBankTran = new BankStatementTransaction()
                    {
                        LinkTypeId = 1,
                        Date = tranRecord.Date,
                        InclusiveAmount = Convert.ToDecimal(tranRecord.EffectiveAmount)
                    };
                    // Joins the yyyyMMdd date, a fresh GUID and the statement's AccountId, which
                    // nothing in this method sets, so the GUID is what makes each id distinct.
                    oBankTran.TransactionId = string.Format("{0}{1}{2}", oBankTran.Date.ToString("yyyyMMdd"),
                        Guid.NewGuid().ToString(), oBankStatement.AccountId);
                    // Produces "yyyyMMdd-N", where N is whatever the base class returns for that
                    // date key; the date string is the key, so the numbering is per day. The
                    // amount rule below counts zero as a receipt.
                    oBankTran.DocumentNumber = string.Format("{0}-{1}", oBankTran.Date.ToString("yyyyMMdd"),
                        base.GetNextSequenceNumberForDate(oBankTran.Date.ToString("yyyyMMdd")));
                    oBankTran.Reference = oBankTran.DocumentNumber;
                    oBankTran.PaymentReceipt = (oBankTran.InclusiveAmount >= 0 ? "Receipt" : "Payment");
                    oBankStatement.Transactions.Add(oBankTran);

                    if ((records.Count > index + 1))
                    {
                        Record recordWithInfo = records[index + 1];
                        if (recordWithInfo.Tag == Tags.INFORMATION)
                        {
                            // Line breaks of one or two CR/LF characters and runs of two or more
                            // whitespace characters become single spaces, so "Paid to\r\nSupplier"
                            // becomes "Paid to Supplier".
                            oBankTran.Description = Regex.Replace(recordWithInfo.Message, @"([\r\n]{1,2}|\s{2,})", " ").TrimEnd();
                        }
                    }
                }
            }
            return oBankStatement;
        }

        private TransactionRecord getTranRecord(string message)
        {
            // Groups: a six-digit yyMMdd value date; an optional four-digit date that is never
            // read; the credit/debit mark C, D, RC or RD, with C and D allowed a trailing space;
            // up to 15 digits or commas for the amount; and the remaining text.
            var pattern = @"(\d{6})(\d{4})?(C|D|C |D |RC|RD)([\d\,]{1,15})(.*)";
            var match = Regex.Match(message, pattern);
            if (match.Success)
            {
                return new TransactionRecord()
                {
                    Date = DateTime.ParseExact(match.Groups[1].Value
                        , DATE_FORMAT
                        , Thread.CurrentThread.CurrentCulture, System.Globalization.DateTimeStyles.None),
                    Indicator = match.Groups[3].Value.Trim(),
                    Amount = double.Parse(match.Groups[4].Value.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)),
                    Description = match.Groups[5].Value.Trim(),
                };
            }
            throw new FormatException("An error occurred while parsing MT940 record.");
        }

        private List<Record> findRecords(string messageText)
        {
            // Splits only on \n, so a CRLF line keeps its \r; the Trim calls below strip it from
            // messages.
            var lines = Regex.Split(messageText.Trim(), @"\n");
            var records = new List<Record>();
            Record oRec = new Record();
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                // A line that is exactly "-" is not a tag line. Unless it is the last line, a new
                // empty record is added to the list at once, with LineNo pointing one-based at the
                // following line.
                if (line == "-")
                {
                    if (i < lines.Length - 1)
                    {
                        oRec = new Record();
                        oRec.LineNo = i + 2;
                        records.Add(oRec);
                    }
                    continue;
                }
                // A tag line looks like ":61:rest". One to four characters between the colons form
                // the tag, and the rest is the message.
                var match = Regex.Match(line, @"\:(.{1,4})\:(.*)");
                if (match.Success)
                {
                    // Adds the record built so far, which for the first tag is the initial empty
                    // record, then starts a new record from this tag line.
                    records.Add(oRec);
                    oRec = new Record();
                    oRec.LineNo = i + 1;
                    oRec.Tag = match.Groups[1].Value;
                    oRec.Message = match.Groups[2].Value.Trim();
                }
                else
                {
                    // A non-tag line is a continuation. It is joined to the current message with
                    // CRLF, unless that message is still blank.
                    if (!string.IsNullOrWhiteSpace(oRec.Message))
                    {
                        oRec.Message += "\r\n";
                    }
                    oRec.Message += line.Trim();
                }
            }
            return records;
        }

        private string getFieldValue(string line, BankStatementField field)
        {
            return line.Substring((int)field.Position, (int)field.Length);
        }

        private decimal getAmount(string rawValue)
        {
            // Reads an optional trailing sign, and treats the amount as implied cents when there
            // is no '.'. For example, "12345-" gives amount 12345 and sign -1, the sign becomes
            // -0.01, and the result is -123.45. "12.50+" stays 12.5.
            double sign = 1;
            double amount = 0;

            if (rawValue.EndsWith("+") || rawValue.EndsWith("-"))
            {
                if (rawValue.EndsWith("-"))
                {
                    sign = -1;
                }
                amount = double.Parse(rawValue.Substring(0, rawValue.Length - 1));
            }
            else
            {
                amount = double.Parse(rawValue);
            }

            if (rawValue.IndexOf('.') < 0)
            {
                sign *= 0.01;
            }

            amount *= sign;
            return Convert.ToDecimal(amount);
        }

        private class Record
        {
            public string Tag { get; set; }
            public string Message { get; set; }
            public int LineNo { get; set; }
        }

        private class TransactionRecord
        {
            public DateTime Date { get; set; }
            public double Amount { get; set; }
            public string Description { get; set; }
            public string Indicator { get; set; }
            public string TransactionCode { get; set; }

            /// <summary>
            /// Negates the amount for the D and RC marks; C, RD and any other mark keep it as
            /// parsed, so D with 50 yields -50.
            /// </summary>
            public double EffectiveAmount
            {
                get
                {
                    if (Indicator.Trim().Equals("D", StringComparison.CurrentCultureIgnoreCase) ||
                        Indicator.Trim().Equals("RC", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return (-Amount);
                    }
                    else
                    {
                        return Amount;
                    }
                }
            }
        }

        private static class Tags
        {
            public const string STATEMENT = "61";
            public const string INFORMATION = "86";
        }
    }
}
