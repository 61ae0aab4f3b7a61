// Stand-in for the WooCommerceNET library, written for this project: WooCommerce REST (JSON, snake_case) over HTTP.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using ShopClients;

namespace WooCommerceNET
{
    /// <summary>
    /// Where the shop's REST API lives and how to sign in to it. url is the API root, e.g.
    /// "http://127.0.0.1:8080/wp-json/wc/v3/"; a resource is requested as {url}{resource}/{id}.
    /// With authorizedHeader the key and secret go in a basic auth header, otherwise as the
    /// consumer_key and consumer_secret query parameters.
    /// </summary>
    public class RestAPI
    {
        private readonly string url;
        private readonly string key;
        private readonly string secret;
        private readonly bool authorizedHeader;

        public RestAPI(string url, string key, string secret, bool authorizedHeader = true)
        {
            if (string.IsNullOrEmpty(url)) throw new ArgumentException("The API url is required.", nameof(url));
            this.url = url.EndsWith("/") ? url : url + "/";
            this.key = key;
            this.secret = secret;
            this.authorizedHeader = authorizedHeader;
        }

        public string Url => url;

        internal string BuildUrl(string endpoint, Dictionary<string, string> parms)
        {
            var query = new List<KeyValuePair<string, string>>();
            if (parms != null) query.AddRange(parms);
            if (!authorizedHeader)
            {
                query.Add(new KeyValuePair<string, string>("consumer_key", key ?? ""));
                query.Add(new KeyValuePair<string, string>("consumer_secret", secret ?? ""));
            }
            return JsonHttp.AddQuery(url + endpoint.TrimStart('/'), query);
        }

        internal AuthenticationHeaderValue Auth => authorizedHeader ? JsonHttp.Basic(key, secret) : null;

        internal Task<T> SendAsync<T>(HttpMethod method, string endpoint, Dictionary<string, string> parms, object body = null)
        {
            return JsonHttp.SendAsync<T>(method, BuildUrl(endpoint, parms), Auth, body);
        }
    }
}

namespace WooCommerceNET.Base
{
    /// <summary>One REST resource ("customers", "orders", ...) of the shop: get, list, add, update.</summary>
    public class WCItem<T> where T : class
    {
        protected readonly RestAPI API;

        public WCItem(RestAPI api, string endpoint)
        {
            API = api ?? throw new ArgumentNullException(nameof(api));
            APIEndpoint = endpoint;
        }

        public string APIEndpoint { get; }

        /// <summary>GET {url}{endpoint}/{id}</summary>
        public Task<T> Get(ulong id, Dictionary<string, string> parms = null)
        {
            return API.SendAsync<T>(HttpMethod.Get, APIEndpoint + "/" + id, parms);
        }

        /// <summary>GET {url}{endpoint}, parms as the query (page, per_page, search, ...).</summary>
        public async Task<List<T>> GetAll(Dictionary<string, string> parms = null)
        {
            var list = await API.SendAsync<List<T>>(HttpMethod.Get, APIEndpoint, parms).ConfigureAwait(false);
            return list ?? new List<T>();
        }

        /// <summary>POST {url}{endpoint}; returns the stored record.</summary>
        public Task<T> Add(T item, Dictionary<string, string> parms = null)
        {
            return API.SendAsync<T>(HttpMethod.Post, APIEndpoint, parms, item);
        }

        /// <summary>PUT {url}{endpoint}/{id}; returns the stored record.</summary>
        public Task<T> Update(ulong id, T item, Dictionary<string, string> parms = null)
        {
            return API.SendAsync<T>(HttpMethod.Put, APIEndpoint + "/" + id, parms, item);
        }
    }
}

namespace WooCommerceNET.WooCommerce.v3
{
    using WooCommerceNET.Base;

    /// <summary>Entry point to the v3 resources.</summary>
    public class WCObject
    {
        public WCObject(RestAPI api)
        {
            API = api ?? throw new ArgumentNullException(nameof(api));
            Customer = new WCItem<Customer>(api, "customers");
        }

        public RestAPI API { get; }

        public WCItem<Customer> Customer { get; }
    }

    public class Customer
    {
        public ulong? id { get; set; }
        public string email { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public CustomerBilling billing { get; set; }
        public List<CustomerMeta> meta_data { get; set; } = new List<CustomerMeta>();
    }

    public class CustomerBilling
    {
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string city { get; set; }
        public string postcode { get; set; }
        public string phone { get; set; }
    }

    public class CustomerMeta
    {
        public ulong? id { get; set; }
        public string key { get; set; }
        /// <summary>Any JSON value: a string, a number, or an object/array (then a JToken).</summary>
        public object value { get; set; }
    }
}

namespace WooCommerceNET.WooCommerce.v2
{
    /// <summary>One line of an order's line_items.</summary>
    public class OrderLineItem
    {
        public ulong? id { get; set; }
        public string name { get; set; }
        public ulong? product_id { get; set; }
        public ulong? variation_id { get; set; }
        public decimal? quantity { get; set; }
        public decimal? subtotal { get; set; }
        public decimal? total { get; set; }
        public string sku { get; set; }
        public decimal? price { get; set; }
    }
}
