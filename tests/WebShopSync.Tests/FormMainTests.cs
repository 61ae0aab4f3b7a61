/*
 * UI tests of the main window's settings editor. They drive FormMain's controls and named event
 * handlers, then check both the WebShopSetting rows and the values CGlobalValue holds. Each test
 * starts with every setting deleted, so the window opens with no rows and the defaults apply. Each
 * form is shown before use and disposed by its using block. The first test opens a second window
 * to see what a restart loads.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WebShopSync.Tests
{
    public class FormMainTests
    {
        public FormMainTests()
        {
            // The settings rows are cleared through the program's data layer, which reads this
            // connection string.
            BuyAndSale.CGolobalValue.sqlconectionString = Db.ConnectionString;
            Db.ClearSettings();
        }

        static void Choose(FormMain form, APIType shop)
        {
            Ui.Get<ComboBox>(form, "cmbShop").SelectedItem = shop;
            Ui.Click(form, "cmbShop_SelectionChangeCommitted");
        }

        static void Select(FormMain form, string key)
        {
            var grid = Ui.Get<DataGridView>(form, "grdSettings");
            // Single throws if the key is missing or appears twice, so each test adds every key
            // only once.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((WebShopSettingModel)r.DataBoundItem).Key == key).Cells[0];
        }

        /// <summary>
        /// Fills in the key and value, then runs the add handler or the handler named, such as the
        /// update handler.
        /// </summary>
        static void Enter(FormMain form, string key, string value, string button = "btnAdd_Click")
        {
            Ui.Get<TextBox>(form, "txtKey").Text = key;
            Ui.Get<TextBox>(form, "txtValue").Text = value;
            Ui.Click(form, button);
        }

        [Fact]
        public void SettingsEnteredInTheMainWindowReachCGlobalValueAndSurviveARestart()
        {
            using (var form = new FormMain())
            {
                form.Show();
                Choose(form, APIType.WooCommerce);
                Enter(form, "BaseUrl", "http://127.0.0.1:8080/wp-json/wc/v3/");
                Enter(form, "RegType", "SaleFactor");
                Enter(form, "isJwt", "true");
                Assert.Equal("http://127.0.0.1:8080/wp-json/wc/v3/", CGlobalValue.BaseUrl);
                Assert.Equal(REGType.SaleFactor, CGlobalValue.RegType);
                Assert.True(CGlobalValue.isJwt);

                Select(form, "BaseUrl");
                Enter(form, "BaseUrl", "http://127.0.0.1:9090/", "btnUpdate_Click");
                Assert.Equal("http://127.0.0.1:9090/", CGlobalValue.BaseUrl);

                // PrestaShop has no rows, so its values fall back to an empty BaseUrl and
                // PreFactor.
                Choose(form, APIType.PrestaShop);
                Assert.Equal("", CGlobalValue.BaseUrl);
                Assert.Equal(REGType.PreFactor, CGlobalValue.RegType);
            }

            // A new window loads the last chosen shop and its rows, as after a program restart.
            using (var form = new FormMain())
            {
                form.Show();
                Assert.Equal(APIType.WooCommerce, CGlobalValue.ApiType);
                Assert.Equal("http://127.0.0.1:9090/", CGlobalValue.BaseUrl);
                Assert.Equal(REGType.SaleFactor, CGlobalValue.RegType);

                Select(form, "RegType");
                Ui.Click(form, "btnDelete_Click");
                // Only the selected RegType row is deleted, and RegType falls back to its default,
                // PreFactor.
                Assert.Equal(new[] { "BaseUrl", "isJwt" }, WebShopSettingDAL.SelectByType((int)APIType.WooCommerce).Select(r => r.Key).OrderBy(k => k));
                Assert.Equal(REGType.PreFactor, CGlobalValue.RegType);
            }
        }

        [Fact]
        public void TheChosenShopsScreensOpenInTabs()
        {
            using (var form = new FormMain())
            {
                form.Show();
                Choose(form, APIType.WooCommerce);
                Enter(form, "BaseUrl", Shop.Woo);
                var screens = Ui.Get<ToolStripMenuItem>(form, "mnuScreens").DropDownItems;
                // The menu's first entry opens the WooCommerce sync form inside a tab of
                // tabScreens.
                screens[0].PerformClick();
                var tabs = Ui.Get<ClosableTabControl>(form, "tabScreens");
                Assert.IsType<WooFormKalaSync>(Assert.Single(tabs.TabPages.Cast<TabPage>()).Controls[0]);

                ((Form)tabs.TabPages[0].Controls[0]).Close();
                // Closing the hosted form also removes its tab.
                Assert.Empty(tabs.TabPages);
                Choose(form, APIType.DigiKala);
                // DigiKala offers no screens, so choosing it empties the menu.
                Assert.Equal(0, screens.Count);
            }
        }

        [Fact]
        public void AnEmptyKeyOrAMalformedValueGetsTheFormsMessage()
        {
            using (var form = new FormMain())
            {
                form.Show();
                Choose(form, APIType.WooCommerce);
                // A key of only a space is refused with a single message, and nothing is saved.
                Assert.Single(Ui.Watch(() => Enter(form, " ", "x")));
                Assert.Empty(WebShopSettingDAL.SelectAll());

                var seen = Ui.Watch(() =>
                {
                    Enter(form, "isJwt", "maybe");
                    Enter(form, "RegType", "Hourly");
                    Enter(form, "ApiType", "99");
                });
                // Each malformed value is named in its own message.
                Assert.Contains(seen, m => m.Contains("maybe"));
                Assert.Contains(seen, m => m.Contains("Hourly"));
                Assert.Contains(seen, m => m.Contains("99"));
                // None of the refused values reaches CGlobalValue; in particular, an ApiType of 99
                // does not switch the shop.
                Assert.False(CGlobalValue.isJwt);
                Assert.Equal(APIType.WooCommerce, CGlobalValue.ApiType);
            }
        }
    }
}
