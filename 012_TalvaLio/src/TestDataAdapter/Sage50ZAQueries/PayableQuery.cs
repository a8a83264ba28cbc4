/*
 * Publishes payable records as the "payable" query. The constructor builds the schema, and that
 * step fills _fields with the nine column names as it goes. OnRun turns the dataset path into a
 * reader through GetPartnerData and pairs it with the schema in a ZA50DataReader. The reader is
 * built over an empty list of Payable, so the query has columns but no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class PayableQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        private List<string> _fields = new List<string>();

        public PayableQuery(IDataSyncAppService adapter)
        {
            // GetSchema must run before anything reads _fields, because the field list is filled
            // while the schema's properties are built.
            _schema = GetSchema();
            Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "payable";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.ToCamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException if the dataset is not a SQLiteDataset. Only its Path is
            // passed on.
            SQLiteDataset ds = (SQLiteDataset)context.Dataset;
            System.Data.IDataReader data = GetPartnerData(ds.Path);
            return new ZA50DataReader(null, data, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            // Payable has a property for each of the nine schema fields, so every name in _fields
            // resolves. The list is empty, so the reader has no rows.
            return ObjectReader.Create(new List<Payable>(), _fields.ToArray());
        }

        private Payable MapAndFixData(object data)  
        {
            Payable fromData = new Payable();

            return fromData;
        }

        #region Payable Modle
        //id
        //created
        //lastModified
        //schema
        //extensionProperties
        //month
        //period
        //description
        //overdue
        private ObjectSchema GetSchema()
        {
            return new ObjectSchema
            {
                Name = "payable",
                Key = new PropertySchema("id", Type.GetType("System.String")),
                Properties = GetFields()
            };
        }

        private PropertySchema[] GetFields()
        {
            return new List<PropertySchema>
            {
                GetSchemaItem("id", "System.String"),
                GetSchemaItem("created", "System.DateTime"),
                GetSchemaItem("lastModified", "System.DateTime"),
                GetSchemaItem("schema", "System.String"),
                GetSchemaItem("extensionProperties", "System.String"),
                GetSchemaItem("month", "System.String"),
                GetSchemaItem("period", "System.String"),
                GetSchemaItem("description", "System.String"),
                GetSchemaItem("overdue", "System.String")
            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var ps = new PropertySchema(name, Type.GetType(type), NameNormalization.ToCamelCase);
            ps.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;
            // Each call appends one column name, so the order of GetFields is the column order the
            // reader exposes.
            _fields.Add(name.Replace(".", "_"));
            return ps;
        }
        #endregion
    }
}
