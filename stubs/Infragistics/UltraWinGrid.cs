// Stand-in for Infragistics.Win.UltraWinGrid (the Infragistics WinForms controls are not served by
// any registry). UltraGrid shows the first table of its DataSource live in a DataGridView;
// UltraCombo picks a row of it in a ComboBox. Only the members CollecterIII calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum UltraComboStyle { DropDown, DropDownList }
    public enum SortIndicator { None, Ascending, Descending }
    public enum FilterComparisionOperator { Equals }

    public class InitializeLayoutEventArgs : EventArgs { }
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public class RowSelectedEventArgs : EventArgs { }
    public delegate void RowSelectedEventHandler(object sender, RowSelectedEventArgs e);

    /// <summary>
    /// This stub stores these settings but never draws a group-by box, unlike Infragistics' grid,
    /// which shows one unless Hidden is true.
    /// </summary>
    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>
    /// This stub stores every setting here but applies none to the view, including the appearances,
    /// CellClickAction, HeaderClickAction and RowSelectors, whereas Infragistics' grid applies them
    /// to each row and cell of the band.
    /// </summary>
    public class Override
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
    }

    /// <summary>
    /// Only Bands and Rows have any effect in this stub; the other settings are stored and ignored,
    /// while Infragistics' grid applies them to its display.
    /// </summary>
    public class UltraGridLayout
    {
        internal UltraGridLayout(UltraGridBase grid)
        {
            GroupByBox = new GroupByBox();
            Override = new Override();
            Bands = new BandsCollection(new UltraGridBand(grid));
            Rows = new RowsCollection(grid);
        }

        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public bool UseFixedHeaders { get; set; }
        public GroupByBox GroupByBox { get; private set; }
        public Override Override { get; private set; }
        public BandsCollection Bands { get; private set; }
        public RowsCollection Rows { get; private set; }
    }

    /// <summary>One band: the grid shows the first table of its data source only.</summary>
    public class BandsCollection
    {
        readonly UltraGridBand band;

        internal BandsCollection(UltraGridBand band)
        {
            this.band = band;
        }

        public UltraGridBand this[int index]
        {
            get
            {
                if (index != 0)
                    throw new ArgumentOutOfRangeException("index");
                return band;
            }
        }
    }

    public class UltraGridBand
    {
        internal UltraGridBand(UltraGridBase grid)
        {
            Columns = new ColumnsCollection(grid);
            RowLayouts = new RowLayoutsCollection();
        }

        public ColumnsCollection Columns { get; private set; }
        public RowLayoutsCollection RowLayouts { get; private set; }
    }

    public class RowLayoutsCollection
    {
        /// <summary>
        /// Always 0 in this stub, which keeps no row layouts, whereas Infragistics' collection
        /// counts the layouts added to it.
        /// </summary>
        public int Count
        {
            get { return 0; }
        }
    }

    public class ColumnsCollection : IEnumerable
    {
        readonly UltraGridBase grid;
        internal readonly List<UltraGridColumn> list = new List<UltraGridColumn>();

        internal ColumnsCollection(UltraGridBase grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public UltraGridColumn this[int index]
        {
            get { return list[index]; }
        }

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = Find(key);
                if (column == null)
                    throw new ArgumentException("No column " + key, "key");
                return column;
            }
        }

        internal UltraGridColumn Find(string key)
        {
            foreach (UltraGridColumn c in list)
                if (c.Key == key)
                    return c;
            foreach (UltraGridColumn c in list)
                if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase))
                    return c;
            return null;
        }

        /// <summary>Follows the bound table's columns, keeping the settings of those that stay.</summary>
        internal void Sync(DataTable table)
        {
            List<UltraGridColumn> old = new List<UltraGridColumn>(list);
            list.Clear();
            if (table == null)
                return;
            foreach (DataColumn dc in table.Columns)
            {
                UltraGridColumn column = old.Find(c => c.DataColumn == dc);
                list.Add(column ?? new UltraGridColumn(grid, dc));
            }
            grid.sortColumns.RemoveAll(c => !list.Contains(c));
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class ColumnHeader
    {
        readonly UltraGridColumn column;
        string caption;

        internal ColumnHeader(UltraGridColumn column)
        {
            this.column = column;
        }

        public string Caption
        {
            get { return caption ?? column.Key; }
            set { caption = value; column.Changed(); }
        }

        /// <summary>
        /// Both are stored and ignored in this stub, while Infragistics' grid shows the tooltip
        /// over the header and keeps a fixed header in view while scrolling.
        /// </summary>
        public bool Fixed { get; set; }
        public string ToolTipText { get; set; }
    }

    public class UltraGridColumn
    {
        readonly UltraGridBase grid;
        internal readonly DataColumn DataColumn;
        int width = 100;
        bool hidden;
        string format;
        Appearance cellAppearance;
        SortIndicator sortIndicator;

        internal UltraGridColumn(UltraGridBase grid, DataColumn dataColumn)
        {
            this.grid = grid;
            DataColumn = dataColumn;
            Header = new ColumnHeader(this);
        }

        public string Key
        {
            get { return DataColumn.ColumnName; }
        }

        public int Index
        {
            get { return grid.DisplayLayout.Bands[0].Columns.list.IndexOf(this); }
        }

        public ColumnHeader Header { get; private set; }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; Changed(); }
        }

        public string Format
        {
            get { return format; }
            set { format = value; Changed(); }
        }

        public Appearance CellAppearance
        {
            get { return cellAppearance ?? (cellAppearance = new Appearance()); }
            set { cellAppearance = value; Changed(); }
        }

        /// <summary>
        /// Sorts the grid's rows by this column. With several sorted columns the one set first
        /// takes precedence.
        /// </summary>
        public SortIndicator SortIndicator
        {
            get { return sortIndicator; }
            set
            {
                sortIndicator = value;
                grid.sortColumns.Remove(this);
                if (value != SortIndicator.None)
                    grid.sortColumns.Add(this);
                grid.DataChanged();
            }
        }

        internal void Changed()
        {
            grid.LayoutChanged();
        }
    }

    public class ColumnFilter
    {
        internal readonly string Key;
        internal readonly List<object> Values = new List<object>();

        internal ColumnFilter(string key, UltraGridBase grid)
        {
            Key = key;
            FilterConditions = new FilterConditionsCollection(this, grid);
        }

        public FilterConditionsCollection FilterConditions { get; private set; }
    }

    public class FilterConditionsCollection
    {
        readonly ColumnFilter filter;
        readonly UltraGridBase grid;

        internal FilterConditionsCollection(ColumnFilter filter, UltraGridBase grid)
        {
            this.filter = filter;
            this.grid = grid;
        }

        /// <summary>Keeps only the rows whose value in the column equals the given one.</summary>
        public void Add(FilterComparisionOperator op, object value)
        {
            filter.Values.Add(value);
            grid.DataChanged();
        }
    }

    public class ColumnFiltersCollection
    {
        readonly UltraGridBase grid;
        internal readonly List<ColumnFilter> list = new List<ColumnFilter>();

        internal ColumnFiltersCollection(UltraGridBase grid)
        {
            this.grid = grid;
        }

        public ColumnFilter this[string key]
        {
            get
            {
                ColumnFilter filter = list.Find(f => string.Equals(f.Key, key, StringComparison.OrdinalIgnoreCase));
                if (filter == null)
                {
                    filter = new ColumnFilter(key, grid);
                    list.Add(filter);
                }
                return filter;
            }
        }

        /// <summary>A row passes when its value equals one of each filter's values, compared as text.</summary>
        internal bool Passes(DataRow row)
        {
            foreach (ColumnFilter filter in list)
            {
                if (filter.Values.Count == 0 || !row.Table.Columns.Contains(filter.Key))
                    continue;
                string value = Convert.ToString(row[filter.Key], CultureInfo.InvariantCulture);
                if (!filter.Values.Exists(v => string.Equals(Convert.ToString(v, CultureInfo.InvariantCulture), value, StringComparison.OrdinalIgnoreCase)))
                    return false;
            }
            return true;
        }
    }

    /// <summary>The grid's rows in display order, hidden rows included.</summary>
    public class RowsCollection : IEnumerable
    {
        readonly UltraGridBase grid;

        internal RowsCollection(UltraGridBase grid)
        {
            this.grid = grid;
            ColumnFilters = new ColumnFiltersCollection(grid);
        }

        public ColumnFiltersCollection ColumnFilters { get; private set; }

        public int Count
        {
            get { return grid.OrderedRows().Count; }
        }

        public UltraGridRow this[int index]
        {
            get { return grid.OrderedRows()[index]; }
        }

        /// <summary>Enumerates a snapshot, so values may be written to the rows on the way.</summary>
        public IEnumerator GetEnumerator()
        {
            return new List<UltraGridRow>(grid.OrderedRows()).GetEnumerator();
        }
    }

    public class UltraGridRow
    {
        readonly UltraGridBase grid;
        internal readonly DataRow DataRow;
        Appearance cellAppearance;
        bool hidden;
        internal bool selected;

        internal UltraGridRow(UltraGridBase grid, DataRow dataRow)
        {
            this.grid = grid;
            DataRow = dataRow;
            Cells = new CellsCollection(this, grid);
        }

        public CellsCollection Cells { get; private set; }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; grid.DataChanged(); }
        }

        /// <summary>True for the rows the user selected.</summary>
        public bool Selected
        {
            get { return selected; }
            set { selected = value; grid.LayoutChanged(); }
        }

        /// <summary>True for the grid's active row.</summary>
        public bool Activated
        {
            get { return grid.activeRow == this; }
        }

        public Appearance CellAppearance
        {
            get
            {
                grid.LayoutChanged();
                return cellAppearance ?? (cellAppearance = new Appearance());
            }
        }

        internal Appearance CellAppearanceOrNull
        {
            get { return cellAppearance; }
        }
    }

    public class CellsCollection
    {
        readonly UltraGridRow row;
        readonly UltraGridBase grid;
        readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row, UltraGridBase grid)
        {
            this.row = row;
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.DisplayLayout.Bands[0].Columns.Count; }
        }

        public UltraGridCell this[int index]
        {
            get { return Get(grid.DisplayLayout.Bands[0].Columns[index]); }
        }

        public UltraGridCell this[string key]
        {
            get { return Get(grid.DisplayLayout.Bands[0].Columns[key]); }
        }

        internal UltraGridCell Get(UltraGridColumn column)
        {
            UltraGridCell cell;
            if (!cells.TryGetValue(column, out cell))
            {
                cell = new UltraGridCell(row, column, grid);
                cells.Add(column, cell);
            }
            return cell;
        }

        internal UltraGridCell GetIfMade(UltraGridColumn column)
        {
            UltraGridCell cell;
            cells.TryGetValue(column, out cell);
            return cell;
        }
    }

    public class UltraGridCell
    {
        readonly UltraGridBase grid;
        Appearance appearance;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column, UltraGridBase grid)
        {
            Row = row;
            Column = column;
            this.grid = grid;
        }

        internal UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }

        /// <summary>
        /// The bound DataRow's current value (DBNull.Value for a null); a value written is
        /// converted to the column's type and goes through to the DataRow.
        /// </summary>
        public object Value
        {
            get { return Row.DataRow[Column.DataColumn]; }
            set
            {
                Type type = Column.DataColumn.DataType;
                if (value == null || value == DBNull.Value)
                    value = DBNull.Value;
                else if (!type.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                Row.DataRow[Column.DataColumn] = value;
            }
        }

        public Appearance Appearance
        {
            get
            {
                grid.LayoutChanged();
                return appearance ?? (appearance = new Appearance());
            }
        }

        internal Appearance AppearanceOrNull
        {
            get { return appearance; }
        }
    }

    public class SelectedRowsCollection
    {
        readonly UltraGridBase grid;

        internal SelectedRowsCollection(UltraGridBase grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.OrderedRows().FindAll(r => r.Selected).Count; }
        }
    }

    public class Selected
    {
        internal Selected(UltraGridBase grid)
        {
            Rows = new SelectedRowsCollection(grid);
        }

        public SelectedRowsCollection Rows { get; private set; }
    }

    public class CellUIElement : UIElement
    {
        internal CellUIElement(UltraGridCell cell)
            : base(cell)
        {
        }
    }

    /// <summary>
    /// The data part both controls share: binds the first table of a DataSet (or a DataTable),
    /// follows its rows, values and columns as they change, and orders the rows by the sorted
    /// columns.
    /// </summary>
    public abstract class UltraGridBase : Control, ISupportInitialize
    {
        object dataSource;
        internal DataTable table;
        readonly Dictionary<DataRow, UltraGridRow> rowMap = new Dictionary<DataRow, UltraGridRow>();
        List<UltraGridRow> ordered;
        internal readonly List<UltraGridColumn> sortColumns = new List<UltraGridColumn>();
        internal UltraGridRow activeRow;

        protected UltraGridBase()
        {
            DisplayLayout = new UltraGridLayout(this);
        }

        public event InitializeLayoutEventHandler InitializeLayout;

        public UltraGridLayout DisplayLayout { get; private set; }

        public RowsCollection Rows
        {
            get { return DisplayLayout.Rows; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                DataTable newTable = value is DataSet ? ((DataSet)value).Tables[0] : value as DataTable;
                if (newTable == table)
                    return;
                if (table != null)
                {
                    table.RowChanged -= OnRowChanged;
                    table.RowDeleted -= OnRowChanged;
                    table.TableCleared -= OnTableCleared;
                    table.Columns.CollectionChanged -= OnColumnsChanged;
                }
                table = newTable;
                rowMap.Clear();
                activeRow = null;
                if (table != null)
                {
                    table.RowChanged += OnRowChanged;
                    table.RowDeleted += OnRowChanged;
                    table.TableCleared += OnTableCleared;
                    table.Columns.CollectionChanged += OnColumnsChanged;
                }
                DisplayLayout.Bands[0].Columns.Sync(table);
                LayoutChanged();
                DataChanged();
                if (InitializeLayout != null)
                    InitializeLayout(this, new InitializeLayoutEventArgs());
            }
        }

        void OnRowChanged(object sender, DataRowChangeEventArgs e)
        {
            DataChanged();
        }

        void OnTableCleared(object sender, DataTableClearEventArgs e)
        {
            DataChanged();
        }

        void OnColumnsChanged(object sender, CollectionChangeEventArgs e)
        {
            DisplayLayout.Bands[0].Columns.Sync(table);
            LayoutChanged();
        }

        /// <summary>The rows of the bound table that are still in it, sorted by the sorted columns.</summary>
        internal List<UltraGridRow> OrderedRows()
        {
            if (ordered != null)
                return ordered;
            List<UltraGridRow> rows = new List<UltraGridRow>();
            if (table != null)
            {
                foreach (DataRow dr in table.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
                        continue;
                    UltraGridRow row;
                    if (!rowMap.TryGetValue(dr, out row))
                    {
                        row = new UltraGridRow(this, dr);
                        rowMap.Add(dr, row);
                    }
                    rows.Add(row);
                }
            }
            if (sortColumns.Count > 0)
            {
                // List.Sort is not stable, so ties keep the table order through the position.
                List<KeyValuePair<int, UltraGridRow>> keyed = new List<KeyValuePair<int, UltraGridRow>>();
                for (int i = 0; i < rows.Count; i++)
                    keyed.Add(new KeyValuePair<int, UltraGridRow>(i, rows[i]));
                keyed.Sort((a, b) =>
                {
                    foreach (UltraGridColumn c in sortColumns)
                    {
                        int cmp = CompareValues(a.Value.DataRow[c.DataColumn], b.Value.DataRow[c.DataColumn]);
                        if (cmp != 0)
                            return c.SortIndicator == SortIndicator.Descending ? -cmp : cmp;
                    }
                    return a.Key.CompareTo(b.Key);
                });
                rows = keyed.ConvertAll(k => k.Value);
            }
            ordered = rows;
            return ordered;
        }

        static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a == DBNull.Value;
            bool bNull = b == null || b == DBNull.Value;
            if (aNull || bNull)
                return aNull == bNull ? 0 : (aNull ? -1 : 1);
            if (a is string || b is string)
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
            return Comparer.Default.Compare(a, b);
        }

        /// <summary>Rows, their values or their order changed.</summary>
        internal void DataChanged()
        {
            ordered = null;
            if (activeRow != null && (activeRow.DataRow.RowState == DataRowState.Deleted || activeRow.DataRow.RowState == DataRowState.Detached))
                activeRow = null;
            OnDataChanged();
        }

        /// <summary>Columns or appearances changed.</summary>
        internal void LayoutChanged()
        {
            OnLayoutChanged();
        }

        protected abstract void OnDataChanged();
        protected abstract void OnLayoutChanged();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Shows the rows that are not hidden in a read-only DataGridView.</summary>
    public class UltraGrid : UltraGridBase
    {
        readonly GridView view;
        List<UltraGridRow> shown = new List<UltraGridRow>();
        bool pending, syncing;

        public UltraGrid()
        {
            view = new GridView();
            view.Dock = DockStyle.Fill;
            view.VirtualMode = true;
            // The view is read-only in this stub whatever CellClickAction is set to, while
            // Infragistics' grid lets the user edit cells.
            view.ReadOnly = true;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.AllowUserToResizeRows = false;
            view.RowHeadersVisible = false;
            view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            view.MultiSelect = true;
            view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            view.CellValueNeeded += OnCellValueNeeded;
            view.CellFormatting += OnCellFormatting;
            view.SelectionChanged += OnSelectionChanged;
            view.CurrentCellChanged += OnCurrentCellChanged;
            view.CellMouseEnter += OnCellMouseEnter;
            view.CellMouseLeave += OnCellMouseLeave;
            Controls.Add(view);
            Selected = new Selected(this);
        }

        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        /// <summary>Raised when another row becomes the active one, by the user or by code.</summary>
        public event EventHandler AfterRowActivate;

        public Selected Selected { get; private set; }
        public ImageList ImageList { get; set; }

        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; view.ContextMenuStrip = value; }
        }

        public UltraGridRow ActiveRow
        {
            get { return activeRow; }
            set
            {
                Activate(value);
                LayoutChanged();
            }
        }

        void Activate(UltraGridRow row)
        {
            if (row == activeRow)
                return;
            activeRow = row;
            if (AfterRowActivate != null)
                AfterRowActivate(this, EventArgs.Empty);
        }

        public UltraGridCell ActiveCell
        {
            // With a row active, this stub always gives that row's cell in column 0, even when the
            // column is hidden, whereas Infragistics' grid gives the cell that is actually active,
            // which can be null while a row is active.
            get { return activeRow == null ? null : activeRow.Cells[0]; }
            set
            {
                Activate(value == null ? null : value.Row);
                LayoutChanged();
            }
        }

        protected override void OnDataChanged()
        {
            ScheduleUpdate();
        }

        protected override void OnLayoutChanged()
        {
            ScheduleUpdate();
        }

        // Many values are written in a row, so the view is brought up to date once they are done.
        void ScheduleUpdate()
        {
            if (pending)
                return;
            pending = true;
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(UpdateView));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (pending)
                BeginInvoke(new MethodInvoker(UpdateView));
        }

        void UpdateView()
        {
            if (IsDisposed)
                return;
            pending = false;
            syncing = true;
            try
            {
                ColumnsCollection columns = DisplayLayout.Bands[0].Columns;
                if (view.Columns.Count != columns.Count)
                {
                    view.RowCount = 0;
                    view.Columns.Clear();
                    for (int i = 0; i < columns.Count; i++)
                    {
                        DataGridViewTextBoxColumn vc = new DataGridViewTextBoxColumn();
                        // A header click never sorts in this stub; only a SortIndicator set by
                        // code orders the rows, while Infragistics' grid sorts on a header click
                        // when HeaderClickAction asks for it.
                        vc.SortMode = DataGridViewColumnSortMode.NotSortable;
                        view.Columns.Add(vc);
                    }
                }
                for (int i = 0; i < columns.Count; i++)
                {
                    UltraGridColumn c = columns[i];
                    DataGridViewColumn vc = view.Columns[i];
                    vc.Name = c.Key;
                    vc.HeaderText = c.Header.Caption;
                    vc.Visible = !c.Hidden && c.Width > 0;
                    if (c.Width > 0)
                        vc.Width = Math.Max(c.Width, vc.MinimumWidth);
                }
                // This stub applies no column filters here, so rows that fail one still show,
                // unlike Infragistics' grid, which hides them.
                shown = OrderedRows().FindAll(r => !r.Hidden);
                if (view.RowCount != shown.Count)
                    view.RowCount = shown.Count;
                view.ClearSelection();
                int active = activeRow == null ? -1 : shown.IndexOf(activeRow);
                int firstColumn = -1;
                for (int i = 0; i < view.Columns.Count && firstColumn < 0; i++)
                    if (view.Columns[i].Visible)
                        firstColumn = i;
                // With no active row there is no current cell, so a click on any cell activates its row.
                if (active >= 0 && firstColumn >= 0)
                    view.CurrentCell = view.Rows[active].Cells[firstColumn];
                else
                    view.CurrentCell = null;
                view.ClearSelection();
                for (int i = 0; i < shown.Count; i++)
                    if (shown[i].selected)
                        view.Rows[i].Selected = true;
                view.Invalidate();
            }
            finally
            {
                syncing = false;
            }
        }

        UltraGridRow ShownRow(int index)
        {
            return index >= 0 && index < shown.Count ? shown[index] : null;
        }

        void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Until the view is brought up to date, it may still show rows of a table unbound since.
            UltraGridRow row = ShownRow(e.RowIndex);
            if (row == null || e.ColumnIndex >= DisplayLayout.Bands[0].Columns.Count || row.DataRow.Table != table)
                return;
            if (row.DataRow.RowState != DataRowState.Detached && row.DataRow.RowState != DataRowState.Deleted)
                e.Value = row.DataRow[DisplayLayout.Bands[0].Columns[e.ColumnIndex].DataColumn];
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            UltraGridRow row = ShownRow(e.RowIndex);
            if (row == null || e.ColumnIndex >= DisplayLayout.Bands[0].Columns.Count)
                return;
            UltraGridColumn column = DisplayLayout.Bands[0].Columns[e.ColumnIndex];
            UltraGridCell cell = row.Cells.GetIfMade(column);
            Apply(e.CellStyle, column.CellAppearance);
            Apply(e.CellStyle, row.CellAppearanceOrNull);
            Apply(e.CellStyle, cell == null ? null : cell.AppearanceOrNull);
            if (e.Value == DBNull.Value)
            {
                e.Value = "";
                e.FormattingApplied = true;
            }
            else if (!string.IsNullOrEmpty(column.Format) && e.Value is IFormattable)
            {
                e.Value = ((IFormattable)e.Value).ToString(column.Format, CultureInfo.CurrentCulture);
                e.FormattingApplied = true;
            }
        }

        void Apply(DataGridViewCellStyle style, Appearance appearance)
        {
            if (appearance == null)
                return;
            if (!appearance.BackColor.IsEmpty)
                style.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty)
                style.ForeColor = appearance.ForeColor;
            if (appearance.FontData.Bold == DefaultableBoolean.True)
                style.Font = new Font(view.Font, FontStyle.Bold);
            if (appearance.TextHAlignAsString == "Right")
                style.Alignment = DataGridViewContentAlignment.MiddleRight;
            else if (appearance.TextHAlignAsString == "Center")
                style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        void OnSelectionChanged(object sender, EventArgs e)
        {
            if (syncing)
                return;
            if (view.focusing)
            {
                // Only the user's selection counts, so the view is put back to the rows selected
                // before.
                ScheduleUpdate();
                return;
            }
            for (int i = 0; i < shown.Count && i < view.Rows.Count; i++)
                shown[i].selected = view.Rows[i].Selected;
        }

        void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || view.CurrentCell == null)
                return;
            Activate(ShownRow(view.CurrentCell.RowIndex));
        }

        UltraGridCell CellAt(int rowIndex, int columnIndex)
        {
            UltraGridRow row = ShownRow(rowIndex);
            if (row == null || columnIndex < 0 || columnIndex >= DisplayLayout.Bands[0].Columns.Count)
                return null;
            return row.Cells[columnIndex];
        }

        void OnCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null && MouseEnterElement != null)
                MouseEnterElement(this, new UIElementEventArgs(new CellUIElement(cell)));
        }

        void OnCellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null && MouseLeaveElement != null)
                MouseLeaveElement(this, new UIElementEventArgs(new CellUIElement(cell)));
        }
    }

    /// <summary>
    /// A DataGridView that tells when it moves its current cell by itself (when it gets the
    /// focus or a binding context), which also selects that row.
    /// </summary>
    class GridView : DataGridView
    {
        internal bool focusing;

        void Quietly(Action action)
        {
            focusing = true;
            try
            {
                action();
            }
            finally
            {
                focusing = false;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Quietly(() => base.OnGotFocus(e));
        }

        protected override void OnEnter(EventArgs e)
        {
            Quietly(() => base.OnEnter(e));
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            Quietly(() => base.OnBindingContextChanged(e));
        }
    }

    /// <summary>
    /// Picks one row of its data source in a drop-down list that shows the DisplayMember column;
    /// Value is the ValueMember column of that row. Both default to the first column.
    /// </summary>
    public class UltraCombo : UltraGridBase
    {
        readonly ComboBox box;
        List<UltraGridRow> listed = new List<UltraGridRow>();
        UltraGridRow selectedRow;
        string text = "";
        bool syncing, readOnly;

        public UltraCombo()
        {
            box = new ComboBox();
            box.Dock = DockStyle.Fill;
            // This stub always uses a one-column DropDownList, ignoring DropDownStyle,
            // CharacterCasing and DisplayStyle, whereas Infragistics' UltraCombo drops down a grid
            // of the columns and, with DropDown, lets the user type.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.SelectedIndexChanged += OnBoxSelectedIndexChanged;
            Controls.Add(box);
        }

        /// <summary>Raised when the selected row changes, by the user or by code.</summary>
        public event RowSelectedEventHandler RowSelected;

        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public UltraComboStyle DropDownStyle { get; set; }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; box.Enabled = !value; }
        }

        public UltraGridRow ActiveRow
        {
            get { return selectedRow; }
            set { Select(value); }
        }

        public object Value
        {
            get
            {
                if (selectedRow == null)
                    return null;
                return selectedRow.DataRow[Member(ValueMember)];
            }
            set
            {
                foreach (UltraGridRow row in OrderedRows())
                {
                    if (object.Equals(row.DataRow[Member(ValueMember)], value))
                    {
                        Select(row);
                        return;
                    }
                }
                Select(null);
                text = value == null ? "" : value.ToString();
            }
        }

        public override string Text
        {
            get { return selectedRow == null ? text : DisplayText(selectedRow); }
            set
            {
                foreach (UltraGridRow row in OrderedRows())
                {
                    if (DisplayText(row) == value)
                    {
                        Select(row);
                        return;
                    }
                }
                Select(null);
                text = value ?? "";
            }
        }

        DataColumn Member(string name)
        {
            if (table == null || table.Columns.Count == 0)
                throw new InvalidOperationException("The combo has no data source.");
            if (!string.IsNullOrEmpty(name) && table.Columns.Contains(name))
                return table.Columns[name];
            return table.Columns[0];
        }

        string DisplayText(UltraGridRow row)
        {
            return Convert.ToString(row.DataRow[Member(DisplayMember)], CultureInfo.CurrentCulture);
        }

        void Select(UltraGridRow row)
        {
            if (row == selectedRow)
                return;
            selectedRow = row;
            ShowSelection();
            if (RowSelected != null)
                RowSelected(this, new RowSelectedEventArgs());
        }

        protected override void OnDataChanged()
        {
            if (selectedRow != null && (selectedRow.DataRow.RowState == DataRowState.Deleted || selectedRow.DataRow.RowState == DataRowState.Detached || selectedRow.DataRow.Table != table))
                selectedRow = null;
            ShowList();
        }

        protected override void OnLayoutChanged()
        {
        }

        void ShowList()
        {
            syncing = true;
            try
            {
                box.BeginUpdate();
                box.Items.Clear();
                listed = table == null || table.Columns.Count == 0 ? new List<UltraGridRow>() : OrderedRows().FindAll(r => !r.Hidden && Rows.ColumnFilters.Passes(r.DataRow));
                foreach (UltraGridRow row in listed)
                    box.Items.Add(DisplayText(row));
                box.EndUpdate();
            }
            finally
            {
                syncing = false;
            }
            ShowSelection();
        }

        void ShowSelection()
        {
            syncing = true;
            try
            {
                int index = selectedRow == null ? -1 : listed.IndexOf(selectedRow);
                if (index < 0 && selectedRow != null)
                {
                    // A row set by code that the list does not show (filtered out) is still shown.
                    listed.Add(selectedRow);
                    box.Items.Add(DisplayText(selectedRow));
                    index = listed.Count - 1;
                }
                box.SelectedIndex = index;
            }
            finally
            {
                syncing = false;
            }
        }

        void OnBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (syncing)
                return;
            int index = box.SelectedIndex;
            Select(index >= 0 && index < listed.Count ? listed[index] : null);
        }
    }
}
