/*
 * Runs a timed loop that pulls web-shop orders through OrdersFactory and records each one as a
 * sale request, sale factor or pre-factor, chosen by CGlobalValue.RegType. Start validates the
 * form and saves settings, then timer1 calls SyncData once per interval while timer2 shows a
 * countdown. SyncData works through a local queue kept by bistbaftClass: when the queue is empty
 * it refills it from the site's orders for the date range, then resolves customer and goods for
 * each queued order, builds the document and records the order through WebShopDAL. Settings
 * round-trip through a text file by line position.
 */
using _20Baft.Factories;
using _20Baft.Models;
using Commponet.MRM;
using DPA.CommonLibrary;

using DPA.CRMModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;

using System.Linq;
using System.Windows.Forms;
using WebShopSync.DataAccess;
using ArgessAccBusiness;
using ArgessAccModel;
using ArgessAccData;
using ArgessAccWin;
using BuyAndSale;
using BuyAndSale.Business;
using BuyAndSale.Data;
using BuyAndSale.Entity;
using Inventory.Business;
using Inventory.Data;
using Inventory.Entity;
using Newtonsoft.Json;

namespace WebShopSync
{
    /// <summary>
    /// The form keeps its working state in its controls. Ids chosen in lookup dialogs live in the
    /// Tag of the matching text box, and each run reads them back with new Guid(Tag.ToString()), so
    /// an empty Tag or one that is not Guid text makes that step throw.
    /// </summary>
    public class BistBaftFormServiceOrderSync : frmBase
    {
        /// <summary>
        /// Order API client built once in the constructor from CGlobalValue.Account and BaseUrl.
        /// SyncData calls GetOrdersByDate to refill the queue and GetOrder to fetch one order's
        /// details.
        /// </summary>
        OrdersFactory factory;
        /// <summary>
        /// Rows shown in grdOrders. SyncData clears it at the start of each run, so the grid lists
        /// only the outcomes of the latest run.
        /// </summary>
        private BindingSource bsOrders;
        private Janus.Windows.GridEX.GridEX grdOrders;
        /// <summary>
        /// True from a successful Start until Stop. SyncData's finally block copies it into both
        /// timers' Enabled, so a Stop clicked while a run is pumping messages leaves the timers off
        /// when that run ends.
        /// </summary>
        private bool IsWorking = false;
        /// <summary>
        /// Triggers SyncData once per interval. Its Interval is minutes × 60000 + 1000, so 5
        /// minutes gives 301000 ms, one second longer than the five-minute countdown that timer2
        /// shows.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Ticks once a second to drive the countdown in Timer2_Tick. Timer1_Tick turns it off
        /// while a run is in progress.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// Countdown seconds and minutes shown in lblTime. Seconds start at 60 rather than 59, so a
        /// 5-minute interval first shows 04:60 and the first tick shows 04:59.
        /// </summary>
        private int _secend = 0;
        private int _minute = 0;
        /// <summary>
        /// Customer groups feed cmbCustomerGroup and InvBS feeds cmbInv. Both are filled in the
        /// Load handler before ReadSetting runs, so the saved SelectedValue ids can match an item.
        /// </summary>
        private BindingSource bsCustomerGroup;
        /// <summary>
        /// Interval in minutes, parsed from txtMinute. int.TryParse leaves 0 when the text is not a
        /// number.
        /// </summary>
        int time = 5;

        private BindingSource InvBS;
        private Button buttonStop;
        private Button buttonStart;
        private Label label9;
        private Button btnBranch;
        private Label label2;

        private Label label1;
        private Button btnDetailGroup;
        private Button btnHaml;
        private Label lblBranchName;
        private Button btnDiscount;
        /// <summary>
        /// Shows the branch code. Its Tag holds the branch id, either a Guid from btnBranch or a
        /// string from ReadSetting, and both forms parse back through new Guid(Tag.ToString()).
        /// </summary>
        private TextBox txtBranchCode;
        private TextBox txtDetailGroup;
        private TextBox txtGkalaServiceId;
        private Button btnTax;
        private Label lblDiscount;
        /// <summary>
        /// Text is the chosen discount element's code and Tag is its id. The builders add a
        /// discount element only while this text is non-empty, and Start refuses to run without it.
        /// </summary>
        private TextBox txtDiscount;
        private Label lblTax;
        /// <summary>
        /// Tag holds the tax element id that the builders attach when chkTax is checked.
        /// </summary>
        private TextBox txtTax;
        /// <summary>
        /// When checked, every site amount is multiplied by 10 through Coef in the document
        /// builders. The designer sets it checked by default.
        /// </summary>
        private CheckBox ChkTooman;
        private TextBox txtFromDate;
        private TextBox txtToDate;
        private Label label5;
        private Label label6;
        private Button buttonExit;
        private Label lblStatus;
        private Label lblTime;
        private TextBox txtMinute;
        private Label label7;
        private Label label8;
        private Label label10;
        private ComboBox cmbCustomerGroup;
        private LinkLabel errorLog;

        private Button btnSelectCust;
        private Label txtCustName;
        private TextBox txtCustNo;
        /// <summary>
        /// chkTaxes treats site prices as already including 10% and divides each one by 1.1. chkTax
        /// separately adds a 10% tax element on top of each line. Both can be on at once.
        /// </summary>
        private CheckBox chkTaxes;
        private ComboBox cmbInv;

        /// <summary>
        /// Applies to sale factors only. When checked, CreateGhest and RegDaryaft run after the
        /// factor is saved, and Start requires the credit account and sub-detail pickers below.
        /// </summary>
        private CheckBox chkDaryaft;
        /// <summary>
        /// Start accepts SaleFactor or PreFactor registration only while this is checked and an
        /// inventory is selected.
        /// </summary>
        private CheckBox chkInv;
        /// <summary>
        /// When checked, orders whose site user id is 0 are booked to the customer picked into
        /// txtCustNo. When unchecked, such orders are rejected.
        /// </summary>
        private CheckBox chkCutomerNaghd;
        private CheckBox chkTax;
        private Label label11;
        private TextBox txtCreditTafzil;
        private Button btnCreditAcc;
        private Label txtCreditAccName;
        /// <summary>
        /// Its Tag starts as the string 0 from the designer and is replaced by an account id from
        /// btnCreditAcc or ReadSetting. RegDaryaft parses it as a Guid.
        /// </summary>
        private TextBox txtCreditAccCode;
        private Button btnCredit;
        private Label label3;
        private TextBox txtCreditTafzilName;
        private CheckBox chkHaml;
        private Button btnExcel;
        private Button button1;
        /// <summary>
        /// When checked, Timer1_Tick resets the date range to yesterday through tomorrow after each
        /// run.
        /// </summary>
        private CheckBox chkAutoDate;
        private GroupBox groupBox1;
        private Button button2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets timer1 and the countdown from the designer's txtMinute value of 5 before the form
        /// is shown. TxtMinute_TextChanged repeats the same computation. With the default it gives
        /// an interval of 301000 ms and a display of 04:60.
        /// </summary>
        public BistBaftFormServiceOrderSync()
        {
            InitializeComponent();
            factory = new OrdersFactory(CGlobalValue.Account, CGlobalValue.BaseUrl);
            int.TryParse(txtMinute.Text, out time);
            timer1.Interval = (time * 60000) + 1000;
            // A time of 0, which unparsable text also gives, shows 00:00 because time - 1 is
            // negative. Any positive value starts the seconds at 60 and the minutes at time - 1.
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }
        /// <summary>
        /// Reflects CGlobalValue.ErrorCount in the log link. With any errors the link turns red and
        /// becomes clickable, so it can open the log file. With none it turns green and disabled.
        /// </summary>
        private void ShowErrorCount()
        {
            int ErrorCount = CGlobalValue.ErrorCount();

            if (ErrorCount > 0)
            {
                errorLog.Text = $"تعداد {ErrorCount} خطا وجود دارد لطفا فایل لاگ را بررسی نمایید";
                errorLog.LinkColor = Color.Red;
                errorLog.Enabled = true;
            }
            else
            {
                errorLog.Text = "خطایی وجود ندارد";
                errorLog.LinkColor = Color.Green;
                errorLog.Enabled = false;
            }


            // Repaints the link at once, because this is called from inside long synchronous runs
            // that otherwise block the UI thread.
            Application.DoEvents();
        }
        /// <summary>
        /// Order matters here. initForm sets control enabling from the designer defaults, then the
        /// lists are bound so ReadSetting can select saved ids in the combos. ReadSetting's
        /// checkbox changes then re-run the CheckedChanged handlers.
        /// </summary>
        private void FormServiceOrderSync_Load(object sender, EventArgs e)
        {
            // Attached here rather than in the designer, and only once per load.
            errorLog.LinkClicked += lnkGeneric_LinkClicked;
            ShowErrorCount();
            initForm();
            // The default window runs from one day before today to one day after, as Shamsi dates.
            txtFromDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(-1));
            txtToDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(1));
            bsCustomerGroup.DataSource = CustomerGroupDAL.SelectAll();
            // Inventories are loaded for the current user code from
            // BuyAndSale.CGolobalValue.GuCode.
            InvBS.DataSource = InvDAL.SelectAll(BuyAndSale.CGolobalValue.GuCode);
            ReadSetting();
            // The queue table helpers run on every load, after the settings have been read.
            bistbaftClass.CreateTableBistBaft();
            bistbaftClass.AlterTableBistBaft();
        }
        /// <summary>
        /// Runs one sync on the UI thread. It checks the version pair, then drains or refills the
        /// bistbaft queue. Each queued order ends one of three ways: it is already recorded, its
        /// queue row is left with a status, or a document is saved and then recorded with
        /// UpdateOrderAsOld. Outcomes that reach the grid add one row each to bsOrders.
        /// </summary>
        void SyncData()
        {
            // A version mismatch stops both timers without touching IsWorking. Buttons are not
            // swapped, so the user must click Stop and then Start again.
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                FMessageBox.Show($"ورژن باتیز [{WebShopDAL.GetVersionTorrevan()}] با ورژن برنامه [{WebShopDAL.GetVersion()}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید");
                timer1.Enabled = false;
                timer2.Enabled = false;
            }
            else
            {
                ShowErrorCount();
                // timer1 stays off for the whole run. Application.DoEvents below processes pending
                // messages, and a timer1 tick handled there would start SyncData again inside this
                // call.
                timer1.Enabled = false;
                var fromDate = txtFromDate.Text;
                var toDate = txtToDate.Text;
                bsOrders.Clear();

                // Each status change is followed by DoEvents so the label repaints during the run.
                lblStatus.Text = "واکشی اطلاعات حمل";
                Application.DoEvents();
                try
                {
                    Dictionary<string, string> myDictionary = new Dictionary<string, string>();
                    // The API expects dashes, so text in the form yyyy/mm/dd is sent as
                    // yyyy-mm-dd. FilterIds below receives the untrimmed text with its slashes.
                    myDictionary.Add("from", fromDate.Trim().Replace("/", "-"));
                    myDictionary.Add("to", toDate.Trim().Replace("/", "-"));
                    // Throws when no branch is set. The outer catch logs it, and finally still
                    // restores the timers.
                    Guid GBranchID = new Guid(txtBranchCode.Tag.ToString());
                    //فیلتر لیست سفارشات
                    string OrderIdList = WebShopDAL.FilterIds(txtFromDate.Text, txtToDate.Text, GBranchID);
                    lblStatus.Text = $"خواندن اطلاعات سفارشات";
                    Application.DoEvents();
                    // Ids are compared after trimming, so the text "12, 15" matches order 15. An
                    // empty string splits into a single empty entry.
                    List<string> idlist = OrderIdList.Split(',').ToList();
                    // The site is queried only when the local queue is empty. Otherwise this run
                    // works through whatever SelectAllBistBaftTop returns from earlier runs.
                    var queuedOrders = bistbaftClass.SelectAllBistBaftTop();
                    if (queuedOrders.Count == 0)
                    {
                        OrdersModel OrdersByDate = factory.GetOrdersByDate(myDictionary);

                        foreach (var item in OrdersByDate.data)
                        {
                            // Each site order is queued with its shipping cost and date. SyncData
                            // later uses these queued values in place of the ones in the detailed
                            // order.
                            bistbaftClass.InsertBistBaft(item.id, item.shipping_cost, item.pre_factor_date);
                        }
                        // Re-reading the queue after inserting means the loop below works only on
                        // rows as stored, never directly on the API result.
                        queuedOrders = bistbaftClass.SelectAllBistBaftTop();
                        // Nothing came back for the range, so both timers are restarted here
                        // (unless Stop was clicked) because this return skips the code after the try block.
                        if (queuedOrders.Count == 0)
                        {
                            lblStatus.Text = $"خواندن اطلاعات به پایان رسید لطفا منتظر مرحله بعد بمانید...";
                            Application.DoEvents();

                            timer1.Enabled = IsWorking;
                            timer2.Enabled = IsWorking;
                            return;
                        }
                    }


                    // بروز سانی تمام سفارشات
                    foreach (var orderMaster in queuedOrders)
                    {
                        //شماره سفارشات فاکتورهای ثبت شده
                        TorrevanSaleRequestModel gridRow = new TorrevanSaleRequestModel();
                        //ثبت سفارش
                        gridRow.delivery_date = orderMaster.preFactorDate;
                        // delivery_date, InvoiceDate and orderDate all take the queued date. This
                        // row is what the grid shows for the order, whatever its outcome.
                        gridRow.InvoiceDate = orderMaster.preFactorDate;
                        gridRow.orderDate = orderMaster.preFactorDate;
                        gridRow.OrderId = orderMaster.Id;
                        gridRow.Payment = "";
                        if (orderMaster == null)
                        {
                        }

                        //بروزرسانی سفارشات قبلی
                        else if (idlist.Exists(x => x.Trim() == orderMaster.Id.ToString().Trim()))
                        {
                            // An order that appears in FilterIds' list is only removed from the
                            // queue and reported. Nothing is registered for it again.
                            bistbaftClass.DeleteBistBaft(orderMaster.Id);
                            gridRow.SaleReqDesc = $"سفارش شماره {gridRow.OrderId} قبلا ثبت شده است";
                            bsOrders.Add(gridRow);
                            // Refetch redraws the grid immediately so rows appear while the run
                            // continues.
                            grdOrders.Refetch();
                        }
                        else if (WebShopDAL.ExistBistBaft(orderMaster.Id))
                        {
                            // Same outcome as the branch above, for an order that ExistBistBaft
                            // finds.
                            bistbaftClass.DeleteBistBaft(orderMaster.Id);
                            gridRow.SaleReqDesc = $"سفارش شماره {gridRow.OrderId} قبلا ثبت شده است";
                            bsOrders.Add(gridRow);
                            grdOrders.Refetch();
                        }
                        else
                        {
                            //واکشی جزئیات سفارش
                            OrderModel siteOrder = new OrderModel();
                            try
                            {
                                // A fetch error is logged and written to the queue row, and the
                                // loop moves on without a grid row. DeleteBistBaft is not called
                                // on this path, so the row stays queued.
                                siteOrder = factory.GetOrder(orderMaster.Id);
                            }
                            catch (Exception ex)
                            {
                                //تاریخ و زمان
                                string ts = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                                //ذخیره خطاها
                                CGlobalValue.Logtxt("error : " + ex.Message + ", " + ts);
                                bistbaftClass.UpdateBistBaftStatus(orderMaster.Id, "error : " + ex.Message + ", " + ts);
                                continue;
                            }
                            //فاکتور پیدا نشده
                            if (siteOrder == null)
                            {
                                // A null order is reported in the grid and written to its queue
                                // row, which stays queued.
                                gridRow.SaleReqDesc = $"امکان دریافت جزئیات سفارش شماره {gridRow.OrderId} نیست";
                                bistbaftClass.UpdateBistBaftStatus(orderMaster.Id, gridRow.SaleReqDesc);
                                bsOrders.Add(gridRow);
                                grdOrders.Refetch();
                                continue;
                            }
                            // The queued shipping cost replaces the one in the fetched order. Only
                            // RegPreFactor turns it into a document element.
                            siteOrder.data.shipping_cost = orderMaster.shippingCost;
                            //بدست آوردن شناسه مشتریان
                            //گروه تفضیل
                            Guid GDetailID = new Guid();
                            // With no detail group chosen, GDetailID stays Guid.Empty, the value
                            // new Guid() gives.
                            if (txtDetailGroup.Text != "") GDetailID = new Guid(txtDetailGroup.Tag.ToString());

                            //گروه مشتریان
                            lblStatus.Text = "در حال بررسی اطلاعات مشتری فاکتور شماره :" + siteOrder.data.user.id.ToString();
                            Application.DoEvents();
                            // Throws when no customer group is selected. Start rejects that case
                            // before the timers run.
                            Guid GCustGroupID = new Guid(cmbCustomerGroup.SelectedValue.ToString());
                            // Guid.Empty means no customer could be found or used. The order is
                            // then left queued with a status.
                            Guid GCustomerID = GetGCustomerID(siteOrder, GCustGroupID, GDetailID);
                            if (GCustomerID == Guid.Empty)
                            {
                                gridRow.SaleReqDesc = "مشتری این فاکتور در باتیز شناسایی نشد.";
                                bistbaftClass.UpdateBistBaftStatus(orderMaster.Id, gridRow.SaleReqDesc);
                                bsOrders.Add(gridRow);
                                continue;
                            }
                            List<Product> order_Items = new List<Product>();
                            foreach (Product siteProduct in siteOrder.data.products)
                            {
                                Product item = new Product();
                                // Lines without a sku, or with a price of 0 or less, are dropped.
                                // An order of three lines where one costs 0 keeps two.
                                if (string.IsNullOrEmpty(siteProduct.sku) || siteProduct.price <= 0) continue;
                                //خواندن اطلاعات سبد خرید
                                item.id = siteProduct.id;
                                item.quantity = siteProduct.quantity;
                                item.price = siteProduct.price;
                                item.discount = siteProduct.discount;
                                item.part_id = siteProduct.part_id;
                                item.sku = siteProduct.sku;
                                item.order_id = siteProduct.order_id;
                                item.description = siteProduct.description;
                                order_Items.Add(item);
                            }
                            // An order whose lines were all dropped is not registered.
                            if (order_Items.Count == 0)
                            {
                                gridRow.SaleReqDesc = "سبد خرید خالی است یا مبلغ سفارش صفر است";
                                bistbaftClass.UpdateBistBaftStatus(orderMaster.Id, gridRow.SaleReqDesc);
                                bsOrders.Add(gridRow);
                                continue;
                            }
                            bool Err = false;
                            // IsSuccess is never set to false in this method, so RegFactor is
                            // always told to call UpdateSaleSanad.
                            bool IsSuccess = true;
                            string NoKala = "";
                            try
                            {
                                //محصولات
                                foreach (Product item in order_Items)
                                {
                                    lblStatus.Text = "در حال بررسی اطلاعات کالای سایت";
                                    Application.DoEvents();
                                    // The lookup stops at the first unmatched sku, and NoKala
                                    // names it. An exception sets Err with an empty NoKala, which
                                    // gives the same message without a sku.
                                    item.GKalaId = GetGKalaID(item);
                                    if (item.GKalaId == Guid.Empty)
                                    {
                                        NoKala = string.Format("کالا با شناسه [{0}] شناسایی نشد", item.sku);
                                        Err = true;
                                        break;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                Err = true;
                            }

                            if (Err)
                            {
                                gridRow.SaleReqDesc = "محصولات این سبد در سایت شناسایی نشد" + NoKala;
                                bistbaftClass.UpdateBistBaftStatus(orderMaster.Id, "محصولات این سبد در سایت شناسایی نشد" + NoKala);
                                bsOrders.Add(gridRow);
                                continue;
                            }
                            string Date = "";
                            try
                            {
                                Date = orderMaster.preFactorDate;
                            }
                            catch
                            {

                            }

                            // Rejects orders whose queued date falls outside the fiscal year, as
                            // CheckYearDate judges it.
                            if (!BuyAndSale.CGolobalValue.CheckYearDate(Date))
                            {
                                gridRow.SaleReqDesc = "تاریخ فاکتور برای این سال مالی نیست";
                                bistbaftClass.UpdateBistBaftStatus(orderMaster.Id, gridRow.SaleReqDesc);
                                bsOrders.Add(gridRow);

                                continue;
                            }
                            // The customer's GSubDetailID is passed to RegOrder and RegFactor.
                            // CreateGhest later matches ledger lines against the same id on the
                            // factor.
                            TblCustomerModel CustTafsil = TblCustomerDAL.Select(GCustomerID);

                            Guid GSubDetailID = CustTafsil.GSubDetailID;
                            Guid GSaleRequestMasterID = Guid.Empty;
                            string SaleRequestNo = "";
                            string SaleRequestDate = "";
                            //ثبت فاکتور
                            try
                            {
                                // CGlobalValue.RegType picks the document kind. Each branch
                                // removes the queue row only after its builder returns. A builder
                                // that throws skips that removal, and the catch below writes the
                                // error to the row.
                                if (CGlobalValue.RegType == REGType.SaleRequest)
                                {
                                    GSaleRequestMasterID = RegOrder(siteOrder.data, order_Items, GCustomerID, GSubDetailID, out SaleRequestNo, out SaleRequestDate);

                                    bistbaftClass.DeleteBistBaft(orderMaster.Id);
                                }
                                else if (CGlobalValue.RegType == REGType.SaleFactor)
                                {
                                    //ثبت فاکتور فروش
                                    SaleFactorMasterModel m_CurrentSaleFactorMaster = RegFactor(siteOrder.data, order_Items, GCustomerID, GSubDetailID, IsSuccess, out SaleRequestNo, out SaleRequestDate);
                                    GSaleRequestMasterID = m_CurrentSaleFactorMaster.GSaleFactorMasterID;
                                    //ثبت دریافت و ثبت اقساط
                                    if (chkDaryaft.Checked && m_CurrentSaleFactorMaster != null)
                                    {
                                        // CreateGhest must run before RegDaryaft, because
                                        // RegDaryaft reads the rows that CreateGhest inserts for
                                        // this factor.
                                        CreateGhest(m_CurrentSaleFactorMaster);

                                        RegDaryaft(m_CurrentSaleFactorMaster, GSubDetailID);
                                    }
                                    bistbaftClass.DeleteBistBaft(orderMaster.Id);
                                }
                                else if (CGlobalValue.RegType == REGType.PreFactor)
                                {
                                    PreFactorMasterModel m_CurrentPreFactorMaster = RegPreFactor(siteOrder.data, order_Items, GCustomerID, out SaleRequestNo, out SaleRequestDate);
                                    GSaleRequestMasterID = m_CurrentPreFactorMaster.GPreFactorMasterID;
                                    bistbaftClass.DeleteBistBaft(orderMaster.Id);

                                }
                            }
                            catch (Exception ex)
                            {
                                //تاریخ و زمان
                                string ts = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                                //ذخیره خطاها
                                bistbaftClass.UpdateBistBaftStatus(orderMaster.Id, "error : " + ex.Message + ", " + ts + ", OrderId : " + orderMaster.Id.ToString());
                                // This catch writes only the queue row status and does not call
                                // Logtxt. RegFactor and RegPreFactor log their own save errors
                                // before rethrowing; RegOrder does not.
                                continue;
                            }

                            // SaleRequestNo holds the number of whichever document was saved: the
                            // request, the factor or the pre-factor.
                            gridRow.SaleReqDesc = "با شماره " + SaleRequestNo + " ذخیره شد.";
                            bsOrders.Add(gridRow);


                            //بروزرسانی سفارشات
                            {
                                // Links the saved document to the site order, with the site data
                                // stored as JSON, through UpdateOrderAsOld. FilterIds and
                                // ExistBistBaft are the checks a later run makes before
                                // registering an order again.
                                TorrevanSaleRequestModel recordedOrder = new TorrevanSaleRequestModel();
                                recordedOrder.OrderId = orderMaster.Id;
                                recordedOrder.orderDate = SaleRequestDate;
                                recordedOrder.total_paid = 0;
                                recordedOrder.Payment = "";
                                recordedOrder.GSaleRequestMasterID = GSaleRequestMasterID;
                                recordedOrder.GBranchID = GBranchID;
                                recordedOrder.DataFromSite = JsonConvert.SerializeObject(siteOrder.data);
                                try
                                {
                                    WebShopDAL.UpdateOrderAsOld(recordedOrder);
                                    bistbaftClass.DeleteBistBaft(orderMaster.Id);
                                }
                                catch (Exception ex)
                                {
                                    //تاریخ و زمان
                                    string ts = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                                    //ذخیره خطاها
                                    CGlobalValue.Logtxt("error : " + ex.Message + ", " + ts + ", OrderId : " + orderMaster.Id.ToString());
                                    bistbaftClass.UpdateBistBaftStatus(orderMaster.Id, "error : " + ex.Message + ", " + ts + ", OrderId : " + orderMaster.Id.ToString());
                                    // A failure here is logged and shown in the error link after
                                    // the document has already been saved.
                                    ShowErrorCount();
                                }
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    // ثبت خطاها
                    string ts = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                    // Errors outside the per-order handling end the run here, for example a failed
                    // date query or a missing branch id. Orders not yet reached stay queued for
                    // the next run.
                    CGlobalValue.Logtxt("error : " + ex.Message + ", " + ts);
                    ShowErrorCount();
                }
                finally
                {
                    lblStatus.Text = $"خواندن اطلاعات به پایان رسید لطفا منتظر مرحله بعد بمانید...";
                    Application.DoEvents();

                    // C# runs this finally block even after the early return above. It re-enables
                    // the timers only while IsWorking is true.
                    timer1.Enabled = IsWorking;
                    timer2.Enabled = IsWorking;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Builds and inserts a sale request for one site order and returns the id from
        /// SaleRequestMasterBLL.Insert. The request date is the site's pre_factor_date as received.
        /// Lines come from the kept products together with their resolved GKalaId.
        /// </summary>
        private Guid RegOrder(Data order, List<Product> orderdetailToSaveInTorrevan,
            Guid GCustomerID, Guid GSubDetailID, out string SaleRequestNo, out string SaleRequestDate)
        {
            // Coef converts site amounts: 10 when ChkTooman is checked, otherwise 1. A site price
            // of 15000 becomes 150000.
            int Coef = ChkTooman.Checked ? 10 : 1;
            SaleRequestMasterModel m_CurrentSaleRequestMaster = new SaleRequestMasterModel();
            m_CurrentSaleRequestMaster.GCustomerID = GCustomerID;
            lblStatus.Text = $"در حال پر کردن فیلدهای فاکتور شماره :{order.id.ToString()}";

            Application.DoEvents();
            SaleRequestDetailModel m_CurrentSaleRequestDetail = new SaleRequestDetailModel();

            // Takes the next request number for the fiscal year before the insert. The same number
            // is handed back through SaleRequestNo for the grid message.
            m_CurrentSaleRequestMaster.SaleRequestNo = SaleRequestNo = SaleRequestMasterDAL.SelectNextNo(BuyAndSale.CGolobalValue.year);
            m_CurrentSaleRequestMaster.SaleRequestDate = SaleRequestDate = order.pre_factor_date;
            try
            {
                m_CurrentSaleRequestMaster.TahvilDate = "";
            }
            catch
            {
                m_CurrentSaleRequestMaster.TahvilDate = "";
            }
            m_CurrentSaleRequestMaster.GSubDetailID4 = GSubDetailID;

            // The branch is read from the Tag again here rather than passed in. It matches
            // SyncData's GBranchID because btnBranch is blocked while the schedule is running.
            m_CurrentSaleRequestMaster.GBranchID = new Guid(txtBranchCode.Tag.ToString());
            m_CurrentSaleRequestMaster.ReceiptTypeCode = 1;
            m_CurrentSaleRequestMaster.SaleRequestStatusCode = (int)BuyAndSale.Tools.SaleRequestStatusEnum.Sabt_Shodeh;
            m_CurrentSaleRequestMaster.SaleRequestStatusName = "ثبت شده";
            m_CurrentSaleRequestMaster.TypeSaleCode = 1;
            m_CurrentSaleRequestMaster.TransferLocationCode = 3;
            m_CurrentSaleRequestMaster.Descriptions = "فروشگاه اینترنتی";
            m_CurrentSaleRequestMaster.SaleRequestDescript1 = "";
            m_CurrentSaleRequestMaster.CreditDuration = 12;
            m_CurrentSaleRequestMaster.SaleRequestTypeCode = 2;
            // AtfNo and RequestNumber both carry the site order id, which links the request back
            // to the site.
            m_CurrentSaleRequestMaster.AtfNo = order.id.ToString();
            m_CurrentSaleRequestMaster.IsPersonal = false;
            m_CurrentSaleRequestMaster.AccYear = BuyAndSale.CGolobalValue.year;
            m_CurrentSaleRequestMaster.GCustVendorID = new Guid();
            m_CurrentSaleRequestMaster.RequestNumber = order.id.ToString();

            m_CurrentSaleRequestMaster.GDistributorID = default(Guid);

            // Null description slots are replaced with empty strings before saving. Descript1 was
            // just set to empty, so only slots 2 to 5 can change here.
            if (m_CurrentSaleRequestMaster.SaleRequestDescript1 == null) m_CurrentSaleRequestMaster.SaleRequestDescript1 = "";
            if (m_CurrentSaleRequestMaster.SaleRequestDescript2 == null) m_CurrentSaleRequestMaster.SaleRequestDescript2 = "";
            if (m_CurrentSaleRequestMaster.SaleRequestDescript3 == null) m_CurrentSaleRequestMaster.SaleRequestDescript3 = "";
            if (m_CurrentSaleRequestMaster.SaleRequestDescript4 == null) m_CurrentSaleRequestMaster.SaleRequestDescript4 = "";
            if (m_CurrentSaleRequestMaster.SaleRequestDescript5 == null) m_CurrentSaleRequestMaster.SaleRequestDescript5 = "";

            m_CurrentSaleRequestMaster.MasterTakmilDetail = new TakmilDetailModel();
            m_CurrentSaleRequestMaster.GCreatedBy = BuyAndSale.CGolobalValue.GuCode;
            m_CurrentSaleRequestMaster.CreatedDate = CFormTools.GetCurrentDate();
            m_CurrentSaleRequestMaster.LastUpdatedDate = "";
            m_CurrentSaleRequestMaster.OkDate = "";

            m_CurrentSaleRequestMaster.GVisitorID = default(Guid);

            //ثبت کالاها
            m_CurrentSaleRequestMaster.LstSaleRequestDetail = new List<SaleRequestDetailModel>();
            // Each kept product becomes one request line carrying its quantity and its resolved
            // goods id.
            foreach (var orderdetail in orderdetailToSaveInTorrevan)
            {
                m_CurrentSaleRequestDetail = new SaleRequestDetailModel();
                m_CurrentSaleRequestDetail.AwardAmount = 0;
                m_CurrentSaleRequestDetail.Descript = "شماره محصول : " + orderdetail.sku;
                m_CurrentSaleRequestDetail.GAwardKalaID = default(Guid);
                m_CurrentSaleRequestDetail.GCompanyID = default(Guid);
                m_CurrentSaleRequestDetail.GKalaID = orderdetail.GKalaId;
                m_CurrentSaleRequestDetail.GKalaSecUnitID = default(Guid);
                m_CurrentSaleRequestDetail.Quantity = orderdetail.quantity;
                m_CurrentSaleRequestDetail.RadyabiNo = "";
                m_CurrentSaleRequestDetail.SecUnitPrice = 0;
                m_CurrentSaleRequestDetail.SecUnitQuantity = 0;
                m_CurrentSaleRequestDetail.SaleRequestDetailStatusCode = (int)BuyAndSale.Tools.SaleRequestDetailStatusEnum.Sabt_Shode;
                m_CurrentSaleRequestDetail.SefareshNo = "";
                // With chkTaxes, the site price is treated as including 10% and is reduced. A
                // price of 11000 with Coef 10 gives 110000 × 100 / 110 = 100000. Without chkTaxes
                // the unit price is 110000. The (int) cast drops any fraction.
                if (chkTaxes.Checked)
                    m_CurrentSaleRequestDetail.UnitPrice = (int)(orderdetail.price * Coef * 100 / 110);
                else
                    m_CurrentSaleRequestDetail.UnitPrice = (int)(orderdetail.price * Coef);

                m_CurrentSaleRequestDetail.ListSaleRequestElementModel3 = new List<SaleRequestDetailElementModel>();
                m_CurrentSaleRequestDetail.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();

                // A discount element is added only when the site line has a discount and a
                // discount element is configured. Its percent is the scaled discount over the
                // line's QFPrice: 5000 × 10 = 50000 against a QFPrice of 1000000 gives 5.
                if (orderdetail.discount > 0 && txtDiscount.Text != "")
                {
                    SaleRequestDetailElementModel discountElement = new SaleRequestDetailElementModel();
                    discountElement.CalcKindCode = (int)ElementKind.discount;
                    discountElement.ElementPrice = (long)(orderdetail.discount * Coef);
                    discountElement.ElementPercent = 100 * (orderdetail.discount * Coef) / m_CurrentSaleRequestDetail.QFPrice;
                    discountElement.GElementID = new Guid(txtDiscount.Tag.ToString());
                    m_CurrentSaleRequestDetail.ListSaleRequestElementModel4.Add(discountElement);
                }

                // Discount is the sum of the discount list, so it is 0 when no element was added.
                m_CurrentSaleRequestDetail.Discount = m_CurrentSaleRequestDetail.ListSaleRequestElementModel4.Sum(p => p.ElementPrice);


                // With chkTax, tax is 10% of QFPrice less Discount: (1000000 − 50000) × 10 / 100 =
                // 95000, truncated to long.
                if (chkTax.Checked)
                {
                    SaleRequestDetailElementModel taxElement = new SaleRequestDetailElementModel();
                    taxElement.CalcKindCode = (int)ElementKind.tax;
                    taxElement.ElementPrice = (long)((m_CurrentSaleRequestDetail.QFPrice - m_CurrentSaleRequestDetail.Discount) * 10 / 100);
                    taxElement.ElementPercent = 10;
                    taxElement.GElementID = new Guid(txtTax.Tag.ToString());
                    m_CurrentSaleRequestDetail.ListSaleRequestElementModel3.Add(taxElement);
                }

                // The discount list is replaced by an empty one after its total was copied into
                // Discount. The saved line therefore carries the discount only as that amount,
                // while the tax element stays in list 3.
                m_CurrentSaleRequestDetail.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();
                m_CurrentSaleRequestMaster.LstSaleRequestDetail.Add(m_CurrentSaleRequestDetail);
            }

            SaleRequestMasterBLL m_BL = new SaleRequestMasterBLL();
            lblStatus.Text = $"در حال ذخیره سفارش شماره :{order.id.ToString()}";
            Application.DoEvents();

            // The returned id becomes the GSaleRequestMasterID that SyncData stores through
            // UpdateOrderAsOld.
            return m_BL.Insert(m_CurrentSaleRequestMaster, "");
        }

        /// <param name="status"> وضعیت فاکتور نهایی قطعی یا غیر قطعی</param>
        private SaleFactorMasterModel RegFactor(Data order, List<Product> orderdetailToSaveInTorrevan,
            Guid GCustomerID, Guid GSubDetailID, bool status, out string SaleRequestNo, out string SaleRequestDate)
        {
            // Builds a final sale factor from the kept lines and saves it without its accounting
            // document. It then calls UpdateSaleSanad and reloads the factor with Select, so the
            // caller sees saved values such as GSanadID, which CreateGhest reads. Save errors are
            // logged and rethrown to SyncData.
            int Coef = ChkTooman.Checked ? 10 : 1;

            SaleFactorMasterModel m_CurrentSaleFactorMaster = new SaleFactorMasterModel();

            #region"عمومی اطلاعات فاکتور فروش"
            // Takes the next factor number for the year. It is returned through SaleRequestNo for
            // the grid message.
            m_CurrentSaleFactorMaster.SaleFactorNo = SaleRequestNo = SaleFactorMasterDAL.SelectNextNo(BuyAndSale.CGolobalValue.year);
            m_CurrentSaleFactorMaster.CreatedByName = BuyAndSale.CGolobalValue.User_Name;
            m_CurrentSaleFactorMaster.SaleFactorDate = SaleRequestDate = order.pre_factor_date;
            m_CurrentSaleFactorMaster.GBranchID = new Guid(txtBranchCode.Tag.ToString());
            m_CurrentSaleFactorMaster.GCustomerID = GCustomerID;
            m_CurrentSaleFactorMaster.GReceiptTypeID = new Guid("c3a47157-e9d6-4769-b375-ff10df0cd8c6"); // forooshe nesiye
            m_CurrentSaleFactorMaster.SaleFactorStatusCode = 1;
            m_CurrentSaleFactorMaster.SaleFactorStatusName = "ثبت شده";
            m_CurrentSaleFactorMaster.TypeSaleCode = 1; //فروش غیر اشانتیون
            m_CurrentSaleFactorMaster.TransferLocationCode = 3;
            m_CurrentSaleFactorMaster.SaleFactorDesc = "فروش سایت";
            m_CurrentSaleFactorMaster.CreditDuration = 0;
            m_CurrentSaleFactorMaster.GSubDetailID = GSubDetailID;
            m_CurrentSaleFactorMaster.Kosor = 0;
            m_CurrentSaleFactorMaster.AtfNo = order.id.ToString() ?? "";
            m_CurrentSaleFactorMaster.IsPersonal = false;
            m_CurrentSaleFactorMaster.GMDaryaftAccID = BuyAndSale.CGolobalValue.globalValue.GMDaryaftAccCodeID;
            m_CurrentSaleFactorMaster.GMPorsantAccID = BuyAndSale.CGolobalValue.globalValue.GMPorsantAccCodeID;
            m_CurrentSaleFactorMaster.VisitorName = "";
            // cmbInv must have a selection here. Start enforces this for SaleFactor and PreFactor.
            m_CurrentSaleFactorMaster.GInvID = new Guid(cmbInv.SelectedValue.ToString());
            m_CurrentSaleFactorMaster.InvName = cmbInv.Text;
            m_CurrentSaleFactorMaster.CustomerNo = txtCustNo.Text;
            m_CurrentSaleFactorMaster.CustomerName = txtCustName.Text;
            m_CurrentSaleFactorMaster.GContactsID = default(Guid);
            m_CurrentSaleFactorMaster.RequestMan = "";
            m_CurrentSaleFactorMaster.AccYear = BuyAndSale.CGolobalValue.year;
            m_CurrentSaleFactorMaster.BranchName = lblBranchName.Text;
            // The total is the site's price times quantity over the lines kept.
            m_CurrentSaleFactorMaster.TotPrice = (long)orderdetailToSaveInTorrevan.Sum(p => p.price * p.quantity) * Coef;
            m_CurrentSaleFactorMaster.ShowCustomerDebit = false;
            m_CurrentSaleFactorMaster.CustomerDebit = 0;

            m_CurrentSaleFactorMaster.SendWaysCode = 1;
            // The (long) cast applies to the sum before Coef is applied. A sum of 150000.5 becomes
            // 150000, then 1500000. RegDaryaft later uses this total as its amount.
            m_CurrentSaleFactorMaster.SumTotalPrice = (long)orderdetailToSaveInTorrevan.Sum(p => p.price * p.quantity) * Coef;
            // Name and family are joined with no separator, then phone and address follow on their
            // own lines.
            m_CurrentSaleFactorMaster.SaleFactorDescript1 = order.user.name + order.user.family + Environment.NewLine + order.user.phone + Environment.NewLine + order.user.address;
            if (m_CurrentSaleFactorMaster.SaleFactorDescript2 == null) m_CurrentSaleFactorMaster.SaleFactorDescript2 = "";
            if (m_CurrentSaleFactorMaster.SaleFactorDescript3 == null) m_CurrentSaleFactorMaster.SaleFactorDescript3 = "";
            if (m_CurrentSaleFactorMaster.SaleFactorDescript4 == null) m_CurrentSaleFactorMaster.SaleFactorDescript4 = "";
            if (m_CurrentSaleFactorMaster.SaleFactorDescript5 == null) m_CurrentSaleFactorMaster.SaleFactorDescript5 = "";
            m_CurrentSaleFactorMaster.SaleFactorTime = CGlobalValue.GetCurrentTime();
            m_CurrentSaleFactorMaster.GCreatedBy = BuyAndSale.CGolobalValue.GuCode;
            m_CurrentSaleFactorMaster.CreatedDate = CGlobalValue.GetCurrentDate();
            m_CurrentSaleFactorMaster.LastUpdatedDate = "";
            m_CurrentSaleFactorMaster.OkDate = "";
            // This overwrites the status code 1 set above, so 9 is the value saved.
            m_CurrentSaleFactorMaster.SaleFactorStatusCode = 9;//فاکتور قطعی
            m_CurrentSaleFactorMaster.MabnaKind = 1;//اصلی
            m_CurrentSaleFactorMaster.GMabnaOperID = default(Guid);
            m_CurrentSaleFactorMaster.HaveActivity = false;
            #endregion
            //ثبت کالاها
            m_CurrentSaleFactorMaster.LstSaleFactorDetail = new List<SaleFactorDetailModel>();
            m_CurrentSaleFactorMaster.LstSaleFactorToVisitor = new List<SaleFactorToVisitorModel>();
            m_CurrentSaleFactorMaster.LstSaleFactorElement = new List<SaleFactorElementModel>();
            SaleFactorDetailModel m_CurrentSaleFactorDetail = new SaleFactorDetailModel();
            //ثبت کالاهای داخل فاکتور
            int rowId = 1;
            // Lines are numbered from 1 in RowId, in list order, and get the same inventory as the
            // master.
            foreach (var orderdetail in orderdetailToSaveInTorrevan)
            {
                m_CurrentSaleFactorDetail = new SaleFactorDetailModel();
                m_CurrentSaleFactorDetail.AwardAmount = 0;
                m_CurrentSaleFactorDetail.Descript = "شماره محصول : " + orderdetail.sku;
                m_CurrentSaleFactorDetail.GAwardKalaID = default(Guid);
                m_CurrentSaleFactorDetail.GCompanyID = default(Guid);
                m_CurrentSaleFactorDetail.GKalaID = orderdetail.GKalaId;
                m_CurrentSaleFactorDetail.GKalaSecUnitID = default(Guid);
                m_CurrentSaleFactorDetail.Quantity = orderdetail.quantity;
                m_CurrentSaleFactorDetail.RadyabiNo = "";
                m_CurrentSaleFactorDetail.SecUnitPrice = 0;
                m_CurrentSaleFactorDetail.SecUnitQuantity = 0;
                m_CurrentSaleFactorDetail.RowId = rowId;
                //خواندن اطلاعات قیمت محصول
                if (chkTaxes.Checked)
                    m_CurrentSaleFactorDetail.UnitPrice = (int)(orderdetail.price * Coef * 100 / 110);
                else
                    m_CurrentSaleFactorDetail.UnitPrice = (int)(orderdetail.price * Coef);
                m_CurrentSaleFactorDetail.SefareshNo = "";

                m_CurrentSaleFactorDetail.ListSaleFactorElementModel3 = new List<SaleFactorDetailElementModel>();
                m_CurrentSaleFactorDetail.ListSaleFactorElementModel4 = new List<SaleFactorDetailElementModel>();

                if (orderdetail.discount > 0 && txtDiscount.Text != "")
                {
                    SaleFactorDetailElementModel discountElement = new SaleFactorDetailElementModel();
                    discountElement.CalcKindCode = (int)ElementKind.discount;
                    discountElement.ElementPrice = (long)(orderdetail.discount * Coef);
                    discountElement.ElementPercent = 100 * (orderdetail.discount * Coef) / m_CurrentSaleFactorDetail.QFPrice;
                    discountElement.GElementID = new Guid(txtDiscount.Tag.ToString());
                    m_CurrentSaleFactorDetail.ListSaleFactorElementModel4.Add(discountElement);
                }

                m_CurrentSaleFactorDetail.Discount = m_CurrentSaleFactorDetail.ListSaleFactorElementModel4.Sum(p => p.ElementPrice);

                if (chkTax.Checked)
                {
                    SaleFactorDetailElementModel taxElement = new SaleFactorDetailElementModel();
                    taxElement.CalcKindCode = (int)ElementKind.tax;
                    taxElement.ElementPrice = (long)((m_CurrentSaleFactorDetail.QFPrice - m_CurrentSaleFactorDetail.Discount) * 10 / 100);
                    taxElement.ElementPercent = 10;
                    taxElement.GElementID = new Guid(txtTax.Tag.ToString());
                    m_CurrentSaleFactorDetail.ListSaleFactorElementModel3.Add(taxElement);
                }


                // OtherCost is the sum of the tax list: 0 without chkTax, otherwise the single 10%
                // element.
                m_CurrentSaleFactorDetail.OtherCost = m_CurrentSaleFactorDetail.ListSaleFactorElementModel3.Sum(p => p.ElementPrice);

                m_CurrentSaleFactorDetail.GInvID = new Guid(cmbInv.SelectedValue.ToString());
                m_CurrentSaleFactorDetail.SefareshNo = "";
                m_CurrentSaleFactorDetail.RadyabiNo = "";
                if (m_CurrentSaleFactorDetail.Descript == null) m_CurrentSaleFactorDetail.Descript = "";
                m_CurrentSaleFactorMaster.LstSaleFactorDetail.Add(m_CurrentSaleFactorDetail);
                rowId++;
            }

            // PayedValue adds the unit price of every site product, including dropped ones and
            // without quantities, then multiplies by Coef. It is used only as the divisor for the
            // shares below.
            decimal PayedValue = order.products.Sum(p => p.price) * Coef;
            decimal OtherCost = 0;
            decimal Discount = 0;
            decimal OtherCostValue = 0;
            decimal DiscountValue = 0;
            decimal totalOtherCost = 0;
            decimal totalDiscount = 0;
            //قیمت نهایی
            foreach (SaleFactorDetailModel row in m_CurrentSaleFactorMaster.LstSaleFactorDetail)
            {
                // totalOtherCost and totalDiscount are always 0 here, so every share is 0; a zero
                // PayedValue would make this divide by zero.
                OtherCostValue = row.TotalPrice * totalOtherCost / PayedValue;
                OtherCost += (long)OtherCostValue;
                row.OtherCost_Koli = (long)OtherCostValue;
                DiscountValue = row.TotalPrice * totalDiscount / PayedValue;//تخفیف
                Discount += (long)DiscountValue;
                row.Discount_Koli = (long)DiscountValue;
            }

            // The first line with a nonzero TotalPrice absorbs the gap between each total and the
            // sum of the truncated shares, so the shares add up to the totals. With the zero
            // totals above, the gap is 0.
            foreach (SaleFactorDetailModel row in m_CurrentSaleFactorMaster.LstSaleFactorDetail)
            {
                if (row.TotalPrice == 0)
                {
                    continue;
                }
                row.OtherCost_Koli += totalOtherCost - OtherCost;
                row.Discount_Koli += totalDiscount - Discount;
                break;
            }

            try
            {
                // The id is assigned before Insert_Update_WithoutSanad runs with FormStatus.New.
                // UpdateSaleSanad and Select then work on that known id.
                m_CurrentSaleFactorMaster.GSaleFactorMasterID = Guid.NewGuid();
                var objBLL = new BuyAndSale.Business.SaleFactorMasterBLL();

                m_CurrentSaleFactorMaster = objBLL.Insert_Update_WithoutSanad(m_CurrentSaleFactorMaster, (byte)CFormTools.FormStatus.New, "");

                if (status)
                {
                    // Called whenever status is true, which SyncData always passes.
                    objBLL.UpdateSaleSanad(m_CurrentSaleFactorMaster.GSaleFactorMasterID, false, 2, "");
                }

                // Reloads the saved factor. CreateGhest relies on its GSanadID and GSubDetailID,
                // and RegDaryaft on its SumTotalPrice and SaleFactorDate.
                m_CurrentSaleFactorMaster = objBLL.Select(m_CurrentSaleFactorMaster, "");
            }
            catch (Exception Ex)
            {
                //ثبت خطا
                string ts = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + Ex.Message + ", " + ts);
                ShowErrorCount();
                // throw; rethrows the original exception, so SyncData's per-order catch writes it
                // to the queue row.
                throw;
            }
            return m_CurrentSaleFactorMaster;
        }

        /// <summary>
        /// Builds and saves a pre-factor. Unlike RegOrder and RegFactor, it adds the queued
        /// shipping cost as a master-level element and takes its number only inside the try, after
        /// ConvertNullToEmpty. Save errors are logged and rethrown.
        /// </summary>
        private PreFactorMasterModel RegPreFactor(Data order, List<Product> orderdetailToSaveInTorrevan,
            Guid GCustomerID, out string SaleRequestNo, out string SaleRequestDate)
        {
            int Coef = ChkTooman.Checked ? 10 : 1;
            PreFactorMasterModel m_CurrentPreFactorMaster = new PreFactorMasterModel();
            // SaleRequestNo starts empty because it is assigned only after the null-to-empty pass
            // below.
            SaleRequestNo = "";
            m_CurrentPreFactorMaster.CreatedByName = BuyAndSale.CGolobalValue.User_Name;
            // Dashes become slashes, so yyyy-mm-dd is stored as yyyy/mm/dd. SyncData records this
            // same value as the order date.
            m_CurrentPreFactorMaster.PreFactorDate = SaleRequestDate = order.pre_factor_date.Replace("-", "/");
            m_CurrentPreFactorMaster.GBranchID = new Guid(txtBranchCode.Tag.ToString());
            m_CurrentPreFactorMaster.GCustomerID = GCustomerID;

            m_CurrentPreFactorMaster.GReceiptTypeID = new Guid("C3A47157-E9D6-4769-B375-FF10DF0CD8C6");
            m_CurrentPreFactorMaster.PreFactorStatusCode = 1;
            m_CurrentPreFactorMaster.PreFactorStatusName = "ثبت شده";
            m_CurrentPreFactorMaster.TypeSaleCode = 1; //فروش غیر اشانتیون
            m_CurrentPreFactorMaster.TransferLocationCode = 3;
            m_CurrentPreFactorMaster.Descriptions = "فروش سایت";
            m_CurrentPreFactorMaster.CreditDuration = 0;
            m_CurrentPreFactorMaster.AtfNo = order.id.ToString() ?? "";
            m_CurrentPreFactorMaster.IsPersonal = false;
            m_CurrentPreFactorMaster.VisitorName = "";
            m_CurrentPreFactorMaster.GInvID = new Guid(cmbInv.SelectedValue.ToString());
            m_CurrentPreFactorMaster.InvName = cmbInv.Text;
            m_CurrentPreFactorMaster.CustomerNo = txtCustNo.Text;
            m_CurrentPreFactorMaster.CustomerName = txtCustName.Text;
            m_CurrentPreFactorMaster.RequestMan = "";
            m_CurrentPreFactorMaster.AccYear = BuyAndSale.CGolobalValue.year;
            m_CurrentPreFactorMaster.BranchName = lblBranchName.Text;
            m_CurrentPreFactorMaster.PreFactorDescript1 = order.user.name + " " + order.user.family + Environment.NewLine + order.user.phone + Environment.NewLine + order.user.address;
            if (m_CurrentPreFactorMaster.PreFactorDescript2 == null) m_CurrentPreFactorMaster.PreFactorDescript2 = "";
            if (m_CurrentPreFactorMaster.PreFactorDescript3 == null) m_CurrentPreFactorMaster.PreFactorDescript3 = "";
            if (m_CurrentPreFactorMaster.PreFactorDescript4 == null) m_CurrentPreFactorMaster.PreFactorDescript4 = "";
            if (m_CurrentPreFactorMaster.PreFactorDescript5 == null) m_CurrentPreFactorMaster.PreFactorDescript5 = "";
            m_CurrentPreFactorMaster.CreatedTime = CGlobalValue.GetCurrentTime();
            m_CurrentPreFactorMaster.GCreatedBy = BuyAndSale.CGolobalValue.GuCode;
            m_CurrentPreFactorMaster.CreatedDate = CGlobalValue.GetCurrentDate();
            m_CurrentPreFactorMaster.LastUpdatedDate = "";
            m_CurrentPreFactorMaster.OkDate = "";
            m_CurrentPreFactorMaster.PreFactorStatusCode = 9;

            //ثبت کالاها
            m_CurrentPreFactorMaster.LstPreFactorDetail = new List<PreFactorDetailModel>();
            m_CurrentPreFactorMaster.LstPreFactorToVisitor = new List<PreFactorToVisitorModel>();
            List<PreFactorElementModel> lstPreFactorElementModel = new List<PreFactorElementModel>();
            PreFactorDetailModel m_CurrentPreFactorDetail = new PreFactorDetailModel();
            //ثبت کالاهای داخل فاکتور
            int rowId = 1;
            foreach (var orderdetail in orderdetailToSaveInTorrevan)
            {
                m_CurrentPreFactorDetail = new PreFactorDetailModel();
                m_CurrentPreFactorDetail.AwardAmount = 0;
                // Unlike the other builders, the description also carries the row number. Sku AB1
                // on row 2 gives text ending in AB1 2.
                m_CurrentPreFactorDetail.Descript = "شماره محصول : " + orderdetail.sku + " " + rowId.ToString();
                m_CurrentPreFactorDetail.GAwardKalaID = default(Guid);
                m_CurrentPreFactorDetail.GCompanyID = default(Guid);
                m_CurrentPreFactorDetail.GKalaID = orderdetail.GKalaId;
                m_CurrentPreFactorDetail.GKalaSecUnitID = default(Guid);
                m_CurrentPreFactorDetail.Quantity = orderdetail.quantity;
                m_CurrentPreFactorDetail.RadyabiNo = "";
                m_CurrentPreFactorDetail.SecUnitPrice = 0;
                m_CurrentPreFactorDetail.SecUnitQuantity = 0;
                m_CurrentPreFactorDetail.RowId = rowId;
                m_CurrentPreFactorDetail.SefareshNo = "";

                // Same price rule as the other builders: with chkTaxes the scaled price is
                // multiplied by 100/110 and truncated to int.
                if (chkTaxes.Checked)
                    m_CurrentPreFactorDetail.UnitPrice = (int)(orderdetail.price * Coef * 100 / 110);
                else
                    m_CurrentPreFactorDetail.UnitPrice = (int)(orderdetail.price * Coef);

                m_CurrentPreFactorDetail.ListPreFactorElementModel3 = new List<PreFactorDetailElementModel>();
                m_CurrentPreFactorDetail.ListPreFactorElementModel4 = new List<PreFactorDetailElementModel>();
                if (orderdetail.discount > 0 && txtDiscount.Text != "")
                {
                    PreFactorDetailElementModel discountElement = new PreFactorDetailElementModel();
                    discountElement.CalcKindCode = (int)ElementKind.discount;
                    discountElement.ElementPrice = (long)(orderdetail.discount * Coef);
                    discountElement.ElementPercent = 100 * (orderdetail.discount * Coef) / m_CurrentPreFactorDetail.QFPrice;
                    discountElement.GElementID = new Guid(txtDiscount.Tag.ToString());
                    m_CurrentPreFactorDetail.ListPreFactorElementModel4.Add(discountElement);
                }

                m_CurrentPreFactorDetail.Discount = m_CurrentPreFactorDetail.ListPreFactorElementModel4.Sum(p => p.ElementPrice);

                if (chkTax.Checked)
                {
                    PreFactorDetailElementModel taxElement = new PreFactorDetailElementModel();
                    taxElement.CalcKindCode = (int)ElementKind.tax;
                    taxElement.ElementPrice = (long)((m_CurrentPreFactorDetail.QFPrice - m_CurrentPreFactorDetail.Discount) * 10 / 100);
                    taxElement.ElementPercent = 10;
                    taxElement.GElementID = new Guid(txtTax.Tag.ToString());
                    m_CurrentPreFactorDetail.ListPreFactorElementModel3.Add(taxElement);
                }


                m_CurrentPreFactorDetail.OtherCost = m_CurrentPreFactorDetail.ListPreFactorElementModel3.Sum(p => p.ElementPrice);


                m_CurrentPreFactorDetail.GInvId = new Guid(cmbInv.SelectedValue.ToString());
                m_CurrentPreFactorDetail.SefareshNo = "";
                m_CurrentPreFactorDetail.RadyabiNo = "";
                if (m_CurrentPreFactorDetail.Descript == null) m_CurrentPreFactorDetail.Descript = "";
                m_CurrentPreFactorMaster.LstPreFactorDetail.Add(m_CurrentPreFactorDetail);
                rowId++;
            }

            //-----------------هزینه ارسال----------------
            if (order.shipping_cost > 0)
            {
                // Shipping is added only when it is positive, scaled by Coef. A queued cost of
                // 30000 with Coef 10 gives 300000.
                PreFactorElementModel shippingElement = new PreFactorElementModel();
                shippingElement.ElementPrice = order.shipping_cost * Coef;
                shippingElement.GSaleElementID = new Guid("5A606086-DFC0-4F29-8699-4F471531D5A2");//foroushe internetie
                lstPreFactorElementModel.Add(shippingElement);

            }
            m_CurrentPreFactorMaster.LstPreFactorElement = lstPreFactorElementModel;

            try
            {
                var preFactorBll = new PreFactorMasterBLL();
                // Nulls become empty strings before the number is fetched and the pre-factor is
                // inserted under its new id.
                MyExtensions.ConvertNullToEmpty<PreFactorMasterModel>(m_CurrentPreFactorMaster);
                m_CurrentPreFactorMaster.PreFactorNo = SaleRequestNo = PreFactorMasterDAL.SelectNextNo(m_CurrentPreFactorMaster.AccYear, false);
                m_CurrentPreFactorMaster.GPreFactorMasterID = Guid.NewGuid();
                preFactorBll.InsertWithId(m_CurrentPreFactorMaster, "");
                // Reloads the saved record so SyncData receives the stored GPreFactorMasterID and
                // values.
                m_CurrentPreFactorMaster = preFactorBll.Select(m_CurrentPreFactorMaster, "");
            }
            catch (Exception Ex)
            {
                //ثبت خطا
                string ts = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + Ex.Message + ", " + ts);
                ShowErrorCount();
                throw;
            }

            return m_CurrentPreFactorMaster;
        }
        /// <summary>
        /// Builds a receipt for the invoice's installments and saves it; a save error is logged
        /// and Guid.Empty is returned.
        /// </summary>
        Guid RegDaryaft(SaleFactorMasterModel m_CurrentSaleFactorMaster,
            Guid GSubDetailID)
        {
            // Reads the rows that CreateGhest just inserted. With none, no detail list is assigned
            // and lstDaryaftDetail keeps the model's initial value.
            List<SaleFactorGhestModel> GhestList = SaleFactorGhestDAL.SelectAllBySaleFactorMasterID(m_CurrentSaleFactorMaster.GSaleFactorMasterID);
            DaryaftModel m_CurrentDaryaft = new DaryaftModel();
            // Takes the first row's GDaryaftID, which CreateGhest sets to Guid.Empty. With no
            // rows, FirstOrDefault also gives Guid.Empty.
            m_CurrentDaryaft.GDaryaftID = GhestList.Select(p => p.GDaryaftID).FirstOrDefault();
            lblStatus.Text = "در حال بارگیری دریافت شماره : ";
            Application.DoEvents();
            m_CurrentDaryaft.CreatedBy = BuyAndSale.CGolobalValue.GuCode;
            m_CurrentDaryaft.CreatedByName = BuyAndSale.CGolobalValue.User_Name;
            m_CurrentDaryaft.CreatedDate = AHelper.ToShamsi(DateTime.Now);
            m_CurrentDaryaft.RegDate = CFormTools.GetCurrentDate();
            m_CurrentDaryaft.OkDate = string.Empty;
            m_CurrentDaryaft.LastUpdatedDate = string.Empty;

            List<DaryaftDetailModel> lstDaryaftDetail = new List<DaryaftDetailModel>();
            if (GhestList.Count > 0)
            {
                // Builds one detail per row, copying the account and the three sub-detail levels
                // and using GhestPrice as the amount.
                foreach (var drGhest in GhestList)
                {
                    DaryaftDetailModel m_CurrentDaryaftDetail = new DaryaftDetailModel();
                    m_CurrentDaryaftDetail.GAccID = drGhest.GAccId;
                    m_CurrentDaryaftDetail.AccCode = drGhest.AccCode;
                    m_CurrentDaryaftDetail.AccName = drGhest.AccName;
                    m_CurrentDaryaftDetail.GTafzilID = drGhest.GSubDetailId;
                    m_CurrentDaryaftDetail.TafzilCode = drGhest.SubDetailCode;
                    m_CurrentDaryaftDetail.TafzilName = drGhest.SubDetailName;
                    m_CurrentDaryaftDetail.pDescription = "دریافت بابت اقساط فاکتور فروش " + drGhest.SubDetailName;
                    m_CurrentDaryaftDetail.GTafzilID5 = drGhest.GSubDetailId5;
                    m_CurrentDaryaftDetail.TafzilCode5 = drGhest.SubDetailCode5;
                    m_CurrentDaryaftDetail.TafzilName5 = drGhest.SubDetailName5;
                    m_CurrentDaryaftDetail.GTafzilID6 = drGhest.GSubDetailId6;
                    m_CurrentDaryaftDetail.TafzilCode6 = drGhest.SubDetailCode6;
                    m_CurrentDaryaftDetail.TafzilName6 = drGhest.SubDetailName6;
                    m_CurrentDaryaftDetail.Price = drGhest.GhestPrice;
                    lstDaryaftDetail.Add(m_CurrentDaryaftDetail);
                }
                m_CurrentDaryaft.lstDaryaftDetail = lstDaryaftDetail;
            }

            FormsModel formsModel = new FormsModel();
            formsModel.FormsID = 1;
            FormsBLL objBLL = new FormsBLL();
            formsModel = objBLL.Select(formsModel);
            string m_NextNo;
            if (formsModel.FormsID == 0)
                m_NextNo = "000000";
            else
                m_NextNo = formsModel.FirstNo;


            DaryaftBLL objDaryaftBLL = new DaryaftBLL();
            m_CurrentDaryaft.FinancialYear = BuyAndSale.CGolobalValue.year;
            m_CurrentDaryaft.FishNo = "";
            // DaryaftNo comes from SelectMaxNo with a fixed first number and the current year.
            // AtfNo below repeats it.
            m_CurrentDaryaft.DaryaftNo = DaryaftDAL.SelectMaxNo("000001", BuyAndSale.CGolobalValue.year);
            m_CurrentDaryaft.DaryaftDate = m_CurrentSaleFactorMaster.SaleFactorDate;
            // RegDate and CreatedBy are each assigned twice in this method. The later assignments
            // are the ones saved.
            m_CurrentDaryaft.RegDate = AHelper.ToShamsi(DateTime.Now);
            m_CurrentDaryaft.accountNo = new AccountNoModel();
            m_CurrentDaryaft.GBankID = default(Guid);
            m_CurrentDaryaft.DaryaftKind = "0100000";
            // Both Tags must hold Guid text. Start requires the account and sub-detail codes when
            // chkDaryaft is checked.
            m_CurrentDaryaft.OtherGAccID = new Guid(txtCreditAccCode.Tag.ToString());
            m_CurrentDaryaft.OtherGTafzilID = new Guid(txtCreditTafzil.Tag.ToString());
            m_CurrentDaryaft.FishPrice = 0;
            m_CurrentDaryaft.CashPrice = 0;
            // The whole factor total goes into OtherPrice, with FishPrice and CashPrice at 0, so
            // OtherPrice equals TotalPrice and TotPrice.
            m_CurrentDaryaft.OtherPrice = m_CurrentSaleFactorMaster.SumTotalPrice;
            m_CurrentDaryaft.TotalPrice = m_CurrentSaleFactorMaster.SumTotalPrice;
            m_CurrentDaryaft.TotPrice = m_CurrentSaleFactorMaster.SumTotalPrice;
            m_CurrentDaryaft.CreatedBy = CGlobalValue.GuCode;
            m_CurrentDaryaft.CreatedDate = AHelper.ToShamsi(DateTime.Now);
            m_CurrentDaryaft.LastUpdatedDate = "";
            m_CurrentDaryaft.OkDate = "";
            m_CurrentDaryaft.Description = "دریافت وجه از " + m_CurrentSaleFactorMaster.CustomerName + " سایت melnevan";
            m_CurrentDaryaft.AtfNo = m_CurrentDaryaft.DaryaftNo;
            m_CurrentDaryaft.Descriptions = "";
            m_CurrentDaryaft.LoyalCardex = new LoyalKardexModel();
            m_CurrentDaryaft.LstGiftKardex = new List<GiftKardexModel>();
            m_CurrentDaryaft.lstChkd = new List<ChkdModel>();
            m_CurrentDaryaft.lstChkd_All = new List<ChkdModel>();
            m_CurrentDaryaft.lstKasrDetail = new List<KasrDetailModel>();
            m_CurrentDaryaft.lstDeletedChkd = new List<ChkdModel>();
            Guid id = default(Guid);
            try
            {
                // GhestList is passed alongside empty lists and default ids. An exception is
                // logged and leaves id as Guid.Empty.
                id = objDaryaftBLL.InsertUpdateBargeDaryaft(m_CurrentDaryaft, new List<SaleFactorGhestModel>(), GhestList, new List<CRMFactorGhestModel>(), new List<CRMFactorGhestModel>(), default(Guid), default(Guid), "");
            }
            catch (Exception Ex)
            {
                string ts = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + Ex.Message + ", " + ts);
                ShowErrorCount();
            }

            return id;
        }
        /// <summary>
        /// Rebuilds the ghest rows for a saved factor. It deletes the factor's existing rows, then
        /// adds one row per nonzero-debit line of the factor's accounting document that carries the
        /// factor's GSubDetailID at any of three sub-detail levels.
        /// </summary>
        public void CreateGhest(SaleFactorMasterModel m_CurrentSaleFactorMaster)
        {
            Guid GDaryaftID = default(Guid);
            // Deleting first means a repeated call replaces the rows instead of adding duplicates.
            SaleFactorGhestDAL.DeleteBySaleFactorMasterID(m_CurrentSaleFactorMaster.GSaleFactorMasterID);
            // Lines are read in PriceKind, then SanadradId order, which fixes the order of the new
            // rows.
            List<SanadradModel> LstSanadrad = SanadradData.SelectAll(m_CurrentSaleFactorMaster.GSanadID, "PriceKind, SanadradId");

            foreach (SanadradModel drSanadrad in LstSanadrad)
            {
                // Lines with a Debit of 0 are skipped, so only debit lines produce rows.
                if (drSanadrad.Debit == 0) { continue; };
                //براي اين که عملیات فروش یا برگشت از فروش را براي يك کالا و يك طرف حساب تفصيلي چك مي کنيم
                //عملا حالتي که طرف حساب در سه سطح متفاوت استفاده شود امکان پذیر نمي باشد
                if (drSanadrad.GSubDetailID != m_CurrentSaleFactorMaster.GSubDetailID && drSanadrad.GSubDetailID5 != m_CurrentSaleFactorMaster.GSubDetailID && drSanadrad.GSubDetailID6 != m_CurrentSaleFactorMaster.GSubDetailID) { continue; }
                // Each kept line becomes row number 1, dated on the factor date, for its full
                // debit. A document with one matching debit of 1200000 yields one row of 1200000.
                SaleFactorGhestModel m_CurrentSaleFactorGhest = new SaleFactorGhestModel();
                m_CurrentSaleFactorGhest.ShGhestDate = m_CurrentSaleFactorMaster.SaleFactorDate;
                m_CurrentSaleFactorGhest.GhestNo = 1;
                m_CurrentSaleFactorGhest.GhestPrice = drSanadrad.Debit;
                m_CurrentSaleFactorGhest.GSaleFactorMasterID = m_CurrentSaleFactorMaster.GSaleFactorMasterID;
                m_CurrentSaleFactorGhest.GDaryaftID = GDaryaftID;
                ////برای تسویه با نقد
                m_CurrentSaleFactorGhest.GAccId = drSanadrad.GAccID;
                m_CurrentSaleFactorGhest.GSubDetailId = drSanadrad.GSubDetailID;
                m_CurrentSaleFactorGhest.GSubDetailId5 = drSanadrad.GSubDetailID5;
                m_CurrentSaleFactorGhest.GSubDetailId6 = drSanadrad.GSubDetailID6;
                SaleFactorGhestBLL objBLL = new SaleFactorGhestBLL();
                // The insert returns the new row's id, which is stored back on the model.
                m_CurrentSaleFactorGhest.GSaleFactorGhestID = objBLL.Insert(m_CurrentSaleFactorGhest);
            }
        }

        /// <summary>
        /// Opens the current log file through Process.Start. The link is enabled only while
        /// ShowErrorCount reports errors.
        /// </summary>
        private void lnkGeneric_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(CGlobalValue.currentLogFilePath());
        }

        /// <summary>
        /// Maps a site product to a goods id through WebShopDAL. SyncData treats Guid.Empty as not
        /// found.
        /// </summary>
        Guid GetGKalaID(Product item)
        {
            return WebShopDAL.SelectGKalaIDByWebShopID20Baft(item);
        }

        /// <summary>
        /// Validates the setup in a fixed order and stops at the first problem with a message. It
        /// then saves settings and starts both timers. The first sync runs only when timer1 first
        /// ticks, one full interval later, not at once.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            {
                CGlobalValue.Log("کلیک بر روی دکمه شروع  -  فرم بروزرسانی اتوماتیک");
                // This is the same version check that SyncData repeats on every run.
                if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
                {
                    FMessageBox.Show($"ورژن باتیز [{WebShopDAL.GetVersionTorrevan()}] با ورژن برنامه [{WebShopDAL.GetVersion()}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید");
                    return;
                }
                // Daryaft needs both the account and its sub-detail, which RegDaryaft parses from
                // their Tags.
                if (chkDaryaft.Checked && txtCreditAccCode.Text == "")
                {
                    FMessageBox.Show("حساب بدهکار دریافت را وارد نمایید");
                    return;
                }
                if (chkDaryaft.Checked && txtCreditTafzil.Text == "")
                {
                    FMessageBox.Show("تفضیلی بدهکار دریافت را وارد نمایید");
                    return;
                }

                if (txtBranchCode.Text == "")
                {
                    FMessageBox.Show("مرکز فروش را انتخاب نمایید.");
                    return;
                }
                if (txtDetailGroup.Text == "")
                {
                    FMessageBox.Show("گروه تفضیلی را انتخاب نمایید.");
                    return;
                }
                if (chkTax.Checked && txtTax.Text == "")
                {
                    FMessageBox.Show("مالیات و عوارض را وارد نمایید");
                    return;
                }
                if (chkCutomerNaghd.Checked && txtCustNo.Text == "")
                {
                    FMessageBox.Show("مشتری نقدی را وارد نمایید");
                    return;
                }
                // A discount element is required even though the builders add it only to lines
                // that carry a site discount.
                if (txtDiscount.Text == "")
                {
                    FMessageBox.Show("تخفیف سطری را انتخاب نمایید.");
                    return;
                }

                if (cmbCustomerGroup.SelectedIndex == -1)
                {
                    FMessageBox.Show("گروه تفضیلی را انتخاب نمایید.");
                    return;
                }

                if (chkHaml.Checked && txtGkalaServiceId.Text == "")
                {
                    FMessageBox.Show("حمل (خدمات) را انتخاب نمایید.");
                    return;
                }
                if (txtMinute.Text == "")
                {
                    FMessageBox.Show("زمان را مشخص کنید");
                    return;
                }
                // Factors and pre-factors read the inventory from cmbInv, so chkInv must be
                // checked with an item selected.
                if ((CGlobalValue.RegType == REGType.SaleFactor || CGlobalValue.RegType == REGType.PreFactor) && !(chkInv.Checked && cmbInv.SelectedIndex != -1))
                {
                    FMessageBox.Show("انبار را انتخاب نمایید");
                    return;
                }
                // Settings are written before starting, so the file matches what this run uses.
                WriteSetting();

                // The interval is recomputed from the current text. The countdown fields are not
                // reset here; they keep the values last set by TxtMinute_TextChanged or Stop.
                int.TryParse(txtMinute.Text, out time);
                timer1.Interval = (time * 60000) + 1000;
                {
                    IsWorking = true;
                    timer2.Enabled = true;
                    timer1.Enabled = true;
                    lblStatus.Text = $"لطفا منتظر بمانید...";
                    buttonStart.Visible = false;
                    buttonStop.Visible = true;
                    Application.DoEvents();
                }
            }
        }

        private void ReadSetting()
        {
            try
            {
                if (File.Exists(Application.StartupPath + "//config_sync_api.txt"))
                {
                    string[] Lines = File.ReadAllLines(Application.StartupPath + "//config_sync_api.txt", System.Text.Encoding.UTF8);
                    for (int I = 0; I < Lines.Length; I++)
                    {
                        switch (I)
                        {
                            case 0: txtBranchCode.Text = CGlobalValue.Decript(Lines[I]); break;
                            // The branch Tag stays a string here while the other ids go through
                            // ToGuid. Both forms parse with new Guid(Tag.ToString()).
                            case 1: txtBranchCode.Tag = CGlobalValue.Decript(Lines[I]); break;
                            case 2: lblBranchName.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 3: txtDiscount.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 4: txtDiscount.Tag = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 5: lblDiscount.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 6: txtTax.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 7: txtTax.Tag = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 8: lblTax.Text = CGlobalValue.Decript(Lines[I]); break;
                            // Setting a checkbox fires its CheckedChanged handler where one
                            // exists, which enables the matching pickers.
                            case 9: chkCutomerNaghd.Checked = CGlobalValue.Decript(Lines[I]).ToBool(false); break;
                            case 10: txtCustNo.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 11: txtCustNo.Tag = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 12: txtCustName.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 13: chkInv.Checked = CGlobalValue.Decript(Lines[I]).ToBool(false); break;
                            // Selecting by value works only because the Load handler bound InvBS
                            // before calling ReadSetting.
                            case 14: cmbInv.SelectedValue = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 15: ChkTooman.Checked = CGlobalValue.Decript(Lines[I]).ToBool(false); break;
                            case 16: chkTaxes.Checked = CGlobalValue.Decript(Lines[I]).ToBool(false); break;
                            case 17: chkDaryaft.Checked = CGlobalValue.Decript(Lines[I]).ToBool(false); break;
                            case 18: txtDetailGroup.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 19: txtDetailGroup.Tag = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 20: chkHaml.Checked = CGlobalValue.Decript(Lines[I]).ToBool(false); break;
                            case 21: txtGkalaServiceId.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 22: txtGkalaServiceId.Tag = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 23: cmbCustomerGroup.SelectedValue = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 24: txtMinute.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 25: txtCreditAccCode.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 26: txtCreditAccCode.Tag = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 27: txtCreditAccName.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 28: txtCreditTafzil.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 29: txtCreditTafzil.Tag = CGlobalValue.Decript(Lines[I]).ToGuid(); break;
                            case 30: txtCreditTafzilName.Text = CGlobalValue.Decript(Lines[I]); break;
                            case 31: chkAutoDate.Checked = CGlobalValue.Decript(Lines[I]).ToBool(false); break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                FMessageBox.Show("مشکل درخواندن فایل تنظیمات", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the 32 settings lines in the order ReadSetting reads them, each through
        /// CGlobalValue.Encript. CreateText replaces the file's previous contents. Tags and combo
        /// values use ?., so an unset one passes null to Encript.
        /// </summary>
        private void WriteSetting()
        {
            try
            {
                FileInfo fileInfo = new FileInfo(Application.StartupPath + "//config_sync_api.txt");
                StreamWriter streamWriter = fileInfo.CreateText();

                streamWriter.WriteLine(CGlobalValue.Encript(txtBranchCode.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtBranchCode.Tag?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(lblBranchName.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtDiscount.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtDiscount.Tag?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(lblDiscount.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtTax.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtTax.Tag?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(lblTax.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(chkCutomerNaghd.Checked.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCustNo.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCustNo.Tag?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCustName.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(chkInv.Checked.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(cmbInv.SelectedValue?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(ChkTooman.Checked.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(chkTaxes.Checked.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(chkDaryaft.Checked.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtDetailGroup.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtDetailGroup.Tag?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(chkHaml.Checked.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtGkalaServiceId.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtGkalaServiceId.Tag?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(cmbCustomerGroup.SelectedValue?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtMinute.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCreditAccCode.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCreditAccCode.Tag?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCreditAccName.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCreditTafzil.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCreditTafzil.Tag?.ToString()));
                streamWriter.WriteLine(CGlobalValue.Encript(txtCreditTafzilName.Text.Trim()));
                streamWriter.WriteLine(CGlobalValue.Encript(chkAutoDate.Checked.ToString()));

                // Close flushes the buffered lines to disk.
                streamWriter.Close();
            }
            catch (Exception)
            {
                FMessageBox.Show("مشکل در ذخیره فایل تنظیمات", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Stops scheduling. Setting IsWorking to false keeps a run in progress from re-enabling
        /// the timers in its finally block. The countdown is reset to a full interval for the next
        /// Start.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه توقف  -  فرم بروزرسانی اتوماتیک");
            IsWorking = false;
            timer2.Enabled = false;
            timer1.Enabled = false;
            lblStatus.Text = $"لطفا بر روی دکمه شروع کلیک نمایید ";
            //وقفه
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            buttonStart.Visible = true;
            buttonStop.Visible = false;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه خروج  -  فرم بروزرسانی اتوماتیک");
            this.Close();
        }
        /// <summary>
        /// A site user id of 0 falls back to the cash customer in txtCustNo when chkCutomerNaghd is
        /// checked, and otherwise returns Guid.Empty. Any other id is resolved by WebShopDAL using
        /// the customer group and the detail group.
        /// </summary>
        private Guid GetGCustomerID(OrderModel orderModel, Guid GCustGroupID, Guid GDetailID)
        {
            if (orderModel.data.user.id == 0)
            {
                if (this.chkCutomerNaghd.Checked) return new Guid(this.txtCustNo.Tag.ToString());
                else return Guid.Empty;
            }
            else
            {
                return WebShopDAL.SelectGCustomerByWebShopID20Baft(orderModel,
                    GCustGroupID, GDetailID);
            }
        }

        private void FormServiceOrderSync_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Ignored while running, so the branch cannot change mid-schedule. The branch id goes into
        /// the Tag that every run and both element pickers parse.
        /// </summary>
        private void btnBranch_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مرکز فروش  -  فرم بروزرسانی اتوماتیک");
            if (this.IsWorking) return;

            FormBranchesMain frm = new FormBranchesMain(true, false);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtBranchCode.Text = frm.m_CurrentBranches.BranchCode;
                txtBranchCode.Tag = frm.m_CurrentBranches.GBranchId;
                lblBranchName.Text = frm.m_CurrentBranches.BranchName;
            }
        }

        /// <summary>
        /// Needs a branch, because the element list is opened for that branch's id. Text gets the
        /// element code, Tag its id and the label its name.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب تخفیف سطری  -  فرم بروزرسانی اتوماتیک");
            if (this.IsWorking || txtBranchCode.Text == "") return;

            Guid GBranchID = new Guid(txtBranchCode.Tag.ToString());
            FormSaleElementSelect objForm = new FormSaleElementSelect(GBranchID, 0, 0, "", (byte)ElementKind.discount, new List<PreFactorDetailElementModel>(), (int)ElementReturn.OneElement);
            if (objForm.ShowDialog() == DialogResult.OK)
            {
                txtDiscount.Text = objForm.drv["SaleElementsID"].ToString();
                txtDiscount.Tag = new Guid(objForm.drv["GSaleElementsID"].ToString());
                lblDiscount.Text = objForm.drv["ElementName"].ToString();
            }
        }

        /// <summary>
        /// Works like the discount picker, but lists tax elements.
        /// </summary>
        private void btnTax_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مالیات و عوارض  -  فرم بروزرسانی اتوماتیک");
            if (this.IsWorking || txtBranchCode.Text == "") return;

            Guid GBranchID = new Guid(txtBranchCode.Tag.ToString());
            FormSaleElementSelect objForm = new FormSaleElementSelect(GBranchID, 0, 0, "", (byte)ElementKind.tax, new List<PreFactorDetailElementModel>(), (int)ElementReturn.OneElement);
            if (objForm.ShowDialog() == DialogResult.OK)
            {
                txtTax.Text = objForm.drv["SaleElementsID"].ToString();
                txtTax.Tag = new Guid(objForm.drv["GSaleElementsID"].ToString());
                lblTax.Text = objForm.drv["ElementName"].ToString();
            }
        }

        /// <summary>
        /// Unlike the branch and element pickers, this one is not blocked while running. A change
        /// applies to the next order that SyncData reads it for.
        /// </summary>
        private void btnDetailGroup_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب گروه مشتریان  -  فرم بروزرسانی اتوماتیک");
            FormLookUpDetailGroup frm = new FormLookUpDetailGroup();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtDetailGroup.Tag = new Guid(frm.drvDtlGroup["GDetailId"].ToString());
                txtDetailGroup.Text = frm.drvDtlGroup["DetailName"].ToString();
            }
        }

        /// <summary>
        /// Stores the chosen service goods' id in the Tag and its name in the text. Within this
        /// form, Start checks the choice when chkHaml is checked, and WriteSetting saves it.
        /// </summary>
        private void btnHaml_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب خدمات حمل  -  فرم بروزرسانی اتوماتیک");
            BuyAndSale.FormKalaList objForm = new BuyAndSale.FormKalaList(Guid.Empty, Guid.Empty, false, "", 1, Guid.Empty, Guid.Empty, "", false);
            if (objForm.ShowDialog() == DialogResult.OK)
            {
                txtGkalaServiceId.Tag = objForm.KalaSelect.GKalaID;
                txtGkalaServiceId.Text = objForm.KalaSelect.KalaName;
            }
        }

        /// <summary>
        /// Stops the countdown and runs one sync. With chkAutoDate it then moves the window to
        /// yesterday through tomorrow for the next run. SyncData's finally restarts the timers, and
        /// the countdown resumes from the value it had when stopped.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // جلوگیری از تکرار زمان
            timer2.Enabled = false;
            lblTime.Text = "شروع عملیات";
            Application.DoEvents();
            SyncData();
            Application.DoEvents();
            if (chkAutoDate.Checked)
            {
                //دریافت سفارشاتی که 24 ساعت پیش ایجاد شده باشند
                txtFromDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(-1));
                txtToDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(1));
            }
        }
        //زمانسنچ
        private void Timer2_Tick(object sender, EventArgs e)
        {
            // Counts down one second per tick. With time 5 it shows 04:59 down to 04:00, then
            // takes a minute to show 03:59. After 00:00 it resets to a full interval and shows
            // 04:59 again, so one cycle is 300 ticks.
            if (_secend == 0 && _minute == 0)
            {
                _secend = time - 1 < 0 ? time : 60;
                _minute = time - 1 < 0 ? 0 : time - 1;
            }
            if (_secend == 0 && time > 0)
            {
                _secend = 60;
                _minute -= 1;
            }
            _secend -= 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Recomputes the interval and resets the countdown on every text change, even mid-typing.
        /// Typing 10 gives 601000 ms and 09:60. Text that is not a number sets time to 0 and the
        /// interval to 1000 ms.
        /// </summary>
        private void TxtMinute_TextChanged(object sender, EventArgs e)
        {
            CGlobalValue.Log($"تغییر فیلد زمان به مقدار : {txtMinute.Text} فرم بروزرسانی اتوماتیک");
            int.TryParse(txtMinute.Text, out time);
            timer1.Interval = (time * 60000) + 1000;
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Picks the cash customer. The id stored in the Tag is what GetGCustomerID returns for
        /// orders with a user id of 0.
        /// </summary>
        private void btnSelectCust_Click(object sender, EventArgs e)
        {
            BuyAndSale.FormCustomerList objForm = new BuyAndSale.FormCustomerList(CustomerKind.Person, false, "");
            if (objForm.ShowDialog() == DialogResult.OK)
            {
                txtCustNo.Tag = objForm.CustomerSelect.GCustomerID;
                txtCustNo.Text = objForm.CustomerSelect.CustNo;
                txtCustName.Text = objForm.CustomerSelect.CustName;
            }
        }

        private void chkInv_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is usable only while chkInv is checked, which Start also requires for
            // factors and pre-factors.
            cmbInv.Enabled = chkInv.Checked;
        }

        private void chkCutomerNaghd_CheckedChanged(object sender, EventArgs e)
        {
            btnSelectCust.Enabled = txtCustNo.Enabled = chkCutomerNaghd.Checked;
        }

        private void chkTax_CheckedChanged(object sender, EventArgs e)
        {
            txtTax.Enabled = btnTax.Enabled = chkTax.Checked;
        }

        private void chkDaryaft_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the account and sub-detail pickers together, following chkDaryaft.
            txtCreditAccCode.Enabled = btnCreditAcc.Enabled = txtCreditTafzil.Enabled = btnCredit.Enabled = chkDaryaft.Checked == true;
        }

        private void btnCreditAcc_Click(object sender, EventArgs e)
        {
            FormLookUpAccountCode frmLookUpAccount = new FormLookUpAccountCode(SoftwareType.ACC, false);
            if (frmLookUpAccount.ShowDialog() == DialogResult.OK)
            {
                txtCreditAccCode.Tag = frmLookUpAccount.drvCoding["GAccId"].ToString();
                txtCreditAccCode.Text = frmLookUpAccount.drvCoding["AccCode"].ToString();
                txtCreditAccName.Text = frmLookUpAccount.drvCoding["AccName"].ToString();
            }
        }

        private void btnCredit_Click(object sender, EventArgs e)
        {
            {
                if (txtCreditAccCode.Text == "") return;

                FormLookupSubDetailGroup objForm = new FormLookupSubDetailGroup(new Guid(txtCreditAccCode.Tag.ToString()), 4);
                if (objForm.ShowDialog() == DialogResult.OK)
                {
                    txtCreditTafzil.Tag = objForm.SubDetailGroup.GSubDetailID;
                    txtCreditTafzil.Text = objForm.SubDetailGroup.SubDetailCode;
                    txtCreditTafzilName.Text = objForm.SubDetailGroup.SubDetailName;
                }
            }
        }

        private void chkHaml_CheckedChanged(object sender, EventArgs e)
        {
            // The service picker is usable only while chkHaml is checked.
            txtGkalaServiceId.Enabled = btnHaml.Enabled = chkHaml.Checked;
        }

        /// <summary>
        /// Applies the enable rules once from the designer defaults, before ReadSetting changes any
        /// checkbox.
        /// </summary>
        private void initForm()
        {
            txtGkalaServiceId.Enabled = btnHaml.Enabled = chkHaml.Checked;

            txtCreditAccCode.Enabled = btnCreditAcc.Enabled = txtCreditTafzil.Enabled = btnCredit.Enabled = chkDaryaft.Checked;

            txtTax.Enabled = btnTax.Enabled = chkCutomerNaghd.Checked;
            btnSelectCust.Enabled = txtCustNo.Enabled = chkCutomerNaghd.Checked;

            cmbInv.Enabled = chkInv.Checked;
        }

        /// <summary>
        /// Exports all grid rows to WebShopReport.xls.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            CreateXLSFile("WebShopReport.xls", grdOrders, Janus.Windows.GridEX.ExportMode.AllRows);
        }

        /// <summary>
        /// Saves the settings without starting the schedule.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            WriteSetting();
        }

        /// <summary>
        /// Opens ShowOrderProblem as a modal dialog.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ShowOrderProblem f = new ShowOrderProblem();
            f.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer container, which owns the timers and binding sources created with
        /// it.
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
        /// Designer layout. txtMinute's TextChanged handler is attached after its text is set to 5,
        /// so it does not fire during construction. The constructor overwrites timer1's 300000 ms.
        /// ChkTooman starts checked, and the credit account and sub-detail Tags start as the string
        /// 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout grdOrders_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BistBaftFormServiceOrderSync));
            this.bsOrders = new System.Windows.Forms.BindingSource(this.components);
            this.grdOrders = new Janus.Windows.GridEX.GridEX();
            this.InvBS = new System.Windows.Forms.BindingSource(this.components);
            this.bsCustomerGroup = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.btnBranch = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDetailGroup = new System.Windows.Forms.Button();
            this.btnHaml = new System.Windows.Forms.Button();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.btnDiscount = new System.Windows.Forms.Button();
            this.txtBranchCode = new System.Windows.Forms.TextBox();
            this.txtDetailGroup = new System.Windows.Forms.TextBox();
            this.txtGkalaServiceId = new System.Windows.Forms.TextBox();
            this.btnTax = new System.Windows.Forms.Button();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.lblTax = new System.Windows.Forms.Label();
            this.txtTax = new System.Windows.Forms.TextBox();
            this.ChkTooman = new System.Windows.Forms.CheckBox();
            this.txtFromDate = new System.Windows.Forms.TextBox();
            this.txtToDate = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonExit = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.txtMinute = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbCustomerGroup = new System.Windows.Forms.ComboBox();
            this.errorLog = new System.Windows.Forms.LinkLabel();
            this.btnSelectCust = new System.Windows.Forms.Button();
            this.txtCustName = new System.Windows.Forms.Label();
            this.txtCustNo = new System.Windows.Forms.TextBox();
            this.chkTaxes = new System.Windows.Forms.CheckBox();
            this.cmbInv = new System.Windows.Forms.ComboBox();
            this.chkDaryaft = new System.Windows.Forms.CheckBox();
            this.chkInv = new System.Windows.Forms.CheckBox();
            this.chkCutomerNaghd = new System.Windows.Forms.CheckBox();
            this.chkTax = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtCreditTafzil = new System.Windows.Forms.TextBox();
            this.btnCreditAcc = new System.Windows.Forms.Button();
            this.txtCreditAccName = new System.Windows.Forms.Label();
            this.txtCreditAccCode = new System.Windows.Forms.TextBox();
            this.btnCredit = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCreditTafzilName = new System.Windows.Forms.TextBox();
            this.chkHaml = new System.Windows.Forms.CheckBox();
            this.btnExcel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.chkAutoDate = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InvBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCustomerGroup)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            this.grdOrders.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdOrders.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdOrders.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.grdOrders.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grdOrders.GroupByBoxVisible = false;
            this.grdOrders.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grdOrders.Location = new System.Drawing.Point(0, 260);
            this.grdOrders.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.RecordNavigator = true;
            this.grdOrders.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdOrders.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdOrders.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.RowPosition;
            this.grdOrders.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdOrders.Size = new System.Drawing.Size(1006, 340);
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
            // InvBS
            // 
            this.InvBS.DataSource = typeof(Inventory.Entity.InvModel);
            // 
            // bsCustomerGroup
            // 
            this.bsCustomerGroup.DataSource = typeof(BuyAndSale.Entity.CustomerGroupModel);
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
            // buttonStop
            // 
            this.buttonStop.Image = global::WebShopSync.Properties.Resources.delete;
            this.buttonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStop.Location = new System.Drawing.Point(12, 19);
            this.buttonStop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(123, 28);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "توقف";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Visible = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Image = global::WebShopSync.Properties.Resources.apply_f2;
            this.buttonStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStart.Location = new System.Drawing.Point(12, 19);
            this.buttonStart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(123, 28);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "شروع";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(886, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 16);
            this.label9.TabIndex = 13;
            this.label9.Text = "مركز فروش";
            // 
            // btnBranch
            // 
            this.btnBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBranch.Location = new System.Drawing.Point(805, 21);
            this.btnBranch.Name = "btnBranch";
            this.btnBranch.Size = new System.Drawing.Size(28, 24);
            this.btnBranch.TabIndex = 11;
            this.btnBranch.TabStop = false;
            this.btnBranch.Text = "...";
            this.btnBranch.UseVisualStyleBackColor = true;
            this.btnBranch.Click += new System.EventHandler(this.btnBranch_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(432, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "گروه تفضیل";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(886, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "تخفیف سطری";
            // 
            // btnDetailGroup
            // 
            this.btnDetailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailGroup.Location = new System.Drawing.Point(398, 21);
            this.btnDetailGroup.Name = "btnDetailGroup";
            this.btnDetailGroup.Size = new System.Drawing.Size(28, 24);
            this.btnDetailGroup.TabIndex = 11;
            this.btnDetailGroup.TabStop = false;
            this.btnDetailGroup.Text = "...";
            this.btnDetailGroup.UseVisualStyleBackColor = true;
            this.btnDetailGroup.Click += new System.EventHandler(this.btnDetailGroup_Click);
            // 
            // btnHaml
            // 
            this.btnHaml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHaml.Location = new System.Drawing.Point(398, 51);
            this.btnHaml.Name = "btnHaml";
            this.btnHaml.Size = new System.Drawing.Size(28, 24);
            this.btnHaml.TabIndex = 11;
            this.btnHaml.TabStop = false;
            this.btnHaml.Text = "...";
            this.btnHaml.UseVisualStyleBackColor = true;
            this.btnHaml.Click += new System.EventHandler(this.btnHaml_Click);
            // 
            // lblBranchName
            // 
            this.lblBranchName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBranchName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBranchName.Location = new System.Drawing.Point(595, 23);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(204, 20);
            this.lblBranchName.TabIndex = 12;
            // 
            // btnDiscount
            // 
            this.btnDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscount.Location = new System.Drawing.Point(805, 53);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new System.Drawing.Size(28, 24);
            this.btnDiscount.TabIndex = 11;
            this.btnDiscount.TabStop = false;
            this.btnDiscount.Text = "...";
            this.btnDiscount.UseVisualStyleBackColor = true;
            this.btnDiscount.Click += new System.EventHandler(this.btnDiscount_Click);
            // 
            // txtBranchCode
            // 
            this.txtBranchCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBranchCode.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtBranchCode.Location = new System.Drawing.Point(839, 22);
            this.txtBranchCode.Name = "txtBranchCode";
            this.txtBranchCode.ReadOnly = true;
            this.txtBranchCode.Size = new System.Drawing.Size(41, 23);
            this.txtBranchCode.TabIndex = 10;
            // 
            // txtDetailGroup
            // 
            this.txtDetailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetailGroup.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtDetailGroup.Location = new System.Drawing.Point(141, 22);
            this.txtDetailGroup.Name = "txtDetailGroup";
            this.txtDetailGroup.ReadOnly = true;
            this.txtDetailGroup.Size = new System.Drawing.Size(251, 23);
            this.txtDetailGroup.TabIndex = 10;
            // 
            // txtGkalaServiceId
            // 
            this.txtGkalaServiceId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGkalaServiceId.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtGkalaServiceId.Location = new System.Drawing.Point(141, 52);
            this.txtGkalaServiceId.Name = "txtGkalaServiceId";
            this.txtGkalaServiceId.ReadOnly = true;
            this.txtGkalaServiceId.Size = new System.Drawing.Size(251, 23);
            this.txtGkalaServiceId.TabIndex = 10;
            // 
            // btnTax
            // 
            this.btnTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTax.Location = new System.Drawing.Point(805, 82);
            this.btnTax.Name = "btnTax";
            this.btnTax.Size = new System.Drawing.Size(28, 24);
            this.btnTax.TabIndex = 11;
            this.btnTax.TabStop = false;
            this.btnTax.Text = "...";
            this.btnTax.UseVisualStyleBackColor = true;
            this.btnTax.Click += new System.EventHandler(this.btnTax_Click);
            // 
            // lblDiscount
            // 
            this.lblDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDiscount.Location = new System.Drawing.Point(595, 55);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(204, 20);
            this.lblDiscount.TabIndex = 12;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscount.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtDiscount.Location = new System.Drawing.Point(839, 54);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.ReadOnly = true;
            this.txtDiscount.Size = new System.Drawing.Size(41, 23);
            this.txtDiscount.TabIndex = 10;
            // 
            // lblTax
            // 
            this.lblTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTax.Location = new System.Drawing.Point(595, 84);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(204, 20);
            this.lblTax.TabIndex = 12;
            // 
            // txtTax
            // 
            this.txtTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTax.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtTax.Location = new System.Drawing.Point(839, 83);
            this.txtTax.Name = "txtTax";
            this.txtTax.ReadOnly = true;
            this.txtTax.Size = new System.Drawing.Size(41, 23);
            this.txtTax.TabIndex = 10;
            // 
            // ChkTooman
            // 
            this.ChkTooman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkTooman.AutoSize = true;
            this.ChkTooman.Checked = true;
            this.ChkTooman.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkTooman.ForeColor = System.Drawing.Color.Red;
            this.ChkTooman.Location = new System.Drawing.Point(650, 172);
            this.ChkTooman.Name = "ChkTooman";
            this.ChkTooman.Size = new System.Drawing.Size(230, 20);
            this.ChkTooman.TabIndex = 14;
            this.ChkTooman.Text = "قیمت های سایت به تومان می باشد.";
            this.ChkTooman.UseVisualStyleBackColor = true;
            // 
            // txtFromDate
            // 
            this.txtFromDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFromDate.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtFromDate.Location = new System.Drawing.Point(321, 113);
            this.txtFromDate.Name = "txtFromDate";
            this.txtFromDate.Size = new System.Drawing.Size(105, 23);
            this.txtFromDate.TabIndex = 15;
            // 
            // txtToDate
            // 
            this.txtToDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtToDate.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtToDate.Location = new System.Drawing.Point(141, 113);
            this.txtToDate.Name = "txtToDate";
            this.txtToDate.Size = new System.Drawing.Size(103, 23);
            this.txtToDate.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(432, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 16);
            this.label5.TabIndex = 17;
            this.label5.Text = "از تاریخ";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(247, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "تا تاریخ";
            // 
            // buttonExit
            // 
            this.buttonExit.Image = global::WebShopSync.Properties.Resources.Redo;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExit.Location = new System.Drawing.Point(12, 111);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(123, 28);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "خروج";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblStatus.Location = new System.Drawing.Point(141, 225);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(204, 16);
            this.lblStatus.TabIndex = 19;
            this.lblStatus.Text = "لطفا بر روی دکمه شروع کلیک نمایید";
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblTime.Location = new System.Drawing.Point(12, 225);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(32, 16);
            this.lblTime.TabIndex = 20;
            this.lblTime.Text = "زمان";
            // 
            // txtMinute
            // 
            this.txtMinute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMinute.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtMinute.Location = new System.Drawing.Point(379, 143);
            this.txtMinute.Name = "txtMinute";
            this.txtMinute.Size = new System.Drawing.Size(47, 23);
            this.txtMinute.TabIndex = 21;
            this.txtMinute.Text = "5";
            this.txtMinute.TextChanged += new System.EventHandler(this.TxtMinute_TextChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(432, 146);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 16);
            this.label7.TabIndex = 22;
            this.label7.Text = "زمان";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(339, 146);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 16);
            this.label8.TabIndex = 23;
            this.label8.Text = "دقیقه";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(432, 85);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 16);
            this.label10.TabIndex = 26;
            this.label10.Text = "گروه مشتری";
            // 
            // cmbCustomerGroup
            // 
            this.cmbCustomerGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCustomerGroup.DataSource = this.bsCustomerGroup;
            this.cmbCustomerGroup.DisplayMember = "GroupName";
            this.cmbCustomerGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomerGroup.FormattingEnabled = true;
            this.cmbCustomerGroup.Location = new System.Drawing.Point(141, 83);
            this.cmbCustomerGroup.Name = "cmbCustomerGroup";
            this.cmbCustomerGroup.Size = new System.Drawing.Size(285, 24);
            this.cmbCustomerGroup.TabIndex = 27;
            this.cmbCustomerGroup.ValueMember = "GCustomerGroupID";
            // 
            // errorLog
            // 
            this.errorLog.ActiveLinkColor = System.Drawing.Color.Red;
            this.errorLog.AutoSize = true;
            this.errorLog.LinkColor = System.Drawing.Color.Red;
            this.errorLog.Location = new System.Drawing.Point(12, 144);
            this.errorLog.Name = "errorLog";
            this.errorLog.Size = new System.Drawing.Size(63, 16);
            this.errorLog.TabIndex = 28;
            this.errorLog.TabStop = true;
            this.errorLog.Text = "linkLabel1";
            // 
            // btnSelectCust
            // 
            this.btnSelectCust.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectCust.Location = new System.Drawing.Point(805, 113);
            this.btnSelectCust.Name = "btnSelectCust";
            this.btnSelectCust.Size = new System.Drawing.Size(28, 24);
            this.btnSelectCust.TabIndex = 30;
            this.btnSelectCust.TabStop = false;
            this.btnSelectCust.Text = "...";
            this.btnSelectCust.UseVisualStyleBackColor = true;
            this.btnSelectCust.Click += new System.EventHandler(this.btnSelectCust_Click);
            // 
            // txtCustName
            // 
            this.txtCustName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtCustName.Location = new System.Drawing.Point(595, 115);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.Size = new System.Drawing.Size(204, 20);
            this.txtCustName.TabIndex = 31;
            // 
            // txtCustNo
            // 
            this.txtCustNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustNo.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtCustNo.Location = new System.Drawing.Point(839, 113);
            this.txtCustNo.Name = "txtCustNo";
            this.txtCustNo.ReadOnly = true;
            this.txtCustNo.Size = new System.Drawing.Size(41, 23);
            this.txtCustNo.TabIndex = 29;
            // 
            // chkTaxes
            // 
            this.chkTaxes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTaxes.AutoSize = true;
            this.chkTaxes.ForeColor = System.Drawing.Color.Red;
            this.chkTaxes.Location = new System.Drawing.Point(610, 198);
            this.chkTaxes.Name = "chkTaxes";
            this.chkTaxes.Size = new System.Drawing.Size(270, 20);
            this.chkTaxes.TabIndex = 33;
            this.chkTaxes.Text = "قیمت های سایت شامل ارزش افزوده میباشد";
            this.chkTaxes.UseVisualStyleBackColor = true;
            // 
            // cmbInv
            // 
            this.cmbInv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInv.DataSource = this.InvBS;
            this.cmbInv.DisplayMember = "InvName";
            this.cmbInv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInv.FormattingEnabled = true;
            this.cmbInv.Location = new System.Drawing.Point(595, 141);
            this.cmbInv.Margin = new System.Windows.Forms.Padding(1);
            this.cmbInv.Name = "cmbInv";
            this.cmbInv.Size = new System.Drawing.Size(285, 24);
            this.cmbInv.TabIndex = 43;
            this.cmbInv.TabStop = false;
            this.cmbInv.ValueMember = "GInvID";
            // 
            // chkDaryaft
            // 
            this.chkDaryaft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDaryaft.AutoSize = true;
            this.chkDaryaft.ForeColor = System.Drawing.Color.Red;
            this.chkDaryaft.Location = new System.Drawing.Point(734, 221);
            this.chkDaryaft.Name = "chkDaryaft";
            this.chkDaryaft.Size = new System.Drawing.Size(146, 20);
            this.chkDaryaft.TabIndex = 45;
            this.chkDaryaft.Text = "برگه دریافت صادر شود";
            this.chkDaryaft.UseVisualStyleBackColor = true;
            this.chkDaryaft.CheckedChanged += new System.EventHandler(this.chkDaryaft_CheckedChanged);
            // 
            // chkInv
            // 
            this.chkInv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkInv.AutoSize = true;
            this.chkInv.ForeColor = System.Drawing.Color.Black;
            this.chkInv.Location = new System.Drawing.Point(886, 142);
            this.chkInv.Name = "chkInv";
            this.chkInv.Size = new System.Drawing.Size(47, 20);
            this.chkInv.TabIndex = 46;
            this.chkInv.Text = "انبار";
            this.chkInv.UseVisualStyleBackColor = true;
            this.chkInv.CheckedChanged += new System.EventHandler(this.chkInv_CheckedChanged);
            // 
            // chkCutomerNaghd
            // 
            this.chkCutomerNaghd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCutomerNaghd.AutoSize = true;
            this.chkCutomerNaghd.ForeColor = System.Drawing.Color.Black;
            this.chkCutomerNaghd.Location = new System.Drawing.Point(884, 115);
            this.chkCutomerNaghd.Name = "chkCutomerNaghd";
            this.chkCutomerNaghd.Size = new System.Drawing.Size(101, 20);
            this.chkCutomerNaghd.TabIndex = 47;
            this.chkCutomerNaghd.Text = "مشتری نقدی";
            this.chkCutomerNaghd.UseVisualStyleBackColor = true;
            this.chkCutomerNaghd.CheckedChanged += new System.EventHandler(this.chkCutomerNaghd_CheckedChanged);
            // 
            // chkTax
            // 
            this.chkTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTax.AutoSize = true;
            this.chkTax.ForeColor = System.Drawing.Color.Black;
            this.chkTax.Location = new System.Drawing.Point(884, 84);
            this.chkTax.Name = "chkTax";
            this.chkTax.Size = new System.Drawing.Size(111, 20);
            this.chkTax.TabIndex = 48;
            this.chkTax.Text = "مالیات و عوارض";
            this.chkTax.UseVisualStyleBackColor = true;
            this.chkTax.CheckedChanged += new System.EventHandler(this.chkTax_CheckedChanged);
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(432, 176);
            this.label11.Margin = new System.Windows.Forms.Padding(1);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(164, 16);
            this.label11.TabIndex = 50;
            this.label11.Text = "حساب بدهکار دریافت (بانک)";
            // 
            // txtCreditTafzil
            // 
            this.txtCreditTafzil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCreditTafzil.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtCreditTafzil.Location = new System.Drawing.Point(369, 196);
            this.txtCreditTafzil.Margin = new System.Windows.Forms.Padding(1);
            this.txtCreditTafzil.Name = "txtCreditTafzil";
            this.txtCreditTafzil.ReadOnly = true;
            this.txtCreditTafzil.Size = new System.Drawing.Size(57, 23);
            this.txtCreditTafzil.TabIndex = 49;
            this.txtCreditTafzil.Tag = "0";
            // 
            // btnCreditAcc
            // 
            this.btnCreditAcc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreditAcc.Location = new System.Drawing.Point(339, 169);
            this.btnCreditAcc.Margin = new System.Windows.Forms.Padding(1);
            this.btnCreditAcc.Name = "btnCreditAcc";
            this.btnCreditAcc.Size = new System.Drawing.Size(28, 24);
            this.btnCreditAcc.TabIndex = 53;
            this.btnCreditAcc.TabStop = false;
            this.btnCreditAcc.Text = "...";
            this.btnCreditAcc.UseVisualStyleBackColor = true;
            this.btnCreditAcc.Click += new System.EventHandler(this.btnCreditAcc_Click);
            // 
            // txtCreditAccName
            // 
            this.txtCreditAccName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCreditAccName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtCreditAccName.Location = new System.Drawing.Point(141, 171);
            this.txtCreditAccName.Margin = new System.Windows.Forms.Padding(1);
            this.txtCreditAccName.Name = "txtCreditAccName";
            this.txtCreditAccName.Size = new System.Drawing.Size(196, 20);
            this.txtCreditAccName.TabIndex = 54;
            // 
            // txtCreditAccCode
            // 
            this.txtCreditAccCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCreditAccCode.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.txtCreditAccCode.Location = new System.Drawing.Point(369, 170);
            this.txtCreditAccCode.Margin = new System.Windows.Forms.Padding(1);
            this.txtCreditAccCode.Name = "txtCreditAccCode";
            this.txtCreditAccCode.ReadOnly = true;
            this.txtCreditAccCode.Size = new System.Drawing.Size(57, 23);
            this.txtCreditAccCode.TabIndex = 52;
            this.txtCreditAccCode.Tag = "0";
            // 
            // btnCredit
            // 
            this.btnCredit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCredit.Location = new System.Drawing.Point(339, 196);
            this.btnCredit.Margin = new System.Windows.Forms.Padding(1);
            this.btnCredit.Name = "btnCredit";
            this.btnCredit.Size = new System.Drawing.Size(28, 24);
            this.btnCredit.TabIndex = 55;
            this.btnCredit.TabStop = false;
            this.btnCredit.Text = "...";
            this.btnCredit.UseVisualStyleBackColor = true;
            this.btnCredit.Click += new System.EventHandler(this.btnCredit_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(432, 201);
            this.label3.Margin = new System.Windows.Forms.Padding(1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 16);
            this.label3.TabIndex = 56;
            this.label3.Text = "تفصیل بدهکار دریافت (بانک)";
            // 
            // txtCreditTafzilName
            // 
            this.txtCreditTafzilName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCreditTafzilName.BackColor = System.Drawing.Color.FromArgb(221, 236, 250);
            this.txtCreditTafzilName.Location = new System.Drawing.Point(141, 196);
            this.txtCreditTafzilName.Margin = new System.Windows.Forms.Padding(1);
            this.txtCreditTafzilName.Name = "txtCreditTafzilName";
            this.txtCreditTafzilName.ReadOnly = true;
            this.txtCreditTafzilName.Size = new System.Drawing.Size(196, 23);
            this.txtCreditTafzilName.TabIndex = 51;
            // 
            // chkHaml
            // 
            this.chkHaml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkHaml.AutoSize = true;
            this.chkHaml.ForeColor = System.Drawing.Color.Black;
            this.chkHaml.Location = new System.Drawing.Point(432, 54);
            this.chkHaml.Name = "chkHaml";
            this.chkHaml.Size = new System.Drawing.Size(104, 20);
            this.chkHaml.TabIndex = 57;
            this.chkHaml.Text = "حمل (خدمات)";
            this.chkHaml.UseVisualStyleBackColor = true;
            this.chkHaml.CheckedChanged += new System.EventHandler(this.chkHaml_CheckedChanged);
            // 
            // btnExcel
            // 
            this.btnExcel.Image = global::WebShopSync.Properties.Resources.LExcel;
            this.btnExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExcel.Location = new System.Drawing.Point(12, 80);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(123, 28);
            this.btnExcel.TabIndex = 58;
            this.btnExcel.Text = " اکسل";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // button1
            // 
            this.button1.Image = global::WebShopSync.Properties.Resources.lsave;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(12, 50);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(123, 28);
            this.button1.TabIndex = 59;
            this.button1.Text = "ذخیره تنظیمات";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chkAutoDate
            // 
            this.chkAutoDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAutoDate.AutoSize = true;
            this.chkAutoDate.ForeColor = System.Drawing.Color.Red;
            this.chkAutoDate.Location = new System.Drawing.Point(141, 145);
            this.chkAutoDate.Name = "chkAutoDate";
            this.chkAutoDate.Size = new System.Drawing.Size(193, 20);
            this.chkAutoDate.TabIndex = 60;
            this.chkAutoDate.Text = "تاریخ اتوماتیک بروزرسانی شود";
            this.chkAutoDate.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.chkAutoDate);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.btnExcel);
            this.groupBox1.Controls.Add(this.chkHaml);
            this.groupBox1.Controls.Add(this.txtCreditTafzilName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnCredit);
            this.groupBox1.Controls.Add(this.txtCreditAccCode);
            this.groupBox1.Controls.Add(this.txtCreditAccName);
            this.groupBox1.Controls.Add(this.btnCreditAcc);
            this.groupBox1.Controls.Add(this.txtCreditTafzil);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.chkTax);
            this.groupBox1.Controls.Add(this.chkCutomerNaghd);
            this.groupBox1.Controls.Add(this.chkInv);
            this.groupBox1.Controls.Add(this.chkDaryaft);
            this.groupBox1.Controls.Add(this.cmbInv);
            this.groupBox1.Controls.Add(this.chkTaxes);
            this.groupBox1.Controls.Add(this.txtCustNo);
            this.groupBox1.Controls.Add(this.txtCustName);
            this.groupBox1.Controls.Add(this.btnSelectCust);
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
            this.groupBox1.Controls.Add(this.lblBranchName);
            this.groupBox1.Controls.Add(this.btnHaml);
            this.groupBox1.Controls.Add(this.btnDetailGroup);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnBranch);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.buttonStart);
            this.groupBox1.Controls.Add(this.buttonStop);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1006, 253);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // button2
            // 
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(12, 167);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(123, 28);
            this.button2.TabIndex = 61;
            this.button2.Text = "سفارشات مشکل دار";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // BistBaftFormServiceOrderSync
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1006, 600);
            this.Controls.Add(this.grdOrders);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BistBaftFormServiceOrderSync";
            this.ShowInTaskbar = true;
            this.Text = "بروزرسانی اتوماتیک سفارشات";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormServiceOrderSync_FormClosing);
            this.Load += new System.EventHandler(this.FormServiceOrderSync_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InvBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCustomerGroup)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
