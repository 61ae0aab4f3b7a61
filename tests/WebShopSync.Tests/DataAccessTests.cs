/*
 * Integration tests of the data-access layer against the same ERP database the program uses. Rows
 * are put in and read back through Db.Scalar, then checked through the program's DAL classes. The
 * constructor reruns FixTables before every test, so each test starts from the schema that script
 * leaves. The tests depend on Db's assembly attribute that runs tests one at a time, because
 * several of them read shared tables or count server connections across the whole machine.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using WebShopSync.DataAccess;
using Xunit;

namespace WebShopSync.Tests
{
    public class DataAccessTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the schema script runs before every test.
        /// The first test then runs it a second time to show it can repeat.
        /// </summary>
        public DataAccessTests()
        {
            new FixTables(Db.ConnectionString).RunScript();
        }

        /// <summary>
        /// Counts a table's columns through sys.columns. A missing table gives 0, because OBJECT_ID
        /// returns NULL and no row matches.
        /// </summary>
        static int Columns(string table)
        {
            return Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID(@t)", "@t", table));
        }

        [Fact]
        public void FixTablesCreatesItsTablesAndASecondRunKeepsThem()
        {
            // A row written before the rerun shows that the script keeps the data, not only the
            // table shapes.
            int id = WebShopSettingDAL.Insert((int)APIType.WooCommerce, "Kept", "1");
            var before = new[] { "LogWebShopSync", "SaleRequestMasterToWebShop", "WebShopSync", "WebShopSetting", "tblCustomer", "tblKala" }.Select(Columns).ToArray();

            new FixTables(Db.ConnectionString).RunScript();

            // A zero here would mean the first run left one of the six tables missing.
            Assert.DoesNotContain(0, before);
            Assert.Equal(before, new[] { "LogWebShopSync", "SaleRequestMasterToWebShop", "WebShopSync", "WebShopSetting", "tblCustomer", "tblKala" }.Select(Columns));
            Assert.Equal("Kept", WebShopSettingDAL.Select(id).Key);
            // Exactly one WebShopID column means the rerun neither failed on nor duplicated the
            // column it adds to tblKala.
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('tblKala') AND name = 'WebShopID'")));
        }

        [Fact]
        public void WebShopSettingRowsAreAddedReadChangedAndDeleted()
        {
            int id = WebShopSettingDAL.Insert((int)APIType.PrestaShop, "BaseUrl", "http://127.0.0.1:8080/");
            Assert.True(id > 0);
            // The test expects consecutive ids, which holds only while no other insert into the
            // table runs between the two calls.
            Assert.Equal(id + 1, WebShopSettingDAL.Insert((int)APIType.PrestaShop, "Account", "key"));

            var row = WebShopSettingDAL.Select(id);
            // Type comes back as the stored int, which is 2 for PrestaShop here.
            Assert.Equal(new object[] { id, 2, "BaseUrl", "http://127.0.0.1:8080/" }, new object[] { row.Id, row.Type, row.Key, row.Value });
            Assert.Contains(WebShopSettingDAL.SelectByType((int)APIType.PrestaShop), r => r.Id == id + 1 && r.Key == "Account");
            // Rows of another shop type must not appear in SelectByType.
            Assert.DoesNotContain(WebShopSettingDAL.SelectByType((int)APIType.WebZi), r => r.Id == id);

            Assert.Equal(1, WebShopSettingDAL.Update(id, (int)APIType.PrestaShop, "BaseUrl", "http://127.0.0.1:9090/"));
            Assert.Equal("http://127.0.0.1:9090/", WebShopSettingDAL.Select(id).Value);

            Assert.Equal(1, WebShopSettingDAL.Delete(id));
            // Select on a missing id returns an empty model with Id 0, not null.
            Assert.Equal(0, WebShopSettingDAL.Select(id).Id);
            // Update and Delete return the number of affected rows, so deleting the same id a
            // second time gives 0.
            Assert.Equal(0, WebShopSettingDAL.Delete(id));
        }

        [Fact]
        public void LogWritesALogWebShopSyncRow()
        {
            // A fresh GuCode lets the test find its own row among rows left by earlier runs.
            CGlobalValue.GuCode = Guid.NewGuid();
            CGlobalValue.uId = "tester";

            CGlobalValue.Log("order 12 imported");

            var row = Assert.Single(LogWebShopSyncDAL.SelectAll(), r => r.GuCode == CGlobalValue.GuCode);
            Assert.Equal("tester", row.uId);
            Assert.Equal("order 12 imported", row.Event);
            // Duration makes the check pass on either side of now, as long as the stored time is
            // within five minutes.
            Assert.True((DateTime.Now - row.Date).Duration() < TimeSpan.FromMinutes(5));
        }

        [Fact]
        public void SelectAllWithPriceTakesEachItemsLatestPriceAndZeroWithoutOne()
        {
            // PrepareTables works on BuyAndSale's connection string, so that string is pointed at
            // the test database first.
            BuyAndSale.CGolobalValue.sqlconectionString = Db.ConnectionString;
            FormMain.PrepareTables();
            Guid branch = Guid.NewGuid(), otherBranch = Guid.NewGuid();
            Guid priced = NewKala(), unpriced = NewKala();
            // Worked case: in this branch the item gets prices 100, 300 and 400, and the last two
            // share the later start date. The test expects 400, which comes from the statement
            // numbered 10; a text comparison would rank that number below 9. The 999 has a later
            // date but belongs to another branch, so it must not count.
            Price(priced, branch, "1403/01/01", "9", 100);
            Price(priced, branch, "1403/05/01", "9", 300);
            Price(priced, branch, "1403/05/01", "10", 400);
            Price(priced, otherBranch, "1404/01/01", "1", 999);

            var rows = WooKalaDAL.SelectAllWithPrice(branch);

            Assert.Equal(400m, rows.Single(r => r.GKalaID == priced).Price);
            Assert.Equal(0m, rows.Single(r => r.GKalaID == unpriced).Price);
            // An item with no price also reports PWebShopID 0.
            Assert.Equal(0L, rows.Single(r => r.GKalaID == unpriced).PWebShopID);
        }

        [Fact]
        public void LookupsCloseTheirConnectionsAndOrderAlreadyExistsReadsThePreFactors()
        {
            Guid preFactor = Guid.NewGuid();
            Db.Scalar("INSERT INTO PreFactorMaster (GPreFactorMasterID, PreFactorNo, AccYear, PreFactorStatusCode) VALUES (@p, '1', 1405, 1)", "@p", preFactor);
            // Clearing the pools first keeps connections pooled by earlier tests out of the
            // baseline count.
            SqlConnection.ClearAllPools();
            int before = OpenConnections();
            // If any of these lookups left its connection open, five rounds would add several
            // connections. The check allows one spare for a connection the pool keeps.
            for (int i = 0; i < 5; i++)
            {
                Assert.True(WebShopDAL.OrderAlreadyExists(preFactor));
                Assert.False(WebShopDAL.OrderAlreadyExists(Guid.NewGuid()));
                Assert.Equal(Guid.Empty, WebShopDAL.SelectCustomerByCode(Guid.NewGuid().ToString()));
                Assert.Equal(Guid.Empty, WebShopDAL.SelectGKalaIDByWebShopIDParsictel(new Parsictel.Model.ProductModel { ProductModelId = int.MaxValue }));
                // An unknown item asked for an amount of 0 is expected to pass the stock check.
                Assert.True(TorrevanMethod.CheckMojodiKala(Guid.NewGuid(), Guid.NewGuid(), 0, 1405, "1405/01/01"));
            }
            Assert.InRange(OpenConnections(), 0, before + 1);
        }

        /// <summary>The open connections to the database server.</summary>
        static int OpenConnections()
        {
            // Counts established TCP connections to port 1433, the usual SQL Server port, from
            // every process on the machine. Other clients of the server therefore count too.
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections().Count(c => c.RemoteEndPoint.Port == 1433 && c.State == TcpState.Established);
        }

        static Guid NewKala()
        {
            // The batch inserts a row, then reads back the GKalaID the table generated.
            // ExecuteScalar returns the SELECT's value because the INSERT produces no result set.
            // A random 12-character KalaNo makes the lookup find this row.
            return (Guid)Db.Scalar("INSERT INTO tblKala (KalaNo, KalaName, KalaDesc2, SaleInternet) VALUES (@no, @name, '', 1) SELECT GKalaID FROM tblKala WHERE KalaNo = @no",
                "@no", Guid.NewGuid().ToString("N").Substring(0, 12), "@name", "test item");
        }

        static void Price(Guid kala, Guid branch, string startDate, string no, decimal price)
        {
            // Each call adds one price statement: a header for the branch and start date, and one
            // detail line with the item's price.
            Guid statement = Guid.NewGuid();
            Db.Scalar("INSERT INTO StatementPrice (GStatementPriceID, StatementPriceNo, GBranchID, StartDate) VALUES (@s, @no, @b, @d) " +
                "INSERT INTO StatementPriceDetail (GStatementPriceID, GKalaID, Price) VALUES (@s, @k, @p)",
                "@s", statement, "@no", no, "@b", branch, "@d", startDate, "@k", kala, "@p", price);
        }
    }
}
