/*
 * Runs a timed import of web-shop invoices into sale requests. The Start click checks the settings
 * and turns on two WinForms timers. timer1 calls SyncData after each interval of the configured
 * minutes, and timer2 counts down once per second on lblTime. SyncData fetches invoices through
 * InvoiceFactory and lists the ones WebShopDAL already records. It checks each remaining invoice's
 * items, date, customer and payment total, then builds, inserts and marks a
 * SaleRequestMasterModel. Every outcome becomes a row in bsOrders, and the lookup buttons keep
 * each chosen Guid in a control's Tag, which SyncData parses back.
 */
using BuyAndSale;
using BuyAndSale.Data;
using BuyAndSale.Entity;
using Commponet;
using Commponet.MRM;
using DPA.CommonLibrary;
using Janus.Windows.GridEX;
using Newtonsoft.Json;
using Parsictel;
using Parsictel.Factories;
using Parsictel.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace WebShopSync
{
    /// <summary>
    /// Handlers share state through fields and control Tags. SyncData needs txtBranchCode, txtTax
    /// and txtGkalaServiceId Tags to hold Guids, and it needs a customer group to be selected.
    /// </summary>
    public class ParsictelFormServiceOrderSync : frmBase
    {
        #region Fields
        /// <summary>
        /// Built again at the start of each SyncData run from the account values in CGlobalValue.
        /// </summary>
        InvoiceFactory invoiceFactory;
        /// <summary>
        /// The countdown shown on lblTime is held in _secend and _minute. Timer2_Tick lowers them,
        /// and the constructor, Stop and TxtMinute_TextChanged reset them from time.
        /// </summary>
        private int _secend = 0;
        private int _minute = 0;
        private bool IsWorking;
        /// <summary>
        /// Set by Stop and cleared by Start. SyncData's finally block reads it to decide whether
        /// both timers come back on.
        /// </summary>
        private bool stopped;
        /// <summary>
        /// Interval in minutes, parsed from txtMinute. A failed parse leaves 0, which gives a
        /// one-second timer1 interval.
        /// </summary>
        private int time = 5;

        private IContainer components = null;
        private Button buttonStart;
        private Button buttonStop;
        private Button buttonExit;
        private BindingSource bsOrders;
        private GridEX grdOrders;
        private GroupBox groupBox1;
        private TextBox txtBranchCode;
        private Label lblBranchName;
        private Button btnBranch;
        private Label label9;
        private TextBox txtTax;
        private Label lblTax;
        private TextBox txtDiscount;
        private Label lblDiscount;
        private Button btnTax;
        private Button btnDiscount;
        private Label label3;
        private Label label1;
        private Button btnDetailGroup;
        private Label label2;
        private TextBox txtDetailGroup;
        private CheckBox ChkTooman;
        private TextBox txtGkalaServiceId;
        private Button btnHaml;
        private Label label4;
        private Label label6;
        private Label label5;
        private TextBox txtToDate;
        private TextBox txtFromDate;
        private Timer timer1;
        private Label lblStatus;
        private Timer timer2;
        private Label lblTime;
        private Label label8;
        private Label label7;
        private TextBox txtMinute;
        private Label label10;
        private ComboBox cmbCustomerGroup;
        private BindingSource bsCustomerGroup;
        private LinkLabel errorLog;
        private TextBox txtCustNo;
        private Label txtCustName;
        private Button btnSelectCust;
        private Label label12;
        private CheckBox chkTax;
        private ComboBox cmbTakhfif;
        private BindingSource bsSaleElement;
        private Label label11;
        #endregion

        #region Constructors
        public ParsictelFormServiceOrderSync()
        {
            InitializeComponent();
            // txtMinute starts as "5" from InitializeComponent. The TextChanged handler is
            // attached after that text is set, so it does not fire here, and the values are
            // applied directly.
            Int32.TryParse(txtMinute.Text, out time);
            // Minutes become milliseconds plus one second. For example, 5 gives 5*60000+1000 =
            // 301000 ms, which replaces the designer's 300000.
            timer1.Interval = time * 60000 + 1000;
            // With time = 5 the display starts at 04:60, and the first timer2 tick shows 04:59.
            // With time = 0 both values are 0.
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }
        #endregion

        #region Properties
        #endregion

        #region Methods
        /// <summary>
        /// Reads the logged error count and turns errorLog into a red, clickable link when the
        /// count is above zero. Otherwise it shows a green, disabled link.
        /// </summary>
        private void ShowErrorCount()
        {
            int errCount = CGlobalValue.ErrorCount();
            if (errCount > 0)
            {
                errorLog.Text = string.Format("تعداد {0} خطا وجود دارد لطفا فایل لاگ را بررسی نمایید",errCount);
                errorLog.LinkColor = Color.Red;
                errorLog.Enabled = true;
            }
            else
            {
                errorLog.Text = "خطایی وجود ندارد";
                errorLog.LinkColor = Color.Green;
                errorLog.Enabled = false;
            }

            // Pumps pending messages so the label repaints while SyncData is still running on the
            // UI thread.
            Application.DoEvents();
        }

        private void FormServiceOrderSync_Load(object sender, EventArgs e)
        {
            // The link opens the current log file through lnkGeneric_LinkClicked.
            errorLog.LinkClicked += lnkGeneric_LinkClicked;
            ShowErrorCount();

            // The default window runs from yesterday to tomorrow, in Shamsi text form. Timer1_Tick
            // moves the window to the same range after each run.
            txtFromDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(-1));
            txtToDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(1));
            bsCustomerGroup.DataSource = BuyAndSale.Data.CustomerGroupDAL.SelectAll();

            var saleElementBll = new BuyAndSale.Business.SaleElementBLL();
            List<SaleElementModel> listSaleElement = saleElementBll.SelectAll("");
            // Only sale elements with CalcKindCode below 3 and ElementKindCode 1 feed cmbTakhfif.
            // Whichever item is current there becomes the discount element in SyncData.
            bsSaleElement.DataSource = listSaleElement.Where(p => p.CalcKindCode < 3 && p.ElementKindCode == 1).ToList();
        }

        /// <summary>
        /// Does one import pass on the UI thread. It lists already-recorded orders, then turns each
        /// new invoice into a saved sale request or into a row that explains why it was skipped.
        /// </summary>
        private void SyncData()
        {
            invoiceFactory = new InvoiceFactory(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password);
            // This return happens before the try, so the finally block does not run and both
            // timers stay off until Start is clicked again.
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                FMessageBox.Show(String.Format("ورژن باتیز [{0}] با ورژن برنامه [{1}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید", WebShopDAL.GetVersionTorrevan(), WebShopDAL.GetVersion()));
                timer1.Enabled = false;
                timer2.Enabled = false;
                return;
            }

            ShowErrorCount();
            // timer1 is stopped for the whole run. The many Application.DoEvents calls pump
            // messages, so a tick could otherwise start a second SyncData while this one is still
            // in progress. The finally block turns it back on unless Stop was clicked.
            timer1.Enabled = false;
            // Site prices are multiplied by Coeficient when ChkTooman is checked. For example,
            // 1000 on the site becomes 10000.
            decimal Coeficient = 1M;
            if (ChkTooman.Checked)
                Coeficient = 10M;
            var fromDate = AHelper.ToMiladi(txtFromDate.Text);
            var toDate = AHelper.ToMiladi(txtToDate.Text);
            bsOrders.Clear();

            lblStatus.Text = "واکشی اطلاعات حمل";
            Application.DoEvents();

            try
            {
                // txtBranchCode.Tag must hold the branch Guid set by btnBranch_Click. A missing
                // Tag throws here and is logged by the outer catch.
                Guid brnchId = new Guid(txtBranchCode.Tag.ToString());

                // Returns the already-recorded order ids for the date range and branch as one
                // comma-separated string. An empty string skips the duplicate pass.
                string id_orders = WebShopDAL.FilterIds(txtFromDate.Text, txtToDate.Text, brnchId);
                lblStatus.Text = "واکشی اطلاعات سفارشات";
                Application.DoEvents();

                // Invoices are requested from the service starting at the from-date, sent as an
                // ISO-style timestamp without a time zone.
                var orders= invoiceFactory.GetInvoices(AHelper.ToMiladi(txtFromDate.Text).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss"));
                                
                if (id_orders != "")
                {
                    string[] ids = id_orders.Split(',');
                    
                    foreach (var item in ids)
                    {
                        lblStatus.Text = "مقایسه و حذف سفارشات تکراری";
                        Application.DoEvents();

                        // An id recorded locally but missing from this fetch is ignored. Only
                        // fetched invoices can be listed as duplicates.
                        if (!orders.Exists(p => p.invoiceId.ToString() == item))
                        {
                            continue;
                        }

                        var recordedInvoice = orders.Where(p => p.invoiceId.ToString() == item).ToList()[0];
                        TorrevanSaleRequestModel torrevanSaleRequestModel = new TorrevanSaleRequestModel();
                        torrevanSaleRequestModel.delivery_date = recordedInvoice.OrderDate.ToString();
                        torrevanSaleRequestModel.InvoiceDate = recordedInvoice.OrderDate.ToString();
                        torrevanSaleRequestModel.orderDate = recordedInvoice.OrderDate.ToString();
                        torrevanSaleRequestModel.OrderId = recordedInvoice.invoiceId;
                        torrevanSaleRequestModel.Payment = recordedInvoice.Description??"";
                        torrevanSaleRequestModel.total_paid = recordedInvoice.lstInvoiceItem.Sum(p => p.Amount * p.Price);
                        torrevanSaleRequestModel.SaleReqDesc = string.Format("سفارش شماره {0} قبلا ثبت شده است", recordedInvoice.invoiceId);
                        bsOrders.Add(torrevanSaleRequestModel);
                        // Removing the duplicate here leaves orders holding only new invoices for
                        // the import loop below.
                        orders.RemoveAll(p => p.invoiceId.ToString() == item);
                    }
                }
                grdOrders.Refetch();
            

                // Returning inside the try still runs the finally block, so the timers are turned
                // back on. The Refresh at the end of the method is skipped.
                if (orders.Count == 0)
                    return;

                foreach (var invoice in orders)
                {
                    // Ordertotal_paid includes Coeficient and feeds the discount percent and the
                    // stored record. The grid row's total_paid below does not include it.
                    decimal Ordertotal_paid = invoice.lstInvoiceItem.Sum(p => p.Amount * p.Price) * Coeficient;
                    TorrevanSaleRequestModel torrevanSaleRequestModel = new TorrevanSaleRequestModel();
                    torrevanSaleRequestModel.delivery_date = invoice.OrderDate.ToString();
                    torrevanSaleRequestModel.InvoiceDate = invoice.OrderDate.ToString();
                    torrevanSaleRequestModel.orderDate = invoice.OrderDate.ToString();
                    torrevanSaleRequestModel.OrderId = invoice.invoiceId;
                    torrevanSaleRequestModel.Payment = invoice.Description??"";
                    torrevanSaleRequestModel.total_paid = invoice.lstInvoiceItem.Sum(p => p.Amount * p.Price);

                    lblStatus.Text = "در حال بارگیری جزئیات فاکتور شماره : " + invoice.invoiceId.ToString();
                    Application.DoEvents();
                    var invoiceItems = invoice.lstInvoiceItem;
                    if (invoiceItems.Count == 0)
                    {

                        torrevanSaleRequestModel.SaleReqDesc = "سبد خرید خالی است";
                        bsOrders.Add(torrevanSaleRequestModel);
                    }
                    else
                    {
                        bool kalaShnakhtNashode = false;
                        try
                        {
                            // Each item's GKalaID is filled in place, because the detail lines
                            // read it later. The loop stops at the first item that resolves to
                            // Guid.Empty.
                            foreach (var item in invoiceItems)
                            {
                                lblStatus.Text = "در حال بررسی اطلاعات کالای سایت";
                                Application.DoEvents();
                                item.GKalaID = GetGKalaID(item);
                                if(item.GKalaID == Guid.Empty)
                                {
                                    kalaShnakhtNashode = true;
                                    break;
                                }                        
                            }
                        }
                        catch (Exception)
                        {
                            // A lookup that throws is treated the same as an unknown product, so
                            // the invoice is listed and skipped.
                            kalaShnakhtNashode = true;
                        }
                        if (kalaShnakhtNashode)
                        {
                            torrevanSaleRequestModel.SaleReqDesc = "محصولات این سبد در سایت شناسایی نشد";
                            bsOrders.Add(torrevanSaleRequestModel);
                            continue;
                        }
                        string atfDate = "";
                        try
                        {
                            // If OrderDate is null or cannot be converted, atfDate stays empty,
                            // and CheckYearDate alone decides whether the invoice passes.
                            if (invoice.OrderDate != null)
                                atfDate = AHelper.ToShamsi((DateTime)invoice.OrderDate);
                        }
                        catch
                        {
                        }
                        if (!CGolobalValue.CheckYearDate(atfDate))
                        {
                            torrevanSaleRequestModel.SaleReqDesc = "تاریخ فاکتور برای این سال مالی نیست";
                            bsOrders.Add(torrevanSaleRequestModel);
                            continue;
                        }
                        
                        // When no detail group is chosen, Guid.Empty is passed to the customer
                        // lookup.
                        Guid GDtlGroupId = new Guid();
                        if (txtDetailGroup.Text != "")
                            GDtlGroupId = new Guid(txtDetailGroup.Tag.ToString());
                        var sale = new SaleRequestMasterModel();
                        lblStatus.Text = "در حال بررسی اطلاعات مشتری فاکتور شماره :" + invoice.invoiceId.ToString();
                        Application.DoEvents();

                        // The customer group combo must have a selection. buttonStart_Click
                        // requires one before the timers start.
                        Guid GCustGroupID = new Guid(cmbCustomerGroup.SelectedValue.ToString());
                        sale.GCustomerID = GetGCustomerID(invoice.UserId, GCustGroupID, GDtlGroupId);
                        if (sale.GCustomerID == Guid.Empty)
                        {
                            torrevanSaleRequestModel.SaleReqDesc = "مشتری این فاکتور در باتیز شناسایی نشد.";
                            bsOrders.Add(torrevanSaleRequestModel);
                            continue;
                        }

                        lblStatus.Text = "در حال پر کردن فیلدهای فاکتور شماره :" + invoice.invoiceId.ToString();
                        Application.DoEvents();
                        // The next request number is taken for the current year before the insert,
                        // and it is shown in the success row.
                        sale.SaleRequestNo = SaleRequestMasterDAL.SelectNextNo(CGolobalValue.year);
                        sale.SaleRequestDate = AHelper.ToShamsi(DateTime.Parse(invoice.OrderDate.ToString()));
                        try
                        {
                            sale.TahvilDate = AHelper.ToShamsi(DateTime.Parse(invoice.OrderDate.ToString()));
                        }
                        catch
                        {
                            sale.TahvilDate = "";
                        }


                        // Fixed header values follow: receipt, status, sale type, transfer
                        // location and request type come from BuyAndSale.Tools enums. The site
                        // invoice id is stored in both AtfNo and RequestNumber.
                        sale.GBranchID = new Guid(txtBranchCode.Tag.ToString());
                        sale.ReceiptTypeCode = (byte)BuyAndSale.Tools.SaleReceptTypeEnum.ByheAdi;
                        sale.SaleRequestStatusCode = (byte)BuyAndSale.Tools.SaleRequestStatusEnum.Sabt_Shodeh;
                        sale.SaleRequestStatusName = "ثبت شده";
                        sale.TypeSaleCode = (byte)BuyAndSale.Tools.SaleTypeCodeEnum.Naghd;
                        sale.TransferLocationCode = (byte)BuyAndSale.Tools.SaleTransferLocationEnum.BarAsasNishani;
                        sale.Descriptions = "فروشگاه اینترنتی";
                        sale.SaleRequestDescript1 = invoice.Description??"";
                        sale.CreditDuration = 12;
                        sale.SaleRequestTypeCode = (int)BuyAndSale.Tools.SaleRequestTypeEnum.Personal;
                        sale.GSubDetailID4 = Guid.Empty;
                        sale.AtfNo = invoice.invoiceId.ToString();
                        sale.IsPersonal = false;
                        sale.AccYear = CGolobalValue.year;
                        sale.GCustVendorID = Guid.Empty;
                        sale.RequestNumber = invoice.invoiceId.ToString();
                        sale.GDistributorID = Guid.Empty;

                        // All five description fields are set to empty strings when null, so no
                        // null reaches the insert.
                        if (sale.SaleRequestDescript1 == null)
                            sale.SaleRequestDescript1 = "";
                        if (sale.SaleRequestDescript2 == null)
                            sale.SaleRequestDescript2 = "";
                        if (sale.SaleRequestDescript3 == null)
                            sale.SaleRequestDescript3 = "";
                        if (sale.SaleRequestDescript4 == null)
                            sale.SaleRequestDescript4 = "";
                        if (sale.SaleRequestDescript5 == null)
                            sale.SaleRequestDescript5 = "";

                        sale.MasterTakmilDetail = new TakmilDetailModel();

                        sale.GCreatedBy = CGolobalValue.GuCode;
                        sale.CreatedDate = CFormTools.GetCurrentDate();
                        sale.LastUpdatedDate = "";
                        sale.OkDate = "";
                        sale.GVisitorID = Guid.Empty;

                        // The discount becomes one request-level element. Its percent is taken
                        // from the adjusted order total. For example, a 5000 discount with
                        // Coeficient 10 against an Ordertotal_paid of 1000000 gives a price of
                        // 50000 and 5 percent. The element is added only when that price is above
                        // zero.
                        if (invoice.Discount.HasValue)
                        {
                            sale.LstSaleRequestElement = new List<SaleRequestElementModel>();
                            SaleRequestElementModel discountElement = new SaleRequestElementModel();
                            SaleElementModel sl = (SaleElementModel)bsSaleElement.Current;
                            discountElement.ElementName = sl.ElementName;
                            discountElement.ElementPercent = ((decimal)invoice.Discount*Coeficient)*100/Ordertotal_paid;
                            discountElement.ElementPrice = (decimal)invoice.Discount*Coeficient;
                            discountElement.GSaleElementID = sl.GSaleElementsID;
                            if(discountElement.ElementPrice> 0)
                            {
                                sale.LstSaleRequestElement.Add(discountElement);
                            }
                        }
                        SaleRequestDetailModel det = new SaleRequestDetailModel();
                        sale.LstSaleRequestDetail = new List<SaleRequestDetailModel>();

                        // Each invoice item becomes one detail line, using the GKalaID resolved
                        // earlier and the item amount as the quantity.
                        foreach (var item in invoiceItems)
                        {
                            det = new SaleRequestDetailModel();
                            det.AwardAmount = 0;
                            det.Descript = item.ProductTitle;
                            det.GAwardKalaID = Guid.Empty;
                            det.GCompanyID = Guid.Empty;
                            det.GKalaID = item.GKalaID;
                            det.GKalaSecUnitID = Guid.Empty;
                            det.Quantity = item.Amount;
                            det.RadyabiNo = "";
                            det.SecUnitPrice = 0;
                            det.SecUnitQuantity = 0;
                            det.SaleRequestDetailStatusCode = (byte)BuyAndSale.Tools.SaleRequestDetailStatusEnum.Sabt_Shode;
                            det.SefareshNo = "";
                            if (chkTax.Checked)
                            {
                                // With tax on, the gross line total is reduced by 9 percent,
                                // rounded, and spread back over the quantity. For example, price
                                // 1000, Coeficient 10 and quantity 3 give 3000000*100/109 =
                                // 27522.93, which rounds to 27523, so UnitPrice is about 9174.33.
                                var netLineTotal = item.Price * Coeficient * det.Quantity *100/109;
                                var roundedNetLineTotal = Math.Round(netLineTotal);
                                det.UnitPrice = roundedNetLineTotal / det.Quantity;
                            }
                            else
                                det.UnitPrice = item.Price * Coeficient;
                            // QFPrice2 keeps the gross line value, with the unit price truncated
                            // to long before multiplying by quantity.
                            det.QFPrice2 = (long)(item.Price*Coeficient) * (long)det.Quantity;

                            det.ListSaleRequestElementModel3 = new List<SaleRequestDetailElementModel>();
                            // A 9 percent additive tax element is attached only when a tax element
                            // was chosen and chkTax is checked. Its Guid comes from txtTax.Tag.
                            if(txtTax.Text!="" && chkTax.Checked)
                            {
                                SaleRequestDetailElementModel taxElement = new SaleRequestDetailElementModel();
                                taxElement.CalcKindCode = (byte)BuyAndSale.Tools.SaleCalkKindEnum.Afzayeshi;
                                taxElement.ElementPrice = (det.QFPrice * 9 / 100);
                                taxElement.ElementPercent = 9;
                                taxElement.GElementID = new Guid(txtTax.Tag.ToString());
                                det.ListSaleRequestElementModel3.Add(taxElement);
                            }
                            det.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();
                            sale.LstSaleRequestDetail.Add(det);
                        }

                        // Shipping becomes an extra line only when the invoice has a positive
                        // UserShipping and a shipping service item has been chosen. The item's
                        // Guid comes from txtGkalaServiceId.Tag, and the address goes in the
                        // description.
                        if(invoice.UserShipping!=null && invoice.UserShipping > 0 && txtGkalaServiceId.Text != "")
                        {
                            det = new SaleRequestDetailModel();
                            det.AwardAmount = 0;
                            det.Descript = (invoice.Address??"");
                            det.GAwardKalaID = Guid.Empty;
                            det.GCompanyID = Guid.Empty;
                            det.GKalaID = new Guid(txtGkalaServiceId.Tag.ToString());
                            det.GKalaSecUnitID = Guid.Empty;
                            det.Quantity = 1;
                            det.RadyabiNo = "";
                            det.SecUnitPrice = 0;
                            det.SecUnitQuantity = 0;
                            det.SefareshNo = "";
                            if (chkTax.Checked)
                                det.UnitPrice = (int)((decimal)invoice.UserShipping * Coeficient * 100 / 109);
                            else
                              det.UnitPrice = (decimal)invoice.UserShipping * Coeficient;
                            det.SaleRequestDetailStatusCode = (byte)BuyAndSale.Tools.SaleRequestDetailStatusEnum.Sabt_Shode;
                            if (txtTax.Text != "" && chkTax.Checked)
                            {
                                SaleRequestDetailElementModel taxElement = new SaleRequestDetailElementModel();
                                taxElement.CalcKindCode = (byte)BuyAndSale.Tools.SaleCalkKindEnum.Afzayeshi;
                                taxElement.ElementPrice = (decimal)(invoice.UserShipping * Coeficient) - det.UnitPrice;
                                taxElement.ElementPercent = 9;
                                taxElement.GElementID = new Guid(txtTax.Tag.ToString());
                                det.ListSaleRequestElementModel3.Add(taxElement);
                            }
                            det.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();
                            sale.LstSaleRequestDetail.Add(det);
                        }

                        var saleBll = new BuyAndSale.Business.SaleRequestMasterBLL();
                        lblStatus.Text = "در حال ذخیره سفارش شماره :" + invoice.invoiceId.ToString();
                        Application.DoEvents();
                        // The insert happens before the order is marked as imported. If the
                        // marking below fails, the sale stays saved but the order is not recorded
                        // as old, and a later run can import it again. A failed insert is logged
                        // and listed, and the run goes on with the next order.
                        Guid key;
                        try
                        {
                            key = saleBll.Insert(sale);
                        }
                        catch (Exception ex)
                        {
                            // The log stamp is the Shamsi date followed by H:mm:ss. The same
                            // format is used in the other catch blocks.
                            string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                            CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime + ", OrderId : " + invoice.invoiceId.ToString());
                            ShowErrorCount();
                            torrevanSaleRequestModel.SaleReqDesc = "مشکل در ثبت اطلاعات";
                            bsOrders.Add(torrevanSaleRequestModel);
                            continue;
                        }

                        // The grid row for a saved order is added before the separate tracking
                        // record is built.
                        torrevanSaleRequestModel.SaleReqDesc = "با شماره " + sale.SaleRequestNo + " ذخیره شد.";
                        bsOrders.Add(torrevanSaleRequestModel);

                        // A fresh model is used as the tracking record. It links the site order id
                        // to the new request's key and branch, with the total and date in the form
                        // used for storage.
                        torrevanSaleRequestModel = new TorrevanSaleRequestModel();
                        torrevanSaleRequestModel.OrderId = invoice.invoiceId;
                        torrevanSaleRequestModel.orderDate = sale.SaleRequestDate;
                        torrevanSaleRequestModel.total_paid = Ordertotal_paid;
                        // The record's payment column holds 250 characters; the whole order goes
                        // in DataFromSite below.
                        torrevanSaleRequestModel.Payment = string.Concat((invoice.Description ?? "").Take(250));
                        torrevanSaleRequestModel.GSaleRequestMasterID = key;
                        torrevanSaleRequestModel.GBranchID = brnchId;
                        // The whole site invoice is stored as JSON alongside the record.
                        torrevanSaleRequestModel.DataFromSite = JsonConvert.SerializeObject(invoice);
                        try
                        {
                            WebShopDAL.UpdateOrderAsOld(torrevanSaleRequestModel);
                        }
                        catch (Exception ex)
                        {
                            string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                            CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime + ", OrderId : " + invoice.invoiceId.ToString());
                            ShowErrorCount();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any error not caught per order ends the whole pass. Orders processed before it
                // keep their results.
                string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + err.Message + ", " + logtime);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
                // A Stop clicked during the run keeps both timers off.
                timer1.Enabled = !stopped;
                timer2.Enabled = !stopped;
            }
            this.Refresh();
        }

        /// <summary>
        /// Opens the current log file with the shell's default handler for that path.
        /// </summary>
        private void lnkGeneric_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(CGlobalValue.currentLogFilePath());
        }

        /// <summary>
        /// Maps a site product to a local item Guid. SyncData treats Guid.Empty as not found.
        /// </summary>
        private Guid GetGKalaID(ProductModel item)
        {
            return WebShopDAL.SelectGKalaIDByWebShopIDParsictel( item);
        }

        /// <summary>
        /// Checks the version and then the required settings in order, stopping at the first one
        /// missing. The tax element and the cash customer are not required.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه شروع  -  فرم بروزرسانی اتوماتیک");
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                FMessageBox.Show(String.Format("ورژن باتیز [{0}] با ورژن برنامه [{1}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید", WebShopDAL.GetVersionTorrevan(), WebShopDAL.GetVersion()));
                return;
            }

            if (txtBranchCode.Text == "")
            {
                MessageBox.Show("مرکز فروش را انتخاب نمایید.");
                return;
            }
            if (txtDetailGroup.Text == "")
            {
                MessageBox.Show("گروه تفضیلی را انتخاب نمایید.");
                return;
            }
            if (txtDiscount.Text == "")
            {
                MessageBox.Show("تخفیف سطری را انتخاب نمایید.");
                return;
            }
            if (cmbCustomerGroup.SelectedIndex == -1)
            {
                MessageBox.Show("گروه مشتریان را انتخاب نمایید.");
                return;
            }
            if (txtGkalaServiceId.Text == "")
            {
                MessageBox.Show("حمل (خدمات) را انتخاب نمایید.");
                return;
            }
            if(txtMinute.Text=="")
            {
                MessageBox.Show("زمان را مشخص کنید");
                return;
            }
            Int32.TryParse(txtMinute.Text, out time);
            // Timer1 is only armed here, so the first import runs after a full interval and not
            // immediately.
            timer1.Interval = time * 60000 + 1000;
            timer2.Enabled = true;
            timer1.Enabled = true;
            stopped = false;
            lblStatus.Text = "لطفا منتظر بمانید...";
            Application.DoEvents();
        }

        /// <summary>
        /// Turns both timers off and raises stopped, so a run that is still active leaves them off
        /// when it ends. It also resets the countdown display to the full interval.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه توقف  -  فرم بروزرسانی اتوماتیک");
            timer2.Enabled = false;
            timer1.Enabled = false;
            stopped = true;
            lblStatus.Text = "لطفا بر روی دکمه شروع کلیک نمایید ";
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه خروج  -  فرم بروزرسانی اتوماتیک");
            Close();
        }

        /// <summary>
        /// A null site user id gives Guid.Empty without querying. Otherwise the lookup uses the
        /// selected customer group and detail group.
        /// </summary>
        private Guid GetGCustomerID(string id_customer, Guid GCustGroupID, Guid GDetailID)
        {
            if (id_customer == null)
                return Guid.Empty;
            return WebShopDAL.SelectGCustomerByWebShopIDParsictel(id_customer, GCustGroupID, GDetailID);
        }

        private void FormServiceOrderSync_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnBranch_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مرکز فروش  -  فرم بروزرسانی اتوماتیک");
            // When IsWorking is set, every selection is refused.
            if (IsWorking)
                return;
            var frm = new BuyAndSale.FormBranchesMain(true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtBranchCode.Text = frm.m_CurrentBranches.BranchCode;
                txtBranchCode.Tag = frm.m_CurrentBranches.GBranchId;
                lblBranchName.Text = frm.m_CurrentBranches.BranchName;
            }
        }

        private void btnDiscount_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب تخفیف سطری  -  فرم بروزرسانی اتوماتیک");
            // A branch must be chosen first, because the element dialog is opened for that
            // branch's Guid taken from txtBranchCode.Tag.
            if (IsWorking || txtBranchCode.Text == "")
                return;
            Guid GBranchID = new Guid(txtBranchCode.Tag.ToString());
            var _formSaleElementSelect = new BuyAndSale.FormSaleElementSelect(GBranchID,
                0, 0, "", 4, new List<PreFactorDetailElementModel>(), 1);

            if (_formSaleElementSelect.ShowDialog() == DialogResult.OK)
            {
                // The element code goes to Text and its Guid goes to Tag.
                txtDiscount.Text = _formSaleElementSelect.drv["SaleElementsID"].ToString();
                txtDiscount.Tag = new Guid(_formSaleElementSelect.drv["GSaleElementsID"].ToString());
                lblDiscount.Text = _formSaleElementSelect.drv["ElementName"].ToString();
            }
        }

        private void btnTax_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مالیات و عوارض  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking || txtBranchCode.Text == "")
                return;
            Guid GBranchID = new Guid(txtBranchCode.Tag.ToString());
            var _formSaleElementSelect = new BuyAndSale.FormSaleElementSelect(GBranchID,
                0, 0, "", 3, new List<PreFactorDetailElementModel>(), 1);

            if (_formSaleElementSelect.ShowDialog() == DialogResult.OK)
            {
                // SyncData builds the 9 percent tax elements from this Tag and checks this Text
                // for emptiness.
                txtTax.Text = _formSaleElementSelect.drv["SaleElementsID"].ToString();
                txtTax.Tag = new Guid(_formSaleElementSelect.drv["GSaleElementsID"].ToString());
                lblTax.Text = _formSaleElementSelect.drv["ElementName"].ToString();
            }
        }

        private void btnDetailGroup_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب گروه مشتریان  -  فرم بروزرسانی اتوماتیک");
            var _dlg = new ArgessAccWin.FormLookUpDetailGroup();
            if (_dlg.ShowDialog() == DialogResult.OK)
            {
                // The detail group Guid goes to Tag. SyncData reads it only when the Text is not
                // empty.
                txtDetailGroup.Tag = new Guid(_dlg.drvDtlGroup["GDetailId"].ToString());
                txtDetailGroup.Text = _dlg.drvDtlGroup["DetailName"].ToString();
            }
        }

        private void btnHaml_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب خدمات حمل  -  فرم بروزرسانی اتوماتیک");
            var frm = new BuyAndSale.FormKalaList();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Shipping lines use this Guid as their item.
                txtGkalaServiceId.Tag = frm.KalaSelect.GKalaID;
                txtGkalaServiceId.Text = frm.KalaSelect.KalaName;
            }
        }

        /// <summary>
        /// timer2 is paused here and re-enabled in SyncData's finally block, unless the version
        /// check returned early or Stop was clicked during the run.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Pausing the countdown keeps the display from running during the import, because
            // DoEvents lets timer2 ticks through.
            timer2.Enabled = false;
            lblTime.Text = "شروع عملیات";
            Application.DoEvents();
            SyncData();
            // The date window is moved after each run, so the next pass covers yesterday to
            // tomorrow from the current date.
            txtFromDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(-1));
            txtToDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(1));
        }

        private void Timer2_Tick(object sender, EventArgs e)
        {
            // When the countdown reaches 00:00 it restarts from the full interval. With time = 5
            // it goes back to 04:60 and shows 04:59 after this tick.
            if (_secend == 0 && _minute == 0)
            {
                _secend = time - 1 < 0 ? time : 60;
                _minute = time - 1 < 0 ? 0 : time - 1;
            }

            // Borrowing a minute: 03:00 becomes 02:60 and then 02:59. With time = 0 there is no
            // borrowing, so the seconds drop below zero.
            if (_secend == 0 && time > 0)
            {
                _secend = 60;
                _minute--;
            }

            _secend--;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        private void TxtMinute_TextChanged(object sender, EventArgs e)
        {
            CGlobalValue.Log(string.Format("تغییر فیلد زمان به مقدار : {0} فرم بروزرسانی اتوماتیک",txtMinute.Text));
            // Same recalculation as the constructor. Text that is not a number sets time to 0.
            Int32.TryParse(txtMinute.Text, out time);
            timer1.Interval = time * 60000 + 1000;
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        private void btnSelectCust_Click(object sender, EventArgs e)
        {
            var pf = new BuyAndSale.FormCustomerList(CustomerKind.Hagh_Cheh);
            if (pf.ShowDialog() == DialogResult.OK)
            {
                // The chosen customer's Guid is kept in txtCustNo.Tag, and its number and name are
                // shown.
                txtCustNo.Tag = pf.CustomerSelect.GCustomerID;
                txtCustNo.Text = pf.CustomerSelect.CustNo;
                txtCustName.Text = pf.CustomerSelect.CustName;
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Releases the designer container, which owns the binding sources and both timers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers. bsOrders is typed to
        /// TorrevanSaleRequestModel, so the rows SyncData adds appear in the read-only grid, and
        /// the two combos bind to bsCustomerGroup and bsSaleElement by their Guid value members.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            GridEXLayout grdOrders_DesignTimeLayout = new GridEXLayout();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ParsictelFormServiceOrderSync));
            buttonStart = new Button();
            buttonStop = new Button();
            buttonExit = new Button();
            bsOrders = new BindingSource(components);
            grdOrders = new GridEX();
            groupBox1 = new GroupBox();
            cmbTakhfif = new ComboBox();
            bsSaleElement = new BindingSource(components);
            label11 = new Label();
            chkTax = new CheckBox();
            txtCustNo = new TextBox();
            txtCustName = new Label();
            btnSelectCust = new Button();
            label12 = new Label();
            errorLog = new LinkLabel();
            cmbCustomerGroup = new ComboBox();
            bsCustomerGroup = new BindingSource(components);
            label10 = new Label();
            label8 = new Label();
            label7 = new Label();
            txtMinute = new TextBox();
            lblTime = new Label();
            lblStatus = new Label();
            label6 = new Label();
            label5 = new Label();
            txtToDate = new TextBox();
            txtFromDate = new TextBox();
            ChkTooman = new CheckBox();
            txtTax = new TextBox();
            lblTax = new Label();
            txtDiscount = new TextBox();
            lblDiscount = new Label();
            btnTax = new Button();
            txtGkalaServiceId = new TextBox();
            txtDetailGroup = new TextBox();
            txtBranchCode = new TextBox();
            btnDiscount = new Button();
            label3 = new Label();
            lblBranchName = new Label();
            btnHaml = new Button();
            btnDetailGroup = new Button();
            label4 = new Label();
            label1 = new Label();
            label2 = new Label();
            btnBranch = new Button();
            label9 = new Label();
            timer1 = new Timer(components);
            timer2 = new Timer(components);
            ((ISupportInitialize)bsOrders).BeginInit();
            ((ISupportInitialize)grdOrders).BeginInit();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)bsSaleElement).BeginInit();
            ((ISupportInitialize)bsCustomerGroup).BeginInit();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            buttonStart.Image = global::WebShopSync.Properties.Resources.apply_f2;
            buttonStart.ImageAlign = ContentAlignment.MiddleLeft;
            buttonStart.Location = new Point(27, 19);
            buttonStart.Margin = new Padding(3, 4, 3, 4);
            buttonStart.Name = "buttonStart";
            buttonStart.Size = new Size(87, 28);
            buttonStart.TabIndex = 0;
            buttonStart.Text = "شروع";
            buttonStart.UseVisualStyleBackColor = true;
            buttonStart.Click += new EventHandler(buttonStart_Click);
            // 
            // buttonStop
            // 
            buttonStop.Image = global::WebShopSync.Properties.Resources.delete;
            buttonStop.ImageAlign = ContentAlignment.MiddleLeft;
            buttonStop.Location = new Point(27, 49);
            buttonStop.Margin = new Padding(3, 4, 3, 4);
            buttonStop.Name = "buttonStop";
            buttonStop.Size = new Size(87, 28);
            buttonStop.TabIndex = 2;
            buttonStop.Text = "توقف";
            buttonStop.UseVisualStyleBackColor = true;
            buttonStop.Click += new EventHandler(buttonStop_Click);
            // 
            // buttonExit
            // 
            buttonExit.Image = global::WebShopSync.Properties.Resources.Redo;
            buttonExit.ImageAlign = ContentAlignment.MiddleLeft;
            buttonExit.Location = new Point(27, 80);
            buttonExit.Margin = new Padding(3, 4, 3, 4);
            buttonExit.Name = "buttonExit";
            buttonExit.Size = new Size(87, 28);
            buttonExit.TabIndex = 3;
            buttonExit.Text = "خروج";
            buttonExit.UseVisualStyleBackColor = true;
            buttonExit.Click += new EventHandler(buttonExit_Click);
            // 
            // bsOrders
            // 
            bsOrders.DataSource = typeof(TorrevanSaleRequestModel);
            // 
            // grdOrders
            // 
            grdOrders.AllowEdit = InheritableBoolean.False;
            grdOrders.AlternatingColors = true;
            grdOrders.DataSource = bsOrders;
            grdOrders.DefaultFilterRowComparison = FilterConditionOperator.Contains;
            grdOrders_DesignTimeLayout.LayoutString = resources.GetString("grdOrders_DesignTimeLayout.LayoutString");
            grdOrders.DesignTimeLayout = grdOrders_DesignTimeLayout;
            grdOrders.FilterMode = FilterMode.Automatic;
            grdOrders.FilterRowUpdateMode = FilterRowUpdateMode.WhenValueChanges;
            grdOrders.Font = new Font("Tahoma", 9.75F);
            grdOrders.GroupByBoxVisible = false;
            grdOrders.HeaderFormatStyle.TextAlignment = TextAlignment.Center;
            grdOrders.Location = new Point(0, 232);
            grdOrders.Margin = new Padding(3, 5, 3, 5);
            grdOrders.Name = "grdOrders";
            grdOrders.RecordNavigator = true;
            grdOrders.RowFormatStyle.BackColor = SystemColors.Menu;
            grdOrders.RowFormatStyle.BackColorGradient = Color.White;
            grdOrders.RowHeaderContent = RowHeaderContent.RowPosition;
            grdOrders.RowHeaders = InheritableBoolean.True;
            grdOrders.Size = new Size(924, 318);
            grdOrders.TabIndex = 25;
            grdOrders.TableHeaderFormatStyle.BackColor = Color.White;
            grdOrders.TableHeaderFormatStyle.BackColorGradient = Color.White;
            grdOrders.TableHeaders = InheritableBoolean.Default;
            grdOrders.TotalRow = InheritableBoolean.True;
            grdOrders.TotalRowPosition = TotalRowPosition.BottomFixed;
            grdOrders.VisualStyle = VisualStyle.Office2007;
            grdOrders.VisualStyleAreas.HeadersStyle = VisualStyle.Office2007;
            grdOrders.VisualStyleAreas.ScrollBarsStyle = VisualStyle.Office2007;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cmbTakhfif);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(chkTax);
            groupBox1.Controls.Add(txtCustNo);
            groupBox1.Controls.Add(txtCustName);
            groupBox1.Controls.Add(btnSelectCust);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(errorLog);
            groupBox1.Controls.Add(cmbCustomerGroup);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(txtMinute);
            groupBox1.Controls.Add(lblTime);
            groupBox1.Controls.Add(lblStatus);
            groupBox1.Controls.Add(buttonExit);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(txtToDate);
            groupBox1.Controls.Add(txtFromDate);
            groupBox1.Controls.Add(ChkTooman);
            groupBox1.Controls.Add(txtTax);
            groupBox1.Controls.Add(lblTax);
            groupBox1.Controls.Add(txtDiscount);
            groupBox1.Controls.Add(lblDiscount);
            groupBox1.Controls.Add(btnTax);
            groupBox1.Controls.Add(txtGkalaServiceId);
            groupBox1.Controls.Add(txtDetailGroup);
            groupBox1.Controls.Add(txtBranchCode);
            groupBox1.Controls.Add(btnDiscount);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(lblBranchName);
            groupBox1.Controls.Add(btnHaml);
            groupBox1.Controls.Add(btnDetailGroup);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(btnBranch);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(buttonStart);
            groupBox1.Controls.Add(buttonStop);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(924, 224);
            groupBox1.TabIndex = 26;
            groupBox1.TabStop = false;
            // 
            // cmbTakhfif
            // 
            cmbTakhfif.DataSource = bsSaleElement;
            cmbTakhfif.DisplayMember = "ElementName";
            cmbTakhfif.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTakhfif.FormattingEnabled = true;
            cmbTakhfif.Location = new Point(130, 112);
            cmbTakhfif.Name = "cmbTakhfif";
            cmbTakhfif.Size = new Size(285, 24);
            cmbTakhfif.TabIndex = 36;
            cmbTakhfif.ValueMember = "GSaleElementsID";
            // 
            // bsSaleElement
            // 
            bsSaleElement.DataSource = typeof(SaleElementModel);
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label11.AutoSize = true;
            label11.Location = new Point(421, 115);
            label11.Name = "label11";
            label11.Size = new Size(72, 16);
            label11.TabIndex = 35;
            label11.Text = "تخفیف کلی";
            // 
            // chkTax
            // 
            chkTax.AutoSize = true;
            chkTax.ForeColor = Color.Red;
            chkTax.Location = new Point(405, 198);
            chkTax.Name = "chkTax";
            chkTax.Size = new Size(173, 20);
            chkTax.TabIndex = 34;
            chkTax.Text = "ارزش افزوده محاسبه شود؟";
            chkTax.UseVisualStyleBackColor = true;
            // 
            // txtCustNo
            // 
            txtCustNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtCustNo.BackColor = Color.FromArgb(255, 255, 245);
            txtCustNo.Location = new Point(772, 113);
            txtCustNo.Name = "txtCustNo";
            txtCustNo.ReadOnly = true;
            txtCustNo.Size = new Size(41, 23);
            txtCustNo.TabIndex = 29;
            // 
            // txtCustName
            // 
            txtCustName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtCustName.BorderStyle = BorderStyle.Fixed3D;
            txtCustName.Location = new Point(528, 115);
            txtCustName.Name = "txtCustName";
            txtCustName.Size = new Size(204, 20);
            txtCustName.TabIndex = 31;
            // 
            // btnSelectCust
            // 
            btnSelectCust.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSelectCust.Location = new Point(738, 113);
            btnSelectCust.Name = "btnSelectCust";
            btnSelectCust.Size = new Size(28, 24);
            btnSelectCust.TabIndex = 30;
            btnSelectCust.TabStop = false;
            btnSelectCust.Text = "...";
            btnSelectCust.UseVisualStyleBackColor = true;
            btnSelectCust.Click += new EventHandler(btnSelectCust_Click);
            // 
            // label12
            // 
            label12.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label12.AutoSize = true;
            label12.Location = new Point(819, 116);
            label12.Name = "label12";
            label12.Size = new Size(82, 16);
            label12.TabIndex = 32;
            label12.Text = "مشتری نقدی";
            // 
            // errorLog
            // 
            errorLog.ActiveLinkColor = Color.Red;
            errorLog.AutoSize = true;
            errorLog.LinkColor = Color.Red;
            errorLog.Location = new Point(27, 170);
            errorLog.Name = "errorLog";
            errorLog.Size = new Size(63, 16);
            errorLog.TabIndex = 28;
            errorLog.TabStop = true;
            errorLog.Text = "linkLabel1";
            // 
            // cmbCustomerGroup
            // 
            cmbCustomerGroup.DataSource = bsCustomerGroup;
            cmbCustomerGroup.DisplayMember = "GroupName";
            cmbCustomerGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCustomerGroup.FormattingEnabled = true;
            cmbCustomerGroup.Location = new Point(130, 83);
            cmbCustomerGroup.Name = "cmbCustomerGroup";
            cmbCustomerGroup.Size = new Size(285, 24);
            cmbCustomerGroup.TabIndex = 27;
            cmbCustomerGroup.ValueMember = "GCustomerGroupID";
            // 
            // bsCustomerGroup
            // 
            bsCustomerGroup.DataSource = typeof(CustomerGroupModel);
            // 
            // label10
            // 
            label10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label10.AutoSize = true;
            label10.Location = new Point(421, 86);
            label10.Name = "label10";
            label10.Size = new Size(75, 16);
            label10.TabIndex = 26;
            label10.Text = "گروه مشتری";
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label8.AutoSize = true;
            label8.Location = new Point(325, 146);
            label8.Name = "label8";
            label8.Size = new Size(37, 16);
            label8.TabIndex = 23;
            label8.Text = "دقیقه";
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Location = new Point(421, 146);
            label7.Name = "label7";
            label7.Size = new Size(32, 16);
            label7.TabIndex = 22;
            label7.Text = "زمان";
            // 
            // txtMinute
            // 
            txtMinute.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtMinute.BackColor = Color.FromArgb(255, 255, 245);
            txtMinute.Location = new Point(368, 143);
            txtMinute.Name = "txtMinute";
            txtMinute.Size = new Size(47, 23);
            txtMinute.TabIndex = 21;
            txtMinute.Text = "5";
            txtMinute.TextChanged += new EventHandler(TxtMinute_TextChanged);
            // 
            // lblTime
            // 
            lblTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblTime.AutoSize = true;
            lblTime.ForeColor = Color.OrangeRed;
            lblTime.Location = new Point(27, 199);
            lblTime.Name = "lblTime";
            lblTime.Size = new Size(32, 16);
            lblTime.TabIndex = 20;
            lblTime.Text = "زمان";
            // 
            // lblStatus
            // 
            lblStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblStatus.AutoSize = true;
            lblStatus.ForeColor = Color.ForestGreen;
            lblStatus.Location = new Point(130, 199);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(204, 16);
            lblStatus.TabIndex = 19;
            lblStatus.Text = "لطفا بر روی دکمه شروع کلیک نمایید";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label6.AutoSize = true;
            label6.Location = new Point(634, 146);
            label6.Name = "label6";
            label6.Size = new Size(45, 16);
            label6.TabIndex = 18;
            label6.Text = "تا تاریخ";
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Location = new Point(819, 146);
            label5.Name = "label5";
            label5.Size = new Size(45, 16);
            label5.TabIndex = 17;
            label5.Text = "از تاریخ";
            // 
            // txtToDate
            // 
            txtToDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtToDate.BackColor = Color.FromArgb(255, 255, 245);
            txtToDate.Location = new Point(528, 143);
            txtToDate.Name = "txtToDate";
            txtToDate.Size = new Size(103, 23);
            txtToDate.TabIndex = 16;
            // 
            // txtFromDate
            // 
            txtFromDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtFromDate.BackColor = Color.FromArgb(255, 255, 245);
            txtFromDate.Location = new Point(708, 143);
            txtFromDate.Name = "txtFromDate";
            txtFromDate.Size = new Size(105, 23);
            txtFromDate.TabIndex = 15;
            // 
            // ChkTooman
            // 
            ChkTooman.AutoSize = true;
            ChkTooman.Checked = true;
            ChkTooman.CheckState = CheckState.Checked;
            ChkTooman.ForeColor = Color.Red;
            ChkTooman.Location = new Point(584, 198);
            ChkTooman.Name = "ChkTooman";
            ChkTooman.Size = new Size(230, 20);
            ChkTooman.TabIndex = 14;
            ChkTooman.Text = "قیمت های سایت به تومان می باشد.";
            ChkTooman.UseVisualStyleBackColor = true;
            // 
            // txtTax
            // 
            txtTax.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtTax.BackColor = Color.FromArgb(255, 255, 245);
            txtTax.Location = new Point(772, 83);
            txtTax.Name = "txtTax";
            txtTax.ReadOnly = true;
            txtTax.Size = new Size(41, 23);
            txtTax.TabIndex = 10;
            // 
            // lblTax
            // 
            lblTax.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblTax.BorderStyle = BorderStyle.Fixed3D;
            lblTax.Location = new Point(528, 84);
            lblTax.Name = "lblTax";
            lblTax.Size = new Size(204, 20);
            lblTax.TabIndex = 12;
            // 
            // txtDiscount
            // 
            txtDiscount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtDiscount.BackColor = Color.FromArgb(255, 255, 245);
            txtDiscount.Location = new Point(772, 54);
            txtDiscount.Name = "txtDiscount";
            txtDiscount.ReadOnly = true;
            txtDiscount.Size = new Size(41, 23);
            txtDiscount.TabIndex = 10;
            // 
            // lblDiscount
            // 
            lblDiscount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblDiscount.BorderStyle = BorderStyle.Fixed3D;
            lblDiscount.Location = new Point(528, 55);
            lblDiscount.Name = "lblDiscount";
            lblDiscount.Size = new Size(204, 20);
            lblDiscount.TabIndex = 12;
            // 
            // btnTax
            // 
            btnTax.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTax.Location = new Point(738, 82);
            btnTax.Name = "btnTax";
            btnTax.Size = new Size(28, 24);
            btnTax.TabIndex = 11;
            btnTax.TabStop = false;
            btnTax.Text = "...";
            btnTax.UseVisualStyleBackColor = true;
            btnTax.Click += new EventHandler(btnTax_Click);
            // 
            // txtGkalaServiceId
            // 
            txtGkalaServiceId.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtGkalaServiceId.BackColor = Color.FromArgb(255, 255, 245);
            txtGkalaServiceId.Location = new Point(130, 52);
            txtGkalaServiceId.Name = "txtGkalaServiceId";
            txtGkalaServiceId.ReadOnly = true;
            txtGkalaServiceId.Size = new Size(251, 23);
            txtGkalaServiceId.TabIndex = 10;
            // 
            // txtDetailGroup
            // 
            txtDetailGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtDetailGroup.BackColor = Color.FromArgb(255, 255, 245);
            txtDetailGroup.Location = new Point(130, 22);
            txtDetailGroup.Name = "txtDetailGroup";
            txtDetailGroup.ReadOnly = true;
            txtDetailGroup.Size = new Size(251, 23);
            txtDetailGroup.TabIndex = 10;
            // 
            // txtBranchCode
            // 
            txtBranchCode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtBranchCode.BackColor = Color.FromArgb(255, 255, 245);
            txtBranchCode.Location = new Point(772, 22);
            txtBranchCode.Name = "txtBranchCode";
            txtBranchCode.ReadOnly = true;
            txtBranchCode.Size = new Size(41, 23);
            txtBranchCode.TabIndex = 10;
            // 
            // btnDiscount
            // 
            btnDiscount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDiscount.Location = new Point(738, 53);
            btnDiscount.Name = "btnDiscount";
            btnDiscount.Size = new Size(28, 24);
            btnDiscount.TabIndex = 11;
            btnDiscount.TabStop = false;
            btnDiscount.Text = "...";
            btnDiscount.UseVisualStyleBackColor = true;
            btnDiscount.Click += new EventHandler(btnDiscount_Click);
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(819, 86);
            label3.Name = "label3";
            label3.Size = new Size(92, 16);
            label3.TabIndex = 13;
            label3.Text = "مالیات و عوارض";
            // 
            // lblBranchName
            // 
            lblBranchName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblBranchName.BorderStyle = BorderStyle.Fixed3D;
            lblBranchName.Location = new Point(528, 23);
            lblBranchName.Name = "lblBranchName";
            lblBranchName.Size = new Size(204, 20);
            lblBranchName.TabIndex = 12;
            // 
            // btnHaml
            // 
            btnHaml.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnHaml.Location = new Point(387, 51);
            btnHaml.Name = "btnHaml";
            btnHaml.Size = new Size(28, 24);
            btnHaml.TabIndex = 11;
            btnHaml.TabStop = false;
            btnHaml.Text = "...";
            btnHaml.UseVisualStyleBackColor = true;
            btnHaml.Click += new EventHandler(btnHaml_Click);
            // 
            // btnDetailGroup
            // 
            btnDetailGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDetailGroup.Location = new Point(387, 21);
            btnDetailGroup.Name = "btnDetailGroup";
            btnDetailGroup.Size = new Size(28, 24);
            btnDetailGroup.TabIndex = 11;
            btnDetailGroup.TabStop = false;
            btnDetailGroup.Text = "...";
            btnDetailGroup.UseVisualStyleBackColor = true;
            btnDetailGroup.Click += new EventHandler(btnDetailGroup_Click);
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(421, 55);
            label4.Name = "label4";
            label4.Size = new Size(85, 16);
            label4.TabIndex = 13;
            label4.Text = "حمل (خدمات)";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(819, 57);
            label1.Name = "label1";
            label1.Size = new Size(86, 16);
            label1.TabIndex = 13;
            label1.Text = "تخفیف سطری";
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(421, 25);
            label2.Name = "label2";
            label2.Size = new Size(68, 16);
            label2.TabIndex = 13;
            label2.Text = "گروه تفضیل";
            // 
            // btnBranch
            // 
            btnBranch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBranch.Location = new Point(738, 21);
            btnBranch.Name = "btnBranch";
            btnBranch.Size = new Size(28, 24);
            btnBranch.TabIndex = 11;
            btnBranch.TabStop = false;
            btnBranch.Text = "...";
            btnBranch.UseVisualStyleBackColor = true;
            btnBranch.Click += new EventHandler(btnBranch_Click);
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label9.AutoSize = true;
            label9.Location = new Point(819, 25);
            label9.Name = "label9";
            label9.Size = new Size(65, 16);
            label9.TabIndex = 13;
            label9.Text = "مركز فروش";
            // 
            // timer1
            // 
            timer1.Interval = 300000;
            timer1.Tick += new EventHandler(Timer1_Tick);
            // 
            // timer2
            // 
            timer2.Interval = 1000;
            timer2.Tick += new EventHandler(Timer2_Tick);
            // 
            // ParsictelFormServiceOrderSync
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(924, 553);
            this.Controls.Add(grdOrders);
            this.Controls.Add(groupBox1);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ParsictelFormServiceOrderSync";
            this.ShowInTaskbar = true;
            this.Text = "بروزرسانی اتوماتیک سفارشات";
            this.FormClosing += new FormClosingEventHandler(FormServiceOrderSync_FormClosing);
            this.Load += new EventHandler(FormServiceOrderSync_Load);
            ((ISupportInitialize)bsOrders).EndInit();
            ((ISupportInitialize)grdOrders).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)bsSaleElement).EndInit();
            ((ISupportInitialize)bsCustomerGroup).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
