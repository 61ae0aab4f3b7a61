namespace WebShopSync
{
    public partial class WooFormKalaOrderPointSync
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            Janus.Windows.GridEX.GridEXLayout grdKalaTorrevan_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WooFormKalaOrderPointSync));
            Janus.Windows.GridEX.GridEXLayout GrdInv_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.grdKalaTorrevan = new Janus.Windows.GridEX.GridEX();
            this.bsKalaTorrevan = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnLoadData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorZeroStock = new System.Windows.Forms.ToolStripSeparator();
            this.btnZeroAllStock = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.btnBulkUpdate = new System.Windows.Forms.ToolStripButton();
            this.btnGetStockFromSite = new System.Windows.Forms.ToolStripButton();
            this.btnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.btnUnselectAll = new System.Windows.Forms.ToolStripButton();
            this.btnShowErrors = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.GrdInv = new Janus.Windows.GridEX.GridEX();
            this.InvBS = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkShowKala = new System.Windows.Forms.CheckBox();
            this.pnlZeroStockProgress = new System.Windows.Forms.Panel();
            this.lblZeroStockProgress = new System.Windows.Forms.Label();
            this.prgZeroStock = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.grdKalaTorrevan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsKalaTorrevan)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdInv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InvBS)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.pnlZeroStockProgress.SuspendLayout();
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
            this.grdKalaTorrevan.Location = new System.Drawing.Point(3, 249);
            this.grdKalaTorrevan.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdKalaTorrevan.Name = "grdKalaTorrevan";
            this.grdKalaTorrevan.RecordNavigator = true;
            this.grdKalaTorrevan.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdKalaTorrevan.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdKalaTorrevan.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.RowPosition;
            this.grdKalaTorrevan.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdKalaTorrevan.Size = new System.Drawing.Size(1070, 262);
            this.grdKalaTorrevan.TabIndex = 24;
            this.grdKalaTorrevan.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.grdKalaTorrevan.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdKalaTorrevan.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.grdKalaTorrevan.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.grdKalaTorrevan.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.grdKalaTorrevan.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.grdKalaTorrevan.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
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
            this.btnAdd,
            this.btnBulkUpdate,
            this.btnGetStockFromSite,
            this.btnSelectAll,
            this.btnUnselectAll,
            this.btnShowErrors,
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.btnLoadData,
            this.toolStripSeparatorZeroStock,
            this.btnZeroAllStock,
            this.toolStripSeparator8,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1076, 39);
            this.toolStrip1.TabIndex = 357;
            this.toolStrip1.Text = "toolStrip1";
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
            // btnZeroAllStock
            // 
            this.toolStripSeparatorZeroStock.Name = "toolStripSeparatorZeroStock";
            this.toolStripSeparatorZeroStock.Size = new System.Drawing.Size(6, 39);
            this.btnZeroAllStock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnZeroAllStock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZeroAllStock.Name = "btnZeroAllStock";
            this.btnZeroAllStock.Size = new System.Drawing.Size(177, 36);
            this.btnZeroAllStock.Text = "صفر کردن موجودی کل کالاها";
            this.btnZeroAllStock.Click += new System.EventHandler(this.btnZeroAllStock_Click);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 39);
            this.btnAdd.Image = global::WebShopSync.Properties.Resources.Right;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(166, 36);
            this.btnAdd.Text = "ارسال مقدار جدید به سایت";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnBulkUpdate
            // 
            this.btnBulkUpdate.Image = global::WebShopSync.Properties.Resources.Macros;
            this.btnBulkUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBulkUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBulkUpdate.Name = "btnBulkUpdate";
            this.btnBulkUpdate.Size = new System.Drawing.Size(160, 36);
            this.btnBulkUpdate.Text = "بروزرسانی گروهی موجودی";
            this.btnBulkUpdate.Click += new System.EventHandler(this.btnBulkUpdate_Click);
            // 
            // btnGetStockFromSite
            // 
            this.btnGetStockFromSite.Image = global::WebShopSync.Properties.Resources.Left;
            this.btnGetStockFromSite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnGetStockFromSite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGetStockFromSite.Name = "btnGetStockFromSite";
            this.btnGetStockFromSite.Size = new System.Drawing.Size(160, 36);
            this.btnGetStockFromSite.Text = "دریافت موجودی از سایت";
            this.btnGetStockFromSite.Click += new System.EventHandler(this.btnGetStockFromSite_Click);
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
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 84);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1076, 469);
            this.groupBox1.TabIndex = 361;
            this.groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.GrdInv);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(3, 65);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1070, 184);
            this.groupBox3.TabIndex = 363;
            this.groupBox3.TabStop = false;
            // 
            // GrdInv
            // 
            this.GrdInv.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.GrdInv.AllowRemoveColumns = Janus.Windows.GridEX.InheritableBoolean.True;
            this.GrdInv.AutoEdit = true;
            this.GrdInv.ColumnAutoResize = true;
            this.GrdInv.DataSource = this.InvBS;
            this.GrdInv.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            GrdInv_DesignTimeLayout.LayoutString = resources.GetString("GrdInv_DesignTimeLayout.LayoutString");
            this.GrdInv.DesignTimeLayout = GrdInv_DesignTimeLayout;
            this.GrdInv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GrdInv.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.GrdInv.GroupByBoxVisible = false;
            this.GrdInv.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.GrdInv.Location = new System.Drawing.Point(3, 19);
            this.GrdInv.Name = "GrdInv";
            this.GrdInv.RecordNavigator = true;
            this.GrdInv.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.GrdInv.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.GrdInv.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.RowPosition;
            this.GrdInv.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.GrdInv.Size = new System.Drawing.Size(1064, 162);
            this.GrdInv.TabIndex = 351;
            this.GrdInv.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.GrdInv.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.GrdInv.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.GrdInv.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            this.GrdInv.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.GrdInv.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // InvBS
            // 
            this.InvBS.DataSource = typeof(Inventory.Entity.InvModel);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkShowKala);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(3, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1070, 46);
            this.groupBox2.TabIndex = 364;
            this.groupBox2.TabStop = false;
            // 
            // chkShowKala
            // 
            this.chkShowKala.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowKala.AutoSize = true;
            this.chkShowKala.ForeColor = System.Drawing.Color.Red;
            this.chkShowKala.Location = new System.Drawing.Point(935, 16);
            this.chkShowKala.Name = "chkShowKala";
            this.chkShowKala.Size = new System.Drawing.Size(126, 20);
            this.chkShowKala.TabIndex = 19;
            this.chkShowKala.Text = "نمایش همه کالاها";
            this.chkShowKala.UseVisualStyleBackColor = true;
            // 
            // pnlZeroStockProgress
            // 
            this.pnlZeroStockProgress.Controls.Add(this.prgZeroStock);
            this.pnlZeroStockProgress.Controls.Add(this.lblZeroStockProgress);
            this.pnlZeroStockProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlZeroStockProgress.Location = new System.Drawing.Point(0, 39);
            this.pnlZeroStockProgress.Name = "pnlZeroStockProgress";
            this.pnlZeroStockProgress.Size = new System.Drawing.Size(1076, 45);
            this.pnlZeroStockProgress.TabIndex = 365;
            // 
            // lblZeroStockProgress
            // 
            this.lblZeroStockProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZeroStockProgress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblZeroStockProgress.Location = new System.Drawing.Point(9, 1);
            this.lblZeroStockProgress.Name = "lblZeroStockProgress";
            this.lblZeroStockProgress.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblZeroStockProgress.Size = new System.Drawing.Size(1058, 21);
            this.lblZeroStockProgress.TabIndex = 0;
            this.lblZeroStockProgress.Text = "آماده";
            this.lblZeroStockProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // prgZeroStock
            // 
            this.prgZeroStock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgZeroStock.Location = new System.Drawing.Point(9, 25);
            this.prgZeroStock.Name = "prgZeroStock";
            this.prgZeroStock.Size = new System.Drawing.Size(1058, 14);
            this.prgZeroStock.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgZeroStock.TabIndex = 1;
            // 
            // WooFormKalaOrderPointSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1076, 553);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlZeroStockProgress);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WooFormKalaOrderPointSync";
            this.Text = "هماهنگ سازی اطلاعات کالاها";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.WooFormKalaSync_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdKalaTorrevan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsKalaTorrevan)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GrdInv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InvBS)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlZeroStockProgress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Janus.Windows.GridEX.GridEX grdKalaTorrevan;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnLoadData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorZeroStock;
        private System.Windows.Forms.ToolStripButton btnZeroAllStock;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.BindingSource bsKalaTorrevan;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnBulkUpdate;
        private System.Windows.Forms.ToolStripButton btnGetStockFromSite;
        private System.Windows.Forms.ToolStripButton btnSelectAll;
        private System.Windows.Forms.ToolStripButton btnUnselectAll;
        private System.Windows.Forms.ToolStripButton btnShowErrors;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private Janus.Windows.GridEX.GridEX GrdInv;
        private System.Windows.Forms.BindingSource InvBS;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkShowKala;
        private System.Windows.Forms.Panel pnlZeroStockProgress;
        private System.Windows.Forms.Label lblZeroStockProgress;
        private System.Windows.Forms.ProgressBar prgZeroStock;
    }
}
