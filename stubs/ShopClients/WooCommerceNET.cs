// Stand-in for the WooCommerceNET library, written for this project: WooCommerce REST (JSON, snake_case) over HTTP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ShopClients;

namespace WooCommerceNET
{
    /// <summary>
    /// Where the shop's REST API lives and how to sign in to it. url is the API root, e.g.
    /// "http://127.0.0.1:8080/wp-json/wc/v3/"; a resource is requested as {url}{resource}/{id}.
    /// With authorizedHeader the key and secret go in a basic auth header, otherwise as the
    /// consumer_key and consumer_secret query parameters. With WCAuthWithJWT the key and secret are
    /// a WordPress user name and password, traded once for a token at {site}/wp-json/jwt-auth/v1/token,
    /// which then goes as a Bearer header.
    /// The optional hooks: jsonSerializeFunc turns a body into JSON text, jsonDeserializeFunc turns
    /// an answer's text into the asked-for type, requestFilter may add headers to each request and
    /// responseFilter sees each response's headers. Left null, Newtonsoft.Json is used and nothing is
    /// filtered. (The hooks take System.Net types only, so callers need no System.Net.Http reference.)
    /// </summary>
    public class RestAPI
    {
        private readonly string url;
        private readonly string key;
        private readonly string secret;
        private readonly bool authorizedHeader;
        private readonly Func<object, string> jsonSerializeFunc;
        private readonly Func<string, Type, object> jsonDeserializeFunc;
        private readonly Action<WebHeaderCollection> requestFilter;
        private readonly Action<WebHeaderCollection> responseFilter;
        private readonly SemaphoreSlim tokenGate = new SemaphoreSlim(1, 1);
        private string jwtToken;

        public RestAPI(string url, string key, string secret, bool authorizedHeader = true,
            Func<object, string> jsonSerializeFunc = null, Func<string, Type, object> jsonDeserializeFunc = null,
            Action<WebHeaderCollection> requestFilter = null, Action<WebHeaderCollection> responseFilter = null)
        {
            if (string.IsNullOrEmpty(url)) throw new ArgumentException("The API url is required.", nameof(url));
            this.url = url.EndsWith("/") ? url : url + "/";
            this.key = key;
            this.secret = secret;
            this.authorizedHeader = authorizedHeader;
            this.jsonSerializeFunc = jsonSerializeFunc;
            this.jsonDeserializeFunc = jsonDeserializeFunc;
            this.requestFilter = requestFilter;
            this.responseFilter = responseFilter;
        }

        public string Url => url;

        /// <summary>Sign in with a JWT token (key = user name, secret = password) instead of the API keys.</summary>
        public bool WCAuthWithJWT { get; set; }

        /// <summary>
        /// {url}{endpoint} with parms appended as the query string as given: the pairs are joined as
        /// key=value with "&amp;", and a value is not escaped beyond what would break the URL (spaces, #, +,
        /// non-ASCII), so a value may carry further pairs, e.g. "id&amp;_fields[]=name" for _fields[].
        /// </summary>
        internal string BuildUrl(string endpoint, Dictionary<string, string> parms)
        {
            var pairs = new List<string>();
            if (parms != null)
                pairs.AddRange(parms.Where(p => p.Key != null).Select(p => Raw(p.Key) + "=" + Raw(p.Value)));
            if (!authorizedHeader && !WCAuthWithJWT)
            {
                pairs.Add("consumer_key=" + Uri.EscapeDataString(key ?? ""));
                pairs.Add("consumer_secret=" + Uri.EscapeDataString(secret ?? ""));
            }
            var full = url + (endpoint ?? "").TrimStart('/');
            return pairs.Count == 0 ? full : full + (full.Contains("?") ? "&" : "?") + string.Join("&", pairs);
        }

        private static string Raw(string text)
        {
            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(text ?? ""))
            {
                var c = (char)b;
                if (b < 0x21 || b > 0x7E || c == '#' || c == '+' || c == '"' || c == '<' || c == '>')
                    sb.Append('%').Append(b.ToString("X2"));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>{site}/wp-json/jwt-auth/v1/token, the site being the part of url before "wp-json/".</summary>
        internal string TokenUrl
        {
            get
            {
                var at = url.IndexOf("/wp-json/", StringComparison.OrdinalIgnoreCase);
                var site = at >= 0 ? url.Substring(0, at) : new Uri(url).GetLeftPart(UriPartial.Authority);
                return site + "/wp-json/jwt-auth/v1/token";
            }
        }

        private async Task<AuthenticationHeaderValue> AuthAsync()
        {
            if (!WCAuthWithJWT) return authorizedHeader ? JsonHttp.Basic(key, secret) : null;
            if (jwtToken == null)
            {
                await tokenGate.WaitAsync().ConfigureAwait(false);
                try
                {
                    if (jwtToken == null)
                    {
                        var body = new JObject { ["username"] = key ?? "", ["password"] = secret ?? "" }.ToString(Formatting.None);
                        var text = await JsonHttp.SendTextAsync(HttpMethod.Post, TokenUrl, null, body, RequestHook, ResponseHook).ConfigureAwait(false);
                        var token = (string)(JToken.Parse(text) as JObject)?["token"];
                        if (string.IsNullOrEmpty(token))
                            throw new InvalidOperationException("The JWT token answer of " + TokenUrl + " has no token: " + text);
                        jwtToken = token;
                    }
                }
                finally
                {
                    tokenGate.Release();
                }
            }
            return JsonHttp.Bearer(jwtToken);
        }

        private Action<HttpRequestMessage> RequestHook => requestFilter == null ? null : (Action<HttpRequestMessage>)(request =>
        {
            var headers = new WebHeaderCollection();
            requestFilter(headers);
            foreach (string name in headers.AllKeys)
                if (!request.Headers.TryAddWithoutValidation(name, headers[name]))
                    request.Content?.Headers.TryAddWithoutValidation(name, headers[name]);
        });

        private Action<HttpResponseMessage> ResponseHook => responseFilter == null ? null : (Action<HttpResponseMessage>)(response =>
        {
            var headers = new WebHeaderCollection();
            foreach (var h in response.Headers.Concat(response.Content?.Headers ?? Enumerable.Empty<KeyValuePair<string, IEnumerable<string>>>()))
                headers.Add(h.Key, string.Join(", ", h.Value));
            responseFilter(headers);
        });

        internal async Task<T> SendAsync<T>(HttpMethod method, string endpoint, Dictionary<string, string> parms, object body = null)
        {
            string json = null;
            if (body != null)
                json = jsonSerializeFunc != null ? jsonSerializeFunc(body) : JsonConvert.SerializeObject(body, JsonHttp.Settings);
            var auth = await AuthAsync().ConfigureAwait(false);
            var text = await JsonHttp.SendTextAsync(method, BuildUrl(endpoint, parms), auth, json, RequestHook, ResponseHook).ConfigureAwait(false);
            if (string.IsNullOrWhiteSpace(text)) return default(T);
            if (jsonDeserializeFunc != null) return (T)jsonDeserializeFunc(text, typeof(T));
            return JsonHttp.ToObject<T>(JToken.Parse(text));
        }
    }
}

namespace WooCommerceNET.Base
{
    /// <summary>One REST resource ("customers", "orders", "products", ...) of the shop: get, list, add, update.</summary>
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

        /// <summary>GET {url}{endpoint}, parms as the query (page, per_page, _fields[], status, after, ...).</summary>
        public async Task<List<T>> GetAll(Dictionary<string, string> parms = null)
        {
            var list = await API.SendAsync<List<T>>(HttpMethod.Get, APIEndpoint, parms).ConfigureAwait(false);
            return list ?? new List<T>();
        }

        /// <summary>POST {url}{endpoint}; returns the stored record (with its new id).</summary>
        public Task<T> Add(T item, Dictionary<string, string> parms = null)
        {
            return API.SendAsync<T>(HttpMethod.Post, APIEndpoint, parms, item);
        }

        /// <summary>PUT {url}{endpoint}/{id} with the item's non-null fields; returns the stored record.</summary>
        public Task<T> Update(ulong id, T item, Dictionary<string, string> parms = null)
        {
            return API.SendAsync<T>(HttpMethod.Put, APIEndpoint + "/" + id, parms, item);
        }
    }

    /// <summary>A resource under a parent record, e.g. a product's variations: {url}{parent}/{parentId}/{endpoint}.</summary>
    public class WCSubItem<T> where T : class
    {
        protected readonly RestAPI API;

        public WCSubItem(RestAPI api, string parentEndpoint, string endpoint)
        {
            API = api ?? throw new ArgumentNullException(nameof(api));
            ParentEndpoint = parentEndpoint;
            APIEndpoint = endpoint;
        }

        public string ParentEndpoint { get; }

        public string APIEndpoint { get; }

        private string Path(ulong parentId) => ParentEndpoint + "/" + parentId + "/" + APIEndpoint;

        /// <summary>GET {url}{parent}/{parentId}/{endpoint}, parms as the query.</summary>
        public async Task<List<T>> GetAll(ulong? parentId, Dictionary<string, string> parms = null)
        {
            if (parentId == null) throw new ArgumentNullException(nameof(parentId));
            var list = await API.SendAsync<List<T>>(HttpMethod.Get, Path(parentId.Value), parms).ConfigureAwait(false);
            return list ?? new List<T>();
        }

        /// <summary>GET {url}{parent}/{parentId}/{endpoint}/{id}</summary>
        public Task<T> Get(ulong id, ulong parentId, Dictionary<string, string> parms = null)
        {
            return API.SendAsync<T>(HttpMethod.Get, Path(parentId) + "/" + id, parms);
        }

        /// <summary>POST {url}{parent}/{parentId}/{endpoint}; returns the stored record.</summary>
        public Task<T> Add(T item, ulong parentId, Dictionary<string, string> parms = null)
        {
            return API.SendAsync<T>(HttpMethod.Post, Path(parentId), parms, item);
        }

        /// <summary>PUT {url}{parent}/{parentId}/{endpoint}/{id} with the item's non-null fields.</summary>
        public Task<T> Update(ulong id, T item, ulong parentId, Dictionary<string, string> parms = null)
        {
            return API.SendAsync<T>(HttpMethod.Put, Path(parentId) + "/" + id, parms, item);
        }
    }

    /// <summary>
    /// WooCommerce sends money as strings ("120000", "1234.50"): reads a string or a number (an empty
    /// string as null) and writes the value back as an invariant-culture string.
    /// </summary>
    internal sealed class MoneyAsString : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(decimal?) || objectType == typeof(decimal);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Null:
                case JsonToken.Undefined:
                    return objectType == typeof(decimal) ? (object)0m : null;
                case JsonToken.Integer:
                case JsonToken.Float:
                    return Convert.ToDecimal(reader.Value, CultureInfo.InvariantCulture);
                case JsonToken.String:
                    var text = ((string)reader.Value).Trim();
                    if (text.Length == 0) return objectType == typeof(decimal) ? (object)0m : null;
                    if (decimal.TryParse(text, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out var d)) return d;
                    throw new JsonSerializationException("Not an amount: \"" + text + "\" at " + reader.Path);
                default:
                    throw new JsonSerializationException("Unexpected " + reader.TokenType + " for an amount at " + reader.Path);
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null) writer.WriteNull();
            else writer.WriteValue(((decimal)value).ToString(CultureInfo.InvariantCulture));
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
            Product = new WCProductItem(api);
            Order = new WCItem<Order>(api, "orders");
        }

        public RestAPI API { get; }

        public WCItem<Customer> Customer { get; }

        /// <summary>products, and through .Variations each product's variations.</summary>
        public WCProductItem Product { get; }

        public WCItem<Order> Order { get; }
    }

    /// <summary>The products resource plus its variations sub-resource (products/{id}/variations).</summary>
    public class WCProductItem : WCItem<Product>
    {
        public WCProductItem(RestAPI api) : base(api, "products")
        {
            Variations = new WCSubItem<Variation>(api, "products", "variations");
        }

        public WCSubItem<Variation> Variations { get; }
    }

    // ---- products ---------------------------------------------------------------------------------

    /// <summary>A product; members left null are not sent, so an Update only changes the fields set.</summary>
    public class Product
    {
        public ulong? id { get; set; }
        public string name { get; set; }
        /// <summary>simple, variable, grouped, external.</summary>
        public string type { get; set; }
        /// <summary>draft, pending, private, publish.</summary>
        public string status { get; set; }
        public string description { get; set; }
        public string sku { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? price { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? regular_price { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? sale_price { get; set; }
        public bool? manage_stock { get; set; }
        public int? stock_quantity { get; set; }
        public ulong? parent_id { get; set; }
        public List<ProductAttributeLine> attributes { get; set; }
        /// <summary>Ids of the product's variations (read only).</summary>
        public List<ulong> variations { get; set; }
    }

    /// <summary>One attribute of a product, e.g. size with options S, M, L; variation marks it as used by variations.</summary>
    public class ProductAttributeLine
    {
        public string name { get; set; }
        public bool? visible { get; set; }
        public bool? variation { get; set; }
        public List<string> options { get; set; }
    }

    /// <summary>A variation of a variable product.</summary>
    public class Variation
    {
        public ulong? id { get; set; }
        public string sku { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? price { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? regular_price { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? sale_price { get; set; }
        public bool? manage_stock { get; set; }
        public int? stock_quantity { get; set; }
        public List<VariationAttribute> attributes { get; set; }
    }

    /// <summary>The option a variation takes for one of its product's attributes.</summary>
    public class VariationAttribute
    {
        public string name { get; set; }
        public string option { get; set; }
    }

    // ---- orders -----------------------------------------------------------------------------------

    public class Order
    {
        public ulong? id { get; set; }
        /// <summary>pending, processing, on-hold, completed, cancelled, refunded, failed.</summary>
        public string status { get; set; }
        public DateTime? date_created { get; set; }
        public DateTime? date_completed { get; set; }
        public ulong? customer_id { get; set; }
        public string payment_method_title { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? shipping_total { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? total { get; set; }
        public OrderBilling billing { get; set; }
        public OrderShipping shipping { get; set; }
        public List<OrderLineItem> line_items { get; set; }
    }

    public class OrderBilling
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string address_1 { get; set; }
        public string phone { get; set; }
    }

    public class OrderShipping
    {
        public string address_1 { get; set; }
    }

    /// <summary>One line of an order's line_items (the v2 fields).</summary>
    public class OrderLineItem : WooCommerceNET.WooCommerce.v2.OrderLineItem
    {
    }

    // ---- customers --------------------------------------------------------------------------------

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
    using WooCommerceNET.Base;

    /// <summary>One line of an order's line_items. Money is a string in the JSON, except price (a number).</summary>
    public class OrderLineItem
    {
        public ulong? id { get; set; }
        public string name { get; set; }
        public ulong? product_id { get; set; }
        public ulong? variation_id { get; set; }
        public decimal? quantity { get; set; }
        public string tax_class { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? subtotal { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? subtotal_tax { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? total { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? total_tax { get; set; }
        public List<OrderLineItemTax> taxes { get; set; }
        public List<OrderLineItemMeta> meta_data { get; set; }
        public string sku { get; set; }
        public decimal? price { get; set; }
    }

    /// <summary>One tax rate's share of an order line.</summary>
    public class OrderLineItemTax
    {
        public ulong? id { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? total { get; set; }
        [JsonConverter(typeof(MoneyAsString))] public decimal? subtotal { get; set; }
    }

    /// <summary>A meta entry of an order line (e.g. the chosen attribute of a variation).</summary>
    public class OrderLineItemMeta
    {
        public ulong? id { get; set; }
        public string key { get; set; }
        /// <summary>Any JSON value: a string, a number, or an object/array (then a JToken).</summary>
        public object value { get; set; }
    }
}
