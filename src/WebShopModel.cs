/*
 * Property-only data classes with one computed price and two date getters. Each date getter parses
 * a stored date string with DateTime.Parse, passes the result to AHelper.ToShamsi, and returns an
 * empty string if either step throws, so reading these properties never raises an exception.
 */
using System;

namespace WebShopSync
{
    public class WebShopModel
    {
        public WebShopModel()
        {
        }
    }

   public class MojodiKalaModel
    {
        public string bKalaNo { get; set; }
        public string bKalaName { get; set; }
        public long pshkalaId { get; set; }
        public long shkalaId { get; set; }
        public Guid GKalaId { get; set; }
        public decimal Mojodi { get; set; }
        public string Error { get; set; }
        public int Status { get; set; }
    }

    public class KalaModel
    {
        public long pshkalaId { get; set; }
        public long shkalaId { get; set; }
        public string shkalaName { get; set; }
        public decimal shprice { get; set; }

        public decimal dprice { get; set; }
        /// <summary>
        /// Computed on every read from shprice minus dprice and has no setter. For example, shprice
        /// 120000 and dprice 15000 give 105000. A dprice above shprice gives a negative value.
        /// </summary>
        public decimal adprice { get { return shprice - dprice; } }
        public Guid bGKalaID { get; set; }
        public string bKalaNo { get; set; }
        public string bKalaName { get; set; }

    public int Status { get; set; }
        public string Error { get; set; }
        public string Desc { get; set; }
    }

    public class CustomerModel
    {
        public long shcustomerId { get; set; }
        public string shCustomerName { get; set; }
        public string shCustomerPhone { get; set; }
        public Guid bGCustomerID { get; set; }
        public string bCustNo { get; set; }
        public string bCustName { get; set; }
        public string bPhone { get; set; }
        public string bMobile { get; set; }

    }

    public class TorrevanSaleRequestModel
    {
        public long OrderId { get; set; }
        /// <summary>
        /// Kept as raw text and only parsed when ShamsiOrderDate is read, using DateTime.Parse with
        /// the current culture's rules.
        /// </summary>
        public string orderDate { get; set; }
        public string InvoiceDate { get; set; }
        public string delivery_date { get; set; }
        public decimal total_paid { get; set; }

        public string Payment { get; set; }
        public string DataFromSite { get; set; }
        public string ShamsiOrderDate
        {
            get
            {
                string sWebShamsiOrderDate = "";
                // A null, empty or unparsable orderDate makes DateTime.Parse throw, and the empty
                // catch turns that, or any failure inside ToShamsi, into the "" set above.
                try
                {
                    sWebShamsiOrderDate = DPA.CommonLibrary.AHelper.ToShamsi(DateTime.Parse(this.orderDate));

                }
                catch
                { }

                return sWebShamsiOrderDate;

            }
        }
        public string ShamsiDeliveryDate
        {
            get
            {
                // Same fallback as ShamsiOrderDate, written as an early return: a failed parse of
                // delivery_date or a failed conversion yields string.Empty.
                try
                {
                    return DPA.CommonLibrary.AHelper.ToShamsi(DateTime.Parse(this.delivery_date));
                }
                catch { return string.Empty; }

            }
        }
        public string SaleReqDesc { get; set; }
        public Guid GSaleRequestMasterID { get; set; }
        public Guid GBranchID { get; set; }
    }


    /// <summary>
    /// One dbo.WebShopSetting row: a Key and Value of the web shop whose APIType is Type.
    /// </summary>
    public class WebShopSettingModel
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
