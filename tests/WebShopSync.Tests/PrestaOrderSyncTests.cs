/*
 * Tests FormOrderSync against the shop's REST API and the ERP database: Order and Stock create
 * shop records over HTTP, Load clicks the form's load handler and reads order ids from its grid,
 * and Recorded counts SaleRequestMasterToWebShop rows for an order. The constructor sets the
 * shared static settings before each test, because xUnit builds a new instance for every test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;

namespace WebShopSync.Tests
{
    public class PrestaOrderSyncTests
    {
        const string Api = "http://127.0.0.1:8080/api/";

        public PrestaOrderSyncTests()
        {
            BuyAndSale.CGolobalValue.sqlconectionString = Db.ConnectionString;
            CGlobalValue.BaseUrl = Api;
            CGlobalValue.Account = "WSKEY";
            FormMain.PrepareTables();
        }

        static long Order(decimal total)
        {
            // The new order's id is read from the reply's order.id, and it is the value the grid's
            // OrderId entries are compared with.
            return (long)Shop.Post(Api + "orders", new { order = new { date_add = "2025-04-01 10:00:00", payment = "Bank wire", total_paid = total } })["order"]["id"];
        }

        static void Stock(long product, int quantity)
        {
            Shop.Post(Api + "stock_availables", new { stock_available = new { id_product = product, id_product_attribute = 0, quantity } });
        }

        static List<long> Load(FormOrderSync form)
        {
            Ui.Click(form, "btnLoadData_Click");
            return Ui.Get<GridEX>(form, "grdOrders").GetRows().Select(r => ((TorrevanSaleRequestModel)r.DataRow).OrderId).ToList();
        }

        static int Recorded(long order)
        {
            return System.Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM SaleRequestMasterToWebShop WHERE WebShopID = @id", "@id", order));
        }

        [Fact]
        public void LoadListsNewOrdersSaveAsOldRecordsThemAndZeroAllStockEmptiesTheShop()
        {
            long first = Order(1000), second = Order(2500);
            Stock(7, 5);
            Stock(7, 0);
            Stock(9, 3);

            using (var form = new FormOrderSync())
            {
                form.Show();
                var listed = Load(form);
                Assert.Contains(first, listed);
                Assert.Contains(second, listed);

                // Save-as-old shows one dialog, answered OK; each listed order then has a row
                // keyed by WebShopID, with the shop's total as WebShopPrice.
                Ui.Watch(() => Ui.Click(form, "btnSaveAsOld_Click"), DialogResult.OK);
                Assert.Equal(1, Recorded(first));
                Assert.Equal(2500m, Db.Scalar("SELECT WebShopPrice FROM SaleRequestMasterToWebShop WHERE WebShopID = @id", "@id", second));

                var seen = Ui.Watch(() =>
                {
                    Ui.Click(form, "btnZeroAllStock_Click");
                    // The handler returns while its work still runs, so messages are pumped until
                    // _isZeroStockRunning clears; exactly two dialogs are expected, answered Yes
                    // and then OK.
                    Ui.Until(() => !Ui.Get<bool>(form, "_isZeroStockRunning"));
                }, DialogResult.Yes, DialogResult.OK);
                Assert.Equal(2, seen.Count);
            }

            var stock = Shop.Get(Api + "stock_availables?display=full")["stock_availables"];
            // NotEmpty keeps Assert.All from passing on an empty list; product 9's 3 units must
            // also end at 0.
            Assert.NotEmpty(stock);
            Assert.All(stock, s => Assert.Equal(0, (int)s["quantity"]));
        }

        [Fact]
        public void AnOrderAlreadyRecordedDoesNotComeBackAfterLoad()
        {
            long recorded = Order(500), fresh = Order(700);
            // A row inserted directly into the table is enough to keep that order out of the
            // loaded list.
            Db.Scalar("INSERT INTO SaleRequestMasterToWebShop (WebShopID) VALUES (@id)", "@id", recorded);

            using (var form = new FormOrderSync())
            {
                form.Show();
                var listed = Load(form);
                Assert.Contains(fresh, listed);
                Assert.DoesNotContain(recorded, listed);
            }
        }
    }
}
