// Stand-in for the maker's DPA.CommonLibrary: the helpers this project calls.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace DPA.CommonLibrary
{
    public static class AHelper
    {
        static readonly PersianCalendar persian = new PersianCalendar();

        public static Guid GuCode;
        public static int FinancialYear;
        public static Aplus SystemType;

        /// <summary>The Shamsi (Persian calendar) date as "yyyy/MM/dd".</summary>
        public static string ToShamsi(DateTime date)
        {
            return string.Format("{0:0000}/{1:00}/{2:00}", persian.GetYear(date), persian.GetMonth(date), persian.GetDayOfMonth(date));
        }

        /// <summary>Lays a grid out right to left, as the ERP's Persian screens are.</summary>
        public static void FarsiBuilts(Janus.Windows.GridEX.GridEX grid)
        {
            grid.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>The Gregorian date of a Shamsi "yyyy/MM/dd".</summary>
        public static DateTime ToMiladi(string shamsi)
        {
            string[] part = shamsi.Split('/');
            return persian.ToDateTime(int.Parse(part[0]), int.Parse(part[1]), int.Parse(part[2]), 0, 0, 0, 0);
        }
    }

    /// <summary>The ERP's kinds of system.</summary>
    public enum Aplus
    {
        DatabaseButon
    }

    /// <summary>A right-to-left message box; returns the button the user chose.</summary>
    public static class FMessageBox
    {
        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var form = new Form { Text = caption, Name = "FMessageBox", RightToLeft = RightToLeft.Yes, RightToLeftLayout = true,
                FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen,
                MinimizeBox = false, MaximizeBox = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Font = new Font("Tahoma", 9) };
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            panel.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(500, 0), Margin = new Padding(0, 0, 0, 12) });
            var row = new FlowLayoutPanel { AutoSize = true };
            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: results = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: results = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                default: results = new[] { DialogResult.OK }; break;
            }
            foreach (DialogResult result in results)
                row.Controls.Add(new Button { Text = result.ToString(), DialogResult = result });
            panel.Controls.Add(row);
            form.Controls.Add(panel);
            form.AcceptButton = (Button)row.Controls[0];
            using (form)
                return form.ShowDialog();
        }
    }

    /// <summary>The ERP's base window: right to left, in the ERP's font.</summary>
    public class frmBase : Form
    {
        public frmBase()
        {
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            Font = new Font("Tahoma", 8.25f);
        }

        /// <summary>
        /// Writes the grid's visible data columns and its rows (all, or the selected ones) to fileName (under
        /// the program's folder when relative) as an HTML table, which spreadsheets open as a sheet.
        /// </summary>
        public void CreateXLSFile(string fileName, Janus.Windows.GridEX.GridEX grid, Janus.Windows.GridEX.ExportMode mode)
        {
            var columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c.DataPropertyName != "").OrderBy(c => c.DisplayIndex).ToList();
            var html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\"><tr>");
            foreach (DataGridViewColumn column in columns) html.Append("<th>").Append(WebUtility.HtmlEncode(column.HeaderText)).Append("</th>");
            html.Append("</tr>");
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow || !row.Visible || (mode == Janus.Windows.GridEX.ExportMode.SelectedRows && !row.Selected)) continue;
                html.Append("<tr>");
                foreach (DataGridViewColumn column in columns) html.Append("<td>").Append(WebUtility.HtmlEncode(Convert.ToString(row.Cells[column.Index].FormattedValue))).Append("</td>");
                html.Append("</tr>");
            }
            File.WriteAllText(Path.Combine(Application.StartupPath, fileName), html.Append("</table></body></html>").ToString(), Encoding.UTF8);
        }
    }

    /// <summary>
    /// Parsing helpers on strings, in the current culture (the program formats numbers in its own, fa-IR):
    /// each returns the fallback when the text does not parse.
    /// </summary>
    public static class StringExtensions
    {
        public static Guid ToGuid(this string value, Guid fallback = default(Guid))
        {
            Guid result;
            return Guid.TryParse(value, out result) ? result : fallback;
        }

        public static decimal ToDecimal(this string value, decimal fallback = 0)
        {
            decimal result;
            return decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result) ? result : fallback;
        }

        public static long ToLong(this string value, long fallback = 0)
        {
            long result;
            return long.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result) ? result : fallback;
        }

        public static int ToInt(this string value, int fallback = 0)
        {
            int result;
            return int.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result) ? result : fallback;
        }

        public static bool ToBool(this string value, bool fallback = false)
        {
            bool result;
            if (bool.TryParse(value, out result)) return result;
            if (value == "1") return true;
            if (value == "0") return false;
            return fallback;
        }
    }
}
