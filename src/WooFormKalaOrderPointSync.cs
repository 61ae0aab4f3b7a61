/*
 * Moves stock quantities between the local inventory database and a WooCommerce store through
 * WooCommerceNET's v3 API, using one RestAPI/WCObject pair that the constructor creates and every
 * site call shares. The user checks warehouses in the upper grid and loads their items into the
 * lower grid as KalaModel rows. From there the rows' quantities can be sent to the site, one typed
 * quantity can be sent to all checked rows, or the site's quantities can be read back. Each row
 * records its outcome in Status and Error, which grdKalaTorrevan_FormattingRow colours and
 * btnShowErrors_Click lists. A separate action pages through every product and variation on the
 * site and sets their stock to zero, and a running flag blocks closing the form until it ends.
 */
using DPA.CommonLibrary;
using Janus.Windows.GridEX;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebShopSync.Model;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v3;

namespace WebShopSync
{
    public partial class WooFormKalaOrderPointSync : frmBase
    {
        /// <summary>
        /// True for the whole zero-stock run, from after the confirmation until its finally block.
        /// OnFormClosing reads it to refuse a close while that run's awaited site calls are still
        /// pending.
        /// </summary>
        private bool _isZeroStockRunning = false;

        /// <summary>
        /// Builds the controls first and the WooCommerce client second. If the client can't be
        /// built, CreateNewConnection rethrows, so the exception leaves this constructor and the
        /// caller gets no form.
        /// </summary>
        public WooFormKalaOrderPointSync()
        {
            InitializeComponent();
            CreateNewConnection();
        }

        /// <summary>
        /// Creates the RestAPI from the base URL, account and password held in CGlobalValue, then
        /// the WCObject that wraps it. Every site request on this form goes through these two
        /// fields. The attempt is logged before and after.
        /// </summary>
        private void CreateNewConnection()
        {
            try
            {
                CGlobalValue.Log("🔄 ایجاد اتصال جدید به ووکامرس...");
                // wc is built from this same rest instance, so replacing one without the other
                // would leave the site calls on a different connection.
                rest = new WooCommerceNET.RestAPI(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password);
                wc = new WooCommerceNET.WooCommerce.v3.WCObject(rest);
                CGlobalValue.Log("✅ اتصال به ووکامرس با موفقیت برقرار شد");
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در ایجاد اتصال: " + ex.Message);
                // The failure is logged and then rethrown with its original stack, so the
                // constructor fails instead of leaving wc null for later handlers.
                throw;
            }
        }

        public DataSet dsKala { get; set; }
        /// <summary>
        /// Set from outside through its public setter. btnSelectKala_Click passes whatever it holds
        /// to FormKalaList.
        /// </summary>
        public DataTable dtKala { get; set; }
        /// <summary>
        /// Field initializers run before the constructor body, so these null defaults are in place
        /// before CreateNewConnection assigns the real client. Their position below the constructor
        /// in the file does not change that order.
        /// </summary>
        private RestAPI rest = null;
        private WCObject wc = null;
        /// <summary>
        /// Each load in btnLoadData_Click replaces this reference with a new list instead of
        /// clearing it. Anything still holding the old list therefore keeps the old rows and their
        /// statuses.
        /// </summary>
        public List<KalaModel> lstTorrevanKala = new List<KalaModel>();

        /// <summary>
        /// Runs in two phases. First it pages through all products and, for each product that
        /// reports variations, pages through those variations, gathering one WooStockTarget per
        /// item to update. Then it updates the targets one at a time. A failure in the listing
        /// phase reaches the outer catch before any stock is written. A failure in the update phase
        /// is logged per target and counted, and the loop goes on.
        /// </summary>
        private async void btnZeroAllStock_Click(object sender, EventArgs e)
        {
            DialogResult confirmResult = FMessageBox.Show(
                "با انجام این عملیات موجودی تمام کالاهای تعریف شده در سایت اینترنتی صفر خواهد شد.\r\n" +
                "آیا از انجام عملیات مطمئن هستید؟",
                "توجه",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            // Any answer other than Yes, including closing the box, returns before the flag, the
            // controls or the progress panel are touched.
            if (confirmResult != DialogResult.Yes)
                return;

            // The flag and the control lock are set before the try block, so its finally block
            // always undoes them. Progress is shown in the form's own panel rather than a
            // ProgressForm. The form itself stays enabled so that panel can keep repainting.
            _isZeroStockRunning = true;
            SetZeroStockUiState(true);
            SetZeroStockProgress(0, 0, 0, 0, "در حال دریافت فهرست کالاها از سایت...");

            try
            {
                CGlobalValue.Log("🔄 شروع عملیات صفر کردن موجودی کل کالاهای ووکامرس...");

                List<WooStockTarget> targets = new List<WooStockTarget>();
                // The same page size is used for listing products and variations, and a page
                // shorter than this is treated as the last one. Example: 230 products come back as
                // pages of 100, 100 and 30, and the loop stops after page 3 without asking for
                // page 4. With exactly 200 products, page 3 comes back empty and the null-or-empty
                // check ends the loop instead.
                const int pageSize = 100;
                int productPage = 1;
                int receivedProductCount = 0;

                while (true)
                {
                    Dictionary<string, string> productFilter = new Dictionary<string, string>();
                    productFilter.Add("page", productPage.ToString());
                    productFilter.Add("per_page", pageSize.ToString());

                    // فقط شناسه‌ها را می‌گیریم تا مصرف حافظه پایین بماند
                    productFilter.Add("_fields[]", "id&_fields[]=variations");

                    lblZeroStockProgress.Text = "در حال دریافت صفحه " + productPage.ToString() + " کالاها از سایت...";
                    lblZeroStockProgress.Refresh();

                    // Each page is awaited before the next is requested, so the pages are read
                    // strictly in order.
                    List<Product> products = await wc.Product.GetAll(productFilter);

                    if (products == null || products.Count == 0)
                        break;

                    foreach (Product product in products)
                    {
                        // Entries without an id are skipped before receivedProductCount is
                        // incremented, so the label counts only products that are examined.
                        if (product == null || product.id == null)
                            continue;

                        receivedProductCount++;

                        ulong productId = product.id.Value;

                        lblZeroStockProgress.Text =
                            "در حال بررسی کالاها... تعداد دریافت‌شده: " + receivedProductCount.ToString();
                        lblZeroStockProgress.Refresh();

                        // A product that lists variations is represented only by its variations,
                        // never by a target of its own, so the parent's own stock is not written.
                        // A product whose variations list is null or empty becomes a single simple
                        // target with ParentId 0.
                        if (product.variations != null && product.variations.Count > 0)
                        {
                            int variationPage = 1;

                            while (true)
                            {
                                Dictionary<string, string> variationFilter = new Dictionary<string, string>();
                                variationFilter.Add("page", variationPage.ToString());
                                variationFilter.Add("per_page", pageSize.ToString());

                                // فقط شناسه تنوع‌ها را می‌گیریم
                                variationFilter.Add("_fields[]", "id");

                                // Variations are requested per parent product, and each one is
                                // stored with that parent's id, because the variation update later
                                // needs both ids.
                                List<Variation> variations = await wc.Product.Variations.GetAll(productId, variationFilter);

                                if (variations == null || variations.Count == 0)
                                    break;

                                foreach (Variation variation in variations)
                                {
                                    if (variation == null || variation.id == null)
                                        continue;

                                    targets.Add(new WooStockTarget()
                                    {
                                        Id = variation.id.Value,
                                        ParentId = productId,
                                        IsVariation = true
                                    });
                                }

                                lblZeroStockProgress.Text =
                                    "در حال دریافت تنوع‌های کالاها... تعداد آماده‌شده: " + targets.Count.ToString();
                                lblZeroStockProgress.Refresh();

                                // This applies the same short-page rule as the product loop, but
                                // per parent, and variationPage restarts at 1 for every product.
                                if (variations.Count < pageSize)
                                    break;

                                variationPage++;
                                // Yielding after each page or product lets the UI message loop
                                // run, so the label and the progress panel can repaint between
                                // requests while the long listing continues.
                                await Task.Yield();
                            }
                        }
                        else
                        {
                            targets.Add(new WooStockTarget()
                            {
                                Id = productId,
                                ParentId = 0,
                                IsVariation = false
                            });
                        }

                        await Task.Yield();
                    }

                    if (products.Count < pageSize)
                        break;

                    productPage++;
                    await Task.Yield();
                }

                // totalCount counts targets, not products. A product with three variations adds 3
                // and a simple product adds 1, so this number can exceed the product count shown
                // during listing.
                int totalCount = targets.Count;

                // When the site returns nothing to update, the method shows the notice and
                // returns. The finally block still clears the flag and re-enables the controls.
                if (totalCount == 0)
                {
                    SetZeroStockProgress(0, 0, 0, 0, "هیچ کالایی برای به‌روزرسانی در سایت پیدا نشد.");
                    FMessageBox.Show(
                        "هیچ کالایی برای به‌روزرسانی در سایت پیدا نشد.",
                        "توجه",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                CGlobalValue.Log("📦 تعداد کل کالاها و Variationهای آماده برای صفر شدن: " + totalCount.ToString());

                // The bar's range is set here for the update phase, and SetZeroStockProgress also
                // corrects Maximum whenever it differs from the total it is given.
                prgZeroStock.Minimum = 0;
                prgZeroStock.Maximum = totalCount;
                prgZeroStock.Value = 0;

                int processedCount = 0;
                int updatedCount = 0;
                int errorCount = 0;

                SetZeroStockProgress(totalCount, 0, 0, 0, "شروع صفر کردن موجودی...");

                // Targets are updated one after another in the order they were collected, and each
                // request is awaited before the next is sent. The per-target try block keeps one
                // failure from stopping the rest.
                foreach (WooStockTarget target in targets)
                {
                    bool success = false;

                    try
                    {
                        if (target.IsVariation)
                        {
                            // manage_stock is sent together with the zero quantity so that stock
                            // tracking is switched on for the item receiving the number. The same
                            // pair is sent for simple products below.
                            Variation variation = new Variation()
                            {
                                stock_quantity = 0,
                                manage_stock = true
                            };

                            Variation result = await wc.Product.Variations.Update(
                                target.Id,
                                variation,
                                target.ParentId);

                            // A response counts as success only when it carries a non-zero id. A
                            // null response or a missing id is logged as an invalid reply and
                            // counted as an error, just like an exception.
                            success = result != null && result.id != null && result.id.Value != 0;
                        }
                        else
                        {
                            Product product = new Product()
                            {
                                stock_quantity = 0,
                                manage_stock = true
                            };

                            Product result = await wc.Product.Update(
                                target.Id,
                                product);

                            success = result != null && result.id != null && result.id.Value != 0;
                        }

                        if (!success)
                        {
                            CGlobalValue.Log(
                                "❌ پاسخ نامعتبر هنگام صفر کردن موجودی. ID=" + target.Id.ToString() +
                                ", ParentID=" + target.ParentId.ToString() +
                                ", IsVariation=" + target.IsVariation.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        CGlobalValue.Log(
                            "❌ خطا در صفر کردن موجودی. ID=" + target.Id.ToString() +
                            ", ParentID=" + target.ParentId.ToString() +
                            ", IsVariation=" + target.IsVariation.ToString() +
                            ", Error=" + ex.Message);
                    }

                    // Every target adds exactly one to processedCount and exactly one to either
                    // updatedCount or errorCount, so processed always equals updated plus errors.
                    // Example: 250 targets with 4 failures end with total 250, processed 250,
                    // updated 246 and errors 4.
                    processedCount++;

                    if (success)
                        updatedCount++;
                    else
                        errorCount++;

                    SetZeroStockProgress(totalCount, processedCount, updatedCount, errorCount, null);
                    await Task.Yield();
                }

                // The closing status text and the message box icon are chosen only from
                // errorCount. Any single failure produces the warning summary, which points to the
                // log for the details.
                if (errorCount == 0)
                {
                    SetZeroStockProgress(totalCount, processedCount, updatedCount, errorCount, "عملیات با موفقیت به پایان رسید.");

                    FMessageBox.Show(
                        "موجودی تمام کالاهای سایت با موفقیت صفر شد.\r\n\r\n" +
                        "کل کالاها و تنوع‌ها: " + totalCount.ToString() + "\r\n" +
                        "به‌روزرسانی‌شده: " + updatedCount.ToString(),
                        "توجه",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    SetZeroStockProgress(totalCount, processedCount, updatedCount, errorCount, "عملیات با خطا در تعدادی از کالاها به پایان رسید.");

                    FMessageBox.Show(
                        "عملیات به پایان رسید، اما موجودی تعدادی از کالاها صفر نشد.\r\n\r\n" +
                        "کل کالاها و تنوع‌ها: " + totalCount.ToString() + "\r\n" +
                        "به‌روزرسانی‌شده: " + updatedCount.ToString() + "\r\n" +
                        "خطا: " + errorCount.ToString() + "\r\n\r\n" +
                        "جزئیات خطاها در لاگ برنامه ثبت شده است.",
                        "توجه",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }

                CGlobalValue.Log(
                    "✅ پایان صفر کردن موجودی ووکامرس: کل=" + totalCount.ToString() +
                    ", موفق=" + updatedCount.ToString() +
                    ", خطا=" + errorCount.ToString());
            }
            catch (Exception ex)
            {
                // Most failures that reach this catch come from the listing phase or from work
                // outside the per-target try block. The label gets the exception text directly
                // instead of the counts, because SetZeroStockProgress is not called here.
                CGlobalValue.Log("❌ خطای کلی در صفر کردن موجودی کل کالاهای ووکامرس: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);

                lblZeroStockProgress.Text = "خطا در اجرای عملیات: " + ex.Message;

                FMessageBox.Show(
                    "خطا در دریافت یا به‌روزرسانی موجودی کالاهای سایت.\r\n" + ex.Message,
                    "خطا",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit, including the early return for an empty site. It clears the
                // flag before re-enabling the controls, so closing is allowed again by the time
                // the buttons come back.
                _isZeroStockRunning = false;
                SetZeroStockUiState(false);
                this.Focus();
            }
        }

        /// <summary>
        /// Collects every product's id and type page by page, in server order, keeping only the
        /// first product seen for each id. Paging ends on an empty page, on a page shorter than
        /// pageSize, or on a page that adds no new id. The last condition stops the loop if the
        /// server keeps returning the same page. The zero-stock label shows the running count, and
        /// an empty first page gives an empty list.
        /// </summary>
        private async Task<List<Product>> GetAllWooProductsAsync()
        {
            List<Product> result = new List<Product>();
            HashSet<ulong> seenIds = new HashSet<ulong>();

            int page = 1;
            const int pageSize = 100;

            while (true)
            {
                Dictionary<string, string> filter = new Dictionary<string, string>();
                filter.Add("per_page", pageSize.ToString());
                filter.Add("page", page.ToString());

                // برای صفر کردن موجودی همهٔ کالاها فقط نیاز به شناسه و نوع محصول داریم
                filter.Add("_fields[]", "id&_fields[]=type");

                List<Product> batch = await wc.Product.GetAll(filter);

                if (batch == null || batch.Count == 0)
                    break;

                // newItemCount counts only ids that seenIds had not held before. Example: a full
                // page of 100 that repeats earlier ids leaves it at 0 and ends paging, even though
                // the page was full.
                int newItemCount = 0;

                foreach (Product product in batch)
                {
                    if (product != null && product.id != null && seenIds.Add(product.id.Value))
                    {
                        result.Add(product);
                        newItemCount++;
                    }
                }

                lblZeroStockProgress.Text = "در حال دریافت کالاها از سایت: " + result.Count.ToString() + " کالا";
                lblZeroStockProgress.Refresh();

                // Either the short-page check or the no-new-id check can end the loop, whichever
                // comes first.
                if (batch.Count < pageSize || newItemCount == 0)
                    break;

                page++;
                await Task.Yield();
            }

            return result;
        }

        /// <summary>
        /// Pages through one parent product's variations with the same rules as
        /// GetAllWooProductsAsync: the same page size, removal of ids already seen, and the same
        /// three ways to stop. It does not touch the label. It returns an empty list when the
        /// parent's first page is empty.
        /// </summary>
        private async Task<List<Variation>> GetAllWooVariationsAsync(ulong productId)
        {
            List<Variation> result = new List<Variation>();
            HashSet<ulong> seenIds = new HashSet<ulong>();

            int page = 1;
            const int pageSize = 100;

            while (true)
            {
                Dictionary<string, string> filter = new Dictionary<string, string>();
                filter.Add("per_page", pageSize.ToString());
                filter.Add("page", page.ToString());

                // برای صفر کردن موجودی تنوع‌ها فقط به شناسه نیاز داریم
                filter.Add("_fields[]", "id");

                List<Variation> batch = await wc.Product.Variations.GetAll(productId, filter);

                if (batch == null || batch.Count == 0)
                    break;

                int newItemCount = 0;

                foreach (Variation variation in batch)
                {
                    if (variation != null && variation.id != null && seenIds.Add(variation.id.Value))
                    {
                        result.Add(variation);
                        newItemCount++;
                    }
                }

                // A page that adds no new variation id ends the loop here, just as in the product
                // listing, so a repeated page cannot make the paging run forever.
                if (batch.Count < pageSize || newItemCount == 0)
                    break;

                page++;
                await Task.Yield();
            }

            return result;
        }


        /// <summary>
        /// Enables or disables every toolbar button, both grids and the show-all checkbox together,
        /// while the form itself stays enabled. The other long handlers disable the whole form
        /// instead, and this method is the one that keeps the progress panel able to repaint during
        /// the zero-stock run.
        /// </summary>
        private void SetZeroStockUiState(bool isBusy)
        {
            btnZeroAllStock.Enabled = !isBusy;
            btnAdd.Enabled = !isBusy;
            btnBulkUpdate.Enabled = !isBusy;
            btnGetStockFromSite.Enabled = !isBusy;
            btnSelectAll.Enabled = !isBusy;
            btnUnselectAll.Enabled = !isBusy;
            btnLoadData.Enabled = !isBusy;
            toolStripButton1.Enabled = !isBusy;
            btnExit.Enabled = !isBusy;
            GrdInv.Enabled = !isBusy;
            grdKalaTorrevan.Enabled = !isBusy;
            chkShowKala.Enabled = !isBusy;

            // نوار پیشرفت همیشه قابل دیدن می‌ماند تا کاربر پیشرفت را ببیند.
        }

        /// <summary>
        /// Works in two modes. With a positive total, the bar shows processed out of total, the
        /// label joins the four counts, and any non-empty message is appended as a fifth part.
        /// Example: (250, 3, 2, 1, null) sets the bar to 3 of 250 and shows the four counts only.
        /// With a total of zero or less, the bar goes back to 0 and the label shows the message, or
        /// the default ready text when the message is null or empty.
        /// </summary>
        private void SetZeroStockProgress(int totalCount, int processedCount, int updatedCount, int errorCount, string message)
        {
            if (totalCount > 0)
            {
                if (prgZeroStock.Maximum != totalCount)
                    prgZeroStock.Maximum = totalCount;

                // ProgressBar throws when Value goes past Maximum, so Math.Min caps it. Example:
                // processed 260 against a total of 250 shows 250.
                prgZeroStock.Value = Math.Min(processedCount, totalCount);
                lblZeroStockProgress.Text = "کل کالاها: " + totalCount.ToString() +
                                            "   |   پردازش‌شده: " + processedCount.ToString() +
                                            "   |   به‌روزرسانی‌شده: " + updatedCount.ToString() +
                                            "   |   خطا: " + errorCount.ToString();

                if (!string.IsNullOrEmpty(message))
                    lblZeroStockProgress.Text += "   |   " + message;
            }
            else
            {
                // Value 0 is always in range here because nothing in this form raises Minimum
                // above 0.
                prgZeroStock.Value = 0;
                lblZeroStockProgress.Text = string.IsNullOrEmpty(message) ? "آماده" : message;
            }

            // Refresh paints both controls at once instead of waiting for the message loop, which
            // matters in the listing loop where the label changes between awaits.
            lblZeroStockProgress.Refresh();
            prgZeroStock.Refresh();
        }

        /// <summary>
        /// Cancels every close request while the zero-stock flag is set, whether it comes from
        /// Close in code or from the window's close box, and tells the user why. Otherwise it
        /// defers to the base class so that normal closing continues and FormClosing handlers still
        /// run.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_isZeroStockRunning)
            {
                e.Cancel = true;
                FMessageBox.Show(
                    "عملیات صفر کردن موجودی کالاهای سایت در حال اجرا است. تا پایان عملیات فرم را نبندید.",
                    "توجه",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Fills the lower grid from the warehouses checked in the upper grid. The method is
        /// synchronous: the form is disabled and Application.DoEvents lets the progress form paint,
        /// but the database call runs on the UI thread and blocks it until it returns.
        /// </summary>
        private void btnLoadData_Click(object sender, EventArgs e)
        {
            ProgressForm progressForm = new ProgressForm("در حال بارگذاری داده‌ها...");
            progressForm.Owner = this;
            progressForm.Show();
            this.Enabled = false;
            Application.DoEvents();

            try
            {
                CGlobalValue.Log("🔄 شروع بارگذاری داده‌های موجودی کالاها...");
                string invIds = "";

                // Each checked inventory row adds its GInvID wrapped in single quotes and followed
                // by a comma. Example: checked rows with ids A and B build 'A','B', with a
                // trailing comma, and the TrimEnd below turns it into 'A','B'.
                foreach (GridEXRow item in GrdInv.GetCheckedRows())
                {
                    Inventory.Entity.InvModel invModel = (Inventory.Entity.InvModel)item.DataRow;
                    invIds += "'" + invModel.GInvID.ToString() + "',";
                    CGlobalValue.Log(string.Format("📦 انبار انتخاب شده: {0} - {1}", invModel.GInvID, invModel.InvName));
                }

                // With no warehouse checked, the method returns from inside the try block, so the
                // finally block still re-enables the form and closes the progress form.
                if (invIds == "")
                {
                    CGlobalValue.Log("⚠️ هیچ انباری انتخاب نشده است");
                    FMessageBox.Show("انبارها را انتخاب نمایید.");
                    return;
                }

                invIds = invIds.TrimEnd(',');
                CGlobalValue.Log("📋 شناسه‌های انبار: " + invIds);

                progressForm.UpdateMessage("در حال دریافت اطلاعات از دیتابیس...");
                // Passes the quoted id list as one string, together with the financial year from
                // AHelper and the show-all checkbox. The checkbox is read only here, so changing
                // it takes effect on the next load.
                List<Model.WooKalaModel> lst = DataAccess.WooKalaDAL.SelectAllWithQuantity(invIds, AHelper.FinancialYear, chkShowKala.Checked);

                CGlobalValue.Log(string.Format("📊 تعداد کالاهای دریافت شده از دیتابیس: {0}", lst.Count));
                Application.DoEvents();

                // A fresh list means statuses from earlier sends or reads are gone. Every new row
                // starts at Status 0 with an empty Error, so it is painted yellow until a later
                // action sets its status.
                lstTorrevanKala = new List<KalaModel>();

                progressForm.UpdateMessage("در حال آماده‌سازی داده‌ها...");
                Application.DoEvents();

                foreach (WooKalaModel wkm in lst)
                {
                    KalaModel km = new KalaModel();
                    km.bGKalaID = wkm.GKalaID;
                    km.shkalaId = wkm.WebShopID;
                    // pshkalaId later decides between the variation endpoint (when it is positive)
                    // and the simple-product endpoint. A shkalaId of zero or less makes the send
                    // and read handlers treat the item as not on the site.
                    km.pshkalaId = wkm.PWebShopID;
                    km.bKalaName = wkm.KalaName;
                    km.bKalaNo = wkm.KalaNo;
                    // shprice holds the quantity read from the database. btnAdd_Click sends this
                    // value to the site, btnBulkUpdate_Click overwrites it with the typed
                    // quantity, and btnGetStockFromSite_Click overwrites it with the site's value.
                    km.shprice = wkm.Quantity;
                    km.Status = 0;
                    km.Error = "";
                    lstTorrevanKala.Add(km);
                }

                // Pointing the binding source at the new list and then calling Refetch makes the
                // grid show the new rows and run FormattingRow again for each of them.
                bsKalaTorrevan.DataSource = lstTorrevanKala;
                grdKalaTorrevan.Refetch();

                // The form is re-enabled and the progress form closed before the count message, so
                // that box doesn't appear over a disabled form. The finally block repeats both
                // calls on every path.
                this.Enabled = true;
                progressForm.Close();

                CGlobalValue.Log(string.Format("✅ بارگذاری {0} کالا با موفقیت انجام شد", lst.Count));
                FMessageBox.Show(string.Format("تعداد {0} کالا از انبارها بارگذاری شد.", lst.Count), "اطلاع", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnLoadData_Click: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
                FMessageBox.Show("خطا در بارگذاری داده‌ها: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Enabled = true;
                progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Sends each checked row's shprice to the site as its stock, one awaited request per row,
        /// in the order GetCheckedRows returns. The rows are captured before the form is disabled,
        /// so checks changed later don't affect this run. Each row's outcome goes into its Status
        /// and Error, and the totals are shown in one message at the end.
        /// </summary>
        private async void btnAdd_Click(object sender, EventArgs e)
        {
            // The KalaModel objects are the same ones the grid is bound to, so Status, Error and
            // shprice changes made through them show after Refetch.
            List<KalaModel> selectedKalas = new List<KalaModel>();
            foreach (GridEXRow item in grdKalaTorrevan.GetCheckedRows())
            {
                selectedKalas.Add((KalaModel)item.DataRow);
            }

            if (selectedKalas.Count == 0)
            {
                CGlobalValue.Log("⚠️ هیچ کالایی انتخاب نشده است");
                FMessageBox.Show("لطفاً حداقل یک کالا را انتخاب کنید.", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ProgressForm progressForm = new ProgressForm("در حال بروزرسانی موجودی...");
            progressForm.Owner = this;
            progressForm.Show();
            this.Enabled = false;
            Application.DoEvents();

            try
            {
                CGlobalValue.Log("🔄 شروع بروزرسانی موجودی کالاها...");
                CGlobalValue.Log(string.Format("📋 تعداد کالاهای انتخاب شده: {0}", selectedKalas.Count));

                int successCount = 0;
                int errorCount = 0;
                int skipCount = 0;
                string errorMessages = "";
                int currentIndex = 0;

                foreach (KalaModel item in selectedKalas)
                {
                    currentIndex++;
                    progressForm.UpdateMessage(string.Format("در حال بروزرسانی {0} از {1}: {2}",
                        currentIndex, selectedKalas.Count, item.bKalaNo));
                    Application.DoEvents();

                    try
                    {
                        // Rows without a site id are skipped without a request. They get Status 0,
                        // so they stay yellow and btnShowErrors_Click doesn't list them, and they
                        // count in skipCount rather than as errors.
                        if (item.shkalaId <= 0)
                        {
                            skipCount++;
                            CGlobalValue.Log("⏭️ کالا " + item.bKalaNo + " - " + item.bKalaName + " در سایت وجود ندارد (shkalaId=0)");
                            item.Status = 0;
                            item.Error = "کالا در سایت وجود ندارد";
                            continue;
                        }

                        // A positive pshkalaId means the row is a variation under that parent;
                        // otherwise it is updated as a simple product by shkalaId. Because
                        // shkalaId was already checked to be positive, the ulong casts below never
                        // see a negative id, and pshkalaId is cast only inside this positive
                        // branch.
                        if (item.pshkalaId > 0)
                        {
                            CGlobalValue.Log(string.Format("🔄 بروزرسانی Variation: ID={0}, ParentID={1}, SKU={2}, موجودی={3}",
                                item.shkalaId, item.pshkalaId, item.bKalaNo, item.shprice));

                            Variation v = new Variation();
                            // shprice is converted to int because that is what stock_quantity is
                            // set to here, and manage_stock is sent with it so the quantity is
                            // tracked.
                            v.stock_quantity = (int)item.shprice;
                            v.manage_stock = true;

                            ulong parentId = (ulong)item.pshkalaId;
                            ulong variationId = (ulong)item.shkalaId;

                            var result = await wc.Product.Variations.Update(variationId, v, parentId);

                            if (result != null && result.id != null && result.id.Value != 0)
                            {
                                // Status 2 means success and Status 1 means error.
                                // grdKalaTorrevan_FormattingRow colours rows from these values.
                                item.Status = 2;
                                item.Error = string.Format("موجودی با موفقیت به {0} بروزرسانی شد", item.shprice);
                                successCount++;
                                CGlobalValue.Log(string.Format("✅ Variation {0} با موفقیت بروزرسانی شد (موجودی: {1})",
                                    item.bKalaNo, item.shprice));
                            }
                            else
                            {
                                item.Status = 1;
                                item.Error = "پاسخ نامعتبر از سرور";
                                errorCount++;
                                CGlobalValue.Log("❌ خطا در بروزرسانی Variation " + item.bKalaNo + ": پاسخ نامعتبر");
                            }
                        }
                        else
                        {
                            CGlobalValue.Log(string.Format("🔄 بروزرسانی محصول ساده: ID={0}, SKU={1}, موجودی={2}",
                                item.shkalaId, item.bKalaNo, item.shprice));

                            Product p = new Product();
                            p.stock_quantity = (int)item.shprice;
                            p.manage_stock = true;

                            ulong id = (ulong)item.shkalaId;
                            var result = await wc.Product.Update(id, p);

                            if (result != null && result.id != null && result.id.Value != 0)
                            {
                                item.Status = 2;
                                item.Error = string.Format("موجودی با موفقیت به {0} بروزرسانی شد", item.shprice);
                                successCount++;
                                CGlobalValue.Log(string.Format("✅ محصول {0} با موفقیت بروزرسانی شد (موجودی: {1})",
                                    item.bKalaNo, item.shprice));
                            }
                            else
                            {
                                item.Status = 1;
                                item.Error = "پاسخ نامعتبر از سرور";
                                errorCount++;
                                CGlobalValue.Log("❌ خطا در بروزرسانی محصول " + item.bKalaNo + ": پاسخ نامعتبر");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only exceptions add a line to errorMessages, which the final box prints
                        // in full. Invalid replies raise errorCount without adding any text.
                        // Example: 10 rows with 2 skipped, 1 invalid reply and 1 exception give 6
                        // successes, 2 skipped, 2 errors and one detail line.
                        item.Status = 1;
                        item.Error = "خطا: " + ex.Message;
                        errorCount++;
                        errorMessages += "کالا " + item.bKalaNo + ": " + ex.Message + "\n";
                        CGlobalValue.Log("❌ خطا در بروزرسانی " + item.bKalaNo + ": " + ex.Message);
                        CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
                    }
                }

                // The summary always leads with the success count, and the skipped and error parts
                // are added only when their counts are above zero.
                string message = string.Format("✅ {0} کالا با موفقیت بروزرسانی شد.", successCount);
                if (skipCount > 0)
                {
                    message += string.Format("\n⏭️ {0} کالا به دلیل نداشتن شناسه در سایت نادیده گرفته شد.", skipCount);
                }
                if (errorCount > 0)
                {
                    message += string.Format("\n\n❌ {0} خطا رخ داد:\n{1}", errorCount, errorMessages);
                }

                CGlobalValue.Log(string.Format("📊 نتیجه نهایی: موفق={0}, خطا={1}, نادیده={2}", successCount, errorCount, skipCount));
                CGlobalValue.Log("✅ عملیات بروزرسانی موجودی به پایان رسید");

                // Refetch runs before the message box so that the rows are already recoloured by
                // their new statuses while the summary is on screen.
                grdKalaTorrevan.Refetch();
                FMessageBox.Show(message, "نتیجه بروزرسانی", MessageBoxButtons.OK,
                    errorCount > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطای کلی در btnAdd_Click: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
                FMessageBox.Show("خطا در بروزرسانی: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Enabled = true;
                progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Writes one typed quantity to every checked row. It asks for confirmation, then for the
        /// number through ShowInputDialog with "0" as the default, then updates the rows one at a
        /// time. An empty answer, whether from Cancel or from a blank OK, ends quietly. Text that
        /// is not an integer shows an error and nothing is sent.
        /// </summary>
        private async void btnBulkUpdate_Click(object sender, EventArgs e)
        {
            List<KalaModel> selectedKalas = new List<KalaModel>();
            foreach (GridEXRow item in grdKalaTorrevan.GetCheckedRows())
            {
                selectedKalas.Add((KalaModel)item.DataRow);
            }

            if (selectedKalas.Count == 0)
            {
                CGlobalValue.Log("⚠️ هیچ کالایی برای بروزرسانی دسته‌جمعی انتخاب نشده");
                FMessageBox.Show("لطفاً حداقل یک کالا را انتخاب کنید.", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult confirm = FMessageBox.Show(
                string.Format("آیا از بروزرسانی موجودی {0} کالا اطمینان دارید؟", selectedKalas.Count),
                "تایید عملیات", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (confirm != DialogResult.Yes)
            {
                CGlobalValue.Log("⏹️ عملیات بروزرسانی دسته‌جمعی توسط کاربر لغو شد");
                return;
            }

            // ShowInputDialog returns an empty string both for Cancel and for a failure inside the
            // dialog, so both reach the same quiet return below.
            string input = ShowInputDialog("لطفاً مقدار موجودی جدید را وارد کنید:", "0");
            if (string.IsNullOrEmpty(input))
            {
                CGlobalValue.Log("⏹️ کاربر مقدار جدیدی وارد نکرد");
                return;
            }

            int newQuantity;
            // int.TryParse accepts an optional sign and surrounding spaces but no decimal point or
            // group separator. So "-5" passes and would be sent as is, while "12.5" and "1,000"
            // are rejected.
            if (!int.TryParse(input, out newQuantity))
            {
                CGlobalValue.Log("⚠️ مقدار وارد شده معتبر نیست: " + input);
                FMessageBox.Show("لطفاً یک عدد معتبر وارد کنید.", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ProgressForm progressForm = new ProgressForm("در حال بروزرسانی دسته‌جمعی...");
            progressForm.Owner = this;
            progressForm.Show();
            this.Enabled = false;
            Application.DoEvents();

            try
            {
                CGlobalValue.Log(string.Format("📊 مقدار جدید موجودی: {0}", newQuantity));
                int successCount = 0;
                int errorCount = 0;
                int skipCount = 0;
                string errorMessages = "";
                int currentIndex = 0;

                foreach (KalaModel item in selectedKalas)
                {
                    currentIndex++;
                    progressForm.UpdateMessage(string.Format("در حال بروزرسانی {0} از {1}: {2}",
                        currentIndex, selectedKalas.Count, item.bKalaNo));
                    Application.DoEvents();

                    try
                    {
                        // Skipped rows here keep the Status and Error they already had, unlike
                        // btnAdd_Click, which resets them.
                        if (item.shkalaId <= 0)
                        {
                            skipCount++;
                            CGlobalValue.Log("⏭️ کالا " + item.bKalaNo + " در سایت وجود ندارد");
                            continue;
                        }

                        // shprice is set before the request, so a row whose request throws still
                        // shows the new quantity in the grid next to its error status.
                        item.shprice = newQuantity;

                        if (item.pshkalaId > 0)
                        {
                            Variation v = new Variation();
                            v.stock_quantity = newQuantity;
                            v.manage_stock = true;
                            // Here a row counts as a success once the awaited update returns
                            // without throwing. The returned object is not examined, unlike in
                            // btnAdd_Click and the zero-stock run.
                            await wc.Product.Variations.Update((ulong)item.shkalaId, v, (ulong)item.pshkalaId);
                            item.Status = 2;
                            item.Error = string.Format("موجودی با موفقیت به {0} بروزرسانی شد", newQuantity);
                            successCount++;
                            CGlobalValue.Log(string.Format("✅ Variation {0} بروزرسانی شد (موجودی: {1})", item.bKalaNo, newQuantity));
                        }
                        else
                        {
                            Product p = new Product();
                            p.stock_quantity = newQuantity;
                            p.manage_stock = true;
                            await wc.Product.Update((ulong)item.shkalaId, p);
                            item.Status = 2;
                            item.Error = string.Format("موجودی با موفقیت به {0} بروزرسانی شد", newQuantity);
                            successCount++;
                            CGlobalValue.Log(string.Format("✅ محصول {0} بروزرسانی شد (موجودی: {1})", item.bKalaNo, newQuantity));
                        }
                    }
                    catch (Exception ex)
                    {
                        item.Status = 1;
                        item.Error = "خطا: " + ex.Message;
                        errorCount++;
                        errorMessages += "کالا " + item.bKalaNo + ": " + ex.Message + "\n";
                        CGlobalValue.Log("❌ خطا در بروزرسانی " + item.bKalaNo + ": " + ex.Message);
                    }
                }

                grdKalaTorrevan.Refetch();
                string message = string.Format("✅ {0} کالا با موفقیت بروزرسانی شد.", successCount);
                if (skipCount > 0)
                {
                    message += string.Format("\n⏭️ {0} کالا نادیده گرفته شد.", skipCount);
                }
                if (errorCount > 0)
                {
                    message += string.Format("\n\n❌ {0} خطا رخ داد:\n{1}", errorCount, errorMessages);
                }

                CGlobalValue.Log(string.Format("📊 نتیجه بروزرسانی دسته‌جمعی: موفق={0}, خطا={1}, نادیده={2}", successCount, errorCount, skipCount));
                FMessageBox.Show(message, "نتیجه بروزرسانی", MessageBoxButtons.OK,
                    errorCount > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطای کلی در btnBulkUpdate_Click: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
                FMessageBox.Show("خطا: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Enabled = true;
                progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Reads the current stock of each checked row from the site into shprice. It uses the
        /// variation endpoint when pshkalaId is positive and the product endpoint otherwise.
        /// Outcomes are stored per row, and one count message follows the grid refresh.
        /// </summary>
        private async void btnGetStockFromSite_Click(object sender, EventArgs e)
        {
            List<KalaModel> selectedKalas = new List<KalaModel>();
            foreach (GridEXRow item in grdKalaTorrevan.GetCheckedRows())
            {
                selectedKalas.Add((KalaModel)item.DataRow);
            }

            if (selectedKalas.Count == 0)
            {
                CGlobalValue.Log("⚠️ هیچ کالایی برای دریافت موجودی انتخاب نشده");
                FMessageBox.Show("لطفاً حداقل یک کالا را انتخاب کنید.", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ProgressForm progressForm = new ProgressForm("در حال دریافت موجودی از سایت...");
            progressForm.Owner = this;
            progressForm.Show();
            this.Enabled = false;
            Application.DoEvents();

            try
            {
                CGlobalValue.Log(string.Format("📋 تعداد کالاهای انتخاب شده: {0}", selectedKalas.Count));
                int successCount = 0;
                int errorCount = 0;
                int currentIndex = 0;

                foreach (KalaModel item in selectedKalas)
                {
                    currentIndex++;
                    progressForm.UpdateMessage(string.Format("در حال دریافت موجودی {0} از {1}: {2}",
                        currentIndex, selectedKalas.Count, item.bKalaNo));
                    Application.DoEvents();

                    try
                    {
                        // In this handler, a row without a site id counts as an error in the
                        // totals but gets Status 0. It is therefore included in the final error
                        // count but not in btnShowErrors_Click's list.
                        if (item.shkalaId <= 0)
                        {
                            item.Status = 0;
                            item.Error = "کالا در سایت وجود ندارد";
                            errorCount++;
                            CGlobalValue.Log("⏭️ کالا " + item.bKalaNo + " در سایت وجود ندارد");
                            continue;
                        }

                        if (item.pshkalaId > 0)
                        {
                            CGlobalValue.Log(string.Format("📥 دریافت موجودی Variation: ID={0}, ParentID={1}", item.shkalaId, item.pshkalaId));
                            var variation = await wc.Product.Variations.Get((ulong)item.shkalaId, (ulong)item.pshkalaId);
                            // When the call succeeds but stock_quantity is null, the row is left
                            // unchanged and counted as neither a success nor an error. Example: 5
                            // selected rows with one such reply report 4 received and 0 errors.
                            if (variation != null && variation.stock_quantity != null)
                            {
                                item.shprice = variation.stock_quantity.Value;
                                item.Status = 2;
                                item.Error = string.Format("موجودی فعلی: {0}", variation.stock_quantity);
                                successCount++;
                                CGlobalValue.Log(string.Format("✅ موجودی Variation {0}: {1}", item.bKalaNo, variation.stock_quantity));
                            }
                        }
                        else
                        {
                            CGlobalValue.Log(string.Format("📥 دریافت موجودی محصول: ID={0}", item.shkalaId));
                            var product = await wc.Product.Get((ulong)item.shkalaId);
                            if (product != null && product.stock_quantity != null)
                            {
                                item.shprice = product.stock_quantity.Value;
                                item.Status = 2;
                                item.Error = string.Format("موجودی فعلی: {0}", product.stock_quantity);
                                successCount++;
                                CGlobalValue.Log(string.Format("✅ موجودی محصول {0}: {1}", item.bKalaNo, product.stock_quantity));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        item.Status = 1;
                        item.Error = "خطا: " + ex.Message;
                        errorCount++;
                        CGlobalValue.Log("❌ خطا در دریافت موجودی " + item.bKalaNo + ": " + ex.Message);
                    }
                }

                grdKalaTorrevan.Refetch();
                CGlobalValue.Log(string.Format("📊 نتیجه دریافت موجودی: موفق={0}, خطا={1}", successCount, errorCount));
                FMessageBox.Show(string.Format("✅ موجودی {0} کالا دریافت شد.\n❌ {1} خطا.", successCount, errorCount),
                    "نتیجه", MessageBoxButtons.OK, errorCount > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطای کلی در btnGetStockFromSite_Click: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
                FMessageBox.Show("خطا: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Enabled = true;
                progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Opens FormKalaList modally over dtKala. On OK it only writes a log line, and nothing is
        /// read back from the dialog.
        /// </summary>
        private void btnSelectKala_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 باز کردن فرم انتخاب کالا...");
                FormKalaList fkl = new FormKalaList(this.dtKala);
                if (fkl.ShowDialog() == DialogResult.OK)
                {
                    CGlobalValue.Log("✅ کالا انتخاب شد");
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnSelectKala_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Removes the binding source's current row. Because the source's data is the list loaded
        /// by btnLoadData_Click, that KalaModel leaves lstTorrevanKala as well and no longer
        /// appears in btnShowErrors_Click. When the source has no current item, the null check
        /// skips the removal.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                KalaModel km = (KalaModel)bsKalaTorrevan.Current;
                if (km != null)
                {
                    CGlobalValue.Log("🗑️ حذف کالا از لیست: " + km.bKalaNo + " - " + km.bKalaName);
                    bsKalaTorrevan.RemoveCurrent();
                    grdKalaTorrevan.Refetch();
                    CGlobalValue.Log("✅ کالا با موفقیت از لیست حذف شد");
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnOk_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Close goes through OnFormClosing, so the same zero-stock guard applies here as to the
        /// window's close box.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("🚪 خروج از فرم بروزرسانی موجودی");
            Close();
        }

        /// <summary>
        /// The order is fixed: the kala field check runs first, then the warehouse list for
        /// BuyAndSale.CGolobalValue.GuCode is bound to the upper grid, then both grids get
        /// AHelper's settings. Any exception is only logged, so the form still opens, possibly with
        /// an empty warehouse grid or unconfigured grids.
        /// </summary>
        private void WooFormKalaSync_Load(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 بارگذاری فرم WooFormKalaOrderPointSync...");
                // If this call throws, the warehouse list and the grid settings below are skipped,
                // because all three steps share one try block.
                WebShopDAL.AddFieldToKala();
                CGlobalValue.Log("✅ فیلدهای جدول کالا بررسی شد");

                InvBS.DataSource = Inventory.Data.InvDAL.SelectAll(BuyAndSale.CGolobalValue.GuCode);
                CGlobalValue.Log(string.Format("✅ لیست انبارها بارگذاری شد (تعداد: {0})", InvBS.Count));

                AHelper.FarsiBuilts(grdKalaTorrevan);
                AHelper.FarsiBuilts(GrdInv);
                CGlobalValue.Log("✅ تنظیمات گریدها اعمال شد");
                CGlobalValue.Log("✅ فرم با موفقیت بارگذاری شد");
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در WooFormKalaSync_Load: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs for each row the grid formats and colours it by Status: 1 is IndianRed, 2 is
        /// LightGreen, 0 is LightYellow, and any other value is White. The four style objects are
        /// created anew on every call.
        /// </summary>
        private void grdKalaTorrevan_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            try
            {
                Janus.Windows.GridEX.GridEXFormatStyle styleSuccess = new GridEXFormatStyle();
                styleSuccess.BackColor = Color.LightGreen;
                Janus.Windows.GridEX.GridEXFormatStyle styleNormal = new GridEXFormatStyle();
                styleNormal.BackColor = Color.White;
                Janus.Windows.GridEX.GridEXFormatStyle styleError = new GridEXFormatStyle();
                styleError.BackColor = Color.IndianRed;
                Janus.Windows.GridEX.GridEXFormatStyle styleUpdating = new GridEXFormatStyle();
                styleUpdating.BackColor = Color.LightYellow;

                // A row whose DataRow is not a KalaModel, or is null, throws here. The catch logs
                // it and the row keeps the style it already had.
                KalaModel km = (KalaModel)e.Row.DataRow;
                if (km.Status == 1)
                {
                    e.Row.RowStyle = styleError;
                }
                else if (km.Status == 2)
                {
                    e.Row.RowStyle = styleSuccess;
                }
                else if (km.Status == 0)
                {
                    e.Row.RowStyle = styleUpdating;
                }
                else
                {
                    e.Row.RowStyle = styleNormal;
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در grdKalaTorrevan_FormattingRow: " + ex.Message);
            }
        }


        /// <summary>
        /// Sends a regular_price of 1000, and no other field, to one fixed variation under one
        /// fixed parent, then reports whether the reply carried a non-zero id. InitializeComponent
        /// sets this button's Visible to false, so it is reachable only if that changes.
        /// </summary>
        private async void toolStripButton1_Click(object sender, EventArgs e)
        {
            int newPrice = 1000;
            ProgressForm progressForm = new ProgressForm("در حال اجرای تست...");
            progressForm.Owner = this;
            progressForm.Show();
            this.Enabled = false;
            Application.DoEvents();

            try
            {
                CGlobalValue.Log("🔄 اجرای عملیات تست...");
                Variation v = new Variation();
                v.regular_price = newPrice;

                CGlobalValue.Log("📤 ارسال درخواست بروزرسانی Variation ID=2267, ParentID=2249");
                var res = await wc.Product.Variations.Update(2267, v, 2249);

                if (res != null && res.id != null && res.id.Value != 0)
                {
                    CGlobalValue.Log(string.Format("✅ بروزرسانی تست با موفقیت انجام شد: ID={0}", res.id));
                    FMessageBox.Show("بروزرسانی با موفقیت انجام شد.", "اطلاع", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    CGlobalValue.Log("⚠️ پاسخ نامعتبر از سرور");
                    FMessageBox.Show("پاسخ نامعتبر از سرور.", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در toolStripButton1_Click: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
                FMessageBox.Show("خطا: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Enabled = true;
                progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Checks every row that GetRows returns. The count in the log line comes from a second
        /// call to GetRows after the loop.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 انتخاب همه کالاها");
                foreach (GridEXRow row in grdKalaTorrevan.GetRows())
                {
                    row.IsChecked = true;
                }
                CGlobalValue.Log(string.Format("✅ {0} کالا انتخاب شد", grdKalaTorrevan.GetRows().Length));
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnSelectAll_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Only rows that are currently checked are visited, so the loop runs as many times as
        /// there are checked rows rather than over the whole grid.
        /// </summary>
        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 لغو انتخاب همه کالاها");
                foreach (GridEXRow row in grdKalaTorrevan.GetCheckedRows())
                {
                    row.IsChecked = false;
                }
                CGlobalValue.Log("✅ انتخاب همه کالاها لغو شد");
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnUnselectAll_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Lists only rows with Status 1. Rows with Status 0, including those marked as missing
        /// from the site, are left out even when their Error text is set. Each listed row becomes
        /// one line with its number, name and Error, joined by line breaks.
        /// </summary>
        private void btnShowErrors_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 نمایش کالاهای خطادار...");
                // Reads lstTorrevanKala, the list loaded by btnLoadData_Click. This list is the same
                // object that the binding source shows.
                var errors = lstTorrevanKala.Where(k => k.Status == 1).ToList();
                // An empty list, whether because nothing was loaded or nothing failed, gives the
                // same information box and no warning.
                if (errors.Count == 0)
                {
                    CGlobalValue.Log("ℹ️ هیچ کالای خطاداری وجود ندارد");
                    FMessageBox.Show("هیچ کالای خطاداری وجود ندارد.", "اطلاع", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                CGlobalValue.Log(string.Format("📋 تعداد کالاهای خطادار: {0}", errors.Count));
                string message = string.Format("تعداد {0} کالای خطادار:\n\n", errors.Count);
                message += string.Join("\n", errors.Select(k => "• " + k.bKalaNo + " - " + k.bKalaName + ": " + k.Error));
                FMessageBox.Show(message, "کالاهای خطادار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnShowErrors_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows a small modal dialog with a prompt label, a text box pre-filled with defaultValue,
        /// and OK and Cancel buttons; Enter and Esc work through AcceptButton and CancelButton. It
        /// returns the trimmed text on OK and an empty string on Cancel, on the close box, or on an
        /// exception, so callers can't tell a blank OK from a cancel. The font is declared before
        /// the form, so the form and its controls are disposed first and the shared font after
        /// them.
        /// </summary>
        private string ShowInputDialog(string prompt, string defaultValue = "")
        {
            try
            {
                using Font font = new Font("Tahoma", 10);
                using Form form = new Form();
                form.Width = 400;
                form.Height = 150;
                form.Text = "ورود مقدار";
                form.StartPosition = FormStartPosition.CenterParent;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;

                Label label = new Label();
                label.Left = 20;
                label.Top = 20;
                label.Width = 350;
                label.Text = prompt;
                label.Font = font;

                TextBox textBox = new TextBox();
                textBox.Left = 20;
                textBox.Top = 50;
                textBox.Width = 350;
                textBox.Text = defaultValue;
                textBox.Font = font;
                textBox.SelectAll();

                Button buttonOk = new Button();
                buttonOk.Left = 250;
                buttonOk.Top = 85;
                buttonOk.Width = 120;
                buttonOk.Text = "تأیید";
                buttonOk.Font = font;
                buttonOk.DialogResult = DialogResult.OK;

                Button buttonCancel = new Button();
                buttonCancel.Left = 120;
                buttonCancel.Top = 85;
                buttonCancel.Width = 120;
                buttonCancel.Text = "انصراف";
                buttonCancel.Font = font;
                buttonCancel.DialogResult = DialogResult.Cancel;

                form.Controls.Add(label);
                form.Controls.Add(textBox);
                form.Controls.Add(buttonOk);
                form.Controls.Add(buttonCancel);
                // AcceptButton and CancelButton give Enter and Esc the same results as the two
                // buttons' DialogResult values, which is what ShowDialog returns.
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;

                DialogResult result = form.ShowDialog();

                if (result == DialogResult.OK)
                {
                    CGlobalValue.Log("📝 مقدار وارد شده: " + textBox.Text.Trim());
                    return textBox.Text.Trim();
                }
                else
                {
                    CGlobalValue.Log("⏹️ کاربر مقدار را وارد نکرد");
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در ShowInputDialog: " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// One item for the zero-stock run to update. Id is the product or variation id. ParentId
        /// is the parent product for a variation and 0 for a simple product. IsVariation chooses
        /// which update endpoint is called.
        /// </summary>
        private class WooStockTarget
        {
            public ulong Id { get; set; }
            public ulong ParentId { get; set; }
            public bool IsVariation { get; set; }
        }
    }
}
