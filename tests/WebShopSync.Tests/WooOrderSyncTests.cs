/*
 * Covers WooFormServiceOrderSync, which books WooCommerce orders into the ERP and pushes stock to
 * the shop. The constructor inserts a branch, detail group, customer group and warehouse, plus a
 * discount and a tax sale element, and writes the branch's stock stamp file. Tests post orders
 * dated on the test's day and open the form with Open so its pick-lists hold those ids. They set
 * CGlobalValue.RegType to choose the document, then run SyncData through Cycle and wait for its
 * task. Afterwards they check grid messages, the request, invoice and receipt tables, the link
 * table and the shop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DPA.CommonLibrary;
using Janus.Windows.GridEX;
using Xunit;

namespace WebShopSync.Tests
{
    public class WooOrderSyncTests
    {
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        // Each test's orders are dated on a day of their own, so other tests' orders stay out of its window.
        readonly DateTime day = new DateTime(2018, 3, 21, 12, 0, 0).AddDays(new Random().Next(2500));
        /// <summary>
        /// The discount and tax elements are handed to the form through txtDiscount and txtTax.
        /// </summary>
        readonly Guid branch = Guid.NewGuid(), detailGroup = Guid.NewGuid(), customerGroup = Guid.NewGuid(), inv = Guid.NewGuid(), discount = Guid.NewGuid(), tax = Guid.NewGuid();

        public WooOrderSyncTests()
        {
            // The chained assignment gives all three global settings the test database's
            // connection string.
            BuyAndSale.Data.Config.sqlconstr = BuyAndSale.CGolobalValue.sqlconectionString = ArgessAccWin.CGolobalValue.sqlconectionString = Db.ConnectionString;
            BuyAndSale.CGolobalValue.year = 1405;
            BuyAndSale.CGolobalValue.FromDate = "1390/01/01";
            BuyAndSale.CGolobalValue.ToDate = "1410/12/29";
            CGlobalValue.BaseUrl = Shop.Woo;
            CGlobalValue.Account = "ck_test";
            CGlobalValue.Password = "cs_test";
            FormMain.PrepareTables();
            // The discount element has CalcKindCode 2 and ElementKindCode 1, and the tax element
            // has the codes reversed; both are named with the tag.
            Db.Scalar("INSERT INTO tblBranches (GBranchId, BranchCode, BranchName) VALUES (@b, @tag, @tag) " +
                "INSERT INTO tblDetailGroup (GDetailID, DetailNo, DetailName) VALUES (@d, @tag, @tag) " +
                "INSERT INTO tblCustomerGroup (GCustomerGroupID, GroupName) VALUES (@g, @tag) " +
                "INSERT INTO tblInv (GInvID, InvNo, InvName) VALUES (@i, @tag, @tag) " +
                "INSERT INTO tblSaleElement (GSaleElementID, ElementName, CalcKindCode, ElementKindCode) VALUES (@disc, @tag, 2, 1), (@tax, @tag, 1, 2)",
                "@b", branch, "@d", detailGroup, "@g", customerGroup, "@i", inv, "@disc", discount, "@tax", tax, "@tag", tag);
            // The stock push of a cycle only looks back a few minutes.
            File.WriteAllText(StampFile, DateTime.Now.Ticks.ToString());
        }

        /// <summary>
        /// One stamp file per branch sits beside the executable and holds DateTime ticks. Each
        /// instance has a new branch, so tests never share a stamp.
        /// </summary>
        string StampFile => Path.Combine(Application.StartupPath, "woo_last_stock_sync_" + branch + ".txt");

        Guid Kala(string sku, long webShopId = 0)
        {
            // KalaNo is the tag plus the suffix, so a line whose sku is tag + suffix names this
            // item. The id is read back by that number.
            return (Guid)Db.Scalar("INSERT INTO tblKala (KalaNo, KalaName, WebShopID, PWebShopID) VALUES (@no, @no, @shop, 0) SELECT GKalaID FROM tblKala WHERE KalaNo = @no",
                "@no", tag + sku, "@shop", webShopId);
        }

        /// <summary>A customer of the ERP, with its sub-detail account, known to the shop by the returned id.</summary>
        int Customer()
        {
            // The random shop id is stored as text in tblCustomer.WebShopID. The sub-detail and
            // the customer share one new GSubDetailID and the number tag-C.
            int shopId = new Random().Next(1000000000, int.MaxValue);
            Db.Scalar("INSERT INTO tblSubDetail (GSubDetailID, GDetailID, SubDetailNo, SubDetailName) VALUES (@s, @d, @no, @no) " +
                "INSERT INTO tblCustomer (GSubDetailID, GDetailID, CustNo, CustName, WebShopID) VALUES (@s, @d, @no, @no, @shop)",
                "@s", Guid.NewGuid(), "@d", detailGroup, "@no", tag + "-C", "@shop", shopId.ToString());
            return shopId;
        }

        static object Line(string sku, int quantity, decimal subtotal, decimal price)
        {
            // Total is quantity times price, subtotal is passed in, and both taxes are zero
            // strings. For Line(sku, 2, 22000, 10000), subtotal is 22,000 and total is 20,000.
            return new { name = "Item " + sku, sku, quantity, subtotal = subtotal.ToString(), subtotal_tax = "0", total = (quantity * price).ToString(), total_tax = "0", price };
        }

        long Order(long customer, params object[] lines)
        {
            // The order total is the sum of the line totals, parsed back from their strings.
            decimal total = lines.Sum(l => decimal.Parse((string)l.GetType().GetProperty("total").GetValue(l)));
            return (long)Shop.Post(Shop.Woo + "orders", new
            {
                status = "completed", date_created = day.ToString("s"), customer_id = customer, payment_method_title = "Card", total = total.ToString(), shipping_total = "0",
                billing = new { first_name = "Ali", last_name = tag, phone = "0912", address_1 = "St 1" }, shipping = new { address_1 = "St 1" }, line_items = lines
            })["id"];
        }

        static T C<T>(WooFormServiceOrderSync form, string name) => Ui.Get<T>(form, name);

        /// <summary>The screen with the pick-lists filled in: branch, detail group, customer group, warehouse, discount and tax.</summary>
        WooFormServiceOrderSync Open()
        {
            var form = new WooFormServiceOrderSync();
            // The form is shown first, and then each pick-list box gets both its display text and
            // its id tag.
            Ui.Watch(form.Show);
            C<TextBox>(form, "txtBranchCode").Text = tag;
            C<TextBox>(form, "txtBranchCode").Tag = branch;
            C<TextBox>(form, "txtDetailGroup").Text = tag;
            C<TextBox>(form, "txtDetailGroup").Tag = detailGroup;
            C<TextBox>(form, "txtDiscount").Text = tag;
            C<TextBox>(form, "txtDiscount").Tag = discount;
            C<TextBox>(form, "txtTax").Text = tag;
            C<TextBox>(form, "txtTax").Tag = tax;
            // Tax, warehouse and auto-date are on; receipts stay off unless a test turns them on.
            C<CheckBox>(form, "chkTax").Checked = C<CheckBox>(form, "chkInv").Checked = C<CheckBox>(form, "chkAutoDate").Checked = true;
            C<CheckBox>(form, "chkDaryaft").Checked = false;
            C<ComboBox>(form, "cmbInv").SelectedValue = inv;
            C<ComboBox>(form, "cmbCustomerGroup").SelectedValue = customerGroup;
            return Dated(form);
        }

        WooFormServiceOrderSync Dated(WooFormServiceOrderSync form)
        {
            // The from and to dates are the same single day.
            C<TextBox>(form, "txtFromDate").Text = C<TextBox>(form, "txtToDate").Text = AHelper.ToShamsi(day);
            return form;
        }

        /// <summary>Runs one cycle of the screen (what a timer tick does) and returns the grid's rows.</summary>
        static List<TorrevanSaleRequestModel> Cycle(WooFormServiceOrderSync form)
        {
            // SyncData returns a Task here. Calling GetResult after completion rethrows any
            // exception from the cycle instead of leaving it inside the task.
            Ui.Watch(() =>
            {
                var cycle = (Task)typeof(WooFormServiceOrderSync).GetMethod("SyncData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Ui.Until(() => cycle.IsCompleted);
                cycle.GetAwaiter().GetResult();
            });
            // The grid is read only after the cycle has finished.
            return C<GridEX>(form, "grdOrders").GetRows().Select(r => (TorrevanSaleRequestModel)r.DataRow).ToList();
        }

        object Request(long order, string column = "GSaleRequestMasterID")
        {
            // AtfNo is matched against the order id as text within the branch; the column defaults
            // to the request id.
            return Db.Scalar("SELECT " + column + " FROM tblSaleRequestMaster WHERE AtfNo = @o AND GBranchID = @b", "@o", order.ToString(), "@b", branch);
        }

        [Fact]
        public void ACycleBooksNewOrdersAsRequestsOrInvoicesWithReceiptsAndRecordsThem()
        {
            // The setup is items -1 and -2, a known customer, receivable and bank accounts, and a
            // bank sub-detail for receipts.
            Kala("-1");
            Kala("-2");
            int customer = Customer();
            Guid receivable = Guid.NewGuid(), bank = Guid.NewGuid(), bankSub = Guid.NewGuid();
            Db.Scalar("INSERT INTO tblAccCoding (GAccID, AccCode, AccName) VALUES (@r, @tag, 'Receivable'), (@b, @tag, 'Bank') " +
                "INSERT INTO tblSubDetail (GSubDetailID, GDetailID, SubDetailNo, SubDetailName) VALUES (@s, @d, @tag, 'Bank')",
                "@r", receivable, "@b", bank, "@s", bankSub, "@d", detailGroup, "@tag", tag);
            // The invoice's installment and the receipt detail are both asserted against this
            // receivable account.
            BuyAndSale.CGolobalValue.globalValue.GMDaryaftAccCodeID = receivable;

            using (var form = Open())
            {
                C<CheckBox>(form, "chkDaryaft").Checked = true;
                C<TextBox>(form, "txtCreditAccCode").Text = tag;
                C<TextBox>(form, "txtCreditAccCode").Tag = bank.ToString();
                C<TextBox>(form, "txtCreditTafzil").Text = tag;
                C<TextBox>(form, "txtCreditTafzil").Tag = bankSub;
                // button1 is clicked with receipts on and the bank account and sub-detail set. The
                // next form must show these settings again.
                Ui.Click(form, "button1_Click");
            }

            // This is a fresh form, not opened through Open, so the pick-list values asserted
            // below come from the settings saved by the previous form; only the dates are set
            // afterwards.
            using (var form = new WooFormServiceOrderSync())
            {
                Ui.Watch(form.Show);
                Assert.Equal(branch.ToString(), C<TextBox>(form, "txtBranchCode").Tag.ToString());
                Assert.Equal(bankSub, C<TextBox>(form, "txtCreditTafzil").Tag);
                Assert.Equal(inv, C<ComboBox>(form, "cmbInv").SelectedValue);
                Assert.Equal(customerGroup, C<ComboBox>(form, "cmbCustomerGroup").SelectedValue);
                Assert.True(C<CheckBox>(form, "chkDaryaft").Checked);
                Dated(form);

                CGlobalValue.RegType = REGType.SaleRequest;
                // The first line is 2 units with subtotal 22,000 at price 10,000; the second is 1
                // unit at 5,000.
                long first = Order(customer, Line(tag + "-1", 2, 22000, 10000), Line(tag + "-2", 1, 5000, 5000));
                var rows = Cycle(form);
                Guid request = (Guid)Request(first);
                Assert.Contains(rows, r => r.OrderId == first && r.SaleReqDesc == "با شماره " + Request(first, "SaleRequestNo") + " ذخیره شد.");
                Assert.Equal(Db.Scalar("SELECT GCustomerID FROM tblCustomer WHERE WebShopID = @id", "@id", customer.ToString()), Request(first, "GCustomerID"));
                // 11,000 toman a unit with its tax is 100,000 rial net; the discount is 1,000 toman a unit, on 2 units; tax is 10% of net less discount.
                Assert.Equal(100000m, Db.Scalar("SELECT UnitPrice FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r AND RowId = 1", "@r", request));
                Assert.Equal(20000m, Db.Scalar("SELECT Discount FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r AND RowId = 1", "@r", request));
                Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r", "@r", request)));
                // The tax is traced as 2 × 100,000 − 20,000 = 180,000, and 10% of that is 18,000.
                Assert.Equal(18000m, Db.Scalar("SELECT e.ElementPrice FROM tblSaleRequestDetailElement e JOIN tblSaleRequestDetail d ON d.GSaleRequestDetailID = e.GSaleRequestDetailID " +
                    "WHERE d.GSaleRequestMasterID = @r AND d.RowId = 1 AND e.GElementID = @tax", "@r", request, "@tax", tax));
                // The request is linked to the shop order for this branch.
                Assert.Equal(request, Db.Scalar("SELECT GSaleRequestMasterID FROM SaleRequestMasterToWebShop WHERE WebShopID = @o AND GBranchID = @b", "@o", first, "@b", branch));
                // Without the tax option the site price holds no tax: 5,000 toman is 50,000 rial.
                C<CheckBox>(form, "chkTax").Checked = false;
                long untaxed = Order(customer, Line(tag + "-2", 1, 5000, 5000));
                Cycle(form);
                Assert.Equal(50000m, Db.Scalar("SELECT UnitPrice FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r", "@r", Request(untaxed)));
                C<CheckBox>(form, "chkTax").Checked = true;

                // Invoices are booked here, with the receipt option still on.
                CGlobalValue.RegType = REGType.SaleFactor;
                long second = Order(customer, Line(tag + "-1", 2, 22000, 10000));
                Cycle(form);
                Guid factor = (Guid)Db.Scalar("SELECT GSaleFactorMasterID FROM tblSaleFactorMaster WHERE AtfNo = @o AND GBranchID = @b", "@o", second.ToString(), "@b", branch);
                // The order totals 2 × 10,000 = 20,000 toman, which is 200,000 rial. The detail
                // sum, installment, receipt total and receipt detail must all equal it.
                Assert.Equal(200000m, Db.Scalar("SELECT SUM(Quantity * UnitPrice - Discount + OtherCost) FROM tblSaleFactorDetail WHERE GSaleFactorMasterID = @f", "@f", factor));
                Assert.Equal(200000m, Db.Scalar("SELECT GhestPrice FROM tblSaleFactorGhest WHERE GSaleFactorMasterID = @f AND GAccID = @r", "@f", factor, "@r", receivable));
                Guid receipt = (Guid)Db.Scalar("SELECT GDaryaftID FROM tblSaleFactorGhest WHERE GSaleFactorMasterID = @f", "@f", factor);
                Assert.Equal(200000m, Db.Scalar("SELECT TotalPrice FROM tblDaryaft WHERE GDaryaftID = @d AND OtherGAccID = @b AND OtherGTafzilID = @s", "@d", receipt, "@b", bank, "@s", bankSub));
                Assert.Equal(200000m, Db.Scalar("SELECT Price FROM tblDaryaftDetail WHERE GDaryaftID = @d AND GAccID = @r", "@d", receipt, "@r", receivable));
                Assert.Equal(factor, Db.Scalar("SELECT GSaleRequestMasterID FROM SaleRequestMasterToWebShop WHERE WebShopID = @o AND GBranchID = @b", "@o", second, "@b", branch));
                // The first order still has exactly one request, so the later cycles did not book
                // it again.
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM tblSaleRequestMaster WHERE AtfNo = @o AND GBranchID = @b", "@o", first.ToString(), "@b", branch)));

                // This screen registers no pre-invoice, so such an order is not recorded as saved.
                CGlobalValue.RegType = REGType.PreFactor;
                long third = Order(customer, Line(tag + "-1", 1, 5000, 5000));
                // The grid gives the form's not-registered text, and no link row is written.
                Assert.Contains(Cycle(form), r => r.OrderId == third && r.SaleReqDesc == "سفارش در باتیز ثبت نشد.");
                Assert.Null(Db.Scalar("SELECT GSaleRequestMasterID FROM SaleRequestMasterToWebShop WHERE WebShopID = @o", "@o", third));
            }
        }

        [Fact]
        public void StopDuringACycleKeepsTheTimersOffAndABadDateEndsTheCycle()
        {
            using (var form = Open())
            {
                // The Stop click is queued to run while the cycle pumps messages.
                form.BeginInvoke((Action)(() => Ui.Click(form, "buttonStop_Click")));
                Cycle(form);
                Assert.False(C<Timer>(form, "timer1").Enabled || C<Timer>(form, "timer2").Enabled);
                // Month 13 is not a valid date, so the second cycle ends early, and IsWorking must
                // be false afterwards.
                C<TextBox>(form, "txtFromDate").Text = "1405/13/01";
                Cycle(form);
                Assert.False(C<bool>(form, "IsWorking"));
            }
        }

        [Fact]
        public void AnOrderAlreadyRecordedIsListedAndNotBookedAgain()
        {
            Kala("-1");
            long order = Order(Customer(), Line(tag + "-1", 1, 5000, 5000));
            // A link row inserted beforehand makes the cycle list the order as already saved and
            // book no request.
            Db.Scalar("INSERT INTO SaleRequestMasterToWebShop (GSaleRequestMasterID, WebShopID, WebShopDate, GBranchID) VALUES (@g, @o, @date, @b)",
                "@g", Guid.NewGuid(), "@o", order, "@date", AHelper.ToShamsi(day), "@b", branch);
            CGlobalValue.RegType = REGType.SaleRequest;
            using (var form = Open())
                Assert.Contains(Cycle(form), r => r.OrderId == order && r.SaleReqDesc == "سفارش شماره " + order + " قبلا ثبت شده است");
            Assert.Null(Request(order));
        }

        [Fact]
        public void LinesWithoutSkuOrPriceAreDropped()
        {
            Kala("-1");
            // The three lines are a valid one, one with an empty sku, and one with subtotal and
            // price 0; only the first may become a detail row.
            long order = Order(Customer(), Line(tag + "-1", 1, 5000, 5000), Line("", 1, 3000, 3000), Line(tag + "-1", 1, 0, 0));
            CGlobalValue.RegType = REGType.SaleRequest;
            using (var form = Open())
                Cycle(form);
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r", "@r", Request(order))));
        }

        [Fact]
        public void AnUnknownShopCustomerIsCreatedInTheErp()
        {
            Kala("-1");
            // This shop customer has no tblCustomer row, and its national id is sent in the
            // billing_national_id meta entry.
            long shopCustomer = (long)Shop.Post(Shop.Woo + "customers", new
            {
                first_name = "Sara", last_name = tag, email = tag + "@example.com",
                billing = new { phone = "0912", city = "Tehran", address_1 = "St 1", postcode = "123" },
                meta_data = new[] { new { key = "billing_national_id", value = "0012345678" } }
            })["id"];
            long order = Order(shopCustomer, Line(tag + "-1", 1, 5000, 5000));
            CGlobalValue.RegType = REGType.SaleRequest;
            using (var form = Open())
                Cycle(form);
            // The new customer is found by shop id, by first and last name joined with a space, by
            // national id and by the form's detail group. It must also be a member of the chosen
            // customer group.
            Guid customer = (Guid)Db.Scalar("SELECT GCustomerID FROM tblCustomer WHERE WebShopID = @id AND CustName = @name AND NationalID = '0012345678' AND GDetailID = @d",
                "@id", shopCustomer.ToString(), "@name", "Sara " + tag, "@d", detailGroup);
            Assert.Equal(customer, Request(order, "GCustomerID"));
            Assert.Equal(customerGroup, Db.Scalar("SELECT GCustGroupID FROM tblCustomerGroupMember WHERE GCustomerID = @c", "@c", customer));
        }

        [Fact]
        public void TheStockPushSendsOnlyItemsChangedSinceTheStamp()
        {
            // Both products start with managed stock of 1. The changed item gets 7 incoming ten
            // minutes ago, and the old item gets 9 three hours ago.
            long changedId = (long)Shop.Post(Shop.Woo + "products", new { name = "Changed " + tag, sku = tag + "-C", manage_stock = true, stock_quantity = 1 })["id"];
            long oldId = (long)Shop.Post(Shop.Woo + "products", new { name = "Old " + tag, sku = tag + "-O", manage_stock = true, stock_quantity = 1 })["id"];
            foreach (var (kala, quantity, at) in new[] { (Kala("-C", changedId), 7, DateTime.Now.AddMinutes(-10)), (Kala("-O", oldId), 9, DateTime.Now.AddHours(-3)) })
                Db.Scalar("INSERT INTO SanadKala (GKalaID, GInvID, FinancialYear, Varede, RegDate) VALUES (@k, @i, 1405, @q, @at)", "@k", kala, "@i", inv, "@q", quantity, "@at", at);
            // The stamp is one hour back, so only the movement after it is pushed: the changed
            // product becomes 7 and the old one stays at 1.
            File.WriteAllText(StampFile, DateTime.Now.AddHours(-1).Ticks.ToString());
            using (var form = Open())
                Cycle(form);
            Assert.Equal(7, (int)Shop.Get(Shop.Woo + "products/" + changedId)["stock_quantity"]);
            Assert.Equal(1, (int)Shop.Get(Shop.Woo + "products/" + oldId)["stock_quantity"]);
        }
    }
}
