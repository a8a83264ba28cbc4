/*
 * Publishes a "budget" dataset whose schema, keyed on id, lists nine properties. The constructor
 * builds that schema, and building it fills _fields with matching column names in the same order.
 * OnRun casts the context's dataset to SQLiteDataset and passes the path to GetPartnerData. That
 * method's Budget list is created empty and gains no items, so the ZA50DataReader it feeds has no
 * rows.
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
    public class BudgetQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Filled only through GetSchemaItem while the constructor runs. Calling GetSchema again
        /// would list every column twice.
        /// </summary>
        private List<string> _fields = new List<string>();

        public BudgetQuery(IDataSyncAppService adapter)
        {
            // Runs before the adapter is set; the order only matters in that _fields must be
            // complete before OnRun.
            _schema = GetSchema();
            base.Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "budget";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.LowerCamel;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException for any dataset that is not a SQLiteDataset.
            var dataset = (SQLiteDataset)context.Dataset;
            var reader = GetPartnerData(dataset.Path);

            return new ZA50DataReader(null, reader, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            var data = new List<Budget>();


            // ObjectReader reads one row per list item, using the column names in _fields.
            return ObjectReader.Create(data, _fields.ToArray());
        }

        private Budget MapAndFixData(Object data)
        {
            var results = new Budget();

            return results;
        }

        //Build Schema for Dataset
        private ObjectSchema GetSchema()
        {

            var result = new ObjectSchema
            {
                Name = "budget",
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
            result.Add(GetSchemaItem("linkId"));
            result.Add(GetSchemaItem("linkType"));
            result.Add(GetSchemaItem("periodId"));
            result.Add(GetSchemaItem("periodValues"));

            return result.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType returns null instead of throwing when the type name is not found.
            var result = new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel);
            // No call here passes sensitive, so each property ends up in SecurityCategory.Default.
            result.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            // None of the budget names contain a dot, so each one is added unchanged.
            _fields.Add(name.Replace(".", "_"));

            return result;
        }

    }
}
