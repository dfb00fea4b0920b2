-- Test data: four shops of which only id 2 is listed, and receipt 10/5 with two prints whose lines
-- are stored out of line order, and receipt 11/5 cancelled for full tax invoice FT0000456.
DELETE FROM productlevel;
DELETE FROM eprintreceipttransactiondetail;
DELETE FROM orderfulltaxinvoicelink;
DELETE FROM eprintreceiptdetailfonttype;
INSERT INTO productlevel VALUES (1, 'Head Office', 1, 0), (2, 'Shop Two', 1, 0), (3, 'Shop Closed', 1, 1), (4, 'Warehouse', 0, 0);
INSERT INTO eprintreceipttransactiondetail (TransactionID, ComputerID, ShopID, SaleDate, ReceiptNumber)
VALUES (10, 5, 2, '2026-12-01 10:30:00', 'R0000123');
INSERT INTO eprintreceipttransactiondetail (TransactionID, ComputerID, ShopID, SaleDate, ReceiptNumber, IsCancelForCreateFullTax)
VALUES (11, 5, 2, '2026-12-01 11:00:00', 'R0000124', 1);
INSERT INTO orderfulltaxinvoicelink VALUES (11, 5, 'FT0000456');
INSERT INTO eprintreceiptdetailfonttype VALUES
  (10, 5, 1, 0, 2, 'First print line two'), (10, 5, 1, 0, 1, 'First print line one'),
  (10, 5, 1, 1, 2, 'Reprint line two'), (10, 5, 1, 1, 1, 'Reprint line one');
