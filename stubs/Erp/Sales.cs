// Stand-in for the maker's BuyAndSale library: sale requests, sale invoices (with their voucher and
// instalments) and customer groups, on the ERP database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ErpStandIn;

namespace BuyAndSale.Entity
{
    public enum SaleRequestType { SaleRequest = 1 }

    public enum DocumentStatus { Waiting = 1, Rejected = 3 }

    /// <summary>What an invoice's amounts are based on.</summary>
    public enum FactorMablagh { PreFactor = 1 }

    /// <summary>The kinds of sale element a pick-list offers (the numbers the documents' CalcKindCode uses).</summary>
    public enum ElementKind { tax = 3, discount = 4 }

    public enum ElementReturn { OneElement = 1 }

    public enum CustomerKind { all = 0, HaghighiNaghdi = 1, Hagh_Cheh = 2, Person = 3 }

    public class CustomerGroupModel
    {
        public Guid GCustomerGroupID { get; set; }
        public string GroupName { get; set; }
    }

    public class CustomerModel
    {
        public Guid GCustomerID { get; set; }
        public Guid GSubDetailID { get; set; }
        public string CustNo { get; set; }
        public string CustName { get; set; }
    }

    /// <summary>Extra fields of a sale request (none are used here).</summary>
    public class TakmilDetailModel { }

    /// <summary>A pre-invoice line's element, as the element pick-list takes the ones already chosen.</summary>
    public class PreFactorDetailElementModel : SaleRequestDetailElementModel { }

    public class SaleFactorToVisitorModel { }

    /// <summary>Who created a document and when, shared by the documents' models.</summary>
    public class BaseEntity
    {
        public Guid GCreatedBy { get; set; }
        public string CreatedByName { get; set; }
        public string CreatedDate { get; set; }
        public string LastUpdatedDate { get; set; }
        public string OkDate { get; set; }
    }

    /// <summary>An addition (tax...) or deduction (discount) of a document line.</summary>
    public class SaleRequestDetailElementModel
    {
        public Guid GElementID { get; set; }
        public int CalcKindCode { get; set; }
        public decimal ElementPercent { get; set; }
        public decimal ElementPrice { get; set; }
    }

    public class SaleFactorDetailElementModel : SaleRequestDetailElementModel { }

    /// <summary>An element (overall discount...) of a whole sale request.</summary>
    public class SaleRequestElementModel
    {
        public Guid GSaleElementID { get; set; }
        public string ElementName { get; set; }
        public decimal ElementPercent { get; set; }
        public decimal ElementPrice { get; set; }
    }

    /// <summary>An element (addition or deduction) of a whole invoice.</summary>
    public class SaleFactorElementModel : SaleRequestElementModel { }

    public class SaleRequestMasterModel : BaseEntity
    {
        public Guid GSaleRequestMasterID { get; set; }
        public string SaleRequestNo { get; set; }
        public string SaleRequestDate { get; set; }
        public string TahvilDate { get; set; }
        public int AccYear { get; set; }
        public Guid GBranchID { get; set; }
        public Guid GCustomerID { get; set; }
        public Guid GSubDetailID4 { get; set; }
        public Guid GVisitorID { get; set; }
        public Guid GCustVendorID { get; set; }
        public Guid GDistributorID { get; set; }
        public int ReceiptTypeCode { get; set; }
        public int SaleRequestStatusCode { get; set; }
        public string SaleRequestStatusName { get; set; }
        public int SaleRequestTypeCode { get; set; }
        public int TypeSaleCode { get; set; }
        public int TransferLocationCode { get; set; }
        public int CreditDuration { get; set; }
        public string AtfNo { get; set; }
        public string RequestNumber { get; set; }
        public bool IsPersonal { get; set; }
        public string Descriptions { get; set; }
        public string SaleRequestDescript1 { get; set; }
        public string SaleRequestDescript2 { get; set; }
        public string SaleRequestDescript3 { get; set; }
        public string SaleRequestDescript4 { get; set; }
        public string SaleRequestDescript5 { get; set; }
        public TakmilDetailModel MasterTakmilDetail { get; set; }
        public List<SaleRequestDetailModel> LstSaleRequestDetail { get; set; } = new List<SaleRequestDetailModel>();
        public List<SaleRequestElementModel> LstSaleRequestElement { get; set; } = new List<SaleRequestElementModel>();
    }

    public class SaleRequestDetailModel
    {
        public Guid GKalaID { get; set; }
        public Guid GAwardKalaID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GKalaSecUnitID { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Discount { get; set; }
        public decimal AwardAmount { get; set; }
        public decimal SecUnitPrice { get; set; }
        public decimal SecUnitQuantity { get; set; }
        public string Descript { get; set; }
        public string RadyabiNo { get; set; }
        public string SefareshNo { get; set; }
        public int SaleRequestDetailStatusCode { get; set; }
        /// <summary>Additions (tax and the like).</summary>
        public List<SaleRequestDetailElementModel> ListSaleRequestElementModel3 { get; set; } = new List<SaleRequestDetailElementModel>();
        /// <summary>Deductions (discounts).</summary>
        public List<SaleRequestDetailElementModel> ListSaleRequestElementModel4 { get; set; } = new List<SaleRequestDetailElementModel>();

        /// <summary>The line's gross amount: quantity times unit price.</summary>
        public decimal QFPrice => Quantity * UnitPrice;

        /// <summary>The line's amount with its additions, as the caller works it out.</summary>
        public decimal QFPrice2 { get; set; }
    }

    public class SaleFactorMasterModel : BaseEntity
    {
        public Guid GSaleFactorMasterID { get; set; }
        public string SaleFactorNo { get; set; }
        public string SaleFactorDate { get; set; }
        public string SaleFactorTime { get; set; }
        public int AccYear { get; set; }
        public Guid GBranchID { get; set; }
        public string BranchName { get; set; }
        public Guid GCustomerID { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public Guid GSubDetailID { get; set; }
        public Guid GInvID { get; set; }
        public string InvName { get; set; }
        public Guid GReceiptTypeID { get; set; }
        public Guid GMDaryaftAccID { get; set; }
        public Guid GMPorsantAccID { get; set; }
        public Guid GContactsID { get; set; }
        public Guid GMabnaOperID { get; set; }
        public Guid GSanadID { get; set; }
        public byte SaleFactorStatusCode { get; set; }
        public string SaleFactorStatusName { get; set; }
        public byte MabnaKind { get; set; }
        public int TypeSaleCode { get; set; }
        public int TransferLocationCode { get; set; }
        public byte SendWaysCode { get; set; }
        public int CreditDuration { get; set; }
        public string AtfNo { get; set; }
        public bool IsPersonal { get; set; }
        public bool HaveActivity { get; set; }
        public bool ShowCustomerDebit { get; set; }
        public decimal CustomerDebit { get; set; }
        public string VisitorName { get; set; }
        public string RequestMan { get; set; }
        public string SaleFactorDesc { get; set; }
        public string SaleFactorDescript1 { get; set; }
        public string SaleFactorDescript2 { get; set; }
        public string SaleFactorDescript3 { get; set; }
        public string SaleFactorDescript4 { get; set; }
        public string SaleFactorDescript5 { get; set; }
        public decimal TotPrice { get; set; }
        public decimal SumTotalPrice { get; set; }
        public decimal Kosor { get; set; }
        public List<SaleFactorDetailModel> LstSaleFactorDetail { get; set; } = new List<SaleFactorDetailModel>();
        public List<SaleFactorElementModel> LstSaleFactorElement { get; set; } = new List<SaleFactorElementModel>();
        public List<SaleFactorToVisitorModel> LstSaleFactorToVisitor { get; set; } = new List<SaleFactorToVisitorModel>();
    }

    public class SaleFactorDetailModel
    {
        public int RowId { get; set; }
        public Guid GKalaID { get; set; }
        public Guid GInvID { get; set; }
        public Guid GAwardKalaID { get; set; }
        public Guid GCompanyID { get; set; }
        public Guid GKalaSecUnitID { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Discount { get; set; }
        public decimal OtherCost { get; set; }
        /// <summary>The line's share of the invoice-level discount and additions.</summary>
        public decimal Discount_Koli { get; set; }
        public decimal OtherCost_Koli { get; set; }
        public decimal AwardAmount { get; set; }
        public decimal SecUnitPrice { get; set; }
        public decimal SecUnitQuantity { get; set; }
        public string Descript { get; set; }
        public string RadyabiNo { get; set; }
        public string SefareshNo { get; set; }
        public List<SaleFactorDetailElementModel> ListSaleFactorElementModel3 { get; set; } = new List<SaleFactorDetailElementModel>();
        public List<SaleFactorDetailElementModel> ListSaleFactorElementModel4 { get; set; } = new List<SaleFactorDetailElementModel>();

        /// <summary>The line's gross amount: quantity times unit price.</summary>
        public decimal QFPrice => Quantity * UnitPrice;

        /// <summary>What the line comes to: gross amount less its discount plus its additions.</summary>
        public decimal TotalPrice => QFPrice - Discount + OtherCost;
    }

    /// <summary>One instalment of an invoice, owed on an account and its detail accounts.</summary>
    public class SaleFactorGhestModel
    {
        public Guid GSaleFactorGhestID { get; set; }
        public Guid GSaleFactorMasterID { get; set; }
        public int GhestNo { get; set; }
        public string ShGhestDate { get; set; }
        public decimal GhestPrice { get; set; }
        public Guid GDaryaftID { get; set; }
        public Guid GAccId { get; set; }
        public string AccCode { get; set; }
        public string AccName { get; set; }
        public Guid GSubDetailId { get; set; }
        public string SubDetailCode { get; set; }
        public string SubDetailName { get; set; }
        public Guid GSubDetailId5 { get; set; }
        public string SubDetailCode5 { get; set; }
        public string SubDetailName5 { get; set; }
        public Guid GSubDetailId6 { get; set; }
        public string SubDetailCode6 { get; set; }
        public string SubDetailName6 { get; set; }
    }
}

namespace BuyAndSale.Data
{
    using BuyAndSale.Entity;

    public static class CustomerGroupDAL
    {
        /// <summary>The customer groups (a connection and transaction are accepted as the ERP's callers pass them).</summary>
        public static List<CustomerGroupModel> SelectAll(System.Data.SqlClient.SqlConnection sqlcon = null, System.Data.SqlClient.SqlTransaction sqlTran = null)
        {
            return ErpDb.Table(Config.sqlconstr, "SELECT GCustomerGroupID, GroupName FROM tblCustomerGroup ORDER BY GroupName").Rows.Cast<DataRow>()
                .Select(r => new CustomerGroupModel { GCustomerGroupID = (Guid)r["GCustomerGroupID"], GroupName = r["GroupName"].ToString() }).ToList();
        }
    }

    public static class SaleRequestMasterDAL
    {
        /// <summary>The fiscal year's next sale request number.</summary>
        public static string SelectNextNo(int year)
        {
            return ErpDb.Scalar(Config.sqlconstr, "SELECT ISNULL(MAX(CAST(SaleRequestNo AS int)), 0) + 1 FROM tblSaleRequestMaster WHERE AccYear = @year", "@year", year).ToString();
        }
    }

    public static partial class SaleFactorMasterDAL
    {
        /// <summary>The fiscal year's next sale invoice number.</summary>
        public static string SelectNextNo(int year)
        {
            return ErpDb.Scalar(Config.sqlconstr, "SELECT ISNULL(MAX(CAST(SaleFactorNo AS int)), 0) + 1 FROM tblSaleFactorMaster WHERE AccYear = @year", "@year", year).ToString();
        }
    }

    public static class SaleFactorGhestDAL
    {
        public static void DeleteBySaleFactorMasterID(Guid gSaleFactorMasterID)
        {
            ErpDb.Exec(Config.sqlconstr, "DELETE FROM tblSaleFactorGhest WHERE GSaleFactorMasterID = @id", "@id", gSaleFactorMasterID);
        }

        /// <summary>The invoice's instalments with the codes and names of their accounts.</summary>
        public static List<SaleFactorGhestModel> SelectAllBySaleFactorMasterID(Guid gSaleFactorMasterID)
        {
            DataTable rows = ErpDb.Table(Config.sqlconstr,
                "SELECT g.*, a.AccCode, a.AccName, s.SubDetailNo AS Code4, s.SubDetailName AS Name4, s5.SubDetailNo AS Code5, s5.SubDetailName AS Name5, s6.SubDetailNo AS Code6, s6.SubDetailName AS Name6 " +
                "FROM tblSaleFactorGhest g LEFT JOIN tblAccCoding a ON a.GAccID = g.GAccID LEFT JOIN tblSubDetail s ON s.GSubDetailID = g.GSubDetailID " +
                "LEFT JOIN tblSubDetail s5 ON s5.GSubDetailID = g.GSubDetailID5 LEFT JOIN tblSubDetail s6 ON s6.GSubDetailID = g.GSubDetailID6 " +
                "WHERE g.GSaleFactorMasterID = @id ORDER BY g.GhestNo", "@id", gSaleFactorMasterID);
            return rows.Rows.Cast<DataRow>().Select(r => new SaleFactorGhestModel
            {
                GSaleFactorGhestID = (Guid)r["GSaleFactorGhestID"], GSaleFactorMasterID = gSaleFactorMasterID, GhestNo = Convert.ToInt32(r["GhestNo"]),
                ShGhestDate = r["ShGhestDate"].ToString(), GhestPrice = Convert.ToDecimal(r["GhestPrice"]), GDaryaftID = ErpDb.Id(r["GDaryaftID"]),
                GAccId = ErpDb.Id(r["GAccID"]), AccCode = r["AccCode"].ToString(), AccName = r["AccName"].ToString(),
                GSubDetailId = ErpDb.Id(r["GSubDetailID"]), SubDetailCode = r["Code4"].ToString(), SubDetailName = r["Name4"].ToString(),
                GSubDetailId5 = ErpDb.Id(r["GSubDetailID5"]), SubDetailCode5 = r["Code5"].ToString(), SubDetailName5 = r["Name5"].ToString(),
                GSubDetailId6 = ErpDb.Id(r["GSubDetailID6"]), SubDetailCode6 = r["Code6"].ToString(), SubDetailName6 = r["Name6"].ToString()
            }).ToList();
        }
    }
}

namespace BuyAndSale.Business
{
    using BuyAndSale.Data;
    using BuyAndSale.Entity;

    public class SaleRequestMasterBLL
    {
        /// <summary>As Insert(request); the short description is accepted as the ERP's callers pass it.</summary>
        public Guid Insert(SaleRequestMasterModel request, string shortDescription) => Insert(request);

        /// <summary>Inserts the sale request with its lines and their elements; returns its new key.</summary>
        public Guid Insert(SaleRequestMasterModel request)
        {
            request.GSaleRequestMasterID = Guid.NewGuid();
            ErpDb.Exec(Config.sqlconstr,
                "INSERT INTO tblSaleRequestMaster (GSaleRequestMasterID, SaleRequestNo, SaleRequestDate, TahvilDate, AccYear, GBranchID, GCustomerID, GVisitorID, SaleRequestTypeCode, " +
                "SaleRequestStatusCode, ReceiptTypeCode, TypeSaleCode, TransferLocationCode, CreditDuration, AtfNo, RequestNumber, IsPersonal, Descriptions, SaleRequestDescript1, GCreatedBy, CreatedDate) " +
                "VALUES (@id, @no, @date, @tahvil, @year, @branch, @customer, @visitor, @type, @status, @receipt, @typeSale, @transfer, @credit, @atf, @request, @personal, @desc, @desc1, @by, @created)",
                "@id", request.GSaleRequestMasterID, "@no", request.SaleRequestNo, "@date", request.SaleRequestDate, "@tahvil", request.TahvilDate, "@year", request.AccYear,
                "@branch", request.GBranchID, "@customer", request.GCustomerID, "@visitor", request.GVisitorID, "@type", request.SaleRequestTypeCode,
                "@status", request.SaleRequestStatusCode, "@receipt", request.ReceiptTypeCode, "@typeSale", request.TypeSaleCode, "@transfer", request.TransferLocationCode,
                "@credit", request.CreditDuration, "@atf", request.AtfNo, "@request", request.RequestNumber, "@personal", request.IsPersonal, "@desc", request.Descriptions,
                "@desc1", request.SaleRequestDescript1, "@by", request.GCreatedBy, "@created", request.CreatedDate);
            int row = 1;
            foreach (SaleRequestDetailModel line in request.LstSaleRequestDetail)
            {
                Guid lineId = Guid.NewGuid();
                ErpDb.Exec(Config.sqlconstr,
                    "INSERT INTO tblSaleRequestDetail (GSaleRequestDetailID, GSaleRequestMasterID, RowId, GKalaID, Quantity, UnitPrice, Discount, Descript, SaleRequestDetailStatusCode) " +
                    "VALUES (@line, @id, @row, @kala, @qty, @price, @discount, @desc, @status)",
                    "@line", lineId, "@id", request.GSaleRequestMasterID, "@row", row++, "@kala", line.GKalaID, "@qty", line.Quantity, "@price", line.UnitPrice,
                    "@discount", line.Discount, "@desc", line.Descript, "@status", line.SaleRequestDetailStatusCode);
                SaleLines.InsertElements("tblSaleRequestDetailElement", "GSaleRequestDetailID", lineId, line.ListSaleRequestElementModel3, line.ListSaleRequestElementModel4);
            }
            SaleLines.InsertDocumentElements("tblSaleRequestElement", "GSaleRequestMasterID", request.GSaleRequestMasterID, request.LstSaleRequestElement);
            return request.GSaleRequestMasterID;
        }
    }

    public partial class SaleFactorMasterBLL
    {
        // The overloads with a trailing description, which the ERP's callers pass; the text is accepted.
        public SaleFactorMasterModel Insert_Update_WithoutSanad(SaleFactorMasterModel factor, byte formStatus, string description) => Insert_Update_WithoutSanad(factor, formStatus);
        public void UpdateSaleSanad(Guid gSaleFactorMasterID, bool showMessage, byte sanadStatus, string description) => UpdateSaleSanad(gSaleFactorMasterID, showMessage, sanadStatus);
        public SaleFactorMasterModel Select(SaleFactorMasterModel factor, string description) => Select(factor);

        /// <summary>
        /// Stores the invoice with its lines, their elements and its own under its GSaleFactorMasterID (a new
        /// key when it has none), replacing what was stored under it before; no voucher is posted.
        /// </summary>
        public SaleFactorMasterModel Insert_Update_WithoutSanad(SaleFactorMasterModel factor, byte formStatus)
        {
            if (factor.GSaleFactorMasterID == Guid.Empty) factor.GSaleFactorMasterID = Guid.NewGuid();
            ErpDb.Exec(Config.sqlconstr,
                "DELETE FROM tblSaleFactorDetailElement WHERE GSaleFactorDetailID IN (SELECT GSaleFactorDetailID FROM tblSaleFactorDetail WHERE GSaleFactorMasterID = @id) " +
                "DELETE FROM tblSaleFactorDetail WHERE GSaleFactorMasterID = @id " +
                "DELETE FROM tblSaleFactorElement WHERE GSaleFactorMasterID = @id " +
                "DELETE FROM tblSaleFactorMaster WHERE GSaleFactorMasterID = @id", "@id", factor.GSaleFactorMasterID);
            ErpDb.Exec(Config.sqlconstr,
                "INSERT INTO tblSaleFactorMaster (GSaleFactorMasterID, SaleFactorNo, SaleFactorDate, SaleFactorTime, AccYear, GBranchID, GCustomerID, GSubDetailID, GInvID, GReceiptTypeID, " +
                "GMDaryaftAccID, GMPorsantAccID, SaleFactorStatusCode, MabnaKind, TypeSaleCode, TransferLocationCode, SendWaysCode, CreditDuration, AtfNo, SaleFactorDesc, SaleFactorDescript1, " +
                "TotPrice, SumTotalPrice, Kosor, GCreatedBy, CreatedDate) " +
                "VALUES (@id, @no, @date, @time, @year, @branch, @customer, @sub, @inv, @receipt, @daryaft, @porsant, @status, @mabna, @typeSale, @transfer, @send, @credit, @atf, @desc, @desc1, " +
                "@tot, @sum, @kosor, @by, @created)",
                "@id", factor.GSaleFactorMasterID, "@no", factor.SaleFactorNo, "@date", factor.SaleFactorDate, "@time", factor.SaleFactorTime, "@year", factor.AccYear,
                "@branch", factor.GBranchID, "@customer", factor.GCustomerID, "@sub", factor.GSubDetailID, "@inv", factor.GInvID, "@receipt", factor.GReceiptTypeID,
                "@daryaft", factor.GMDaryaftAccID, "@porsant", factor.GMPorsantAccID, "@status", (int)factor.SaleFactorStatusCode, "@mabna", (int)factor.MabnaKind,
                "@typeSale", factor.TypeSaleCode, "@transfer", factor.TransferLocationCode, "@send", (int)factor.SendWaysCode, "@credit", factor.CreditDuration,
                "@atf", factor.AtfNo, "@desc", factor.SaleFactorDesc, "@desc1", factor.SaleFactorDescript1, "@tot", factor.TotPrice, "@sum", factor.SumTotalPrice,
                "@kosor", factor.Kosor, "@by", factor.GCreatedBy, "@created", factor.CreatedDate);
            int row = 1;
            foreach (SaleFactorDetailModel line in factor.LstSaleFactorDetail)
            {
                Guid lineId = Guid.NewGuid();
                ErpDb.Exec(Config.sqlconstr,
                    "INSERT INTO tblSaleFactorDetail (GSaleFactorDetailID, GSaleFactorMasterID, RowId, GKalaID, GInvID, Quantity, UnitPrice, Discount, OtherCost, Discount_Koli, OtherCost_Koli, Descript) " +
                    "VALUES (@line, @id, @row, @kala, @inv, @qty, @price, @discount, @other, @discountKoli, @otherKoli, @desc)",
                    "@line", lineId, "@id", factor.GSaleFactorMasterID, "@row", row++, "@kala", line.GKalaID, "@inv", line.GInvID, "@qty", line.Quantity,
                    "@price", line.UnitPrice, "@discount", line.Discount, "@other", line.OtherCost, "@discountKoli", line.Discount_Koli, "@otherKoli", line.OtherCost_Koli,
                    "@desc", line.Descript);
                SaleLines.InsertElements("tblSaleFactorDetailElement", "GSaleFactorDetailID", lineId, line.ListSaleFactorElementModel3, line.ListSaleFactorElementModel4);
            }
            SaleLines.InsertDocumentElements("tblSaleFactorElement", "GSaleFactorMasterID", factor.GSaleFactorMasterID, factor.LstSaleFactorElement);
            return factor;
        }

        /// <summary>
        /// Posts the invoice's voucher in the fiscal year's next number, with the given status: the
        /// customer's account (the invoice's receivable account and sub-detail) is debited with what
        /// the lines come to, the year's sales account credited. The invoice keeps the voucher's key.
        /// (The flag is accepted as the ERP's callers pass it.)
        /// </summary>
        public void UpdateSaleSanad(Guid gSaleFactorMasterID, bool showMessage, byte sanadStatus)
        {
            DataTable master = ErpDb.Table(Config.sqlconstr,
                "SELECT m.SaleFactorNo, m.SaleFactorDate, m.AccYear, m.GSubDetailID, m.GMDaryaftAccID, " +
                "(SELECT ISNULL(SUM(Quantity * UnitPrice - Discount + OtherCost - Discount_Koli + OtherCost_Koli), 0) FROM tblSaleFactorDetail d WHERE d.GSaleFactorMasterID = m.GSaleFactorMasterID) AS Total " +
                "FROM tblSaleFactorMaster m WHERE m.GSaleFactorMasterID = @id", "@id", gSaleFactorMasterID);
            DataRow m = master.Rows[0];
            Guid sanad = Guid.NewGuid();
            string description = "فروش طی فاکتور شماره " + m["SaleFactorNo"];
            ErpDb.Exec(Config.sqlconstr,
                "INSERT INTO tblSanad (GSanadID, SanadNo, SanadDate, FinancialYear, Description, SanadStatus) " +
                "SELECT @sanad, ISNULL(MAX(SanadNo), 0) + 1, @date, @year, @desc, @status FROM tblSanad WHERE FinancialYear = @year " +
                "INSERT INTO tblSanadrad (GSanadID, GAccID, GSubDetailID, PriceKind, Debit, Credit, Description) VALUES (@sanad, @debitAcc, @sub, 1, @total, 0, @desc) " +
                "INSERT INTO tblSanadrad (GSanadID, GAccID, PriceKind, Debit, Credit, Description) VALUES (@sanad, @saleAcc, 2, 0, @total, @desc) " +
                "UPDATE tblSaleFactorMaster SET GSanadID = @sanad WHERE GSaleFactorMasterID = @id",
                "@sanad", sanad, "@date", m["SaleFactorDate"], "@year", m["AccYear"], "@desc", description, "@status", (int)sanadStatus,
                "@debitAcc", m["GMDaryaftAccID"], "@sub", m["GSubDetailID"], "@total", m["Total"],
                "@saleAcc", BuyAndSale.CGolobalValue.globalValue.GMSaleAccCodeID, "@id", gSaleFactorMasterID);
        }

        /// <summary>The stored invoice of factor.GSaleFactorMasterID, with its customer and lines.</summary>
        public SaleFactorMasterModel Select(SaleFactorMasterModel factor)
        {
            DataRow m = ErpDb.Table(Config.sqlconstr,
                "SELECT m.*, c.CustNo, c.CustName FROM tblSaleFactorMaster m LEFT JOIN tblCustomer c ON c.GCustomerID = m.GCustomerID WHERE m.GSaleFactorMasterID = @id",
                "@id", factor.GSaleFactorMasterID).Rows[0];
            var stored = new SaleFactorMasterModel
            {
                GSaleFactorMasterID = factor.GSaleFactorMasterID, SaleFactorNo = m["SaleFactorNo"].ToString(), SaleFactorDate = m["SaleFactorDate"].ToString(),
                SaleFactorTime = m["SaleFactorTime"].ToString(), AccYear = Convert.ToInt32(m["AccYear"]), GBranchID = ErpDb.Id(m["GBranchID"]),
                GCustomerID = ErpDb.Id(m["GCustomerID"]), CustomerNo = m["CustNo"].ToString(), CustomerName = m["CustName"].ToString(),
                GSubDetailID = ErpDb.Id(m["GSubDetailID"]), GInvID = ErpDb.Id(m["GInvID"]), GReceiptTypeID = ErpDb.Id(m["GReceiptTypeID"]),
                GMDaryaftAccID = ErpDb.Id(m["GMDaryaftAccID"]), GMPorsantAccID = ErpDb.Id(m["GMPorsantAccID"]), GSanadID = ErpDb.Id(m["GSanadID"]),
                SaleFactorStatusCode = Convert.ToByte(m["SaleFactorStatusCode"]), MabnaKind = Convert.ToByte(m["MabnaKind"]),
                TypeSaleCode = Convert.ToInt32(m["TypeSaleCode"]), TransferLocationCode = Convert.ToInt32(m["TransferLocationCode"]),
                SendWaysCode = Convert.ToByte(m["SendWaysCode"]), CreditDuration = Convert.ToInt32(m["CreditDuration"]), AtfNo = m["AtfNo"].ToString(),
                SaleFactorDesc = m["SaleFactorDesc"].ToString(), SaleFactorDescript1 = m["SaleFactorDescript1"].ToString(),
                TotPrice = Convert.ToDecimal(m["TotPrice"]), SumTotalPrice = Convert.ToDecimal(m["SumTotalPrice"]), Kosor = Convert.ToDecimal(m["Kosor"]),
                GCreatedBy = ErpDb.Id(m["GCreatedBy"]), CreatedDate = m["CreatedDate"].ToString()
            };
            foreach (DataRow d in ErpDb.Table(Config.sqlconstr, "SELECT * FROM tblSaleFactorDetail WHERE GSaleFactorMasterID = @id ORDER BY RowId", "@id", factor.GSaleFactorMasterID).Rows)
                stored.LstSaleFactorDetail.Add(new SaleFactorDetailModel
                {
                    RowId = Convert.ToInt32(d["RowId"]), GKalaID = (Guid)d["GKalaID"], GInvID = ErpDb.Id(d["GInvID"]), Quantity = Convert.ToDecimal(d["Quantity"]),
                    UnitPrice = Convert.ToDecimal(d["UnitPrice"]), Discount = Convert.ToDecimal(d["Discount"]), OtherCost = Convert.ToDecimal(d["OtherCost"]),
                    Discount_Koli = Convert.ToDecimal(d["Discount_Koli"]), OtherCost_Koli = Convert.ToDecimal(d["OtherCost_Koli"]), Descript = d["Descript"].ToString()
                });
            return stored;
        }
    }

    public class SaleFactorGhestBLL
    {
        /// <summary>Inserts the instalment; returns its new key.</summary>
        public Guid Insert(SaleFactorGhestModel ghest)
        {
            ghest.GSaleFactorGhestID = Guid.NewGuid();
            ErpDb.Exec(Config.sqlconstr,
                "INSERT INTO tblSaleFactorGhest (GSaleFactorGhestID, GSaleFactorMasterID, GhestNo, ShGhestDate, GhestPrice, GDaryaftID, GAccID, GSubDetailID, GSubDetailID5, GSubDetailID6) " +
                "VALUES (@id, @factor, @no, @date, @price, @daryaft, @acc, @sub, @sub5, @sub6)",
                "@id", ghest.GSaleFactorGhestID, "@factor", ghest.GSaleFactorMasterID, "@no", ghest.GhestNo, "@date", ghest.ShGhestDate, "@price", ghest.GhestPrice,
                "@daryaft", ghest.GDaryaftID, "@acc", ghest.GAccId, "@sub", ghest.GSubDetailId, "@sub5", ghest.GSubDetailId5, "@sub6", ghest.GSubDetailId6);
            return ghest.GSaleFactorGhestID;
        }
    }
}

namespace ErpStandIn
{
    using BuyAndSale.Entity;

    static class SaleLines
    {
        /// <summary>Inserts a line's additions (list kind 3) and deductions (list kind 4) into the element table.</summary>
        public static void InsertElements<T>(string table, string lineKey, Guid lineId, List<T> additions, List<T> deductions) where T : SaleRequestDetailElementModel
        {
            foreach (var list in new[] { new { Kind = 3, Items = additions }, new { Kind = 4, Items = deductions } })
                foreach (T element in list.Items ?? new List<T>())
                    ErpDb.Exec(BuyAndSale.Data.Config.sqlconstr,
                        "INSERT INTO " + table + " (" + lineKey + ", ListKind, GElementID, CalcKindCode, ElementPercent, ElementPrice) VALUES (@line, @kind, @element, @calc, @percent, @price)",
                        "@line", lineId, "@kind", list.Kind, "@element", element.GElementID, "@calc", element.CalcKindCode, "@percent", element.ElementPercent, "@price", element.ElementPrice);
        }

        /// <summary>Inserts a whole document's own elements (overall discount, coupon...) into the element table.</summary>
        public static void InsertDocumentElements<T>(string table, string documentKey, Guid documentId, List<T> elements) where T : SaleRequestElementModel
        {
            foreach (T element in elements ?? new List<T>())
                ErpDb.Exec(BuyAndSale.Data.Config.sqlconstr,
                    "INSERT INTO " + table + " (" + documentKey + ", GSaleElementID, ElementName, ElementPercent, ElementPrice) VALUES (@id, @element, @name, @percent, @price)",
                    "@id", documentId, "@element", element.GSaleElementID, "@name", element.ElementName, "@percent", element.ElementPercent, "@price", element.ElementPrice);
        }
    }
}
