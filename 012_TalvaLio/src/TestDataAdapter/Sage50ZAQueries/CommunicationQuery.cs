/*
 * Publishes a "communication" dataset with a ten-property schema keyed on id. The constructor
 * builds the schema, and that fills _fields with the column names in schema order. OnRun casts the
 * context's dataset to SQLiteDataset and passes the path to GetPartnerData. That method's
 * Communication list is created empty and gains no items, so the ZA50DataReader it feeds has no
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
    public class CommunicationQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Filled only by GetSchemaItem during construction, in the order GetFields adds items.
        /// </summary>
        private List<string> _fields = new List<string>();

        public CommunicationQuery(IDataSyncAppService adapter)
        {
            // Must run before OnRun so that _fields is ready when the reader is created.
            _schema = GetSchema();
            base.Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "communication";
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
            var data = new List<Communication>();


            // ObjectReader gets its column names from _fields and one row per list item.
            return ObjectReader.Create(data, _fields.ToArray());
        }

        private Communication MapAndFixData(Object data)
        {
            var results = new Communication();

            return results;
        }

        //Build Schema for Dataset
        private ObjectSchema GetSchema()
        {

            var result = new ObjectSchema
            {
                Name = "communication",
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
            result.Add(GetSchemaItem("linkType"));
            result.Add(GetSchemaItem("linkId"));
            // date is the one schema property outside the two timestamps that is typed
            // System.DateTime.
            result.Add(GetSchemaItem("date", "System.DateTime"));
            // The schema lists subject before type, while the Communication class declares them
            // the other way round. _fields follows this order, not the class's.
            result.Add(GetSchemaItem("subject"));
            result.Add(GetSchemaItem("type"));

            return result.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType returns null instead of throwing for an unresolvable name.
            var result = new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel);
            result.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            // None of these names contain a dot, so they are added unchanged.
            _fields.Add(name.Replace(".", "_"));

            return result;
        }

    }
}
