namespace WebShopSync
{
    partial class NopCustomersForm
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
            Janus.Windows.GridEX.GridEXLayout grdCustomers_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NopCustomersForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnLoadData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCustName = new System.Windows.Forms.TextBox();
            this.txtCustNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectCustomer = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.radioButtonAllCustomer = new System.Windows.Forms.RadioButton();
            this.radioButtonNewCustomer = new System.Windows.Forms.RadioButton();
            this.grdCustomers = new Janus.Windows.GridEX.GridEX();
            this.bsCustomers = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCustomers)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLoadData,
            this.toolStripSeparator8,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(957, 39);
            this.toolStrip1.TabIndex = 358;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnLoadData
            // 
            this.btnLoadData.Image = global::WebShopSync.Properties.Resources.Macros;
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
            this.groupBox1.Controls.Add(this.txtCustName);
            this.groupBox1.Controls.Add(this.txtCustNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnSelectCustomer);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.radioButtonAllCustomer);
            this.groupBox1.Controls.Add(this.radioButtonNewCustomer);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(957, 61);
            this.groupBox1.TabIndex = 360;
            this.groupBox1.TabStop = false;
            // 
            // txtCustName
            // 
            this.txtCustName.Location = new System.Drawing.Point(91, 21);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.ReadOnly = true;
            this.txtCustName.Size = new System.Drawing.Size(275, 23);
            this.txtCustName.TabIndex = 6;
            // 
            // txtCustNo
            // 
            this.txtCustNo.Location = new System.Drawing.Point(406, 21);
            this.txtCustNo.Name = "txtCustNo";
            this.txtCustNo.Size = new System.Drawing.Size(67, 23);
            this.txtCustNo.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(479, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "انتخاب مشتری";
            // 
            // btnSelectCustomer
            // 
            this.btnSelectCustomer.Location = new System.Drawing.Point(372, 21);
            this.btnSelectCustomer.Name = "btnSelectCustomer";
            this.btnSelectCustomer.Size = new System.Drawing.Size(28, 23);
            this.btnSelectCustomer.TabIndex = 3;
            this.btnSelectCustomer.Text = "...";
            this.btnSelectCustomer.UseVisualStyleBackColor = true;
            this.btnSelectCustomer.Click += new System.EventHandler(this.btnSelectCustomer_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(13, 21);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(72, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "تایید";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // radioButtonAllCustomer
            // 
            this.radioButtonAllCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonAllCustomer.AutoSize = true;
            this.radioButtonAllCustomer.Location = new System.Drawing.Point(710, 22);
            this.radioButtonAllCustomer.Name = "radioButtonAllCustomer";
            this.radioButtonAllCustomer.Size = new System.Drawing.Size(102, 20);
            this.radioButtonAllCustomer.TabIndex = 1;
            this.radioButtonAllCustomer.Text = "همه مشتریان";
            this.radioButtonAllCustomer.UseVisualStyleBackColor = true;
            this.radioButtonAllCustomer.CheckedChanged += new System.EventHandler(this.radioButtonAllCustomer_CheckedChanged);
            // 
            // radioButtonNewCustomer
            // 
            this.radioButtonNewCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonNewCustomer.AutoSize = true;
            this.radioButtonNewCustomer.Checked = true;
            this.radioButtonNewCustomer.Location = new System.Drawing.Point(840, 22);
            this.radioButtonNewCustomer.Name = "radioButtonNewCustomer";
            this.radioButtonNewCustomer.Size = new System.Drawing.Size(105, 20);
            this.radioButtonNewCustomer.TabIndex = 0;
            this.radioButtonNewCustomer.TabStop = true;
            this.radioButtonNewCustomer.Text = "مشتریان جدید";
            this.radioButtonNewCustomer.UseVisualStyleBackColor = true;
            this.radioButtonNewCustomer.CheckedChanged += new System.EventHandler(this.radioButtonNewCustomer_CheckedChanged);
            // 
            // grdCustomers
            // 
            this.grdCustomers.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.grdCustomers.AllowRemoveColumns = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdCustomers.DataSource = this.bsCustomers;
            this.grdCustomers.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            grdCustomers_DesignTimeLayout.LayoutString = resources.GetString("grdCustomers_DesignTimeLayout.LayoutString");
            this.grdCustomers.DesignTimeLayout = grdCustomers_DesignTimeLayout;
            this.grdCustomers.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdCustomers.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhileTyping;
            this.grdCustomers.Font = new System.Drawing.Font("Tahoma", 9F);
            this.grdCustomers.GroupByBoxVisible = false;
            this.grdCustomers.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grdCustomers.Location = new System.Drawing.Point(12, 108);
            this.grdCustomers.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdCustomers.Name = "grdCustomers";
            this.grdCustomers.RecordNavigator = true;
            this.grdCustomers.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdCustomers.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdCustomers.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.SelectMarker;
            this.grdCustomers.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdCustomers.Size = new System.Drawing.Size(933, 428);
            this.grdCustomers.TabIndex = 361;
            this.grdCustomers.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.grdCustomers.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdCustomers.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.grdCustomers.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.grdCustomers.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.grdCustomers.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.grdCustomers.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            // 
            // bsCustomers
            // 
            this.bsCustomers.DataSource = typeof(WebShopSync.CustomerModel);
            // 
            // NopCustomersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 550);
            this.Controls.Add(this.grdCustomers);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NopCustomersForm";
            this.Text = "NopCustomersForm";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCustomers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnLoadData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtCustName;
        private System.Windows.Forms.TextBox txtCustNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelectCustomer;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.RadioButton radioButtonAllCustomer;
        private System.Windows.Forms.RadioButton radioButtonNewCustomer;
        private Janus.Windows.GridEX.GridEX grdCustomers;
        private System.Windows.Forms.BindingSource bsCustomers;
    }
}
