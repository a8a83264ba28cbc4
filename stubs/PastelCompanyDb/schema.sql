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
  CCCode CHAR(3) NOT NULL PRIMARY KEY,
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
  Category CHAR(3) NOT NULL DEFAULT '',
  CreateDate DATE NULL,
  UserDefined01 CHAR(30) NOT NULL DEFAULT '',
  UserDefined02 CHAR(30) NOT NULL DEFAULT '',
  UserDefined03 CHAR(30) NOT NULL DEFAULT '',
  UserDefined04 CHAR(30) NOT NULL DEFAULT '',
  UserDefined05 CHAR(30) NOT NULL DEFAULT '',
  CurrencyCode INT NOT NULL DEFAULT 0,
  CashAccount BIT NOT NULL DEFAULT 0
);

CREATE TABLE DeliveryAddresses (
  CustomerCode CHAR(7) NOT NULL,
  CustDelivCode CHAR(7) NOT NULL DEFAULT '',
  SalesmanCode CHAR(5) NOT NULL DEFAULT '',
  Contact CHAR(30) NOT NULL DEFAULT '',
  Telephone CHAR(16) NOT NULL DEFAULT '',
  Cell CHAR(16) NOT NULL DEFAULT '',
  Fax CHAR(16) NOT NULL DEFAULT '',
  DelAddress01 CHAR(30) NOT NULL DEFAULT '',
  DelAddress02 CHAR(30) NOT NULL DEFAULT '',
  DelAddress03 CHAR(30) NOT NULL DEFAULT '',
  DelAddress04 CHAR(30) NOT NULL DEFAULT '',
  DelAddress05 CHAR(30) NOT NULL DEFAULT '',
  Email CHAR(60) NOT NULL DEFAULT '',
  ContactDocs CHAR(30) NOT NULL DEFAULT '',
  EmailDocs CHAR(60) NOT NULL DEFAULT '',
  ContactStatement CHAR(30) NOT NULL DEFAULT '',
  EmailStatement CHAR(60) NOT NULL DEFAULT '',
  PRIMARY KEY (CustomerCode, CustDelivCode)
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
  PRIMARY KEY (DocumentType, DocumentNumber, UserId, LineNumber)
);

CREATE TABLE Inventory (
  ItemCode CHAR(15) NOT NULL PRIMARY KEY,
  Description CHAR(40) NOT NULL DEFAULT '',
  Category CHAR(3) NOT NULL DEFAULT '',
  Barcode CHAR(20) NOT NULL DEFAULT '',
  UnitSize CHAR(4) NOT NULL DEFAULT '',
  Blocked SMALLINT NOT NULL DEFAULT 0
);

CREATE TABLE InventoryCategory (
  ICCode CHAR(3) NOT NULL PRIMARY KEY,
  ICDesc CHAR(30) NOT NULL DEFAULT ''
);

CREATE TABLE InventoryGroups (
  InvGroup CHAR(3) NOT NULL PRIMARY KEY,
  Description CHAR(30) NOT NULL DEFAULT ''
);

-- Parameter tables hold one row, ID 1.
CREATE TABLE InventoryParameters (
  ID INT NOT NULL PRIMARY KEY,
  ForceSalesCode03 INT NOT NULL DEFAULT 0
);

-- The financial periods of this year and last year: PerStartThis01 .. PerEndThis13.
CREATE TABLE LedgerParameters (
  ID INT NOT NULL PRIMARY KEY,
  NumberPeriodsThis INT NOT NULL DEFAULT 12,
  NumberPeriodsLast INT NOT NULL DEFAULT 12,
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
  PerStartThis13 DATE NULL,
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
  PerEndLast13 DATE NULL
);

CREATE TABLE MultiStore (
  StoreCode CHAR(3) NOT NULL PRIMARY KEY,
  Description CHAR(30) NOT NULL DEFAULT '',
  Blocked SMALLINT NOT NULL DEFAULT 0
);

-- An item's quantities in a store: the opening quantity and, per period of this year, what was
-- bought, sold and adjusted.
CREATE TABLE MultiStoreTrn (
  ItemCode CHAR(15) NOT NULL,
  StoreCode CHAR(3) NOT NULL,
  InvGroup CHAR(3) NOT NULL DEFAULT '',
  Bin CHAR(8) NOT NULL DEFAULT '',
  OpeningQty DECIMAL(15,3) NULL,
  QtyBuyThis01 DECIMAL(15,3) NULL,
  QtyBuyThis02 DECIMAL(15,3) NULL,
  QtyBuyThis03 DECIMAL(15,3) NULL,
  QtyBuyThis04 DECIMAL(15,3) NULL,
  QtyBuyThis05 DECIMAL(15,3) NULL,
  QtyBuyThis06 DECIMAL(15,3) NULL,
  QtyBuyThis07 DECIMAL(15,3) NULL,
  QtyBuyThis08 DECIMAL(15,3) NULL,
  QtyBuyThis09 DECIMAL(15,3) NULL,
  QtyBuyThis10 DECIMAL(15,3) NULL,
  QtyBuyThis11 DECIMAL(15,3) NULL,
  QtyBuyThis12 DECIMAL(15,3) NULL,
  QtyBuyThis13 DECIMAL(15,3) NULL,
  QtySellThis01 DECIMAL(15,3) NULL,
  QtySellThis02 DECIMAL(15,3) NULL,
  QtySellThis03 DECIMAL(15,3) NULL,
  QtySellThis04 DECIMAL(15,3) NULL,
  QtySellThis05 DECIMAL(15,3) NULL,
  QtySellThis06 DECIMAL(15,3) NULL,
  QtySellThis07 DECIMAL(15,3) NULL,
  QtySellThis08 DECIMAL(15,3) NULL,
  QtySellThis09 DECIMAL(15,3) NULL,
  QtySellThis10 DECIMAL(15,3) NULL,
  QtySellThis11 DECIMAL(15,3) NULL,
  QtySellThis12 DECIMAL(15,3) NULL,
  QtySellThis13 DECIMAL(15,3) NULL,
  QtyAdjustThis01 DECIMAL(15,3) NULL,
  QtyAdjustThis02 DECIMAL(15,3) NULL,
  QtyAdjustThis03 DECIMAL(15,3) NULL,
  QtyAdjustThis04 DECIMAL(15,3) NULL,
  QtyAdjustThis05 DECIMAL(15,3) NULL,
  QtyAdjustThis06 DECIMAL(15,3) NULL,
  QtyAdjustThis07 DECIMAL(15,3) NULL,
  QtyAdjustThis08 DECIMAL(15,3) NULL,
  QtyAdjustThis09 DECIMAL(15,3) NULL,
  QtyAdjustThis10 DECIMAL(15,3) NULL,
  QtyAdjustThis11 DECIMAL(15,3) NULL,
  QtyAdjustThis12 DECIMAL(15,3) NULL,
  QtyAdjustThis13 DECIMAL(15,3) NULL,
  CostThis13 DECIMAL(15,2) NULL,
  LastPurchAmt DECIMAL(15,2) NULL,
  ReorderLevel DECIMAL(15,3) NULL,
  MaximumLevel DECIMAL(15,3) NULL,
  PRIMARY KEY (ItemCode, StoreCode)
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

-- Quantities not yet posted: in open batches, on sales and on purchase orders.
CREATE TABLE Unposted (
  ItemCode CHAR(15) NOT NULL,
  StoreCode CHAR(3) NOT NULL,
  BatchQty DECIMAL(15,3) NULL,
  SalesOrder DECIMAL(15,3) NULL,
  PurchOrder DECIMAL(15,3) NULL,
  PRIMARY KEY (ItemCode, StoreCode)
);

-- Copies document SourceDocNum (type 203, user 0) with its lines to NewDocNum for UserID: new
-- customer, reference, salesman, period and dates. The caller binds its parameters by position in
-- this order (SourceDocNum, NewDocNum, NewCustCode, NewRef, UserID, Salesman, Period, DDate,
-- ClosingDate, ID); here they carry a p, so that they don't hide the columns of the same name.
DELIMITER //
CREATE PROCEDURE spCopyDocument(IN pSourceDocNum CHAR(8), IN pNewDocNum CHAR(8), IN pNewCustCode CHAR(7),
  IN pNewRef CHAR(25), IN pUserID SMALLINT, IN pSalesman CHAR(5), IN pPeriod SMALLINT, IN pDDate DATE,
  IN pClosingDate DATE, IN pID INT)
BEGIN
  INSERT INTO HistoryHeader (DocumentType, DocumentNumber, UserId, CustomerCode, DocumentDate, ClosingDate,
    OrderNumber, SalesmanCode, PPeriod, CurrencyCode, FCurrTotal, FCurrTotalTax)
  SELECT DocumentType, pNewDocNum, pUserID, pNewCustCode, pDDate, pClosingDate, pNewRef, pSalesman, pPeriod,
    CurrencyCode, FCurrTotal, FCurrTotalTax
  FROM HistoryHeader WHERE DocumentType = 203 AND DocumentNumber = pSourceDocNum AND UserId = 0;
  IF ROW_COUNT() = 0 THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Source document not found';
  END IF;
  INSERT INTO HistoryLines (DocumentType, DocumentNumber, UserId, LineNumber, ItemCode, SearchType, Description, Qty, InclusivePrice)
  SELECT DocumentType, pNewDocNum, pUserID, LineNumber, ItemCode, SearchType, Description, Qty, InclusivePrice
  FROM HistoryLines WHERE DocumentType = 203 AND DocumentNumber = pSourceDocNum AND UserId = 0;
END //
DELIMITER ;
