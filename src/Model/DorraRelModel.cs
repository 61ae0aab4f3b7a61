/*
 * Holds an invoice header and its detail lines, whose prices are derived from fees and a rate.
 */
using System;
using System.Collections.Generic;

namespace WebShopSync.Model
{
    public class DorraRelOrderModel
    {
        public int InvID { get; set; }
        public int ServiceID { get; set; }
        public string HBL { get; set; }
        public string Client { get; set; }
        public string Client_Code { get; set; }
        public DateTime InvDate { get; set; }
        public List<DorraRelOrderDetailModel> dorraRelOrderDetailModels { get; set; }
        /// <summary>
        /// Starts with an empty detail list, so lines can be added without a null check.
        /// </summary>
        public DorraRelOrderModel()
        {
            dorraRelOrderDetailModels = new List<DorraRelOrderDetailModel>();
        }
    }
    public class DorraRelOrderDetailModel
    {
        public string DesFa { get; set; }
        public string ServiceCode { get; set; }
        public int InvID { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitFee { get; set; }
        public decimal Rate { get; set; }
        public decimal VATFee { get; set; }
        public decimal Discunt { get; set; }
        /// <summary>
        /// Each price is its fee times Rate. For example, UnitFee 1000, Rate 2 and Quantity 3 give
        /// UnitPrice 2000 and QFPrice 6000, which excludes discount and VAT.
        /// </summary>
        public decimal DiscuntPrice { get { return Discunt * Rate; } }
        public decimal VATPrice { get { return VATFee * Rate; } }
        public decimal UnitPrice { get { return UnitFee * Rate; } }
        public decimal QFPrice { get { return UnitPrice * Quantity; } }
    }
}
