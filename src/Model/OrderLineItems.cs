/*
 * Extends the WooCommerceNET order line item with a Guid GKalaId and a Discount amount.
 */
using System;
using WooCommerceNET.WooCommerce.v2;

namespace WebShopSync.Model
{
    public class OrderLineItems : OrderLineItem
    {
        public Guid GKalaId { get; set; }
        public decimal Discount { get; set; }
    }
}
