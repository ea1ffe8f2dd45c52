// Stand-in for the DevExpress grid (DevExpress.XtraGrid and its .Columns, .Views.Base, .Views.Grid,
// .Views.BandedGrid and .Views.Layout namespaces), written from this code's calls. A GridControl shows
// its DataSource (DataTable, DataView, list, binding list) through a BindingSource in a Windows Forms
// DataGridView; the view's columns become the grid's columns, a cell is edited by a real editor made
// from the column's repository item, and the view raises the row events (InitNewRow, ValidateRow,
// InvalidRowException, RowUpdated, CellValueChanged, FocusedRowChanged) when the user acts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Every grid is drawn by one DataGridView bound to the view's BindingSource, and the view
    /// rebuilds that control's text columns from its visible GridColumns in LayoutChanged, which
    /// each column change calls, formatting every cell itself through the column's repository item.
    /// The view holds the editing state: one in-place editor at a time, a flag for a changed
    /// focused row, and the row made by AddNew until it is committed or cancelled. Each move of the
    /// current cell first calls the view, which posts the editor and, on leaving a changed or new
    /// row, raises BeforeLeaveRow and ValidateRow and ends the edit, or keeps the focus where it
    /// is. Column summaries are recomputed when the list changes and shown as labels placed under
    /// their columns. MainView and DataSource may be set in either order, since each hands the
    /// source to the view when the other is already set.
    /// </summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    /// <summary>The grid: a DataGridView with a footer, shown through the MainView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        internal readonly CellGrid Grid = new CellGrid
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            EditMode = DataGridViewEditMode.EditProgrammatically, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false, RowHeadersWidth = 24, BackgroundColor = SystemColors.Window, ShowCellErrors = true, ShowRowErrors = true,
        };
        internal readonly Panel Footer = new Panel { Dock = DockStyle.Bottom, Height = 20, Visible = false };
        /// <summary>
        /// The new item row here is a link bar docked above or below the grid that calls AddNewRow,
        /// unlike DevExpress, where it is a row drawn inside the grid itself.
        /// </summary>
        internal readonly LinkLabel NewRowBar = new LinkLabel { Dock = DockStyle.Bottom, Height = 18, Text = "Click here to add a new row", Visible = false };
        BaseView mainView;
        object dataSource;

        public GridControl()
        {
            Controls.Add(Grid);
            Controls.Add(NewRowBar);
            Controls.Add(Footer);
            Grid.DataError += (s, e) => e.ThrowException = false;
            NewRowBar.LinkClicked += (s, e) => (mainView as ColumnView)?.AddNewRow();
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value) return;
                mainView?.Detach();
                mainView = value;
                if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); value.Attach(); if (dataSource != null) value.SetDataSource(dataSource); }
            }
        }
        public BaseView FocusedView => mainView;
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public ViewCollection Views => ViewCollection;
        /// <summary>Raised for a key in the grid or its editor before the grid handles it.</summary>
        public event KeyEventHandler ProcessGridKey;
        internal bool RaiseProcessGridKey(KeyEventArgs e) { ProcessGridKey?.Invoke(this, e); return e.Handled; }
        internal event EventHandler DataSourceSet;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        string dataMember;
        /// <summary>The table of a DataSet source that the grid shows.</summary>
        public string DataMember { get => dataMember; set { dataMember = value; if (dataSource != null) DataSource = dataSource; } }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; mainView?.SetDataSource(value); DataSourceSet?.Invoke(this, EventArgs.Empty); }
        }

        public void RefreshDataSource() { mainView?.RefreshData(); }
        public void ForceInitialize() { mainView?.Attach(); }
        public void BeginUpdate() => Grid.SuspendLayout();
        public void EndUpdate() { Grid.ResumeLayout(); mainView?.RefreshData(); }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress's GridControl, which
        /// defers its initialization between the two calls.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public void ExportToXlsx(string path) => (mainView as ColumnView)?.ExportToXlsx(path);
        public void ExportToXlsx(string path, XlsxExportOptions options) => (mainView as ColumnView)?.ExportToXlsx(path, options);
        public void ExportToXls(string path) => (mainView as ColumnView)?.ExportToXls(path);
        public override void Refresh() { base.Refresh(); Grid.Invalidate(); (mainView as ColumnView)?.UpdateFooter(); }

        /// <summary>
        /// Mono 6.8's DataGridView raises no RowValidating, and committing from RowLeave crashes it: every move of the
        /// current cell (keys, clicks, code) passes here first, where the view may post its editor and commit the row, or refuse.
        /// </summary>
        internal sealed class CellGrid : DataGridView
        {
            internal Func<int, int, bool> Moving;
            protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
            {
                if ((Moving == null || Moving(columnIndex, rowIndex)) && columnIndex < ColumnCount && rowIndex < RowCount)
                    return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                // A refused move leaves the selection on the current row, not where the click or key put it.
                if (IsHandleCreated) BeginInvoke((Action)(() => { ClearSelection(); if (CurrentRow != null) CurrentRow.Selected = true; }));
                return false;
            }
            // Mono's OnKeyDown processes the key even when a KeyDown handler marked it handled.
            protected override bool ProcessDataGridViewKey(KeyEventArgs e) => e.Handled || base.ProcessDataGridViewKey(e);
        }
    }

    public class ViewCollection : CollectionBase
    {
        public BaseView this[int index] => (BaseView)List[index];
        public int Add(BaseView view) => List.Add(view);
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!List.Contains(v)) List.Add(v); }
        public bool Contains(BaseView view) => List.Contains(view);
    }


    public class ControlNavigator : Panel
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        /// <summary>
        /// This stub never raises ButtonClick, and the navigator panel is never added to any
        /// control, unlike DevExpress, whose embedded navigator raises it for a pressed button.
        /// </summary>
        public event NavigatorButtonClickEventHandler ButtonClick;
    }
    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append);
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove);
    }

    /// <summary>A split container around a grid; the second half stays collapsed until split.</summary>
    public class GridSplitContainer : SplitContainer, ISupportInitialize
    {
        public GridSplitContainer() { Panel2Collapsed = true; }
        public GridControl Grid { get; set; }
        public GridControl SplitChildGrid { get; private set; }

        /// <summary>Shows a second grid over the same data in the second half; with SynchronizeFocusedRow both keep the same focused row.</summary>
        public void ShowSplitView()
        {
            if (SplitChildGrid == null)
            {
                SplitChildGrid = new GridControl { Dock = DockStyle.Fill };
                Panel2.Controls.Add(SplitChildGrid);
                var view = new GridView();
                if (Grid?.MainView is ColumnView cv) foreach (GridColumn c in cv.Columns) { var n = view.CreateColumn(); n.FieldName = c.FieldName; n.Caption = c.Caption; n.ColumnEdit = c.ColumnEdit; n.VisibleIndex = c.VisibleIndex; view.Columns.Add(n); }
                SplitChildGrid.MainView = view;
                if (Grid != null)
                {
                    SplitChildGrid.DataSource = Grid.DataSource;
                    Grid.DataSourceSet += (s, e) => { SplitChildGrid.DataMember = Grid.DataMember; SplitChildGrid.DataSource = Grid.DataSource; };
                    Grid.Grid.CurrentCellChanged += (s, e) => Sync(Grid, SplitChildGrid);
                    SplitChildGrid.Grid.CurrentCellChanged += (s, e) => Sync(SplitChildGrid, Grid);
                }
            }
            Panel2Collapsed = false;
        }
        bool syncing;
        void Sync(GridControl from, GridControl to)
        {
            if (syncing || SynchronizeFocusedRow == DefaultBoolean.False || !(from.MainView is ColumnView f) || !(to.MainView is ColumnView t)) return;
            syncing = true;
            try { var row = f.GetFocusedRow(); for (int i = 0; i < t.RowCount; i++) if (Equals(t.GetRow(i), row)) { t.FocusedRowHandle = i; break; } }
            finally { syncing = false; }
        }
        public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        public int SplitterPosition { get => SplitterDistance; set { if (value > 0) try { SplitterDistance = value; } catch (InvalidOperationException) { } } }
        /// <summary>
        /// These three settings are stored but never read here, since only SynchronizeFocusedRow is
        /// used, in Sync, unlike DevExpress's split container, which also keeps scrolling, expanded
        /// groups and view settings in step between the two grids.
        /// </summary>
        public DefaultBoolean SynchronizeExpandCollapse { get; set; }
        public DefaultBoolean SynchronizeFocusedRow { get; set; }
        public DefaultBoolean SynchronizeScrolling { get; set; }
        public DefaultBoolean SynchronizeViews { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public DefaultBoolean AllowIncrementalSearch { get; set; }
    }
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public DevExpress.XtraGrid.Columns.AutoFilterCondition AutoFilterCondition { get; set; }
    }
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }

    /// <summary>A footer summary of a column, computed from the view's rows.</summary>
    public class GridColumnSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public string FieldName { get; set; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string DisplayFormat { get; set; }
        public object SummaryValue { get; internal set; }
        public string Tag { get; set; }
    }
    public class GridColumnSummaryItemCollection : CollectionBase
    {
        public GridColumnSummaryItem this[int index] => (GridColumnSummaryItem)List[index];
        public int Add(GridColumnSummaryItem item) => List.Add(item);
        public void AddRange(GridColumnSummaryItem[] items) { foreach (var i in items) List.Add(i); }
    }

    /// <summary>A view's column: the field it shows, its caption, place, editor and format.</summary>
    public class GridColumn : Component
    {
        string caption, fieldName = ""; bool visible; int visibleIndex = -1, width = 75;
        RepositoryItem columnEdit;
        ColumnSortOrder sortOrder;

        public GridColumn() { SummaryItem = new GridColumnSummaryItem(); Summary.Add(SummaryItem); }
        public ColumnView View { get; internal set; }
        public string Name { get; set; }
        public string Caption { get => caption ?? fieldName; set { caption = value; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                if (!value) visibleIndex = -1; else PlaceLast();
                Changed();
            }
        }
        /// <summary>A column made visible goes after the visible ones; one made visible before it is added, when it is added.</summary>
        internal void PlaceLast() { if (visible && visibleIndex < 0 && View != null) visibleIndex = View.Columns.Cast<GridColumn>().Where(c => c.visible && c != this).Select(c => c.visibleIndex).DefaultIfEmpty(-1).Max() + 1; }
        public int VisibleIndex
        {
            get => visible ? visibleIndex : -1;
            set { visibleIndex = value; visible = value >= 0; Changed(); }
        }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }
        public RepositoryItem RealColumnEdit => columnEdit ?? View?.DefaultEditFor(this);
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridColumnSummaryItem SummaryItem { get; }
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// SortMode is stored but not used, so sorting always goes by the field's values and
        /// CustomColumnSort is never raised, unlike DevExpress, which sorts by display text or
        /// through that event when this asks for it.
        /// </summary>
        public ColumnSortMode SortMode { get; set; }
        public ColumnSortOrder SortOrder { get => sortOrder; set { sortOrder = value; View?.ApplySort(); } }
        /// <summary>
        /// Fixed is stored but not applied, so no column is frozen in this stub, unlike DevExpress,
        /// which pins such columns to the side of the view while the rest scroll.
        /// </summary>
        public FixedStyle Fixed { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public int ImageIndex { get; set; } = -1;
        public void Resize(int width) => Width = width;
        void Changed() => View?.LayoutChanged();
        public override string ToString() => Caption;

        /// <summary>The text a cell of this column shows for a value.</summary>
        internal string GetDisplayText(object value)
        {
            var edit = RealColumnEdit;
            // A lookup editor turns the key into its display value first; the column's format applies to that.
            var lookUp = edit as RepositoryItemLookUpEditBase;
            var shown = lookUp == null ? value : lookUp.GetDataSourceRowByKeyValue(value) != null ? lookUp.GetDisplayValueByKeyValue(value) : null;
            if (!string.IsNullOrEmpty(DisplayFormat.FormatString) && shown is IFormattable) return DisplayFormat.GetDisplayText(shown);
            return edit != null ? edit.GetDisplayText(value) : (value == null || value == DBNull.Value ? "" : value.ToString());
        }
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        readonly ColumnView view;
        public GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[int index] => (GridColumn)List[index];
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? ColumnByName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => InnerList.Cast<GridColumn>().FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByName(string name) => InnerList.Cast<GridColumn>().FirstOrDefault(c => c.Name == name);
        public int Add(GridColumn column) { if (List.Contains(column)) return List.IndexOf(column); column.View = view; column.PlaceLast(); int i = List.Add(column); view.LayoutChanged(); return i; }
        public GridColumn Add() { var c = view.CreateColumn(); Add(c); return c; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) { c.View = view; c.PlaceLast(); if (!List.Contains(c)) List.Add(c); } view.LayoutChanged(); }
        public void Remove(GridColumn column) { List.Remove(column); view.LayoutChanged(); }
        public int IndexOf(GridColumn column) => List.IndexOf(column);
        public bool Contains(GridColumn column) => List.Contains(column);
        protected override void OnClearComplete() => view.LayoutChanged();
        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() => InnerList.Cast<GridColumn>().GetEnumerator();
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : CollectionBase
    {
        readonly ColumnView view;
        public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
        public GridColumnSortInfo this[int index] => (GridColumnSortInfo)List[index];
        public int IndexOf(GridColumn column) { for (int i = 0; i < Count; i++) if (this[i].Column == column) return i; return -1; }
        public void Add(GridColumnSortInfo info) { SetSort(info); view.ApplySort(); }
        public void Add(GridColumn column, ColumnSortOrder order) => Add(new GridColumnSortInfo(column, order));
        public void AddRange(GridColumnSortInfo[] infos) { foreach (var i in infos) SetSort(i); view.ApplySort(); }
        void SetSort(GridColumnSortInfo info)
        {
            int i = IndexOf(info.Column);
            if (i >= 0) List.RemoveAt(i);
            if (info.SortOrder != ColumnSortOrder.None) List.Add(info);
            info.Column.SortOrderNoApply(info.SortOrder);
        }
        internal void SetFromColumn(GridColumn column)
        {
            int i = IndexOf(column);
            if (i >= 0) List.RemoveAt(i);
            if (column.SortOrder != ColumnSortOrder.None) List.Add(new GridColumnSortInfo(column, column.SortOrder));
        }
    }

    internal static class GridColumnSortExtensions
    {
        public static void SortOrderNoApply(this GridColumn c, ColumnSortOrder order)
        {
            var v = c.View; c.View = null; c.SortOrder = order; c.View = v;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string errorText, Exception exception) { ErrorText = errorText; Exception = exception; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "Error";
        public Exception Exception { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }
    public class InvalidRowExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, object row, int rowHandle) : base(errorText, null) { Row = row; RowHandle = rowHandle; }
        public object Row { get; }
        public int RowHandle { get; }
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The previous handle is dropped in this stub, while DevExpress's arguments also expose it
        /// as PrevFocusedRowHandle.
        /// </summary>
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The previous column is dropped in this stub, while DevExpress's arguments also expose it
        /// as PrevFocusedColumn.
        /// </summary>
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { FocusedColumn = focusedColumn; }
        public GridColumn FocusedColumn { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; }
        public int RowHandle { get; }
        public bool Allow { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow) { ListSourceRow = listSourceRow; }
        public int ListSourceRow { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1, int listSourceRowIndex2, ColumnSortOrder sortOrder)
        { Column = column; Value1 = value1; Value2 = value2; ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public ColumnSortOrder SortOrder { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CellValueChangingEventArgs : CellValueChangedEventArgs { public CellValueChangingEventArgs(int h, GridColumn c, object v) : base(h, c, v) { } }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool AllowIncrementalSearch { get; set; }
    }
    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
        /// <summary>
        /// MultiSelectMode is ignored, because the DataGridView always selects whole rows, unlike
        /// DevExpress, where CellSelect selects single cells.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }
    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
    }
    public class ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowBands { get; set; } = true;
        /// <summary>
        /// ShowAutoFilterRow, like ShowGroupPanel, is only stored: this stub shows no auto-filter
        /// row and no group panel and cannot group rows, unlike DevExpress.
        /// </summary>
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public bool ShowButtons { get; set; } = true;
    }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum GroupDrawMode { Default, Standard, Office2003, Office }
    public class ColumnViewOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }
    public class ColumnViewOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }
    public class ColumnViewOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
    }
    public class ColumnViewOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }

    /// <summary>Base of the views.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public string ViewCaption { get; set; }
        public virtual object DataSource => null;
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public virtual int RowCount => 0;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        internal void RaiseKeyUp(KeyEventArgs e) => KeyUp?.Invoke(this, e);
        internal void RaiseKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal virtual void Attach() { }
        internal virtual void Detach() { }
        internal virtual void SetDataSource(object source) { }
        public virtual void RefreshData() { }
        public void Focus() => GridControl?.Grid.Focus();
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public virtual void LayoutChanged() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual int[] GetSelectedRows() => new int[0];
        public virtual void Invalidate() => GridControl?.Grid.Invalidate();
        public UserLookAndFeelHolder LookAndFeel { get; } = new UserLookAndFeelHolder();
    }
    public class UserLookAndFeelHolder : DevExpress.LookAndFeel.UserLookAndFeel { }

    /// <summary>
    /// A view's rows. When the list is swapped, Mono's DataGridView moves to the currency manager's position before that
    /// is brought within a shorter list, and throws: it is brought within the list first.
    /// </summary>
    sealed class GridSource : BindingSource
    {
        // CurrencyManager's protected position field: setting Position would first end the edit of the row past the end.
        static readonly System.Reflection.FieldInfo ListPosition = typeof(CurrencyManager).GetField("listposition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (Count > 0 && CurrencyManager.Position >= Count) ListPosition.SetValue(CurrencyManager, Count - 1);
            base.OnListChanged(e);
        }
    }

    /// <summary>A view of rows and columns over the grid's DataGridView.</summary>
    public class ColumnView : BaseView
    {
        internal readonly BindingSource Source = new GridSource();
        object dataSource;
        internal BaseEdit activeEditor;
        GridColumn editorColumn;
        int editorRow = -1;
        bool rowModified, building, initializing;
        DataGridView attachedGrid;
        object pendingNewRow;
        int lastFocusedHandle = GridControl.InvalidRowHandle;
        GridColumn lastFocusedColumn;
        readonly Dictionary<object, Dictionary<GridColumn, object>> unboundValues = new Dictionary<object, Dictionary<GridColumn, object>>();
        readonly Dictionary<GridColumn, string> columnErrors = new Dictionary<GridColumn, string>();

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsView OptionsView { get; } = new ColumnViewOptionsView();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();
        public ColumnViewOptionsMenu OptionsMenu { get; } = new ColumnViewOptionsMenu();
        public ColumnViewOptionsNavigation OptionsNavigation { get; } = new ColumnViewOptionsNavigation();
        public ColumnViewOptionsDetail OptionsDetail { get; } = new ColumnViewOptionsDetail();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public string NewItemRowText { get; set; }
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int FooterPanelHeight { get; set; } = -1;
        public int PreviewLineCount { get; set; } = -1;
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public BaseEdit ActiveEditor => activeEditor;

        public event InitNewRowEventHandler InitNewRow;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event RowObjectEventHandler RowUpdated;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event EventHandler EndSorting;
        public event RowFilterEventHandler CustomRowFilter;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event RowClickEventHandler RowClick;
        public event EventHandler Layout;

        internal DataGridView Grid => GridControl?.MainView == this ? GridControl.Grid : null;
        bool listHooked;

        public virtual GridColumn CreateColumn() => new GridColumn();

        public override object DataSource => dataSource is DataTable || dataSource is DataSet || dataSource is IListSource ? Source.List : dataSource;

        internal override void SetDataSource(object source)
        {
            CloseEditor();
            dataSource = source;
            pendingNewRow = null;
            rowModified = false;
            unboundValues.Clear();
            if (source is BindingSource bs) Source.DataSource = bs;
            else if (source is IEnumerable en && !(source is IList) && !(source is IListSource) && !(source is string))
            {
                // A query result is read into a list once; its DataRows are shown through their row views.
                Source.DataSource = new ArrayList(en.Cast<object>().Select(o => o is DataRow r ? r.Table.DefaultView.Cast<DataRowView>().FirstOrDefault(v => v.Row == r) ?? (object)r : o).ToList());
            }
            else { Source.DataSource = source; Source.DataMember = source is DataSet ? GridControl?.DataMember ?? "" : ""; }
            if (Columns.Count == 0 && source != null) PopulateColumns();
            else LayoutChanged();
            ApplySort();
            ApplyRowFilter();
            UpdateFooter();
            FireFocusedRowChanged();
        }

        /// <summary>Hides the rows that CustomRowFilter turns down.</summary>
        void ApplyRowFilter()
        {
            var g = Grid;
            if (g == null || CustomRowFilter == null) return;
            for (int i = 0; i < g.Rows.Count; i++)
            {
                var a = new RowFilterEventArgs(GetDataSourceRowIndex(i));
                CustomRowFilter(this, a);
                bool visible = !a.Handled || a.Visible;
                if (!visible && g.CurrentCell?.RowIndex == i) g.CurrentCell = null;
                g.Rows[i].Visible = visible;
            }
        }

        public void PopulateColumns()
        {
            var props = Source.GetItemProperties(null);
            Columns.Clear();
            int i = 0;
            foreach (PropertyDescriptor p in props)
            {
                if (typeof(IList).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(byte[])) continue;
                var c = CreateColumn(); c.FieldName = p.Name; c.Name = "col" + p.Name; c.View = this;
                Columns.Add(c); c.VisibleIndex = i++;
            }
            LayoutChanged();
        }

        internal Type FieldType(string field) => Prop(field)?.PropertyType;

        internal override void Attach()
        {
            var g = Grid;
            if (g != null) GridControl.Grid.Moving = OnMoving;
            if (g == null || attachedGrid == g) { LayoutChanged(); return; }
            attachedGrid = g;
            g.DataSource = Source;
            g.CellFormatting += OnCellFormatting;
            g.CurrentCellChanged += (s, e) => OnCurrentCellChanged();
            g.CellMouseDown += (s, e) =>
            {
                RaiseMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Left)
                    g.BeginInvoke((Action)(() => { if (g.CurrentCell != null && g.CurrentCell.RowIndex == e.RowIndex && g.CurrentCell.ColumnIndex == e.ColumnIndex) ShowEditorOnClick(); }));
            };
            // RowClick gets a left single click at point 0,0 here, whatever button and position
            // the user used, unlike DevExpress, whose arguments carry the real mouse data.
            g.CellClick += (s, e) => { if (e.RowIndex >= 0) RowClick?.Invoke(this, new RowClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), e.RowIndex)); RaiseClick(); };
            g.KeyDown += OnGridKeyDown;
            g.KeyUp += (s, e) => RaiseKeyUp(e);
            g.KeyPress += OnGridKeyPress;
            g.ColumnHeaderMouseClick += OnHeaderClick;
            g.ColumnWidthChanged += (s, e) => LayoutFooter();
            g.Scroll += (s, e) => { LayoutFooter(); if (activeEditor != null) CloseEditor(); };
            if (!listHooked) { Source.ListChanged += (s, e) => UpdateFooter(); listHooked = true; }
            g.VisibleChanged += (s, e) => LayoutFooter();
            g.DataBindingComplete += (s, e) => ApplyRowFilter();
            LayoutChanged();
        }

        public override void BeginInit() { initializing = true; }
        public override void EndInit() { initializing = false; LayoutChanged(); }
        public override void BeginUpdate() { initializing = true; }
        public override void EndUpdate() { initializing = false; LayoutChanged(); }

        /// <summary>Builds the DataGridView's columns from the view's visible columns.</summary>
        public override void LayoutChanged()
        {
            var g = Grid;
            if (g == null || building || initializing || GridControl.MainView != this) return;
            building = true;
            try
            {
                HideEditor();
                var visible = Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                g.Columns.Clear();
                g.RowHeadersVisible = OptionsView.ShowIndicator;
                g.MultiSelect = OptionsSelection.MultiSelect;
                g.AllowUserToOrderColumns = false;
                g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                Appearance.HeaderPanel.ApplyTo(g.ColumnHeadersDefaultCellStyle);
                Appearance.Row.ApplyTo(g.DefaultCellStyle);
                if (!Appearance.SelectedRow.BackColor.IsEmpty) g.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
                if (!Appearance.SelectedRow.ForeColor.IsEmpty) g.DefaultCellStyle.SelectionForeColor = Appearance.SelectedRow.ForeColor;
                if (OptionsView.EnableAppearanceOddRow) { g.AlternatingRowsDefaultCellStyle.BackColor = Appearance.OddRow.BackColor.IsEmpty ? Color.FromArgb(245, 245, 245) : Appearance.OddRow.BackColor; }
                foreach (var c in visible)
                {
                    var dc = new DataGridViewTextBoxColumn
                    {
                        Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name,
                        HeaderText = c.OptionsColumn.ShowCaption ? c.Caption : "",
                        Tag = c,
                        SortMode = DataGridViewColumnSortMode.Programmatic,
                        Width = Math.Max(c.Width, 5),
                        MinimumWidth = Math.Max(2, Math.Min(c.MinWidth, Math.Max(c.Width, 5))),
                        ReadOnly = true,
                        Resizable = c.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True,
                        FillWeight = Math.Max(1, c.Width),
                    };
                    if (c.OptionsColumn.FixedWidth || c.MaxWidth > 0 && c.MaxWidth <= c.Width) dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    c.AppearanceCell.ApplyTo(dc.DefaultCellStyle);
                    c.AppearanceHeader.ApplyTo(dc.HeaderCell.Style);
                    if (c.SortOrder != ColumnSortOrder.None) dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    g.Columns.Add(dc);
                }
                bool addRows = NewRowsAllowed;
                GridControl.NewRowBar.Visible = addRows;
                if (addRows) GridControl.NewRowBar.Dock = OptionsView.NewItemRowPosition == NewItemRowPosition.Top ? DockStyle.Top : DockStyle.Bottom;
                if (!string.IsNullOrEmpty(NewItemRowText)) GridControl.NewRowBar.Text = NewItemRowText;
                GridControl.Footer.Visible = OptionsView.ShowFooter || Columns.Cast<GridColumn>().Any(c => c.SummaryItem.SummaryType != SummaryItemType.None);
            }
            finally { building = false; }
            UpdateFooter();
            Layout?.Invoke(this, EventArgs.Empty);
        }

        internal bool NewRowsAllowed =>
            OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly
            && OptionsBehavior.AllowAddRows != DefaultBoolean.False && Source.AllowNew;

        internal GridColumn ColumnOf(int gridColumnIndex) => gridColumnIndex >= 0 && Grid != null && gridColumnIndex < Grid.Columns.Count ? Grid.Columns[gridColumnIndex].Tag as GridColumn : null;
        int GridIndexOf(GridColumn c) { if (Grid == null || c == null) return -1; foreach (DataGridViewColumn dc in Grid.Columns) if (dc.Tag == c) return dc.Index; return -1; }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var c = ColumnOf(e.ColumnIndex);
            if (c == null || e.RowIndex < 0) return;
            object value = GetRowCellValue(e.RowIndex, c);
            string text = c.GetDisplayText(value);
            e.Value = text;
            e.FormattingApplied = true;
        }

        // ---- rows ----
        public override int RowCount => Grid?.Rows.Count ?? Source.Count;
        public int DataRowCount => Source.Count;
        public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle || (pendingNewRow != null && rowHandle >= 0 && rowHandle < Source.Count && Source[rowHandle] == pendingNewRow);
        int PendingIndex => pendingNewRow == null ? -1 : Source.IndexOf(pendingNewRow);
        internal int ToIndex(int rowHandle) => rowHandle == GridControl.NewItemRowHandle ? PendingIndex : rowHandle;

        public object GetRow(int rowHandle)
        {
            int i = ToIndex(rowHandle);
            return i >= 0 && i < Source.Count ? Source[i] : null;
        }
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
        public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);
        public int GetRowHandle(int listSourceRowIndex)
        {
            if (dataSource == null) return GridControl.InvalidRowHandle;
            var list = XtraEditors.MemberReader.ToList(dataSource);
            if (listSourceRowIndex < 0 || listSourceRowIndex >= list.Count) return GridControl.InvalidRowHandle;
            int i = Source.IndexOf(list[listSourceRowIndex]);
            if (i < 0 && list[listSourceRowIndex] is DataRowView drv) i = Source.List.Cast<object>().ToList().FindIndex(o => o is DataRowView d && d.Row == drv.Row);
            return i < 0 ? GridControl.InvalidRowHandle : i;
        }
        public int GetDataSourceRowIndex(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null || dataSource == null) return -1;
            var list = XtraEditors.MemberReader.ToList(dataSource);
            if (row is DataRowView drv && drv.Row.Table == (list as DataView)?.Table) return drv.Row.Table.Rows.IndexOf(drv.Row);
            return list.IndexOf(row);
        }

        PropertyDescriptor Prop(string field)
        {
            if (string.IsNullOrEmpty(field)) return null;
            // A list of DataRowView or of objects whose type the list does not name has its members on the items.
            return Source.GetItemProperties(null).Find(field, true) ?? (Source.Count > 0 && Source[0] != null ? TypeDescriptor.GetProperties(Source[0]).Find(field, true) : null);
        }

        public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), fieldName);
        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column, column?.FieldName);
        object GetRowCellValue(int rowHandle, GridColumn column, string field)
        {
            var row = GetRow(rowHandle);
            if (row == null) return null;
            if (activeEditor != null && column != null && column == editorColumn && ToIndex(rowHandle) == editorRow && activeEditor.IsModified) return activeEditor.EditValue;
            var p = Prop(field);
            if (p != null) { var v = p.GetValue(row); return v == DBNull.Value && !(row is DataRowView) ? null : v; }
            if (column != null && unboundValues.TryGetValue(row, out var d) && d.TryGetValue(column, out var u)) return u;
            return null;
        }
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            var list = XtraEditors.MemberReader.ToList(dataSource);
            return listSourceRowIndex >= 0 && listSourceRowIndex < list.Count ? XtraEditors.MemberReader.Get(list[listSourceRowIndex], fieldName) : null;
        }
        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column) => GetListSourceRowCellValue(listSourceRowIndex, column.FieldName);
        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName));
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) => column == null ? "" : column.GetDisplayText(GetRowCellValue(rowHandle, column));

        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), fieldName, value);
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) => SetRowCellValue(rowHandle, column, column?.FieldName, value);
        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(FocusedRowHandle, fieldName, value);
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(FocusedRowHandle, column, value);

        void SetRowCellValue(int rowHandle, GridColumn column, string field, object value)
        {
            var row = GetRow(rowHandle);
            if (row == null) return;
            // Unlike DevExpress, which raises CellValueChanging only while a user edits in a cell,
            // this stub also raises it for values set from code.
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            var p = Prop(field);
            if (p != null)
            {
                if (value == null && row is DataRowView) value = DBNull.Value;
                else if (value != null && value != DBNull.Value)
                {
                    var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    if (!t.IsInstanceOfType(value) && value is IConvertible && t != typeof(object))
                        try { value = Convert.ChangeType(value, t); } catch (Exception) { }
                }
                else if (value == DBNull.Value && !(row is DataRowView)) value = null;
                p.SetValue(row, value);
            }
            else if (column != null)
            {
                if (!unboundValues.TryGetValue(row, out var d)) unboundValues[row] = d = new Dictionary<GridColumn, object>();
                d[column] = value;
            }
            int idx = ToIndex(rowHandle);
            if (idx == FocusedIndex) rowModified = true;
            if (Grid != null && idx >= 0 && idx < Grid.Rows.Count) Grid.InvalidateRow(idx);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            UpdateFooter();
        }

        // ---- focus ----
        int FocusedIndex => Grid?.CurrentCell?.RowIndex ?? (Source.Count > 0 ? Source.Position : -1);
        public int FocusedRowHandle
        {
            get
            {
                int i = FocusedIndex;
                if (i < 0) return GridControl.InvalidRowHandle;
                if (pendingNewRow != null && i == PendingIndex) return GridControl.NewItemRowHandle;
                return i;
            }
            set
            {
                int i = ToIndex(value);
                if (Grid == null || i < 0 || i >= Grid.Rows.Count) { if (i >= 0 && i < Source.Count) Source.Position = i; return; }
                int col = Grid.CurrentCell?.ColumnIndex ?? FirstFocusableGridColumn();
                if (col < 0) col = 0;
                if (Grid.Columns.Count == 0) { Source.Position = i; return; }
                try { Grid.CurrentCell = Grid[col, i]; } catch (InvalidOperationException) { }
                if (!OptionsSelection.MultiSelect && Grid.CurrentCell?.RowIndex == i) { Grid.ClearSelection(); Grid.Rows[i].Selected = true; }
            }
        }
        int FirstFocusableGridColumn() { foreach (DataGridViewColumn c in Grid.Columns) if (c.Visible) return c.Index; return -1; }

        public GridColumn FocusedColumn
        {
            get => Grid?.CurrentCell != null ? ColumnOf(Grid.CurrentCell.ColumnIndex) : lastFocusedColumn;
            set
            {
                int gi = GridIndexOf(value);
                if (gi < 0 || Grid == null) { lastFocusedColumn = value; return; }
                int r = Grid.CurrentCell?.RowIndex ?? (Grid.Rows.Count > 0 ? 0 : -1);
                if (r >= 0) try { Grid.CurrentCell = Grid[gi, r]; } catch (InvalidOperationException) { }
            }
        }

        void OnCurrentCellChanged()
        {
            if (building) return;
            var col = FocusedColumn;
            if (col != lastFocusedColumn) { var prev = lastFocusedColumn; lastFocusedColumn = col; FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, col)); }
            FireFocusedRowChanged();
        }

        void FireFocusedRowChanged()
        {
            int h = FocusedRowHandle;
            if (h == lastFocusedHandle) return;
            int prev = lastFocusedHandle;
            lastFocusedHandle = h;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, h));
        }

        public bool IsLastRow => FocusedIndex == RowCount - 1;
        public void MoveNext() { if (FocusedIndex < RowCount - 1) FocusedRowHandle = FocusedIndex + 1; }
        public void MovePrev() { if (FocusedIndex > 0) FocusedRowHandle = FocusedIndex - 1; }
        public void MoveFirst() { if (RowCount > 0) FocusedRowHandle = 0; }

        // ---- selection ----
        public override int[] GetSelectedRows()
        {
            if (Grid == null) return FocusedIndex >= 0 ? new[] { FocusedRowHandle } : new int[0];
            var rows = Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList();
            if (rows.Count == 0) rows.AddRange(Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct());
            if (rows.Count == 0 && FocusedIndex >= 0) rows.Add(FocusedIndex);
            return rows.OrderBy(r => r).ToArray();
        }
        public int SelectedRowsCount => GetSelectedRows().Length;

        // ---- editing ----
        internal RepositoryItem DefaultEditFor(GridColumn c)
        {
            var t = FieldType(c.FieldName);
            t = t == null ? null : Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(bool) || c.UnboundType == UnboundColumnType.Boolean) return new RepositoryItemCheckEdit();
            if (t == typeof(DateTime)) return new RepositoryItemDateEdit();
            return new RepositoryItemTextEdit();
        }

        bool CanEdit(GridColumn c) => c != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly && !(c.RealColumnEdit?.ReadOnly ?? false);

        void ShowEditorOnClick()
        {
            var c = FocusedColumn;
            if (c?.RealColumnEdit is RepositoryItemCheckEdit && CanEdit(c))
            {
                ShowEditor();
                if (activeEditor is CheckEdit ce) { ce.UserChanged(!ce.Checked); CloseEditor(); }
                return;
            }
            ShowEditor();
        }

        /// <summary>Puts a real editor over the focused cell.</summary>
        public void ShowEditor()
        {
            var g = Grid;
            if (g == null || g.CurrentCell == null || activeEditor != null) return;
            var c = FocusedColumn;
            if (!CanEdit(c)) return;
            var ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            if (ce.Cancel) return;
            int row = g.CurrentCell.RowIndex;
            var item = c.RealColumnEdit;
            var editor = item.CreateEditor();
            editor.inplace = true;
            editorColumn = c; editorRow = row;
            editor.EditValue = GetRowCellValue(FocusedRowHandle, c);
            editor.IsModified = false;
            var rect = g.GetCellDisplayRectangle(g.CurrentCell.ColumnIndex, row, false);
            rect.Offset(g.Location);
            // A cell with a column error keeps its error icon, and the icon's tooltip, beside the editor.
            if (columnErrors.ContainsKey(c)) rect.Width = Math.Max(rect.Width - 18, 10);
            editor.Bounds = rect;
            editor.KeyDown += OnEditorKeyDown;
            editor.EditValueChanged += (s, e) => { if (activeEditor == editor) CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(FocusedRowHandle, c, editor.EditValue)); };
            activeEditor = editor;
            // The editor sits on the GridControl, over the cell, as the code expects of an in-place editor's Parent.
            GridControl.Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
            if (editor is TextEdit te) te.SelectAll();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (GridControl != null && GridControl.RaiseProcessGridKey(e)) return;
            RaiseKeyDown(e);
            if (e.Handled) return;
            // The focus leaves the editor first, so the item's Leave handlers run before the value is posted.
            if (e.KeyCode == Keys.Enter) { Grid?.Focus(); CloseEditor(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { HideEditor(); Grid?.Focus(); e.Handled = true; }
            else if (e.KeyCode == Keys.Tab || (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !(sender is ComboBoxEdit))
            {
                Grid?.Focus(); CloseEditor();
                if (e.KeyCode == Keys.Down) MoveNext(); else if (e.KeyCode == Keys.Up) MovePrev();
                else MoveFocusColumn(e.Shift ? -1 : 1);
                e.Handled = true;
            }
        }

        void MoveFocusColumn(int delta)
        {
            var g = Grid;
            if (g?.CurrentCell == null) return;
            int c = g.CurrentCell.ColumnIndex + delta, r = g.CurrentCell.RowIndex;
            if (c >= g.Columns.Count) { c = 0; r++; } else if (c < 0) { c = g.Columns.Count - 1; r--; }
            if (r >= 0 && r < g.Rows.Count) try { g.CurrentCell = g[c, r]; } catch (InvalidOperationException) { }
        }

        /// <summary>Writes the active editor's value into the row.</summary>
        public bool PostEditor()
        {
            if (activeEditor == null || !activeEditor.IsModified) return true;
            object parsed;
            try { parsed = activeEditor.RI.Parse(activeEditor, activeEditor.EditValue); }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error"); return false; }
            var ed = activeEditor; var col = editorColumn; int row = editorRow;
            ed.IsModified = false;
            SetRowCellValue(PendingIndex == row && pendingNewRow != null ? GridControl.NewItemRowHandle : row, col, parsed);
            return true;
        }
        public bool ValidateEditor() => PostEditor();
        public void CloseEditor() { if (PostEditor()) HideEditor(); }
        public void HideEditor()
        {
            var ed = activeEditor;
            if (ed == null) return;
            activeEditor = null;
            editorColumn = null; editorRow = -1;
            ed.Parent?.Controls.Remove(ed);
            ed.Dispose();
        }

        void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (GridControl.RaiseProcessGridKey(e)) return;
            RaiseKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter && activeEditor == null && OptionsBehavior.Editable) { ShowEditor(); e.Handled = activeEditor != null; }
            else if (e.KeyCode == Keys.Down && IsLastRow && NewRowsAllowed && pendingNewRow == null) { AddNewRow(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape && rowModified) { CancelUpdateCurrentRow(); e.Handled = true; }
        }

        void OnGridKeyPress(object sender, KeyPressEventArgs e)
        {
            RaiseKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || activeEditor != null) return;
            ShowEditor();
            // The key goes into the text box itself, whose change sets the value.
            if (activeEditor is TextEdit te && te.TextBox != null) { te.TextBox.Text = e.KeyChar.ToString(); te.SelectionStart = te.Text.Length; e.Handled = true; }
            else if (activeEditor is ComboBoxEdit cb && cb.Combo.DropDownStyle == ComboBoxStyle.DropDown) { cb.Combo.Text = e.KeyChar.ToString(); cb.Combo.SelectionStart = 1; e.Handled = true; }
        }

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var c = ColumnOf(e.ColumnIndex);
            if (c == null || !OptionsCustomization.AllowSort || c.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            var order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn o in Columns) if (o != c && o.SortOrder != ColumnSortOrder.None) o.SortOrderNoApply(ColumnSortOrder.None);
            SortInfo.Clear();
            c.SortOrder = order;
        }

        // ---- new rows, validation ----
        /// <summary>Adds a new row to the data source, raises InitNewRow and focuses it.</summary>
        public void AddNewRow()
        {
            if (rowModified && !UpdateCurrentRow()) return;
            if (pendingNewRow != null) { FocusedRowHandle = GridControl.NewItemRowHandle; return; }
            CloseEditor();
            object row;
            try { row = Source.AddNew(); } catch (Exception) { return; }
            pendingNewRow = row;
            int i = Source.IndexOf(row);
            FocusedRowHandle = i;
            rowModified = true;
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(GridControl.NewItemRowHandle));
            if (Grid != null && i >= 0 && i < Grid.Rows.Count) Grid.InvalidateRow(i);
            FireFocusedRowChanged();
            if (OptionsNavigation.AutoFocusNewRow || true) { var first = FirstFocusableGridColumn(); if (Grid != null && first >= 0 && i >= 0) try { Grid.CurrentCell = Grid[first, i]; } catch (InvalidOperationException) { } }
        }

        /// <summary>Before the focused cell moves: posts and closes the editor; on leaving a changed row, commits it or stays.</summary>
        bool OnMoving(int column, int row)
        {
            var cur = Grid?.CurrentCell;
            if (building || cur == null || cur.ColumnIndex == column && cur.RowIndex == row) return true;
            if (activeEditor != null && !PostEditor()) return false;
            HideEditor();
            if (row == cur.RowIndex || !rowModified && (pendingNewRow == null || cur.RowIndex != PendingIndex)) return true;
            var allow = new RowAllowEventArgs(FocusedRowHandle, true);
            BeforeLeaveRow?.Invoke(this, allow);
            return allow.Allow && UpdateCurrentRow();
        }

        /// <summary>Validates the focused row (ValidateRow) and, when valid, posts it (RowUpdated).</summary>
        public bool UpdateCurrentRow()
        {
            if (activeEditor != null && !PostEditor()) return false;
            int idx = FocusedIndex;
            if (!rowModified && pendingNewRow == null) return true;
            int handle = pendingNewRow != null && idx == PendingIndex ? GridControl.NewItemRowHandle : idx;
            var row = GetRow(handle);
            if (row == null) { rowModified = false; return true; }
            var v = new ValidateRowEventArgs(handle, row);
            ValidateRow?.Invoke(this, v);
            if (!v.Valid)
            {
                var ie = new InvalidRowExceptionEventArgs(v.ErrorText, row, handle);
                InvalidRowException?.Invoke(this, ie);
                switch (ie.ExceptionMode)
                {
                    case ExceptionMode.DisplayError:
                        if (MessageBox.Show((ie.ErrorText ?? "") + Environment.NewLine + "Do you want to correct the value?", ie.WindowCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        { CancelUpdateCurrentRow(); return true; }
                        return false;
                    case ExceptionMode.Ignore: CancelUpdateCurrentRow(); return true;
                    case ExceptionMode.ThrowException: throw new InvalidOperationException(ie.ErrorText);
                    default: return false;
                }
            }
            ClearColumnErrors();
            try { Source.EndEdit(); } catch (Exception ex) { MessageBox.Show(ex.Message); return false; }
            pendingNewRow = null;
            rowModified = false;
            RowUpdated?.Invoke(this, new RowObjectEventArgs(idx, row));
            UpdateFooter();
            FireFocusedRowChanged();
            return true;
        }

        public void CancelUpdateCurrentRow()
        {
            HideEditor();
            // Cleared first: the rows' moves that the cancel makes commit nothing.
            var pending = pendingNewRow;
            pendingNewRow = null;
            rowModified = false;
            try { Source.CancelEdit(); } catch (Exception) { }
            if (pending != null && Source.IndexOf(pending) >= 0 && Source.List is IList l && !(l is DataView)) try { Source.Remove(pending); } catch (Exception) { }
            ClearColumnErrors();
            Grid?.Invalidate();
            FireFocusedRowChanged();
        }

        public void DeleteRow(int rowHandle)
        {
            int i = ToIndex(rowHandle);
            if (i < 0 || i >= Source.Count) return;
            HideEditor();
            if (Source[i] == pendingNewRow) pendingNewRow = null;
            rowModified = false;
            Source.RemoveAt(i);
            UpdateFooter();
            FireFocusedRowChanged();
        }
        public void RefreshRow(int rowHandle) { int i = ToIndex(rowHandle); if (Grid != null && i >= 0 && i < Grid.Rows.Count) Grid.InvalidateRow(i); }
        public override void RefreshData() { Source.ResetBindings(false); Grid?.Invalidate(); UpdateFooter(); }

        // ---- column errors ----
        public void SetColumnError(GridColumn column, string errorText) => SetColumnError(column, errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default);
        public void SetColumnError(GridColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType type)
        {
            var g = Grid;
            int r = g?.CurrentCell?.RowIndex ?? -1;
            if (column == null)
            {
                if (string.IsNullOrEmpty(errorText)) columnErrors.Clear(); else columnErrors[new GridColumn()] = errorText;
                if (g != null && r >= 0) g.Rows[r].ErrorText = errorText ?? "";
                return;
            }
            if (string.IsNullOrEmpty(errorText)) columnErrors.Remove(column); else columnErrors[column] = errorText;
            int gi = GridIndexOf(column);
            // Mono repaints no cell when its ErrorText changes.
            if (g != null && r >= 0 && gi >= 0) { g[gi, r].ErrorText = errorText ?? ""; g.InvalidateCell(gi, r); }
        }
        public string GetColumnError(GridColumn column) => column != null && columnErrors.TryGetValue(column, out var t) ? t : "";
        public bool HasColumnErrors => columnErrors.Count > 0;
        public void ClearColumnErrors()
        {
            columnErrors.Clear();
            var g = Grid;
            if (g == null) return;
            foreach (DataGridViewRow r in g.Rows) { r.ErrorText = ""; foreach (DataGridViewCell c in r.Cells) c.ErrorText = ""; }
        }

        // ---- sorting ----
        public DevExpress.XtraGrid.Views.Grid.GridColumnReadOnlyCollection SortedColumns =>
            new DevExpress.XtraGrid.Views.Grid.GridColumnReadOnlyCollection(SortInfo.Cast<GridColumnSortInfo>().Select(s => s.Column));
        public void ClearSorting()
        {
            foreach (GridColumn c in Columns) c.SortOrderNoApply(ColumnSortOrder.None);
            SortInfo.Clear();
            ApplySort();
        }

        /// <summary>Sorts the rows by the sorted columns, through the data source when it sorts (DataView).</summary>
        internal void ApplySort()
        {
            foreach (GridColumn c in Columns) SortInfo.SetFromColumn(c);
            var parts = SortInfo.Cast<GridColumnSortInfo>().Where(s => Prop(s.Column.FieldName) != null)
                .Select(s => "[" + s.Column.FieldName + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")).ToList();
            // Only a source that sorts itself, such as a DataView, is reordered, so a plain list
            // keeps its order in this stub, while DevExpress sorts any source in its own data
            // layer.
            if (Source.SupportsSorting && Source.DataSource != null)
            {
                try { Source.Sort = parts.Count == 0 ? null : string.Join(", ", parts); } catch (Exception) { }
            }
            if (Grid != null)
                foreach (DataGridViewColumn dc in Grid.Columns)
                    if (dc.Tag is GridColumn c) dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        public void BestFitColumns() { Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }

        // ---- footer ----
        /// <summary>Computes the columns' summaries and shows them under their columns.</summary>
        internal void UpdateFooter()
        {
            var gc = GridControl;
            if (gc == null || gc.MainView != this) return;
            var summed = Columns.Cast<GridColumn>().Where(c => c.SummaryItem.SummaryType != SummaryItemType.None).ToList();
            foreach (var c in summed)
            {
                var field = string.IsNullOrEmpty(c.SummaryItem.FieldName) ? c.FieldName : c.SummaryItem.FieldName;
                var values = Enumerable.Range(0, Source.Count).Select(i => GetRowCellValue(i, Columns.ColumnByFieldName(field), field)).Where(v => v != null && v != DBNull.Value).ToList();
                object result;
                switch (c.SummaryItem.SummaryType)
                {
                    case SummaryItemType.Count: result = values.Count; break;
                    case SummaryItemType.Sum: result = values.Sum(v => Convert.ToDecimal(v)); break;
                    case SummaryItemType.Average: result = values.Count == 0 ? 0m : values.Average(v => Convert.ToDecimal(v)); break;
                    // Min and Max convert each value to decimal, so a date or text column throws
                    // here, unlike DevExpress, which takes the least and greatest of any
                    // comparable values.
                    case SummaryItemType.Min: result = values.Count == 0 ? null : values.Min(v => Convert.ToDecimal(v)); break;
                    case SummaryItemType.Max: result = values.Count == 0 ? null : values.Max(v => Convert.ToDecimal(v)); break;
                    // A Custom summary gets no value in this stub, unlike DevExpress, which raises
                    // CustomSummaryCalculate to compute it.
                    default: result = null; break;
                }
                c.SummaryItem.SummaryValue = result;
            }
            // Built while the grid is hidden too (a tab not shown yet), and laid out when it shows.
            if (!OptionsView.ShowFooter && summed.Count == 0) return;
            gc.Footer.SuspendLayout();
            gc.Footer.Controls.Clear();
            foreach (var c in summed)
            {
                var fmt = string.IsNullOrEmpty(c.SummaryItem.DisplayFormat) ? "{0}" : c.SummaryItem.DisplayFormat;
                var label = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleRight, Tag = c, Text = c.SummaryItem.SummaryValue == null ? "" : string.Format(fmt, c.SummaryItem.SummaryValue) };
                var app = new AppearanceObject();
                app.Font = gc.Font;
                if (!Appearance.FooterPanel.ForeColor.IsEmpty) app.ForeColor = Appearance.FooterPanel.ForeColor;
                var args = new FooterCellCustomDrawEventArgs(c, app);
                CustomDrawFooterCell?.Invoke(this, args);
                app.ApplyTo(label);
                gc.Footer.Controls.Add(label);
            }
            gc.Footer.ResumeLayout();
            LayoutFooter();
        }

        void LayoutFooter()
        {
            var gc = GridControl;
            if (gc == null || !gc.Footer.Visible) return;
            foreach (Label l in gc.Footer.Controls)
            {
                int gi = GridIndexOf((GridColumn)l.Tag);
                if (gi < 0) { l.Visible = false; continue; }
                var r = gc.Grid.GetColumnDisplayRectangle(gi, false);
                l.Visible = r.Width > 0;
                l.SetBounds(r.X, 0, r.Width, gc.Footer.Height);
            }
        }

        // ---- export ----
        /// <summary>Writes the view's rows, as shown, to an .xlsx workbook.</summary>
        public void ExportToXlsx(string path)
        {
            using (var wb = BuildWorkbook()) wb.SaveAs(path);
        }
        /// <summary>The stand-in writes the same Open XML workbook under the .xls name (ClosedXML writes no BIFF).</summary>
        public void ExportToXls(string path)
        {
            using (var wb = BuildWorkbook())
            using (var fs = System.IO.File.Create(path)) wb.SaveAs(fs);
        }
        /// <summary>
        /// Of the options only ShowGridLines is read, unlike DevExpress's export, which also
        /// honours the others, such as the sheet name.
        /// </summary>
        public void ExportToXlsx(string path, XlsxExportOptions options)
        {
            using (var wb = BuildWorkbook())
            {
                if (options != null && !options.ShowGridLines) foreach (var ws in wb.Worksheets) ws.ShowGridLines = false;
                wb.SaveAs(path);
            }
        }

        ClosedXML.Excel.XLWorkbook BuildWorkbook()
        {
            CloseEditor();
            var wb = new ClosedXML.Excel.XLWorkbook();
            var ws = wb.Worksheets.Add(string.IsNullOrEmpty(ViewCaption) ? "Sheet" : ViewCaption);
            var cols = Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            for (int j = 0; j < cols.Count; j++) { ws.Cell(1, j + 1).Value = cols[j].Caption; ws.Cell(1, j + 1).Style.Font.Bold = true; }
            for (int i = 0; i < Source.Count; i++)
                for (int j = 0; j < cols.Count; j++)
                {
                    var c = cols[j];
                    var v = GetRowCellValue(i, c);
                    var cell = ws.Cell(i + 2, j + 1);
                    var edit = c.RealColumnEdit;
                    if (v == null || v == DBNull.Value) continue;
                    if (edit is RepositoryItemLookUpEditBase || edit is RepositoryItemRadioGroup) cell.Value = c.GetDisplayText(v);
                    else if (v is DateTime d) cell.Value = d;
                    else if (v is bool b) cell.Value = b;
                    else if (v is decimal || v is double || v is float || v is int || v is long || v is short || v is byte) cell.Value = Convert.ToDouble(v);
                    else cell.Value = c.GetDisplayText(v);
                }
            int footerRow = Source.Count + 2;
            for (int j = 0; j < cols.Count; j++)
                if (cols[j].SummaryItem.SummaryType != SummaryItemType.None && cols[j].SummaryItem.SummaryValue != null)
                    ws.Cell(footerRow, j + 1).Value = Convert.ToDouble(cols[j].SummaryItem.SummaryValue);
            ws.Columns().AdjustToContents();
            return wb;
        }
    }

    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase, IEnumerable<GridColumn>
    {
        public GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns) { foreach (var c in columns) InnerList.Add(c); }
        public GridColumn this[int index] => (GridColumn)InnerList[index];
        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() => InnerList.Cast<GridColumn>().GetEnumerator();
    }

    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) { GridControl = grid; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Raised for each footer cell before it shows; the appearance set here is applied.</summary>
    public class FooterCellCustomDrawEventArgs : EventArgs
    {
        public FooterCellCustomDrawEventArgs(GridColumn column, AppearanceObject appearance) { Column = column; Appearance = appearance; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A band: a caption over a group of columns.</summary>
    public class GridBand : Component
    {
        public GridBand() { Columns = new BandedGridColumnCollection(this); }
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 100;
        public int MinWidth { get; set; }
        public BandedGridView View { get; internal set; }
        public BandedGridColumnCollection Columns { get; }
        public GridBandCollection Children { get; } = new GridBandCollection(null);
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsBand OptionsBand { get; } = new OptionsBand();
        public DevExpress.XtraGrid.Columns.FixedStyle Fixed { get; set; }
        public int RowCount { get; set; } = 1;
        public object Tag { get; set; }
        public override string ToString() => Caption;
    }
    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowPress { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class GridBandCollection : CollectionBase
    {
        readonly BandedGridView view;
        public GridBandCollection(BandedGridView view) { this.view = view; }
        public GridBand this[int index] => (GridBand)List[index];
        public GridBand this[string name] => List.Cast<GridBand>().FirstOrDefault(b => b.Name == name || b.Caption == name);
        public int Add(GridBand band) { band.View = view; return List.Add(band); }
        public void AddRange(GridBand[] bands) { foreach (var b in bands) Add(b); }
        public GridBand AddBand(string caption) { var b = new GridBand { Caption = caption }; Add(b); return b; }
        public GridBand LastVisibleBand => List.Cast<GridBand>().Where(b => b.Visible).LastOrDefault();
        public void Remove(GridBand band) => List.Remove(band);
    }

    public class BandedGridColumn : GridColumn
    {
        GridBand ownerBand;
        public GridBand OwnerBand { get => ownerBand; set { if (ownerBand == value) return; ownerBand?.Columns.RemoveQuiet(this); ownerBand = value; value?.Columns.AddQuiet(this); } }
        public int RowIndex { get; set; }
        public int RowCount { get; set; } = 1;
    }

    public class BandedGridColumnCollection : CollectionBase
    {
        readonly GridBand band;
        public BandedGridColumnCollection(GridBand band) { this.band = band; }
        public BandedGridColumn this[int index] => (BandedGridColumn)List[index];
        public BandedGridColumn this[string fieldName] => List.Cast<BandedGridColumn>().FirstOrDefault(c => c.FieldName == fieldName || c.Name == fieldName);
        public void Add(BandedGridColumn column) { column.OwnerBand = band; band.View?.AddBandColumn(column); }
        public void AddRange(BandedGridColumn[] columns) { foreach (var c in columns) Add(c); }
        public void Remove(BandedGridColumn column) { column.OwnerBand = null; }
        internal void AddQuiet(BandedGridColumn c) { if (!List.Contains(c)) List.Add(c); }
        internal void RemoveQuiet(BandedGridColumn c) => List.Remove(c);
        public int IndexOf(GridColumn c) => List.IndexOf(c);
    }

    /// <summary>A grid view whose columns sit in bands; the grid shows the band's columns in band order.</summary>
    public class BandedGridView : GridView
    {
        /// <summary>
        /// Bands take no part in the layout, because LayoutChanged orders columns by VisibleIndex
        /// alone and draws no band headers, unlike DevExpress, which shows each band's caption
        /// above its columns.
        /// </summary>
        public BandedGridView() { Bands = new GridBandCollection(this); }
        public BandedGridView(GridControl grid) : this() { GridControl = grid; }
        public GridBandCollection Bands { get; }
        public int BandPanelRowHeight { get; set; } = -1;
        public new BandedGridColumnCollectionView Columns => new BandedGridColumnCollectionView(base.Columns);
        public override GridColumn CreateColumn() => new BandedGridColumn();
        internal void AddBandColumn(BandedGridColumn c) { if (!base.Columns.Contains(c)) base.Columns.Add(c); }
    }

    /// <summary>The banded view's columns, typed as banded columns.</summary>
    public class BandedGridColumnCollectionView : IEnumerable
    {
        readonly GridColumnCollection inner;
        internal BandedGridColumnCollectionView(GridColumnCollection inner) { this.inner = inner; }
        public BandedGridColumn this[int index] => (BandedGridColumn)inner[index];
        public BandedGridColumn this[string fieldName] => (BandedGridColumn)inner[fieldName];
        public int Count => inner.Count;
        public void AddRange(GridColumn[] columns) => inner.AddRange(columns);
        public int Add(GridColumn column) => inner.Add(column);
        public BandedGridColumn Add() => (BandedGridColumn)inner.Add();
        public void Clear() => inner.Clear();
        public void Remove(GridColumn c) => inner.Remove(c);
        public int IndexOf(GridColumn c) => inner.IndexOf(c);
        public IEnumerator GetEnumerator() => inner.GetEnumerator();
        public static implicit operator GridColumnCollection(BandedGridColumnCollectionView v) => v.inner;
    }

    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView() { }
        public AdvBandedGridView(GridControl grid) : base(grid) { }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridViewInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo { }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>
    /// This stub shows a LayoutView as the same table of rows and columns, unlike DevExpress, which
    /// shows each record as a card.
    /// </summary>
    public class LayoutView : DevExpress.XtraGrid.Views.Base.ColumnView { }
}

namespace DevExpress.XtraGrid.Drawing { public class GridPainter { } }
