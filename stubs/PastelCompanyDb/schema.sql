-- Stand-in for the accounting program's company database: the tables, columns and procedure that
-- the project's SQL reads and writes, in their plainest form (MariaDB). start.sh loads this file
-- into the database `pastel`; table names are case-insensitive (lower_case_table_names=1), as in
-- the accounting database.

-- Recurring invoice schedules (templates): Interval 0 days, 1 weeks, 2 months, 3 years; Recur the
-- number of intervals between invoices; BillDay a weekday (0 Sunday) or a day of the month (32 the
-- last); RecurMax the number of invoices (0 for ever); Invoice the recurring invoice they copy.
CREATE TABLE ContractTemplates (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Code CHAR(5) NOT NULL DEFAULT '',
  Description CHAR(40) NOT NULL DEFAULT '',
  Invoice CHAR(8) NOT NULL DEFAULT '',
  `Interval` INT NOT NULL DEFAULT 2,
  Recur INT NOT NULL DEFAULT 1,
  BillDay INT NOT NULL DEFAULT 1,
  BillMonth INT NOT NULL DEFAULT 0,
  RecurMax INT NOT NULL DEFAULT 0
);

CREATE TABLE CustomerCategories (
  CCCode SMALLINT NOT NULL PRIMARY KEY,
  CCDesc CHAR(30) NOT NULL DEFAULT ''
);

-- A customer's schedule (contract): its next invoice date, the invoices left (NumInvoices 0: for
-- ever), Status 1 while the invoices of a generation run are not yet kept.
CREATE TABLE CustomerContracts (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CustCode CHAR(7) NOT NULL DEFAULT '',
  TemplateId INT NOT NULL DEFAULT 0,
  StartDate DATE NULL,
  EndDate DATE NULL,
  NextDate DATE NULL,
  SalesCode CHAR(5) NOT NULL DEFAULT '',
  Reference CHAR(25) NULL,
  LastInvoice CHAR(8) NULL,
  LastInvoiceDate DATE NULL,
  NumInvoices INT NOT NULL DEFAULT 0,
  InvoicesLeft INT NOT NULL DEFAULT 0,
  Status INT NOT NULL DEFAULT 0,
  Blocked BIT NOT NULL DEFAULT 0,
  UserId INT NOT NULL DEFAULT 0
);

-- A customer's own prices of an item, at three quantity breaks, until ExpDate.
CREATE TABLE CustomerDiscount (
  CustomerCode CHAR(7) NOT NULL,
  ItemCode CHAR(15) NOT NULL,
  ExpDate DATE NULL,
  IncPrice1 DECIMAL(15,2) NOT NULL DEFAULT 0,
  IncPrice2 DECIMAL(15,2) NOT NULL DEFAULT 0,
  IncPrice3 DECIMAL(15,2) NOT NULL DEFAULT 0,
  Price1 DECIMAL(15,2) NOT NULL DEFAULT 0,
  Price2 DECIMAL(15,2) NOT NULL DEFAULT 0,
  Price3 DECIMAL(15,2) NOT NULL DEFAULT 0,
  Qty1 DECIMAL(15,3) NOT NULL DEFAULT 0,
  Qty2 DECIMAL(15,3) NOT NULL DEFAULT 0,
  Qty3 DECIMAL(15,3) NOT NULL DEFAULT 0,
  PRIMARY KEY (CustomerCode, ItemCode)
);

CREATE TABLE CustomerMaster (
  CustomerCode CHAR(7) NOT NULL PRIMARY KEY,
  CustomerDesc CHAR(40) NOT NULL DEFAULT '',
  PostAddress01 CHAR(30) NOT NULL DEFAULT '',
  PostAddress02 CHAR(30) NOT NULL DEFAULT '',
  PostAddress03 CHAR(30) NOT NULL DEFAULT '',
  PostAddress04 CHAR(30) NOT NULL DEFAULT '',
  PostAddress05 CHAR(30) NOT NULL DEFAULT '',
  Telephone CHAR(16) NOT NULL DEFAULT '',
  Balance DECIMAL(15,2) NOT NULL DEFAULT 0,
  Blocked SMALLINT NOT NULL DEFAULT 0,
  Ageing01 DECIMAL(15,2) NOT NULL DEFAULT 0,
  Ageing02 DECIMAL(15,2) NOT NULL DEFAULT 0,
  Ageing03 DECIMAL(15,2) NOT NULL DEFAULT 0,
  Ageing04 DECIMAL(15,2) NOT NULL DEFAULT 0,
  Ageing05 DECIMAL(15,2) NOT NULL DEFAULT 0,
  CashAccount BIT NOT NULL DEFAULT 0,
  Category SMALLINT NOT NULL DEFAULT 0,
  CreateDate DATE NULL,
  CreditLimit DECIMAL(15,2) NOT NULL DEFAULT 0,
  CurrencyCode SMALLINT NOT NULL DEFAULT 0,
  Discount DECIMAL(7,2) NOT NULL DEFAULT 0,
  ExemptRef CHAR(20) NOT NULL DEFAULT '',
  LinkWeb SMALLINT NOT NULL DEFAULT 0,
  OpenItem SMALLINT NOT NULL DEFAULT 0,
  OverrideTax SMALLINT NOT NULL DEFAULT 0,
  PaymentTerms SMALLINT NOT NULL DEFAULT 0,
  PriceRegime SMALLINT NOT NULL DEFAULT 1,
  SalesLast01 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast02 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast03 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast04 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast05 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast06 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast07 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast08 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast09 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast10 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast11 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast12 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesLast13 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis01 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis02 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis03 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis04 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis05 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis06 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis07 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis08 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis09 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis10 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis11 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis12 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SalesThis13 DECIMAL(15,2) NOT NULL DEFAULT 0,
  TaxCode SMALLINT NOT NULL DEFAULT 0,
  UserDefined01 CHAR(30) NOT NULL DEFAULT '',
  UserDefined02 CHAR(30) NOT NULL DEFAULT '',
  UserDefined03 CHAR(30) NOT NULL DEFAULT '',
  UserDefined04 CHAR(30) NOT NULL DEFAULT '',
  UserDefined05 CHAR(30) NOT NULL DEFAULT ''
);

-- A customer's delivery addresses; the main one has an empty CustDelivCode.
CREATE TABLE DeliveryAddresses (
  CustomerCode CHAR(7) NOT NULL,
  CustDelivCode CHAR(15) NOT NULL DEFAULT '',
  SalesmanCode CHAR(5) NOT NULL DEFAULT '',
  Contact CHAR(30) NOT NULL DEFAULT '',
  Telephone CHAR(16) NOT NULL DEFAULT '',
  Cell CHAR(16) NOT NULL DEFAULT '',
  Fax CHAR(16) NOT NULL DEFAULT '',
  DelAddress01 CHAR(40) NOT NULL DEFAULT '',
  DelAddress02 CHAR(40) NOT NULL DEFAULT '',
  DelAddress03 CHAR(40) NOT NULL DEFAULT '',
  DelAddress04 CHAR(40) NOT NULL DEFAULT '',
  DelAddress05 CHAR(40) NOT NULL DEFAULT '',
  Email CHAR(60) NOT NULL DEFAULT '',
  ContactDocs CHAR(30) NOT NULL DEFAULT '',
  EmailDocs CHAR(60) NOT NULL DEFAULT '',
  ContactStatement CHAR(30) NOT NULL DEFAULT '',
  EmailStatement CHAR(60) NOT NULL DEFAULT '',
  PRIMARY KEY (CustomerCode, CustDelivCode)
);

-- Consents: DC is D for a customer, C for a supplier; Code the account; Value 1 when granted.
CREATE TABLE GDPRPermissions (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  DC CHAR(1) NOT NULL DEFAULT 'D',
  Code CHAR(7) NOT NULL DEFAULT '',
  PermissionCode CHAR(30) NOT NULL DEFAULT '',
  Value SMALLINT NOT NULL DEFAULT 0,
  TimeStamp DATETIME NULL
);

-- Documents: DocumentType 203 is a recurring invoice (its lines are the template of the invoices
-- that contracts generate); UserId tells apart the copies that different users hold.
CREATE TABLE HistoryHeader (
  DocumentType SMALLINT NOT NULL,
  DocumentNumber CHAR(8) NOT NULL,
  UserId SMALLINT NOT NULL DEFAULT 0,
  CustomerCode CHAR(7) NOT NULL DEFAULT '',
  DocumentDate DATE NULL,
  ClosingDate DATE NULL,
  OrderNumber CHAR(25) NOT NULL DEFAULT '',
  SalesmanCode CHAR(5) NOT NULL DEFAULT '',
  PPeriod SMALLINT NOT NULL DEFAULT 0,
  CurrencyCode SMALLINT NOT NULL DEFAULT 0,
  FCurrTotal DECIMAL(15,2) NOT NULL DEFAULT 0,
  FCurrTotalTax DECIMAL(15,2) NOT NULL DEFAULT 0,
  Contact CHAR(30) NOT NULL DEFAULT '',
  DelAddress01 CHAR(40) NOT NULL DEFAULT '',
  DelAddress02 CHAR(40) NOT NULL DEFAULT '',
  DelAddress03 CHAR(40) NOT NULL DEFAULT '',
  DelAddress04 CHAR(40) NOT NULL DEFAULT '',
  DelAddress05 CHAR(40) NOT NULL DEFAULT '',
  DiscountPercent DECIMAL(7,2) NOT NULL DEFAULT 0,
  Exclusive SMALLINT NOT NULL DEFAULT 0,
  Message01 CHAR(255) NOT NULL DEFAULT '',
  Message02 CHAR(255) NOT NULL DEFAULT '',
  Message03 CHAR(255) NOT NULL DEFAULT '',
  Paid SMALLINT NOT NULL DEFAULT 0,
  Telephone CHAR(16) NOT NULL DEFAULT '',
  Total DECIMAL(15,2) NOT NULL DEFAULT 0,
  TotalTax DECIMAL(15,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (DocumentType, DocumentNumber, UserId)
);

CREATE TABLE HistoryLines (
  DocumentType SMALLINT NOT NULL,
  DocumentNumber CHAR(8) NOT NULL,
  UserId SMALLINT NOT NULL DEFAULT 0,
  LineNumber SMALLINT NOT NULL,
  ItemCode CHAR(15) NOT NULL DEFAULT '',
  SearchType SMALLINT NOT NULL DEFAULT 4,
  Description CHAR(40) NOT NULL DEFAULT '',
  Qty DECIMAL(15,3) NULL,
  InclusivePrice DECIMAL(15,2) NULL,
  DiscountPercentage DECIMAL(7,2) NOT NULL DEFAULT 0,
  MultiStore CHAR(10) NOT NULL DEFAULT '',
  TaxAmt DECIMAL(15,2) NOT NULL DEFAULT 0,
  TaxType SMALLINT NOT NULL DEFAULT 0,
  Unit CHAR(10) NOT NULL DEFAULT '',
  UnitPrice DECIMAL(15,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (DocumentType, DocumentNumber, UserId, LineNumber)
);

-- Items; LinkWeb marks those sold on the web store. Stock and prices are per store (MultiStoreTrn).
CREATE TABLE Inventory (
  ItemCode CHAR(15) NOT NULL PRIMARY KEY,
  Description CHAR(40) NOT NULL DEFAULT '',
  Category CHAR(6) NOT NULL DEFAULT '',
  Barcode CHAR(20) NOT NULL DEFAULT '',
  UnitSize CHAR(10) NOT NULL DEFAULT '',
  Blocked SMALLINT NOT NULL DEFAULT 0,
  DiscountType SMALLINT NOT NULL DEFAULT 0,
  LinkWeb SMALLINT NOT NULL DEFAULT 0,
  Nettmass DECIMAL(15,3) NOT NULL DEFAULT 0,
  Physical SMALLINT NOT NULL DEFAULT 1,
  SalesTaxType SMALLINT NOT NULL DEFAULT 0,
  UpdatedOn DATETIME NULL
);

CREATE TABLE InventoryCategory (
  ICCode CHAR(6) NOT NULL PRIMARY KEY,
  ICDesc CHAR(30) NOT NULL DEFAULT ''
);

CREATE TABLE InventoryGroups (
  InvGroup CHAR(3) NOT NULL PRIMARY KEY,
  Description CHAR(30) NOT NULL DEFAULT ''
);

-- One row (ID 1); RegimeDesc01..10 name the ten price lists.
CREATE TABLE InventoryParameters (
  ID INT NOT NULL PRIMARY KEY,
  AllowNegative SMALLINT NOT NULL DEFAULT 0,
  ForceSalesCode03 SMALLINT NOT NULL DEFAULT 0,
  IncludeOrderedQty SMALLINT NOT NULL DEFAULT 0,
  RegimeDesc01 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc02 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc03 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc04 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc05 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc06 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc07 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc08 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc09 CHAR(30) NOT NULL DEFAULT '',
  RegimeDesc10 CHAR(30) NOT NULL DEFAULT ''
);

-- One row (ID 1): the company's name, address and numbers, and its financial periods.
CREATE TABLE LedgerParameters (
  ID INT NOT NULL PRIMARY KEY,
  CoName CHAR(40) NOT NULL DEFAULT '',
  CoAddr01 CHAR(40) NOT NULL DEFAULT '',
  CoAddr02 CHAR(40) NOT NULL DEFAULT '',
  CoAddr03 CHAR(40) NOT NULL DEFAULT '',
  CoAddr04 CHAR(40) NOT NULL DEFAULT '',
  CoAddr05 CHAR(40) NOT NULL DEFAULT '',
  CoInfo01 CHAR(40) NOT NULL DEFAULT '',
  CoInfo02 CHAR(40) NOT NULL DEFAULT '',
  CoInfo03 CHAR(40) NOT NULL DEFAULT '',
  CoInfo04 CHAR(40) NOT NULL DEFAULT '',
  CoInfo05 CHAR(40) NOT NULL DEFAULT '',
  CompanyRegNumber CHAR(20) NOT NULL DEFAULT '',
  CompanyTaxNumber CHAR(20) NOT NULL DEFAULT '',
  NumberPeriodsLast SMALLINT NOT NULL DEFAULT 12,
  NumberPeriodsThis SMALLINT NOT NULL DEFAULT 12,
  PerEndLast01 DATE NULL,
  PerEndLast02 DATE NULL,
  PerEndLast03 DATE NULL,
  PerEndLast04 DATE NULL,
  PerEndLast05 DATE NULL,
  PerEndLast06 DATE NULL,
  PerEndLast07 DATE NULL,
  PerEndLast08 DATE NULL,
  PerEndLast09 DATE NULL,
  PerEndLast10 DATE NULL,
  PerEndLast11 DATE NULL,
  PerEndLast12 DATE NULL,
  PerEndLast13 DATE NULL,
  PerEndThis01 DATE NULL,
  PerEndThis02 DATE NULL,
  PerEndThis03 DATE NULL,
  PerEndThis04 DATE NULL,
  PerEndThis05 DATE NULL,
  PerEndThis06 DATE NULL,
  PerEndThis07 DATE NULL,
  PerEndThis08 DATE NULL,
  PerEndThis09 DATE NULL,
  PerEndThis10 DATE NULL,
  PerEndThis11 DATE NULL,
  PerEndThis12 DATE NULL,
  PerEndThis13 DATE NULL,
  PerStartLast01 DATE NULL,
  PerStartLast02 DATE NULL,
  PerStartLast03 DATE NULL,
  PerStartLast04 DATE NULL,
  PerStartLast05 DATE NULL,
  PerStartLast06 DATE NULL,
  PerStartLast07 DATE NULL,
  PerStartLast08 DATE NULL,
  PerStartLast09 DATE NULL,
  PerStartLast10 DATE NULL,
  PerStartLast11 DATE NULL,
  PerStartLast12 DATE NULL,
  PerStartLast13 DATE NULL,
  PerStartThis01 DATE NULL,
  PerStartThis02 DATE NULL,
  PerStartThis03 DATE NULL,
  PerStartThis04 DATE NULL,
  PerStartThis05 DATE NULL,
  PerStartThis06 DATE NULL,
  PerStartThis07 DATE NULL,
  PerStartThis08 DATE NULL,
  PerStartThis09 DATE NULL,
  PerStartThis10 DATE NULL,
  PerStartThis11 DATE NULL,
  PerStartThis12 DATE NULL,
  PerStartThis13 DATE NULL
);

CREATE TABLE MobileGroups (
  Id INT NOT NULL PRIMARY KEY,
  Description CHAR(30) NOT NULL DEFAULT ''
);

CREATE TABLE MultiStore (
  StoreCode CHAR(10) NOT NULL PRIMARY KEY,
  Description CHAR(30) NOT NULL DEFAULT '',
  Blocked SMALLINT NOT NULL DEFAULT 0,
  DefaultStore SMALLINT NOT NULL DEFAULT 0
);

-- An item in a store: quantities and sales of this year's periods, costs, the ten selling prices
-- (exclusive and inclusive) and the special price with its dates.
CREATE TABLE MultiStoreTrn (
  StoreCode CHAR(10) NOT NULL,
  ItemCode CHAR(15) NOT NULL,
  InvGroup CHAR(6) NOT NULL DEFAULT '',
  Bin CHAR(10) NOT NULL DEFAULT '',
  AmtSellThis01 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis02 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis03 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis04 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis05 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis06 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis07 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis08 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis09 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis10 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis11 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis12 DECIMAL(15,2) NOT NULL DEFAULT 0,
  AmtSellThis13 DECIMAL(15,2) NOT NULL DEFAULT 0,
  CostThis13 DECIMAL(15,2) NULL DEFAULT 0,
  LastPurchAmt DECIMAL(15,2) NULL DEFAULT 0,
  MaximumLevel DECIMAL(15,3) NULL DEFAULT 0,
  OpeningQty DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis01 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis02 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis03 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis04 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis05 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis06 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis07 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis08 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis09 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis10 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis11 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis12 DECIMAL(15,3) NULL DEFAULT 0,
  QtyAdjustThis13 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis01 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis02 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis03 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis04 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis05 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis06 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis07 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis08 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis09 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis10 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis11 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis12 DECIMAL(15,3) NULL DEFAULT 0,
  QtyBuyThis13 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis01 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis02 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis03 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis04 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis05 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis06 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis07 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis08 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis09 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis10 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis11 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis12 DECIMAL(15,3) NULL DEFAULT 0,
  QtySellThis13 DECIMAL(15,3) NULL DEFAULT 0,
  ReorderLevel DECIMAL(15,3) NULL DEFAULT 0,
  SellExcl01 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl02 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl03 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl04 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl05 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl06 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl07 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl08 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl09 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellExcl10 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl01 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl02 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl03 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl04 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl05 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl06 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl07 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl08 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl09 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SellIncl10 DECIMAL(15,2) NOT NULL DEFAULT 0,
  SpecialPriceExcl DECIMAL(15,2) NOT NULL DEFAULT 0,
  SpecialPriceIncl DECIMAL(15,2) NOT NULL DEFAULT 0,
  SpecialStartDate DATE NULL,
  SpecailEndDate DATE NULL,
  PRIMARY KEY (StoreCode, ItemCode)
);

CREATE TABLE PreferredSupplier (
  ItemCode CHAR(15) NOT NULL,
  StoreCode CHAR(3) NOT NULL,
  SupplierCode CHAR(7) NOT NULL DEFAULT '',
  PRIMARY KEY (ItemCode, StoreCode)
);

CREATE TABLE SalesmanMaster (
  Code CHAR(5) NOT NULL PRIMARY KEY,
  Description CHAR(30) NOT NULL DEFAULT '',
  Blocked SMALLINT NOT NULL DEFAULT 0
);

CREATE TABLE SupplierMaster (
  SupplCode CHAR(7) NOT NULL PRIMARY KEY,
  SupplDesc CHAR(40) NOT NULL DEFAULT ''
);

-- One row each: the descriptions and rates of the tax types 01 to 05; a type without a
-- description is not in use.
CREATE TABLE TaxDescription (
  TaxDesc01 CHAR(30) NOT NULL DEFAULT '',
  TaxDesc02 CHAR(30) NOT NULL DEFAULT '',
  TaxDesc03 CHAR(30) NOT NULL DEFAULT '',
  TaxDesc04 CHAR(30) NOT NULL DEFAULT '',
  TaxDesc05 CHAR(30) NOT NULL DEFAULT ''
);

CREATE TABLE TaxParameters (
  ID INT NOT NULL PRIMARY KEY,
  TaxPercent01 DECIMAL(7,2) NOT NULL DEFAULT 0,
  TaxPercent02 DECIMAL(7,2) NOT NULL DEFAULT 0,
  TaxPercent03 DECIMAL(7,2) NOT NULL DEFAULT 0,
  TaxPercent04 DECIMAL(7,2) NOT NULL DEFAULT 0,
  TaxPercent05 DECIMAL(7,2) NOT NULL DEFAULT 0
);

-- Quantities not yet posted: in open batches, on sales and on purchase orders.
CREATE TABLE Unposted (
  ItemCode CHAR(15) NOT NULL,
  StoreCode CHAR(3) NOT NULL,
  BatchQty DECIMAL(15,3) NULL,
  SalesOrder DECIMAL(15,3) NULL,
  PurchOrder DECIMAL(15,3) NULL,
  PRIMARY KEY (ItemCode, StoreCode)
);

-- CONVERT(x, SQL_BIT), which the shim turns into ToBit(x): a bit, which ODBC reads as a bool.
CREATE FUNCTION ToBit(x INT) RETURNS BIT(1) RETURN x <> 0;

-- Copies document SourceDocNum (type 203, user 0) with its lines to NewDocNum for UserID: new
-- customer, reference, salesman (none: the customer's, on its main delivery address), period and
-- dates. The caller binds its parameters by position in
-- this order (SourceDocNum, NewDocNum, NewCustCode, NewRef, UserID, Salesman, Period, DDate,
-- ClosingDate, ID); here they carry a p, so that they don't hide the columns of the same name.
DELIMITER //
CREATE PROCEDURE spCopyDocument(IN pSourceDocNum CHAR(8), IN pNewDocNum CHAR(8), IN pNewCustCode CHAR(7),
  IN pNewRef CHAR(25), IN pUserID SMALLINT, IN pSalesman CHAR(5), IN pPeriod SMALLINT, IN pDDate DATE,
  IN pClosingDate DATE, IN pID INT)
BEGIN
  INSERT INTO HistoryHeader (DocumentType, DocumentNumber, UserId, CustomerCode, DocumentDate, ClosingDate,
    OrderNumber, SalesmanCode, PPeriod, CurrencyCode, FCurrTotal, FCurrTotalTax)
  SELECT DocumentType, pNewDocNum, pUserID, pNewCustCode, pDDate, pClosingDate, pNewRef,
    IF(pSalesman <> '', pSalesman, IFNULL((SELECT SalesmanCode FROM DeliveryAddresses WHERE CustomerCode = pNewCustCode AND CustDelivCode = ''), '')),
    pPeriod, CurrencyCode, FCurrTotal, FCurrTotalTax
  FROM HistoryHeader WHERE DocumentType = 203 AND DocumentNumber = pSourceDocNum AND UserId = 0;
  IF ROW_COUNT() = 0 THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Source document not found';
  END IF;
  INSERT INTO HistoryLines (DocumentType, DocumentNumber, UserId, LineNumber, ItemCode, SearchType, Description, Qty, InclusivePrice)
  SELECT DocumentType, pNewDocNum, pUserID, LineNumber, ItemCode, SearchType, Description, Qty, InclusivePrice
  FROM HistoryLines WHERE DocumentType = 203 AND DocumentNumber = pSourceDocNum AND UserId = 0;
END //
DELIMITER ;
