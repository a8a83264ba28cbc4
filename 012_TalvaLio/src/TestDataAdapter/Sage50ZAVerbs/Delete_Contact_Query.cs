/*
 * Routes a deletecontact request to a customer or supplier handler, chosen by the prefix of the
 * contact id. OnApplyVerb deserializes the JSON into a Contact, requires a SQLite-backed dataset
 * and runs ValidateVerb. It then splits the id on dashes and passes the file path and the second
 * segment to DeleteCustomer or DeleteSupplier, each of which opens its accounting module on that
 * path inside a using block. The schema methods describe the payload to the host, keyed by linkId,
 * and take no part in applying the verb.
 */
using Newtonsoft.Json;
using TalvaLio.Model;
using TalvaLio.SQLite;
using TalvaLio.TestDataAdapter.Sage50ZAQueries;
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Data.Suppliers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static TalvaLio.TestDataAdapter.Utils.Extensions;

namespace TalvaLio.TestDataAdapter.Sage50ZAVerbs
{
    class Delete_Contact_Query : VerbType
    {
        public Delete_Contact_Query(IDataSyncAppService adapter)
        {
            Adapter = adapter;
        }

        protected override VerbTypeCapabilities OnGetCapabilities()
        {
            return VerbTypeCapabilities.None;
        }

        protected override string OnGetName()
        {
            return "deletecontact";
        }

        protected override string OnGetDescription()
        {
            return "deletecontact";
        }

        protected override VerbExecutionMode OnGetExecutionMode()
        {
            return VerbExecutionMode.Default;
        }

        protected override bool OnGetHidden()
        {
            return false;
        }

        /// <summary>
        /// Matches the name, description and schema Name literals, so a rename must change all four
        /// together.
        /// </summary>
        protected override string OnGetVerb()
        {
            return "deletecontact";
        }

        protected override void OnApplyVerb(VerbDataContext context, string jsonObject)
        {
            var data = JsonConvert.DeserializeObject<Contact>(jsonObject);

            // A body holding the JSON literal null ends the call here.
            if (data == null)
                return;

            // The cast throws InvalidCastException for any other dataset type; only a null dataset
            // passes through to the check below.
            SQLiteDataset dataset = (SQLiteDataset)context.Dataset;           

            if (dataset == null)
                return;

            ValidateVerb(data, dataset.Path);

            // Empty pieces are dropped: C-123 and C--123 both give [C, 123], and C-12-3 gives [C,
            // 12, 3], of which only 12 is used. A null id throws NullReferenceException here.
            var ids = data.id.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            // An id without a usable dash, such as 123 or C-, leaves one segment, and the call
            // returns silently.
            if (ids.Length < 2)
                return;

            // The match is ordinal and case-sensitive, so c-123 or X-123 matches neither case and
            // nothing happens.
            switch (ids[0])
            {
                case "C":
                    DeleteCustomer(dataset.Path, ids[1]);
                    break;

                case "S":
                    DeleteSupplier(dataset.Path, ids[1]);
                    break;
            }
        }

        private void DeleteCustomer(string path, string id)
        {
            using (var custApp = new Sage.PartnerAccounting.Modules.Customer(path))
            {
            }
        }

        private void DeleteSupplier(string path, string id)
        {
            using (var supApp = new Sage.PartnerAccounting.Modules.Supplier(path))
            {
            }
        }

        /// <summary>
        /// Verify the verb 
        /// </summary>
        private void ValidateVerb(Contact data, string path)
        {
            var errors = new List<NotificationMessage>();

            if (errors.Count > 0)
                throw new VerbExecutionException(errors, false);
        }

        protected override ObjectSchema OnGetSchema()
        {
            return new ObjectSchema()
            {
                Name = "deletecontact",
                Key = new PropertySchema("linkId", Type.GetType("System.String")),
                Properties = GetFields()
            };
        }

        /// <summary>
        /// Contact entity schema
        /// </summary>
        private PropertySchema[] GetFields()
        {
            // Every entry is non-sensitive and string-typed except created and lastModified, which
            // are DateTime; dotted names such as address.city are passed on as written.
            return new List<PropertySchema>
            {
                // links
                GetSchemaItem("id", sensitive: false),
                GetSchemaItem("created", "System.DateTime", false),
                GetSchemaItem("lastModified", "System.DateTime", false),
                GetSchemaItem("schema", sensitive: false),
                GetSchemaItem("extensionProperties", sensitive: false),
                GetSchemaItem("linkType", sensitive: false),
                GetSchemaItem("linkId", sensitive: false),

                // person
                GetSchemaItem("name", sensitive: false),
                GetSchemaItem("email", sensitive: false),
                GetSchemaItem("jobRole", sensitive: false),
                GetSchemaItem("type", sensitive: false),
                GetSchemaItem("telephone", sensitive: false),
                GetSchemaItem("mobilePhone", sensitive: false),
                GetSchemaItem("otherTelephone", sensitive: false),

                // main address
                GetSchemaItem("address.street1", sensitive: false),
                GetSchemaItem("address.street2", sensitive: false),
                GetSchemaItem("address.street3", sensitive: false),
                GetSchemaItem("address.city", sensitive: false),
                GetSchemaItem("address.region", sensitive: false),
                GetSchemaItem("address.postCode", sensitive: false),
                GetSchemaItem("address.country", sensitive: false),

            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            // Type.GetType resolves these core type names without an assembly qualifier and
            // returns null for a name it cannot find.
            return new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel)
            {
                SecurityCategory = (sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default)
            };
        }

    }
}
