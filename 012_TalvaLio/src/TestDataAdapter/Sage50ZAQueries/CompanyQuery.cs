/*
 * Produces a single "company" row that describes the ledger at the dataset's path. The constructor
 * builds a seven-property schema keyed on id and fills _fields with the matching column names.
 * OnRun casts the context's dataset to SQLiteDataset and passes its path to GetPartnerData. That
 * method derives the company's id and name from the path and looks up the base currency. The
 * one-item list is then wrapped in ObjectReader and ZA50DataReader.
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
    public class CompanyQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Only GetSchemaItem fills this list, during construction. Another GetSchema call would
        /// append all seven names again.
        /// </summary>
        private List<string> _fields = new List<string>();

        public CompanyQuery(IDataSyncAppService adapter)
        {
            _schema = GetSchema();
            base.Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "company";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.LowerCamel;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException if the dataset is not a SQLiteDataset.
            var dataset = (SQLiteDataset)context.Dataset;
            var reader = GetPartnerData(dataset.Path);

            return new ZA50DataReader(null, reader, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            // Drops colons and turns backslashes into dashes. For example, C:\Ledgers\Demo becomes
            // C\Ledgers\Demo and then C-Ledgers-Demo.
            var companyName = path.Replace(":", "").Replace("\\", "-");
            var data = new List<Company>();

              var company = new Company();

            // id and name both take the derived path text, so the row's key changes if the dataset
            // path changes.
            company.id = companyName;
            company.created = Convert.ToDateTime("1990/01/01");
            // Set to the local time of each run, so it differs between runs, while created is a
            // constant.
            company.lastModified = DateTime.Now;
            company.schema = "";
            company.extensionProperties = "";
            company.name = companyName;
            // Uses the same path as the rest of the row to look up the home currency.
            company.baseCurrency = new ZA50GenParm().GetHomeCurrency(path);

            data.Add(company);

            // Exactly one row results, with the seven columns named in _fields.
            return ObjectReader.Create(data, _fields.ToArray());
        }

        private Company MapAndFixData(Object data)
        {
            var results = new Company();

            return results;
        }

        //Build Schema for Dataset
        private ObjectSchema GetSchema()
        {

            var result = new ObjectSchema
            {
                Name = "company",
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
            result.Add(GetSchemaItem("name"));
            result.Add(GetSchemaItem("baseCurrency"));

            return result.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType returns null instead of throwing when the name is unknown. No caller
            // passes sensitive, so each property is SecurityCategory.Default.
            var result = new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel);
            result.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            // The company names contain no dots, so _fields holds them as written.
            _fields.Add(name.Replace(".", "_"));

            return result;
        }

    }
}
