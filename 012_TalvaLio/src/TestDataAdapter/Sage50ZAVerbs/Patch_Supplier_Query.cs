/*
 * Handles the patchsupplier verb. A supplier payload is deserialized and validated, then its id
 * loads the supplier summary from the module opened on the SQLite dataset path. Description is
 * replaced, UpdatedOn is set to local time, and Update writes the summary back. The schema methods
 * give the host the payload layout, keyed by id, independently of the apply path.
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
    class Patch_Supplier_Query : VerbType
    {
        public Patch_Supplier_Query(IDataSyncAppService adapter)
        {
            Adapter =adapter;
        }

        protected override VerbTypeCapabilities OnGetCapabilities()
        {
            return VerbTypeCapabilities.None;
        }

        protected override string OnGetName()
        {
            return "patchsupplier";
        }

        protected override string OnGetDescription()
        {
            return "patchsupplier";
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
            return "patchsupplier";
        }       

        protected override void OnApplyVerb(VerbDataContext context, string jsonObject)
        {
            var data = JsonConvert.DeserializeObject<Supplier>(jsonObject);

            // A body holding the JSON literal null deserializes to null and ends the call here.
            if (data == null)
                return;

            // Another dataset type throws InvalidCastException here, and a null dataset throws
            // NullReferenceException at dataset.Path below.
            SQLiteDataset dataset = (SQLiteDataset)context.Dataset;            

            ValidateVerb(data, dataset.Path);

            // The id is passed whole, with no S- prefix parsing as in the contact patch.
            EditSupplier(dataset.Path, data);
        }

        private void EditSupplier(string path, Supplier data)
        {
            using (var supApp = new Sage.PartnerAccounting.Modules.Supplier(path))
            {
                var sup = supApp.GetSupplierSummary(data.id);
                // An id with no matching summary returns here, and nothing is saved.
                if (sup == null)
                    return;

                // Copied without a presence check, so a payload without description writes
                // whatever the deserialized object holds for it.
                sup.Description = data.description;
                sup.UpdatedOn = DateTime.Now;
                // Runs only after the lookup succeeded and both assignments were made.
                supApp.Update(sup);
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
            // Keyed by id, the same property EditSupplier uses for the lookup.
            return new ObjectSchema()
            {
                Name = "patchsupplier",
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
            // position are sensitive, balance and credit limit are Decimal, created and
            // lastModified are DateTime, and isDeleted is Boolean.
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
            // Type.GetType resolves these core type names and returns null for one it cannot find;
            // the sensitive flag selects SecurityCategory.Sensitive.
            return new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel)
            {
                SecurityCategory = (sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default)
            };
        }

    }
}
