// Stand-in for the maker's BuyAndSale library: the session values and entities this project uses.
using System;
using System.Data;
using ErpStandIn;

namespace BuyAndSale
{
    /// <summary>The ERP session: company, fiscal year and user that the launcher passed in.</summary>
    public static class CGolobalValue
    {
        public static string sqlconectionString;
        public static string CompName, CompStaf, CompTel, CompFax, CompAddress;
        public static int year;
        public static string FromDate, ToDate;
        public static string User_Code, User_Name;
        public static Guid GuCode;
        public static GlobalValueModel globalValue = new GlobalValueModel();

        /// <summary>Reads the user's Guid and name from tblUser.</summary>
        public static void getUCodeByID(string userCode)
        {
            DataTable user = ErpDb.Table(sqlconectionString, "SELECT GUserID, UserName FROM tblUser WHERE UserCode = @code", "@code", userCode);
            if (user.Rows.Count == 0) return;
            GuCode = (Guid)user.Rows[0]["GUserID"];
            User_Name = user.Rows[0]["UserName"].ToString();
        }

        /// <summary>Reads the fiscal year's global accounts.</summary>
        public static void getGlobalValue()
        {
            DataTable row = ErpDb.Table(sqlconectionString, "SELECT GMDaryaftAccCodeID, GMPorsantAccCodeID, GMSaleAccCodeID FROM tblGlobalValue WHERE FinancialYear = @year", "@year", year);
            if (row.Rows.Count == 0) return;
            globalValue.GMDaryaftAccCodeID = (Guid)row.Rows[0]["GMDaryaftAccCodeID"];
            globalValue.GMPorsantAccCodeID = (Guid)row.Rows[0]["GMPorsantAccCodeID"];
            globalValue.GMSaleAccCodeID = (Guid)row.Rows[0]["GMSaleAccCodeID"];
        }

        /// <summary>Whether a Shamsi date ("yyyy/MM/dd", or with dashes) lies in the fiscal year, FromDate to ToDate.</summary>
        public static bool CheckYearDate(string date)
        {
            date = date?.Replace('-', '/');
            return string.CompareOrdinal(date, FromDate) >= 0 && string.CompareOrdinal(date, ToDate) <= 0;
        }
    }

    public class GlobalValueModel
    {
        public Guid GMDaryaftAccCodeID { get; set; }
        public Guid GMPorsantAccCodeID { get; set; }
        public Guid GMSaleAccCodeID { get; set; }
    }
}

namespace BuyAndSale.Data
{
    public static class Config
    {
        public static string sqlconstr;
    }
}

namespace BuyAndSale.Entity
{
    public class VisitorToCustomerModel
    {
        public Guid GVisitorID { get; set; }
        public string VisitorName { get; set; }
        public Guid GCustomerID { get; set; }
    }
}

namespace BuyAndSale.Entity
{
    /// <summary>An addition or deduction (discount, tax, shipping...) that a sale document can carry.</summary>
    public class SaleElementModel
    {
        public Guid GSaleElementsID { get; set; }
        public string ElementName { get; set; }
        public int CalcKindCode { get; set; }
        public int ElementKindCode { get; set; }
        public int Active { get; set; }
    }
}

namespace BuyAndSale.Business
{
    using System.Collections.Generic;
    using BuyAndSale.Entity;

    public class SaleElementBLL
    {
        /// <summary>The sale elements whose name contains the filter ("" for all).</summary>
        public List<SaleElementModel> SelectAll(string filter = "")
        {
            var list = new List<SaleElementModel>();
            foreach (DataRow row in ErpDb.Table(BuyAndSale.Data.Config.sqlconstr,
                "SELECT GSaleElementID, ElementName, CalcKindCode, ElementKindCode, Active FROM tblSaleElement WHERE ElementName LIKE @f ORDER BY ElementName",
                "@f", "%" + filter + "%").Rows)
                list.Add(new SaleElementModel
                {
                    GSaleElementsID = (Guid)row["GSaleElementID"], ElementName = row["ElementName"].ToString(),
                    CalcKindCode = Convert.ToInt32(row["CalcKindCode"]), ElementKindCode = Convert.ToInt32(row["ElementKindCode"]), Active = Convert.ToInt32(row["Active"])
                });
            return list;
        }
    }
}
