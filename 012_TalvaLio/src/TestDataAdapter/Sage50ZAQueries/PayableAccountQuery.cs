/*
 * Publishes payable accounts as the "payableAccount" query. The constructor builds the schema
 * once, and building it also records each field name in _fields. OnRun later wraps rows of
 * PayableAccount in a ZA50DataReader together with that schema. GetPartnerData builds its reader
 * over an empty list, so the query yields the schema's columns with no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class PayableAccountQuery : DataQuery
    {
        /// <summary>
        /// Replaced by GetSchema in the constructor; the empty initial instance is never read.
        /// </summary>
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Holds the member names the reader exposes, in schema order. It is filled only as a side
        /// effect of GetSchemaItem, so GetSchema must run once per instance or the names repeat.
        /// </summary>
        private List<string> _fields = new List<string>();

        public PayableAccountQuery(IDataSyncAppService adapter)
        {
            _schema = GetSchema();
            Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "payableAccount";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.ToCamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // An explicit cast, so it throws InvalidCastException when the context holds another
            // dataset type. Only the path is taken from the dataset.
            SQLiteDataset ds = (SQLiteDataset)context.Dataset;
            System.Data.IDataReader data = GetPartnerData(ds.Path);
            return new ZA50DataReader(null, data, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            // The path is not used. The reader gets all twelve column names but an empty list, so
            // it has no rows.
            return ObjectReader.Create(new List<PayableAccount>(), _fields.ToArray());
        }

        private PayableAccount MapAndFixData(object data)
        {
            PayableAccount fromData = new PayableAccount();

            return fromData;
        }

        #region Payable Modle
        //id
        //created
        //lastModified
        //schema
        //extensionProperties
        //code
        //description
        //currency
        //balance
        //period
        //overdueDescription
        //overdue
        private ObjectSchema GetSchema()
        {
            return new ObjectSchema
            {
                Name = "payableAccount",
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
                GetSchemaItem("code", "System.String"),
                GetSchemaItem("description", "System.String"),
                GetSchemaItem("currency", "System.String"),
                GetSchemaItem("balance", "System.Decimal"),
                GetSchemaItem("period", "System.String"),
                GetSchemaItem("overdueDescription", "System.String"),
                GetSchemaItem("overdue", "System.String")
            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var ps = new PropertySchema(name, Type.GetType(type), NameNormalization.ToCamelCase);
            ps.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;
            // Dots become underscores so that schema names match flattened property names; for
            // example, a field "a.b" is read from a member "a_b". None of this schema's names
            // contain dots, so each one is added unchanged.
            _fields.Add(name.Replace(".", "_"));
            return ps;
        }
        #endregion
    }
}
