/*
 * Publishes suppliers as the "supplier" query, combining live supplier summaries with placeholder
 * rows for deleted supplier codes. GetPartnerData reads the home currency, then opens the supplier
 * module on the dataset path. It maps the summaries for the current period through MapAndFixData,
 * appends one isDeleted row per deleted code, and calls CleanPermissions before the module is
 * disposed. The combined list reaches a ZA50DataReader through ObjectReader, using the _fields
 * names that GetSchemaItem filled during construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TalvaLio.Model;
using TalvaLio.SQLite;
using Sage.PartnerAccounting.Data.Suppliers;
using PartnerSupplier = Sage.PartnerAccounting.Modules.Supplier;
using Sage.PartnerAccounting.Modules;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    internal class SupplierQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        private List<string> _fields = new List<string>();

        public SupplierQuery(IDataSyncAppService adapter)
        {
            _schema = GetSchema();
            Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "supplier";
        }

        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.ToCamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException if the dataset is not a SQLiteDataset. Only its path is
            // used.
            SQLiteDataset ds = (SQLiteDataset)context.Dataset;
            System.Data.IDataReader data = GetPartnerData(ds.Path);
            return new ZA50DataReader(null, data, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {

            List<Supplier> listOfSuppliers = new List<Supplier>();

            try
            {
                ZA50GenParm gp = new ZA50GenParm();

                string homeCurrency = gp.GetHomeCurrency(path);

                using (PartnerSupplier s = new PartnerSupplier(path))
                {
                    // The period comes from GetPeriod, which falls back to 13 when the date lookup
                    // fails. The same string argument passed here is also used for the
                    // deleted-code lookup and for CleanPermissions.
                    List<Sage.PartnerAccounting.Data.Suppliers.SupplierSummaryT> supplierData = s.GetSupplierSummaryList(GetPeriod(path), "PPO365", false, false);

                    listOfSuppliers = MapAndFixData(supplierData, homeCurrency, false);

                    List<string> deletedSupplierCodes = s.GetDeletedSupplierCodes("PPO365");
                    List<Supplier> deletedSuppliers = MakeDeletedSupplier(deletedSupplierCodes);

                    listOfSuppliers.AddRange(deletedSuppliers);


                    // Runs after both reads, while the module is still open. An exception from
                    // either read skips this call, because control leaves the using block at once.
                    s.CleanPermissions("PPO365");
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

          

            // Live rows come first and deleted rows after them, each group in the order the module
            // returned it.
            return ObjectReader.Create(listOfSuppliers, _fields.ToArray());
        }

        /// <summary>
        /// Builds one row per deleted code with only id and isDeleted set. The other members keep
        /// their defaults: null strings, zero numbers, a false status_active and DateTime.MinValue
        /// dates. An empty code list adds nothing.
        /// </summary>
        private List<Supplier> MakeDeletedSupplier(List<string> listOfIDs)
        {
            List<Supplier> listOfDeletedSupplier = new List<Supplier>();

            foreach (string oneID in listOfIDs)
            {
                //Added the ID to compare only. Not sure that it really needs to be there, but have kept it
                Supplier deletedSupplier = new Supplier { id = oneID, isDeleted = true };
                listOfDeletedSupplier.Add(deletedSupplier);
            }

            return listOfDeletedSupplier;
        }

        #region Get the period (GL_PERIOD_PERIODS_T_ID)
        /// <summary>
        /// Returns the period number for the current local date, as resolved by GeneralLedger. If
        /// the lookup reports failure or returns 0, the method gives 13 instead. For example, a
        /// result of false with any number gives 13, while 7 with true gives 7.
        /// </summary>
        private int GetPeriod(string path)
        {
            bool result;
            int periodNo = 0;
            DateTime date = DateTime.Now;

            using (GeneralLedger gl = new GeneralLedger(path))
            {
                periodNo = gl.PeriodFromDate(date, out result);
            }

            if (periodNo == 0 || result == false)// invalid date
            {
                return 13;
            }

            return periodNo;
        }
        #endregion

        /// <summary>
        /// Maps each summary to a Supplier, with code as id, a fixed created date and UpdatedOn as
        /// lastModified. Blocked sets status_active to false and status_accountStatusId to "1". The
        /// isDeleted argument is copied onto every row, and an empty list yields an empty result.
        /// </summary>
        private List<Supplier> MapAndFixData(List<Sage.PartnerAccounting.Data.Suppliers.SupplierSummaryT> data, string homeCurrency, bool isDeleted = false)
        {
            List<Supplier> fromData = new List<Supplier>();

            foreach (Sage.PartnerAccounting.Data.Suppliers.SupplierSummaryT supplier in data)
            {
                Supplier fromRow = new Supplier();
                fromRow.id = supplier.Code;
                fromRow.created = Convert.ToDateTime("1990/01/01");
                fromRow.lastModified = supplier.UpdatedOn;
                fromRow.schema = "";
                fromRow.extensionProperties = "";
                fromRow.code = supplier.Code;
                fromRow.description = supplier.Description;
                // A blocked supplier is not active.
                fromRow.status_active = !supplier.Blocked;
                //status_accountStatusId
                fromRow.status_accountStatusId = supplier.Blocked ? "1" : "0";
                //status_creditPosition
                fromRow.status_creditPosition = "";
                //Financial
                //financial_balance
                fromRow.financial_balance = Convert.ToDecimal(supplier.Balance);
                //financial_creditLimit
                if (supplier.CurrencyCode == 0) //Only for Home
                {
                    // The credit limit is kept only when CurrencyCode is 0. For example,
                    // CurrencyCode 2 with a limit of 5000 gives 0.
                    fromRow.financial_creditLimit = Convert.ToDecimal(supplier.CreditLimit);
                }
                else
                {
                    fromRow.financial_creditLimit = Convert.ToDecimal(0);
                }

                // Every row takes the home currency read in GetPartnerData, whatever the
                // supplier's CurrencyCode is.
                fromRow.financial_currency = homeCurrency;
                // averageDaysToPay and promisedPayments are set to 0 on every row. Neither is a
                // schema field, so _fields does not list them and the reader never exposes them.
                fromRow.financial_averageDaysToPay = 0;
                fromRow.financial_promisedPayments = 0; //Added as the receivable assumes that there is a promisedPayment
                fromRow.isDeleted = isDeleted;

            fromData.Add(fromRow);
            }

            return fromData;
        }

        #region Supplier Modle
        //id => code.
        private ObjectSchema GetSchema()
        {
            return new ObjectSchema
            {
                Name = "supplier",
                Key = new PropertySchema("id", Type.GetType("System.String")),
                Properties = GetFields()
            };
        }

        /// <summary>
        /// The third argument marks three fields as sensitive: creditPosition, balance and
        /// creditLimit.
        /// </summary>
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
                GetSchemaItem("status.active", "System.String"),
                GetSchemaItem("status.accountStatusId", "System.String"),
                GetSchemaItem("status.creditPosition", "System.String", true),
                GetSchemaItem("financial.balance", "System.Decimal", true),
                GetSchemaItem("financial.currency", "System.String"),
                GetSchemaItem("financial.creditLimit", "System.Decimal", true),
                GetSchemaItem("isDeleted", "System.Boolean")
            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var ps = new PropertySchema(name, Type.GetType(type), NameNormalization.ToCamelCase);
            ps.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;
            // Turns dotted schema names into member names; for example, financial.creditLimit
            // becomes financial_creditLimit, the Supplier property the reader reads.
            _fields.Add(name.Replace(".", "_"));
            return ps;
        }
        #endregion
    }
}
