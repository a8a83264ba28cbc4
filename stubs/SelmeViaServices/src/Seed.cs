// Stand-in for SelmeVia's web services: the data they are seeded with.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace SelmeViaServices
{
    class Seed
    {
        /// <summary>
        /// The payment service's keys; when none are given, any key that is not empty is taken.
        /// </summary>
        public List<string> serviceKeys = new List<string>();
        public List<BankAccount> accounts = new List<BankAccount>();
        public List<Person> people = new List<Person>();
        public List<Bank> banks = new List<Bank>();
        public Dictionary<string, string[]> upgradePaths = new Dictionary<string, string[]>();
        public Dictionary<string, string> commands = new Dictionary<string, string>();
        public List<JObject> categories = new List<JObject>();
        /// <summary>
        /// Live reminders as the library reads them, with the ProductID they are for (0: every product).
        /// </summary>
        public List<JObject> reminders = new List<JObject>();
        /// <summary>
        /// The stores that mobility sync is taken for (CompanyID, UserName, Password).
        /// </summary>
        public List<JObject> mobilityStores = new List<JObject>();
        /// <summary>
        /// The merchant statement lines of each service key that has a Netcash merchant account.
        /// </summary>
        public Dictionary<string, List<StatementLine>> merchantStatements = new Dictionary<string, List<StatementLine>>();
    }

    class BankAccount
    {
        public string branchCode, accountNo, holder, idNumber, active = "Y", periodActive = "";
    }

    class Person
    {
        public string idNumber, name, surname, deceasedDate, creditReport = "";
    }

    /// <summary>
    /// A bank that users link by its login fields' values (login), with its accounts.
    /// </summary>
    class Bank
    {
        public string id, name, country;
        public List<string> loginFields = new List<string>();
        public Dictionary<string, string> login = new Dictionary<string, string>();
        public List<FeedAccount> accounts = new List<FeedAccount>();
    }

    class FeedAccount
    {
        public string accountNumber, caption;
        public double balance;
        public List<FeedTransaction> transactions = new List<FeedTransaction>();
    }

    class StatementLine
    {
        public DateTime date;
        public string description, reference, transactionType;
        public decimal amount;
    }

    class FeedTransaction
    {
        public DateTime date;
        public string description;
        public double amount;
    }
}
