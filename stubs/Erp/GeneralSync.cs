// Stand-in for the maker's ERP libraries (Inventory, BuyAndSale, the accounting libraries, Commponet):
// what the general sync from the shop's intermediate database (FormSyncGeneral) books on the ERP
// database: items and services found by number, stock receipts and warehouse transfers, pre-invoices
// with their contacts, the sale invoices made from them, and receipts; the service pick-list and the
// key filters of the text boxes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ErpStandIn;

namespace Inventory.Entity
{
    /// <summary>An other-cost row of a stock receipt (none are used here).</summary>
    public class OtherCostStockModel { }

    /// <summary>A stock receipt into a warehouse, with its lines.</summary>
    public class ReceiptStockModel
    {
        public Guid GReceiptStockID { get; set; }
        public string ReceiptStockNo { get; set; }
        public string ReceiptStockDate { get; set; }
        public string ReceiptStockTime { get; set; }
        public int FinancialYear { get; set; }
        public Guid GInvID { get; set; }
        public Guid GCustID { get; set; }
        public string CustNo { get; set; }
        public string CustName { get; set; }
        public int ReciveKindCode { get; set; }
        public byte FinalStatusCode { get; set; }
        public string statusName { get; set; }
        public int MashmolKindCode { get; set; }
        public bool IsLegal { get; set; }
        public string AtfNo { get; set; }
        public string TahvilDahande { get; set; }
        public string TahvilGirande { get; set; }
        public string ReceiptStockDesc { get; set; }
        public string ReceiptStockDesc1 { get; set; }
        public string ReceiptStockDesc2 { get; set; }
        public string ReceiptStockDesc3 { get; set; }
        public string ReceiptStockDesc4 { get; set; }
        public string ReceiptStockDesc5 { get; set; }
        public decimal OtherCost { get; set; }
        public decimal Tax { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountPercent { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public string LastUpdatedDate { get; set; }
        public string OkDate { get; set; }
        public List<ReceiptStockItemModel> lstReceiptStockItem { get; set; } = new List<ReceiptStockItemModel>();
        public List<OtherCostStockModel> lstOtherCostStock { get; set; } = new List<OtherCostStockModel>();
    }

    public class ReceiptStockItemModel
    {
        public int ReceiptStockItemID { get; set; }
        public Guid GReceiptStockItemID { get; set; }
        public Guid GReceiptStockID { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GInvId { get; set; }
        public string KalaNo { get; set; }
        public string KalaName { get; set; }
        public string FaniNo { get; set; }
        public string Descript { get; set; }
        public string SefareshNo { get; set; }
        public string RadyabiNo { get; set; }
        public decimal Quantityv1 { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal DiscountPrice { get; set; }
        public decimal OtherCost { get; set; }
    }

    /// <summary>A transfer of items from one warehouse to another, with its lines.</summary>
    public class TransferModel
    {
        public Guid GTransferID { get; set; }
        public string TransferNo { get; set; }
        public string TransferDate { get; set; }
        public int FinancialYear { get; set; }
        public Guid GFromInvID { get; set; }
        public Guid GToInvID { get; set; }
        public bool SRFromInv { get; set; }
        public bool SRToInv { get; set; }
        public string AtfNo { get; set; }
        public string TahvilDate { get; set; }
        public string TahvilTime { get; set; }
        public string TahvilDesc { get; set; }
        public string TahvilGirande { get; set; }
        public int FinalStatusCode { get; set; }
        public string Description { get; set; }
        public string RegDate { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public string LastUpdatedDate { get; set; }
        public string OkDate { get; set; }
        public List<TransferItemsModel> lstTransferItemsM { get; set; } = new List<TransferItemsModel>();
    }

    public class TransferItemsModel
    {
        public Guid GTransferID { get; set; }
        public Guid GKalaID { get; set; }
        public string FaniNo { get; set; }
        public int QualityCode { get; set; }
        public decimal Quantityv1 { get; set; }
        public decimal UnitPrice { get; set; }
        public string RadyabiNo { get; set; }
        public string SefareshNo { get; set; }
        public string TransferItemsDesc { get; set; }
    }
}

namespace Inventory.Data
{
    using BuyAndSale.Data;
    using Inventory.Entity;

    public static class KalaDAL
    {
        /// <summary>The item whose technical number is faniNo; null when there is none.</summary>
        public static KalaModel SelectByFaniNo(string faniNo)
        {
            return Kala("SELECT TOP 1 GKalaID, KalaNo, KalaName, FaniNo FROM tblKala WHERE FaniNo = @no ORDER BY KalaNo", faniNo);
        }

        /// <summary>The service whose number is serviceNo, as an item keyed by the service's key; null when there is none.</summary>
        public static KalaModel SelectByServiceNo(string serviceNo)
        {
            return Kala("SELECT TOP 1 GServiceID AS GKalaID, ServiceCode AS KalaNo, ServiceName AS KalaName, '' AS FaniNo FROM tblServiceInfo WHERE ServiceCode = @no", serviceNo);
        }

        static KalaModel Kala(string sql, string no)
        {
            DataTable rows = ErpDb.Table(Config.sqlconstr, sql, "@no", no);
            if (rows.Rows.Count == 0) return null;
            DataRow r = rows.Rows[0];
            return new KalaModel { GKalaID = (Guid)r["GKalaID"], KalaNo = r["KalaNo"].ToString(), KalaName = r["KalaName"].ToString(), FaniNo = r["FaniNo"].ToString() };
        }
    }

    public static class ReceiptStockDAL
    {
        /// <summary>The fiscal year's next stock receipt number.</summary>
        public static string GetNextNo(int year)
        {
            return ErpDb.Scalar(Config.sqlconstr, "SELECT ISNULL(MAX(CAST(ReceiptStockNo AS int)), 0) + 1 FROM tblReceiptStock WHERE FinancialYear = @year", "@year", year).ToString();
        }
    }

    public static class TransferDAL
    {
        /// <summary>The fiscal year's next transfer number.</summary>
        public static string GetNextNo(int year)
        {
            return ErpDb.Scalar(Config.sqlconstr, "SELECT ISNULL(MAX(CAST(TransferNo AS int)), 0) + 1 FROM tblTransfer WHERE FinancialYear = @year", "@year", year).ToString();
        }
    }
}

namespace Inventory.Business
{
    using BuyAndSale.Data;
    using Inventory.Entity;

    public class ReceiptStockBLL
    {
        /// <summary>Deletes the receipt stored under receipt.GReceiptStockID, with its lines. (The user's key is accepted as the ERP's callers pass it.)</summary>
        public void Delete(ReceiptStockModel receipt, Guid guCode)
        {
            ErpDb.Exec(Config.sqlconstr, "DELETE FROM tblReceiptStockItem WHERE GReceiptStockID = @id DELETE FROM tblReceiptStock WHERE GReceiptStockID = @id", "@id", receipt.GReceiptStockID);
        }

        /// <summary>Inserts the receipt under its own key, with its lines (a line without a key gets a new one).</summary>
        public void InsertWithId(ReceiptStockModel receipt, Guid guCode)
        {
            ErpDb.Exec(Config.sqlconstr,
                "INSERT INTO tblReceiptStock (GReceiptStockID, ReceiptStockNo, ReceiptStockDate, ReceiptStockTime, FinancialYear, GInvID, GCustID, ReciveKindCode, FinalStatusCode, AtfNo, " +
                "ReceiptStockDesc, IsLegal, MashmolKindCode, GCreatedBy, CreatedDate) VALUES (@id, @no, @date, @time, @year, @inv, @cust, @kind, @status, @atf, @desc, @legal, @mashmol, @by, @created)",
                "@id", receipt.GReceiptStockID, "@no", receipt.ReceiptStockNo, "@date", receipt.ReceiptStockDate, "@time", receipt.ReceiptStockTime, "@year", receipt.FinancialYear,
                "@inv", receipt.GInvID, "@cust", receipt.GCustID, "@kind", receipt.ReciveKindCode, "@status", (int)receipt.FinalStatusCode, "@atf", receipt.AtfNo,
                "@desc", receipt.ReceiptStockDesc, "@legal", receipt.IsLegal, "@mashmol", receipt.MashmolKindCode, "@by", receipt.GCreatedBy, "@created", receipt.CreatedDate);
            foreach (ReceiptStockItemModel line in receipt.lstReceiptStockItem)
                ErpDb.Exec(Config.sqlconstr,
                    "INSERT INTO tblReceiptStockItem (GReceiptStockItemID, GReceiptStockID, GKalaID, GInvID, Quantityv1, UnitPrice, DiscountPrice, OtherCost, FaniNo, Descript) " +
                    "VALUES (@line, @id, @kala, @inv, @qty, @price, @discount, @other, @fani, @desc)",
                    "@line", line.GReceiptStockItemID == Guid.Empty ? Guid.NewGuid() : line.GReceiptStockItemID, "@id", receipt.GReceiptStockID, "@kala", line.GKalaID,
                    "@inv", line.GInvId, "@qty", line.Quantityv1, "@price", line.UnitPrice, "@discount", line.DiscountPrice, "@other", line.OtherCost,
                    "@fani", line.FaniNo, "@desc", line.Descript);
        }
    }

    public class TransferBLL
    {
        /// <summary>Deletes the transfer stored under transfer.GTransferID, with its lines. (The form's number and the user's key are accepted as the ERP's callers pass them.)</summary>
        public void Delete(TransferModel transfer, int formsID, Guid guCode)
        {
            ErpDb.Exec(Config.sqlconstr, "DELETE FROM tblTransferItems WHERE GTransferID = @id DELETE FROM tblTransfer WHERE GTransferID = @id", "@id", transfer.GTransferID);
        }

        /// <summary>Inserts the transfer under its own key, with its lines.</summary>
        public void InsertWithId(TransferModel transfer)
        {
            ErpDb.Exec(Config.sqlconstr,
                "INSERT INTO tblTransfer (GTransferID, TransferNo, TransferDate, FinancialYear, GFromInvID, GToInvID, AtfNo, TahvilDate, TahvilTime, TahvilDesc, FinalStatusCode, " +
                "Description, RegDate, GCreatedBy, CreatedDate) VALUES (@id, @no, @date, @year, @from, @to, @atf, @tahvil, @time, @tahvilDesc, @status, @desc, @reg, @by, @created)",
                "@id", transfer.GTransferID, "@no", transfer.TransferNo, "@date", transfer.TransferDate, "@year", transfer.FinancialYear, "@from", transfer.GFromInvID,
                "@to", transfer.GToInvID, "@atf", transfer.AtfNo, "@tahvil", transfer.TahvilDate, "@time", transfer.TahvilTime, "@tahvilDesc", transfer.TahvilDesc,
                "@status", transfer.FinalStatusCode, "@desc", transfer.Description, "@reg", transfer.RegDate, "@by", transfer.GCreatedBy, "@created", transfer.CreatedDate);
            foreach (TransferItemsModel line in transfer.lstTransferItemsM)
                ErpDb.Exec(Config.sqlconstr,
                    "INSERT INTO tblTransferItems (GTransferID, GKalaID, FaniNo, QualityCode, Quantityv1, UnitPrice) VALUES (@id, @kala, @fani, @quality, @qty, @price)",
                    "@id", transfer.GTransferID, "@kala", line.GKalaID, "@fani", line.FaniNo, "@quality", line.QualityCode, "@qty", line.Quantityv1, "@price", line.UnitPrice);
        }
    }
}

namespace BuyAndSale.Entity
{
    /// <summary>A pre-invoice, with its lines.</summary>
    public class PreFactorMasterModel
    {
        public int PreFactorMasterID { get; set; }
        public Guid GPreFactorMasterID { get; set; }
        public string PreFactorNo { get; set; }
        public string PreFactorDate { get; set; }
        public int AccYear { get; set; }
        public Guid GBranchID { get; set; }
        public Guid GCustomerID { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public Guid GSubDetailID4 { get; set; }
        public Guid GInvID { get; set; }
        public byte PreFactorStatusCode { get; set; }
        public string PreFactorStatusName { get; set; }
        public string AtfNo { get; set; }
        public string RequestMan { get; set; }
        public int Mabna { get; set; }
        public decimal OtherCost { get; set; }
        public decimal Discount { get; set; }
        public string Descriptions { get; set; }
        public string PreFactorDescript1 { get; set; }
        public string PreFactorDescript2 { get; set; }
        public string PreFactorDescript3 { get; set; }
        public string PreFactorDescript4 { get; set; }
        public string PreFactorDescript5 { get; set; }
        public string MaliExpireDate { get; set; }
        public string FaniExpireDate { get; set; }
        public string MainTahvilDate { get; set; }
        public string MohlatTahvilDate { get; set; }
        public string EstelamDate { get; set; }
        public string EstelamNo { get; set; }
        public Guid GCreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public string LastUpdatedDate { get; set; }
        public string OkDate { get; set; }
        public List<PreFactorDetailModel> LstPreFactorDetail { get; set; } = new List<PreFactorDetailModel>();
        public string CreatedByName { get; set; }
        public string BranchName { get; set; }
        public string InvName { get; set; }
        public string VisitorName { get; set; }
        public Guid GReceiptTypeID { get; set; }
        public int TypeSaleCode { get; set; }
        public int TransferLocationCode { get; set; }
        public int CreditDuration { get; set; }
        public bool IsPersonal { get; set; }
        public List<PreFactorToVisitorModel> LstPreFactorToVisitor { get; set; } = new List<PreFactorToVisitorModel>();
        /// <summary>Whole-document additions (shipping and the like).</summary>
        public List<PreFactorElementModel> LstPreFactorElement { get; set; } = new List<PreFactorElementModel>();
    }

    public class PreFactorDetailModel
    {
        public int PreFactorDetailID { get; set; }
        public Guid GPreFactorDetailID { get; set; }
        public Guid GPreFactorMasterID { get; set; }
        public int RowId { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GInvId { get; set; }
        public string KalaNo { get; set; }
        public string KalaName { get; set; }
        public string FaniNo { get; set; }
        public int GroupId { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Discount { get; set; }
        public decimal OtherCost { get; set; }
        public string AwardKalaNo { get; set; }
        public decimal AwardAmount { get; set; }
        public byte PreFactorDetailStatusCode { get; set; }
        public string PreFactorDetailStatusName { get; set; }
        public string Descript { get; set; }
        public string SefareshNo { get; set; }
        public string RadyabiNo { get; set; }
        public string EstelamAnswerDate { get; set; }
        public string EstelamDate { get; set; }
        public string EstelamNo { get; set; }
        public string FaniExpireDate { get; set; }
        public string MainTahvilDate { get; set; }
        public string MaliExpireDate { get; set; }
        public string ManagerDesc { get; set; }
        public Guid GAwardKalaID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GKalaSecUnitID { get; set; }
        public decimal SecUnitPrice { get; set; }
        public decimal SecUnitQuantity { get; set; }
        /// <summary>Additions (tax and the like).</summary>
        public List<PreFactorDetailElementModel> ListPreFactorElementModel3 { get; set; } = new List<PreFactorDetailElementModel>();
        /// <summary>Deductions (discounts).</summary>
        public List<PreFactorDetailElementModel> ListPreFactorElementModel4 { get; set; } = new List<PreFactorDetailElementModel>();

        /// <summary>The line's gross amount: quantity times unit price.</summary>
        public decimal QFPrice => Quantity * UnitPrice;
    }

    /// <summary>A customer's contact person.</summary>
    public class ContactsModel
    {
        public Guid GContactsID { get; set; }
        public Guid GCustomerID { get; set; }
        public string ContactsName { get; set; }
        public string Mobile { get; set; }
    }

    /// <summary>A service the ERP sells.</summary>
    public class ServiceInfoModel
    {
        public Guid GServiceID { get; set; }
        public string ServiceCode { get; set; }
        public string ServiceName { get; set; }
    }
}

namespace BuyAndSale.Data
{
    using BuyAndSale.Entity;

    public static class PreFactorMasterDAL
    {
        /// <summary>As SelectNextNo(year); the flag is accepted as the ERP's callers pass it.</summary>
        public static string SelectNextNo(int year, bool flag) => SelectNextNo(year);

        /// <summary>The fiscal year's next pre-invoice number.</summary>
        public static string SelectNextNo(int year)
        {
            return ErpDb.Scalar(Config.sqlconstr, "SELECT ISNULL(MAX(CAST(PreFactorNo AS int)), 0) + 1 FROM PreFactorMaster WHERE AccYear = @year", "@year", year).ToString();
        }

        /// <summary>The stored pre-invoice (without its lines); null when there is none.</summary>
        public static PreFactorMasterModel Select(Guid gPreFactorMasterID)
        {
            DataTable rows = ErpDb.Table(Config.sqlconstr, "SELECT * FROM PreFactorMaster WHERE GPreFactorMasterID = @id", "@id", gPreFactorMasterID);
            if (rows.Rows.Count == 0) return null;
            DataRow r = rows.Rows[0];
            return new PreFactorMasterModel
            {
                GPreFactorMasterID = gPreFactorMasterID, PreFactorNo = r["PreFactorNo"].ToString(), PreFactorDate = r["PreFactorDate"].ToString(), AccYear = Convert.ToInt32(r["AccYear"]),
                GBranchID = ErpDb.Id(r["GBranchID"]), GCustomerID = ErpDb.Id(r["GCustomerID"]), GSubDetailID4 = ErpDb.Id(r["GSubDetailID4"]), GInvID = ErpDb.Id(r["GInvID"]),
                PreFactorStatusCode = Convert.ToByte(r["PreFactorStatusCode"]), AtfNo = r["AtfNo"].ToString(), RequestMan = r["RequestMan"].ToString(),
                Descriptions = r["Descriptions"].ToString(), GCreatedBy = ErpDb.Id(r["GCreatedBy"]), CreatedDate = r["CreatedDate"].ToString()
            };
        }
    }

    public static class ContactsDAL
    {
        /// <summary>The contact with this mobile number; null when there is none.</summary>
        public static ContactsModel SelectByMobile(string mobile)
        {
            DataTable rows = ErpDb.Table(Config.sqlconstr, "SELECT TOP 1 GContactsID, GCustomerID, ContactsName, Mobile FROM tblContacts WHERE Mobile = @mobile", "@mobile", mobile);
            if (rows.Rows.Count == 0) return null;
            DataRow r = rows.Rows[0];
            return new ContactsModel { GContactsID = (Guid)r["GContactsID"], GCustomerID = ErpDb.Id(r["GCustomerID"]), ContactsName = r["ContactsName"].ToString(), Mobile = r["Mobile"].ToString() };
        }

        /// <summary>Adds a contact of the customer; returns its key. (The other arguments are accepted as the ERP's callers pass them.)</summary>
        public static Guid Insert(Guid gCustomerID, string contactsNo, string contactsName, string address, string phone, string mobile, string a, string b, string c,
            Guid d, Guid e, string f, Guid g, Guid h, int kind)
        {
            Guid id = Guid.NewGuid();
            ErpDb.Exec(Config.sqlconstr, "INSERT INTO tblContacts (GContactsID, GCustomerID, ContactsNo, ContactsName, Address, Phone, Mobile) VALUES (@id, @c, @no, @name, @address, @phone, @mobile)",
                "@id", id, "@c", gCustomerID, "@no", contactsNo, "@name", contactsName, "@address", address, "@phone", phone, "@mobile", mobile);
            return id;
        }
    }

    public static partial class SaleFactorMasterDAL
    {
        /// <summary>The sale invoice made from the document gMabnaOperID (a pre-invoice); null when there is none.</summary>
        public static SaleFactorMasterModel SelectByGMabnaOperId(Guid gMabnaOperID)
        {
            DataTable rows = ErpDb.Table(Config.sqlconstr, "SELECT TOP 1 GSaleFactorMasterID, SaleFactorNo, GSanadID FROM tblSaleFactorMaster WHERE GMabnaOperID = @id", "@id", gMabnaOperID);
            if (rows.Rows.Count == 0) return null;
            DataRow r = rows.Rows[0];
            return new SaleFactorMasterModel { GSaleFactorMasterID = (Guid)r["GSaleFactorMasterID"], SaleFactorNo = r["SaleFactorNo"].ToString(), GSanadID = ErpDb.Id(r["GSanadID"]), GMabnaOperID = gMabnaOperID };
        }
    }
}

namespace BuyAndSale.Business
{
    using BuyAndSale.Data;
    using BuyAndSale.Entity;

    public class PreFactorMasterBLL
    {
        /// <summary>
        /// Stores the pre-invoice as InsertWithId(preFactor) does, with its whole-document elements; returns
        /// its key. (The description is accepted as the ERP's callers pass it.)
        /// </summary>
        public Guid InsertWithId(PreFactorMasterModel preFactor, string description)
        {
            InsertWithId(preFactor);
            ErpDb.Exec(Config.sqlconstr, "DELETE FROM PreFactorElement WHERE GPreFactorMasterID = @id", "@id", preFactor.GPreFactorMasterID);
            foreach (PreFactorElementModel element in preFactor.LstPreFactorElement)
                ErpDb.Exec(Config.sqlconstr, "INSERT INTO PreFactorElement (GPreFactorMasterID, GSaleElementID, ElementPrice) VALUES (@id, @element, @price)",
                    "@id", preFactor.GPreFactorMasterID, "@element", element.GSaleElementID, "@price", element.ElementPrice);
            return preFactor.GPreFactorMasterID;
        }

        /// <summary>The stored pre-invoice of preFactor's key, as PreFactorMasterDAL.Select reads it. (The description is accepted as the ERP's callers pass it.)</summary>
        public PreFactorMasterModel Select(PreFactorMasterModel preFactor, string description) => PreFactorMasterDAL.Select(preFactor.GPreFactorMasterID);

        /// <summary>
        /// Stores the pre-invoice under its own key with its lines and their elements, replacing what
        /// was stored under it before; a pre-invoice without a status is stored as waiting.
        /// </summary>
        public void InsertWithId(PreFactorMasterModel preFactor)
        {
            ErpDb.Exec(Config.sqlconstr,
                "DELETE FROM PreFactorDetailElement WHERE GPreFactorDetailID IN (SELECT GPreFactorDetailID FROM PreFactorDetail WHERE GPreFactorMasterID = @id) " +
                "DELETE FROM PreFactorDetail WHERE GPreFactorMasterID = @id DELETE FROM PreFactorMaster WHERE GPreFactorMasterID = @id", "@id", preFactor.GPreFactorMasterID);
            ErpDb.Exec(Config.sqlconstr,
                "INSERT INTO PreFactorMaster (GPreFactorMasterID, PreFactorNo, PreFactorDate, AccYear, GBranchID, GCustomerID, GSubDetailID4, GInvID, PreFactorStatusCode, AtfNo, " +
                "RequestMan, Mabna, Descriptions, GCreatedBy, CreatedDate, CreatedTime) VALUES (@id, @no, @date, @year, @branch, @customer, @sub, @inv, @status, @atf, @request, @mabna, @desc, @by, @created, @time)",
                "@id", preFactor.GPreFactorMasterID, "@no", preFactor.PreFactorNo, "@date", preFactor.PreFactorDate, "@year", preFactor.AccYear, "@branch", preFactor.GBranchID,
                "@customer", preFactor.GCustomerID, "@sub", preFactor.GSubDetailID4, "@inv", preFactor.GInvID,
                "@status", preFactor.PreFactorStatusCode == 0 ? (int)DocumentStatus.Waiting : preFactor.PreFactorStatusCode, "@atf", preFactor.AtfNo,
                "@request", preFactor.RequestMan, "@mabna", preFactor.Mabna, "@desc", preFactor.Descriptions, "@by", preFactor.GCreatedBy, "@created", preFactor.CreatedDate,
                "@time", preFactor.CreatedTime);
            foreach (PreFactorDetailModel line in preFactor.LstPreFactorDetail)
            {
                Guid lineId = line.GPreFactorDetailID == Guid.Empty ? Guid.NewGuid() : line.GPreFactorDetailID;
                ErpDb.Exec(Config.sqlconstr,
                    "INSERT INTO PreFactorDetail (GPreFactorDetailID, GPreFactorMasterID, RowId, GKalaID, GInvID, Quantity, UnitPrice, Discount, OtherCost, Descript) " +
                    "VALUES (@line, @id, @row, @kala, @inv, @qty, @price, @discount, @other, @desc)",
                    "@line", lineId, "@id", preFactor.GPreFactorMasterID, "@row", line.RowId, "@kala", line.GKalaID, "@inv", line.GInvId, "@qty", line.Quantity,
                    "@price", line.UnitPrice, "@discount", line.Discount, "@other", line.OtherCost, "@desc", line.Descript);
                SaleLines.InsertElements("PreFactorDetailElement", "GPreFactorDetailID", lineId, line.ListPreFactorElementModel3, line.ListPreFactorElementModel4);
            }
        }
    }

    public partial class SaleFactorMasterBLL
    {
        /// <summary>Deletes the invoice with its lines, instalments and voucher. (The user's key is accepted as the ERP's callers pass it.)</summary>
        public void Delete(SaleFactorMasterModel factor, Guid guCode)
        {
            ErpDb.Exec(Config.sqlconstr,
                "DELETE FROM tblSaleFactorDetailElement WHERE GSaleFactorDetailID IN (SELECT GSaleFactorDetailID FROM tblSaleFactorDetail WHERE GSaleFactorMasterID = @id) " +
                "DELETE FROM tblSaleFactorDetail WHERE GSaleFactorMasterID = @id DELETE FROM tblSaleFactorGhest WHERE GSaleFactorMasterID = @id " +
                "DELETE FROM tblSanadrad WHERE GSanadID = @sanad DELETE FROM tblSaleFactorMaster WHERE GSaleFactorMasterID = @id DELETE FROM tblSanad WHERE GSanadID = @sanad",
                "@id", factor.GSaleFactorMasterID, "@sanad", factor.GSanadID);
        }

        /// <summary>
        /// Makes a sale invoice, dated tahvilDate, from the stored pre-invoice and its lines (sold from
        /// warehouse gInvID, owed on the receivable account gMDaryaftAccID), and posts its voucher. With
        /// pishDaryaft the receipt gDaryaftID is its prepayment: one instalment settled by that receipt.
        /// (The sales account is the fiscal year's; the other key is accepted as the ERP's callers pass it.)
        /// </summary>
        public SaleFactorMasterModel CreateFactorFromPreFactor(Guid gPreFactorMasterID, Guid gDaryaftID, string tahvilDate, Guid guCode, Guid gInvID,
            Guid gMDaryaftAccID, Guid gMPorsantAccID, Guid gMSaleAccID, Guid gOther, bool pishDaryaft)
        {
            PreFactorMasterModel preFactor = PreFactorMasterDAL.Select(gPreFactorMasterID);
            var factor = new SaleFactorMasterModel
            {
                SaleFactorNo = SaleFactorMasterDAL.SelectNextNo(preFactor.AccYear), SaleFactorDate = tahvilDate, SaleFactorTime = DateTime.Now.ToString("HH:mm"),
                AccYear = preFactor.AccYear, GBranchID = preFactor.GBranchID, GCustomerID = preFactor.GCustomerID, GSubDetailID = preFactor.GSubDetailID4, GInvID = gInvID,
                GMDaryaftAccID = gMDaryaftAccID, GMPorsantAccID = gMPorsantAccID, SaleFactorStatusCode = (byte)DocumentStatus.Waiting, MabnaKind = (byte)FactorMablagh.PreFactor,
                AtfNo = preFactor.PreFactorNo, GCreatedBy = guCode, CreatedDate = DPA.CommonLibrary.AHelper.ToShamsi(DateTime.Now)
            };
            DataTable elements = ErpDb.Table(Config.sqlconstr,
                "SELECT e.* FROM PreFactorDetailElement e JOIN PreFactorDetail d ON d.GPreFactorDetailID = e.GPreFactorDetailID WHERE d.GPreFactorMasterID = @id", "@id", gPreFactorMasterID);
            foreach (DataRow d in ErpDb.Table(Config.sqlconstr, "SELECT * FROM PreFactorDetail WHERE GPreFactorMasterID = @id ORDER BY RowId", "@id", gPreFactorMasterID).Rows)
            {
                var line = new SaleFactorDetailModel
                {
                    GKalaID = (Guid)d["GKalaID"], GInvID = gInvID, Quantity = Convert.ToDecimal(d["Quantity"]), UnitPrice = Convert.ToDecimal(d["UnitPrice"]),
                    Discount = Convert.ToDecimal(d["Discount"]), OtherCost = Convert.ToDecimal(d["OtherCost"]), Descript = d["Descript"].ToString()
                };
                foreach (DataRow e in elements.Rows.Cast<DataRow>().Where(e => (Guid)e["GPreFactorDetailID"] == (Guid)d["GPreFactorDetailID"]))
                    (Convert.ToInt32(e["ListKind"]) == 3 ? line.ListSaleFactorElementModel3 : line.ListSaleFactorElementModel4).Add(new SaleFactorDetailElementModel
                    {
                        GElementID = ErpDb.Id(e["GElementID"]), CalcKindCode = Convert.ToInt32(e["CalcKindCode"]),
                        ElementPercent = Convert.ToDecimal(e["ElementPercent"]), ElementPrice = Convert.ToDecimal(e["ElementPrice"])
                    });
                factor.LstSaleFactorDetail.Add(line);
            }
            Insert_Update_WithoutSanad(factor, (byte)Commponet.MRM.CFormTools.FormStatus.New);
            ErpDb.Exec(Config.sqlconstr, "UPDATE tblSaleFactorMaster SET GMabnaOperID = @pf WHERE GSaleFactorMasterID = @id", "@pf", gPreFactorMasterID, "@id", factor.GSaleFactorMasterID);
            UpdateSaleSanad(factor.GSaleFactorMasterID, false, (byte)DocumentStatus.Waiting);
            if (pishDaryaft && gDaryaftID != Guid.Empty)
                new SaleFactorGhestBLL().Insert(new SaleFactorGhestModel
                {
                    GSaleFactorMasterID = factor.GSaleFactorMasterID, GhestNo = 1, ShGhestDate = tahvilDate, GDaryaftID = gDaryaftID, GAccId = gMDaryaftAccID, GSubDetailId = preFactor.GSubDetailID4,
                    GhestPrice = Convert.ToDecimal(ErpDb.Scalar(Config.sqlconstr, "SELECT ISNULL(SUM(Price), 0) FROM tblDaryaftDetail WHERE GDaryaftID = @id", "@id", gDaryaftID))
                });
            factor.GMabnaOperID = gPreFactorMasterID;
            return factor;
        }
    }
}

namespace BuyAndSale
{
    using BuyAndSale.Entity;

    /// <summary>What a pick-list is opened for.</summary>
    public enum FormMode { ForAccessServiceKala }

    /// <summary>The ERP's services whose name contains search. (The mode is accepted as the ERP's callers pass it.)</summary>
    public class FormServiceInfoMain : PickList
    {
        public ServiceInfoModel CurrentServiceInfo = new ServiceInfoModel();

        public FormServiceInfoMain(FormMode mode, string search)
            : base("خدمات", ErpDb.Table(BuyAndSale.Data.Config.sqlconstr, "SELECT GServiceID, ServiceCode, ServiceName FROM tblServiceInfo WHERE ServiceName LIKE @search ORDER BY ServiceCode", "@search", "%" + search + "%"))
        {
        }

        protected override void OnPicked(DataRow row)
        {
            CurrentServiceInfo = new ServiceInfoModel { GServiceID = (Guid)row["GServiceID"], ServiceCode = row["ServiceCode"].ToString(), ServiceName = row["ServiceName"].ToString() };
        }
    }
}

namespace ArgessAccModel
{
    public partial class DaryaftModel
    {
        public int DaryaftID { get; set; }
        public Guid GPreFactorMasterId { get; set; }
        public Guid GCashID { get; set; }
        public string PreFactorNo { get; set; }
        public string CustNo { get; set; }
        public string CustName { get; set; }
        public string CustMobile { get; set; }
    }

    public partial class DaryaftDetailModel
    {
        public Guid GDaryaftID { get; set; }
        public string Description { get; set; }
    }
}

namespace ArgessAccData
{
    using ArgessAccModel;
    using Conn = ArgessAccWin.CGolobalValue;

    public static partial class DaryaftDAL
    {
        /// <summary>The stored receipt (without its rows); null when there is none.</summary>
        public static DaryaftModel Select(Guid gDaryaftID)
        {
            DataTable rows = ErpDb.Table(Conn.sqlconectionString, "SELECT * FROM tblDaryaft WHERE GDaryaftID = @id", "@id", gDaryaftID);
            if (rows.Rows.Count == 0) return null;
            DataRow r = rows.Rows[0];
            return new DaryaftModel
            {
                GDaryaftID = gDaryaftID, DaryaftNo = r["DaryaftNo"].ToString(), DaryaftDate = r["DaryaftDate"].ToString(), FinancialYear = Convert.ToInt32(r["FinancialYear"]),
                CashPrice = Convert.ToDecimal(r["CashPrice"]), FishPrice = Convert.ToDecimal(r["FishPrice"]), TotalPrice = Convert.ToDecimal(r["TotalPrice"]),
                AtfNo = r["AtfNo"].ToString(), Description = r["Description"].ToString(), CreatedBy = ErpDb.Id(r["CreatedBy"])
            };
        }
    }
}

namespace ArgessAccBusiness
{
    using ArgessAccModel;
    using BuyAndSale.Entity;
    using DPA.CRMModel;
    using Conn = ArgessAccWin.CGolobalValue;

    public partial class DaryaftBLL
    {
        /// <summary>
        /// Deletes the receipt with its rows; the given instalments it settled are released. (CRM
        /// instalments are not kept in this database; they and the user's key are accepted as the
        /// ERP's callers pass them.)
        /// </summary>
        public void Delete(DaryaftModel daryaft, List<SaleFactorGhestModel> ghests, List<CRMFactorGhestModel> crmGhests, Guid guCode)
        {
            foreach (SaleFactorGhestModel ghest in ghests)
                ErpDb.Exec(Conn.sqlconectionString, "UPDATE tblSaleFactorGhest SET GDaryaftID = NULL WHERE GSaleFactorGhestID = @g", "@g", ghest.GSaleFactorGhestID);
            ErpDb.Exec(Conn.sqlconectionString, "DELETE FROM tblDaryaftDetail WHERE GDaryaftID = @id DELETE FROM tblDaryaft WHERE GDaryaftID = @id", "@id", daryaft.GDaryaftID);
        }

        /// <summary>Inserts the receipt under its own key, with its rows, for the pre-invoice it pays. (The text argument is accepted as the ERP's callers pass it.)</summary>
        public Guid InsertWithId(DaryaftModel daryaft, string text)
        {
            return InsertUpdateBargeDaryaft(daryaft, new List<SaleFactorGhestModel>(), new List<SaleFactorGhestModel>(),
                new List<CRMFactorGhestModel>(), new List<CRMFactorGhestModel>(), Guid.Empty, daryaft.GPreFactorMasterId);
        }
    }
}

namespace ArgessAccWin
{
    /// <summary>The ERP's screens a pick-list can be opened for.</summary>
    public enum FormsType { AccCodingTreeCenter }

    public partial class FormLookUpAccountCode
    {
        /// <summary>The chart of accounts. (The arguments are accepted as the ERP's callers pass them.)</summary>
        public FormLookUpAccountCode(SoftwareType software, FormsType forms, bool onlyLeaves) : this(software, onlyLeaves)
        {
        }
    }
}

namespace Commponet.MRM
{
    public static partial class CFormTools
    {
        /// <summary>Lets a date box take only digits and '/' (and control keys such as backspace).</summary>
        public static void ChekDate(ref object sender, ref KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '/';
        }

        /// <summary>Lets a box take only digits (and control keys such as backspace).</summary>
        public static void ChekInteger(ref object sender, ref KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
        }
    }
}
