/*
 * Shows a caller's DataTable in a grid so one row can be picked; Select puts the current row in
 * drCustomer and returns OK, and Exit returns Cancel.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DPA.CommonLibrary;

namespace WebShopSync
{
    public partial class FormCustomerList : frmBase
    {
        private DataTable dtCustomer { get; set; }
        public DataRow drCustomer { get; set; }
        public FormCustomerList(DataTable dt)
        {
            InitializeComponent();
            dtCustomer = dt;
            CustomerBS.DataSource = dtCustomer;
        }

        private void btnSelectCustomer_Click(object sender, EventArgs e)
        {
            // With no current row the dialog stays open and drCustomer is left unchanged.
            if (CustomerBS.Current == null)
                return;

            // A BindingSource over a DataTable holds DataRowView items, so Row is the caller's own
            // DataRow and not a copy.
            drCustomer = ((DataRowView)CustomerBS.Current).Row;
            this.DialogResult = DialogResult.OK;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
