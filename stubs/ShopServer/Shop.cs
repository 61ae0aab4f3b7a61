// Stand-in for the web shops written for this project: turns a REST request into store calls and
// shapes the answer the way WooCommerce (bare JSON, X-WP-* paging headers) or PrestaShop/nopCommerce
// (paths under /api/, {"customer":{...}} / {"customers":[...]}) would.
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ShopServerStandIn;

/// <summary>What the server answers: a status, a JSON body (or none) and extra headers.</summary>
public sealed record Reply(int Status, JsonNode Body, Dictionary<string, string> Headers = null);

public sealed class Shop
{
    private static readonly JsonSerializerOptions WireOptions = new()
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
    };

    private readonly Store store;
    private readonly bool log;

    public Shop(Store store, bool log = false)
    {
        this.store = store;
        this.log = log;
    }

    public async Task Handle(HttpListenerContext context)
    {
        var request = context.Request;
        var response = context.Response;
        Reply reply;
        try
        {
            string body;
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                body = await reader.ReadToEndAsync();
            reply = Answer(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query, body);
        }
        catch (Exception ex)
        {
            reply = new Reply(500, Error("internal_error", ex.Message, 500, presta: false));
        }
        // The Authorization header is only logged here, never checked, so every request is served.
        // WooCommerce and PrestaShop refuse requests that lack valid keys, with a 401.
        if (log)
        {
            var scheme = (request.Headers["Authorization"] ?? "").Split(' ')[0];
            Console.Error.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery} -> {reply.Status}" + (scheme == "" ? "" : $" [{scheme}]"));
        }
        try
        {
            response.StatusCode = reply.Status;
            foreach (var (name, value) in reply.Headers ?? new Dictionary<string, string>())
                response.AddHeader(name, value);
            var bytes = reply.Body == null ? Array.Empty<byte>() : Encoding.UTF8.GetBytes(reply.Body.ToJsonString(WireOptions));
            // Every answer is JSON here, on /api/ paths as well. PrestaShop's webservice answers
            // in XML unless JSON is asked for (output_format=JSON or io_format=JSON).
            response.ContentType = "application/json; charset=UTF-8";
            response.ContentLength64 = bytes.Length;
            await response.OutputStream.WriteAsync(bytes);
            response.Close();
        }
        catch (Exception ex)
        {
            if (log) Console.Error.WriteLine("answer not sent: " + ex.Message);
            try { response.Abort(); } catch { }
        }
    }

    /// <summary>
    /// The whole request handling, without HttpListener: path is the escaped absolute path, query the
    /// raw query string (with or without its "?"), body the request body text.
    /// </summary>
    public Reply Answer(string method, string path, string query, string body)
    {
        method = (method ?? "GET").ToUpperInvariant();
        var segments = (path ?? "/").Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToList();
        var parms = ParseQuery(query);

        if (segments.Count >= 3 && method == "POST" && string.Join("/", segments.TakeLast(3)).Equals("jwt-auth/v1/token", StringComparison.OrdinalIgnoreCase))
            return Token(body);
        if (segments.Count == 0)
            return new Reply(200, new JsonObject { ["name"] = "shop stand-in", ["description"] = "in-memory JSON record store" });

        var presta = segments[0].Equals("api", StringComparison.OrdinalIgnoreCase);
        var isItem = segments.Count >= 2 && IsId(segments[^1]);
        var collectionSegments = isItem ? segments.Take(segments.Count - 1).ToList() : segments;
        var collection = "/" + string.Join("/", collectionSegments);
        var resource = collectionSegments[^1];
        var id = isItem ? long.Parse(segments[^1], CultureInfo.InvariantCulture) : 0;

        // A sub-collection such as /products/12/variations: its parent item.
        string parentCollection = null;
        long parentId = 0;
        if (collectionSegments.Count >= 3 && IsId(collectionSegments[^2]))
        {
            parentCollection = "/" + string.Join("/", collectionSegments.Take(collectionSegments.Count - 2));
            parentId = long.Parse(collectionSegments[^2], CultureInfo.InvariantCulture);
        }

        var ctx = new Ctx(presta, collection, resource, parentCollection, parentId, parms);

        if (!isItem)
        {
            switch (method)
            {
                case "GET": return presta ? PrestaList(ctx) : WooList(ctx);
                case "POST": return Create(ctx, body);
                default: return new Reply(405, Error("rest_no_route", $"{method} is not allowed on a collection.", 405, presta));
            }
        }
        switch (method)
        {
            case "GET":
            {
                var record = store.Get(collection, id);
                if (record == null) return NotFound(ctx, id);
                Decorate(ctx, record);
                return new Reply(200, WrapItem(ctx, Project(ctx, record)));
            }
            case "POST":
            case "PUT":
            case "PATCH":
            {
                if (!TryReadObject(ctx, body, out var fields, out var bad)) return bad;
                if (!presta) fields["date_modified"] = Now();
                var record = store.Merge(collection, id, fields);
                if (record == null) return NotFound(ctx, id);
                Decorate(ctx, record);
                return new Reply(200, WrapItem(ctx, record));
            }
            case "DELETE":
            {
                // The record is removed at once, whatever a force parameter says. WooCommerce
                // moves products and orders to the trash unless force=true is sent, and refuses a
                // delete without force for resources that cannot be trashed.
                var record = store.Delete(collection, id);
                if (record == null) return NotFound(ctx, id);
                return new Reply(200, WrapItem(ctx, record));
            }
            default:
                return new Reply(405, Error("rest_no_route", $"{method} is not allowed on an item.", 405, presta));
        }
    }

    private sealed record Ctx(bool Presta, string Collection, string Resource, string ParentCollection, long ParentId,
        List<KeyValuePair<string, string>> Parms)
    {
        public string Param(string name) => Parms.LastOrDefault(p => p.Key == name).Value;
        public bool Has(string name) => Parms.Any(p => p.Key == name);
    }

    // ---- create -------------------------------------------------------------------------------

    private Reply Create(Ctx ctx, string body)
    {
        if (!TryReadObject(ctx, body, out var record, out var bad)) return bad;
        if (ctx.ParentCollection != null && !store.Exists(ctx.ParentCollection, ctx.ParentId))
            return new Reply(404, Error(ctx.Presta ? "not_found" : "woocommerce_rest_invalid_parent_id",
                $"There is no record {ctx.ParentId} in {ctx.ParentCollection}.", 404, ctx.Presta));
        if (!ctx.Presta)
        {
            // WooCommerce-shaped defaults, so its clients' models read what they expect.
            var resource = ctx.Resource.ToLowerInvariant();
            if (resource == "products")
            {
                if (record["type"] == null) record["type"] = "simple";
                if (record["status"] == null) record["status"] = "publish";
            }
            if (resource == "variations" && record["status"] == null) record["status"] = "publish";
            if (ctx.ParentCollection != null && record["parent_id"] == null) record["parent_id"] = ctx.ParentId;
            if (record["date_created"] == null) record["date_created"] = Now();
            if (record["date_modified"] == null) record["date_modified"] = record["date_created"]?.DeepClone();
        }
        var stored = store.Add(ctx.Collection, record);
        Decorate(ctx, stored);
        return new Reply(201, WrapItem(ctx, stored));
    }

    private static bool TryReadObject(Ctx ctx, string body, out JsonObject record, out Reply bad)
    {
        bad = null;
        record = null;
        try
        {
            record = string.IsNullOrWhiteSpace(body) ? new JsonObject() : JsonNode.Parse(body) as JsonObject;
        }
        catch (JsonException ex)
        {
            bad = new Reply(400, Error("rest_invalid_json", "The body is not valid JSON: " + ex.Message, 400, ctx.Presta));
            return false;
        }
        if (record == null)
        {
            bad = new Reply(400, Error("rest_invalid_json", "The body must be a JSON object.", 400, ctx.Presta));
            return false;
        }
        if (ctx.Presta && record.Count == 1)
        {
            // {"customer":{...}} (or {"prestashop":{"customer":{...}}}) as well as a bare object.
            var (key, value) = record.First();
            if (key.Equals("prestashop", StringComparison.OrdinalIgnoreCase) && value is JsonObject inner && inner.Count == 1)
                (key, value) = inner.First();
            if (value is JsonObject wrapped && (key.Equals(Singular(ctx.Resource), StringComparison.OrdinalIgnoreCase)
                                                || key.Equals(ctx.Resource, StringComparison.OrdinalIgnoreCase)))
                record = (JsonObject)wrapped.DeepClone();
        }
        return true;
    }

    /// <summary>Fields the shop computes: a WooCommerce product's variations are the ids of its variation records.</summary>
    private void Decorate(Ctx ctx, JsonObject record)
    {
        if (ctx.Presta || !ctx.Resource.Equals("products", StringComparison.OrdinalIgnoreCase)) return;
        if (record["id"] is not JsonValue v || !v.TryGetValue<long>(out var id)) return;
        record["variations"] = new JsonArray(store.Ids(ctx.Collection + "/" + id + "/variations").Select(i => (JsonNode)i).ToArray());
    }

    // ---- WooCommerce lists ----------------------------------------------------------------------

    private Reply WooList(Ctx ctx)
    {
        IEnumerable<JsonObject> records = store.List(ctx.Collection);
        foreach (var r in records) Decorate(ctx, r);

        foreach (var (name, value) in ctx.Parms)
        {
            if (string.IsNullOrEmpty(value)) continue;
            var values = value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            switch (name)
            {
                case "status":
                    if (!values.Contains("any", StringComparer.OrdinalIgnoreCase))
                        records = records.Where(r => values.Contains(Text(r["status"]), StringComparer.OrdinalIgnoreCase));
                    break;
                case "type":
                    records = records.Where(r => values.Contains(Text(r["type"]), StringComparer.OrdinalIgnoreCase));
                    break;
                case "sku":
                    records = records.Where(r => values.Contains(Text(r["sku"]), StringComparer.Ordinal));
                    break;
                case "include":
                    records = records.Where(r => values.Contains(Text(r["id"])));
                    break;
                case "exclude":
                    records = records.Where(r => !values.Contains(Text(r["id"])));
                    break;
                case "parent":
                    records = records.Where(r => values.Contains(Text(r["parent_id"])));
                    break;
                case "customer":
                    records = records.Where(r => values.Contains(Text(r["customer_id"])));
                    break;
                case "email":
                    records = records.Where(r => string.Equals(Text(r["email"]), value, StringComparison.OrdinalIgnoreCase));
                    break;
                case "search":
                    records = records.Where(r => r.Any(f => f.Value is JsonValue fv && fv.GetValueKind() == JsonValueKind.String
                                                             && fv.GetValue<string>().Contains(value, StringComparison.OrdinalIgnoreCase)));
                    break;
                case "after":
                case "before":
                    if (!TryDate(value, out var limit)) break;
                    var after = name == "after";
                    records = records.Where(r => TryDate(Text(r["date_created"]), out var d) && (after ? d > limit : d < limit));
                    break;
                case "from":
                case "to":
                    // Invoices dated (OrderDate) at or after "from"; 20Baft orders dated (pre_factor_date, Shamsi
                    // yyyy-MM-dd, so text order is date order) from "from" to "to", both ends included.
                    var to = name == "to";
                    var hasFrom = TryDate(value, out var from);
                    records = records.Where(r => r["pre_factor_date"] != null
                        ? (to ? string.CompareOrdinal(Text(r["pre_factor_date"]), 0, value, 0, value.Length) <= 0 : string.CompareOrdinal(Text(r["pre_factor_date"]), value) >= 0)
                        : to || !hasFrom || (TryDate(Text(r["OrderDate"]), out var d) && d >= from));
                    break;
            }
        }

        var list = records.ToList();
        // Without order=desc the list stays in the store's order, and with it that order is only
        // reversed. WooCommerce sorts by date and, when no order is given, newest first.
        if (string.Equals(ctx.Param("order"), "desc", StringComparison.OrdinalIgnoreCase)) list.Reverse();

        // per_page has no upper bound here, so per_page=500 returns up to 500 records. The
        // WordPress REST API accepts only 1 to 100 and answers 400 (rest_invalid_param) for
        // anything larger.
        var perPage = int.TryParse(ctx.Param("per_page"), out var pp) && pp > 0 ? pp : 10;
        var page = int.TryParse(ctx.Param("page"), out var pg) && pg > 0 ? pg : 1;
        var skip = int.TryParse(ctx.Param("offset"), out var off) && off >= 0 ? off : (long)(page - 1) * perPage;
        var total = list.Count;
        var pageItems = list.Skip((int)Math.Min(skip, int.MaxValue)).Take(perPage).Select(r => (JsonNode)Project(ctx, r)).ToArray();
        var headers = new Dictionary<string, string>
        {
            ["X-WP-Total"] = total.ToString(CultureInfo.InvariantCulture),
            ["X-WP-TotalPages"] = ((total + perPage - 1) / perPage).ToString(CultureInfo.InvariantCulture),
        };
        return new Reply(200, new JsonArray(pageItems), headers);
    }

    // ---- PrestaShop / nopCommerce lists -----------------------------------------------------------

    private Reply PrestaList(Ctx ctx)
    {
        IEnumerable<JsonObject> records = store.List(ctx.Collection);
        foreach (var (name, value) in ctx.Parms)
        {
            if (!name.StartsWith("filter[", StringComparison.Ordinal) || !name.EndsWith(']')) continue;
            var field = name.Substring(7, name.Length - 8);
            var match = PrestaFilter(value ?? "");
            records = records.Where(r => Texts(r[field]).Any(match));
        }

        var list = records.ToList();
        var sort = (ctx.Param("sort") ?? "").Trim('[', ']').Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).FirstOrDefault();
        if (!string.IsNullOrEmpty(sort))
        {
            var desc = sort.EndsWith("_DESC", StringComparison.OrdinalIgnoreCase);
            var field = sort.EndsWith("_ASC", StringComparison.OrdinalIgnoreCase) ? sort[..^4] : desc ? sort[..^5] : sort;
            list.Sort((a, b) => CompareValues(Text(a[field]), Text(b[field])) * (desc ? -1 : 1));
        }

        var limit = ctx.Param("limit");
        if (!string.IsNullOrEmpty(limit))
        {
            var parts = limit.Split(',');
            int offset = 0, count;
            if (parts.Length == 2 && int.TryParse(parts[0], out offset) && int.TryParse(parts[1], out count)) { }
            else if (!int.TryParse(parts[0], out count)) count = int.MaxValue;
            list = list.Skip(Math.Max(offset, 0)).Take(Math.Max(count, 0)).ToList();
        }

        var items = list.Select(r => (JsonNode)Project(ctx, r)).ToArray();
        return new Reply(200, new JsonObject { [ctx.Resource] = new JsonArray(items) });
    }

    /// <summary>PrestaShop filter values: [v], [a|b], [from,to] (numbers, or texts such as dates), %[part]%, [start]%, %[end], or a bare value.</summary>
    private static Func<string, bool> PrestaFilter(string value)
    {
        var startsWild = value.StartsWith('%');
        var endsWild = value.EndsWith('%') && value.Length > 1;
        var inner = value.Trim('%');
        if (!(inner.StartsWith('[') && inner.EndsWith(']'))) return s => string.Equals(s, value, StringComparison.OrdinalIgnoreCase);
        inner = inner[1..^1];
        if (startsWild || endsWild)
            return s => s != null && (startsWild && endsWild ? s.Contains(inner, StringComparison.OrdinalIgnoreCase)
                                      : startsWild ? s.EndsWith(inner, StringComparison.OrdinalIgnoreCase)
                                      : s.StartsWith(inner, StringComparison.OrdinalIgnoreCase));
        var range = inner.Split(',');
        if (range.Length == 2 && decimal.TryParse(range[0], NumberStyles.Number, CultureInfo.InvariantCulture, out var from)
                              && decimal.TryParse(range[1], NumberStyles.Number, CultureInfo.InvariantCulture, out var to))
            return s => decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var n) && n >= from && n <= to;
        if (range.Length == 2)
            return s => s != null && string.CompareOrdinal(s, range[0]) >= 0 && string.CompareOrdinal(s, range[1]) <= 0;
        var any = inner.Split('|');
        return s => any.Contains(s, StringComparer.OrdinalIgnoreCase);
    }

    // ---- shaping ----------------------------------------------------------------------------------

    /// <summary>Keeps only the asked-for top-level fields: _fields / _fields[] (WooCommerce) or display=[a,b] (PrestaShop).</summary>
    private static JsonObject Project(Ctx ctx, JsonObject record)
    {
        List<string> fields;
        if (ctx.Presta)
        {
            var display = ctx.Param("display");
            // With no display parameter this stub returns whole records in a list. PrestaShop's
            // webservice lists only each record's id unless display=full or a field list is given.
            if (string.IsNullOrEmpty(display) || display == "full") return record;
            fields = display.Trim('[', ']').Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
        }
        else
        {
            fields = ctx.Parms.Where(p => p.Key == "_fields" || p.Key == "_fields[]")
                .SelectMany(p => (p.Value ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                .ToList();
        }
        if (fields.Count == 0) return record;
        var projected = new JsonObject();
        foreach (var (key, value) in record)
            if (fields.Contains(key)) projected[key] = value?.DeepClone();
        return projected;
    }

    private static JsonNode WrapItem(Ctx ctx, JsonObject record)
    {
        return ctx.Presta ? new JsonObject { [Singular(ctx.Resource)] = record } : record;
    }

    private static Reply NotFound(Ctx ctx, long id)
    {
        return new Reply(404, Error(ctx.Presta ? "not_found" : "woocommerce_rest_invalid_id",
            $"Invalid ID: there is no record {id} in {ctx.Collection}.", 404, ctx.Presta));
    }

    private static JsonObject Error(string code, string message, int status, bool presta)
    {
        if (presta)
            return new JsonObject { ["errors"] = new JsonArray(new JsonObject { ["code"] = status, ["message"] = message }) };
        return new JsonObject { ["code"] = code, ["message"] = message, ["data"] = new JsonObject { ["status"] = status } };
    }

    /// <summary>
    /// Any username gets a token here, whatever the password, and the token is not a signed JWT.
    /// The JWT authentication plugin for WordPress checks the credentials, refuses wrong ones and
    /// issues a signed JWT.
    /// </summary>
    private static Reply Token(string body)
    {
        string user = "";
        try { user = Text((JsonNode.Parse(body ?? "") as JsonObject)?["username"]) ?? ""; } catch (JsonException) { }
        var token = "stand-in." + Convert.ToBase64String(Encoding.UTF8.GetBytes(user));
        return new Reply(200, new JsonObject
        {
            ["token"] = token,
            ["user_email"] = "",
            ["user_nicename"] = user,
            ["user_display_name"] = user,
        });
    }

    // ---- helpers ----------------------------------------------------------------------------------

    /// <summary>"addresses" → "address", "categories" → "category", "customers" → "customer".</summary>
    internal static string Singular(string resource)
    {
        if (resource.EndsWith("sses", StringComparison.OrdinalIgnoreCase)) return resource[..^2];
        if (resource.EndsWith("ies", StringComparison.OrdinalIgnoreCase)) return resource[..^3] + "y";
        if (resource.EndsWith('s') && resource.Length > 1) return resource[..^1];
        return resource;
    }

    private static bool IsId(string segment) => segment.Length > 0 && segment.Length < 19 && segment.All(char.IsAsciiDigit);

    private static string Now() => DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);

    private static bool TryDate(string text, out DateTime date)
    {
        return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal, out date);
    }

    /// <summary>A field's value as text: strings as they are, numbers and booleans as written, null as null.</summary>
    private static string Text(JsonNode node)
    {
        if (node is not JsonValue v) return node?.ToJsonString();
        return v.GetValueKind() switch
        {
            JsonValueKind.String => v.GetValue<string>(),
            JsonValueKind.Null => null,
            _ => v.ToJsonString(),
        };
    }

    /// <summary>The texts a filter looks at: a plain value, or each "value" of a PrestaShop language list.</summary>
    private static IEnumerable<string> Texts(JsonNode node)
    {
        if (node is JsonArray array)
            return array.Select(e => e is JsonObject o && o.ContainsKey("value") ? Text(o["value"]) : Text(e));
        return new[] { Text(node) };
    }

    private static int CompareValues(string a, string b)
    {
        if (decimal.TryParse(a, NumberStyles.Number, CultureInfo.InvariantCulture, out var x)
            && decimal.TryParse(b, NumberStyles.Number, CultureInfo.InvariantCulture, out var y))
            return x.CompareTo(y);
        return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The query's pairs in order, decoded ("+" is a space); a key may repeat (_fields[]=a&amp;_fields[]=b).</summary>
    internal static List<KeyValuePair<string, string>> ParseQuery(string query)
    {
        var pairs = new List<KeyValuePair<string, string>>();
        if (string.IsNullOrEmpty(query)) return pairs;
        foreach (var part in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var eq = part.IndexOf('=');
            var key = eq < 0 ? part : part[..eq];
            var value = eq < 0 ? "" : part[(eq + 1)..];
            pairs.Add(new(Decode(key), Decode(value)));
        }
        return pairs;
    }

    private static string Decode(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));
}
