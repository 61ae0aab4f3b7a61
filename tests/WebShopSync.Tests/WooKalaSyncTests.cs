/*
 * Exercises WooFormKalaSync, which matches ERP items with WooCommerce products. Each test instance
 * gets a shop path of its own under its tag on the local server, and it loads from that path.
 * Items go into tblKala with a price list for the test's branch. Open loads both grids, Check
 * chooses rows, and btnAdd_Click pushes them. Assertions then read each grid's Status, the shop's
 * REST API, and tblKala's WebShopID and PWebShopID links.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;

namespace WebShopSync.Tests
{
    public class WooKalaSyncTests
    {
        /// <summary>
        /// The tag goes into item numbers, names, skus and the shop path, so each instance's data
        /// can be told apart.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        readonly Guid branch = Guid.NewGuid();
        /// <summary>A shop of this test's own on the shop stand-in.</summary>
        readonly string woo;

        public WooKalaSyncTests()
        {
            BuyAndSale.Data.Config.sqlconstr = BuyAndSale.CGolobalValue.sqlconectionString = Db.ConnectionString;
            // BaseUrl and the woo field share one value, so the tests post directly to the shop
            // the form loads from.
            CGlobalValue.BaseUrl = woo = "http://127.0.0.1:8080/" + tag + "/wp-json/wc/v3/";
            CGlobalValue.Account = "ck_test";
            CGlobalValue.Password = "cs_test";
            FormMain.PrepareTables();
        }

        Guid Kala(string no, string name, decimal price, long webShopId = 0)
        {
            // The item is inserted as for sale on the internet, with an empty KalaDesc2, the given
            // WebShopID (0 when unlinked) and a PWebShopID of 0. Its GKalaID is then read back by
            // KalaNo.
            Guid kala = (Guid)Db.Scalar("INSERT INTO tblKala (KalaNo, KalaName, KalaDesc2, SaleInternet, WebShopID, PWebShopID) VALUES (@no, @name, '', 1, @shop, 0) SELECT GKalaID FROM tblKala WHERE KalaNo = @no",
                "@no", no, "@name", name, "@shop", webShopId);
            Guid statement = Guid.NewGuid();
            // A price list for the test's branch gives the item its price, which is the price the
            // pushed products are expected to carry.
            Db.Scalar("INSERT INTO StatementPrice (GStatementPriceID, StatementPriceNo, GBranchID, StartDate) VALUES (@s, '1', @b, '1405/01/01') " +
                "INSERT INTO StatementPriceDetail (GStatementPriceID, GKalaID, Price) VALUES (@s, @k, @p)", "@s", statement, "@b", branch, "@k", kala, "@p", price);
            return kala;
        }

        WooFormKalaSync Open()
        {
            var form = new WooFormKalaSync();
            // The form is shown before its controls are set. The branch gets both its code and its
            // id tag, the page size is 100 and reload is checked, and then the load click fills
            // both grids.
            form.Show();
            Ui.Get<TextBox>(form, "txtBranchCode").Text = "1";
            Ui.Get<TextBox>(form, "txtBranchCode").Tag = branch;
            Ui.Get<ComboBox>(form, "cmbPerPage").SelectedItem = "100";
            Ui.Get<CheckBox>(form, "chkLoadAgain").Checked = true;
            Ui.Run(form, "btnLoadData_Click");
            return form;
        }

        static KalaModel Row(WooFormKalaSync form, string grid, Func<KalaModel, bool> which)
        {
            // Single throws unless exactly one row matches, so every lookup also asserts that the
            // row appears once.
            return Ui.Get<GridEX>(form, grid).GetRows().Select(r => (KalaModel)r.DataRow).Single(which);
        }

        static void Check(WooFormKalaSync form, string grid, params Func<KalaModel, bool>[] which)
        {
            // Every row's check is set and unmatched rows are cleared, so each call replaces the
            // whole selection in that grid.
            foreach (GridEXRow row in Ui.Get<GridEX>(form, grid).GetRows())
                row.IsChecked = which.Any(w => w((KalaModel)row.DataRow));
        }

        [Fact]
        public void LoadShowsStatusesAndUpdateCreatesAndLinksProducts()
        {
            // Four shop products are made: one linked by WebShopID, one only on the shop, one
            // without a sku, and one whose sku matches an unlinked ERP item.
            long linkedId = (long)Shop.Post(woo + "products", new { name = "Linked " + tag, sku = tag + "-L", regular_price = "100" })["id"];
            Shop.Post(woo + "products", new { name = "Shop only " + tag, sku = tag + "-S", regular_price = "70" });
            Shop.Post(woo + "products", new { name = "No sku " + tag });
            Shop.Post(woo + "products", new { name = "Match " + tag, sku = tag + "-M", regular_price = "80" });
            Guid match = Kala(tag + "-M", "Match " + tag, 80);
            Guid linked = Kala(tag + "-L", "Linked " + tag, 100, linkedId);
            Guid erpOnly = Kala(tag + "-E", "ERP only " + tag, 250);
            // This item is linked to id 999999, which no product here has.
            Kala(tag + "-G", "Gone " + tag, 10, 999999);

            using (var form = Open())
            {
                // Status codes differ by grid. On the site grid a linked product is 2, a shop-only
                // product with a sku is 1, and a product without a sku is 0. On the ERP grid a
                // linked item is 1, an unlinked one is 2, and one linked to a missing product is
                // 0.
                Assert.Equal(2, Row(form, "grdKalaSite", k => k.bKalaNo == tag + "-L").Status);
                Assert.Equal(1, Row(form, "grdKalaSite", k => k.bKalaNo == tag + "-S").Status);
                Assert.Equal(0, Row(form, "grdKalaSite", k => k.shkalaName == "No sku " + tag).Status);
                Assert.Equal(1, Row(form, "grdKalaTorrevan", k => k.bGKalaID == linked).Status);
                Assert.Equal(2, Row(form, "grdKalaTorrevan", k => k.bGKalaID == erpOnly).Status);
                Assert.Equal(0, Row(form, "grdKalaTorrevan", k => k.bKalaNo == tag + "-G").Status);

                // One ERP item is to be created on the shop, and two site rows are to be brought
                // into the ERP, one of which already has a matching item.
                Check(form, "grdKalaTorrevan", k => k.bGKalaID == erpOnly);
                Check(form, "grdKalaSite", k => k.bKalaNo == tag + "-S", k => k.bKalaNo == tag + "-M");
                Ui.Run(form, "btnAdd_Click");
                // Created and linked rows are linked (1), the site row now in the database is matched (2).
                Assert.Equal(1, Row(form, "grdKalaTorrevan", k => k.bGKalaID == erpOnly).Status);
                Assert.Equal(1, Row(form, "grdKalaTorrevan", k => k.bGKalaID == match).Status);
                Assert.Equal(2, Row(form, "grdKalaSite", k => k.bKalaNo == tag + "-S").Status);
            }

            // The created product's id is written back to the item. The product must carry the
            // item number as its sku, draft status and the branch price of 250.
            long created = Convert.ToInt64(Db.Scalar("SELECT WebShopID FROM tblKala WHERE GKalaID = @k", "@k", erpOnly));
            var product = Shop.Get(woo + "products/" + created);
            Assert.Equal(tag + "-E", (string)product["sku"]);
            Assert.Equal("draft", (string)product["status"]);
            Assert.Equal(250m, (decimal)product["regular_price"]);
            // Exactly one tblKala row with the shop-only sku must now be linked.
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM tblKala WHERE KalaNo = @no AND WebShopID > 0", "@no", tag + "-S")));
        }

        [Fact]
        public void SeveralErpRowsBecomeOneVariableProductWhenTheUserSaysSo()
        {
            // The names Shirt S and Shirt L share the start Shirt plus the tag. The final asserts
            // expect that start as the parent's name, with S and L as its options.
            Guid small = Kala(tag + "-1", "Shirt " + tag + " S", 100);
            Guid large = Kala(tag + "-2", "Shirt " + tag + " L", 120);
            Guid alpha = Kala(tag + "-A", "Alpha " + tag, 10);
            Guid beta = Kala(tag + "-B", "Beta " + tag, 20);

            using (var form = Open())
            {
                Check(form, "grdKalaTorrevan", k => k.bGKalaID == small, k => k.bGKalaID == large);
                // The click is answered Yes and then OK, and three messages are expected.
                var seen = Ui.Run(form, "btnAdd_Click", DialogResult.Yes, DialogResult.OK);
                Assert.Equal(3, seen.Count);
                Assert.Equal(1, Row(form, "grdKalaTorrevan", k => k.bGKalaID == small).Status);
            }
            // A second Open reloads both grids, so the new links show.
            using (var form = Open())
            {
                // A linked variation is updated under its parent.
                Check(form, "grdKalaTorrevan", k => k.bGKalaID == small);
                Assert.StartsWith("کالا ها با موفقیت", Assert.Single(Ui.Run(form, "btnAdd_Click")));
                // Names with no common start: each whole name is its option.
                Check(form, "grdKalaTorrevan", k => k.bGKalaID == alpha, k => k.bGKalaID == beta);
                Ui.Run(form, "btnAdd_Click", DialogResult.Yes, DialogResult.OK);
            }
            // The Alpha and Beta parent's id is read from PWebShopID, and the first attribute
            // option of each variation must be its full name.
            var options = Shop.Get(woo + "products/" + Db.Scalar("SELECT PWebShopID FROM tblKala WHERE GKalaID = @k", "@k", alpha) + "/variations");
            Assert.Equal(new[] { "Alpha " + tag, "Beta " + tag }, options.Select(v => (string)v["attributes"][0]["option"]).OrderBy(o => o));

            long variation = Convert.ToInt64(Db.Scalar("SELECT WebShopID FROM tblKala WHERE GKalaID = @k", "@k", small));
            // The parent is found by a name search and must be the only variable product in the
            // results.
            var parent = Shop.Get(woo + "products?search=" + Uri.EscapeDataString("Shirt " + tag)).Single(p => (string)p["type"] == "variable");
            Assert.Equal("Shirt " + tag, (string)parent["name"]);
            var variations = Shop.Get(woo + "products/" + parent["id"] + "/variations");
            Assert.Equal(new[] { "L", "S" }, variations.Select(v => (string)v["attributes"][0]["option"]).OrderBy(o => o));
            Assert.Contains(variations, v => (long)v["id"] == variation && (string)v["sku"] == tag + "-1");
            // The small item keeps its variation id in WebShopID and the parent's id in
            // PWebShopID.
            Assert.Equal((long)parent["id"], Convert.ToInt64(Db.Scalar("SELECT PWebShopID FROM tblKala WHERE GKalaID = @k", "@k", small)));
        }

        [Fact]
        public void AnErpRowLinkedToAProductOnAnotherPageUpdatesIt()
        {
            // The product exists on the shop at 50, and the item linked to it is priced 60.
            long id = (long)Shop.Post(woo + "products", new { name = "Far " + tag, sku = tag + "-F", regular_price = "50" })["id"];
            Guid far = Kala(tag + "-F", "Far " + tag, 60, id);

            using (var form = Open())
            {
                // Page 2 at 100 per page leaves the product out of the site grid, so the item
                // shows status 0. Pushing it must still update that product by its id.
                Ui.Get<TextBox>(form, "txtPage").Text = "2";
                Ui.Run(form, "btnLoadData_Click");
                Assert.Equal(0, Row(form, "grdKalaTorrevan", k => k.bGKalaID == far).Status);
                Check(form, "grdKalaTorrevan", k => k.bGKalaID == far);
                Ui.Run(form, "btnAdd_Click");
            }

            // A sku search must find one product, with the same id and the ERP price of 60.
            var product = Shop.Get(woo + "products?sku=" + tag + "-F").Single();
            Assert.Equal(id, (long)product["id"]);
            Assert.Equal(60m, (decimal)product["regular_price"]);
        }

        [Fact]
        public void AShopFailureIsShownToTheUser()
        {
            Guid erpOnly = Kala(tag + "-E", "ERP only " + tag, 250);

            using (var form = Open())
            {
                // The shop stops answering.
                typeof(WooFormKalaSync).GetField("wc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(form, new WooCommerceNET.WooCommerce.v3.WCObject(new WooCommerceNET.RestAPI("http://127.0.0.1:1/wp-json/wc/v3/", "k", "s")));
                Check(form, "grdKalaTorrevan", k => k.bGKalaID == erpOnly);
                // Each click must yield exactly one message, holding the form's update error text
                // and load error text respectively.
                Assert.Contains("خطا در بروزرسانی", Assert.Single(Ui.Run(form, "btnAdd_Click")));
                Assert.Contains("خطا در بارگذاری", Assert.Single(Ui.Run(form, "btnLoadData_Click")));
            }
        }
    }
}
