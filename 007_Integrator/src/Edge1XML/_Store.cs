/*
 * Declares the managed signature of a COM interface so this program can call an external
 * component. Two setup calls take a temp file path and a packet size. A long run of Add... methods
 * each take the fields of one item (tax, product, debtor, statement line and so on), the two
 * Lock... methods take no arguments, and Send returns a string. No member has a managed body: the
 * interop marshaler carries every call into the COM object, turning strings into BSTRs, DateTime
 * values into COM dates and the one decimal into CURRENCY. Nearly every parameter has a default,
 * so callers can name only the fields they mean to pass.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Edge1XML
{
    /// <summary>
    /// When a COM object is cast to this type, the runtime asks the object for the interface with
    /// this Guid, so changing the Guid makes such casts fail with InvalidCastException.
    /// TypeIdentifier lets the CLR treat this declaration as equivalent to any other embedded copy
    /// with the same Guid, so assemblies holding their own copies can pass the object between them.
    /// With no InterfaceType attribute, a ComImport interface is treated as dual, so early-bound
    /// calls go through vtable slots in declaration order. Reordering or inserting members changes
    /// which native method each call reaches.
    /// </summary>
    [Guid("84BA55F6-3986-4406-BF11-AFB762454E3F"), TypeIdentifier]
    [ComImport]
    public interface _Store
    {
        /// <summary>
        /// DispId gives the member number used by late-bound IDispatch calls. InternalCall marks
        /// the body as supplied by the runtime, as on every member below. The path goes across as
        /// BSTR text exactly as given, and nothing on this side checks that it exists or is
        /// writable.
        /// </summary>
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTempFilePath([In][MarshalAs(UnmanagedType.BStr)] string strTempFilePath);
        /// <summary>
        /// lngPacketSize crosses as a 32-bit COM long with no range check here, so zero or negative
        /// values reach the component unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809350)]
        void SetPacketSize([In] int lngPacketSize);
        /// <summary>
        /// Every argument of Send is optional. An omitted argument arrives as the literal text in
        /// its DefaultParameterValue: empty for the URL, the two web-store sources and the archive
        /// path, and "Memory" for strSource. For example, Send("x") passes ("x", "Memory", "", "",
        /// ""). The returned BSTR is copied into a managed string and the native copy is released
        /// by the marshaler, so the caller only ever holds the managed string.
        /// </summary>
        [DispId(1610809357)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Send([In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string strDestinationURL, [In][Optional][MarshalAs(UnmanagedType.BStr)][DefaultParameterValue("Memory")] string strSource, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string strWebStoreSource, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string strWebStoreSchemaSource, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string strArchivePath);
        /// <summary>
        /// Only strWebStoreSchemaSource and lngStoreID are required. Omitted string fields arrive
        /// as the literal text "StringDefault". Omitted intBln... flags, intNewDays and
        /// intShopBySKUInputRows arrive as -1; lngTemplateID, lngSchemeID and the two page sizes as
        /// 0; dblMaximumOrderValue as -1.0. dtmCreated has no declared default, so C# passes
        /// default(DateTime) when it is left out. The intBln... parameters are 16-bit shorts, not
        /// bool, so any short value is passed on, not just 0 and -1. A caller who passes the text
        /// "StringDefault" sends exactly what an omitted field sends.
        /// </summary>
        [DispId(1610809367)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In][MarshalAs(UnmanagedType.BStr)] string strWebStoreSchemaSource, [In] int lngStoreID, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strShortName, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strName, [Optional][In][DefaultParameterValue(0)] int lngTemplateID, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strRepCode, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strShortDescription, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strLongDescription, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strAddressLine1, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strAddressLine2, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strCity, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strStateProvince, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strPostalCode, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strCountryCode, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strTelephone, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strFax, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strEmailAddress, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strStoreURL, [Optional][In] DateTime dtmCreated, [In] short intBlnTestStore = -1, [In] short intBlnCallBack = -1, [In][MarshalAs(UnmanagedType.BStr)] string strCallBackID = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strLeisureLinkID = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strWebSafeID = "StringDefault", [In] short intBlnChargeForFraudInsurance = -1, [In][MarshalAs(UnmanagedType.BStr)] string strSourceApplication = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strStatus = "StringDefault", [In] short intBlnAllowPasswordEMail = -1, [In][MarshalAs(UnmanagedType.BStr)] string strBusinessMode = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strCompanyRegistration = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strTaxNumber = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strCurrencyCode = "StringDefault", [In] short intBlnCustomerNotification = -1, [In] short intBlnDeliveryDateActive = -1, [In][MarshalAs(UnmanagedType.BStr)] string strDeliveryTaxCode = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strSiteType = "StringDefault", [In] short intBlnForceLogin = -1, [In] short intPageSize = 0, [In] short intShowCasePageSize = 0, [MarshalAs(UnmanagedType.BStr), In] string strShowCaseDisplayType = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strStartPage = "StringDefault", [In] short intNewDays = -1, [In] short intShopBySKUInputRows = -1, [In] short intBlnQuickShop = -1, [In][MarshalAs(UnmanagedType.BStr)] string strPriceDisplay = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strPriceList = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strTerminalID = "StringDefault", [In] short intBlnSaveSearchStrings = -1, [In] short intBlnSendOfflineCardDetails = -1, [In] int lngSchemeID = 0, [In][MarshalAs(UnmanagedType.BStr)] string strCustomBrandingHTML = "StringDefault", [In] short intBlnAllowAppointmentRequests = -1, [In] double dblMaximumOrderValue = -1.0, [In] short intBlnAllowOpenItems = -1, [In] short intBlnAllowOpenItemPayments = -1, [In][MarshalAs(UnmanagedType.BStr)] string strLogoImageFile = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strLogoImageURL = "StringDefault", [In] short intNumberOfTaxLevels = -1, [In] short intBlnCompoundTaxCalculation = -1);
        /// <summary>
        /// The five blnDelete... flags are bool, which COM interop marshals by default as
        /// VARIANT_BOOL, while the other flags are shorts. Defaults are not uniform. The leading
        /// intbln... and intDays... shorts default to -1. Several later ones, such as
        /// intblnSalesOrdersReserveQty, intAllowOfflineOrders and intblnSendNewCustomerEmails,
        /// default to 0. The message and HTML strings default to "", but strAddressBarPicURL
        /// defaults to "StringDefault". strQuantityOnHandMethod is an object marshaled as a
        /// VARIANT, so it may carry a string or another type; when omitted it holds the string
        /// "StringDefault".
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809368)]
        void AddAdditionalParameters([Optional][In][DefaultParameterValue(false)] bool blnDeleteAllUploadData, [Optional][In][DefaultParameterValue(false)] bool blnDeleteDiscountMatrix, [In][DefaultParameterValue(false)][Optional] bool blnDeleteProductCategory, [Optional][In][DefaultParameterValue(false)] bool blnDeleteProductCategoryLink, [Optional][DefaultParameterValue((short)-1)][In] short intblnEnableShipping, [Optional][DefaultParameterValue((short)-1)][In] short intblnChargeTaxOnShipping, [In][DefaultParameterValue(false)][Optional] bool blnDeleteProductDiscountPrice, [Optional][DefaultParameterValue((short)-1)][In] short intblnDisplayProductRecommendation, [DefaultParameterValue((short)-1)][In][Optional] short intDaysAfterDueNotice, [In][DefaultParameterValue((short)-1)][Optional] short intFollowUpDaysDueNotice, [Optional][DefaultParameterValue((short)-1)][In] short intNumberFollowUpNotices, [In][Optional][DefaultParameterValue((short)-1)] short intDaysTillOrderPurge, [Optional][In] DateTime dtmFinancialYearStartDate, [Optional][DefaultParameterValue((short)-1)][In] short intblnUsesSimpleCouriers, [In][Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.Struct)] object strQuantityOnHandMethod, [In] short intblnSalesOrdersReserveQty = 0, [In] short intblnAllowNegativeQty = 0, [In] double dblMaxDeliveryWeight = 0.0, [In] short intAllowOfflineOrders = 0, [In] short intSortNumerically = 0, [In] short intblnPrintPrescription = -1, [In] short intblnDebtorCanChangeBillingAddress = -1, [In][MarshalAs(UnmanagedType.BStr)] string strAboveZeroMessage = "", [In][MarshalAs(UnmanagedType.BStr)] string strBelowZeroMessage = "", [MarshalAs(UnmanagedType.BStr), In] string strStockLevelDisplayMethod = "", [In] short intblnSendNewCustomerEmails = 0, [In] short intblnDebtorIDLogin = 0, [In] short intblnViewOpenItemsAsStatement = 0, [In][MarshalAs(UnmanagedType.BStr)] string strCategoryHTML = "", [In] short intblnAllowCSSDropDown = 0, [In] short intQuotesAsOrders = -1, [In] short intBlnAllowSRLogin = 0, [In][MarshalAs(UnmanagedType.BStr)] string strAddressBarPicURL = "StringDefault", [In] short intblnRemoveStatementData = -1);
        /// <summary>
        /// User name and password are required and cross as BSTR text exactly as given.
        /// strDestinationURL defaults to "StringDefault" and lngDocumentNumber to 0.
        /// strVersion_Number defaults to "2.0.00", so a caller who omits it sends that exact
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        void AddEnvelope([In][MarshalAs(UnmanagedType.BStr)] string strUserName, [MarshalAs(UnmanagedType.BStr), In] string strPassword, [In][MarshalAs(UnmanagedType.BStr)] string strDestinationURL = "StringDefault", [In] int lngDocumentNumber = 0, [MarshalAs(UnmanagedType.BStr), In] string strVersion_Number = "2.0.00");
        /// <summary>
        /// Only strTaxCode is required. dblRate defaults to -1.0 but dblPOSRebateRate defaults to
        /// 0.0, so the two omitted rates arrive as different values. blnDeleted and blnUsePOSRebate
        /// default to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809370)]
        void AddTax([In][MarshalAs(UnmanagedType.BStr)] string strTaxCode, [In][MarshalAs(UnmanagedType.BStr)] string strDescription = "StringDefault", [In] double dblRate = -1.0, [In] bool blnDeleted = false, [In][MarshalAs(UnmanagedType.BStr)] string strCountryCode = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strStateProvinceCode = "StringDefault", [In] bool blnUsePOSRebate = false, [In] double dblPOSRebateRate = 0.0);
        /// <summary>
        /// Only strProductGroupID is required. EvoSMtrxCol is a 32-bit int defaulting to 0, with
        /// the same name and default as the last parameter of AddProductAdditional.
        /// </summary>
        [DispId(1610809388)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddProductGroup([MarshalAs(UnmanagedType.BStr), In] string strProductGroupID, [MarshalAs(UnmanagedType.BStr), In] string strDescription = "StringDefault", [In] bool blnDeleted = false, [In] int EvoSMtrxCol = 0);
        /// <summary>
        /// dblQtyOnPO is marked Optional with no declared default, so C# passes 0.0 when it is left
        /// out. The twenty dblPriceIncl... values each default to -1.0. Named arguments such as
        /// dblPriceIncl7: 12.5 avoid counting positions through the run of prices.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809391)]
        void AddProductAdditional([In][Optional] double dblQtyOnPO, [In] double dblPriceIncl1 = -1.0, [In] double dblPriceIncl2 = -1.0, [In] double dblPriceIncl3 = -1.0, [In] double dblPriceIncl4 = -1.0, [In] double dblPriceIncl5 = -1.0, [In] double dblPriceIncl6 = -1.0, [In] double dblPriceIncl7 = -1.0, [In] double dblPriceIncl8 = -1.0, [In] double dblPriceIncl9 = -1.0, [In] double dblPriceIncl10 = -1.0, [In] double dblPriceIncl11 = -1.0, [In] double dblPriceIncl12 = -1.0, [In] double dblPriceIncl13 = -1.0, [In] double dblPriceIncl14 = -1.0, [In] double dblPriceIncl15 = -1.0, [In] double dblPriceIncl16 = -1.0, [In] double dblPriceIncl17 = -1.0, [In] double dblPriceIncl18 = -1.0, [In] double dblPriceIncl19 = -1.0, [In] double dblPriceIncl20 = -1.0, [In] int EvoSMtrxCol = 0);
        /// <summary>
        /// Only strSKU is required. dblPrice1 through dblPrice20, weight, volume and both cost
        /// fields default to -1.0. lngRanking defaults to -1, lngLinkedGroupNumber to 0,
        /// blnAllowCustomerDiscount to true, and strBarCode to "" while most other strings default
        /// to "StringDefault". The three DateTime fields receive default(DateTime) when omitted.
        /// dblPrice4 onward follow the attribute descriptions and tax flags, not dblPrice3, so
        /// counting positions from dblPrice1 lands on the wrong field. strLngQuantityOnHand and
        /// strdblStoreQuantityOnHand are strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809392)]
        void AddProduct([In][MarshalAs(UnmanagedType.BStr)] string strSKU, [In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)][Optional] string strProductTypeID, [In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)][Optional] string strDescription, [Optional][In][DefaultParameterValue(-1)] int lngRanking, [In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)][Optional] string strThumbNail, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strThumbNailFile, [In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)][Optional] string strThumbNailURL, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strLargeImage, [DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In][Optional] string strLargeImageFile, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strLargeImageURL, [Optional][In][DefaultParameterValue((short)-1)] short intBlnShowProduct, [Optional][DefaultParameterValue("StringDefault")][In][MarshalAs(UnmanagedType.BStr)] string strShippingPeriod, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strFullDescription, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strProductGroupID, [In][MarshalAs(UnmanagedType.BStr)][DefaultParameterValue("StringDefault")][Optional] string strTaxCode, [In][Optional][DefaultParameterValue(-1.0)] double dblWeight, [Optional][DefaultParameterValue(-1.0)][In] double dblVolume, [In][Optional] DateTime dtmCreated, [In][DefaultParameterValue(false)][Optional] bool blnDeleted, [In][Optional][DefaultParameterValue((short)-1)] short intBlnDeliveryRequired, [Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In] string strLngQuantityOnHand, [In][Optional][DefaultParameterValue(-1.0)] double dblAverageCost, [In][DefaultParameterValue(-1.0)][Optional] double dblLastCost, [Optional][In] DateTime dtmData, [In][Optional][DefaultParameterValue(0)] int lngLinkedGroupNumber, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strLinkedGroupType, [DefaultParameterValue(true)][Optional][In] bool blnAllowCustomerDiscount, [In][DefaultParameterValue(-1.0)][Optional] double dblPrice1, [Optional][In][DefaultParameterValue(-1.0)] double dblPrice2, [DefaultParameterValue(-1.0)][In][Optional] double dblPrice3, [In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)][Optional] string strAttribute1Description, [In][MarshalAs(UnmanagedType.BStr)][DefaultParameterValue("StringDefault")][Optional] string strAttribute2Description, [Optional][DefaultParameterValue("StringDefault")][In][MarshalAs(UnmanagedType.BStr)] string strAttribute3Description, [Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In] string strAttribute4Description, [DefaultParameterValue((short)-1)][Optional][In] short intblnChargeTax1, [In][DefaultParameterValue((short)-1)][Optional] short intblnChargeTax2, [Optional][In][DefaultParameterValue((short)-1)] short intblnChargeTax3, [Optional][DefaultParameterValue(-1.0)][In] double dblPrice4, [Optional][DefaultParameterValue(-1.0)][In] double dblPrice5, [In][Optional][DefaultParameterValue(-1.0)] double dblPrice6, [In][DefaultParameterValue(-1.0)][Optional] double dblPrice7, [DefaultParameterValue(-1.0)][In][Optional] double dblPrice8, [Optional][In][DefaultParameterValue(-1.0)] double dblPrice9, [DefaultParameterValue(-1.0)][In][Optional] double dblPrice10, [In][DefaultParameterValue(-1.0)][Optional] double dblPrice11, [In][DefaultParameterValue(-1.0)][Optional] double dblPrice12, [Optional][DefaultParameterValue(-1.0)][In] double dblPrice13, [Optional][DefaultParameterValue(-1.0)][In] double dblPrice14, [Optional][DefaultParameterValue(-1.0)][In] double dblPrice15, [DefaultParameterValue(-1.0)][In][Optional] double dblPrice16, [DefaultParameterValue(-1.0)][In][Optional] double dblPrice17, [In][DefaultParameterValue(-1.0)][Optional] double dblPrice18, [In][Optional][DefaultParameterValue(-1.0)] double dblPrice19, [In][Optional][DefaultParameterValue(-1.0)] double dblPrice20, [DefaultParameterValue("StringDefault")][Optional][In][MarshalAs(UnmanagedType.BStr)] string strdblStoreQuantityOnHand, [Optional][In] DateTime dtePurchaseOrderDate, [In][MarshalAs(UnmanagedType.BStr)] string strUnitOfMeasure = "StringDefault", [In] short intShowUnitOfMeasure = 0, [MarshalAs(UnmanagedType.BStr)][In] string strBarCode = "");
        /// <summary>
        /// Both dates are required and cross as COM DATE values. dblPrice defaults to -1.0, and
        /// blnDeleted and blnFixedPrice default to false. Nothing on this side checks that dtmEnd
        /// falls after dtmStart.
        /// </summary>
        [DispId(1610809395)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddProductPromotion([In] DateTime dtmStart, [In] DateTime dtmEnd, [In] double dblPrice = -1.0, [In] bool blnDeleted = false, [In] bool blnFixedPrice = false);
        /// <summary>
        /// Only strDebtorCategoryID is required. dblDiscountPercentage defaults to -1.0 and
        /// strConfirmURL to "StringDefault". EvoDiscMtrxRow defaults to 0, with the same name and
        /// default as the last parameter of AddDebtor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809397)]
        void AddDebtorCategory([MarshalAs(UnmanagedType.BStr), In] string strDebtorCategoryID, [In][MarshalAs(UnmanagedType.BStr)] string strDescription = "StringDefault", [In] bool blnDeleted = false, [In] double dblDiscountPercentage = -1.0, [In] bool blnOrderConfirm = false, [In][MarshalAs(UnmanagedType.BStr)] string strConfirmURL = "StringDefault", [In] bool blnForcePurchaseNumber = false, [In] int EvoDiscMtrxRow = 0);
        /// <summary>
        /// Only strDebtorID is required. The balance fields, including dblBalance150 and
        /// dblBalance180, and the thirteen dblCurrentYearSales values default to the literal
        /// -1.79769313486231E+308. dblCreditLimit, dblOrderDiscountPercent and the last invoice and
        /// payment amounts default to -1.0 instead. That literal is slightly smaller in magnitude
        /// than double.MinValue, so a comparison with double.MinValue does not match it.
        /// strblnAllowBusinessPaymentMethods is a string defaulting to "". The three DateTime
        /// fields receive default(DateTime) when omitted.
        /// </summary>
        [DispId(1610809398)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDebtor([MarshalAs(UnmanagedType.BStr), In] string strDebtorID, [In][Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strDebtorCategoryID, [DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In][Optional] string strDebtorName, [DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In][Optional] string strPriceList, [Optional][DefaultParameterValue((short)-1)][In] short intBlnForcePaymentID, [DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In][Optional] string strPaymentID, [Optional][DefaultParameterValue(false)][In] bool blnDeleted, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strTaxNumber, [In][Optional][DefaultParameterValue(-1.0)] double dblOrderDiscountPercent, [Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In] string strContactName, [Optional][DefaultParameterValue("StringDefault")][In][MarshalAs(UnmanagedType.BStr)] string strContactNumber, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strCustomerTerms, [In][Optional][DefaultParameterValue(-1.0)] double dblCreditLimit, [DefaultParameterValue(-1.79769313486231E+308)][Optional][In] double dblBalanceCurrent, [DefaultParameterValue(-1.79769313486231E+308)][Optional][In] double dblBalance30, [Optional][DefaultParameterValue(-1.79769313486231E+308)][In] double dblBalance60, [Optional][DefaultParameterValue(-1.79769313486231E+308)][In] double dblBalance90, [DefaultParameterValue(-1.79769313486231E+308)][Optional][In] double dblBalance120Plus, [Optional][In] DateTime dtmLastInvoice, [Optional][In][DefaultParameterValue(-1.0)] double dblLastInvoiceAmount, [Optional][In] DateTime dtmLastPayment, [Optional][In][DefaultParameterValue(-1.0)] double dblLastPaymentAmount, [Optional][In] DateTime dtmData, [In] bool blnReplaceAllOpenItems = false, [In][MarshalAs(UnmanagedType.BStr)] string strTaxCode1 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strTaxCode2 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strTaxCode3 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strblnAllowBusinessPaymentMethods = "", [In] bool blnSendMonthlyStatements = false, [In] short intblnAllowPastDueEmail = -1, [In] double dblCurrentYearSales1 = -1.79769313486231E+308, [In] double dblCurrentYearSales2 = -1.79769313486231E+308, [In] double dblCurrentYearSales3 = -1.79769313486231E+308, [In] double dblCurrentYearSales4 = -1.79769313486231E+308, [In] double dblCurrentYearSales5 = -1.79769313486231E+308, [In] double dblCurrentYearSales6 = -1.79769313486231E+308, [In] double dblCurrentYearSales7 = -1.79769313486231E+308, [In] double dblCurrentYearSales8 = -1.79769313486231E+308, [In] double dblCurrentYearSales9 = -1.79769313486231E+308, [In] double dblCurrentYearSales10 = -1.79769313486231E+308, [In] double dblCurrentYearSales11 = -1.79769313486231E+308, [In] double dblCurrentYearSales12 = -1.79769313486231E+308, [In] double dblCurrentYearSales13 = -1.79769313486231E+308, [In][MarshalAs(UnmanagedType.BStr)] string strRepCode = "StringDefault", [In] short intBlnUseSpecificProductList = -1, [MarshalAs(UnmanagedType.BStr), In] string strOrderEmailName = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strCurrencyCode = "StringDefault", [In] double dblBalance150 = -1.79769313486231E+308, [In] double dblBalance180 = -1.79769313486231E+308, [In] short intFreeShipping = -1, [MarshalAs(UnmanagedType.BStr), In] string strUserDef1 = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strTaxRef = "StringDefault", [In] bool blnExempt = false, [MarshalAs(UnmanagedType.BStr), In] string strExemptRef = "StringDefault", [In] int EvoDiscMtrxRow = 0);
        /// <summary>
        /// Only strEmailAddress is required. triintCanSeeBalances and blnIsExport are ref
        /// parameters marked both In and Out. Their values go to the component, and whatever it
        /// writes back is copied into the caller's variables when the call returns; their defaults
        /// are -1 and false. strTaxRef and strDeliveryAddressID default to "StringDefault" like the
        /// address fields. dtmLastOrder receives default(DateTime) when omitted.
        /// </summary>
        [DispId(1610809400)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDebtorStaff([MarshalAs(UnmanagedType.BStr), In] string strEmailAddress, [In][Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strDebtorID, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strPassword, [DefaultParameterValue("StringDefault")][Optional][In][MarshalAs(UnmanagedType.BStr)] string strName, [DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In][Optional] string strAddressLine1, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strAddressLine2, [In][Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strCity, [Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In] string strPostalCode, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strStateProvince, [Optional][DefaultParameterValue("StringDefault")][In][MarshalAs(UnmanagedType.BStr)] string strCountryCode, [Optional][DefaultParameterValue("StringDefault")][In][MarshalAs(UnmanagedType.BStr)] string strContactNumber, [Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In] string strContactNumber2, [Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In] string strIDNumber, [Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr), In] string strShippingContact, [DefaultParameterValue("StringDefault")][Optional][MarshalAs(UnmanagedType.BStr), In] string strShippingAddressLine1, [Optional][DefaultParameterValue("StringDefault")][In][MarshalAs(UnmanagedType.BStr)] string strShippingAddressLine2, [DefaultParameterValue("StringDefault")][Optional][MarshalAs(UnmanagedType.BStr), In] string strShippingCity, [In][DefaultParameterValue("StringDefault")][Optional][MarshalAs(UnmanagedType.BStr)] string strShippingPostalCode, [Optional][In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strShippingStateProvince, [In][Optional][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)] string strShippingCountryCode, [MarshalAs(UnmanagedType.BStr), In][Optional][DefaultParameterValue("StringDefault")] string strShippingContactNumber, [MarshalAs(UnmanagedType.BStr), In][Optional][DefaultParameterValue("StringDefault")] string strShippingContactNumber2, [Optional][In] DateTime dtmLastOrder, [DefaultParameterValue((short)-1)][In][Optional] short intBlnSendOrderProgressEMail, [Optional][DefaultParameterValue("StringDefault")][In][MarshalAs(UnmanagedType.BStr)] string strPasswordHint, [DefaultParameterValue("StringDefault")][Optional][MarshalAs(UnmanagedType.BStr), In] string strLeisureLinkNumber, [Optional][In][DefaultParameterValue(false)] bool blnDeleted, [In][DefaultParameterValue("StringDefault")][MarshalAs(UnmanagedType.BStr)][Optional] string strAddressLine3, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strAddressLine4, [MarshalAs(UnmanagedType.BStr), In][DefaultParameterValue("StringDefault")][Optional] string strShippingAddressLine3, [Optional][MarshalAs(UnmanagedType.BStr), DefaultParameterValue("StringDefault"), In] string strShippingAddressLine4, [In][Optional][Out][DefaultParameterValue((short)-1)] ref short triintCanSeeBalances, [In][Out][Optional][DefaultParameterValue(false)] ref bool blnIsExport, [In][MarshalAs(UnmanagedType.BStr)] string strTaxRef = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strDeliveryAddressID = "StringDefault");
        /// <summary>
        /// Only strRepCode is required. strRepName and strPassword default to "StringDefault" and
        /// blnDeleted to false. The password crosses as plain BSTR text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809412)]
        void AddSalesRep([MarshalAs(UnmanagedType.BStr), In] string strRepCode, [In][MarshalAs(UnmanagedType.BStr)] string strRepName = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strPassword = "StringDefault", [In] bool blnDeleted = false);
        /// <summary>
        /// Takes no arguments and returns nothing, so whatever it acts on is held inside the COM
        /// object. A failure HRESULT from it surfaces in managed code as a COMException.
        /// </summary>
        [DispId(1610809422)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LockProduct();
        /// <summary>
        /// Same shape as LockProduct: no arguments and no result, so its effect lies wholly inside
        /// the COM object.
        /// </summary>
        [DispId(1610809423)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LockDebtor();
        /// <summary>
        /// Only strDebtorID is required. strDocumentDate and strClosingDate are strings, so their
        /// format is whatever the caller writes. decDiscountPercent is marshaled as COM CURRENCY, a
        /// 64-bit integer scaled by 10,000, which keeps four decimal places; 12.34567m therefore
        /// arrives as 12.3457. The three amounts default to -1.0 and intDrillDown to 0. The terms,
        /// message, strInclExcl and strRepCode strings default to "", not "StringDefault".
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809450)]
        void AddDebtorStatementHeader([MarshalAs(UnmanagedType.BStr), In] string strDebtorID, [MarshalAs(UnmanagedType.BStr), In] string strDocumentNumber = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strDocumentType = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strDocumentDate = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strCustomerRef = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strAddressLine1 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strAddressLine2 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strAddressLine3 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strAddressLine4 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strAddressLine5 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strAddressLine6 = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strAddressLine7 = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strContactPerson = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strContactNumber = "StringDefault", [In] double dblOriginalAmount = -1.0, [In] double dblOutstandingAmount = -1.0, [In] double dblPaidOnline = -1.0, [In] short intDrillDown = 0, [In] bool blnDeleted = false, [In][MarshalAs(UnmanagedType.BStr)] string strClosingDate = "StringDefault", [MarshalAs(UnmanagedType.BStr), In] string strTermsMessage1 = "", [In][MarshalAs(UnmanagedType.BStr)] string strTermsMessage2 = "", [MarshalAs(UnmanagedType.BStr), In] string strTermsMessage3 = "", [In][MarshalAs(UnmanagedType.BStr)] string strMessage1 = "", [MarshalAs(UnmanagedType.BStr), In] string strMessage2 = "", [MarshalAs(UnmanagedType.BStr), In] string strMessage3 = "", [MarshalAs(UnmanagedType.BStr), In] string strInclExcl = "", [In][MarshalAs(UnmanagedType.BStr)] string strRepCode = "", [In][MarshalAs(UnmanagedType.Currency)] decimal decDiscountPercent = 0.0000m);
        /// <summary>
        /// Only strDebtorID is required. dblLineNumber is a double, so a line number can carry a
        /// fraction. dblTaxAmount is the only amount defaulting to -1.0, while quantity, unit
        /// price, discounts and the exclusive amount default to 0.0. An omitted tax amount and a
        /// zero tax amount therefore arrive as different values. strDocumentNumber and
        /// strDocumentType match the header method's parameters by name and default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809452)]
        void AddDebtorStatementLines([MarshalAs(UnmanagedType.BStr), In] string strDebtorID, [In][MarshalAs(UnmanagedType.BStr)] string strDocumentNumber = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strDocumentType = "StringDefault", [In] double dblLineNumber = 0.0, [MarshalAs(UnmanagedType.BStr), In] string strItemCode = "StringDefault", [In][MarshalAs(UnmanagedType.BStr)] string strItemDescription = "StringDefault", [In] double dblItemQty = 0.0, [In] double dblUnitPrice = 0.0, [In] double dblTaxAmount = -1.0, [In] double dblDiscountPerc = 0.0, [In] double dblExclusiveAmount = 0.0, [In] bool blnDeleted = false, [In] double dblDiscountAmount = 0.0, [MarshalAs(UnmanagedType.BStr), In] string strUnitUsed = "StringDefault");
    }
}
