-- Stand-in for the shop's MySQL intermediate database ("vaset", MariaDB here): the tables the shop
-- writes its documents into and PhpMyAdminDAL reads and marks (FormSyncGeneral). A row is pending
-- while its status column is NULL. Key Guids are text, as the shop writes them; Factor refers to
-- its pre-invoice and receipt by their row numbers (PreFactorMasterID, DaryaftID). Column shapes
-- follow src/FixTable.cs; TahvilDate and GTorrevanID of Factor are the ones PhpMyAdminDAL adds.
-- Loaded by stubs/start.sh when it creates the database.

CREATE TABLE PreFactorMasterVaset (
  PreFactorMasterID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PreFactorNo varchar(50) NOT NULL,
  PreFactorDate varchar(50) NOT NULL,
  AccYear bigint NULL,
  CreatedDate datetime NULL,
  OkDate varchar(10) NULL,
  Descriptions varchar(500) NULL,
  GPreFactorMasterID varchar(50) NULL,
  AtfNo varchar(50) NULL,
  GBranchID varchar(50) NOT NULL,
  GCustomerID varchar(50) NOT NULL,
  PreFactorDescript1 varchar(1000) NULL,
  PreFactorDescript2 varchar(1000) NULL,
  PreFactorDescript3 varchar(1000) NULL,
  PreFactorDescript4 varchar(1000) NULL,
  PreFactorDescript5 varchar(1000) NULL,
  PreFactorStatusCode bigint NULL,
  PreFactorStatusDesc varchar(500) NULL,
  CustNo varchar(50) NOT NULL,
  CustName varchar(50) NOT NULL,
  CustMobile varchar(50) NOT NULL,
  CustAddress varchar(1000) NOT NULL,
  OtherCost double NULL,
  Discount double NULL
) CHARACTER SET utf8mb4;

CREATE TABLE PreFactorDetailVaset (
  PreFactorDetailID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  KalaNo varchar(50) NULL,
  FaniNo varchar(50) NULL,
  Quantity double NULL,
  UnitPrice double NULL,
  OtherCost double NULL,
  Discount double NULL,
  GPreFactorDetailID varchar(50) NULL,
  GPreFactorMasterID varchar(50) NULL,
  Descript varchar(200) NULL,
  SefareshNo varchar(50) NULL,
  RadyabiNo varchar(50) NULL,
  AwardKalaNo varchar(50) NULL,
  AwardFaniNo varchar(50) NULL,
  AwardAmount double NULL,
  PreFactorDetailStatusCode bigint NULL,
  PreFactorDetailStatusDesc bigint NULL
) CHARACTER SET utf8mb4;

CREATE TABLE DaryaftVaset (
  DaryaftID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RegDate datetime NULL,
  DaryaftNo varchar(50) NULL,
  DaryaftDate varchar(10) NULL,
  TotPrice double NULL,
  CashPrice double NULL,
  Description varchar(500) NULL,
  FishPrice double NULL,
  FishNo varchar(100) NULL,
  DaryaftKind varchar(10) NULL,
  FinancialYear bigint NULL,
  AtfNo varchar(10) NOT NULL,
  GDaryaftID varchar(50) NULL,
  GCashID varchar(50) NOT NULL,
  GBankId varchar(50) NOT NULL,
  CustNo varchar(50) NOT NULL,
  CustName varchar(50) NOT NULL,
  CustMobile varchar(50) NOT NULL,
  CustAddress varchar(1000) NOT NULL,
  GPreFactorMasterID varchar(50) NULL,
  DaryaftStatusCode varchar(10) NULL
) CHARACTER SET utf8mb4;

CREATE TABLE Factor (
  FactorID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GFactorID varchar(50) NULL,
  GPreFactorMasterID varchar(50) NULL,
  GDaryaftVasetID varchar(50) NULL,
  CreateAt datetime NULL,
  OrderId varchar(50) NULL,
  Status varchar(50) NULL,
  Description varchar(1000) NULL,
  TahvilDate varchar(10) NULL,
  GTorrevanID varchar(50) NULL
) CHARACTER SET utf8mb4;

CREATE TABLE TransferVaset (
  TransferID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GTransferID varchar(50) NULL,
  GFromInvID varchar(50) NULL,
  GToInvID varchar(50) NULL,
  TahvilDate varchar(10) NULL,
  TahvilTime varchar(20) NULL,
  TahvilDesc varchar(500) NULL,
  AtfNo varchar(10) NULL,
  FinancialYear bigint NULL,
  FinalStatusCode bigint NULL,
  CreatedDate varchar(15) NULL,
  RegDate varchar(15) NOT NULL,
  Description varchar(50) NULL,
  TransferDate varchar(15) NOT NULL,
  TransferNo varchar(10) NOT NULL
) CHARACTER SET utf8mb4;

CREATE TABLE TransferItemsVaset (
  TransferItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GTransferItemID varchar(50) NULL,
  GTransferID varchar(50) NULL,
  CreateAt datetime NULL,
  SefareshNo varchar(50) NULL,
  KalaNo varchar(50) NULL,
  FaniNo varchar(50) NULL,
  RadyabiNo varchar(50) NULL,
  Quantity double NULL,
  TransferItemsDesc varchar(500) NULL
) CHARACTER SET utf8mb4;

-- Stock receipts, in the transfers' shape: GFromAccID holds the supplier's code, GToInvID the
-- warehouse received into.
CREATE TABLE ResidAnbar (
  TransferID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GTransferID varchar(50) NULL,
  GFromAccID varchar(50) NULL,
  GToInvID varchar(50) NULL,
  TahvilDate varchar(10) NULL,
  TahvilTime varchar(20) NULL,
  TahvilDesc varchar(500) NULL,
  AtfNo varchar(10) NULL,
  FinancialYear bigint NULL,
  FinalStatusCode bigint NULL,
  CreatedDate varchar(15) NULL,
  RegDate varchar(15) NOT NULL,
  Description varchar(50) NULL,
  TransferDate varchar(15) NOT NULL,
  TransferNo varchar(10) NOT NULL
) CHARACTER SET utf8mb4;

CREATE TABLE RedisAnbarItems (
  TransferItemID bigint NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GTransferItemID varchar(50) NULL,
  GTransferID varchar(50) NULL,
  CreateAt datetime NULL,
  SefareshNo varchar(50) NULL,
  KalaNo varchar(50) NULL,
  FaniNo varchar(50) NULL,
  RadyabiNo varchar(50) NULL,
  Quantity double NULL,
  TransferItemsDesc varchar(500) NULL
) CHARACTER SET utf8mb4;
