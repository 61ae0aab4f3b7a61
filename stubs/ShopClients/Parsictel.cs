// Stand-in for the Parsictel shop client library, written for this project: its customer API (JSON) over HTTP.
using System;
using System.Net.Http.Headers;
using Parsictel.Model;
using ShopClients;

namespace Parsictel.Factories
{
    /// <summary>GET {baseUrl}/customers/{id} with basic auth account:password; the body is the customer's JSON.</summary>
    public class CustomerFactory
    {
        private readonly string baseUrl;
        private readonly AuthenticationHeaderValue auth;

        public CustomerFactory(string baseUrl, string account, string password)
        {
            if (string.IsNullOrEmpty(baseUrl)) throw new ArgumentException("The API url is required.", nameof(baseUrl));
            this.baseUrl = baseUrl;
            auth = JsonHttp.Basic(account, password);
        }

        public CustomerModel GetCustomer(string id)
        {
            return JsonHttp.Get<CustomerModel>(JsonHttp.Combine(baseUrl, "customers/" + Uri.EscapeDataString(id ?? "")), auth);
        }
    }
}

namespace Parsictel.Model
{
    public class CustomerModel
    {
        public string UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Tel { get; set; }
        public string NationalCode { get; set; }
        public string Address { get; set; }
        public string CompanyCode { get; set; }
    }

    public class ProductModel
    {
        public int ProductModelId { get; set; }
    }
}
