/*
 * Compares the products of a WooCommerce shop, read one page at a time through WooCommerceNET,
 * with the product records the local database holds for a chosen branch. Both lists appear side by
 * side, each row carrying a Status code, and changes are pushed in either direction. The intended
 * order is: pick a branch with btnBranch_Click, load with btnLoadData_Click, check rows, then
 * press btnAdd_Click. Loading matches the two lists by SKU and by the stored WebShopID. Adding
 * sends checked database rows to the shop, as simple products or as one variable product, and
 * writes the new shop ids back; checked site rows are linked into the database. lstSiteKala,
 * lstTorrevanKala and their binding sources hold the shared state, and the Status values drive
 * both what btnAdd_Click does and how the FormattingRow handlers colour the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using BuyAndSale.Business;
using BuyAndSale.Entity;
using DPA.CommonLibrary;
using System.Data.SqlClient;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v3;

namespace WebShopSync
{
    public class WooFormKalaSync : frmBase
    {
        /// <summary>
        /// Never configured beyond the designer defaults; it is added to the form with a zero
        /// location.
        /// </summary>
        private Button button1;
        /// <summary>
        /// REST client built once in the constructor from the CGlobalValue shop address and
        /// credentials; wc wraps it, and every shop call on this form goes through wc.
        /// </summary>
        private RestAPI rest = null;
        private WCObject wc = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so the grids and controls exist before any handler
        /// can fire; the shop client is then created without any network call.
        /// </summary>
        public WooFormKalaSync()
        {
            InitializeComponent();
            rest = new RestAPI(CGlobalValue.BaseUrl, CGlobalValue.Account, CGlobalValue.Password, true);
            wc = new WCObject(rest);
        }

        public DataSet dsKala
        {
            get;
            set;
        }


        /// <summary>
        /// Handed to FormKalaList by btnSelectKala_Click.
        /// </summary>
        public DataTable dtKala
        {
            get;
            set;
        }

        /// <summary>
        /// Reads one page of shop products, expanding variable products into their variations, then
        /// optionally reads the branch's database products. Both lists are classified against each
        /// other and bound to the two grids. btnNext_Click and btnPerv_Click call this directly
        /// with null arguments, which it never reads.
        /// </summary>
        private async void btnLoadData_Click(object sender, EventArgs e)
        {
            // txtBranchCode is read-only and is filled only together with its Tag by
            // btnBranch_Click, so non-empty text means the Tag used at the database read holds a
            // branch id.
            if (txtBranchCode.Text == "")
            {
                FMessageBox.Show("مرکز فروش را انتخاب نمایید.");
                return;
            }

            // Create and show progress form
            ProgressForm progressForm = new ProgressForm("در حال دریافت اطلاعات از سایت...");
            // With an owner, the progress window stays above this form while the form itself is
            // disabled.
            progressForm.Owner = this;
            progressForm.Show();

            // Disable main form
            this.Enabled = false;
            // Pumps messages once so the progress window paints before the first await.
            Application.DoEvents();

            try
            {
                // Both lists are replaced on every load. When the database list is not reread,
                // bsKalaTorrevan stays bound to the earlier list while lstTorrevanKala is left
                // empty. btnAdd_Click and CreateSimpleProducts walk bsKalaTorrevan, so they still
                // see the earlier rows.
                lstTorrevanKala = new List<KalaModel>();
                lstSiteKala = new List<KalaModel>();
                List<Product> products = new List<Product>();
                Dictionary<string, string> PFilter = new Dictionary<string, string>();
                string page = txtPage.Text;
                // Load sets SelectedIndex to 0, so SelectedItem holds one of the five page sizes
                // here.
                string per_page = cmbPerPage.SelectedItem.ToString();
                PFilter.Add("page", page);
                PFilter.Add("per_page", per_page);
                // A dictionary cannot hold the same key twice, so the further _fields[] parameters
                // are written into the value of the one entry. This limits the response to the
                // listed fields.
                PFilter.Add("_fields[]", "id&_fields[]=name&_fields[]=sku&_fields[]=regular_price&_fields[]=variations");

                Dictionary<string, string> VFilter = new Dictionary<string, string>();
                VFilter.Add("_fields[]", "id&_fields[]=attributes&_fields[]=sku&_fields[]=regular_price");
                // Variations are fetched with one request of up to 100 per product; no further
                // variation pages are requested.
                VFilter.Add("per_page", "100");
                try
                {
                    progressForm.UpdateMessage("در حال دریافت لیست محصولات...");
                    Application.DoEvents();

                    // Only the page named by txtPage is fetched, so every later check against
                    // lstSiteKala sees this page alone.
                    List<Product> pageProducts = await wc.Product.GetAll(PFilter);
                    int totalCount = pageProducts.Count;
                    int currentIndex = 0;
                    foreach (var p in pageProducts)
                    {
                        currentIndex++;
                        progressForm.UpdateMessage($"در حال پردازش محصول {currentIndex} از {totalCount}...");
                        Application.DoEvents();

                        // A product with variations is replaced by one row per variation; the
                        // parent itself gets no row of its own.
                        if (p.variations.Count > 0)
                        {
                            List<Variation> variable = await wc.Product.Variations.GetAll(p.id, VFilter);
                            foreach (var v in variable)
                            {
                                // Example: parent "Shirt" whose variation has options "Red" and
                                // "L" becomes "Shirt Red L".
                                string variationName = p.name + " " + string.Join(" ", v.attributes.Select(a => a.option));
                                products.Add(new Product()
                                {
                                    id = v.id,
                                    sku = v.sku,
                                    name = variationName,
                                    regular_price = v.regular_price,
                                    parent_id = p.id
                                });
                            }
                        }
                        else products.Add(p);
                    }

                    progressForm.UpdateMessage("در حال دریافت اطلاعات از دیتابیس...");
                    // A full page suggests more may follow. With per_page 10, returning 10 parents
                    // enables Next; returning 7 disables it. The count is of parent products,
                    // before the variations are expanded.
                    btnNext.Enabled = (pageProducts.Count >= per_page.ToInt(0));
                    btnPerv.Enabled = page.ToInt(0) > 1;
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    CGlobalValue.Log("Error in btnLoadData: " + ex.Message);
                    FMessageBox.Show("خطا در بارگذاری داده‌ها: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // This return still passes through the outer finally, which re-enables the
                    // form and closes the progress window.
                    return;
                }

                List<Model.WooKalaModel> lst = new List<Model.WooKalaModel>();
                // The database list is read on the first load, while the grid is still empty, or
                // whenever the reload box is checked; otherwise the existing database grid is
                // kept.
                bool loadTorrevanData = chkLoadAgain.Checked || bsKalaTorrevan.Count == 0;
                if (loadTorrevanData)
                {
                    progressForm.UpdateMessage("در حال دریافت اطلاعات از دیتابیس باتیز...");
                    Application.DoEvents();
                    // The Tag holds the GBranchId set by btnBranch_Click and is converted to a
                    // Guid for the query.
                    lst = DataAccess.WooKalaDAL.SelectAllWithPrice(txtBranchCode.Tag.ToString().ToGuid());
                }

                progressForm.UpdateMessage("در حال آماده‌سازی داده‌ها...");
                Application.DoEvents();

                foreach (var product in products)
                {
                    KalaModel siteKala = new KalaModel();
                    // Variations were copied into Product objects with parent_id set, so pshkalaId
                    // ends up non-zero only for variation rows.
                    siteKala.shkalaId = (long)product.id.Value;
                    if (product.parent_id.HasValue)
                        siteKala.pshkalaId = (long)product.parent_id.Value;
                    siteKala.shkalaName = product.name;
                    siteKala.shprice = product.regular_price.HasValue ? product.regular_price.Value : 0;
                    siteKala.bKalaNo = product.sku;
                    // Site rows: 0 has no SKU (red), 1 has a SKU the database lacks (white), 2 is
                    // matched (green). A row is checked against the database only when it was just
                    // reread.
                    if (string.IsNullOrEmpty(product.sku))
                    {
                        siteKala.Status = 0;
                        siteKala.Error = ("این کالا فاقد SKU میباشد");
                    }
                    else if (loadTorrevanData && !string.IsNullOrEmpty(product.sku) && !lst.Exists(p => p.KalaNo == product.sku))
                    {
                        siteKala.Status = 1;
                        siteKala.Error = ("این شناسه کالا (sku : [" + product.sku + "]) در نرم افزار باتیز وجود ندارد");
                    }
                    else
                    {
                        siteKala.Status = 2;
                        siteKala.Error = "";
                    }
                    lstSiteKala.Add(siteKala);
                }

                // Rebinding to the new list replaces whatever the site grid showed for the
                // previous page.
                bsKalaSite.DataSource = lstSiteKala;
                grdKalaSite.Refetch();

                if (loadTorrevanData)
                {
                    foreach (var mdl in lst)
                    {
                        KalaModel TorrevanKala = new KalaModel();
                        TorrevanKala.bGKalaID = mdl.GKalaID;
                        TorrevanKala.shkalaId = mdl.WebShopID;
                        TorrevanKala.pshkalaId = mdl.PWebShopID;
                        TorrevanKala.bKalaName = mdl.KalaName;
                        TorrevanKala.bKalaNo = mdl.KalaNo;
                        TorrevanKala.shprice = mdl.Price;
                        TorrevanKala.Desc = mdl.KalaDesc;
                        // lstSiteKala holds only the current page, so a linked product that sits
                        // on another page also lands in Status 0; CreateSimpleProducts and
                        // CreateVariableProduct recheck such rows with OnSite.
                        if (mdl.WebShopID > 0 && !lstSiteKala.Exists(p => p.shkalaId == mdl.WebShopID))
                        {
                            TorrevanKala.Status = 0;
                            TorrevanKala.Error = (string.Format("کالا با شناسه (WebShopID : [{0}]) در سایت وجود ندارد", mdl.WebShopID));
                        }
                        else if (mdl.WebShopID > 0 && lstSiteKala.Exists(p => p.shkalaId == mdl.WebShopID))
                        {
                            TorrevanKala.Status = 1;
                        }
                        else if (mdl.WebShopID == 0)
                        {
                            // Status 2 marks a record not linked to any shop product. A negative
                            // WebShopID passes none of the three tests and keeps the Status a new
                            // KalaModel starts with.
                            TorrevanKala.Status = 2;
                        }
                        lstTorrevanKala.Add(TorrevanKala);
                    }

                    // Rebound only when the list was rebuilt, so an unchecked reload leaves the
                    // database grid as it was.
                    bsKalaTorrevan.DataSource = lstTorrevanKala;
                    grdKalaTorrevan.Refetch();
                }
            }
            finally
            {
                // Re-enable main form and close progress window
                this.Enabled = true;
                // Runs on every exit path, including the early return from the fetch error.
                progressForm.Close();
                this.Focus();
            }
        }

        private void btnSelectKala_Click(object sender, EventArgs e)
        {
            FormKalaList frm = new FormKalaList(dtKala);
            if (frm.ShowDialog() == DialogResult.OK)
            {

            }
        }
        /// <summary>
        /// Backing lists of the two grids after a load; CreateSimpleProducts and
        /// CreateVariableProduct append the products they create to lstSiteKala.
        /// </summary>
        public List<KalaModel> lstTorrevanKala = new List<KalaModel>();
        public List<KalaModel> lstSiteKala = new List<KalaModel>();
        /// <summary>
        /// Removes only the current row from the database binding source; nothing is written to the
        /// database or the shop.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bsKalaTorrevan.RemoveCurrent();
            grdKalaTorrevan.Refetch();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checked database rows are created on the site or update existing products. Checked site
        /// rows are linked into the database. Both parts run in one click, database rows first; a
        /// shop error in the first part is shown and ends the click.
        /// </summary>
        private async void btnAdd_Click(object sender, EventArgs e)
        {
            // Rows are taken from the grids' check boxes, not from the selection, and cast back to
            // the KalaModel each grid row is bound to.
            List<KalaModel> selectedTorrevanKalas = new List<KalaModel>();
            foreach (GridEXRow row in grdKalaTorrevan.GetCheckedRows())
            {
                selectedTorrevanKalas.Add((KalaModel)row.DataRow);
            }

            List<KalaModel> selectedSiteKalas = new List<KalaModel>();
            foreach (GridEXRow row in grdKalaSite.GetCheckedRows())
            {
                selectedSiteKalas.Add((KalaModel)row.DataRow);
            }

            if (selectedTorrevanKalas.Count == 0 && selectedSiteKalas.Count == 0)
            {
                FMessageBox.Show("هیچ کالایی انتخاب نشده است");
                return;
            }

            bool createAsVariable = false;
            if (selectedTorrevanKalas.Count > 0)
            {
                // A single database row is always created as a simple product; the question is
                // asked only for two or more.
                if (selectedTorrevanKalas.Count > 1)
                {
                    var qResult = FMessageBox.Show("آیا این کالاها یک محصول با متغیرهای مختلف (مثل سایز) هستند؟\nبله: ایجاد کالای پایه با متغیرها\nخیر: ایجاد تک تک کالاها", "انتخاب نوع ایجاد", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (qResult == DialogResult.Cancel) return;
                    createAsVariable = (qResult == DialogResult.Yes);
                }

                ProgressForm progressForm = new ProgressForm("در حال ایجاد کالاها در سایت...");
                progressForm.Show();
                // Disabled for the duration of the shop calls; CreateVariableProduct briefly
                // re-enables it for its name dialog.
                this.Enabled = false;
                Application.DoEvents();

                try
                {
                    if (createAsVariable)
                    {
                        await CreateVariableProduct(selectedTorrevanKalas, progressForm);
                    }
                    else
                    {
                        await CreateSimpleProducts(selectedTorrevanKalas, progressForm);
                    }
                }
                catch (Exception ex)
                {
                    CGlobalValue.Log("Error in btnAdd: " + ex.Message);
                    FMessageBox.Show("خطا در بروزرسانی: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Leaves before the site-row part runs; the finally below still restores the
                    // form first.
                    return;
                }
                finally
                {
                    this.Enabled = true;
                    progressForm.Close();
                    this.Focus();
                }
            }

            // Handle site-to-app links if any
            if (selectedSiteKalas.Count > 0)
            {
                ProgressForm progressForm = new ProgressForm("در حال لینک کردن کالاها...");
                progressForm.Show();
                this.Enabled = false;
                Application.DoEvents();

                try
                {
                    foreach (var site in selectedSiteKalas)
                    {
                        progressForm.UpdateMessage($"در حال پردازش کالای {site.bKalaNo}...");
                        // Status 1 was set by btnLoadData_Click for a SKU the database lacks, so a
                        // new database record is inserted with the shop ids.
                        if (site.Status == 1) // Only in site, link it
                        {
                            DataAccess.WooKalaDAL.InsertKala(site.bKalaNo, site.shkalaName, site.shkalaId, site.pshkalaId);
                            site.Status = 2;
                            // The matching database row, if any, is marked linked and given the
                            // shop id.
                            foreach (KalaModel bathiz in bsKalaTorrevan)
                            {
                                if (bathiz.bGKalaID == site.bGKalaID)
                                {
                                    bathiz.Status = 2;
                                    bathiz.shkalaId = site.shkalaId;
                                    break;
                                }
                            }
                        }
                        else if (site.Status == 2) // Both exist,Need Update
                        {
                            // Status 2 means the SKU is already in the database, so only its
                            // stored shop ids are overwritten, looked up by KalaNo.
                            DataAccess.WooKalaDAL.UpdateKalaWebShopID(site.bKalaNo, site.shkalaId, site.pshkalaId);
                            foreach (KalaModel bathiz in bsKalaTorrevan)
                            {
                                // Matched by KalaNo here rather than by bGKalaID; Status 1 turns
                                // the database row green.
                                if (bathiz.bKalaNo == site.bKalaNo)
                                {
                                    bathiz.shkalaId = site.shkalaId;
                                    bathiz.Status = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    this.Enabled = true;
                    progressForm.Close();
                    this.Focus();
                }
            }

            // Refetching redraws both grids, so the FormattingRow handlers recolour rows whose
            // Status changed above.
            grdKalaSite.Refetch();
            grdKalaTorrevan.Refetch();

            // A cancelled variable-product dialog empties selectedTorrevanKalas, so the message is
            // skipped unless site rows were also processed.
            if (selectedTorrevanKalas.Count > 0 || selectedSiteKalas.Count > 0)
            {
                FMessageBox.Show("کالا ها با موفقیت بروزرسانی شد", "اطلاع", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Status 2 rows, and Status 0 rows whose product the shop no longer has, get a new draft
        /// product, and the returned id is written back to the database and the grid. Status 1 rows
        /// already point at a site product, so they are updated in place by shkalaId (a variation
        /// under pshkalaId), as is a Status 0 row whose product is on another site page.
        /// </summary>
        private async Task CreateSimpleProducts(List<KalaModel> kalas, ProgressForm progressForm = null)
        {
            int total = kalas.Count;
            int current = 0;

            // Items run one after another, each awaited, so a shop error stops the loop partway;
            // earlier items keep their new ids in the database and grid.
            foreach (var item in kalas)
            {
                current++;
                if (progressForm != null)
                    progressForm.UpdateMessage($"در حال ایجاد کالای {current} از {total}: {item.bKalaName}");
                Application.DoEvents();

                // The && means OnSite is called only for Status 0 rows. One found on the shop is
                // promoted to Status 1 and updated instead of being created again.
                if (item.Status == 0 && await OnSite(item))
                    item.Status = 1;
                if (item.Status == 0 || item.Status == 2)
                {
                    Product p = new Product()
                    {
                        name = item.bKalaName,
                        sku = item.bKalaNo,
                        description = item.bKalaName,
                        regular_price = item.shprice,
                        status = "draft"
                    };
                    // The returned product carries the id the shop assigned, which is needed for
                    // every write-back below.
                    p = await wc.Product.Add(p);
                    
                    // Update database
                    DataAccess.WooKalaDAL.UpdateKalaWebShopID(item.bGKalaID, (long)p.id.Value);
                    // The database row is found by bGKalaID and turned green with the new shop id.
                    foreach (KalaModel bathiz in bsKalaTorrevan)
                    {
                        if (bathiz.bGKalaID == item.bGKalaID)
                        {
                            bathiz.shkalaId = (long)p.id.Value;
                            bathiz.Status = 1;
                            break;
                        }
                    }
                    
                    // Also add to lstSiteKala for immediate grid update
                    var newSiteKala = new KalaModel
                    {
                        shkalaId = (long)p.id.Value,
                        shkalaName = p.name,
                        shprice = p.regular_price ?? 0,
                        bKalaNo = p.sku,
                        Status = 2
                    };
                    // The new row is Status 2 so it shows green, as a matched product, in the site
                    // grid.
                    lstSiteKala.Add(newSiteKala);
                }
                else if (item.Status == 1)
                {
                    // Variations take only sku and price here; name and description reach the shop
                    // only for a non-variation product.
                    Product p = new Product()
                    {
                        name = item.bKalaName,
                        sku = item.bKalaNo,
                        description = item.bKalaName,
                        regular_price = item.shprice
                    };
                    // A variation is updated under its parent; the product call does not take it.
                    if (item.pshkalaId > 0)
                        await wc.Product.Variations.Update((ulong)item.shkalaId, new Variation { sku = item.bKalaNo, regular_price = item.shprice }, (ulong)item.pshkalaId);
                    else
                        await wc.Product.Update((ulong)item.shkalaId, p);
                }
            }
        }

        /// <summary>
        /// Whether the shop still has the product, or with pshkalaId the variation, a row is linked
        /// to. A Status 0 row may only be on another site page.
        /// </summary>
        private async Task<bool> OnSite(KalaModel kala)
        {
            // Example: shkalaId 57 with pshkalaId 0 lists products with include=57; one result
            // means the shop has it. With pshkalaId 12 the same filter is applied to the
            // variations of product 12.
            Dictionary<string, string> filter = new Dictionary<string, string> { { "include", kala.shkalaId.ToString() } };
            return (kala.pshkalaId > 0 ? (await wc.Product.Variations.GetAll((ulong)kala.pshkalaId, filter)).Count : (await wc.Product.GetAll(filter)).Count) > 0;
        }

        /// <summary>
        /// Asks for a base name, creates one draft variable product with a single variation
        /// attribute, then adds a variation per qualifying row and writes each new variation id and
        /// the parent id back to the database and the grid.
        /// </summary>
        private async Task CreateVariableProduct(List<KalaModel> kalas, ProgressForm progressForm = null)
        {
            string baseName = "";
            if (progressForm != null)
            {
                // The caller disabled the form; it is re-enabled and the progress window hidden so
                // the modal name dialog can be used.
                this.Enabled = true;
                progressForm.Hide(); // Hide progress to allow user input or modal
            }
            
            using (Form inputForm = new Form())
            {
                inputForm.Text = "نام کالای پایه";
                inputForm.Width = 400; inputForm.Height = 150;
                inputForm.StartPosition = FormStartPosition.CenterParent;
                Label lbl = new Label { Text = "لطفاً نام کالای پایه را وارد کنید:", Left = 10, Top = 10, Width = 350 };
                // Pre-filled with the common name prefix of the selected rows; the user may edit
                // it, and an empty entry is accepted.
                TextBox txt = new TextBox { Left = 10, Top = 35, Width = 350, Text = ExtractBaseName(kalas) };
                Button btnOk = new Button { Text = "تایید", Left = 200, Top = 70, Width = 80, DialogResult = DialogResult.OK };
                Button btnCancel = new Button { Text = "انصراف", Left = 290, Top = 70, Width = 80, DialogResult = DialogResult.Cancel };
                inputForm.Controls.Add(lbl);
                inputForm.Controls.Add(txt);
                inputForm.Controls.Add(btnOk);
                inputForm.Controls.Add(btnCancel);
                inputForm.AcceptButton = btnOk;
                if (inputForm.ShowDialog() == DialogResult.OK)
                {
                    baseName = txt.Text;
                }
                else
                {
                    // On cancel nothing is sent to the site, and the emptied list tells the caller so.
                    if (progressForm != null) progressForm.Close();
                    kalas.Clear();
                    return;
                }
            }

            // Restores the busy state the caller set up before the name dialog opened.
            if (progressForm != null)
            {
                this.Enabled = false;
                progressForm.Show();
            }

            // The attribute options list every selected row. In the loop below, only Status 2 rows
            // and Status 0 rows whose product the shop no longer has get a variation, so a Status 1
            // value stays an option without a variation.
            string attributeName = DetectAttribute(kalas);
            // Option values come from the prefix ExtractBaseName finds, not from the name typed in
            // the dialog, so editing the base name does not change them.
            List<VariationInfo> variations = ExtractVariations(kalas);

            if (progressForm != null) progressForm.UpdateMessage("در حال ایجاد کالای پایه...");
            Application.DoEvents();

            // The parent is created even when no row qualifies for a variation below, in which
            // case it has no variations.
            Product parentProduct = new Product()
            {
                name = baseName,
                type = "variable",
                status = "draft",
                description = baseName,
                attributes = new List<ProductAttributeLine>() {
                    new ProductAttributeLine {
                        // The same attribute name is given to each variation below, which ties
                        // each variation's option to this attribute line.
                        name = attributeName,
                        variation = true,
                        visible = true,
                        options = variations.Select(v => v.Value).ToList()
                    }
                }
            };
            parentProduct = await wc.Product.Add(parentProduct);

            // The total counts every option, including rows skipped below, so the progress text
            // can skip numbers.
            int total = variations.Count;
            int current = 0;

            foreach (var variation in variations)
            {
                current++;
                var originalKala = variation.Kala;
                if (progressForm != null) progressForm.UpdateMessage($"در حال ایجاد متغیر {current} از {total}: {variation.Value}");
                Application.DoEvents();

                // Same recheck as in CreateSimpleProducts; rows promoted to Status 1 then get no
                // variation.
                if (originalKala.Status == 0 && await OnSite(originalKala))
                    originalKala.Status = 1;
                if (originalKala.Status == 0 || originalKala.Status == 2)
                {
                    Variation v = new Variation()
                    {
                        regular_price = originalKala.shprice,
                        sku = originalKala.bKalaNo,
                        attributes = new List<VariationAttribute>() {
                            new VariationAttribute { 
                                name = attributeName ,
                                option = variation.Value
                            }
                        }
                    };
                    // Each variation's id is stored as the item's WebShopID, and the parent id as
                    // its PWebShopID (pshkalaId in the grid).
                    v = await wc.Product.Variations.Add(v, parentProduct.id.Value);

                    // Update database for the specific KalaNo
                    DataAccess.WooKalaDAL.UpdateKalaWebShopID(originalKala.bKalaNo, (long)v.id.Value, (long)parentProduct.id.Value);
                    // The grid row is found by bGKalaID, while the database update above is keyed
                    // by KalaNo.
                    foreach (KalaModel bathiz in bsKalaTorrevan)
                    {
                        if (bathiz.bGKalaID == originalKala.bGKalaID)
                        {
                            bathiz.shkalaId = (long)v.id.Value;
                            bathiz.pshkalaId = (long)parentProduct.id.Value;
                            bathiz.Status = 1;
                            break;
                        }
                    }

                    // Refresh site list to show the new product
                    // (We don't reload everything to avoid losing changes if any, just adding new ones)
                    var newSiteKala = new KalaModel
                    {
                        shkalaId = (long)v.id.Value,
                        pshkalaId = (long)parentProduct.id.Value,
                        shkalaName = baseName + " " + variation.Value,
                        shprice = originalKala.shprice,
                        bKalaNo = originalKala.bKalaNo,
                        Status = 2
                    };
                    // Added with both ids so a later link from the site grid would carry the
                    // parent id.
                    lstSiteKala.Add(newSiteKala);
                }
            }
        }

        /// <summary>
        /// Longest common leading text of all names, trimmed after each step. Example: "Shirt Blue
        /// L" and "Shirt Blue XL" give "Shirt Blue"; adding "Shirt Red M" cuts it to "Shirt". One
        /// name returns itself, and an empty list returns "".
        /// </summary>
        private string ExtractBaseName(List<KalaModel> kalas)
        {
            if (kalas.Count == 0) return "";
            string first = kalas[0].bKalaName;
            string common = first;
            foreach (var k in kalas.Skip(1))
            {
                string s = k.bKalaName;
                int len = Math.Min(common.Length, s.Length);
                int i = 0;
                while (i < len && common[i] == s[i]) i++;
                // Trimming inside the loop means the next comparison runs against the shortened
                // prefix.
                common = common.Substring(0, i).Trim();
            }
            return common.Trim();
        }

        /// <summary>
        /// Returns one fixed attribute name whatever list it gets.
        /// </summary>
        private string DetectAttribute(List<KalaModel> kalas)
        {
            return "سایز";
        }

        /// <summary>
        /// Pairs each row with its option value, in list order, so CreateVariableProduct can write
        /// ids back to the right row.
        /// </summary>
        private List<VariationInfo> ExtractVariations(List<KalaModel> kalas)
        {
            string baseName = ExtractBaseName(kalas);
            List<VariationInfo> variations = new List<VariationInfo>();
            foreach (var k in kalas)
            {
                // Replace removes every occurrence of the base name, not just the leading one.
                // Example: base "Shirt Blue" and name "Shirt Blue XL" leave "XL".
                string v = (baseName == "" ? k.bKalaName : k.bKalaName.Replace(baseName, "")).Trim();
                // A name equal to the base leaves nothing, so the KalaNo is used. Two rows both
                // named "Cap" get their KalaNo values as options.
                if (string.IsNullOrEmpty(v)) v = k.bKalaNo;
                variations.Add(new VariationInfo { Value = v, Kala = k });
            }
            return variations;
        }

        /// <summary>
        /// Holds one attribute option and the row it came from.
        /// </summary>
        private class VariationInfo
        {
            public string Value { get; set; }
            public KalaModel Kala { get; set; }
        }

        public class VariationByName : Variation
        {
            public string name { get; set; }
        }



        /// <summary>
        /// Opens the branch list in selection mode. On OK, the code, the GBranchId used by the
        /// database reads (in the Tag), and the name are copied in together.
        /// </summary>
        private void btnBranch_Click(object sender, EventArgs e)
        {
            CGlobalValue.Log("کلیک بر روی دکمه انتخاب مرکز فروش  -  فرم بروزرسانی اتوماتیک");
            BuyAndSale.FormBranchesMain branchForm = new BuyAndSale.FormBranchesMain(isSelected: true, Is_Flotation: false);
            if (branchForm.ShowDialog() == DialogResult.OK)
            {
                this.txtBranchCode.Text = branchForm.m_CurrentBranches.BranchCode;
                this.txtBranchCode.Tag = branchForm.m_CurrentBranches.GBranchId;
                this.lblBranchName.Text = branchForm.m_CurrentBranches.BranchName;
            }
        }




        /// <summary>
        /// The three WebShopDAL calls run on every load, before any button can read or write data.
        /// </summary>
        private void WooFormKalaSync_Load(object sender, EventArgs e)
        {
            WebShopDAL.AddFieldToKala();
            WebShopDAL.AddParentIDFieldToKala();
            WebShopDAL.AddRegDateFieldToSanadKala();
            AHelper.FarsiBuilts(grdKalaTorrevan);
            AHelper.FarsiBuilts(grdKalaSite);
            // Selecting "5" also raises SelectedIndexChanged, which resets the page to 1, and
            // guarantees SelectedItem is set when data is loaded.
            cmbPerPage.SelectedIndex = 0;
        }

        /// <summary>
        /// Database grid colours: Status 0 red (linked id not on this site page), 1 green (linked
        /// and present), anything else white (not linked).
        /// </summary>
        private void grdKalaTorrevan_FormattingRow(object sender, RowLoadEventArgs e)
        {
            GridEXFormatStyle greenStyle = new GridEXFormatStyle();
            greenStyle.BackColor = Color.LightGreen;

            GridEXFormatStyle whiteStyle = new GridEXFormatStyle();
            whiteStyle.BackColor = Color.White;

            GridEXFormatStyle redStyle = new GridEXFormatStyle();
            redStyle.BackColor = Color.IndianRed;

            KalaModel mdl = (KalaModel)e.Row.DataRow;
            if (mdl.Status == 0)
            {
                e.Row.RowStyle = redStyle;

            }
            else if (mdl.Status == 1)
            {
                e.Row.RowStyle = greenStyle;
            }
            else
                e.Row.RowStyle = whiteStyle;

        }

        /// <summary>
        /// Site grid colours differ from the database grid: 0 red (no SKU), 1 white (not in the
        /// database), 2 or anything else green.
        /// </summary>
        private void grdKalaSite_FormattingRow(object sender, RowLoadEventArgs e)
        {
            GridEXFormatStyle greenStyle = new GridEXFormatStyle();
            greenStyle.BackColor = Color.LightGreen;
            
            GridEXFormatStyle whiteStyle = new GridEXFormatStyle();
            whiteStyle.BackColor = Color.White;
            
            GridEXFormatStyle redStyle = new GridEXFormatStyle();
            redStyle.BackColor = Color.IndianRed;

            KalaModel mdl = (KalaModel)e.Row.DataRow;
            if (mdl.Status == 0)
            {
                e.Row.RowStyle = redStyle;
            }
            else if (mdl.Status == 1)
            {
                e.Row.RowStyle = whiteStyle;
            }
            else
                e.Row.RowStyle = greenStyle;
        }

        /// <summary>
        /// Hidden button. It reads the variations of one fixed product id into the site list, with
        /// their regular_price.
        /// </summary>
        private async void toolStripButton1_Click(object sender, EventArgs e)
        {
            List<Product> products = new List<Product>();
            Dictionary<string, string> VFilter = new Dictionary<string, string>();
            VFilter.Add("_fields[]", "id&_fields[]=attributes&_fields[]=sku&_fields[]=regular_price");
            Product parent = await wc.Product.Get(2249);
            List<Variation> variable = await wc.Product.Variations.GetAll(parent.id, VFilter);
            foreach (var v in variable)
            {
                string variationName = parent.name + " " + (string.Join(" ", v.attributes.Select(p => p.option)));
                products.Add(new Product() { id = v.id, sku = v.sku,name = variationName,regular_price= v.regular_price });
            }
            // Reads the branch from the Tag without the empty-branch check btnLoadData_Click
            // makes.
            List<Model.WooKalaModel> lst = DataAccess.WooKalaDAL.SelectAllWithPrice(txtBranchCode.Tag.ToString().ToGuid());

            foreach (var product in products)
            {
                KalaModel siteKala = new KalaModel();
                siteKala.shkalaId = (long)product.id.Value;
                siteKala.shkalaName = product.name;
                siteKala.shprice = product.regular_price.HasValue ? product.regular_price.Value : 0;
                siteKala.bKalaNo = product.sku;
                // Same classification as btnLoadData_Click, except that the database list is
                // always read here, so Status 1 can always occur.
                if(string.IsNullOrEmpty(product.sku))
                {
                    siteKala.Status = 0;
                    siteKala.Error = (string.Format("این کالا فاقد SKU  میباشد"));
                } 
                else if (!string.IsNullOrEmpty(product.sku) && !lst.Exists(p => p.KalaNo == product.sku))
                {
                    siteKala.Status = 1;
                    siteKala.Error = (string.Format("این شناسه کالا (sku : [{0}])  در نرم افزار باتیز وجود ندارد", product.sku));
                }
                else
                {
                    siteKala.Status = 2;
                    siteKala.Error = "";
                }
                // Appends to the existing list without clearing it, so each press adds the rows
                // again.
                lstSiteKala.Add(siteKala);
            }

            // The grid is rebound but not refetched here.
            bsKalaSite.DataSource = lstSiteKala;
        }

        /// <summary>
        /// Example: page "3" becomes "4", then loads. Because the load handler is async void, this
        /// call returns at its first await.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            txtPage.Text = (txtPage.Text.ToInt(0) + 1).ToString();
            btnLoadData_Click(null, null);
        }

        /// <summary>
        /// The button is enabled only when the page is above 1, so going back never reaches page 0
        /// through it.
        /// </summary>
        private void btnPerv_Click(object sender, EventArgs e)
        {
            txtPage.Text = (txtPage.Text.ToInt(0) - 1).ToString();
            btnLoadData_Click(null, null);
        }

        /// <summary>
        /// Page numbers depend on the page size, so any size change restarts at page 1 with
        /// Previous disabled. The label reads "0%".
        /// </summary>
        private void cmbPerPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtPage.Text = "1";
            this.btnPerv.Enabled = false;
            this.progressBar1.Value = 0;
            this.lblProgress.Text = string.Format("{0:0}%", 0);
            Application.DoEvents();

        }











        /// <summary>
        /// Standard designer disposal: components holds the two binding sources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both grids are bound to binding sources typed to KalaModel and use the
        /// FormattingRow handlers above; toolStripButton1 is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout grdKalaTorrevan_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WooFormKalaSync));
            Janus.Windows.GridEX.GridEXLayout grdKalaSite_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.button1 = new System.Windows.Forms.Button();
            this.grdKalaTorrevan = new Janus.Windows.GridEX.GridEX();
            this.bsKalaTorrevan = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLoadData = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.bsKalaSite = new System.Windows.Forms.BindingSource(this.components);
            this.grdKalaSite = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.btnPerv = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPerPage = new System.Windows.Forms.ComboBox();
            this.txtBranchCode = new System.Windows.Forms.TextBox();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.btnBranch = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.chkLoadAgain = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grdKalaTorrevan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsKalaTorrevan)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsKalaSite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdKalaSite)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 358;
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
            this.grdKalaTorrevan.Location = new System.Drawing.Point(3, 19);
            this.grdKalaTorrevan.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdKalaTorrevan.Name = "grdKalaTorrevan";
            this.grdKalaTorrevan.RecordNavigator = true;
            this.grdKalaTorrevan.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdKalaTorrevan.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdKalaTorrevan.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.IndicatorAndSelector;
            this.grdKalaTorrevan.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdKalaTorrevan.Size = new System.Drawing.Size(436, 418);
            this.grdKalaTorrevan.TabIndex = 24;
            this.grdKalaTorrevan.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.grdKalaTorrevan.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdKalaTorrevan.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.grdKalaTorrevan.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.grdKalaTorrevan.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaTorrevan.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaTorrevan.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaTorrevan.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grdKalaTorrevan_FormattingRow);
            // 
            // bsKalaTorrevan
            // 
            this.bsKalaTorrevan.DataSource = typeof(WebShopSync.KalaModel);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.toolStripSeparator1,
            this.btnLoadData,
            this.toolStripButton1,
            this.toolStripSeparator8,
            this.btnExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1076, 39);
            this.toolStrip1.TabIndex = 357;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::WebShopSync.Properties.Resources.Macros;
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(132, 36);
            this.btnAdd.Text = "بروزرسانی اطلاعات";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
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
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::WebShopSync.Properties.Resources.magnifying_glass1;
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(113, 36);
            this.toolStripButton1.Text = "نمایش اطلاعات";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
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
            // bsKalaSite
            // 
            this.bsKalaSite.DataSource = typeof(WebShopSync.KalaModel);
            // 
            // grdKalaSite
            // 
            this.grdKalaSite.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.grdKalaSite.DataSource = this.bsKalaSite;
            this.grdKalaSite.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            grdKalaSite_DesignTimeLayout.LayoutString = resources.GetString("grdKalaSite_DesignTimeLayout.LayoutString");
            this.grdKalaSite.DesignTimeLayout = grdKalaSite_DesignTimeLayout;
            this.grdKalaSite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdKalaSite.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdKalaSite.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.grdKalaSite.Font = new System.Drawing.Font("Tahoma", 9F);
            this.grdKalaSite.GroupByBoxVisible = false;
            this.grdKalaSite.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grdKalaSite.Location = new System.Drawing.Point(3, 19);
            this.grdKalaSite.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdKalaSite.Name = "grdKalaSite";
            this.grdKalaSite.RecordNavigator = true;
            this.grdKalaSite.RowFormatStyle.BackColor = System.Drawing.SystemColors.Menu;
            this.grdKalaSite.RowFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdKalaSite.RowHeaderContent = Janus.Windows.GridEX.RowHeaderContent.IndicatorAndSelector;
            this.grdKalaSite.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdKalaSite.Size = new System.Drawing.Size(625, 417);
            this.grdKalaSite.TabIndex = 360;
            this.grdKalaSite.TableHeaderFormatStyle.BackColor = System.Drawing.Color.White;
            this.grdKalaSite.TableHeaderFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.grdKalaSite.TableHeaders = Janus.Windows.GridEX.InheritableBoolean.Default;
            this.grdKalaSite.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.grdKalaSite.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaSite.VisualStyleAreas.HeadersStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaSite.VisualStyleAreas.ScrollBarsStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.grdKalaSite.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grdKalaSite_FormattingRow);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.grdKalaTorrevan);
            this.groupBox1.Location = new System.Drawing.Point(634, 113);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(442, 440);
            this.groupBox1.TabIndex = 361;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "کالاهای نرم افزار";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.grdKalaSite);
            this.groupBox2.Location = new System.Drawing.Point(0, 113);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(631, 439);
            this.groupBox2.TabIndex = 362;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "کالاهای سایت";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkLoadAgain);
            this.groupBox3.Controls.Add(this.lblProgress);
            this.groupBox3.Controls.Add(this.progressBar1);
            this.groupBox3.Controls.Add(this.txtPage);
            this.groupBox3.Controls.Add(this.btnPerv);
            this.groupBox3.Controls.Add(this.btnNext);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cmbPerPage);
            this.groupBox3.Controls.Add(this.txtBranchCode);
            this.groupBox3.Controls.Add(this.lblBranchName);
            this.groupBox3.Controls.Add(this.btnBranch);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 39);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1076, 68);
            this.groupBox3.TabIndex = 363;
            this.groupBox3.TabStop = false;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Location = new System.Drawing.Point(100, 32);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(41, 16);
            this.lblProgress.TabIndex = 24;
            this.lblProgress.Text = "label2";
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.Silver;
            this.progressBar1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.progressBar1.Location = new System.Drawing.Point(12, 29);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(226, 23);
            this.progressBar1.TabIndex = 23;
            // 
            // txtPage
            // 
            this.txtPage.Location = new System.Drawing.Point(279, 30);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(55, 23);
            this.txtPage.TabIndex = 22;
            this.txtPage.Text = "1";
            this.txtPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnPerv
            // 
            this.btnPerv.Enabled = false;
            this.btnPerv.Image = global::WebShopSync.Properties.Resources.Redo;
            this.btnPerv.Location = new System.Drawing.Point(340, 30);
            this.btnPerv.Name = "btnPerv";
            this.btnPerv.Size = new System.Drawing.Size(29, 23);
            this.btnPerv.TabIndex = 21;
            this.btnPerv.UseVisualStyleBackColor = true;
            this.btnPerv.Click += new System.EventHandler(this.btnPerv_Click);
            // 
            // btnNext
            // 
            this.btnNext.Image = global::WebShopSync.Properties.Resources.Undo;
            this.btnNext.Location = new System.Drawing.Point(244, 29);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(29, 23);
            this.btnNext.TabIndex = 20;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(474, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "تعداد آیتم";
            // 
            // cmbPerPage
            // 
            this.cmbPerPage.FormattingEnabled = true;
            this.cmbPerPage.Items.AddRange(new object[] {
            "5",
            "10",
            "25",
            "50",
            "100"});
            this.cmbPerPage.Location = new System.Drawing.Point(375, 29);
            this.cmbPerPage.Name = "cmbPerPage";
            this.cmbPerPage.Size = new System.Drawing.Size(93, 24);
            this.cmbPerPage.TabIndex = 18;
            this.cmbPerPage.SelectedIndexChanged += new System.EventHandler(this.cmbPerPage_SelectedIndexChanged);
            // 
            // txtBranchCode
            // 
            this.txtBranchCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBranchCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.txtBranchCode.Location = new System.Drawing.Point(936, 29);
            this.txtBranchCode.Name = "txtBranchCode";
            this.txtBranchCode.ReadOnly = true;
            this.txtBranchCode.Size = new System.Drawing.Size(57, 23);
            this.txtBranchCode.TabIndex = 14;
            // 
            // lblBranchName
            // 
            this.lblBranchName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBranchName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBranchName.Location = new System.Drawing.Point(735, 31);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(161, 20);
            this.lblBranchName.TabIndex = 16;
            // 
            // btnBranch
            // 
            this.btnBranch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBranch.Location = new System.Drawing.Point(902, 28);
            this.btnBranch.Name = "btnBranch";
            this.btnBranch.Size = new System.Drawing.Size(28, 24);
            this.btnBranch.TabIndex = 15;
            this.btnBranch.TabStop = false;
            this.btnBranch.Text = "...";
            this.btnBranch.UseVisualStyleBackColor = true;
            this.btnBranch.Click += new System.EventHandler(this.btnBranch_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(999, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 16);
            this.label9.TabIndex = 17;
            this.label9.Text = "مركز فروش";
            // 
            // chkLoadAgain
            // 
            this.chkLoadAgain.AutoSize = true;
            this.chkLoadAgain.Location = new System.Drawing.Point(552, 32);
            this.chkLoadAgain.Name = "chkLoadAgain";
            this.chkLoadAgain.Size = new System.Drawing.Size(161, 20);
            this.chkLoadAgain.TabIndex = 25;
            this.chkLoadAgain.Text = "لود مجدد اطلاعات از باتیز";
            this.chkLoadAgain.UseVisualStyleBackColor = true;
            // 
            // WooFormKalaSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1076, 553);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.button1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WooFormKalaSync";
            this.Text = "هماهنگ سازی اطلاعات کالاها";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.WooFormKalaSync_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdKalaTorrevan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsKalaTorrevan)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsKalaSite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdKalaSite)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GridEX grdKalaTorrevan;
        private ToolStrip toolStrip1;
        private ToolStripButton btnLoadData;
        private ToolStripButton btnExit;
        private ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Walked by btnAdd_Click and CreateSimpleProducts to find the database row to update.
        /// </summary>
        private BindingSource bsKalaTorrevan;
        private ToolStripButton btnAdd;
        private ToolStripSeparator toolStripSeparator1;
        private BindingSource bsKalaSite;
        private GridEX grdKalaSite;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label9;
        /// <summary>
        /// Read-only; its Tag carries the GBranchId chosen in btnBranch_Click.
        /// </summary>
        private TextBox txtBranchCode;
        private Label lblBranchName;
        private Button btnBranch;
        private ToolStripButton toolStripButton1;
        /// <summary>
        /// Current page number, sent as the page filter and changed by Next and Previous.
        /// </summary>
        private TextBox txtPage;
        private Button btnPerv;
        private Button btnNext;
        private Label label1;
        /// <summary>
        /// Holds the page sizes 5 to 100, sent as per_page.
        /// </summary>
        private ComboBox cmbPerPage;
        private ProgressBar progressBar1;
        private Label lblProgress;
        /// <summary>
        /// When checked, every load rereads the database list instead of keeping the current one.
        /// </summary>
        private CheckBox chkLoadAgain;
    }
}
