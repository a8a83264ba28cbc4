/*
 * Serves a fixed two-row "accountStatus" list to the sync run as a data reader. The constructor
 * builds the schema once. Building it also fills _fields, so the column names given to
 * ObjectReader.Create come out in the same order as the schema properties. OnRun takes the SQLite
 * dataset path and builds the rows in GetPartnerData. It then wraps that reader, with the schema
 * and delta state, in a ZA50DataReader.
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
    public class AccountStatusQuery : DataQuery
    {
        /// <summary>
        /// The constructor replaces this with GetSchema's result.
        /// </summary>
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Only GetSchemaItem adds to this list of column names. The field initializer runs before
        /// the constructor body, so the list exists when GetSchema is called. Calling GetSchema a
        /// second time would append every name again.
        /// </summary>
        private List<string> _fields = new List<string>();

        public AccountStatusQuery(IDataSyncAppService adapter)
        {
            // Must run before any OnRun, because this call is what fills _fields.
            _schema = GetSchema();
            base.Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "accountStatus";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.LowerCamel;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException if the context holds any other dataset type.
            var dataset = (SQLiteDataset)context.Dataset;
            var reader = GetPartnerData(dataset.Path);

            return new ZA50DataReader(null, reader, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            var companyName = path.Replace(":", "").Replace("\\", "-");
            var data = new List<AccountStatus>();

            var schema = "";

            //Add properties for each account status
            data.Add(new AccountStatus { id = "0", created = new DateTime(2017, 10, 1), lastModified = new DateTime(2017, 10, 1), schema = schema, extensionProperties = "", code = "0", description = "Active" });
            // Code mirrors id in both rows, so id "1" pairs with code "1". Both rows use the same
            // constant created and lastModified values, so neither changes between runs.
            data.Add(new AccountStatus { id = "1", created = new DateTime(2017, 10, 1), lastModified = new DateTime(2017, 10, 1), schema = schema, extensionProperties = "", code = "1", description = "Blocked" });

            // Each AccountStatus becomes one row, and its columns are the seven names in _fields.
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
                Name = "accountStatus",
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

            return result.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType returns null for an unrecognized type name instead of throwing. No
            // caller here passes sensitive, so every property gets SecurityCategory.Default.
            var result = new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel);
            result.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            // Dots become underscores, so "address.city" would be stored as "address_city". None
            // of the seven names here contain a dot, so they pass through unchanged.
            _fields.Add(name.Replace(".", "_"));

            return result;
        }

    }
}
