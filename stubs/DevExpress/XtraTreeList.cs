// Stand-in for the DevExpress tree list (DevExpress.XtraTreeList, .Nodes and .Columns), written from
// this code's calls. The tree list shows its nodes, unbound (AppendNode) or bound (DataSource with
// KeyFieldName and ParentFieldName), as the rows of a Windows Forms DataGridView, one row per
// visible node, indented by level; a double click or the +/- keys expand and collapse a node. A cell
// is edited by a real editor made from the column's (or CustomNodeCellEdit's) repository item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Keeps a tree of TreeListNode objects in nested TreeListNodes lists, filled by AppendNode or
    /// from a data source, and shows it through an inner DataGridView. Each change to columns,
    /// nodes, expansion or sorting calls Rebuild, which clears and refills the grid from the
    /// visible, sorted nodes unless BeginUpdate has raised the update count above zero. Each grid
    /// row's Tag holds its node and each grid column's Tag holds its TreeListColumn, so focus,
    /// selection and cell lookups go through these tags. Cell values come from a node's Record,
    /// read by column position when it is an object array and by field name otherwise. Focus
    /// changes are reported by comparing the current row's node with the last one seen.
    /// </summary>
    public enum LineStyle { None, Percent50, Dark, Light, Wide, Large, Solid }
    public enum TreeListMultiSelectMode { RowSelect, CellSelect }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }
    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node, RepositoryItem item) : base(node) { Column = column; RepositoryItem = item; }
        public TreeListColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object value1, object value2, TreeListColumn column, SortOrder sortOrder)
        { Node1 = node1; Node2 = node2; NodeValue1 = value1; NodeValue2 = value2; Column = column; SortOrder = sortOrder; }
        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public object NodeValue1 { get; }
        public object NodeValue2 { get; }
        public TreeListColumn Column { get; }
        public SortOrder SortOrder { get; }
        public int Result { get; set; }
    }
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    /// <summary>
    /// Only ShowButtons, ShowRoot, ShowIndicator and AutoWidth are read in this stub;
    /// EnableAppearanceEvenRow, EnableAppearanceOddRow and ShowAutoFilterRow are stored but change
    /// nothing, unlike the library, which stripes rows and shows an auto-filter row when they are
    /// set.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool ShowButtons { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
    }
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        /// <summary>
        /// AllowIncrementalSearch is never read here: a printable key on the grid opens the editor
        /// instead, unlike the library, which searches nodes as the user types when this is on.
        /// </summary>
        public bool AllowIncrementalSearch { get; set; }
    }
    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
        /// <summary>
        /// CellSelect has no effect in this stub, because the grid always selects whole rows; in
        /// the library this mode selects individual cells.
        /// </summary>
        public TreeListMultiSelectMode MultiSelectMode { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }
    public class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; }
    public class TreeListOptionsFilter { public bool AllowFilterEditor { get; set; } = true; public bool AllowColumnMRUFilterList { get; set; } = true; }
    /// <summary>
    /// None of these flags is read here, and every grid column is built with SortMode NotSortable,
    /// so clicking a header never sorts, unlike the library, where a header click sorts by that
    /// column.
    /// </summary>
    public class TreeListOptionsCustomization { public bool AllowColumnMoving { get; set; } = true; public bool AllowSort { get; set; } = true; public bool AllowFilter { get; set; } = true; public bool AllowColumnResizing { get; set; } = true; }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        readonly TreeList tree;
        internal TreeListMultiSelection(TreeList tree) { this.tree = tree; }
        List<TreeListNode> Nodes => tree.SelectedNodes();
        public int Count => Nodes.Count;
        public TreeListNode this[int index] => Nodes[index];
        public void Clear() => tree.Grid.ClearSelection();
        public void Add(TreeListNode node) { node.Selected = true; }
        public IEnumerator<TreeListNode> GetEnumerator() => Nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The tree list control.</summary>
    public class TreeList : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
            EditMode = DataGridViewEditMode.EditProgrammatically, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false, RowHeadersWidth = 24, BackgroundColor = SystemColors.Window, ShowCellErrors = true,
        };
        object dataSource;
        int updateCount, nextId;
        bool building;
        TreeListNode lastFocused;
        BaseEdit activeEditor;
        TreeListNode editorNode;
        TreeListColumn editorColumn;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Selection = new TreeListMultiSelection(this);
            // Mono: a form that makes its BindingContext late (when an editor's list first asks) re-binds every
            // DataGridView under it, which drops the focused cell; the tree keeps a context of its own.
            BindingContext = new BindingContext();
            Controls.Add(Grid);
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.CurrentCellChanged += (s, e) => OnCurrentCellChanged();
            Grid.CellMouseDown += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return;
                var node = NodeAt(e.RowIndex);
                if (e.ColumnIndex == 0 && node != null && node.HasChildren && e.X < 16 * (node.Level + 1)) { node.Expanded = !node.Expanded; return; }
                Grid.BeginInvoke((Action)(() => { if (Grid.CurrentCell != null && Grid.CurrentCell.RowIndex == e.RowIndex && Grid.CurrentCell.ColumnIndex == e.ColumnIndex) ShowEditor(); }));
            };
            Grid.CellDoubleClick += (s, e) => { var n = NodeAt(e.RowIndex); if (n != null && n.HasChildren && activeEditor == null) n.Expanded = !n.Expanded; };
            Grid.KeyDown += (s, e) =>
            {
                OnKeyDown(e);
                if (e.Handled) return;
                if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter) { ShowEditor(); e.Handled = activeEditor != null; }
                else if ((e.KeyCode == Keys.Add || e.KeyCode == Keys.Right) && FocusedNode != null && FocusedNode.HasChildren && !FocusedNode.Expanded) { FocusedNode.Expanded = true; e.Handled = true; }
                else if ((e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Left) && FocusedNode != null && FocusedNode.Expanded) { FocusedNode.Expanded = false; e.Handled = true; }
            };
            Grid.KeyUp += (s, e) => OnKeyUp(e);
            Grid.KeyPress += (s, e) =>
            {
                OnKeyPress(e);
                if (e.Handled || char.IsControl(e.KeyChar) || activeEditor != null) return;
                ShowEditor();
                if (activeEditor is TextEdit te && !(te is ComboBoxEdit)) { te.UserChanged(te.ParseText(e.KeyChar.ToString())); te.SelectionStart = te.Text.Length; e.Handled = true; }
            };
            Grid.Scroll += (s, e) => CloseEditor();
            Size = new Size(200, 200);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListMultiSelection Selection { get; }
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>
        /// TreeLineStyle is only stored; no tree lines are drawn, whereas the library draws node
        /// connector lines in the chosen style.
        /// </summary>
        public LineStyle TreeLineStyle { get; set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public BaseEdit ActiveEditor => activeEditor;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event CompareNodeValuesEventHandler CompareNodeValues;

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; BuildFromDataSource(); }
        }

        /// <summary>Builds the nodes from the data source: a row whose ParentFieldName is another row's KeyFieldName is that row's child.</summary>
        void BuildFromDataSource()
        {
            BeginUpdate();
            Nodes.ClearQuiet();
            if (dataSource != null)
            {
                var rows = MemberReader.ToList(dataSource).Cast<object>().ToList();
                if (Columns.Count == 0 && rows.Count > 0)
                    foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(rows[0])) { var c = Columns.Add(); c.FieldName = p.Name; c.Caption = p.Name; c.VisibleIndex = Columns.Count - 1; }
                var byKey = new Dictionary<object, TreeListNode>();
                var nodes = new List<(TreeListNode node, object parent)>();
                foreach (var r in rows)
                {
                    var n = new TreeListNode(++nextId, this) { Record = r };
                    var key = MemberReader.Get(r, KeyFieldName);
                    if (key != null && !byKey.ContainsKey(key)) byKey[key] = n;
                    nodes.Add((n, MemberReader.Get(r, ParentFieldName)));
                }
                foreach (var (n, parent) in nodes)
                {
                    if (parent != null && parent != DBNull.Value && byKey.TryGetValue(parent, out var p) && p != n) p.Nodes.AddQuiet(n);
                    else Nodes.AddQuiet(n);
                }
            }
            EndUpdate();
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var n = new TreeListNode(++nextId, this) { Tag = tag };
            if (nodeData is object[] arr) n.Record = arr.ToArray();
            else if (nodeData is System.Data.DataRow dr) n.Record = dr.ItemArray;
            else n.Record = nodeData;
            (parentNode?.Nodes ?? Nodes).AddQuiet(n);
            Rebuild();
            return n;
        }

        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (updateCount > 0) updateCount--; Rebuild(); }
        public void BeginUnboundLoad() => BeginUpdate();
        public void EndUnboundLoad() => EndUpdate();
        // Initialisation holds nothing back: the filter editor's tree is begun and never ended.
        public void BeginInit() { }
        public void EndInit() => Rebuild();
        public void ClearNodes() { Nodes.ClearQuiet(); Rebuild(); }
        public void RefreshDataSource() { if (dataSource != null) BuildFromDataSource(); else Rebuild(); }
        public override void Refresh() { Rebuild(); base.Refresh(); }
        public void ExpandAll() { foreach (var n in AllNodes()) n.SetExpanded(true); Rebuild(); }
        public void ClearSorting() { foreach (TreeListColumn c in Columns) c.SortOrderQuiet = SortOrder.None; Rebuild(); }
        public object GetDataRecordByNode(TreeListNode node) => node?.Record;

        internal IEnumerable<TreeListNode> AllNodes() => Nodes.Cast<TreeListNode>().SelectMany(n => new[] { n }.Concat(n.Descendants()));

        // ---- values ----
        internal object GetNodeValue(TreeListNode node, TreeListColumn column)
        {
            if (column == null || node?.Record == null) return null;
            if (node.Record is object[] arr)
            {
                int i = Columns.IndexOf(column);
                return i >= 0 && i < arr.Length ? arr[i] : null;
            }
            return string.IsNullOrEmpty(column.FieldName) ? null : MemberReader.Get(node.Record, column.FieldName);
        }

        internal void SetNodeValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (column == null || node == null) return;
            if (node.Record == null || node.Record is object[])
            {
                int i = Columns.IndexOf(column);
                var arr = node.Record as object[] ?? new object[0];
                if (i >= arr.Length) { Array.Resize(ref arr, i + 1); node.Record = arr; }
                arr[i] = value;
            }
            else
            {
                var p = TypeDescriptor.GetProperties(node.Record).Find(column.FieldName, true);
                if (p != null && !p.IsReadOnly) p.SetValue(node.Record, value is null && node.Record is System.Data.DataRowView ? DBNull.Value : value);
            }
            RefreshNode(node);
        }

        internal RepositoryItem EditFor(TreeListNode node, TreeListColumn column)
        {
            var item = column.ColumnEdit;
            if (CustomNodeCellEdit != null)
            {
                var e = new GetCustomNodeCellEditEventArgs(column, node, item);
                CustomNodeCellEdit?.Invoke(this, e);
                item = e.RepositoryItem;
            }
            return item;
        }

        internal string DisplayText(TreeListNode node, TreeListColumn column)
        {
            var v = GetNodeValue(node, column);
            var item = EditFor(node, column);
            if (item != null) return item.GetDisplayText(v);
            if (!string.IsNullOrEmpty(column.Format.FormatString)) return column.Format.GetDisplayText(v);
            return v == null || v == DBNull.Value ? "" : v.ToString();
        }

        // ---- rows ----
        List<TreeListNode> visibleCache;
        internal List<TreeListNode> VisibleNodes()
        {
            if (visibleCache != null) return visibleCache;
            var list = new List<TreeListNode>();
            void Walk(IEnumerable<TreeListNode> nodes) { foreach (var n in Sorted(nodes)) { if (!n.Visible) continue; list.Add(n); if (n.Expanded) Walk(n.Nodes.Cast<TreeListNode>()); } }
            Walk(Nodes.Cast<TreeListNode>());
            return visibleCache = list;
        }

        IEnumerable<TreeListNode> Sorted(IEnumerable<TreeListNode> nodes)
        {
            var sortCols = Columns.Cast<TreeListColumn>().Where(c => c.SortOrder != SortOrder.None).OrderBy(c => c.SortIndex).ToList();
            if (sortCols.Count == 0) return nodes;
            var list = nodes.ToList();
            var stable = list.Select((n, i) => (n, i)).ToList();
            stable.Sort((a, b) =>
            {
                foreach (var c in sortCols)
                {
                    int r;
                    var v1 = GetNodeValue(a.n, c); var v2 = GetNodeValue(b.n, c);
                    if (CompareNodeValues != null)
                    {
                        var e = new CompareNodeValuesEventArgs(a.n, b.n, v1, v2, c, c.SortOrder);
                        e.Result = Comparer.Default.Compare(v1 is IComparable ? v1 : v1?.ToString(), v2 is IComparable ? v2 : v2?.ToString());
                        CompareNodeValues(this, e);
                        r = e.Result;
                    }
                    else r = Comparer.Default.Compare(v1 is IComparable ? v1 : v1?.ToString(), v2 is IComparable ? v2 : v2?.ToString());
                    if (c.SortOrder == SortOrder.Descending) r = -r;
                    if (r != 0) return r;
                }
                return a.i.CompareTo(b.i);
            });
            return stable.Select(x => x.n);
        }

        internal TreeListNode NodeAt(int rowIndex) => rowIndex >= 0 && rowIndex < Grid.Rows.Count ? Grid.Rows[rowIndex].Tag as TreeListNode : null;
        int RowOf(TreeListNode node) { for (int i = 0; i < Grid.Rows.Count; i++) if (Grid.Rows[i].Tag == node) return i; return -1; }
        TreeListColumn ColumnOf(int gridColumnIndex) => gridColumnIndex >= 0 && gridColumnIndex < Grid.Columns.Count ? Grid.Columns[gridColumnIndex].Tag as TreeListColumn : null;
        int GridIndexOf(TreeListColumn c) { foreach (DataGridViewColumn dc in Grid.Columns) if (dc.Tag == c) return dc.Index; return -1; }

        /// <summary>Shows the visible columns and nodes in the DataGridView.</summary>
        internal void Rebuild()
        {
            visibleCache = null;
            if (updateCount > 0 || building) return;
            building = true;
            var focused = lastFocused;
            int focusedCol = Grid.CurrentCell?.ColumnIndex ?? 0;
            try
            {
                HideEditor();
                var cols = Columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                Grid.Rows.Clear();
                Grid.Columns.Clear();
                Grid.RowHeadersVisible = OptionsView.ShowIndicator;
                Grid.MultiSelect = OptionsSelection.MultiSelect;
                Grid.AutoSizeColumnsMode = OptionsView.AutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                Appearance.Row.ApplyTo(Grid.DefaultCellStyle);
                Appearance.HeaderPanel.ApplyTo(Grid.ColumnHeadersDefaultCellStyle);
                foreach (var c in cols)
                {
                    var dc = new DataGridViewTextBoxColumn { HeaderText = c.Caption, Name = c.Name ?? c.FieldName, Tag = c, Width = Math.Max(c.Width, 5), SortMode = DataGridViewColumnSortMode.NotSortable, FillWeight = Math.Max(1, c.Width) };
                    c.AppearanceCell.ApplyTo(dc.DefaultCellStyle);
                    Grid.Columns.Add(dc);
                }
                if (cols.Count > 0)
                    foreach (var n in VisibleNodes())
                    {
                        var row = new DataGridViewRow { Tag = n };
                        row.CreateCells(Grid);
                        for (int i = 0; i < cols.Count; i++) row.Cells[i].Value = CellText(n, cols[i], i == 0);
                        Grid.Rows.Add(row);
                    }
                if (focused != null && RowOf(focused) < 0) focused = null;
                if (focused == null && Grid.Rows.Count > 0) focused = NodeAt(0);
                if (focused != null && Grid.Columns.Count > 0) Grid.CurrentCell = Grid[Math.Min(focusedCol, Grid.Columns.Count - 1), RowOf(focused)];
            }
            finally { building = false; }
            OnCurrentCellChanged();
        }

        string CellText(TreeListNode n, TreeListColumn c, bool first)
        {
            var text = DisplayText(n, c);
            if (!first) return text;
            int level = OptionsView.ShowRoot ? n.Level : Math.Max(0, n.Level - 1);
            var glyph = OptionsView.ShowButtons || n.HasChildren ? (n.HasChildren ? (n.Expanded ? "▾ " : "▸ ") : "   ") : "";
            return new string(' ', level * 4) + glyph + text;
        }

        internal void RefreshNode(TreeListNode node)
        {
            if (updateCount > 0 || building) return;
            int r = RowOf(node);
            if (r < 0) return;
            for (int i = 0; i < Grid.Columns.Count; i++) Grid.Rows[r].Cells[i].Value = CellText(node, ColumnOf(i), i == 0);
        }

        internal List<TreeListNode> SelectedNodes()
        {
            var list = Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Tag as TreeListNode).Where(n => n != null).ToList();
            if (list.Count == 0 && FocusedNode != null) list.Add(FocusedNode);
            return list;
        }

        // ---- focus ----
        public TreeListNode FocusedNode
        {
            get => Grid.CurrentCell != null ? NodeAt(Grid.CurrentCell.RowIndex) : null;
            set => SetFocusedNode(value);
        }
        public void SetFocusedNode(TreeListNode node)
        {
            if (node == null) return;
            for (var p = node.ParentNode; p != null; p = p.ParentNode) if (!p.Expanded) { p.SetExpanded(true); visibleCache = null; }
            if (RowOf(node) < 0) Rebuild();
            int r = RowOf(node);
            if (r < 0 || Grid.Columns.Count == 0) return;
            Grid.CurrentCell = Grid[Grid.CurrentCell?.ColumnIndex ?? 0, r];
            if (!OptionsSelection.MultiSelect) { Grid.ClearSelection(); Grid.Rows[r].Selected = true; }
        }
        public TreeListColumn FocusedColumn
        {
            get => Grid.CurrentCell != null ? ColumnOf(Grid.CurrentCell.ColumnIndex) : null;
            set { int gi = GridIndexOf(value); if (gi >= 0 && Grid.CurrentCell != null) Grid.CurrentCell = Grid[gi, Grid.CurrentCell.RowIndex]; }
        }
        public void MoveNext() { int r = Grid.CurrentCell?.RowIndex ?? -1; if (r + 1 < Grid.Rows.Count) SetFocusedNode(NodeAt(r + 1)); }
        public void MovePrev() { int r = Grid.CurrentCell?.RowIndex ?? 0; if (r > 0) SetFocusedNode(NodeAt(r - 1)); }
        public void MoveFirst() { if (Grid.Rows.Count > 0) SetFocusedNode(NodeAt(0)); }

        void OnCurrentCellChanged()
        {
            if (building) return;
            var col = FocusedColumn;
            var node = FocusedNode;
            if (node == lastFocused) return;
            CloseEditor();
            var oldNode = lastFocused;
            lastFocused = node;
            // An emptied tree (its data source cleared before the next is set) has no node to report.
            if (node == null) return;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oldNode, node));
        }

        // ---- editing ----
        public void ShowEditor()
        {
            if (activeEditor != null || Grid.CurrentCell == null) return;
            var node = FocusedNode; var col = FocusedColumn;
            if (node == null || col == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly) return;
            var ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            if (ce.Cancel) return;
            var item = EditFor(node, col) ?? new RepositoryItemTextEdit();
            var editor = item.CreateEditor();
            editor.inplace = true;
            editor.EditValue = GetNodeValue(node, col);
            editor.IsModified = false;
            var rect = Grid.GetCellDisplayRectangle(Grid.CurrentCell.ColumnIndex, Grid.CurrentCell.RowIndex, false);
            rect.Offset(Grid.Location);
            editor.Bounds = rect;
            editor.EditValueChanged += (s, e) => { if (activeEditor == editor) CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(col, node, editor.EditValue)); };
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { CloseEditor(); Grid.Focus(); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) { HideEditor(); Grid.Focus(); e.Handled = true; }
                else { OnKeyDown(e); }
            };
            editor.KeyUp += (s, e) => OnKeyUp(e);
            activeEditor = editor; editorNode = node; editorColumn = col;
            Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        public bool PostEditor()
        {
            // This stub runs no validation and returns true in every case, unlike the library,
            // where PostEditor returns false when the editor's value fails validation.
            if (activeEditor == null || !activeEditor.IsModified) return true;
            activeEditor.IsModified = false;
            var node = editorNode; var col = editorColumn; var value = activeEditor.EditValue;
            SetNodeValue(node, col, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(col, node, value));
            return true;
        }
        public void CloseEditor() { if (PostEditor()) HideEditor(); }
        public void HideEditor()
        {
            var ed = activeEditor;
            if (ed == null) return;
            activeEditor = null; editorNode = null; editorColumn = null;
            ed.Parent?.Controls.Remove(ed);
            ed.Dispose();
        }

        public void SetColumnError(TreeListColumn column, string errorText)
        {
            if (Grid.CurrentCell == null) return;
            int r = Grid.CurrentCell.RowIndex;
            if (column == null) { Grid.Rows[r].ErrorText = errorText ?? ""; return; }
            int gi = GridIndexOf(column);
            if (gi >= 0) Grid[gi, r].ErrorText = errorText ?? "";
        }
        public string GetColumnError(TreeListColumn column)
        {
            if (Grid.CurrentCell == null) return "";
            int gi = column == null ? -1 : GridIndexOf(column);
            return gi >= 0 ? Grid[gi, Grid.CurrentCell.RowIndex].ErrorText : Grid.Rows[Grid.CurrentCell.RowIndex].ErrorText;
        }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }
    public class TreeListOptionsColumnFilter { public bool AllowFilter { get; set; } = true; public bool AllowAutoFilter { get; set; } = true; }

    public class TreeListColumn
    {
        string caption, fieldName = ""; int visibleIndex = -1, width = 75; bool visible; SortOrder sortOrder;
        public TreeList TreeList { get; internal set; }
        public string Name { get; set; }
        public string Caption { get => caption ?? fieldName; set { caption = value; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public bool Visible { get => visible; set { visible = value; if (value && visibleIndex < 0) visibleIndex = TreeList?.Columns.Cast<TreeListColumn>().Where(c => c.visible && c != this).Select(c => c.visibleIndex).DefaultIfEmpty(-1).Max() + 1 ?? 0; if (!value) visibleIndex = -1; Changed(); } }
        public int VisibleIndex { get => visible ? visibleIndex : -1; set { visibleIndex = value; visible = value >= 0; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MinWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public SortOrder SortOrder { get => sortOrder; set { sortOrder = value; Changed(); } }
        internal SortOrder SortOrderQuiet { set => sortOrder = value; }
        public int SortIndex { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public object Tag { get; set; }
        void Changed() => TreeList?.Rebuild();
        public override string ToString() => Caption;
    }

    public class TreeListColumnCollection : CollectionBase
    {
        readonly TreeList tree;
        public TreeListColumnCollection(TreeList tree) { this.tree = tree; }
        public TreeListColumn this[int index] => (TreeListColumn)List[index];
        public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? List.Cast<TreeListColumn>().FirstOrDefault(c => c.Name == fieldName);
        public TreeListColumn ColumnByFieldName(string fieldName) => List.Cast<TreeListColumn>().FirstOrDefault(c => c.FieldName == fieldName);
        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
        public int Add(TreeListColumn column) { column.TreeList = tree; int i = List.Add(column); tree.Rebuild(); return i; }
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) { c.TreeList = tree; List.Add(c); } tree.Rebuild(); }
        public int IndexOf(TreeListColumn column) => List.IndexOf(column);
        public void Remove(TreeListColumn column) { List.Remove(column); tree.Rebuild(); }
        protected override void OnClearComplete() => tree.Rebuild();
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        bool expanded;
        internal TreeListNode(int id, TreeList tree) { Id = id; TreeList = tree; Nodes = new TreeListNodes(tree, this); }
        public int Id { get; }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        internal object Record { get; set; }
        public bool Visible { get; set; } = true;
        public bool Checked { get; set; }
        /// <summary>
        /// Indeterminate is stored as unchecked here, since only the Checked flag is kept, so
        /// reading back an Indeterminate state gives Unchecked; the library keeps the Indeterminate
        /// state.
        /// </summary>
        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value == CheckState.Checked; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public bool HasChildren => Nodes.Count > 0;
        public bool Expanded { get => expanded; set { if (expanded == value) return; expanded = value; TreeList.Rebuild(); } }
        internal void SetExpanded(bool value) => expanded = value;
        public bool Selected
        {
            get => TreeList.SelectedNodes().Contains(this);
            set { foreach (DataGridViewRow r in TreeList.Grid.Rows) if (r.Tag == this) r.Selected = value; }
        }
        public bool Focused => TreeList.FocusedNode == this;
        TreeListNodes Owner => ParentNode?.Nodes ?? TreeList.Nodes;
        public int Index => Owner.IndexOf(this);
        public TreeListNode NextNode { get { int i = Index; return i >= 0 && i + 1 < Owner.Count ? Owner[i + 1] : null; } }
        public TreeListNode PrevNode { get { int i = Index; return i > 0 ? Owner[i - 1] : null; } }
        public TreeListNode FirstNode => Nodes.FirstNode;
        public TreeListNode LastNode => Nodes.LastNode;
        internal IEnumerable<TreeListNode> Descendants() => Nodes.Cast<TreeListNode>().SelectMany(n => new[] { n }.Concat(n.Descendants()));
        public void ExpandAll() { foreach (var n in new[] { this }.Concat(Descendants())) n.SetExpanded(true); TreeList.Rebuild(); }

        public object GetValue(int columnIndex) => columnIndex >= 0 && columnIndex < TreeList.Columns.Count ? TreeList.GetNodeValue(this, TreeList.Columns[columnIndex]) : (Record is object[] arr && columnIndex >= 0 && columnIndex < arr.Length ? arr[columnIndex] : null);
        public object GetValue(string fieldName) { var c = TreeList.Columns.ColumnByFieldName(fieldName); return c != null ? TreeList.GetNodeValue(this, c) : MemberReader.Get(Record is object[] ? null : Record, fieldName); }
        public object GetValue(TreeListColumn column) => TreeList.GetNodeValue(this, column);
        public object this[object columnId] { get => columnId is int i ? GetValue(i) : columnId is TreeListColumn c ? GetValue(c) : GetValue(columnId?.ToString()); set => SetValue(columnId, value); }
        public void SetValue(object columnId, object value)
        {
            TreeListColumn c = columnId is int i ? (i >= 0 && i < TreeList.Columns.Count ? TreeList.Columns[i] : null) : columnId as TreeListColumn ?? TreeList.Columns.ColumnByFieldName(columnId?.ToString());
            if (c == null && columnId is int j && (Record == null || Record is object[]))
            {
                var arr = Record as object[] ?? new object[0];
                if (j >= arr.Length) { Array.Resize(ref arr, j + 1); Record = arr; }
                arr[j] = value;
                return;
            }
            TreeList.SetNodeValue(this, c, value);
        }
        public string GetDisplayText(int columnIndex) => columnIndex >= 0 && columnIndex < TreeList.Columns.Count ? TreeList.DisplayText(this, TreeList.Columns[columnIndex]) : Convert.ToString(GetValue(columnIndex));
        public string GetDisplayText(string fieldName) { var c = TreeList.Columns.ColumnByFieldName(fieldName); return c != null ? TreeList.DisplayText(this, c) : Convert.ToString(GetValue(fieldName)); }
        public string GetDisplayText(TreeListColumn column) => TreeList.DisplayText(this, column);
    }

    public class TreeListNodes : IEnumerable
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList tree;
        readonly TreeListNode owner;
        internal TreeListNodes(TreeList tree, TreeListNode owner) { this.tree = tree; this.owner = owner; }
        public TreeListNode this[int index] => list[index];
        public int Count => list.Count;
        public TreeListNode FirstNode => list.FirstOrDefault();
        public TreeListNode LastNode => list.LastOrDefault();
        public TreeListNode ParentNode => owner;
        public TreeList TreeList => tree;
        public int IndexOf(TreeListNode node) => list.IndexOf(node);
        public TreeListNode Add(object nodeData) => tree.AppendNode(nodeData, owner);
        public void Remove(TreeListNode node) { RemoveQuiet(node); tree.Rebuild(); }
        public void Clear() { ClearQuiet(); tree.Rebuild(); }
        internal void AddQuiet(TreeListNode node) { node.ParentNode = owner; list.Add(node); }
        internal void RemoveQuiet(TreeListNode node) => list.Remove(node);
        internal void ClearQuiet() => list.Clear();
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
}
