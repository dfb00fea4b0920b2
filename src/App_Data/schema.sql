-- Tables the E-Journal pages read, with just the columns their SQL names.
CREATE TABLE IF NOT EXISTS productlevel (
  ProductLevelID INT NOT NULL PRIMARY KEY,
  ProductLevelName VARCHAR(100),
  IsShop TINYINT NOT NULL DEFAULT 0,
  Deleted TINYINT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS eprintreceipttransactiondetail (
  TransactionID INT NOT NULL,
  ComputerID INT NOT NULL,
  ShopID INT,
  SaleDate DATETIME,
  ReceiptNumber VARCHAR(50),
  TotalItem DECIMAL(18,4) NOT NULL DEFAULT 0,
  TotalPrice DECIMAL(18,4) NOT NULL DEFAULT 0,
  TotalDiscount DECIMAL(18,4) NOT NULL DEFAULT 0,
  TransactionVAT DECIMAL(18,4) NOT NULL DEFAULT 0,
  TransactionExcludeVAT DECIMAL(18,4) NOT NULL DEFAULT 0,
  ServiceCharge DECIMAL(18,4) NOT NULL DEFAULT 0,
  ServiceChargeVAT DECIMAL(18,4) NOT NULL DEFAULT 0,
  GrandTotalPrice DECIMAL(18,4) NOT NULL DEFAULT 0,
  NoOfReprintBill INT NOT NULL DEFAULT 0,
  IsCancelForCreateFullTax TINYINT NOT NULL DEFAULT 0,
  IsVoidReceipt TINYINT NOT NULL DEFAULT 0,
  PRIMARY KEY (TransactionID, ComputerID)
);

CREATE TABLE IF NOT EXISTS orderfulltaxinvoicelink (
  TransactionID INT NOT NULL,
  ComputerID INT NOT NULL,
  FullTaxNo VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS eprintreceiptdetailfonttype (
  TransactionID INT NOT NULL,
  ComputerID INT NOT NULL,
  PrintReceiptType INT NOT NULL,
  PrintNo INT NOT NULL,
  LineNo INT NOT NULL,
  LineText VARCHAR(255)
);
