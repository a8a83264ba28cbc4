// Stand-in for the web store's packet builder (Edge1XML.Store): each Add call becomes an XML element
// whose attributes are the values given (those left at their declared defaults are left out);
// AddProduct and AddDebtor open a record that the following Additional, Promotion and Staff calls
// join until LockProduct or LockDebtor. Send splits the records into packets of the packet size,
// writes each into the temp folder and posts it to the store, which answers with a Receipt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Edge1XML
{
    public delegate void __Store_PacketUploadedEventHandler(string strTempFileName, int lngImportNumber);

    public class Store
    {
        private string tempFilePath = Path.GetTempPath();
        private int packetSize = int.MaxValue;
        private readonly List<XElement> header = new List<XElement>();
        private readonly List<XElement> records = new List<XElement>();
        private XElement open;

        public event __Store_PacketUploadedEventHandler PacketUploaded;

        public void SetTempFilePath(string strTempFilePath)
        {
            tempFilePath = strTempFilePath;
        }

        public void SetPacketSize(int lngPacketSize)
        {
            packetSize = lngPacketSize > 0 ? lngPacketSize : int.MaxValue;
        }

        public void LockProduct()
        {
            Close();
        }

        public void LockDebtor()
        {
            Close();
        }

        /// <summary>
        /// Posts the records in packets and answers with the store's import numbers. A packet the
        /// store refuses ends the send with its error.
        /// </summary>
        public string Send(string strDestinationURL = "", string strSource = "Memory", string strWebStoreSource = "", string strWebStoreSchemaSource = "", string strArchivePath = "")
        {
            Close();
            var imports = new List<string>();
            int count = Math.Max(1, (records.Count + packetSize - 1) / packetSize);
            for (int i = 0; i < count; i++)
            {
                var packet = new XElement("Packet", new XAttribute("Number", i + 1), new XAttribute("Of", count), i == 0 ? header : header.Where(h => h.Name == "Envelope"),
                    records.Skip(i * packetSize).Take(packetSize));
                string name = "Packet" + (header.FirstOrDefault(h => h.Name == "Store")?.Attribute("lngStoreID")?.Value ?? "") + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + (i + 1) + ".tmp";
                string file = Path.Combine(tempFilePath, name);
                packet.Save(file);
                XElement receipt;
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml";
                    receipt = XElement.Parse(client.UploadString(strDestinationURL, File.ReadAllText(file)));
                }
                XElement error = receipt.Element("Error");
                if (error != null && (string)error.Attribute("Number") != "0")
                    throw new InvalidOperationException("Packet " + name + " was refused: " + (string)error.Attribute("Number") + " " + (string)error.Attribute("Description"));
                if (!string.IsNullOrEmpty(strArchivePath)) File.Copy(file, Path.Combine(strArchivePath, name), true);
                File.Delete(file);
                int import = (int?)receipt.Attribute("ImportNumber") ?? 0;
                imports.Add(import.ToString(CultureInfo.InvariantCulture));
                PacketUploaded?.Invoke(name, import);
            }
            records.Clear();
            return string.Join(",", imports);
        }

        /// <summary>
        /// Keeps one call as an element named after the method (without Add).
        /// </summary>
        private void Record(MethodBase method, params object[] values)
        {
            var element = new XElement(method.Name == "Create" ? "Store" : method.Name.Substring(3));
            ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                string value = Text(values[i]);
                if (parameters[i].HasDefaultValue && value == Text(parameters[i].DefaultValue ?? Activator.CreateInstance(parameters[i].ParameterType.IsByRef ? parameters[i].ParameterType.GetElementType() : parameters[i].ParameterType))) continue;
                element.SetAttributeValue(parameters[i].Name, value);
            }
            switch (element.Name.LocalName)
            {
                case "Store":
                    header.Clear();
                    records.Clear();
                    open = null;
                    header.Add(element);
                    break;
                case "Envelope":
                case "AdditionalParameters":
                    header.RemoveAll(h => h.Name == element.Name);
                    header.Add(element);
                    break;
                case "Product":
                case "Debtor":
                    Close();
                    open = element;
                    break;
                case "ProductAdditional":
                case "ProductPromotion":
                case "DebtorStaff":
                    if (open != null) open.Add(element);
                    else records.Add(element);
                    break;
                default:
                    records.Add(element);
                    break;
            }
        }

        private void Close()
        {
            if (open != null) records.Add(open);
            open = null;
        }

        private static string Text(object value)
        {
            if (value == null) return "";
            if (value is DateTime) return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public void Create(string strWebStoreSchemaSource, int lngStoreID, string strShortName = "StringDefault", string strName = "StringDefault", int lngTemplateID = 0, string strRepCode = "StringDefault", string strShortDescription = "StringDefault", string strLongDescription = "StringDefault", string strAddressLine1 = "StringDefault", string strAddressLine2 = "StringDefault", string strCity = "StringDefault", string strStateProvince = "StringDefault", string strPostalCode = "StringDefault", string strCountryCode = "StringDefault", string strTelephone = "StringDefault", string strFax = "StringDefault", string strEmailAddress = "StringDefault", string strStoreURL = "StringDefault", DateTime dtmCreated = default(DateTime), short intBlnTestStore = -1, short intBlnCallBack = -1, string strCallBackID = "StringDefault", string strLeisureLinkID = "StringDefault", string strWebSafeID = "StringDefault", short intBlnChargeForFraudInsurance = -1, string strSourceApplication = "StringDefault", string strStatus = "StringDefault", short intBlnAllowPasswordEMail = -1, string strBusinessMode = "StringDefault", string strCompanyRegistration = "StringDefault", string strTaxNumber = "StringDefault", string strCurrencyCode = "StringDefault", short intBlnCustomerNotification = -1, short intBlnDeliveryDateActive = -1, string strDeliveryTaxCode = "StringDefault", string strSiteType = "StringDefault", short intBlnForceLogin = -1, short intPageSize = 0, short intShowCasePageSize = 0, string strShowCaseDisplayType = "StringDefault", string strStartPage = "StringDefault", short intNewDays = -1, short intShopBySKUInputRows = -1, short intBlnQuickShop = -1, string strPriceDisplay = "StringDefault", string strPriceList = "StringDefault", string strTerminalID = "StringDefault", short intBlnSaveSearchStrings = -1, short intBlnSendOfflineCardDetails = -1, int lngSchemeID = 0, string strCustomBrandingHTML = "StringDefault", short intBlnAllowAppointmentRequests = -1, double dblMaximumOrderValue = -1.0, short intBlnAllowOpenItems = -1, short intBlnAllowOpenItemPayments = -1, string strLogoImageFile = "StringDefault", string strLogoImageURL = "StringDefault", short intNumberOfTaxLevels = -1, short intBlnCompoundTaxCalculation = -1)
        {
            Record(MethodBase.GetCurrentMethod(), strWebStoreSchemaSource, lngStoreID, strShortName, strName, lngTemplateID, strRepCode, strShortDescription, strLongDescription, strAddressLine1, strAddressLine2, strCity, strStateProvince, strPostalCode, strCountryCode, strTelephone, strFax, strEmailAddress, strStoreURL, dtmCreated, intBlnTestStore, intBlnCallBack, strCallBackID, strLeisureLinkID, strWebSafeID, intBlnChargeForFraudInsurance, strSourceApplication, strStatus, intBlnAllowPasswordEMail, strBusinessMode, strCompanyRegistration, strTaxNumber, strCurrencyCode, intBlnCustomerNotification, intBlnDeliveryDateActive, strDeliveryTaxCode, strSiteType, intBlnForceLogin, intPageSize, intShowCasePageSize, strShowCaseDisplayType, strStartPage, intNewDays, intShopBySKUInputRows, intBlnQuickShop, strPriceDisplay, strPriceList, strTerminalID, intBlnSaveSearchStrings, intBlnSendOfflineCardDetails, lngSchemeID, strCustomBrandingHTML, intBlnAllowAppointmentRequests, dblMaximumOrderValue, intBlnAllowOpenItems, intBlnAllowOpenItemPayments, strLogoImageFile, strLogoImageURL, intNumberOfTaxLevels, intBlnCompoundTaxCalculation);
        }

        public void AddAdditionalParameters(bool blnDeleteAllUploadData = false, bool blnDeleteDiscountMatrix = false, bool blnDeleteProductCategory = false, bool blnDeleteProductCategoryLink = false, short intblnEnableShipping = (short)-1, short intblnChargeTaxOnShipping = (short)-1, bool blnDeleteProductDiscountPrice = false, short intblnDisplayProductRecommendation = (short)-1, short intDaysAfterDueNotice = (short)-1, short intFollowUpDaysDueNotice = (short)-1, short intNumberFollowUpNotices = (short)-1, short intDaysTillOrderPurge = (short)-1, DateTime dtmFinancialYearStartDate = default(DateTime), short intblnUsesSimpleCouriers = (short)-1, object strQuantityOnHandMethod = null, short intblnSalesOrdersReserveQty = 0, short intblnAllowNegativeQty = 0, double dblMaxDeliveryWeight = 0.0, short intAllowOfflineOrders = 0, short intSortNumerically = 0, short intblnPrintPrescription = -1, short intblnDebtorCanChangeBillingAddress = -1, string strAboveZeroMessage = "", string strBelowZeroMessage = "", string strStockLevelDisplayMethod = "", short intblnSendNewCustomerEmails = 0, short intblnDebtorIDLogin = 0, short intblnViewOpenItemsAsStatement = 0, string strCategoryHTML = "", short intblnAllowCSSDropDown = 0, short intQuotesAsOrders = -1, short intBlnAllowSRLogin = 0, string strAddressBarPicURL = "StringDefault", short intblnRemoveStatementData = -1)
        {
            Record(MethodBase.GetCurrentMethod(), blnDeleteAllUploadData, blnDeleteDiscountMatrix, blnDeleteProductCategory, blnDeleteProductCategoryLink, intblnEnableShipping, intblnChargeTaxOnShipping, blnDeleteProductDiscountPrice, intblnDisplayProductRecommendation, intDaysAfterDueNotice, intFollowUpDaysDueNotice, intNumberFollowUpNotices, intDaysTillOrderPurge, dtmFinancialYearStartDate, intblnUsesSimpleCouriers, strQuantityOnHandMethod, intblnSalesOrdersReserveQty, intblnAllowNegativeQty, dblMaxDeliveryWeight, intAllowOfflineOrders, intSortNumerically, intblnPrintPrescription, intblnDebtorCanChangeBillingAddress, strAboveZeroMessage, strBelowZeroMessage, strStockLevelDisplayMethod, intblnSendNewCustomerEmails, intblnDebtorIDLogin, intblnViewOpenItemsAsStatement, strCategoryHTML, intblnAllowCSSDropDown, intQuotesAsOrders, intBlnAllowSRLogin, strAddressBarPicURL, intblnRemoveStatementData);
        }

        public void AddEnvelope(string strUserName, string strPassword, string strDestinationURL = "StringDefault", int lngDocumentNumber = 0, string strVersion_Number = "2.0.00")
        {
            Record(MethodBase.GetCurrentMethod(), strUserName, strPassword, strDestinationURL, lngDocumentNumber, strVersion_Number);
        }

        public void AddTax(string strTaxCode, string strDescription = "StringDefault", double dblRate = -1.0, bool blnDeleted = false, string strCountryCode = "StringDefault", string strStateProvinceCode = "StringDefault", bool blnUsePOSRebate = false, double dblPOSRebateRate = 0.0)
        {
            Record(MethodBase.GetCurrentMethod(), strTaxCode, strDescription, dblRate, blnDeleted, strCountryCode, strStateProvinceCode, blnUsePOSRebate, dblPOSRebateRate);
        }

        public void AddProductGroup(string strProductGroupID, string strDescription = "StringDefault", bool blnDeleted = false, int EvoSMtrxCol = 0)
        {
            Record(MethodBase.GetCurrentMethod(), strProductGroupID, strDescription, blnDeleted, EvoSMtrxCol);
        }

        public void AddProductAdditional(double dblQtyOnPO = default(double), double dblPriceIncl1 = -1.0, double dblPriceIncl2 = -1.0, double dblPriceIncl3 = -1.0, double dblPriceIncl4 = -1.0, double dblPriceIncl5 = -1.0, double dblPriceIncl6 = -1.0, double dblPriceIncl7 = -1.0, double dblPriceIncl8 = -1.0, double dblPriceIncl9 = -1.0, double dblPriceIncl10 = -1.0, double dblPriceIncl11 = -1.0, double dblPriceIncl12 = -1.0, double dblPriceIncl13 = -1.0, double dblPriceIncl14 = -1.0, double dblPriceIncl15 = -1.0, double dblPriceIncl16 = -1.0, double dblPriceIncl17 = -1.0, double dblPriceIncl18 = -1.0, double dblPriceIncl19 = -1.0, double dblPriceIncl20 = -1.0, int EvoSMtrxCol = 0)
        {
            Record(MethodBase.GetCurrentMethod(), dblQtyOnPO, dblPriceIncl1, dblPriceIncl2, dblPriceIncl3, dblPriceIncl4, dblPriceIncl5, dblPriceIncl6, dblPriceIncl7, dblPriceIncl8, dblPriceIncl9, dblPriceIncl10, dblPriceIncl11, dblPriceIncl12, dblPriceIncl13, dblPriceIncl14, dblPriceIncl15, dblPriceIncl16, dblPriceIncl17, dblPriceIncl18, dblPriceIncl19, dblPriceIncl20, EvoSMtrxCol);
        }

        public void AddProduct(string strSKU, string strProductTypeID = "StringDefault", string strDescription = "StringDefault", int lngRanking = -1, string strThumbNail = "StringDefault", string strThumbNailFile = "StringDefault", string strThumbNailURL = "StringDefault", string strLargeImage = "StringDefault", string strLargeImageFile = "StringDefault", string strLargeImageURL = "StringDefault", short intBlnShowProduct = (short)-1, string strShippingPeriod = "StringDefault", string strFullDescription = "StringDefault", string strProductGroupID = "StringDefault", string strTaxCode = "StringDefault", double dblWeight = -1.0, double dblVolume = -1.0, DateTime dtmCreated = default(DateTime), bool blnDeleted = false, short intBlnDeliveryRequired = (short)-1, string strLngQuantityOnHand = "StringDefault", double dblAverageCost = -1.0, double dblLastCost = -1.0, DateTime dtmData = default(DateTime), int lngLinkedGroupNumber = 0, string strLinkedGroupType = "StringDefault", bool blnAllowCustomerDiscount = true, double dblPrice1 = -1.0, double dblPrice2 = -1.0, double dblPrice3 = -1.0, string strAttribute1Description = "StringDefault", string strAttribute2Description = "StringDefault", string strAttribute3Description = "StringDefault", string strAttribute4Description = "StringDefault", short intblnChargeTax1 = (short)-1, short intblnChargeTax2 = (short)-1, short intblnChargeTax3 = (short)-1, double dblPrice4 = -1.0, double dblPrice5 = -1.0, double dblPrice6 = -1.0, double dblPrice7 = -1.0, double dblPrice8 = -1.0, double dblPrice9 = -1.0, double dblPrice10 = -1.0, double dblPrice11 = -1.0, double dblPrice12 = -1.0, double dblPrice13 = -1.0, double dblPrice14 = -1.0, double dblPrice15 = -1.0, double dblPrice16 = -1.0, double dblPrice17 = -1.0, double dblPrice18 = -1.0, double dblPrice19 = -1.0, double dblPrice20 = -1.0, string strdblStoreQuantityOnHand = "StringDefault", DateTime dtePurchaseOrderDate = default(DateTime), string strUnitOfMeasure = "StringDefault", short intShowUnitOfMeasure = 0, string strBarCode = "")
        {
            Record(MethodBase.GetCurrentMethod(), strSKU, strProductTypeID, strDescription, lngRanking, strThumbNail, strThumbNailFile, strThumbNailURL, strLargeImage, strLargeImageFile, strLargeImageURL, intBlnShowProduct, strShippingPeriod, strFullDescription, strProductGroupID, strTaxCode, dblWeight, dblVolume, dtmCreated, blnDeleted, intBlnDeliveryRequired, strLngQuantityOnHand, dblAverageCost, dblLastCost, dtmData, lngLinkedGroupNumber, strLinkedGroupType, blnAllowCustomerDiscount, dblPrice1, dblPrice2, dblPrice3, strAttribute1Description, strAttribute2Description, strAttribute3Description, strAttribute4Description, intblnChargeTax1, intblnChargeTax2, intblnChargeTax3, dblPrice4, dblPrice5, dblPrice6, dblPrice7, dblPrice8, dblPrice9, dblPrice10, dblPrice11, dblPrice12, dblPrice13, dblPrice14, dblPrice15, dblPrice16, dblPrice17, dblPrice18, dblPrice19, dblPrice20, strdblStoreQuantityOnHand, dtePurchaseOrderDate, strUnitOfMeasure, intShowUnitOfMeasure, strBarCode);
        }

        public void AddProductPromotion(DateTime dtmStart, DateTime dtmEnd, double dblPrice = -1.0, bool blnDeleted = false, bool blnFixedPrice = false)
        {
            Record(MethodBase.GetCurrentMethod(), dtmStart, dtmEnd, dblPrice, blnDeleted, blnFixedPrice);
        }

        public void AddDebtorCategory(string strDebtorCategoryID, string strDescription = "StringDefault", bool blnDeleted = false, double dblDiscountPercentage = -1.0, bool blnOrderConfirm = false, string strConfirmURL = "StringDefault", bool blnForcePurchaseNumber = false, int EvoDiscMtrxRow = 0)
        {
            Record(MethodBase.GetCurrentMethod(), strDebtorCategoryID, strDescription, blnDeleted, dblDiscountPercentage, blnOrderConfirm, strConfirmURL, blnForcePurchaseNumber, EvoDiscMtrxRow);
        }

        public void AddDebtor(string strDebtorID, string strDebtorCategoryID = "StringDefault", string strDebtorName = "StringDefault", string strPriceList = "StringDefault", short intBlnForcePaymentID = (short)-1, string strPaymentID = "StringDefault", bool blnDeleted = false, string strTaxNumber = "StringDefault", double dblOrderDiscountPercent = -1.0, string strContactName = "StringDefault", string strContactNumber = "StringDefault", string strCustomerTerms = "StringDefault", double dblCreditLimit = -1.0, double dblBalanceCurrent = -1.79769313486231E+308, double dblBalance30 = -1.79769313486231E+308, double dblBalance60 = -1.79769313486231E+308, double dblBalance90 = -1.79769313486231E+308, double dblBalance120Plus = -1.79769313486231E+308, DateTime dtmLastInvoice = default(DateTime), double dblLastInvoiceAmount = -1.0, DateTime dtmLastPayment = default(DateTime), double dblLastPaymentAmount = -1.0, DateTime dtmData = default(DateTime), bool blnReplaceAllOpenItems = false, string strTaxCode1 = "StringDefault", string strTaxCode2 = "StringDefault", string strTaxCode3 = "StringDefault", string strblnAllowBusinessPaymentMethods = "", bool blnSendMonthlyStatements = false, short intblnAllowPastDueEmail = -1, double dblCurrentYearSales1 = -1.79769313486231E+308, double dblCurrentYearSales2 = -1.79769313486231E+308, double dblCurrentYearSales3 = -1.79769313486231E+308, double dblCurrentYearSales4 = -1.79769313486231E+308, double dblCurrentYearSales5 = -1.79769313486231E+308, double dblCurrentYearSales6 = -1.79769313486231E+308, double dblCurrentYearSales7 = -1.79769313486231E+308, double dblCurrentYearSales8 = -1.79769313486231E+308, double dblCurrentYearSales9 = -1.79769313486231E+308, double dblCurrentYearSales10 = -1.79769313486231E+308, double dblCurrentYearSales11 = -1.79769313486231E+308, double dblCurrentYearSales12 = -1.79769313486231E+308, double dblCurrentYearSales13 = -1.79769313486231E+308, string strRepCode = "StringDefault", short intBlnUseSpecificProductList = -1, string strOrderEmailName = "StringDefault", string strCurrencyCode = "StringDefault", double dblBalance150 = -1.79769313486231E+308, double dblBalance180 = -1.79769313486231E+308, short intFreeShipping = -1, string strUserDef1 = "StringDefault", string strTaxRef = "StringDefault", bool blnExempt = false, string strExemptRef = "StringDefault", int EvoDiscMtrxRow = 0)
        {
            Record(MethodBase.GetCurrentMethod(), strDebtorID, strDebtorCategoryID, strDebtorName, strPriceList, intBlnForcePaymentID, strPaymentID, blnDeleted, strTaxNumber, dblOrderDiscountPercent, strContactName, strContactNumber, strCustomerTerms, dblCreditLimit, dblBalanceCurrent, dblBalance30, dblBalance60, dblBalance90, dblBalance120Plus, dtmLastInvoice, dblLastInvoiceAmount, dtmLastPayment, dblLastPaymentAmount, dtmData, blnReplaceAllOpenItems, strTaxCode1, strTaxCode2, strTaxCode3, strblnAllowBusinessPaymentMethods, blnSendMonthlyStatements, intblnAllowPastDueEmail, dblCurrentYearSales1, dblCurrentYearSales2, dblCurrentYearSales3, dblCurrentYearSales4, dblCurrentYearSales5, dblCurrentYearSales6, dblCurrentYearSales7, dblCurrentYearSales8, dblCurrentYearSales9, dblCurrentYearSales10, dblCurrentYearSales11, dblCurrentYearSales12, dblCurrentYearSales13, strRepCode, intBlnUseSpecificProductList, strOrderEmailName, strCurrencyCode, dblBalance150, dblBalance180, intFreeShipping, strUserDef1, strTaxRef, blnExempt, strExemptRef, EvoDiscMtrxRow);
        }

        public void AddDebtorStaff(string strEmailAddress, string strDebtorID, string strPassword, string strName, string strAddressLine1, string strAddressLine2, string strCity, string strPostalCode, string strStateProvince, string strCountryCode, string strContactNumber, string strContactNumber2, string strIDNumber, string strShippingContact, string strShippingAddressLine1, string strShippingAddressLine2, string strShippingCity, string strShippingPostalCode, string strShippingStateProvince, string strShippingCountryCode, string strShippingContactNumber, string strShippingContactNumber2, DateTime dtmLastOrder, short intBlnSendOrderProgressEMail, string strPasswordHint, string strLeisureLinkNumber, bool blnDeleted, string strAddressLine3, string strAddressLine4, string strShippingAddressLine3, string strShippingAddressLine4, ref short triintCanSeeBalances, ref bool blnIsExport, string strTaxRef = "StringDefault", string strDeliveryAddressID = "StringDefault")
        {
            Record(MethodBase.GetCurrentMethod(), strEmailAddress, strDebtorID, strPassword, strName, strAddressLine1, strAddressLine2, strCity, strPostalCode, strStateProvince, strCountryCode, strContactNumber, strContactNumber2, strIDNumber, strShippingContact, strShippingAddressLine1, strShippingAddressLine2, strShippingCity, strShippingPostalCode, strShippingStateProvince, strShippingCountryCode, strShippingContactNumber, strShippingContactNumber2, dtmLastOrder, intBlnSendOrderProgressEMail, strPasswordHint, strLeisureLinkNumber, blnDeleted, strAddressLine3, strAddressLine4, strShippingAddressLine3, strShippingAddressLine4, triintCanSeeBalances, blnIsExport, strTaxRef, strDeliveryAddressID);
        }

        public void AddSalesRep(string strRepCode, string strRepName = "StringDefault", string strPassword = "StringDefault", bool blnDeleted = false)
        {
            Record(MethodBase.GetCurrentMethod(), strRepCode, strRepName, strPassword, blnDeleted);
        }

        public void AddDebtorStatementHeader(string strDebtorID, string strDocumentNumber = "StringDefault", string strDocumentType = "StringDefault", string strDocumentDate = "StringDefault", string strCustomerRef = "StringDefault", string strAddressLine1 = "StringDefault", string strAddressLine2 = "StringDefault", string strAddressLine3 = "StringDefault", string strAddressLine4 = "StringDefault", string strAddressLine5 = "StringDefault", string strAddressLine6 = "StringDefault", string strAddressLine7 = "StringDefault", string strContactPerson = "StringDefault", string strContactNumber = "StringDefault", double dblOriginalAmount = -1.0, double dblOutstandingAmount = -1.0, double dblPaidOnline = -1.0, short intDrillDown = 0, bool blnDeleted = false, string strClosingDate = "StringDefault", string strTermsMessage1 = "", string strTermsMessage2 = "", string strTermsMessage3 = "", string strMessage1 = "", string strMessage2 = "", string strMessage3 = "", string strInclExcl = "", string strRepCode = "", decimal decDiscountPercent = 0.0000m)
        {
            Record(MethodBase.GetCurrentMethod(), strDebtorID, strDocumentNumber, strDocumentType, strDocumentDate, strCustomerRef, strAddressLine1, strAddressLine2, strAddressLine3, strAddressLine4, strAddressLine5, strAddressLine6, strAddressLine7, strContactPerson, strContactNumber, dblOriginalAmount, dblOutstandingAmount, dblPaidOnline, intDrillDown, blnDeleted, strClosingDate, strTermsMessage1, strTermsMessage2, strTermsMessage3, strMessage1, strMessage2, strMessage3, strInclExcl, strRepCode, decDiscountPercent);
        }

        public void AddDebtorStatementLines(string strDebtorID, string strDocumentNumber = "StringDefault", string strDocumentType = "StringDefault", double dblLineNumber = 0.0, string strItemCode = "StringDefault", string strItemDescription = "StringDefault", double dblItemQty = 0.0, double dblUnitPrice = 0.0, double dblTaxAmount = -1.0, double dblDiscountPerc = 0.0, double dblExclusiveAmount = 0.0, bool blnDeleted = false, double dblDiscountAmount = 0.0, string strUnitUsed = "StringDefault")
        {
            Record(MethodBase.GetCurrentMethod(), strDebtorID, strDocumentNumber, strDocumentType, dblLineNumber, strItemCode, strItemDescription, dblItemQty, dblUnitPrice, dblTaxAmount, dblDiscountPerc, dblExclusiveAmount, blnDeleted, dblDiscountAmount, strUnitUsed);
        }
    }
}
