// Stand-in for Janus GridEX written for this project: a grid on DataGridView. Columns come from the
// data source; a check-box selector column comes first (ticks are kept per bound item, so they survive
// sorting and Refetch); an automatic filter row sits under the column captions; FormattingRow lets the
// form colour rows through RowStyle.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Keeps selector ticks and FormattingRow styles in a set and a dictionary keyed by reference
    /// on the bound item (the DataRow for DataTable sources) through KeyOf, so a reloaded or
    /// re-sorted row finds its own tick and style again. A change in the currency manager's list
    /// only marks the grid as behind. CatchUp runs later through BeginInvoke, or before RowCount
    /// and GetRows answer, and calls AfterRowsReloaded, which drops ticks on items that are gone,
    /// clears cached styles, rebuilds the filter boxes and re-applies the filter. Styles are filled
    /// lazily: the first OnCellFormatting for a row stores an empty style, raises FormattingRow,
    /// then reads what the handler set. ApplyFilter hides rows that don't match and records each
    /// shown row's position, which the row-number headers and VisiblePosition use.
    /// </summary>
    public class GridEX : DataGridView
    {
        sealed class RefComparer : IEqualityComparer<object>
        {
            public static readonly RefComparer Instance = new RefComparer();
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);
            public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
        }

        static readonly GridEXFormatStyle NoStyle = new GridEXFormatStyle();

        readonly DataGridViewCheckBoxColumn selector;
        readonly HashSet<object> checkedKeys = new HashSet<object>(RefComparer.Instance);
        readonly Dictionary<object, GridEXFormatStyle> rowStyles = new Dictionary<object, GridEXFormatStyle>(RefComparer.Instance);
        readonly Dictionary<DataGridViewColumn, TextBox> filterBoxes = new Dictionary<DataGridViewColumn, TextBox>();
        readonly Dictionary<string, string> filterTexts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<DataGridViewRow, int> visiblePositions; // null while no filter hides anything
        bool raisingFormattingRow, applyingFilter, syncPending, pruneOnSync;
        CurrencyManager wiredManager;
        Font boldFont, boldFontBase;

        InheritableBoolean allowEdit, rowHeaders;
        bool alternatingColors, columnAutoResize;
        FilterMode filterMode;
        RowHeaderContent rowHeaderContent;

        public GridEX()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            selector = new DataGridViewCheckBoxColumn
            {
                Name = "__GridEXSelector",
                HeaderText = "",
                Width = 28,
                ReadOnly = true, // ticks are toggled by the grid itself (see OnCellClick)
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
            };
            Columns.Add(selector);

            HeaderFormatStyle = new GridEXFormatStyle();
            RowFormatStyle = new GridEXFormatStyle();
            TableHeaderFormatStyle = new GridEXFormatStyle();
            HeaderFormatStyle.Changed += (s, e) => ApplyGridStyles();
            RowFormatStyle.Changed += (s, e) => ApplyGridStyles();
            VisualStyleAreas = new GridEXVisualStyleAreas();
            RootTable = new GridEXTable(this);
        }

        // ---- Events -----------------------------------------------------------------------------

        /// <summary>Raised for a row when it is (re)loaded (first shown, after Refetch or a data change); set e.Row.RowStyle to colour it.</summary>
        public event RowLoadEventHandler FormattingRow;

        // ---- Designer properties ----------------------------------------------------------------

        /// <summary>False makes the data cells read-only (the check boxes stay usable).</summary>
        [DefaultValue(InheritableBoolean.Default)]
        public InheritableBoolean AllowEdit
        {
            get => allowEdit;
            set { allowEdit = value; ReadOnly = value == InheritableBoolean.False; }
        }
        public InheritableBoolean AllowRemoveColumns { get; set; }
        public bool AutoEdit { get; set; }
        public bool AlternatingColors { get => alternatingColors; set { alternatingColors = value; ApplyGridStyles(); } }
        /// <summary>True stretches the data columns to fill the grid's width.</summary>
        public bool ColumnAutoResize
        {
            get => columnAutoResize;
            set { columnAutoResize = value; AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }
        public FilterConditionOperator DefaultFilterRowComparison { get; set; } = FilterConditionOperator.Contains;
        /// <summary>
        /// Only stored: the columns here come from the data source, unlike Janus GridEX, where this
        /// layout defines the root table's columns.
        /// </summary>
        public GridEXLayout DesignTimeLayout { get; set; }
        /// <summary>Automatic shows a filter row (a text box under each column caption).</summary>
        public FilterMode FilterMode { get => filterMode; set { filterMode = value; SyncFilterBoxes(); ApplyFilter(); } }
        public FilterRowUpdateMode FilterRowUpdateMode { get; set; } = FilterRowUpdateMode.WhenValueChanges;
        /// <summary>
        /// Only stored: no group-by box is ever shown, unlike Janus GridEX, where true shows the
        /// area that columns are dragged to for grouping.
        /// </summary>
        public bool GroupByBoxVisible { get; set; }
        public GridEXFormatStyle HeaderFormatStyle { get; }
        public GridEXFormatStyle RowFormatStyle { get; }
        public GridEXFormatStyle TableHeaderFormatStyle { get; }
        /// <summary>
        /// Only stored: no record navigator is drawn, unlike Janus GridEX, where true shows one
        /// with the grid.
        /// </summary>
        public bool RecordNavigator { get; set; }
        public RowHeaderContent RowHeaderContent
        {
            get => rowHeaderContent;
            set { rowHeaderContent = value; if (ShowsRowNumbers && RowHeadersWidth < 50) RowHeadersWidth = 50; Invalidate(); }
        }
        public InheritableBoolean RowHeaders
        {
            get => rowHeaders;
            set { rowHeaders = value; RowHeadersVisible = value != InheritableBoolean.False; }
        }
        public InheritableBoolean TableHeaders { get; set; }
        /// <summary>
        /// Only stored: no total row is drawn, unlike Janus GridEX, where True adds a row of column
        /// totals placed as TotalRowPosition says (that setting is also only stored here).
        /// </summary>
        public InheritableBoolean TotalRow { get; set; }
        public TotalRowPosition TotalRowPosition { get; set; }
        /// <summary>
        /// Only stored: painting never changes with it, unlike Janus GridEX, where it picks the
        /// drawing style, for example Office2007.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }
        public GridEXVisualStyleAreas VisualStyleAreas { get; }

        // ---- Rows ---------------------------------------------------------------------------------

        public GridEXTable RootTable { get; }

        /// <summary>Number of rows the grid shows (rows hidden by the filter row are not counted).</summary>
        public new int RowCount { get { CatchUp(); return Rows.GetRowCount(DataGridViewElementStates.Visible); } }

        /// <summary>The rows the grid shows, in display order (rows hidden by the filter row are left out).</summary>
        public GridEXRow[] GetRows()
        {
            CatchUp();
            var list = new List<GridEXRow>();
            for (int i = 0; i < Rows.Count; i++)
            {
                var r = Rows[i];
                if (r.Visible && !r.IsNewRow) list.Add(new GridEXRow(this, r));
            }
            return list.ToArray();
        }

        /// <summary>The shown rows whose selector box is ticked.</summary>
        public GridEXRow[] GetCheckedRows() => GetRows().Where(r => r.IsChecked).ToArray();

        /// <summary>The current row, or null.</summary>
        public GridEXRow GetRow() => CurrentRow == null || CurrentRow.IsNewRow ? null : new GridEXRow(this, CurrentRow);

        /// <summary>Re-reads the rows from the data source, raises FormattingRow again and re-applies the filter. Ticks stay on items still present.</summary>
        public void Refetch()
        {
            int first = -1, curRow = -1, curCol = -1;
            try
            {
                first = FirstDisplayedScrollingRowIndex;
                if (CurrentCell != null) { curRow = CurrentCell.RowIndex; curCol = CurrentCell.ColumnIndex; }
            }
            catch (Exception) { }

            rowStyles.Clear();
            if (DataSource is BindingSource bs)
                bs.ResetBindings(false);
            else if (DataManager() is CurrencyManager cm)
                cm.Refresh();
            AfterRowsReloaded(true);

            try
            {
                if (first >= 0 && first < Rows.Count && Rows[first].Visible) FirstDisplayedScrollingRowIndex = first;
                if (curRow >= 0 && curRow < Rows.Count && curCol >= 0 && curCol < Columns.Count && Rows[curRow].Visible && Columns[curCol].Visible)
                    CurrentCell = Rows[curRow].Cells[curCol];
            }
            catch (Exception) { }
            Invalidate();
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            AfterRowsReloaded(e.ListChangedType == ListChangedType.Reset);
        }

        // Mono's grid rebuilds its rows on a list change (sort, new DataSource, table edits) without
        // DataBindingComplete or RowsAdded, so the grid listens to the list itself and catches up
        // once the grid has handled the change.
        protected override void OnDataSourceChanged(EventArgs e) { base.OnDataSourceChanged(e); WireDataManager(); }
        protected override void OnDataMemberChanged(EventArgs e) { base.OnDataMemberChanged(e); WireDataManager(); }
        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); WireDataManager(); }

        void WireDataManager()
        {
            var cm = DataManager();
            if (cm == wiredManager) return;
            if (wiredManager != null) wiredManager.ListChanged -= DataListChanged;
            wiredManager = cm;
            if (cm != null) cm.ListChanged += DataListChanged;
            DataListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        void DataListChanged(object sender, ListChangedEventArgs e)
        {
            rowStyles.Clear(); // changed rows are formatted (FormattingRow) again
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemDeleted) pruneOnSync = true;
            if (syncPending) return;
            syncPending = true;
            if (IsHandleCreated) BeginInvoke((Action)CatchUp);
        }

        void CatchUp()
        {
            if (syncPending) AfterRowsReloaded(pruneOnSync);
        }

        void AfterRowsReloaded(bool pruneTicks)
        {
            syncPending = pruneOnSync = false;
            rowStyles.Clear();
            if (pruneTicks && checkedKeys.Count > 0 && DataSource != null)
            {
                var present = new HashSet<object>(RefComparer.Instance);
                for (int i = 0; i < Rows.Count; i++) present.Add(KeyOf(Rows.SharedRow(i), i));
                checkedKeys.RemoveWhere(k => !present.Contains(k));
            }
            ShowTicks(0, Rows.Count);
            if (selector.DataGridView == this && selector.DisplayIndex != 0) selector.DisplayIndex = 0;
            // Header clicks sort only lists that sort themselves (DataTable views); Mono would otherwise
            // reorder the grid rows away from the list items they stand for.
            bool sortable = DataSource == null || DataManager()?.List is IBindingList bl && bl.SupportsSorting;
            foreach (var c in DataColumns())
                if (c.IsDataBound && !sortable) c.SortMode = DataGridViewColumnSortMode.NotSortable;
            SyncFilterBoxes();
            ApplyFilter();
        }

        /// <summary>The data columns (everything but the selector) in display order.</summary>
        internal IEnumerable<DataGridViewColumn> DataColumns() =>
            Columns.Cast<DataGridViewColumn>().Where(c => c != selector).OrderBy(c => c.DisplayIndex);

        CurrencyManager DataManager()
        {
            try
            {
                return DataSource != null && BindingContext != null ? BindingContext[DataSource, DataMember] as CurrencyManager : null;
            }
            catch (Exception) { return null; }
        }

        /// <summary>What ticks and row styles are kept by: the bound item (the DataRow for DataTable sources), else the grid row.</summary>
        object KeyOf(DataGridViewRow row, int index = -1)
        {
            object item = null;
            if (index < 0) index = row.Index;
            try
            {
                var cm = DataManager();
                if (cm != null && index >= 0 && index < cm.Count) item = cm.List[index];
                else if (row.Index >= 0) item = row.DataBoundItem;
            }
            catch (Exception) { }
            if (item is DataRowView drv) return drv.Row;
            return item ?? (index >= 0 && index < Rows.Count ? Rows[index] : row);
        }

        internal bool IsRowChecked(DataGridViewRow row) => checkedKeys.Contains(KeyOf(row));

        internal void SetRowChecked(DataGridViewRow row, bool value)
        {
            var key = KeyOf(row);
            if (value ? checkedKeys.Add(key) : checkedKeys.Remove(key))
                if (row.Index >= 0) row.Cells[selector.Index].Value = value; // Mono paints the box from the cell value
        }

        /// <summary>Puts the ticks (kept per bound item) into the selector cells of rows [start, start+count).</summary>
        void ShowTicks(int start, int count)
        {
            if (selector.DataGridView != this) return;
            for (int i = start; i < start + count && i < Rows.Count; i++)
            {
                bool want = checkedKeys.Count > 0 && checkedKeys.Contains(KeyOf(Rows.SharedRow(i), i));
                var cell = Rows[i].Cells[selector.Index];
                if (!Equals(cell.Value, want)) cell.Value = want;
            }
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            if (checkedKeys.Count > 0) ShowTicks(e.RowIndex, e.RowCount);
        }

        internal int VisiblePosition(DataGridViewRow row)
        {
            if (visiblePositions == null) return row.Index;
            return visiblePositions.TryGetValue(row, out var p) ? p : -1;
        }

        internal GridEXFormatStyle GetRowStyle(DataGridViewRow row) =>
            rowStyles.TryGetValue(KeyOf(row), out var s) && s != NoStyle ? s : null;

        internal void SetRowStyle(DataGridViewRow row, GridEXFormatStyle style)
        {
            rowStyles[KeyOf(row)] = style ?? NoStyle;
            if (!raisingFormattingRow && row.Index >= 0) InvalidateRow(row.Index);
        }

        GridEXFormatStyle StyleForRow(int rowIndex)
        {
            var row = Rows[rowIndex];
            var key = KeyOf(row);
            if (!rowStyles.TryGetValue(key, out var style))
            {
                rowStyles[key] = NoStyle;
                var handler = FormattingRow;
                if (handler != null)
                {
                    raisingFormattingRow = true;
                    try { handler(this, new RowLoadEventArgs(new GridEXRow(this, row))); }
                    catch (Exception) { }
                    finally { raisingFormattingRow = false; }
                }
                style = rowStyles[key];
            }
            return style;
        }

        // ---- Painting and styles -----------------------------------------------------------------

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex < 0 || e.RowIndex >= Rows.Count) return;
            if (e.ColumnIndex == selector.Index)
            {
                e.Value = IsRowChecked(Rows[e.RowIndex]);
                e.FormattingApplied = true;
            }
            var style = StyleForRow(e.RowIndex);
            if (style == NoStyle) return;
            if (!style.BackColor.IsEmpty) e.CellStyle.BackColor = style.BackColor;
            if (!style.ForeColor.IsEmpty) e.CellStyle.ForeColor = style.ForeColor;
            if (style.FontBold == TriState.True)
            {
                var f = e.CellStyle.Font ?? Font;
                if (boldFontBase != f) { boldFont = new Font(f, f.Style | FontStyle.Bold); boldFontBase = f; }
                e.CellStyle.Font = boldFont;
            }
            if (style.TextAlignment != TextAlignment.Empty) e.CellStyle.Alignment = ToContentAlignment(style.TextAlignment);
        }

        /// <summary>Column captions are drawn by the grid (above the filter row, aligned as HeaderFormatStyle says).</summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex != -1 || e.ColumnIndex < 0) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            var col = Columns[e.ColumnIndex];
            var r = e.CellBounds;
            var text = new Rectangle(r.X + 3, r.Y + 1, r.Width - 6, r.Height - (filterBoxes.Count > 0 ? FilterBoxHeight + 1 : 0) - 2);
            var glyph = col.HeaderCell.SortGlyphDirection;
            if (glyph != SortOrder.None && text.Width > 16)
            {
                text.Width -= 10;
                int gx = RightToLeft == RightToLeft.Yes ? text.X : text.Right + 2, gy = text.Y + text.Height / 2;
                if (RightToLeft == RightToLeft.Yes) text.X += 10;
                var pts = glyph == SortOrder.Ascending
                    ? new[] { new Point(gx, gy + 2), new Point(gx + 7, gy + 2), new Point(gx + 3, gy - 2) }
                    : new[] { new Point(gx, gy - 2), new Point(gx + 7, gy - 2), new Point(gx + 3, gy + 2) };
                using (var b = new SolidBrush(SystemColors.ControlDarkDark)) e.Graphics.FillPolygon(b, pts);
            }
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            switch (HeaderFormatStyle.TextAlignment)
            {
                case TextAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case TextAlignment.Far: flags |= TextFormatFlags.Right; break;
            }
            if (RightToLeft == RightToLeft.Yes) flags |= TextFormatFlags.RightToLeft;
            var style = e.CellStyle ?? ColumnHeadersDefaultCellStyle;
            TextRenderer.DrawText(e.Graphics, col.HeaderText ?? "", style.Font ?? Font, text,
                style.ForeColor.IsEmpty ? SystemColors.ControlText : style.ForeColor, flags);
            e.Handled = true;
        }

        bool ShowsRowNumbers => rowHeaderContent == RowHeaderContent.RowPosition
            || rowHeaderContent == RowHeaderContent.RowIndex || rowHeaderContent == RowHeaderContent.Position;

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (!ShowsRowNumbers || !RowHeadersVisible || e.RowIndex < 0) return;
            var header = GetCellDisplayRectangle(-1, e.RowIndex, false);
            if (header.Width <= 0) return;
            int pos = visiblePositions != null && visiblePositions.TryGetValue(Rows[e.RowIndex], out var p) ? p : e.RowIndex;
            TextRenderer.DrawText(e.Graphics, (pos + 1).ToString(), RowHeadersDefaultCellStyle.Font ?? Font, header,
                RowHeadersDefaultCellStyle.ForeColor.IsEmpty ? SystemColors.ControlText : RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        void ApplyGridStyles()
        {
            var back = RowFormatStyle.BackColor.IsEmpty ? SystemColors.Window : RowFormatStyle.BackColor;
            RowsDefaultCellStyle.BackColor = back;
            if (!RowFormatStyle.ForeColor.IsEmpty) RowsDefaultCellStyle.ForeColor = RowFormatStyle.ForeColor;
            AlternatingRowsDefaultCellStyle.BackColor = alternatingColors
                ? Color.FromArgb(back.R * 93 / 100, back.G * 95 / 100, Math.Min(255, back.B * 99 / 100 + 4))
                : Color.Empty;
            if (HeaderFormatStyle.TextAlignment != TextAlignment.Empty)
                ColumnHeadersDefaultCellStyle.Alignment = ToContentAlignment(HeaderFormatStyle.TextAlignment);
            if (!HeaderFormatStyle.BackColor.IsEmpty) ColumnHeadersDefaultCellStyle.BackColor = HeaderFormatStyle.BackColor;
            if (!HeaderFormatStyle.ForeColor.IsEmpty) ColumnHeadersDefaultCellStyle.ForeColor = HeaderFormatStyle.ForeColor;
            rowStyles.Clear();
            Invalidate();
        }

        internal static DataGridViewContentAlignment ToContentAlignment(TextAlignment a)
        {
            switch (a)
            {
                case TextAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
                case TextAlignment.Far: return DataGridViewContentAlignment.MiddleRight;
                case TextAlignment.Near: return DataGridViewContentAlignment.MiddleLeft;
                default: return DataGridViewContentAlignment.NotSet;
            }
        }

        // ---- Check boxes -------------------------------------------------------------------------

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.ColumnIndex == selector.Index && e.RowIndex >= 0 && e.RowIndex < Rows.Count)
            {
                var row = Rows[e.RowIndex];
                SetRowChecked(row, !IsRowChecked(row));
            }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (e.ColumnIndex != selector.Index) return;
            var rows = GetRows(); // header box: tick all shown rows, or clear them when all are ticked
            bool all = rows.Length > 0 && rows.All(r => r.IsChecked);
            foreach (var r in rows) r.IsChecked = !all;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && CurrentRow != null && !IsCurrentCellInEditMode
                && (ReadOnly || CurrentCell?.ColumnIndex == selector.Index))
            {
                SetRowChecked(CurrentRow, !IsRowChecked(CurrentRow));
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        // ---- Filter row --------------------------------------------------------------------------

        int FilterBoxHeight => Font.Height + 8;

        void SyncFilterBoxes()
        {
            bool show = filterMode == FilterMode.Automatic;
            var wanted = show ? DataColumns().ToList() : new List<DataGridViewColumn>();
            foreach (var col in filterBoxes.Keys.Except(wanted).ToList())
            {
                var tb = filterBoxes[col];
                filterBoxes.Remove(col);
                Controls.Remove(tb);
                tb.Dispose();
            }
            foreach (var col in wanted.Where(c => !filterBoxes.ContainsKey(c)))
            {
                var tb = new FilterBox { BorderStyle = BorderStyle.FixedSingle, Tag = col };
                if (filterTexts.TryGetValue(FilterKey(col), out var text)) tb.Text = text;
                tb.TextChanged += (s, e) => { if (FilterRowUpdateMode == FilterRowUpdateMode.WhileTyping) FilterBoxChanged(tb); };
                tb.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Escape) tb.Text = "";
                    if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) { FilterBoxChanged(tb); e.SuppressKeyPress = true; }
                };
                tb.Leave += (s, e) => FilterBoxChanged(tb);
                filterBoxes[col] = tb;
                Controls.Add(tb);
            }
            if (show)
            {
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                ColumnHeadersHeight = Font.Height + 10 + FilterBoxHeight;
            }
            ApplyGridStyles();
            LayoutFilterBoxes();
        }

        /// <summary>A filter-row box; Enter and Escape reach it instead of moving the grid's current row.</summary>
        sealed class FilterBox : TextBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                var k = keyData & Keys.KeyCode;
                return k == Keys.Enter || k == Keys.Escape || base.IsInputKey(keyData);
            }
        }

        static string FilterKey(DataGridViewColumn c) => string.IsNullOrEmpty(c.DataPropertyName) ? c.Name : c.DataPropertyName;

        void FilterBoxChanged(TextBox tb)
        {
            var key = FilterKey((DataGridViewColumn)tb.Tag);
            filterTexts.TryGetValue(key, out var old);
            if ((old ?? "") == tb.Text) return;
            filterTexts[key] = tb.Text;
            ApplyFilter();
        }

        void LayoutFilterBoxes()
        {
            int h = FilterBoxHeight;
            foreach (var kv in filterBoxes)
            {
                var col = kv.Key;
                Rectangle r = Rectangle.Empty;
                if (col.DataGridView == this && col.Visible && ColumnHeadersVisible)
                {
                    try { r = GetCellDisplayRectangle(col.Index, -1, false); } catch (Exception) { }
                }
                if (r.Width < 6) { kv.Value.Visible = false; continue; }
                kv.Value.Bounds = new Rectangle(r.X + 1, r.Bottom - h - 1, r.Width - 3, h - 2);
                kv.Value.Visible = true;
            }
        }

        /// <summary>Hides the rows that don't match the filter row's texts (DefaultFilterRowComparison).</summary>
        void ApplyFilter()
        {
            if (applyingFilter) return;
            applyingFilter = true;
            try
            {
                var active = new List<KeyValuePair<int, string>>();
                if (filterMode == FilterMode.Automatic)
                    foreach (var col in DataColumns())
                        if (filterTexts.TryGetValue(FilterKey(col), out var t) && !string.IsNullOrEmpty(t))
                            active.Add(new KeyValuePair<int, string>(col.Index, t));

                var changes = new List<KeyValuePair<DataGridViewRow, bool>>();
                Dictionary<DataGridViewRow, int> positions = active.Count > 0 ? new Dictionary<DataGridViewRow, int>() : null;
                for (int i = 0; i < Rows.Count; i++)
                {
                    var row = Rows[i];
                    bool show = active.All(f => Matches(row.Cells[f.Key].Value, f.Value));
                    if (show && positions != null) positions[row] = positions.Count;
                    if (row.Visible != show) changes.Add(new KeyValuePair<DataGridViewRow, bool>(row, show));
                }
                visiblePositions = positions;
                if (changes.Count == 0) return;

                foreach (var c in changes) if (c.Value) c.Key.Visible = true;
                var hiding = new HashSet<DataGridViewRow>(changes.Where(c => !c.Value).Select(c => c.Key));
                var firstShown = Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Visible && !hiding.Contains(r));
                var firstCol = DataColumns().FirstOrDefault(c => c.Visible) ?? (selector.Visible ? selector : null);
                var cm = DataManager();
                bool hidesCurrent = CurrentRow != null && hiding.Contains(CurrentRow);
                bool hidesPosition = cm != null && cm.Position >= 0 && cm.Position < Rows.Count && hiding.Contains(Rows[cm.Position]);
                if (hidesCurrent || hidesPosition)
                {
                    // A bound grid won't hide the row at the currency manager's position: move to a row that stays.
                    if (firstShown != null && firstCol != null)
                    {
                        try { CurrentCell = firstShown.Cells[firstCol.Index]; } catch (Exception) { }
                        if (cm != null && cm.Position != firstShown.Index) cm.Position = firstShown.Index;
                    }
                    else { try { CurrentCell = null; } catch (Exception) { } }
                }
                foreach (var c in changes.Where(c => !c.Value))
                {
                    try { c.Key.Visible = false; }
                    catch (InvalidOperationException) when (cm != null)
                    {
                        // Nothing stays visible, so the position row has to go too. .NET allows that while
                        // binding is suspended; Mono checks the position itself, so it is set to -1 there.
                        cm.SuspendBinding();
                        try { c.Key.Visible = false; }
                        catch (InvalidOperationException)
                        {
                            var f = typeof(CurrencyManager).GetField("listposition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            if (f == null) throw;
                            f.SetValue(cm, -1);
                            c.Key.Visible = false;
                        }
                        finally { cm.ResumeBinding(); }
                    }
                }
                if ((CurrentRow == null || !CurrentRow.Visible) && firstShown != null && firstCol != null)
                {
                    try { CurrentCell = firstShown.Cells[firstCol.Index]; } catch (Exception) { }
                }
                Invalidate();
            }
            finally { applyingFilter = false; }
        }

        bool Matches(object value, string filter)
        {
            string s = value == null || value is DBNull ? "" : Convert.ToString(value);
            const StringComparison ic = StringComparison.CurrentCultureIgnoreCase;
            switch (DefaultFilterRowComparison)
            {
                case FilterConditionOperator.Equal: return string.Equals(s, filter, ic);
                case FilterConditionOperator.NotEqual: return !string.Equals(s, filter, ic);
                case FilterConditionOperator.BeginsWith: return s.StartsWith(filter, ic);
                case FilterConditionOperator.EndsWith: return s.EndsWith(filter, ic);
                case FilterConditionOperator.NotContains: return s.IndexOf(filter, ic) < 0;
                case FilterConditionOperator.GreaterThan:
                case FilterConditionOperator.GreaterThanOrEqualTo:
                case FilterConditionOperator.LessThan:
                case FilterConditionOperator.LessThanOrEqualTo:
                    int cmp = decimal.TryParse(s, out var a) && decimal.TryParse(filter, out var b) ? a.CompareTo(b) : string.Compare(s, filter, ic);
                    switch (DefaultFilterRowComparison)
                    {
                        case FilterConditionOperator.GreaterThan: return cmp > 0;
                        case FilterConditionOperator.GreaterThanOrEqualTo: return cmp >= 0;
                        case FilterConditionOperator.LessThan: return cmp < 0;
                        default: return cmp <= 0;
                    }
                default: return s.IndexOf(filter, ic) >= 0;
            }
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            if (filterMode == FilterMode.Automatic && !applyingFilter) BeginInvokeSafe(SyncFilterBoxes);
        }

        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            base.OnColumnRemoved(e);
            if (filterBoxes.ContainsKey(e.Column)) BeginInvokeSafe(SyncFilterBoxes);
        }

        void BeginInvokeSafe(Action a)
        {
            if (IsHandleCreated) BeginInvoke(a);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SyncFilterBoxes();
            if (syncPending) BeginInvoke((Action)CatchUp);
        }

        protected override void OnScroll(ScrollEventArgs e) { base.OnScroll(e); LayoutFilterBoxes(); }
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e) { base.OnColumnWidthChanged(e); LayoutFilterBoxes(); }
        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e) { base.OnColumnDisplayIndexChanged(e); LayoutFilterBoxes(); }
        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e) { base.OnColumnStateChanged(e); LayoutFilterBoxes(); }
        protected override void OnRowHeadersWidthChanged(EventArgs e) { base.OnRowHeadersWidthChanged(e); LayoutFilterBoxes(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); LayoutFilterBoxes(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); if (filterBoxes.Count > 0) SyncFilterBoxes(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (wiredManager != null) wiredManager.ListChanged -= DataListChanged;
                wiredManager = null;
                boldFont?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
