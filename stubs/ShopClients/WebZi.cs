// Stand-in for the WebZi shop client library, written for this project: its orders API (JSON over HTTP)
// and the models it answers with.
using System.Collections.Generic;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using ShopClients;
using WebZi.Models;

namespace WebZi.Factories
{
    /// <summary>
    /// The shop's orders under baseUrl, with the account sent as a Bearer token:
    /// GET {baseUrl}/orders?filter[AddedAt]=[from,to] answers {"orders":[...]} (AddedAt is the order's
    /// Shamsi time, "yyyy-MM-dd HH:mm:ss", both ends included), and GET {baseUrl}/orders/{id} answers
    /// {"order":{...}}. Orders go in by POST {baseUrl}/orders with the order's fields.
    /// </summary>
    public class OrdersFactory
    {
        private readonly string baseUrl;
        private readonly AuthenticationHeaderValue auth;

        public OrdersFactory(string account, string baseUrl)
        {
            this.baseUrl = baseUrl;
            auth = JsonHttp.Bearer(account);
        }

        /// <summary>The orders whose AddedAt lies between the filter's "from" and "to".</summary>
        public List<OrderModel2> GetOrdersByDate(Dictionary<string, string> filter)
        {
            var query = new Dictionary<string, string> { { "filter[AddedAt]", "[" + filter["from"] + "," + filter["to"] + "]" } };
            return JsonHttp.ToList<OrderModel2>(JsonHttp.Get(JsonHttp.AddQuery(JsonHttp.Combine(baseUrl, "orders"), query), auth), "orders");
        }

        /// <summary>One whole order, with its products and activities; throws when the shop cannot return it.</summary>
        public OrderModel GetOrder(int id)
        {
            return JsonHttp.ToObject<OrderModel>((JsonHttp.Get(JsonHttp.Combine(baseUrl, "orders/" + id), auth) as JObject)?["order"]);
        }
    }
}

namespace WebZi.Models
{
    /// <summary>An order as the list gives it: Total is the shop's text of the amount.</summary>
    public class OrderModel2
    {
        public string Id { get; set; }
        public string AddedAt { get; set; }
        public string PaymentMethod { get; set; }
        public string Total { get; set; }
    }

    /// <summary>A whole order: LastOrderState "6" is completed, "7" cancelled.</summary>
    public class OrderModel
    {
        public string Id { get; set; }
        public string AddedAt { get; set; }
        public string LastOrderState { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentMethodValue { get; set; }
        public string CustomerName { get; set; }
        public string CustomerMobile { get; set; }
        public string CustomerAddress { get; set; }
        public decimal Total { get; set; }
        public decimal TotalProducts { get; set; }
        public decimal TotalShipping { get; set; }
        public decimal TotalDiscounts { get; set; }
        public string CouponDiscounts { get; set; }
        public List<ProductModel> Products { get; set; } = new List<ProductModel>();
        public List<ActivityModel> Activities { get; set; } = new List<ActivityModel>();
    }

    /// <summary>A step of the order's history.</summary>
    public class ActivityModel
    {
        public string FormattedDate { get; set; }
    }

    /// <summary>
    /// A line of an order. CombinationId and TorrevanDescription are not the shop's: they carry the
    /// ERP item and description that the caller sets.
    /// </summary>
    public class ProductModel
    {
        public string Id { get; set; }
        public string Sku { get; set; }
        public string Name { get; set; }
        public string Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public System.Guid CombinationId { get; set; }
        public string TorrevanDescription { get; set; }
    }
}
