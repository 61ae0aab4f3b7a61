/*
 * UI tests of NopCustomersForm. The form lists the shop's customers next to the ERP customers
 * linked to them, and links a customer to an ERP customer picked from a list. Test customers are
 * created in the shop over HTTP at Url and written into tblCustomer directly. They are named with
 * a random tag so rows from other runs can be told apart. The tests drive the form through its
 * handlers and read results from its grid after checking one of its radio buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Xunit;

namespace WebShopSync.Tests
{
    public class NopCustomersTests
    {
        const string Url = "http://127.0.0.1:8080/";
        /// <summary>
        /// Six hex characters that make names, e-mail addresses and customer numbers unique to this
        /// test.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);

        public NopCustomersTests()
        {
            BuyAndSale.CGolobalValue.sqlconectionString = Db.ConnectionString;
            CGlobalValue.BaseUrl = Url;
            CGlobalValue.Account = "nop-token";
            FormMain.PrepareTables();
        }

        long ShopCustomer(string name)
        {
            // Creates a customer in the shop and returns the id found under customer.id in the
            // reply.
            return (long)Shop.Post(Url + "api/customers", new { first_name = name, last_name = tag, email = name + "@" + tag + ".test" })["customer"]["id"];
        }

        Guid ErpCustomer(string no, object webShopId)
        {
            // A WebShopID ties the ERP customer to a shop customer, and DBNull leaves it unlinked.
            // The generated GCustomerID is read back by CustNo.
            return (Guid)Db.Scalar("INSERT INTO tblCustomer (CustNo, CustName, CustTypeCode, WebShopID) VALUES (@no, @name, 2, @shop) SELECT GCustomerID FROM tblCustomer WHERE CustNo = @no",
                "@no", no, "@name", "ERP " + no, "@shop", webShopId);
        }

        static List<CustomerModel> Rows(NopCustomersForm form, string radio)
        {
            // The checked radio button decides which customers the grid shows before its bound
            // rows are read.
            Ui.Get<RadioButton>(form, radio).Checked = true;
            return Ui.Get<GridEX>(form, "grdCustomers").GetRows().Select(r => (CustomerModel)r.DataRow).ToList();
        }

        /// <summary>Clicks "..." and, in the list it opens, selects the ERP customer.</summary>
        static void Pick(NopCustomersForm form, Guid customer)
        {
            // The timer ticks while the "..." click is still running, so the list that click opens
            // is found and answered from inside it. Ticks that fire before the list is visible do
            // nothing.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var list = Application.OpenForms.OfType<FormCustomerList>().FirstOrDefault(f => f.Visible);
                    if (list == null) return;
                    var bs = Ui.Get<BindingSource>(list, "CustomerBS");
                    // If the customer is not in the list, FindIndex gives -1.
                    bs.Position = bs.List.Cast<DataRowView>().ToList().FindIndex(r => (Guid)r["GCustomerID"] == customer);
                    Ui.Click(list, "btnSelectCustomer_Click");
                };
                timer.Start();
                Ui.Click(form, "btnSelectCustomer_Click");
            }
        }

        [Fact]
        public void LoadPairsLinkedCustomersAndOkLinksTheCurrentOneToThePickedErpCustomer()
        {
            long linked = ShopCustomer("Linked"), fresh = ShopCustomer("Fresh");
            // One shop customer is linked up front; the other is left for the form to link.
            ErpCustomer(tag + "-L", linked.ToString());
            Guid picked = ErpCustomer(tag + "-P", DBNull.Value);

            using (var form = new NopCustomersForm())
            {
                form.Show();
                Ui.Click(form, "btnLoadData_Click");
                Assert.Equal(tag + "-L", Rows(form, "radioButtonAllCustomer").Single(r => r.shcustomerId == linked).bCustNo);
                var unlinked = Rows(form, "radioButtonNewCustomer");
                Assert.DoesNotContain(unlinked, r => r.shcustomerId == linked);

                // Moves the form's current row to the fresh customer, which OK then links.
                Ui.Get<BindingSource>(form, "bsCustomers").Position = unlinked.FindIndex(r => r.shcustomerId == fresh);
                Pick(form, picked);
                Ui.Click(form, "btnOk_Click");

                // Reloading shows that the link was saved, with the picked customer's id and name.
                Ui.Click(form, "btnLoadData_Click");
                var row = Rows(form, "radioButtonAllCustomer").Single(r => r.shcustomerId == fresh);
                Assert.Equal(picked, row.bGCustomerID);
                Assert.Equal("ERP " + tag + "-P", row.bCustName);
            }
        }

        [Fact]
        public void OkWithNoErpCustomerPickedSaysSo()
        {
            using (var form = new NopCustomersForm())
            {
                form.Show();
                var seen = Ui.Watch(() =>
                {
                    // With nothing chosen at all, OK shows the message as well.
                    Ui.Click(form, "btnOk_Click");
                    // A number typed, not picked; then a picked one while the grid has no rows.
                    Ui.Get<TextBox>(form, "txtCustNo").Text = "1";
                    Ui.Click(form, "btnOk_Click");
                    Ui.Get<TextBox>(form, "txtCustNo").Tag = Guid.NewGuid();
                    Ui.Click(form, "btnOk_Click");
                }, DialogResult.OK, DialogResult.OK, DialogResult.OK);
                // Each of the three OK clicks shows the same message once.
                Assert.Equal(Enumerable.Repeat("هیچ مشتری انتخاب نشده است", 3), seen);
            }
        }
    }
}
