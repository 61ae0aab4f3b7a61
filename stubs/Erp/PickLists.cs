// Stand-in for the maker's ERP pick-list dialogs: real WinForms lists read from the ERP database.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DPA.CommonLibrary;

namespace ErpStandIn
{
    /// <summary>A searchable list of rows; OK or a double click picks the current row.</summary>
    public class PickList : frmBase
    {
        protected readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        readonly TextBox txtSearch = new TextBox { Dock = DockStyle.Top };

        /// <summary>The picked row, set when the dialog closes with OK.</summary>
        public DataRow Picked { get; private set; }

        protected PickList(string title, DataTable rows)
        {
            Text = title;
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            var btnOk = new Button { Text = "تایید" };
            var btnCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnCancel);
            Controls.Add(grid);
            Controls.Add(txtSearch);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            grid.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn column in grid.Columns) column.Visible = column.ValueType != typeof(Guid);
            };
            grid.DataSource = new BindingSource { DataSource = rows };
            txtSearch.TextChanged += (s, e) => rows.DefaultView.RowFilter = Filter(rows, txtSearch.Text.Replace("'", "''"));
            btnOk.Click += (s, e) => Pick();
            grid.CellDoubleClick += (s, e) => Pick();
        }

        static string Filter(DataTable rows, string text)
        {
            if (text.Length == 0) return "";
            var parts = new System.Collections.Generic.List<string>();
            foreach (DataColumn column in rows.Columns)
                if (column.DataType == typeof(string)) parts.Add(string.Format("[{0}] LIKE '%{1}%'", column.ColumnName, text));
            return string.Join(" OR ", parts);
        }

        void Pick()
        {
            if (grid.CurrentRow == null) return;
            Picked = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            OnPicked(Picked);
            DialogResult = DialogResult.OK;
        }

        protected virtual void OnPicked(DataRow row) { }
    }
}

namespace BuyAndSale.Entity
{
    public class BranchesModel
    {
        public Guid GBranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
    }
}

namespace BuyAndSale
{
    using BuyAndSale.Entity;

    /// <summary>The ERP's sale branches; with isSelected the user picks one.</summary>
    public class FormBranchesMain : ErpStandIn.PickList
    {
        public BranchesModel m_CurrentBranches = new BranchesModel();

        public FormBranchesMain(bool isSelected, bool Is_Flotation = false)
            : base("مراکز فروش", ErpStandIn.ErpDb.Table(BuyAndSale.Data.Config.sqlconstr, "SELECT GBranchId, BranchCode, BranchName FROM tblBranches ORDER BY BranchCode"))
        {
        }

        protected override void OnPicked(System.Data.DataRow row)
        {
            m_CurrentBranches = new BranchesModel { GBranchId = (Guid)row["GBranchId"], BranchCode = row["BranchCode"].ToString(), BranchName = row["BranchName"].ToString() };
        }
    }
}
