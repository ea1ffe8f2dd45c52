/*
 * Edits a hierarchy of SectionClassificators entries, one SectionGroupID per tab. The left tree
 * lists every entry of the active tab's group, the middle grid edits the children of the focused
 * tree node, and the right grid lists the date ranges of the focused middle-grid row. List loads
 * and writes go through SectionClassificationController, while validation and Escape handling
 * query dataConn directly. After a save or delete, refreshLists rebuilds the tree for the tab's
 * group and, when asked, refocuses the previous entry, which reloads the middle grid and then the
 * date grid. EditorStateActive is set while a row is new or invalid, and while set it blocks tab
 * switches and pins the tree's focused node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorlarex.Data;
using Lorlarex.InteropUC.Core;
using Lorlarex.InteropUC.Interfaces;
using Lorlarex.Win.Forms.MessageBox;
using DevExpress.Data.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lorlarex.InteropUC.Controllers;

namespace Lorlarex.InteropUC.Content.SectClassificators
{
    public partial class ccSectionClassificatorSpecification : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Makes every list load and every add, update and delete call in this control. It is
        /// created only in the parameterized constructor, so the parameterless constructor leaves
        /// it null.
        /// </summary>
        private SectionClassificationController scCtrl { get; set; }
        /// <summary>
        /// Context shared with scCtrl, since the constructor passes the same instance to both. It
        /// is queried directly for the tab switches, the duplicate-code check and the Escape
        /// reload.
        /// </summary>
        public Lorlarex.Data.LorlarexEntities dataConn { get; set; }
        /// <summary>
        /// Database copy of the row last checked by ucSectionSpec_gvSimple_ValidateRow, looked up
        /// by that row's ID. It is reset to null once a row passes, and the Escape handler takes
        /// the ID to reload from it.
        /// </summary>
        private Lorlarex.Data.SectionClassificators cancelUpdateRowOldValues { get; set; }

        /// <summary>
        /// Backing field of EditorStateActive; assigning the field directly does not raise
        /// editStateChanged.
        /// </summary>
        bool _editorStateActive = false;
        /// <summary>
        /// Lets the first Escape in a new row undo the cell's typing. That undo clears it so the
        /// next Escape cancels the row, and moving to another column sets it again.
        /// </summary>
        private bool allowEditCellUndo { get; set; }

        /// <summary>
        /// Signature of editStateChanged, which receives the new value of EditorStateActive.
        /// </summary>
        public delegate void ValueChangedEventHandler(bool value);
        public event ValueChangedEventHandler editStateChanged;
        /// <summary>
        /// True while the middle grid holds a new row or a row that failed validation. While it is
        /// true, tab changes are cancelled and the tree's focus is pushed back to its previous
        /// node.
        /// </summary>
        public bool EditorStateActive
        {
            get { return _editorStateActive; }
            set
            {
                // The event is raised on every assignment, even when the value is unchanged, so
                // listeners also see the false written after each tree refresh.
                _editorStateActive = value;
                if (editStateChanged != null)
                {
                    editStateChanged(value);
                }
            }
        }

        /// <summary>
        /// Setter for outside callers; it goes through the property, so editStateChanged fires.
        /// </summary>
        public void editStateActive(bool state)
        {
            EditorStateActive = state;
        }

        /// <summary>
        /// Builds the layout only; scCtrl and dataConn stay null and no data is loaded.
        /// </summary>
        public ccSectionClassificatorSpecification()
        {
            InitializeComponent();
        }

        /// <summary>
        /// selectedTab uses its own numbering, not the page index: 0 goes to index 0 (group 3), 1
        /// to index 3 (group 1), 2 to index 1 (group 4) and 3 to index 2 (group 2). This follows
        /// the page order set in InitializeComponent and the caption mapping in refreshLists. Any
        /// other value keeps the page that InitializeComponent selected.
        /// </summary>
        public ccSectionClassificatorSpecification(Lorlarex.Data.LorlarexEntities conn, int selectedTab = 0)
        {
            InitializeComponent();
            dataConn = conn;
            scCtrl = new Lorlarex.InteropUC.Controllers.SectionClassificationController(conn);
            // Tree columns must exist before refreshTreeListData binds data, because the sort
            // column is found by field name and the entity by column index 1.
            initUCSectionTreeView();

            // Index 0 is already the selected page after InitializeComponent, so setting it raises
            // no SelectedPageChanged and group 3 has to be loaded here. The other indexes change
            // the page, and xTabControl_SelectedPageChanged loads their data.
            if (selectedTab == 0)
            {
                refreshTreeListData(3, true);
            }

            switch (selectedTab)
            {
                case 0:
                    xTabControl.SelectedTabPageIndex = 0;
                    break;
                case 1:
                    xTabControl.SelectedTabPageIndex = 3;
                    break;
                case 2:
                    xTabControl.SelectedTabPageIndex = 1;
                    break;
                case 3:
                    xTabControl.SelectedTabPageIndex = 2;
                    break;
            }

            // A tab is enabled only when the tjdDatabasePublicData record with the given DataID
            // exists and its Value equals -1; a missing record disables the tab. Pages are found
            // by caption, so these strings must match the captions in InitializeComponent and the
            // cases in refreshLists.
            xTabControl.TabPages.First(p => p.Text == "Instituc. sektoru kodi").PageEnabled
                = dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 701) != null && dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 701).Value == -1;

            xTabControl.TabPages.First(p => p.Text == "Struktūrvienības").PageEnabled 
                = dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 702) != null && dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 702).Value == -1;

            xTabControl.TabPages.First(p => p.Text == "Finansējuma posteņi").PageEnabled
                = dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 703) != null && dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 703).Value == -1;

            // Any exception here is swallowed, and this page keeps the PageEnabled value set in
            // InitializeComponent.
            try
            {
                xTabControl.TabPages.First(p => p.Text == "Ieņ. un izd. klasif.").PageEnabled
                    = dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 704) != null && dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 704).Value == -1;
            }
            catch (Exception)
            { }
        }

        private void ccSectionClassificatorSpecification_Load(object sender, EventArgs e)
        {
        }

        #region TreeListSimple

        /// <summary>
        /// GetValue(1) reads column 1, which is bound to the c property holding the entity. While
        /// no edit is open, each focus change rebuilds the middle grid for the new node. A null
        /// focus passes null, which leaves the grid as it was.
        /// </summary>
        private void tlSimple_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (!EditorStateActive)
                initUcSectionSpecGrid(ucTreeList.tlSimple.FocusedNode == null ? null : ucTreeList.tlSimple.FocusedNode.GetValue(1) as Data.SectionClassificators);
            else
                if (ucTreeList.tlSimple.FocusedNode != e.OldNode)
            {
                // While an edit is open, focus is forced back to the old node. The handler is
                // detached around the assignment so the forced change cannot re-enter this method.
                ucTreeList.tlSimple.FocusedNodeChanged -= tlSimple_FocusedNodeChanged;
                ucTreeList.tlSimple.FocusedNode = e.OldNode;
                ucTreeList.tlSimple.FocusedNodeChanged += tlSimple_FocusedNodeChanged;
            }
        }

        /// <summary>
        /// KeyFieldName and ParentFieldName turn the flat list from refreshTreeListData into a
        /// hierarchy by matching each ParentID to an ID.
        /// </summary>
        private void initUCSectionTreeView()
        {
            ucTreeList.tlSimple.KeyFieldName = "ID";
            ucTreeList.tlSimple.ParentFieldName = "ParentID";

            // Column 0 shows DisplayText. Its Custom SortMode sends ordering through
            // tlSimple_CompareNodeValues, which refreshTreeListData subscribes.
            ucTreeList.tlSimple.Columns.Add();
            ucTreeList.tlSimple.Columns[0].FieldName = "DisplayText";
            ucTreeList.tlSimple.Columns[0].Caption = "Nosaukums";
            ucTreeList.tlSimple.Columns[0].VisibleIndex = 1;
            ucTreeList.tlSimple.Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            ucTreeList.tlSimple.Columns[0].OptionsFilter.AllowAutoFilter = false;
            ucTreeList.tlSimple.Columns[0].OptionsFilter.AllowFilter = false;
            ucTreeList.tlSimple.Columns[0].OptionsColumn.AllowMove = false;

            ucTreeList.tlSimple.OptionsFilter.AllowFilterEditor = false;
            // Four more columns are added, and only column 1 gets a field. It binds the anonymous
            // item's c property, the entity itself, which every GetValue(1) call in this control
            // reads back.
            ucTreeList.tlSimple.Columns.Add();
            ucTreeList.tlSimple.Columns.Add();
            ucTreeList.tlSimple.Columns.Add();
            ucTreeList.tlSimple.Columns.Add();

            ucTreeList.tlSimple.Columns[1].FieldName = "c";

            ucTreeList.tlSimple.ExpandAll();
            ucTreeList.tlSimple.OptionsMenu.EnableColumnMenu = false;
            ucTreeList.tlSimple.ClearSorting();
            // An ascending sort on DisplayText is what starts the custom numeric code comparison.
            ucTreeList.tlSimple.Columns["DisplayText"].SortOrder = System.Windows.Forms.SortOrder.Ascending;

            //Focused ragu krāsa
            ucTreeList.tlSimple.Appearance.FocusedCell.BackColor = System.Drawing.Color.Black;
            ucTreeList.tlSimple.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.Black;
            ucTreeList.tlSimple.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            ucTreeList.tlSimple.Appearance.SelectedRow.BackColor = System.Drawing.Color.Black;
            ucTreeList.tlSimple.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.Black;
            ucTreeList.tlSimple.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;


            // The middle and right grids get the same focus and selection colours as the tree: a
            // black background with white text.
            ucSectionSpec.gvSimple.Appearance.FocusedCell.BackColor = System.Drawing.Color.Black;
            ucSectionSpec.gvSimple.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.Black;
            ucSectionSpec.gvSimple.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            ucSectionSpec.gvSimple.Appearance.SelectedRow.BackColor = System.Drawing.Color.Black;
            ucSectionSpec.gvSimple.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.Black;
            ucSectionSpec.gvSimple.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;



            ucEditFieldValidDates.gvSimple.Appearance.FocusedCell.BackColor = System.Drawing.Color.Black;
            ucEditFieldValidDates.gvSimple.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.Black;
            ucEditFieldValidDates.gvSimple.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            ucEditFieldValidDates.gvSimple.Appearance.SelectedRow.BackColor = System.Drawing.Color.Black;
            ucEditFieldValidDates.gvSimple.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.Black;
            ucEditFieldValidDates.gvSimple.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White ;
        }

        /// <summary>
        /// Rebinds the tree to every entry of sectionGroupID and can refocus the entry that was
        /// focused before. That entry is read before the data source is replaced, because rebinding
        /// discards the old nodes.
        /// </summary>
        private void refreshTreeListData(int sectionGroupID = 3, bool expandTreelistPathToNode = true)
        {
            var tlNode = ucTreeList.tlSimple.FocusedNode;
            var tlItem = tlNode == null ? null : tlNode.GetValue(1) as Data.SectionClassificators;

            ucTreeList.tlSimple.DataSource = null;
            // Each item carries DisplayText (Code, a space, then Name, so Code "12" with Name
            // "Rent" shows as "12 Rent"), ID and ParentID for the hierarchy, and c, the entity.
            ucTreeList.tlSimple.DataSource = scCtrl.getListOfAllByGroupID(sectionGroupID).Select(c => new { DisplayText = c.Code + " " + c.Name, c.ID, c.ParentID, c }).ToList();

            // Only the first root is expanded. An empty group leaves the tree without nodes.
            if (ucTreeList.tlSimple.Nodes.Count > 0)
            {
                ucTreeList.tlSimple.Nodes.FirstNode.Expanded = true;
            }

            // The old entry is found again by Fullpath among the new nodes, because the old node
            // objects are gone. The handler is detached first so the focus and selection changes
            // made here cannot run tlSimple_FocusedNodeChanged, and the grid is loaded once,
            // explicitly.
            if (tlItem != null && expandTreelistPathToNode)
            {
                string path = tlItem.Fullpath;

                ucTreeList.tlSimple.FocusedNodeChanged -= tlSimple_FocusedNodeChanged;
                var node = getNodeToExpand(ucTreeList.tlSimple.Nodes.FirstNode, path);
                expandTreelistPath(node);
                node.Selected = true;
                initUcSectionSpecGrid(node.GetValue(1) as Data.SectionClassificators);
            }
            else
            {
                // With nothing to refocus, this call returns at once, so the middle grid keeps its
                // current rows.
                initUcSectionSpecGrid(null);
            }

            // Detaching before attaching leaves exactly one subscription of each handler, whether
            // the branch above already detached it or this is the first call.
            ucTreeList.tlSimple.FocusedNodeChanged -= tlSimple_FocusedNodeChanged;
            ucTreeList.tlSimple.FocusedNodeChanged += tlSimple_FocusedNodeChanged;
            ucTreeList.tlSimple.CompareNodeValues -= tlSimple_CompareNodeValues;
            ucTreeList.tlSimple.CompareNodeValues += tlSimple_CompareNodeValues;
            ucTreeList.tlSimple.Refresh();
            // A rebuilt tree has no pending edit, so the lock is released. This also raises
            // editStateChanged.
            EditorStateActive = false;
        }

        /// <summary>
        /// Depth-first search guided by Fullpath prefixes. A node whose Fullpath equals path is
        /// selected and returned, a node whose Fullpath is a prefix of path leads into its first
        /// child, and any other node hands over to its next sibling. Running past the last sibling
        /// returns null. An entry with an empty Fullpath counts as a prefix of any path, so the
        /// search descends into it.
        /// </summary>
        private TreeListNode getNodeToExpand(TreeListNode node, string path)
        {
            if (node == null)
                return null;

            var item = node.GetValue(1) as Data.SectionClassificators;

            if (item != null && path != null && !string.IsNullOrEmpty(item.Fullpath) && path == item.Fullpath)
            {
                node.Selected = true;
                return node;
            }
            else if (item != null && path.StartsWith(item.Fullpath))
            {
                return getNodeToExpand(node.FirstNode, path);
            }
            else
                return getNodeToExpand(node.NextNode, path);
        }

        /// <summary>
        /// Orders DisplayText by the numeric value of Code where possible, so code "2" sorts before
        /// "10" even though string order would put "10" first. Codes that do not parse count as 0,
        /// and when both are 0 the display texts are compared instead. Example: "A1" (0) against
        /// "5" (5) compares 0 with 5, so "A1" comes first.
        /// </summary>
        private void tlSimple_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            // Exceptions are swallowed, and the pair keeps whatever e.Result already held.
            try
            {
                if (e.Column.FieldName == "DisplayText")
                {
                    Lorlarex.Data.SectionClassificators c1 = e.Node1.GetValue(1) as Lorlarex.Data.SectionClassificators;
                    Lorlarex.Data.SectionClassificators c2 = e.Node2.GetValue(1) as Lorlarex.Data.SectionClassificators;

                    int val1 = 0;
                    int val2 = 0;

                    if (c1 != null && !(int.TryParse(c1.Code, out val1)))
                        val1 = 0;

                    if (c2 != null && !(int.TryParse(c2.Code, out val2)))
                        val2 = 0;

                    // A real code "0" is treated the same as a code that does not parse.
                    if (val1 == 0 && val2 == 0)
                    {
                        e.Result = Comparer.Default.Compare(e.NodeValue1, e.NodeValue2);
                    }
                    else
                    {
                        e.Result = Comparer.Default.Compare(val1, val2);
                    }
                }
            }
            catch (Exception)
            { }
        }

        #endregion

        /// <summary>
        /// Rebuilds the middle grid with the children of node, taken from GetNextLevelSiblings, and
        /// then the date grid for its focused row. Columns and handlers are set up again on every
        /// call, so each handler is detached before it is attached to keep a single subscription. A
        /// null node returns before anything changes.
        /// </summary>
        private void initUcSectionSpecGrid(Lorlarex.Data.SectionClassificators node)
        {
            if (node == null)
                return;

            ucSectionSpec.gvSimple.Columns.Clear();

            // One text editor is shared by Code, Name and ParentID. Its KeyUp runs
            // ColumnEdit_KeyDown for Tab, Return, Escape, Ctrl+V and Ctrl+C.
            var rieTextEdit = new RepositoryItemTextEdit();
            rieTextEdit.KeyUp -= ColumnEdit_KeyDown;
            rieTextEdit.KeyUp += ColumnEdit_KeyDown;

            // Column order matters: moveBetweenItems and ColumnEdit_KeyDown use Columns[0] as Code
            // and Columns[1] as Name, and treat collection index and visible index as the same.
            // ParentID is hidden and is filled by ucSectionSpec_gvSimple_InitNewRow.
            ucSectionSpec.gvSimple.Columns.Add(new GridColumn { Caption = "Kods", FieldName = "Code", Visible = true, Width = 30, ColumnEdit = rieTextEdit, SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom });
            ucSectionSpec.gvSimple.Columns.Add(new GridColumn { Caption = "Nosaukums", FieldName = "Name", Visible = true, ColumnEdit = rieTextEdit });
            ucSectionSpec.gvSimple.Columns.Add(new GridColumn { Caption = "ParentID", FieldName = "ParentID", Visible = false, ColumnEdit = rieTextEdit });

            ucSectionSpec.gvSimple.Columns[0].OptionsFilter.AllowAutoFilter = false;
            ucSectionSpec.gvSimple.Columns[0].OptionsFilter.AllowFilter = false;
            ucSectionSpec.gvSimple.Columns[0].OptionsColumn.AllowMove = false;

            ucSectionSpec.gvSimple.OptionsFilter.AllowFilterEditor = false;
            ucSectionSpec.gvSimple.OptionsMenu.EnableColumnMenu = false;

            ucSectionSpec.gvSimple.Columns[1].OptionsFilter.AllowAutoFilter = false;
            ucSectionSpec.gvSimple.Columns[1].OptionsFilter.AllowFilter = false;
            ucSectionSpec.gvSimple.Columns[1].OptionsColumn.AllowMove = false;

            ucSectionSpec.gvSimple.CustomColumnSort -= gvSimple_CustomColumnSort;
            ucSectionSpec.gvSimple.CustomColumnSort += gvSimple_CustomColumnSort;

            try
            {
                // BeginUpdate holds painting until the new source is bound and sorted. EndUpdate
                // sits in finally so a failed load still releases it.
                ucSectionSpec.gcSimple.BeginUpdate();
                bsTreeEdit.DataSource = scCtrl.GetNextLevelSiblings(node);
                ucSectionSpec.gcSimple.DataSource = bsTreeEdit;
                // An ascending sort on Code runs gvSimple_CustomColumnSort, because the column's
                // SortMode is Custom.
                ucSectionSpec.gvSimple.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            catch (Exception)
            {
                LorlarexMessageBox.Show("Neizdevās ielādēt specifikācijas sarakstu!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
            }
            finally
            {
                ucSectionSpec.gcSimple.EndUpdate();
            }

            // A new-item row at the bottom lets the user add a child of the focused tree node.
            ucSectionSpec.gvSimple.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            ucSectionSpec.gvSimple.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            ucSectionSpec.gvSimple.OptionsNavigation.AutoFocusNewRow = true;

            ucSectionSpec.gvSimple.InitNewRow -= ucSectionSpec_gvSimple_InitNewRow;
            ucSectionSpec.gvSimple.InitNewRow += ucSectionSpec_gvSimple_InitNewRow;

            ucSectionSpec.gvSimple.RowUpdated -= ucSectionSpec_gvSimple_RowUpdated;
            ucSectionSpec.gvSimple.RowUpdated += ucSectionSpec_gvSimple_RowUpdated;

            ucSectionSpec.gvSimple.KeyDown -= ucSectionSpec_gvSimple_KeyDown;
            ucSectionSpec.gvSimple.KeyDown += ucSectionSpec_gvSimple_KeyDown;

            ucSectionSpec.gvSimple.FocusedRowChanged -= ucSectionSpec_gvSimple_FocusedRowChanged;
            ucSectionSpec.gvSimple.FocusedRowChanged += ucSectionSpec_gvSimple_FocusedRowChanged;

            ucSectionSpec.gvSimple.ValidateRow -= ucSectionSpec_gvSimple_ValidateRow;
            ucSectionSpec.gvSimple.ValidateRow += ucSectionSpec_gvSimple_ValidateRow;

            ucSectionSpec.gvSimple.InvalidRowException -= gvSimple_InvalidRowException;
            ucSectionSpec.gvSimple.InvalidRowException += gvSimple_InvalidRowException;

            ucSectionSpec.gvSimple.FocusedColumnChanged -= gvSimple_FocusedColumnChanged;
            ucSectionSpec.gvSimple.FocusedColumnChanged += gvSimple_FocusedColumnChanged;

            ucSectionSpec.gvSimple.BeforeLeaveRow -= gvSimple_BeforeLeaveRow;
            ucSectionSpec.gvSimple.BeforeLeaveRow += gvSimple_BeforeLeaveRow;

            ucSectionSpec.gcSimple.Refresh();
            // The focused row after binding decides what the date grid shows; with no children it
            // is null and the date grid is disabled.
            initUCEditDateRanges(ucSectionSpec.gvSimple.GetFocusedRow() as Data.SectionClassificators);
        }

        /// <summary>
        /// Clears the lock when the row has no column errors, or when it has errors but the active
        /// editor passes validation. Leaving the row is not blocked here; ValidateRow rules on
        /// that.
        /// </summary>
        void gvSimple_BeforeLeaveRow(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
            if (!ucSectionSpec.gvSimple.HasColumnErrors)
                EditorStateActive = false;
            else
                if (ucSectionSpec.gvSimple.ValidateEditor())
                EditorStateActive = false;
        }

        /// <summary>
        /// Moving to another cell restores the first-Escape undo that ColumnEdit_KeyDown offers on
        /// new rows.
        /// </summary>
        void gvSimple_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            allowEditCellUndo = true;
        }

        /// <summary>
        /// Uses the same ordering rule as tlSimple_CompareNodeValues on the Code column: numeric
        /// when either code parses, otherwise the raw cell values are compared. Codes "9" and "11"
        /// compare as 9 &lt; 11.
        /// </summary>
        void gvSimple_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            try
            {
                if (e.Column.FieldName == "Code")
                {
                    object val1 = ucSectionSpec.gvSimple.GetListSourceRowCellValue(e.ListSourceRowIndex1, "Code");
                    object val2 = ucSectionSpec.gvSimple.GetListSourceRowCellValue(e.ListSourceRowIndex2, "Code");

                    int code1;
                    if (!(int.TryParse(val1.ToString(), out code1)))
                        code1 = 0;

                    int code2;
                    if (!(int.TryParse(val2.ToString(), out code2)))
                        code2 = 0;

                    // Handled must be true for the grid to use e.Result in place of its own order.
                    e.Handled = true;

                    if (code1 == 0 && code2 == 0)
                    {
                        e.Result = Comparer.Default.Compare(val1, val2);
                    }
                    else
                        e.Result = Comparer.Default.Compare(code1, code2);
                }
            }
            catch (Exception)
            {
                // A null Code makes ToString throw, and resetting Handled hands that pair back to
                // the grid's default comparison.
                e.Handled = false;
            }
        }

        /// <summary>
        /// NoAction keeps the grid from showing its own error dialog for a row that ValidateRow
        /// rejects. The column error and the editor opened there are what the user sees.
        /// </summary>
        void gvSimple_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// Key handler for the cell editors of both grids, wired to their KeyUp. It returns at once
        /// unless the key is Tab, Escape, Return, Ctrl+V or Ctrl+C, or the event is already
        /// handled. Shift+Tab gets through on the Tab test.
        /// </summary>
        private void ColumnEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Escape && e.KeyCode != Keys.Return && (e.Modifiers != Keys.Shift || e.KeyCode != Keys.Tab) &&
                    !e.Handled && (e.Modifiers != Keys.Control || e.KeyCode != Keys.V) && (e.Modifiers != Keys.Control || e.KeyCode != Keys.C))
                return;

            switch (e.KeyCode)
            {
                // Tab and Return move between cells, and suppressing the key stops the editor from
                // also acting on it.
                case Keys.Tab:
                case Keys.Return:
                    {
                        moveBetweenItems(e);
                        e.SuppressKeyPress = e.Handled = true;
                        break;
                    }
                case Keys.Escape:
                    {
                        // In the date grid, Escape only discards the pending edit of its current
                        // row.
                        if (sender is DevExpress.XtraEditors.DateEdit)
                        {
                            ucEditFieldValidDates.gvSimple.CancelUpdateCurrentRow();
                        }
                        else
                        {
                            // On the new-item row, Escape works in two steps. While an undo is
                            // available and allowed, it undoes the cell's typing and disarms undo;
                            // the next Escape cancels the whole new row and releases the lock.
                            if (ucSectionSpec.gvSimple.IsNewItemRow(ucSectionSpec.gvSimple.FocusedRowHandle))
                            {
                                if ((sender as DevExpress.XtraEditors.TextEdit).CanUndo && allowEditCellUndo)
                                {
                                    (sender as DevExpress.XtraEditors.TextEdit).Undo();
                                    allowEditCellUndo = false;
                                }
                                else
                                {
                                    allowEditCellUndo = true;
                                    ucSectionSpec.gvSimple.CancelUpdateCurrentRow();
                                    EditorStateActive = false;
                                }
                            }
                            else
                            {
                                // On an existing row, Escape first undoes the editor's own change.
                                // Only when there is nothing left to undo does it restore the
                                // stored values.
                                if ((sender as DevExpress.XtraEditors.TextEdit).CanUndo)
                                {
                                    (sender as DevExpress.XtraEditors.TextEdit).Undo();
                                }
                                else
                                {
                                    // On an existing row with nothing to undo, the entity is
                                    // reloaded from the database and its stored Code and Name are
                                    // written back into the cells. This discards the edits in the
                                    // EF context as well as on screen. cancelUpdateRowOldValues,
                                    // set in ValidateRow, supplies the ID; before any validation
                                    // the focused row does.
                                    var rowId = cancelUpdateRowOldValues != null ? cancelUpdateRowOldValues.ID : (ucSectionSpec.gvSimple.GetFocusedRow() as SectionClassificators).ID;
                                    // Reload refreshes the tracked entity from the database,
                                    // replacing any values changed in the context.
                                    SectionClassificators row = dataConn.SectionClassificators.FirstOrDefault(r => r.ID == rowId);
                                    dataConn.Entry(row).Reload();
                                    ucSectionSpec.gvSimple.SetRowCellValue(ucSectionSpec.gvSimple.FocusedRowHandle, ucSectionSpec.gvSimple.Columns[0], row.Code);
                                    ucSectionSpec.gvSimple.SetRowCellValue(ucSectionSpec.gvSimple.FocusedRowHandle, ucSectionSpec.gvSimple.Columns[1], row.Name);

                                    // Once the cells hold the stored values again, the row's edit
                                    // is cancelled and the tree and tabs are unlocked.
                                    ucSectionSpec.gvSimple.CancelUpdateCurrentRow();
                                    EditorStateActive = false;
                                }
                            }
                        }
                        break;
                    }
                case Keys.V:
                    {
                        // Ctrl+V writes the clipboard text into the focused middle-grid cell as
                        // its whole value. It does nothing while the date grid is enabled.
                        if (e.Modifiers == Keys.Control)
                        {
                            string txt = Clipboard.GetText();
                            if (ucEditFieldValidDates.gcSimple.Enabled)
                            {
                                return;
                            }

                            ucSectionSpec.gvSimple.SetRowCellValue(ucSectionSpec.gvSimple.FocusedRowHandle, ucSectionSpec.gvSimple.FocusedColumn, txt);
                        }

                        break;
                    }
                case Keys.C:
                    {
                        // Ctrl+C copies only the editor's selected text.
                        if (e.Modifiers == Keys.Control)
                        {
                            Clipboard.SetText((sender as DevExpress.XtraEditors.TextEdit).SelectedText);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Checks a middle-grid row before it is committed, in this order: Code unique within the
        /// focused tree node's SectionGroupID, Name present, Code present. The first failure marks
        /// the row invalid, sets a column error, reopens the editor and locks the tree and tabs; a
        /// pass unlocks them. Example: saving Code "5" in group 3 while another entry of group 3
        /// already has Code "5" fails the first check.
        /// </summary>
        private void ucSectionSpec_gvSimple_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            var gv = sender as GridView;
            var row = e.Row as Data.SectionClassificators;
            var groupID = (ucTreeList.tlSimple.FocusedNode.GetValue(1) as Data.SectionClassificators).SectionGroupID;

            // Kept for ColumnEdit_KeyDown, which reloads the row with this ID when Escape is
            // pressed with nothing to undo.
            cancelUpdateRowOldValues = dataConn.SectionClassificators.FirstOrDefault(c => c.ID == row.ID);

            // The query leaves out the row's own ID, so saving a row with its unchanged code
            // passes. A new row has ID 0 and is checked against every entry of the group.
            if (dataConn.SectionClassificators.Any(c => c.Code == row.Code && c.SectionGroupID == groupID && c.ID != row.ID))
            {
                e.ErrorText = "Kodi nedrīkst atkārtoties!";
                e.Valid = false;
                gv.SetColumnError(gv.Columns[0], "Kodi nedrīkst atkārtoties!");
                gv.FocusedColumn = gv.Columns[0];
                EditorStateActive = true;
                gv.ShowEditor();
            }
            else if (string.IsNullOrEmpty(row.Name))
            {
                e.ErrorText = "Norādiet konta nosaukumu!";
                e.Valid = false;

                // The name error goes to whichever column has focus, while both code errors move
                // focus to Code first.
                gv.SetColumnError(gv.FocusedColumn, "Norādiet konta nosaukumu!");
                EditorStateActive = true;
                gv.ShowEditor();
            }
            else if (string.IsNullOrEmpty(row.Code))
            {
                e.ErrorText = "Norādiet konta kodu!";
                e.Valid = false;
                gv.FocusedColumn = gv.Columns[0];
                gv.SetColumnError(gv.Columns[0], "Norādiet konta kodu!");
                EditorStateActive = true;
                gv.ShowEditor();
            }
            else
            {
                // A valid row clears the lock and the stored copy, so a later Escape falls back to
                // the focused row's ID.
                EditorStateActive = false;
                cancelUpdateRowOldValues = null;
            }
        }

        /// <summary>
        /// Each change of middle-grid row rebuilds the date grid for that row; a null row disables
        /// it.
        /// </summary>
        private void ucSectionSpec_gvSimple_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            initUCEditDateRanges(ucSectionSpec.gvSimple.GetRow(e.FocusedRowHandle) as Data.SectionClassificators);
        }

        /// <summary>
        /// Handles keys on the middle grid itself. Only Delete, Backspace, Escape, Shift+Tab or an
        /// event already handled get past the first test, so plain Tab and Return reach their cases
        /// only when the event arrives already handled.
        /// </summary>
        void ucSectionSpec_gvSimple_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back && e.KeyCode != Keys.Escape && (e.Modifiers != Keys.Shift || e.KeyCode != Keys.Tab) && !e.Handled)
                return;

            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Delete:
                    try
                    {
                        // Answering No returns without marking the key handled. A false result
                        // from deleteNode is turned into an exception so both kinds of failure
                        // show the same message.
                        if (LorlarexMessageBox.Show("Vai tiešām vēlaties dzēst lauku?", "Brīdinājums!", LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                        {
                            if (!scCtrl.deleteNode(ucSectionSpec.gvSimple.GetFocusedRow() as SectionClassificators))
                                throw new Exception();
                        }
                        else
                            return;
                    }
                    catch (Exception)
                    {
                        LorlarexMessageBox.Show("Neizdevās izdzēst lauku!", "\"Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
                    }

                    // Whether or not the delete worked, the key is consumed and the tree for the
                    // current tab is rebuilt without refocusing the previous entry.
                    e.SuppressKeyPress = e.Handled = true;
                    refreshLists(false);
                    break;
                // Tab is only swallowed here; moving between cells is left to the editor's key
                // handler.
                case Keys.Tab:
                    e.SuppressKeyPress = e.Handled = true;
                    break;
                case Keys.Return:
                    moveBetweenItems(e);
                    e.SuppressKeyPress = e.Handled = true;
                    break;
                case Keys.Escape:
                    break;
            }
        }

        /// <summary>
        /// Moves focus across the two visible middle-grid columns, Code (index 0) and Name (index
        /// 1), in reading order. Forward, Code goes to Name, and Name goes to Code of the next row,
        /// or from the new-item row back to the first row. With Shift, Name goes to Code and Code
        /// goes to Name of the previous row. It does nothing while the date grid is enabled or no
        /// column has focus.
        /// </summary>
        private void moveBetweenItems(KeyEventArgs e)
        {
            // The date grid can raise key events only while it is enabled, so Tab and Return
            // coming from it stop here.
            if (ucEditFieldValidDates.gcSimple.Enabled)
            {
                return;
            }

            var gv = ucSectionSpec.gvSimple;

            if (gv.FocusedColumn == null)
            {
                return;
            }
            else if (1 != gv.FocusedColumn.VisibleIndex && e.Modifiers != Keys.Shift)
            {
                // Collection index equals visible index because Code and Name were added in
                // visible order, so this step from Code lands on Name.
                gv.FocusedColumn = gv.Columns[gv.FocusedColumn.VisibleIndex + 1];
            }
            else if (!gv.IsLastRow && !gv.IsNewItemRow(gv.FocusedRowHandle) && e.Modifiers != Keys.Shift)
            {
                // From Name on any data row except the last: Code of the next row.
                gv.FocusedColumn = gv.Columns[0];
                gv.MoveNext();
            }
            else if (gv.FocusedColumn.VisibleIndex != 0 && gv.IsNewItemRow(gv.FocusedRowHandle) && e.Modifiers != Keys.Shift)
            {
                // From Name on the new-item row: back to Code of the first row.
                gv.MoveFirst();
                gv.FocusedColumn = gv.Columns[0];
            }
            else if (e.Modifiers != Keys.Shift)
            {
                // Reached from Name on the last data row: MoveNext goes to the following row, and
                // focus lands on its Code.
                if (1 == gv.FocusedColumn.VisibleIndex)
                {
                    gv.MoveNext();
                    gv.FocusedColumn = gv.Columns[0];
                }
                else
                {
                    gv.FocusedColumn = gv.Columns[gv.FocusedColumn.VisibleIndex + 1];
                }
            }
            else if (e.Modifiers == Keys.Shift)
            {
                // With Shift on Code: the previous row, then its Name. On the first row MovePrev
                // stays put, so focus only moves to Name. Example: Shift+Tab on Code of row 3
                // lands on Name of row 2.
                if (gv.FocusedColumn.VisibleIndex == 0)
                {
                    gv.MovePrev();
                    gv.FocusedColumn = gv.Columns[gv.FocusedColumn.VisibleIndex + 1];
                }
                else
                {
                    gv.FocusedColumn = gv.Columns[gv.FocusedColumn.VisibleIndex - 1];
                }    
            
            }
        }

        /// <summary>
        /// Saves a committed middle-grid row. ID 0 marks a new row, which is added under its
        /// ParentID; any other ID is updated in place. Nothing is saved when the editor validates
        /// but column errors remain. refreshLists(true) then rebuilds the tree and refocuses the
        /// previous entry, which reloads the middle grid with the saved data.
        /// </summary>
        private void ucSectionSpec_gvSimple_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            var node = e.Row as Lorlarex.Data.SectionClassificators;
            if (node == null || (ucSectionSpec.gvSimple.ValidateEditor() && ucSectionSpec.gvSimple.HasColumnErrors))
                return;

            if (node.ID == 0)
            {
                scCtrl.AddNewRecord(node.Name, node.Code, node.ParentID);
            }
            else
            {
                scCtrl.updateNode(node);
            }

            refreshLists(true);
        }

        /// <summary>
        /// A new middle-grid row becomes a child of the focused tree node, because its hidden
        /// ParentID takes that entry's ID. Starting the row locks the tree and tabs until the row
        /// is saved or cancelled.
        /// </summary>
        private void ucSectionSpec_gvSimple_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            var gv = sender as GridView;
            if (sender == null)
                return;
            else
            {
                EditorStateActive = true;
                gv.SetRowCellValue(e.RowHandle, gv.Columns["ParentID"], (ucTreeList.tlSimple.FocusedNode.GetValue(1) as Data.SectionClassificators).ID);
            }
        }

        #region FiledDateRanges

        /// <summary>
        /// Rebuilds the date grid for node's date ranges. The data source is cleared first, so a
        /// null node leaves an empty, disabled grid. Columns and handlers are rebuilt on every
        /// call, with each handler detached before it is attached, and the grid ends disabled.
        /// </summary>
        private void initUCEditDateRanges(SectionClassificators node)
        {
            ucEditFieldValidDates.gcSimple.DataSource = null;

            if (node == null)
            {
                ucEditFieldValidDates.gcSimple.Enabled = false;
                return;
            }

            ucEditFieldValidDates.gvSimple.Columns.Clear();

            // A date editor takes the text editor's place. ColumnEdit_KeyDown recognises it as a
            // DateEdit, so Escape cancels the date row and leaves the middle grid alone.
            var rieTextEdit = new RepositoryItemDateEdit();
            rieTextEdit.KeyUp -= ColumnEdit_KeyDown;
            rieTextEdit.KeyUp += ColumnEdit_KeyDown;

            // StartDate is column 0 and is sorted ascending below. SectionClassificatorID is
            // hidden and is set by ucEditFieldValidDates_gvSimple_InitNewRow.
            ucEditFieldValidDates.gvSimple.Columns.Add(new GridColumn { Caption = "No", FieldName = "StartDate", Visible = true, ColumnEdit = rieTextEdit });
            ucEditFieldValidDates.gvSimple.Columns.Add(new GridColumn { Caption = "Līdz", FieldName = "EndDate", Visible = true, ColumnEdit = rieTextEdit });
            ucEditFieldValidDates.gvSimple.Columns.Add(new GridColumn { Caption = " ", FieldName = "SectionClassificatorID", Visible = false });

            ucEditFieldValidDates.gvSimple.Columns[0].OptionsFilter.AllowAutoFilter = false;
            ucEditFieldValidDates.gvSimple.Columns[0].OptionsFilter.AllowFilter = false;
            ucEditFieldValidDates.gvSimple.Columns[0].OptionsColumn.AllowMove = false;

            ucEditFieldValidDates.gvSimple.Columns[1].OptionsFilter.AllowAutoFilter = false;
            ucEditFieldValidDates.gvSimple.Columns[1].OptionsFilter.AllowFilter = false;
            ucEditFieldValidDates.gvSimple.Columns[1].OptionsColumn.AllowMove = false;

            ucEditFieldValidDates.gvSimple.OptionsFilter.AllowFilterEditor = false;
            ucEditFieldValidDates.gvSimple.OptionsMenu.EnableColumnMenu = false;

            try
            {
                ucEditFieldValidDates.gcSimple.BeginUpdate();
                bsValidDateRange.DataSource = scCtrl.getNodeValidFromToListByID(node.ID);
                ucEditFieldValidDates.gcSimple.DataSource = bsValidDateRange;
                ucEditFieldValidDates.gvSimple.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            catch (Exception)
            {
                LorlarexMessageBox.Show("Neizdevās ielādēt specifikācijas sarakstu!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
            }
            finally
            {
                ucEditFieldValidDates.gcSimple.EndUpdate();
            }

            ucEditFieldValidDates.gvSimple.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            ucEditFieldValidDates.gvSimple.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            ucEditFieldValidDates.gvSimple.OptionsNavigation.AutoFocusNewRow = true;

            ucEditFieldValidDates.gvSimple.InitNewRow -= ucEditFieldValidDates_gvSimple_InitNewRow;
            ucEditFieldValidDates.gvSimple.InitNewRow += ucEditFieldValidDates_gvSimple_InitNewRow;

            ucEditFieldValidDates.gvSimple.ValidateRow -= ucEditFieldValidDates_gvSimple_ValidateRow;
            ucEditFieldValidDates.gvSimple.ValidateRow += ucEditFieldValidDates_gvSimple_ValidateRow;

            ucEditFieldValidDates.gvSimple.InvalidRowException -= ucEditFieldValidDates_gvSimple_InvalidRowException;
            ucEditFieldValidDates.gvSimple.InvalidRowException += ucEditFieldValidDates_gvSimple_InvalidRowException;

            ucEditFieldValidDates.gvSimple.KeyDown -= ucEditFieldValidDates_gvSimple_KeyDown;
            ucEditFieldValidDates.gvSimple.KeyDown += ucEditFieldValidDates_gvSimple_KeyDown;

            ucEditFieldValidDates.gvSimple.RowUpdated -= ucEditFieldValidDates_gvSimple_RowUpdated;
            ucEditFieldValidDates.gvSimple.RowUpdated += ucEditFieldValidDates_gvSimple_RowUpdated;

            ucEditFieldValidDates.gcSimple.Refresh();
            ucEditFieldValidDates.gcSimple.Enabled = false;
        }

        /// <summary>
        /// Rejects a date range that ends before it starts or overlaps another row in the grid. A
        /// missing date means an open end: no start becomes DateTime.MinValue and no end becomes
        /// DateTime.MaxValue, so a range with neither covers all time.
        /// </summary>
        private void ucEditFieldValidDates_gvSimple_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            if (e != null)
            {
                var gv = sender as GridView;
                try
                {
                    var r = gv.GetFocusedRow() as SectionClassificatorsValidFromTo;
                    DateTime? newStartDate = r.StartDate;
                    DateTime? newEndDate = r.EndDate;
                    int? newRowID = r.id;

                    if (!newStartDate.HasValue)
                        newStartDate = DateTime.MinValue;

                    if (!newEndDate.HasValue)
                        newEndDate = DateTime.MaxValue;

                    // Equal start and end pass; only an end strictly before the start fails.
                    if (newEndDate < newStartDate)
                    {
                        e.Valid = false;
                        e.ErrorText = "Sākuma datums nedrīkst būt lielāks par beigu!";
                        gv.SetColumnError(gv.FocusedColumn, "Sākuma datums nedrīkst būt lielāks par beigu!");
                        gv.ShowEditor();
                        return;
                    }

                    // Two ranges overlap when each starts no later than the other ends. Example:
                    // days 10 to 20 against an existing row from day 15 with no end gives 10 ≤ Max
                    // and 20 ≥ 15, so the row is rejected. Rows with the edited row's id are
                    // skipped so it is not compared with itself, and the loop stops at the first
                    // overlap.
                    for (int i = 0, cnt = gv.DataRowCount; i < cnt; i++)
                    {
                        DateTime? startDate = gv.GetRowCellValue(i, "StartDate") as DateTime?;
                        DateTime? endDate = gv.GetRowCellValue(i, "EndDate") as DateTime?;
                        int? rowID = gv.GetRowCellValue(i, "id") as int?;

                        if (!startDate.HasValue)
                            startDate = DateTime.MinValue;

                        if (!endDate.HasValue)
                            endDate = DateTime.MaxValue;

                        if (newStartDate <= endDate && newRowID != rowID && newEndDate >= startDate)
                        {
                            e.Valid = false;
                            e.ErrorText = "Datumi nedrīkst pārklāties! Vai vēlaties veikt izmaiņas?";
                            gv.SetColumnError(gv.FocusedColumn, "Datumi nedrīkst pārklāties");
                            gv.ShowEditor();
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Suppresses the grid's own dialog for rejected date rows, as the middle grid's handler
        /// does.
        /// </summary>
        private void ucEditFieldValidDates_gvSimple_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// Handles keys on the date grid. Delete, Backspace, Escape, Return, Tab with or without
        /// Shift, or an event already handled get past the first test.
        /// </summary>
        private void ucEditFieldValidDates_gvSimple_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back && e.KeyCode != Keys.Escape && e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab) &&
                (e.Modifiers != Keys.Shift || e.KeyCode != Keys.Tab) && !e.Handled)
                return;

            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Delete:
                    try
                    {
                        if (LorlarexMessageBox.Show("Vai tiešām vēlaties dzēst lauku?", "Brīdinājums!", LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // A row whose id is 0, or a missing row, exists only in the grid, so
                            // deleting it just cancels the pending edit. Stored rows go through
                            // deleteValidFromTo, and a false result is raised as an exception so
                            // it shows the shared error message.
                            SectionClassificatorsValidFromTo newRow = ucEditFieldValidDates.gvSimple.GetFocusedRow() as SectionClassificatorsValidFromTo;
                            if (newRow == null || newRow.id == 0)
                            {
                                ucEditFieldValidDates.gvSimple.CancelUpdateCurrentRow();
                            }
                            else if (!scCtrl.deleteValidFromTo(newRow))
                                throw new Exception();
                        }
                        else
                            return;
                    }
                    catch (Exception)
                    {
                        LorlarexMessageBox.Show("Neizdevās izdzēst lauku!", "\"Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
                    }
                    // The tree is rebuilt without refocusing, as after a middle-grid delete; the
                    // key press itself is not suppressed here.
                    e.Handled = true;
                    refreshLists(false);
                    break;
                case Keys.Tab:
                case Keys.Return:
                    // moveBetweenItems returns at once while this grid is enabled, which it is
                    // whenever it has focus, so Tab and Return are only swallowed here.
                    moveBetweenItems(e);
                    e.SuppressKeyPress = e.Handled = true;
                    break;
                case Keys.Escape:
                    break;
            }
        }

        /// <summary>
        /// Saves a committed date row. An id of 0 is added through AddNewDateForRecord, which takes
        /// the row by ref, and any other id is updated. The date list of the focused middle-grid
        /// row is then reloaded and sorted by start date, so the stored rows replace the edited
        /// copy.
        /// </summary>
        private void ucEditFieldValidDates_gvSimple_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            SectionClassificatorsValidFromTo row = e.Row as SectionClassificatorsValidFromTo;

            (sender as GridView).GetFocusedDataRow();


            if (row == null)
                return;
            else
            {
                if (row.id == 0)
                {
                    scCtrl.AddNewDateForRecord(ref row);
                }
                else
                {
                    scCtrl.updateDateForRecord(row);
                }
                try
                {
                    var node = ucSectionSpec.gvSimple.GetFocusedRow() as SectionClassificators;
                    ucEditFieldValidDates.gcSimple.BeginUpdate();
                    bsValidDateRange.DataSource = scCtrl.getNodeValidFromToListByID(node.ID);
                    ucEditFieldValidDates.gcSimple.DataSource = bsValidDateRange;

                    ucEditFieldValidDates.gvSimple.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
                catch (Exception)
                {
                    LorlarexMessageBox.Show("Neizdevās ielādēt specifikācijas sarakstu!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
                }
                finally
                {
                    ucEditFieldValidDates.gcSimple.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Links a new date row to the focused middle-grid entry. With no focused entry, the row
        /// gets no link.
        /// </summary>
        private void ucEditFieldValidDates_gvSimple_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            var gv = sender as GridView;
            var selected = ucSectionSpec.gvSimple.GetFocusedRow();
            if (sender == null || selected == null)
                return;
            else
            {
                gv.SetRowCellValue(e.RowHandle, gv.Columns["SectionClassificatorID"], (selected as SectionClassificators).ID);
            }
        }

        #endregion

        /// <summary>
        /// Tab switches are refused while a middle-grid row is new or invalid, since a switch would
        /// rebuild the tree and grids under the open edit.
        /// </summary>
        private void xTabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            if (EditorStateActive)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Maps the selected tab's caption to a SectionGroupID and rebuilds the tree for it; for
        /// example, "Finansējuma posteņi" loads group 2. expandToNode is passed on as
        /// refreshTreeListData's refocus flag. An unknown caption does nothing.
        /// </summary>
        private void refreshLists(bool expandToNode = false)
        {
            switch (xTabControl.SelectedTabPage.Text)
            {
                case "Struktūrvienības":
                    {
                        refreshTreeListData(3, expandToNode);
                        break;
                    }
                case "Instituc. sektoru kodi":
                    {
                        refreshTreeListData(1, expandToNode);
                        break;
                    }
                case "Ieņ. un izd. klasif.":
                    {
                        refreshTreeListData(4, expandToNode);
                        break;
                    }
                case "Finansējuma posteņi":
                    {
                        refreshTreeListData(2, expandToNode);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Every completed tab switch loads the new tab's group with refocusing turned off.
        /// </summary>
        private void xTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            refreshLists(false);
        }

        /// <summary>
        /// Expands every ancestor from the root down, then the node itself. For a node two levels
        /// below a root, the root is expanded first, then its child, then the node. A null node
        /// does nothing.
        /// </summary>
        private void expandTreelistPath(DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode)
        {
            if (focusedNode == null)
                return;

            if (focusedNode.ParentNode != null)
            {
                expandTreelistPath(focusedNode.ParentNode);
            }

            focusedNode.Expanded = true;
        }
    }
}
