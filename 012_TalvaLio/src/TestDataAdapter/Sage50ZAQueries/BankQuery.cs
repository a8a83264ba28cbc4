/*
 * Turns the cashbooks of a general ledger into "bank" rows for the sync run. The constructor
 * builds an eleven-property schema keyed on id and fills _fields along the way, so the reader's
 * column names line up with it. OnRun passes the SQLite dataset path to GetPartnerData. That
 * method reads the home currency, lists the cashbooks through a GeneralLedger opened on that path,
 * and maps each one to a Bank in MapAndFixData. The list is wrapped in ObjectReader and then in
 * ZA50DataReader.
 */
using TalvaLio.Model;
using TalvaLio.SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Db = Sage.PartnerAccounting;
using Sage.PartnerAccounting.Modules;
using Sage.PartnerAccounting.Data.GeneralLedger;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class BankQuery : DataQuery
    {
        /// <summary>
        /// The constructor replaces this with GetSchema's result.
        /// </summary>
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Filled only by GetSchemaItem during construction. A second GetSchema call would append
        /// all eleven names again.
        /// </summary>
        private List<string> _fields = new List<string>();

        public BankQuery(IDataSyncAppService adapter)
        {
            _schema = GetSchema();
            base.Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "bank";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.LowerCamel;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException if the context's dataset is not a SQLiteDataset.
            var dataset = (SQLiteDataset)context.Dataset;
            var reader = GetPartnerData(dataset.Path);

            return new ZA50DataReader(null, reader, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            var data = new List<Bank>();
            // Read once, before the ledger is opened, and copied into every row's currency.
            var homeCurrency = new ZA50GenParm().GetHomeCurrency(path);

             //GL Module
            using (var gl = new GeneralLedger(path))
            {
                            //Get Accounts
                var accounts = gl.GetCashbooksList();

                // The mapped list replaces the empty one made above. Mapping finishes inside the
                // using block, so the ledger is disposed only after every cashbook has been read.
                data = MapAndFixData(accounts, homeCurrency);
            }

            // Each Bank becomes one row, with columns for the eleven names in _fields.
            return ObjectReader.Create(data, _fields.ToArray());
        }

        private List<Bank> MapAndFixData(List<CashbookT> data, string homeCurrency)
        {
            var results = new List<Bank>();

            // An empty cashbook list yields no rows. A null list would throw at the foreach.
            foreach (var item in data)
            {
                // Account fills both id and code. created is a constant, while lastModified takes
                // the local time of the run, so it differs on every run. balance is always zero,
                // and parentAccountId and type stay empty.
                var account = new Bank
                {
                    id = item.Account,
                    created = new DateTime(1990, 1, 1),
                    lastModified = DateTime.Now,
                    schema = string.Empty,
                    extensionProperties = string.Empty,
                    code = item.Account,
                    description = item.Description,
                    currency = homeCurrency,
                    balance = Decimal.Zero,
                    parentAccountId = string.Empty,
                    type = string.Empty
                };

                 results.Add(account);
            }

            return results;
        }

        //Build Schema for Dataset
        private ObjectSchema GetSchema()
        {

            var result = new ObjectSchema
            {
                Name = "bank",
                Key = new PropertySchema("id", Type.GetType("System.String")),
                Properties = GetFields()
            };

            return result;
        }

        private PropertySchema[] GetFields()
        {
            var result = new List<PropertySchema>();

            result.Add(GetSchemaItem("id"));
            result.Add(GetSchemaItem("created", "System.DateTime"));
            result.Add(GetSchemaItem("lastModified", "System.DateTime"));
            result.Add(GetSchemaItem("schema"));
            result.Add(GetSchemaItem("extensionProperties"));
            result.Add(GetSchemaItem("code"));
            result.Add(GetSchemaItem("description"));
            result.Add(GetSchemaItem("currency"));
            // Registered as System.Decimal to match Bank.balance; every other property except the
            // two dates is a string.
            result.Add(GetSchemaItem("balance", "System.Decimal"));
            result.Add(GetSchemaItem("parentAccountId"));
            result.Add(GetSchemaItem("type"));

            return result.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType returns null for a name it cannot resolve. No caller passes sensitive,
            // so every property is SecurityCategory.Default.
            var result = new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel);
            result.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            // The names here contain no dots, so _fields holds them exactly as written.
            _fields.Add(name.Replace(".", "_"));

            return result;
        }
    }
}
