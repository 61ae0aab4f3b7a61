// Stand-in for the web shops (WooCommerce, PrestaShop, nopCommerce) written for this project: a generic
// JSON record store that answers the REST calls of the shop clients in stubs/ShopClients. Nothing is
// canned: records are put in through the same HTTP calls (POST to a collection).
//
// Start:  dotnet run --project stubs/ShopServer     (or build, then: dotnet stubs/ShopServer/bin/Debug/net10.0/ShopServer.dll)
// Env:    SHOP_PORT  port to listen on, on 127.0.0.1 (default 8080)
//         SHOP_DATA  JSON file to keep the records in across restarts (default: memory only)
//         SHOP_LOG=1 prints each request to stderr
//
// URLs (see Shop.cs for the details):
//   /{prefix...}/{resource}               a collection: GET lists it, POST adds a record (201, next id)
//   /{prefix...}/{resource}/{id}          an item: GET, PUT/POST/PATCH (merges the given fields), DELETE
//   /{...}/products/{id}/variations[/{vid}]  a sub-collection of that product (any /{res}/{id}/{sub} works)
//   Ids come from one counter for the whole shop, so product and variation ids never clash.
//   WooCommerce style (any path not under /api/): bare JSON; lists take page, per_page (default 10),
//     _fields / _fields[], status, sku, include, exclude, search, after, before, type, parent, customer,
//     email, offset, order=desc, from (OrderDate at or after it: Parsictel invoices), from / to (20Baft orders:
//     pre_factor_date, Shamsi yyyy-MM-dd, both ends included); the answer has X-WP-Total and X-WP-TotalPages.
//   PrestaShop / nopCommerce style (paths under /api/): {"customer":{...}} for an item, {"customers":[...]}
//     for a list; filter[field]=[value] (also [a|b], %[part]%, [from,to] numbers or texts), display=full or [f1,f2],
//     sort=[field_ASC|field_DESC], limit=n or offset,n. Bodies may be sent wrapped or bare.
//   POST .../jwt-auth/v1/token answers {"token":...} for any user (no key is checked anywhere).
//
// Example, a product put in and read back:
//   curl -s -X POST http://127.0.0.1:8080/wp-json/wc/v3/products -H 'Content-Type: application/json' \
//        -d '{"name":"Shirt","sku":"SH-1","regular_price":"120000","manage_stock":true,"stock_quantity":5}'
//   curl -s 'http://127.0.0.1:8080/wp-json/wc/v3/products?per_page=5&_fields=id,name,regular_price' -i
using System.Net;
using ShopServerStandIn;

int port = int.TryParse(Environment.GetEnvironmentVariable("SHOP_PORT"), out var p) ? p : 8080;
var store = new Store(Environment.GetEnvironmentVariable("SHOP_DATA"));
var shop = new Shop(store, Environment.GetEnvironmentVariable("SHOP_LOG") == "1");

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"Shop stand-in listening on http://127.0.0.1:{port}/");
while (true)
{
    var context = await listener.GetContextAsync();
    _ = Task.Run(() => shop.Handle(context));
}
