/*
 * Shows a caller-supplied DataTable as a read-only pick list; select stores the current row in
 * drKala and sets the dialog result to OK, while exit sets Cancel, so drKala is meaningful only
 * after OK.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DPA.CommonLibrary;

namespace WebShopSync
{
    public partial class FormKalaList : frmBase
    {
        private DataTable dtKala { get; set; }
        public DataRow drKala { get; set; }
        public FormKalaList(DataTable dt)
        {
            InitializeComponent();
            dtKala = dt;
            KalaBS.DataSource = dtKala;
        }

        private void btnSelectKala_Click(object sender, EventArgs e)
        {
            // An empty table leaves no current row, so the dialog stays open and drKala keeps its
            // previous value.
            if (KalaBS.Current == null)
                return;

            drKala = ((DataRowView)KalaBS.Current).Row;
            this.DialogResult = DialogResult.OK;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
