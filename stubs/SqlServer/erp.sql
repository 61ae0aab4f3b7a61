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
  Description varchar(500),
  SanadStatus int NOT NULL DEFAULT 0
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
  Active int NOT NULL DEFAULT 1,
  SaleElementsID serial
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

-- Sales documents (WooCommerce order import and the other order screens): sale requests and sale
-- invoices with their lines and the lines' additions/deductions, the invoices' instalments, and the
-- customer groups.
CREATE TABLE tblCustomerGroup (
  GCustomerGroupID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GroupName varchar(100) NOT NULL
);

CREATE TABLE tblSaleRequestMaster (
  GSaleRequestMasterID uuid PRIMARY KEY,
  SaleRequestNo varchar(20) NOT NULL,
  SaleRequestDate varchar(10),
  TahvilDate varchar(10),
  AccYear int NOT NULL,
  GBranchID uuid,
  GCustomerID uuid,
  GVisitorID uuid,
  SaleRequestTypeCode int,
  SaleRequestStatusCode int,
  ReceiptTypeCode int,
  TypeSaleCode int,
  TransferLocationCode int,
  CreditDuration int,
  AtfNo varchar(50),
  RequestNumber varchar(50),
  IsPersonal boolean DEFAULT false,
  Descriptions varchar(500),
  SaleRequestDescript1 varchar(500),
  GCreatedBy uuid,
  CreatedDate varchar(10)
);
CREATE TABLE tblSaleRequestDetail (
  GSaleRequestDetailID uuid PRIMARY KEY,
  GSaleRequestMasterID uuid NOT NULL REFERENCES tblSaleRequestMaster,
  RowId int NOT NULL,
  GKalaID uuid NOT NULL,
  Quantity numeric(18,3) NOT NULL,
  UnitPrice numeric(18,4) NOT NULL,
  Discount numeric(18,2) NOT NULL DEFAULT 0,
  Descript varchar(500),
  SaleRequestDetailStatusCode int
);
-- ListKind 3: additions (tax and the like), 4: deductions (discounts).
CREATE TABLE tblSaleRequestDetailElement (
  GSaleRequestDetailElementID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GSaleRequestDetailID uuid NOT NULL REFERENCES tblSaleRequestDetail,
  ListKind int NOT NULL,
  GElementID uuid,
  CalcKindCode int,
  ElementPercent numeric(18,4),
  ElementPrice numeric(18,2) NOT NULL
);

CREATE TABLE tblSaleFactorMaster (
  GSaleFactorMasterID uuid PRIMARY KEY,
  GMabnaOperID uuid,
  SaleFactorNo varchar(20) NOT NULL,
  SaleFactorDate varchar(10),
  SaleFactorTime varchar(10),
  AccYear int NOT NULL,
  GBranchID uuid,
  GCustomerID uuid,
  GSubDetailID uuid,
  GInvID uuid,
  GReceiptTypeID uuid,
  GMDaryaftAccID uuid,
  GMPorsantAccID uuid,
  SaleFactorStatusCode int,
  MabnaKind int,
  TypeSaleCode int,
  TransferLocationCode int,
  SendWaysCode int,
  CreditDuration int,
  AtfNo varchar(50),
  SaleFactorDesc varchar(500),
  SaleFactorDescript1 varchar(500),
  TotPrice numeric(18,2),
  SumTotalPrice numeric(18,2),
  Kosor numeric(18,2),
  GSanadID uuid,
  GCreatedBy uuid,
  CreatedDate varchar(10)
);
CREATE TABLE tblSaleFactorDetail (
  GSaleFactorDetailID uuid PRIMARY KEY,
  GSaleFactorMasterID uuid NOT NULL REFERENCES tblSaleFactorMaster,
  RowId int NOT NULL,
  GKalaID uuid NOT NULL,
  GInvID uuid,
  Quantity numeric(18,3) NOT NULL,
  UnitPrice numeric(18,4) NOT NULL,
  Discount numeric(18,2) NOT NULL DEFAULT 0,
  OtherCost numeric(18,2) NOT NULL DEFAULT 0,
  Discount_Koli numeric(18,2) NOT NULL DEFAULT 0,
  OtherCost_Koli numeric(18,2) NOT NULL DEFAULT 0,
  Descript varchar(500)
);
CREATE TABLE tblSaleFactorDetailElement (
  GSaleFactorDetailElementID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GSaleFactorDetailID uuid NOT NULL REFERENCES tblSaleFactorDetail,
  ListKind int NOT NULL,
  GElementID uuid,
  CalcKindCode int,
  ElementPercent numeric(18,4),
  ElementPrice numeric(18,2) NOT NULL
);
-- Elements of a whole sale invoice (the WebZi order's coupon...).
CREATE TABLE tblSaleFactorElement (
  GSaleFactorElementID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GSaleFactorMasterID uuid NOT NULL REFERENCES tblSaleFactorMaster,
  GSaleElementID uuid,
  ElementName varchar(100),
  ElementPercent numeric(18,4),
  ElementPrice numeric(18,2) NOT NULL
);
CREATE TABLE tblSaleFactorGhest (
  GSaleFactorGhestID uuid PRIMARY KEY,
  GSaleFactorMasterID uuid NOT NULL REFERENCES tblSaleFactorMaster,
  GhestNo int NOT NULL,
  ShGhestDate varchar(10),
  GhestPrice numeric(18,2) NOT NULL,
  GDaryaftID uuid,
  GAccID uuid,
  GSubDetailID uuid,
  GSubDetailID5 uuid,
  GSubDetailID6 uuid
);

-- Accounting: the chart of accounts, the detail groups an account takes at each detail level
-- (4, 5, 6), vouchers' rows (PriceKind 1 debit, 2 credit), the numbering of the forms, and receipts.
CREATE TABLE tblAccCoding (
  GAccID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  AccCode varchar(20) NOT NULL,
  AccName varchar(250)
);
CREATE TABLE tblAccDetailLevel (
  GAccID uuid NOT NULL REFERENCES tblAccCoding,
  GDetailID uuid NOT NULL REFERENCES tblDetailGroup,
  LevelNo int NOT NULL
);
CREATE TABLE tblSanadrad (
  SanadradId serial PRIMARY KEY,
  GSanadID uuid NOT NULL REFERENCES tblSanad,
  GAccID uuid,
  GSubDetailID uuid,
  GSubDetailID5 uuid,
  GSubDetailID6 uuid,
  PriceKind int NOT NULL,
  Debit numeric(18,2) NOT NULL DEFAULT 0,
  Credit numeric(18,2) NOT NULL DEFAULT 0,
  Description varchar(500)
);
CREATE TABLE tblForms (
  FormsID int PRIMARY KEY,
  FormName varchar(100),
  FirstNo varchar(20)
);
CREATE TABLE tblDaryaft (
  GDaryaftID uuid PRIMARY KEY,
  DaryaftNo varchar(20) NOT NULL,
  DaryaftDate varchar(10),
  FinancialYear int NOT NULL,
  DaryaftKind varchar(10),
  FishNo varchar(50),
  OtherGAccID uuid,
  OtherGTafzilID uuid,
  CashPrice numeric(18,2) NOT NULL DEFAULT 0,
  FishPrice numeric(18,2) NOT NULL DEFAULT 0,
  OtherPrice numeric(18,2) NOT NULL DEFAULT 0,
  TotalPrice numeric(18,2) NOT NULL DEFAULT 0,
  AtfNo varchar(50),
  Description varchar(500),
  RegDate varchar(10),
  CreatedBy uuid
);
CREATE TABLE tblDaryaftDetail (
  GDaryaftDetailID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GDaryaftID uuid NOT NULL REFERENCES tblDaryaft,
  GAccID uuid,
  GTafzilID uuid,
  GTafzilID5 uuid,
  GTafzilID6 uuid,
  Price numeric(18,2) NOT NULL,
  pDescription varchar(500)
);

-- Elements of a whole sale request (the overall discount...): the Parsictel order import.
CREATE TABLE tblSaleRequestElement (
  GSaleRequestElementID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GSaleRequestMasterID uuid NOT NULL REFERENCES tblSaleRequestMaster,
  GSaleElementID uuid,
  ElementName varchar(100),
  ElementPercent numeric(18,4),
  ElementPrice numeric(18,2) NOT NULL
);

-- WebZi order import: the stock check reads a stock line's operation date (OperDate) from the view.
CREATE OR REPLACE VIEW View_SanadKala AS
  SELECT GSanadKalaID, GKalaID, GInvID, FinancialYear, SanadDate, Varede, Sadere, SanadDate AS OperDate FROM SanadKala;

-- General sync from the shop's intermediate database (FormSyncGeneral): the services, pre-invoices
-- with their lines and the lines' additions (ListKind 3) and deductions (4), the contacts, stock
-- receipts and warehouse transfers with their lines; the pre-invoice an invoice was made from
-- (GMabnaOperID), and the invoices under the name the count report reads.
CREATE TABLE tblServiceInfo (
  GServiceID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  ServiceCode varchar(50) NOT NULL,
  ServiceName varchar(250)
);
CREATE TABLE PreFactorMaster (
  GPreFactorMasterID uuid PRIMARY KEY,
  PreFactorNo varchar(20) NOT NULL,
  PreFactorDate varchar(10),
  AccYear int NOT NULL,
  GBranchID uuid,
  GCustomerID uuid,
  GSubDetailID4 uuid,
  GInvID uuid,
  PreFactorStatusCode int NOT NULL,
  AtfNo varchar(50),
  RequestMan varchar(250),
  Mabna int,
  Descriptions varchar(500),
  GCreatedBy uuid,
  CreatedDate varchar(10),
  CreatedTime varchar(8)
);
CREATE TABLE PreFactorDetail (
  GPreFactorDetailID uuid PRIMARY KEY,
  GPreFactorMasterID uuid NOT NULL REFERENCES PreFactorMaster,
  RowId int NOT NULL,
  GKalaID uuid NOT NULL,
  GInvID uuid,
  Quantity numeric(18,3) NOT NULL,
  UnitPrice numeric(18,4) NOT NULL,
  Discount numeric(18,2) NOT NULL DEFAULT 0,
  OtherCost numeric(18,2) NOT NULL DEFAULT 0,
  Descript varchar(500)
);
CREATE TABLE PreFactorDetailElement (
  GPreFactorDetailElementID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GPreFactorDetailID uuid NOT NULL REFERENCES PreFactorDetail,
  ListKind int NOT NULL,
  GElementID uuid,
  CalcKindCode int,
  ElementPercent numeric(18,4),
  ElementPrice numeric(18,2) NOT NULL
);
CREATE TABLE tblContacts (
  GContactsID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GCustomerID uuid,
  ContactsNo varchar(50),
  ContactsName varchar(250),
  Address varchar(1000),
  Phone varchar(50),
  Mobile varchar(50)
);
CREATE TABLE tblReceiptStock (
  GReceiptStockID uuid PRIMARY KEY,
  ReceiptStockNo varchar(20) NOT NULL,
  ReceiptStockDate varchar(10),
  ReceiptStockTime varchar(20),
  FinancialYear int NOT NULL,
  GInvID uuid NOT NULL,
  GCustID uuid,
  ReciveKindCode int,
  FinalStatusCode int,
  AtfNo varchar(50),
  ReceiptStockDesc varchar(500),
  IsLegal boolean DEFAULT false,
  MashmolKindCode int,
  GCreatedBy uuid,
  CreatedDate varchar(10)
);
CREATE TABLE tblReceiptStockItem (
  GReceiptStockItemID uuid PRIMARY KEY,
  GReceiptStockID uuid NOT NULL REFERENCES tblReceiptStock,
  GKalaID uuid NOT NULL,
  GInvID uuid,
  Quantityv1 numeric(18,3) NOT NULL,
  UnitPrice numeric(18,4) NOT NULL DEFAULT 0,
  DiscountPrice numeric(18,2) NOT NULL DEFAULT 0,
  OtherCost numeric(18,2) NOT NULL DEFAULT 0,
  FaniNo varchar(50),
  Descript varchar(500)
);
CREATE TABLE tblTransfer (
  GTransferID uuid PRIMARY KEY,
  TransferNo varchar(20) NOT NULL,
  TransferDate varchar(10),
  FinancialYear int NOT NULL,
  GFromInvID uuid NOT NULL,
  GToInvID uuid NOT NULL,
  AtfNo varchar(50),
  TahvilDate varchar(10),
  TahvilTime varchar(20),
  TahvilDesc varchar(500),
  FinalStatusCode int,
  Description varchar(500),
  RegDate varchar(10),
  GCreatedBy uuid,
  CreatedDate varchar(10)
);
CREATE TABLE tblTransferItems (
  GTransferItemsID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GTransferID uuid NOT NULL REFERENCES tblTransfer,
  GKalaID uuid NOT NULL,
  FaniNo varchar(50),
  QualityCode int,
  Quantityv1 numeric(18,3) NOT NULL,
  UnitPrice numeric(18,4) NOT NULL DEFAULT 0
);
CREATE VIEW SaleFactorMaster AS SELECT * FROM tblSaleFactorMaster;

-- 20Baft order import: a pre-invoice's whole-document additions (shipping and the like).
CREATE TABLE PreFactorElement (
  GPreFactorElementID uuid PRIMARY KEY DEFAULT gen_random_uuid(),
  GPreFactorMasterID uuid NOT NULL REFERENCES PreFactorMaster,
  GSaleElementID uuid,
  ElementPrice numeric(18,2) NOT NULL
);
