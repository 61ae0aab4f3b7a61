/*
 * Product record whose Discount amount is derived from Price and the percentage DiscountP.
 */
using System;

namespace WebShopSync.Model
{
    public class WooKalaModel
    {
        public Guid GKalaID { get; set; }
        public string KalaNo { get; set; }
        public string KalaName { get; set; }
        public string KalaDesc { get; set; }
        public decimal Price { get; set; }
        public decimal DiscountP { get; set; }
        /// <summary>
        /// Price times DiscountP over 100; for example, Price 200000 with DiscountP 15 gives 30000.
        /// </summary>
        public decimal Discount { get { return (Price * DiscountP) / 100; } }
        public decimal Quantity { get; set; }
        public long WebShopID { get; set; }
        public long PWebShopID { get; set; }

    }
}
