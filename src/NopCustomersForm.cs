/*
 * Lists the web shop customers fetched through CustomersFactory beside the local customer each one
 * is linked to, and lets the user link a shop customer that has no local match. Loading pairs each
 * shop customer with the local row whose WebShopID equals its Id. SetFilter shows only unlinked
 * customers when the new-customers option is checked. The OK button saves the chosen local
 * customer's GCustomerID against the selected grid row. Saving needs loaded data and a customer
 * picked with the browse button, because the grid's current row and the number box's Tag are both
 * checked first.
 */
using DPA.CommonLibrary;
using NopSharp.Factories;
using NopSharp.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace WebShopSync
{
    public partial class NopCustomersForm : frmBase
    {
        public NopCustomersForm()
        {
            InitializeComponent();
            // Field initializers run before this body, so the token and URL are read from
            // CGlobalValue once, when the form is created.
            customersFactory = new CustomersFactory(accessToken, serverUrl);
        }

        CustomersFactory customersFactory;
        public DataSet dsCustomer { get; set; }
        public DataTable dtCustomer { get; set; }
        string accessToken = CGlobalValue.Account;
        string serverUrl = CGlobalValue.BaseUrl;

        public List<CustomerModel> lstTorrevanCustomer = new List<CustomerModel>();

        private void btnLoadData_Click(object sender, EventArgs e)
        {
            WebShopDAL.AddFieldToCustomer();
            bsCustomers.Clear();
            lstTorrevanCustomer.Clear();
            var customers = customersFactory.GetCustomers();
            dsCustomer = WebShopDAL.GetCustomerFromTorrevan();
            dtCustomer = dsCustomer.Tables[0];
            foreach (var item in customers)
            {
                CustomerModel model = new CustomerModel();
                model.shcustomerId = item.Id;
                model.shCustomerName = item.FirstName + " " + item.LastName;
                // This scans every local row for each shop customer and stops at the first match.
                // Rows with a null WebShopID are skipped, and a non-numeric one makes long.Parse
                // throw. Example: shop Id 42 matches a row whose WebShopID is "42"; with no match,
                // bCustNo stays null, which SetFilter treats as a new customer.
                foreach (DataRow dr in dtCustomer.Rows)
                {
                    if (dr["WebShopID"] != DBNull.Value)
                    {
                        if (long.Parse(dr["WebShopID"].ToString()) == model.shcustomerId)
                        {
                            model.bGCustomerID = new Guid(dr["GCustomerID"].ToString());
                            model.bCustNo = dr["CustNo"].ToString();
                            model.bCustName = dr["CustName"].ToString();
                            model.bPhone = dr["Phone"].ToString();
                            model.bMobile = dr["Mobile"].ToString();
                            break;
                        }
                    }
                }
                lstTorrevanCustomer.Add(model);
            }
            bsCustomers.DataSource = lstTorrevanCustomer;
            SetFilter();
        }

        private void SetFilter()
        {
            // The new-customers view binds a filtered copy, so removing a row from it leaves
            // lstTorrevanCustomer intact; the all-customers view binds the master list itself.
            if (radioButtonNewCustomer.Checked)
                bsCustomers.DataSource = lstTorrevanCustomer.Where(p => p.bCustNo == null).ToList();
            else
                bsCustomers.DataSource = lstTorrevanCustomer;
        }

        /// <summary>
        /// Switching options raises CheckedChanged on both radio buttons, so SetFilter runs twice
        /// with the same result.
        /// </summary>
        private void radioButtonNewCustomer_CheckedChanged(object sender, EventArgs e)
        {
            SetFilter();
        }

        private void radioButtonAllCustomer_CheckedChanged(object sender, EventArgs e)
        {
            SetFilter();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSelectCustomer_Click(object sender, EventArgs e)
        {
            FormCustomerList f = new FormCustomerList(dtCustomer);
            if (f.ShowDialog() == DialogResult.OK)
            {
                txtCustNo.Tag = f.drCustomer["GCustomerID"].ToString();
                txtCustNo.Text = f.drCustomer["CustNo"].ToString();
                txtCustName.Text = f.drCustomer["CustName"].ToString();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if((txtCustNo.Text == string.Empty && txtCustName.Text == string.Empty) || txtCustNo.Tag == null || bsCustomers.Current == null)
            {
                FMessageBox.Show("هیچ مشتری انتخاب نشده است");
                return;
            }
            Guid gCustomerId = new Guid(txtCustNo.Tag.ToString());
            CustomerModel model = bsCustomers.Current as CustomerModel;
            WebShopDAL.UpdateCustomer(gCustomerId,model.shcustomerId);
            // Setting bCustNo keeps this model out of the new-customers filter on later SetFilter
            // calls. RemoveCurrent then drops it from the bound list, which in the all-customers
            // view is lstTorrevanCustomer itself.
            model.bGCustomerID = gCustomerId;
            model.bCustNo = txtCustNo.Text;
            model.bCustName = txtCustName.Text;
            bsCustomers.RemoveCurrent();
            grdCustomers.Refetch();
        }
    }
}
