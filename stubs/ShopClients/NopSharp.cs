// Stand-in for the NopSharp library, written for this project: the nopCommerce Web API (JSON, snake_case) over HTTP.
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using NopSharp.Models;
using ShopClients;

namespace NopSharp.Factories
{
    /// <summary>GET {url}/api/products with the token as a Bearer header; answers {"products":[...]} or a bare array.</summary>
    public class ProductsFactory
    {
        private readonly string url;
        private readonly AuthenticationHeaderValue auth;

        public ProductsFactory(string token, string url)
        {
            if (string.IsNullOrEmpty(url)) throw new ArgumentException("The shop url is required.", nameof(url));
            this.url = url;
            auth = JsonHttp.Bearer(token);
        }

        public List<ProductModel> GetProducts()
        {
            return JsonHttp.ToList<ProductModel>(JsonHttp.Get(JsonHttp.Combine(url, "api/products"), auth), "products");
        }
    }

    /// <summary>GET {url}/api/customers with the token as a Bearer header; answers {"customers":[...]} or a bare array.</summary>
    public class CustomersFactory
    {
        private readonly string url;
        private readonly AuthenticationHeaderValue auth;

        public CustomersFactory(string token, string url)
        {
            if (string.IsNullOrEmpty(url)) throw new ArgumentException("The shop url is required.", nameof(url));
            this.url = url;
            auth = JsonHttp.Bearer(token);
        }

        public List<CustomerModel> GetCustomers()
        {
            return JsonHttp.ToList<CustomerModel>(JsonHttp.Get(JsonHttp.Combine(url, "api/customers"), auth), "customers");
        }
    }
}

namespace NopSharp.Models
{
    public class CustomerModel
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("first_name")] public string FirstName { get; set; }
        [JsonProperty("last_name")] public string LastName { get; set; }
        [JsonProperty("email")] public string Email { get; set; }
    }

    public class BillingAddressModel
    {
        [JsonProperty("company")] public string Company { get; set; }
        [JsonProperty("country_id")] public int? CountryId { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("address1")] public string Address1 { get; set; }
        [JsonProperty("address2")] public string Address2 { get; set; }
        [JsonProperty("zip_postal_code")] public string ZipPostalCode { get; set; }
        [JsonProperty("phone_number")] public string PhoneNumber { get; set; }
    }

    public class ProductModel
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
    }
}
