/*
 * Lets the user review web shop orders that are not yet recorded locally, mark the unchecked ones
 * as old, and set the stock of every web shop product to zero. Loading pulls recorded ids from
 * WebShopDAL and all orders from OrderFactory, then shows the unmatched ones in grdOrders as
 * TorrevanSaleRequestModel items; saving reads those same items back from the grid rows and then
 * reloads. The zero-stock run is asynchronous: it fetches stock records through
 * StockAvailableFactory, updates them product by product, and reports counts through
 * SetZeroStockProgress. While it runs, _isZeroStockRunning and the disabled buttons keep other
 * actions and form closing out.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bukimedia.PrestaSharp.Factories;
using DPA.CommonLibrary;

namespace WebShopSync
{
    public partial class FormOrderSync : frmBase
    {
        OrderFactory OrderFactory;
        StockAvailableFactory StockAvailableFactory;
        /// <summary>
        /// True only from the confirmed start of btnZeroAllStock_Click until its finally block;
        /// OnFormClosing refuses to close while it is set.
        /// </summary>
        private bool _isZeroStockRunning = false;
        public FormOrderSync()
        {
            InitializeComponent();
            // Base URL, account and password are read from CGlobalValue once, here, when the form
            // is built.
            OrderFactory = new OrderFactory(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password);
            StockAvailableFactory = new StockAvailableFactory(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password);
        }

        private void btnLoadData_Click(object sender, EventArgs e)
        {
            // A nested loop compares each web shop order with every recorded id, so 500 orders
            // against 2000 ids cost up to a million comparisons.
            bool isRecorded = false;

            List<long> ordersId = WebShopDAL.GetOrdersIds();
            List<TorrevanSaleRequestModel> lstOrders = new List<TorrevanSaleRequestModel>();

            var webShopOrdersList = OrderFactory.GetAll();
            foreach (var item in webShopOrdersList)
            {
                // Reset for each order; otherwise one match would hide every later order as well.
                isRecorded = false;
                foreach (var orderId in ordersId)
                {
                    if (item.id == orderId)
                    {
                        isRecorded = true;
                        break;
                    }
                }

                if (isRecorded == false)
                {
                    TorrevanSaleRequestModel orderItem = new TorrevanSaleRequestModel();
                    orderItem.OrderId = (int)item.id;
                    orderItem.orderDate = item.date_add;
                    orderItem.delivery_date = item.delivery_date;
                    orderItem.Payment = item.payment;
                    orderItem.total_paid = item.total_paid;

                    lstOrders.Add(orderItem);
                }
            }

            // Binds the list directly, replacing the design-time bsOrders source; btnSaveAsOld
            // casts each row's DataRow back to TorrevanSaleRequestModel and relies on this list
            // type.
            grdOrders.DataSource = lstOrders;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        private void btnSaveAsOld_Click(object sender, EventArgs e)
        {
            // Moving focus from the grid to button1 before reading rows lets the grid finish any
            // pending cell or check change first.
            button1.Select();
            foreach (Janus.Windows.GridEX.GridEXRow dr in grdOrders.GetRows())
            {
                // Only unchecked rows are saved as old; with three rows of which one is checked,
                // UpdateOrderAsOld is called twice.
                if (dr.CheckState == Janus.Windows.GridEX.RowCheckState.Unchecked)
                {
                    TorrevanSaleRequestModel item = (TorrevanSaleRequestModel)dr.DataRow;
                    item.GBranchID = Guid.Empty;

                    WebShopDAL.UpdateOrderAsOld(item);
                }
            }

            FMessageBox.Show("عملیات با موفقیت انجام شد", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Reloads from the web shop and the local ids so the grid reflects the updated
            // records; btnLoadData_Click ignores its null arguments.
            btnLoadData_Click(null, null);
        }

        /// <summary>
        /// صفر کردن موجودی همه کالاهای موجود در سایت اینترنتی
        /// </summary>
        private async void btnZeroAllStock_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes returns before the running flag or the buttons change.
            var confirmResult = FMessageBox.Show(
                "با انجام این عملیات موجودی تمام کالاهای تعریف شده در سایت اینترنتی صفر خواهد شد.\r\nآیا از انجام عملیات مطمئن هستید؟",
                "توجه",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (confirmResult != DialogResult.Yes)
                return;

            // The flag and the disabled buttons are set before the first await, because the UI
            // thread is free during awaits and a second click or a close could otherwise start
            // overlapping work.
            _isZeroStockRunning = true;
            SetZeroStockUiState(true);
            SetZeroStockProgress(0, 0, 0, 0, "در حال دریافت فهرست موجودی کالاها از سایت...");

            try
            {
                // دریافت تمام رکوردهای stock_available سایت
                var stockAvailables = await StockAvailableFactory.GetAllAsync();

                // رکوردها را بر اساس شناسه کالا گروه‌بندی می کنیم تا پیشرفت عملیات بر اساس خود کالاها نمایش داده شود.
                var productStocks = stockAvailables
                    .Where(p => p.id_product.HasValue)
                    .GroupBy(p => p.id_product.Value)
                    .ToList();

                // Counts products, not stock records: records without id_product are dropped and
                // the rest are grouped, so 10 records for 4 products give totalCount 4 and the bar
                // advances once per product.
                int totalCount = productStocks.Count;
                int processedCount = 0;
                int updatedCount = 0;
                int errorCount = 0;

                // The early return still passes through finally, which clears the flag and
                // re-enables the buttons.
                if (totalCount == 0)
                {
                    SetZeroStockProgress(0, 0, 0, 0, "هیچ کالایی برای به\u200Cروزرسانی در سایت پیدا نشد.");
                    FMessageBox.Show("هیچ کالایی برای به\u200Cروزرسانی در سایت پیدا نشد.", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                prgZeroStock.Minimum = 0;
                prgZeroStock.Maximum = totalCount;
                prgZeroStock.Value = 0;

                SetZeroStockProgress(totalCount, 0, 0, 0, null);

                foreach (var productStockGroup in productStocks)
                {
                    // A product counts as updated only if all its records succeed; 3 records with
                    // one failure add 1 to errorCount and 0 to updatedCount.
                    bool productUpdatedSuccessfully = true;

                    foreach (var stock in productStockGroup)
                    {
                        try
                        {
                            // فقط مواردی که هنوز موجودی دارند به روزرسانی می شوند تا تعداد درخواست به سرور کاهش یابد
                            if (stock.quantity != 0)
                            {
                                // The fetched object is changed and sent back whole; records
                                // already at zero are skipped and still count as success.
                                stock.quantity = 0;
                                await StockAvailableFactory.UpdateAsync(stock);
                            }
                        }
                        catch (Exception ex)
                        {
                            // خطای تک کالا نباید کل عملیات را متوقف کند؛ در لاگ ثبت می شود و ادامه می دهیم
                            productUpdatedSuccessfully = false;
                            CGlobalValue.Log("خطا در صفر کردن موجودی کالای سایت با شناسه " + productStockGroup.Key + ": " + ex.Message);
                        }
                    }

                    // After each product, processedCount equals updatedCount plus errorCount.
                    processedCount++;
                    if (productUpdatedSuccessfully)
                        updatedCount++;
                    else
                        errorCount++;

                    // Reporting after each product and then yielding lets queued paint and input
                    // messages run between products.
                    SetZeroStockProgress(totalCount, processedCount, updatedCount, errorCount, null);

                    // اجازه می دهد کنترل پیشرفت در حین اجرای عملیات طولانی به روزرسانی شود
                    await Task.Yield();
                }

                // The outcome message depends only on errorCount, and all reported totals are
                // product counts.
                if (errorCount == 0)
                {
                    SetZeroStockProgress(totalCount, processedCount, updatedCount, errorCount, "عملیات با موفقیت به پایان رسید.");
                    FMessageBox.Show(
                        "موجودی تمام کالاهای سایت با موفقیت صفر شد.\r\n\r\nکل کالاها: " + totalCount + "\r\nبه\u200Cروزرسانی\u200Cشده: " + updatedCount,
                        "توجه",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    SetZeroStockProgress(totalCount, processedCount, updatedCount, errorCount, "عملیات با خطا در تعدادی از کالاها به پایان رسید.");
                    FMessageBox.Show(
                        "عملیات به پایان رسید، اما موجودی تعدادی از کالاها به دلیل خطای ارتباطی/API صفر نشد.\r\n" +
                        "\r\nکل کالاها: " + totalCount +
                        "\r\nبه\u200Cروزرسانی\u200Cشده: " + updatedCount +
                        "\r\nخطا: " + errorCount +
                        "\r\n\r\nجزئیات خطاها در لاگ برنامه ثبت شده است.",
                        "توجه",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Handles failures outside the per-record catch, such as fetching the stock list;
                // the label is set directly because the counts may not exist yet.
                CGlobalValue.Log("خطا در صفر کردن موجودی کل کالاهای سایت: " + ex.Message);
                lblZeroStockProgress.Text = "خطا در اجرای عملیات: " + ex.Message;
                FMessageBox.Show(
                    "خطا در دریافت یا به\u200Cروزرسانی موجودی کالاهای سایت.\r\n" + ex.Message,
                    "خطا",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every exit path, including the zero-product return and the outer catch,
                // so the form can be closed again.
                _isZeroStockRunning = false;
                SetZeroStockUiState(false);
            }
        }

        /// <summary>
        /// Disables every toolbar button, exit included, while busy; the window's own close box is
        /// handled by OnFormClosing instead.
        /// </summary>
        private void SetZeroStockUiState(bool isBusy)
        {
            btnZeroAllStock.Enabled = !isBusy;
            btnLoadData.Enabled = !isBusy;
            btnSaveAsOld.Enabled = !isBusy;
            btnExit.Enabled = !isBusy;
        }

        /// <summary>
        /// With totalCount above 0 the label shows all four counts plus an optional message, so (4,
        /// 2, 1, 1, null) puts the bar at 2 of 4; with 0 it empties the bar and shows the message
        /// or the ready text.
        /// </summary>
        private void SetZeroStockProgress(int totalCount, int processedCount, int updatedCount, int errorCount, string message)
        {
            if (totalCount > 0)
            {
                if (prgZeroStock.Maximum != totalCount)
                    prgZeroStock.Maximum = totalCount;

                // Math.Min keeps Value within Maximum, because a ProgressBar throws
                // ArgumentOutOfRangeException for a Value above Maximum.
                prgZeroStock.Value = Math.Min(processedCount, totalCount);
                lblZeroStockProgress.Text =
                    "کل کالاها: " + totalCount +
                    "   |   پردازش\u200Cشده: " + processedCount +
                    "   |   به\u200Cروزرسانی\u200Cشده: " + updatedCount +
                    "   |   خطا: " + errorCount;

                if (!string.IsNullOrEmpty(message))
                    lblZeroStockProgress.Text += "   |   " + message;
            }
            else
            {
                prgZeroStock.Value = 0;
                lblZeroStockProgress.Text = string.IsNullOrEmpty(message) ? "آماده" : message;
            }

            // Refresh repaints at once instead of waiting for a later paint message.
            lblZeroStockProgress.Refresh();
            prgZeroStock.Refresh();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancels every close attempt while the zero-stock run is active, whether it comes
            // from code or the window's close box; the base handler runs only when closing is
            // allowed.
            if (_isZeroStockRunning)
            {
                e.Cancel = true;
                FMessageBox.Show("عملیات صفر کردن موجودی کالاهای سایت در حال اجرا است. تا پایان عملیات فرم را نبندید.", "توجه", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            base.OnFormClosing(e);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Close goes through OnFormClosing, so the running check applies here too.
            this.Close();
        }
    }
}
