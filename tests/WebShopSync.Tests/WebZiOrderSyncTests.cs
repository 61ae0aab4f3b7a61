/*
 * Drives the WEbZiFormServiceOrderSync screen end to end. Each test posts orders dated on its own
 * day to the shop API at the local address, then runs one private sync cycle of the form with its
 * pick-list ids placed in control tags, and finally reads the grid and the ERP tables. The
 * constructor points every connection string at the test database, sets the fiscal year and date
 * range, and inserts a branch, warehouse and customer keyed by fresh GUIDs and a six-character
 * tag. Order reads the mutable coupon, address and payment fields, so a test sets them before a
 * call and resets them after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DPA.CommonLibrary;
using Janus.Windows.GridEX;
using Xunit;

namespace WebShopSync.Tests
{
    public class WebZiOrderSyncTests
    {
        const string WebZi = "http://127.0.0.1:8080/api/webzi/";
        /// <summary>
        /// Six hex characters of a new GUID, used as the code and name of every row the test
        /// inserts, so each test instance's rows can be told apart.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        // Each test's orders are dated on a day of their own, so other tests' orders stay out of its window.
        readonly string day = AHelper.ToShamsi(new DateTime(2018, 3, 21).AddDays(new Random().Next(2500)));
        /// <summary>
        /// These are the ids the constructor inserts. Cycle hands branch, customer, subDetail and
        /// inv to the form through control tags and the warehouse combo, and Booked filters by
        /// branch.
        /// </summary>
        readonly Guid branch = Guid.NewGuid(), inv = Guid.NewGuid(), customer = Guid.NewGuid(), subDetail = Guid.NewGuid();
        /// <summary>The coupon of the next order put in, in toman.</summary>
        string coupon = "0";
        /// <summary>The customer address and payment method of the next order put in.</summary>
        string address = "St 1", payment = "Card";

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test.
        /// PrepareTables is called only after the connection strings are set, and the three rows go
        /// in as one batch with the tag as both code and name.
        /// </summary>
        public WebZiOrderSyncTests()
        {
            // The chained assignment puts one connection string into all three global settings, so
            // the BuyAndSale and ArgessAccWin code and the form all read the same database.
            BuyAndSale.Data.Config.sqlconstr = BuyAndSale.CGolobalValue.sqlconectionString = ArgessAccWin.CGolobalValue.sqlconectionString = Db.ConnectionString;
            BuyAndSale.CGolobalValue.year = 1405;
            // The range is wide enough to hold every Shamsi day the day field can take.
            BuyAndSale.CGolobalValue.FromDate = "1390/01/01";
            BuyAndSale.CGolobalValue.ToDate = "1410/12/29";
            CGlobalValue.BaseUrl = WebZi;
            CGlobalValue.Account = "token";
            FormMain.PrepareTables();
            Db.Scalar("INSERT INTO tblBranches (GBranchId, BranchCode, BranchName) VALUES (@b, @tag, @tag) " +
                "INSERT INTO tblInv (GInvID, InvNo, InvName) VALUES (@i, @tag, @tag) " +
                "INSERT INTO tblCustomer (GCustomerID, GSubDetailID, CustNo, CustName) VALUES (@c, @s, @tag, @tag)",
                "@b", branch, "@i", inv, "@c", customer, "@s", subDetail, "@tag", tag);
        }

        /// <summary>An ERP item known to the shop as a product with the returned id, with stock in the warehouse.</summary>
        int Kala(decimal stock)
        {
            // The id is random in [1,000,000,000, int.MaxValue), which makes a clash with other
            // tests' product ids unlikely. The unknown-product test draws from the same range for
            // an id that has no item.
            int id = new Random().Next(1000000000, int.MaxValue);
            // One batch inserts the item, with the tag as number and name and the shop id as
            // WebShopID, and then selects its generated GKalaID by that WebShopID.
            Guid kala = (Guid)Db.Scalar("INSERT INTO tblKala (KalaNo, KalaName, WebShopID) VALUES (@no, @no, @id) SELECT GKalaID FROM tblKala WHERE WebShopID = @id", "@no", tag, "@id", id);
            // Stock is recorded as the Varede of a SanadKala row in the test's warehouse on the
            // test's day. FinancialYear is the first four characters of the Shamsi date.
            Db.Scalar("INSERT INTO SanadKala (GKalaID, GInvID, FinancialYear, SanadDate, Varede) VALUES (@k, @i, @year, @date, @q)",
                "@k", kala, "@i", inv, "@year", int.Parse(day.Substring(0, 4)), "@date", day, "@q", stock);
            return id;
        }

        static object Line(int product, int quantity, decimal price)
        {
            // Id is the product id as text and Sku is S plus the id. Quantity is sent as a string,
            // while Price is a number.
            return new { Id = product.ToString(), Sku = "S" + product, Name = "Item " + product, Quantity = quantity.ToString(), Price = price, Discount = 0 };
        }

        /// <summary>Puts an order of the test's day into the shop stand-in; returns its id.</summary>
        long Order(string state, params object[] lines)
        {
            // The total is read back from the anonymous lines by reflection, as Price times
            // Quantity parsed from its string; for Line(id, 2, 12000) it is 24,000.
            decimal total = lines.Sum(l => (decimal)l.GetType().GetProperty("Price").GetValue(l) * int.Parse((string)l.GetType().GetProperty("Quantity").GetValue(l)));
            // AddedAt is the Shamsi day with dashes and a fixed time. TotalProducts equals Total,
            // and shipping and discounts are zero, so only the coupon varies the money between
            // orders. The new id is read from order.id of the response.
            return (long)Shop.Post(WebZi + "orders", new
            {
                AddedAt = day.Replace("/", "-") + " 10:00:00", LastOrderState = state, PaymentMethod = "Card", PaymentMethodValue = payment, CustomerName = "Ali " + tag,
                CustomerMobile = "0912", CustomerAddress = address, Total = total, TotalProducts = total, TotalShipping = 0, TotalDiscounts = 0, CouponDiscounts = coupon, Products = lines
            })["order"]["id"];
        }

        /// <summary>
        /// Forwards to Ui.Get, which keeps the control lookups short.
        /// </summary>
        static T C<T>(Form form, string name) => Ui.Get<T>(form, name);

        /// <summary>Runs one cycle of the screen (what a timer tick does) with its choices filled in; returns the grid's rows.</summary>
        List<TorrevanSaleRequestModel> Cycle(REGType regType)
        {
            // RegType is set before the form is built; PreFactor books a request and SaleFactor an
            // invoice.
            CGlobalValue.RegType = regType;
            using (var form = new WEbZiFormServiceOrderSync())
            {
                Ui.Watch(form.Show);
                // The ids go into the control tags and the warehouse combo that the screen reads
                // them from. Both date boxes take the test's day.
                C<TextBox>(form, "txtBranchCode").Tag = branch;
                C<TextBox>(form, "txtCustNo").Tag = customer;
                C<Label>(form, "txtCustName").Tag = subDetail;
                C<ComboBox>(form, "cmbInv").SelectedValue = inv;
                C<TextBox>(form, "txtFromDate").Text = C<TextBox>(form, "txtToDate").Text = day;
                // SyncData is a non-public instance method, so it is found by reflection and
                // invoked with no arguments.
                Ui.Watch(() => typeof(WEbZiFormServiceOrderSync).GetMethod("SyncData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, null));
                // Each grid row's DataRow is cast to TorrevanSaleRequestModel, and the list is
                // built before the form is disposed.
                return C<GridEX>(form, "grdOrders").GetRows().Select(r => (TorrevanSaleRequestModel)r.DataRow).ToList();
            }
        }

        object Booked(string table, long order, string column)
        {
            // Table and column names are joined into the SQL text. The order id, matched as text
            // against AtfNo, and the branch go in as parameters. The tests expect null when
            // nothing was booked.
            return Db.Scalar("SELECT " + column + " FROM " + table + " WHERE AtfNo = @o AND GBranchID = @b", "@o", order.ToString(), "@b", branch);
        }

        [Fact]
        public void ACycleBooksTheDaysOrdersAndRecordsThem()
        {
            // The order is in state 6, with one line of 2 units at 12,000 for an item holding 5 in
            // stock.
            long order = Order("6", Line(Kala(5), 2, 12000));
            var rows = Cycle(REGType.PreFactor);
            Guid request = (Guid)Booked("tblSaleRequestMaster", order, "GSaleRequestMasterID");
            // The grid message must embed the new request's SaleRequestNo, which is read back from
            // the database.
            Assert.Contains(rows, r => r.OrderId == order && r.SaleReqDesc == "با شماره " + Booked("tblSaleRequestMaster", order, "SaleRequestNo") + " ذخیره شد.");
            // Site prices are in toman: 12,000 becomes 120,000 rial.
            Assert.Equal(120000m, Db.Scalar("SELECT UnitPrice FROM tblSaleRequestDetail WHERE GSaleRequestMasterID = @r AND Quantity = 2", "@r", request));
            // SaleRequestMasterToWebShop must link the shop order id to the booked request for
            // this branch.
            Assert.Equal(request, Db.Scalar("SELECT GSaleRequestMasterID FROM SaleRequestMasterToWebShop WHERE WebShopID = @o AND GBranchID = @b", "@o", order, "@b", branch));
        }

        [Fact]
        public void AnOrderInState7IsSkipped()
        {
            // An order in state 7 must be neither listed nor booked.
            long order = Order("7", Line(Kala(5), 1, 1000));
            Assert.DoesNotContain(Cycle(REGType.PreFactor), r => r.OrderId == order);
            Assert.Null(Booked("tblSaleRequestMaster", order, "GSaleRequestMasterID"));
        }

        [Fact]
        public void AnUnknownProductStopsItsOrderWithTheFormsMessage()
        {
            // The second line's product id is random and has no tblKala row, so the whole order
            // stops even though its first line is known.
            long order = Order("6", Line(Kala(5), 1, 1000), Line(new Random().Next(1000000000, int.MaxValue), 1, 1000));
            var row = Assert.Single(Cycle(REGType.PreFactor), r => r.OrderId == order);
            // The message is the form's text followed directly by the unknown line's name, which
            // begins with Item.
            Assert.StartsWith("محصولات این سبد در سایت شناسایی نشد" + "Item ", row.SaleReqDesc);
            Assert.Null(Booked("tblSaleRequestMaster", order, "GSaleRequestMasterID"));
        }

        [Fact]
        public void AnInvoiceIsPostedOnlyWhenEveryLineHadTheStockAndKeepsTheCoupon()
        {
            // The 100-toman coupon is expected to appear as an element price of 1,000 rial on the
            // invoice, against this sale element row.
            Db.Scalar("INSERT INTO tblSaleElement (ElementName, CalcKindCode, ElementKindCode) VALUES (@tag, 1, 1)", "@tag", tag);
            coupon = "100";
            long inStock = Order("6", Line(Kala(5), 2, 1000));
            coupon = "0";
            // The second item holds 1 in stock but 2 are ordered. This order's invoice is stored
            // with a null GSanadID, while the fully stocked order gets one.
            long shortOne = Order("6", Line(Kala(5), 1, 1000), Line(Kala(1), 2, 1000));
            Cycle(REGType.SaleFactor);
            Assert.IsType<Guid>(Booked("tblSaleFactorMaster", inStock, "GSanadID"));
            Assert.Equal(1000m, Db.Scalar("SELECT ElementPrice FROM tblSaleFactorElement WHERE GSaleFactorMasterID = @f", "@f", Booked("tblSaleFactorMaster", inStock, "GSaleFactorMasterID")));
            Assert.Equal(DBNull.Value, Booked("tblSaleFactorMaster", shortOne, "GSanadID"));
            // Both orders, the short one included, must be linked in SaleRequestMasterToWebShop.
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM SaleRequestMasterToWebShop WHERE WebShopID IN (@a, @b) AND GBranchID = @br", "@a", inStock, "@b", shortOne, "@br", branch)));
        }

        [Fact]
        public void AnOrderAlreadyRecordedIsNotBookedAgain()
        {
            long order = Order("6", Line(Kala(5), 1, 1000));
            // A link row inserted beforehand is enough for the cycle to report the order as
            // already saved and to book nothing.
            Db.Scalar("INSERT INTO SaleRequestMasterToWebShop (GSaleRequestMasterID, WebShopID, WebShopDate, GBranchID) VALUES (@g, @o, @date, @b)",
                "@g", Guid.NewGuid(), "@o", order, "@date", day, "@b", branch);
            Assert.Contains(Cycle(REGType.PreFactor), r => r.OrderId == order && r.SaleReqDesc == "سفارش شماره " + order + " قبلا ثبت شده است");
            Assert.Null(Booked("tblSaleRequestMaster", order, "GSaleRequestMasterID"));
        }

        [Fact]
        public void AFailedBookingIsListedAndTheRoundGoesOn()
        {
            // An address too long for the pre-invoice's description makes its insert fail; an order without a payment method is booked and recorded.
            address = new string('x', 600);
            long failing = Order("6", Line(Kala(5), 1, 1000));
            address = "St 1";
            payment = null;
            long next = Order("6", Line(Kala(5), 1, 1000));
            // The failing order is listed with the form's error text, and the same round still
            // books and links the next order.
            Assert.Contains(Cycle(REGType.PreFactor), r => r.OrderId == failing && r.SaleReqDesc == "مشکل در ثبت اطلاعات");
            Assert.Equal((Guid)Booked("tblSaleRequestMaster", next, "GSaleRequestMasterID"), Db.Scalar("SELECT GSaleRequestMasterID FROM SaleRequestMasterToWebShop WHERE WebShopID = @o AND GBranchID = @b", "@o", next, "@b", branch));
        }

        [Fact]
        public void StopClickedDuringARoundKeepsTheTimersOff()
        {
            // Only the branch tag is set here; the queued Stop click runs while the round is
            // working.
            using (var form = new WEbZiFormServiceOrderSync())
            {
                Ui.Watch(form.Show);
                C<TextBox>(form, "txtBranchCode").Tag = branch;
                // The click waits in the message queue until the round pumps messages, as a user's click does.
                form.BeginInvoke((Action)(() => Ui.Click(form, "buttonStop_Click")));
                Ui.Watch(() => typeof(WEbZiFormServiceOrderSync).GetMethod("SyncData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, null));
                // Once the round returns, neither timer may be enabled.
                Assert.False(C<Timer>(form, "timer1").Enabled || C<Timer>(form, "timer2").Enabled);
            }
        }
    }
}
