/*
 * Runs a Windows Forms screen that, on a timer, pulls WooCommerce orders for a date range,
 * registers new ones in the local sales system, and then pushes changed stock levels back to the
 * shop. Start checks the settings, saves them through CGlobalValue.Encript, and enables timer1 for
 * cycles and timer2 for a one-second countdown. Each timer1 tick runs SyncData, which drops orders
 * already recorded, checks products, fiscal year and customer, and calls RegOrder or RegFactor
 * according to the registration type. For invoices it can then call CreateGhest and RegDaryaft, in
 * that order. The stock push reads its window from a per-branch timestamp file, which moves
 * forward only when every product update succeeds. The IsWorking and IsStarted flags, the
 * countdown fields and the WooCommerce client built in the constructor are shared across these
 * paths.
 */
using ArgessAccModel;
using ArgessAccWin;
using BuyAndSale;
using BuyAndSale.Business;
using BuyAndSale.Data;
using BuyAndSale.Entity;
using Commponet.MRM;
using DPA.CommonLibrary;
using DPA.CRMModel;
using Janus.Windows.GridEX;
using Newtonsoft.Json;
using ArgessAccBusiness;
using ArgessAccData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebShopSync.Model;
using WooCommerceNET;
using WooCommerceNET.Base;
using WooCommerceNET.WooCommerce.v3;
using Inventory.Entity;
using Inventory.Data;

namespace WebShopSync
{
    public class WooFormServiceOrderSync : frmBase
    {
	    #region varibals

	    /// <summary>
	    /// Set true for the whole of SyncData and cleared in its finally block. The branch,
	    /// discount and tax pickers return early while it is set, so that configuration cannot
	    /// change under a running cycle.
	    /// </summary>
	    private bool IsWorking = false;
	    /// <summary>
	    /// True between Start and Stop. SyncData's finally block copies it into both timers'
	    /// Enabled, so clicking Stop during a cycle keeps the timers off once the cycle ends.
	    /// </summary>
	    private bool IsStarted = false;
	    /// <summary>
	    /// REST client built once in the constructor from CGlobalValue's base URL, account and
	    /// password, using JWT authentication when CGlobalValue.isJwt is set. wc wraps it and
	    /// serves every order, product and variation call.
	    /// </summary>
	    private WooCommerceNET.RestAPI rest = null;
	    private WooCommerceNET.WooCommerce.v3.WCObject wc = null;
	    private BindingSource bsOrders;
	    private GridEX grdOrders;
	    /// <summary>
	    /// Countdown shown in lblTime. Timer2_Tick advances it, and the constructor, Stop and
	    /// TxtMinute_TextChanged reset it from time.
	    /// </summary>
	    private int _secend = 0;
	    private int _minute = 0;
	    /// <summary>
	    /// Cycle length in minutes, parsed from txtMinute. Text that does not parse leaves it 0,
	    /// because int.TryParse writes 0 on failure.
	    /// </summary>
	    private int time = 5;
	    /// <summary>
	    /// timer1 starts one sync cycle each interval. timer2 ticks every 1,000 ms and drives the
	    /// countdown label.
	    /// </summary>
	    private System.Windows.Forms.Timer timer1;
	    private System.Windows.Forms.Timer timer2;
	    #endregion


	    #region NewFunction

	    /// <summary>
	    /// One file per branch, beside the executable, holds the end time of the last stock push
	    /// that finished without errors, stored as DateTime ticks.
	    /// </summary>
	    private string GetLastStockSyncFilePath(Guid branchId)
		{
			return Path.Combine(Application.StartupPath, "woo_last_stock_sync_" + branchId.ToString() + ".txt");
		}

		/// <summary>
		/// Returns the stored time. It returns now minus seven days instead when the file is
		/// missing, does not parse as a number, holds a future time, or cannot be read. That
		/// fallback bounds how far back the first stock push looks.
		/// </summary>
		private DateTime GetLastSuccessfulStockSync(Guid branchId)
		{
			DateTime fallback = DateTime.Now.AddDays(-7);

			try
			{
				string filePath = GetLastStockSyncFilePath(branchId);
				if (!File.Exists(filePath))
				{
					return fallback;
				}

				long ticks;
				if (!long.TryParse(File.ReadAllText(filePath, Encoding.UTF8).Trim(), out ticks))
				{
					return fallback;
				}

				DateTime result = new DateTime(ticks);
				// A stored time later than now would make the push window empty or reversed, so it
				// is handled like a missing file.
				if (result > DateTime.Now)
				{
					return fallback;
				}

				return result;
			}
			catch (Exception ex)
			{
				CGlobalValue.Log("خطا در خواندن زمان آخرین بروزرسانی موجودی Woo: " + ex.Message);
				return fallback;
			}
		}

		/// <summary>
		/// After logging, returns false when the file cannot be written. The caller ignores the
		/// result, so the next cycle reuses the older time and pushes a wider window.
		/// </summary>
		private bool SaveLastSuccessfulStockSync(Guid branchId, DateTime value)
		{
			try
			{
				File.WriteAllText(GetLastStockSyncFilePath(branchId), value.Ticks.ToString(), Encoding.UTF8);
				return true;
			}
			catch (Exception ex)
			{
				CGlobalValue.Log("خطا در ذخیره زمان آخرین بروزرسانی موجودی Woo: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// The interval is time minutes plus one second; with the designer default of 5 this is 5 *
		/// 60000 + 1000 = 301,000 ms. The countdown starts at minute time - 1 and second 60, so
		/// lblTime first shows 04:60. When time is below 1, the seconds part takes time itself and
		/// the minutes part 0.
		/// </summary>
		public WooFormServiceOrderSync()
        {
            InitializeComponent();
            rest = new WooCommerceNET.RestAPI(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password, true, null, null, null, null) { WCAuthWithJWT = CGlobalValue.isJwt };
            wc = new WooCommerceNET.WooCommerce.v3.WCObject(rest);

            int.TryParse(txtMinute.Text, out time);
            timer1.Interval = time * 60000 + 1000;

            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Refreshes the error link from CGlobalValue.ErrorCount. A positive count makes it red and
        /// clickable, which opens the log file; zero makes it green and disabled. DoEvents repaints
        /// it while a long cycle still holds the UI thread.
        /// </summary>
        void ShowErrorCount()
        {
            int countError = CGlobalValue.ErrorCount();
            if (countError > 0)
            {
                errorLog.Text = string.Format("تعداد {0} خطا وجود دارد لطفا فایل لاگ را بررسی نمایید", countError);
                errorLog.LinkColor = Color.Red;
                errorLog.Enabled = true;
            }
            else
            {
                errorLog.Text = "خطایی وجود ندارد";
                errorLog.LinkColor = Color.Green;
                errorLog.Enabled = false;
            }
            Application.DoEvents();
        }
        #endregion

        #region Form

        /// <summary>
        /// initForm runs before ReadSetting, so enabled states first follow the designer's checkbox
        /// values. ReadSetting's checkbox changes then adjust them through the CheckedChanged
        /// handlers.
        /// </summary>
        private void FormServiceOrderSync_Load(object sender, EventArgs e)
        {
            errorLog.LinkClicked += lnkGeneric_LinkClicked;
            ShowErrorCount();
            initForm();

            // The default order window runs from yesterday to tomorrow in the Shamsi calendar.
            // Timer1_Tick rolls it forward the same way after each cycle when auto date is on.
            txtFromDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(-1));
            txtToDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(1));

            // Both lists are filled before ReadSetting, because the saved warehouse and customer
            // group are restored by setting SelectedValue. That only selects an item already
            // present in the bound list.
            bsCustomerGroup.DataSource = CustomerGroupDAL.SelectAll();
            InvBS.DataSource = InvDAL.SelectAll(BuyAndSale.CGolobalValue.GuCode);
            ReadSetting();
        }
        /// <summary>
        /// One full cycle. It fetches orders in the date range, drops ones already recorded,
        /// validates and registers the rest, and then always runs the stock push in finally. Timers
        /// are off during the cycle and re-enabled at the end unless the screen was stopped.
        /// </summary>
        private async Task SyncData()
        {
            // A version mismatch stops both timers and returns before the try block. IsWorking and
            // the stock push are then not touched, and the timers stay off until Start is clicked
            // again.
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                FMessageBox.Show(string.Format("ورژن باتیز [{0}] با ورژن برنامه [{1}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید",WebShopDAL.GetVersionTorrevan(),WebShopDAL.GetVersion()));
                timer1.Enabled = false;
                timer2.Enabled = false;
                return;
            }
            ShowErrorCount();
            // timer1 is disabled for the whole run so a slow sync cannot be re-entered by the next
            // tick. The finally block turns it back on unless Stop was clicked.
            timer1.Enabled = false;

            IsWorking = true;
            int BugCount = 0;

            // Factor applied to the stored order total: 10 when site prices are in toman, so a
            // total of 150,000 toman is stored as 1,500,000 rial.
            decimal RialZarib = 1;
            if(ChkTooman.Checked)
                RialZarib = 10;

			try
			{
            #region Filter
            // Converts the Shamsi text boxes to Gregorian dates. A bad date throws here and lands
            // in the outer catch, which logs it, and the stock push in finally still runs.
            DateTime minDate = AHelper.ToMiladi(txtFromDate.Text);
            DateTime maxDate = AHelper.ToMiladi(txtToDate.Text);
            // Widens the bounds to whole days: a from-date and to-date on the same day give
            // 00:00:00 through 23:59:59 of that day.
            string fdate = minDate.ToString("yyyy-MM-ddT00:00:00");
            string tdate = maxDate.ToString("yyyy-MM-ddT23:59:59");
            #endregion

            #region registration of orders
            // The grid is cleared each cycle, so it shows only the outcome of the latest run.
            bsOrders.Clear();

            lblStatus.Text = "واکشی اطلاعات حمل";
            Application.DoEvents();

				var dicFilter = new Dictionary<string, string>();

				dicFilter.Add("after", fdate);
				dicFilter.Add("before", tdate);
				// The page value is overwritten inside the loop below. Only completed and on-hold
				// orders are requested, 100 per page.
				dicFilter.Add("page", "1");
				dicFilter.Add("per_page", "100");
				dicFilter.Add("status", "completed,on-hold");

				// txtBranchCode.Tag must hold a Guid or its string form. Start only checks that
				// the branch code text is filled.
				Guid gBranchID = new Guid(txtBranchCode.Tag.ToString());
				// Returns the ids already recorded for this branch and date text as one
				// comma-separated string, or an empty string when there are none.
				string ids = WebShopDAL.FilterIds(txtFromDate.Text, txtToDate.Text, gBranchID);

				lblStatus.Text = "واکشی اطلاعات سفارشات";
				Application.DoEvents();

				List<Order> orders = new List<Order>();
				// Each page is waited on synchronously through Result. The loop ends at the first
				// page with fewer than 100 orders, so 250 orders take three requests. An exact
				// multiple of 100 costs one more request, which returns an empty page.
				for (int i = 1; i < 1000; i++)
				{
					dicFilter["page"] = i.ToString();

					var page = wc.Order.GetAll(dicFilter).Result;

					orders.AddRange(page);

					// cut the loop if no more orders needed
					if (page.Count < 100)
						break;
				}

				// Every fetched order whose id is in the recorded list is shown in the grid as
				// already registered and then removed, so the loop below does not register it
				// again. Ids are compared as text, so a stored id must equal the order id's
				// ToString form exactly.
				if (ids != "")
				{
					string[] arr = ids.Split(',');
					foreach (string _id in arr)
					{
						lblStatus.Text = "مقایسه و حذف سفارشات تکراری";
						Application.DoEvents();

						if (orders.Exists(p => p.id.ToString() == _id))
						{
							Order _order = orders.Where(p => p.id.ToString() == _id).ToList()[0];

							TorrevanSaleRequestModel TorrevanSaleRequest = new TorrevanSaleRequestModel();
							// Grid rows take their date fields from the order's creation time as
							// plain text. total_paid here is the site total without the rial
							// factor.
							TorrevanSaleRequest.delivery_date = _order.date_created.Value.ToString();
							TorrevanSaleRequest.InvoiceDate = _order.date_created.Value.ToString();
							TorrevanSaleRequest.orderDate = _order.date_created.Value.ToString();
							TorrevanSaleRequest.OrderId = (long)_order.id.Value;
							TorrevanSaleRequest.Payment = _order.payment_method_title;
							TorrevanSaleRequest.total_paid = _order.total.Value;
							TorrevanSaleRequest.SaleReqDesc = string.Format("سفارش شماره {0} قبلا ثبت شده است", _order.id);
							bsOrders.Add(TorrevanSaleRequest);
							orders.RemoveAll(p => p.id.ToString() == _id);
						}
					}
				}
				grdOrders.Refetch();

				// An empty list does not end the cycle; control still reaches the finally block
				// that pushes stock.
				if (orders.Count == 0)
				{
					lblStatus.Text = "سفارش جدیدی برای ثبت وجود ندارد؛ بروزرسانی موجودی ادامه پیدا می‌کند...";
					Application.DoEvents();
				}

				foreach (Order order in orders)
				{
					TorrevanSaleRequestModel TorrevanSaleRequest = new TorrevanSaleRequestModel();
					TorrevanSaleRequest.delivery_date = order.date_created.Value.ToString();
					TorrevanSaleRequest.InvoiceDate = order.date_created.Value.ToString();
					TorrevanSaleRequest.orderDate = order.date_created.Value.ToString();
					TorrevanSaleRequest.OrderId = (long)order.id.Value;
					TorrevanSaleRequest.Payment = order.payment_method_title;
					TorrevanSaleRequest.total_paid = order.total.Value;


					lblStatus.Text = "در حال بارگیری جزئیات فاکتور شماره : " + order.id.ToString();
					Application.DoEvents();

					List<OrderLineItems> orderdetailToSaveInTorrevan = new List<OrderLineItems>();

					// Copies each line item into an OrderLineItems model. Lines with no SKU, or
					// with a zero or negative price, are dropped, so they never reach a document.
					foreach (WooCommerceNET.WooCommerce.v2.OrderLineItem orderDetail in order.line_items)
					{

						OrderLineItems mdl = new OrderLineItems();

						if (String.IsNullOrEmpty(orderDetail.sku) || orderDetail.price <= 0)
						{
							continue;
						}

						mdl.id = orderDetail.id;
						mdl.name = orderDetail.name;
						mdl.product_id = orderDetail.product_id;
						mdl.variation_id = orderDetail.variation_id;
						mdl.quantity = orderDetail.quantity;
						mdl.tax_class = orderDetail.tax_class;
						mdl.subtotal = orderDetail.subtotal;
						mdl.subtotal_tax = orderDetail.subtotal_tax;
						mdl.total = orderDetail.total;
						mdl.total_tax = orderDetail.total_tax;
						mdl.taxes = orderDetail.taxes;
						mdl.meta_data = orderDetail.meta_data;
						mdl.sku = orderDetail.sku;

						// The per-unit discount is the pre-discount unit price minus the site unit
						// price. Subtotal 36,000 for quantity 3 with price 11,000 gives 12,000 -
						// 11,000 = 1,000. A zero quantity would make this decimal division throw,
						// which ends this cycle's order loop in the outer catch.
						mdl.Discount = ((decimal)orderDetail.subtotal / (decimal)orderDetail.quantity) - (decimal)orderDetail.price;


						// The unit price is rebuilt from subtotal, so it is the price before
						// discount. With tax on and chkTaxes off, the line's subtotal tax is added
						// first: subtotal 30,000 plus tax 3,000 over quantity 3 gives 11,000. In
						// the other cases it is 30,000 / 3 = 10,000.
						if (chkTax.Checked)
						{
							if (!chkTaxes.Checked)
							{
								mdl.price = (((decimal)orderDetail.subtotal + (decimal)mdl.subtotal_tax) / (decimal)orderDetail.quantity);
							}
							else
							{
								mdl.price = (((decimal)orderDetail.subtotal) / (decimal)orderDetail.quantity);
							}
						}
						else
						{
							mdl.price = ((decimal)orderDetail.subtotal / (decimal)orderDetail.quantity);
						}
							
						orderdetailToSaveInTorrevan.Add(mdl);
					}

					// An order whose lines were all dropped is reported in the grid and skipped
					// without being recorded.
					if (orderdetailToSaveInTorrevan.Count == 0)
					{
						TorrevanSaleRequest.SaleReqDesc = "سبد خرید خالی است یا مبلغ سفارش صفر است";
						bsOrders.Add(TorrevanSaleRequest);

						continue;
					}

					bool UnknownKala = false;
					// status is not changed before the RegFactor call, so RegFactor always runs
					// its UpdateSaleSanad step.
					bool status = true;
					string unsku = "";
					try
					{
						foreach (var item in orderdetailToSaveInTorrevan)
						{
							lblStatus.Text = "در حال بررسی اطلاعات کالای سایت";
							Application.DoEvents();

							// An empty Guid means the SKU matched no local product. The first miss
							// stops the scan and names that product in the grid message. An
							// exception also marks the order as unknown, but with no product
							// named.
							item.GKalaId = GetGKalaID(item);
							if (item.GKalaId == new Guid())
							{
								unsku = item.name + " شماره فنی : [" + item.sku + "]";
								UnknownKala = true;
								break;
							}
						}
					}
					catch (Exception exp)
					{
						UnknownKala = true;
					}

					// One unmatched product skips the whole order, so no partial document is
					// created.
					if (UnknownKala)
					{
						TorrevanSaleRequest.SaleReqDesc = "محصولات این سبد در سایت شناسایی نشد" + unsku;
						bsOrders.Add(TorrevanSaleRequest);
						continue;
					}

					// A failed conversion is swallowed and leaves the text empty for the
					// fiscal-year check. Orders outside the current fiscal year are only reported,
					// never registered.
					string SaleReqDate = "";
					try
					{
						SaleReqDate = AHelper.ToShamsi(order.date_created.Value);
					}
					catch { }

					if (!BuyAndSale.CGolobalValue.CheckYearDate(SaleReqDate))
					{
						TorrevanSaleRequest.SaleReqDesc = "تاریخ فاکتور برای این سال مالی نیست";
						bsOrders.Add(TorrevanSaleRequest);
					}
					else
					{
						// The detail group Guid stays empty when no group is chosen, though Start
						// requires one.
						Guid GDetailID = new Guid();
						if (txtDetailGroup.Text != "")
							GDetailID = new Guid(txtDetailGroup.Tag.ToString());

						lblStatus.Text = "در حال بررسی اطلاعات مشتری فاکتور شماره :" + order.id.ToString();
						Application.DoEvents();

						// Start refuses to run without a selected customer group, so SelectedValue
						// is set here.
						Guid GCustGroupID = new Guid(cmbCustomerGroup.SelectedValue.ToString());

						// An empty result means neither the site customer nor a configured cash
						// customer was found. The order is then reported and skipped.
						Guid GCustomerID = GetGCustomerID((int?)order.customer_id.Value, GCustGroupID, GDetailID);

						if (GCustomerID == new Guid())
						{
							TorrevanSaleRequest.SaleReqDesc = "مشتری این فاکتور در باتیز شناسایی نشد.";
							bsOrders.Add(TorrevanSaleRequest);
						}
						else
						{
							// The customer's own sub-detail account is passed to the registration.
							// CreateGhest later matches the invoice's voucher rows against it.
							var tblCustomer = TblCustomerDAL.Select(GCustomerID);
							Guid GSubDetailID = tblCustomer.GSubDetailID;

							Guid gSaleRequestMasterID = new Guid();
							string SaleRequestNo = "";
							string SaleRequestDate = "";

							// The registration type comes from global settings. For sale requests,
							// the returned Guid is the new master id. For invoices, the id is read
							// from the returned model, which is null when the insert failed.
							if (CGlobalValue.RegType == REGType.SaleRequest)
								gSaleRequestMasterID = RegOrder(order, orderdetailToSaveInTorrevan, GCustomerID, GSubDetailID, out SaleRequestNo, out SaleRequestDate);
							else if (CGlobalValue.RegType == REGType.SaleFactor)
							{
								var factor = RegFactor(order, orderdetailToSaveInTorrevan, GCustomerID, GSubDetailID, status, out SaleRequestNo, out SaleRequestDate);
								if (factor != null)
								{
									gSaleRequestMasterID = factor.GSaleFactorMasterID;

									// CreateGhest must run before RegDaryaft, because the receipt
									// is built from the instalment rows it writes for this
									// invoice.
									if (chkDaryaft.Checked)
									{
										CreateGhest(factor);
										RegDaryaft(factor, GSubDetailID);
									}
								}
							}
							// Nothing was registered (the invoice insert failed, or the type is
							// pre-invoice, which this screen does not register), so the order is
							// not recorded and is tried again next cycle.
							if (gSaleRequestMasterID == new Guid())
							{
								TorrevanSaleRequest.SaleReqDesc = "سفارش در باتیز ثبت نشد.";
								bsOrders.Add(TorrevanSaleRequest);
								continue;
							}

							#region Manage Log
							// From here on the order counts as registered. The grid row shows the
							// new document number, and the order is recorded through
							// UpdateOrderAsOld with its site JSON, branch and new master id.
							TorrevanSaleRequest.SaleReqDesc = "با شماره " + SaleRequestNo + " ذخیره شد.";
							bsOrders.Add(TorrevanSaleRequest);
							#endregion
							#region Update Site
							TorrevanSaleRequestModel SaleReq = new TorrevanSaleRequestModel();
							SaleReq.OrderId = (long)order.id.Value;
							SaleReq.orderDate = SaleRequestDate;
							// Only this stored total is scaled by the factor. Grid rows keep the
							// unscaled site total.
							SaleReq.total_paid = order.total.Value * RialZarib;
							SaleReq.Payment = order.payment_method_title;
							SaleReq.GSaleRequestMasterID = gSaleRequestMasterID;
							SaleReq.GBranchID = gBranchID;
							SaleReq.DataFromSite = JsonConvert.SerializeObject(order);

							// A failure to record the order is logged with its order id. The
							// document already created in the sales system stays registered.
							try
							{
								WebShopDAL.UpdateOrderAsOld(SaleReq);
							}
							catch (Exception exp)
							{
								string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour .ToString()+ ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
								CGlobalValue.Logtxt("error : " + exp.Message + ", " + logtime + ", OrderId : " + order.id.ToString());
								ShowErrorCount();
							}
							#endregion
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any other exception abandons the remaining orders of this cycle. The log time is
				// built by hand as the Shamsi date plus H:mm:ss.
				string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
				CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime);
				ShowErrorCount();
			}
			finally
			{
				lblStatus.Text = "در حال بروزرسانی موجودی کالاهای سایت...";
				Application.DoEvents();
				Guid stockBranchId = new Guid(txtBranchCode.Tag.ToString());
				DateTime stockSyncTo = DateTime.Now;
				// The window starts five minutes before the last error-free push, so changes near
				// the boundary are sent again rather than missed. For example, a last success at
				// 10:00 and a cycle at 10:05 push changes from 09:55 to 10:05.
				DateTime stockSyncFrom = GetLastSuccessfulStockSync(stockBranchId).AddMinutes(-5);
				// Awaiting inside finally keeps the timers disabled until the push ends. The new
				// mark is saved only when every product update succeeded, so a failed window is
				// covered again on a later cycle.
				bool stockSyncSucceeded = await SyncMojodi(stockSyncFrom, stockSyncTo);

				if (stockSyncSucceeded)
				{
					SaveLastSuccessfulStockSync(stockBranchId, stockSyncTo);
				}

				lblStatus.Text = "خواندن اطلاعات و بروزرسانی موجودی به پایان رسید؛ لطفا منتظر مرحله بعد بمانید...";
				Application.DoEvents();
				IsWorking = false;

				// Both timers are re-enabled here, including timer2, which Timer1_Tick turned off,
				// unless Stop was clicked during the run.
				timer1.Enabled = IsStarted;
				timer2.Enabled = IsStarted;
			}
            // With auto date off, the form runs one cycle and then stops itself as if Stop had
            // been clicked, which also resets the countdown. This point is reached after normal
            // completion and after a logged exception, but not after the early return on a version
            // mismatch.
            if (!chkAutoDate.Checked)
            {
                buttonStop_Click(null, null);
                FMessageBox.Show("عملیات فراخوانی اطلاعات به پایان رسید و متوقف گردید.","پایان",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            this.Refresh();

            #endregion
        }
        /// <summary>
        /// Builds and inserts a sale request for one order and returns what
        /// SaleRequestMasterBLL.Insert returns; SyncData treats an empty Guid as not registered.
        /// The out values give the request number and Shamsi date, which SyncData shows in the grid
        /// and stores in the record. Each line passed in must already carry its GKalaId.
        /// </summary>
        private Guid RegOrder(Order order, List<OrderLineItems> orderdetailToSaveInTorrevan, Guid GCustomerID, Guid GSubDetailID
            , out string SaleRequestNo, out string SaleRequestDate)
        {
            #region Register Order as SaleRequest
            // An int factor with the same meaning as SyncData's decimal one: 10 when site prices
            // are in toman.
            int RialZarib = ChkTooman.Checked ? 10 : 1;

            #region Master Section

            SaleRequestMasterModel m_CurrentSaleRequestMaster = new SaleRequestMasterModel();
            m_CurrentSaleRequestMaster.GCustomerID = GCustomerID;

            lblStatus.Text = "در حال پر کردن فیلدهای فاکتور شماره :" + order.id.ToString();
            Application.DoEvents();


            SaleRequestDetailModel mdl;

            // The next number is fetched before the insert, and this is the number reported to the
            // grid.
            SaleRequestNo = m_CurrentSaleRequestMaster.SaleRequestNo = SaleRequestMasterDAL.SelectNextNo(BuyAndSale.CGolobalValue.year);
            SaleRequestDate = m_CurrentSaleRequestMaster.SaleRequestDate = AHelper.ToShamsi(DateTime.Parse(order.date_created.Value.ToString()));
            try
            {
                // date_completed.Value throws when the order has no completion date; the catch
                // turns that into an empty delivery date.
                m_CurrentSaleRequestMaster.TahvilDate = AHelper.ToShamsi(DateTime.Parse(order.date_completed.Value.ToString()));
            }
            catch
            {
                m_CurrentSaleRequestMaster.TahvilDate = "";
            }

            m_CurrentSaleRequestMaster.GSubDetailID4 = GSubDetailID;
            m_CurrentSaleRequestMaster.GBranchID = new Guid(txtBranchCode.Tag.ToString());


            m_CurrentSaleRequestMaster.ReceiptTypeCode = 1;
            m_CurrentSaleRequestMaster.SaleRequestStatusCode = (int)BuyAndSale.Tools.SaleRequestStatusEnum.Sabt_Shodeh;
            m_CurrentSaleRequestMaster.SaleRequestStatusName = "ثبت شده";
            m_CurrentSaleRequestMaster.TypeSaleCode = 1;
            m_CurrentSaleRequestMaster.TransferLocationCode = 3;
            m_CurrentSaleRequestMaster.Descriptions = "فروشگاه اینترنتی";
            m_CurrentSaleRequestMaster.SaleRequestDescript1 = order.payment_method_title;
            m_CurrentSaleRequestMaster.CreditDuration = 12;
            m_CurrentSaleRequestMaster.SaleRequestTypeCode = (int)SaleRequestType.SaleRequest;

            m_CurrentSaleRequestMaster.AtfNo = order.id.ToString();
            m_CurrentSaleRequestMaster.IsPersonal = false;
            m_CurrentSaleRequestMaster.AccYear = BuyAndSale.CGolobalValue.year;
            m_CurrentSaleRequestMaster.GCustVendorID = new Guid();
            m_CurrentSaleRequestMaster.RequestNumber = order.id.ToString();
            m_CurrentSaleRequestMaster.GDistributorID = new Guid();

            // Only the first description carries data. The others are set to empty strings so none
            // of them is null at insert.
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

            //---- پورسانت ویزیتور
            m_CurrentSaleRequestMaster.GVisitorID = new Guid();

            #endregion

            #region Detail Section


            // Adds one detail row per line item, plus one shipping row below when shipping is
            // enabled.
            m_CurrentSaleRequestMaster.LstSaleRequestDetail = new List<SaleRequestDetailModel>();

            foreach (OrderLineItems orderDetail in orderdetailToSaveInTorrevan)
            {
                mdl = new SaleRequestDetailModel();
                mdl.AwardAmount = 0;
                mdl.Descript = orderDetail.name;
                mdl.GAwardKalaID = new Guid();
                mdl.GCompanyID = new Guid();
                mdl.GKalaID = orderDetail.GKalaId;
                mdl.GKalaSecUnitID = new Guid();
                mdl.Quantity = orderDetail.quantity.Value;
                mdl.RadyabiNo = "";
                mdl.SecUnitPrice = 0;
                mdl.SecUnitQuantity = 0;
                mdl.SaleRequestDetailStatusCode = (int)BuyAndSale.Tools.SaleRequestDetailStatusEnum.Sabt_Shode;
                mdl.SefareshNo = "";
                // With the tax option on, site prices are taken as including 10 percent tax, and net
                // is gross * 100 / 110. For example, 11,000 toman * 10 = 110,000 rial becomes a net
                // unit price of 100,000. With it off, the site price is the unit price.
                mdl.UnitPrice = (long)Math.Round((decimal)orderDetail.price * RialZarib * (chkTax.Checked ? 100 : 110) / 110);

                mdl.ListSaleRequestElementModel3 = new List<SaleRequestDetailElementModel>();
                mdl.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();

                // A discount element is added only when the line has a per-unit discount and a
                // row-discount element was chosen. Its amount covers the whole row: 1,000 * 3 * 10
                // = 30,000 rial.
                if (orderDetail.Discount > 0 && txtDiscount.Text != "")
                {
                    var discountElement = new SaleRequestDetailElementModel();
                    discountElement.CalcKindCode = (int)ElementKind.discount;
                    discountElement.ElementPrice = (long)(orderDetail.Discount * orderDetail.quantity.Value * RialZarib);
                    discountElement.ElementPercent = 100 * (orderDetail.Discount * orderDetail.quantity.Value * RialZarib) / mdl.QFPrice;
                    discountElement.GElementID = new Guid(txtDiscount.Tag.ToString());
                    mdl.ListSaleRequestElementModel4.Add(discountElement);
                }
                // Discount is the sum of the discount elements, or 0 when none was added.
                mdl.Discount = mdl.ListSaleRequestElementModel4.Sum(p => p.ElementPrice);
                if (chkTax.Checked)
                {
                    var taxElement = new SaleRequestDetailElementModel();
                    taxElement.CalcKindCode = (int)ElementKind.tax;
                    // Tax is ten percent of QFPrice minus Discount, truncated. A QFPrice of
                    // 300,000 with a discount of 30,000 gives 27,000.
                    taxElement.ElementPrice = (long)((mdl.QFPrice - mdl.Discount) * 10 / 100);
                    taxElement.ElementPercent = 10;
                    taxElement.GElementID = new Guid(txtTax.Tag.ToString());
                    mdl.ListSaleRequestElementModel3.Add(taxElement);
                }
                mdl.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();
                m_CurrentSaleRequestMaster.LstSaleRequestDetail.Add(mdl);
            }
            #region حمل و نقل
            // Shipping becomes one service row, using the shipping address as its text and the
            // service product chosen in the form. It is added only when the order has a positive
            // shipping total and shipping is enabled.
            string srService = order.shipping.address_1;
            if (order.shipping_total.HasValue && order.shipping_total.Value > 0 && chkHaml.Checked)
            {
                mdl = new SaleRequestDetailModel();
                mdl.AwardAmount = 0;
                mdl.Descript = srService;
                mdl.GAwardKalaID = new Guid();
                mdl.GCompanyID = new Guid();
                mdl.GKalaID = new Guid(txtGkalaServiceId.Tag.ToString());
                mdl.GKalaSecUnitID = new Guid();
                mdl.Quantity = 1;
                mdl.RadyabiNo = "";
                mdl.SecUnitPrice = 0;
                mdl.SecUnitQuantity = 0;
                mdl.SefareshNo = "";
                // Shipping is also treated as tax-inclusive when the tax option is on. For example,
                // 3,300 toman * 10 = 33,000 rial gives a net of 30,000.
                mdl.UnitPrice = (int)(order.shipping_total.Value * RialZarib * (chkTax.Checked ? 100 : 110) / 110);
                mdl.SaleRequestDetailStatusCode = (int)BuyAndSale.Tools.SaleRequestDetailStatusEnum.Sabt_Shode;
                if (chkTax.Checked)
                {
                    var taxElement = new SaleRequestDetailElementModel();
                    taxElement.CalcKindCode = (int)ElementKind.tax;
                    // The shipping tax element is the gross amount minus the net unit price, so
                    // the two add back to the site amount: 33,000 - 30,000 = 3,000.
                    taxElement.ElementPrice = order.shipping_total.Value * RialZarib - mdl.UnitPrice;
                    taxElement.ElementPercent = 10;
                    taxElement.GElementID = new Guid(txtTax.Tag.ToString());
                    mdl.ListSaleRequestElementModel3.Add(taxElement);
                }
                mdl.ListSaleRequestElementModel4 = new List<SaleRequestDetailElementModel>();
                m_CurrentSaleRequestMaster.LstSaleRequestDetail.Add(mdl);
            }
            #endregion
            // The insert result is returned unchanged.
            SaleRequestMasterBLL smBLL = new SaleRequestMasterBLL();
            lblStatus.Text = "در حال ذخیره سفارش شماره :" + order.id.ToString();
            Application.DoEvents();

            return smBLL.Insert(m_CurrentSaleRequestMaster);
            #endregion
            #endregion
        }
        /// <summary>
        /// Builds and inserts a sale invoice for one order in the chosen warehouse. It returns the
        /// stored model, reloaded through SaleFactorMasterBLL.Select, or null after logging when
        /// any step of the insert throws. The out values give the invoice number and Shamsi date.
        /// When status is true, the invoice is updated through UpdateSaleSanad with
        /// DocumentStatus.Rejected right after the insert.
        /// </summary>
        private SaleFactorMasterModel RegFactor(Order order, List<OrderLineItems> orderdetailToSaveInTorrevan, Guid GCustomerID, Guid GSubDetailID
            ,bool status, out string SaleRequestNo, out string SaleRequestDate)
        {
            #region Register Order as SaleFactor
            SaleFactorMasterModel m_CurrentSaleFactorMaster = new SaleFactorMasterModel();

            // As in RegOrder, the number is taken before the insert.
            m_CurrentSaleFactorMaster.SaleFactorNo = SaleRequestNo = SaleFactorMasterDAL.SelectNextNo(BuyAndSale.CGolobalValue.year);
            m_CurrentSaleFactorMaster.CreatedByName = BuyAndSale.CGolobalValue.User_Name;
            m_CurrentSaleFactorMaster.SaleFactorDate = SaleRequestDate = AHelper.ToShamsi(DateTime.Parse(order.date_created.Value.ToString()));
            m_CurrentSaleFactorMaster.GBranchID = new Guid(txtBranchCode.Tag.ToString());
            m_CurrentSaleFactorMaster.GCustomerID = GCustomerID;
            m_CurrentSaleFactorMaster.GReceiptTypeID = new Guid("c3a47157-e9d6-4769-b375-ff10df0cd8c6");
            m_CurrentSaleFactorMaster.SaleFactorStatusCode = 1;
            m_CurrentSaleFactorMaster.SaleFactorStatusName = "ثبت شده";
            m_CurrentSaleFactorMaster.TypeSaleCode = 1;
            m_CurrentSaleFactorMaster.TransferLocationCode = 3;
            m_CurrentSaleFactorMaster.SaleFactorDesc = "فروش سایت";
            m_CurrentSaleFactorMaster.CreditDuration = 0;

            m_CurrentSaleFactorMaster.GSubDetailID = GSubDetailID;
            m_CurrentSaleFactorMaster.Kosor = 0;
            // The cash-customer number and name are copied from the form even when the invoice's
            // customer comes from the site.
            m_CurrentSaleFactorMaster.AtfNo = order.id.ToString() ?? "";
            m_CurrentSaleFactorMaster.IsPersonal = false;
            m_CurrentSaleFactorMaster.GMDaryaftAccID = BuyAndSale.CGolobalValue.globalValue.GMDaryaftAccCodeID;
            m_CurrentSaleFactorMaster.GMPorsantAccID = BuyAndSale.CGolobalValue.globalValue.GMPorsantAccCodeID;
            m_CurrentSaleFactorMaster.VisitorName = "";
            m_CurrentSaleFactorMaster.GInvID = new Guid(cmbInv.SelectedValue.ToString());
            m_CurrentSaleFactorMaster.InvName = cmbInv.Text;
            m_CurrentSaleFactorMaster.CustomerNo = txtCustNo.Text;
            m_CurrentSaleFactorMaster.CustomerName = txtCustName.Text;
            m_CurrentSaleFactorMaster.GContactsID = new Guid();
            m_CurrentSaleFactorMaster.RequestMan = "";
            m_CurrentSaleFactorMaster.AccYear = BuyAndSale.CGolobalValue.year;
            m_CurrentSaleFactorMaster.BranchName = lblBranchName.Text;

            int RialZarib = ChkTooman.Checked ? 10 : 1;
            // The cast applies before the factor, so fractions of the site total are dropped:
            // 150,000.5 toman becomes 150,000 * 10 = 1,500,000 rial. SumTotalPrice gets the same
            // value, and RegDaryaft uses it as the receipt amount.
            m_CurrentSaleFactorMaster.TotPrice = (long)order.total.Value * RialZarib;
            m_CurrentSaleFactorMaster.ShowCustomerDebit = false;
            m_CurrentSaleFactorMaster.CustomerDebit = 0;
            m_CurrentSaleFactorMaster.SendWaysCode = 1;
            m_CurrentSaleFactorMaster.SumTotalPrice = (long)order.total.Value * RialZarib;
            // First and last names are joined with no space between them, followed by the phone
            // and the address on separate lines.
            m_CurrentSaleFactorMaster.SaleFactorDescript1 = order.billing.first_name + order.billing.last_name + Environment.NewLine +
                                                    order.billing.phone + Environment.NewLine + order.billing.address_1;
            if (m_CurrentSaleFactorMaster.SaleFactorDescript2 == null) m_CurrentSaleFactorMaster.SaleFactorDescript2 = "";
            if (m_CurrentSaleFactorMaster.SaleFactorDescript3 == null) m_CurrentSaleFactorMaster.SaleFactorDescript3 = "";
            if (m_CurrentSaleFactorMaster.SaleFactorDescript4 == null) m_CurrentSaleFactorMaster.SaleFactorDescript4 = "";
            if (m_CurrentSaleFactorMaster.SaleFactorDescript5 == null) m_CurrentSaleFactorMaster.SaleFactorDescript5 = "";
            m_CurrentSaleFactorMaster.SaleFactorTime = CGlobalValue.GetCurrentTime();
            m_CurrentSaleFactorMaster.GCreatedBy = BuyAndSale.CGolobalValue.GuCode;
            m_CurrentSaleFactorMaster.CreatedDate = CGlobalValue.GetCurrentDate();
            m_CurrentSaleFactorMaster.LastUpdatedDate = "";
            m_CurrentSaleFactorMaster.OkDate = "";
            // This replaces the status code set earlier, so the invoice is stored with
            // DocumentStatus.Waiting.
            m_CurrentSaleFactorMaster.SaleFactorStatusCode = (byte)DocumentStatus.Waiting;
            m_CurrentSaleFactorMaster.MabnaKind = (byte)FactorMablagh.PreFactor;
            m_CurrentSaleFactorMaster.GMabnaOperID = new Guid();
            m_CurrentSaleFactorMaster.HaveActivity = false;
            m_CurrentSaleFactorMaster.LstSaleFactorDetail = new List<SaleFactorDetailModel>();
            #region registerFactor

            m_CurrentSaleFactorMaster.LstSaleFactorToVisitor = new List<SaleFactorToVisitorModel>();
            
            

            m_CurrentSaleFactorMaster.LstSaleFactorElement = new List<SaleFactorElementModel>();
            // RowId numbers the product rows from 1, in line-item order.
            int i = 1;
            #region ListSaleFactorDetail

            foreach (var orderDetail in orderdetailToSaveInTorrevan)
            {
                SaleFactorDetailModel mo = new SaleFactorDetailModel();
                mo.AwardAmount = 0;
                mo.Descript = orderDetail.name;
                mo.GAwardKalaID = new Guid();
                mo.GCompanyID = new Guid();
                mo.GKalaID = orderDetail.GKalaId;
                mo.GKalaSecUnitID = new Guid();
                mo.Quantity = orderDetail.quantity.Value;
                mo.RadyabiNo = "";
                mo.SecUnitPrice = 0;
                mo.SecUnitQuantity = 0;
                mo.RowId = i;
                mo.SefareshNo = "";

                // When site prices are marked as VAT-inclusive, the net unit price is price *
                // factor * 100 / 110, rounded, so 11,000 toman becomes 100,000 rial. Otherwise the
                // price is only scaled. The price here is the pre-discount unit price set in
                // SyncData.
                if (chkTaxes.Checked)
                {
                    mo.UnitPrice = (long)Math.Round(orderDetail.price.Value * RialZarib * 100 / 110);
                }
                else
                {
                    mo.UnitPrice = (long)Math.Round(orderDetail.price.Value * RialZarib);
                }

                mo.ListSaleFactorElementModel3 = new List<SaleFactorDetailElementModel>();
                mo.ListSaleFactorElementModel4 = new List<SaleFactorDetailElementModel>();

                if (orderDetail.Discount > 0 && txtDiscount.Text != "")
                {
                    var discountElement = new SaleFactorDetailElementModel();
                    discountElement.CalcKindCode = (int)ElementKind.discount;
                    // The invoice discount is per row (unit discount * quantity), as in RegOrder.
                    // For example, 1,000 * 3 * 10 = 30,000 rial.
                    discountElement.ElementPrice = (long)(orderDetail.Discount * orderDetail.quantity.Value * RialZarib);
                    discountElement.ElementPercent = 100 * (orderDetail.Discount * orderDetail.quantity.Value * RialZarib) / mo.QFPrice;
                    discountElement.GElementID = new Guid(txtDiscount.Tag.ToString());
                    mo.ListSaleFactorElementModel4.Add(discountElement);
                }
                mo.Discount = mo.ListSaleFactorElementModel4.Sum(p => p.ElementPrice);

                if (chkTax.Checked)
                {
                    var taxElement = new SaleFactorDetailElementModel();
                    taxElement.CalcKindCode = (int)ElementKind.tax;
                    taxElement.ElementPrice = (long)((mo.QFPrice - mo.Discount) * 10 / 100);
                    taxElement.ElementPercent = 10;
                    taxElement.GElementID = new Guid(txtTax.Tag.ToString());
                    mo.ListSaleFactorElementModel3.Add(taxElement);
                }
                // OtherCost is the tax element amount, or 0 when tax is off.
                mo.OtherCost = mo.ListSaleFactorElementModel3.Sum(p => p.ElementPrice);
                if ((mo.QFPrice - mo.Discount + mo.OtherCost) != 
                    ((mo.Quantity * (decimal)orderDetail.subtotal + (decimal)orderDetail.total_tax - orderDetail.Discount) * RialZarib))
                {
                    // When an adjustment is made, the gap between the site row amount (total plus
                    // total tax, scaled) and the computed row (QFPrice minus Discount plus
                    // OtherCost) is spread per unit. A gap of 30 rial on quantity 3 raises the
                    // unit price by 10.
                    decimal difference = (((decimal)orderDetail.total + (decimal)orderDetail.total_tax) * RialZarib) - (mo.QFPrice - mo.Discount + mo.OtherCost);
                    decimal unitAdjustment = difference / mo.Quantity;
                    mo.UnitPrice = mo.UnitPrice + unitAdjustment;
                }

                // Every row goes to the warehouse selected in the form; Start requires a warehouse
                // for invoice registration.
                mo.GInvID = new Guid(cmbInv.SelectedValue.ToString());
                mo.SefareshNo = "";
                mo.RadyabiNo = "";
                if (mo.Descript == null) mo.Descript = "";
                #endregion
                m_CurrentSaleFactorMaster.LstSaleFactorDetail.Add(mo);
                i++;
            }
            #region حمل و نقل

            // The shipping row's text comes from the billing address here, whereas RegOrder uses
            // the shipping address.
            string srService = order.billing.address_1;
            // The whole order total in rial. It is the divisor when
            // shares are spread over rows below.
            decimal orderTotalRial = order.total.Value * RialZarib;
            // The shipping row takes the scaled shipping total as its unit price, with no tax
            // split and no elements. A null shipping total compares as false, so no row is added.
            if (order.shipping_total > 0 && chkHaml.Checked)
            {
                SaleFactorDetailModel mo = new SaleFactorDetailModel();
                mo.AwardAmount = 0;
                mo.Descript = srService;
                mo.GAwardKalaID = new Guid();
                mo.GCompanyID = new Guid();
                mo.GKalaID = new Guid(txtGkalaServiceId.Tag.ToString());
                mo.GInvID = new Guid(cmbInv.SelectedValue.ToString());
                mo.GKalaSecUnitID = new Guid();
                mo.Quantity = 1;
                mo.SefareshNo = "";
                mo.RadyabiNo = "";
                mo.SecUnitPrice = 0;
                mo.SecUnitQuantity = 0;
                mo.UnitPrice = order.shipping_total.Value * RialZarib;
                mo.ListSaleFactorElementModel3 = new List<SaleFactorDetailElementModel>();
                mo.ListSaleFactorElementModel4 = new List<SaleFactorDetailElementModel>();

                m_CurrentSaleFactorMaster.LstSaleFactorDetail.Add(mo);
            }
            #endregion
            #endregion

            decimal totalsumsitepriceWithOthercost = 0;
            decimal totalsumsitepriceWithDiscount = 0;
            decimal itotalsumsitepriceWithOthercost = 0;
            decimal itotalsumsitepriceWithDiscount = 0;
            decimal totalsumrialpriceWithOthercost = 0;
            decimal totalsumrialpriceWithDiscount = 0;

            foreach (SaleFactorDetailModel it in m_CurrentSaleFactorMaster.LstSaleFactorDetail)
            {
                itotalsumsitepriceWithOthercost = (it.TotalPrice * totalsumrialpriceWithOthercost / orderTotalRial);
                totalsumsitepriceWithOthercost += (long)itotalsumsitepriceWithOthercost;
                it.OtherCost_Koli = (long)itotalsumsitepriceWithOthercost;
                //
                itotalsumsitepriceWithDiscount = (it.TotalPrice * totalsumrialpriceWithDiscount / orderTotalRial);
                totalsumsitepriceWithDiscount += (long)itotalsumsitepriceWithDiscount;
                it.Discount_Koli = (long)itotalsumsitepriceWithDiscount;
            }
            foreach (SaleFactorDetailModel it in m_CurrentSaleFactorMaster.LstSaleFactorDetail)
            {
                if (it.TotalPrice == 0)
                {
                }
                else
                {
                    it.OtherCost_Koli += totalsumrialpriceWithOthercost - totalsumsitepriceWithOthercost;
                    it.Discount_Koli += totalsumrialpriceWithDiscount - totalsumsitepriceWithDiscount;
                    break;

                }
            }


            try
            {
                // The master id is created here and passed in with the New form status. The stored
                // model is then reloaded, and CreateGhest reads its GSanadID, GSubDetailID and
                // SaleFactorDate.
                m_CurrentSaleFactorMaster.GSaleFactorMasterID = Guid.NewGuid();
                SaleFactorMasterBLL smBLL = new SaleFactorMasterBLL();
                m_CurrentSaleFactorMaster = smBLL.Insert_Update_WithoutSanad(m_CurrentSaleFactorMaster, (byte)CFormTools.FormStatus.New);

                if (status)
                    smBLL.UpdateSaleSanad(m_CurrentSaleFactorMaster.GSaleFactorMasterID, false, (byte)DocumentStatus.Rejected);

                m_CurrentSaleFactorMaster = smBLL.Select(m_CurrentSaleFactorMaster);
                return m_CurrentSaleFactorMaster;
            }
            catch (Exception ex)
            {
                string logtime = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + ex.Message + ", " + logtime);
                ShowErrorCount();
                return null;
            }

            #endregion
        }

        /// <summary>
        /// Creates a receipt covering the invoice total against the configured bank account and
        /// detail. It uses the instalment rows made by CreateGhest and returns Guid.Empty, after
        /// logging, when there are none or the insert throws.
        /// </summary>
        private Guid RegDaryaft(SaleFactorMasterModel m_CurrentSaleFactorMaster, Guid GSubDetailID)
        {
            // Instalments are read back from the database by invoice id, so only the rows stored
            // for this invoice are used.
            var m_SaleFactorGhestList = SaleFactorGhestDAL.SelectAllBySaleFactorMasterID(m_CurrentSaleFactorMaster.GSaleFactorMasterID);
            // An invoice without instalment rows gets no receipt; this is logged, and the invoice
            // stays registered and recorded.
            if (m_SaleFactorGhestList.Count == 0)
            {
                CGlobalValue.Logtxt("error : no instalment for receipt, SaleFactorNo : " + m_CurrentSaleFactorMaster.SaleFactorNo);
                ShowErrorCount();
                return new Guid();
            }

            ArgessAccModel.DaryaftModel newDaryaft = new ArgessAccModel.DaryaftModel();
            // CreateGhest stores an empty Guid as each instalment's receipt id, so the id taken
            // here from the first instalment is empty as well.
            newDaryaft.GDaryaftID = m_SaleFactorGhestList[0].GDaryaftID;
            lblStatus.Text = "در حال بارگیری دریافت شماره : ";
            Application.DoEvents();
            newDaryaft.CreatedBy = BuyAndSale.CGolobalValue.GuCode;
            newDaryaft.CreatedByName = BuyAndSale.CGolobalValue.User_Name;
            newDaryaft.CreatedDate = AHelper.ToShamsi(DateTime.Now);
            newDaryaft.RegDate = CFormTools.GetCurrentDate();
            newDaryaft.OkDate = string.Empty;
            newDaryaft.LastUpdatedDate = string.Empty;

            List<ArgessAccModel.DaryaftDetailModel> lstDaryaftDetail = new List<ArgessAccModel.DaryaftDetailModel>();

            if (m_SaleFactorGhestList.Count > 0)
            {
                // Each instalment becomes one receipt detail row that copies its account, its
                // three detail levels and its amount.
                foreach (SaleFactorGhestModel preGhest in m_SaleFactorGhestList)
                {
                    ArgessAccModel.DaryaftDetailModel daryaftDetail = new ArgessAccModel.DaryaftDetailModel();
                    daryaftDetail.GAccID = preGhest.GAccId;
                    daryaftDetail.AccCode = preGhest.AccCode;
                    daryaftDetail.AccName = preGhest.AccName;
                    daryaftDetail.GTafzilID = preGhest.GSubDetailId;
                    daryaftDetail.TafzilCode = preGhest.SubDetailCode;
                    daryaftDetail.TafzilName = preGhest.SubDetailName;
                    daryaftDetail.pDescription = "دریافت بابت اقساط فاکتور فروش " + preGhest.SubDetailName;
                    daryaftDetail.GTafzilID5 = preGhest.GSubDetailId5;
                    daryaftDetail.TafzilCode5 = preGhest.SubDetailCode5;
                    daryaftDetail.TafzilName5 = preGhest.SubDetailName5;
                    daryaftDetail.GTafzilID6 = preGhest.GSubDetailId6;
                    daryaftDetail.TafzilCode6 = preGhest.SubDetailCode6;
                    daryaftDetail.TafzilName6 = preGhest.SubDetailName6;
                    daryaftDetail.Price = preGhest.GhestPrice;
                    lstDaryaftDetail.Add(daryaftDetail);
                }
                newDaryaft.lstDaryaftDetail = lstDaryaftDetail;
            }

            ArgessAccModel.FormsModel _formsModel = new ArgessAccModel.FormsModel();
            _formsModel.FormsID = 1;

            ArgessAccBusiness.FormsBLL _formsBLL = new ArgessAccBusiness.FormsBLL();
            _formsModel = _formsBLL.Select(_formsModel);

            string DaryaftNo;
            if (_formsModel.FormsID == 0)
                DaryaftNo = "000000";
            else
                DaryaftNo = _formsModel.FirstNo;

            ArgessAccBusiness.DaryaftBLL daryaftBLL = new ArgessAccBusiness.DaryaftBLL();
            // The receipt number is the next one for the fiscal year from DaryaftDAL.SelectMaxNo,
            // and it is reused as the receipt's AtfNo.
            newDaryaft.FinancialYear = BuyAndSale.CGolobalValue.year;

            newDaryaft.FishNo = "";
            newDaryaft.DaryaftNo = ArgessAccData.DaryaftDAL.SelectMaxNo("000001", BuyAndSale.CGolobalValue.year);
            // The receipt is dated on the invoice date; RegDate is overwritten with today's Shamsi
            // date.
            newDaryaft.DaryaftDate = m_CurrentSaleFactorMaster.SaleFactorDate;
            newDaryaft.RegDate = AHelper.ToShamsi(DateTime.Now);
            newDaryaft.accountNo = new ArgessAccModel.AccountNoModel();
            newDaryaft.GBankID = new Guid();
            newDaryaft.DaryaftKind = "0100000";
            // The account and detail the receipt is booked against come from the form. Building
            // the Guids from Tag.ToString works whether Tag holds the string set by the account
            // picker or a Guid restored by ReadSetting. Start refuses to run without both when
            // receipts are on.
            newDaryaft.OtherGAccID = new Guid(txtCreditAccCode.Tag.ToString());
            newDaryaft.OtherGTafzilID = new Guid(txtCreditTafzil.Tag.ToString());
            newDaryaft.FishPrice = 0;
            newDaryaft.CashPrice = 0;
            // The full invoice total goes into the other-payment amount, and the cash and slip
            // amounts stay zero.
            newDaryaft.OtherPrice = m_CurrentSaleFactorMaster.SumTotalPrice;
            newDaryaft.TotalPrice = m_CurrentSaleFactorMaster.SumTotalPrice;
            newDaryaft.TotPrice = m_CurrentSaleFactorMaster.SumTotalPrice;
            newDaryaft.CreatedBy = CGlobalValue.GuCode;
            newDaryaft.CreatedDate = AHelper.ToShamsi(DateTime.Now);
            newDaryaft.LastUpdatedDate = "";
            newDaryaft.OkDate = "";
            newDaryaft.Description = "دریافت وجه از " + m_CurrentSaleFactorMaster.CustomerName +
                                        " بابت شماره فاکتور" + m_CurrentSaleFactorMaster.SaleFactorNo + " خرید از سایت ";
            newDaryaft.AtfNo = newDaryaft.DaryaftNo;
            newDaryaft.Descriptions = "";

            newDaryaft.LoyalCardex = new ArgessAccModel.LoyalKardexModel();
            newDaryaft.LstGiftKardex = new List<ArgessAccModel.GiftKardexModel>();
            newDaryaft.lstChkd = new List<ArgessAccModel.ChkdModel>();
            newDaryaft.lstChkd_All = new List<ArgessAccModel.ChkdModel>();
            newDaryaft.lstKasrDetail = new List<ArgessAccModel.KasrDetailModel>();
            newDaryaft.lstDeletedChkd = new List<ArgessAccModel.ChkdModel>();

            Guid result = new System.Guid();

            try
            {
                // The invoice's instalments are passed along with empty lists for the other
                // instalment kinds and empty Guids. An exception is logged with the invoice
                // number, and the empty result is returned.
                result = daryaftBLL.InsertUpdateBargeDaryaft(newDaryaft, new List<SaleFactorGhestModel>(), m_SaleFactorGhestList, new List<CRMFactorGhestModel>(), new List<CRMFactorGhestModel>(), new System.Guid(), new System.Guid());
            }
            catch (Exception ex)
            {
                CGlobalValue.Logtxt("error : " + ex.Message + ", SaleFactorNo : " + m_CurrentSaleFactorMaster.SaleFactorNo);
                ShowErrorCount();
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the invoice's instalments from its accounting voucher. Instalments already
        /// stored for the invoice are deleted first, so a second call does not duplicate them. Each
        /// voucher row with a nonzero debit whose GSubDetailID, GSubDetailID5 or GSubDetailID6
        /// equals the invoice's GSubDetailID becomes one instalment for that debit, dated on the
        /// invoice date and numbered 1. One such debit of 1,500,000 yields a single instalment of
        /// 1,500,000. With none, RegDaryaft finds nothing and issues no receipt.
        /// </summary>
        public void CreateGhest(SaleFactorMasterModel m_CurrentSaleFactorMaster)
        {
            Guid DaryaftID = new Guid();
            SaleFactorGhestDAL.DeleteBySaleFactorMasterID(m_CurrentSaleFactorMaster.GSaleFactorMasterID);

            // Rows are read in PriceKind, then SanadradId order, and instalments are inserted in
            // that order.
            List<SanadradModel> lstsanadrad = SanadradData.SelectAll(m_CurrentSaleFactorMaster.GSanadID, "PriceKind, SanadradId");
            foreach (SanadradModel sanadrad in lstsanadrad)
            {
                if (sanadrad.Debit == 0)
                {
                    continue;
                }

                if (sanadrad.GSubDetailID == m_CurrentSaleFactorMaster.GSubDetailID || sanadrad.GSubDetailID5 == m_CurrentSaleFactorMaster.GSubDetailID ||
                    sanadrad.GSubDetailID6 == m_CurrentSaleFactorMaster.GSubDetailID)
                {
                    SaleFactorGhestModel saleFactorGhest = new SaleFactorGhestModel();
                    saleFactorGhest.ShGhestDate = m_CurrentSaleFactorMaster.SaleFactorDate;
                    saleFactorGhest.GhestNo = 1;
                    saleFactorGhest.GhestPrice = sanadrad.Debit;
                    saleFactorGhest.GSaleFactorMasterID = m_CurrentSaleFactorMaster.GSaleFactorMasterID;
                    saleFactorGhest.GDaryaftID = DaryaftID;

                    saleFactorGhest.GAccId = sanadrad.GAccID;
                    saleFactorGhest.GSubDetailId = sanadrad.GSubDetailID;
                    saleFactorGhest.GSubDetailId5 = sanadrad.GSubDetailID5;
                    saleFactorGhest.GSubDetailId6 = sanadrad.GSubDetailID6;

                    SaleFactorGhestBLL saleFactorGhestBLL = new SaleFactorGhestBLL();
                    saleFactorGhest.GSaleFactorGhestID = saleFactorGhestBLL.Insert(saleFactorGhest);
                }
            }
        }
        /// <summary>
        /// Opens the current log file with the shell's default handler for its type.
        /// </summary>
        private void lnkGeneric_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(CGlobalValue.currentLogFilePath());
        }
        /// <summary>
        /// WebShopDAL matches the line item to a local product, with the WooCommerce client passed
        /// along. SyncData treats an empty Guid as no match.
        /// </summary>
        private Guid GetGKalaID(OrderLineItems item)
        {
            return WebShopDAL.SelectGKalaIDByWebShopIDWoo(item, wc);
        }
        /// <summary>
        /// The checks run in a fixed order, and the first one that fails shows its message and
        /// returns, so nothing is saved or started until all of them pass. Settings are saved
        /// before the timers start. The first cycle runs when timer1 first fires, one interval
        /// later, not at once.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه شروع  -  فرم بروزرسانی اتوماتیک");
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                FMessageBox.Show(string.Format("ورژن باتیز [{0}] با ورژن برنامه [{1}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید", WebShopDAL.GetVersionTorrevan(), WebShopDAL.GetVersion()));
                return;
            }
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
            // A warehouse is required for the invoice and pre-invoice types, since RegFactor reads
            // cmbInv.SelectedValue for the master and for every row.
            if((CGlobalValue.RegType == REGType.SaleFactor || CGlobalValue.RegType == REGType.PreFactor) && (!chkInv.Checked || cmbInv.SelectedIndex == -1))
            {
                FMessageBox.Show("انبار را انتخاب نمایید");
                return;
            }

            WriteSetting();

            int.TryParse(txtMinute.Text, out time);
            // Parsing again here picks up the minute value even when TextChanged did not fire: 10
            // minutes gives 600,000 + 1,000 = 601,000 ms.
            timer1.Interval = time * 60000 + 1000;

            IsStarted = true;
            timer2.Enabled = true;
            timer1.Enabled = true;
            lblStatus.Text = "لطفا منتظر بمانید...";

            buttonStart.Visible = false;
            buttonStop.Visible = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Pushes the current stock of each product that changed in the fiscal year between
        /// fromDate and toDate, with one API call per product. It returns true only when no update
        /// failed. Products without a site id are skipped and do not count as failures. Each
        /// product's Status becomes 0 for skipped, 1 for error or 2 for updated. An exception while
        /// fetching the list returns false.
        /// </summary>
        private async Task<bool> SyncMojodi(DateTime fromDate, DateTime toDate)
        {
            try
			{
				var selectedKalas = WebShopDAL.GetChangeMojodiKalas(BuyAndSale.CGolobalValue.year, fromDate, toDate);
                
                CGlobalValue.Log($"🔄 شروع بروزرسانی موجودی کالاها...");
                CGlobalValue.Log($"📋 تعداد کالاهای انتخاب شده: {selectedKalas.Count}");

                // پردازش بروزرسانی و ثبت نتیجه در لیست
                int successCount = 0;
                int errorCount = 0;
                int skipCount = 0;
                string errorMessages = "";
                int currentIndex = 0;

                foreach (var kala in selectedKalas)
                {
                    currentIndex++;
                    try
                    {
                        // A site id of 0 or less means the product is not linked to the shop.
                        if (kala.shkalaId <= 0)
                        {
                            skipCount++;
                            CGlobalValue.Log($"⏭️ کالا {kala.bKalaNo} - {kala.bKalaName} در سایت وجود ندارد (shkalaId=0)");
                            kala.Status = 0; // skipped - not in site
                            kala.Error = "کالا در سایت وجود ندارد";
                            continue;
                        }

                        // A positive parent id marks a variation, which is updated through the
                        // variations endpoint under its parent; any other product is updated as a
                        // simple product. Both kinds set manage_stock so the shop tracks the
                        // quantity.
                        if (kala.pshkalaId > 0)
                        {
                            // Variation
                            CGlobalValue.Log($"🔄 بروزرسانی Variation: ID={kala.shkalaId}, ParentID={kala.pshkalaId}, SKU={kala.bKalaNo}, موجودی={kala.Mojodi}");

                            var variation = new Variation();
                            // The local quantity is cast to int for stock_quantity.
                            variation.stock_quantity = (int)kala.Mojodi;
                            variation.manage_stock = true;

                            ulong parentId = (ulong)kala.pshkalaId;
                            ulong variationId = (ulong)kala.shkalaId;

                            var result = await wc.Product.Variations.Update(variationId, variation, parentId);

                            // A null reply, or one without a positive id, counts as an error, the
                            // same as an exception.
                            if (result != null && result.id > 0)
                            {
                                kala.Status = 2; // updated
                                kala.Error = $"موجودی با موفقیت به {kala.Mojodi} بروزرسانی شد";
                                successCount++;
                                CGlobalValue.Log($"✅ Variation {kala.bKalaNo} با موفقیت بروزرسانی شد (موجودی: {kala.Mojodi})");
                            }
                            else
                            {
                                kala.Status = 1; // error
                                kala.Error = $"پاسخ نامعتبر از سرور";
                                errorCount++;
                                CGlobalValue.Log($"❌ خطا در بروزرسانی Variation {kala.bKalaNo}: پاسخ نامعتبر");
                            }
                        }
                        else
                        {
                            // Simple Product
                            CGlobalValue.Log($"🔄 بروزرسانی محصول ساده: ID={kala.shkalaId}, SKU={kala.bKalaNo}, موجودی={kala.Mojodi}");

                            var product = new Product();
                            product.stock_quantity = (int)kala.Mojodi;
                            product.manage_stock = true;

                            ulong id = (ulong)kala.shkalaId;
                            var result = await wc.Product.Update(id, product);

                            if (result != null && result.id > 0)
                            {
                                kala.Status = 2; // updated
                                kala.Error = $"موجودی با موفقیت به {kala.Mojodi} بروزرسانی شد";
                                successCount++;
                                CGlobalValue.Log($"✅ محصول {kala.bKalaNo} با موفقیت بروزرسانی شد (موجودی: {kala.Mojodi})");
                            }
                            else
                            {
                                kala.Status = 1; // error
                                kala.Error = $"پاسخ نامعتبر از سرور";
                                errorCount++;
                                CGlobalValue.Log($"❌ خطا در بروزرسانی محصول {kala.bKalaNo}: پاسخ نامعتبر");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one product is logged with its stack trace, and the loop
                        // moves on to the next product.
                        kala.Status = 1; // error
                        kala.Error = $"خطا: {ex.Message}";
                        errorCount++;
                        errorMessages += $"کالا {kala.bKalaNo}: {ex.Message}\n";
                        CGlobalValue.Log($"❌ خطا در بروزرسانی {kala.bKalaNo}: {ex.Message}");
                        CGlobalValue.Log($"📚 StackTrace: {ex.StackTrace}");
                    }
                }

                string message = $"✅ {successCount} کالا با موفقیت بروزرسانی شد.";
                if (skipCount > 0)
                {
                    message += $"\n⏭️ {skipCount} کالا به دلیل نداشتن شناسه در سایت نادیده گرفته شد.";
                }
                if (errorCount > 0)
                {
                    message += $"\n\n❌ {errorCount} خطا رخ داد:\n{errorMessages}";
                }

                CGlobalValue.Log($"📊 نتیجه نهایی: موفق={successCount}, خطا={errorCount}, نادیده={skipCount}");
                CGlobalValue.Log($"✅ عملیات بروزرسانی موجودی به پایان رسید");

                // Skipped products do not block success: 5 updated and 2 skipped return true. A
                // single error among 100 products returns false and leaves the stored stock time
                // unchanged.
                return errorCount == 0;
            }
            catch (Exception ex)
            {
                CGlobalValue.Log($"📚 StackTrace: {ex.StackTrace}");
                CGlobalValue.Log($"خطا در بروزرسانی: {ex.Message}");
                return false;
            }
            finally
			{
			}
        }
        /// <summary>
        /// Restores form settings from the settings file, one CGlobalValue.Decript-ed value per
        /// line, in the exact line order WriteSetting uses. Lines beyond the 33 known ones are
        /// ignored, and missing lines leave the current values. Restoring txtMinute fires
        /// TxtMinute_TextChanged, which resets the interval and countdown, and restoring a checkbox
        /// fires its CheckedChanged handler. Any exception shows one error message and leaves the
        /// later lines unread.
        /// </summary>
        private void ReadSetting()
        {
            try
            {
				if (File.Exists(Application.StartupPath + @"//config_sync_api.txt"))
				{
					string[] file = File.ReadAllLines(Application.StartupPath + @"//config_sync_api.txt", Encoding.UTF8);
					for (int i = 0; i < file.Length; i++)
					{
						switch (i)
						{
							case 0:
								txtBranchCode.Text = CGlobalValue.Decript(file[i]);
								break;
							case 1:
								// The branch Tag is restored as a string, which the later new Guid
								// calls accept; the other Tags are converted with ToGuid.
								txtBranchCode.Tag = CGlobalValue.Decript(file[i]);
								break;
							case 2:
								lblBranchName.Text = CGlobalValue.Decript(file[i]);
								break;
							case 3:
								txtDiscount.Text = CGlobalValue.Decript(file[i]);
								break;
							case 4:
								txtDiscount.Tag = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 5:
								lblDiscount.Text = CGlobalValue.Decript(file[i]);
								break;
							case 6:
								txtTax.Text = CGlobalValue.Decript(file[i]);
								break;
							case 7:
								txtTax.Tag = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 8:
								lblTax.Text = CGlobalValue.Decript(file[i]);
								break;
							case 9:
								chkCutomerNaghd.Checked = CGlobalValue.Decript(file[i]).ToBool();
								break;
							case 10:
								txtCustNo.Text = CGlobalValue.Decript(file[i]);
								break;
							case 11:
								txtCustNo.Tag = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 12:
								txtCustName.Text = CGlobalValue.Decript(file[i]);
								break;
							case 13:
								chkInv.Checked = CGlobalValue.Decript(file[i]).ToBool();
								break;
							case 14:
								cmbInv.SelectedValue = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 15:
								ChkTooman.Checked = CGlobalValue.Decript(file[i]).ToBool();
								break;
							case 16:
								chkTaxes.Checked = CGlobalValue.Decript(file[i]).ToBool();
								break;
							case 17:
								chkDaryaft.Checked = CGlobalValue.Decript(file[i]).ToBool();
								break;
							case 18:
								txtDetailGroup.Text = CGlobalValue.Decript(file[i]);
								break;
							case 19:
								txtDetailGroup.Tag = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 20:
								chkHaml.Checked = CGlobalValue.Decript(file[i]).ToBool();
								break;
							case 21:
								txtGkalaServiceId.Text = CGlobalValue.Decript(file[i]);
								break;
							case 22:
								txtGkalaServiceId.Tag = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 23:
								cmbCustomerGroup.SelectedValue = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 24:
								txtMinute.Text = CGlobalValue.Decript(file[i]);
								break;
							case 25:
								txtCreditAccCode.Text = CGlobalValue.Decript(file[i]);
								break;
							case 26:
								txtCreditAccCode.Tag = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 27:
								txtCreditAccName.Text = CGlobalValue.Decript(file[i]);
								break;
							case 28:
								txtCreditTafzil.Text = CGlobalValue.Decript(file[i]);
								break;
							case 29:
								txtCreditTafzil.Tag = CGlobalValue.Decript(file[i]).ToGuid();
								break;
							case 30:
								txtCreditTafzilName.Text = CGlobalValue.Decript(file[i]);
								break;
							case 31:
								chkAutoDate.Checked = CGlobalValue.Decript(file[i]).ToBool();
								break;
							case 32:
								// chkTax is read last, so its handler sets the tax fields' enabled
								// state after initForm has set them from the cash-customer box.
								chkTax.Checked = CGlobalValue.Decript(file[i]).ToBool();
								break;
							default:
								break;
						}
					}
				}
            }
            catch (Exception ex)
            {

                FMessageBox.Show("مشکل درخواندن فایل تنظیمات", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Overwrites the settings file with 33 lines, each passed through CGlobalValue.Encript, in
        /// the order ReadSetting expects. A new field must be added at the same index in both
        /// methods. Tags are read with ?. so an unset Tag does not throw here. A write error shows
        /// a message. Start calls this before enabling the timers.
        /// </summary>
        private void WriteSetting()
        {
            try
            {
				FileInfo file = new FileInfo(Application.StartupPath + @"//config_sync_api.txt");
				StreamWriter sw = file.CreateText();
				
				sw.WriteLine(CGlobalValue.Encript(txtBranchCode.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtBranchCode.Tag?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(lblBranchName.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtDiscount.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtDiscount.Tag?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(lblDiscount.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtTax.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtTax.Tag?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(lblTax.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(chkCutomerNaghd.Checked.ToString()));
				sw.WriteLine(CGlobalValue.Encript(txtCustNo.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtCustNo.Tag?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(txtCustName.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(chkInv.Checked.ToString()));
				// With no warehouse or customer group selected, an empty line is written.
				sw.WriteLine(CGlobalValue.Encript(cmbInv.SelectedValue?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(ChkTooman.Checked.ToString()));
				sw.WriteLine(CGlobalValue.Encript(chkTaxes.Checked.ToString()));
				sw.WriteLine(CGlobalValue.Encript(chkDaryaft.Checked.ToString()));
				sw.WriteLine(CGlobalValue.Encript(txtDetailGroup.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtDetailGroup.Tag?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(chkHaml.Checked.ToString()));
				sw.WriteLine(CGlobalValue.Encript(txtGkalaServiceId.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtGkalaServiceId.Tag?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(cmbCustomerGroup.SelectedValue?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(txtMinute.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtCreditAccCode.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtCreditAccCode.Tag?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(txtCreditAccName.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtCreditTafzil.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(txtCreditTafzil.Tag?.ToString()));
				sw.WriteLine(CGlobalValue.Encript(txtCreditTafzilName.Text.Trim()));
				sw.WriteLine(CGlobalValue.Encript(chkAutoDate.Checked.ToString()));
				sw.WriteLine(CGlobalValue.Encript(chkTax.Checked.ToString()));
				sw.Close();
			}
			catch (Exception ex)
            {
                FMessageBox.Show("مشکل در ذخیره فایل تنظیمات", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Turns off both timers and resets the countdown and the buttons. A cycle that is already
        /// running is not interrupted: it finishes, and its finally block leaves the timers off
        /// because IsStarted is now false. SyncData also calls this, with null arguments, when auto
        /// date is off.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه توقف  -  فرم بروزرسانی اتوماتیک");

            IsStarted = false;
            timer2.Enabled = false;
            timer1.Enabled = false;
            lblStatus.Text = "لطفا بر روی دکمه شروع کلیک نمایید ";

            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;

            buttonStart.Visible = true;
            buttonStop.Visible = false;

            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }
        /// <summary>
        /// The timers belong to components, so closing the form disposes them through Dispose.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه خروج  -  فرم بروزرسانی اتوماتیک");
            this.Close();
        }
        #endregion

        #region UserFunction

        /// <summary>
        /// A missing or zero site customer id is handled as a guest order. It goes to the
        /// configured cash customer when that option is on; otherwise an empty Guid signals that no
        /// customer was found. Any other id is resolved by WebShopDAL with the chosen customer
        /// group, the detail group and the WooCommerce client.
        /// </summary>
        private Guid GetGCustomerID(int? id_customer, Guid GCustGroupID, Guid GDetailID)
        {
            if (id_customer == null || id_customer.Value == 0)
            {
                if (chkCutomerNaghd.Checked)
                    return new Guid(txtCustNo.Tag.ToString());
                else
                    return new Guid();
            }
            else
            {
                return WebShopDAL.SelectGCustomerByWebShopIDWoo(id_customer.Value, GCustGroupID, GDetailID, wc);
            }
        }
        #endregion


        #region newRegion
        private void FormServiceOrderSync_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// Ignored while a cycle runs. The chosen branch's code goes into the text box and its Guid
        /// into Tag, which SyncData, RegOrder and RegFactor read.
        /// </summary>
        private void btnBranch_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مرکز فروش  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking)
                return;

            FormBranchesMain FBranchesMain = new FormBranchesMain(true, false);

            if (FBranchesMain.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtBranchCode.Text = FBranchesMain.m_CurrentBranches.BranchCode;
                txtBranchCode.Tag = FBranchesMain.m_CurrentBranches.GBranchId;
                lblBranchName.Text = FBranchesMain.m_CurrentBranches.BranchName;
            }
        }

        /// <summary>
        /// Needs a branch first, because the picker is opened with the branch's Guid. The chosen
        /// element's Guid goes into Tag and is used for every discount element.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب تخفیف سطری  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking || txtBranchCode.Text == "") return;

            Guid selectedBranchId = new Guid(txtBranchCode.Tag.ToString());
            FormSaleElementSelect formElementSale = new FormSaleElementSelect(selectedBranchId, 0, 0, "", (byte)ElementKind.discount, new List<PreFactorDetailElementModel>(), (int)ElementReturn.OneElement);

            if (formElementSale.ShowDialog() == DialogResult.OK)
            {
                txtDiscount.Text = formElementSale.drv["SaleElementsID"].ToString();
                txtDiscount.Tag = new Guid(formElementSale.drv["GSaleElementsID"].ToString());
                lblDiscount.Text = formElementSale.drv["ElementName"].ToString();
            }
        }

        /// <summary>
        /// Works like the discount picker but lists tax elements. Its Tag Guid is used for every
        /// tax element in RegOrder and RegFactor.
        /// </summary>
        private void btnTax_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مالیات و عوارض  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking || txtBranchCode.Text == "") return;

            Guid selectedBranchId = new Guid(txtBranchCode.Tag.ToString());
            FormSaleElementSelect formElementSale = new FormSaleElementSelect(selectedBranchId, 0, 0, "", (byte)ElementKind.tax, new List<PreFactorDetailElementModel>(), (int)ElementReturn.OneElement);

            if (formElementSale.ShowDialog() == DialogResult.OK)
            {
                txtTax.Text = formElementSale.drv["SaleElementsID"].ToString();
                txtTax.Tag = new Guid(formElementSale.drv["GSaleElementsID"].ToString());
                lblTax.Text = formElementSale.drv["ElementName"].ToString();
            }
        }

        /// <summary>
        /// Stores the chosen detail group's Guid in Tag, which SyncData passes to the customer
        /// lookup.
        /// </summary>
        private void btnDetailGroup_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب گروه مشتریان  -  فرم بروزرسانی اتوماتیک");
            FormLookUpDetailGroup FrmlookUptdtlGrp = new FormLookUpDetailGroup();

            if (FrmlookUptdtlGrp.ShowDialog() == DialogResult.OK)
            {
                txtDetailGroup.Tag = new Guid(FrmlookUptdtlGrp.drvDtlGroup["GDetailId"].ToString());
                txtDetailGroup.Text = FrmlookUptdtlGrp.drvDtlGroup["DetailName"].ToString();
            }
        }
        /// <summary>
        /// Stores the chosen service product's Guid in Tag; the shipping rows in both registration
        /// paths use it as their product.
        /// </summary>
        private void btnHaml_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب خدمات حمل  -  فرم بروزرسانی اتوماتیک");
            var frmKala = new BuyAndSale.FormKalaList(new Guid(), new Guid(), false, "", 1);

            if (frmKala.ShowDialog() == DialogResult.OK)
            {
                txtGkalaServiceId.Tag = frmKala.KalaSelect.GKalaID;
                txtGkalaServiceId.Text = frmKala.KalaSelect.KalaName;
            }
        }

        /// <summary>
        /// async void, as event handlers require. The countdown is paused first, and SyncData's
        /// finally block turns it back on. When auto date is on, the window is rolled to yesterday
        /// through tomorrow after the cycle, ready for the next tick.
        /// </summary>
        private async void Timer1_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;

            lblTime.Text = "شروع عملیات";
            Application.DoEvents();

            await SyncData();
            Application.DoEvents();

            if(chkAutoDate.Checked)
            {
                txtFromDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(-1));
                txtToDate.Text = AHelper.ToShamsi(DateTime.Now.AddDays(1));
            }
        }

        /// <summary>
        /// Counts down once a second from (time - 1):60 to 00:00 and then wraps. For time 5 it
        /// shows 04:60, 04:59 … 04:00, 03:59 … 00:00, then 04:59 again. 00:00 is reached after 300
        /// ticks, one second before timer1's 301,000 ms interval elapses.
        /// </summary>
        private void Timer2_Tick(object sender, EventArgs e)
        {
            // Both parts at zero mean a full period has passed, so the counter restarts from the
            // configured time.
            if (_secend == 0 && _minute == 0)
            {
                _secend = time - 1 < 0 ? time : 60;
                _minute = time - 1 < 0 ? 0 : time - 1;
            }

            if (_secend == 0 && time > 0)
            {
                _secend = 60;
                _minute--;
            }

            _secend--;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Reparses the minutes, rebuilds the interval and resets the countdown. Text that does not
        /// parse sets time to 0, which makes the interval 1,000 ms.
        /// </summary>
        private void TxtMinute_TextChanged(object sender, EventArgs e)
        {
            CGlobalValue.Log($"تغییر فیلد زمان به مقدار : { txtMinute.Text} فرم بروزرسانی اتوماتیک");
            int.TryParse(txtMinute.Text, out time);
            timer1.Interval = time * 60000 + 1000;

            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;


            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Picks the cash customer. Its Guid in Tag is what GetGCustomerID returns for guest
        /// orders.
        /// </summary>
        private void btnSelectCust_Click(object sender, EventArgs e)
        {
            BuyAndSale.FormCustomerList frmCust = new BuyAndSale.FormCustomerList(CustomerKind.all);
            if (frmCust.ShowDialog() == DialogResult.OK)
            {
                txtCustNo.Tag = frmCust.CustomerSelect.GCustomerID;
                txtCustNo.Text = frmCust.CustomerSelect.CustNo;
                txtCustName.Text = frmCust.CustomerSelect.CustName;
            }
        }

        /// <summary>
        /// The warehouse list is usable only while the warehouse box is checked.
        /// </summary>
        private void chkInv_CheckedChanged(object sender, EventArgs e)
        {
            cmbInv.Enabled = chkInv.Checked;
        }

        private void chkCutomerNaghd_CheckedChanged(object sender, EventArgs e)
        {
            txtCustNo.Enabled = btnSelectCust.Enabled = chkCutomerNaghd.Checked;
        }

        private void chkTax_CheckedChanged(object sender, EventArgs e)
        {
            txtTax.Enabled = btnTax.Enabled = chkTax.Checked;
        }

        /// <summary>
        /// The receipt account and detail pickers are enabled only while receipts are to be issued.
        /// </summary>
        private void chkDaryaft_CheckedChanged(object sender, EventArgs e)
        {
            txtCreditAccCode.Enabled = btnCredit.Enabled = btnCreditAcc.Enabled = txtCreditTafzil.Enabled = chkDaryaft.Checked;
        }

        private void btnCreditAcc_Click(object sender, EventArgs e)
        {
            FormLookUpAccountCode FrmlookUpAccountCode = new FormLookUpAccountCode(SoftwareType.buyandsale, false);

            if (FrmlookUpAccountCode.ShowDialog() == DialogResult.OK)
            {
                txtCreditAccCode.Tag = FrmlookUpAccountCode.drvCoding["GAccId"].ToString();
                txtCreditAccCode.Text = FrmlookUpAccountCode.drvCoding["AccCode"].ToString();
                txtCreditAccName.Text = FrmlookUpAccountCode.drvCoding["AccName"].ToString();
            }
        }

        /// <summary>
        /// The detail picker needs an account chosen first, and it is opened for that account's
        /// Guid.
        /// </summary>
        private void btnCredit_Click(object sender, EventArgs e)
        {
            if (txtCreditAccCode.Text == "")
                return;

            FormLookupSubDetailGroup FormsubDetailGroup = new FormLookupSubDetailGroup(new Guid(txtCreditAccCode.Tag.ToString()), 4);

            if (FormsubDetailGroup.ShowDialog() == DialogResult.OK)
            {
                txtCreditTafzil.Tag = FormsubDetailGroup.SubDetailGroup.GSubDetailID;
                txtCreditTafzil.Text = FormsubDetailGroup.SubDetailGroup.SubDetailCode;
                txtCreditTafzilName.Text = FormsubDetailGroup.SubDetailGroup.SubDetailName;
            }
        }

        private void chkHaml_CheckedChanged(object sender, EventArgs e)
        {
            txtGkalaServiceId.Enabled = btnHaml.Enabled = chkHaml.Checked;
        }

        /// <summary>
        /// Sets enabled states to match the checkboxes at load time, as the CheckedChanged handlers
        /// do later.
        /// </summary>
        private void initForm()
        {
            txtGkalaServiceId.Enabled = btnHaml.Enabled = chkHaml.Checked;
            txtCreditAccCode.Enabled = btnCreditAcc.Enabled = btnCredit.Enabled = txtCreditTafzil.Enabled = chkDaryaft.Checked;
            // The tax fields' enabled state follows the cash-customer box here, while
            // chkTax_CheckedChanged ties them to the tax box.
            txtTax.Enabled = btnTax.Enabled = chkCutomerNaghd.Checked;
            txtCustNo.Enabled = btnSelectCust.Enabled = chkCutomerNaghd.Checked;
            cmbInv.Enabled = chkInv.Checked;
        }

        /// <summary>
        /// Exports every grid row, not only the filtered ones, to WebShopReport.xls through
        /// CreateXLSFile.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            CreateXLSFile("WebShopReport.xls", grdOrders, Janus.Windows.GridEX.ExportMode.AllRows);
        }

        /// <summary>
        /// Saves the current settings without starting the timers.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            WriteSetting();
        }

        #endregion

        #region Designer

        private System.Windows.Forms.BindingSource bsCustomerGroup;
        private System.Windows.Forms.BindingSource InvBS;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnBranch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDetailGroup;
        private System.Windows.Forms.Button btnHaml;
        private System.Windows.Forms.Label lblBranchName;
        private System.Windows.Forms.Button btnDiscount;
        private System.Windows.Forms.TextBox txtBranchCode;
        private System.Windows.Forms.TextBox txtDetailGroup;
        private System.Windows.Forms.TextBox txtGkalaServiceId;
        private System.Windows.Forms.Button btnTax;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label lblTax;
        private System.Windows.Forms.TextBox txtTax;
        private System.Windows.Forms.CheckBox ChkTooman;
        private System.Windows.Forms.TextBox txtFromDate;
        private System.Windows.Forms.TextBox txtToDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.TextBox txtMinute;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbCustomerGroup;
        private System.Windows.Forms.LinkLabel errorLog;
        private System.Windows.Forms.Button btnSelectCust;
        private System.Windows.Forms.Label txtCustName;
        private System.Windows.Forms.TextBox txtCustNo;
        private System.Windows.Forms.CheckBox chkTaxes;
        private System.Windows.Forms.ComboBox cmbInv;
        private System.Windows.Forms.CheckBox chkDaryaft;
        private System.Windows.Forms.CheckBox chkInv;
        private System.Windows.Forms.CheckBox chkCutomerNaghd;
        private System.Windows.Forms.CheckBox chkTax;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtCreditTafzil;
        private System.Windows.Forms.Button btnCreditAcc;
        private System.Windows.Forms.Label txtCreditAccName;
        private System.Windows.Forms.TextBox txtCreditAccCode;
        private System.Windows.Forms.Button btnCredit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCreditTafzilName;
        private System.Windows.Forms.CheckBox chkHaml;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox chkAutoDate;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Container that owns the binding sources and both timers; Dispose releases them with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. grdOrders is read-only and bound to bsOrders of TorrevanSaleRequestModel
        /// rows. timer1 starts at 300,000 ms until the constructor replaces that, and timer2 ticks
        /// every 1,000 ms. txtMinute defaults to 5 and ChkTooman starts checked. The credit account
        /// and detail boxes start with the Tag "0".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout grdOrders_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WooFormServiceOrderSync));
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
            this.buttonStop.Image = WebShopSync.Properties.Resources.delete;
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
            this.buttonStart.Image = WebShopSync.Properties.Resources.apply_f2;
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
            this.txtBranchCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtBranchCode.Location = new System.Drawing.Point(839, 22);
            this.txtBranchCode.Name = "txtBranchCode";
            this.txtBranchCode.ReadOnly = true;
            this.txtBranchCode.Size = new System.Drawing.Size(41, 23);
            this.txtBranchCode.TabIndex = 10;
            // 
            // txtDetailGroup
            // 
            this.txtDetailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetailGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtDetailGroup.Location = new System.Drawing.Point(141, 22);
            this.txtDetailGroup.Name = "txtDetailGroup";
            this.txtDetailGroup.ReadOnly = true;
            this.txtDetailGroup.Size = new System.Drawing.Size(251, 23);
            this.txtDetailGroup.TabIndex = 10;
            // 
            // txtGkalaServiceId
            // 
            this.txtGkalaServiceId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGkalaServiceId.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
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
            this.txtDiscount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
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
            this.txtTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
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
            this.txtFromDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtFromDate.Location = new System.Drawing.Point(321, 113);
            this.txtFromDate.Name = "txtFromDate";
            this.txtFromDate.Size = new System.Drawing.Size(105, 23);
            this.txtFromDate.TabIndex = 15;
            // 
            // txtToDate
            // 
            this.txtToDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtToDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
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
            this.buttonExit.Image = WebShopSync.Properties.Resources.Redo;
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
            this.txtMinute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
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
            this.txtCustNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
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
            this.txtCreditTafzil.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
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
            this.txtCreditAccCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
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
            this.txtCreditTafzilName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(250)))));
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
            this.btnExcel.Image = WebShopSync.Properties.Resources.LExcel;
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
            this.button1.Image = WebShopSync.Properties.Resources.lsave;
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
            // WooFormServiceOrderSync
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1006, 600);
            this.Controls.Add(this.grdOrders);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WooFormServiceOrderSync";
            this.ShowInTaskbar = true;
            this.Text = "بروزرسانی اتوماتیک سفارشات";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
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

        #endregion
    }
}
