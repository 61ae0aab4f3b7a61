// Shared JSON-over-HTTP helper for the stand-in shop client libraries written for this project.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShopClients
{
    /// <summary>
    /// Sends a request, reads the answer as JSON and throws HttpRequestException (with the status
    /// and the body) when the status is not a success. All awaits use ConfigureAwait(false), so the
    /// blocking forms are safe to call from a WinForms thread.
    /// </summary>
    internal static class JsonHttp
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(100) };

        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
        };

        internal static readonly JsonSerializer Serializer = JsonSerializer.Create(Settings);

        internal static AuthenticationHeaderValue Basic(string user, string password)
        {
            var raw = Encoding.UTF8.GetBytes((user ?? "") + ":" + (password ?? ""));
            return new AuthenticationHeaderValue("Basic", Convert.ToBase64String(raw));
        }

        internal static AuthenticationHeaderValue Bearer(string token)
        {
            return new AuthenticationHeaderValue("Bearer", token ?? "");
        }

        /// <summary>Joins a base address and a relative path with exactly one slash between them.</summary>
        internal static string Combine(string baseUrl, string path)
        {
            return (baseUrl ?? "").TrimEnd('/') + "/" + (path ?? "").TrimStart('/');
        }

        /// <summary>Appends the pairs as an escaped query string ("?a=1&amp;b=2", or "&amp;..." when url already has one).</summary>
        internal static string AddQuery(string url, IEnumerable<KeyValuePair<string, string>> pairs)
        {
            var list = pairs?.Where(p => p.Key != null).ToList();
            if (list == null || list.Count == 0) return url;
            var query = string.Join("&", list.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            return url + (url.Contains("?") ? "&" : "?") + query;
        }

        internal static async Task<JToken> SendAsync(HttpMethod method, string url, AuthenticationHeaderValue auth, object body = null)
        {
            var text = await SendTextAsync(method, url, auth, body).ConfigureAwait(false);
            if (string.IsNullOrWhiteSpace(text)) return JValue.CreateNull();
            return JToken.Parse(text);
        }

        /// <summary>
        /// Sends the request and gives the answer's body as text. body is sent as JSON (a string is sent
        /// as it is); requestFilter and responseFilter, when given, see the request before it goes and the
        /// response before its status is checked.
        /// </summary>
        internal static async Task<string> SendTextAsync(HttpMethod method, string url, AuthenticationHeaderValue auth, object body = null,
            Action<HttpRequestMessage> requestFilter = null, Action<HttpResponseMessage> responseFilter = null)
        {
            using (var request = new HttpRequestMessage(method, url))
            {
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                if (auth != null) request.Headers.Authorization = auth;
                if (body != null)
                {
                    var json = body as string ?? JsonConvert.SerializeObject(body, Settings);
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                }
                requestFilter?.Invoke(request);
                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    responseFilter?.Invoke(response);
                    var text = response.Content == null ? "" : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("{0} {1} answered {2} {3}: {4}",
                            method, url, (int)response.StatusCode, response.ReasonPhrase, text));
                    return text;
                }
            }
        }

        internal static async Task<T> SendAsync<T>(HttpMethod method, string url, AuthenticationHeaderValue auth, object body = null)
        {
            var token = await SendAsync(method, url, auth, body).ConfigureAwait(false);
            return ToObject<T>(token);
        }

        internal static T ToObject<T>(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null) return default(T);
            return token.ToObject<T>(Serializer);
        }

        internal static JToken Send(HttpMethod method, string url, AuthenticationHeaderValue auth, object body = null)
        {
            return SendAsync(method, url, auth, body).GetAwaiter().GetResult();
        }

        internal static JToken Get(string url, AuthenticationHeaderValue auth) => Send(HttpMethod.Get, url, auth);
        internal static JToken Post(string url, AuthenticationHeaderValue auth, object body) => Send(HttpMethod.Post, url, auth, body);
        internal static JToken Put(string url, AuthenticationHeaderValue auth, object body) => Send(HttpMethod.Put, url, auth, body);

        internal static T Get<T>(string url, AuthenticationHeaderValue auth) => ToObject<T>(Get(url, auth));
        internal static T Post<T>(string url, AuthenticationHeaderValue auth, object body) => ToObject<T>(Post(url, auth, body));
        internal static T Put<T>(string url, AuthenticationHeaderValue auth, object body) => ToObject<T>(Put(url, auth, body));

        /// <summary>
        /// A list from an answer that is either a bare array or an object holding the array under
        /// one of the given names (e.g. {"customers":[...]}). Anything else gives an empty list.
        /// </summary>
        internal static List<T> ToList<T>(JToken token, params string[] names)
        {
            if (token is JObject obj)
            {
                token = null;
                foreach (var name in names)
                    if (obj.TryGetValue(name, StringComparison.OrdinalIgnoreCase, out var inner)) { token = inner; break; }
            }
            if (token is JArray array) return array.ToObject<List<T>>(Serializer);
            return new List<T>();
        }
    }
}
