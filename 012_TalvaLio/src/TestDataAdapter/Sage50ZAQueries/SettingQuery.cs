/*
 * Publishes a fixed "setting" query that reads nothing from the dataset: GetPartnerData always
 * returns one hard-coded contract row and ignores the path it is given. OnRun follows the same
 * steps as the other queries and wraps that row in a ZA50DataReader with the schema built in the
 * constructor. Building the schema also fills _fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class SettingQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        private List<string> _fields = new List<string>();

        public SettingQuery(IDataSyncAppService adapter)
        {
            // Runs GetSchema first so that _fields holds all eight names before OnRun reads it.
            _schema = GetSchema();
            Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "setting";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.ToCamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // The cast still runs and throws InvalidCastException for a non-SQLite dataset, even
            // though the path it yields goes unused.
            SQLiteDataset ds = (SQLiteDataset)context.Dataset;
            System.Data.IDataReader data = GetPartnerData(ds.Path);
            return new ZA50DataReader(null, data, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            List<Setting> setting = new List<Setting>();               
            
            // The row has id "0" and a fixed created date. Its lastModified is taken fresh from
            // the local clock on every run, so it differs between runs. Its value is a JSON object
            // with a single "default" member.
            Setting oneRow = new Setting
            {
                id = "0",
                created = new DateTime(2017, 10, 1),
                lastModified = DateTime.Now,
                schema = "",
                extensionProperties = "",
                domain = "contract",
                name = "contract",
                value = "{\"default\":\"sage-50-za-accounts\"}"
            };

            setting.Add(oneRow);  

            // Setting has a property for every schema field, so all eight names in _fields resolve
            // on the single row.
            return ObjectReader.Create(setting, _fields.ToArray());
        }

        //Not used for this Adapter
        private Setting MapAndFixData(object data)
        {
            Setting fromSetting = new Setting
            {
            };

            return fromSetting;
        }

        #region Setting Model        
        private ObjectSchema GetSchema()
        {
            return new ObjectSchema
            {
                Name = "setting",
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
                GetSchemaItem("domain", "System.String"),
                GetSchemaItem("name", "System.String"),
                GetSchemaItem("value", "System.String")
            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var ps = new PropertySchema(name, Type.GetType(type), NameNormalization.ToCamelCase);
            ps.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;
            // No setting field contains a dot, so the names enter _fields exactly as written, in
            // schema order.
            _fields.Add(name.Replace(".", "_"));
            return ps;
        }
        #endregion
    }
}
