/*
 * Connects the sync layer to a Partner company through the static PartnerDataAccessor, whose
 * connection the constructor opens, so a Partner must be built before any other member is called.
 * Product lookups join Inventory with each store's MultiStoreTrn row, using the chosen store's row
 * for details and summing all rows for company stock; customer lookups join CustomerMaster with
 * the main delivery address. Web customers are matched by email and added with generated codes,
 * and web orders go in as lines then header inside one transaction, any new customer being added
 * before it. Several members report failures through an error field or a returned message instead
 * of throwing.
 */
using Edge_Data.Custom_Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Edge_Data
{
    /// <summary>
    /// The accounting connector for a Partner company, read and written over ODBC through
    /// PartnerDataAccessor. Its SQL marks each value with "?", so every parameter list follows the
    /// order of the markers. Document types: 1 quotation, 2 sales order, 3 invoice, 4 credit note,
    /// 5 debit note. A customer's main delivery address is its DeliveryAddresses row with an empty
    /// CustDelivCode; stock and prices are kept per store in MultiStoreTrn.
    /// </summary>
    public class Partner : IPastelData
    {
        #region privates

        private String _dataPath;
        private String _IntegratorDataPath;

        #endregion privates

        #region IPastelData Members

        public String CompanyName { get; set; }
        public Boolean GDPRActive { get; set; }
        public Boolean MobileSalesActive { get; set; }
        public Boolean SOTActive { get; set; }
        public Boolean CustomerZoneActive { get; set; }
        public string SyncComputerName { get; set; }

        /// <summary>
        /// Opens the company's database once, then reads its name and which customer permissions
        /// it keeps: GDPR is active when the company holds permissions for its customers, and a
        /// module counts as active when at least one customer has granted its permission.
        /// </summary>
        public Partner(string connectionString, string dataPath, string integratorDataPath)
        {
            // ConnectionString is set on the type, so it is shared by every user of
            // PartnerDataAccessor; it has to be in place before setPartnerConnection runs, and
            // building a second Partner points all of them at the new company.
            PartnerDataAccessor.ConnectionString = connectionString;
            PartnerDataAccessor.setPartnerConnection();
            _dataPath = dataPath;
            _IntegratorDataPath = integratorDataPath;
            SyncComputerName = "";
            CompanyName = PartnerDataAccessor.getSingle("SELECT CoName FROM LedgerParameters WHERE ID = 1").ToString().Trim();

            // One row per permission code, holding the highest Value any customer ('D') has for
            // it, so a single granting customer is enough to mark the module active.
            DataTable permissions = PartnerDataAccessor.getData("SELECT PermissionCode, MAX(Value) AS Granted FROM GDPRPermissions WHERE DC = 'D' GROUP BY PermissionCode");
            GDPRActive = permissions.Rows.Count > 0;
            // Compares the trimmed PermissionCode with the enum member's name: a row "MobileSales"
            // with Granted 1 sets MobileSalesActive. A code naming no member is ignored, and a
            // member with no row leaves its flag false.
            Func<PermissionTypes, bool> granted = type => permissions.Rows.Cast<DataRow>()
                .Any(r => r["PermissionCode"].ToString().Trim() == type.ToString() && Convert.ToInt32(r["Granted"]) != 0);
            CustomerZoneActive = granted(PermissionTypes.CustomerZone);
            MobileSalesActive = granted(PermissionTypes.MobileSales);
            SOTActive = granted(PermissionTypes.SageOnlineTools);
        }

        /// <summary>
        /// The store code for a warehouse; no warehouse means the company's default store.
        /// </summary>
        private string getStoreCode(string warehouse)
        {
            // Both the empty string and the "<None>" placeholder fall back to the default store; a
            // company without one gives "".
            if (warehouse == "" || warehouse == "<None>")
            {
                object store = PartnerDataAccessor.getSingle("SELECT StoreCode FROM MultiStore WHERE DefaultStore = 1");
                return store == null ? "" : store.ToString().Trim();
            }
            // Any other value is used as a store code as it stands.
            return warehouse;
        }

        /// <summary>
        /// Adds the count period columns named column plus a two-digit index, e.g. QtyBuyThis01 to
        /// QtyBuyThis13; a null period adds 0 instead of failing the conversion.
        /// </summary>
        private static decimal sum(DataRow r, string column, int count)
        {
            decimal total = 0;
            for (int i = 1; i <= count; i++)
                total += r.IsNull(column + i.ToString("00")) ? 0 : Convert.ToDecimal(r[column + i.ToString("00")]);
            return total;
        }

        /// <summary>
        /// Quantity on hand in one store: the opening quantity, plus this year's purchases and
        /// adjustments, less this year's sales.
        /// </summary>
        private static double onHand(DataRow m)
        {
            // Example: opening 10, purchases 5, sales 7 and adjustments -1 give 10 + 5 - 7 + (-1)
            // = 7. Adjustments are added with their own sign.
            decimal opening = m.IsNull("OpeningQty") ? 0 : Convert.ToDecimal(m["OpeningQty"]);
            return Convert.ToDouble(opening + sum(m, "QtyBuyThis", 13) - sum(m, "QtySellThis", 13) + sum(m, "QtyAdjustThis", 13));
        }

        /// <summary>
        /// The item with its rows of each store; none when the item is blocked or unknown.
        /// </summary>
        private DataTable getItemStores(string prodCode)
        {
            // One row per store that carries the item, each holding both the Inventory and the
            // MultiStoreTrn columns; callers pick their store's row by StoreCode and sum every row
            // for company totals.
            return PartnerDataAccessor.getData("SELECT I.*, M.* FROM Inventory I INNER JOIN MultiStoreTrn M ON M.ItemCode = I.ItemCode WHERE I.ItemCode = ? AND I.Blocked = 0",
                new List<GenericParameter> { new GenericParameter("prodCode", prodCode) });
        }

        /// <summary>
        /// The quantity of the item on the store's sales orders.
        /// </summary>
        private double getQtyOnSalesOrder(string prodCode, string storeCode)
        {
            // Only type 2 lines in the given store are summed; with none, SUM gives NULL, seen
            // here as DBNull, and the result is 0.
            object qty = PartnerDataAccessor.getSingle("SELECT SUM(Qty) FROM HistoryLines WHERE DocumentType = 2 AND ItemCode = ? AND MultiStore = ?",
                new List<GenericParameter> { new GenericParameter("prodCode", prodCode), new GenericParameter("store", storeCode) });
            return qty == null || qty == DBNull.Value ? 0 : Convert.ToDouble(qty);
        }

        /// <summary>
        /// Fills the quantities as Evolution does: "Normal" gives the stock on hand, "LessSalesOrder"
        /// takes off what is on sales orders, and any other handling leaves them at 0.
        /// QuantityOnHand is the company's total, StoreQuantityOnHand the store's.
        /// </summary>
        private void setQuantities(Product product, DataTable stores, DataRow store, string stockHandling)
        {
            // The company total sums onHand over every store row of the item, not only the chosen
            // one. Example: stores A with 7 and B with 3 give total 10 and, for store A, inStore
            // 7.
            double total = stores.Rows.Cast<DataRow>().Sum(r => onHand(r));
            double inStore = onHand(store);
            if (stockHandling == "Normal")
            {
                product.QuantityOnHand = total;
                product.StoreQuantityOnHand = inStore;
            }
            else if (stockHandling == "LessSalesOrder")
            {
                // Only the chosen store's sales-order quantity is taken, and from both figures:
                // with 2 on order in A, the example gives QuantityOnHand 8 and StoreQuantityOnHand
                // 5, while orders in other stores stay in the company total.
                double onOrder = getQtyOnSalesOrder(product.Code, store["StoreCode"].ToString().Trim());
                product.QuantityOnHand = total - onOrder;
                product.StoreQuantityOnHand = inStore - onOrder;
            }
        }

        /// <summary>
        /// Builds a full product for one store: details, quantities, ten price lists, any special
        /// price and the thirteen period sales. Failures while resolving the store or querying the
        /// item come back as a product holding only ProductError; errors while reading the columns
        /// afterwards are not caught and reach the caller.
        /// </summary>
        public Edge_Data.Custom_Objects.Product getProduct(
            String warehouse, String prodCode, Boolean multipleDescr,
            String stockHandling, String specificDesc, Boolean reserveQty)
        {
            Product product = new Product();
            DataTable stores;
            string storeCode;

            try
            {
                storeCode = getStoreCode(warehouse);
                stores = getItemStores(prodCode);
            }
            catch (Exception ex)
            {
                product.ProductError = ex.Message;
                return product;
            }

            // An item that is blocked, unknown or not kept in the store returns null.
            DataRow r = stores.Rows.Cast<DataRow>().FirstOrDefault(s => s["StoreCode"].ToString().Trim() == storeCode);
            // Callers thus see three outcomes: null when there is no row for the store, a product
            // with ProductError set after a query failure, or a filled product with ProductError
            // "".
            if (r == null)
            {
                return null;
            }

            product.Code = prodCode;
            product.ProductError = "";
            product.Description = r["Description"].ToString();
            product.Group = r["Category"].ToString();
            // SalesTaxType is numeric; two-digit formatting turns 1 into "01", the same form
            // getTax uses for its codes.
            product.VatCode = Convert.ToInt32(r["SalesTaxType"]).ToString("00");
            product.Barcode = r["Barcode"].ToString();
            product.LastCost = Convert.ToDouble(r["LastPurchAmt"]);
            // Average cost is read from CostThis13 alone, not averaged over the periods.
            product.AverageCost = Convert.ToDouble(r["CostThis13"]);
            product.Weight = Convert.ToDouble(r["Nettmass"]);
            product.UnitOfMeasure = r["UnitSize"].ToString().Trim();
            product.ShowUnitOfMeasure = product.UnitOfMeasure != "";
            // Items with a discount type other than 0 (none) allow discount.
            product.DiscountAllowed = Convert.ToInt32(r["DiscountType"]) != 0;

            // Needs the full store list as well as the chosen row, because the company total is
            // summed across all stores.
            setQuantities(product, stores, r, stockHandling);

            // The store's ten selling prices are the price lists 1 to 10, exclusive and inclusive.
            product.Prices = new double[20];
            product.linkedPrices = new List<ProductPrices>();
            // Price list i goes to Prices[i - 1] and to a ProductPrices entry numbered i:
            // SellExcl03 fills Prices[2] and, with SellIncl03, the entry whose priceList is 3.
            for (int i = 1; i <= 10; i++)
            {
                product.Prices[i - 1] = Convert.ToDouble(r["SellExcl" + i.ToString("00")]);
                product.linkedPrices.Add(new ProductPrices
                {
                    priceList = i,
                    exclPrice = Convert.ToDecimal(r["SellExcl" + i.ToString("00")]),
                    inclPrice = Convert.ToDecimal(r["SellIncl" + i.ToString("00")]),
                });
            }

            // A special price is copied only when both its start and end dates are set; otherwise
            // SpecialPrice and its dates keep the values a new Product starts with.
            if (!r.IsNull("SpecialStartDate") && !r.IsNull("SpecailEndDate"))
            {
                product.SpecialPrice = Convert.ToDouble(r["SpecialPriceExcl"]);
                product.SpecialStartDate = Convert.ToDateTime(r["SpecialStartDate"]);
                product.SpecialEndDate = Convert.ToDateTime(r["SpecailEndDate"]);
            }

            // Copies the period sales by reflection, so Product must expose settable decimal
            // properties QtySellThis01..13 and AmtSellThis01..13; a missing name makes GetProperty
            // return null and the SetValue call throw.
            for (int i = 1; i <= 13; i++)
            {
                typeof(Product).GetProperty("QtySellThis" + i.ToString("00")).SetValue(product, Convert.ToDecimal(r["QtySellThis" + i.ToString("00")]));
                typeof(Product).GetProperty("AmtSellThis" + i.ToString("00")).SetValue(product, Convert.ToDecimal(r["AmtSellThis" + i.ToString("00")]));
            }
            return product;
        }

        /// <summary>
        /// A lighter form of getProduct for stock refreshes, with the same store and item lookup
        /// and the same three outcomes, but only Code, the two quantities and an empty ProductError
        /// are set.
        /// </summary>
        public Edge_Data.Custom_Objects.Product getProductStock(string warehouse, string prodCode, string stockHandling, bool reserveQty)
        {
            Product product = new Product();
            DataTable stores;
            string storeCode;
            try
            {
                storeCode = getStoreCode(warehouse);
                stores = getItemStores(prodCode);
            }
            catch (Exception ex)
            {
                product.ProductError = ex.Message;
                return product;
            }

            DataRow r = stores.Rows.Cast<DataRow>().FirstOrDefault(s => s["StoreCode"].ToString().Trim() == storeCode);
            if (r == null)
            {
                return null;
            }
            product.Code = prodCode;
            setQuantities(product, stores, r, stockHandling);
            product.ProductError = "";
            return product;
        }

        /// <summary>
        /// The names of the ten price lists; the first is the default.
        /// </summary>
        public System.Data.DataTable getPriceListNames()
        {
            // Needs the InventoryParameters row with ID 1; Rows[0] throws when it is missing.
            DataRow p = PartnerDataAccessor.getData("SELECT * FROM InventoryParameters WHERE ID = 1").Rows[0];
            DataTable lists = new DataTable();
            lists.Columns.Add("PriceListID", typeof(int));
            lists.Columns.Add("Name", typeof(string));
            lists.Columns.Add("Default", typeof(bool));
            for (int i = 1; i <= 10; i++)
            {
                // Each name is prefixed with its number, so list 3 described as "Trade" shows as
                // "3 - Trade", and only list 1 is flagged Default.
                lists.Rows.Add(i, i + " - " + p["RegimeDesc" + i.ToString("00")].ToString().Trim(), i == 1);
            }
            return lists;
        }

        public System.Data.DataTable getProductGroups()
        {
            return PartnerDataAccessor.getData("SELECT ICCode AS Category, ICDesc AS Description FROM InventoryCategory");
        }

        /// <summary>
        /// Index 0 says whether orders reserve stock (ordered quantities are counted), index 1
        /// whether negative stock is allowed.
        /// </summary>
        public Boolean[] getProductQuantityRules()
        {
            // Both flags are stored as numbers, and any non-zero value counts as true; the
            // parameters row with ID 1 must exist.
            DataRow p = PartnerDataAccessor.getData("SELECT IncludeOrderedQty, AllowNegative FROM InventoryParameters WHERE ID = 1").Rows[0];
            return new Boolean[] { Convert.ToInt32(p["IncludeOrderedQty"]) != 0, Convert.ToInt32(p["AllowNegative"]) != 0 };
        }

        /// <summary>
        /// Reads one customer with its main delivery address, last invoice and aged balances (the
        /// five periods of the last ageing run). A failed query returns a debtor with DebtorError;
        /// no matching customer returns null.
        /// </summary>
        public Debtor getDebtor(String debtorID, Boolean includeBlocked, Boolean emailRequired, Boolean useUDFs)
        {
            Debtor debtor = new Debtor();

            // The LEFT JOIN on an empty CustDelivCode brings in the main delivery address; a
            // customer without one still matches, its delivery columns null and read below as
            // empty strings.
            string sql = @"SELECT C.*, D.Contact, D.Telephone AS DelTelephone, D.Cell, D.Fax AS DelFax, D.Email, D.SalesmanCode, D.CustDelivCode,
                            D.DelAddress01, D.DelAddress02, D.DelAddress03, D.DelAddress04, D.DelAddress05
                        FROM CustomerMaster C
                        LEFT OUTER JOIN DeliveryAddresses D ON D.CustomerCode = C.CustomerCode AND D.CustDelivCode = ''
                        WHERE C.CustomerCode = ?";
            if (emailRequired)
            {
                // This filters on the joined delivery row, so with emailRequired a customer that
                // has no main delivery address, or whose address email has no "@", is not found
                // and null is returned.
                sql += " AND D.Email LIKE '%@%'";
            }
            if (!includeBlocked)
            {
                // The flags only add text, so the single debtorID parameter still matches the
                // single marker.
                sql += " AND C.Blocked = 0";
            }

            DataTable as_ret;
            try
            {
                as_ret = PartnerDataAccessor.getData(sql, new List<GenericParameter> { new GenericParameter("debtorID", debtorID) });
            }
            catch (Exception ex)
            {
                debtor.DebtorError = ex.Message;
                return debtor;
            }

            // No row (an unknown customer, or one removed by the filters above) gives null, unlike
            // the error debtor returned when the query fails.
            if (as_ret.Rows.Count == 0)
            {
                return null;
            }
            DataRow r = as_ret.Rows[0];

            debtor.DebtorID = r["CustomerCode"].ToString().Trim();
            debtor.Description = r["CustomerDesc"].ToString();
            debtor.DebtorError = "";
            // Category is padded to three digits, so 7 becomes "007"; below, an overridden TaxCode
            // of 5 becomes "05".
            debtor.Category = string.Format("{0:000}", r["Category"]);
            // A customer whose tax is overridden is charged its own tax type; the others get "00".
            debtor.VatCode = Convert.ToInt32(r["OverrideTax"]) != 0 ? r["TaxCode"].ToString().Trim().PadLeft(2, '0') : "00";
            debtor.PriceList = Convert.ToInt32(r["PriceRegime"]);
            debtor.DocDiscount = Convert.ToDouble(r["Discount"]);

            debtor.Postal1 = r["PostAddress01"].ToString();
            debtor.Postal2 = r["PostAddress02"].ToString();
            debtor.Postal3 = r["PostAddress03"].ToString();
            debtor.Postal4 = r["PostAddress04"].ToString();
            debtor.Postal5 = r["PostAddress05"].ToString();
            debtor.Delivery1 = r["DelAddress01"].ToString();
            debtor.Delivery2 = r["DelAddress02"].ToString();
            debtor.Delivery3 = r["DelAddress03"].ToString();
            debtor.Delivery4 = r["DelAddress04"].ToString();
            debtor.Delivery5 = r["DelAddress05"].ToString();
            // Always empty here, since only the main address, with an empty CustDelivCode, is
            // joined.
            debtor.DeliveryAddressID = r["CustDelivCode"].ToString().Trim();
            debtor.ContactName = r["Contact"].ToString();
            debtor.Telephone = r["DelTelephone"].ToString();
            debtor.Mobile = r["Cell"].ToString();
            debtor.Fax = r["DelFax"].ToString();
            debtor.EmailAddress = r["Email"].ToString();
            debtor.SalesPerson = r["SalesmanCode"].ToString();

            // Cash customers may not pay on account; currency 0 is the home currency, returned as empty.
            debtor.AllowAccountPayments = Convert.ToInt32(r["CashAccount"]) == 0;
            debtor.CurrencyCode = Convert.ToInt32(r["CurrencyCode"]) == 0 ? "" : r["CurrencyCode"].ToString();
            debtor.CustomerTerms = r["PaymentTerms"].ToString();
            debtor.CreditLimit = Convert.ToDouble(r["CreditLimit"]);
            // Open item customers get statement type "O", balance forward ones "B".
            debtor.StatementType = Convert.ToInt32(r["OpenItem"]) != 0 ? "O" : "B";
            debtor.Blocked = Convert.ToInt32(r["Blocked"]) != 0;
            debtor.TaxReference = r["ExemptRef"].ToString().Trim();
            debtor.UserDefField = useUDFs ? r["UserDefined01"].ToString() : "";

            // The five ageing buckets map in order, Ageing01 to Current through Ageing05 to
            // One20Days; the two longer buckets have no column and are set to 0.
            debtor.Current = Convert.ToDouble(r["Ageing01"]);
            debtor.ThirtyDays = Convert.ToDouble(r["Ageing02"]);
            debtor.SixtyDays = Convert.ToDouble(r["Ageing03"]);
            debtor.NinetyDays = Convert.ToDouble(r["Ageing04"]);
            debtor.One20Days = Convert.ToDouble(r["Ageing05"]);
            debtor.One50Days = 0;
            debtor.One80Days = 0;

            // Same reflection pattern as getProduct: Debtor must have settable decimal properties
            // SalesThis01..13 and SalesLast01..13.
            for (int i = 1; i <= 13; i++)
            {
                typeof(Debtor).GetProperty("SalesThis" + i.ToString("00")).SetValue(debtor, Convert.ToDecimal(r["SalesThis" + i.ToString("00")]));
                typeof(Debtor).GetProperty("SalesLast" + i.ToString("00")).SetValue(debtor, Convert.ToDecimal(r["SalesLast" + i.ToString("00")]));
            }

            // The newest invoice comes first.
            DataTable invoices = PartnerDataAccessor.getData("SELECT DocumentDate, Total FROM HistoryHeader WHERE CustomerCode = ? AND DocumentType = 3 ORDER BY DocumentDate DESC",
                new List<GenericParameter> { new GenericParameter("debtorID", debtorID) });
            // Only the first, newest row is used; a customer with no invoices gets amount 0 and a
            // null date.
            if (invoices.Rows.Count > 0)
            {
                debtor.LastInvAmt = Convert.ToDouble(invoices.Rows[0]["Total"]);
                debtor.LastInvDate = Convert.ToDateTime(invoices.Rows[0]["DocumentDate"]);
            }
            else
            {
                debtor.LastInvAmt = 0;
                debtor.LastInvDate = null;
            }
            // Payments are not read, so the last payment always comes back as 0 with no date.
            debtor.LastPayAmt = 0;
            debtor.LastPayDate = null;

            return debtor;
        }

        public System.Data.DataTable getDebtorGroups()
        {
            return PartnerDataAccessor.getData("SELECT CCCode AS Category, CCDesc AS Description FROM CustomerCategories");
        }

        public System.Data.DataTable getAdditionalAddresses(string debtorID)
        {
            // Every delivery address except the main one (non-empty CustDelivCode), with the
            // columns renamed; getDeliveryAddresses returns the same addresses in a wider shape
            // together with the postal lines.
            string sql = @"SELECT CustomerCode AS Number, CustDelivCode AS AddressCode, DelAddress01 AS Address1, DelAddress02 AS Address2, DelAddress03 AS Address3,
                DelAddress04 AS Address4, DelAddress05 AS Address5, Contact, Email, Telephone
                FROM DeliveryAddresses WHERE CustomerCode = ? AND CustDelivCode <> ''";
            return PartnerDataAccessor.getData(sql, new List<GenericParameter> { new GenericParameter("debtorID", debtorID) });
        }

        /// <summary>
        /// The customer's other delivery addresses (not the main one), with the columns named as
        /// Evolution names them.
        /// </summary>
        public System.Data.DataTable getDeliveryAddresses(string debtorID)
        {
            // The postal lines come from CustomerMaster and repeat on every row; the fifth postal
            // and delivery lines are exposed as the postal-code columns PostPC and cDelAddressPC.
            string sql = @"SELECT D.CustDelivCode AS idDelAddress, C.CustomerCode AS Account, D.Email AS cEmail, D.Contact AS Contact_Person,
                C.PostAddress01 AS Post1, C.PostAddress02 AS Post2, C.PostAddress03 AS Post3, C.PostAddress04 AS Post4, C.PostAddress05 AS PostPC,
                D.Telephone, D.Fax AS Fax1, D.Contact AS cDelContact1, D.DelAddress01 AS cDelAddress1, D.DelAddress02 AS cDelAddress2,
                D.DelAddress03 AS cDelAddress3, D.DelAddress04 AS cDelAddress4, D.DelAddress05 AS cDelAddressPC, D.Telephone AS cDelTelephone1, D.Cell AS cDelCellular
                FROM DeliveryAddresses D
                INNER JOIN CustomerMaster C ON C.CustomerCode = D.CustomerCode
                WHERE D.CustDelivCode <> '' AND C.CustomerCode = ?";
            return PartnerDataAccessor.getData(sql, new List<GenericParameter> { new GenericParameter("debtorID", debtorID) });
        }

        public System.Data.DataTable getCashSalesCustomers()
        {
            // Cash customers are those with CashAccount = 1, a flag that getDebtor also uses to
            // refuse account payments.
            return PartnerDataAccessor.getData("SELECT CustomerCode AS Code, CustomerDesc AS Description FROM CustomerMaster WHERE CashAccount = 1 ORDER BY CustomerCode");
        }

        /// <summary>
        /// Writes the store's changes into the customer: the shipping lines into its main delivery
        /// address (added when it has none), the billing lines into its postal address.
        /// </summary>
        public string updateDebtorDetails(ChangedCustomers debt)
        {
            try
            {
                // One list serves both the UPDATE and the INSERT below. Its order (five delivery
                // lines, contact, phone, cell, then the customer code) matches the markers of
                // each, the code feeding the WHERE clause in one and the CustomerCode column in
                // the other. Values are cut to 40, 30 and 16 characters.
                List<GenericParameter> prpar = new List<GenericParameter>
                {
                  new GenericParameter("del1", debt.ShippingAddress1.SafeSubString(0, 40)),
                  new GenericParameter("del2", debt.ShippingAddress2.SafeSubString(0, 40)),
                  new GenericParameter("del3", debt.ShippingCity.SafeSubString(0, 40)),
                  new GenericParameter("del4", debt.ShippingStateProvince.SafeSubString(0, 40)),
                  new GenericParameter("del5", debt.ShippingPostalCode.SafeSubString(0, 40)),
                  new GenericParameter("contact", debt.ShippingContact.SafeSubString(0, 30)),
                  new GenericParameter("phone", debt.ShippingContactNumber.SafeSubString(0, 16)),
                  new GenericParameter("cell", debt.ShippingContactNumber2.SafeSubString(0, 16)),
                  new GenericParameter("debtorID", debt.DebtorID),
                };
                // Counting rows with an empty CustDelivCode decides between update and insert; a
                // count of two or more also takes the update path, which changes all of them.
                int main = Convert.ToInt32(PartnerDataAccessor.getSingle("SELECT COUNT(*) FROM DeliveryAddresses WHERE CustomerCode = ? AND CustDelivCode = ''",
                    new List<GenericParameter> { new GenericParameter("debtorID", debt.DebtorID) }));
                if (main != 0)
                {
                    PartnerDataAccessor.execute(@"UPDATE DeliveryAddresses SET DelAddress01 = ?, DelAddress02 = ?, DelAddress03 = ?, DelAddress04 = ?, DelAddress05 = ?,
                        Contact = ?, Telephone = ?, Cell = ? WHERE CustomerCode = ? AND CustDelivCode = ''", prpar);
                }
                else
                {
                    PartnerDataAccessor.execute(@"INSERT INTO DeliveryAddresses (DelAddress01, DelAddress02, DelAddress03, DelAddress04, DelAddress05,
                        Contact, Telephone, Cell, CustomerCode, CustDelivCode) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, '')", prpar);
                }

                // Billing lines are cut to 30 characters and the tax reference to 20. This update
                // runs on its own after the delivery write, so a failure here leaves the delivery
                // address already changed.
                PartnerDataAccessor.execute(@"UPDATE CustomerMaster SET PostAddress01 = ?, PostAddress02 = ?, PostAddress03 = ?, PostAddress04 = ?, PostAddress05 = ?,
                    ExemptRef = ? WHERE CustomerCode = ?", new List<GenericParameter>
                {
                  new GenericParameter("post1", debt.AddressLine1.SafeSubString(0, 30)),
                  new GenericParameter("post2", debt.AddressLine2.SafeSubString(0, 30)),
                  new GenericParameter("post3", debt.City.SafeSubString(0, 30)),
                  new GenericParameter("post4", debt.StateProvince.SafeSubString(0, 30)),
                  new GenericParameter("post5", debt.PostalCode.SafeSubString(0, 30)),
                  new GenericParameter("taxRef", debt.TaxReference.SafeSubString(0, 20)),
                  new GenericParameter("debtorID", debt.DebtorID),
                });
                // Success is the literal "success"; any failure returns the exception's message
                // instead of throwing.
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Adds a customer from an order node of the store's XML, unless a customer with its email
        /// address is there already; returns the customer's code.
        /// </summary>
        public string addNewDebtor(XmlNode orderDetails, int priceList, int branchID, string custGroup)
        {
            // Attributes[name] is null for a missing attribute, so the node must carry every
            // attribute read here or the lookup throws.
            Func<string, string> attr = name => orderDetails.Attributes[name].Value;
            string name = attr("CustomerCompanyName") != "" ? attr("CustomerCompanyName") : attr("BillingContactName");
            return addDebtor(name, attr("BillingContactName"), attr("EMailAddress"), attr("ContactNumber"), attr("ContactNumber2"),
                new[] { attr("BillingAddressLine1"), attr("BillingAddressLine2"), attr("BillingCity"), attr("BillingStateProvinceName"), attr("BillingPostalCode") },
                new[] { attr("ShippingAddressLine1"), attr("ShippingAddressLine2"), attr("ShippingCity"), attr("ShippingStateProvinceName"), attr("ShippingPostalCode") },
                priceList, custGroup);
        }

        /// <summary>
        /// A customer is known by the email address of its main delivery address. A new one gets
        /// a code from its name (generateDebtorID), the postal lines, and a main delivery address
        /// with the contact and shipping lines.
        /// </summary>
        private string addDebtor(string accName, string contact, string email, string phone, string cell,
            string[] postal, string[] delivery, int priceList, string custGroup)
        {
            // Matching is by email on the main delivery address only. A match is returned as is,
            // without updating its details, so importing the same email again gives the same code.
            string debtorID = customerAlreadyExists(email);
            if (debtorID != "")
            {
                return debtorID;
            }

            // When the cleaned name has two characters or fewer, the contact replaces it, both as
            // the account description and as the source of the code.
            string newAccountName = GenericFunctions.cleanString(accName);
            if (newAccountName.Length <= 2)
            {
                accName = contact;
                newAccountName = GenericFunctions.cleanString(contact);
            }
            debtorID = generateDebtorID(newAccountName);
            int category;
            // An empty or non-numeric custGroup leaves category 0, since TryParse sets its output
            // to 0 on failure.
            int.TryParse(custGroup, out category);

            // LinkWeb is set to 1, so the new customer appears in the customer list of
            // getFilteredItems. The parameters follow the column list: code, name, five postal
            // lines, phone, category, price list.
            PartnerDataAccessor.execute(@"INSERT INTO CustomerMaster (CustomerCode, CustomerDesc, PostAddress01, PostAddress02, PostAddress03, PostAddress04, PostAddress05,
                Telephone, Category, PriceRegime, LinkWeb) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 1)", new List<GenericParameter>
            {
                new GenericParameter("debtorID", debtorID),
                new GenericParameter("accName", accName.SafeSubString(0, 40)),
                new GenericParameter("post1", (postal[0] ?? "").SafeSubString(0, 30)),
                new GenericParameter("post2", (postal[1] ?? "").SafeSubString(0, 30)),
                new GenericParameter("post3", (postal[2] ?? "").SafeSubString(0, 30)),
                new GenericParameter("post4", (postal[3] ?? "").SafeSubString(0, 30)),
                new GenericParameter("post5", (postal[4] ?? "").SafeSubString(0, 30)),
                new GenericParameter("phone", (phone ?? "").SafeSubString(0, 16)),
                new GenericParameter("category", category),
                new GenericParameter("priceList", priceList),
            });
            // The main delivery address gets the empty CustDelivCode and holds the email that
            // customerAlreadyExists looks for on the next import. The two inserts are separate
            // statements, so a failure here leaves the customer row without its address.
            PartnerDataAccessor.execute(@"INSERT INTO DeliveryAddresses (CustomerCode, CustDelivCode, Contact, Telephone, Cell, Email,
                DelAddress01, DelAddress02, DelAddress03, DelAddress04, DelAddress05) VALUES (?, '', ?, ?, ?, ?, ?, ?, ?, ?, ?)", new List<GenericParameter>
            {
                new GenericParameter("debtorID", debtorID),
                new GenericParameter("contact", (contact ?? "").SafeSubString(0, 30)),
                new GenericParameter("phone", (phone ?? "").SafeSubString(0, 16)),
                new GenericParameter("cell", (cell ?? "").SafeSubString(0, 16)),
                new GenericParameter("email", (email ?? "").SafeSubString(0, 60)),
                new GenericParameter("del1", (delivery[0] ?? "").SafeSubString(0, 40)),
                new GenericParameter("del2", (delivery[1] ?? "").SafeSubString(0, 40)),
                new GenericParameter("del3", (delivery[2] ?? "").SafeSubString(0, 40)),
                new GenericParameter("del4", (delivery[3] ?? "").SafeSubString(0, 40)),
                new GenericParameter("del5", (delivery[4] ?? "").SafeSubString(0, 40)),
            });
            return debtorID;
        }

        public Boolean accountOnHold(String debtorID)
        {
            object onHold = PartnerDataAccessor.getSingle("SELECT Blocked FROM CustomerMaster WHERE CustomerCode = ?",
                new List<GenericParameter> { new GenericParameter("debtorID", debtorID) });
            // An unknown customer gives no value and is reported as not on hold; any non-zero
            // Blocked means on hold.
            return onHold != null && Convert.ToInt32(onHold) != 0;
        }

        /// <summary>
        /// A new customer code is the first three letters of the name, upper-cased (padded with X),
        /// followed by a four-digit counter one above the highest code with those letters. For
        /// example "smith" with "SMI0041" there gives "SMI0042"; with none, "SMI0001".
        /// </summary>
        public string generateDebtorID(string newAccountName)
        {
            // Short names are padded before the cut: "Al" becomes "AlX", then "ALX", while "smith"
            // becomes "SMI".
            string accStart = newAccountName.PadRight(3, 'X').Substring(0, 3).ToUpper();
            // The LIKE pattern matches every code starting with the three letters, whatever
            // follows, and MAX compares the codes as text.
            object lastVal = PartnerDataAccessor.getSingle("SELECT MAX(CustomerCode) FROM CustomerMaster WHERE CustomerCode LIKE ?",
                new List<GenericParameter> { new GenericParameter("accStart", accStart + "%") });

            int newNum = 1;
            string last = lastVal == null ? "" : lastVal.ToString().Trim();
            int lastNum;
            // The counter is whatever follows the first three characters. When that is not a whole
            // number, as with "SMITH", which leaves "TH", the new code starts at 0001.
            if (last.Length > 3 && int.TryParse(last.Substring(3), out lastNum))
            {
                newNum = lastNum + 1;
            }
            return accStart + newNum.ToString().PadLeft(4, '0');
        }

        /// <summary>
        /// The customer whose main delivery address has this email address, or "".
        /// </summary>
        public string customerAlreadyExists(string email)
        {
            // An exact match on the email of main addresses only; an email held only on an
            // additional delivery address is not found.
            object accID = PartnerDataAccessor.getSingle("SELECT CustomerCode FROM DeliveryAddresses WHERE Email = ? AND CustDelivCode = ''",
                new List<GenericParameter> { new GenericParameter("email", email) });
            return accID == null ? "" : accID.ToString().Trim();
        }

        /// <summary>
        /// Products: the items linked to the web that are not blocked (with a warehouse, those kept
        /// in that store), with their code, description and last update. Customers: the customers
        /// linked to the web, with code and name.
        /// </summary>
        public System.Data.DataTable getFilteredItems(string table, string warehouse,
            string filter, Boolean blockedCust, Boolean emailRequired, Boolean multipleDesc,
            string selectedDesc, string groupCode, bool onlyStatementCustomers = false)
        {
            // Markers are added in the order they appear in the SQL: the store join comes before
            // the WHERE clause, so its parameter goes first, then the group, then the filter. A
            // new condition must keep the list and the text in the same order.
            List<GenericParameter> whParams = new List<GenericParameter>();
            string sql;
            if (table == "Product")
            {
                sql = "SELECT I.ItemCode AS Code, I.Description, I.UpdatedOn FROM Inventory I";
                // Without a store only Inventory is read; with one, the inner join keeps only the
                // items that have a MultiStoreTrn row for that store.
                if (!(warehouse == "" || warehouse == "<None>"))
                {
                    sql += " INNER JOIN MultiStoreTrn M ON M.ItemCode = I.ItemCode AND M.StoreCode = ?";
                    whParams.Add(new GenericParameter("warehouse", warehouse));
                }
                sql += " WHERE I.Blocked = 0 AND I.LinkWeb = 1";

                // The literal "None" means no group; any other value, including "", filters on it.
                if (groupCode != "None")
                {
                    sql += " AND I.Category = ?";
                    whParams.Add(new GenericParameter("grpCode", groupCode));
                }
                // The filter is a code prefix: "AB" becomes LIKE 'AB%'.
                if (filter != "")
                {
                    sql += " AND I.ItemCode LIKE ?";
                    whParams.Add(new GenericParameter("filter", filter + "%"));
                }
                sql += " ORDER BY I.ItemCode";
            }
            else
            {
                // The customer branch ignores warehouse, group, description settings and
                // onlyStatementCustomers; only the email, blocked and prefix filters apply.
                sql = "SELECT C.CustomerCode AS Code, C.CustomerDesc AS Description FROM CustomerMaster C WHERE C.LinkWeb = 1";
                if (emailRequired)
                {
                    // A required email is checked on the main delivery address only, through an
                    // EXISTS subquery so that each customer still appears once.
                    sql += " AND EXISTS (SELECT D.CustomerCode FROM DeliveryAddresses D WHERE D.CustomerCode = C.CustomerCode AND D.CustDelivCode = '' AND D.Email LIKE '%@%')";
                }
                if (!blockedCust)
                {
                    sql += " AND C.Blocked = 0";
                }
                if (filter != "")
                {
                    sql += " AND C.CustomerCode LIKE ?";
                    whParams.Add(new GenericParameter("filter", filter + "%"));
                }
                sql += " ORDER BY C.CustomerCode";
            }
            return PartnerDataAccessor.getData(sql, whParams);
        }

        public System.Data.DataTable getSalesReps()
        {
            return PartnerDataAccessor.getData("SELECT Code AS SalesRepCode, Description FROM SalesmanMaster");
        }

        public System.Data.DataTable getStores()
        {
            return PartnerDataAccessor.getData("SELECT StoreCode, Description AS StoreDescription FROM MultiStore");
        }

        /// <summary>
        /// The tax types in use (those with a description): the code is the type's two-digit
        /// number, with its description and rate. An empty code gives them all.
        /// </summary>
        public System.Data.DataTable getTax(string taxCode)
        {
            // Rates come from the TaxParameters row with ID 1 and descriptions from the first
            // TaxDescription row, so both must exist.
            DataTable rates = PartnerDataAccessor.getData("SELECT * FROM TaxParameters WHERE ID = 1");
            DataTable descriptions = PartnerDataAccessor.getData("SELECT * FROM TaxDescription");
            DataTable tax = new DataTable();
            tax.Columns.Add("TaxCode", typeof(string));
            tax.Columns.Add("Description", typeof(string));
            tax.Columns.Add("Rate", typeof(double));
            // Walks TaxPercent01, TaxPercent02 and onward, stopping at the first number without a
            // column or after 99; a TaxDescNN column must exist for each of those numbers.
            for (int i = 1; i <= 99 && rates.Columns.Contains("TaxPercent" + i.ToString("00")); i++)
            {
                string code = i.ToString("00");
                string description = descriptions.Rows[0]["TaxDesc" + code].ToString().Trim();
                // A blank description marks a type not in use, which is skipped. With taxCode "01"
                // only type 1 is returned, if it has a description; codes are compared as
                // two-digit text, so "1" matches nothing.
                if (description != "" && (taxCode == "" || taxCode == code))
                {
                    tax.Rows.Add(code, description, Convert.ToDouble(rates.Rows[0]["TaxPercent" + code]));
                }
            }
            return tax;
        }

        /// <summary>
        /// Partner keeps no delivery methods: only the "&lt;None&gt;" row with code -1.
        /// </summary>
        public System.Data.DataTable getDeliveryCodes()
        {
            DataTable delMethods = new DataTable();
            delMethods.Columns.Add("Counter", typeof(int));
            delMethods.Columns.Add("Method", typeof(string));
            delMethods.Rows.Add(-1, "<None>");
            return delMethods;
        }

        /// <summary>
        /// Items that are not physical stock.
        /// </summary>
        public System.Data.DataTable getServiceItems(string storeCode)
        {
            // Physical = 0 selects non-stock items, and blocked ones are left out, so the Blocked
            // column is 0 on every row.
            return PartnerDataAccessor.getData("SELECT ItemCode AS Code, Description, Blocked FROM Inventory WHERE Physical = 0 AND Blocked = 0 ORDER BY ItemCode");
        }

        public System.Data.DataTable getCompanyDetails()
        {
            // Tel and Fax are empty literals, so the table carries those columns without reading
            // them from the ledger.
            string sql = @"
SELECT CoName AS CompanyName, CoAddr01 AS Address1, CoAddr02 AS Address2, CoAddr03 AS Address3, CoAddr04 AS Address4, CoAddr05 AS Address5,
    CompanyTaxNumber AS TaxNumber, CompanyRegNumber AS CompanyReg, '' AS Tel, '' AS Fax,
    CoInfo01 AS CompanyInfo1, CoInfo02 AS CompanyInfo2, CoInfo03 AS CompanyInfo3, CoInfo04 AS CompanyInfo4, CoInfo05 AS CompanyInfo5
FROM LedgerParameters WHERE ID = 1";
            return PartnerDataAccessor.getData(sql);
        }

        #region Mobile

        public System.Data.DataTable getMobileGroups()
        {
            return PartnerDataAccessor.getData("SELECT Id AS ID, Description FROM MobileGroups");
        }

        /// <summary>
        /// Partner keeps no mobile users.
        /// </summary>
        public System.Data.DataTable getMobileUsers()
        {
            return new DataTable();
        }

        #endregion

        #region Orders

        private bool doesOrderExist(string ordernumber, int documentType)
        {
            // Matches type and number only; any row counts, so a number already used by another
            // document of the same type is reported as existing.
            object obj = PartnerDataAccessor.getSingle("SELECT DocumentNumber FROM HistoryHeader WHERE DocumentType = ? AND DocumentNumber = ?",
                new List<GenericParameter> { new GenericParameter("docType", documentType), new GenericParameter("ordNum", ordernumber) });
            return obj != null;
        }

        /// <summary>
        /// As Evolution: the web code padded to six digits after "WW" (orders) or "WQ" (quotes), or
        /// with useAccDocNr the next accounting number of an order; "present" when that number is
        /// taken already.
        /// </summary>
        public string getOrderNumber(long code, bool isSalesOrder, bool useAccDocNr, bool useQuoteAsOrder)
        {
            string orderNumber;
            // Sales orders and quotes taken as orders both live under type 2. Example: code 42
            // gives "WW000042"; the format pads to at least six digits, so 1234567 gives
            // "WW1234567".
            if (isSalesOrder | useQuoteAsOrder)
            {
                if (useAccDocNr)
                    orderNumber = getNextDocumentNumber(isSalesOrder ? 2 : 1);
                else
                    orderNumber = "WW" + string.Format("{0:000000}", code);
            }
            else
            {
                // A plain quotation is numbered "WQ" plus the padded code and checked among type 1
                // documents.
                orderNumber = "WQ" + string.Format("{0:000000}", code);
            }

            // The check uses the same type choice as importOrderFromWeb, so "present" means the
            // number is already taken where the order would be written.
            if (doesOrderExist(orderNumber, isSalesOrder | useQuoteAsOrder ? 2 : 1))
            {
                orderNumber = "present";
            }
            return orderNumber;
        }

        /// <summary>
        /// One above the highest number of the document type, with its letters and width kept:
        /// "SO000017" gives "SO000018"; with no document of the type, "00000001".
        /// </summary>
        private string getNextDocumentNumber(int documentType)
        {
            object last = PartnerDataAccessor.getSingle("SELECT MAX(DocumentNumber) FROM HistoryHeader WHERE DocumentType = ?",
                new List<GenericParameter> { new GenericParameter("docType", documentType) });
            // MAX over a type with no documents gives NULL; both null and DBNull become "", which
            // leads to the "00000001" start.
            string lastNumber = last == null || last == DBNull.Value ? "" : last.ToString().Trim();
            // Walks back from the end over the trailing digits to split the number, e.g. "INV999"
            // into prefix "INV" and number "999".
            int digits = lastNumber.Length;
            while (digits > 0 && char.IsDigit(lastNumber[digits - 1])) digits--;
            string prefix = lastNumber.Substring(0, digits);
            string number = lastNumber.Substring(digits);
            // A number without trailing digits, such as "ABC", also restarts at "00000001".
            if (number == "")
            {
                return "00000001";
            }
            // The width is kept when the new number fits and grows when it does not: "INV999"
            // gives "INV1000", while "SO000017" keeps its six digits.
            return prefix + (long.Parse(number) + 1).ToString().PadLeft(number.Length, '0');
        }

        /// <summary>
        /// Partner keeps no user-defined order fields.
        /// </summary>
        public System.Data.DataTable getOrderUDFDetail(string fieldName)
        {
            return new DataTable();
        }

        public System.Data.DataTable getOrderUDFList()
        {
            return new DataTable();
        }

        /// <summary>
        /// The web orders ("WW" numbers, without the letters) that have become invoices since the
        /// date; "0" means today.
        /// </summary>
        public System.Data.DataTable getProcessedOrderNumbers(string lastDate)
        {
            // Any value other than "0" must parse under the invariant culture, or DateTime.Parse
            // throws FormatException to the caller.
            DateTime from = lastDate == "0" ? DateTime.Today : DateTime.Parse(lastDate, CultureInfo.InvariantCulture);
            // Only invoices (type 3) count as processed, found by the "WW" number carried over
            // from the order; removing the letters gives back the padded web code, e.g. "WW000042"
            // gives "000042".
            return PartnerDataAccessor.getData("SELECT REPLACE(DocumentNumber, 'WW', '') AS ordernum FROM HistoryHeader WHERE DocumentNumber LIKE 'WW%' AND DocumentType = 3 AND DocumentDate >= ?",
                new List<GenericParameter> { new GenericParameter("lastDate", from) });
        }

        /// <summary>
        /// Writes a web order into the company as a sales order (or a quotation), numbered with the
        /// order's number, for its customer; a customer the company doesn't know is added first.
        /// The header and lines go in one transaction. Returns "success", "exists" when the document
        /// is there already, or the error text.
        /// </summary>
        public string importOrderFromWeb(Order order, string vatCode, string deliveryAcc,
            string warehouse, string homeCountryCode, bool isSalesOrder, bool quoteAsOrder, int accountingUser)
        {
            // Same type choice as getOrderNumber: sales orders and quotes taken as orders are type
            // 2, plain quotes type 1.
            int documentType = isSalesOrder | quoteAsOrder ? 2 : 1;
            try
            {
                // Checked before anything is written, so a repeated import leaves the company
                // unchanged and returns "exists".
                if (doesOrderExist(order.OrderNumber, documentType))
                {
                    return "exists";
                }

                string customerCode = order.CustomerCode ?? "";
                // An empty code, or one missing from CustomerMaster, leads to addDebtor, which
                // reuses an existing customer with the same email. That write happens before the
                // transaction, so it stays even if the order fails later.
                if (customerCode == "" || PartnerDataAccessor.getSingle("SELECT CustomerCode FROM CustomerMaster WHERE CustomerCode = ?",
                    new List<GenericParameter> { new GenericParameter("debtorID", customerCode) }) == null)
                {
                    // Customers added on this path get price list 1 and category 0, from the empty
                    // group.
                    customerCode = addDebtor(string.IsNullOrEmpty(order.CompanyName) ? order.ContactName : order.CompanyName, order.ContactName,
                        order.EMail, order.ContactNumber, order.ContactMobile,
                        new[] { order.Address1, order.Address2, order.Address3, order.Address4, order.Address5 },
                        new[] { order.ShippingAddress1, order.ShippingAddress2, order.ShippingAddress3, order.ShippingAddress4, order.ShippingAddress5 },
                        1, "");
                }

                // The first message line carries the contact and phone, with the email appended
                // only when there is one.
                string mess1 = "Contact: " + order.ContactName + "  Tel: " + order.ContactNumber;
                if (!string.IsNullOrEmpty(order.EMail))
                    mess1 = mess1 + " Email: " + order.EMail;
                // The message is split across the two other message lines, 255 characters each.
                string message = order.Message ?? "";
                // Resolved before the transaction starts; every line is written to this store.
                string storeCode = getStoreCode(warehouse);

                // Writes between here and closeTransaction go through executeTransaction rather
                // than execute so that they belong to this transaction.
                PartnerDataAccessor.createTransaction();

                decimal total = 0, totalTax = 0;
                // Lines are numbered from 1 in the order of order.Lines.
                int lineNumber = 0;
                foreach (OrderLine l in order.Lines)
                {
                    lineNumber++;
                    // l.Price is the inclusive unit price and l.Tax the tax of the whole line.
                    decimal inclusive = l.Price * l.Qty;
                    // A TaxCode that is not a number leaves tax type 0.
                    int taxType;
                    int.TryParse(l.TaxCode, out taxType);
                    // The exclusive unit price is derived from the inclusive one: Price 115, Qty 2
                    // and Tax 30 give inclusive 230 and unit price (230 - 30) / 2 = 100, and a
                    // zero quantity gives 0 instead of dividing by zero. Descriptions are cut to
                    // 40 characters, and a missing discount counts as 0.
                    PartnerDataAccessor.executeTransaction(@"INSERT INTO HistoryLines (DocumentType, DocumentNumber, UserId, LineNumber, ItemCode, Description,
                        Qty, UnitPrice, InclusivePrice, TaxType, TaxAmt, DiscountPercentage, Unit, MultiStore) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        new List<GenericParameter>
                        {
                            new GenericParameter("docType", documentType),
                            new GenericParameter("docNum", order.OrderNumber),
                            new GenericParameter("user", accountingUser),
                            new GenericParameter("line", lineNumber),
                            new GenericParameter("item", l.SKU),
                            new GenericParameter("desc", (l.Description ?? "").SafeSubString(0, 40)),
                            new GenericParameter("qty", l.Qty),
                            new GenericParameter("unitPrice", l.Qty == 0 ? 0 : (inclusive - l.Tax) / l.Qty),
                            new GenericParameter("inclPrice", l.Price),
                            new GenericParameter("taxType", taxType),
                            new GenericParameter("tax", l.Tax),
                            new GenericParameter("discount", l.DiscountPercent ?? 0),
                            new GenericParameter("unit", l.UnitOfMeasure ?? ""),
                            new GenericParameter("store", storeCode),
                        });
                    // The header totals are summed from the lines: Total adds the inclusive
                    // amounts before any line discount, TotalTax the line taxes.
                    total += inclusive;
                    totalTax += l.Tax;
                }

                // The header is written after its lines in the same transaction. ClosingDate is
                // the required delivery date or, without one, the order date, both without time. A
                // 600-character message fills Message02 with characters 0 to 254 and Message03
                // with 255 to 509, and the rest is dropped. The contact and phone fall back from
                // shipping to order details to "".
                PartnerDataAccessor.executeTransaction(@"INSERT INTO HistoryHeader (DocumentType, DocumentNumber, UserId, CustomerCode, DocumentDate, ClosingDate,
                    OrderNumber, SalesmanCode, Message01, Message02, Message03, DelAddress01, DelAddress02, DelAddress03, DelAddress04, DelAddress05,
                    Contact, Telephone, Total, TotalTax, DiscountPercent) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new List<GenericParameter>
                    {
                        new GenericParameter("docType", documentType),
                        new GenericParameter("docNum", order.OrderNumber),
                        new GenericParameter("user", accountingUser),
                        new GenericParameter("customer", customerCode),
                        new GenericParameter("date", order.OrderDate.Date),
                        new GenericParameter("closing", (order.RequiredDeliveryDate ?? order.OrderDate).Date),
                        new GenericParameter("orderNum", (order.PurchaseNumber ?? "").SafeSubString(0, 25)),
                        new GenericParameter("salesman", (order.RepCode ?? "").SafeSubString(0, 5)),
                        new GenericParameter("message1", mess1.SafeSubString(0, 255)),
                        new GenericParameter("message2", message.SafeSubString(0, 255)),
                        new GenericParameter("message3", message.Length > 255 ? message.SafeSubString(255, 255) : ""),
                        new GenericParameter("del1", (order.ShippingAddress1 ?? "").SafeSubString(0, 40)),
                        new GenericParameter("del2", (order.ShippingAddress2 ?? "").SafeSubString(0, 40)),
                        new GenericParameter("del3", (order.ShippingAddress3 ?? "").SafeSubString(0, 40)),
                        new GenericParameter("del4", (order.ShippingAddress4 ?? "").SafeSubString(0, 40)),
                        new GenericParameter("del5", (order.ShippingAddress5 ?? "").SafeSubString(0, 40)),
                        new GenericParameter("contact", (order.ShippingContactName ?? order.ContactName ?? "").SafeSubString(0, 30)),
                        new GenericParameter("phone", (order.ShippingContactNumber ?? order.ContactNumber ?? "").SafeSubString(0, 16)),
                        new GenericParameter("total", total),
                        new GenericParameter("totalTax", totalTax),
                        new GenericParameter("discount", order.OrderDiscountPercent),
                    });

                // Reached only when every insert succeeded; an exception skips it and its message
                // is returned instead.
                PartnerDataAccessor.closeTransaction();
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        #endregion

        /// <summary>
        /// The customers' own prices (with their quantity breaks) that have not expired, for the
        /// given customers (upper-case codes) and products.
        /// </summary>
        public System.Data.DataTable getCustomerSpecialPrices(List<string> debtors, List<string> products)
        {
            // Reads every price row that has not expired, including those expiring today, and does
            // the customer and product filtering in memory.
            DataTable dt = PartnerDataAccessor.getData(@"SELECT CustomerCode AS DebtorID, ItemCode AS prodCode, Qty1, Price1, IncPrice1, Qty2, Price2, IncPrice2,
                Qty3, Price3, IncPrice3, ExpDate FROM CustomerDiscount WHERE ExpDate >= ?", new List<GenericParameter> { new GenericParameter("today", DateTime.Today) });
            // Clone copies the columns without rows, so ImportRow can add just the matching ones.
            DataTable table = dt.Clone();
            foreach (DataRow r in dt.Rows)
            {
                // Product codes are compared trimmed and as given, customer codes trimmed and
                // upper-cased: a stored "abc01" matches "ABC01" in debtors but not "abc01".
                if (products.Contains(r["prodCode"].ToString().Trim()) && debtors.Contains(r["DebtorID"].ToString().Trim().ToUpper()))
                {
                    table.ImportRow(r);
                }
            }
            return table;
        }

        /// <summary>
        /// Partner keeps no group discounts or group prices.
        /// </summary>
        public System.Data.DataTable getGroupDiscountValues(List<string> custGroups, List<string> prodGroups)
        {
            return new DataTable();
        }

        public System.Data.DataTable getCustGroupProdPrices(List<string> custGroups, List<string> prodCodes)
        {
            return new DataTable();
        }

        public System.Data.DataTable getProdGroupCustPrices(List<string> prodGroups, List<string> debtorIDs)
        {
            return new DataTable();
        }

        /// <summary>
        /// The customer's invoices, credit notes and debit notes dated in the period (the month up to
        /// today when neither date is given). Credit notes count against the customer; a paid
        /// document has nothing outstanding.
        /// </summary>
        public List<StatementHeader> getStatementHeaders(string debtorID, DateTime dtStart, DateTime dtEnd)
        {
            DateTime startDate = dtStart, endDate = dtEnd;
            // The last month is used only when both dates are unset; with one given, the other is
            // used as it stands, so a start of DateTime.MinValue with an end date covers
            // everything up to that end.
            if (dtEnd == DateTime.MinValue && dtStart == DateTime.MinValue)
            {
                endDate = DateTime.Today;
                startDate = DateTime.Today.AddMonths(-1);
            }

            // Invoices, credit notes and debit notes (types 3, 4 and 5), oldest first and by
            // number within a day.
            DataTable dt = PartnerDataAccessor.getData(@"SELECT * FROM HistoryHeader WHERE CustomerCode = ? AND DocumentType IN (3, 4, 5)
                AND DocumentDate >= ? AND DocumentDate <= ? ORDER BY DocumentDate, DocumentNumber", new List<GenericParameter>
            {
                new GenericParameter("debtorID", debtorID),
                new GenericParameter("startDate", startDate.Date),
                new GenericParameter("endDate", endDate.Date),
            });

            List<StatementHeader> retHeaders = new List<StatementHeader>();
            foreach (DataRow r in dt.Rows)
            {
                int type = Convert.ToInt32(r["DocumentType"]);
                // Credit notes are negated: Total 115 with TotalTax 15 gives InclTotal -115,
                // TotalTax -15 and ExclTotal -100, while invoices and debit notes keep their sign.
                decimal sign = type == 4 ? -1 : 1;
                decimal incl = Convert.ToDecimal(r["Total"]) * sign;
                decimal tax = Convert.ToDecimal(r["TotalTax"]) * sign;
                StatementHeader sh = new StatementHeader();
                sh.DebtorID = r["CustomerCode"].ToString().Trim();
                sh.DocumentNumber = r["DocumentNumber"].ToString().Trim();
                sh.DocumentType = type == 3 ? "Tax Invoice" : type == 4 ? "Credit Note" : "Debit Note";
                sh.DocumentDate = Convert.ToDateTime(r["DocumentDate"]);
                // Without a closing date the document is due on its own date.
                sh.DueDate = r.IsNull("ClosingDate") ? sh.DocumentDate : Convert.ToDateTime(r["ClosingDate"]);
                sh.Reference = r["OrderNumber"].ToString().Trim();
                sh.ContactPerson = r["Contact"].ToString().Trim();
                sh.ContactNumber = r["Telephone"].ToString().Trim();
                sh.InclTotal = incl;
                sh.TotalTax = tax;
                sh.ExclTotal = incl - tax;
                // Inclusive is true when the document's Exclusive flag is 0.
                sh.Inclusive = Convert.ToInt32(r["Exclusive"]) == 0;
                sh.DiscountPercent = Convert.ToDecimal(r["DiscountPercent"]);
                sh.Period = r["PPeriod"].ToString();
                sh.AddressLine1 = r["DelAddress01"].ToString().Trim();
                sh.AddressLine2 = r["DelAddress02"].ToString().Trim();
                sh.AddressLine3 = r["DelAddress03"].ToString().Trim();
                sh.AddressLine4 = r["DelAddress04"].ToString().Trim();
                sh.AddressLine5 = r["DelAddress05"].ToString().Trim();
                sh.Message1 = r["Message01"].ToString().Trim();
                sh.Message2 = r["Message02"].ToString().Trim();
                sh.Message3 = r["Message03"].ToString().Trim();
                sh.RepCode = r["SalesmanCode"].ToString().Trim();
                // Every header is sent with action "A".
                sh.ActionIND = "A";
                // A paid document shows 0 outstanding and an unpaid one its full signed total, so
                // part payments do not appear.
                sh.OutstandingAmt = Convert.ToInt32(r["Paid"]) != 0 ? 0 : incl;
                retHeaders.Add(sh);
            }
            return retHeaders;
        }

        /// <summary>
        /// The lines of the customer's invoice or credit note with that number; a number of another
        /// customer gives none.
        /// </summary>
        public List<StatementLine> getStatementLines(string debtorID, string headerNum)
        {
            // The join on type, number and user ties each line to its header so the customer check
            // can apply. Only invoices and credit notes are read, so a debit-note number returns
            // no lines.
            string sql = @"SELECT L.* FROM HistoryLines L
                INNER JOIN HistoryHeader H ON H.DocumentType = L.DocumentType AND H.DocumentNumber = L.DocumentNumber AND H.UserId = L.UserId
                WHERE L.DocumentType IN (3, 4) AND L.DocumentNumber = ? AND H.CustomerCode = ? ORDER BY L.LineNumber";
            DataTable dt = PartnerDataAccessor.getData(sql, new List<GenericParameter>
            {
                new GenericParameter("headerNum", headerNum),
                new GenericParameter("debtorID", debtorID),
            });

            List<StatementLine> retLines = new List<StatementLine>();
            foreach (DataRow r in dt.Rows)
            {
                decimal qty = Convert.ToDecimal(r["Qty"]);
                decimal unitPrice = Convert.ToDecimal(r["UnitPrice"]);
                decimal discount = Convert.ToDecimal(r["DiscountPercentage"]);
                StatementLine sl = new StatementLine();
                sl.DebtorID = debtorID;
                sl.DocumentNumber = r["DocumentNumber"].ToString().Trim();
                sl.DocumentType = Convert.ToInt32(r["DocumentType"]) == 3 ? "Tax Invoice" : "Credit Note";
                sl.LineNumber = Convert.ToInt64(r["LineNumber"]);
                sl.ItemCode = r["ItemCode"].ToString().Trim();
                sl.ItemDescription = r["Description"].ToString().Trim();
                sl.ItemQty = qty;
                sl.UnitPrice = unitPrice;
                sl.DiscountPercentage = discount;
                // The discount is a percentage of quantity times unit price: Qty 2, UnitPrice 50
                // and 10 % give DiscountAmount 10 and ExclusiveAmount 90. Line amounts keep their
                // stored sign, unlike the negated credit-note headers.
                sl.DiscountAmount = qty * unitPrice * discount / 100;
                sl.ExclusiveAmount = qty * unitPrice - sl.DiscountAmount;
                sl.TaxAmount = Convert.ToDecimal(r["TaxAmt"]);
                sl.UnitUsed = r["Unit"].ToString().Trim();
                retLines.Add(sl);
            }
            return retLines;
        }

        /// <summary>
        /// The permissions the customer has granted, by the names of PermissionTypes.
        /// </summary>
        public List<DebtorPermission> getDebtorPermission(string debtorID)
        {
            // Only permissions stored with Value 1 count as granted.
            DataTable dt = PartnerDataAccessor.getData("SELECT PermissionCode FROM GDPRPermissions WHERE DC = 'D' AND Code = ? AND Value = 1",
                new List<GenericParameter> { new GenericParameter("debtorID", debtorID) });
            List<DebtorPermission> permissions = new List<DebtorPermission>();
            foreach (DataRow r in dt.Rows)
            {
                PermissionTypes type;
                // Codes are matched to PermissionTypes by name; a code that names no member is
                // skipped, and each granted one is returned as its member's numeric value.
                if (Enum.TryParse(r["PermissionCode"].ToString().Trim(), out type))
                {
                    permissions.Add(new DebtorPermission { PermissionType = (int)type });
                }
            }
            return permissions;
        }

        #endregion
    }
}
