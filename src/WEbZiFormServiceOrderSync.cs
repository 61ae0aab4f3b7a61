/*
 * Runs a Windows Forms screen that, on a timer, pulls web-shop orders for a date range, sets aside
 * those already recorded, and books each new one as a sale request or a sale invoice, adding one
 * result row per order to the grid. The Start button checks the lookups the user picked and starts
 * both timers. Each timer1 tick runs SyncData, which goes through the fetch, the duplicate filter,
 * product mapping, the stock check and the fiscal-year check before calling RegOrder or RegFactor.
 * timer2 drives a one-second countdown label. Guids picked in the lookup dialogs are kept in
 * control Tag properties, and the booking methods read them from there, so those lookups must be
 * filled before Start. Whether Stop is enabled marks a running session and decides whether a round
 * turns the timers back on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ArgessAccWin;
using BuyAndSale;
using BuyAndSale.Business;
using BuyAndSale.Data;
using BuyAndSale.Entity;
using WebShopSync.DataAccess;
using DPA.CommonLibrary;
using Inventory.Business;
using Inventory.Data;
using WebZi.Factories;
using WebShopSync.Properties;

namespace WebShopSync
{
    /// <summary>
    /// Form for automatic order sync. Its state is held in the form's controls and in a few
    /// countdown fields, so every method reads the current UI selections at the moment it runs.
    /// </summary>
    public class WEbZiFormServiceOrderSync : frmBase
    {
        /// <summary>
        /// Seconds part of the countdown shown in lblTime. It is set to 60 on each reset and
        /// counted down by Timer2_Tick.
        /// </summary>
        private int _secend = 0;
        /// <summary>
        /// Minutes part of the countdown. For time 5 it starts at 4, because the seconds part
        /// starts at 60.
        /// </summary>
        private int _minute = 0;
        /// <summary>
        /// Minutes between sync rounds, parsed from txtMinute. If parsing fails, int.TryParse
        /// leaves 0 here and timer1.Interval becomes 1000 ms.
        /// </summary>
        int time = 5;
        /// <summary>
        /// Client for the web-shop order API. It is built once from the global account and base URL
        /// and reused by every round.
        /// </summary>
        private OrdersFactory factory;
        /// <summary>
        /// Checked by the branch, discount and tax lookup handlers, which return at once while it
        /// is true.
        /// </summary>
        private bool IsWorking;
        /// <summary>
        /// Builds the form and the API client, then sets up the timer interval and countdown from
        /// the default text in txtMinute.
        /// </summary>
        public WEbZiFormServiceOrderSync()
        {
            InitializeComponent();
            factory = new OrdersFactory(CGlobalValue.Account, CGlobalValue.BaseUrl);
            // txtMinute already holds its designer default ("5") here, so time starts at 5 unless
            // that text is changed.
            int.TryParse(txtMinute.Text, out time);
            // The interval adds one second to the whole minutes. For time 5 this is 5 * 60000 +
            // 1000 = 301000 ms.
            timer1.Interval = (time * 60000) + 1000;
            // For time 1 or more, the seconds start at 60 and the minutes at time - 1. The label
            // then reads "04:60" for time 5 until the first countdown tick shows "04:59".
            _secend = (time - 1) < 0 ? time : 60;
            _minute = (time - 1) < 0 ? 0 : (time - 1);
            // Both parts are zero-padded to two digits, so 4 and 60 display as "04:60".
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Shows the current error count on the errorLog link. The link is red and clickable when
        /// the count is above zero, and green and disabled otherwise.
        /// </summary>
        private void ShowErrorCount()
        {
            // The count comes from CGlobalValue.ErrorCount. Every catch block in this form calls
            // Logtxt and then this method, so the label follows new log entries during a round.
            int count = CGlobalValue.ErrorCount();
            if (count > 0)
            {
                errorLog.Text = $"تعداد {count} خطا وجود دارد لطفا فایل لاگ را بررسی نمایید";
                errorLog.LinkColor = System.Drawing.Color.Red;
                errorLog.Enabled = true;
            }
            else
            {
                errorLog.Text = "خطایی وجود ندارد";
                errorLog.LinkColor = System.Drawing.Color.Green;
                errorLog.Enabled = false;
            }
            // DoEvents repaints the link at once, because this method is also called in the middle
            // of a long round on the UI thread.
            Application.DoEvents();
        }
        /// <summary>
        /// On load, wires the error link, shows the error count, fills the date range and binds the
        /// customer-group and inventory lists.
        /// </summary>
        private void FormServiceOrderSync_Load(object sender, EventArgs e)
        {
            errorLog.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkGeneric_LinkClicked);
            ShowErrorCount();
            // The default range runs from yesterday to tomorrow as Shamsi text. Timer1_Tick sets
            // the same window again after every round, so each round covers the days around the
            // current time.
            txtFromDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(-1));
            txtToDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(1));
            bsCustomerGroup.DataSource = CustomerGroupDAL.SelectAll(null, null);
            // Inventories are loaded for the user in BuyAndSale.CGolobalValue.GuCode. cmbInv's
            // ValueMember is GInvID, so SelectedValue is the inventory Guid used for the stock
            // check and for the invoice.
            InvBS.DataSource = InvDAL.SelectAll(BuyAndSale.CGolobalValue.GuCode);
        }
        /// <summary>
        /// One sync round. It runs the version check, builds the date parameters, fetches order
        /// summaries and removes those already recorded. It then fetches the full details, checks
        /// each order and books it. Each rejected or booked order adds one TorrevanSaleRequestModel
        /// row to bsOrders, which the grid shows. All exceptions are logged, not thrown.
        /// </summary>
        void SyncData()
        {
            #region CheckVersion
            // When the two version values differ, the round stops and both timers are switched off
            // for good. The user must press Start again, and Start repeats the same check.
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                DPA.CommonLibrary.FMessageBox.Show($"ورژن باتیز [{WebShopDAL.GetVersionTorrevan()}] با ورژن برنامه [{WebShopDAL.GetVersion()}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید");
                timer1.Enabled = false;
                timer2.Enabled = false;
                return;
            }
            #endregion
            ShowErrorCount();
            // timer1 is turned off for the length of the round. DoEvents is called throughout, and
            // without this a tick could start a second round inside this one. The finally block
            // turns it back on unless Stop was clicked.
            timer1.Enabled = false;
            // QValue is the price multiplier: 10 when ChkTooman is checked, otherwise 1. RegOrder
            // and RegFactor apply the same factor to every amount they book.
            int QValue = 1;
            if (ChkTooman.Checked) QValue = 10;
            // The grid shows only the current round, so the rows from the previous round are
            // cleared first.
            bsOrders.Clear();
            lblStatus.Text = "واکشی اطلاعات حمل";
            Application.DoEvents();
            try
            {
                #region SelectDataFromWebZi
                // The API receives dates with '-' in place of '/', and the times 00:00 and 23:59
                // cover the first and last day in full.
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("from", txtFromDate.Text.Replace("/", "-") + " 00:00");
                param.Add("to", txtToDate.Text.Replace("/", "-") + " 23:59");
                #endregion
                #region CompareTorrevanWithWebZi
                // Throws when no branch is chosen (Tag is null). The outer catch logs that, and
                // the finally block still runs.
                Guid GBranchID = new Guid(txtBranchCode.Tag.ToString());
                string recordedIds = WebShopDAL.FilterIds(txtFromDate.Text, txtToDate.Text, GBranchID);
                lblStatus.Text = "واکشی اطلاعات سفارشات";
                Application.DoEvents();
                // Summaries for the whole range. Only their Id, AddedAt, PaymentMethod and Total
                // are used before the full order is fetched below.
                List<WebZi.Models.OrderModel2> models = factory.GetOrdersByDate(param);
                // recordedIds holds the comma-separated ids of orders already recorded for this branch and
                // date range. Each id found among the fetched orders gets an "already registered"
                // row and is removed from models, so it is never booked twice.
                if (recordedIds != "")
                {
                    string[] list = recordedIds.Split(',');
                    foreach (var item in list)
                    {
                        lblStatus.Text = "مقایسه و حذف سفارشات تکراری";
                        Application.DoEvents();
                        if (models.Exists(p => p.Id == item))
                        {
                            // Ids are compared as strings, so an id recorded locally must match
                            // the site's text form exactly to be treated as a duplicate.
                            var selRow = models.Where(p => p.Id == item).ToList()[0];
                            var request = new TorrevanSaleRequestModel();

                            request.delivery_date = selRow.AddedAt.ToString();
                            request.InvoiceDate = selRow.AddedAt.ToString();
                            request.orderDate = selRow.AddedAt;
                            request.OrderId = long.Parse(selRow.Id);
                            request.Payment = selRow.PaymentMethod;

                            // Total is display text whose first space-separated token is the
                            // amount. For example "1,250,000 X" becomes "1,250,000", then
                            // "1250000" once the commas are removed, and PersianToEnglish is
                            // applied to the result.
                            string total = selRow.Total.Split(' ')[0];
                            total = total.Replace(",", "").PersianToEnglish();
                            // The leading "0" makes an empty token parse as 0. "1250000" becomes
                            // "01250000", which is still 1250000.
                            request.total_paid = decimal.Parse("0" + total);
                            request.SaleReqDesc = $"سفارش شماره {selRow.Id} قبلا ثبت شده است";
                            bsOrders.Add(request);

                            // Removing the entry here, and not from the list that is being
                            // enumerated, lets the loop over recordedIds go on safely.
                            models.RemoveAll(p => p.Id == item);
                            continue;
                        }
                    }
                }
                #endregion
                // Refetch redraws the grid so the duplicate rows show before the slower per-order
                // calls start.
                grdOrders.Refetch();
                // An early return still passes through the finally block, so the timers are
                // re-enabled unless Stop was clicked.
                if (models.Count == 0) return;
                #region RegisterFactors
                // Summaries become full orders here, one API call each. A failed call is logged
                // with the order id and skipped, without adding a grid row.
                var orders = new List<WebZi.Models.OrderModel>();
                foreach (var item in models)
                {
                    WebZi.Models.OrderModel model;
                    try
                    {
                        // The id is parsed as int here but as long when it is stored. An id above
                        // int.MaxValue throws here and that order is skipped as a failed fetch.
                        model = factory.GetOrder(int.Parse(item.Id));
                    }
                    catch (Exception ex)
                    {
                        string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                        CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime + ", OrderId : " + item.Id);
                        ShowErrorCount();
                        continue;
                    }

                    // Orders whose LastOrderState is "7" are dropped without a grid row. Every
                    // other fetched order goes on to the checks below.
                    if (model.LastOrderState == "7")
                    {

                    }
                    else
                        orders.Add(model);
                }
                // The finally block still runs on this return, so the timers restart just as they
                // do at the end of a full round.
                if (orders.Count == 0) return;
                foreach (var order in orders)
                {
                    // From here each order ends in exactly one grid row: empty cart, unmapped
                    // product, wrong fiscal year, failed booking, or booked with its number.
                    var request = new TorrevanSaleRequestModel();

                    request.delivery_date = order.AddedAt.ToString();
                    request.InvoiceDate = order.AddedAt.ToString();
                    request.orderDate = order.AddedAt;
                    request.OrderId = long.Parse(order.Id);
                    request.Payment = order.PaymentMethod;
                    request.total_paid = order.Total;

                    lblStatus.Text = "در حال بارگیری جزئیات فاکتور شماره : " + order.Id.ToString();
                    Application.DoEvents();
                    var details = order.Products;
                    // An order with no products is reported and never booked.
                    if (details.Count == 0)
                    {
                        request.SaleReqDesc = "سبد خرید خالی است";
                        bsOrders.Add(request);
                        continue;
                    }

                    //==========CHECK COMBINATIONSID
                    Guid GKalaID = Guid.Empty;
                    // checkComb marks a product that could not be mapped to a local item.
                    // existMojodi starts true and turns false at the first line without enough
                    // stock. It then decides whether RegFactor calls UpdateSaleSanad.
                    bool checkComb = false, existMojodi = true;
                    string NameKala = "";
                    try
                    {
                        foreach (var item in details)
                        {
                            lblStatus.Text = "در حال بررسی اطلاعات کالای سایت";
                            Application.DoEvents();
                            // The mapped local item id is written back onto the product as
                            // CombinationId. RegOrder and RegFactor read it from there as each
                            // line's GKalaID, so mapping must run before booking.
                            item.CombinationId = GKalaID = GetGKalaID(item);
                            // Guid.Empty means the product has no local match. The name and SKU
                            // are saved for the grid message and the rest of the products are not
                            // checked.
                            if (GKalaID == Guid.Empty)
                            {
                                NameKala = item.Name + " شماره فنی : [" + item.Sku + "]";
                                checkComb = true;
                                break;
                            }

                            // Once existMojodi is false, the && skips the stock query for the
                            // remaining lines, but mapping goes on. The year is the first four
                            // characters of AddedAt, and the date is its first ten with '-'
                            // changed to '/', for example "yyyy-MM-dd hh:mm" becomes "yyyy/MM/dd".
                            if (existMojodi && !TorrevanMethod.CheckMojodiKala(new Guid(cmbInv.SelectedValue.ToString()), GKalaID, decimal.Parse(item.Quantity), int.Parse(order.AddedAt.Substring(0, 4)), order.AddedAt.Substring(0, 10).Replace("-", "/")))
                            {
                                existMojodi = false;
                            }
                        }
                    }
                    catch (Exception )
                    {
                        // Any exception in mapping or in the stock check, such as a non-numeric
                        // Quantity or no inventory selected, is reported as an unmapped product.
                        // NameKala may still be empty in that case.
                        checkComb = true;
                    }
                    if (checkComb)
                    {
                        request.SaleReqDesc = "محصولات این سبد در سایت شناسایی نشد" + NameKala;
                        bsOrders.Add(request);
                        continue;
                    }

                    //Check date in accYear

                    string DateReg = "";
                    try
                    {
                        // If AddedAt is shorter than ten characters, Substring throws, DateReg
                        // stays "", and CheckYearDate decides the outcome from the empty string.
                        DateReg = order.AddedAt.Substring(0, 10).Replace("-", "/");
                    }
                    catch { }
                    // The date must fall in the fiscal year currently open in
                    // BuyAndSale.CGolobalValue. Otherwise the order is reported and not booked.
                    if (!BuyAndSale.CGolobalValue.CheckYearDate(DateReg))
                    {
                        request.SaleReqDesc = "تاریخ فاکتور برای این سال مالی نیست";
                        bsOrders.Add(request);
                        continue;
                    }

                    //Check Customer
                    Guid GDetailID = new Guid();
                    if (txtDetailGroup.Text != "")
                        GDetailID = new Guid(txtDetailGroup.Tag.ToString());

                    lblStatus.Text = "در حال بررسی اطلاعات مشتری فاکتور شماره :" + order.Id;
                    Application.DoEvents();

                    string SaleRequestNo = "", SaleRequestDate = "";
                    Guid GsrmId = Guid.Empty;
                    try
                    {
                        // RegType chooses the document: a sale request through RegOrder, or a sale
                        // invoice through RegFactor. Only RegFactor receives the stock result.
                        if (CGlobalValue.RegType == REGType.PreFactor)
                            GsrmId = RegOrder(order, out SaleRequestNo, out SaleRequestDate);
                        else
                            GsrmId = RegFactor(order, existMojodi, out SaleRequestNo, out SaleRequestDate);
                    }
                    catch (Exception ex)
                    {
                        // An exception thrown by RegOrder, or by RegFactor before its own try
                        // block, such as a missing Tag or a bad Quantity, is logged here. GsrmId
                        // then stays Guid.Empty.
                        string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                        CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime + ", OrderId : " + order.Id);
                        ShowErrorCount();
                    }

                    // Guid.Empty means the booking failed. RegFactor returns it after logging an
                    // exception, and an exception out of either booking is logged above.
                    if (GsrmId == Guid.Empty)
                    {
                        request.SaleReqDesc = "مشکل در ثبت اطلاعات";
                        bsOrders.Add(request);
                        continue;
                    }
                    else
                    {
                        request.SaleReqDesc = "با شماره " + SaleRequestNo + " ذخیره شد.";
                        bsOrders.Add(request);
                        // A second model records the link between the site order and the booked
                        // master: order id, booking date, scaled total, payment value, master id,
                        // branch, and the whole site order as JSON.
                        TorrevanSaleRequestModel torrevanSaleRequestModel = new TorrevanSaleRequestModel();
                        torrevanSaleRequestModel.OrderId = long.Parse(order.Id);
                        torrevanSaleRequestModel.orderDate = SaleRequestDate;
                        // The site total is scaled by the same factor as the booked lines. For
                        // example 125000 becomes 1250000 when QValue is 10.
                        torrevanSaleRequestModel.total_paid = order.Total * QValue;
                        torrevanSaleRequestModel.Payment = order.PaymentMethodValue ?? "";
                        torrevanSaleRequestModel.GSaleRequestMasterID = GsrmId;
                        torrevanSaleRequestModel.GBranchID = GBranchID;
                        torrevanSaleRequestModel.DataFromSite = Newtonsoft.Json.JsonConvert.SerializeObject(order);
                        try
                        {
                            // If this write fails, the document stays booked and the grid row
                            // still says saved. Only the log entry records the failure.
                            WebShopDAL.UpdateOrderAsOld(torrevanSaleRequestModel);
                        }
                        catch (Exception ex)
                        {
                            string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                            CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime + ", OrderId : " + order.Id);
                            ShowErrorCount();
                        }
                        continue;
                    }
                }
                #endregion
            }

            catch (Exception ex)
            {
                // This is the only log line without an order id. It covers failures outside the
                // per-order try blocks, such as the fetch call or a bad branch Tag.
                string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
                // Both timers are turned back on in every case reached inside the try block,
                // including an early return and an exception, unless Stop was clicked meanwhile
                // (Stop disables itself).
                timer1.Enabled = buttonStop.Enabled;
                timer2.Enabled = buttonStop.Enabled;
            }
            // Refresh redraws the whole form after the timers are set again.
            this.Refresh();
        }
        /// <summary>
        /// Builds and inserts a sale request for one order and returns the new master id. The
        /// request number and date are returned through out parameters. Exceptions are not caught
        /// here; SyncData logs them.
        /// </summary>
        Guid RegOrder(WebZi.Models.OrderModel order, out string SaleRequestNo, out string SaleRequestDate)
        {
            int QFValue = 1;
            if (ChkTooman.Checked) QFValue = 10;

            #region MasterRegion
            var m_SaleRequestMaster = new SaleRequestMasterModel();
            // The cash customer chosen with btnSelectCust is used for every web order. Its Guid is
            // kept in txtCustNo.Tag.
            m_SaleRequestMaster.GCustomerID = new Guid(txtCustNo.Tag.ToString());
            lblStatus.Text = "در حال پر کردن فیلدهای فاکتور شماره :" + order.Id;
            Application.DoEvents();
            // The next free number for the current year is read before insert. It is assigned to
            // the out parameter at the same moment so the caller can show it.
            m_SaleRequestMaster.SaleRequestNo = SaleRequestNo = SaleRequestMasterDAL.SelectNextNo(BuyAndSale.CGolobalValue.year);
            // The request date is the order's AddedAt cut to its first ten characters, with '-'
            // changed to '/'.
            m_SaleRequestMaster.SaleRequestDate = SaleRequestDate = order.AddedAt.Substring(0, 10).Replace("-", "/");
            try
            {
                // The delivery date is taken from the first activity's FormattedDate only for
                // state "6". If that list is empty or the text is too short, the catch sets it to
                // "".
                if (order.LastOrderState == "6") //completed
                    m_SaleRequestMaster.TahvilDate = order.Activities[0].FormattedDate.Substring(0, 10).Replace("-", "/");
            }
            catch
            {
                m_SaleRequestMaster.TahvilDate = "";
            }
            m_SaleRequestMaster.GBranchID = new Guid(txtBranchCode.Tag.ToString());
            m_SaleRequestMaster.ReceiptTypeCode = (byte)BuyAndSale.Tools.SaleReceptTypeEnum.ByheAdi;//رسید دستی
            m_SaleRequestMaster.SaleRequestStatusCode = (byte)BuyAndSale.Tools.SaleRequestStatusEnum.Sabt_Shodeh;
            m_SaleRequestMaster.SaleRequestStatusName = "ثبت شده";
            m_SaleRequestMaster.TypeSaleCode = (byte)BuyAndSale.Tools.SaleTypeCodeEnum.Naghd;
            m_SaleRequestMaster.TransferLocationCode = 3;
            m_SaleRequestMaster.Descriptions = "فروشگاه اینترنتی";
            // Overwritten below by the customer name, mobile and address. Only that later value
            // reaches the saved record.
            m_SaleRequestMaster.SaleRequestDescript1 = order.PaymentMethodValue;
            m_SaleRequestMaster.CreditDuration = 12;
            m_SaleRequestMaster.SaleRequestTypeCode = 2;
            m_SaleRequestMaster.GSubDetailID4 = new Guid();
            // The site order id is stored in both AtfNo and RequestNumber, which ties the booked
            // request back to the web order.
            m_SaleRequestMaster.AtfNo = order.Id.ToString();

            m_SaleRequestMaster.IsPersonal = false;
            m_SaleRequestMaster.AccYear = BuyAndSale.CGolobalValue.year;
            m_SaleRequestMaster.GCustVendorID = new Guid();
            m_SaleRequestMaster.RequestNumber = order.Id.ToString();
            m_SaleRequestMaster.GDistributorID = new Guid();

            m_SaleRequestMaster.SaleRequestDescript1 = order.CustomerName + Environment.NewLine + order.CustomerMobile + Environment.NewLine + order.CustomerAddress;
            #region SaleRequestDescript
            // Unset description fields are replaced with "" so the insert never receives null for
            // them.
            if (m_SaleRequestMaster.SaleRequestDescript2 == null)
                m_SaleRequestMaster.SaleRequestDescript2 = "";
            if (m_SaleRequestMaster.SaleRequestDescript3 == null)
                m_SaleRequestMaster.SaleRequestDescript3 = "";
            if (m_SaleRequestMaster.SaleRequestDescript4 == null)
                m_SaleRequestMaster.SaleRequestDescript4 = "";
            if (m_SaleRequestMaster.SaleRequestDescript5 == null)
                m_SaleRequestMaster.SaleRequestDescript5 = "";
            #endregion
            m_SaleRequestMaster.MasterTakmilDetail = new TakmilDetailModel();
            m_SaleRequestMaster.GCreatedBy = BuyAndSale.CGolobalValue.GuCode;
            m_SaleRequestMaster.CreatedDate = Commponet.MRM.CFormTools.GetCurrentDate();
            m_SaleRequestMaster.LastUpdatedDate = "";
            m_SaleRequestMaster.OkDate = "";
            m_SaleRequestMaster.GVisitorID = new Guid();
            #endregion

            #region DetailRegion

            SaleRequestDetailModel m_SaleRequestDetail = new SaleRequestDetailModel();
            m_SaleRequestMaster.LstSaleRequestDetail = new List<SaleRequestDetailModel>();

            // One detail line per product, using the CombinationId that SyncData mapped before
            // calling this method.
            foreach (var item in order.Products)
            {
                m_SaleRequestDetail = new SaleRequestDetailModel();
                m_SaleRequestDetail.AwardAmount = 0;
                m_SaleRequestDetail.Descript = item.Name;
                m_SaleRequestDetail.GAwardKalaID = new Guid();
                m_SaleRequestDetail.GCompanyID = new Guid();
                m_SaleRequestDetail.GKalaID = item.CombinationId;
                m_SaleRequestDetail.GKalaSecUnitID = new Guid();
                // decimal.Parse throws on a non-numeric quantity. The exception leaves this method
                // and the order is logged as failed by SyncData.
                m_SaleRequestDetail.Quantity = decimal.Parse(item.Quantity);
                m_SaleRequestDetail.RadyabiNo = "";
                m_SaleRequestDetail.SecUnitPrice = 0;
                m_SaleRequestDetail.SecUnitQuantity = 0;
                m_SaleRequestDetail.SaleRequestDetailStatusCode = (byte)BuyAndSale.Tools.SaleRequestDetailStatusEnum.Sabt_Shode;
                m_SaleRequestDetail.SefareshNo = "";

                // With tax on, the unit price has 9 percent taken out and is cut to an int. For
                // example 10900 at a factor of 1 gives 10900 * 100 / 109 = 10000. With tax off it
                // is the price times the factor.
                if (chkTax.Checked)
                    m_SaleRequestDetail.UnitPrice = (int)((item.Price * QFValue * (100) / 109));//تقسيم براي خروج ارزش افزوده
                else
                    m_SaleRequestDetail.UnitPrice = item.Price * QFValue;
                // QFPrice2 is the gross line total (price × factor × quantity, truncated to long).
                // For example 10900 × 1 × 2 = 21800.
                m_SaleRequestDetail.QFPrice2 = (long)(item.Price * QFValue * (m_SaleRequestDetail.Quantity));
                m_SaleRequestDetail.ListSaleRequestElementModel3 = new List<SaleRequestDetailElementModel>();
                // The tax element is added only when a tax element was chosen (txtTax) and tax is
                // enabled. Its GElementID is the Guid that btnTax stored in txtTax.Tag.
                if (txtTax.Text != "" && chkTax.Checked)
                {
                    var m_SaleRequestDetailElement = new SaleRequestDetailElementModel();
                    m_SaleRequestDetailElement.CalcKindCode = (byte)BuyAndSale.Tools.SaleCalkKindEnum.Afzayeshi;
                    m_SaleRequestDetailElement.ElementPrice = m_SaleRequestDetail.QFPrice2 - m_SaleRequestDetail.QFPrice;
                    m_SaleRequestDetailElement.ElementPercent = 9;
                    m_SaleRequestDetailElement.GElementID = new Guid(txtTax.Tag.ToString());
                    m_SaleRequestDetail.ListSaleRequestElementModel3.Add(m_SaleRequestDetailElement);
                }

                m_SaleRequestDetail.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();
                // A line discount element is added only for a positive per-unit discount and when
                // a discount element has been chosen. Its amount is the discount × quantity ×
                // factor, for example 500 × 2 × 10 = 10000.
                if (item.Discount > 0 && txtDiscount.Text != "")
                {
                    var m_SaleRequestDetailElement = new SaleRequestDetailElementModel();
                    m_SaleRequestDetailElement.CalcKindCode = 4;
                    m_SaleRequestDetailElement.ElementPrice = item.Discount * int.Parse(item.Quantity) * QFValue;
                    // The percent is the scaled discount amount, times 100, divided by the line's
                    // QFPrice, so the line must have a nonzero QFPrice here.
                    m_SaleRequestDetailElement.ElementPercent = (100 * QFValue) * (item.Discount * int.Parse(item.Quantity)) / m_SaleRequestDetail.QFPrice;
                    m_SaleRequestDetailElement.GElementID = new Guid(txtDiscount.Tag.ToString());
                    m_SaleRequestDetail.ListSaleRequestElementModel4.Add(m_SaleRequestDetailElement);
                }

                m_SaleRequestMaster.LstSaleRequestDetail.Add(m_SaleRequestDetail);
            }
            // Shipping becomes one extra line for the service item chosen with btnHaml: quantity
            // 1, priced at TotalShipping times the factor, with no tax or discount elements.
            if (order.TotalShipping > 0 && txtGkalaServiceId.Text != "")
            {
                m_SaleRequestDetail = new SaleRequestDetailModel();
                m_SaleRequestDetail.AwardAmount = 0;
                m_SaleRequestDetail.Descript = order.CustomerAddress;
                m_SaleRequestDetail.GAwardKalaID = new Guid();
                m_SaleRequestDetail.GCompanyID = new Guid();
                m_SaleRequestDetail.GKalaID = new Guid(txtGkalaServiceId.Tag.ToString());
                m_SaleRequestDetail.GKalaSecUnitID = new Guid();
                m_SaleRequestDetail.Quantity = 1;
                m_SaleRequestDetail.RadyabiNo = "";
                m_SaleRequestDetail.SecUnitPrice = 0;
                m_SaleRequestDetail.SecUnitQuantity = 0;
                m_SaleRequestDetail.SefareshNo = "";
                m_SaleRequestDetail.UnitPrice = (order.TotalShipping * QFValue);
                m_SaleRequestDetail.SaleRequestDetailStatusCode = (byte)BuyAndSale.Tools.SaleRequestDetailStatusEnum.Sabt_Shode;
                m_SaleRequestDetail.ListSaleRequestElementModel3 = new List<SaleRequestDetailElementModel>();
                m_SaleRequestDetail.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();
                m_SaleRequestMaster.LstSaleRequestDetail.Add(m_SaleRequestDetail);
            }

            #endregion
            var SaleRequestbll = new SaleRequestMasterBLL();
            lblStatus.Text = "در حال ذخیره سفارش شماره :" + order.Id;
            Application.DoEvents();
            // Returns the Guid that SaleRequestMasterBLL.Insert gives back. SyncData treats
            // Guid.Empty as a failed booking.
            return SaleRequestbll.Insert(m_SaleRequestMaster);
        }
        /// <summary>
        /// Builds and inserts a sale invoice for one order and returns its master id, or Guid.Empty
        /// after logging a failed save. status is SyncData's stock result: when true,
        /// UpdateSaleSanad is also called once the invoice is saved.
        /// </summary>
        Guid RegFactor(WebZi.Models.OrderModel order, bool status, out string SaleFactorNo, out string SaleFactorDate)
        {
            int QFValue = 1;
            if (ChkTooman.Checked) QFValue = 10;
            #region MasterRegion
            var m_SaleFactorMaster = new SaleFactorMasterModel();
            // The next invoice number for the current year is read and passed out before the
            // insert. On a failed save the caller still gets this number but sees Guid.Empty.
            m_SaleFactorMaster.SaleFactorNo = SaleFactorNo = SaleFactorMasterDAL.SelectNextNo(BuyAndSale.CGolobalValue.year);
            m_SaleFactorMaster.CreatedByName = BuyAndSale.CGolobalValue.User_Name;
            m_SaleFactorMaster.SaleFactorDate = SaleFactorDate = order.AddedAt.Substring(0, 10).Replace("-", "/");
            m_SaleFactorMaster.GBranchID = new Guid(txtBranchCode.Tag.ToString());
            m_SaleFactorMaster.GCustomerID = new Guid(txtCustNo.Tag.ToString());
            m_SaleFactorMaster.GReceiptTypeID = new Guid("c3a47157-e9d6-4769-b375-ff10df0cd8c6");
            m_SaleFactorMaster.SaleFactorStatusCode = 1;
            m_SaleFactorMaster.SaleFactorStatusName = "ثبت شده";
            m_SaleFactorMaster.TypeSaleCode = (byte)BuyAndSale.Tools.SaleTypeCodeEnum.Naghd;
            m_SaleFactorMaster.TransferLocationCode = 3;


            m_SaleFactorMaster.SaleFactorDesc = order.CustomerName + Environment.NewLine + order.CustomerMobile + Environment.NewLine + order.CustomerAddress;
            m_SaleFactorMaster.CreditDuration = 0;
            // GSubDetailID comes from txtCustName.Tag, which btnSelectCust fills from the chosen
            // customer's GSubDetailID.
            m_SaleFactorMaster.GSubDetailID = new Guid(txtCustName.Tag.ToString());
            // Kosor takes the order's TotalDiscounts as is, without the price factor.
            m_SaleFactorMaster.Kosor = order.TotalDiscounts;
            m_SaleFactorMaster.AtfNo = order.Id;
            m_SaleFactorMaster.IsPersonal = false;
            m_SaleFactorMaster.GMDaryaftAccID = BuyAndSale.CGolobalValue.globalValue.GMDaryaftAccCodeID;
            m_SaleFactorMaster.GMPorsantAccID = BuyAndSale.CGolobalValue.globalValue.GMPorsantAccCodeID;
            m_SaleFactorMaster.VisitorName = "";
            m_SaleFactorMaster.GInvID = new Guid(cmbInv.SelectedValue.ToString());
            m_SaleFactorMaster.InvName = cmbInv.Text;
            m_SaleFactorMaster.CustomerNo = txtCustNo.Text;
            m_SaleFactorMaster.CustomerName = txtCustName.Text;
            m_SaleFactorMaster.GContactsID = new Guid();
            m_SaleFactorMaster.RequestMan = "";
            m_SaleFactorMaster.AccYear = BuyAndSale.CGolobalValue.year;
            m_SaleFactorMaster.BranchName = lblBranchName.Text;
            // The order Total is cast to long first and then multiplied, so with a factor of 10,
            // 125000.6 becomes 1250000.
            m_SaleFactorMaster.TotPrice = (long)order.Total * QFValue;
            m_SaleFactorMaster.ShowCustomerDebit = false;
            m_SaleFactorMaster.CustomerDebit = 0;
            m_SaleFactorMaster.SendWaysCode = 1;
            m_SaleFactorMaster.SumTotalPrice = (long)order.Total * QFValue;
            m_SaleFactorMaster.SaleFactorDescript1 = order.CustomerName + Environment.NewLine + order.CustomerMobile + Environment.NewLine + order.CustomerAddress;
            #region SaleFactorDescript
            if (m_SaleFactorMaster.SaleFactorDescript2 == null)
                m_SaleFactorMaster.SaleFactorDescript2 = "";
            if (m_SaleFactorMaster.SaleFactorDescript3 == null)
                m_SaleFactorMaster.SaleFactorDescript3 = "";
            if (m_SaleFactorMaster.SaleFactorDescript4 == null)
                m_SaleFactorMaster.SaleFactorDescript4 = "";
            if (m_SaleFactorMaster.SaleFactorDescript5 == null)
                m_SaleFactorMaster.SaleFactorDescript5 = "";
            #endregion
            m_SaleFactorMaster.SaleFactorTime = CGlobalValue.GetCurrentTime();
            m_SaleFactorMaster.GCreatedBy = BuyAndSale.CGolobalValue.GuCode;
            m_SaleFactorMaster.CreatedDate = CGlobalValue.GetCurrentDate();
            m_SaleFactorMaster.LastUpdatedDate = "";
            m_SaleFactorMaster.OkDate = "";
            // The status code set earlier is replaced here with 9, and 9 is the value that is
            // saved.
            m_SaleFactorMaster.SaleFactorStatusCode = 9;//sabte sanad
            m_SaleFactorMaster.MabnaKind = 1;
            m_SaleFactorMaster.GMabnaOperID = new Guid();
            m_SaleFactorMaster.HaveActivity = false;

            #endregion
            m_SaleFactorMaster.LstSaleFactorDetail = new List<SaleFactorDetailModel>();
            m_SaleFactorMaster.LstSaleFactorToVisitor = new List<SaleFactorToVisitorModel>();
            #region DetailRegion
            m_SaleFactorMaster.LstSaleFactorElement = new List<SaleFactorElementModel>();

            SaleFactorDetailModel m_SaleFactorDetail;

            // RowId numbers the product lines from 1 in the order they arrive. The shipping line
            // added later gets no RowId here.
            int rowId = 1;
            foreach (var item in order.Products)
            {
                m_SaleFactorDetail = new SaleFactorDetailModel();
                m_SaleFactorDetail.AwardAmount = 0;
                // TorrevanDescription, when it is not empty, takes the place of the site product
                // name as the line text.
                m_SaleFactorDetail.Descript = (string.IsNullOrEmpty(item.TorrevanDescription)) ? item.Name : item.TorrevanDescription;
                m_SaleFactorDetail.GAwardKalaID = new Guid();
                m_SaleFactorDetail.GCompanyID = new Guid();
                m_SaleFactorDetail.GKalaID = item.CombinationId;
                m_SaleFactorDetail.GKalaSecUnitID = new Guid();
                m_SaleFactorDetail.Quantity = decimal.Parse(item.Quantity);
                m_SaleFactorDetail.RadyabiNo = "";
                m_SaleFactorDetail.SecUnitPrice = 0;
                m_SaleFactorDetail.SecUnitQuantity = 0;
                m_SaleFactorDetail.RowId = rowId;
                m_SaleFactorDetail.SefareshNo = "";
                // With tax on, the whole line is netted, rounded, then divided by the quantity, so
                // the line total comes out whole. For example price 109000, quantity 2, factor 1
                // gives 218000 * 100 / 109 = 200000, so the unit price is 100000.
                if (chkTax.Checked)
                {
                    decimal netLineTotal = ((item.Price * QFValue * m_SaleFactorDetail.Quantity) * (100) / 109);
                    decimal roundedNetLineTotal=Math.Round(netLineTotal);
                    m_SaleFactorDetail.UnitPrice = roundedNetLineTotal / m_SaleFactorDetail.Quantity;
                }
                else
                    m_SaleFactorDetail.UnitPrice = item.Price * QFValue;
                m_SaleFactorDetail.ListSaleFactorElementModel3 = new List<SaleFactorDetailElementModel>();
                m_SaleFactorDetail.ListSaleFactorElementModel4 = new List<SaleFactorDetailElementModel>();
                if (txtTax.Text != "" && chkTax.Checked)
                {
                    var m_SaleFactorDetailElement = new SaleFactorDetailElementModel();
                    m_SaleFactorDetailElement.CalcKindCode = (byte)BuyAndSale.Tools.SaleCalkKindEnum.Afzayeshi;
                    // The tax element is 9 percent of the line's QFPrice. OtherCost below is the
                    // sum of the tax elements, so it is 0 when no tax element was added.
                    m_SaleFactorDetailElement.ElementPrice = m_SaleFactorDetail.QFPrice * 9 / 100;
                    m_SaleFactorDetailElement.ElementPercent = 9;
                    m_SaleFactorDetailElement.GElementID = new Guid(txtTax.Tag.ToString());
                    m_SaleFactorDetail.ListSaleFactorElementModel3.Add(m_SaleFactorDetailElement);
                }
                m_SaleFactorDetail.OtherCost = m_SaleFactorDetail.ListSaleFactorElementModel3.Sum(p => p.ElementPrice);
                m_SaleFactorDetail.GInvID = new Guid(cmbInv.SelectedValue.ToString());
                m_SaleFactorDetail.SefareshNo = "";
                m_SaleFactorDetail.RadyabiNo = "";
                if (m_SaleFactorDetail.Descript == null) m_SaleFactorDetail.Descript = "";
                m_SaleFactorMaster.LstSaleFactorDetail.Add(m_SaleFactorDetail);
                rowId++;
            }
            #region ShippingRegion
            // productsTotal is the products total, scaled. It is the base for the coupon percent and
            // for splitting amounts over the lines. If it is 0, the divisions below throw.
            decimal productsTotal = order.TotalProducts * QFValue;
            if (order.TotalShipping > 0 && txtGkalaServiceId.Text != "")
            {
                m_SaleFactorDetail = new SaleFactorDetailModel();
                m_SaleFactorDetail.AwardAmount = 0;
                m_SaleFactorDetail.Descript = order.CustomerAddress;
                m_SaleFactorDetail.GAwardKalaID = new Guid();
                m_SaleFactorDetail.GCompanyID = new Guid();
                m_SaleFactorDetail.GKalaID = new Guid(txtGkalaServiceId.Tag.ToString());
                m_SaleFactorDetail.GInvID = new Guid(cmbInv.SelectedValue.ToString());
                m_SaleFactorDetail.GKalaSecUnitID = new Guid();
                m_SaleFactorDetail.Quantity = 1;
                m_SaleFactorDetail.SefareshNo = "";
                m_SaleFactorDetail.RadyabiNo = "";
                m_SaleFactorDetail.SecUnitPrice = 0;
                m_SaleFactorDetail.SecUnitQuantity = 0;
                m_SaleFactorDetail.UnitPrice = (order.TotalShipping * QFValue);
                m_SaleFactorDetail.ListSaleFactorElementModel3 = new List<SaleFactorDetailElementModel>();
                m_SaleFactorDetail.ListSaleFactorElementModel4 = new List<SaleFactorDetailElementModel>();
                m_SaleFactorMaster.LstSaleFactorDetail.Add(m_SaleFactorDetail);
            }


            // Only the first sale element that has CalcKindCode 1, ElementKindCode 1 and Active 1
            // is used. It carries the coupon discount for the whole invoice, and the loop stops
            // there.
            var saleElements = new SaleElementBLL().SelectAll();
            foreach (var row in saleElements)
            {
                if (row.CalcKindCode == 1 && row.ElementKindCode == 1 && row.Active == 1)
                {
                    m_SaleFactorMaster.LstSaleFactorElement = new List<SaleFactorElementModel>();
                    var m_SaleFactorElementModel3 = new SaleFactorElementModel();
                    m_SaleFactorElementModel3.ElementName = row.ElementName;
                    // The percent is the scaled coupon over the scaled products total. For example
                    // a coupon of 5000 at factor 10 gives 50000, and against a total of 1000000
                    // that is 5 percent.
                    m_SaleFactorElementModel3.ElementPercent = decimal.Parse(order.CouponDiscounts) * QFValue * 100 / productsTotal;
                    m_SaleFactorElementModel3.ElementPrice = decimal.Parse(order.CouponDiscounts) * QFValue;
                    m_SaleFactorElementModel3.GSaleElementID = row.GSaleElementsID;
                    // A zero coupon leaves the header element list empty, because the list was
                    // replaced just above.
                    if (m_SaleFactorElementModel3.ElementPrice > 0)
                    {
                        m_SaleFactorMaster.LstSaleFactorElement.Add(m_SaleFactorElementModel3);
                    }

                    break;
                }
            }

            #endregion
            // The scaled coupon is spread over every detail line, the shipping line included, in
            // proportion to TotalPrice. Each share is cut to long. otherCost stays 0 here, so its
            // shares are all zero.
            decimal sumOtherCost = 0, sumDiscount = 0, otherCostShare = 0, discountShare = 0;
            decimal otherCost = 0, discount = decimal.Parse(order.CouponDiscounts) * QFValue;
            foreach (var dr in m_SaleFactorMaster.LstSaleFactorDetail)
            {
                // Each share is the line's TotalPrice times the amount, divided by productsTotal.
                // For example a discount of 100 over lines of 100 and 200 out of 300 gives 33 and
                // 66.
                otherCostShare = (dr.TotalPrice * otherCost) / productsTotal;
                sumOtherCost += (long)(otherCostShare);
                dr.OtherCost_Koli = (long)(otherCostShare);

                discountShare = (dr.TotalPrice * discount) / productsTotal;
                sumDiscount += (long)(discountShare);
                dr.Discount_Koli = (long)(discountShare);
            }
            // The rounding remainder goes to the first line with a nonzero TotalPrice. In the
            // example, 100 - 99 = 1 is added, giving 34 and 66, so the shares add up to the full
            // discount.
            foreach (var dr in m_SaleFactorMaster.LstSaleFactorDetail)
            {
                if (dr.TotalPrice == 0) continue;
                dr.OtherCost_Koli += otherCost - sumOtherCost;
                dr.Discount_Koli += discount - sumDiscount;
                break;
            }
            #endregion
            try
            {
                // The master id is made here, before the save, so UpdateSaleSanad and the return
                // value can use it.
                m_SaleFactorMaster.GSaleFactorMasterID = Guid.NewGuid();
                var saleFactorBll = new SaleFactorMasterBLL();
                // The model returned by Insert_Update_WithoutSanad replaces the local one, and its
                // GSaleFactorMasterID is what this method returns.
                m_SaleFactorMaster = saleFactorBll.Insert_Update_WithoutSanad(m_SaleFactorMaster, 1);
                if (status)
                {
                    saleFactorBll.UpdateSaleSanad(m_SaleFactorMaster.GSaleFactorMasterID, false, 2);
                }
            }
            catch (Exception ex)
            {
                string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime);
                ShowErrorCount();
                // A save failure is logged without an order id. The caller logs nothing more and
                // shows its generic failure row.
                return Guid.Empty;
            }

            return m_SaleFactorMaster.GSaleFactorMasterID;
        }
        /// <summary>
        /// Opens the current log file with the shell, so the file type's default program shows it.
        /// </summary>
        private void lnkGeneric_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(CGlobalValue.currentLogFilePath());
        }
        /// <summary>
        /// Maps a site product to a local item Guid through WebShopDAL. Guid.Empty means no match,
        /// and SyncData rejects the order in that case.
        /// </summary>
        Guid GetGKalaID(WebZi.Models.ProductModel item)
        {
            return WebShopDAL.SelectGKalaIDByWebShopIDWebZi(item);
        }
        /// <summary>
        /// Checks the version and the required selections, then starts the timers and locks the
        /// settings. The first round runs after one full interval, not at once.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            #region CheckVersion
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                DPA.CommonLibrary.FMessageBox.Show($"ورژن باتیز [{WebShopDAL.GetVersionTorrevan()}] با ورژن برنامه [{WebShopDAL.GetVersion()}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید");
                return;
            }
            #endregion
            CGlobalValue.Log("کلیک بر روی دکمه شروع  -  فرم بروزرسانی اتوماتیک");
            // Each required lookup is checked in turn, and only the first empty one is reported.
            // The tax element is not required; without it no tax elements are booked.
            if (txtBranchCode.Text == "")
            {
                MessageBox.Show("مرکز فروش را انتخاب نمایید.");
                return;
            }
            else if (txtDetailGroup.Text == "")
            {
                MessageBox.Show("گروه تفضیلی را انتخاب نمایید.");
                return;
            }
            else if (txtCustNo.Text == "")
            {
                MessageBox.Show("مشتری نقدی را وارد نمایید");
                return;
            }
            else if (txtDiscount.Text == "")
            {
                MessageBox.Show("تخفیف سطری را انتخاب نمایید.");
                return;
            }
            else if (txtGkalaServiceId.Text == "")
            {
                MessageBox.Show("حمل (خدمات) را انتخاب نمایید.");
                return;
            }
            else if (txtMinute.Text == "")
            {
                MessageBox.Show("زمان را مشخص کنید");
                return;
            }
            // The interval is read again from txtMinute, so an edit made before Start is used. For
            // time 10 it is 10 * 60000 + 1000 = 601000 ms.
            int.TryParse(txtMinute.Text, out time);
            timer1.Interval = (time * 60000) + 1000;
            timer2.Enabled = true;
            timer1.Enabled = true;
            lblStatus.Text = "لطفا منتظر بمانید...";
            // Every non-label control in groupBox1 is disabled except buttonStop and txtMinute,
            // matched by lowercase Name. buttonStop's Enabled state is what SyncData's finally
            // block reads to decide whether to restart the timers.
            foreach (Control ctrl in groupBox1.Controls)
            {
                if (ctrl is Label)
                    continue;
                else if (ctrl.Name.ToLower() == "buttonstop" || ctrl.Name.ToLower() == "txtminute")
                {
                    ctrl.Enabled = true;
                }
                else
                    ctrl.Enabled = false;
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Stops both timers, resets the countdown to the full period, and unlocks every non-label
        /// control except Stop itself. A disabled Stop button then tells a running round not to
        /// restart the timers.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه توقف  -  فرم بروزرسانی اتوماتیک");
            timer2.Enabled = false;
            timer1.Enabled = false;
            lblStatus.Text = "لطفا بر روی دکمه شروع کلیک نمایید ";
            // Same reset as in the constructor: for time 5 the label shows "04:60".
            _secend = (time - 1) < 0 ? time : 60;
            _minute = (time - 1) < 0 ? 0 : (time - 1);
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
            foreach (Control ctrl in groupBox1.Controls)
            {
                if (ctrl is Label)
                    continue;
                else if (ctrl.Name.ToLower() == "buttonstop")
                {
                    ctrl.Enabled = false;
                }
                else
                    ctrl.Enabled = true;
            }
        }
        private void buttonExit_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه خروج  -  فرم بروزرسانی اتوماتیک");
            Close();
        }
        /// <summary>
        /// Returns the cash customer's Guid from txtCustNo.Tag only when the id is 0. Null and any
        /// other id return an empty Guid.
        /// </summary>
        private Guid GetGCustomerID(int? id_customer, Guid GCustGroupID, Guid GDetailID)
        {
            if (id_customer == null)
                return new Guid();
            else if (id_customer == 0)
            {
                return new Guid(txtCustNo.Tag.ToString());
            }
            return new Guid();
        }
        private void FormServiceOrderSync_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick a sales branch. The code goes in the text box, the branch Guid in its
        /// Tag, and the name in lblBranchName and on the invoice.
        /// </summary>
        private void btnBranch_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مرکز فروش  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking)
            {
                return;
            }
            FormBranchesMain frm = new FormBranchesMain(true, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtBranchCode.Text = frm.m_CurrentBranches.BranchCode;
                // SyncData, RegOrder and RegFactor all build the branch Guid from this Tag with
                // new Guid(Tag.ToString()).
                txtBranchCode.Tag = frm.m_CurrentBranches.GBranchId;
                lblBranchName.Text = frm.m_CurrentBranches.BranchName;
            }
        }

        /// <summary>
        /// Picks the line-discount element for the chosen branch. A branch must be chosen first
        /// because the dialog is built from its Guid.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب تخفیف سطری  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking || txtBranchCode.Text == "") return;
            Guid BranchID = new Guid(txtBranchCode.Tag.ToString());
            FormSaleElementSelect frm = new FormSaleElementSelect(BranchID, 0, 0, "", 4, new List<PreFactorDetailElementModel>(), 1);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtDiscount.Text = frm.drv["SaleElementsID"].ToString();
                // The element Guid stored here becomes GElementID of every discount element that
                // RegOrder adds.
                txtDiscount.Tag = new Guid(frm.drv["GSaleElementsID"].ToString());
                lblDiscount.Text = frm.drv["ElementName"].ToString();
            }
        }

        /// <summary>
        /// Picks the tax element in the same way. It differs from the discount lookup only in the
        /// fourth argument passed to FormSaleElementSelect (3 here, 4 there).
        /// </summary>
        private void btnTax_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مالیات و عوارض  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking || txtBranchCode.Text == "") return;
            Guid BranchID = new Guid(txtBranchCode.Tag.ToString());
            FormSaleElementSelect frm = new FormSaleElementSelect(BranchID, 0, 0, "", 3, new List<PreFactorDetailElementModel>(), 1);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtTax.Text = frm.drv["SaleElementsID"].ToString();
                // The Guid stored here is used as GElementID of every tax element added when
                // chkTax is checked.
                txtTax.Tag = new Guid(frm.drv["GSaleElementsID"].ToString());
                lblTax.Text = frm.drv["ElementName"].ToString();
            }
        }
        /// <summary>
        /// Picks the detail group. Its Guid is kept in txtDetailGroup.Tag and its name in the text
        /// box, which Start requires to be filled.
        /// </summary>
        private void btnDetailGroup_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب گروه مشتریان  -  فرم بروزرسانی اتوماتیک");
            var frm = new FormLookUpDetailGroup();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtDetailGroup.Tag = new Guid(frm.drvDtlGroup["GDetailId"].ToString());
                txtDetailGroup.Text = frm.drvDtlGroup["DetailName"].ToString();
            }
        }
        /// <summary>
        /// Picks the item used for shipping lines. Both booking methods add a shipping line only
        /// when this text is set and the order's TotalShipping is positive.
        /// </summary>
        private void btnHaml_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب خدمات حمل  -  فرم بروزرسانی اتوماتیک");
            BuyAndSale.FormKalaList frm = new BuyAndSale.FormKalaList();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtGkalaServiceId.Tag = frm.KalaSelect.GKalaID;
                txtGkalaServiceId.Text = frm.KalaSelect.KalaName;
            }
        }

        /// <summary>
        /// A round tick. The countdown is stopped so it does not run during the round, and SyncData
        /// turns both timers back on at its end if the session is still running.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            lblTime.Text = "شروع عملیات";
            Application.DoEvents();
            SyncData();
            // The date window is moved to yesterday through tomorrow after each round, so long
            // sessions follow the current day.
            txtFromDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(-1));
            txtToDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(1));
        }

        /// <summary>
        /// Once-a-second countdown. When both parts reach zero it resets to the full period, and
        /// when the seconds reach zero it takes one minute off.
        /// </summary>
        private void Timer2_Tick(object sender, EventArgs e)
        {
            // Reset at zero. For time 5 the values become 4 and 60, and the decrement below shows
            // "04:59".
            if (_secend == 0 && _minute == 0)
            {
                _secend = (time - 1) < 0 ? time : 60;
                _minute = (time - 1) < 0 ? 0 : (time - 1);
            }
            #region Sec_Min
            // Carry. When the seconds are 0 and time is positive, the seconds become 60 and the
            // minutes drop by one, so the next display is mm:59.
            if (_secend == 0 && time > 0)
            {
                _secend = 60;
                _minute--;
            }
            _secend--;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
            #endregion
        }

        /// <summary>
        /// Applies a new round length at once: the interval and the countdown are recomputed the
        /// same way as in the constructor, and the change is logged.
        /// </summary>
        private void TxtMinute_TextChanged(object sender, EventArgs e)
        {
            CGlobalValue.Log($"تغییر فیلد زمان به مقدار : {txtMinute.Text} فرم بروزرسانی اتوماتیک");
            int.TryParse(txtMinute.Text, out time);
            timer1.Interval = (time * 60000) + 1000;
            _secend = (time - 1) < 0 ? time : 60;
            _minute = (time - 1) < 0 ? 0 : (time - 1);
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');

        }

        /// <summary>
        /// Picks the cash customer. GCustomerID goes to txtCustNo.Tag for both booking methods, and
        /// GSubDetailID goes to txtCustName.Tag for RegFactor.
        /// </summary>
        private void btnSelectCust_Click(object sender, EventArgs e)
        {
            var frm = new BuyAndSale.FormCustomerList(CustomerKind.HaghighiNaghdi, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtCustNo.Tag = frm.CustomerSelect.GCustomerID;
                txtCustNo.Text = frm.CustomerSelect.CustNo;
                txtCustName.Text = frm.CustomerSelect.CustName;
                txtCustName.Tag = frm.CustomerSelect.GSubDetailID;
            }
        }

        #region Designer
        /// <summary>
        /// Container for the components that need disposing: the binding sources and both timers.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container's components, which stops the timers, then the base form.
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
        /// Creates the controls and binds the grid to bsOrders. It sets timer1 to 300000 ms and
        /// timer2 to 1000 ms, and the constructor and Start then set timer1's interval from
        /// txtMinute.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout grdOrders_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WEbZiFormServiceOrderSync));
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.bsOrders = new System.Windows.Forms.BindingSource(this.components);
            this.grdOrders = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbInv = new System.Windows.Forms.ComboBox();
            this.InvBS = new System.Windows.Forms.BindingSource(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.chkTax = new System.Windows.Forms.CheckBox();
            this.txtCustNo = new System.Windows.Forms.TextBox();
            this.txtCustName = new System.Windows.Forms.Label();
            this.btnSelectCust = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.errorLog = new System.Windows.Forms.LinkLabel();
            this.cmbCustomerGroup = new System.Windows.Forms.ComboBox();
            this.bsCustomerGroup = new System.Windows.Forms.BindingSource(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMinute = new System.Windows.Forms.TextBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtToDate = new System.Windows.Forms.TextBox();
            this.txtFromDate = new System.Windows.Forms.TextBox();
            this.ChkTooman = new System.Windows.Forms.CheckBox();
            this.txtTax = new System.Windows.Forms.TextBox();
            this.lblTax = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.btnTax = new System.Windows.Forms.Button();
            this.txtGkalaServiceId = new System.Windows.Forms.TextBox();
            this.txtDetailGroup = new System.Windows.Forms.TextBox();
            this.txtBranchCode = new System.Windows.Forms.TextBox();
            this.btnDiscount = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.btnHaml = new System.Windows.Forms.Button();
            this.btnDetailGroup = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBranch = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InvBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCustomerGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Image = Resources.apply_f2;
            this.buttonStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStart.Location = new System.Drawing.Point(27, 19);
            this.buttonStart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(87, 28);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "شروع";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Image = Resources.delete;
            this.buttonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStop.Location = new System.Drawing.Point(27, 49);
            this.buttonStop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(87, 28);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "توقف";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Image = Resources.Redo;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExit.Location = new System.Drawing.Point(27, 80);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(87, 28);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "خروج";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // bsOrders
            // 
            this.bsOrders.DataSource = typeof(TorrevanSaleRequestModel);
            // 
            // grdOrders
            // 
            this.grdOrders.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.grdOrders.AlternatingColors = true;
            this.grdOrders.DataSource = this.bsOrders;
            this.grdOrders.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            grdOrders_DesignTimeLayout.LayoutString = resources.GetString("grdOrders_DesignTimeLayout.LayoutString");
            this.grdOrders.DesignTimeLayout = grdOrders_DesignTimeLayout;
            this.grdOrders.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdOrders.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.grdOrders.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grdOrders.GroupByBoxVisible = false;
            this.grdOrders.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grdOrders.Location = new System.Drawing.Point(0, 210);
            this.grdOrders.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.RecordNavigator = true;
            this.grdOrders.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdOrders.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdOrders.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.RowPosition;
            this.grdOrders.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdOrders.Size = new System.Drawing.Size(924, 340);
            this.grdOrders.TabIndex = 25;
            this.grdOrders.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.grdOrders.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdOrders.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.grdOrders.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdOrders.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.grdOrders.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.grdOrders.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.grdOrders.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbInv);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.chkTax);
            this.groupBox1.Controls.Add(this.txtCustNo);
            this.groupBox1.Controls.Add(this.txtCustName);
            this.groupBox1.Controls.Add(this.btnSelectCust);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.errorLog);
            this.groupBox1.Controls.Add(this.cmbCustomerGroup);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtMinute);
            this.groupBox1.Controls.Add(this.lblTime);
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.buttonExit);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtToDate);
            this.groupBox1.Controls.Add(this.txtFromDate);
            this.groupBox1.Controls.Add(this.ChkTooman);
            this.groupBox1.Controls.Add(this.txtTax);
            this.groupBox1.Controls.Add(this.lblTax);
            this.groupBox1.Controls.Add(this.txtDiscount);
            this.groupBox1.Controls.Add(this.lblDiscount);
            this.groupBox1.Controls.Add(this.btnTax);
            this.groupBox1.Controls.Add(this.txtGkalaServiceId);
            this.groupBox1.Controls.Add(this.txtDetailGroup);
            this.groupBox1.Controls.Add(this.txtBranchCode);
            this.groupBox1.Controls.Add(this.btnDiscount);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblBranchName);
            this.groupBox1.Controls.Add(this.btnHaml);
            this.groupBox1.Controls.Add(this.btnDetailGroup);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnBranch);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.buttonStart);
            this.groupBox1.Controls.Add(this.buttonStop);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(924, 202);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // cmbInv
            // 
            this.cmbInv.DataSource = this.InvBS;
            this.cmbInv.DisplayMember = "InvName";
            this.cmbInv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInv.FormattingEnabled = true;
            this.cmbInv.Location = new System.Drawing.Point(528, 140);
            this.cmbInv.Name = "cmbInv";
            this.cmbInv.Size = new System.Drawing.Size(285, 24);
            this.cmbInv.TabIndex = 41;
            this.cmbInv.TabStop = false;
            this.cmbInv.ValueMember = "GInvID";
            // 
            // InvBS
            // 
            this.InvBS.DataSource = typeof(Inventory.Entity.InvModel);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(819, 143);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(28, 16);
            this.label11.TabIndex = 42;
            this.label11.Text = "انبار";
            // 
            // chkTax
            // 
            this.chkTax.AutoSize = true;
            this.chkTax.ForeColor = System.Drawing.Color.Red;
            this.chkTax.Location = new System.Drawing.Point(387, 172);
            this.chkTax.Name = "chkTax";
            this.chkTax.Size = new System.Drawing.Size(173, 20);
            this.chkTax.TabIndex = 33;
            this.chkTax.Text = "ارزش افزوده محاسبه شود؟";
            this.chkTax.UseVisualStyleBackColor = true;
            // 
            // txtCustNo
            // 
            this.txtCustNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustNo.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtCustNo.Location = new System.Drawing.Point(772, 113);
            this.txtCustNo.Name = "txtCustNo";
            this.txtCustNo.ReadOnly = true;
            this.txtCustNo.Size = new System.Drawing.Size(41, 23);
            this.txtCustNo.TabIndex = 29;
            // 
            // txtCustName
            // 
            this.txtCustName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtCustName.Location = new System.Drawing.Point(528, 115);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.Size = new System.Drawing.Size(204, 20);
            this.txtCustName.TabIndex = 31;
            // 
            // btnSelectCust
            // 
            this.btnSelectCust.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectCust.Location = new System.Drawing.Point(738, 113);
            this.btnSelectCust.Name = "btnSelectCust";
            this.btnSelectCust.Size = new System.Drawing.Size(28, 24);
            this.btnSelectCust.TabIndex = 30;
            this.btnSelectCust.TabStop = false;
            this.btnSelectCust.Text = "...";
            this.btnSelectCust.UseVisualStyleBackColor = true;
            this.btnSelectCust.Click += new System.EventHandler(this.btnSelectCust_Click);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(819, 116);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 16);
            this.label12.TabIndex = 32;
            this.label12.Text = "مشتری نقدی";
            // 
            // errorLog
            // 
            this.errorLog.ActiveLinkColor = System.Drawing.Color.Red;
            this.errorLog.AutoSize = true;
            this.errorLog.LinkColor = System.Drawing.Color.Red;
            this.errorLog.Location = new System.Drawing.Point(27, 143);
            this.errorLog.Name = "errorLog";
            this.errorLog.Size = new System.Drawing.Size(63, 16);
            this.errorLog.TabIndex = 28;
            this.errorLog.TabStop = true;
            this.errorLog.Text = "linkLabel1";
            // 
            // cmbCustomerGroup
            // 
            this.cmbCustomerGroup.DataSource = this.bsCustomerGroup;
            this.cmbCustomerGroup.DisplayMember = "GroupName";
            this.cmbCustomerGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomerGroup.FormattingEnabled = true;
            this.cmbCustomerGroup.Location = new System.Drawing.Point(130, 83);
            this.cmbCustomerGroup.Name = "cmbCustomerGroup";
            this.cmbCustomerGroup.Size = new System.Drawing.Size(285, 24);
            this.cmbCustomerGroup.TabIndex = 27;
            this.cmbCustomerGroup.ValueMember = "GCustomerGroupID";
            // 
            // bsCustomerGroup
            // 
            this.bsCustomerGroup.DataSource = typeof(BuyAndSale.Entity.CustomerGroupModel);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(421, 86);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 16);
            this.label10.TabIndex = 26;
            this.label10.Text = "گروه مشتری";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(324, 143);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 16);
            this.label8.TabIndex = 23;
            this.label8.Text = "دقیقه";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(421, 143);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 16);
            this.label7.TabIndex = 22;
            this.label7.Text = "زمان";
            // 
            // txtMinute
            // 
            this.txtMinute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMinute.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtMinute.Location = new System.Drawing.Point(368, 140);
            this.txtMinute.Name = "txtMinute";
            this.txtMinute.Size = new System.Drawing.Size(47, 23);
            this.txtMinute.TabIndex = 21;
            this.txtMinute.Text = "5";
            this.txtMinute.TextChanged += new System.EventHandler(this.TxtMinute_TextChanged);
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblTime.Location = new System.Drawing.Point(27, 173);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(32, 16);
            this.lblTime.TabIndex = 20;
            this.lblTime.Text = "زمان";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblStatus.Location = new System.Drawing.Point(130, 173);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(204, 16);
            this.lblStatus.TabIndex = 19;
            this.lblStatus.Text = "لطفا بر روی دکمه شروع کلیک نمایید";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(236, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "تا تاریخ";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(421, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 16);
            this.label5.TabIndex = 17;
            this.label5.Text = "از تاریخ";
            // 
            // txtToDate
            // 
            this.txtToDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtToDate.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtToDate.Location = new System.Drawing.Point(130, 113);
            this.txtToDate.Name = "txtToDate";
            this.txtToDate.Size = new System.Drawing.Size(103, 23);
            this.txtToDate.TabIndex = 16;
            // 
            // txtFromDate
            // 
            this.txtFromDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFromDate.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtFromDate.Location = new System.Drawing.Point(310, 113);
            this.txtFromDate.Name = "txtFromDate";
            this.txtFromDate.Size = new System.Drawing.Size(105, 23);
            this.txtFromDate.TabIndex = 15;
            // 
            // ChkTooman
            // 
            this.ChkTooman.AutoSize = true;
            this.ChkTooman.Checked = true;
            this.ChkTooman.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkTooman.ForeColor = System.Drawing.Color.Red;
            this.ChkTooman.Location = new System.Drawing.Point(582, 172);
            this.ChkTooman.Name = "ChkTooman";
            this.ChkTooman.Size = new System.Drawing.Size(230, 20);
            this.ChkTooman.TabIndex = 14;
            this.ChkTooman.Text = "قیمت های سایت به تومان می باشد.";
            this.ChkTooman.UseVisualStyleBackColor = true;
            // 
            // txtTax
            // 
            this.txtTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTax.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtTax.Location = new System.Drawing.Point(772, 83);
            this.txtTax.Name = "txtTax";
            this.txtTax.ReadOnly = true;
            this.txtTax.Size = new System.Drawing.Size(41, 23);
            this.txtTax.TabIndex = 10;
            // 
            // lblTax
            // 
            this.lblTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTax.Location = new System.Drawing.Point(528, 84);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(204, 20);
            this.lblTax.TabIndex = 12;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscount.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtDiscount.Location = new System.Drawing.Point(772, 54);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.ReadOnly = true;
            this.txtDiscount.Size = new System.Drawing.Size(41, 23);
            this.txtDiscount.TabIndex = 10;
            // 
            // lblDiscount
            // 
            this.lblDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDiscount.Location = new System.Drawing.Point(528, 55);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(204, 20);
            this.lblDiscount.TabIndex = 12;
            // 
            // btnTax
            // 
            this.btnTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTax.Location = new System.Drawing.Point(738, 82);
            this.btnTax.Name = "btnTax";
            this.btnTax.Size = new System.Drawing.Size(28, 24);
            this.btnTax.TabIndex = 11;
            this.btnTax.TabStop = false;
            this.btnTax.Text = "...";
            this.btnTax.UseVisualStyleBackColor = true;
            this.btnTax.Click += new System.EventHandler(this.btnTax_Click);
            // 
            // txtGkalaServiceId
            // 
            this.txtGkalaServiceId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGkalaServiceId.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtGkalaServiceId.Location = new System.Drawing.Point(130, 52);
            this.txtGkalaServiceId.Name = "txtGkalaServiceId";
            this.txtGkalaServiceId.ReadOnly = true;
            this.txtGkalaServiceId.Size = new System.Drawing.Size(251, 23);
            this.txtGkalaServiceId.TabIndex = 10;
            // 
            // txtDetailGroup
            // 
            this.txtDetailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetailGroup.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtDetailGroup.Location = new System.Drawing.Point(130, 22);
            this.txtDetailGroup.Name = "txtDetailGroup";
            this.txtDetailGroup.ReadOnly = true;
            this.txtDetailGroup.Size = new System.Drawing.Size(251, 23);
            this.txtDetailGroup.TabIndex = 10;
            // 
            // txtBranchCode
            // 
            this.txtBranchCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBranchCode.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtBranchCode.Location = new System.Drawing.Point(772, 22);
            this.txtBranchCode.Name = "txtBranchCode";
            this.txtBranchCode.ReadOnly = true;
            this.txtBranchCode.Size = new System.Drawing.Size(41, 23);
            this.txtBranchCode.TabIndex = 10;
            // 
            // btnDiscount
            // 
            this.btnDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscount.Location = new System.Drawing.Point(738, 53);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(28, 24);
            this.btnDiscount.TabIndex = 11;
            this.btnDiscount.TabStop = false;
            this.btnDiscount.Text = "...";
            this.btnDiscount.UseVisualStyleBackColor = true;
            this.btnDiscount.Click += new System.EventHandler(this.btnDiscount_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(819, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "مالیات و عوارض";
            // 
            // lblBranchName
            // 
            this.lblBranchName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBranchName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBranchName.Location = new System.Drawing.Point(528, 23);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(204, 20);
            this.lblBranchName.TabIndex = 12;
            // 
            // btnHaml
            // 
            this.btnHaml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHaml.Location = new System.Drawing.Point(387, 51);
            this.btnHaml.Name = "btnHaml";
            this.btnHaml.Size = new System.Drawing.Size(28, 24);
            this.btnHaml.TabIndex = 11;
            this.btnHaml.TabStop = false;
            this.btnHaml.Text = "...";
            this.btnHaml.UseVisualStyleBackColor = true;
            this.btnHaml.Click += new System.EventHandler(this.btnHaml_Click);
            // 
            // btnDetailGroup
            // 
            this.btnDetailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailGroup.Location = new System.Drawing.Point(387, 21);
            this.btnDetailGroup.Name = "btnDetailGroup";
            this.btnDetailGroup.Size = new System.Drawing.Size(28, 24);
            this.btnDetailGroup.TabIndex = 11;
            this.btnDetailGroup.TabStop = false;
            this.btnDetailGroup.Text = "...";
            this.btnDetailGroup.UseVisualStyleBackColor = true;
            this.btnDetailGroup.Click += new System.EventHandler(this.btnDetailGroup_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(421, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "حمل (خدمات)";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(819, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "تخفیف سطری";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(421, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "گروه تفضیل";
            // 
            // btnBranch
            // 
            this.btnBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBranch.Location = new System.Drawing.Point(738, 21);
            this.btnBranch.Name = "btnBranch";
            this.btnBranch.Size = new System.Drawing.Size(28, 24);
            this.btnBranch.TabIndex = 11;
            this.btnBranch.TabStop = false;
            this.btnBranch.Text = "...";
            this.btnBranch.UseVisualStyleBackColor = true;
            this.btnBranch.Click += new System.EventHandler(this.btnBranch_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(819, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 16);
            this.label9.TabIndex = 13;
            this.label9.Text = "مركز فروش";
            // 
            // timer1
            // 
            this.timer1.Interval = 300000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.Timer2_Tick);
            // 
            // WEbZiFormServiceOrderSync
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(924, 553);
            this.Controls.Add(this.grdOrders);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WEbZiFormServiceOrderSync";
            this.ShowInTaskbar = true;
            this.Text = "بروزرسانی اتوماتیک سفارشات";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormServiceOrderSync_FormClosing);
            this.Load += new System.EventHandler(this.FormServiceOrderSync_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InvBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCustomerGroup)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonExit;
        /// <summary>
        /// Rows shown in the grid, one TorrevanSaleRequestModel per order. They are cleared at the
        /// start of each round.
        /// </summary>
        private System.Windows.Forms.BindingSource bsOrders;
        private Janus.Windows.GridEX.GridEX grdOrders;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Its Tag holds the branch Guid chosen in btnBranch_Click. The Text is only checked for
        /// emptiness.
        /// </summary>
        private System.Windows.Forms.TextBox txtBranchCode;
        private System.Windows.Forms.Label lblBranchName;
        private System.Windows.Forms.Button btnBranch;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Its Tag holds the Guid of the tax element. An empty Text means no tax elements are
        /// booked.
        /// </summary>
        private System.Windows.Forms.TextBox txtTax;
        private System.Windows.Forms.Label lblTax;
        /// <summary>
        /// Its Tag holds the Guid of the line-discount element.
        /// </summary>
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.Button btnTax;
        private System.Windows.Forms.Button btnDiscount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDetailGroup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDetailGroup;
        /// <summary>
        /// Checked by default, so every site amount is multiplied by 10 unless it is unchecked.
        /// </summary>
        private System.Windows.Forms.CheckBox ChkTooman;
        /// <summary>
        /// Its Tag holds the Guid of the shipping service item. Its Text shows the item name and
        /// also gates the shipping line.
        /// </summary>
        private System.Windows.Forms.TextBox txtGkalaServiceId;
        private System.Windows.Forms.Button btnHaml;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Start and end of the fetch range as Shamsi text with '/'. They are also passed to
        /// FilterIds and are overwritten after every round.
        /// </summary>
        private System.Windows.Forms.TextBox txtToDate;
        private System.Windows.Forms.TextBox txtFromDate;
        /// <summary>
        /// Runs one SyncData round per interval. It is off during the round and is turned back on
        /// by SyncData's finally block.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblStatus;
        /// <summary>
        /// One-second tick for the countdown label. It is stopped when a round starts and turned
        /// back on when the round ends.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Minutes between rounds. It stays editable while running, and each edit resets the
        /// interval and the countdown.
        /// </summary>
        private System.Windows.Forms.TextBox txtMinute;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbCustomerGroup;
        private System.Windows.Forms.BindingSource bsCustomerGroup;
        private System.Windows.Forms.LinkLabel errorLog;
        /// <summary>
        /// Shows the customer number. Its Tag holds the customer Guid used by both booking methods.
        /// </summary>
        private System.Windows.Forms.TextBox txtCustNo;
        /// <summary>
        /// A Label, despite its name. Its Tag holds the sub-detail Guid that RegFactor reads.
        /// </summary>
        private System.Windows.Forms.Label txtCustName;
        private System.Windows.Forms.Button btnSelectCust;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// When checked, line prices are booked net of 9 percent tax, and a 9 percent tax element
        /// is added if one was chosen.
        /// </summary>
        private System.Windows.Forms.CheckBox chkTax;
        /// <summary>
        /// Inventory used for the stock check and stored on every invoice line. Its SelectedValue
        /// is the GInvID Guid.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbInv;
        private System.Windows.Forms.BindingSource InvBS;
        private System.Windows.Forms.Label label11;
        #endregion
    }
}
