-- The example's company: four customers (CAP001 has no email address, DUN001 is not on the web),
-- four items (STOVE1 is not on the web, LAMP01 is blocked) in two stores, invoices and a credit
-- note of the last two months (one line with a fractional tax amount), and the customers'
-- permissions.
DELETE FROM CustomerCategories; DELETE FROM CustomerMaster; DELETE FROM DeliveryAddresses; DELETE FROM GDPRPermissions;
DELETE FROM HistoryHeader; DELETE FROM HistoryLines; DELETE FROM Inventory; DELETE FROM InventoryCategory;
DELETE FROM InventoryParameters; DELETE FROM LedgerParameters; DELETE FROM MobileGroups; DELETE FROM MultiStore;
DELETE FROM MultiStoreTrn; DELETE FROM SalesmanMaster; DELETE FROM TaxDescription; DELETE FROM TaxParameters;
INSERT INTO LedgerParameters (ID, CoName, CoAddr01, CoAddr02, CoAddr03, CoAddr04, CoAddr05, CoInfo01, CompanyRegNumber, CompanyTaxNumber)
  VALUES (1, 'Karoo Outdoor Supplies', '12 Long Street', 'Gardens', 'Cape Town', 'Western Cape', '8001', 'Tel 021 555 0100', '2009/012345/07', '4123456789');
INSERT INTO TaxParameters (ID, TaxPercent01, TaxPercent02) VALUES (1, 15, 0);
INSERT INTO TaxDescription (TaxDesc01, TaxDesc02) VALUES ('Standard rate', 'Zero rated');
INSERT INTO InventoryParameters (ID, RegimeDesc01, RegimeDesc02) VALUES (1, 'Retail', 'Wholesale');
INSERT INTO SalesmanMaster (Code, Description) VALUES ('S1', 'Sam Mokoena'), ('S2', 'Tina van Wyk');
INSERT INTO CustomerCategories (CCCode, CCDesc) VALUES (1, 'Retail'), (2, 'Trade');
INSERT INTO MobileGroups (Id, Description) VALUES (1, 'Sales team'), (2, 'Drivers');
INSERT INTO CustomerMaster (CustomerCode, CustomerDesc, PostAddress01, PostAddress02, PostAddress03, PostAddress05, Telephone, Category, PriceRegime, Discount, CreditLimit, PaymentTerms, OpenItem, LinkWeb, ExemptRef, SalesThis01, SalesThis02)
  VALUES ('ACK001', 'Acker Bakery', 'PO Box 11', 'Observatory', 'Cape Town', '7925', '021 555 0101', 1, 1, 0, 5000, 30, 1, 1, '4987654321', 1150, 460),
         ('BLU001', 'Blue Crane Traders', '8 Dock Road', 'Foreshore', 'Cape Town', '8001', '021 555 0102', 2, 2, 5, 20000, 60, 0, 1, '', 0, 2300),
         ('CAP001', 'Cape Hardware', '3 Main Road', 'Wynberg', 'Cape Town', '7800', '021 555 0103', 2, 1, 0, 0, 0, 0, 1, '', 0, 0),
         ('DUN001', 'Dune Surf Shop', '1 Beach Road', 'Muizenberg', 'Cape Town', '7945', '021 555 0105', 1, 1, 0, 0, 0, 0, 0, '', 0, 0);
INSERT INTO DeliveryAddresses (CustomerCode, CustDelivCode, SalesmanCode, Contact, Telephone, Cell, Email, DelAddress01, DelAddress02, DelAddress03, DelAddress04, DelAddress05)
  VALUES ('ACK001', '', 'S1', 'Anna Acker', '021 555 0101', '082 555 0101', 'anna@acker.example', '5 Station Road', 'Observatory', 'Cape Town', 'Western Cape', '7925'),
         ('ACK001', 'SHOP2', 'S1', 'Piet Acker', '021 555 0111', '', 'shop2@acker.example', '9 Lower Main', 'Observatory', 'Cape Town', 'Western Cape', '7925'),
         ('BLU001', '', 'S2', 'Ben Crane', '021 555 0102', '083 555 0102', 'ben@bluecrane.example', 'Unit 4, Harbour Park', 'Foreshore', 'Cape Town', 'Western Cape', '8001'),
         ('CAP001', '', 'S2', 'Carl Cape', '021 555 0103', '', '', '3 Main Road', 'Wynberg', 'Cape Town', 'Western Cape', '7800');
INSERT INTO GDPRPermissions (DC, Code, PermissionCode, Value) VALUES ('D', 'ACK001', 'CustomerZone', 1), ('D', 'BLU001', 'CustomerZone', 1), ('D', 'BLU001', 'MobileSales', 1);
INSERT INTO HistoryHeader (DocumentType, DocumentNumber, CustomerCode, DocumentDate, ClosingDate, OrderNumber, SalesmanCode, Contact, DelAddress01, DelAddress02, Total, TotalTax)
  VALUES (3, 'IN000101', 'ACK001', CURDATE() - INTERVAL 10 DAY, CURDATE() + INTERVAL 20 DAY, 'PO 77', 'S1', 'Anna Acker', '5 Station Road', 'Observatory', 1150, 150),
         (3, 'IN000095', 'ACK001', CURDATE() - INTERVAL 45 DAY, CURDATE() - INTERVAL 15 DAY, 'PO 70', 'S1', 'Anna Acker', '5 Station Road', 'Observatory', 460, 60),
         (4, 'CN000012', 'BLU001', CURDATE() - INTERVAL 5 DAY, CURDATE() - INTERVAL 5 DAY, 'Return', 'S2', 'Ben Crane', 'Unit 4, Harbour Park', 'Foreshore', 230, 30),
         (3, 'IN000103', 'BLU001', CURDATE() - INTERVAL 2 DAY, CURDATE() + INTERVAL 58 DAY, 'PO 12', 'S2', 'Ben Crane', 'Unit 4, Harbour Park', 'Foreshore', 1207.5, 157.5);
INSERT INTO HistoryLines (DocumentType, DocumentNumber, LineNumber, ItemCode, Description, Qty, UnitPrice, InclusivePrice, TaxType, TaxAmt, Unit)
  VALUES (3, 'IN000101', 1, 'TENT01', 'Dome tent', 1, 800, 920, 1, 120, 'each'), (3, 'IN000101', 2, 'BAG01', 'Sleeping bag', 1, 200, 230, 1, 30, 'each'),
         (4, 'CN000012', 1, 'BAG01', 'Sleeping bag', 1, 200, 230, 1, 30, 'each'), (3, 'IN000103', 1, 'BAG01', 'Sleeping bag', 7, 150, 172.5, 1, 157.5, 'each');
INSERT INTO InventoryCategory (ICCode, ICDesc) VALUES ('CAMP', 'Camping'), ('COOK', 'Cooking');
INSERT INTO Inventory (ItemCode, Description, Category, Barcode, UnitSize, DiscountType, LinkWeb, Nettmass, SalesTaxType, Blocked, UpdatedOn)
  VALUES ('TENT01', 'Dome tent', 'CAMP', '6001234000011', 'each', 1, 1, 4.2, 1, 0, NOW()), ('BAG01', 'Sleeping bag', 'CAMP', '6001234000028', 'each', 0, 1, 1.5, 1, 0, NOW()),
         ('STOVE1', 'Gas stove', 'COOK', '6001234000035', 'each', 1, 0, 2, 1, 0, NOW()), ('LAMP01', 'Camp lamp', 'CAMP', '6001234000042', 'each', 1, 1, 0.4, 1, 1, NOW());
INSERT INTO MultiStore (StoreCode, Description, DefaultStore) VALUES ('001', 'Main store', 1), ('002', 'Branch', 0);
INSERT INTO MultiStoreTrn (StoreCode, ItemCode, OpeningQty, QtyBuyThis01, QtySellThis01, QtySellThis02, AmtSellThis02, CostThis13, LastPurchAmt, SellExcl01, SellIncl01, SellExcl02, SellIncl02, SpecialPriceExcl, SpecialPriceIncl, SpecialStartDate, SpecailEndDate)
  VALUES ('001', 'TENT01', 10, 5, 3, 1, 800, 600, 620, 800, 920, 720, 828, 0, 0, NULL, NULL),
         ('002', 'TENT01', 4, 0, 0, 0, 0, 600, 620, 800, 920, 720, 828, 0, 0, NULL, NULL),
         ('001', 'BAG01', 20, 0, 2, 1, 200, 120, 125, 200, 230, 180, 207, 150, 172.5, CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 10 DAY),
         ('001', 'STOVE1', 6, 0, 0, 0, 0, 300, 310, 450, 517.5, 400, 460, 0, 0, NULL, NULL),
         ('001', 'LAMP01', 3, 0, 0, 0, 0, 80, 85, 120, 138, 100, 115, 0, 0, NULL, NULL);
