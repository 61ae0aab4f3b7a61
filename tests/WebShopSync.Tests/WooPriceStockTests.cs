/*
 * These are end-to-end tests of the price and stock sync forms against a WooCommerce REST
 * endpoint. Each test instance gets its own short tag, which keeps its shop path, SKUs and item
 * numbers apart from other tests. The tests seed ERP rows with SQL, create matching shop products,
 * drive a form through its grid and buttons, and then read the products back from the shop. The
 * constructor must run first, because the year, connection string and base URL it sets are what
 * the seeded rows and the forms both use.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DPA.CommonLibrary;
using Janus.Windows.GridEX;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WebShopSync.Tests
{
    public class WooPriceStockTests
    {
        /// <summary>
        /// The first six hex characters of a fresh GUID, used as a prefix that makes names unique
        /// for each test.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        readonly Guid branch = Guid.NewGuid();
        /// <summary>A shop of this test's own on the shop stand-in.</summary>
        readonly string woo;

        public WooPriceStockTests()
        {
            // The year 1405 matches the price statements' start date and the stock rows'
            // FinancialYear, so the forms can find the seeded data.
            BuyAndSale.Data.Config.sqlconstr = BuyAndSale.CGolobalValue.sqlconectionString = Db.ConnectionString;
            BuyAndSale.CGolobalValue.year = AHelper.FinancialYear = 1405;
            // Putting the tag in the base URL gives each test instance a separate shop.
            CGlobalValue.BaseUrl = woo = "http://127.0.0.1:8080/" + tag + "/wp-json/wc/v3/";
            FormMain.PrepareTables();
        }

        /// <summary>A simple shop product and a variable one with one variation, each linked to an ERP item.</summary>
        (Guid simple, Guid variation, Guid unlinked, string simplePath, string variationPath) LinkedItems()
        {
            long simpleId = (long)Shop.Post(woo + "products", new { name = "Simple " + tag, sku = tag + "-1", regular_price = "1" })["id"];
            long parentId = (long)Shop.Post(woo + "products", new { name = "Variable " + tag, type = "variable" })["id"];
            long variationId = (long)Shop.Post(woo + "products/" + parentId + "/variations", new { sku = tag + "-2", regular_price = "1" })["id"];
            // The simple item has parent 0, the variation points at its variable parent, and item
            // "-3" has WebShopID 0, so it has no shop product.
            return (Kala("-1", simpleId, 0), Kala("-2", variationId, parentId), Kala("-3", 0, 0),
                woo + "products/" + simpleId, woo + "products/" + parentId + "/variations/" + variationId);
        }

        Guid Kala(string no, long webShopId, long parentId)
        {
            // The item is selected back by KalaNo, which the tag keeps unique, so only the new
            // row's id is returned.
            return (Guid)Db.Scalar("INSERT INTO tblKala (KalaNo, KalaName, KalaDesc2, SaleInternet, WebShopID, PWebShopID) VALUES (@no, @no, '', 1, @shop, @parent) SELECT GKalaID FROM tblKala WHERE KalaNo = @no",
                "@no", tag + no, "@shop", webShopId, "@parent", parentId);
        }

        void Statement(Guid kala, decimal price, bool discount)
        {
            Guid statement = Guid.NewGuid();
            // A header row and one detail row are written; a discount statement is flagged with
            // IsDiscount and carries the discount amount as its price.
            Db.Scalar("INSERT INTO StatementPrice (GStatementPriceID, StatementPriceNo, GBranchID, StartDate, IsDiscount) VALUES (@s, '1', @b, '1405/01/01', @d) " +
                "INSERT INTO StatementPriceDetail (GStatementPriceID, GKalaID, Price) VALUES (@s, @k, @p)", "@s", statement, "@b", branch, "@d", discount, "@k", kala, "@p", price);
        }

        static void CheckAll(Form form, string grid)
        {
            foreach (GridEXRow row in Ui.Get<GridEX>(form, grid).GetRows()) row.IsChecked = true;
        }

        static KalaModel Row(Form form, Guid kala)
        {
            // Single throws if the item has no grid row or has more than one.
            return Ui.Get<GridEX>(form, "grdKalaTorrevan").GetRows().Select(r => (KalaModel)r.DataRow).Single(k => k.bGKalaID == kala);
        }

        [Fact]
        public void PricePushSendsRegularAndSalePricesInToman()
        {
            var items = LinkedItems();
            Statement(items.simple, 120000, false);
            // The test expects a discount of 25 to take a quarter off the price: 12000 less a
            // quarter is 9000.
            Statement(items.simple, 25, true);
            Statement(items.variation, 50000, false);
            Statement(items.unlinked, 7000, false);
            // This product has no price statement, so the sync should leave its regular price at
            // 1.
            long unpricedId = (long)Shop.Post(woo + "products", new { name = "Unpriced " + tag, sku = tag + "-4", regular_price = "1" })["id"];
            Guid unpriced = Kala("-4", unpricedId, 0);

            using (var form = new WooFormKalaPriceSync())
            {
                form.Show();
                Ui.Get<TextBox>(form, "txtBranchCode").Text = "1";
                Ui.Get<TextBox>(form, "txtBranchCode").Tag = branch;
                // With toman checked, the asserts expect prices divided by ten: 120000 becomes
                // 12000 and 50000 becomes 5000.
                Ui.Get<CheckBox>(form, "ChkTooman").Checked = true;
                Ui.Get<CheckBox>(form, "chkShowKala").Checked = true;
                Ui.Watch(() => Ui.Click(form, "btnLoadData_Click"));
                CheckAll(form, "grdKalaTorrevan");
                Ui.Run(form, "btnAdd_Click");

                // A Status of 0 is expected for the item without a shop link and for the one
                // without a price.
                Assert.Equal(0, Row(form, items.unlinked).Status);
                Assert.Equal(0, Row(form, unpriced).Status);
            }

            Assert.Equal(1m, (decimal)Shop.Get(woo + "products/" + unpricedId)["regular_price"]);

            var simple = Shop.Get(items.simplePath);
            Assert.Equal(12000m, (decimal)simple["regular_price"]);
            Assert.Equal(9000m, (decimal)simple["sale_price"]);
            Assert.Equal(5000m, (decimal)Shop.Get(items.variationPath)["regular_price"]);
        }

        [Fact]
        public void StockPushSendsTheWarehouseStockAndZeroAllClearsTheShop()
        {
            var items = LinkedItems();
            Guid inv = (Guid)Db.Scalar("INSERT INTO tblInv (InvNo, InvName) VALUES (@no, 'Store') SELECT GInvID FROM tblInv WHERE InvNo = @no", "@no", tag);
            foreach (var (kala, inCount, outCount) in new[] { (items.simple, 10m, 3m), (items.variation, 4m, 0m) })
                Db.Scalar("INSERT INTO SanadKala (GKalaID, GInvID, FinancialYear, Varede, Sadere) VALUES (@k, @i, 1405, @in, @out)", "@k", kala, "@i", inv, "@in", inCount, "@out", outCount);

            using (var form = new WooFormKalaOrderPointSync())
            {
                form.Show();
                foreach (GridEXRow row in Ui.Get<GridEX>(form, "GrdInv").GetRows())
                    row.IsChecked = ((Inventory.Entity.InvModel)row.DataRow).GInvID == inv;
                Ui.Watch(() => Ui.Click(form, "btnLoadData_Click"));
                // The simple item's stock is 10 in minus 3 out, which is 7; the variation's is 4
                // minus 0, which is 4.
                Assert.Equal(7m, Row(form, items.simple).shprice);
                CheckAll(form, "grdKalaTorrevan");
                Ui.Run(form, "btnAdd_Click");

                Assert.Equal(7, (int)Shop.Get(items.simplePath)["stock_quantity"]);
                Assert.Equal(4, (int)Shop.Get(items.variationPath)["stock_quantity"]);

                Ui.Watch(() =>
                {
                    Ui.Click(form, "btnZeroAllStock_Click");
                    // The zero-all action is confirmed with Yes, and the test waits until the
                    // _isZeroStockRunning field becomes false.
                    Ui.Until(() => !Ui.Get<bool>(form, "_isZeroStockRunning"));
                }, DialogResult.Yes);
            }

            // Variable products store stock on their variations, so each variation is checked,
            // while simple products are checked directly.
            foreach (JToken product in Shop.Get(woo + "products?per_page=1000"))
            {
                if (product["variations"].Any())
                    Assert.All(Shop.Get(woo + "products/" + product["id"] + "/variations?per_page=1000"), v => Assert.Equal(0, (int)v["stock_quantity"]));
                else
                    Assert.Equal(0, (int)product["stock_quantity"]);
            }
        }
    }
}
