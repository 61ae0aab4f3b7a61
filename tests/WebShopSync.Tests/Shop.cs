/*
 * Sends JSON requests to the shop's HTTP API and parses each reply into a JToken, which callers
 * index by field name.
 */
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebShopSync.Tests
{
    /// <summary>Puts records into the web-shop stand-in through its own HTTP calls, and reads them back.</summary>
    static class Shop
    {
        public const string Woo = "http://127.0.0.1:8080/wp-json/wc/v3/";

        public static JToken Send(string method, string url, object body = null)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // Without a body the request is a plain download, whatever method is passed; with
                // a body, it is serialized to JSON and sent with the given method.
                string text = body == null ? client.DownloadString(url) : client.UploadString(url, method, JsonConvert.SerializeObject(body));
                return JToken.Parse(text);
            }
        }

        public static JToken Post(string url, object body)
        {
            return Send("POST", url, body);
        }

        public static JToken Get(string url)
        {
            return Send("GET", url);
        }
    }
}
