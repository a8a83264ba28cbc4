/*
 * Handles the deletesupplier verb. It deserializes a supplier payload, runs ValidateVerb and
 * passes the dataset's file path and the whole id to DeleteSupplier, which opens the supplier
 * module on that path inside a using block so that it is disposed. No prefix is split off the id,
 * unlike in the contact verb. The schema methods give the host the payload layout, keyed by id,
 * independently of the apply path.
 */
using Newtonsoft.Json;
using TalvaLio.Model;
using TalvaLio.SQLite;
using TalvaLio.TestDataAdapter.Sage50ZAQueries;
using Sage.PartnerAccounting.Data.Suppliers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static TalvaLio.TestDataAdapter.Utils.Extensions;

namespace TalvaLio.TestDataAdapter.Sage50ZAVerbs
{
    class Delete_Supplier_Query : VerbType
    {
        public Delete_Supplier_Query(IDataSyncAppService adapter)
        {
            Adapter =adapter;
        }

        protected override VerbTypeCapabilities OnGetCapabilities()
        {
            return VerbTypeCapabilities.None;
        }

        protected override string OnGetName()
        {
            return "deletesupplier";
        }

        protected override string OnGetDescription()
        {
            return "deletesupplier";
        }

        protected override VerbExecutionMode OnGetExecutionMode()
        {
            return VerbExecutionMode.Default;
        }

        protected override bool OnGetHidden()
        {
            return false;
        }

        protected override string OnGetVerb()
        {
            return "deletesupplier";
        }       

        protected override void OnApplyVerb(VerbDataContext context, string jsonObject)
        {
            var data = JsonConvert.DeserializeObject<Supplier>(jsonObject);

            // A body holding the JSON literal null deserializes to null and ends the call here.
            if (data == null)
                return;

            // A dataset of another type throws InvalidCastException here, and a null dataset
            // throws NullReferenceException at dataset.Path on the next line.
            SQLiteDataset dataset = (SQLiteDataset)context.Dataset;

            ValidateVerb(data, dataset.Path);

            // The id is passed whole; the contact verb passes only the segment after its S-
            // prefix.
            DeleteSupplier(dataset.Path, data.id);
        }

        private void DeleteSupplier(string path, string id)
        {
            // The module is built from the dataset file path and is disposed when the using block
            // exits.
            using (var supApp = new Sage.PartnerAccounting.Modules.Supplier(path))
            {
            }
        }

        /// <summary>
        /// Verify the verb 
        /// </summary>
        private void ValidateVerb(Supplier data, string path)
        {
            var errors = new List<NotificationMessage>();

            if (errors.Count > 0)
                throw new VerbExecutionException(errors, false);
        }

        protected override ObjectSchema OnGetSchema()
        {
            // Keyed by id, the same property OnApplyVerb reads.
            return new ObjectSchema()
            {
                Name = "deletesupplier",
                Key = new PropertySchema("id", Type.GetType("System.String")),
                Properties = GetFields()
            };
        }

        /// <summary>
        /// Supplier entity schema
        /// </summary>
        private PropertySchema[] GetFields()
        {
            // status.active takes the default string type here. Balance, credit limit and credit
            // position are sensitive, balance and credit limit are Decimal, and created,
            // lastModified and isDeleted carry their own types.
            return new List<PropertySchema>
            {
                // links
                GetSchemaItem("id", sensitive: false),
                GetSchemaItem("created", "System.DateTime", false),
                GetSchemaItem("lastModified", "System.DateTime", false),
                GetSchemaItem("schema", sensitive: false),
                GetSchemaItem("extensionProperties", sensitive: false),

                // person
                GetSchemaItem("code"),
                GetSchemaItem("description"),

                // status
                GetSchemaItem("status.active", sensitive: false),
                GetSchemaItem("status.accountStatusId"),
                GetSchemaItem("status.creditPosition", sensitive: true),

                // financial
                GetSchemaItem("financial.balance", "System.Decimal", true),
                GetSchemaItem("financial.currency"),
                GetSchemaItem("financial.creditLimit", "System.Decimal", true),

                GetSchemaItem("isDeleted", "System.Boolean", false)

            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType resolves these core type names without an assembly qualifier and
            // returns null for a name it cannot find; the sensitive flag selects
            // SecurityCategory.Sensitive, otherwise Default.
            return new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel)
            {
                SecurityCategory = (sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default)
            };
        }

    }
}
