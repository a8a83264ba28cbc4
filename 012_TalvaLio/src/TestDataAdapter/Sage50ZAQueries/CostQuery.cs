/*
 * Declares the cost schema and answers every run with an empty result. GetPartnerData ignores the
 * dataset path and builds a reader over an empty Cost list, so ZA50DataReader receives zero rows.
 * The constructor builds the schema once, and the GetSchemaItem calls inside it fill _fields in
 * the same order as the schema properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TalvaLio.Model;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class CostQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Filled only through GetSchemaItem during construction. No cost field name contains a
        /// dot, so the names are stored unchanged.
        /// </summary>
        private List<string> _fields = new List<string>();

        public CostQuery(IDataSyncAppService adapter)
        {
            _schema = GetSchema();
            this.Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "cost";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.CamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException for any other dataset type, even though GetPartnerData
            // does not use the path.
            SQLite.SQLiteDataset settings = (SQLite.SQLiteDataset)context.Dataset;

            System.Data.IDataReader reader = this.GetPartnerData(settings.Path);

            return new ZA50DataReader(null, reader, context, stateBefore, _schema);
        }


        #region helper functions

        private System.Data.IDataReader GetPartnerData(string path)
        {
            return ObjectReader.Create(new List<Cost>(), _fields.ToArray());
        }

        /// <summary>
        /// Returns a Cost with every property at its default, whatever the argument.
        /// </summary>
        private Cost MapAndFixData(Object data)
        {
            return new Cost();
        }

        private ObjectSchema GetSchema()
        {
            // The key is id, which is also the first of the eight properties.
            ObjectSchema schema = new ObjectSchema()
            {
                Name = "cost",
                Key = new PropertySchema("id", 
                System.Type.GetType("System.String")),
                Properties = this.GetFields(),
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
                GetSchemaItem("type", "System.String")
            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType returns null for a name it cannot resolve, so type names here must be
            // full names such as System.DateTime.
            var item = new PropertySchema(name, System.Type.GetType(type), NameNormalization.CamelCase);
            item.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            _fields.Add(name.Replace(".", "_"));

            return item;
        }

        #endregion

    }
}
