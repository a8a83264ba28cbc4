/*
 * Handles the patchcustomer verb. A customer payload is deserialized and validated, and its id is
 * used to load the account summary from the customer module opened on the SQLite dataset path.
 * Only Description is copied across, UpdatedOn is stamped with local time, and the summary is
 * written back with Update. The schema methods describe the payload to the host, keyed by code,
 * separately from this path.
 */
using Newtonsoft.Json;
using TalvaLio.Model;
using TalvaLio.SQLite;
using TalvaLio.TestDataAdapter.Sage50ZAQueries;
using Sage.PartnerAccounting.Data.Customers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static TalvaLio.TestDataAdapter.Sage50ZAQueries.Customer;
using static TalvaLio.TestDataAdapter.Utils.Extensions;

namespace TalvaLio.TestDataAdapter.Sage50ZAVerbs
{
    class Patch_Customer_Query : VerbType
    {
        public Patch_Customer_Query(IDataSyncAppService adapter)
        {
            Adapter = adapter;
        }

        protected override VerbTypeCapabilities OnGetCapabilities()
        {
            return VerbTypeCapabilities.None;
        }

        protected override string OnGetName()
        {
            return "patchcustomer";
        }

        protected override string OnGetDescription()
        {
            return "patchcustomer";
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
            return "patchcustomer";
        }

        protected override void OnApplyVerb(VerbDataContext context, string jsonObject)
        {
            var data = JsonConvert.DeserializeObject<Customer>(jsonObject);

            // A body holding the JSON literal null ends the call before the dataset is touched.
            if (data == null)
                return;

            // Another dataset type throws InvalidCastException here, and a null dataset throws
            // NullReferenceException at dataset.Path below.
            SQLiteDataset dataset = (SQLiteDataset)context.Dataset;           

            ValidateVerb(data, dataset.Path);

            // The whole id goes to the lookup; no prefix is split off, unlike in the contact
            // patch.
            EditCustomer(dataset.Path, data);
        }

        private void EditCustomer(string path, Customer data)
        {
            // Fully qualified because the unqualified Customer in this file names the deserialized
            // payload type.
            using (var custApp = new Sage.PartnerAccounting.Modules.Customer(path))
            {
                var cust = custApp.GetCustomerSummary(data.id);
                // An id with no matching summary returns here, and nothing is written.
                if (cust == null)
                    return;

                // Copied with no presence check, unlike the contact patch, so a payload that
                // leaves description out writes whatever the deserialized object holds for it.
                cust.Description = data.description;
                cust.UpdatedOn = DateTime.Now;
                // Saves after both assignments; an earlier return leaves the account untouched.
                custApp.Update(cust);
            }
        }

        /// <summary>
        /// Verify the verb 
        /// </summary>
        private void ValidateVerb(Customer data, string path)
        {
            var errors = new List<NotificationMessage>();

            if (errors.Count > 0)
                throw new VerbExecutionException(errors, false);
        }

        protected override ObjectSchema OnGetSchema()
        {
            // Keyed by code, while EditCustomer looks up by id; the schema only describes fields.
            return new ObjectSchema()
            {
                Name = "patchcustomer",
                Key = new PropertySchema("code", Type.GetType("System.String")),
                Properties = GetFields()
            };
        }

        /// <summary>
        /// Customer entity schema
        /// </summary>
        private PropertySchema[] GetFields()
        {
            // Balance, credit limit and credit position are sensitive. status.active and isDeleted
            // are Boolean, balance and credit limit are Decimal, created and lastModified are
            // DateTime, and the rest are strings.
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
                GetSchemaItem("status.active", "System.Boolean", false),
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
            // the sensitive flag picks SecurityCategory.Sensitive, otherwise Default.
            return new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel)
            {
                SecurityCategory = (sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default)
            };
        }

    }
}
