/*
 * Runs a timed import that pulls pending records from the web shop's database through
 * PhpMyAdminDAL and registers them in the local inventory, sales and accounting data, adding one
 * grid row per outcome through OrdersBS. Start checks the chosen settings, locks editing and runs
 * SyncData at once; timer1 then repeats it every configured interval, and timer2 drives a
 * one-second countdown in lblTime. SyncData runs five stages in a fixed order: stock receipts,
 * warehouse transfers, prefactors, money receipts and factors. Each stage reads site rows, maps
 * goods by technical number, stores them locally (most stages first delete an earlier local copy),
 * then updates the site row's status. The shared IsWorking flag, checked before each record, lets
 * Stop end a pass early, because every stage yields to the message loop with Application.DoEvents.
 * Settings live in SyncGeneral.mas, one encrypted value per line, written by Save and read back by
 * Reading and at load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using Inventory.Entity;
using DPA.CommonLibrary;
using System.Text;
using BuyAndSale;
using System.Drawing;
using ArgessAccWin;
using Janus.Windows.GridEX;
using BuyAndSale.Data;
using Inventory.Data;
using System.Data.SqlClient;
using BuyAndSale.Entity;
using ArgessAccModel;

namespace WebShopSync
{
    public partial class FormSyncGeneral : frmBase
    {
        #region Constructor & Load
        /// <summary>
        /// Set by Start and cleared by Stop or by a version mismatch. All five stages check it
        /// before each site record, and SyncData re-arms the timers only while it is still set.
        /// </summary>
        private bool IsWorking = false;
        /// <summary>
        /// Countdown seconds and minutes shown in lblTime. Timer2_Tick steps them, and Load, Stop
        /// and TxtMinute_TextChanged reset them from time.
        /// </summary>
        private int _secend = 0;
        private int _minute = 0;
        /// <summary>
        /// Sync interval in minutes, parsed from txtMinute. A failed parse leaves 0, because
        /// int.TryParse writes 0 on failure.
        /// </summary>
        private int time = 5;
        /// <summary>
        /// Every warehouse, not filtered by user, kept so ConvertTransferLog can turn transfer
        /// warehouse ids into names. InvBS holds only the current user's list for cmbInv.
        /// </summary>
        private List<InvModel> LstInv;

        public FormSyncGeneral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the error count kept by CGlobalValue. Above zero, errorLog becomes a red,
        /// clickable warning; otherwise it becomes a green, disabled note, so the log link only
        /// works when there is something to read. Called at load, early in each SyncData, and from
        /// the stage catch blocks.
        /// </summary>
        private void ShowErrorCount()
        {
            int logCount = CGlobalValue.ErrorCount();

            if (logCount > 0)
            {
                errorLog.Text = string.Format("تعداد {0} خطا وجود دارد لطفا فایل لاگ را بررسی نمایید", logCount);
                errorLog.LinkColor = Color.Red;
                errorLog.Enabled = true;
            }
            else
            {
                errorLog.Text = "خطایی وجود ندارد";
                errorLog.LinkColor = Color.Green;
                errorLog.Enabled = false;
            }

            // Repaints the link at once, since this often runs in the middle of a long pass on the
            // UI thread.
            Application.DoEvents();
        }
        /// <summary>
        /// Computes the first interval and countdown from the minute text, loads the lookup lists,
        /// then restores the saved settings.
        /// </summary>
        private void FormSyncGeneral_Load(object sender, EventArgs e)
        {
            int.TryParse(txtMinute.Text, out time);
            // Interval in milliseconds is minutes times 60000 plus one second, so the default 5
            // gives 301000 and replaces the designer's 300000. A time of 0 gives 1000, which means
            // a sync every second.
            timer1.Interval = time * 60000 + 1000;
            // With time 5 the countdown starts at 4 minutes and 60 seconds, which the first tick
            // shows as 04:59. With time 0 both start at 0.
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');

            errorLog.LinkClicked += lnkGeneric_LinkClicked;
            ShowErrorCount();
            // The lists are bound before btnReading_Click runs, so setting cmbInv.SelectedValue
            // from the saved file has warehouse items to match against.
            CustomerGroupBS.DataSource = CustomerGroupDAL.SelectAll();
            InvBS.DataSource = InvDAL.SelectAll(BuyAndSale.CGolobalValue.GuCode);
            LstInv = InvDAL.SelectAll();

            // Restoring the saved minute sets txtMinute.Text, which raises TxtMinute_TextChanged
            // and recomputes the interval and countdown once more.
            btnReading_Click(null, null);
        }
        /// <summary>
        /// Opens the current log file with the shell's default program. The link is disabled while
        /// the error count is zero.
        /// </summary>
        void lnkGeneric_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(CGlobalValue.currentLogFilePath());
        }

        #endregion Constructor & Load

        #region Events

        /// <summary>
        /// Refuses to start while the local and shop versions differ. It then requires a cash
        /// customer sub-detail, a row discount element, a service item and a minute value, plus a
        /// tax element when tax calculation is on.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                FMessageBox.Show(string.Format("ورژن باتیز [{0}] با ورژن برنامه [{1}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید", WebShopDAL.GetVersionTorrevan(), WebShopDAL.GetVersion()));
                return;
            }
            CGlobalValue.Log("کلیک بر روی دکمه شروع  -  فرم بروزرسانی اتوماتیک");

            // Each missing setting stops the start with a message and leaves the timers off.
            if (txtTafzilCode.Text == "")
            {
                MessageBox.Show("مشتری نقدی را وارد نمایید");
                return;
            }

            if (txtDiscount.Text == "")
            {
                MessageBox.Show("تخفیف سطری را انتخاب نمایید.");
                return;
            }
            if (ChkTax.Checked && txtTax.Text == "")
            {
                MessageBox.Show("مالیات و عوارض را انتخاب نمایید.");
                return;
            }
            if (txtServiceCode.Text == "")
            {
                MessageBox.Show("خدمات (حمل) را انتخاب نمایید.");
                return;
            }
            if (txtMinute.Text == "")
            {
                MessageBox.Show("زمان را مشخص کنید");
                return;
            }
            // Recomputes the interval from the current text, the same way TxtMinute_TextChanged
            // does.
            int.TryParse(txtMinute.Text, out time);
            timer1.Interval = time * 60000 + 1000;

            lblStatus.Text = "لطفا منتظر بمانید...";

            // Settings must not change during a pass, because every stage reads the tags and the
            // combo value afresh. So the non-label controls of the settings group are disabled
            // here.
            foreach (Control item in groupBox1.Controls)
            {
                if (item is Label) continue;

                if (item.Name.ToLower() == "buttonstop" || item.Name.ToLower() == "txtminute")
                    item.Enabled = true;
                else
                    item.Enabled = false;
            }
            // Also disables groupBox1 as a whole and every toolbar action except Stop.
            EnableItem(true);
            IsWorking = true;

            Application.DoEvents();

            // Runs the first pass straight away instead of waiting a full interval. SyncData may
            // call buttonStop_Click on a version mismatch, so the timers are armed only if
            // IsWorking is still set afterwards.
            Timer1_Tick(null, null);

            if (IsWorking)
            {
                timer1.Enabled = true;
                timer2.Enabled = true;
            }

        }
        /// <summary>
        /// true means running: Start, Save, Reading, Exit and the settings group are switched off
        /// and Stop is switched on. false reverses each of these.
        /// </summary>
        private void EnableItem(bool flg)
        {
            btnStart.Enabled = !flg;
            btnSave.Enabled = !flg;
            btnReading.Enabled = !flg;
            btnExit.Enabled = !flg;
            groupBox1.Enabled = !flg;
            btnStop.Enabled = flg;
        }
        private void buttonStop_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه توقف  -  فرم بروزرسانی اتوماتیک");

            // A pass in progress sees this at its next record check, because it yields to this
            // click through Application.DoEvents and then returns early.
            IsWorking = false;

            timer2.Enabled = false;
            timer1.Enabled = false;

            lblStatus.Text = "لطفا بر روی دکمه شروع کلیک نمایید ";

            EnableItem(false);
            // Resets the countdown to the full interval, so the next Start counts down from the
            // top.
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');

            // Re-enables, one by one, the non-label settings controls that Start disabled;
            // re-enabling groupBox1 alone would leave them off.
            foreach (Control item in groupBox1.Controls)
            {
                if (item is Label) continue;

                if (item.Name.ToLower() == "buttonstop")
                {
                    item.Enabled = false;
                    continue;
                }

                item.Enabled = true;
            }
        }
        private void buttonExit_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه خروج  -  فرم بروزرسانی اتوماتیک");
            Close();
        }
        private void btnBranch_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مرکز فروش  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking) return;
            FormBranchesMain dlg = new FormBranchesMain(true, false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
            }
        }
        /// <summary>
        /// Ignored during a run. The picker returns a row: its numeric id goes into the text, its
        /// GSaleElementsID goes into Tag as a Guid, and its name goes into the label. ReadPreFactor
        /// later parses the Tag as the discount element id.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب تخفیف سطری  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking) return;
            FormSaleElementSelect dlg = new FormSaleElementSelect(Guid.Empty, 0, 0, "", (byte)ElementKind.discount, new List<PreFactorDetailElementModel>(), (int)ElementReturn.OneElement);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtDiscount.Text = dlg.drv["SaleElementsID"].ToString();
                txtDiscount.Tag = new Guid(dlg.drv["GSaleElementsID"].ToString());
                lblDiscount.Text = dlg.drv["ElementName"].ToString();
            }
        }
        /// <summary>
        /// Same as the discount picker, but for tax elements. ReadPreFactor puts this Tag on each
        /// line's tax element.
        /// </summary>
        private void btnTax_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مالیات و عوارض  -  فرم بروزرسانی اتوماتیک");
            if (IsWorking) return;
            FormSaleElementSelect dlg = new FormSaleElementSelect(Guid.Empty, 0, 0, "", (byte)ElementKind.tax, new List<PreFactorDetailElementModel>(), (int)ElementReturn.OneElement);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtTax.Text = dlg.drv["SaleElementsID"].ToString();
                txtTax.Tag = new Guid(dlg.drv["GSaleElementsID"].ToString());
                lblTax.Text = dlg.drv["ElementName"].ToString();
            }
        }
        private void btnDetailGroup_Click(object sender, EventArgs e)
        {

        }
        private void btnHaml_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Stops the countdown while a pass runs. SyncData turns both timers back on at its end if
        /// the run is still active.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            lblTime.Text = "شروع عملیات";
            // Lets the status label repaint before the long, blocking pass starts.
            Application.DoEvents();
            SyncData();
        }
        /// <summary>
        /// Counts down once a second. With time 5, seconds reaching 0 borrow a minute, so 04:00
        /// becomes 03:59. After 00:00 the next tick reloads the full interval and shows 04:59
        /// again.
        /// </summary>
        private void Timer2_Tick(object sender, EventArgs e)
        {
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
        /// Also wired to txtTaxPercent's TextChanged, so editing the tax percent also logs and
        /// recomputes the interval from txtMinute. Any change resets the countdown to the full new
        /// interval.
        /// </summary>
        private void TxtMinute_TextChanged(object sender, EventArgs e)
        {
            CGlobalValue.Log(string.Format("تغییر فیلد زمان به مقدار : {0} فرم بروزرسانی اتوماتیک", txtMinute.Text));
            int.TryParse(txtMinute.Text, out time);
            timer1.Interval = time * 60000 + 1000;
            _secend = time - 1 < 0 ? time : 60;
            _minute = time - 1 < 0 ? 0 : time - 1;
            lblTime.Text = _minute.ToString().PadLeft(2, '0') + ":" + _secend.ToString().PadLeft(2, '0');
        }
        /// <summary>
        /// A sub-detail can only be picked after the receipt account, because the lookup is scoped
        /// to that account's GUID, held as text in txtDaryaftAccCode.Tag.
        /// </summary>
        private void btnSelectCust_Click(object sender, EventArgs e)
        {
            if (txtDaryaftAccCode.Text == string.Empty)
                return;

            Guid gAccId = new Guid(txtDaryaftAccCode.Tag.ToString());

            FormLookupSubDetailGroup dlg = new FormLookupSubDetailGroup(gAccId, 4);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Tag holds the sub-detail GUID. GetSubDetailByPreFactor falls back to it when a
                // money receipt's prefactor is not stored locally.
                txtTafzilCode.Tag = dlg.SubDetailGroup.GSubDetailID;
                txtTafzilCode.Text = dlg.SubDetailGroup.SubDetailCode;
                txtTafzilName.Text = dlg.SubDetailGroup.SubDetailName;
            }
        }
        /// <summary>
        /// Writes every setting to SyncGeneral.mas beside the executable, replacing the file. Each
        /// value is encrypted on its own line, in the fixed order btnReading_Click reads by index:
        /// 0-2 discount, 3-5 tax, 6 warehouse, 7-9 receipt account, 10-12 default sub-detail, 13
        /// tax percent, 14 minutes, 15-17 the three check boxes, 18-20 service item.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string gDiscount = txtDiscount.Tag.ToString();
                string discount = txtDiscount.Text;
                string discountName = lblDiscount.Text;

                string gTax = Convert.ToString(txtTax.Tag);
                string tax = txtTax.Text;
                string taxName = lblTax.Text;

                // SelectedValue is the warehouse's GInvID, through the combo's ValueMember.
                string gInv = cmbInv.SelectedValue.ToString();

                string gDaryaftAcc = txtDaryaftAccCode.Tag.ToString();
                string daryaftAcc = txtDaryaftAccCode.Text;
                string daryaftAccName = txtDaryaftAccName.Text;

                string gDaryaftTafzil = txtTafzilCode.Tag.ToString();
                string daryaftTafzil = txtTafzilCode.Text;
                string daryaftTafzilName = txtTafzilName.Text;

                String taxPercent = txtTaxPercent.Text;
                string minute = txtMinute.Text;
                bool chkTax = ChkTax.Checked;
                bool chkTooman = ChkTooman.Checked;
                bool chkPishDaryaft = ChkPishDaryaft.Checked;

                string serviceCode = Convert.ToString(txtServiceCode.Tag);
                string serviceCodeNo = txtServiceCode.Text;
                string serviceName = txtServiceName.Text;

                using (StreamWriter txtWriter2 = new StreamWriter(File.Open(Application.StartupPath + "//SyncGeneral.mas", FileMode.Create), System.Text.Encoding.Unicode))
                {
                    // The tax and service tags may be unset and are saved empty. The other tags
                    // must be set before saving, because ToString on a missing tag throws. The
                    // empty catch then drops the save without any message.
                    txtWriter2.WriteLine(CGlobalValue.Encript(gDiscount));
                    txtWriter2.WriteLine(CGlobalValue.Encript(discount));
                    txtWriter2.WriteLine(CGlobalValue.Encript(discountName));

                    txtWriter2.WriteLine(CGlobalValue.Encript(gTax));
                    txtWriter2.WriteLine(CGlobalValue.Encript(tax));
                    txtWriter2.WriteLine(CGlobalValue.Encript(taxName));

                    txtWriter2.WriteLine(CGlobalValue.Encript(gInv));

                    txtWriter2.WriteLine(CGlobalValue.Encript(gDaryaftAcc));
                    txtWriter2.WriteLine(CGlobalValue.Encript(daryaftAcc));
                    txtWriter2.WriteLine(CGlobalValue.Encript(daryaftAccName));

                    txtWriter2.WriteLine(CGlobalValue.Encript(gDaryaftTafzil));
                    txtWriter2.WriteLine(CGlobalValue.Encript(daryaftTafzil));
                    txtWriter2.WriteLine(CGlobalValue.Encript(daryaftTafzilName));

                    txtWriter2.WriteLine(CGlobalValue.Encript(taxPercent));
                    txtWriter2.WriteLine(CGlobalValue.Encript(minute));
                    // Flags are stored as bool.ToString text, which bool.Parse accepts on load.
                    txtWriter2.WriteLine(CGlobalValue.Encript(chkTax.ToString()));
                    txtWriter2.WriteLine(CGlobalValue.Encript(chkTooman.ToString()));
                    txtWriter2.WriteLine(CGlobalValue.Encript(chkPishDaryaft.ToString()));

                    txtWriter2.WriteLine(CGlobalValue.Encript(serviceCode));
                    txtWriter2.WriteLine(CGlobalValue.Encript(serviceCodeNo));
                    txtWriter2.WriteLine(CGlobalValue.Encript(serviceName));

                    txtWriter2.Flush();
                    txtWriter2.Close();
                }

                FMessageBox.Show("تنظیمات با موفقیت اعمال شد", "اطلاع", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception)
            {

            }
        }
        private void btnReading_Click(object sender, EventArgs e)
        {
            if (File.Exists(Application.StartupPath + "\\SyncGeneral.mas"))
            {
                string[] lines = File.ReadAllLines(Application.StartupPath + "\\SyncGeneral.mas", System.Text.Encoding.UTF8);
                if (lines.Length >= 17)
                {
                    // Tags come back as strings, not Guids. Every reader calls ToString before
                    // parsing, so both forms work.
                    txtDiscount.Tag = CGlobalValue.Decript(lines[0]);
                    txtDiscount.Text = CGlobalValue.Decript(lines[1]);
                    lblDiscount.Text = CGlobalValue.Decript(lines[2]);

                    txtTax.Tag = CGlobalValue.Decript(lines[3]);
                    txtTax.Text = CGlobalValue.Decript(lines[4]);
                    lblTax.Text = CGlobalValue.Decript(lines[5]);

                    cmbInv.SelectedValue = new Guid(CGlobalValue.Decript(lines[6]));

                    txtDaryaftAccCode.Tag = CGlobalValue.Decript(lines[7]);
                    txtDaryaftAccCode.Text = CGlobalValue.Decript(lines[8]);
                    txtDaryaftAccName.Text = CGlobalValue.Decript(lines[9]);

                    txtTafzilCode.Tag = CGlobalValue.Decript(lines[10]);
                    txtTafzilCode.Text = CGlobalValue.Decript(lines[11]);
                    txtTafzilName.Text = CGlobalValue.Decript(lines[12]);

                    txtTaxPercent.Text = CGlobalValue.Decript(lines[13]);
                    txtMinute.Text = CGlobalValue.Decript(lines[14]);
                    ChkTax.Checked = bool.Parse(CGlobalValue.Decript(lines[15]));
                    ChkTooman.Checked = bool.Parse(CGlobalValue.Decript(lines[16]));
                }
                if (lines.Length > 17)
                    ChkPishDaryaft.Checked = bool.Parse(CGlobalValue.Decript(lines[17]));

                if (lines.Length > 20)
                {
                    txtServiceCode.Tag = CGlobalValue.Decript(lines[18]);
                    txtServiceCode.Text = CGlobalValue.Decript(lines[19]);
                    txtServiceName.Text = CGlobalValue.Decript(lines[20]);
                }
            }
        }
        /// <summary>
        /// Stores the chosen account's GAccId in Tag as text. btnSelectCust and ReadDaryaft both
        /// parse it back into a Guid.
        /// </summary>
        private void btnDaryaftAcc_Click(object sender, EventArgs e)
        {
            FormLookUpAccountCode dlg = new FormLookUpAccountCode(SoftwareType.Singularity, FormsType.AccCodingTreeCenter, false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtDaryaftAccCode.Tag = dlg.drvCoding["GAccId"].ToString();
                txtDaryaftAccCode.Text = dlg.drvCoding["AccCode"].ToString();
                txtDaryaftAccName.Text = dlg.drvCoding["AccName"].ToString();
            }
        }

        private void txtFromDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commponet.MRM.CFormTools.ChekDate(ref sender, ref e);
        }
        /// <summary>
        /// Hands each key press to the shared integer check, passing sender and args by reference
        /// so the check can change the event.
        /// </summary>
        private void txtMinute_KeyPress(object sender, KeyPressEventArgs e)
        {
            Commponet.MRM.CFormTools.ChekInteger(ref sender, ref e);
        }
        /// <summary>
        /// Exports the results grid with ExportMode.AllRows to the named workbook.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            CreateXLSFile(@"ReadDataResult.xls", GrdOrders, ExportMode.AllRows);
        }
        /// <summary>
        /// The chosen service's GServiceID goes into Tag. ReadPreFactor uses it as the goods id of
        /// the shipping line it adds when a prefactor carries a shipping cost.
        /// </summary>
        private void btnService_Click(object sender, EventArgs e)
        {
            FormServiceInfoMain dlg = new FormServiceInfoMain(FormMode.ForAccessServiceKala, "");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtServiceCode.Tag = dlg.CurrentServiceInfo.GServiceID;
                txtServiceCode.Text = dlg.CurrentServiceInfo.ServiceCode;
                txtServiceName.Text = dlg.CurrentServiceInfo.ServiceName;
            }
        }

        #endregion Events

        #region Methods
        /// <summary>
        /// Runs one full pass. A version mismatch stops the whole run through buttonStop_Click, not
        /// just this pass.
        /// </summary>
        private void SyncData()
        {
            if (WebShopDAL.GetVersion() != WebShopDAL.GetVersionTorrevan())
            {
                FMessageBox.Show(string.Format("نگارش برنامه حسابداری [{0}] با نگارش این [{1}] ناسازگار است لطفا ورژن جدید برنامه را دریافت کنید", WebShopDAL.GetVersionTorrevan(), WebShopDAL.GetVersion()));
                timer1.Enabled = false;
                timer2.Enabled = false;
                IsWorking = false;
                buttonStop_Click(null, null);
                return;
            }
            ShowErrorCount();

            // timer1 is off during the pass because each stage pumps messages with
            // Application.DoEvents. A tick delivered then would start a second SyncData inside
            // this one.
            timer1.Enabled = false;

            lblStatus.Text = "خواندن اطلاعات پایه";
            Application.DoEvents();

            // Order matters: prefactors are stored before money receipts and factors, so
            // GetSubDetailByPreFactor and RegFactor can find a prefactor imported in the same
            // pass.
            ReadRecieve();
            this.Refresh();

            ReadTransfer();
            this.Refresh();

            ReadPreFactor();
            this.Refresh();
            ReadDaryaft();
            this.Refresh();

            ReadAndSaveFactor();
            this.Refresh();

            // If Stop was clicked during the pass, the timers stay off.
            if (IsWorking)
            {
                timer1.Enabled = true;
                timer2.Enabled = true;
            }
        }

        #region Prefactor
        /// <summary>
        /// Imports each pending site prefactor. It spreads the order discount over the lines, maps
        /// each line's goods, converts prices, computes tax, builds discount and tax element rows
        /// and adds a shipping line. It then renumbers the header locally and stores it through
        /// RegPreFactor. Each record has its own try, so one failure is logged and the loop goes
        /// on.
        /// </summary>
        private void ReadPreFactor()
        {
            // Parsed once per pass, before any site record is read.
            Guid gElementIDDiscount = new Guid(txtDiscount.Tag.ToString());
            // Start allows no tax element while tax calculation is off; it is then Guid.Empty.
            Guid gElementIDOtherCost = txtTax.Text == "" ? Guid.Empty : new Guid(txtTax.Tag.ToString());
            Guid gInvID = new Guid(cmbInv.SelectedValue.ToString());

            // When site prices are in tooman, every amount is multiplied by 10 to get rial.
            decimal toman = 1;
            if (ChkTooman.Checked)
                toman = 10;

            try
            {
                lblStatus.Text = "خواندن اطلاعات سفارشات";
                Application.DoEvents();

                var lstPreFactor = PhpMyAdminDAL.SelectPreFactor();
                foreach (var PreFactor in lstPreFactor)
                {
                    try
                    {
                        if (!IsWorking)
                            return;

                        // Status 255 rows are only listed in the grid, not imported.
                        if (PreFactor.PreFactorStatusCode == 255)
                        {
                            OrdersBS.Add(ConvertPreFactorLog(PreFactor));
                            continue;
                        }

                        lblStatus.Text = "در حال بارگیری جزئیات فاکتور شماره : " + PreFactor.PreFactorNo;
                        Application.DoEvents();
                        var lstPreFactorDetails = PhpMyAdminDAL.SelectPreFactorDetailByGPreFactorMasterID(PreFactor.GPreFactorMasterID);

                        // An empty cart is logged and stays pending on the site, because its
                        // status is never updated.
                        if (lstPreFactorDetails.Count == 0)
                        {
                            PreFactor.Descriptions = "سبد خرید خالی است";
                            OrdersBS.Add(ConvertPreFactorLog(PreFactor));
                            continue;
                        }

                        bool erorKala = false;
                        string kalaName = "";

                        //Discount
                        decimal Sumprice = 0;
                        // Sumprice is the total of the line prices, used as the base for splitting
                        // the order discount.
                        foreach (var iDetail in lstPreFactorDetails)
                            Sumprice += iDetail.QFPrice;

                        decimal sumLineDiscount = 0;
                        decimal lineDiscount = 0;
                        decimal Discount = PreFactor.Discount;

                        // Each line gets its share, rounded to a whole amount with Math.Round's
                        // default round-half-to-even rule. Example: three lines of 1 and a
                        // discount of 10 give 3.33 each, rounded to 3, 3 and 3, summing to 9. A
                        // zero total divides by 1 instead, so every share is 0.
                        for (int i = 0; i < lstPreFactorDetails.Count; i++)
                        {
                            lineDiscount = Math.Round(lstPreFactorDetails[i].QFPrice * Discount / (Sumprice == 0 ? 1 : Sumprice));
                            sumLineDiscount += lineDiscount;
                            lstPreFactorDetails[i].Discount = lineDiscount;
                        }
                        // The rounding remainder (10 - 9 = 1 above) goes to the first line with a
                        // nonzero price, giving 4, 3 and 3, so the shares add up to the order
                        // discount. If every price is 0, no line takes it.
                        foreach (var iDetail in lstPreFactorDetails)
                        {
                            if (iDetail.QFPrice == 0) continue;

                            iDetail.Discount += Discount - sumLineDiscount;
                            break;
                        }

                        int rowId = 1;
                        PreFactor.LstPreFactorDetail = new List<PreFactorDetailModel>();
                        try
                        {
                            foreach (var i in lstPreFactorDetails)
                            {
                                lblStatus.Text = "در حال بررسی اطلاعات کالای سایت";
                                Application.DoEvents();

                                // One unknown technical number fails the whole prefactor. Nothing
                                // is stored, so lines already processed are dropped with it.
                                var kala = GetKala(i.FaniNo);
                                if (kala == null)
                                {
                                    kalaName = (i.KalaName + " شماره فنی : [" + i.FaniNo + "]");
                                    erorKala = true;
                                    break;
                                }
                                // Row ids run from 1 in line order, and the shipping line takes
                                // the next one.
                                i.RowId = rowId++;
                                i.GKalaID = kala.GKalaID;
                                i.GInvId = gInvID;
                                i.UnitPrice *= toman;
                                i.Discount *= toman;
                                i.OtherCost *= toman;

                                if (ChkTax.Checked)
                                {
                                    // Prefixing "0" makes an empty percent parse as 0, and "9" as
                                    // 09, which is 9; non-numeric text throws and is reported
                                    // below as unknown goods. The cast to long drops any fraction:
                                    // 2 units at 150000 less a 10000 discount at 9% gives 290000 x
                                    // 9 / 100 = 26100.
                                    decimal taxPercent = decimal.Parse("0" + txtTaxPercent.Text);
                                    i.OtherCost = (long)(((i.UnitPrice * i.Quantity) - i.Discount) * taxPercent / 100);
                                }

                                i.ListPreFactorElementModel4 = new List<PreFactorDetailElementModel>();
                                // A discount element is added only for a positive discount on a
                                // positive line total. Its percent is the discount over that
                                // total, so 10000 of 300000 gives 3.33%.
                                if (i.Discount > 0 && i.UnitPrice * i.Quantity > 0)
                                {
                                    PreFactorDetailElementModel pfDetailElementModel = new PreFactorDetailElementModel();
                                    pfDetailElementModel.CalcKindCode = (int)ElementKind.discount;
                                    pfDetailElementModel.ElementPercent = 100 * i.Discount / (i.UnitPrice * i.Quantity);
                                    pfDetailElementModel.ElementPrice = i.Discount;
                                    pfDetailElementModel.GElementID = gElementIDDiscount;
                                    i.ListPreFactorElementModel4.Add(pfDetailElementModel);
                                }

                                i.ListPreFactorElementModel3 = new List<PreFactorDetailElementModel>();
                                // The tax percent is taken on the line total after discount, so
                                // 26100 of 290000 gives 9%. The element carries the tax element
                                // id, which is Guid.Empty when no tax element was chosen.
                                if (i.OtherCost > 0 && (i.UnitPrice * i.Quantity - i.Discount) > 0)
                                {
                                    PreFactorDetailElementModel pfDetailElementModel = new PreFactorDetailElementModel();
                                    pfDetailElementModel.CalcKindCode = (int)ElementKind.tax;
                                    pfDetailElementModel.ElementPercent = 100 * i.OtherCost / (i.UnitPrice * i.Quantity - i.Discount);
                                    pfDetailElementModel.ElementPrice = i.OtherCost;
                                    pfDetailElementModel.GElementID = gElementIDOtherCost;
                                    i.ListPreFactorElementModel3.Add(pfDetailElementModel);
                                }

                                i.Descript = "";
                                i.EstelamAnswerDate = "";
                                i.EstelamDate = "";
                                i.EstelamNo = "";
                                i.FaniExpireDate = "";
                                i.MainTahvilDate = "";
                                i.MaliExpireDate = "";
                                i.ManagerDesc = "";
                                i.SefareshNo = "";
                                i.RadyabiNo = "";
                                PreFactor.LstPreFactorDetail.Add(i);
                            }

                            // A positive order-level other cost becomes an extra one-unit line
                            // priced at that cost times the tooman factor. It is booked against
                            // the chosen service item, with no discount, tax or elements.
                            if (PreFactor.OtherCost > 0)
                            {

                                lblStatus.Text = "در حال بررسی اطلاعات حمل (خدمات)";
                                Application.DoEvents();
                                var i = new PreFactorDetailModel();
                                i.RowId = rowId++;
                                // A missing service tag throws here, and the catch below then
                                // reports the prefactor as having unknown goods.
                                i.GKalaID = new Guid(txtServiceCode.Tag.ToString());
                                i.GInvId = gInvID;
                                i.UnitPrice = (PreFactor.OtherCost) * toman;
                                i.Quantity = 1;
                                i.Discount = 0;
                                i.OtherCost = 0;
                                i.GroupId = 0;
                                i.Descript = "";
                                i.EstelamAnswerDate = "";
                                i.EstelamDate = "";
                                i.EstelamNo = "";
                                i.FaniExpireDate = "";
                                i.MainTahvilDate = "";
                                i.MaliExpireDate = "";
                                i.ManagerDesc = "";
                                i.SefareshNo = "";
                                i.RadyabiNo = "";
                                i.ListPreFactorElementModel4 = new List<PreFactorDetailElementModel>();
                                i.ListPreFactorElementModel3 = new List<PreFactorDetailElementModel>();
                                PreFactor.LstPreFactorDetail.Add(i);
                            }
                        }
                        catch (Exception)
                        {
                            erorKala = true;
                        }

                        if (erorKala)
                        {
                            PreFactor.Descriptions = "محصولات این سبد در سایت شناسایی نشد " + kalaName;
                            OrdersBS.Add(ConvertPreFactorLog(PreFactor));
                            continue;
                        }

                        lblStatus.Text = "در حال بررسی اطلاعات مشتری فاکتور شماره : " + PreFactor.PreFactorNo;
                        Application.DoEvents();
                        // AtfNo keeps the site's number as a reference, while PreFactorNo takes
                        // the next local number for the accounting year.
                        PreFactor.AtfNo = PreFactor.PreFactorNo;
                        PreFactor.PreFactorNo = BuyAndSale.Data.PreFactorMasterDAL.SelectNextNo(PreFactor.AccYear);
                        PreFactor.GInvID = gInvID;
                        PreFactor.GCreatedBy = CGlobalValue.GuCode;
                        PreFactor.CreatedDate = AHelper.ToShamsi(DateTime.Now);
                        PreFactor.LastUpdatedDate = "";
                        PreFactor.OkDate = "";
                        // GetRequestMan may insert a contact as a side effect. GSubDetailID4 is
                        // Guid.Empty when no local customer matches.
                        PreFactor.RequestMan = GetRequestMan(PreFactor);
                        PreFactor.GSubDetailID4 = GetSubDetail(PreFactor.GCustomerID);
                        PreFactor.PreFactorDescript1 = "";
                        PreFactor.PreFactorDescript2 = "";
                        PreFactor.PreFactorDescript3 = "";
                        PreFactor.PreFactorDescript4 = "";
                        PreFactor.PreFactorDescript5 = "";
                        PreFactor.MaliExpireDate = "";
                        PreFactor.FaniExpireDate = "";
                        PreFactor.MainTahvilDate = "";
                        PreFactor.MohlatTahvilDate = "";
                        // Creation time as hh:mm:ss, each part padded to two digits, for example
                        // 09:05:07.
                        PreFactor.CreatedTime = DateTime.Now.TimeOfDay.Hours.ToString().PadLeft(2, '0') + ":" + DateTime.Now.TimeOfDay.Minutes.ToString().PadLeft(2, '0') + ":" + DateTime.Now.TimeOfDay.Seconds.ToString().PadLeft(2, '0');
                        PreFactor.Mabna = 1;
                        PreFactor.EstelamDate = "";
                        PreFactor.EstelamNo = "";

                        // A failed store is logged inside RegPreFactor, and the site row stays
                        // pending so the next pass tries it again.
                        if (!RegPreFactor(PreFactor))
                        {
                            continue;
                        }
                        // The site row is marked only after the local insert has succeeded.
                        PhpMyAdminDAL.UpdatePreFactorStatus(PreFactor.GPreFactorMasterID);

                        PreFactor.Descriptions = "با شماره " + PreFactor.PreFactorNo + " ذخیره شد.";
                        OrdersBS.Add(ConvertPreFactorLog(PreFactor));
                    }
                    catch (Exception ex)
                    {
                        // Log timestamp: the date from AHelper.ToShamsi plus the time. The hour is
                        // not padded, so nine o'clock shows as 9.
                        string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                        CGlobalValue.Logtxt("Read PreFactor Error : " + ex.Message + ", " + TimeLong);
                        ShowErrorCount();
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers the site query itself; a failure there skips every
                // prefactor in this pass.
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("Read PreFactor Error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Always returns the customer name. When no contact is stored under the order's mobile
        /// number, it first inserts one built from the order's customer fields.
        /// </summary>
        private string GetRequestMan(PreFactorMasterModel PF)
        {
            var contacts = BuyAndSale.Data.ContactsDAL.SelectByMobile(PF.Mobile);
            if (contacts == null)
                BuyAndSale.Data.ContactsDAL.Insert(PF.GCustomerID, PF.CustomerNo, PF.CustomerName, PF.Address, "", PF.Mobile, "", "", "", Guid.Empty, Guid.Empty, "", Guid.Empty, Guid.Empty, 1);
            return PF.CustomerName;
        }
        /// <summary>
        /// Looks the customer up in the accounting customer table and returns its sub-detail id, or
        /// Guid.Empty when the customer is not there.
        /// </summary>
        private Guid GetSubDetail(Guid GCustomerID)
        {
            var Cust = ArgessAccData.TblCustomerDAL.Select(GCustomerID);
            if (Cust == null) return Guid.Empty;
            return Cust.GSubDetailID;
        }
        /// <summary>
        /// Stores a prefactor under its site id. Any sale factor already built from it is deleted
        /// first and its id kept. After a successful insert, that one prefactor's factors are read
        /// from the site and registered again. A failed delete is logged to the grid but the insert
        /// still runs; a failed insert is logged and returns false.
        /// </summary>
        private bool RegPreFactor(PreFactorMasterModel PreFactorMaster)
        {
            Guid gSaleFactorMasterID = Guid.Empty;
            try
            {
                var sf = BuyAndSale.Data.SaleFactorMasterDAL.SelectByGMabnaOperId(PreFactorMaster.GPreFactorMasterID);
                if (sf != null)
                {
                    gSaleFactorMasterID = sf.GSaleFactorMasterID;
                    new BuyAndSale.Business.SaleFactorMasterBLL().Delete(sf, PreFactorMaster.GCreatedBy);
                }
            }
            catch (Exception ex)
            {
                CGlobalValue.Logtxt("Delete SaleFactor Error : " + ex.Message);
                PreFactorMaster.Descriptions = ex.Message;
                OrdersBS.Add(ConvertPreFactorLog(PreFactorMaster));
            }

            try
            {
                BuyAndSale.Business.PreFactorMasterBLL bll = new BuyAndSale.Business.PreFactorMasterBLL();
                bll.InsertWithId(PreFactorMaster);
            }
            catch (Exception ex)
            {
                CGlobalValue.Logtxt("RegPreFactor Error : " + ex.Message);
                PreFactorMaster.Descriptions = ex.Message;
                OrdersBS.Add(ConvertPreFactorLog(PreFactorMaster));
                return false;
            }
            if (gSaleFactorMasterID != Guid.Empty)
                ReadAndSaveFactor(PreFactorMaster.GPreFactorMasterID);
            return true;
        }
        #endregion Prefactor

        #region daryaft
        /// <summary>
        /// Imports money receipts. Each gets a fresh local number, rial amounts, a description
        /// naming the customer and prefactor, and one detail line on the chosen receipt account,
        /// with the sub-detail taken from the receipt's prefactor. There is no per-record try, so
        /// one failing record ends the loop for the rest of this pass.
        /// </summary>
        private void ReadDaryaft()
        {
            Guid GDaryaftAccCode = new Guid(txtDaryaftAccCode.Tag.ToString());

            decimal toman = 1;
            if (ChkTooman.Checked)
                toman = 10;
            try
            {
                lblStatus.Text = "خواندن اطلاعات دریافت";
                Application.DoEvents();

                var lstDaryaft = PhpMyAdminDAL.SelectDaryaft();
                foreach (var Daryaft in lstDaryaft)
                {
                    if (!IsWorking)
                        return;

                    lblStatus.Text = "در حال بارگیری دریافت شماره : " + Daryaft.DaryaftNo;
                    Application.DoEvents();

                    // FishNo is cut to its first 100 characters.
                    if (Daryaft.FishNo.Length > 100)
                        Daryaft.FishNo = Daryaft.FishNo.Substring(0, 100);

                    // The local number comes from SelectMaxNo for the site record's financial
                    // year.
                    Daryaft.DaryaftNo = ArgessAccData.DaryaftDAL.SelectMaxNo("000001", Daryaft.FinancialYear);
                    Daryaft.RegDate = AHelper.ToShamsi(DateTime.Now);

                    Daryaft.FishPrice = Daryaft.FishPrice * toman;
                    Daryaft.CashPrice = Daryaft.CashPrice * toman;
                    Daryaft.TotalPrice = Daryaft.TotalPrice * toman;
                    Daryaft.TotPrice = Daryaft.TotPrice * toman;

                    Daryaft.CreatedBy = CGlobalValue.GuCode;
                    Daryaft.CreatedDate = AHelper.ToShamsi(DateTime.Now);
                    Daryaft.LastUpdatedDate = "";
                    Daryaft.OkDate = "";
                    Daryaft.Description = "دریافت وجه از " + Daryaft.CustName + " بابت پیش فاکتور عطف " + Daryaft.PreFactorNo;
                    Daryaft.lstDaryaftDetail = new List<DaryaftDetailModel>();
                    DaryaftDetailModel daryaftDetail = new DaryaftDetailModel();
                    daryaftDetail.GAccID = GDaryaftAccCode;
                    daryaftDetail.GTafzilID = GetSubDetailByPreFactor(Daryaft.GPreFactorMasterId);
                    daryaftDetail.GDaryaftID = Daryaft.GDaryaftID;
                    daryaftDetail.Description = Daryaft.Description;
                    daryaftDetail.pDescription = Daryaft.Description;
                    // The single detail line carries the cash and FishPrice parts together, after
                    // conversion. For example, 500 cash and 1500 FishPrice in tooman give 5000 +
                    // 15000 = 20000.
                    daryaftDetail.Price = Daryaft.CashPrice + Daryaft.FishPrice;
                    Daryaft.lstDaryaftDetail.Add(daryaftDetail);

                    if (!RegDaryaft(Daryaft))
                    {
                        continue;
                    }
                    PhpMyAdminDAL.UpdateDaryaftStatus(Daryaft.GDaryaftID);

                    // The success note quotes the prefactor number, not the new receipt number.
                    Daryaft.Descriptions = "با شماره " + Daryaft.PreFactorNo + " ذخیره شد.";
                    OrdersBS.Add(ConvertDaryaftLog(Daryaft));
                }

            }
            catch (Exception ex)
            {
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("Read Daryaft Error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Replaces any local receipt with the same GDaryaftID: the old one is deleted with empty
        /// installment lists, then the new one is inserted under the site id. Any exception is
        /// logged to the grid and returns false.
        /// </summary>
        private bool RegDaryaft(DaryaftModel daryaft)
        {
            try
            {
                ArgessAccBusiness.DaryaftBLL DaryaftBLL = new ArgessAccBusiness.DaryaftBLL();

                var entityOld = ArgessAccData.DaryaftDAL.Select(daryaft.GDaryaftID);

                if (entityOld != null)
                    DaryaftBLL.Delete(entityOld, new List<BuyAndSale.Entity.SaleFactorGhestModel>(), new List<DPA.CRMModel.CRMFactorGhestModel>(), BuyAndSale.CGolobalValue.GuCode);

                DaryaftBLL.InsertWithId(daryaft, "");
            }
            catch (Exception ex)
            {
                CGlobalValue.Logtxt("RegDaryaft Error : " + ex.Message);
                daryaft.Descriptions = ex.Message;
                OrdersBS.Add(ConvertDaryaftLog(daryaft));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses the sub-detail stored on the local prefactor. When that prefactor is not stored
        /// locally, it falls back to the default sub-detail picked on the form.
        /// </summary>
        private Guid GetSubDetailByPreFactor(Guid GPreFactorMasterId)
        {
            var preFactor = PreFactorMasterDAL.Select(GPreFactorMasterId);
            if (preFactor == null)
                return new Guid(txtTafzilCode.Tag.ToString());

            return preFactor.GSubDetailID4;
        }
        #endregion daryaft

        #region factor
        /// <summary>
        /// Turns site factor records into local sale factors. The parameter defaults to Guid.Empty
        /// (new Guid()), which the regular pass uses, while RegPreFactor passes a single prefactor
        /// id. The pre-receipt checkbox is read once for the whole loop.
        /// </summary>
        private void ReadAndSaveFactor(Guid GPreFactorMasterID = new Guid())
        {
            try
            {
                lblStatus.Text = "خواندن اطلاعات دریافت";
                Application.DoEvents();

                var lstFactor = PhpMyAdminDAL.SelectFactor(GPreFactorMasterID);

                bool chkPishDaryaft = ChkPishDaryaft.Checked;

                foreach (var Factor in lstFactor)
                {
                    if (!IsWorking) return;
                    lblStatus.Text = "در حال بارگیری فاکتور: " + Factor.CustName;
                    Application.DoEvents();

                    var result = RegFactor(Factor, chkPishDaryaft);
                    // An empty result id means failure: the site record stays pending and the
                    // reason goes to the grid. Otherwise the site record is marked with status "1"
                    // and linked to the new local factor id.
                    if (result.GSaleFactorMasterID == Guid.Empty)
                    {
                        Factor.Descriptions = result.SaleFactorDesc;
                        OrdersBS.Add(ConvertFactorLog(Factor));
                    }
                    else
                    {
                        Factor.Descriptions = "پیش فاکتور " + Factor.CustName + " تبدیل به فاکتور گردید.";
                        PhpMyAdminDAL.UpdateFactorStatus(Factor.GFactorID, result.GSaleFactorMasterID, "1");
                        OrdersBS.Add(ConvertFactorLog(Factor));
                    }
                }
            }
            catch (Exception ex)
            {
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("Read Facture Error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Checks before building: the prefactor must be stored locally, the delivery date must be
        /// exactly ten characters, and the prefactor's status code must be 1, 2, 4 or 7. Each
        /// failed check returns a model carrying only a reason. Otherwise any sale factor already
        /// built from the prefactor is deleted, and a new one is created with the form's warehouse
        /// and the global account ids.
        /// </summary>
        private BuyAndSale.Entity.SaleFactorMasterModel RegFactor(FactorModel Factor, bool PishDaryaft)
        {
            Guid gInvID = new Guid(cmbInv.SelectedValue.ToString());
            var resultTorrevan = new BuyAndSale.Entity.SaleFactorMasterModel();
            try
            {
                var pf = BuyAndSale.Data.PreFactorMasterDAL.Select(Factor.GPreFactorMasterId);
                if (pf == null)
                {
                    resultTorrevan.SaleFactorDesc = "پیش فاکتور وجود ندارد.";
                    return resultTorrevan;
                }
                if (Factor.TahvilDate.Length != 10)
                {
                    resultTorrevan.SaleFactorDesc = "تاریخ تحویل فاکتور اشتباه می باشد.";
                    return resultTorrevan;
                }
                if (pf.PreFactorStatusCode != 1 && pf.PreFactorStatusCode != 2 && pf.PreFactorStatusCode != 4 && pf.PreFactorStatusCode != 7)
                {
                    resultTorrevan.SaleFactorDesc = "پیش فاکتور آماده تبدیل به فاکتور نمی باشد.";
                    return resultTorrevan;
                }

                BuyAndSale.Business.SaleFactorMasterBLL bll = new BuyAndSale.Business.SaleFactorMasterBLL();
                var sf = BuyAndSale.Data.SaleFactorMasterDAL.SelectByGMabnaOperId(Factor.GPreFactorMasterId);
                if (sf != null)
                    bll.Delete(sf, BuyAndSale.CGolobalValue.GuCode);
                resultTorrevan = bll.CreateFactorFromPreFactor(Factor.GPreFactorMasterId, Factor.GDaryaftId, Factor.TahvilDate, BuyAndSale.CGolobalValue.GuCode, gInvID, BuyAndSale.CGolobalValue.globalValue.GMDaryaftAccCodeID, BuyAndSale.CGolobalValue.globalValue.GMPorsantAccCodeID, BuyAndSale.CGolobalValue.globalValue.GMSaleAccCodeID, Guid.Empty, PishDaryaft);
            }
            catch (Exception ex)
            {
                // Exceptions also come back as a reason, with the result id left as the caller's
                // failure signal.
                CGlobalValue.Logtxt("RegFactor Error : " + ex.Message + "// Fact Date: " + Factor.TahvilDate);
                resultTorrevan.SaleFactorDesc = "مشکل در ثبت فاکتور: " + ex.Message;
            }
            return resultTorrevan;
        }
        #endregion factor

        #region Transfer
        /// <summary>
        /// Imports warehouse transfers. Each item is mapped to local goods by technical number, the
        /// transfer is stored through RegTransfer, and the site record is marked with status "1".
        /// No tooman factor is applied; RegTransfer stores items at a unit price of 0.
        /// </summary>
        private void ReadTransfer()
        {
            try
            {
                lblStatus.Text = "خواندن اطلاعات انتقال انبارها";
                Application.DoEvents();
                var lstTransfer = PhpMyAdminDAL.SelectTransfer();

                foreach (var Trans in lstTransfer)
                {
                    if (!IsWorking) return;

                    lblStatus.Text = "در حال بارگیری جزئیات انتقال شماره : " + Trans.TransferNo;
                    Application.DoEvents();

                    var lstKalaStock = PhpMyAdminDAL.SelectTransferItemsByGTransferID(Trans.GTransferID);
                    // An empty transfer is logged and stays pending on the site.
                    if (lstKalaStock.Count == 0)
                    {
                        Trans.Description = "سبد انتقال خالی است";
                        OrdersBS.Add(ConvertTransferLog(Trans));
                        continue;
                    }
                    bool erorKala = false;
                    string kalaName = "";
                    try
                    {
                        foreach (var i in lstKalaStock)
                        {

                            lblStatus.Text = "در حال بررسی اطلاعات کالای سایت";
                            Application.DoEvents();

                            var kala = GetKala(i.FaniNo);
                            if (kala == null)
                            {
                                kalaName = (i.TransferItemsDesc + " شماره فنی : [" + i.FaniNo + "]");
                                erorKala = true;
                                break;
                            }
                            i.GKalaId = kala.GKalaID;
                        }
                    }
                    catch (Exception)
                    {
                        erorKala = true;
                    }
                    if (erorKala)
                    {
                        Trans.Description = "محصولات این سبد در سایت شناسایی نشد " + kalaName;
                        OrdersBS.Add(ConvertTransferLog(Trans));
                        continue;
                    }

                    if (!RegTransfer(Trans, lstKalaStock))
                    {
                        continue;
                    }
                    PhpMyAdminDAL.UpdateTransferStatus(Trans.GTransferID, "1");
                    Trans.Description = "با شماره " + Trans.TransferNo + " ذخیره شد.";
                    OrdersBS.Add(ConvertTransferLog(Trans));
                }
            }
            catch (Exception ex)
            {
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("Read Transfer Error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Copies the site transfer into a local model: a fresh local number, the site number kept
        /// as AtfNo, site dates converted through AHelper.ToShamsi, and each item with quality 1,
        /// unit price 0 and its mapped goods id. The model is built outside the try, so a numbering
        /// or date failure reaches ReadTransfer's outer catch and ends that pass's loop.
        /// </summary>
        private bool RegTransfer(TransferVasetModel Trans, List<TransferItemsVasetModel> LstTransferItems)
        {
            TransferModel transferModel = new TransferModel();
            transferModel.TransferNo = TransferDAL.GetNextNo(Trans.FinancialYear);
            transferModel.AtfNo = Trans.TransferNo;
            transferModel.CreatedDate = Commponet.MRM.CFormTools.GetCurrentDate();
            transferModel.Description = Trans.Description;
            transferModel.FinalStatusCode = 1;
            transferModel.FinancialYear = Trans.FinancialYear;
            transferModel.GCreatedBy = CGlobalValue.GuCode;
            transferModel.GFromInvID = Trans.GFromInvID;
            transferModel.GToInvID = Trans.GToInvID;
            transferModel.GTransferID = Trans.GTransferID;
            transferModel.LastUpdatedDate = "";
            transferModel.OkDate = "";
            transferModel.RegDate = Commponet.MRM.CFormTools.GetCurrentDate();
            transferModel.SRFromInv = false;
            transferModel.SRToInv = false;
            transferModel.TahvilDate = AHelper.ToShamsi(Trans.TahvilDate);
            transferModel.TahvilDesc = Trans.TahvilDesc;
            transferModel.TahvilGirande = "";
            transferModel.TahvilTime = Trans.TahvilTime;
            transferModel.TransferDate = AHelper.ToShamsi(Trans.TransferDate);
            transferModel.lstTransferItemsM = new List<TransferItemsModel>();
            foreach (var trasItem in LstTransferItems)
            {
                TransferItemsModel transferItemsModel = new TransferItemsModel();
                transferItemsModel.FaniNo = trasItem.FaniNo;
                transferItemsModel.GKalaID = trasItem.GKalaId;
                transferItemsModel.GTransferID = trasItem.GTransferID;
                transferItemsModel.QualityCode = 1;
                transferItemsModel.Quantityv1 = trasItem.Quantity;
                transferItemsModel.RadyabiNo = "";
                transferItemsModel.SefareshNo = "";
                transferItemsModel.TransferItemsDesc = "";
                transferItemsModel.UnitPrice = 0;
                transferModel.lstTransferItemsM.Add(transferItemsModel);
            }
            try
            {
                Inventory.Business.TransferBLL bll = new Inventory.Business.TransferBLL();
                // Deletes any earlier local copy of this transfer before inserting it under the
                // site id, so a re-import replaces it.
                bll.Delete(transferModel, 135, CGlobalValue.GuCode);
                bll.InsertWithId(transferModel);
            }
            catch (Exception ex)
            {
                CGlobalValue.Logtxt("RegTransfer Error : " + ex.Message);
                Trans.Description = ex.Message;
                OrdersBS.Add(ConvertTransferLog(Trans));
                return false;
            }
            return true;
        }
        #endregion Transfer

        #region Receipt

        /// <summary>
        /// Imports stock receipts, the first stage of each pass, much as ReadPreFactor handles
        /// prefactors. Items are mapped by technical number, prices converted to rial and tax
        /// recomputed; the receipt then gets a local number and is stored by RegReceiptStock. There
        /// is no per-record try, so a throw outside the item block ends the loop.
        /// </summary>
        private void ReadRecieve()
        {
            Guid gInvID = new Guid(cmbInv.SelectedValue.ToString());

            decimal toman = 1;
            if (ChkTooman.Checked)
                toman = 10;

            try
            {
                lblStatus.Text = "خواندن اطلاعات سفارشات";
                Application.DoEvents();

                var lstReceipStock = PhpMyAdminDAL.SelectRecive();
                foreach (var ReceipStock in lstReceipStock)
                {
                    if (!IsWorking) return;

                    lblStatus.Text = "در حال بارگیری جزئیات رسید انبار شماره : " + ReceipStock.ReceiptStockNo;
                    Application.DoEvents();

                    var lstKalaStock = PhpMyAdminDAL.SelectReciveDetailByGMasterID(ReceipStock.GReceiptStockID);

                    if (lstKalaStock.Count == 0)
                    {
                        ReceipStock.ReceiptStockDesc = "سبد خرید خالی است";
                        OrdersBS.Add(ConvertReceiptLog(ReceipStock));
                        continue;
                    }

                    bool erorKala = false;
                    string kalaName = "";
                    ReceipStock.lstReceiptStockItem = new List<ReceiptStockItemModel>();
                    try
                    {
                        foreach (var i in lstKalaStock)
                        {
                            lblStatus.Text = "در حال بررسی اطلاعات کالای سایت";
                            Application.DoEvents();

                            var kala = GetKala(i.FaniNo);
                            if (kala == null)
                            {
                                kalaName = (i.KalaName + " شماره فنی : [" + i.FaniNo + "]");
                                erorKala = true;
                                break;
                            }
                            i.GKalaID = kala.GKalaID;
                            // Items take the receipt's own warehouse, or the form's when the site
                            // sent none, as the header does further down.
                            i.GInvId = ReceipStock.GInvID == Guid.Empty ? gInvID : ReceipStock.GInvID;
                            i.UnitPrice *= toman;
                            i.DiscountPrice *= toman;
                            i.OtherCost *= toman;

                            if (ChkTax.Checked)
                            {
                                decimal taxPercent = decimal.Parse("0" + txtTaxPercent.Text);
                                // Same truncated tax rule as for prefactors, applied to Quantityv1
                                // and DiscountPrice.
                                i.OtherCost = (long)(((i.UnitPrice * i.Quantityv1) - i.DiscountPrice) * taxPercent / 100);
                            }

                            // The other-cost list is reset to empty on every item, so the header
                            // is stored with no other-cost rows.
                            ReceipStock.lstOtherCostStock = new List<OtherCostStockModel>();
                            ReceipStock.lstReceiptStockItem.Add(i);
                        }
                    }
                    catch (Exception)
                    {
                        erorKala = true;
                    }

                    if (erorKala)
                    {
                        ReceipStock.ReceiptStockDesc = "محصولات این سبد در سایت شناسایی نشد " + kalaName;
                        OrdersBS.Add(ConvertReceiptLog(ReceipStock));
                        continue;
                    }

                    lblStatus.Text = "در حال بررسی اطلاعات مشتری فاکتور شماره : " + ReceipStock.ReceiptStockNo;
                    Application.DoEvents();
                    // ReceiptStockNo is replaced by the next local number before storing, so the
                    // grid row shows the local number.
                    ReceipStock.ReceiptStockNo = ReceiptStockDAL.GetNextNo(ReceipStock.FinancialYear);
                    if (ReceipStock.GInvID == Guid.Empty) ReceipStock.GInvID = gInvID;
                    ReceipStock.GCreatedBy = CGlobalValue.GuCode;
                    ReceipStock.CreatedDate = AHelper.ToShamsi(DateTime.Now);
                    ReceipStock.LastUpdatedDate = "";
                    ReceipStock.OkDate = "";
                    ReceipStock.ReceiptStockDesc1 = "";
                    ReceipStock.ReceiptStockDesc2 = "";
                    ReceipStock.ReceiptStockDesc3 = "";
                    ReceipStock.ReceiptStockDesc4 = "";
                    ReceipStock.ReceiptStockDesc5 = "";
                    ReceipStock.FinalStatusCode = 1;
                    ReceipStock.IsLegal = false;
                    ReceipStock.MashmolKindCode = 1;

                    if (!RegReceiptStock(ReceipStock))
                    {
                        continue;
                    }

                    // The site row is marked only after a successful local store.
                    PhpMyAdminDAL.UpdateStatusRecive(ReceipStock.GReceiptStockID);
                    ReceipStock.ReceiptStockDesc = "با شماره " + ReceipStock.ReceiptStockNo + " ذخیره شد.";
                    OrdersBS.Add(ConvertReceiptLog(ReceipStock));
                }
            }
            catch (Exception ex)
            {
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("Read PreFactor Error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Deletes and then reinserts the receipt under its site id. If SQL Server reports a
        /// duplicate key, the site record is still marked done so it is not retried on every pass.
        /// In both failure cases the error is logged and false is returned.
        /// </summary>
        private bool RegReceiptStock(ReceiptStockModel ReceiptStock)
        {

            try
            {
                Inventory.Business.ReceiptStockBLL bll = new Inventory.Business.ReceiptStockBLL();
                bll.Delete(ReceiptStock, BuyAndSale.CGolobalValue.GuCode);
                bll.InsertWithId(ReceiptStock, CGlobalValue.GuCode);
            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("cannot insert duplicate key in object"))
                    PhpMyAdminDAL.UpdateStatusRecive(ReceiptStock.GReceiptStockID);

                CGlobalValue.Logtxt("RegRecieptStock Error : " + ex.Message);
                ReceiptStock.ReceiptStockDesc = ex.Message;
                OrdersBS.Add(ConvertReceiptLog(ReceiptStock));
                return false;
            }
            return true;
        }
        #endregion Receipt

        #region Convert
        /// <summary>
        /// Grid row kinds: 1 prefactor, 2 money receipt, 3 factor, 4 transfer, 5 stock receipt. The
        /// report panel's OperationTypeCode numbers the same kinds in a different order, so the two
        /// codes must not be mixed.
        /// </summary>
        private WebShopSync.Model.LogSyncGeneralModel ConvertPreFactorLog(PreFactorMasterModel PreFactor)
        {
            WebShopSync.Model.LogSyncGeneralModel m = new Model.LogSyncGeneralModel();
            m.CustName = PreFactor.CustomerName;
            m.CustNo = PreFactor.CustomerNo;
            m.FactDate = PreFactor.PreFactorDate;
            m.FactDesc = PreFactor.Descriptions;
            m.FactNo = PreFactor.PreFactorNo;
            m.OperTypeCode = 1;
            return m;
        }
        private WebShopSync.Model.LogSyncGeneralModel ConvertDaryaftLog(DaryaftModel daryaft)
        {
            WebShopSync.Model.LogSyncGeneralModel m = new Model.LogSyncGeneralModel();
            m.OperTypeCode = 2;
            m.CustNo = daryaft.CustNo;
            m.CustName = daryaft.CustName;
            m.FactDesc = daryaft.Descriptions;
            m.FactNo = daryaft.DaryaftNo;
            m.FactDate = daryaft.DaryaftDate;
            return m;
        }
        /// <summary>
        /// Factor rows have no customer number; the order id fills the number column.
        /// </summary>
        private WebShopSync.Model.LogSyncGeneralModel ConvertFactorLog(FactorModel Fact)
        {
            WebShopSync.Model.LogSyncGeneralModel m = new Model.LogSyncGeneralModel();
            m.OperTypeCode = 3;
            m.CustNo = "";
            m.CustName = Fact.CustName;
            m.FactDesc = Fact.Descriptions;
            m.FactNo = Fact.OrderId.ToString();
            m.FactDate = AHelper.ToShamsi(Fact.CreateAt);
            return m;
        }
        /// <summary>
        /// Warehouse names come from LstInv; an id not in the list shows as an empty name. The
        /// transfer number goes in the customer-number column and TransferID in the number column.
        /// </summary>
        private WebShopSync.Model.LogSyncGeneralModel ConvertTransferLog(TransferVasetModel trns)
        {

            string FromInvName = "";
            var matchingInvs = LstInv.Where(t => t.GInvID == trns.GFromInvID).ToList();
            if (matchingInvs.Count > 0)
                FromInvName = matchingInvs[0].InvName;
            string ToInvName = "";
            matchingInvs = LstInv.Where(t => t.GInvID == trns.GToInvID).ToList();
            if (matchingInvs.Count > 0)
                ToInvName = matchingInvs[0].InvName;

            WebShopSync.Model.LogSyncGeneralModel m = new WebShopSync.Model.LogSyncGeneralModel();
            m.OperTypeCode = 4;
            m.CustNo = trns.TransferNo;
            m.CustName = FromInvName + " به " + ToInvName;
            m.FactDesc = trns.Description;
            m.FactNo = trns.TransferID.ToString();
            m.FactDate = AHelper.ToShamsi(trns.TransferDate);
            return m;
        }
        private WebShopSync.Model.LogSyncGeneralModel ConvertReceiptLog(ReceiptStockModel ReceiptStock)
        {
            WebShopSync.Model.LogSyncGeneralModel m = new Model.LogSyncGeneralModel();
            m.CustName = ReceiptStock.CustName;
            m.CustNo = ReceiptStock.CustNo;
            m.FactDate = ReceiptStock.ReceiptStockDate;
            m.FactDesc = ReceiptStock.ReceiptStockDesc;
            m.FactNo = ReceiptStock.ReceiptStockNo;
            m.OperTypeCode = 5;
            return m;
        }
        #endregion Convert

        #region Vaset

        /// <summary>
        /// Copies site prefactor headers, then their detail rows, into local tables through the
        /// Vaset DAL classes, logging any failure.
        /// </summary>
        private void ReadPreFactorVaset()
        {
            try
            {
                lblStatus.Text = "خواندن اطلاعات پیش فاکتور";
                Application.DoEvents();

                var lstPreFactorVaset = PhpMyAdminDAL.SelectPreFactorVaset();
                PreFactorMasterVasetDAL.Insert(lstPreFactorVaset);

                var lstPreFactorDetailVaset = PhpMyAdminDAL.SelectPreFactorDetailVaset();
                PreFactorDetailVasetDAL.Insert(lstPreFactorDetailVaset);
            }
            catch (Exception ex)
            {
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Copies site money receipts into the local Vaset table, logging any failure.
        /// </summary>
        private void ReadDaryaftVaset()
        {
            try
            {
                lblStatus.Text = "خواندن اطلاعات دریافت";
                Application.DoEvents();

                var lstDaryaftVaset = PhpMyAdminDAL.SelectDaryaftVaset();
                DaryaftVasetDAL.Insert(lstDaryaftVaset);
            }
            catch (Exception ex)
            {
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Copies site factor records, queried with Guid.Empty, into the local factor table.
        /// </summary>
        private void ReadFactorVaset()
        {
            try
            {
                lblStatus.Text = "خواندن اطلاعات دریافت";
                Application.DoEvents();

                var lstFactorVaset = PhpMyAdminDAL.SelectFactor(Guid.Empty);
                FactorDAL.Insert(lstFactorVaset);
            }
            catch (Exception ex)
            {
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Copies site transfers and their items into the local Vaset tables, using the same site
        /// query as ReadTransfer for the headers.
        /// </summary>
        private void ReadTransferVaset()
        {
            try
            {
                lblStatus.Text = "خواندن اطلاعات انتقال انبارها";
                Application.DoEvents();

                var lstTransferVaset = PhpMyAdminDAL.SelectTransfer();
                TransferVasetDAL.Insert(lstTransferVaset);

                var lstTransferItemsVaset = PhpMyAdminDAL.SelectTransferItemsVaset();
                TransferItemsVasetDAL.Insert(lstTransferItemsVaset);
            }
            catch (Exception ex)
            {
                string TimeLong = AHelper.ToShamsi(DateTime.Now) + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0');
                CGlobalValue.Logtxt("error : " + ex.Message + ", " + TimeLong);
                ShowErrorCount();
            }
            finally
            {
                lblStatus.Text = "لطفا منتظر بمانید...";
                Application.DoEvents();
            }
        }
        private void ReadReceiptStockVaset()
        {
        }
        #endregion Vaset

        #region Tools
        /// <summary>
        /// Finds local goods by technical number, then tries it as a service number, so a site code
        /// can match either. Returns null when neither matches, and every caller treats that as an
        /// unknown-goods failure.
        /// </summary>
        private Inventory.Entity.KalaModel GetKala(string FaniNo)
        {
            var Kala = KalaDAL.SelectByFaniNo(FaniNo);
            if (Kala == null)
                Kala = KalaDAL.SelectByServiceNo(FaniNo);
            return Kala;
        }

        #endregion Tools

        #endregion Methods

        /// <summary>
        /// Fills the summary panel with counts per kind: totals, pending and duplicate counts from
        /// the site, and local totals for the current user. Codes outside 1-5 are ignored, and a
        /// kind missing from a result keeps its label's previous text, initially 0. N0 with the
        /// invariant culture writes 1234 as 1,234.
        /// </summary>
        private void btnShowReport_Click(object sender, EventArgs e)
        {
            var siteCounts = PhpMyAdminDAL.SelectAllDataCount();
            foreach (var i in siteCounts)
            {
                switch (i.OperationTypeCode)
                {
                    case 1: // رسید انبار
                        lblReciveSite.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblReciveRemain.Text = i.RemainCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblReciveDuplicate.Text = i.DuplicateCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 2: // پیش فاکتور
                        lblPreFactSite.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblPreFactRemain.Text = i.RemainCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblPreFactDuplicate.Text = i.DuplicateCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 3: // دریافت
                        lblDaryaftSite.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblDaryaftRemain.Text = i.RemainCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblDaryaftDuplicate.Text = i.DuplicateCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 4: // فاکتور
                        lblFactorSite.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblFactorRemain.Text = i.RemainCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblFactorDuplicate.Text = i.DuplicateCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 5: // انتقال
                        lblTransferSite.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblTransferRemain.Text = i.RemainCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        lblTransferDuplicate.Text = i.DuplicateCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    default:
                        break;
                }
            }


            // Local totals are queried for the current user's code, and only AllCount is shown.
            var torrevanCounts = PhpMyAdminDAL.SelectTorrevanDataCount(BuyAndSale.CGolobalValue.GuCode);
            foreach (var i in torrevanCounts)
            {
                switch (i.OperationTypeCode)
                {
                    case 1: // رسید انبار
                        lblReciveTorrevan.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 2: // پیش فاکتور
                        lblPreFactTorrevan.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 3: // دریافت
                        lblDaryaftTorrevan.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 4: // فاکتور
                        lblFactorTorrevan.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 5: // انتقال
                        lblTransferTorrevan.Text = i.AllCount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    default:
                        break;
                }
            }

            // The panel covers the results grid until Close hides it again.
            panel1.Visible = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;
        }
    }
}
