// Stand-in for the maker's accounting libraries (ArgessAccModel, ArgessAccData, ArgessAccBusiness) and
// the CRM model: vouchers' rows, the numbering of the forms, and receipts that settle invoices' instalments.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BuyAndSale.Entity;
using DPA.CRMModel;
using ErpStandIn;

namespace DPA.CRMModel
{
    /// <summary>An instalment of a CRM invoice (not kept in this database).</summary>
    public class CRMFactorGhestModel { }
}

namespace ArgessAccModel
{
    /// <summary>One row of a voucher: PriceKind 1 debit, 2 credit.</summary>
    public class SanadradModel
    {
        public int SanadradId { get; set; }
        public Guid GSanadID { get; set; }
        public Guid GAccID { get; set; }
        public Guid GSubDetailID { get; set; }
        public Guid GSubDetailID5 { get; set; }
        public Guid GSubDetailID6 { get; set; }
        public int PriceKind { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A form's numbering: the first number its documents take.</summary>
    public class FormsModel
    {
        public int FormsID { get; set; }
        public string FirstNo { get; set; }
    }

    public class SubDetailGroupModel
    {
        public Guid GSubDetailID { get; set; }
        public string SubDetailCode { get; set; }
        public string SubDetailName { get; set; }
    }

    public class AccountNoModel { }

    public class LoyalKardexModel { }

    public class GiftKardexModel { }

    /// <summary>A cheque of a receipt (none are used here).</summary>
    public class ChkdModel { }

    public class KasrDetailModel { }

    /// <summary>A receipt: cash, bank slip and other amounts received, credited to the detail rows.</summary>
    public partial class DaryaftModel
    {
        public Guid GDaryaftID { get; set; }
        public string DaryaftNo { get; set; }
        public string DaryaftDate { get; set; }
        public int FinancialYear { get; set; }
        public string DaryaftKind { get; set; }
        public string FishNo { get; set; }
        public Guid GBankID { get; set; }
        public AccountNoModel accountNo { get; set; }
        public Guid OtherGAccID { get; set; }
        public Guid OtherGTafzilID { get; set; }
        public decimal CashPrice { get; set; }
        public decimal FishPrice { get; set; }
        public decimal OtherPrice { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal TotPrice { get; set; }
        public string AtfNo { get; set; }
        public string Description { get; set; }
        public string Descriptions { get; set; }
        public Guid CreatedBy { get; set; }
        public string CreatedByName { get; set; }
        public string CreatedDate { get; set; }
        public string RegDate { get; set; }
        public string OkDate { get; set; }
        public string LastUpdatedDate { get; set; }
        public List<DaryaftDetailModel> lstDaryaftDetail { get; set; } = new List<DaryaftDetailModel>();
        public LoyalKardexModel LoyalCardex { get; set; }
        public List<GiftKardexModel> LstGiftKardex { get; set; }
        public List<ChkdModel> lstChkd { get; set; }
        public List<ChkdModel> lstChkd_All { get; set; }
        public List<ChkdModel> lstDeletedChkd { get; set; }
        public List<KasrDetailModel> lstKasrDetail { get; set; }
    }

    /// <summary>A receipt's row: the account and detail accounts credited with Price.</summary>
    public partial class DaryaftDetailModel
    {
        public Guid GAccID { get; set; }
        public string AccCode { get; set; }
        public string AccName { get; set; }
        public Guid GTafzilID { get; set; }
        public string TafzilCode { get; set; }
        public string TafzilName { get; set; }
        public Guid GTafzilID5 { get; set; }
        public string TafzilCode5 { get; set; }
        public string TafzilName5 { get; set; }
        public Guid GTafzilID6 { get; set; }
        public string TafzilCode6 { get; set; }
        public string TafzilName6 { get; set; }
        public decimal Price { get; set; }
        public string pDescription { get; set; }
    }
}

namespace ArgessAccData
{
    using ArgessAccModel;
    using Conn = ArgessAccWin.CGolobalValue;

    public static class SanadradData
    {
        /// <summary>The voucher's rows in the given order (a column list such as "PriceKind, SanadradId").</summary>
        public static List<SanadradModel> SelectAll(Guid gSanadID, string orderBy)
        {
            return ErpDb.Table(Conn.sqlconectionString, "SELECT * FROM tblSanadrad WHERE GSanadID = @id ORDER BY " + orderBy, "@id", gSanadID).Rows.Cast<DataRow>()
                .Select(r => new SanadradModel
                {
                    SanadradId = Convert.ToInt32(r["SanadradId"]), GSanadID = gSanadID, GAccID = ErpDb.Id(r["GAccID"]), GSubDetailID = ErpDb.Id(r["GSubDetailID"]),
                    GSubDetailID5 = ErpDb.Id(r["GSubDetailID5"]), GSubDetailID6 = ErpDb.Id(r["GSubDetailID6"]), PriceKind = Convert.ToInt32(r["PriceKind"]),
                    Debit = Convert.ToDecimal(r["Debit"]), Credit = Convert.ToDecimal(r["Credit"]), Description = r["Description"].ToString()
                }).ToList();
        }
    }

    public static partial class DaryaftDAL
    {
        /// <summary>The fiscal year's next receipt number, as wide as firstNo; firstNo for the year's first receipt.</summary>
        public static string SelectMaxNo(string firstNo, int year)
        {
            object max = ErpDb.Scalar(Conn.sqlconectionString, "SELECT MAX(CAST(DaryaftNo AS int)) FROM tblDaryaft WHERE FinancialYear = @year", "@year", year);
            return max == null ? firstNo : (Convert.ToInt32(max) + 1).ToString(new string('0', firstNo.Length));
        }
    }
}

namespace ArgessAccBusiness
{
    using ArgessAccModel;
    using Conn = ArgessAccWin.CGolobalValue;

    public class FormsBLL
    {
        /// <summary>The numbering of forms.FormsID; FormsID 0 when the form has none.</summary>
        public FormsModel Select(FormsModel forms)
        {
            DataTable row = ErpDb.Table(Conn.sqlconectionString, "SELECT FormsID, FirstNo FROM tblForms WHERE FormsID = @id", "@id", forms.FormsID);
            if (row.Rows.Count == 0) return new FormsModel();
            return new FormsModel { FormsID = Convert.ToInt32(row.Rows[0]["FormsID"]), FirstNo = row.Rows[0]["FirstNo"].ToString() };
        }
    }

    public partial class DaryaftBLL
    {
        /// <summary>As the overload without it; the description is accepted as the ERP's callers pass it.</summary>
        public Guid InsertUpdateBargeDaryaft(DaryaftModel daryaft, List<SaleFactorGhestModel> releasedGhests, List<SaleFactorGhestModel> paidGhests,
            List<CRMFactorGhestModel> releasedCrmGhests, List<CRMFactorGhestModel> paidCrmGhests, Guid gFactorID, Guid gPreFactorID, string description)
            => InsertUpdateBargeDaryaft(daryaft, releasedGhests, paidGhests, releasedCrmGhests, paidCrmGhests, gFactorID, gPreFactorID);

        /// <summary>
        /// Stores the receipt (its total from TotPrice, which every caller fills) with its rows under its GDaryaftID (a new key when it has none),
        /// replacing what was stored under it before; the paid instalments are linked to it and the
        /// released ones unlinked. Returns the receipt's key. (CRM instalments are not kept in this
        /// database; the two keys are accepted as the ERP's callers pass them.)
        /// </summary>
        public Guid InsertUpdateBargeDaryaft(DaryaftModel daryaft, List<SaleFactorGhestModel> releasedGhests, List<SaleFactorGhestModel> paidGhests,
            List<CRMFactorGhestModel> releasedCrmGhests, List<CRMFactorGhestModel> paidCrmGhests, Guid gFactorID, Guid gPreFactorID)
        {
            if (daryaft.GDaryaftID == Guid.Empty) daryaft.GDaryaftID = Guid.NewGuid();
            ErpDb.Exec(Conn.sqlconectionString,
                "DELETE FROM tblDaryaftDetail WHERE GDaryaftID = @id DELETE FROM tblDaryaft WHERE GDaryaftID = @id " +
                "INSERT INTO tblDaryaft (GDaryaftID, DaryaftNo, DaryaftDate, FinancialYear, DaryaftKind, FishNo, OtherGAccID, OtherGTafzilID, CashPrice, FishPrice, OtherPrice, TotalPrice, AtfNo, Description, RegDate, CreatedBy) " +
                "VALUES (@id, @no, @date, @year, @kind, @fish, @acc, @tafzil, @cash, @fishPrice, @other, @total, @atf, @desc, @reg, @by)",
                "@id", daryaft.GDaryaftID, "@no", daryaft.DaryaftNo, "@date", daryaft.DaryaftDate, "@year", daryaft.FinancialYear, "@kind", daryaft.DaryaftKind,
                "@fish", daryaft.FishNo, "@acc", daryaft.OtherGAccID, "@tafzil", daryaft.OtherGTafzilID, "@cash", daryaft.CashPrice, "@fishPrice", daryaft.FishPrice,
                "@other", daryaft.OtherPrice, "@total", daryaft.TotPrice, "@atf", daryaft.AtfNo, "@desc", daryaft.Description, "@reg", daryaft.RegDate, "@by", daryaft.CreatedBy);
            foreach (DaryaftDetailModel detail in daryaft.lstDaryaftDetail ?? new List<DaryaftDetailModel>())
                ErpDb.Exec(Conn.sqlconectionString,
                    "INSERT INTO tblDaryaftDetail (GDaryaftID, GAccID, GTafzilID, GTafzilID5, GTafzilID6, Price, pDescription) VALUES (@id, @acc, @t4, @t5, @t6, @price, @desc)",
                    "@id", daryaft.GDaryaftID, "@acc", detail.GAccID, "@t4", detail.GTafzilID, "@t5", detail.GTafzilID5, "@t6", detail.GTafzilID6,
                    "@price", detail.Price, "@desc", detail.pDescription);
            foreach (SaleFactorGhestModel ghest in releasedGhests)
                ErpDb.Exec(Conn.sqlconectionString, "UPDATE tblSaleFactorGhest SET GDaryaftID = NULL WHERE GSaleFactorGhestID = @g", "@g", ghest.GSaleFactorGhestID);
            foreach (SaleFactorGhestModel ghest in paidGhests)
                ErpDb.Exec(Conn.sqlconectionString, "UPDATE tblSaleFactorGhest SET GDaryaftID = @id WHERE GSaleFactorGhestID = @g", "@id", daryaft.GDaryaftID, "@g", ghest.GSaleFactorGhestID);
            return daryaft.GDaryaftID;
        }
    }
}
