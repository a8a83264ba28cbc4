/*
 * Declares the contract for the data source behind the program: lookups that return DataTable
 * results for reps, stores, tax, delivery codes, groups and special prices, typed reads that
 * return Debtor, Product and statement objects, and writes that import an order, add a debtor or
 * update one. Several settings are exposed as read-write properties, and every implementation must
 * supply all of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Edge_Data.Custom_Objects;
using System.Xml;

namespace Edge_Data
{
    public interface IPastelData
    {
        /// <summary>
        /// When called through this interface the default false comes from here; a different
        /// default on an implementation applies only through the concrete type.
        /// </summary>
        DataTable getFilteredItems(string table, string warehouse, string filter, bool blockedCust, bool emailRequired,
            bool multipleDesc, string selectedDesc, string groupCode, bool onlyStatementCustomers = false);
        DataTable getSalesReps();
        DataTable getStores();
        DataTable getTax(string taxCode);
        bool[] getProductQuantityRules();
        DataTable getDeliveryCodes();
        DataTable getDeliveryAddresses(string debtorID);
        DataTable getCashSalesCustomers();
        DataTable getServiceItems(string storeCode);
        /// <summary>
        /// Takes lists so one call covers many debtors and products; the shared-price lookups below
        /// follow the same pattern.
        /// </summary>
        DataTable getCustomerSpecialPrices(List<string> debtors, List<string> products);
        DataTable getGroupDiscountValues(List<string> custGroups, List<string> prodGroups);
        DataTable getCustGroupProdPrices(List<string> custGroups, List<string> prodCodes);
        DataTable getProdGroupCustPrices(List<string> prodGroups, List<string> debtorIDs);
        string getOrderNumber(long code, bool isSalesOrder, bool useAccDocNr, bool useQuoteAsOrder);
        List<StatementHeader> getStatementHeaders(string debtorID, DateTime dtStart, DateTime dtEnd);
        List<StatementLine> getStatementLines(string debtorID, string headerNum);
        DataTable getCompanyDetails();
        DataTable getOrderUDFDetail(string fieldName);
        DataTable getOrderUDFList();
        DataTable getProcessedOrderNumbers(string lastDate);
        /// <summary>
        /// Takes the whole Order with its Lines plus the tax, warehouse and document settings, and
        /// returns a string result.
        /// </summary>
        string importOrderFromWeb(Order order, string vatCode, string deliveryAcc, string warehouse, string homeCountryCode,
            bool isSalesOrder, bool quoteAsOrder, int accountingUser);
        Debtor getDebtor(string debtorID, bool includeBlocked, bool emailRequired, bool useUDFs);
        DataTable getDebtorGroups();
        List<DebtorPermission> getDebtorPermission(string debtorID);
        DataTable getAdditionalAddresses(string debtorID);
        string updateDebtorDetails(ChangedCustomers debt);
        /// <summary>
        /// Takes the new customer's details as an XmlNode rather than as a Debtor object.
        /// </summary>
        string addNewDebtor(XmlNode orderDetails, int priceList, int branchID, string custGrp);
        bool accountOnHold(string debtorID);
        DataTable getPriceListNames();
        DataTable getProductGroups();
        /// <summary>
        /// getProductStock below takes the same warehouse, code, stock handling and reservation
        /// arguments but no description options.
        /// </summary>
        Product getProduct(string warehouse, string prodCode, bool multipleDescr, string stockHandling, string specificDesc, bool reserveQty);
        Product getProductStock(string warehouse, string prodCode, string stockHandling, bool reserveQty);
        /// <summary>
        /// Settable properties, so an implementation has to store values as well as report them.
        /// </summary>
        string CompanyName { get; set; }
        bool GDPRActive { get; set; }
        bool MobileSalesActive { get; set; }
        bool SOTActive { get; set; }
        bool CustomerZoneActive { get; set; }
        DataTable getMobileGroups();
        DataTable getMobileUsers();
        string SyncComputerName { get; set; }
    }
}
