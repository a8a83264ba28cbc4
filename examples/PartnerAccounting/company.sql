DELETE FROM HistoryLines;
DELETE FROM HistoryHeader;
DELETE FROM CustomerContracts;
DELETE FROM ContractTemplates;
DELETE FROM DeliveryAddresses;
DELETE FROM CustomerMaster;
DELETE FROM CustomerCategories;
DELETE FROM SalesmanMaster;
DELETE FROM LedgerParameters;
DELETE FROM InventoryParameters;
DELETE FROM Inventory;
DELETE FROM InventoryCategory;
DELETE FROM InventoryGroups;
DELETE FROM MultiStore;
DELETE FROM MultiStoreTrn;
DELETE FROM PreferredSupplier;
DELETE FROM SupplierMaster;
DELETE FROM Unposted;
INSERT INTO CustomerCategories (CCCode, CCDesc) VALUES ('01', 'Retail'), ('02', 'Wholesale');
INSERT INTO CustomerMaster (CustomerCode, CustomerDesc, PostAddress01, Telephone, Balance, Blocked, Category, CreateDate) VALUES
  ('ACK001', 'Acker Bakery', '12 Mill Road', '021 555 0101', 1520.50, 0, '01', '2024-01-10'),
  ('BLU001', 'Blue Crane Traders', '4 Harbour Street', '021 555 0102', 310.00, 0, '02', '2024-02-11'),
  ('CAP001', 'Cape Hardware', '88 Long Street', '021 555 0103', 0, 0, '02', '2024-03-12'),
  ('CAP002', 'Cape Point Tours', 'PO Box 17', '021 555 0104', 75.25, 1, '01', '2024-04-13'),
  ('DUN001', 'Dune Surf Shop', '3 Beach Front', '021 555 0105', 980.00, 0, '01', '2024-05-14');
INSERT INTO DeliveryAddresses (CustomerCode, CustDelivCode, SalesmanCode, Contact) VALUES
  ('ACK001', '', 'JB', 'Anna Acker'), ('CAP001', '', '', 'Piet Kaap');
INSERT INTO SalesmanMaster (Code, Description, Blocked) VALUES ('JB', 'Johan Botha', 0), ('MK', 'Mary Khumalo', 0), ('OLD', 'Old Rep', 1);
INSERT INTO HistoryHeader (DocumentType, DocumentNumber, UserId, CustomerCode, DocumentDate, OrderNumber, FCurrTotal, FCurrTotalTax) VALUES
  (203, 'REC001', 0, 'ACK001', '2024-01-31', 'Monthly bread', 400.00, 60.00),
  (203, 'REC002', 0, 'CAP001', '2024-02-29', 'Tool hire', 1200.00, 180.00),
  (203, 'REC003', 0, 'DUN001', '2024-03-31', 'Board rental', 250.00, 37.50);
INSERT INTO HistoryLines (DocumentType, DocumentNumber, UserId, LineNumber, ItemCode, SearchType, Description, Qty, InclusivePrice) VALUES
  (203, 'REC001', 0, 1, 'BREAD', 4, 'White bread', 100, 4.60),
  (203, 'REC002', 0, 1, 'DRILL', 4, 'Drill hire', 1, 1380.00),
  (203, 'REC003', 0, 1, 'BOARD', 4, 'Surfboard rental', 1, 287.50);
INSERT INTO ContractTemplates (Id, Code, Description, Invoice, `Interval`, Recur, BillDay, BillMonth, RecurMax) VALUES
  (1, '', 'Monthly bread', 'REC001', 2, 1, DAY(CURDATE()), 0, 12),
  (2, '', 'Weekly tool hire', 'REC002', 1, 1, DAYOFWEEK(CURDATE()) - 1, 0, 0),
  (3, '', 'Board rental', 'REC003', 2, 1, 1, 0, 6);
INSERT INTO CustomerContracts (CustCode, TemplateId, StartDate, EndDate, NextDate, SalesCode, Reference, LastInvoice, NumInvoices, InvoicesLeft, Status, Blocked, UserId) VALUES
  ('ACK001', 1, CURDATE(), ADDDATE(CURDATE(), 365), CURDATE(), 'JB', 'Bread', '', 12, 3, 0, 0, 1),
  ('CAP001', 2, CURDATE(), CURDATE(), CURDATE(), '', 'Tools', '', 0, 0, 0, 0, 1),
  ('CAP002', 1, CURDATE(), ADDDATE(CURDATE(), 365), CURDATE(), 'MK', 'Tours', '', 12, 12, 0, 0, 1),
  ('DUN001', 3, CURDATE(), ADDDATE(CURDATE(), 182), ADDDATE(LAST_DAY(CURDATE()), 1), '', 'Boards', '', 6, 6, 0, 0, 1);
INSERT INTO InventoryParameters (ID, ForceSalesCode03) VALUES (1, 0);
INSERT INTO LedgerParameters (ID, NumberPeriodsThis, NumberPeriodsLast) VALUES (1, 12, 12);
-- Twelve monthly periods, this year and last year.
UPDATE LedgerParameters SET
  PerStartThis01 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-01-01'), '%Y-%m-%d'), PerEndThis01 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-01-01'), '%Y-%m-%d')),
  PerStartThis02 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-02-01'), '%Y-%m-%d'), PerEndThis02 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-02-01'), '%Y-%m-%d')),
  PerStartThis03 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-03-01'), '%Y-%m-%d'), PerEndThis03 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-03-01'), '%Y-%m-%d')),
  PerStartThis04 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-04-01'), '%Y-%m-%d'), PerEndThis04 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-04-01'), '%Y-%m-%d')),
  PerStartThis05 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-05-01'), '%Y-%m-%d'), PerEndThis05 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-05-01'), '%Y-%m-%d')),
  PerStartThis06 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-06-01'), '%Y-%m-%d'), PerEndThis06 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-06-01'), '%Y-%m-%d')),
  PerStartThis07 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-07-01'), '%Y-%m-%d'), PerEndThis07 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-07-01'), '%Y-%m-%d')),
  PerStartThis08 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-08-01'), '%Y-%m-%d'), PerEndThis08 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-08-01'), '%Y-%m-%d')),
  PerStartThis09 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-09-01'), '%Y-%m-%d'), PerEndThis09 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-09-01'), '%Y-%m-%d')),
  PerStartThis10 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-10-01'), '%Y-%m-%d'), PerEndThis10 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-10-01'), '%Y-%m-%d')),
  PerStartThis11 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-11-01'), '%Y-%m-%d'), PerEndThis11 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-11-01'), '%Y-%m-%d')),
  PerStartThis12 = STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-12-01'), '%Y-%m-%d'), PerEndThis12 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()), '-12-01'), '%Y-%m-%d')),
  PerStartLast01 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-01-01'), '%Y-%m-%d'), PerEndLast01 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-01-01'), '%Y-%m-%d')),
  PerStartLast02 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-02-01'), '%Y-%m-%d'), PerEndLast02 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-02-01'), '%Y-%m-%d')),
  PerStartLast03 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-03-01'), '%Y-%m-%d'), PerEndLast03 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-03-01'), '%Y-%m-%d')),
  PerStartLast04 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-04-01'), '%Y-%m-%d'), PerEndLast04 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-04-01'), '%Y-%m-%d')),
  PerStartLast05 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-05-01'), '%Y-%m-%d'), PerEndLast05 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-05-01'), '%Y-%m-%d')),
  PerStartLast06 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-06-01'), '%Y-%m-%d'), PerEndLast06 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-06-01'), '%Y-%m-%d')),
  PerStartLast07 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-07-01'), '%Y-%m-%d'), PerEndLast07 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-07-01'), '%Y-%m-%d')),
  PerStartLast08 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-08-01'), '%Y-%m-%d'), PerEndLast08 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-08-01'), '%Y-%m-%d')),
  PerStartLast09 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-09-01'), '%Y-%m-%d'), PerEndLast09 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-09-01'), '%Y-%m-%d')),
  PerStartLast10 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-10-01'), '%Y-%m-%d'), PerEndLast10 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-10-01'), '%Y-%m-%d')),
  PerStartLast11 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-11-01'), '%Y-%m-%d'), PerEndLast11 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-11-01'), '%Y-%m-%d')),
  PerStartLast12 = STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-12-01'), '%Y-%m-%d'), PerEndLast12 = LAST_DAY(STR_TO_DATE(CONCAT(YEAR(CURDATE()) - 1, '-12-01'), '%Y-%m-%d'));
INSERT INTO InventoryCategory (ICCode, ICDesc) VALUES ('01', 'Baking'), ('02', 'Tools');
INSERT INTO InventoryGroups (InvGroup, Description) VALUES ('G1', 'Fast movers'), ('G2', 'Slow movers');
INSERT INTO Inventory (ItemCode, Description, Category, Barcode, UnitSize, Blocked) VALUES
  ('BREAD', 'White bread', '01', '6001000000011', 'EA', 0),
  ('DRILL', 'Drill hire', '02', '6001000000028', 'DAY', 0),
  ('FLOUR', 'Cake flour 10kg', '01', '6001000000035', 'BAG', 0);
INSERT INTO MultiStore (StoreCode, Description, Blocked) VALUES ('001', 'Main store', 0), ('002', 'Harbour store', 0);
INSERT INTO MultiStoreTrn (ItemCode, StoreCode, InvGroup, Bin, OpeningQty, QtyBuyThis01, QtyBuyThis02, QtySellThis01, QtySellThis02, QtyAdjustThis01, CostThis13, LastPurchAmt, ReorderLevel, MaximumLevel) VALUES
  ('BREAD', '001', 'G1', 'A1', 10, 5, 20, 3, 12, -1, 2.10, 2.20, 5, 50),
  ('BREAD', '002', 'G1', 'H1', 0, 8, NULL, 2, NULL, NULL, 2.10, 2.20, 5, 20),
  ('DRILL', '001', 'G2', 'T4', 2, NULL, NULL, NULL, NULL, NULL, 900, 950, 1, 3),
  ('FLOUR', '001', 'G1', 'A2', 40, 10, NULL, 25, NULL, 2, 80, 82, 10, 60);
INSERT INTO SupplierMaster (SupplCode, SupplDesc) VALUES ('MIL001', 'Milling Co'), ('TOO001', 'Tool Supplies');
INSERT INTO PreferredSupplier (ItemCode, StoreCode, SupplierCode) VALUES ('BREAD', '001', 'MIL001'), ('FLOUR', '001', 'MIL001'), ('DRILL', '001', 'TOO001');
INSERT INTO Unposted (ItemCode, StoreCode, BatchQty, SalesOrder, PurchOrder) VALUES ('BREAD', '001', 2, 4, 0), ('FLOUR', '001', NULL, 5, 20);
