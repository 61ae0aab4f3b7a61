/*
 * On load the form prepares the database tables, chooses the shop type of the lowest-Id setting
 * row, and calls ChooseShop. ChooseShop lists that type's rows, copies the known keys into
 * CGlobalValue and rebuilds the screens menu. The add, update and delete buttons write through
 * WebShopSettingDAL and then call ChooseShop again, so the grid, CGlobalValue and the menu are
 * rebuilt from the stored rows. Each menu click creates a new form and docks it in a new tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DPA.CommonLibrary;
using WebShopSync.DataAccess;

namespace WebShopSync
{
    /// <summary>
    /// The main window: prepares the tables the jobs write to, keeps the WebShopSetting rows of each
    /// shop (Type is the shop's APIType number), loads the chosen shop's rows into CGlobalValue and
    /// opens that shop's screens in tabs.
    /// </summary>
    public partial class FormMain : frmBase
    {
        /// <summary>The screens of each kind of shop, by title.</summary>
        static readonly Dictionary<APIType, (string Title, Func<Form> Create)[]> Screens = new Dictionary<APIType, (string, Func<Form>)[]>
        {
            { APIType.WooCommerce, new (string, Func<Form>)[]
                {
                    ("هماهنگ سازی کالاها", () => new WooFormKalaSync()),
                    ("قیمت کالاها در سایت", () => new WooFormKalaPriceSync()),
                    ("موجودی کالاها در سایت", () => new WooFormKalaOrderPointSync()),
                    ("بروزرسانی اتوماتیک سفارشات", () => new WooFormServiceOrderSync()),
                } },
            { APIType.PrestaShop, new (string, Func<Form>)[] { ("هماهنگ سازی سفارشات", () => new FormOrderSync()) } },
            { APIType.NopCommerce, new (string, Func<Form>)[] { ("هماهنگ سازی مشتریان", () => new NopCustomersForm()) } },
            { APIType.WebZi, new (string, Func<Form>)[] { ("بروزرسانی اتوماتیک سفارشات", () => new WEbZiFormServiceOrderSync()) } },
            { APIType.Baft20, new (string, Func<Form>)[] { ("بروزرسانی اتوماتیک سفارشات", () => new BistBaftFormServiceOrderSync()) } },
            { APIType.Parsictel, new (string, Func<Form>)[] { ("بروزرسانی اتوماتیک سفارشات", () => new ParsictelFormServiceOrderSync()) } },
            { APIType.PhpMyAdmin, new (string, Func<Form>)[] { ("بروزرسانی اتوماتیک سفارشات", () => new FormSyncGeneral()) } },
        };

        public FormMain()
        {
            InitializeComponent();
            // The combo holds the boxed APIType values themselves, which is why SelectedItem is
            // cast straight back to APIType everywhere.
            cmbShop.DataSource = Enum.GetValues(typeof(APIType));
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            PrepareTables();

            // The shop of the first saved row is chosen again at the next start.
            WebShopSettingModel first = WebShopSettingDAL.SelectAll().OrderBy(r => r.Id).FirstOrDefault();
            // IsDefined skips a stored Type number that has no APIType member, and the combo then
            // keeps its first item. Setting SelectedItem in code does not raise
            // SelectionChangeCommitted, so ChooseShop is called here directly.
            if (first != null && Enum.IsDefined(typeof(APIType), first.Type))
                cmbShop.SelectedItem = (APIType)first.Type;
            ChooseShop();
        }

        /// <summary>Creates the tables and columns that the jobs write to, where they are missing.</summary>
        internal static void PrepareTables()
        {
            new FixTables(BuyAndSale.CGolobalValue.sqlconectionString).RunScript();
            WebShopDAL.AddFieldToWebShop();
            WebShopDAL.AlterWebShopDate();
            WebShopDAL.AltertblCustomerWebShopID();
            WebShopDAL.AddParentIDFieldToKala();
            WebShopDAL.AddRegDateFieldToSanadKala();
        }

        private void cmbShop_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ChooseShop();
        }

        /// <summary>Lists the chosen shop's rows, loads them into CGlobalValue and offers its screens.</summary>
        void ChooseShop()
        {
            APIType shop = (APIType)cmbShop.SelectedItem;
            List<WebShopSettingModel> rows = WebShopSettingDAL.SelectByType((int)shop);
            grdSettings.DataSource = rows;

            // Every field is reset before the rows are applied, so a previous shop's values never
            // carry over. A key with no row keeps its default; for example, with no RegType row
            // RegType stays PreFactor.
            CGlobalValue.ApiType = shop;
            CGlobalValue.RegType = REGType.PreFactor;
            CGlobalValue.BaseUrl = CGlobalValue.Account = CGlobalValue.Password = CGlobalValue.Port = CGlobalValue.DbName = "";
            CGlobalValue.isJwt = false;
            foreach (WebShopSettingModel row in rows)
            {
                try
                {
                    // Keys match exactly and case-sensitively, and any other key is ignored. When
                    // a key appears twice, the later row in the list wins.
                    switch (row.Key)
                    {
                        // An ApiType row can point CGlobalValue at another type than the combo
                        // shows, and the menu below follows CGlobalValue.ApiType.
                        case "ApiType": CGlobalValue.ApiType = ParseEnum<APIType>(row.Value); break;
                        case "RegType": CGlobalValue.RegType = ParseEnum<REGType>(row.Value); break;
                        case "BaseUrl": CGlobalValue.BaseUrl = row.Value; break;
                        case "Account": CGlobalValue.Account = row.Value; break;
                        case "Password": CGlobalValue.Password = row.Value; break;
                        case "Port": CGlobalValue.Port = row.Value; break;
                        case "DbName": CGlobalValue.DbName = row.Value; break;
                        case "isJwt": CGlobalValue.isJwt = bool.Parse(row.Value); break;
                    }
                }
                catch (Exception)
                {
                    FMessageBox.Show("مقدار «" + row.Value + "» برای «" + row.Key + "» معتبر نیست", "تنظیمات", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // ChooseShop runs again after every edit, so the old items must be removed or the menu
            // would repeat them.
            mnuScreens.DropDownItems.Clear();
            (string Title, Func<Form> Create)[] screens;
            // A type missing from Screens leaves the menu empty. Each foreach pass has its own
            // screen variable, so each item creates its own kind of form, and a new one on every
            // click.
            if (Screens.TryGetValue(CGlobalValue.ApiType, out screens))
                foreach (var screen in screens)
                    mnuScreens.DropDownItems.Add(screen.Title, null, (s, a) => OpenScreen(screen.Create()));
        }

        static T ParseEnum<T>(string value)
        {
            // Enum.Parse ignores case and also accepts numbers. A number with no member, such as
            // "99", parses without error, so IsDefined turns it into a FormatException, which the
            // catch in ChooseShop reports.
            T result = (T)Enum.Parse(typeof(T), value.Trim(), true);
            if (!Enum.IsDefined(typeof(T), result)) throw new FormatException(value);
            return result;
        }

        void OpenScreen(Form form)
        {
            // A Form can sit inside another control only when TopLevel is false. The tab takes its
            // title from the form's Text.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            var page = new TabPage(form.Text);
            page.Controls.Add(form);
            tabScreens.TabPages.Add(page);
            tabScreens.SelectedTab = page;
            form.Show();
        }

        private void grdSettings_SelectionChanged(object sender, EventArgs e)
        {
            WebShopSettingModel row = SelectedRow();
            txtKey.Text = row == null ? "" : row.Key;
            txtValue.Text = row == null ? "" : row.Value;
        }

        WebShopSettingModel SelectedRow()
        {
            // CurrentRow is null when the grid has no rows, for example for a shop with no
            // settings, and the text boxes are then cleared.
            return grdSettings.CurrentRow == null ? null : grdSettings.CurrentRow.DataBoundItem as WebShopSettingModel;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (KeyIsEmpty()) return;
            // The row is stored under the combo's shop, not under CGlobalValue.ApiType. A key of
            // only spaces is rejected by KeyIsEmpty.
            WebShopSettingDAL.Insert((int)(APIType)cmbShop.SelectedItem, txtKey.Text.Trim(), txtValue.Text.Trim());
            ChooseShop();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            WebShopSettingModel row = SelectedRow();
            if (row == null || KeyIsEmpty()) return;
            // The row keeps its own Type, so an edit never moves it to another shop.
            WebShopSettingDAL.Update(row.Id, row.Type, txtKey.Text.Trim(), txtValue.Text.Trim());
            ChooseShop();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            WebShopSettingModel row = SelectedRow();
            if (row == null) return;
            WebShopSettingDAL.Delete(row.Id);
            ChooseShop();
        }

        bool KeyIsEmpty()
        {
            // The method shows the warning itself, so callers only return when it gives true.
            if (txtKey.Text.Trim().Length > 0) return false;
            FMessageBox.Show("لطفا کلید را وارد نمائید", "تنظیمات", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }
    }
}
