/*
 * Builds the "transaction" query for a Partner Accounting company. At run time it opens the
 * company at the dataset path and collects invoices and on-account cashbook entries for each
 * listed customer and supplier. It maps each entry into a flat Transaction record and hands the
 * records to ZA50DataReader through an ObjectReader. The schema and the _fields name list are
 * filled together by GetSchemaItem, so the names given to ObjectReader follow the schema's
 * properties in the same order. Every record in a run carries the same home currency and the same
 * lastModified time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PA = Sage.PartnerAccounting;

using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    /// <summary>
    /// One output row. Property names match the schema field names so ObjectReader can pick them by
    /// name. Properties the mappers never set keep their defaults: null strings, DateTime.MinValue
    /// and zero.
    /// </summary>
    internal class Transaction
    {
        public string id { get; set; }
        public DateTime created { get; set; }
        public DateTime lastModified { get; set; }
        public string schema { get; set; }
        public string extensionProperties { get; set; }
        public string linkType { get; set; }
        public string linkId { get; set; }
        public string accountId { get; set; }
        public string divisionId { get; set; }
        public string projectId { get; set; }
        public string costId { get; set; }
        public string reference { get; set; }
        public string description { get; set; }
        public DateTime date { get; set; }
        public string currency { get; set; }
        public string type { get; set; }
        public DateTime dueDate { get; set; }
        public decimal netAmount { get; set; }
        public TaxAmounts[] taxAmounts { get; set; }
        public decimal outstandingBalance { get; set; }
        public DateTime lastPaymentDate { get; set; }
        public string originatorType { get; set; }
        public string originatorId { get; set; }
        public string status { get; set; }
        public string supplierId { get; set; }
        public string chequeNo { get; set; }
    }
    /// <summary>
    /// One tax line: the tax type as text and its amount.
    /// </summary>
    internal class TaxAmounts
    {
        public string taxId { get; set; }
        public decimal amount { get; set; }
    }
    public class TransactionQuery : DataQuery
    {
        /// <summary>
        /// Member names are written into each record's type field with ToString; for example,
        /// SalesInvoice becomes "SalesInvoice".
        /// </summary>
        enum TransactionType {
            SalesReceipt,
            SalesReceiptOnAccount,
            SalesInvoice,
            PurchasePayment,
            PurchasePaymentOnAccount,
            PurchaseInvoice
        }
        /// <summary>
        /// Written into linkType as text: customer rows get "Customer" and supplier rows get
        /// "Supplier".
        /// </summary>
        enum LinkType {
            Customer,
            Supplier
        }
        ObjectSchema _schema = new ObjectSchema();
        /// <summary>
        /// Column names handed to ObjectReader. They are filled only as a side effect of
        /// GetSchemaItem, so the list is empty until GetSchema runs and would grow again if
        /// GetSchema were called a second time.
        /// </summary>
        List<string> _fields = new List<string>();

        public TransactionQuery(IDataSyncAppService adapter)
        {
            // Building the schema here also fills _fields, which OnRun depends on later.
            this._schema = GetSchema();
            Adapter = adapter;
        }
        protected override string OnGetName()
        {
            return "transaction";
        }
        /// <summary>
        /// Reports camel-case naming, the same normalization every PropertySchema gets in
        /// GetSchemaItem.
        /// </summary>
        protected virtual NameNormalization OnGetNameNormalization()
        {
            return NameNormalization.CamelCase;
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // The cast throws unless the dataset is a SQLiteDataset; its Path is the company
            // location handed to the accounting modules.
            var dataset = (SQLiteDataset)context.Dataset;
            var connection = GetPartnerData(dataset.Path);
            // The connection argument is null and the ObjectReader goes in as the reader, so
            // disposing the ZA50DataReader closes only that record reader.
            return new ZA50DataReader(null, connection, context, stateBefore, _schema);
        }


        /// <summary>
        /// Documents and GeneralLedger stay open across both the customer and the supplier loops.
        /// Each party module is opened and disposed around its own loop only.
        /// </summary>
        private System.Data.IDataReader GetPartnerData(string path)
        {
            var records = new List <Transaction>();
            var timeMin = new DateTime(1900, 01, 01);
            // Captured once, so every record from this run carries the same lastModified value.
            DateTime timeNow = DateTime.Now;
            // Read once per run; every mapped record gets this currency whatever the document.
            var homeCurrency = new ZA50GenParm().GetHomeCurrency(path);
            using (PA.Modules.Documents documents = new PA.Modules.Documents(path))
            using (PA.Modules.GeneralLedger ledgers = new PA.Modules.GeneralLedger(path))
            {
                using (PA.Modules.Customer customer = new PA.Modules.Customer(path))
                {
                    foreach (var cust in customer.GetCustomersSummaryList(13, "", false, false))
                    {
                        // For each customer, invoice documents become SalesInvoice rows and
                        // cashbook entries with indicator C become SalesReceiptOnAccount rows. The
                        // supplier loop mirrors this with purchase invoices and indicator D.
                        var transactions = documents.GetRecentDocumentList(PA.Modules.Documents.enmDocumentType.dtInvoice, cust.Code, timeMin, 5);
                        records.AddRange(MapAndFixData(transactions,TransactionType.SalesInvoice, LinkType.Customer, homeCurrency, timeNow));
                        var onAcc = ledgers.GetRecentCashbookTransactionList(PA.Modules.GeneralLedger.enmGDCIndicator.C, cust.Code, timeMin, 5, "C");
                        records.AddRange(MapAndFixData(onAcc, TransactionType.SalesReceiptOnAccount, LinkType.Customer, homeCurrency, timeNow));
                    }
                }
                using (PA.Modules.Supplier supplier = new PA.Modules.Supplier(path))
                {
                    foreach (var sup in supplier.GetSupplierSummaryList(13, "", false, false))
                    {
                        var transactions = documents.GetRecentDocumentList(PA.Modules.Documents.enmDocumentType.dtPurchInvoice, sup.Code, timeMin, 5);
                        records.AddRange(MapAndFixData(transactions, TransactionType.PurchaseInvoice, LinkType.Supplier, homeCurrency, timeNow));
                        var onAcc = ledgers.GetRecentCashbookTransactionList(PA.Modules.GeneralLedger.enmGDCIndicator.D, sup.Code, timeMin, 5, "D");
                        records.AddRange(MapAndFixData(onAcc, TransactionType.PurchasePaymentOnAccount, LinkType.Supplier, homeCurrency, timeNow));
                    }
                }
            }
            // Passing the schema's field names keeps the columns in line with _schema.Properties,
            // whose length sizes ZA50DataReader's value buffer.
            return ObjectReader.Create<Transaction>(records, _fields.ToArray());

        }
        /// <summary>
        /// Maps cashbook ledger rows. Reference is used as both id and reference, and AccNumber as
        /// both account and link id. The full Amount is both net amount and outstanding balance,
        /// and created and date both take the transaction date. A single tax line carries the row's
        /// tax type and tax amount.
        /// </summary>
        private List<Transaction> MapAndFixData(List<PA.Data.GeneralLedger.LedgerTransactionsT> data, TransactionType tranType, LinkType linkType, string homeCurrency, DateTime lastModifiedDate)
        {
            var retVal = new List<Transaction>();
            foreach (var gl in data)
            {
                var tran = new Transaction
                {
                    id = gl.Reference,
                    accountId = gl.AccNumber,
                    currency = homeCurrency,
                    date = gl.Date,
                    created = gl.Date,
                    lastModified = lastModifiedDate,
                    reference = gl.Reference,
                    description = gl.Description,
                    netAmount = Convert.ToDecimal(gl.Amount),
                    outstandingBalance = Convert.ToDecimal(gl.Amount),
                    type = tranType.ToString(),
                    linkType = linkType.ToString(),
                    linkId = gl.AccNumber,
                    taxAmounts = new TaxAmounts[]{
                        new TaxAmounts { taxId=gl.TaxType.ToString(), amount=(decimal)gl.TaxAmt
                        }
                    }
                };
                retVal.Add(tran);
            }
            return retVal;

        }
        /// <summary>
        /// Maps document headers. DocumentNumber is id and reference, and OrderNumber becomes the
        /// description. CustomerCode is used as account and link id, for purchase invoices too. Net
        /// amount and outstanding balance are Total plus TotalTax; for example, 100 plus 15 gives
        /// 115. The single tax line is left empty, so taxId is null and amount is zero.
        /// </summary>
        private List<Transaction> MapAndFixData(List<PA.Data.Documents.HistoryHeaderT> data, TransactionType tranType, LinkType linkType, string homeCurrency, DateTime lastModifiedDate)
        {
            var retVal = new List<Transaction>();
            foreach (var gl in data)
            {
                var tran = new Transaction
                {
                    id = gl.DocumentNumber,
                    accountId = gl.CustomerCode,
                    currency = homeCurrency,
                    date = gl.DocumentDate,
                    created = gl.DocumentDate,
                    lastModified = lastModifiedDate,
                    reference = gl.DocumentNumber,
                    description = gl.OrderNumber,
                    netAmount = Convert.ToDecimal(gl.Total + gl.TotalTax),
                    outstandingBalance = Convert.ToDecimal(gl.Total + gl.TotalTax),
                    type = tranType.ToString(),
                    linkType = linkType.ToString(),
                    linkId = gl.CustomerCode,
                    taxAmounts = new TaxAmounts[] { new TaxAmounts() }
                };
                retVal.Add(tran);
            }
            return retVal;
        }
        /// <summary>
        /// The key is the id string column, and Properties come from GetFields, whose calls also
        /// fill _fields.
        /// </summary>
        private ObjectSchema GetSchema()
        {
            var schema = new ObjectSchema()
            {
                Name = "transaction",
                Key = new PropertySchema("id", Type.GetType("System.String")),
                Properties = GetFields()
            };
            return schema;
        }
        /// <summary>
        /// Names here must match Transaction property names, and their order sets both the schema's
        /// property order and the order of _fields.
        /// </summary>
        private PropertySchema[] GetFields()
        {
            var fields = new List<PropertySchema>()
            {
                // note that we need to add the property to the _fields collection
                GetSchemaItem("id" , "System.String"),
                GetSchemaItem("created" , "System.DateTime"),
                GetSchemaItem("lastModified" , "System.DateTime"),
                GetSchemaItem("schema" , "System.String"),
                GetSchemaItem("extensionProperties" , "System.String"),
                GetSchemaItem("linkType" , "System.String"),
                GetSchemaItem("linkId" , "System.String"),
                GetSchemaItem("accountId" , "System.String"),
                GetSchemaItem("divisionId" , "System.String"),
                GetSchemaItem("projectId" , "System.String"),
                GetSchemaItem("costId" , "System.String"),
                GetSchemaItem("reference" , "System.String"),
                GetSchemaItem("description" , "System.String"),
                GetSchemaItem("date" , "System.DateTime"),
                GetSchemaItem("currency" , "System.String"),
                GetSchemaItem("type" , "System.String"),
                GetSchemaItem("dueDate" , "System.DateTime"),
                GetSchemaItem("netAmount", "System.Decimal"),
                GetSchemaItem("taxAmounts", "System.String"),
                GetSchemaItem("outstandingBalance" , "System.String"),
                GetSchemaItem("lastPaymentDate", "System.DateTime"),
                GetSchemaItem("originatorType", "System.String"),
                GetSchemaItem("originatorId", "System.String"),
                GetSchemaItem("status", "System.String"),
                GetSchemaItem("supplierId", "System.String"),
                GetSchemaItem("chequeNo", "System.String")
            };

            return fields.ToArray();
        }
        /// <summary>
        /// Type.GetType returns null for a name it cannot resolve. Dots become underscores only in
        /// _fields, so "a.b" is recorded there as "a_b" while the schema keeps the dotted name.
        /// GetFields never passes sensitive, so every field gets the default security category.
        /// </summary>
        PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var result = new PropertySchema(name, Type.GetType(type), NameNormalization.CamelCase);
            result.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;
            _fields.Add(name.Replace(".", "_"));
            return result;
        }
    }
}
