// Stand-in for the Bukimedia.PrestaSharp library, written for this project: PrestaShop webservice JSON over HTTP.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Bukimedia.PrestaSharp.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ShopClients;

namespace Bukimedia.PrestaSharp.Factories
{
    /// <summary>
    /// PrestaShop webservice access shared by the factories. The account is the webservice key,
    /// sent as the basic auth user with an empty password. GET {baseUrl}{resource}/{id}?output_format=JSON
    /// answers {"customer":{...}}; GET {baseUrl}{resource}?display=full&amp;filter[field]=[value]&amp;output_format=JSON
    /// answers {"addresses":[...]} (or [] when nothing matches). PUT {baseUrl}{resource}/{id} takes
    /// {"stock_available":{...}} and answers the stored record the same way.
    /// </summary>
    internal sealed class PrestaWebService
    {
        private readonly string baseUrl;
        private readonly AuthenticationHeaderValue auth;

        internal PrestaWebService(string baseUrl, string account, string password)
        {
            if (string.IsNullOrEmpty(baseUrl)) throw new ArgumentException("The webservice url is required.", nameof(baseUrl));
            this.baseUrl = baseUrl;
            // The password passed in is ignored here and the webservice key goes as the basic auth
            // user with an empty password, whereas PrestaSharp's factories send the password they
            // are given, so a caller that relies on a non-empty password gets different
            // credentials from this stub.
            auth = JsonHttp.Basic(account, "");
        }

        internal T Get<T>(string resource, string entity, long id)
        {
            var url = JsonHttp.AddQuery(JsonHttp.Combine(baseUrl, resource + "/" + id), new[] { Pair("output_format", "JSON") });
            var answer = JsonHttp.Get(url, auth);
            var item = (answer as JObject)?[entity];
            if (item == null || item.Type != JTokenType.Object)
                throw new InvalidOperationException(string.Format("No {0} {1} in the answer of {2}.", entity, id, url));
            return JsonHttp.ToObject<T>(item);
        }

        internal List<T> GetByFilter<T>(string resource, Dictionary<string, string> filter)
        {
            var query = new List<KeyValuePair<string, string>>();
            if (filter != null)
                foreach (var f in filter)
                {
                    var value = f.Value ?? "";
                    // PrestaShop's exact-match form is [value]; other forms such as %[abc]% pass as given.
                    if (!value.Contains("[")) value = "[" + value + "]";
                    query.Add(Pair("filter[" + f.Key + "]", value));
                }
            query.Add(Pair("display", "full"));
            query.Add(Pair("output_format", "JSON"));
            var answer = JsonHttp.Get(JsonHttp.AddQuery(JsonHttp.Combine(baseUrl, resource), query), auth);
            return JsonHttp.ToList<T>(answer, resource);
        }

        internal async Task<List<T>> GetAllAsync<T>(string resource)
        {
            var url = JsonHttp.AddQuery(JsonHttp.Combine(baseUrl, resource), new[] { Pair("display", "full"), Pair("output_format", "JSON") });
            return JsonHttp.ToList<T>(await JsonHttp.SendAsync(HttpMethod.Get, url, auth).ConfigureAwait(false), resource);
        }

        internal async Task<T> UpdateAsync<T>(string resource, string entity, long id, T item)
        {
            var url = JsonHttp.AddQuery(JsonHttp.Combine(baseUrl, resource + "/" + id), new[] { Pair("output_format", "JSON") });
            var answer = await JsonHttp.SendAsync(HttpMethod.Put, url, auth, new Dictionary<string, object> { { entity, item } }).ConfigureAwait(false);
            return JsonHttp.ToObject<T>((answer as JObject)?[entity]);
        }

        private static KeyValuePair<string, string> Pair(string k, string v) => new KeyValuePair<string, string>(k, v);
    }

    public class CustomerFactory
    {
        private readonly PrestaWebService ws;

        public CustomerFactory(string BaseUrl, string Account, string SecretKey)
        {
            ws = new PrestaWebService(BaseUrl, Account, SecretKey);
        }

        public customer Get(long CustomerId) => ws.Get<customer>("customers", "customer", CustomerId);
    }

    public class AddressFactory
    {
        private readonly PrestaWebService ws;

        public AddressFactory(string BaseUrl, string Account, string SecretKey)
        {
            ws = new PrestaWebService(BaseUrl, Account, SecretKey);
        }

        public List<address> GetByFilter(Dictionary<string, string> Filter) => ws.GetByFilter<address>("addresses", Filter);
    }

    public class ProductFactory
    {
        private readonly PrestaWebService ws;

        public ProductFactory(string BaseUrl, string Account, string SecretKey)
        {
            ws = new PrestaWebService(BaseUrl, Account, SecretKey);
        }

        public product Get(long ProductId) => ws.Get<product>("products", "product", ProductId);
    }

    public class OrderFactory
    {
        private readonly PrestaWebService ws;

        public OrderFactory(string BaseUrl, string Account, string SecretKey)
        {
            ws = new PrestaWebService(BaseUrl, Account, SecretKey);
        }

        public List<order> GetAll() => ws.GetByFilter<order>("orders", null);
    }

    public class StockAvailableFactory
    {
        private readonly PrestaWebService ws;

        public StockAvailableFactory(string BaseUrl, string Account, string SecretKey)
        {
            ws = new PrestaWebService(BaseUrl, Account, SecretKey);
        }

        public Task<List<stock_available>> GetAllAsync() => ws.GetAllAsync<stock_available>("stock_availables");

        public Task<stock_available> UpdateAsync(stock_available Entity) => ws.UpdateAsync("stock_availables", "stock_available", Entity.id.Value, Entity);
    }
}

namespace Bukimedia.PrestaSharp.Entities
{
    public class customer
    {
        public long? id { get; set; }
        public string firstname { get; set; }
        public string lastname { get; set; }
        public string email { get; set; }
        public string company { get; set; }
        public string website { get; set; }
    }

    public class address
    {
        public long? id { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string postcode { get; set; }
        public string city { get; set; }
        public string phone { get; set; }
        public string phone_mobile { get; set; }
        public string dni { get; set; }
    }

    public class product
    {
        public long? id { get; set; }
        /// <summary>One entry per shop language; a plain string in the JSON becomes a single entry.</summary>
        [JsonConverter(typeof(LanguageListConverter))]
        public List<language> name { get; set; } = new List<language>();
    }

    /// <summary>A multilingual field's value in one language.</summary>
    public class language
    {
        public language() { }
        internal language(long id, string value) { this.id = id; Value = value; }

        public long id { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class order
    {
        public long? id { get; set; }
        public string date_add { get; set; }
        public string delivery_date { get; set; }
        public string payment { get; set; }
        public decimal total_paid { get; set; }
    }

    public class stock_available
    {
        public long? id { get; set; }
        public long? id_product { get; set; }
        public long? id_product_attribute { get; set; }
        public int quantity { get; set; }
    }

    public class order_detail
    {
        public long? id { get; set; }
    }

    /// <summary>Reads [{"id":"1","value":"..."}] as well as a bare "..." (single-language shops).</summary>
    internal sealed class LanguageListConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(List<language>);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            switch (token.Type)
            {
                case JTokenType.Null:
                    return new List<language>();
                case JTokenType.Array:
                    return token.Select(t => t.Type == JTokenType.Object ? t.ToObject<language>(serializer) : new language(0, (string)t)).ToList();
                case JTokenType.Object:
                    return new List<language> { token.ToObject<language>(serializer) };
                default:
                    return new List<language> { new language(0, token.ToString()) };
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteStartArray();
            foreach (var l in (List<language>)value ?? new List<language>())
            {
                writer.WriteStartObject();
                writer.WritePropertyName("id");
                writer.WriteValue(l.id);
                writer.WritePropertyName("value");
                writer.WriteValue(l.Value);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }
    }
}
