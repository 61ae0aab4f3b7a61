// Stand-in for the Parsictel shop client library, written for this project: its invoice and customer API (JSON) over HTTP.
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Parsictel.Model;
using ShopClients;

namespace Parsictel.Factories
{
    /// <summary>GET {baseUrl}/invoices?from=...: the invoices dated from that moment on, page by page, with basic auth account:password.</summary>
    public class InvoiceFactory
    {
        private const int PageSize = 100;
        private readonly string baseUrl;
        private readonly AuthenticationHeaderValue auth;

        public InvoiceFactory(string baseUrl, string account, string password)
        {
            if (string.IsNullOrEmpty(baseUrl)) throw new ArgumentException("The API url is required.", nameof(baseUrl));
            this.baseUrl = baseUrl;
            auth = JsonHttp.Basic(account, password);
        }

        public List<InvoiceModel> GetInvoices(string fromDate)
        {
            var invoices = new List<InvoiceModel>();
            for (int page = 1; ; page++)
            {
                string url = JsonHttp.AddQuery(JsonHttp.Combine(baseUrl, "invoices"), new Dictionary<string, string>
                {
                    { "from", fromDate }, { "per_page", PageSize.ToString() }, { "page", page.ToString() }
                });
                List<InvoiceModel> batch = JsonHttp.ToList<InvoiceModel>(JsonHttp.Get(url, auth));
                invoices.AddRange(batch);
                if (batch.Count < PageSize) return invoices;
            }
        }
    }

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
    /// <summary>A shop customer; the shop's record id is the user id that invoices name.</summary>
    public class CustomerModel
    {
        [JsonProperty("id")]
        public string UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Tel { get; set; }
        public string NationalCode { get; set; }
        public string Address { get; set; }
        public string CompanyCode { get; set; }
    }

    /// <summary>A shop invoice (order) with its items; amounts in the shop's currency.</summary>
    public class InvoiceModel
    {
        [JsonProperty("id")]
        public long invoiceId { get; set; }
        public DateTime? OrderDate { get; set; }
        public string UserId { get; set; }
        public string Description { get; set; }
        public string Address { get; set; }
        public decimal? Discount { get; set; }
        public decimal? UserShipping { get; set; }
        public List<ProductModel> lstInvoiceItem { get; set; } = new List<ProductModel>();
    }

    /// <summary>An invoice item: the shop's product, quantity and unit price; GKalaID is the ERP item the importer matched it to.</summary>
    public class ProductModel
    {
        public int ProductModelId { get; set; }
        public string ProductTitle { get; set; }
        public int Amount { get; set; }
        public long Price { get; set; }
        public Guid GKalaID { get; set; }
    }
}
