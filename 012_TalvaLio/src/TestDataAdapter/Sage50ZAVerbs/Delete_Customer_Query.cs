/*
 * Handles the deletecustomer verb. It deserializes a customer payload, runs ValidateVerb and hands
 * the whole id and the SQLite dataset path to DeleteCustomer, which opens the customer module on
 * that path inside a using block so that it is disposed. Unlike the contact verb, the id goes
 * through unchanged, with no prefix parsing. The schema methods report the payload layout to the
 * host, keyed by code, and are not read while the verb is applied.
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
    class Delete_Customer_Query : VerbType
    {
        public Delete_Customer_Query(IDataSyncAppService adapter)
        {
            Adapter = adapter;
        }

        protected override VerbTypeCapabilities OnGetCapabilities()
        {
            return VerbTypeCapabilities.None;
        }

        protected override string OnGetName()
        {
            return "deletecustomer";
        }

        protected override string OnGetDescription()
        {
            return "deletecustomer";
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
            return "deletecustomer";
        }

        protected override void OnApplyVerb(VerbDataContext context, string jsonObject)
        {
            var data = JsonConvert.DeserializeObject<Customer>(jsonObject);

            // A body holding the JSON literal null returns here before any dataset access.
            if (data == null)
                return;

            // No null check follows the cast, so a context without a dataset throws
            // NullReferenceException at dataset.Path, and a dataset of another type throws
            // InvalidCastException here.
            SQLiteDataset dataset = (SQLiteDataset)context.Dataset;            

            ValidateVerb(data, dataset.Path);

            // Receives data.id whole, whereas the contact verb passes only the segment after its
            // C- prefix to a method of the same shape.
            DeleteCustomer(dataset.Path, data.id);
        }

        private void DeleteCustomer(string path, string id)
        {
            // Fully qualified because the unqualified Customer in this file names the deserialized
            // payload type.
            using (var custApp = new Sage.PartnerAccounting.Modules.Customer(path))
            {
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
            // Keyed by code, while OnApplyVerb reads id; this schema only describes fields to the
            // host.
            return new ObjectSchema()
            {
                Name = "deletecustomer",
                Key = new PropertySchema("code", Type.GetType("System.String")),
                Properties = GetFields()
            };
        }

        /// <summary>
        /// Customer entity schema
        /// </summary>
        private PropertySchema[] GetFields()
        {
            // Balance, credit limit and credit position are flagged sensitive. status.active and
            // isDeleted are Boolean, balance and credit limit are Decimal, created and
            // lastModified are DateTime, and the rest are strings.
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
            // The optional arguments let callers state only what differs from a non-sensitive
            // string field, as in GetSchemaItem("code"); an unresolvable type name gives
            // Type.GetType a null result.
            return new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel)
            {
                SecurityCategory = (sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default)
            };
        }

    }
}
