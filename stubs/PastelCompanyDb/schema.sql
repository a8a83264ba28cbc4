-- Stand-in for the accounting program's company database: the tables, columns and procedure that
-- the project's SQL reads and writes, in their plainest form (MariaDB). start.sh loads this file
-- into the database `pastel`; table names are case-insensitive (lower_case_table_names=1), as in
-- the accounting database.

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
  Blocked SMALLINT NOT NULL DEFAULT 0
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
