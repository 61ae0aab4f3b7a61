/*
 * A BistBaft row as read by bistbaftClass; only SelectAllBistBaft fills ErrorLog.
 */
using System;
using WooCommerceNET.WooCommerce.v2;

namespace WebShopSync.Model
{
    public class bistbaftModel
    {
        public long Id { get; set; }
        public int shippingCost { get; set; }
        public String preFactorDate { get; set; }
        public String ErrorLog { get; set; }
    }
}
