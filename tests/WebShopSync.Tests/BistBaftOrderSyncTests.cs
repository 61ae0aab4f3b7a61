/*
 * Drives the web-shop order-sync screen end to end: each test posts orders to a shop reached
 * through a base address of its own, opens the screen with branch, groups and warehouse chosen,
 * fires its timer tick and then checks the database. The constructor points the global settings at
 * the test database, creates or alters the BistBaft queue table and empties it, and seeds a detail
 * group, customer group, warehouse and item keyed by the test's tag. BistBaft rows form the queue,
 * and SaleRequestMasterToWebShop ties each shop order id to the document booked for it; Recorded
 * and Queued read these two tables.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DPA.CommonLibrary;
using Janus.Windows.GridEX;
using WebShopSync.DataAccess;
using WebShopSync.Model;
using Xunit;

namespace WebShopSync.Tests
{
    public class BistBaftOrderSyncTests
    {
        /// <summary>
        /// Six hex characters of a new Guid that name this test's rows and codes, the item's sku
        /// and the buyer's family name, so they differ from other tests' rows in the shared
        /// database.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        readonly Guid branch = Guid.NewGuid(), detailGroup = Guid.NewGuid(), customerGroup = Guid.NewGuid(), inv = Guid.NewGuid();
        // Each test has a shop of its own, so other tests' orders stay out of its date range.
        readonly string api;

        public BistBaftOrderSyncTests()
        {
            // The same connection string goes into three separate globals; the orders posted here
            // are dated today, which lies inside the Shamsi date range set next.
            BuyAndSale.Data.Config.sqlconstr = BuyAndSale.CGolobalValue.sqlconectionString = ArgessAccWin.CGolobalValue.sqlconectionString = Db.ConnectionString;
            BuyAndSale.CGolobalValue.year = 1405;
            BuyAndSale.CGolobalValue.FromDate = "1390/01/01";
            BuyAndSale.CGolobalValue.ToDate = "1410/12/29";
            CGlobalValue.BaseUrl = api = "http://127.0.0.1:8080/20baft-" + tag + "/";
            CGlobalValue.Account = "token";
            CGlobalValue.RegType = REGType.SaleRequest;
            FormMain.PrepareTables();
            bistbaftClass.CreateTableBistBaft();
            bistbaftClass.AlterTableBistBaft();
            // Empties the queue so that Queued and the problems grid count only rows this test
            // adds.
            Db.Scalar("DELETE FROM BistBaft");
            // Db.Scalar takes the SQL followed by name and value pairs; these rows give Open a
            // detail group, customer group and warehouse to choose, and an item whose number
            // equals the sku of every posted order.
            Db.Scalar("INSERT INTO tblDetailGroup (GDetailID, DetailNo, DetailName) VALUES (@d, @tag, @tag) " +
                "INSERT INTO tblCustomerGroup (GCustomerGroupID, GroupName) VALUES (@g, @tag) " +
                "INSERT INTO tblInv (GInvID, InvNo, InvName) VALUES (@i, @tag, @tag) " +
                "INSERT INTO tblKala (KalaNo, KalaName) VALUES (@tag, @tag)",
                "@d", detailGroup, "@g", customerGroup, "@i", inv, "@tag", tag);
        }

        /// <summary>Puts an order of today, from a new user, for two of the item at 1,500 toman into the shop.</summary>
        long Order()
        {
            // The id the shop returns is what the booked document stores as AtfNo and what the
            // mapping table holds as WebShopID; the random user id makes each buyer new.
            return (long)Shop.Post(api + "orders", new
            {
                pre_factor_date = AHelper.ToShamsi(DateTime.Now).Replace("/", "-"), shipping_cost = 0,
                user = new { id = new Random().Next(1000000000, int.MaxValue), name = "Ali", family = tag, mobile = "0912", phone = "021", address = "St 1" },
                products = new[] { new { id = 1, part_id = 7, sku = tag, quantity = 2, price = 1500, discount = 0 } }
            })["id"];
        }

        /// <summary>The screen with the branch, detail group, customer group and warehouse chosen.</summary>
        BistBaftFormServiceOrderSync Open()
        {
            var form = new BistBaftFormServiceOrderSync();
            Ui.Watch(form.Show);
            // Text holds the code shown and Tag the id of the chosen row.
            Ui.Get<TextBox>(form, "txtBranchCode").Text = tag;
            Ui.Get<TextBox>(form, "txtBranchCode").Tag = branch;
            Ui.Get<TextBox>(form, "txtDetailGroup").Text = tag;
            Ui.Get<TextBox>(form, "txtDetailGroup").Tag = detailGroup;
            Ui.Get<CheckBox>(form, "chkInv").Checked = true;
            Ui.Get<ComboBox>(form, "cmbInv").SelectedValue = inv;
            Ui.Get<ComboBox>(form, "cmbCustomerGroup").SelectedValue = customerGroup;
            return form;
        }

        /// <summary>One timer tick of the screen: a cycle of its SyncData.</summary>
        static void Cycle(BistBaftFormServiceOrderSync form)
        {
            Ui.Watch(() => Ui.Click(form, "Timer1_Tick"));
        }

        static object Recorded(long order)
        {
            return Db.Scalar("SELECT GSaleRequestMasterID FROM SaleRequestMasterToWebShop WHERE WebShopID = @o", "@o", order);
        }

        static int Queued()
        {
            return Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM BistBaft"));
        }

        [Fact]
        public void ACycleQueuesTheShopsOrdersBooksThemRecordsThemAndEmptiesTheQueue()
        {
            long request = Order();
            using (var form = Open())
            {
                Cycle(form);
                // The mapping row and the master row must name the same document, found by AtfNo
                // holding the shop id as text.
                Assert.Equal(Recorded(request), Db.Scalar("SELECT GSaleRequestMasterID FROM tblSaleRequestMaster WHERE AtfNo = @o", "@o", request.ToString()));
                Assert.Equal(30000m, Db.Scalar("SELECT d.Quantity * d.UnitPrice FROM tblSaleRequestDetail d JOIN tblSaleRequestMaster m ON m.GSaleRequestMasterID = d.GSaleRequestMasterID WHERE m.AtfNo = @o", "@o", request.ToString()));
                // A booked order no longer sits in the queue.
                Assert.Equal(0, Queued());

                long preFactor = Order();
                // Changing the global RegType between cycles makes the same open screen book the
                // next order as a pre-invoice.
                CGlobalValue.RegType = REGType.PreFactor;
                Cycle(form);
                Assert.Equal(Recorded(preFactor), Db.Scalar("SELECT GPreFactorMasterID FROM PreFactorMaster WHERE AtfNo = @o", "@o", preFactor.ToString()));
                // The first order still has exactly one sale request, so a later cycle does not
                // book a recorded order again.
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM tblSaleRequestMaster WHERE AtfNo = @o", "@o", request.ToString())));
                Assert.Equal(0, Queued());
                Assert.Equal(2, Ui.Get<GridEX>(form, "grdOrders").RowCount);

                // An invoice's total is price times quantity: 2 x 1,500 toman.
                long invoice = Order();
                CGlobalValue.RegType = REGType.SaleFactor;
                Ui.Get<CheckBox>(form, "chkDaryaft").Checked = false;
                Cycle(form);
                Assert.Equal(Recorded(invoice), Db.Scalar("SELECT GSaleFactorMasterID FROM tblSaleFactorMaster WHERE AtfNo = @o AND TotPrice = 30000", "@o", invoice.ToString()));
            }
        }

        [Fact]
        public void AnOrderTheErpRefusesStaysQueuedWithItsErrorAndIsBookedOnALaterCycle()
        {
            long order = Order();
            // A CHECK constraint named with the tag refuses exactly this order's AtfNo, so booking
            // it fails; the finally below drops it even if the cycle throws, or the table would
            // keep refusing the order in the second cycle and in other tests.
            Db.Scalar("ALTER TABLE tblSaleRequestMaster ADD CONSTRAINT refuse" + tag + " CHECK (AtfNo <> '" + order + "')");
            using (var form = Open())
            {
                try { Cycle(form); }
                finally { Db.Scalar("ALTER TABLE tblSaleRequestMaster DROP CONSTRAINT refuse" + tag); }
                Assert.Null(Recorded(order));
                // Status true with no mapping row is how a refused order stays queued, and the
                // grid then shows no rows.
                Assert.Equal(true, Db.Scalar("SELECT Status FROM BistBaft WHERE Id = @id", "@id", order));
                Assert.Equal(0, Ui.Get<GridEX>(form, "grdOrders").RowCount);

                // With the constraint gone, the same queued order is booked.
                Cycle(form);
                Assert.Equal(Recorded(order), Db.Scalar("SELECT GSaleRequestMasterID FROM tblSaleRequestMaster WHERE AtfNo = @o", "@o", order.ToString()));
            }
        }

        [Fact]
        public void StopClickedDuringACycleLeavesTheTimersOff()
        {
            using (var form = Open())
            {
                Ui.Get<TextBox>(form, "txtDiscount").Text = tag;
                Ui.Get<TextBox>(form, "txtMinute").Text = "5";
                Ui.Watch(() => Ui.Click(form, "buttonStart_Click"));
                Assert.True(Ui.Get<Timer>(form, "timer1").Enabled);
                // Clicking Stop from the orders list's ListChanged handler stops the timers while
                // the cycle is still running; the asserts then show the cycle does not turn them
                // back on when it ends.
                Ui.Get<BindingSource>(form, "bsOrders").ListChanged += (s, e) => Ui.Click(form, "buttonStop_Click");
                Cycle(form);
                Assert.False(Ui.Get<Timer>(form, "timer1").Enabled);
                Assert.False(Ui.Get<Timer>(form, "timer2").Enabled);
            }
        }

        [Fact]
        public void AnOrderAlreadyRecordedLeavesTheQueueWithoutBooking()
        {
            long order = Order();
            // A mapping row for the order, with no document id, makes it count as already
            // recorded.
            Db.Scalar("INSERT INTO SaleRequestMasterToWebShop (WebShopID) VALUES (@o)", "@o", order);
            using (var form = Open())
                Cycle(form);
            Assert.Equal(0, Queued());
            // The queue is emptied, yet no sale request exists for the order.
            Assert.Null(Db.Scalar("SELECT GSaleRequestMasterID FROM tblSaleRequestMaster WHERE AtfNo = @o", "@o", order.ToString()));
        }

        [Fact]
        public void AnOrderTheShopCannotReturnStaysQueuedWithItsErrorAndShowsAsAProblem()
        {
            // An id no order was posted for, put straight into the queue, so fetching it from the
            // shop fails with a 404.
            long missing = new Random().Next(1000000000, int.MaxValue);
            bistbaftClass.InsertBistBaft(missing, 0, AHelper.ToShamsi(DateTime.Now).Replace("/", "-"));
            using (var form = Open())
                Cycle(form);
            Assert.Equal(true, Db.Scalar("SELECT Status FROM BistBaft WHERE Id = @id", "@id", missing));
            Assert.Contains("404", (string)Db.Scalar("SELECT ErrorLog FROM BistBaft WHERE Id = @id", "@id", missing));

            using (var problems = new ShowOrderProblem())
            {
                problems.Show();
                // Single holds because the constructor emptied the queue and this failed order is
                // its one row.
                var row = (bistbaftModel)Ui.Get<GridEX>(problems, "grdProblems").GetRows().Single().DataRow;
                Assert.Equal(missing, row.Id);
                Assert.Contains("404", row.ErrorLog);
            }
        }

        [Fact]
        public void TheQueueTablesCreateAndAlterRunTwiceWithoutHarm()
        {
            // Dropping the table first makes the first run create it from nothing, and the second
            // run must leave its row and columns as they were.
            Db.Scalar("DROP TABLE BistBaft");
            for (int run = 0; run < 2; run++)
            {
                bistbaftClass.CreateTableBistBaft();
                bistbaftClass.AlterTableBistBaft();
                // The row is inserted on the first run only and must survive the second run's
                // create and alter.
                if (run == 0) bistbaftClass.InsertBistBaft(42, 5, "1405-01-01");
            }
            Assert.Equal(1, Queued());
            // lock defaults to false for an inserted row, and Status, ErrorLog and lock each exist
            // once.
            Assert.Equal(false, Db.Scalar("SELECT [lock] FROM BistBaft WHERE Id = 42"));
            Assert.Equal(3, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID(N'[dbo].[BistBaft]') AND name IN ('Status', 'ErrorLog', 'lock')")));
            bistbaftClass.DeleteBistBaft(42);
        }

        [Fact]
        public void AnOrderWithoutADateIsQueuedAndMarkedDoneWithoutErrorText()
        {
            // A null date is accepted on insert, and a null error text on update still sets Status
            // to true.
            bistbaftClass.InsertBistBaft(43, 0, null);
            bistbaftClass.UpdateBistBaftStatus(43, null);
            Assert.Equal(true, Db.Scalar("SELECT Status FROM BistBaft WHERE Id = 43"));
        }
    }
}
