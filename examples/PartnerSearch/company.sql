DELETE FROM HistoryLines;
DELETE FROM HistoryHeader;
DELETE FROM CustomerMaster;
INSERT INTO CustomerMaster (CustomerCode, CustomerDesc, PostAddress01, Telephone, Balance, Blocked) VALUES
  ('ACK001', 'Acker Bakery', '12 Mill Road', '021 555 0101', 1520.50, 0),
  ('BLU001', 'Blue Crane Traders', '4 Harbour Street', '021 555 0102', 310.00, 0),
  ('CAP001', 'Cape Hardware', '88 Long Street', '021 555 0103', 0, 0),
  ('CAP002', 'Cape Point Tours', 'PO Box 17', '021 555 0104', 75.25, 1),
  ('DUN001', 'Dune Surf Shop', '3 Beach Front', '021 555 0105', 980.00, 0),
  ('ELA001', 'Eland Printing', '19 Church Street', '021 555 0106', 12.00, 0);
INSERT INTO HistoryHeader (DocumentType, DocumentNumber, UserId, CustomerCode, DocumentDate, OrderNumber, FCurrTotal, FCurrTotalTax) VALUES
  (203, 'REC001', 0, 'ACK001', '2024-01-31', 'Monthly bread', 400.00, 60.00),
  (203, 'REC002', 0, 'CAP001', '2024-02-29', 'Tool hire', 1200.00, 180.00),
  (203, 'REC003', 0, 'ACK001', '2024-03-31', 'Flour', 250.00, 37.50);
INSERT INTO HistoryLines (DocumentType, DocumentNumber, UserId, LineNumber, ItemCode, SearchType, Description, Qty, InclusivePrice) VALUES
  (203, 'REC001', 0, 1, 'BREAD', 4, 'White bread', 100, 4.60),
  (203, 'REC002', 0, 1, 'DRILL', 4, 'Drill hire', 1, 1380.00),
  (203, 'REC003', 0, 1, 'FLOUR', 4, 'Cake flour', 10, 28.75);
