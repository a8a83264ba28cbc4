// Stand-in for the payment service's batch file calls that SelmeVia (020) makes: a file of bank
// account checks, credit checks or payments is taken, checked against the seeded accounts and
// people, and its report is kept under the token that the upload answers. Also the merchant
// statement that the cashbook import's Netcash feed (Quanefen.Pastel.Common) asks for: the seeded
// lines of the service key from the date asked, kept under the polling id that the request answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;

namespace SelmeViaServices
{
    [ServiceContract(ConfigurationName = "NorsaToNIF.INIWS_NIF")]
    interface INorsaToNifContract
    {
        [OperationContract(Action = "http://tempuri.org/INIWS_NIF/BatchFileUpload", ReplyAction = "http://tempuri.org/INIWS_NIF/BatchFileUploadResponse")]
        string BatchFileUpload(string ServiceKey, string File);
        [OperationContract(Action = "http://tempuri.org/INIWS_NIF/RequestAVSReport", ReplyAction = "http://tempuri.org/INIWS_NIF/RequestAVSReportResponse")]
        string RequestAVSReport(string ServiceKey, string FileToken);
        [OperationContract(Action = "http://tempuri.org/INIWS_NIF/RequestCreditDataReport", ReplyAction = "http://tempuri.org/INIWS_NIF/RequestCreditDataReportResponse")]
        string[] RequestCreditDataReport(string ServiceKey, string FileToken);
        [OperationContract(Action = "http://tempuri.org/INIWS_NIF/RequestFileUploadReport", ReplyAction = "http://tempuri.org/INIWS_NIF/RequestFileUploadReportResponse")]
        string RequestFileUploadReport(string ServiceKey, string FileToken);
        [OperationContract(Action = "http://tempuri.org/INIWS_NIF/RequestMerchantStatement", ReplyAction = "http://tempuri.org/INIWS_NIF/RequestMerchantStatementResponse")]
        string RequestMerchantStatement(string ServiceKey, string FromActionDate);
        [OperationContract(Action = "http://tempuri.org/INIWS_NIF/RetrieveMerchantStatement", ReplyAction = "http://tempuri.org/INIWS_NIF/RetrieveMerchantStatementResponse")]
        string RetrieveMerchantStatement(string ServiceKey, string PollingId);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    class PaymentService : INorsaToNifContract
    {
        readonly Seed seed;
        /// <summary>
        /// Each uploaded file's key, instruction and report lines, by token.
        /// </summary>
        readonly Dictionary<string, Tuple<string, string, List<string>>> files = new Dictionary<string, Tuple<string, string, List<string>>>();

        public PaymentService(Seed seed)
        {
            this.seed = seed;
        }

        public string BatchFileUpload(string ServiceKey, string File)
        {
            List<string[]> lines = File.Split('\n').Where(l => l.Length > 0).Select(l => l.Split('\t')).ToList();
            if (string.IsNullOrEmpty(ServiceKey) || (seed.serviceKeys.Count > 0 && !seed.serviceKeys.Contains(ServiceKey))) return "ERROR: The service key is not valid.";
            if (lines.Count == 0 || lines[0][0] != "H" || lines[0][1] != ServiceKey) return "ERROR: The file has no header of this service key.";
            List<string[]> records = lines.Where(l => l[0] == "T").ToList();
            string[] footer = lines.FirstOrDefault(l => l[0] == "F");
            List<string> report;
            switch (lines[0][2])
            {
                case "VerifyBank": report = records.Select(CheckAccount).ToList(); break;
                case "VerifyCredit": report = records.Select(CheckCredit).ToList(); break;
                case "Payment":
                    if (footer != null && (int.Parse(footer[1]) != records.Count || Math.Abs(double.Parse(footer[2], CultureInfo.InvariantCulture) - records.Sum(r => double.Parse(r[6], CultureInfo.InvariantCulture))) > 0.005))
                        return "ERROR: The footer's count or total does not match the payments.";
                    report = records.Select(Pay).ToList();
                    break;
                default: return "ERROR: Unknown instruction " + lines[0][2] + ".";
            }
            string token = Guid.NewGuid().ToString("N");
            files[token] = Tuple.Create(ServiceKey, lines[0][2], report);
            return token;
        }

        public string RequestAVSReport(string ServiceKey, string FileToken) { return string.Join("\n", Report(ServiceKey, FileToken, "VerifyBank")); }
        public string[] RequestCreditDataReport(string ServiceKey, string FileToken) { return Report(ServiceKey, FileToken, "VerifyCredit").ToArray(); }
        public string RequestFileUploadReport(string ServiceKey, string FileToken) { return string.Join("\n", Report(ServiceKey, FileToken, "Payment")); }

        /// <summary>
        /// The key's lines dated on or after FromActionDate (yyyy-MM-dd), as a CSV statement with
        /// a header line; an unknown key or a date that doesn't read is refused.
        /// </summary>
        public string RequestMerchantStatement(string ServiceKey, string FromActionDate)
        {
            List<StatementLine> lines;
            DateTime from;
            if (ServiceKey == null || !seed.merchantStatements.TryGetValue(ServiceKey, out lines)) return "ERROR: The service key is not valid.";
            if (!DateTime.TryParseExact(FromActionDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out from)) return "ERROR: The from action date is not a date.";
            string token = Guid.NewGuid().ToString("N");
            files[token] = Tuple.Create(ServiceKey, "MerchantStatement", new[] { "Date,Description,Amount,Reference,TransactionType" }
                .Concat(lines.Where(l => l.date >= from).OrderBy(l => l.date).Select(l => string.Join(",", l.date.ToString("yyyy-MM-dd"), Quoted(l.description), l.amount.ToString(CultureInfo.InvariantCulture), Quoted(l.reference), l.transactionType))).ToList());
            return token;
        }

        public string RetrieveMerchantStatement(string ServiceKey, string PollingId) { return string.Join("\n", Report(ServiceKey, PollingId, "MerchantStatement")); }

        static string Quoted(string s) { return "\"" + (s ?? "").Replace("\"", "\"\"") + "\""; }

        List<string> Report(string key, string token, string instruction)
        {
            Tuple<string, string, List<string>> file;
            if (token == null || !files.TryGetValue(token, out file) || file.Item1 != key || file.Item2 != instruction) return new List<string> { "ERROR: No such file of this service key." };
            return file.Item3;
        }

        BankAccount Account(string branch, string number)
        {
            return seed.accounts.FirstOrDefault(a => Digits(a.branchCode) == Digits(branch) && Digits(a.accountNo) == Digits(number));
        }

        static string Digits(string s) { return new string((s ?? "").Where(char.IsDigit).ToArray()); }

        static string LastWord(string s) { return (s ?? "").Trim().Split(' ').Last().ToUpperInvariant(); }

        /// <summary>
        /// T, id, ID number, SA ID, holder, type, branch, account, check type (1: verification) ->
        /// id, valid, ID matches, surname matches, active, period active, error.
        /// </summary>
        string CheckAccount(string[] r)
        {
            BankAccount a = Account(r[6], r[7]);
            if (a == null) return string.Join("\t", r[1], "0", "0", "", "", "", "No account with this branch code and number.");
            bool verify = r[8] == "1";
            return string.Join("\t", r[1], "1", verify && a.idNumber == r[2] ? "1" : "0", verify ? (LastWord(a.holder) == LastWord(r[4]) ? "Y" : "N") : "", a.active, a.periodActive, "");
        }

        /// <summary>
        /// T, id, ID number, name, surname, check type (0: ID only) -> id, IDV code, its
        /// description, name, surname, deceased date, report.
        /// </summary>
        string CheckCredit(string[] r)
        {
            Person p = seed.people.FirstOrDefault(x => x.idNumber == r[2]);
            if (p == null) return string.Join("\t", r[1], "1", "ID number not found", "", "", "", "");
            bool deceased = !string.IsNullOrEmpty(p.deceasedDate);
            return string.Join("\t", r[1], deceased ? "2" : "0", deceased ? "Deceased" : "ID number found", p.name, p.surname, p.deceasedDate ?? "", r[5] == "0" ? "" : p.creditReport.Replace("\n", "\\n"));
        }

        /// <summary>
        /// T, id, holder, type, branch, account, amount, date, reference -> id, status,
        /// transaction, date, description.
        /// </summary>
        string Pay(string[] r)
        {
            BankAccount a = Account(r[4], r[5]);
            return a == null || a.active != "Y"
                ? string.Join("\t", r[1], "Rejected", "", r[7], a == null ? "No account with this branch code and number." : "The account is not active.")
                : string.Join("\t", r[1], "Accepted", Guid.NewGuid().ToString("N").Substring(0, 12), r[7], "Paid " + r[6] + " to " + r[2]);
        }
    }
}
