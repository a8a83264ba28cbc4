/*
 * Produces the customer rows for a sync run from the accounting data at the dataset's path.
 * GetPartnerData first reads the home currency. Through one Customer module it then reads the
 * summaries for the period GetPeriod works out from today, followed by the codes of deleted
 * customers, and it returns live rows followed by deleted markers. The schema is keyed on code
 * rather than id, because deleted markers fill in only code and isDeleted. As in the other
 * queries, building the schema in the constructor also fills _fields in matching order.
 */
using TalvaLio.Model;
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Modules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class CustomerQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        private List<string> _fields = new List<string>();

        public CustomerQuery(IDataSyncAppService adapter)
        {
            _schema = GetSchema();
            this.Adapter = adapter;
        }
        protected override string OnGetName()
        {
            return "customer";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.CamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            SQLite.SQLiteDataset settings = (SQLite.SQLiteDataset)context.Dataset;

            System.Data.IDataReader reader = this.GetPartnerData(settings.Path);

            return new ZA50DataReader(null, reader, context, stateBefore, _schema);
        }


        #region helper functions

        private System.Data.IDataReader GetPartnerData(string path)
        {
            List<Customer> listOfCustomers = new List<Customer>();
            try
            {
                // Read once, before the module is opened. Every live customer gets this currency,
                // whatever its own CurrencyCode.
                string homeCurr = new ZA50GenParm().GetHomeCurrency(path);

                using (Sage.PartnerAccounting.Modules.Customer mod = new Sage.PartnerAccounting.Modules.Customer(path))
                {
                    // The same PPO365 string is passed to the summary, deleted-code and permission
                    // calls.
                    List<CustomerSummaryT> resultC = mod.GetCustomersSummaryList(GetPeriod(path), "PPO365", false, false);
                    listOfCustomers = MapAndFixData(resultC, homeCurr);

                    List<string> resultD = mod.GetDeletedCustomerCodes("PPO365");
                    List<Customer> deletedC = MakeDeletedCustomers(resultD);
                    listOfCustomers.AddRange(deletedC);

                    // Runs after both reads and inside the using block, so the module is still
                    // open. If either read throws, this call is skipped.
                    mod.CleanPermissions("PPO365");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ObjectReader.Create(listOfCustomers, _fields.ToArray());
        }

        /// <summary>
        /// Builds one marker per code, with isDeleted true and every other property at its default,
        /// id included.
        /// </summary>
        private List<Customer> MakeDeletedCustomers(List<string> listOfIDs)
        {
            List<Customer> result = new List<Customer>();
            // Each entry is a customer code, the schema key.
            foreach (string guid in listOfIDs)
            {
                Customer addMe = new Customer() { code = guid, isDeleted = true};
                result.Add(addMe);
            }
            return result;
        }

        /// <summary>
        /// Looks up the period that contains today's date. A result of 0 and a failed lookup both
        /// fall back to 13, so a successful lookup giving 4 returns 4, and any unsuccessful lookup
        /// returns 13.
        /// </summary>
        private int GetPeriod(string path)
        {
            bool success;
            int period = 0;
            using (GeneralLedger temp = new GeneralLedger(path))
            {
                period = temp.PeriodFromDate(DateTime.Now, out success);
            }
            if (period == 0 || !success)
                return 13;

            return period;
        }

        /// <summary>
        /// isDeleted defaults to false, and GetPartnerData does not pass it, so all mapped
        /// summaries come out as live rows.
        /// </summary>
        private List<Customer> MapAndFixData(List<CustomerSummaryT> data, string homeCurrency, bool isDeleted = false)
        {
            List<Customer> temp = new List<Customer>();
            Customer c;
            foreach (CustomerSummaryT cust in data)
            {
                // A blocked customer maps to status_active false and accountStatusId 1; an open
                // one maps to true and 0. The credit limit is kept only when CurrencyCode is 0, so
                // a customer with CurrencyCode 2 and a limit of 5000 gets 0. created is the fixed
                // date 1990/01/01, parsed from a string.
                c = new Customer()
                {
                    id = cust.Code,
                    created = Convert.ToDateTime("1990/01/01"),
                    lastModified = cust.UpdatedOn,
                    schema = "",
                    extensionProperties = "",
                    code = cust.Code,
                    description = cust.Description,
                    status_active = !cust.Blocked,
                    status_accountStatusId = (cust.Blocked)? "1" : "0",
                    status_creditPosition = "",
                    financial_balance = Convert.ToDecimal(cust.CurrentBalance),
                    financial_creditLimit = (decimal)((cust.CurrencyCode == 0) ? cust.CreditLimit : 0),
                    financial_currency = homeCurrency,
                    isDeleted = isDeleted
                };
                temp.Add(c);
            }
            return temp;
        }

        private ObjectSchema GetSchema()
        {
            // The key is code, not id, so live rows and deleted markers are matched on the same
            // property.
            ObjectSchema schema = new ObjectSchema()
            {
                Name = "customer",
                Key = new PropertySchema("code",
                System.Type.GetType("System.String")),
                Properties = this.GetFields()
            };

            return schema;
        }

        private PropertySchema[] GetFields()
        {
            return new List<PropertySchema>() {
                GetSchemaItem("id", "System.String"),
                GetSchemaItem("created", "System.DateTime"),
                GetSchemaItem("lastModified", "System.DateTime"),
                GetSchemaItem("schema", "System.String", false),
                GetSchemaItem("extensionProperties", "System.String", false),
                GetSchemaItem("code", "System.String"),
                GetSchemaItem("description", "System.String"),
                GetSchemaItem("status.active", "System.Boolean"),
                GetSchemaItem("status.accountStatusId", "System.String"),
                GetSchemaItem("status.creditPosition", "System.String", true),
                GetSchemaItem("financial.balance", "System.Decimal", true),
                GetSchemaItem("financial.currency", "System.String"),
                GetSchemaItem("financial.creditLimit", "System.Decimal", true),
                GetSchemaItem("isDeleted", "System.Boolean", false)
            }.ToArray();
        }

        /// <summary>
        /// Three fields pass true and become Sensitive: status.creditPosition, financial.balance
        /// and financial.creditLimit. All others stay Default.
        /// </summary>
        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var item = new PropertySchema(name, System.Type.GetType(type), NameNormalization.CamelCase);
            item.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            // Turns status.active into status_active, the Customer property that ObjectReader
            // reads.
            _fields.Add(name.Replace(".", "_"));

            return item;
        }

        #endregion

    }
}
