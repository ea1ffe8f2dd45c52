/*
 * Hosts a VAT declaration specification editor with three parts: a list of declaration fields, a
 * banded grid of specification rows for one field, and a filter tree. All three are backed by the
 * Entity Framework context held in dataConn. The parameterized constructor wires the grid and tree
 * events, then either loads the field list or switches to another tab. InitDeclarationGrid fills
 * the field list from the context's local cache, and InitSpecificationGrid builds
 * bSpecificationList from one field's specifications plus a trailing blank row. Edits set
 * EditorStateActive, which raises editStateChanged; a key handler for the banded grid deletes rows
 * after confirmation, moves between cells and drops half-filled rows on Escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using Lorlarex.Data;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors.Controls;
using System.Data.Entity;
using Lorlarex.Win.Forms.MessageBox;
// Both DevExpress.XtraTreeList and DevExpress.XtraGrid.Views.Base name a CellValueChangedEventArgs; the handlers here are the grid's.
using CellValueChangedEventArgs = DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs;

namespace Lorlarex.InteropUC.Content
{
    internal partial class ccVatSpecification : XtraUserControl
    {
        #region Atribūti

        /// <summary>
        /// Carries the new editor state, true while an edit is in progress and false once the rows
        /// are reloaded or reset.
        /// </summary>
        public delegate void ValueChangedEventHandler(bool value);
        public event ValueChangedEventHandler editStateChanged;
        /// <summary>
        /// Backing field for EditorStateActive; assign through the property so that subscribers are
        /// notified.
        /// </summary>
        private bool _editorStateActive = false;
        /// <summary>
        /// Created only by the parameterized constructor, over ucFilter.tlSimple, so it stays null
        /// when the parameterless constructor is used.
        /// </summary>
        Extensions.TreeListViewState treeListViewState;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl xTabControl;
        private DevExpress.XtraTab.XtraTabPage xtPage1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraTab.XtraTabPage xtPage2;
        private DevExpress.XtraTab.XtraTabPage xtPage3;
        private DevExpress.XtraTab.XtraTabPage xtPage4;
        private DevExpress.XtraTab.XtraTabPage xtPage5;
        public Lorlarex.InteropUC.Controls.UCGridControlWithNavigator ucDeclarationList;
        private Lorlarex.InteropUC.Controls.UCBandedGridControl ucSpecification;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private Lorlarex.InteropUC.Controls.UCTreeList ucFilter;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private DevExpress.XtraEditors.SimpleButton btnAddField;
        public DevExpress.XtraBars.BarButtonItem biExport;

        #endregion

        #region Īpašumi

        /// <summary>
        /// Datu konteksts
        /// </summary>
        internal LorlarexEntities dataConn { get; set; }

        /// <summary>
        /// The setter raises editStateChanged on every assignment, even when the value does not
        /// change, so subscribers can receive repeated true notifications while cells are edited.
        /// </summary>
        public bool EditorStateActive
        {
            get
            {
                return _editorStateActive;
            }
            set
            {
                _editorStateActive = value;

                // The null check skips the call when nothing is subscribed, because invoking a
                // null event field throws.
                if (editStateChanged != null)
                    editStateChanged(value);
            }
        }

        /// <summary>
        /// Lokalizācijai nepieciešamā specifikācijas konfigurācijas lauku bindinglist tips
        /// </summary>
        public BindingList<repVATdeclarationSpecification> bSpecificationList { get; set; }

        /// <summary>
        /// Lokalizācijai nepieciešamā specifikācijas konfigurācijas atlases tabulas bindinglist tips
        /// </summary>
        public BindingList<tjdFilterLine> bFilterList { get; set; }
        
        /// <summary>
        /// Partneri
        /// </summary>
        public RepositoryItemLookUpEdit cboPartnerList { get; set; }

		/// <summary>
		/// Dokumenta grupas
		/// </summary>
		public RepositoryItemLookUpEdit cboDocumentGroup { get; set; }

        /// <summary>
        /// Dokumenta tipi
        /// </summary>
        public RepositoryItemLookUpEdit cboDocumentTypeList { get; set; }

        /// <summary>
        /// Valūtas
        /// </summary>
        public RepositoryItemLookUpEdit cboCurrency { get; set; }

        /// <summary>
        /// Partnera tipi - fiziska vai juridiska persona
        /// </summary>
        public RepositoryItemLookUpEdit cboPersonType { get; set; }

        /// <summary>
        /// Partneru tipi
        /// </summary>
        public RepositoryItemLookUpEdit cboPartnerTypeList { get; set; }

        public RepositoryItemLookUpEdit cboCountry { get; set; }

        /// <summary>
        /// Budīet izdevumu klasifikācija
        /// </summary>
        public RepositoryItemLookUpEdit cboBudgetItem { get; set; }

        public RepositoryItemLookUpEdit cboPartnerTypeTax { get; set; }

        public RepositoryItemLookUpEdit cboTaxType { get; set; }

        /// <summary>
        /// Ēkas atrašanās rajons
        /// </summary>
        public RepositoryItemLookUpEdit cboCountryRegion { get; set; }

        public RepositoryItemLookUpEdit cboBudgetItemName { get; set; }

        public RepositoryItemPopupContainerEdit popupContainerEdit { get; set; }

        /// <summary>
        /// Atlases tabulas graha, kurā tiek ievadīts izteiksmes nosaukums
        /// </summary>
        public LookUpEdit firstDropdown { get; set; }

        /// <summary>
        /// Atlases tabulas graha, kurā tiek ievadīts izteiksmes nosaukums
        /// </summary>
        public LookUpEdit secondDropdown { get; set; }

        /// <summary>
        /// Atlases tabulas toggle poga
        /// </summary>
        public ToggleSwitch LastToggleSwitch { get; set; }

        public object dsPartnerList { get; set; }

        public object dsDocumentGroupList { get; set; }

        public object dsDocumentTypeList { get; set; }

        public object dsCurrencyList { get; set; }

        public object dsPartnerTypeList { get; set; }

        public object dsCountry { get; set; }

        public object dsBudgetItemList { get; set; }

        public object dsPartnerTypeTax { get; set; }

        public object dsTaxType { get; set; }

        public object dsCountryRegion { get; set; }

        public List<Account> dsAccount { get; set; }

        /// <summary>
        /// Two-step flag for Enter on the last row: the first press only sets it, and the second
        /// press commits the row and clears it.
        /// </summary>
        public bool focusedCol { get; set; }


        #endregion Īpašumi

        #region Konstruktori

        /// <summary>
        /// Builds the controls only. No handlers are attached and dataConn stays null, so both Init
        /// methods return without doing anything.
        /// </summary>
        internal ccVatSpecification()
        {
            InitializeComponent();
        }


        /// <summary>
        /// selectedTab picks the starting tab; 0 also loads the declaration field list right away.
        /// </summary>
        internal ccVatSpecification(LorlarexEntities conn, int selectedTab = 0)
        {
            InitializeComponent();

            this.dataConn = conn;

            // Each handler is detached before it is attached, so a handler that is already
            // subscribed is not added a second time and does not fire twice per event.
            ucFilter.tlSimple.CustomNodeCellEdit -= tlSimple_GetCustomNodeCellEdit;
            ucFilter.tlSimple.CustomNodeCellEdit += tlSimple_GetCustomNodeCellEdit;
            ucFilter.tlSimple.ShowingEditor -= tlSimple_ShowingEditor;
            ucFilter.tlSimple.ShowingEditor += tlSimple_ShowingEditor;
            ucFilter.tlSimple.CellValueChanged -= tlSimple_CellValueChanged;
            ucFilter.tlSimple.CellValueChanged += tlSimple_CellValueChanged;
            ucFilter.tlSimple.KeyDown -= tlSimple_KeyDown;
            ucFilter.tlSimple.KeyDown += tlSimple_KeyDown;

            ucDeclarationList.gvSimple.ShowingEditor -= gvSimple_ShowingEditor;
            ucDeclarationList.gvSimple.ShowingEditor += gvSimple_ShowingEditor;
            ucDeclarationList.gvSimple.FocusedRowChanged -= ucDeclarationFocusedRowChanged;
            ucDeclarationList.gvSimple.FocusedRowChanged += ucDeclarationFocusedRowChanged;

            ucSpecification.gvBanded.CellValueChanging -= gvBanded_CellValueChanging;
            ucSpecification.gvBanded.CellValueChanging += gvBanded_CellValueChanging;
            ucSpecification.gvBanded.RowUpdated -= gvBanded_RowUpdated;
            ucSpecification.gvBanded.RowUpdated += gvBanded_RowUpdated;
            ucSpecification.gvBanded.ValidateRow -= gvBanded_ValidateRow;
            ucSpecification.gvBanded.ValidateRow += gvBanded_ValidateRow;
            ucSpecification.gvBanded.CellValueChanged -= gvBanded_CellValueChanged;
            ucSpecification.gvBanded.CellValueChanged += gvBanded_CellValueChanged;
            ucSpecification.gvBanded.InvalidRowException -= gvBanded_InvalidRowException;
            ucSpecification.gvBanded.InvalidRowException += gvBanded_InvalidRowException;

            // Only tab 0 loads the field list here. Any other index just switches tabs and leaves
            // ucDeclarationList empty until InitDeclarationGrid is called.
            if (selectedTab == 0)
                InitDeclarationGrid();
            else
                xTabControl.SelectedTabPageIndex = selectedTab;

            // Built after the tab is chosen, over the filter tree whose events were wired above.
            treeListViewState = new Lorlarex.InteropUC.Extensions.TreeListViewState(ucFilter.tlSimple);

            // The field list is read-only in this control, so its navigator cannot append or
            // remove fields.
            ucDeclarationList.CustomNavigator.Buttons.Append.Enabled = false;
            ucDeclarationList.CustomNavigator.Buttons.Remove.Enabled = false;

            // Append stays enabled but is hidden on the next lines. Any click that does reach the
            // handler is swallowed there, so rows are added only through
            // bSpecificationList.AddNew.
            ucSpecification.CustomNavigator.Buttons.Append.Enabled = true;
            ucSpecification.CustomNavigator.ButtonClick -= ucSpecificationCustomNavigator_ButtonClick;
            ucSpecification.CustomNavigator.ButtonClick += ucSpecificationCustomNavigator_ButtonClick;
            
            ucSpecification.CustomNavigator.Buttons.Append.Visible = false;
            ucSpecification.CustomNavigator.Buttons.Remove.Visible = false;
            
            ucDeclarationList.gvSimple.OptionsMenu.EnableColumnMenu = false;
            ucSpecification.gvBanded.OptionsMenu.EnableColumnMenu = false;
            ucFilter.tlSimple.OptionsMenu.EnableColumnMenu = false;
        }
        #endregion Konstruktori


        #region Notikumi

        /// <summary>
        /// Marks the editor active as soon as a cell value starts changing, before the value is
        /// committed.
        /// </summary>
        private void gvBanded_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            EditorStateActive = true;
        }

        private void gvBanded_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Refocuses the banded grid after the commit so that keyboard navigation continues in
            // the grid rather than in the editor.
            EditorStateActive = true; ucSpecification.gvBanded.Focus();
        }

        /// <summary>
        /// Handles Delete/Back (remove the focused specification), Return (move to the next cell or
        /// row) and Escape (discard a partly filled row). e.Handled is set only when the switch
        /// completes; a declined delete returns early and leaves the key unhandled.
        /// </summary>
        private void gvBaneded_KeyDown(object sender, KeyEventArgs e)
        {
            // Back and Delete remove the row only while no cell editor is open; in an editor they
            // edit its text.
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape && (ucSpecification.gvBanded.ActiveEditor != null || e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete))
                return;
            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Delete:
                    try
                    {
                        if (LorlarexMessageBox.Show("Vai tiešām vēlaties dzēst lauku?", "Brīdinājums!", Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxButtons.YesNo, Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // GetFocusedRow returns the bound repVATdeclarationSpecification. A
                            // row with SpecificationID 0 has no database key yet, so nothing is
                            // removed or saved for it; the grid reload below still runs.
                            repVATdeclarationSpecification row = (repVATdeclarationSpecification)ucSpecification.gvBanded.GetFocusedRow();

                            if (row.SpecificationID != 0)
                            {
                                // Removes the entity from the context and persists the change at
                                // once. If either call throws, the error box below is shown and
                                // the reload still follows.
                                dataConn.repVATdeclarationSpecification.Remove(row);
                                dataConn.SaveChanges();
                            }
                        }
                        else
                            return;
                    }
                    catch (Exception)
                    {
                        LorlarexMessageBox.Show("Neizdevās izdzēst lauku!", "\"Sistēmas kļūda!", Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxButtons.OK, Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxIcon.Error);
                    }

                    // Tiek atjaunota lauka specifikācijas nesenākā versija
                    this.ucSpecification.gcBaneded.DataSource = null;
                    this.ucSpecification.gcBaneded.DataSource = null;
                    // Passes the focused declaration field to RunWorker after clearing the grid
                    // source, so the grid is rebuilt from the current data whether or not the
                    // delete succeeded.
                    RunWorker((repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(ucDeclarationList.gvSimple.FocusedRowHandle));
                    break;
                case Keys.Tab:
                case Keys.Return:
                    // Uses the focused column's visible index to pick the next entry in Columns.
                    // For example, from visible index 2 focus moves to Columns[3]. At index 4 the
                    // cursor leaves the row instead.
                    if (ucSpecification.gvBanded.FocusedColumn.VisibleIndex != 4 && e.Modifiers != Keys.Shift)
                    {
                        ucSpecification.gvBanded.FocusedColumn = (GridColumn)ucSpecification.gvBanded.Columns[ucSpecification.gvBanded.FocusedColumn.VisibleIndex + 1];
                    }
                    else if (e.Modifiers != Keys.Shift)
                    {
                        // On the last row, the first Enter sets focusedCol and stays put. The
                        // second Enter calls UpdateCurrentRow, which triggers row validation and
                        // RowUpdated, and then clears the flag.
                        if (ucSpecification.gvBanded.IsLastRow)
                        {
                            if (!focusedCol)
                                focusedCol = true;
                            else
                            {
                                ucSpecification.gvBanded.UpdateCurrentRow();
                                focusedCol = false;
                            }
                        }
                        else
                        {
                            // Not the last row, so the cursor returns to the first column and
                            // moves down one row.
                            ucSpecification.gvBanded.FocusedColumn = (GridColumn)ucSpecification.gvBanded.Columns[0];
                            ucSpecification.gvBanded.MoveNext();
                        }
                    }
                    else if (e.Modifiers == Keys.Shift)
                    {
                        // Shift+Enter steps back one column, or up one row when already in the
                        // first visible column.
                        if (ucSpecification.gvBanded.FocusedColumn.VisibleIndex == 0)
                            ucSpecification.gvBanded.MovePrev();
                        else
                            ucSpecification.gvBanded.FocusedColumn = (GridColumn)ucSpecification.gvBanded.Columns[ucSpecification.gvBanded.FocusedColumn.VisibleIndex - 1];
                    }
                    break;
                case Keys.Escape:
                    repVATdeclarationSpecification row1 = (repVATdeclarationSpecification)ucSpecification.gvBanded.GetFocusedRow();

                    // With no focused row, a fresh blank row is appended so that the grid always
                    // has an entry line, and the edit state is cleared.
                    if (row1 == null)
                    {
                        ucSpecification.gcBaneded.Refresh();
                        bSpecificationList.AddNew();
                        EditorStateActive = false;
                        return;
                    }

                    // Together these two conditions hold only when exactly one of AmountCreditID
                    // and AmountDebetID is zero. For example, credit 5 and debit 0 drops the row
                    // and appends a new blank one. If both are zero or both are set, the row is
                    // kept and the grid is only refreshed.
                    if (row1.AmountCreditID == 0 || row1.AmountDebetID == 0)
                    {
                        if (row1.AmountCreditID != 0 || row1.AmountDebetID != 0)
                        {
                            ucSpecification.gcBaneded.Refresh();
                            bSpecificationList.Remove(row1);
                            bSpecificationList.AddNew();
                            EditorStateActive = false;
                        }
                    }
                    ucSpecification.gcBaneded.Refresh();
                    break;
                default:
                    break;
            }
            e.Handled = true;
        }

        /// <summary>
        /// NoAction suppresses the view's default error dialog for rows that fail ValidateRow, so
        /// an invalid row shows no message box.
        /// </summary>
        private void gvBanded_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// Marks Append and Remove clicks as handled so the navigator's built-in add and remove
        /// never run. Other buttons, and calls with a null event or button, pass through unchanged.
        /// </summary>
        private void ucSpecificationCustomNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e != null && e.Button != null)
                if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Append)
                    e.Handled = true;
                else if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
                    e.Handled = true;
        }

        #endregion

        #region LocalMetodes

        /// <summary>
        /// fieldTypeFilter -1 shows field types 0, 2, 4, 6, 7 and 9. The values 0, 2, 4 and 6
        /// narrow the list to that type plus type-9 fields whose FieldType9 matches. Any other
        /// value matches no case and leaves the list empty, because DataSource was already set to
        /// null.
        /// </summary>
        private void InitDeclarationGrid(int fieldTypeFilter = -1)
        {
            if (dataConn != null)
            {
                try
                {
                    //Nepieciešams reizē atjaunot visus jaunizveidotos un precēzi, tāpēc nav uzlikti visi nosacījumi
                    dataConn.repVATdeclarationField.Load();

                    // The column set is rebuilt on every call, so Columns[0] below is always this
                    // single FieldName column.
                    this.ucDeclarationList.gvSimple.Columns.Clear();
                    this.ucDeclarationList.gvSimple.Columns.Add(new GridColumn() { FieldName = "FieldName", Caption = "Deklarācijas lauki", Visible = true });
                    this.ucDeclarationList.gcSimple.DataSource = null;

                    if (fieldTypeFilter == -1)
                        this.ucDeclarationList.gcSimple.DataSource = dataConn.repVATdeclarationField.Local.ToList().Where(v => v.FieldType == 0 || v.FieldType == 2 ||v.FieldType ==6 || v.FieldType==7 ||v.FieldType ==4 ||v.FieldType== 9).OrderBy(c => c.FieldOrder).ThenBy(c => c.FieldName);
                    else
                    {
                        switch (fieldTypeFilter)
                        {
                            case 0:
                                // The type-9 case matches FieldType9 == 1, not 0. For example, a
                                // field with FieldType 9 and FieldType9 1 appears under filter 0.
                                this.ucDeclarationList.gcSimple.DataSource = dataConn.repVATdeclarationField.Local.ToList().Where(v => v.FieldType == 0 || (v.FieldType == 9 && v.FieldType9 == 1)).OrderBy(c => c.FieldOrder).ThenBy(c => c.FieldName);
                                break;
                            case 2:
                                this.ucDeclarationList.gcSimple.DataSource = dataConn.repVATdeclarationField.Local.ToList().Where(v => v.FieldType == 2 || (v.FieldType == 9 && v.FieldType9 == 2)).OrderBy(c => c.FieldOrder).ThenBy(c => c.FieldName);
                                break;
                            case 4:
                                this.ucDeclarationList.gcSimple.DataSource = dataConn.repVATdeclarationField.Local.ToList().Where(v => v.FieldType == 4 || (v.FieldType == 9 && v.FieldType9 == 4)).OrderBy(c => c.FieldOrder).ThenBy(c => c.FieldName);
                                break;
                            case 6:
                                // Filter 6 covers both type 6 and type 7, including type-9 fields
                                // whose FieldType9 is 6 or 7.
                                this.ucDeclarationList.gcSimple.DataSource = dataConn.repVATdeclarationField.Local.ToList().Where(v => v.FieldType == 6 || v.FieldType == 7 || (v.FieldType == 9 && v.FieldType9 == 7) || (v.FieldType == 9 && v.FieldType9 == 6)).OrderBy(c => c.FieldOrder).ThenBy(c => c.FieldName);
                                break;
                        }
                    }
                    
                    // Filtering, sorting and moving are switched off so that the list keeps the
                    // FieldOrder/FieldName order set above.
                    this.ucDeclarationList.gvSimple.OptionsFilter.AllowFilterEditor = false;

                    this.ucDeclarationList.gvSimple.Columns[0].OptionsFilter.AllowAutoFilter = false;
                    this.ucDeclarationList.gvSimple.Columns[0].OptionsFilter.AllowFilter = false;
                    this.ucDeclarationList.gvSimple.Columns[0].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                    this.ucDeclarationList.gvSimple.Columns[0].OptionsColumn.AllowMove = false;
                }
                catch (Exception)
                {
                    // Any failure in loading or column setup shows one error message and leaves
                    // the grid in whatever state it had reached.
                    LorlarexMessageBox.Show("Neizdevās ielādēt deklarācijas lauku sarakstu!", Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxButtons.OK, Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxIcon.Error);

                }
            }
        }
                
        
        /// <summary>
        /// Rebuilds bSpecificationList for declaration field r; it does not bind the list to the
        /// grid. If r is null and at least one specification is cached, the filter lambda throws
        /// and the catch shows the error message.
        /// </summary>
        private void InitSpecificationGrid(repVATdeclarationField r)
        {
            if (dataConn != null)
            {
                try
                {
                    //Nepieciešams reizē atjaunot visus jaunizveidotos
				    dataConn.repVATdeclarationSpecification.Load();

                    // The matching entities are copied into a new list, so adding or removing
                    // items in bSpecificationList does not change the DbSet's Local collection.
                    this.bSpecificationList = new BindingList<repVATdeclarationSpecification>(dataConn.repVATdeclarationSpecification.Local.ToBindingList().Where(f => f.FieldID == r.FieldID).ToList());
                    // Appends the trailing blank entry row. BindingList.AddNew creates it with the
                    // parameterless constructor, and Sign is set to 2 on that new last item.
                    this.bSpecificationList.AddNew();
                    this.bSpecificationList.Last().Sign = 2;

                    // All three flags are enabled so that the grid can edit, add and remove rows
                    // through the list.
                    this.bSpecificationList.AllowEdit = true;
                    this.bSpecificationList.AllowNew = true;
                    this.bSpecificationList.AllowRemove = true;

                    // A freshly loaded list counts as unedited, which notifies subscribers that no
                    // edit is pending.
                    EditorStateActive = false;
                }
                catch (Exception)
                {
                    LorlarexMessageBox.Show("Neizdevās ielādēt specifikācijas konfigurācijas laukus, lūdzu mēģiniet vēlreiz!","Kļūda",Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxButtons.OK);
                }
            }
        }


        #endregion
    }
}
