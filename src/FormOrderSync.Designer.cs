namespace WebShopSync
{
    partial class FormOrderSync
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
            Janus.Windows.GridEX.GridEXLayout grdOrders_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrderSync));
            this.button1 = new System.Windows.Forms.Button();
            this.grdOrders = new Janus.Windows.GridEX.GridEX();
            this.bsOrders = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnLoadData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSaveAsOld = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnZeroAllStock = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.lblZeroStockProgress = new System.Windows.Forms.Label();
            this.prgZeroStock = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrders)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 358;
            // 
            // grdOrders
            // 
            this.grdOrders.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.grdOrders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdOrders.DataSource = this.bsOrders;
            this.grdOrders.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            grdOrders_DesignTimeLayout.LayoutString = resources.GetString("grdOrders_DesignTimeLayout.LayoutString");
            this.grdOrders.DesignTimeLayout = grdOrders_DesignTimeLayout;
            this.grdOrders.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdOrders.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.grdOrders.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.grdOrders.GroupByBoxVisible = false;
            this.grdOrders.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grdOrders.Location = new System.Drawing.Point(12, 93);
            this.grdOrders.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.RecordNavigator = true;
            this.grdOrders.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdOrders.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdOrders.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.RowIndex;
            this.grdOrders.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdOrders.Size = new System.Drawing.Size(860, 446);
            this.grdOrders.TabIndex = 24;
            this.grdOrders.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.grdOrders.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdOrders.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.grdOrders.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdOrders.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.grdOrders.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.grdOrders.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.grdOrders.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // bsOrders
            // 
            this.bsOrders.DataSource = typeof(WebShopSync.TorrevanSaleRequestModel);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLoadData,
            this.toolStripSeparator8,
            this.btnSaveAsOld,
            this.toolStripSeparator1,
            this.btnZeroAllStock,
            this.toolStripSeparator2,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(884, 39);
            this.toolStrip1.TabIndex = 357;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnLoadData
            // 
            this.btnLoadData.Image = global::WebShopSync.Properties.Resources.Macros;
            this.btnLoadData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(121, 36);
            this.btnLoadData.Text = "نمایش اطلاعات";
            this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 39);
            // 
            // btnSaveAsOld
            // 
            this.btnSaveAsOld.Image = global::WebShopSync.Properties.Resources.Asterisk;
            this.btnSaveAsOld.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveAsOld.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAsOld.Name = "btnSaveAsOld";
            this.btnSaveAsOld.Size = new System.Drawing.Size(236, 36);
            this.btnSaveAsOld.Text = "ثبت اطلاعات به عنوان سفارشات قبلی";
            this.btnSaveAsOld.Click += new System.EventHandler(this.btnSaveAsOld_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // btnZeroAllStock
            // 
            this.btnZeroAllStock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZeroAllStock.Name = "btnZeroAllStock";
            this.btnZeroAllStock.Size = new System.Drawing.Size(190, 36);
            this.btnZeroAllStock.Text = "صفر کردن موجودی کل کالاها";
            this.btnZeroAllStock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnZeroAllStock.Click += new System.EventHandler(this.btnZeroAllStock_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // btnExit
            // 
            this.btnExit.Image = global::WebShopSync.Properties.Resources.restore_f2;
            this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(68, 36);
            this.btnExit.Text = "خروج";
            this.btnExit.ToolTipText = "Esc";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblZeroStockProgress
            // 
            this.lblZeroStockProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZeroStockProgress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblZeroStockProgress.Location = new System.Drawing.Point(12, 43);
            this.lblZeroStockProgress.Name = "lblZeroStockProgress";
            this.lblZeroStockProgress.Size = new System.Drawing.Size(860, 22);
            this.lblZeroStockProgress.TabIndex = 359;
            this.lblZeroStockProgress.Text = "آماده";
            this.lblZeroStockProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblZeroStockProgress.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // prgZeroStock
            // 
            this.prgZeroStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.prgZeroStock.Location = new System.Drawing.Point(12, 68);
            this.prgZeroStock.Name = "prgZeroStock";
            this.prgZeroStock.Size = new System.Drawing.Size(860, 14);
            this.prgZeroStock.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgZeroStock.TabIndex = 360;
            // 
            // FormOrderSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 553);
            this.Controls.Add(this.prgZeroStock);
            this.Controls.Add(this.lblZeroStockProgress);
            this.Controls.Add(this.grdOrders);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormOrderSync";
            this.Text = "هماهنگ سازی اطلاعات سفارشات";
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrders)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }
        private System.Windows.Forms.Button button1;
        private Janus.Windows.GridEX.GridEX grdOrders;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnLoadData;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton btnSaveAsOld;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnZeroAllStock;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Label lblZeroStockProgress;
        private System.Windows.Forms.ProgressBar prgZeroStock;
        private System.Windows.Forms.BindingSource bsOrders;
    }
}
