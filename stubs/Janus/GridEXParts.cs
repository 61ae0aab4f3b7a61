// Stand-in for Janus GridEX written for this project: rows, cells, columns, styles and the layout
// holder, as thin views over the DataGridView underneath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

    public class RowLoadEventArgs : EventArgs
    {
        public RowLoadEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    /// <summary>Colours and font weight for a row or a grid area.</summary>
    public class GridEXFormatStyle
    {
        Color backColor, backColorGradient, foreColor;
        TriState fontBold;
        TextAlignment textAlignment;
        internal event EventHandler Changed;

        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }
        /// <summary>Stored only; rows are painted in BackColor.</summary>
        public Color BackColorGradient { get => backColorGradient; set { backColorGradient = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public TriState FontBold { get => fontBold; set { fontBold = value; OnChanged(); } }
        public TextAlignment TextAlignment { get => textAlignment; set { textAlignment = value; OnChanged(); } }

        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Holds the designer's layout string. The layout itself is not read: columns come from the data source.</summary>
    public class GridEXLayout
    {
        public string LayoutString { get; set; }
    }

    public class GridEXVisualStyleAreas
    {
        public VisualStyle HeadersStyle { get; set; }
        public VisualStyle ScrollBarsStyle { get; set; }
    }

    public class GridEXTable
    {
        readonly GridEX grid;
        internal GridEXTable(GridEX grid) { this.grid = grid; }
        /// <summary>The data columns (not the check-box selector), in display order.</summary>
        public GridEXColumnCollection Columns => new GridEXColumnCollection(grid);
    }

    public class GridEXColumnCollection : IEnumerable<GridEXColumn>
    {
        readonly List<GridEXColumn> items;

        /// <summary>
        /// Each read of RootTable.Columns builds a fresh list from the grid's data columns, so
        /// Index is a column's place among those columns at that moment. Janus GridEX instead keeps
        /// one column collection per table, which code can add columns to and remove columns from;
        /// this stub has no Add or Remove.
        /// </summary>
        internal GridEXColumnCollection(GridEX grid)
        {
            items = grid.DataColumns().Select((c, i) => new GridEXColumn(c, i)).ToList();
        }

        public int Count => items.Count;
        public GridEXColumn this[int index] => items[index];
        /// <summary>By key (the bound member or the column name), case-insensitive; null when absent.</summary>
        public GridEXColumn this[string key] =>
            items.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase))
            ?? items.FirstOrDefault(c => string.Equals(c.Column.Name, key, StringComparison.OrdinalIgnoreCase));
        public bool Contains(string key) => this[key] != null;
        public IEnumerator<GridEXColumn> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridEXColumn
    {
        internal GridEXColumn(DataGridViewColumn column, int index) { Column = column; Index = index; }

        internal DataGridViewColumn Column { get; }
        public int Index { get; }
        public string Key => string.IsNullOrEmpty(Column.DataPropertyName) ? Column.Name : Column.DataPropertyName;
        public string DataMember => Column.DataPropertyName;
        public string Caption { get => Column.HeaderText; set => Column.HeaderText = value; }
        public bool Visible { get => Column.Visible; set => Column.Visible = value; }
        public int Width { get => Column.Width; set => Column.Width = value; }
        public int Position { get => Column.DisplayIndex; set => Column.DisplayIndex = value; }
        public string FormatString { get => Column.DefaultCellStyle.Format; set => Column.DefaultCellStyle.Format = value; }
        public TextAlignment TextAlignment
        {
            get
            {
                switch (Column.DefaultCellStyle.Alignment)
                {
                    case DataGridViewContentAlignment.NotSet: return TextAlignment.Empty;
                    case DataGridViewContentAlignment.TopCenter:
                    case DataGridViewContentAlignment.MiddleCenter:
                    case DataGridViewContentAlignment.BottomCenter: return TextAlignment.Center;
                    case DataGridViewContentAlignment.TopRight:
                    case DataGridViewContentAlignment.MiddleRight:
                    case DataGridViewContentAlignment.BottomRight: return TextAlignment.Far;
                    default: return TextAlignment.Near;
                }
            }
            set => Column.DefaultCellStyle.Alignment = GridEX.ToContentAlignment(value);
        }
    }

    /// <summary>A view of one grid row; DataRow is the bound item (a DataRowView for DataTable sources).</summary>
    public class GridEXRow
    {
        readonly GridEX grid;

        internal GridEXRow(GridEX grid, DataGridViewRow row) { this.grid = grid; GridRow = row; }

        internal DataGridViewRow GridRow { get; }
        public object DataRow => GridRow.DataBoundItem;
        /// <summary>
        /// Every row reports Record in this stub, unlike Janus GridEX, where group headers, total
        /// rows and the new-row line report their own RowType.
        /// </summary>
        public RowType RowType => RowType.Record;
        public int RowIndex => GridRow.Index;
        /// <summary>0-based place among the rows the grid shows (filtered rows excluded).</summary>
        public int Position => grid.VisiblePosition(GridRow);
        public bool IsChecked { get => grid.IsRowChecked(GridRow); set => grid.SetRowChecked(GridRow, value); }
        public RowCheckState CheckState
        {
            get => IsChecked ? RowCheckState.Checked : RowCheckState.Unchecked;
            set => IsChecked = value == RowCheckState.Checked;
        }
        public GridEXFormatStyle RowStyle { get => grid.GetRowStyle(GridRow); set => grid.SetRowStyle(GridRow, value); }
        public bool Selected { get => GridRow.Selected; set => GridRow.Selected = value; }
        public GridEXCellCollection Cells => new GridEXCellCollection(grid, GridRow);
    }

    public class GridEXCellCollection : IEnumerable<GridEXCell>
    {
        readonly DataGridViewRow row;
        readonly GridEXColumnCollection columns;

        internal GridEXCellCollection(GridEX grid, DataGridViewRow row) { this.row = row; columns = grid.RootTable.Columns; }

        public int Count => columns.Count;
        public GridEXCell this[int index] => new GridEXCell(row, columns[index]);
        public GridEXCell this[string key]
        {
            get
            {
                var c = columns[key];
                if (c == null) throw new ArgumentException("No column '" + key + "' in the grid.", nameof(key));
                return new GridEXCell(row, c);
            }
        }
        public GridEXCell this[GridEXColumn column] => new GridEXCell(row, column);
        public IEnumerator<GridEXCell> GetEnumerator() => columns.Select(c => new GridEXCell(row, c)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridEXCell
    {
        readonly DataGridViewRow row;
        internal GridEXCell(DataGridViewRow row, GridEXColumn column) { this.row = row; Column = column; }

        public GridEXColumn Column { get; }
        DataGridViewCell Cell => row.Cells[Column.Column.Index];
        public object Value { get => Cell.Value; set => Cell.Value = value; }
        /// <summary>The value as the grid shows it (FormatString applied).</summary>
        public string Text
        {
            get
            {
                var v = Cell.Value;
                if (v == null || v is DBNull) return "";
                var f = Column.FormatString;
                return !string.IsNullOrEmpty(f) && v is IFormattable fm ? fm.ToString(f, null) : Convert.ToString(v);
            }
        }
    }
}
