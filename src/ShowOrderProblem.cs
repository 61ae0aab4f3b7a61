/*
 * Lists the rows of bistbaftClass.SelectAllBistBaft in a read-only grid that fills the window. The
 * constructor builds the controls in code, and the rows are fetched once, when the form loads, so
 * the list shows what was stored at that moment.
 */
using System;
using System.Windows.Forms;
using DPA.CommonLibrary;
using WebShopSync.DataAccess;
using WebShopSync.Model;

namespace WebShopSync
{
    /// <summary>
    /// The 20Baft orders that failed and stay in the BistBaft queue, each with its error.
    /// </summary>
    public class ShowOrderProblem : frmBase
    {
        private BindingSource bsProblems;
        private Janus.Windows.GridEX.GridEX grdProblems;

        public ShowOrderProblem()
        {
            this.bsProblems = new BindingSource();
            // Binding to the type first lets the source expose bistbaftModel's properties before
            // any data exists, and Load then swaps in the real list.
            this.bsProblems.DataSource = typeof(bistbaftModel);
            this.grdProblems = new Janus.Windows.GridEX.GridEX();
            this.grdProblems.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.grdProblems.ColumnAutoResize = true;
            this.grdProblems.DataSource = this.bsProblems;
            this.grdProblems.Dock = DockStyle.Fill;
            this.grdProblems.Name = "grdProblems";
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.grdProblems);
            this.Name = "ShowOrderProblem";
            this.Text = "سفارشات مشکل دار";
            this.Load += new EventHandler(this.ShowOrderProblem_Load);
        }

        private void ShowOrderProblem_Load(object sender, EventArgs e)
        {
            bsProblems.DataSource = bistbaftClass.SelectAllBistBaft();
        }
    }
}
