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

    class FeedTransaction
    {
        public DateTime date;
        public string description;
        public double amount;
    }
}
