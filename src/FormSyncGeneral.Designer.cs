namespace WebShopSync
{
    partial class FormSyncGeneral
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource OrdersBS;

        private Janus.Windows.GridEX.GridEX GrdOrders;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTax;
        private System.Windows.Forms.Label lblTax;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.Button btnTax;
        private System.Windows.Forms.Button btnDiscount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ChkTooman;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMinute;
        private System.Windows.Forms.BindingSource CustomerGroupBS;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout GrdOrders_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSyncGeneral));
            this.OrdersBS = new System.Windows.Forms.BindingSource(this.components);
            this.GrdOrders = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ChkPishDaryaft = new System.Windows.Forms.CheckBox();
            this.cmbInv = new System.Windows.Forms.ComboBox();
            this.InvBS = new System.Windows.Forms.BindingSource(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.txtTafzilCode = new System.Windows.Forms.TextBox();
            this.txtTafzilName = new System.Windows.Forms.Label();
            this.btnSelectCust = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.ChkTooman = new System.Windows.Forms.CheckBox();
            this.txtTax = new System.Windows.Forms.TextBox();
            this.txtDaryaftAccCode = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lblTax = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnDaryaftAcc = new System.Windows.Forms.Button();
            this.txtServiceCode = new System.Windows.Forms.TextBox();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.txtServiceName = new System.Windows.Forms.Label();
            this.txtDaryaftAccName = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.btnService = new System.Windows.Forms.Button();
            this.btnTax = new System.Windows.Forms.Button();
            this.btnDiscount = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.errorLog = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMinute = new System.Windows.Forms.TextBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.CustomerGroupBS = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReading = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnShowReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.txtDetailGroup = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDetailGroup = new System.Windows.Forms.Button();
            this.btnHaml = new System.Windows.Forms.Button();
            this.txtService = new System.Windows.Forms.TextBox();
            this.cmbCustomerGroup = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBranchCode = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnBranch = new System.Windows.Forms.Button();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblTransferTorrevan = new System.Windows.Forms.Label();
            this.lblTransferDuplicate = new System.Windows.Forms.Label();
            this.lblTransferRemain = new System.Windows.Forms.Label();
            this.lblTransferSite = new System.Windows.Forms.Label();
            this.lblFactorTorrevan = new System.Windows.Forms.Label();
            this.lblFactorDuplicate = new System.Windows.Forms.Label();
            this.lblFactorRemain = new System.Windows.Forms.Label();
            this.lblFactorSite = new System.Windows.Forms.Label();
            this.lblDaryaftTorrevan = new System.Windows.Forms.Label();
            this.lblDaryaftDuplicate = new System.Windows.Forms.Label();
            this.lblDaryaftRemain = new System.Windows.Forms.Label();
            this.lblDaryaftSite = new System.Windows.Forms.Label();
            this.lblPreFactTorrevan = new System.Windows.Forms.Label();
            this.lblPreFactDuplicate = new System.Windows.Forms.Label();
            this.lblPreFactRemain = new System.Windows.Forms.Label();
            this.lblPreFactSite = new System.Windows.Forms.Label();
            this.lblReciveTorrevan = new System.Windows.Forms.Label();
            this.lblReciveDuplicate = new System.Windows.Forms.Label();
            this.lblReciveRemain = new System.Windows.Forms.Label();
            this.lblReciveSite = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtTaxPercent = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ChkTax = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.OrdersBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOrders)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InvBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerGroupBS)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OrdersBS
            // 
            this.OrdersBS.DataSource = typeof(WebShopSync.Model.LogSyncGeneralModel);
            // 
            // GrdOrders
            // 
            this.GrdOrders.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.GrdOrders.AlternatingColors = true;
            this.GrdOrders.DataSource = this.OrdersBS;
            this.GrdOrders.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            GrdOrders_DesignTimeLayout.LayoutString = resources.GetString("GrdOrders_DesignTimeLayout.LayoutString");
            this.GrdOrders.DesignTimeLayout = GrdOrders_DesignTimeLayout;
            this.GrdOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GrdOrders.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.GrdOrders.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.GrdOrders.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.GrdOrders.GroupByBoxVisible = false;
            this.GrdOrders.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.GrdOrders.Location = new System.Drawing.Point(0, 214);
            this.GrdOrders.Name = "GrdOrders";
            this.GrdOrders.RecordNavigator = true;
            this.GrdOrders.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.GrdOrders.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.GrdOrders.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.Position;
            this.GrdOrders.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.GrdOrders.Size = new System.Drawing.Size(1091, 319);
            this.GrdOrders.TabIndex = 25;
            this.GrdOrders.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.GrdOrders.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.GrdOrders.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.GrdOrders.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.GrdOrders.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.GrdOrders.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.GrdOrders.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.ChkPishDaryaft);
            this.groupBox1.Controls.Add(this.cmbInv);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.ChkTax);
            this.groupBox1.Controls.Add(this.txtTafzilCode);
            this.groupBox1.Controls.Add(this.txtTafzilName);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.btnSelectCust);
            this.groupBox1.Controls.Add(this.txtTaxPercent);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.ChkTooman);
            this.groupBox1.Controls.Add(this.txtTax);
            this.groupBox1.Controls.Add(this.txtDaryaftAccCode);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.lblTax);
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.btnDaryaftAcc);
            this.groupBox1.Controls.Add(this.txtServiceCode);
            this.groupBox1.Controls.Add(this.txtDiscount);
            this.groupBox1.Controls.Add(this.txtServiceName);
            this.groupBox1.Controls.Add(this.txtDaryaftAccName);
            this.groupBox1.Controls.Add(this.lblDiscount);
            this.groupBox1.Controls.Add(this.btnService);
            this.groupBox1.Controls.Add(this.btnTax);
            this.groupBox1.Controls.Add(this.btnDiscount);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1091, 133);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(552, 74);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(86, 16);
            this.label14.TabIndex = 44;
            this.label14.Text = "حمل (خدمات)";
            // 
            // ChkPishDaryaft
            // 
            this.ChkPishDaryaft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkPishDaryaft.AutoSize = true;
            this.ChkPishDaryaft.Checked = true;
            this.ChkPishDaryaft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPishDaryaft.ForeColor = System.Drawing.Color.Red;
            this.ChkPishDaryaft.Location = new System.Drawing.Point(5, 22);
            this.ChkPishDaryaft.Margin = new System.Windows.Forms.Padding(1);
            this.ChkPishDaryaft.Name = "ChkPishDaryaft";
            this.ChkPishDaryaft.Size = new System.Drawing.Size(246, 20);
            this.ChkPishDaryaft.TabIndex = 43;
            this.ChkPishDaryaft.Text = "درج مبلغ و حساب پیش دریافت در فاکتور";
            this.ChkPishDaryaft.UseVisualStyleBackColor = true;
            // 
            // cmbInv
            // 
            this.cmbInv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInv.DataSource = this.InvBS;
            this.cmbInv.DisplayMember = "InvName";
            this.cmbInv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInv.FormattingEnabled = true;
            this.cmbInv.Location = new System.Drawing.Point(647, 71);
            this.cmbInv.Margin = new System.Windows.Forms.Padding(1);
            this.cmbInv.Name = "cmbInv";
            this.cmbInv.Size = new System.Drawing.Size(297, 24);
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
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(946, 74);
            this.label11.Margin = new System.Windows.Forms.Padding(1);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 16);
            this.label11.TabIndex = 42;
            this.label11.Text = "انبار پیش فاکتور";
            // 
            // txtTafzilCode
            // 
            this.txtTafzilCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTafzilCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtTafzilCode.Location = new System.Drawing.Point(887, 45);
            this.txtTafzilCode.Margin = new System.Windows.Forms.Padding(1);
            this.txtTafzilCode.Name = "txtTafzilCode";
            this.txtTafzilCode.ReadOnly = true;
            this.txtTafzilCode.Size = new System.Drawing.Size(57, 23);
            this.txtTafzilCode.TabIndex = 29;
            // 
            // txtTafzilName
            // 
            this.txtTafzilName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTafzilName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtTafzilName.Location = new System.Drawing.Point(647, 46);
            this.txtTafzilName.Margin = new System.Windows.Forms.Padding(1);
            this.txtTafzilName.Name = "txtTafzilName";
            this.txtTafzilName.Size = new System.Drawing.Size(208, 20);
            this.txtTafzilName.TabIndex = 31;
            // 
            // btnSelectCust
            // 
            this.btnSelectCust.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectCust.Location = new System.Drawing.Point(857, 44);
            this.btnSelectCust.Margin = new System.Windows.Forms.Padding(1);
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
            this.label12.ForeColor = System.Drawing.Color.Fuchsia;
            this.label12.Location = new System.Drawing.Point(947, 48);
            this.label12.Margin = new System.Windows.Forms.Padding(1);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(137, 16);
            this.label12.TabIndex = 32;
            this.label12.Text = "تفصیل پیشفرض دریافت";
            // 
            // ChkTooman
            // 
            this.ChkTooman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkTooman.AutoSize = true;
            this.ChkTooman.Checked = true;
            this.ChkTooman.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkTooman.ForeColor = System.Drawing.Color.Red;
            this.ChkTooman.Location = new System.Drawing.Point(713, 99);
            this.ChkTooman.Margin = new System.Windows.Forms.Padding(1);
            this.ChkTooman.Name = "ChkTooman";
            this.ChkTooman.Size = new System.Drawing.Size(231, 20);
            this.ChkTooman.TabIndex = 14;
            this.ChkTooman.Text = "قیمت های سایت به تومان می باشد.";
            this.ChkTooman.UseVisualStyleBackColor = true;
            // 
            // txtTax
            // 
            this.txtTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtTax.Location = new System.Drawing.Point(493, 45);
            this.txtTax.Margin = new System.Windows.Forms.Padding(1);
            this.txtTax.Name = "txtTax";
            this.txtTax.ReadOnly = true;
            this.txtTax.Size = new System.Drawing.Size(57, 23);
            this.txtTax.TabIndex = 10;
            // 
            // txtDaryaftAccCode
            // 
            this.txtDaryaftAccCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDaryaftAccCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtDaryaftAccCode.Location = new System.Drawing.Point(887, 20);
            this.txtDaryaftAccCode.Margin = new System.Windows.Forms.Padding(1);
            this.txtDaryaftAccCode.Name = "txtDaryaftAccCode";
            this.txtDaryaftAccCode.ReadOnly = true;
            this.txtDaryaftAccCode.Size = new System.Drawing.Size(57, 23);
            this.txtDaryaftAccCode.TabIndex = 10;
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(946, 23);
            this.label15.Margin = new System.Windows.Forms.Padding(1);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(116, 16);
            this.label15.TabIndex = 13;
            this.label15.Text = "حساب پیش دریافت";
            // 
            // lblTax
            // 
            this.lblTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTax.Location = new System.Drawing.Point(253, 46);
            this.lblTax.Margin = new System.Windows.Forms.Padding(1);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(208, 20);
            this.lblTax.TabIndex = 12;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblStatus.Location = new System.Drawing.Point(289, 103);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(1);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(205, 16);
            this.lblStatus.TabIndex = 19;
            this.lblStatus.Text = "لطفا بر روی دکمه شروع کلیک نمایید";
            // 
            // btnDaryaftAcc
            // 
            this.btnDaryaftAcc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDaryaftAcc.Location = new System.Drawing.Point(857, 19);
            this.btnDaryaftAcc.Margin = new System.Windows.Forms.Padding(1);
            this.btnDaryaftAcc.Name = "btnDaryaftAcc";
            this.btnDaryaftAcc.Size = new System.Drawing.Size(28, 24);
            this.btnDaryaftAcc.TabIndex = 11;
            this.btnDaryaftAcc.TabStop = false;
            this.btnDaryaftAcc.Text = "...";
            this.btnDaryaftAcc.UseVisualStyleBackColor = true;
            this.btnDaryaftAcc.Click += new System.EventHandler(this.btnDaryaftAcc_Click);
            // 
            // txtServiceCode
            // 
            this.txtServiceCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtServiceCode.Location = new System.Drawing.Point(493, 70);
            this.txtServiceCode.Margin = new System.Windows.Forms.Padding(1);
            this.txtServiceCode.Name = "txtServiceCode";
            this.txtServiceCode.ReadOnly = true;
            this.txtServiceCode.Size = new System.Drawing.Size(57, 23);
            this.txtServiceCode.TabIndex = 10;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtDiscount.Location = new System.Drawing.Point(493, 20);
            this.txtDiscount.Margin = new System.Windows.Forms.Padding(1);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.ReadOnly = true;
            this.txtDiscount.Size = new System.Drawing.Size(57, 23);
            this.txtDiscount.TabIndex = 10;
            // 
            // txtServiceName
            // 
            this.txtServiceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtServiceName.Location = new System.Drawing.Point(253, 71);
            this.txtServiceName.Margin = new System.Windows.Forms.Padding(1);
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.Size = new System.Drawing.Size(208, 20);
            this.txtServiceName.TabIndex = 12;
            // 
            // txtDaryaftAccName
            // 
            this.txtDaryaftAccName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDaryaftAccName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtDaryaftAccName.Location = new System.Drawing.Point(647, 21);
            this.txtDaryaftAccName.Margin = new System.Windows.Forms.Padding(1);
            this.txtDaryaftAccName.Name = "txtDaryaftAccName";
            this.txtDaryaftAccName.Size = new System.Drawing.Size(208, 20);
            this.txtDaryaftAccName.TabIndex = 12;
            // 
            // lblDiscount
            // 
            this.lblDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDiscount.Location = new System.Drawing.Point(253, 21);
            this.lblDiscount.Margin = new System.Windows.Forms.Padding(1);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(208, 20);
            this.lblDiscount.TabIndex = 12;
            // 
            // btnService
            // 
            this.btnService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnService.Location = new System.Drawing.Point(463, 69);
            this.btnService.Margin = new System.Windows.Forms.Padding(1);
            this.btnService.Name = "btnService";
            this.btnService.Size = new System.Drawing.Size(28, 24);
            this.btnService.TabIndex = 11;
            this.btnService.TabStop = false;
            this.btnService.Text = "...";
            this.btnService.UseVisualStyleBackColor = true;
            this.btnService.Click += new System.EventHandler(this.btnService_Click);
            // 
            // btnTax
            // 
            this.btnTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTax.Location = new System.Drawing.Point(463, 44);
            this.btnTax.Margin = new System.Windows.Forms.Padding(1);
            this.btnTax.Name = "btnTax";
            this.btnTax.Size = new System.Drawing.Size(28, 24);
            this.btnTax.TabIndex = 11;
            this.btnTax.TabStop = false;
            this.btnTax.Text = "...";
            this.btnTax.UseVisualStyleBackColor = true;
            this.btnTax.Click += new System.EventHandler(this.btnTax_Click);
            // 
            // btnDiscount
            // 
            this.btnDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscount.Location = new System.Drawing.Point(463, 19);
            this.btnDiscount.Margin = new System.Windows.Forms.Padding(1);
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
            this.label3.Location = new System.Drawing.Point(552, 48);
            this.label3.Margin = new System.Windows.Forms.Padding(1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "مالیات و عوارض";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(552, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "تخفیف سطری";
            // 
            // errorLog
            // 
            this.errorLog.ActiveLinkColor = System.Drawing.Color.Red;
            this.errorLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.errorLog.AutoSize = true;
            this.errorLog.LinkColor = System.Drawing.Color.Red;
            this.errorLog.Location = new System.Drawing.Point(142, 23);
            this.errorLog.Margin = new System.Windows.Forms.Padding(1);
            this.errorLog.Name = "errorLog";
            this.errorLog.Size = new System.Drawing.Size(64, 16);
            this.errorLog.TabIndex = 28;
            this.errorLog.TabStop = true;
            this.errorLog.Text = "linkLabel1";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(876, 19);
            this.label8.Margin = new System.Windows.Forms.Padding(1);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 16);
            this.label8.TabIndex = 23;
            this.label8.Text = "دقیقه";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(950, 19);
            this.label7.Margin = new System.Windows.Forms.Padding(1);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 16);
            this.label7.TabIndex = 22;
            this.label7.Text = "زمان";
            // 
            // txtMinute
            // 
            this.txtMinute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMinute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtMinute.Location = new System.Drawing.Point(916, 16);
            this.txtMinute.Margin = new System.Windows.Forms.Padding(1);
            this.txtMinute.Name = "txtMinute";
            this.txtMinute.Size = new System.Drawing.Size(28, 23);
            this.txtMinute.TabIndex = 21;
            this.txtMinute.Text = "5";
            this.txtMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMinute.TextChanged += new System.EventHandler(this.TxtMinute_TextChanged);
            this.txtMinute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMinute_KeyPress);
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblTime.Location = new System.Drawing.Point(795, 20);
            this.lblTime.Margin = new System.Windows.Forms.Padding(1);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(33, 16);
            this.lblTime.TabIndex = 20;
            this.lblTime.Text = "زمان";
            // 
            // CustomerGroupBS
            // 
            this.CustomerGroupBS.DataSource = typeof(BuyAndSale.Entity.CustomerGroupModel);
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
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStart,
            this.toolStripSeparator1,
            this.btnStop,
            this.toolStripSeparator2,
            this.btnSave,
            this.toolStripSeparator3,
            this.btnReading,
            this.toolStripSeparator4,
            this.btnExcel,
            this.toolStripSeparator5,
            this.btnShowReport,
            this.toolStripSeparator6,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1091, 27);
            this.toolStrip1.TabIndex = 28;
            // 
            // btnStart
            // 
            this.btnStart.Image = global::WebShopSync.Properties.Resources.apply_f2;
            this.btnStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(56, 24);
            this.btnStart.Text = "شروع";
            this.btnStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // btnStop
            // 
            this.btnStop.Image = global::WebShopSync.Properties.Resources.delete;
            this.btnStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(51, 24);
            this.btnStop.Text = "توقف";
            this.btnStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::WebShopSync.Properties.Resources.lsave;
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 24);
            this.btnSave.Text = "ذخیره تنظیمات";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // btnReading
            // 
            this.btnReading.Image = global::WebShopSync.Properties.Resources.LMacros;
            this.btnReading.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReading.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReading.Name = "btnReading";
            this.btnReading.Size = new System.Drawing.Size(108, 24);
            this.btnReading.Text = "بازیابی تنظیمات";
            this.btnReading.Click += new System.EventHandler(this.btnReading_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 27);
            // 
            // btnExcel
            // 
            this.btnExcel.Image = global::WebShopSync.Properties.Resources.LExcel;
            this.btnExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(100, 24);
            this.btnExcel.Text = "خروجی اکسل";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
            // 
            // btnShowReport
            // 
            this.btnShowReport.Image = global::WebShopSync.Properties.Resources._21096;
            this.btnShowReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowReport.Name = "btnShowReport";
            this.btnShowReport.Size = new System.Drawing.Size(86, 24);
            this.btnShowReport.Text = "گزارش کلی";
            this.btnShowReport.Click += new System.EventHandler(this.btnShowReport_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 27);
            // 
            // btnExit
            // 
            this.btnExit.Image = global::WebShopSync.Properties.Resources.Redo;
            this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(56, 24);
            this.btnExit.Text = "خروج";
            this.btnExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // txtDetailGroup
            // 
            this.txtDetailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetailGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtDetailGroup.Location = new System.Drawing.Point(442, 286);
            this.txtDetailGroup.Margin = new System.Windows.Forms.Padding(1);
            this.txtDetailGroup.Name = "txtDetailGroup";
            this.txtDetailGroup.ReadOnly = true;
            this.txtDetailGroup.Size = new System.Drawing.Size(255, 23);
            this.txtDetailGroup.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(733, 289);
            this.label2.Margin = new System.Windows.Forms.Padding(1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 16);
            this.label2.TabIndex = 36;
            this.label2.Text = "گروه تفضیل";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(733, 314);
            this.label4.Margin = new System.Windows.Forms.Padding(1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 16);
            this.label4.TabIndex = 37;
            this.label4.Text = "حمل (خدمات)";
            // 
            // btnDetailGroup
            // 
            this.btnDetailGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailGroup.Location = new System.Drawing.Point(699, 285);
            this.btnDetailGroup.Margin = new System.Windows.Forms.Padding(1);
            this.btnDetailGroup.Name = "btnDetailGroup";
            this.btnDetailGroup.Size = new System.Drawing.Size(28, 24);
            this.btnDetailGroup.TabIndex = 32;
            this.btnDetailGroup.TabStop = false;
            this.btnDetailGroup.Text = "...";
            this.btnDetailGroup.UseVisualStyleBackColor = true;
            // 
            // btnHaml
            // 
            this.btnHaml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHaml.Location = new System.Drawing.Point(699, 310);
            this.btnHaml.Margin = new System.Windows.Forms.Padding(1);
            this.btnHaml.Name = "btnHaml";
            this.btnHaml.Size = new System.Drawing.Size(28, 24);
            this.btnHaml.TabIndex = 33;
            this.btnHaml.TabStop = false;
            this.btnHaml.Text = "...";
            this.btnHaml.UseVisualStyleBackColor = true;
            // 
            // txtService
            // 
            this.txtService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtService.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtService.Location = new System.Drawing.Point(442, 311);
            this.txtService.Margin = new System.Windows.Forms.Padding(1);
            this.txtService.Name = "txtService";
            this.txtService.ReadOnly = true;
            this.txtService.Size = new System.Drawing.Size(255, 23);
            this.txtService.TabIndex = 30;
            // 
            // cmbCustomerGroup
            // 
            this.cmbCustomerGroup.DataSource = this.CustomerGroupBS;
            this.cmbCustomerGroup.DisplayMember = "GroupName";
            this.cmbCustomerGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomerGroup.FormattingEnabled = true;
            this.cmbCustomerGroup.Location = new System.Drawing.Point(275, 335);
            this.cmbCustomerGroup.Margin = new System.Windows.Forms.Padding(1);
            this.cmbCustomerGroup.Name = "cmbCustomerGroup";
            this.cmbCustomerGroup.Size = new System.Drawing.Size(285, 24);
            this.cmbCustomerGroup.TabIndex = 40;
            this.cmbCustomerGroup.ValueMember = "GCustomerGroupID";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(733, 339);
            this.label10.Margin = new System.Windows.Forms.Padding(1);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(76, 16);
            this.label10.TabIndex = 39;
            this.label10.Text = "گروه مشتری";
            // 
            // txtBranchCode
            // 
            this.txtBranchCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBranchCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtBranchCode.Location = new System.Drawing.Point(670, 261);
            this.txtBranchCode.Margin = new System.Windows.Forms.Padding(1);
            this.txtBranchCode.Name = "txtBranchCode";
            this.txtBranchCode.ReadOnly = true;
            this.txtBranchCode.Size = new System.Drawing.Size(57, 23);
            this.txtBranchCode.TabIndex = 31;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(729, 264);
            this.label9.Margin = new System.Windows.Forms.Padding(1);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 16);
            this.label9.TabIndex = 38;
            this.label9.Text = "مركز فروش";
            // 
            // btnBranch
            // 
            this.btnBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBranch.Location = new System.Drawing.Point(640, 260);
            this.btnBranch.Margin = new System.Windows.Forms.Padding(1);
            this.btnBranch.Name = "btnBranch";
            this.btnBranch.Size = new System.Drawing.Size(28, 24);
            this.btnBranch.TabIndex = 34;
            this.btnBranch.TabStop = false;
            this.btnBranch.Text = "...";
            this.btnBranch.UseVisualStyleBackColor = true;
            // 
            // lblBranchName
            // 
            this.lblBranchName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBranchName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBranchName.Location = new System.Drawing.Point(430, 262);
            this.lblBranchName.Margin = new System.Windows.Forms.Padding(1);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(208, 20);
            this.lblBranchName.TabIndex = 35;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.errorLog);
            this.groupBox2.Controls.Add(this.txtMinute);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.lblTime);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 160);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1091, 54);
            this.groupBox2.TabIndex = 41;
            this.groupBox2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label42);
            this.panel1.Controls.Add(this.label41);
            this.panel1.Controls.Add(this.label40);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Controls.Add(this.label33);
            this.panel1.Controls.Add(this.lblTransferTorrevan);
            this.panel1.Controls.Add(this.lblTransferDuplicate);
            this.panel1.Controls.Add(this.lblTransferRemain);
            this.panel1.Controls.Add(this.lblTransferSite);
            this.panel1.Controls.Add(this.lblFactorTorrevan);
            this.panel1.Controls.Add(this.lblFactorDuplicate);
            this.panel1.Controls.Add(this.lblFactorRemain);
            this.panel1.Controls.Add(this.lblFactorSite);
            this.panel1.Controls.Add(this.lblDaryaftTorrevan);
            this.panel1.Controls.Add(this.lblDaryaftDuplicate);
            this.panel1.Controls.Add(this.lblDaryaftRemain);
            this.panel1.Controls.Add(this.lblDaryaftSite);
            this.panel1.Controls.Add(this.lblPreFactTorrevan);
            this.panel1.Controls.Add(this.lblPreFactDuplicate);
            this.panel1.Controls.Add(this.lblPreFactRemain);
            this.panel1.Controls.Add(this.lblPreFactSite);
            this.panel1.Controls.Add(this.lblReciveTorrevan);
            this.panel1.Controls.Add(this.lblReciveDuplicate);
            this.panel1.Controls.Add(this.lblReciveRemain);
            this.panel1.Controls.Add(this.lblReciveSite);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Font = new System.Drawing.Font("IRANSans(FaNum)", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.panel1.Location = new System.Drawing.Point(1, 220);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1090, 313);
            this.panel1.TabIndex = 42;
            this.panel1.Visible = false;
            // 
            // label42
            // 
            this.label42.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("IRANSans(FaNum)", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label42.Location = new System.Drawing.Point(504, 2);
            this.label42.Margin = new System.Windows.Forms.Padding(1);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(38, 19);
            this.label42.TabIndex = 29;
            this.label42.Text = "تکراری";
            // 
            // label41
            // 
            this.label41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("IRANSans(FaNum)", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label41.Location = new System.Drawing.Point(623, 2);
            this.label41.Margin = new System.Windows.Forms.Padding(1);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(32, 19);
            this.label41.TabIndex = 29;
            this.label41.Text = "مانده";
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("IRANSans(FaNum)", 8.249999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label40.Location = new System.Drawing.Point(739, 2);
            this.label40.Margin = new System.Windows.Forms.Padding(1);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(21, 19);
            this.label40.TabIndex = 29;
            this.label40.Text = "کل";
            // 
            // label34
            // 
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(460, 4);
            this.label34.Margin = new System.Windows.Forms.Padding(1);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(39, 27);
            this.label34.TabIndex = 28;
            this.label34.Text = "باتیز";
            // 
            // label33
            // 
            this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(833, 4);
            this.label33.Margin = new System.Windows.Forms.Padding(1);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(50, 27);
            this.label33.TabIndex = 27;
            this.label33.Text = "سایت";
            // 
            // lblTransferTorrevan
            // 
            this.lblTransferTorrevan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTransferTorrevan.AutoSize = true;
            this.lblTransferTorrevan.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblTransferTorrevan.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblTransferTorrevan.Location = new System.Drawing.Point(274, 260);
            this.lblTransferTorrevan.Margin = new System.Windows.Forms.Padding(1);
            this.lblTransferTorrevan.Name = "lblTransferTorrevan";
            this.lblTransferTorrevan.Size = new System.Drawing.Size(29, 41);
            this.lblTransferTorrevan.TabIndex = 26;
            this.lblTransferTorrevan.Text = "0";
            // 
            // lblTransferDuplicate
            // 
            this.lblTransferDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTransferDuplicate.AutoSize = true;
            this.lblTransferDuplicate.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblTransferDuplicate.ForeColor = System.Drawing.Color.Red;
            this.lblTransferDuplicate.Location = new System.Drawing.Point(536, 260);
            this.lblTransferDuplicate.Margin = new System.Windows.Forms.Padding(1);
            this.lblTransferDuplicate.Name = "lblTransferDuplicate";
            this.lblTransferDuplicate.Size = new System.Drawing.Size(29, 41);
            this.lblTransferDuplicate.TabIndex = 26;
            this.lblTransferDuplicate.Text = "0";
            // 
            // lblTransferRemain
            // 
            this.lblTransferRemain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTransferRemain.AutoSize = true;
            this.lblTransferRemain.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblTransferRemain.ForeColor = System.Drawing.Color.Red;
            this.lblTransferRemain.Location = new System.Drawing.Point(644, 260);
            this.lblTransferRemain.Margin = new System.Windows.Forms.Padding(1);
            this.lblTransferRemain.Name = "lblTransferRemain";
            this.lblTransferRemain.Size = new System.Drawing.Size(29, 41);
            this.lblTransferRemain.TabIndex = 26;
            this.lblTransferRemain.Text = "0";
            // 
            // lblTransferSite
            // 
            this.lblTransferSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTransferSite.AutoSize = true;
            this.lblTransferSite.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblTransferSite.ForeColor = System.Drawing.Color.Blue;
            this.lblTransferSite.Location = new System.Drawing.Point(752, 260);
            this.lblTransferSite.Margin = new System.Windows.Forms.Padding(1);
            this.lblTransferSite.Name = "lblTransferSite";
            this.lblTransferSite.Size = new System.Drawing.Size(29, 41);
            this.lblTransferSite.TabIndex = 26;
            this.lblTransferSite.Text = "0";
            // 
            // lblFactorTorrevan
            // 
            this.lblFactorTorrevan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFactorTorrevan.AutoSize = true;
            this.lblFactorTorrevan.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblFactorTorrevan.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblFactorTorrevan.Location = new System.Drawing.Point(274, 197);
            this.lblFactorTorrevan.Margin = new System.Windows.Forms.Padding(1);
            this.lblFactorTorrevan.Name = "lblFactorTorrevan";
            this.lblFactorTorrevan.Size = new System.Drawing.Size(29, 41);
            this.lblFactorTorrevan.TabIndex = 25;
            this.lblFactorTorrevan.Text = "0";
            // 
            // lblFactorDuplicate
            // 
            this.lblFactorDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFactorDuplicate.AutoSize = true;
            this.lblFactorDuplicate.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblFactorDuplicate.ForeColor = System.Drawing.Color.Red;
            this.lblFactorDuplicate.Location = new System.Drawing.Point(536, 197);
            this.lblFactorDuplicate.Margin = new System.Windows.Forms.Padding(1);
            this.lblFactorDuplicate.Name = "lblFactorDuplicate";
            this.lblFactorDuplicate.Size = new System.Drawing.Size(29, 41);
            this.lblFactorDuplicate.TabIndex = 25;
            this.lblFactorDuplicate.Text = "0";
            // 
            // lblFactorRemain
            // 
            this.lblFactorRemain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFactorRemain.AutoSize = true;
            this.lblFactorRemain.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblFactorRemain.ForeColor = System.Drawing.Color.Red;
            this.lblFactorRemain.Location = new System.Drawing.Point(644, 197);
            this.lblFactorRemain.Margin = new System.Windows.Forms.Padding(1);
            this.lblFactorRemain.Name = "lblFactorRemain";
            this.lblFactorRemain.Size = new System.Drawing.Size(29, 41);
            this.lblFactorRemain.TabIndex = 25;
            this.lblFactorRemain.Text = "0";
            // 
            // lblFactorSite
            // 
            this.lblFactorSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFactorSite.AutoSize = true;
            this.lblFactorSite.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblFactorSite.ForeColor = System.Drawing.Color.Blue;
            this.lblFactorSite.Location = new System.Drawing.Point(752, 197);
            this.lblFactorSite.Margin = new System.Windows.Forms.Padding(1);
            this.lblFactorSite.Name = "lblFactorSite";
            this.lblFactorSite.Size = new System.Drawing.Size(29, 41);
            this.lblFactorSite.TabIndex = 25;
            this.lblFactorSite.Text = "0";
            // 
            // lblDaryaftTorrevan
            // 
            this.lblDaryaftTorrevan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDaryaftTorrevan.AutoSize = true;
            this.lblDaryaftTorrevan.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblDaryaftTorrevan.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblDaryaftTorrevan.Location = new System.Drawing.Point(274, 134);
            this.lblDaryaftTorrevan.Margin = new System.Windows.Forms.Padding(1);
            this.lblDaryaftTorrevan.Name = "lblDaryaftTorrevan";
            this.lblDaryaftTorrevan.Size = new System.Drawing.Size(29, 41);
            this.lblDaryaftTorrevan.TabIndex = 24;
            this.lblDaryaftTorrevan.Text = "0";
            // 
            // lblDaryaftDuplicate
            // 
            this.lblDaryaftDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDaryaftDuplicate.AutoSize = true;
            this.lblDaryaftDuplicate.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblDaryaftDuplicate.ForeColor = System.Drawing.Color.Red;
            this.lblDaryaftDuplicate.Location = new System.Drawing.Point(536, 134);
            this.lblDaryaftDuplicate.Margin = new System.Windows.Forms.Padding(1);
            this.lblDaryaftDuplicate.Name = "lblDaryaftDuplicate";
            this.lblDaryaftDuplicate.Size = new System.Drawing.Size(29, 41);
            this.lblDaryaftDuplicate.TabIndex = 24;
            this.lblDaryaftDuplicate.Text = "0";
            // 
            // lblDaryaftRemain
            // 
            this.lblDaryaftRemain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDaryaftRemain.AutoSize = true;
            this.lblDaryaftRemain.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblDaryaftRemain.ForeColor = System.Drawing.Color.Red;
            this.lblDaryaftRemain.Location = new System.Drawing.Point(644, 134);
            this.lblDaryaftRemain.Margin = new System.Windows.Forms.Padding(1);
            this.lblDaryaftRemain.Name = "lblDaryaftRemain";
            this.lblDaryaftRemain.Size = new System.Drawing.Size(29, 41);
            this.lblDaryaftRemain.TabIndex = 24;
            this.lblDaryaftRemain.Text = "0";
            // 
            // lblDaryaftSite
            // 
            this.lblDaryaftSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDaryaftSite.AutoSize = true;
            this.lblDaryaftSite.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblDaryaftSite.ForeColor = System.Drawing.Color.Blue;
            this.lblDaryaftSite.Location = new System.Drawing.Point(752, 134);
            this.lblDaryaftSite.Margin = new System.Windows.Forms.Padding(1);
            this.lblDaryaftSite.Name = "lblDaryaftSite";
            this.lblDaryaftSite.Size = new System.Drawing.Size(29, 41);
            this.lblDaryaftSite.TabIndex = 24;
            this.lblDaryaftSite.Text = "0";
            // 
            // lblPreFactTorrevan
            // 
            this.lblPreFactTorrevan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreFactTorrevan.AutoSize = true;
            this.lblPreFactTorrevan.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblPreFactTorrevan.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblPreFactTorrevan.Location = new System.Drawing.Point(274, 66);
            this.lblPreFactTorrevan.Margin = new System.Windows.Forms.Padding(1);
            this.lblPreFactTorrevan.Name = "lblPreFactTorrevan";
            this.lblPreFactTorrevan.Size = new System.Drawing.Size(29, 41);
            this.lblPreFactTorrevan.TabIndex = 23;
            this.lblPreFactTorrevan.Text = "0";
            // 
            // lblPreFactDuplicate
            // 
            this.lblPreFactDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreFactDuplicate.AutoSize = true;
            this.lblPreFactDuplicate.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblPreFactDuplicate.ForeColor = System.Drawing.Color.Red;
            this.lblPreFactDuplicate.Location = new System.Drawing.Point(536, 66);
            this.lblPreFactDuplicate.Margin = new System.Windows.Forms.Padding(1);
            this.lblPreFactDuplicate.Name = "lblPreFactDuplicate";
            this.lblPreFactDuplicate.Size = new System.Drawing.Size(29, 41);
            this.lblPreFactDuplicate.TabIndex = 23;
            this.lblPreFactDuplicate.Text = "0";
            // 
            // lblPreFactRemain
            // 
            this.lblPreFactRemain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreFactRemain.AutoSize = true;
            this.lblPreFactRemain.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblPreFactRemain.ForeColor = System.Drawing.Color.Red;
            this.lblPreFactRemain.Location = new System.Drawing.Point(644, 66);
            this.lblPreFactRemain.Margin = new System.Windows.Forms.Padding(1);
            this.lblPreFactRemain.Name = "lblPreFactRemain";
            this.lblPreFactRemain.Size = new System.Drawing.Size(29, 41);
            this.lblPreFactRemain.TabIndex = 23;
            this.lblPreFactRemain.Text = "0";
            // 
            // lblPreFactSite
            // 
            this.lblPreFactSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreFactSite.AutoSize = true;
            this.lblPreFactSite.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblPreFactSite.ForeColor = System.Drawing.Color.Blue;
            this.lblPreFactSite.Location = new System.Drawing.Point(752, 66);
            this.lblPreFactSite.Margin = new System.Windows.Forms.Padding(1);
            this.lblPreFactSite.Name = "lblPreFactSite";
            this.lblPreFactSite.Size = new System.Drawing.Size(29, 41);
            this.lblPreFactSite.TabIndex = 23;
            this.lblPreFactSite.Text = "0";
            // 
            // lblReciveTorrevan
            // 
            this.lblReciveTorrevan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReciveTorrevan.AutoSize = true;
            this.lblReciveTorrevan.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblReciveTorrevan.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblReciveTorrevan.Location = new System.Drawing.Point(274, 5);
            this.lblReciveTorrevan.Margin = new System.Windows.Forms.Padding(1);
            this.lblReciveTorrevan.Name = "lblReciveTorrevan";
            this.lblReciveTorrevan.Size = new System.Drawing.Size(29, 41);
            this.lblReciveTorrevan.TabIndex = 23;
            this.lblReciveTorrevan.Text = "0";
            // 
            // lblReciveDuplicate
            // 
            this.lblReciveDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReciveDuplicate.AutoSize = true;
            this.lblReciveDuplicate.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblReciveDuplicate.ForeColor = System.Drawing.Color.Red;
            this.lblReciveDuplicate.Location = new System.Drawing.Point(536, 5);
            this.lblReciveDuplicate.Margin = new System.Windows.Forms.Padding(1);
            this.lblReciveDuplicate.Name = "lblReciveDuplicate";
            this.lblReciveDuplicate.Size = new System.Drawing.Size(29, 41);
            this.lblReciveDuplicate.TabIndex = 23;
            this.lblReciveDuplicate.Text = "0";
            // 
            // lblReciveRemain
            // 
            this.lblReciveRemain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReciveRemain.AutoSize = true;
            this.lblReciveRemain.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblReciveRemain.ForeColor = System.Drawing.Color.Red;
            this.lblReciveRemain.Location = new System.Drawing.Point(644, 5);
            this.lblReciveRemain.Margin = new System.Windows.Forms.Padding(1);
            this.lblReciveRemain.Name = "lblReciveRemain";
            this.lblReciveRemain.Size = new System.Drawing.Size(29, 41);
            this.lblReciveRemain.TabIndex = 23;
            this.lblReciveRemain.Text = "0";
            // 
            // lblReciveSite
            // 
            this.lblReciveSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReciveSite.AutoSize = true;
            this.lblReciveSite.Font = new System.Drawing.Font("IRANSans(FaNum)", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblReciveSite.ForeColor = System.Drawing.Color.Blue;
            this.lblReciveSite.Location = new System.Drawing.Point(752, 5);
            this.lblReciveSite.Margin = new System.Windows.Forms.Padding(1);
            this.lblReciveSite.Name = "lblReciveSite";
            this.lblReciveSite.Size = new System.Drawing.Size(29, 41);
            this.lblReciveSite.TabIndex = 23;
            this.lblReciveSite.Text = "0";
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Fuchsia;
            this.label23.Location = new System.Drawing.Point(119, 5);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(2, 299);
            this.label23.TabIndex = 22;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Fuchsia;
            this.label22.Location = new System.Drawing.Point(502, 5);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(2, 299);
            this.label22.TabIndex = 22;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Fuchsia;
            this.label21.Location = new System.Drawing.Point(885, 4);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(2, 299);
            this.label21.TabIndex = 22;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Blue;
            this.label19.Location = new System.Drawing.Point(9, 249);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(1069, 2);
            this.label19.TabIndex = 21;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Blue;
            this.label18.Location = new System.Drawing.Point(11, 184);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(1069, 2);
            this.label18.TabIndex = 20;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Blue;
            this.label20.Location = new System.Drawing.Point(11, 54);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(1069, 2);
            this.label20.TabIndex = 19;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Blue;
            this.label17.Location = new System.Drawing.Point(9, 119);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(1069, 2);
            this.label17.TabIndex = 19;
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(945, 265);
            this.label27.Margin = new System.Windows.Forms.Padding(1);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(119, 27);
            this.label27.TabIndex = 18;
            this.label27.Text = "انتقال بین انبارها";
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(945, 203);
            this.label24.Margin = new System.Windows.Forms.Padding(1);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(49, 27);
            this.label24.TabIndex = 18;
            this.label24.Text = "فاکتور";
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(945, 141);
            this.label25.Margin = new System.Windows.Forms.Padding(1);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(58, 27);
            this.label25.TabIndex = 18;
            this.label25.Text = "دریافت";
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(945, 17);
            this.label26.Margin = new System.Windows.Forms.Padding(1);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(72, 27);
            this.label26.TabIndex = 18;
            this.label26.Text = "رسید انبار";
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(945, 75);
            this.label16.Margin = new System.Windows.Forms.Padding(1);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(86, 27);
            this.label16.TabIndex = 18;
            this.label16.Text = "پیش فاکتور";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(9, 258);
            this.btnClose.Margin = new System.Windows.Forms.Padding(1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(92, 45);
            this.btnClose.TabIndex = 11;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "بستن";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtTaxPercent
            // 
            this.txtTaxPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaxPercent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtTaxPercent.Location = new System.Drawing.Point(156, 45);
            this.txtTaxPercent.Margin = new System.Windows.Forms.Padding(1);
            this.txtTaxPercent.Name = "txtTaxPercent";
            this.txtTaxPercent.Size = new System.Drawing.Size(20, 23);
            this.txtTaxPercent.TabIndex = 21;
            this.txtTaxPercent.Text = "9";
            this.txtTaxPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTaxPercent.TextChanged += new System.EventHandler(this.TxtMinute_TextChanged);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(120, 48);
            this.label13.Margin = new System.Windows.Forms.Padding(1);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(36, 16);
            this.label13.TabIndex = 23;
            this.label13.Text = "درصد";
            // 
            // ChkTax
            // 
            this.ChkTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkTax.AutoSize = true;
            this.ChkTax.ForeColor = System.Drawing.Color.Red;
            this.ChkTax.Location = new System.Drawing.Point(179, 46);
            this.ChkTax.Margin = new System.Windows.Forms.Padding(1);
            this.ChkTax.Name = "ChkTax";
            this.ChkTax.Size = new System.Drawing.Size(72, 20);
            this.ChkTax.TabIndex = 33;
            this.ChkTax.Text = "محاسبه";
            this.ChkTax.UseVisualStyleBackColor = true;
            // 
            // FormSyncGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1091, 533);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.GrdOrders);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.txtDetailGroup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnDetailGroup);
            this.Controls.Add(this.btnHaml);
            this.Controls.Add(this.txtService);
            this.Controls.Add(this.cmbCustomerGroup);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtBranchCode);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnBranch);
            this.Controls.Add(this.lblBranchName);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormSyncGeneral";
            this.ShowInTaskbar = true;
            this.Text = "بروزرسانی اتوماتیک سفارشات";
            this.Load += new System.EventHandler(this.FormSyncGeneral_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OrdersBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOrders)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InvBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerGroupBS)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.LinkLabel errorLog;
        private System.Windows.Forms.TextBox txtTafzilCode;
        private System.Windows.Forms.Label txtTafzilName;
        private System.Windows.Forms.Button btnSelectCust;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbInv;
        private System.Windows.Forms.BindingSource InvBS;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnStart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnReading;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.TextBox txtDaryaftAccCode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnDaryaftAcc;
        private System.Windows.Forms.Label txtDaryaftAccName;
        private System.Windows.Forms.TextBox txtDetailGroup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnDetailGroup;
        private System.Windows.Forms.Button btnHaml;
        private System.Windows.Forms.TextBox txtService;
        private System.Windows.Forms.ComboBox cmbCustomerGroup;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtBranchCode;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnBranch;
        private System.Windows.Forms.Label lblBranchName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolStripButton btnExcel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.CheckBox ChkPishDaryaft;
        private System.Windows.Forms.TextBox txtServiceCode;
        private System.Windows.Forms.Label txtServiceName;
        private System.Windows.Forms.Button btnService;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ToolStripButton btnShowReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblTransferTorrevan;
        private System.Windows.Forms.Label lblTransferSite;
        private System.Windows.Forms.Label lblFactorTorrevan;
        private System.Windows.Forms.Label lblFactorSite;
        private System.Windows.Forms.Label lblDaryaftTorrevan;
        private System.Windows.Forms.Label lblDaryaftSite;
        private System.Windows.Forms.Label lblPreFactTorrevan;
        private System.Windows.Forms.Label lblPreFactSite;
        private System.Windows.Forms.Label lblReciveTorrevan;
        private System.Windows.Forms.Label lblReciveSite;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label lblTransferDuplicate;
        private System.Windows.Forms.Label lblTransferRemain;
        private System.Windows.Forms.Label lblFactorDuplicate;
        private System.Windows.Forms.Label lblFactorRemain;
        private System.Windows.Forms.Label lblDaryaftDuplicate;
        private System.Windows.Forms.Label lblDaryaftRemain;
        private System.Windows.Forms.Label lblPreFactDuplicate;
        private System.Windows.Forms.Label lblPreFactRemain;
        private System.Windows.Forms.Label lblReciveDuplicate;
        private System.Windows.Forms.Label lblReciveRemain;
        private System.Windows.Forms.CheckBox ChkTax;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtTaxPercent;
    }
}
