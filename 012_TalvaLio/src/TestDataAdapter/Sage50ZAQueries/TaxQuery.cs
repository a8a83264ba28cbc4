/*
 * Publishes tax types as the "tax" query. OnRun hands the dataset path to GetPartnerData, which
 * opens a GeneralLedger on that path, reads the tax-type list and maps it to Tax rows before the
 * ledger is disposed. ObjectReader then exposes those rows by the names in _fields. A
 * ZA50DataReader pairs them with the schema the constructor built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TalvaLio.Model;
using TalvaLio.SQLite;
using Sage.PartnerAccounting.Data.GeneralLedger;
using Sage.PartnerAccounting.Modules;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class TaxQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        private List<string> _fields = new List<string>();

        public TaxQuery(IDataSyncAppService adapter)
        {
            _schema = GetSchema();
            Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "tax";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.ToCamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException when the dataset is not a SQLiteDataset. Only its path
            // is passed on.
            SQLiteDataset ds = (SQLiteDataset)context.Dataset;
            System.Data.IDataReader data = GetPartnerData(ds.Path);
            return new ZA50DataReader(null, data, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            List<Tax> listOfTaxes = new List<Tax>();

            using (GeneralLedger taxType = new GeneralLedger(path))
            {
                List<TaxTypeT> lstTaxTypes = taxType.GetTaxTypeList();

                // Mapping runs while the ledger is still open, before the using block disposes it.
                listOfTaxes = MapAndFixData(lstTaxTypes);
            }

            return ObjectReader.Create(listOfTaxes, _fields.ToArray());
        }

        /// <summary>
        /// Maps each tax type one to one. The code, turned into text, serves as both id and code,
        /// so ids are unique only if codes are. created is fixed, and lastModified is the current
        /// time on every run. Percentage becomes rate through Convert.ToDecimal, so 15 gives 15m,
        /// not 0.15. An empty list yields no rows.
        /// </summary>
        private List<Tax> MapAndFixData(List<TaxTypeT> data)  
        {
            List<Tax> fromData = new List<Tax>();

            foreach (TaxTypeT oneTax in data)
            {
                Tax fromRow = new Tax();
                fromRow.id = oneTax.Code.ToString();
                fromRow.created = new DateTime(1990, 1, 1);
                fromRow.lastModified = DateTime.Now;
                fromRow.schema = "";
                fromRow.extensionProperties = "";
                fromRow.code = oneTax.Code.ToString();
                fromRow.description = oneTax.Description;
                fromRow.rate = Convert.ToDecimal(oneTax.Percentage);

                fromData.Add(fromRow);
            }

            return fromData;
        }

        #region Tax Model
        //id = Unique for each row
        //code = CODE            
        //rate            
        private ObjectSchema GetSchema()
        {
            // The key and the first property both name id, so the key column is the same string
            // each row carries in id.
            return new ObjectSchema
            {
                Name = "tax",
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
                GetSchemaItem("rate", "System.Decimal")
            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var ps = new PropertySchema(name, Type.GetType(type), NameNormalization.ToCamelCase);
            ps.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;
            // Tax field names have no dots, so each one goes into _fields unchanged, in schema
            // order.
            _fields.Add(name.Replace(".", "_"));
            return ps;
        }
        #endregion
    }
}
