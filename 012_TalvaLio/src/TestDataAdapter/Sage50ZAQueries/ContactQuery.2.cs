/*
 * Builds the contact list for a sync run by reading customer and supplier summaries from the
 * accounting data at the dataset's path and flattening both into Contact records. The constructor
 * builds the schema once. The same GetSchemaItem calls fill _fields with the matching property
 * names, so the schema and the column list passed to ObjectReader stay in one order. OnRun casts
 * the dataset, calls GetPartnerData, and wraps the resulting reader in a ZA50DataReader together
 * with the schema and the delta state it received.
 */
using TalvaLio.Model;
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Data.Suppliers;
using Sage.PartnerAccounting.Modules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    class ContactQuery : DataQuery
    {
        /// <summary>
        /// The constructor replaces this with the result of GetSchema before anything reads it.
        /// </summary>
        private ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Column names for ObjectReader, filled as a side effect of GetFields. Dotted schema names
        /// are stored with underscores, so address.city becomes address_city to match the Contact
        /// property.
        /// </summary>
        private List<string> _fields = new List<string>();

        public ContactQuery(IDataSyncAppService adapter)
        {
            // Runs once per instance, before any OnRun, because each call to GetSchema appends a
            // full set of names to _fields.
            _schema = GetSchema();
            this.Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "contact";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.CamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // The cast throws InvalidCastException if the context holds any other dataset type;
            // only its Path is used.
            SQLite.SQLiteDataset settings = (SQLite.SQLiteDataset)context.Dataset;

            System.Data.IDataReader reader = this.GetPartnerData(settings.Path);

            return new ZA50DataReader(null, reader, context, stateBefore, _schema);
        }


        #region helper functions

        /// <summary>
        /// Reads customers first and then suppliers into one list, so all customers come before all
        /// suppliers. Each block rethrows, so a failure while reading customers stops the method
        /// before suppliers are opened, and nothing is returned.
        /// </summary>
        private System.Data.IDataReader GetPartnerData(string path)
        {
            List<Contact> listOfContacts = new List<Contact>();

            try
            {
                using (Sage.PartnerAccounting.Modules.Customer mod = new Sage.PartnerAccounting.Modules.Customer(path))
                {
                    // Passes the fixed value 13, the same value CustomerQuery.GetPeriod falls back
                    // to, rather than a period worked out from today's date.
                    List<CustomerSummaryT> resultC = mod.GetCustomersSummaryList(13, "", false, false);
                    // Assigning instead of appending is fine here because the list is still empty
                    // at this point.
                    listOfContacts = MapAndFixData(resultC);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            try
            {
                using (Sage.PartnerAccounting.Modules.Supplier mod = new Sage.PartnerAccounting.Modules.Supplier(path))
                {
                    List<SupplierSummaryT> resultS = mod.GetSupplierSummaryList(13, "", false, false);
                    foreach (SupplierSummaryT supplier in resultS)
                    {
                        // Supplier ids carry an S- prefix and customer ids a C- prefix. A supplier
                        // and a customer that share code ABC therefore become S-ABC and C-ABC and
                        // do not collide on the id key. The name falls back to the code when the
                        // trimmed contact is empty, so a contact of three spaces yields the code.
                        Contact create = new Contact()
                        {
                            id = "S-" + supplier.Code,
                            created = (new DateTime(1990, 01, 01)),
                            lastModified = supplier.UpdatedOn,
                            schema = "",
                            extensionProperties = "",
                            linkType = "supplier",
                            linkId = supplier.Code,
                            name = ((supplier.Contact.Trim().Length > 0) ? supplier.Contact.Trim() : supplier.Code),
                            email = supplier.Email,
                            telephone = supplier.Telephone,
                            mobilePhone = supplier.CellPhone,
                            otherTelephone = supplier.Fax,
                            address_street1 = supplier.PhysicalAddress01,
                            address_street2 = supplier.PhysicalAddress02,
                            address_street3 = supplier.PhysicalAddress03,
                            address_city = supplier.PhysicalAddress04,
                            address_region = supplier.PhysicalAddress05,
                            address_postCode = "",
                            address_country = "ZA"
                        };
                        listOfContacts.Add(create);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Passes the _fields names as the members to read, in schema order.
            return ObjectReader.Create(listOfContacts, _fields.ToArray());
        }

        /// <summary>
        /// Maps each customer summary one to one into a Contact with linkType customer. Unlike
        /// suppliers, lastModified is stamped with the current time, so every run gives all
        /// customer contacts a new value. created is the fixed date 1990-01-01 for every contact.
        /// </summary>
        private List<Contact> MapAndFixData(List<CustomerSummaryT> data)
        {
            List<Contact> temp = new List<Contact>();
            Contact c;
            foreach (CustomerSummaryT cust in data)
            {
                c = new Contact()
                {
                    id = "C-" + cust.Code,
                    created = (new DateTime(1990, 01, 01)),
                    lastModified = DateTime.Now,
                    schema = "",
                    extensionProperties = "",
                    linkType = "customer",
                    linkId = cust.Code,
                    name = ((cust.Contact.Trim().Length > 0) ? cust.Contact.Trim() : cust.Code),
                    email = cust.Email,
                    telephone = cust.Telephone,
                    mobilePhone = cust.CellPhone,
                    otherTelephone = cust.Fax,
                    address_street1 = cust.PhysicalAddress01,
                    address_street2 = cust.PhysicalAddress02,
                    address_street3 = cust.PhysicalAddress03,
                    address_city = cust.PhysicalAddress04,
                    address_region = cust.PhysicalAddress05,
                    address_postCode = "",
                    address_country = "ZA"
                };
                temp.Add(c);
            }
            return temp;
        }

        /// <summary>
        /// The key is id, the prefixed value built for each contact.
        /// </summary>
        private ObjectSchema GetSchema()
        {
            ObjectSchema schema = new ObjectSchema()
            {
                Name = "contact",
                Key = new PropertySchema("id", System.Type.GetType("System.String")),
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
                GetSchemaItem("linkType", "System.String", false),
                GetSchemaItem("linkId", "System.String", false),
                GetSchemaItem("name", "System.String"),
                GetSchemaItem("email", "System.String"),
                GetSchemaItem("jobRole", "System.String"),
                GetSchemaItem("type", "System.String"),
                GetSchemaItem("telephone", "System.String"),
                GetSchemaItem("mobilePhone", "System.String"),
                GetSchemaItem("otherTelephone", "System.String"),
                GetSchemaItem("address.street1", "System.String"),
                GetSchemaItem("address.street2", "System.String"),
                GetSchemaItem("address.street3", "System.String"),
                GetSchemaItem("address.city", "System.String"),
                GetSchemaItem("address.region", "System.String"),
                GetSchemaItem("address.postCode", "System.String", false),
                GetSchemaItem("address.country", "System.String", false)
            }.ToArray();
        }

        /// <summary>
        /// Every field in this query passes false or takes the default, so each one gets
        /// SecurityCategory.Default.
        /// </summary>
        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var item = new PropertySchema(name, System.Type.GetType(type), NameNormalization.CamelCase);
            item.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;

            _fields.Add(name.Replace(".", "_"));

            return item;
        }

        #endregion
    }
}
