namespace WebShopSync
{
    partial class FormCustomerList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomerList));
            this.CustomerBS = new System.Windows.Forms.BindingSource(this.components);
            this.grdCustomers = new Janus.Windows.GridEX.GridEX();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomers)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdCustomers
            // 
            this.grdCustomers.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.grdCustomers.AllowRemoveColumns = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdCustomers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdCustomers.DataSource = this.CustomerBS;
            this.grdCustomers.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            grdCustomers_DesignTimeLayout.LayoutString = resources.GetString("grdCustomers_DesignTimeLayout.LayoutString");
            this.grdCustomers.DesignTimeLayout = grdCustomers_DesignTimeLayout;
            this.grdCustomers.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdCustomers.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.grdCustomers.Font = new System.Drawing.Font("Tahoma", 9F);
            this.grdCustomers.GroupByBoxVisible = false;
            this.grdCustomers.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grdCustomers.Location = new System.Drawing.Point(12, 44);
            this.grdCustomers.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdCustomers.Name = "grdCustomers";
            this.grdCustomers.RecordNavigator = true;
            this.grdCustomers.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdCustomers.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdCustomers.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.RowIndex;
            this.grdCustomers.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdCustomers.Size = new System.Drawing.Size(730, 401);
            this.grdCustomers.TabIndex = 24;
            this.grdCustomers.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.grdCustomers.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdCustomers.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.grdCustomers.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdCustomers.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.grdCustomers.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.grdCustomers.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.grdCustomers.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelect,
            this.toolStripSeparator8,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(754, 39);
            this.toolStrip1.TabIndex = 358;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSelect
            // 
            this.btnSelect.Image = global::WebShopSync.Properties.Resources.apply_f2Item;
            this.btnSelect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(72, 36);
            this.btnSelect.Text = "انتخاب";
            this.btnSelect.Click += new System.EventHandler(this.btnSelectCustomer_Click);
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
            // FormCustomerList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 459);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.grdCustomers);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormCustomerList";
            this.Text = "انتخاب مشتری";
            ((System.ComponentModel.ISupportInitialize)(this.CustomerBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomers)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }
        private System.Windows.Forms.BindingSource CustomerBS;
        private Janus.Windows.GridEX.GridEX grdCustomers;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton btnExit;
    }
}
