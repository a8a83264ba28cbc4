/*
 * Applies a partial update from a contact payload to a customer or supplier account. The id prefix
 * picks the module, the account summary is loaded by the id's second segment, nine contact and
 * address fields are overwritten where the payload names them, and the summary is saved with a
 * fresh UpdatedOn. The payload is read twice: once into the typed Contact for the values, and once
 * as a JObject so that Patched can tell which fields were sent. EditCustomer and EditSupplier
 * share one field mapping, and Patched is the presence rule both rely on.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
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
    class Patch_Contact_Query : VerbType
    {
        public Patch_Contact_Query(IDataSyncAppService adapter)
        {
            Adapter = adapter;
        }

        protected override VerbTypeCapabilities OnGetCapabilities()
        {
            return VerbTypeCapabilities.None;
        }

        protected override string OnGetName()
        {
            return "patchcontact";
        }

        protected override string OnGetDescription()
        {
            return "patchcontact";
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
            return "patchcontact";
        }

        protected override void OnApplyVerb(VerbDataContext context, string jsonObject)
        {
            var data = JsonConvert.DeserializeObject<Contact>(jsonObject);

            // Checked before JObject.Parse because a body holding the literal null deserializes to
            // null here, while JObject.Parse would throw on it.
            if (data == null)
                return;

            // The names the patch holds, so an absent field is told apart from an explicit null.
            var fields = JObject.Parse(jsonObject);

            // Another dataset type throws InvalidCastException here, and a null dataset throws
            // NullReferenceException at dataset.Path below.
            SQLiteDataset dataset = (SQLiteDataset)context.Dataset;           

            ValidateVerb(data, dataset.Path);

            // The split matches the delete contact verb: C-42 gives [C, 42] and loads customer
            // summary 42, and S-7 loads supplier 7. A missing dash returns silently, and any other
            // or lowercase prefix does nothing.
            var ids = data.id.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            if (ids.Length < 2)
                return;

            switch (ids[0])
            {
                case "C":
                    EditCustomer(dataset.Path, data, fields, ids[1]);
                    break;

                case "S":
                    EditSupplier(dataset.Path, data, fields, ids[1]);
                    break;
            }
        }

        private void EditCustomer(string path, Contact data, JObject fields, string custId)
        {
            using (var custApp = new Sage.PartnerAccounting.Modules.Customer(path))
            {
                // Nothing is written when the lookup yields null, so an unknown id ends the call
                // quietly.
                var cust = custApp.GetCustomerSummary(custId);
                if (cust == null)
                    return;

                // Only mapped fields present in the JSON are written, so an absent field keeps its
                // stored value on the account and an explicit null clears it.
                cust.Email = Patched(fields, "email", data.email, cust.Email);
                cust.Telephone = Patched(fields, "telephone", data.telephone, cust.Telephone);
                cust.CellPhone = Patched(fields, "mobilePhone", data.mobilePhone, cust.CellPhone);
                cust.Fax = Patched(fields, "otherTelephone", data.otherTelephone, cust.Fax);

                // main address
                cust.PhysicalAddress01 = Patched(fields, "address_street1", data.address_street1, cust.PhysicalAddress01);
                // Presence is checked under the flat keys address_street1 and the like, so the
                // JSON must carry them at top level, where a nested address object does not match.
                // city and region land in the fourth and fifth physical address lines.
                cust.PhysicalAddress02 = Patched(fields, "address_street2", data.address_street2, cust.PhysicalAddress02);
                cust.PhysicalAddress03 = Patched(fields, "address_street3", data.address_street3, cust.PhysicalAddress03);
                cust.PhysicalAddress04 = Patched(fields, "address_city", data.address_city, cust.PhysicalAddress04);
                cust.PhysicalAddress05 = Patched(fields, "address_region", data.address_region, cust.PhysicalAddress05);

                // Stamped in local time even when the patch names none of the mapped fields, so
                // every successful lookup leads to an Update.
                cust.UpdatedOn = DateTime.Now;

                // Passes the whole summary back, so the fields not assigned above go with the
                // values the lookup returned.
                custApp.Update(cust);
            }
        }

        /// <summary>
        /// Mirrors EditCustomer field for field against the supplier module, so a change to the
        /// mapping must be made in both.
        /// </summary>
        private void EditSupplier(string path, Contact data, JObject fields, string supId)
        {
            using (var supApp = new Sage.PartnerAccounting.Modules.Supplier(path))
            {
                var sup = supApp.GetSupplierSummary(supId);
                if (sup == null)
                    return;

                sup.Email = Patched(fields, "email", data.email, sup.Email);
                sup.Telephone = Patched(fields, "telephone", data.telephone, sup.Telephone);
                sup.CellPhone = Patched(fields, "mobilePhone", data.mobilePhone, sup.CellPhone);
                sup.Fax = Patched(fields, "otherTelephone", data.otherTelephone, sup.Fax);

                // main address
                sup.PhysicalAddress01 = Patched(fields, "address_street1", data.address_street1, sup.PhysicalAddress01);
                sup.PhysicalAddress02 = Patched(fields, "address_street2", data.address_street2, sup.PhysicalAddress02);
                sup.PhysicalAddress03 = Patched(fields, "address_street3", data.address_street3, sup.PhysicalAddress03);
                sup.PhysicalAddress04 = Patched(fields, "address_city", data.address_city, sup.PhysicalAddress04);
                sup.PhysicalAddress05 = Patched(fields, "address_region", data.address_region, sup.PhysicalAddress05);

                sup.UpdatedOn = DateTime.Now;

                // Runs only after the summary was found and every mapped field was resolved
                // through Patched.
                supApp.Update(sup);
            }
        }

        /// <summary>
        /// The patch's value when the patch names the field (case aside, as in deserializing),
        /// otherwise the stored value.
        /// </summary>
        private static string Patched(JObject fields, string name, string value, string stored)
        {
            // GetValue returns null only when no property of that name exists. A property holding
            // JSON null returns a non-null JValue, so the typed null wins. Example:
            // {"id":"C-42","Telephone":null} matches telephone regardless of case and clears it,
            // while email, being absent, keeps its stored value.
            return fields.GetValue(name, StringComparison.OrdinalIgnoreCase) != null ? value : stored;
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
            // Keyed by linkId; the apply path does not read this schema.
            return new ObjectSchema()
            {
                Name = "patchcontact",
                Key = new PropertySchema("linkId", Type.GetType("System.String")),
                Properties = GetFields()
            };
        }

        /// <summary>
        /// Contact entity schema
        /// </summary>
        private PropertySchema[] GetFields()
        {
            // Lists more fields than EditCustomer and EditSupplier write: name, jobRole, type,
            // postCode and country are described here but not mapped to an account.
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
            // Type.GetType resolves these core type names and returns null for one it cannot find;
            // the sensitive flag selects SecurityCategory.Sensitive.
            return new PropertySchema(name, Type.GetType(type), NameNormalization.LowerCamel)
            {
                SecurityCategory = (sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default)
            };
        }

    }
}
