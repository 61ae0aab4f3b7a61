/*
 * End-to-end tests of the Parsictel order sync screen. Each test posts invoices and customers to a
 * shop at its own path, runs one sync cycle, and reads the resulting sale requests, customers and
 * link rows from the ERP tables. The constructor points the program's libraries at the test
 * database, sets a fiscal year and date range, and inserts a branch, a detail group, a customer
 * group and two sale elements under a random tag. Open fills the screen's pick-lists with those
 * rows. Cycle calls the screen's private SyncData and returns the grid, which shows each invoice's
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DPA.CommonLibrary;
using Janus.Windows.GridEX;
using Xunit;

namespace WebShopSync.Tests
{
    public class ParsictelOrderSyncTests
    {
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// Noon on a random day up to 2500 days after a fixed start. Invoices carry this day as
        /// OrderDate, and Open sets both date filters to it.
        /// </summary>
        readonly DateTime day = new DateTime(2018, 3, 21, 12, 0, 0).AddDays(new Random().Next(2500));
        // Each test's shop is a collection path of its own, so other tests' invoices stay out of it.
        readonly string api;
        /// <summary>The description of the next invoice put in.</summary>
        string description = "Card";
        /// <summary>
        /// Ids of the rows the constructor inserts; shipping is the service item, also created
        /// there.
        /// </summary>
        readonly Guid branch = Guid.NewGuid(), detailGroup = Guid.NewGuid(), customerGroup = Guid.NewGuid(), discount = Guid.NewGuid(), tax = Guid.NewGuid(), shipping;

        public ParsictelOrderSyncTests()
        {
            api = "http://127.0.0.1:8080/parsictel-" + tag + "/";
            // Each library keeps its own connection string, so all three are set.
            BuyAndSale.Data.Config.sqlconstr = BuyAndSale.CGolobalValue.sqlconectionString = ArgessAccWin.CGolobalValue.sqlconectionString = Db.ConnectionString;
            BuyAndSale.CGolobalValue.year = 1405;
            BuyAndSale.CGolobalValue.FromDate = "1390/01/01";
            BuyAndSale.CGolobalValue.ToDate = "1410/12/29";
            CGlobalValue.BaseUrl = api;
            CGlobalValue.Account = "user";
            CGlobalValue.Password = "pass";
            FormMain.PrepareTables();
            Db.Scalar("INSERT INTO tblBranches (GBranchId, BranchCode, BranchName) VALUES (@b, @tag, @tag) " +
                "INSERT INTO tblDetailGroup (GDetailID, DetailNo, DetailName) VALUES (@d, @tag, @tag) " +
                "INSERT INTO tblCustomerGroup (GCustomerGroupID, GroupName) VALUES (@g, @tag) " +
                "INSERT INTO tblSaleElement (GSaleElementID, ElementName, CalcKindCode, ElementKindCode) VALUES (@disc, @tag, 2, 1), (@tax, @tag, 1, 2)",
                "@b", branch, "@d", detailGroup, "@g", customerGroup, "@disc", discount, "@tax", tax, "@tag", tag);
            // The shipping service item has WebShopID 0, so no shop product maps to it.
            shipping = Kala("-S", 0);
        }

        Guid Kala(string no, int webShopId)
        {
            // Maps a new ERP item to a shop product id and sets PWebShopID to 0.
            return (Guid)Db.Scalar("INSERT INTO tblKala (KalaNo, KalaName, WebShopID, PWebShopID) VALUES (@no, @no, @shop, 0) SELECT GKalaID FROM tblKala WHERE KalaNo = @no",
                "@no", tag + no, "@shop", webShopId);
        }

        /// <summary>
        /// Ids of 1,000,000,000 and up make a clash with other tests' products unlikely.
        /// </summary>
        static int ShopProduct() => new Random().Next(1000000000, int.MaxValue);

        /// <summary>
        /// One invoice line in the shape the shop's JSON uses: product id, title, amount and unit
        /// price.
        /// </summary>
        static object Item(int product, int amount, long price) => new { ProductModelId = product, ProductTitle = "Item " + product, Amount = amount, Price = price };

        long Invoice(string user, decimal? discount, decimal? shipping, params object[] items)
        {
            // OrderDate is sent in the sortable "s" format. A null Discount or UserShipping means
            // the invoice has none. Returns the id the shop gives the invoice.
            return (long)Shop.Post(api + "invoices", new
            {
                OrderDate = day.ToString("s"), UserId = user, Description = description, Address = "St 1", Discount = discount, UserShipping = shipping, lstInvoiceItem = items
            })["id"];
        }

        static T C<T>(ParsictelFormServiceOrderSync form, string name) => Ui.Get<T>(form, name);

        /// <summary>The screen with the pick-lists filled in: branch, detail group, customer group, overall discount, tax and shipping service.</summary>
        ParsictelFormServiceOrderSync Open()
        {
            var form = new ParsictelFormServiceOrderSync();
            Ui.Watch(form.Show);
            C<TextBox>(form, "txtBranchCode").Text = tag;
            // Each pick-list keeps its chosen id in the text box's Tag and the code in Text.
            C<TextBox>(form, "txtBranchCode").Tag = branch;
            C<TextBox>(form, "txtDetailGroup").Text = tag;
            C<TextBox>(form, "txtDetailGroup").Tag = detailGroup;
            C<TextBox>(form, "txtTax").Text = tag;
            C<TextBox>(form, "txtTax").Tag = tax;
            C<TextBox>(form, "txtGkalaServiceId").Text = tag;
            C<TextBox>(form, "txtGkalaServiceId").Tag = shipping;
            C<CheckBox>(form, "chkTax").Checked = true;
            C<ComboBox>(form, "cmbCustomerGroup").SelectedValue = customerGroup;
            C<ComboBox>(form, "cmbTakhfif").SelectedValue = discount;
            // Both date filters are set to the test day in the Shamsi calendar, so the cycle reads
            // this test's invoices.
            C<TextBox>(form, "txtFromDate").Text = C<TextBox>(form, "txtToDate").Text = AHelper.ToShamsi(day);
            return form;
        }

        /// <summary>Runs one cycle of the screen (what a timer tick does) and returns the grid's rows.</summary>
        static List<TorrevanSaleRequestModel> Cycle(ParsictelFormServiceOrderSync form)
        {
            // SyncData is private, so it is invoked by reflection to run one cycle, as a timer
            // tick would.
            Ui.Watch(() => typeof(ParsictelFormServiceOrderSync).GetMethod("SyncData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
            return C<GridEX>(form, "grdOrders").GetRows().Select(r => (TorrevanSaleRequestModel)r.DataRow).ToList();
        }

        static object Request(long invoice, string column = "GSaleRequestMasterID")
        {
            // AtfNo holds the shop's invoice id as text. If no request exists for it,
            // ExecuteScalar returns null.
            return Db.Scalar("SELECT " + column + " FROM tblSaleRequestMaster WHERE AtfNo = @o", "@o", invoice.ToString());
        }

        [Fact]
        public void ACycleBooksNewInvoicesCreatesTheUnknownCustomerAndRecordsThem()
        {
            int p1 = ShopProduct(), p2 = ShopProduct();
            Guid k1 = Kala("-1", p1), k2 = Kala("-2", p2);
            // This shop customer has no ERP customer yet, so the cycle has to create one.
            long user = (long)Shop.Post(api + "customers", new { FirstName = "Sara", LastName = tag, Tel = "0912", NationalCode = "0012345678", Address = "St 1" })["id"];
            long invoice = Invoice(user.ToString(), null, null, Item(p1, 2, 10900), Item(p2, 1, 5450));

            using (var form = Open())
            {
                var rows = Cycle(form);
                // The grid reports the invoice as saved and names the new request's SaleRequestNo.
                Assert.Contains(rows, r => r.OrderId == invoice && r.SaleReqDesc == "با شماره " + Request(invoice, "SaleRequestNo") + " ذخیره شد.");
            }

            Guid request = (Guid)Request(invoice);
            // Detail rows follow the invoice's item order: RowId 1 is the first product and RowId
            // 2 the second.
            Assert.Equal(new[] { k1, k2 }, new[] { 1, 2 }.Select(row => (Guid)Db.Scalar("SELECT GKalaID FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r AND RowId = @row", "@r", request, "@row", row)));
            // There are only two rows because the invoice has no shipping, so no service line is
            // added.
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r", "@r", request)));
            // The new customer gets the shop user id as WebShopID, the first and last names
            // joined, the national code and the chosen detail group.
            Guid customer = (Guid)Db.Scalar("SELECT GCustomerID FROM tblCustomer WHERE WebShopID = @id AND CustName = @name AND NationalID = '0012345678' AND GDetailID = @d",
                "@id", user.ToString(), "@name", "Sara " + tag, "@d", detailGroup);
            Assert.Equal(customer, Request(invoice, "GCustomerID"));
            Assert.Equal(customerGroup, Db.Scalar("SELECT GCustGroupID FROM tblCustomerGroupMember WHERE GCustomerID = @c", "@c", customer));
            // The link row records the invoice id and branch against the new request.
            Assert.Equal(request, Db.Scalar("SELECT GSaleRequestMasterID FROM SaleRequestMasterToWebShop WHERE WebShopID = @o AND GBranchID = @b", "@o", invoice, "@b", branch));
        }

        [Fact]
        public void TheOverallDiscountAndShippingBecomeTheirElementAndLineWithTheVatBackedOut()
        {
            int product = ShopProduct();
            Kala("-1", product);
            string user = ShopProduct().ToString();
            // This customer already carries the shop user id, so no new customer is created.
            Db.Scalar("INSERT INTO tblCustomer (GDetailID, CustNo, CustName, WebShopID) VALUES (@d, @no, @no, @shop)", "@d", detailGroup, "@no", tag + "-C", "@shop", user);
            // Toman: 2 × 10,900 with 9% VAT, 2,180 off the whole invoice, 545 shipping with its VAT.
            long invoice = Invoice(user, 2180, 545, Item(product, 2, 10900));

            using (var form = Open())
                Cycle(form);

            Guid request = (Guid)Request(invoice);
            // Worked numbers, at ten rials to the toman: the 2,180 discount becomes a 21,800
            // discount element, with no VAT taken out.
            Assert.Equal(21800m, Db.Scalar("SELECT ElementPrice FROM tblSaleRequestElement WHERE GSaleRequestMasterID = @r AND GSaleElementID = @e", "@r", request, "@e", discount));
            // Its percent is 2,180 out of the 21,800 invoice total, which is 10.
            Assert.Equal(10m, Db.Scalar("SELECT ElementPercent FROM tblSaleRequestElement WHERE GSaleRequestMasterID = @r", "@r", request));
            // 10,900 less 9% VAT is 10,000, which is 100,000 rials per unit.
            Assert.Equal(100000m, Db.Scalar("SELECT UnitPrice FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r AND RowId = 1", "@r", request));
            // Shipping of 545 less VAT is 500, which is 5,000 rials. It is booked as a line of the
            // service item, described with the address.
            Assert.Equal(5000m, Db.Scalar("SELECT UnitPrice FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r AND GKalaID = @s AND Descript = 'St 1'", "@r", request, "@s", shipping));
            // The shipping line's tax element is 9% of 5,000, which is 450.
            Assert.Equal(450m, Db.Scalar("SELECT e.ElementPrice FROM tblSaleRequestDetailElement e JOIN tblSaleRequestDetail d ON d.GSaleRequestDetailID = e.GSaleRequestDetailID " +
                "WHERE d.GSaleRequestMasterID = @r AND d.GKalaID = @s AND e.GElementID = @tax", "@r", request, "@s", shipping, "@tax", tax));
        }

        [Fact]
        public void AnUnknownItemStopsItsInvoiceWithTheMessageInTheGrid()
        {
            // This product id matches no ERP item.
            long invoice = Invoice("1", null, null, Item(ShopProduct(), 1, 5000));
            using (var form = Open())
                Assert.Contains(Cycle(form), r => r.OrderId == invoice && r.SaleReqDesc == "محصولات این سبد در سایت شناسایی نشد");
            // No request is written for the stopped invoice.
            Assert.Null(Request(invoice));
        }

        [Fact]
        public void AFailedInsertIsListedAndTheCycleGoesOn()
        {
            int product = ShopProduct();
            Kala("-1", product);
            string user = ShopProduct().ToString();
            Db.Scalar("INSERT INTO tblCustomer (GDetailID, CustNo, CustName, WebShopID) VALUES (@d, @no, @no, @shop)", "@d", detailGroup, "@no", tag + "-C", "@shop", user);
            // A description too long for the sale request makes its insert fail; one of 300 characters is booked and recorded.
            description = new string('x', 600);
            long failing = Invoice(user, null, null, Item(product, 1, 5000));
            description = new string('x', 300);
            long next = Invoice(user, null, null, Item(product, 1, 5000));
            // Both invoices go through one cycle, and the failed one is listed with the screen's
            // error message.
            using (var form = Open())
                Assert.Contains(Cycle(form), r => r.OrderId == failing && r.SaleReqDesc == "مشکل در ثبت اطلاعات");
            // The later invoice is still booked and linked, so the failure did not end the cycle.
            Assert.Equal((Guid)Request(next), Db.Scalar("SELECT GSaleRequestMasterID FROM SaleRequestMasterToWebShop WHERE WebShopID = @o AND GBranchID = @b", "@o", next, "@b", branch));
        }

        [Fact]
        public void StopClickedDuringACycleKeepsTheTimersOff()
        {
            using (var form = Open())
            {
                // The click waits in the message queue until the cycle pumps messages, as a user's click does.
                form.BeginInvoke((Action)(() => Ui.Click(form, "buttonStop_Click")));
                Cycle(form);
                // The cycle must not turn either timer back on after the stop click has been
                // handled.
                Assert.False(C<Timer>(form, "timer1").Enabled || C<Timer>(form, "timer2").Enabled);
            }
        }
    }
}
