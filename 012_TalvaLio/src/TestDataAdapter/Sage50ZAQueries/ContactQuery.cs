/*
 * Publishes a "contact" dataset with a twenty-one-property schema keyed on id, including seven
 * dotted address names. The constructor builds the schema. That also fills _fields, where every
 * dot becomes an underscore so the column names match the Contact properties. OnRun casts the
 * context's dataset to SQLiteDataset and passes its path to GetPartnerData. That method's Contact
 * list is created empty and gains no items, so the ZA50DataReader it wraps has no rows.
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
    public class ContactQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Filled only by GetSchemaItem during construction, in GetFields order. These are the
        /// underscore forms of the schema names.
        /// </summary>
        private List<string> _fields = new List<string>();

        public ContactQuery(IDataSyncAppService adapter)
        {
            // Must run before OnRun, because _fields is only filled by this call.
            _schema = GetSchema();
            base.Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "contact";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.LowerCamel;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException if the dataset is of another type.
            var dataset = (SQLiteDataset)context.Dataset;
            var reader = GetPartnerData(dataset.Path);

            return new ZA50DataReader(null, reader, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            var data = new List<Contact>();


            // ObjectReader uses the underscore names in _fields, such as address_city, as the
            // names it reads from each Contact.
            return ObjectReader.Create(data, _fields.ToArray());
        }

        private Contact MapAndFixData(Object data)
        {
            var results = new Contact();

            return results;
        }

        //Build Schema for Dataset
        private ObjectSchema GetSchema()
        {

            var result = new ObjectSchema
            {
                Name = "contact",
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
            result.Add(GetSchemaItem("name"));
            result.Add(GetSchemaItem("email"));
            result.Add(GetSchemaItem("jobRole"));
            result.Add(GetSchemaItem("type"));
            result.Add(GetSchemaItem("telephone"));
            result.Add(GetSchemaItem("mobilePhone"));
            result.Add(GetSchemaItem("otherTelephone"));
            // The schema keeps the dotted name "address.street1", while _fields receives
            // "address_street1", which is the Contact property name.
            result.Add(GetSchemaItem("address.street1"));
            result.Add(GetSchemaItem("address.street2"));
            result.Add(GetSchemaItem("address.street3"));
            result.Add(GetSchemaItem("address.city"));
            result.Add(GetSchemaItem("address.region"));
            result.Add(GetSchemaItem("address.postCode"));
            result.Add(GetSchemaItem("address.country"));

            return result.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType returns null instead of throwing for an unknown name. Every call here
            // uses the System.String default.
            var result = new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel);
            // sensitive is never passed, so even the telephone, email and address properties get
            // SecurityCategory.Default.
            result.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            // For example, "address.postCode" is added as "address_postCode". A name with no dot,
            // such as "email", passes through unchanged.
            _fields.Add(name.Replace(".", "_"));

            return result;
        }

    }
}
