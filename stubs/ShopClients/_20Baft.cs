// Stand-in for the 20Baft shop client library, written for this project: its orders API (JSON over HTTP)
// and the models it answers with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using _20Baft.Models;
using ShopClients;

namespace _20Baft.Factories
{
    /// <summary>
    /// The shop's orders under baseUrl, with the account sent as a Bearer token:
    /// GET {baseUrl}/orders?from=&amp;to= (Shamsi dates, yyyy-MM-dd, both ends included) and
    /// GET {baseUrl}/orders/{id}.
    /// </summary>
    public class OrdersFactory
    {
        private const int PageSize = 100;
        private readonly string baseUrl;
        private readonly AuthenticationHeaderValue auth;

        public OrdersFactory(string account, string baseUrl)
        {
            this.baseUrl = baseUrl;
            auth = JsonHttp.Bearer(account);
        }

        /// <summary>Every order of the filter's date range (its from and to), read page by page.</summary>
        public OrdersModel GetOrdersByDate(Dictionary<string, string> filter)
        {
            var orders = new OrdersModel();
            for (int page = 1; ; page++)
            {
                var query = filter.Concat(new Dictionary<string, string> { { "page", page.ToString() }, { "per_page", PageSize.ToString() } });
                var batch = JsonHttp.Get<List<Data>>(JsonHttp.AddQuery(JsonHttp.Combine(baseUrl, "orders"), query), auth) ?? new List<Data>();
                orders.data.AddRange(batch);
                if (batch.Count < PageSize) return orders;
            }
        }

        /// <summary>One whole order, with its user and products; throws when the shop cannot return it.</summary>
        public OrderModel GetOrder(long id)
        {
            return new OrderModel { data = JsonHttp.Get<Data>(JsonHttp.Combine(baseUrl, "orders/" + id), auth) };
        }
    }
}

namespace _20Baft.Models
{
    /// <summary>The orders of a date range (each with its id, shipping cost and date).</summary>
    public class OrdersModel
    {
        public List<Data> data { get; set; } = new List<Data>();
    }

    public class OrderModel
    {
        public Data data { get; set; }
    }

    /// <summary>An order: pre_factor_date is its Shamsi date (yyyy-MM-dd).</summary>
    public class Data
    {
        public long id { get; set; }
        public User user { get; set; }
        public string pre_factor_date { get; set; }
        public int shipping_cost { get; set; }
        public List<Product> products { get; set; } = new List<Product>();
    }

    /// <summary>The ordering user; id 0 is a guest.</summary>
    public class User
    {
        public long? id { get; set; }
        public string name { get; set; }
        public string family { get; set; }
        public string mobile { get; set; }
        public string national_code { get; set; }
        public string phone { get; set; }
        public string address { get; set; }
    }

    /// <summary>An order line; part_id 0 means no product. GKalaId is not the shop's: it carries the ERP item that the caller matched.</summary>
    public class Product
    {
        public long id { get; set; }
        public long order_id { get; set; }
        public long part_id { get; set; }
        public string sku { get; set; }
        public string description { get; set; }
        public int quantity { get; set; }
        public decimal price { get; set; }
        public decimal discount { get; set; }
        public Guid GKalaId { get; set; }
    }
}
