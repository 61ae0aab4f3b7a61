-- The ERP database that the SQL Server stand-in serves, in PostgreSQL's dialect: the maker's tables,
-- views and procedures that this project's SQL and the ERP stand-ins (stubs/Erp) use.
-- The tables and columns that the project's own code creates (FixTables, bistbaftClass, the ALTERs
-- in WebShopDAL) are left out: that code creates them.

CREATE TABLE VersionConfig (
  VersionId int,
  BatchID int
);
INSERT INTO VersionConfig (VersionId, BatchID) VALUES (1, 40107);

CREATE TABLE tblKala (
  GKalaID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  KalaNo varchar(50),
  KalaName varchar(250),
  KalaDesc2 varchar(1000),
  FaniNo varchar(50),
  MojodiCtrl int DEFAULT 0,
  SCALE int DEFAULT 0,
  InvKalaTypeID int DEFAULT 0,
  KalaGroup int DEFAULT 0,
  HaveWarranty boolean DEFAULT false,
  HaveDaghi boolean DEFAULT false,
  WarrantyMonth int DEFAULT 0,
  SerialForce boolean DEFAULT false,
  SerialPazir boolean DEFAULT false,
  SaleInternet boolean DEFAULT false,
  SaleInTablet boolean DEFAULT false,
  TabletOrder int DEFAULT 0,
  Active boolean DEFAULT true,
  Effective boolean DEFAULT false,
  Maliat boolean DEFAULT false
);

-- The ERP's users, and the global accounts of each fiscal year.
CREATE TABLE tblUser (
  GUserID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  UserCode varchar(50) NOT NULL UNIQUE,
  UserName varchar(100)
);
INSERT INTO tblUser (GUserID, UserCode, UserName) VALUES ('2f1c8a52-7d0e-4a39-9a57-1b1f0c6e0001', 'admin', 'مدیر سیستم');

CREATE TABLE tblGlobalValue (
  FinancialYear int PRIMARY KEY,
  GMDaryaftAccCodeID uuid,
  GMPorsantAccCodeID uuid,
  GMSaleAccCodeID uuid
);

-- Accounting: the digits of each level of the account codes, vouchers, detail groups and their
-- sub-detail accounts.
CREATE TABLE tblCoding (
  LenKol int NOT NULL,
  LenMoein int NOT NULL,
  LenTafsili int NOT NULL
);
INSERT INTO tblCoding VALUES (2, 2, 4);

CREATE TABLE tblSanad (
  GSanadID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  SanadNo int NOT NULL,
  SanadDate varchar(10),
  FinancialYear int NOT NULL,
  Description varchar(500)
);

CREATE TABLE tblDetailGroup (
  GDetailID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  DetailNo varchar(20) NOT NULL,
  DetailName varchar(250)
);

CREATE TABLE tblSubDetail (
  GSubDetailID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GDetailID uuid NOT NULL REFERENCES tblDetailGroup,
  SubDetailNo varchar(50) NOT NULL,
  SubDetailName varchar(250),
  CreatedBy uuid
);

CREATE TABLE tblCustomer (
  GCustomerID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GSubDetailID uuid,
  GDetailID uuid,
  CustNo varchar(50),
  CustName varchar(250),
  CompanyName varchar(250),
  CustTypeCode int DEFAULT 2,
  NationalID varchar(50),
  Phone varchar(50),
  Mobile varchar(50),
  Email varchar(250),
  Address varchar(1000),
  PostCode varchar(50),
  CustDesc varchar(500),
  RegisterDate timestamp(3),
  CreatedBy uuid
);

CREATE TABLE tblCustomerGroupMember (
  GCustomerID uuid NOT NULL REFERENCES tblCustomer,
  GCustGroupID uuid NOT NULL
);

-- Stock documents' lines: what came into (Varede) and went out of (Sadere) a warehouse.
CREATE TABLE SanadKala (
  GSanadKalaID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GKalaID uuid NOT NULL,
  GInvID uuid NOT NULL,
  FinancialYear int NOT NULL,
  SanadDate varchar(10),
  Varede numeric(18,3) NOT NULL DEFAULT 0,
  Sadere numeric(18,3) NOT NULL DEFAULT 0
);
CREATE VIEW View_SanadKala AS SELECT * FROM SanadKala;

-- Sale branches.
CREATE TABLE tblBranches (
  GBranchId uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  BranchCode varchar(20) NOT NULL,
  BranchName varchar(250)
);

-- Additions and deductions of sale documents: CalcKindCode 1 a percentage, 2 an amount;
-- ElementKindCode 1 a deduction (discount), 2 an addition.
CREATE TABLE tblSaleElement (
  GSaleElementID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  ElementName varchar(100) NOT NULL,
  CalcKindCode int NOT NULL,
  ElementKindCode int NOT NULL,
  Active int NOT NULL DEFAULT 1
);

-- Price statements of a branch; a discount statement holds percentages in Price.
CREATE TABLE StatementPrice (
  GStatementPriceID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  StatementPriceNo varchar(20) NOT NULL,
  GBranchID uuid NOT NULL,
  StartDate varchar(10) NOT NULL,
  IsDiscount boolean NOT NULL DEFAULT false
);
CREATE TABLE StatementPriceDetail (
  GStatementPriceDetailID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GStatementPriceID uuid NOT NULL REFERENCES StatementPrice,
  GKalaID uuid NOT NULL REFERENCES tblKala,
  Price numeric(18,2) NOT NULL
);
CREATE VIEW View_StatementPrice AS
  SELECT d.GKalaID, s.GBranchID, s.StatementPriceNo, s.StartDate, d.Price
  FROM StatementPrice s JOIN StatementPriceDetail d ON d.GStatementPriceID = s.GStatementPriceID
  WHERE NOT s.IsDiscount;
CREATE VIEW View_StatementDiscount AS
  SELECT d.GKalaID, s.GBranchID, s.StatementPriceNo, s.StartDate, d.Price
  FROM StatementPrice s JOIN StatementPriceDetail d ON d.GStatementPriceID = s.GStatementPriceID
  WHERE s.IsDiscount;

-- Items and services in one list.
CREATE VIEW View_KalaService AS SELECT GKalaID, KalaNo, KalaName FROM tblKala;

-- Warehouses.
CREATE TABLE tblInv (
  GInvID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  InvNo varchar(20) NOT NULL,
  InvName varchar(250)
);
