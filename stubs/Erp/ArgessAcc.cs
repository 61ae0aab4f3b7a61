// Stand-in for the maker's accounting libraries (ArgessAccWin, ArgessAccModel, ArgessAccData,
// ArgessAccBusiness): the session values and the customer calls this project uses.
using System;
using System.Data;
using ErpStandIn;

namespace ArgessAccWin
{
    /// <summary>The accounting session: company, fiscal year and user that the launcher passed in.</summary>
    public static class CGolobalValue
    {
        public static string sqlconectionString, ConfigConStr;
        public static int year;
        public static string FromDate, ToDate;
        public static byte CompID;
        public static string User_Code;
        public static Guid GuCode, GCompanyID;
        public static int LenKol, LenMoein, LenTafsili;
        public static int FirstSanadNo, EndSanadNo;

        /// <summary>Reads the digits of each level of the account codes.</summary>
        public static void GetLenCoding()
        {
            DataTable row = ErpDb.Table(sqlconectionString, "SELECT LenKol, LenMoein, LenTafsili FROM tblCoding");
            if (row.Rows.Count == 0) return;
            LenKol = Convert.ToInt32(row.Rows[0]["LenKol"]);
            LenMoein = Convert.ToInt32(row.Rows[0]["LenMoein"]);
            LenTafsili = Convert.ToInt32(row.Rows[0]["LenTafsili"]);
        }

        /// <summary>Reads the first and last voucher numbers of the fiscal year.</summary>
        public static void GetFirstEndSanad()
        {
            DataTable row = ErpDb.Table(sqlconectionString, "SELECT ISNULL(MIN(SanadNo), 0) AS FirstNo, ISNULL(MAX(SanadNo), 0) AS EndNo FROM tblSanad WHERE FinancialYear = @year", "@year", year);
            FirstSanadNo = Convert.ToInt32(row.Rows[0]["FirstNo"]);
            EndSanadNo = Convert.ToInt32(row.Rows[0]["EndNo"]);
        }

        public static void SetGCompanyID(Guid gCompanyID)
        {
            GCompanyID = gCompanyID;
        }

        /// <summary>Reads the user's Guid from tblUser.</summary>
        public static void getUCodeByID(string userCode, Guid gCompanyID)
        {
            object id = ErpDb.Scalar(sqlconectionString, "SELECT GUserID FROM tblUser WHERE UserCode = @code", "@code", userCode);
            if (id != null) GuCode = (Guid)id;
        }
    }
}

namespace ArgessAccModel
{
    public class DetailGroupModel
    {
        public Guid GDetailID { get; set; }
        public string DetailNo { get; set; }
        public string DetailName { get; set; }
    }

    public class TblCustomerModel
    {
        public Guid GCustomerID { get; set; }
        public Guid GDetailID { get; set; }
        public Guid GSubDetailID { get; set; }
        public string CustNo { get; set; }
        public string CustName { get; set; }
        public string PreName { get; set; }
        public string CompanyName { get; set; }
        public int CustTypeCode { get; set; }
        public int CustomerTypeCode { get; set; }
        public int CustomerTaxType { get; set; }
        public string NationalID { get; set; }
        public string EconomNo { get; set; }
        public string RegistNo { get; set; }
        public string EshterakNo { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string FaxNo { get; set; }
        public string CityTelCode { get; set; }
        public string Email { get; set; }
        public string WebSite { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string ProvinceName { get; set; }
        public string BirthDate { get; set; }
        public string Semat { get; set; }
        public string CustDesc { get; set; }
        public string Status { get; set; }
        public string OkDate { get; set; }
        public DateTime RegisterDate { get; set; }
        public Guid CreatedBy { get; set; }
        public string CreatedBy_1 { get; set; }
        public string CreatedDate { get; set; }
        public string LastUpdatedBy_1 { get; set; }
        public string LastUpdatedDate { get; set; }
        public string uID { get; set; }
    }
}

namespace ArgessAccData
{
    using ArgessAccModel;
    using Conn = ArgessAccWin.CGolobalValue;

    public static class DetailGroupData
    {
        public static DetailGroupModel Select(Guid gDetailID)
        {
            DataTable row = ErpDb.Table(Conn.sqlconectionString, "SELECT GDetailID, DetailNo, DetailName FROM tblDetailGroup WHERE GDetailID = @id", "@id", gDetailID);
            if (row.Rows.Count == 0) return new DetailGroupModel { GDetailID = gDetailID, DetailNo = "" };
            return new DetailGroupModel { GDetailID = gDetailID, DetailNo = row.Rows[0]["DetailNo"].ToString(), DetailName = row.Rows[0]["DetailName"].ToString() };
        }
    }

    public static class TblCustomerDAL
    {
        /// <summary>The next customer number of a detail group: the group's number followed by a 4-digit serial.</summary>
        public static string MaxCustomerNo(DetailGroupModel detailGroup)
        {
            object count = ErpDb.Scalar(Conn.sqlconectionString, "SELECT COUNT(*) FROM tblCustomer WHERE GDetailID = @id", "@id", detailGroup.GDetailID);
            return detailGroup.DetailNo + (Convert.ToInt32(count) + 1).ToString("0000");
        }

        /// <summary>The customer; null when there is none.</summary>
        public static TblCustomerModel Select(Guid gCustomerID)
        {
            DataTable rows = ErpDb.Table(Conn.sqlconectionString, "SELECT GCustomerID, GSubDetailID, GDetailID, CustNo, CustName FROM tblCustomer WHERE GCustomerID = @id", "@id", gCustomerID);
            if (rows.Rows.Count == 0) return null;
            DataRow row = rows.Rows[0];
            return new TblCustomerModel { GCustomerID = gCustomerID, GSubDetailID = ErpDb.Id(row["GSubDetailID"]), GDetailID = ErpDb.Id(row["GDetailID"]),
                CustNo = row["CustNo"].ToString(), CustName = row["CustName"].ToString() };
        }

        public static void InsertCustomerGroup(Guid gCustomerID, Guid gCustGroupID)
        {
            ErpDb.Exec(Conn.sqlconectionString, "INSERT INTO tblCustomerGroupMember (GCustomerID, GCustGroupID) VALUES (@c, @g)", "@c", gCustomerID, "@g", gCustGroupID);
        }
    }
}

namespace ArgessAccBusiness
{
    using ArgessAccModel;
    using Conn = ArgessAccWin.CGolobalValue;

    public class TblCustomerBLL
    {
        /// <summary>
        /// Opens the customer's sub-detail account under gDetailID, then inserts the customer
        /// linked to it. Returns the model with its new keys.
        /// </summary>
        public TblCustomerModel Insert(TblCustomerModel customer, Guid gDetailID, Guid guCode)
        {
            customer.GCustomerID = Guid.NewGuid();
            customer.GSubDetailID = Guid.NewGuid();
            customer.GDetailID = gDetailID;
            ErpDb.Exec(Conn.sqlconectionString,
                "INSERT INTO tblSubDetail (GSubDetailID, GDetailID, SubDetailNo, SubDetailName, CreatedBy) VALUES (@s, @d, @no, @name, @by) " +
                "INSERT INTO tblCustomer (GCustomerID, GSubDetailID, GDetailID, CustNo, CustName, CompanyName, CustTypeCode, NationalID, Phone, Mobile, Email, Address, PostCode, CustDesc, RegisterDate, CreatedBy) " +
                "VALUES (@c, @s, @d, @no, @name, @company, @type, @national, @phone, @mobile, @email, @address, @post, @desc, @reg, @by)",
                "@s", customer.GSubDetailID, "@d", gDetailID, "@no", customer.CustNo, "@name", customer.CustName, "@by", guCode,
                "@c", customer.GCustomerID, "@company", customer.CompanyName, "@type", customer.CustTypeCode, "@national", customer.NationalID,
                "@phone", customer.Phone, "@mobile", customer.Mobile, "@email", customer.Email, "@address", customer.Address,
                "@post", customer.PostCode, "@desc", customer.CustDesc, "@reg", customer.RegisterDate);
            return customer;
        }
    }
}
