using System.Collections.Generic;

namespace Quanefen.Pastel.Common.Importing.BankStatements
{
    /// <summary>
    /// A statement read by an import provider: the bank's transactions in file order.
    /// </summary>
    public class BankStatement
    {
        public BankStatement()
        {
            Transactions = new List<BankStatementTransaction>();
        }

        public string BankName { get; set; }

        public string AccountId { get; set; }

        public List<BankStatementTransaction> Transactions { get; set; }
    }
}
