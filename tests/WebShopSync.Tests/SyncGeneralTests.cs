/*
 * Tests FormSyncGeneral, which books pending shop rows (ResidAnbar, TransferVaset,
 * PreFactorMasterVaset, DaryaftVaset, Factor) from the MySQL database into the ERP's SQL Server
 * tables and marks them done on the MySQL side. Each test writes shop rows through My, opens the
 * form through Open with settings that point at records the constructor seeds, and runs one cycle
 * with Cycle. It then checks the ERP tables and the MySQL status columns. The random tag ties one
 * instance's rows together as item number, codes, names and document numbers. Tests that press
 * Save delete the settings file afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using WebShopSync.Model;
using Xunit;

namespace WebShopSync.Tests
{
    public class SyncGeneralTests
    {
        /// <summary>
        /// Six characters from the 32-digit hex form of a new GUID; each test instance gets a fresh
        /// value, used as every seeded code, name and number so this instance's rows can be told
        /// apart.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// user becomes GuCode, and the report test expects ERP rows with GCreatedBy equal to user
        /// after a cycle.
        /// </summary>
        readonly Guid user = Guid.NewGuid(), inv = Guid.NewGuid(), inv2 = Guid.NewGuid(), discount = Guid.NewGuid(), tax = Guid.NewGuid(), acc = Guid.NewGuid(), service = Guid.NewGuid();

        public SyncGeneralTests()
        {
            BuyAndSale.Data.Config.sqlconstr = BuyAndSale.CGolobalValue.sqlconectionString = ArgessAccWin.CGolobalValue.sqlconectionString = Db.ConnectionString;
            CGlobalValue.GuCode = BuyAndSale.CGolobalValue.GuCode = user;
            // MySQL host, port, database and credentials for the form, matching the connection
            // string that My uses.
            CGlobalValue.BaseUrl = "127.0.0.1";
            CGlobalValue.Port = "3306";
            CGlobalValue.DbName = "vaset";
            CGlobalValue.Account = CGlobalValue.Password = "shop";
            FormMain.PrepareTables();
            // Seeds two warehouses (inv for the form, inv2 as a transfer target), a discount and a
            // tax sale element, an account and a service, all coded by tag; their keys are what
            // Open puts into the form's fields.
            Db.Scalar("INSERT INTO tblInv (GInvID, InvNo, InvName) VALUES (@i, @tag, @tag), (@i2, @tag, @tag) " +
                "INSERT INTO tblSaleElement (GSaleElementID, ElementName, CalcKindCode, ElementKindCode) VALUES (@disc, @tag, 2, 1), (@tax, @tag, 1, 2) " +
                "INSERT INTO tblAccCoding (GAccID, AccCode, AccName) VALUES (@acc, @tag, @tag) INSERT INTO tblServiceInfo (GServiceID, ServiceCode, ServiceName) VALUES (@s, @tag, @tag)",
                "@i", inv, "@i2", inv2, "@disc", discount, "@tax", tax, "@acc", acc, "@s", service, "@tag", tag);
            // Lines whose FaniNo is tag match this item; tag + "-X" matches nothing seeded here.
            Db.Scalar("INSERT INTO tblKala (KalaNo, KalaName, FaniNo) VALUES (@tag, @tag, @tag)", "@tag", tag);
        }

        /// <summary>Runs a statement on the intermediate database, as the shop writes to it; returns the first value (the new row's number after an INSERT).</summary>
        static object My(string sql, params object[] nameValues)
        {
            // Same server, database and credentials as the constructor's CGlobalValue settings, so
            // the rows written here are the ones the form reads.
            using (var con = new MySqlConnection("Server=127.0.0.1;Port=3306;Database=vaset;Uid=shop;Pwd=shop"))
            using (var cmd = new MySqlCommand(sql + (sql.StartsWith("INSERT") ? "; SELECT LAST_INSERT_ID()" : ""), con))
            {
                // nameValues alternates parameter name and value, so its length must be even.
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                con.Open();
                // After an INSERT, the first result is the appended LAST_INSERT_ID() select, so
                // the new row number comes back; a SELECT returns the first column of its first
                // row, and other statements return null.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A pending pre-invoice of an unknown customer with the given lines (technical number, quantity, unit price); returns its row number.</summary>
        long PreFactor(Guid id, decimal orderDiscount, decimal shipping, params (string fani, decimal qty, decimal price)[] lines)
        {
            // The master's number, customer number and mobile are all tag; the branch and customer
            // keys are the empty GUID, shipping goes to OtherCost, and the order-level discount
            // goes to Discount.
            long row = Convert.ToInt64(My("INSERT INTO PreFactorMasterVaset (PreFactorNo, PreFactorDate, AccYear, CreatedDate, GPreFactorMasterID, GBranchID, GCustomerID, CustNo, CustName, CustMobile, CustAddress, OtherCost, Discount) " +
                "VALUES (@no, '1404/02/10', 1404, NOW(), @id, @empty, @empty, @no, 'Ali', @no, 'St 1', @ship, @disc)",
                "@no", tag, "@id", id.ToString(), "@empty", Guid.Empty.ToString(), "@ship", shipping, "@disc", orderDiscount));
            // Lines link to the master by its GUID, not its row number, and carry no discount or
            // extra cost of their own.
            foreach (var line in lines)
                My("INSERT INTO PreFactorDetailVaset (FaniNo, Quantity, UnitPrice, Discount, OtherCost, GPreFactorDetailID, GPreFactorMasterID) VALUES (@fani, @qty, @price, 0, 0, @line, @id)",
                    "@fani", line.fani, "@qty", line.qty, "@price", line.price, "@line", Guid.NewGuid().ToString(), "@id", id.ToString());
            // The row number is what a Factor row's GPreFactorMasterID refers to in these tests.
            return row;
        }

        FormSyncGeneral Open(bool toman = false, bool withTax = false)
        {
            var form = new FormSyncGeneral();
            // Showing the form inside Watch closes any dialog it opens while loading, answering
            // Cancel.
            Ui.Watch(form.Show);
            // Set puts a code in each text box and the record's key in its Tag; the settings
            // round-trip test reads the keys back from Tag.
            Set(form, "txtDiscount", "1", discount);
            Set(form, "txtTax", "2", tax);
            Set(form, "txtDaryaftAccCode", tag, acc);
            Set(form, "txtTafzilCode", tag, Guid.Empty);
            Set(form, "txtServiceCode", tag, service);
            Ui.Get<ComboBox>(form, "cmbInv").SelectedValue = inv;
            Ui.Get<CheckBox>(form, "ChkTooman").Checked = toman;
            Ui.Get<CheckBox>(form, "ChkTax").Checked = withTax;
            Ui.Get<TextBox>(form, "txtTaxPercent").Text = "9";
            Ui.Get<TextBox>(form, "txtMinute").Text = "5";
            return form;
        }

        static void Set(Form form, string box, string text, Guid key)
        {
            Ui.Get<TextBox>(form, box).Text = text;
            Ui.Get<TextBox>(form, box).Tag = key.ToString();
        }

        /// <summary>Start runs a cycle at once; Stop ends the timers it arms.</summary>
        static void Cycle(FormSyncGeneral form)
        {
            // Only the Start click is watched, so dialogs raised during its cycle are closed
            // instead of blocking the test.
            Ui.Watch(() => Ui.Click(form, "buttonStart_Click"));
            Ui.Click(form, "buttonStop_Click");
        }

        /// <summary>
        /// Entries whose OperTypeCode matches are joined with " | "; an empty string means the
        /// operation logged nothing.
        /// </summary>
        static string Log(Form form, int operation) => string.Join(" | ", Ui.Get<BindingSource>(form, "OrdersBS").Cast<LogSyncGeneralModel>().Where(l => l.OperTypeCode == operation).Select(l => l.FactDesc));

        [Fact]
        public void ACycleBooksTheShopsDocumentsInTheErpAndMarksThemDone()
        {
            Guid receipt = Guid.NewGuid(), transfer = Guid.NewGuid(), preFactor = Guid.NewGuid(), daryaft = Guid.NewGuid(), factor = Guid.NewGuid();
            // A receipt of 7 units of the tag item into inv; the transfer below moves 2 units from
            // inv to inv2.
            My("INSERT INTO ResidAnbar (GTransferID, GFromAccID, GToInvID, TahvilDate, TahvilTime, FinancialYear, RegDate, TransferDate, TransferNo) VALUES (@id, '0200', @inv, '2025-05-01', '10:00', 1404, '2025-05-01', '2025-05-01', @no)",
                "@id", receipt.ToString(), "@inv", inv.ToString(), "@no", tag);
            My("INSERT INTO RedisAnbarItems (GTransferID, FaniNo, Quantity) VALUES (@id, @fani, 7)", "@id", receipt.ToString(), "@fani", tag);
            My("INSERT INTO TransferVaset (GTransferID, GFromInvID, GToInvID, TahvilDate, FinancialYear, RegDate, TransferDate, TransferNo) VALUES (@id, @from, @to, '2025-05-02', 1404, '2025-05-02', '2025-05-02', @no)",
                "@id", transfer.ToString(), "@from", inv.ToString(), "@to", inv2.ToString(), "@no", tag);
            My("INSERT INTO TransferItemsVaset (GTransferID, FaniNo, Quantity) VALUES (@id, @fani, 2)", "@id", transfer.ToString(), "@fani", tag);
            // One line of 2 units at 1000 each gives 2000, which the DaryaftVaset row below covers
            // with a CashPrice and TotPrice of 2000.
            long preFactorRow = PreFactor(preFactor, 0, 0, (tag, 2, 1000));
            // This row refers to the pre-invoice by GUID, while the Factor row after it refers to
            // both rows by row number.
            long daryaftRow = Convert.ToInt64(My("INSERT INTO DaryaftVaset (DaryaftNo, DaryaftDate, CashPrice, FishPrice, TotPrice, FinancialYear, AtfNo, GDaryaftID, GCashID, GBankId, CustNo, CustName, CustMobile, CustAddress, GPreFactorMasterID) " +
                "VALUES (@no, '1404/02/10', 2000, 0, 2000, 1404, @no, @id, @empty, @empty, @no, 'Ali', @no, 'St 1', @pf)",
                "@no", tag, "@id", daryaft.ToString(), "@empty", Guid.Empty.ToString(), "@pf", preFactor.ToString()));
            My("INSERT INTO Factor (GFactorID, GPreFactorMasterID, GDaryaftVasetID, CreateAt, OrderId, TahvilDate) VALUES (@id, @pf, @d, NOW(), 55, '1404-02-12')",
                "@id", factor.ToString(), "@pf", preFactorRow, "@d", daryaftRow);

            using (var form = Open())
            {
                Cycle(form);
                // Operations 1 to 5 must each have logged at least one entry during the cycle.
                foreach (int operation in new[] { 1, 2, 3, 4, 5 })
                    Assert.NotEqual("", Log(form, operation));
            }

            // ERP documents keep the shop's GUIDs as their keys, so each is found by the key
            // written above, with quantities 7 and 2 in the expected warehouses.
            Assert.Equal(7m, Db.Scalar("SELECT i.Quantityv1 FROM tblReceiptStock r JOIN tblReceiptStockItem i ON i.GReceiptStockID = r.GReceiptStockID WHERE r.GReceiptStockID = @id AND r.GInvID = @inv", "@id", receipt, "@inv", inv));
            Assert.Equal(2m, Db.Scalar("SELECT i.Quantityv1 FROM tblTransfer t JOIN tblTransferItems i ON i.GTransferID = t.GTransferID WHERE t.GTransferID = @id AND t.GToInvID = @inv", "@id", transfer, "@inv", inv2));
            Assert.Equal(tag, Db.Scalar("SELECT AtfNo FROM PreFactorMaster WHERE GPreFactorMasterID = @id", "@id", preFactor));
            Assert.Equal(2000m, Db.Scalar("SELECT SUM(Price) FROM tblDaryaftDetail WHERE GDaryaftID = @id AND GAccID = @acc", "@id", daryaft, "@acc", acc));
            Assert.Equal(2000m, Db.Scalar("SELECT TotalPrice FROM tblDaryaft WHERE GDaryaftID = @id", "@id", daryaft));
            // The sale invoice is found through GMabnaOperID, the pre-invoice's GUID, with the
            // Factor's hyphenated TahvilDate stored in slash form; its single line must total 2 ×
            // 1000 = 2000.
            Guid invoice = (Guid)Db.Scalar("SELECT GSaleFactorMasterID FROM tblSaleFactorMaster WHERE GMabnaOperID = @id AND SaleFactorDate = '1404/02/12'", "@id", preFactor);
            Assert.Equal(2000m, Db.Scalar("SELECT Quantity * UnitPrice FROM tblSaleFactorDetail WHERE GSaleFactorMasterID = @id", "@id", invoice));

            // On the MySQL side each document's status becomes 1, and the Factor row receives the
            // new invoice's key.
            Assert.Equal("1", My("SELECT FinalStatusCode FROM ResidAnbar WHERE GTransferID = @id", "@id", receipt.ToString()).ToString());
            Assert.Equal("1", My("SELECT FinalStatusCode FROM TransferVaset WHERE GTransferID = @id", "@id", transfer.ToString()).ToString());
            Assert.Equal("1", My("SELECT PreFactorStatusCode FROM PreFactorMasterVaset WHERE GPreFactorMasterID = @id", "@id", preFactor.ToString()).ToString());
            Assert.Equal("1", My("SELECT DaryaftStatusCode FROM DaryaftVaset WHERE GDaryaftID = @id", "@id", daryaft.ToString()));
            Assert.Equal(invoice.ToString(), My("SELECT GTorrevanID FROM Factor WHERE GFactorID = @id AND Status = '1'", "@id", factor.ToString()));
        }

        [Fact]
        public void AReceiptWithoutAWarehouseGoesWholeToTheFormsWarehouse()
        {
            Guid receipt = Guid.NewGuid();
            // Without GToInvID, the receipt must land in the warehouse chosen in cmbInv, which is
            // checked on both the master and the item rows.
            My("INSERT INTO ResidAnbar (GTransferID, TahvilDate, FinancialYear, RegDate, TransferDate, TransferNo) VALUES (@id, '2025-05-01', 1404, '2025-05-01', '2025-05-01', @no)",
                "@id", receipt.ToString(), "@no", tag);
            My("INSERT INTO RedisAnbarItems (GTransferID, FaniNo, Quantity) VALUES (@id, @fani, 3)", "@id", receipt.ToString(), "@fani", tag);

            using (var form = Open())
                Cycle(form);

            Assert.Equal(inv, Db.Scalar("SELECT i.GInvID FROM tblReceiptStock r JOIN tblReceiptStockItem i ON i.GReceiptStockID = r.GReceiptStockID WHERE r.GReceiptStockID = @id AND r.GInvID = @inv", "@id", receipt, "@inv", inv));
        }

        [Fact]
        public void NoTaxElementIsNeededWithoutTaxCalculation()
        {
            Guid preFactor = Guid.NewGuid();
            PreFactor(preFactor, 0, 0, (tag, 1, 1000));
            // Save writes SyncGeneral.mas next to the program, so the file is deleted whatever the
            // outcome.
            try
            {
                using (var form = Open())
                {
                    // Clearing the text and Tag leaves no tax element; with ChkTax unchecked, Save
                    // must show exactly one dialog, and the cycle must still book the pre-invoice.
                    Ui.Get<TextBox>(form, "txtTax").Text = "";
                    Ui.Get<TextBox>(form, "txtTax").Tag = null;
                    Assert.Single(Ui.Watch(() => Ui.Click(form, "btnSave_Click")));
                    Cycle(form);
                }
            }
            finally { File.Delete(Path.Combine(Application.StartupPath, "SyncGeneral.mas")); }

            Assert.Equal(tag, Db.Scalar("SELECT AtfNo FROM PreFactorMaster WHERE GPreFactorMasterID = @id", "@id", preFactor));
        }

        /// <summary>The copies of the shop's pending rows into the ERP database's intermediate tables (FormSyncGeneral's Vaset reads).</summary>
        [Fact]
        public void PendingRowsAreCopiedWholeIntoTheIntermediateTables()
        {
            new FixTable(Db.ConnectionString).SetNewDataChange();
            Guid preFactor = Guid.NewGuid(), daryaft = Guid.NewGuid(), transfer = Guid.NewGuid(), factor = Guid.NewGuid();
            long preFactorRow = PreFactor(preFactor, 0, 0, (tag, 1, 1000));
            // The detail is marked with status 1 before reading, and the selection is still
            // expected to return it.
            My("UPDATE PreFactorDetailVaset SET PreFactorDetailStatusCode = 1 WHERE GPreFactorMasterID = @id", "@id", preFactor.ToString());
            // A total of 123456789 checks that large values reach the ERP copy without loss.
            long daryaftRow = Convert.ToInt64(My("INSERT INTO DaryaftVaset (TotPrice, AtfNo, GDaryaftID, GCashID, GBankId, CustNo, CustName, CustMobile, CustAddress, GPreFactorMasterID) " +
                "VALUES (123456789, @no, @id, @empty, @empty, @no, 'Ali', @no, 'St 1', @pf)", "@no", tag, "@id", daryaft.ToString(), "@empty", Guid.Empty.ToString(), "@pf", preFactor.ToString()));
            My("INSERT INTO TransferVaset (GTransferID, RegDate, TransferDate, TransferNo) VALUES (@id, '2025-05-02', '2025-05-02', @no)", "@id", transfer.ToString(), "@no", tag);
            My("INSERT INTO TransferItemsVaset (GTransferItemID, GTransferID, FaniNo, Quantity) VALUES (@id, @t, @fani, 2)", "@id", Guid.NewGuid().ToString(), "@t", transfer.ToString(), "@fani", tag);
            My("INSERT INTO Factor (GFactorID, GPreFactorMasterID, GDaryaftVasetID, OrderId) VALUES (@id, @pf, @d, 56)", "@id", factor.ToString(), "@pf", preFactorRow, "@d", daryaftRow);
            try
            {
                Assert.Contains(PhpMyAdminDAL.SelectPreFactorDetailVaset(), line => line.GPreFactorMasterID == preFactor);
                DaryaftVasetDAL.Insert(PhpMyAdminDAL.SelectDaryaftVaset());
                TransferItemsVasetDAL.Insert(PhpMyAdminDAL.SelectTransferItemsVaset());
                FactorDAL.Insert(PhpMyAdminDAL.SelectFactor(Guid.Empty));

                Assert.Equal(123456789d, Db.Scalar("SELECT TotPrice FROM DaryaftVaset WHERE GDaryaftID = @id AND CustAddress = 'St 1'", "@id", daryaft.ToString()));
                Assert.Equal(2d, Db.Scalar("SELECT Quantity FROM TransferItemsVaset WHERE GTransferID = @id", "@id", transfer.ToString()));
                Assert.Equal("56", Db.Scalar("SELECT OrderId FROM Factor WHERE GFactorID = @id", "@id", factor.ToString()));
            }
            finally
            {
                // The MySQL rows are removed children first, so this test leaves no pending rows
                // for other tests' cycles.
                My("DELETE FROM Factor WHERE GFactorID = @f; DELETE FROM TransferItemsVaset WHERE GTransferID = @t; DELETE FROM TransferVaset WHERE GTransferID = @t; DELETE FROM DaryaftVaset WHERE GDaryaftID = @d; " +
                    "DELETE FROM PreFactorDetailVaset WHERE GPreFactorMasterID = @pf; DELETE FROM PreFactorMasterVaset WHERE GPreFactorMasterID = @pf",
                    "@f", factor.ToString(), "@t", transfer.ToString(), "@d", daryaft.ToString(), "@pf", preFactor.ToString());
            }
        }

        [Fact]
        public void ALineWithAnUnknownItemRejectsItsWholePreInvoice()
        {
            Guid preFactor = Guid.NewGuid();
            PreFactor(preFactor, 0, 0, (tag, 1, 1000), (tag + "-X", 1, 1000));

            using (var form = Open())
            {
                Cycle(form);
                // Operation 1's log names the unknown technical number in brackets.
                Assert.Contains("[" + tag + "-X]", Log(form, 1));
            }

            // Not even the known line is booked, and the shop row stays unmarked with a NULL
            // status; the rows are then deleted so later cycles don't meet them again.
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM PreFactorMaster WHERE GPreFactorMasterID = @id", "@id", preFactor)));
            Assert.Equal(DBNull.Value, My("SELECT PreFactorStatusCode FROM PreFactorMasterVaset WHERE GPreFactorMasterID = @id", "@id", preFactor.ToString()));
            My("DELETE FROM PreFactorDetailVaset WHERE GPreFactorMasterID = @id; DELETE FROM PreFactorMasterVaset WHERE GPreFactorMasterID = @id", "@id", preFactor.ToString());
        }

        [Fact]
        public void TomanPricesAreMultipliedByTen()
        {
            Guid preFactor = Guid.NewGuid();
            PreFactor(preFactor, 100, 500, (tag, 2, 1500));

            using (var form = Open(toman: true))
                Cycle(form);

            // With ChkTooman checked, each amount is multiplied by 10: the line becomes 2 units at
            // 15000 carrying the order discount as 1000, and shipping becomes a second line of 1
            // unit at 5000 with no discount.
            Assert.Equal("2 15000 1000 | 1 5000 0", Lines(preFactor));
        }

        [Fact]
        public void TheTaxPercentageIsChargedOnTheDiscountedLine()
        {
            Guid preFactor = Guid.NewGuid();
            PreFactor(preFactor, 100, 0, (tag, 3, 1000));

            using (var form = Open(withTax: true))
                Cycle(form);

            // 3 × 1000 = 3000, less the order discount of 100, gives 2900; 9 percent of that is
            // 261, stored as the line's OtherCost, alongside a ListKind 3 element row holding the
            // tax element at 9 percent.
            Assert.Equal(261m, Db.Scalar("SELECT OtherCost FROM PreFactorDetail WHERE GPreFactorMasterID = @id", "@id", preFactor));
            Assert.Equal(9m, Db.Scalar("SELECT e.ElementPercent FROM PreFactorDetailElement e JOIN PreFactorDetail d ON d.GPreFactorDetailID = e.GPreFactorDetailID WHERE d.GPreFactorMasterID = @id AND e.ListKind = 3 AND e.GElementID = @tax",
                "@id", preFactor, "@tax", tax));
        }

        /// <summary>The pre-invoice's lines in the ERP: quantity, unit price and discount of each.</summary>
        static string Lines(Guid preFactor)
        {
            var lines = new System.Collections.Generic.List<string>();
            using (var con = new System.Data.SqlClient.SqlConnection(Db.ConnectionString))
            using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT Quantity, UnitPrice, Discount FROM PreFactorDetail WHERE GPreFactorMasterID = @id ORDER BY RowId", con))
            {
                cmd.Parameters.AddWithValue("@id", preFactor);
                con.Open();
                // Rows come in RowId order; each decimal is printed with "0.##" in the invariant
                // culture, so 15000.00 reads 15000 and trailing zeros drop.
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        lines.Add(string.Join(" ", Enumerable.Range(0, 3).Select(i => reader.GetDecimal(i).ToString("0.##", CultureInfo.InvariantCulture))));
            }
            return string.Join(" | ", lines);
        }

        [Fact]
        public void TheReportCountsBothSides()
        {
            Guid receipt = Guid.NewGuid();
            // One receipt of a single unit into inv, so the cycle books at least one receipt
            // created by user.
            My("INSERT INTO ResidAnbar (GTransferID, GToInvID, TahvilDate, FinancialYear, RegDate, TransferDate, TransferNo) VALUES (@id, @inv, '2025-05-01', 1404, '2025-05-01', '2025-05-01', @no)",
                "@id", receipt.ToString(), "@inv", inv.ToString(), "@no", tag);
            My("INSERT INTO RedisAnbarItems (GTransferID, FaniNo, Quantity) VALUES (@id, @fani, 1)", "@id", receipt.ToString(), "@fani", tag);

            using (var form = Open())
            {
                Cycle(form);
                Ui.Click(form, "btnShowReport_Click");
                Func<string, string> label = name => Ui.Get<Label>(form, name).Text;
                // Counts are formatted with group separators in the invariant culture, so 1234
                // becomes "1,234", as the labels show them.
                Func<object, string> n = count => Convert.ToInt32(count).ToString("N0", CultureInfo.InvariantCulture);
                // Shop-side labels count all rows, or only those still pending where
                // FinalStatusCode is NULL; ERP-side labels count only rows whose GCreatedBy is
                // this instance's user.
                Assert.Equal(n(My("SELECT COUNT(*) FROM ResidAnbar")), label("lblReciveSite"));
                Assert.Equal(n(My("SELECT COUNT(*) FROM ResidAnbar WHERE FinalStatusCode IS NULL")), label("lblReciveRemain"));
                Assert.Equal(n(My("SELECT COUNT(*) FROM PreFactorMasterVaset")), label("lblPreFactSite"));
                Assert.Equal(n(Db.Scalar("SELECT COUNT(*) FROM tblReceiptStock WHERE GCreatedBy = @u", "@u", user)), label("lblReciveTorrevan"));
                Assert.Equal(n(Db.Scalar("SELECT COUNT(*) FROM PreFactorMaster WHERE GCreatedBy = @u", "@u", user)), label("lblPreFactTorrevan"));
                // A nonzero ERP receipt count shows that the receipt just booked was counted.
                Assert.NotEqual("0", label("lblReciveTorrevan"));
            }
        }

        [Fact]
        public void TheSettingsFileRoundTrips()
        {
            string file = Path.Combine(Application.StartupPath, "SyncGeneral.mas");
            try
            {
                // The first form saves the tax and toman settings, a label text and a 10 percent
                // rate; Save shows exactly one dialog.
                using (var form = Open(toman: true, withTax: true))
                {
                    Ui.Get<Label>(form, "lblTax").Text = "مالیات بر ارزش افزوده";
                    Ui.Get<TextBox>(form, "txtTaxPercent").Text = "10";
                    Assert.Single(Ui.Watch(() => Ui.Click(form, "btnSave_Click")));
                }
                // A fresh form loads the file while showing and must restore each saved key, text,
                // warehouse and check box.
                using (var form = new FormSyncGeneral())
                {
                    Ui.Watch(form.Show);
                    Assert.Equal(tax.ToString(), Ui.Get<TextBox>(form, "txtTax").Tag.ToString());
                    Assert.Equal("مالیات بر ارزش افزوده", Ui.Get<Label>(form, "lblTax").Text);
                    Assert.Equal(inv, Ui.Get<ComboBox>(form, "cmbInv").SelectedValue);
                    Assert.Equal(service.ToString(), Ui.Get<TextBox>(form, "txtServiceCode").Tag.ToString());
                    Assert.Equal("10", Ui.Get<TextBox>(form, "txtTaxPercent").Text);
                    Assert.True(Ui.Get<CheckBox>(form, "ChkTooman").Checked && Ui.Get<CheckBox>(form, "ChkTax").Checked);
                }
            }
            finally { File.Delete(file); }
        }
    }
}
