/*
 * Loads local product prices for a chosen sales branch into a grid, then sends the checked rows'
 * prices to a WooCommerce store, changes them by a percentage first, or reads current prices back
 * from the store. btnLoadData_Click fills lstTorrevanKala from WooKalaDAL and binds it to the grid
 * through bsKalaTorrevan. The update and fetch handlers work on the checked rows, which are the
 * same KalaModel objects, and write Status and Error onto them so grdKalaTorrevan_FormattingRow
 * can colour each row after Refetch. All store calls go through the one WCObject built in the
 * constructor. Each long operation opens the shared progress window through ShowProgressForm,
 * which disables this form, and re-enables the form and closes that window in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using DPA.CommonLibrary;
using BuyAndSale;
using System.Data.SqlClient;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v3;
using Newtonsoft.Json;
using ArgessAccWin;
using WebShopSync.Model;
using WebShopSync.DataAccess;

namespace WebShopSync
{
    /// <summary>
    /// Holds the loaded price list and the store client for the form's lifetime; the controls
    /// declared below are created and wired to their handlers in InitializeComponent.
    /// </summary>
    public class WooFormKalaPriceSync : frmBase
    {
        /// <summary>
        /// Read-only grid bound to bsKalaTorrevan; its checked rows are the input for every update
        /// and fetch handler, and each row's DataRow is cast to KalaModel.
        /// </summary>
        private Janus.Windows.GridEX.GridEX grdKalaTorrevan;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnLoadData;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Sits between lstTorrevanKala and the grid; the designer sets its DataSource to the
        /// KalaModel type so the columns exist before any data is loaded.
        /// </summary>
        private System.Windows.Forms.BindingSource bsKalaTorrevan;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Shows the chosen branch code; its Tag holds the branch id that btnLoadData_Click turns
        /// into a Guid, and btnBranch_Click sets both together.
        /// </summary>
        private System.Windows.Forms.TextBox txtBranchCode;
        private System.Windows.Forms.Label lblBranchName;
        private System.Windows.Forms.Button btnBranch;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        /// <summary>
        /// When checked, prices are divided by 10 on the way to the store and multiplied by 10 on
        /// the way back; unchecked gives a factor of 1.
        /// </summary>
        private System.Windows.Forms.CheckBox ChkTooman;
        private System.Windows.Forms.ToolStripButton btnBulkUpdate;
        private System.Windows.Forms.ToolStripButton btnGetPriceFromSite;
        private System.Windows.Forms.ToolStripButton btnSelectAll;
        private System.Windows.Forms.ToolStripButton btnUnselectAll;
        private System.Windows.Forms.ToolStripButton btnShowErrors;
        /// <summary>
        /// chkShowKala and chkHideZeroStock are passed as filters to
        /// WooKalaDAL.SelectAllWithPriceAndDiscount when the list is loaded.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowKala;
        private System.Windows.Forms.CheckBox chkHideZeroStock;

        public DataSet dsKala { get; set; }
        /// <summary>
        /// Handed to FormKalaList in btnSelectKala_Click; it is public and is not assigned within
        /// this class.
        /// </summary>
        public DataTable dtKala { get; set; }

        /// <summary>
        /// One progress window is reused across operations and created again when it is null or
        /// disposed, since closing a modeless form disposes it.
        /// </summary>
        private ProgressForm _progressForm = null;
        /// <summary>
        /// rest and wc are built once in CreateNewConnection; every product and variation call in
        /// this form goes through wc.
        /// </summary>
        private RestAPI rest = null;
        private WCObject wc = null;
        /// <summary>
        /// Rows shown in the grid; each load replaces it with a new list, so earlier statuses are
        /// dropped, and btnShowErrors_Click reads it.
        /// </summary>
        public List<KalaModel> lstTorrevanKala = new List<KalaModel>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls first and then the store client; if CreateNewConnection throws, the
        /// exception leaves the constructor and the form is not created.
        /// </summary>
        public WooFormKalaPriceSync()
        {
            InitializeComponent();
            CreateNewConnection();
        }

        /// <summary>
        /// Reads the base URL, account and password from CGlobalValue at construction, so later
        /// changes to those values do not reach this form instance.
        /// </summary>
        private void CreateNewConnection()
        {
            try
            {
                CGlobalValue.Log("🔄 ایجاد اتصال جدید به ووکامرس...");
                rest = new RestAPI(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password, true);
                wc = new WCObject(rest);
                CGlobalValue.Log("✅ اتصال به ووکامرس با موفقیت برقرار شد");
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در ایجاد اتصال: " + ex.Message);
                // Rethrows after logging so construction fails, instead of going on with wc still
                // null for the handlers that use it.
                throw;
            }
        }

        /// <summary>
        /// Shows or reuses the progress window, then disables this form so toolbar clicks cannot
        /// start a second operation while an async handler awaits; callers must re-enable the form,
        /// which each handler does in its finally block.
        /// </summary>
        private void ShowProgressForm(string message)
        {
            if (_progressForm == null || _progressForm.IsDisposed)
            {
                _progressForm = new ProgressForm(message);
                _progressForm.Owner = this;
                _progressForm.Show();
            }
            else
            {
                _progressForm.UpdateMessage(message);
                _progressForm.BringToFront();
            }
            this.Enabled = false;
            // DoEvents lets the new window paint before the caller's synchronous work starts.
            Application.DoEvents();
        }

        /// <summary>
        /// Loads prices synchronously on the UI thread; the DAL call blocks, and DoEvents pumps
        /// messages only between steps.
        /// </summary>
        private void btnLoadData_Click(object sender, EventArgs e)
        {
            ShowProgressForm("در حال بارگذاری داده‌ها...");
            
            try
            {
                CGlobalValue.Log("🔄 شروع بارگذاری داده‌های قیمت کالاها...");
                // Returns early when no branch was chosen; the finally block still re-enables the
                // form and closes the progress window opened above.
                if (txtBranchCode.Text == "")
                {
                    CGlobalValue.Log("⚠️ مرکز فروش انتخاب نشده است");
                    FMessageBox.Show("مرکز فروش را انتخاب نمایید.");
                    return;
                }

                // The box is read-only and btnBranch_Click sets Tag together with Text, so
                // non-empty Text means a branch id is present.
                Guid gBranchId = txtBranchCode.Tag.ToString().ToGuid();
                CGlobalValue.Log($"🏢 مرکز فروش انتخاب شده: {txtBranchCode.Text} - {gBranchId}");

                _progressForm.UpdateMessage("در حال دریافت اطلاعات از دیتابیس...");
                Application.DoEvents();

                // A fresh list discards statuses and errors left from earlier runs.
                lstTorrevanKala = new List<KalaModel>();
                // Passes the branch id, the year from BuyAndSale.CGolobalValue and both check
                // boxes; the Count of the result is logged and shown to the user.
                var priceData = WooKalaDAL.SelectAllWithPriceAndDiscount(gBranchId, BuyAndSale.CGolobalValue.year,chkShowKala.Checked, chkHideZeroStock.Checked);
                
                CGlobalValue.Log($"📊 تعداد کالاهای دریافت شده از دیتابیس: {priceData.Count}");

                _progressForm.UpdateMessage("در حال آماده‌سازی داده‌ها...");
                Application.DoEvents();

                // Copies each DAL row into a KalaModel: shkalaId is the id used for store calls,
                // pshkalaId the parent id when the item is a variation, shprice the price and
                // dprice the discount. Status 0 marks an untouched row, which FormattingRow paints
                // yellow.
                foreach (var item in priceData)
                {
                    KalaModel k = new KalaModel();
                    k.bGKalaID = item.GKalaID;
                    k.shkalaId = item.WebShopID;
                    k.pshkalaId = item.PWebShopID;
                    k.bKalaName = item.KalaName;
                    k.bKalaNo = item.KalaNo;
                    k.shprice = item.Price;
                    k.dprice = item.Discount;
                    k.Status = 0;
                    k.Error = "";
                    lstTorrevanKala.Add(k);
                }

                // The grid is bound to this list through bsKalaTorrevan, so edits to a KalaModel show
                // after Refetch, and removals through the binding source change this list.
                bsKalaTorrevan.DataSource = lstTorrevanKala;
                grdKalaTorrevan.Refetch();

                // Re-enabling and closing here, before the message box, keeps the progress window
                // off the result; finally repeats both steps without harm because it checks
                // IsDisposed.
                this.Enabled = true;
                _progressForm.Close();

                CGlobalValue.Log($"✅ بارگذاری {priceData.Count} کالا با موفقیت انجام شد");
                FMessageBox.Show($"تعداد {priceData.Count} کالا بارگذاری شد.", "اطلاع", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
                if (_progressForm != null && !_progressForm.IsDisposed)
                    _progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Sends each checked row's local price to the store, one awaited request at a time, and
        /// records the outcome on the row: Status 2 with a message on success, 1 on an empty or
        /// invalid response or an exception, and 0 with a reason when skipped.
        /// </summary>
        private async void btnAdd_Click(object sender, EventArgs e)
        {
            var selectedKalas = new List<KalaModel>();
            // Rows are collected before the progress window disables the form; they are the same
            // instances held in lstTorrevanKala, so status changes show in the grid and in
            // btnShowErrors_Click.
            foreach (GridEXRow row in grdKalaTorrevan.GetCheckedRows())
            {
                selectedKalas.Add((KalaModel)row.DataRow);
            }

            if (selectedKalas.Count == 0)
            {
                CGlobalValue.Log("⚠️ هیچ کالایی انتخاب نشده است");
                FMessageBox.Show("لطفاً حداقل یک کالا را انتخاب کنید.", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ShowProgressForm("در حال بروزرسانی قیمت‌ها...");

            try
            {
                CGlobalValue.Log("🔄 شروع بروزرسانی قیمت کالاها...");
                CGlobalValue.Log($"📋 تعداد کالاهای انتخاب شده: {selectedKalas.Count}");

                // Example: shprice 1,250,000 with the box checked sends 125,000; unchecked sends
                // 1,250,000. shprice is decimal, so the division keeps fractions, e.g. 1,250,005 /
                // 10 = 125,000.5.
                int RialZarib = ChkTooman.Checked ? 10 : 1;
                CGlobalValue.Log($"💰 ضریب تبدیل: {(ChkTooman.Checked ? "تومان (÷10)" : "ریال (÷1)")}");

                int successCount = 0;
                int errorCount = 0;
                int skipCount = 0;
                string errorMessages = "";

                int currentIndex = 0;
                foreach (var kala in selectedKalas)
                {
                    currentIndex++;
                    // The progress text shows the position and the item number; DoEvents repaints
                    // it between awaits.
                    _progressForm.UpdateMessage($"در حال بروزرسانی {currentIndex} از {selectedKalas.Count}: {kala.bKalaNo}");
                    Application.DoEvents();

                    try
                    {
                        // Rows without a positive price are skipped before any request, so a zero
                        // or negative price is never sent.
                        if (kala.shprice <= 0)
                        {
                            skipCount++;
                            CGlobalValue.Log($"⏭️ قیمت کالا {kala.bKalaNo} صفر یا منفی است، نادیده گرفته شد");
                            kala.Status = 0;
                            kala.Error = "قیمت صفر یا منفی";
                            continue;
                        }

                        // A non-positive store id means there is no store item to update.
                        if (kala.shkalaId <= 0)
                        {
                            skipCount++;
                            CGlobalValue.Log($"⏭️ کالا {kala.bKalaNo} در سایت وجود ندارد (shkalaId=0)");
                            kala.Status = 0;
                            kala.Error = "کالا در سایت وجود ندارد";
                            continue;
                        }

                        // newPrice is the value reported in the row's message and the log, even
                        // when a different sale price is sent.
                        decimal newPrice = kala.shprice / RialZarib;
                        CGlobalValue.Log($"🔄 بروزرسانی قیمت: {kala.bKalaNo} - قیمت جدید: {newPrice} (قیمت اصلی: {kala.shprice})");

                        // A positive parent id sends the row to the variations endpoint, with
                        // shkalaId as the variation id under that parent; otherwise shkalaId is
                        // updated as a simple product.
                        if (kala.pshkalaId > 0)
                        {
                            // Regular and sale price both start at the new price; when dprice is
                            // positive, sale_price is replaced by adprice divided by the same
                            // factor, e.g. adprice 1,000,000 with the box checked gives 100,000.
                            var variation = new Variation
                            {
                                regular_price = newPrice,
                                sale_price = newPrice
                            };
                            if (kala.dprice > 0)
                            {
                                variation.sale_price = kala.adprice / RialZarib;
                            }
                            // The casts run only after the shkalaId check above, and pshkalaId is
                            // positive in this branch.
                            ulong parentId = (ulong)kala.pshkalaId;
                            ulong variationId = (ulong)kala.shkalaId;
                            var result = await wc.Product.Variations.Update(variationId, variation, parentId);
                            // A response with a positive id counts as success; null or id 0 counts
                            // as an error even though nothing was thrown.
                            if (result != null && result.id > 0)
                            {
                                kala.Status = 2;
                                kala.Error = $"قیمت با موفقیت به {newPrice} بروزرسانی شد";
                                successCount++;
                                CGlobalValue.Log($"✅ قیمت Variation {kala.bKalaNo} بروزرسانی شد: {newPrice}");
                            }
                            else
                            {
                                kala.Status = 1;
                                kala.Error = "پاسخ نامعتبر از سرور";
                                errorCount++;
                                CGlobalValue.Log($"❌ خطا در بروزرسانی قیمت Variation {kala.bKalaNo}: پاسخ نامعتبر");
                            }
                        }
                        else
                        {
                            // Same pricing rule as the variation branch, sent to the product
                            // endpoint with shkalaId as the product id.
                            var product = new Product
                            {
                                regular_price = newPrice,
                                sale_price = newPrice
                            };
                            if (kala.dprice > 0)
                            {
                                product.sale_price = kala.adprice / RialZarib;
                            }
                            ulong id = (ulong)kala.shkalaId;
                            var result = await wc.Product.Update(id, product);
                            if (result != null && result.id > 0)
                            {
                                kala.Status = 2;
                                kala.Error = $"قیمت با موفقیت به {newPrice} بروزرسانی شد";
                                successCount++;
                                CGlobalValue.Log($"✅ قیمت محصول {kala.bKalaNo} بروزرسانی شد: {newPrice}");
                            }
                            else
                            {
                                kala.Status = 1;
                                kala.Error = "پاسخ نامعتبر از سرور";
                                errorCount++;
                                CGlobalValue.Log($"❌ خطا در بروزرسانی قیمت محصول {kala.bKalaNo}: پاسخ نامعتبر");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one item is recorded on that row and in errorMessages, and
                        // the loop goes on to the next item.
                        kala.Status = 1;
                        kala.Error = "خطا: " + ex.Message;
                        errorCount++;
                        errorMessages += $"کالا {kala.bKalaNo}: {ex.Message}\n";
                        CGlobalValue.Log($"❌ خطا در بروزرسانی قیمت {kala.bKalaNo}: {ex.Message}");
                        CGlobalValue.Log($"📚 StackTrace: {ex.StackTrace}");
                    }
                }

                // The summary always reports successes and adds the skip and error lines only when
                // their counts are above zero; the error details hold one line per failed item.
                string message = $"✅ {successCount} کالا با موفقیت بروزرسانی شد.";
                if (skipCount > 0)
                {
                    message += $"\n⏭️ {skipCount} کالا نادیده گرفته شد.";
                }
                if (errorCount > 0)
                {
                    message += $"\n\n❌ {errorCount} خطا رخ داد:\n{errorMessages}";
                }

                CGlobalValue.Log($"📊 نتیجه نهایی: موفق={successCount}, خطا={errorCount}, نادیده={skipCount}");
                CGlobalValue.Log("✅ عملیات بروزرسانی قیمت به پایان رسید");

                // Refetch makes the grid re-read the changed Status values so FormattingRow can
                // recolour the rows.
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
                if (_progressForm != null && !_progressForm.IsDisposed)
                    _progressForm.Close();
                this.Focus();
            }
        }
       

        /// <summary>
        /// Applies a percentage the user enters to each checked row's local price, stores the
        /// rounded result back on the row, and sends only the new regular price to the store.
        /// </summary>
        private async void btnBulkUpdate_Click(object sender, EventArgs e)
        {
            var selectedKalas = new List<KalaModel>();
            foreach (GridEXRow row in grdKalaTorrevan.GetCheckedRows())
            {
                selectedKalas.Add((KalaModel)row.DataRow);
            }

            if (selectedKalas.Count == 0)
            {
                CGlobalValue.Log("⚠️ هیچ کالایی برای بروزرسانی دسته‌جمعی انتخاب نشده");
                FMessageBox.Show("لطفاً حداقل یک کالا را انتخاب کنید.", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The confirmation comes before the percentage prompt, so cancelling at either step
            // leaves every row untouched.
            DialogResult confirm = FMessageBox.Show(
                $"آیا از بروزرسانی قیمت {selectedKalas.Count} کالا اطمینان دارید؟",
                "تایید عملیات",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (confirm != DialogResult.Yes)
            {
                CGlobalValue.Log("⏹️ عملیات بروزرسانی دسته‌جمعی توسط کاربر لغو شد");
                return;
            }

            string input = ShowInputDialog("لطفاً درصد افزایش/کاهش قیمت را وارد کنید:\n(مثال: 10 برای افزایش 10%، -5 برای کاهش 5%)", "0");

            // ShowInputDialog returns an empty string on cancel or on its own error, so both end
            // the operation here.
            if (string.IsNullOrEmpty(input))
            {
                CGlobalValue.Log("⏹️ کاربر مقدار جدیدی وارد نکرد");
                return;
            }

            // decimal.TryParse without a format provider uses the current culture, so the accepted
            // decimal separator follows the machine's settings.
            if (!decimal.TryParse(input, out decimal percent))
            {
                CGlobalValue.Log("⚠️ مقدار وارد شده معتبر نیست: " + input);
                FMessageBox.Show("لطفاً یک عدد معتبر وارد کنید.", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ShowProgressForm("در حال بروزرسانی دسته‌جمعی قیمت...");

            try
            {
                CGlobalValue.Log($"📊 درصد تغییر: {percent}%");

                int RialZarib = ChkTooman.Checked ? 10 : 1;
                int successCount = 0;
                int errorCount = 0;
                int skipCount = 0;
                string errorMessages = "";

                int currentIndex = 0;
                foreach (var kala in selectedKalas)
                {
                    currentIndex++;
                    _progressForm.UpdateMessage($"در حال بروزرسانی {currentIndex} از {selectedKalas.Count}: {kala.bKalaNo}");
                    Application.DoEvents();

                    try
                    {
                        // Skipped rows keep their earlier Status and Error, while btnAdd_Click
                        // sets both for skipped rows.
                        if (kala.shprice <= 0 || kala.shkalaId <= 0)
                        {
                            skipCount++;
                            continue;
                        }

                        // Example: shprice 125,000 with percent 10 gives 137,500, and with -5
                        // gives 118,750. Math.Round rounds halves to even, so 100,000.5 becomes
                        // 100,000.
                        decimal newPrice = kala.shprice * (1 + (percent / 100));
                        // shprice is overwritten before the request, so the row keeps the new
                        // value even when the request then throws.
                        kala.shprice = Math.Round(newPrice, 0);

                        // Uses the same factor as btnAdd_Click: 137,500 with the box checked is
                        // sent as 13,750.
                        decimal sitePrice = kala.shprice / RialZarib;
                        CGlobalValue.Log($"🔄 بروزرسانی قیمت {kala.bKalaNo}: {kala.shprice} -> {sitePrice}");

                        // Neither call's return value is inspected; a call that finishes without
                        // throwing counts as a success.
                        if (kala.pshkalaId > 0)
                        {
                            // Only regular_price is set on the object sent; sale_price is left
                            // out.
                            var variation = new Variation { regular_price = sitePrice };
                            await wc.Product.Variations.Update((ulong)kala.shkalaId, variation, (ulong)kala.pshkalaId);
                            kala.Status = 2;
                            kala.Error = $"قیمت با موفقیت به {sitePrice} بروزرسانی شد";
                            successCount++;
                        }
                        else
                        {
                            var product = new Product { regular_price = sitePrice };
                            await wc.Product.Update((ulong)kala.shkalaId, product);
                            kala.Status = 2;
                            kala.Error = $"قیمت با موفقیت به {sitePrice} بروزرسانی شد";
                            successCount++;
                        }
                    }
                    catch (Exception ex)
                    {
                        kala.Status = 1;
                        kala.Error = "خطا: " + ex.Message;
                        errorCount++;
                        errorMessages += $"کالا {kala.bKalaNo}: {ex.Message}\n";
                        CGlobalValue.Log($"❌ خطا در بروزرسانی {kala.bKalaNo}: {ex.Message}");
                    }
                }

                // Refetch shows the new prices and statuses together.
                grdKalaTorrevan.Refetch();

                string message = $"✅ {successCount} کالا با موفقیت بروزرسانی شد.";
                if (skipCount > 0)
                {
                    message += $"\n⏭️ {skipCount} کالا نادیده گرفته شد.";
                }
                if (errorCount > 0)
                {
                    message += $"\n\n❌ {errorCount} خطا رخ داد:\n{errorMessages}";
                }

                CGlobalValue.Log($"📊 نتیجه بروزرسانی دسته‌جمعی: موفق={successCount}, خطا={errorCount}, نادیده={skipCount}");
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
                if (_progressForm != null && !_progressForm.IsDisposed)
                    _progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Reads the current regular price of each checked row from the store, multiplies it by the
        /// currency factor and writes it into shprice, so a later send or percentage change starts
        /// from the store's price.
        /// </summary>
        private async void btnGetPriceFromSite_Click(object sender, EventArgs e)
        {
            var selectedKalas = new List<KalaModel>();
            foreach (GridEXRow row in grdKalaTorrevan.GetCheckedRows())
            {
                selectedKalas.Add((KalaModel)row.DataRow);
            }

            if (selectedKalas.Count == 0)
            {
                CGlobalValue.Log("⚠️ هیچ کالایی برای دریافت قیمت انتخاب نشده");
                FMessageBox.Show("لطفاً حداقل یک کالا را انتخاب کنید.", "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ShowProgressForm("در حال دریافت قیمت از سایت...");

            try
            {
                CGlobalValue.Log($"📋 تعداد کالاهای انتخاب شده: {selectedKalas.Count}");

                int RialZarib = ChkTooman.Checked ? 10 : 1;
                int successCount = 0;
                int errorCount = 0;

                int currentIndex = 0;
                foreach (var kala in selectedKalas)
                {
                    currentIndex++;
                    _progressForm.UpdateMessage($"در حال دریافت قیمت {currentIndex} از {selectedKalas.Count}: {kala.bKalaNo}");
                    Application.DoEvents();

                    try
                    {
                        // A missing store id is counted as an error, but Status is set to 0
                        // (yellow) rather than 1, so btnShowErrors_Click does not list these rows.
                        if (kala.shkalaId <= 0)
                        {
                            kala.Status = 0;
                            kala.Error = "کالا در سایت وجود ندارد";
                            errorCount++;
                            CGlobalValue.Log($"⏭️ کالا {kala.bKalaNo} در سایت وجود ندارد");
                            continue;
                        }

                        if (kala.pshkalaId > 0)
                        {
                            CGlobalValue.Log($"📥 دریافت قیمت Variation: ID={kala.shkalaId}, ParentID={kala.pshkalaId}");
                            var variation = await wc.Product.Variations.Get((ulong)kala.shkalaId, (ulong)kala.pshkalaId);
                            // When the store returns no regular price the row is left unchanged
                            // and counted as neither success nor error, so the two totals can add
                            // up to less than the number selected.
                            if (variation != null && variation.regular_price != null)
                            {
                                // Example: 12,500 on the store with the box checked becomes
                                // 125,000 locally; regular_price is nullable, so .Value is read
                                // only after the null check.
                                decimal price = variation.regular_price.Value * RialZarib;
                                kala.shprice = price;
                                kala.Status = 2;
                                kala.Error = $"قیمت فعلی: {price} (سایت: {variation.regular_price})";
                                successCount++;
                                CGlobalValue.Log($"✅ قیمت Variation {kala.bKalaNo}: {price} (سایت: {variation.regular_price})");
                            }
                        }
                        else
                        {
                            CGlobalValue.Log($"📥 دریافت قیمت محصول: ID={kala.shkalaId}");
                            var product = await wc.Product.Get((ulong)kala.shkalaId);
                            if (product != null && product.regular_price != null)
                            {
                                decimal price = product.regular_price.Value * RialZarib;
                                kala.shprice = price;
                                kala.Status = 2;
                                kala.Error = $"قیمت فعلی: {price} (سایت: {product.regular_price})";
                                successCount++;
                                CGlobalValue.Log($"✅ قیمت محصول {kala.bKalaNo}: {price} (سایت: {product.regular_price})");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        kala.Status = 1;
                        kala.Error = "خطا: " + ex.Message;
                        errorCount++;
                        CGlobalValue.Log($"❌ خطا در دریافت قیمت {kala.bKalaNo}: {ex.Message}");
                    }
                }

                grdKalaTorrevan.Refetch();
                CGlobalValue.Log($"📊 نتیجه دریافت قیمت: موفق={successCount}, خطا={errorCount}");
                // The result message always shows both counts, and the icon becomes a warning when
                // any error was counted.
                FMessageBox.Show($"✅ قیمت {successCount} کالا دریافت شد.\n❌ {errorCount} خطا.", "نتیجه", MessageBoxButtons.OK, 
                    errorCount > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطای کلی در btnGetPriceFromSite_Click: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
                FMessageBox.Show("خطا: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Enabled = true;
                if (_progressForm != null && !_progressForm.IsDisposed)
                    _progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Opens FormKalaList over dtKala; the dialog's result is only logged, and nothing is
        /// copied back into this form.
        /// </summary>
        private void btnSelectKala_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 باز کردن فرم انتخاب کالا...");
                FormKalaList dlg = new FormKalaList(dtKala);
                if (dlg.ShowDialog() == DialogResult.OK)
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
        /// Removes the grid's current row from the bound list and refreshes the grid.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Current is null when the list is empty, which the check below covers.
                KalaModel k = (KalaModel)bsKalaTorrevan.Current;
                if (k != null)
                {
                    CGlobalValue.Log($"🗑️ حذف کالا از لیست: {k.bKalaNo} - {k.bKalaName}");
                    // Removing through the binding source also removes the item from lstTorrevanKala,
                    // so later error listings no longer include it.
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

        private void btnExit_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("🚪 خروج از فرم بروزرسانی قیمت");
            this.Close();
        }

        /// <summary>
        /// Opens FormBranchesMain and, on OK, copies the code, id and name of its current branch
        /// into the text box, the box's Tag and the label.
        /// </summary>
        private void btnBranch_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 کلیک بر روی دکمه انتخاب مرکز فروش");
                FormBranchesMain frm = new FormBranchesMain(true, false);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    txtBranchCode.Text = frm.m_CurrentBranches.BranchCode;
                    // btnLoadData_Click reads this Tag back through ToString before turning it
                    // into a Guid.
                    txtBranchCode.Tag = frm.m_CurrentBranches.GBranchId;
                    lblBranchName.Text = frm.m_CurrentBranches.BranchName;
                    CGlobalValue.Log($"🏢 مرکز فروش انتخاب شد: {txtBranchCode.Text} - {lblBranchName.Text}");
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnBranch_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs WebShopDAL.AddFieldToKala before the grid settings; a failure in either step is
        /// only logged, so the form still opens.
        /// </summary>
        private void WooFormKalaSync_Load(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 بارگذاری فرم WooFormKalaPriceSync...");
                WebShopDAL.AddFieldToKala();
                CGlobalValue.Log("✅ فیلدهای جدول کالا بررسی شد");

                AHelper.FarsiBuilts(grdKalaTorrevan);
                CGlobalValue.Log("✅ تنظیمات گرید اعمال شد");
                CGlobalValue.Log("✅ فرم با موفقیت بارگذاری شد");
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در WooFormKalaSync_Load: " + ex.Message);
                CGlobalValue.Log("📚 StackTrace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Colours each row from its Status: 1 red, 2 green, 0 yellow, and any other value white.
        /// New style objects are built on every call, and any exception is only logged.
        /// </summary>
        private void grdKalaTorrevan_FormattingRow(object sender, RowLoadEventArgs e)
        {
            try
            {
                GridEXFormatStyle sGreenBackColor = new GridEXFormatStyle();
                sGreenBackColor.BackColor = Color.LightGreen;
                GridEXFormatStyle sWhiteBackColor = new GridEXFormatStyle();
                sWhiteBackColor.BackColor = Color.White;
                GridEXFormatStyle sRedBackColor = new GridEXFormatStyle();
                sRedBackColor.BackColor = Color.IndianRed;
                GridEXFormatStyle sYellowBackColor = new GridEXFormatStyle();
                sYellowBackColor.BackColor = Color.LightYellow;
                // The cast depends on the grid being bound to KalaModel items through
                // bsKalaTorrevan.
                KalaModel k = (KalaModel)(e.Row.DataRow);
                if (k.Status == 1)
                {
                    e.Row.RowStyle = sRedBackColor;
                }
                else if (k.Status == 2)
                {
                    e.Row.RowStyle = sGreenBackColor;
                }
                else if (k.Status == 0)
                {
                    e.Row.RowStyle = sYellowBackColor;
                }
                else
                {
                    e.Row.RowStyle = sWhiteBackColor;
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در grdKalaTorrevan_FormattingRow: " + ex.Message);
            }
        }

        /// <summary>
        /// The designer hides this button (Visible is false). It sends a fixed regular price of
        /// 1000 to variation 2267 under parent 2249 and reports whether the response has a positive
        /// id.
        /// </summary>
        private async void toolStripButton1_Click(object sender, EventArgs e)
        {
            var basePrice = 1000;
            ShowProgressForm("در حال اجرای تست...");
            try
            {
                CGlobalValue.Log("🔄 اجرای عملیات تست...");
                var data = new Variation
                {
                    regular_price = basePrice

                };
                CGlobalValue.Log("📤 ارسال درخواست بروزرسانی Variation ID=2267, ParentID=2249");
                var res = await wc.Product.Variations.Update(2267, data, 2249);
                if (res != null && res.id > 0)
                {
                    CGlobalValue.Log($"✅ بروزرسانی تست با موفقیت انجام شد: ID={res.id}");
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
                if (_progressForm != null && !_progressForm.IsDisposed)
                    _progressForm.Close();
                this.Focus();
            }
        }

        /// <summary>
        /// Only logs the new unit; each operation reads ChkTooman.Checked when it starts, so a
        /// change takes effect from the next operation.
        /// </summary>
        private void ChkTooman_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log($"🔄 تغییر واحد پول: {(ChkTooman.Checked ? "تومان" : "ریال")}");
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در ChkTooman_CheckedChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Checks every row GetRows returns and then calls Refetch; the logged count comes from
        /// GetCheckedRows, so it shows what the grid now reports as checked.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 انتخاب همه کالاها");
                if (grdKalaTorrevan.RowCount > 0)
                {
                    foreach (GridEXRow row in grdKalaTorrevan.GetRows())
                    {
                        if (row != null)
                            row.IsChecked = true;
                    }
                    grdKalaTorrevan.Refetch();
                    var count = grdKalaTorrevan.GetCheckedRows().Length;
                    CGlobalValue.Log($"✅ {count} کالا انتخاب شد");
                }
                else
                {
                    CGlobalValue.Log("ℹ️ گرید خالی است، کاری انجام نشد");
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnSelectAll_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Mirror of btnSelectAll_Click that clears the check on each row returned by GetRows.
        /// </summary>
        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 لغو انتخاب همه کالاها");
                if (grdKalaTorrevan.RowCount > 0)
                {
                    foreach (GridEXRow row in grdKalaTorrevan.GetRows())
                    {
                        if (row != null)
                            row.IsChecked = false;
                    }
                    grdKalaTorrevan.Refetch();
                    CGlobalValue.Log("✅ انتخاب همه کالاها لغو شد");
                }
                else
                {
                    CGlobalValue.Log("ℹ️ گرید خالی است، کاری انجام نشد");
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnUnselectAll_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Lists rows with Status 1 in a message box, one line each with the item number, name and
        /// Error text.
        /// </summary>
        private void btnShowErrors_Click(object sender, EventArgs e)
        {
            try
            {
                CGlobalValue.Log("🔄 نمایش کالاهای خطادار...");
                // Reads from lstTorrevanKala, the list from the last load, rather than the grid, so
                // only rows still in that list with Status 1 are shown.
                var errorKalas = lstTorrevanKala.Where(k => k.Status == 1).ToList();

                // With no such rows the user gets an information message, and nothing else
                // happens.
                if (errorKalas.Count == 0)
                {
                    CGlobalValue.Log("ℹ️ هیچ کالای خطاداری وجود ندارد");
                    FMessageBox.Show("هیچ کالای خطاداری وجود ندارد.", "اطلاع", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                CGlobalValue.Log($"📋 تعداد کالاهای خطادار: {errorKalas.Count}");
                string message = $"تعداد {errorKalas.Count} کالای خطادار:\n\n";
                // string.Join puts one item on each line with no trailing newline.
                message += string.Join("\n", errorKalas.Select(k => $"• {k.bKalaNo} - {k.bKalaName}: {k.Error}"));

                FMessageBox.Show(message, "کالاهای خطادار", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در btnShowErrors_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// نمایش Dialog برای دریافت ورودی از کاربر
        /// </summary>
        private string ShowInputDialog(string prompt, string defaultValue = "")
        {
            // Builds a fixed-size modal dialog in code; the using declarations dispose the font
            // and the form when the method returns, and disposing the form also disposes the
            // label, text box and buttons added to it.
            try
            {
                using Font font = new Font("Tahoma", 10F);
                using Form inputForm = new Form();
                inputForm.Width = 450;
                inputForm.Height = 180;
                inputForm.Text = "ورود مقدار";
                inputForm.StartPosition = FormStartPosition.CenterParent;
                inputForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                inputForm.MaximizeBox = false;
                inputForm.MinimizeBox = false;

                Label label = new Label();
                label.Left = 20;
                label.Top = 20;
                label.Width = 400;
                label.Text = prompt;
                label.Font = font;

                TextBox textBox = new TextBox();
                textBox.Left = 20;
                textBox.Top = 70;
                textBox.Width = 400;
                textBox.Text = defaultValue;
                textBox.Font = font;
                // SelectAll makes typing replace the default value, such as the "0" that
                // btnBulkUpdate_Click passes.
                textBox.SelectAll();

                Button buttonOk = new Button();
                buttonOk.Left = 300;
                buttonOk.Top = 110;
                buttonOk.Width = 120;
                buttonOk.Text = "تأیید";
                buttonOk.Font = font;
                // Setting DialogResult on a button closes the modal dialog with that result when
                // it is clicked, so no click handlers are needed.
                buttonOk.DialogResult = DialogResult.OK;

                Button buttonCancel = new Button();
                buttonCancel.Left = 170;
                buttonCancel.Top = 110;
                buttonCancel.Width = 120;
                buttonCancel.Text = "انصراف";
                buttonCancel.Font = font;
                buttonCancel.DialogResult = DialogResult.Cancel;

                inputForm.Controls.Add(label);
                inputForm.Controls.Add(textBox);
                inputForm.Controls.Add(buttonOk);
                inputForm.Controls.Add(buttonCancel);

                // AcceptButton and CancelButton map Enter to OK and Esc to Cancel.
                inputForm.AcceptButton = buttonOk;
                inputForm.CancelButton = buttonCancel;

                // Only OK returns text, trimmed; OK with blank text also returns an empty string,
                // which the caller treats like cancel.
                if (inputForm.ShowDialog() == DialogResult.OK)
                {
                    CGlobalValue.Log($"📝 مقدار وارد شده: {textBox.Text.Trim()}");
                    return textBox.Text.Trim();
                }

                CGlobalValue.Log("⏹️ کاربر مقدار را وارد نکرد");
                return string.Empty;
            }
            catch (Exception ex)
            {
                CGlobalValue.Log("❌ خطا در ShowInputDialog: " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns bsKalaTorrevan, then lets the base class
        /// dispose the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the read-only grid fills groupBox1, is bound to bsKalaTorrevan,
        /// filters with Contains and raises FormattingRow; groupBox3 holds the branch picker and
        /// the three check boxes; every toolbar button's Click is wired here, and toolStripButton1
        /// is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout grdKalaTorrevan_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WooFormKalaPriceSync));
            this.grdKalaTorrevan = new Janus.Windows.GridEX.GridEX();
            this.bsKalaTorrevan = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLoadData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.btnBulkUpdate = new System.Windows.Forms.ToolStripButton();
            this.btnGetPriceFromSite = new System.Windows.Forms.ToolStripButton();
            this.btnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.btnUnselectAll = new System.Windows.Forms.ToolStripButton();
            this.btnShowErrors = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkShowKala = new System.Windows.Forms.CheckBox();
            this.chkHideZeroStock = new System.Windows.Forms.CheckBox();
            this.ChkTooman = new System.Windows.Forms.CheckBox();
            this.txtBranchCode = new System.Windows.Forms.TextBox();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.btnBranch = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdKalaTorrevan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsKalaTorrevan)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdKalaTorrevan
            // 
            this.grdKalaTorrevan.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.grdKalaTorrevan.DataSource = this.bsKalaTorrevan;
            this.grdKalaTorrevan.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            grdKalaTorrevan_DesignTimeLayout.LayoutString = resources.GetString("grdKalaTorrevan_DesignTimeLayout.LayoutString");
            this.grdKalaTorrevan.DesignTimeLayout = grdKalaTorrevan_DesignTimeLayout;
            this.grdKalaTorrevan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdKalaTorrevan.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdKalaTorrevan.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.grdKalaTorrevan.Font = new System.Drawing.Font("Tahoma", 9F);
            this.grdKalaTorrevan.GroupByBoxVisible = false;
            this.grdKalaTorrevan.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grdKalaTorrevan.Location = new System.Drawing.Point(3, 19);
            this.grdKalaTorrevan.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdKalaTorrevan.Name = "grdKalaTorrevan";
            this.grdKalaTorrevan.RecordNavigator = true;
            this.grdKalaTorrevan.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdKalaTorrevan.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdKalaTorrevan.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.RowPosition;
            this.grdKalaTorrevan.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdKalaTorrevan.Size = new System.Drawing.Size(1070, 424);
            this.grdKalaTorrevan.TabIndex = 24;
            this.grdKalaTorrevan.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.grdKalaTorrevan.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdKalaTorrevan.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.grdKalaTorrevan.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.grdKalaTorrevan.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaTorrevan.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaTorrevan.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaTorrevan.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grdKalaTorrevan_FormattingRow);
            // 
            // bsKalaTorrevan
            // 
            this.bsKalaTorrevan.DataSource = typeof(KalaModel);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.btnAdd,
            this.btnBulkUpdate,
            this.btnGetPriceFromSite,
            this.btnSelectAll,
            this.btnUnselectAll,
            this.btnShowErrors,
            this.toolStripSeparator1,
            this.btnLoadData,
            this.toolStripSeparator8,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1076, 39);
            this.toolStrip1.TabIndex = 357;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::WebShopSync.Properties.Resources.Right;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(191, 36);
            this.toolStripButton1.Text = "ارسال قیمت های جدید به سایت";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::WebShopSync.Properties.Resources.Right;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(191, 36);
            this.btnAdd.Text = "ارسال قیمت های جدید به سایت";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnBulkUpdate
            // 
            this.btnBulkUpdate.Image = global::WebShopSync.Properties.Resources.Macros;
            this.btnBulkUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBulkUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBulkUpdate.Name = "btnBulkUpdate";
            this.btnBulkUpdate.Size = new System.Drawing.Size(150, 36);
            this.btnBulkUpdate.Text = "بروزرسانی گروهی قیمت";
            this.btnBulkUpdate.Click += new System.EventHandler(this.btnBulkUpdate_Click);
            // 
            // btnGetPriceFromSite
            // 
            this.btnGetPriceFromSite.Image = global::WebShopSync.Properties.Resources.Left;
            this.btnGetPriceFromSite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnGetPriceFromSite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGetPriceFromSite.Name = "btnGetPriceFromSite";
            this.btnGetPriceFromSite.Size = new System.Drawing.Size(150, 36);
            this.btnGetPriceFromSite.Text = "دریافت قیمت از سایت";
            this.btnGetPriceFromSite.Click += new System.EventHandler(this.btnGetPriceFromSite_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Image = global::WebShopSync.Properties.Resources.apply_f2;
            this.btnSelectAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(100, 36);
            this.btnSelectAll.Text = "انتخاب همه";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.Image = global::WebShopSync.Properties.Resources.Cancel;
            this.btnUnselectAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUnselectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(110, 36);
            this.btnUnselectAll.Text = "لغو انتخاب همه";
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            // 
            // btnShowErrors
            // 
            this.btnShowErrors.Image = global::WebShopSync.Properties.Resources.Asterisk;
            this.btnShowErrors.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnShowErrors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowErrors.Name = "btnShowErrors";
            this.btnShowErrors.Size = new System.Drawing.Size(100, 36);
            this.btnShowErrors.Text = "نمایش خطاها";
            this.btnShowErrors.Click += new System.EventHandler(this.btnShowErrors_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // btnLoadData
            // 
            this.btnLoadData.Image = global::WebShopSync.Properties.Resources.magnifying_glass1;
            this.btnLoadData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(113, 36);
            this.btnLoadData.Text = "نمایش اطلاعات";
            this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 39);
            // 
            // btnExit
            // 
            this.btnExit.Image = global::WebShopSync.Properties.Resources.restore_f2;
            this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(67, 36);
            this.btnExit.Text = "خروج";
            this.btnExit.ToolTipText = "Esc";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grdKalaTorrevan);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 107);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1076, 446);
            this.groupBox1.TabIndex = 361;
            this.groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkHideZeroStock);
            this.groupBox3.Controls.Add(this.chkShowKala);
            this.groupBox3.Controls.Add(this.ChkTooman);
            this.groupBox3.Controls.Add(this.txtBranchCode);
            this.groupBox3.Controls.Add(this.lblBranchName);
            this.groupBox3.Controls.Add(this.btnBranch);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 39);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1076, 68);
            this.groupBox3.TabIndex = 363;
            this.groupBox3.TabStop = false;
            // 
            // chkShowKala
            // 
            this.chkShowKala.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowKala.AutoSize = true;
            this.chkShowKala.ForeColor = System.Drawing.Color.Red;
            this.chkShowKala.Location = new System.Drawing.Point(234, 30);
            this.chkShowKala.Name = "chkShowKala";
            this.chkShowKala.Size = new System.Drawing.Size(126, 20);
            this.chkShowKala.TabIndex = 19;
            this.chkShowKala.Text = "نمایش همه کالاها";
            this.chkShowKala.UseVisualStyleBackColor = true;
            // 
            // chkHideZeroStock
            // 
            this.chkHideZeroStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkHideZeroStock.AutoSize = true;
            this.chkHideZeroStock.ForeColor = System.Drawing.Color.Red;
            this.chkHideZeroStock.Location = new System.Drawing.Point(12, 30);
            this.chkHideZeroStock.Name = "chkHideZeroStock";
            this.chkHideZeroStock.Size = new System.Drawing.Size(202, 20);
            this.chkHideZeroStock.TabIndex = 20;
            this.chkHideZeroStock.Text = "عدم نمایش کالاهای بدون موجودی";
            this.chkHideZeroStock.UseVisualStyleBackColor = true;
            // 
            // ChkTooman
            // 
            this.ChkTooman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkTooman.AutoSize = true;
            this.ChkTooman.ForeColor = System.Drawing.Color.Red;
            this.ChkTooman.Location = new System.Drawing.Point(379, 30);
            this.ChkTooman.Name = "ChkTooman";
            this.ChkTooman.Size = new System.Drawing.Size(230, 20);
            this.ChkTooman.TabIndex = 18;
            this.ChkTooman.Text = "قیمت های سایت به تومان می باشد.";
            this.ChkTooman.UseVisualStyleBackColor = true;
            this.ChkTooman.CheckedChanged += new System.EventHandler(this.ChkTooman_CheckedChanged);
            // 
            // txtBranchCode
            // 
            this.txtBranchCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBranchCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtBranchCode.Location = new System.Drawing.Point(936, 28);
            this.txtBranchCode.Name = "txtBranchCode";
            this.txtBranchCode.ReadOnly = true;
            this.txtBranchCode.Size = new System.Drawing.Size(57, 23);
            this.txtBranchCode.TabIndex = 14;
            // 
            // lblBranchName
            // 
            this.lblBranchName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBranchName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBranchName.Location = new System.Drawing.Point(643, 30);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(253, 20);
            this.lblBranchName.TabIndex = 16;
            // 
            // btnBranch
            // 
            this.btnBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBranch.Location = new System.Drawing.Point(902, 27);
            this.btnBranch.Name = "btnBranch";
            this.btnBranch.Size = new System.Drawing.Size(28, 24);
            this.btnBranch.TabIndex = 15;
            this.btnBranch.TabStop = false;
            this.btnBranch.Text = "...";
            this.btnBranch.UseVisualStyleBackColor = true;
            this.btnBranch.Click += new System.EventHandler(this.btnBranch_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(999, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 16);
            this.label9.TabIndex = 17;
            this.label9.Text = "مركز فروش";
            // 
            // WooFormKalaPriceSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1076, 553);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WooFormKalaPriceSync";
            this.Text = "هماهنگ سازی اطلاعات کالاها";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.WooFormKalaSync_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdKalaTorrevan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsKalaTorrevan)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
