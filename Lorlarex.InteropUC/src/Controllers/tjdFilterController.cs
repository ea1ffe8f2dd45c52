/*
 * Shows one stored filter as an editable DevExpress TreeList and writes user edits back through
 * dataConn. RunWorker rebuilds everything: it rewires the tree's handlers and reloads lines and
 * lookup sources in InitFilterTreeList, recreates the columns, and has CreateNodes put each
 * LineType 1 line as a headline with same-FieldID lines beneath it. Editors are chosen from the
 * parent headline text. tlSimple_CellValueChanged either updates an existing line and saves, or
 * adds one through a stored procedure and rebuilds. Dimension and date rows keep their raw values
 * in column 4 as anonymous objects that popup handlers replace and read back by property name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Lorlarex.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lorlarex.Win.Forms.MessageBox;

namespace Lorlarex.InteropUC.Controllers
{
    /// <summary>
    /// Holds the tree, the loaded filter lines and the lookup editors for one filter. Every rebuild
    /// goes through RunWorker, so the tree always mirrors what was last read from dataConn.
    /// </summary>
    public class tjdFilterController
    {
        /// <summary>
        /// Data context used for every read, save and stored-procedure call. When it is null,
        /// InitFilterTreeList leaves bFilterList null and the tree gets columns but no rows.
        /// </summary>
        private LorlarexEntities dataConn { get; set; }
        /// <summary>
        /// Filter record whose FilterID matches the constructor argument. It stays null when
        /// dataConn is null or no record matches, and InitFilterTreeList then returns before
        /// loading lines.
        /// </summary>
        private tjdFilter filter;
        /// <summary>
        /// Id passed to the constructor. Line queries use filter.FilterID rather than this value.
        /// </summary>
        private int FilterID;
        /// <summary>
        /// Lookup editors that tlSimple_GetCustomNodeCellEdit hands to child rows.
        /// InitFilterTreeList replaces each of them on every rebuild, so a reference kept from an
        /// earlier rebuild is not the one in use.
        /// </summary>
        public RepositoryItemLookUpEdit cboPartnerList { get; set; }
        public RepositoryItemLookUpEdit cboDocumentTypeList { get; set; }
        public RepositoryItemLookUpEdit cboCurrencyList { get; set; }
        public RepositoryItemLookUpEdit cboAccountingObjectList { get; set; }
        public RepositoryItemLookUpEdit cboPPActivePartnersList { get; set; }
        public RepositoryItemLookUpEdit cboPartnerTypeList { get; set; }
        public RepositoryItemLookUpEdit cboPersonType { get; set; }
        public RepositoryItemLookUpEdit cboDocumentPayment { get; set; }
        public RepositoryItemLookUpEdit cboDocumentAcc { get; set; }
        public RepositoryItemLookUpEdit cboDocumentChanges { get; set; }
        public RepositoryItemLookUpEdit cboCreditLimit { get; set; }
        public RepositoryItemLookUpEdit cboCreditStatuss { get; set; }
        /// <summary>
        /// Date repository items that are declared here. The date rows use getPopUpDateInput
        /// instead.
        /// </summary>
        public RepositoryItemDateEdit deDueDate { get; set; }
        public RepositoryItemDateEdit deDocDate { get; set; }

        /// <summary>
        /// Lists of anonymous objects, reloaded by InitFilterTreeList, that serve as the DataSource
        /// of the matching lookup editors. Each item's property names must match the DisplayMember
        /// and ValueMember set on its editor.
        /// </summary>
        public object dsPartnerList { get; set; }
        public object dsDocumentTypeList { get; set; }
        public object dsCurrencyList { get; set; }
        public object dsAccountingObjectList { get; set; }
        public object dsPPActivePartnersList { get; set; }
        public object dsPartnerTypeList { get; set; }

        /// <summary>
        /// Filter lines of the current filter, read from dataConn on each rebuild. Edits change
        /// these objects and then call dataConn.SaveChanges, so they must come from the same
        /// context that saves them.
        /// </summary>
        private BindingList<tjdFilterLine> bFilterList { get; set; }
        /// <summary>
        /// Tree being driven. It is created by InitializeTreeListComponent, passed to the
        /// constructor, or set by RunWorker(TreeList). It must be set before RunWorker runs,
        /// because RunWorker uses it directly.
        /// </summary>
        private TreeList treeList { get; set; }
        public RepositoryItemPopupContainerEdit popupContainerEdit { get; set; }
        /// <summary>
        /// Set by getPopUp each time a dimension editor is built, so they refer to the controls of
        /// the most recently built popup.
        /// </summary>
        public LookUpEdit firstDropdown { get; set; }
        public LookUpEdit secondDropdown { get; set; }
        public ToggleSwitch LastToggleSwitch { get; set; }

        /// <summary>
        /// Backing field for EditorStateActive. It is true from CellValueChanging until
        /// tlSimple_CellValueChanged finishes.
        /// </summary>
        private bool _editorStateActive = false;

        /// <summary>
        /// Listeners get the new EditorStateActive value on every assignment, even when the value
        /// is the same as before.
        /// </summary>
        public delegate void ValueChangedEventHandler(bool value);
        public event ValueChangedEventHandler editStateChanged;
        /// <summary>
        /// Raises editStateChanged after storing the value, so a handler that reads
        /// EditorStateActive already sees the new state.
        /// </summary>
        public bool EditorStateActive
        {
            get => _editorStateActive;
            set
            {
                _editorStateActive = value;
                editStateChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// Leaves treeList, dataConn and filter null. RunWorker(TreeList) has to supply a tree
        /// before anything draws, and with no dataConn the tree stays empty.
        /// </summary>
        public tjdFilterController()
        {
        }
        /// <summary>
        /// Builds a standalone tree for this filter that the host can fetch through GetTreeList.
        /// </summary>
        public tjdFilterController(LorlarexEntities conn, int FilterID)
        {
            this.dataConn = conn;
            this.FilterID = FilterID;

            // The tree must exist before RunWorker, because RunWorker subscribes handlers to it
            // and adds columns to it.
            InitializeTreeListComponent();

            // With a null connection the filter stays null and RunWorker still runs, which
            // produces an empty tree with its columns.
            if (dataConn != null)
            {
                filter = dataConn.tjdFilter.FirstOrDefault(f => f.FilterID == FilterID);
            }
            
            // Loads the lines and lookup sources and builds the nodes immediately, so the tree is
            // populated when the constructor returns.
            RunWorker();
        }

        /// <summary>
        /// Same as the two-argument constructor, but it drives a TreeList supplied by the caller
        /// instead of creating one.
        /// </summary>
        public tjdFilterController(LorlarexEntities conn, int FilterID, TreeList treeList)
        {
            this.dataConn = conn;
            this.FilterID = FilterID;
            this.treeList = treeList;
            if (dataConn != null)
            {
                filter = dataConn.tjdFilter.FirstOrDefault(f => f.FilterID == FilterID);
            }
            RunWorker();
        }

        /// <summary>
        /// Appends one root node per headline line (LineType 1) and, beneath it, the lines that
        /// share its FieldID, ordered by LineType. Node cells are [0] shown value, [1] FieldID, [2]
        /// FilterID and [3] LineID, plus, for date and dimension rows, [4] an anonymous object of
        /// raw values. The handlers in this class read these positions back.
        /// </summary>
        public void CreateNodes()
        {
            // A null list (no connection or no data) leaves the tree without nodes.
            if (bFilterList != null)
            {
                this.treeList.BeginUnboundLoad();
                try
                {
                    // Holds the headline node just added, so its child lines are attached to it
                    // rather than to the root.
                    TreeListNode parentForRootNodes = null;

                    // Each headline line produces exactly one root node, even when it gets no
                    // children.
                    foreach (var item in bFilterList.Where(t => t.LineType == 1))
                    {
                        parentForRootNodes = treeList.AppendNode(new object[] { item.Headline, item.FieldID, item.FilterID, (int)item.LineID }, null);
                        // The highest LineType sorts last, which makes that line the last child.
                        // The edit handlers treat a child with no NextNode as the input row for
                        // adding a new value. For example, children with LineType 2, 2 and 3 put
                        // the LineType 3 line at the bottom.
                        foreach (var l in bFilterList.Where(t => t.LineType != 1 && t.FieldID == item.FieldID).OrderBy(c => c.LineType).ToList())
                        {
                            // Children are added only when the headline's related tjpFilterField
                            // is loaded. Otherwise the headline appears alone.
                            if (item.tjpFilterField != null)
                            {
                                //sets values for lines
                                switch (item.Headline)
                                {
                                    // Lookup rows show the numeric floValue1, which the lookup
                                    // editor picked in tlSimple_GetCustomNodeCellEdit turns back
                                    // into a name through its ValueMember.
                                    case "Partneris":
                                    case "Dokumenta tips":
                                    case "Norēķinu postenis":
                                    case "Dokumenta apmaksa":
                                    case "Dokumenta valūta":
                                    case "Izmaiņas dokumentos":
                                    case "Darbinieks/aģents":
                                    case "Kredītlimits":
                                    case "Partnera kredītstatuss":
                                    case "Juridiska p/fiziska p/darbinieks":
                                    case "Partnera tips":
                                    case "Dokumenta kontējums":
                                        //nodes that contain only one value (dropdowns)
                                        treeList.AppendNode(new object[] { l.floValue1, l.FieldID, l.FilterID, (int)l.LineID }, parentForRootNodes);
                                        break;

                                    // Date rows carry a text caption in column 0 and both raw
                                    // dates in column 4 under the names dteValue1 and dteValue2.
                                    // getPopUpDateInput and the date handlers read those names
                                    // through reflection.
                                    case "Apmaksas termiņš":
                                    case "Dokumenta reģistrācijas datums":
                                        //nodes that contain a date range
                                        treeList.AppendNode(new object[] { l.ValueCaption, l.FieldID, l.FilterID, (int)l.LineID, new { l.dteValue1, l.dteValue2 } }, parentForRootNodes);
                                        break;

                                    // Text rows keep the typed text in strValue1 and use no column
                                    // 4.
                                    case "Dokumenta reģistrācijas numurs":
                                    case "Partnera kods":
                                    case "Partnera reģ.nr./pers.kods":
                                        //nodes that contain only one value (text entering)
                                        treeList.AppendNode(new object[] { l.strValue1, l.FieldID, l.FilterID, (int)l.LineID }, parentForRootNodes);
                                        break;
                                    // A headline text not listed here gets no child rows at all.
                                    default:
                                        break;
                                    // Dimension rows keep strValue1, strValue2 and floValue1 in
                                    // column 4. getPopUp, the dropdown and toggle handlers, and
                                    // PopupControl_Leave read these names through reflection.
                                    case "Dimensija":
                                        //nodes that contain many values (dimension codes)
                                        treeList.AppendNode(new object[] { l.ValueCaption, l.FieldID, l.FilterID, (int)l.LineID, new { l.strValue1, l.strValue2, l.floValue1 } }, parentForRootNodes);
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Runs even when appending throws, so the tree does not stay in unbound-load
                    // mode before the exception reaches the caller.
                    this.treeList.EndUnboundLoad();
                }
            }
        }
        /// <summary>
        /// Subscribes the tree handlers, then reloads the lines and every lookup data source and
        /// editor from dataConn.
        /// </summary>
        public void InitFilterTreeList()
        {
            // Each handler is removed before it is added. RunWorker calls this on every rebuild,
            // and without the removal each rebuild would add another subscription, so one edit or
            // key press would run the handler several times.
            treeList.CustomNodeCellEdit -= tlSimple_GetCustomNodeCellEdit;
            treeList.CustomNodeCellEdit += tlSimple_GetCustomNodeCellEdit;

            treeList.ShowingEditor -= tlSimple_ShowingEditor;
            treeList.ShowingEditor += tlSimple_ShowingEditor;

            treeList.CellValueChanging -= treeList_CellValueChanging;
            treeList.CellValueChanging += treeList_CellValueChanging;

            treeList.CellValueChanged -= tlSimple_CellValueChanged;
            treeList.CellValueChanged += tlSimple_CellValueChanged;

            treeList.KeyUp -= tlSimple_KeyDown2;
            treeList.KeyDown -= tlSimple_KeyDown;

            treeList.KeyDown += tlSimple_KeyDown;
            treeList.KeyUp += tlSimple_KeyDown2;
                     

            // A null connection clears bFilterList, so CreateNodes adds nothing.
            if (dataConn != null)
            {
                try
                {
                    // A missing filter returns here, which keeps whatever bFilterList held before
                    // this call.
                    if (filter == null) return;

                    // Lines are re-read on each call, so after a stored-procedure insert the new
                    // line appears in the rebuilt tree.
                    bFilterList = new BindingList<tjdFilterLine>(this.dataConn.tjdFilterLine.Where(l => l.FilterID == filter.FilterID).ToList());

                    //load all needed dropdown editor datasources
                    dsDocumentTypeList = dataConn.DocumentType.Select(c => new { c.DocumentTypeID, c.TypeName }).Where(f => f.DocumentTypeID != 12 && f.DocumentTypeID != 26).OrderBy(o => o.TypeName).ToList();
                    // The document type list leaves out two DocumentTypeID values. These lists are
                    // materialised with ToList so the lookup editors bind to in-memory items.
                    dsPartnerList = dataConn.v_PartnerList.Select(c => new { c.PartnerID, c.Name }).OrderBy(p => p.Name).ToList();

                    dsCurrencyList = dataConn.Currency.Select(c => new
                    {
                        c.CurrencyID,
                        c.CurrencyCode,
                        c.Description,
                    }).ToList();

                    // The accounting object and partner type lists keep the order returned by the
                    // query, while the partner lists are sorted by Name.
                    dsAccountingObjectList = dataConn.v_AccountingObject_withGroupInfo.Select(c => new { c.AccountingObjectID, c.AccountingObjectName }).ToList();
                    dsPPActivePartnersList = dataConn.v_PartnerList_PhysicalPerson_ActivePartners.Select(c => new { c.PartnerID, c.Name }).OrderBy(p => p.Name).ToList();
                    dsPartnerTypeList = dataConn.PartnerType.Select(p => new { p.TypeID, p.TypeName }).ToList();

                    //setup dropdowns 
                    var cbp = new RepositoryItemLookUpEdit();
                    // Each lookup editor follows the same pattern: text entry hidden so only popup
                    // choice is possible, a hidden value column, one visible caption column, and
                    // NullText of a single space so an empty cell shows nothing.
                    cbp.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cbp.DisplayMember = "Name";
                    cbp.ValueMember = "PartnerID";
                    cbp.DataSource = dsPartnerList;
                    cbp.PopupWidth = 120;
                    cbp.NullText = " ";
                    cboPartnerList = cbp;
                    cboPartnerList.Columns.Add(new LookUpColumnInfo() { FieldName = "PartnerID", Caption = " ", Visible = false });
                    cboPartnerList.Columns.Add(new LookUpColumnInfo() { FieldName = "Name", Caption = "Nosaukums", Visible = true });

                    var cbdt = new RepositoryItemLookUpEdit();
                    cbdt.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cbdt.DisplayMember = "TypeName";
                    cbdt.ValueMember = "DocumentTypeID";
                    cbdt.DataSource = dsDocumentTypeList;
                    cbdt.PopupWidth = 120;
                    cbdt.NullText = " ";
                    cboDocumentTypeList = cbdt;
                    cboDocumentTypeList.Columns.Add(new LookUpColumnInfo() { FieldName = "DocumentTypeID", Caption = " ", Visible = false });
                    cboDocumentTypeList.Columns.Add(new LookUpColumnInfo() { FieldName = "TypeName", Caption = "Dokumenta tips", Visible = true });

                    var cboAO = new RepositoryItemLookUpEdit();
                    cboAO.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cboAO.DisplayMember = "AccountingObjectName";
                    cboAO.ValueMember = "AccountingObjectID";
                    cboAO.DataSource = dsAccountingObjectList;
                    cboAO.PopupWidth = 120;
                    cboAO.NullText = " ";
                    cboAccountingObjectList = cboAO;
                    cboAccountingObjectList.Columns.Add(new LookUpColumnInfo() { FieldName = "AccountingObjectID", Caption = " ", Visible = false });
                    cboAccountingObjectList.Columns.Add(new LookUpColumnInfo() { FieldName = "AccountingObjectName", Caption = "Norēķinu postenis", Visible = true });

                    var cbp2 = new RepositoryItemLookUpEdit();
                    cbp2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    // Fixed option lists use id as the value stored in the line (as floValue1) and
                    // text as what is shown.
                    cbp2.DisplayMember = "text";
                    cbp2.ValueMember = "id";
                    cbp2.PopupWidth = 120;
                    cbp2.NullText = " ";
                    // An id from 0 to 2 selects one of these captions when a row's value is
                    // displayed.
                    cbp2.DataSource = new[]
                    {
                        new { id=0, text = "apmaksāts" },
                        new { id=1, text = "daļēji apmaksāts" },
                        new { id=2, text = "neapmaksāts" }
                    };
                    cboDocumentPayment = cbp2;
                    cboDocumentPayment.Columns.Add(new LookUpColumnInfo() { FieldName = "id", Caption = " ", Visible = false });
                    cboDocumentPayment.Columns.Add(new LookUpColumnInfo() { FieldName = "text", Caption = "Dokumenta apmaksa", Visible = true });

                    //cboDocumentAccStatus
                    var cboDocAcc = new RepositoryItemLookUpEdit();
                    cboDocAcc.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cboDocAcc.DisplayMember = "text";
                    cboDocAcc.ValueMember = "id";
                    cboDocAcc.PopupWidth = 120;
                    cboDocAcc.NullText = " ";
                    cboDocAcc.DataSource = new[]
                    {
                        new { id=0, text = "kontēts" },
                        new { id=1, text = "daļēji kontēts" },
                        new { id=2, text = "nekontēts" }
                    };
                    cboDocumentAcc = cboDocAcc;
                    cboDocumentAcc.Columns.Add(new LookUpColumnInfo() { FieldName = "id", Caption = " ", Visible = false });
                    cboDocumentAcc.Columns.Add(new LookUpColumnInfo() { FieldName = "text", Caption = "Dokumenta kontējums", Visible = true });

                    var cbCurrency = new RepositoryItemLookUpEdit();
                    cbCurrency.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cbCurrency.DisplayMember = "CurrencyCode";
                    cbCurrency.ValueMember = "CurrencyID";
                    cbCurrency.DataSource = dsCurrencyList;
                    cbCurrency.PopupWidth = 120;
                    cbCurrency.NullText = " ";
                    cboCurrencyList = cbCurrency;
                    cboCurrencyList.Columns.Add(new LookUpColumnInfo() { FieldName = "CurrencyID", Caption = " ", Visible = false });
                    cboCurrencyList.Columns.Add(new LookUpColumnInfo() { FieldName = "CurrencyCode", Caption = "Dokumenta valūta", Visible = true });
                    cboCurrencyList.Columns.Add(new LookUpColumnInfo() { FieldName = "Description", Caption = "Apraksts", Visible = false });

                    //cboDocChanges
                    var cboDocChanges = new RepositoryItemLookUpEdit();
                    cboDocChanges.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cboDocChanges.DisplayMember = "text";
                    cboDocChanges.ValueMember = "id";
                    cboDocChanges.PopupWidth = 120;
                    cboDocChanges.NullText = " ";
                    cboDocChanges.DataSource = new[]
                    {
                        new { id=0, text = "korekti pabeigti dokumenti" },
                        new { id=1, text = "nekorekti pabeigti dokumenti" }
                    };
                    cboDocumentChanges = cboDocChanges;
                    cboDocumentChanges.Columns.Add(new LookUpColumnInfo() { FieldName = "id", Caption = " ", Visible = false });
                    cboDocumentChanges.Columns.Add(new LookUpColumnInfo() { FieldName = "text", Caption = "Izmaiņas dokumentos", Visible = true });

                    //cboPPActivePartners
                    var cboPPActivePartners = new RepositoryItemLookUpEdit();
                    cboPPActivePartners.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cboPPActivePartners.DisplayMember = "Name";
                    cboPPActivePartners.ValueMember = "PartnerID";
                    cboPPActivePartners.DataSource = dsPPActivePartnersList;
                    cboPPActivePartners.NullText = " ";
                    cboPPActivePartners.PopupWidth = 120;
                    cboPPActivePartnersList = cboPPActivePartners;
                    cboPPActivePartnersList.Columns.Add(new LookUpColumnInfo() { FieldName = "PartnerID", Caption = " ", Visible = false });
                    cboPPActivePartnersList.Columns.Add(new LookUpColumnInfo() { FieldName = "Name", Caption = "Darbinieks/ aģents", Visible = true });

                    //cboCreditLimit
                    var cboCreditLimit = new RepositoryItemLookUpEdit();
                    cboCreditLimit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cboCreditLimit.DisplayMember = "text";
                    cboCreditLimit.ValueMember = "id";
                    cboCreditLimit.DataSource = new[]
                    {
                        new { id=0, text = "ir" },
                        new { id=1, text = "nav" }
                    };
                    cboCreditLimit.PopupWidth = 120;
                    cboCreditLimit.NullText = " ";
                    this.cboCreditLimit = cboCreditLimit;
                    cboCreditLimit.Columns.Add(new LookUpColumnInfo() { FieldName = "id", Caption = " ", Visible = false });
                    cboCreditLimit.Columns.Add(new LookUpColumnInfo() { FieldName = "text", Caption = "Kredītlimits", Visible = true });

                    //cboCreditStatus
                    var cboCreditStatus = new RepositoryItemLookUpEdit();
                    cboCreditStatus.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cboCreditStatus.DisplayMember = "text";
                    cboCreditStatus.ValueMember = "id";
                    cboCreditStatus.DataSource = new[]
                    {
                        new { id=0, text = "Aktīvs" },
                        new { id=1, text = "Bloķēts" }
                    };
                    cboCreditStatus.PopupWidth = 120;
                    cboCreditStatus.NullText = " ";
                    cboCreditStatuss = cboCreditStatus;
                    cboCreditStatuss.Columns.Add(new LookUpColumnInfo() { FieldName = "id", Caption = " ", Visible = false });
                    cboCreditStatuss.Columns.Add(new LookUpColumnInfo() { FieldName = "text", Caption = "Partnera kredītstatuss", Visible = true });

                    //cboPartnerTypeList
                    var cboPartnerTypeList = new RepositoryItemLookUpEdit();
                    cboPartnerTypeList.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cboPartnerTypeList.DisplayMember = "TypeName";
                    cboPartnerTypeList.ValueMember = "TypeID";
                    cboPartnerTypeList.DataSource = dsPartnerTypeList;
                    cboPartnerTypeList.PopupWidth = 120;
                    cboPartnerTypeList.NullText = " ";
                    this.cboPartnerTypeList = cboPartnerTypeList;
                    cboPartnerTypeList.Columns.Add(new LookUpColumnInfo() { FieldName = "TypeID", Caption = " ", Visible = false });
                    cboPartnerTypeList.Columns.Add(new LookUpColumnInfo() { FieldName = "TypeName", Caption = "Partnera tips", Visible = true });

                    //cboPersonType
                    var cboPersonType = new RepositoryItemLookUpEdit();
                    cboPersonType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    cboPersonType.DisplayMember = "text";
                    cboPersonType.ValueMember = "id";
                    cboPersonType.PopupWidth = 120;
                    cboPersonType.NullText = " ";
                    cboPersonType.DataSource = new[]
                    {
                        new { id=0, text = "Juridiska persona" },
                        new { id=1, text = "Fiziska persona" },
                        new { id=2, text = "Darbinieks" }
                    };
                    this.cboPersonType = cboPersonType;
                    cboPersonType.Columns.Add(new LookUpColumnInfo() { FieldName = "id", Caption = " ", Visible = false });
                    cboPersonType.Columns.Add(new LookUpColumnInfo() { FieldName = "text", Caption = "Juridiska p/fiziska p/darbinieks", Visible = true });


                }
                catch (Exception)
                {
                    // Any failure while loading shows this message and stops the loading. Sources
                    // and editors assigned before the failure keep their new values, and the rest
                    // keep those of the previous rebuild.
                    LorlarexMessageBox.Show("Neizdevās ielādēt lauku atlasi, lūdzu mēģiniet vēlreiz!", "Kļūda", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Information);
                }
            }
            else
            {
                // Without a connection there is nothing to show, so CreateNodes is skipped.
                bFilterList = null;
            }
        }
        /// <summary>
        /// Marks an edit as in progress as soon as the cell value starts changing.
        /// tlSimple_CellValueChanged resets the flag at its end.
        /// </summary>
        private void treeList_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            EditorStateActive = true;
        }
        /// <summary>
        /// Full rebuild: rewire handlers, reload data, recreate columns and nodes. It runs after
        /// every insert and delete as well as at construction, so focus and expansion start fresh
        /// each time.
        /// </summary>
        private void RunWorker()
        {
            InitFilterTreeList();
            this.treeList.BeginUpdate();
            // Columns and nodes are discarded before being recreated, so a tree passed in with
            // other columns is reshaped to this layout.
            this.treeList.Columns.Clear();
            this.treeList.Nodes.Clear();
            // Column 0 is the only visible one and holds what each row shows.
            this.treeList.Columns.Add();
            this.treeList.Columns[0].FieldName = "Lauku atlase";
            this.treeList.Columns[0].VisibleIndex = 0;
            // Six more columns give seven in all, enough to store FieldID, FilterID, LineID and
            // the column 4 object that CreateNodes passes for each node.
            this.treeList.Columns.Add();
            this.treeList.Columns.Add();
            this.treeList.Columns.Add();
            this.treeList.Columns.Add();
            this.treeList.Columns.Add();
            this.treeList.Columns.Add();

            // Clears any nodes that remain after the column reset, before CreateNodes appends the
            // fresh ones.
            this.treeList.ClearNodes();
            this.treeList.RefreshDataSource();

            // Appends the nodes while updates are still suspended, so the tree repaints only once
            // at EndUpdate.
            CreateNodes();

            // Multi-select lets deleteSelectedTreeListNodes remove several rows at once.
            this.treeList.AllowDrop = true;
            this.treeList.OptionsSelection.MultiSelect = true;
            this.treeList.Columns[0].OptionsColumn.AllowMove = false;
            this.treeList.Columns[0].OptionsColumn.AllowSort = false;
            // Everything is expanded and the expand buttons are hidden, so child rows always stay
            // visible under their headlines.
            this.treeList.ExpandAll();

            this.treeList.OptionsView.ShowButtons = false;
            this.treeList.OptionsView.ShowRoot = false;
            this.treeList.EndUpdate();
            this.treeList.Refresh();
        }
        /// <summary>
        /// Chooses a cell's editor from the column 0 text of its parent, so only child rows get
        /// special editors. Root headlines, and text headlines that have no case here, keep the
        /// tree's default editor.
        /// </summary>
        private void tlSimple_GetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // A root node has no parent, so node is null and the default editor is used.
            object node = e.Node.ParentNode != null ? e.Node.ParentNode.GetValue(0) : null;
            if (node != null)
                switch (node.ToString())
                {
                    case "Partneris":
                        e.RepositoryItem = cboPartnerList;
                        break;
                    case "Dokumenta tips":
                        e.RepositoryItem = cboDocumentTypeList;
                        break;
                    case "Norēķinu postenis":
                        e.RepositoryItem = cboAccountingObjectList;
                        break;
                    case "Partnera tips":
                        e.RepositoryItem = cboPartnerTypeList;
                        break;
                    case "Dokumenta valūta":
                        e.RepositoryItem = cboCurrencyList;
                        break;
                    case "Dokumenta apmaksa":
                        e.RepositoryItem = cboDocumentPayment;
                        break;
                    case "Izmaiņas dokumentos":
                        e.RepositoryItem = cboDocumentChanges;
                        break;
                    case "Darbinieks/aģents":
                        e.RepositoryItem = cboPPActivePartnersList;
                        break;
                    case "Kredītlimits":
                        e.RepositoryItem = cboCreditLimit;
                        break;
                    case "Partnera kredītstatuss":
                        e.RepositoryItem = cboCreditStatuss;
                        break;
                    case "Juridiska p/fiziska p/darbinieks":
                        e.RepositoryItem = cboPersonType;
                        break;
                    case "Dokumenta kontējums":
                        e.RepositoryItem = cboDocumentAcc;
                        break;

                    // Dimension and date rows get a new popup editor built from that node's column
                    // 4 values each time an editor is requested, so the popup opens pre-filled
                    // with the row's current values.
                    case "Dimensija":
                        e.RepositoryItem = getPopUp(e.Node);
                        break;

                    case "Apmaksas termiņš":
                        e.RepositoryItem = getPopUpDateInput(e.Node);
                        break;
                    case "Dokumenta reģistrācijas datums":
                        e.RepositoryItem = getPopUpDateInput(e.Node);
                        break;

                    // These two text headlines fall back to the default text editor.
                    case "Partnera kods":
                        break;

                    case "Partnera reģ.nr./pers.kods":
                        break;

                    default:
                        break;
                }
        }
        /// <summary>
        /// Blocks editing on headline rows. The focused node's own column 0 text is compared with
        /// every known headline name, and on a match the editor does not open.
        /// </summary>
        private void tlSimple_ShowingEditor(object sender, CancelEventArgs e)
        {
            // e is checked but not the focused node, so this relies on the tree having a focused
            // node whenever it shows an editor.
            if (e != null)
            {
                // Child rows whose text matches none of these headlines fall through to default
                // and stay editable.
                if (treeList.FocusedNode.GetValue(0) != null)
                    switch (treeList.FocusedNode.GetValue(0).ToString())
                    {
                        case "Partneris":
                            e.Cancel = true;
                            break;
                        case "Dokumenta tips":
                            e.Cancel = true;
                            break;
                        case "Norēķinu postenis":
                            e.Cancel = true;
                            break;
                        case "Dokumenta apmaksa":
                            e.Cancel = true;
                            break;
                        case "Dokumenta kontējums":
                            e.Cancel = true;
                            break;
                        case "Dokumenta valūta":
                            e.Cancel = true;
                            break;
                        case "Izmaiņas dokumentos":
                            e.Cancel = true;
                            break;
                        case "Darbinieks/aģents":
                            e.Cancel = true;
                            break;
                        case "Kredītlimits":
                            e.Cancel = true;
                            break;
                        case "Partnera kredītstatuss":
                            e.Cancel = true;
                            break;
                        case "Apmaksas termiņš":
                            e.Cancel = true;
                            break;
                        case "Dokumenta reģistrācijas datums":
                            e.Cancel = true;
                            break;
                        case "Dokumenta reģistrācijas numurs":
                            e.Cancel = true;
                            break;
                        case "Dimensija":
                            e.Cancel = true;
                            break;
                        case "Partnera kods":
                            e.Cancel = true;
                            break;
                        case "Partnera reģ.nr./pers.kods":
                            e.Cancel = true;
                            break;
                        case "Partnera tips":
                            e.Cancel = true;
                            break;
                        case "Juridiska p/fiziska p/darbinieks":
                            e.Cancel = true;
                            break;
                        default:
                            break;
                    }
            }
        }
        /// <summary>
        /// Saves an edited child row according to its parent headline. For the last child (no
        /// NextNode) a new line is added through spj_Filter2_AddDataLineToDraftFilter and the tree
        /// is rebuilt. For other children the matching line in bFilterList is updated and saved.
        /// The popup close handlers also call this directly with a null sender.
        /// </summary>
        private void tlSimple_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Even when e is null, EditorStateActive is still reset at the end.
            if (e != null)
            {
                try
                {
                    // Assumes the edited node has a parent. Edits on headlines are cancelled by
                    // tlSimple_ShowingEditor before they can reach here.
                    var parentNodeValue = e.Node.ParentNode.GetValue(0).ToString();
                    switch (parentNodeValue)
                    {
                        // dropdown type, might be only one node or more
                        case "Dokumenta tips":
                        case "Norēķinu postenis":
                        case "Dokumenta apmaksa":
                        case "Partneris":
                        case "Dokumenta valūta":
                        case "Juridiska p/fiziska p/darbinieks":
                        case "Izmaiņas dokumentos":
                        case "Darbinieks/aģents":
                        case "Kredītlimits":
                        case "Partnera kredītstatuss":
                        case "Partnera tips":
                        case "Dokumenta kontējums":
                            {
                                // Ids come from the node's own cells and fall back to the parent
                                // headline when a cell is not an int.
                                int? FieldID = e.Node.GetValue(1) as int? ?? e.Node.ParentNode.GetValue(1) as int?;
                                int? filterID = e.Node.GetValue(2) as int? ?? e.Node.ParentNode.GetValue(2) as int?;
                                // The lookup value is an int id, widened to double? because it is
                                // stored in floValue1. A non-int value gives null.
                                int? valueID = e.Node.GetValue(0) as int?;
                                double? valNo = valueID;
                                // Display text is the caption the lookup shows for that id, and it
                                // is passed to the stored procedure as the line description.
                                string valDesc = e.Node.GetDisplayText(0);

                                // A child with a following sibling is an existing value line, so
                                // it is edited in place.
                                if (e.Node.NextNode != null)
                                {
                                    // A missing LineID becomes 0, which finds no line, so nothing
                                    // is changed.
                                    var LineID = e.Node.GetValue(3) as int? ?? 0;
                                    // The database check and the bFilterList update use the same
                                    // three-part key. If the line exists in the database but not
                                    // in bFilterList, the FirstOrDefault below returns null.
                                    if (dataConn.tjdFilterLine.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID) != null)
                                    {
                                        bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).floValue1 = valNo;
                                    }
                                    // Runs even when no line matched, which then saves whatever
                                    // else the context is tracking.
                                    dataConn.SaveChanges();
                                }
                                else
                                {
                                    // Arguments follow the procedure's signature: filterID,
                                    // FieldID, two texts, a number, a spare slot, two dates and
                                    // the description. Lookup rows fill only the number.
                                    dataConn.spj_Filter2_AddDataLineToDraftFilter(filterID, FieldID, null, null, valNo, null, null, null, valDesc);
                                    // Rebuilds so the new line appears and a new last child takes
                                    // the input position.
                                    RunWorker();
                                }
                                break;
                            }

                        // For text rows the same add-or-edit rule applies, with the value kept in
                        // strValue1.
                        case "Dokumenta reģistrācijas numurs":
                        case "Partnera reģ.nr./pers.kods":
                        case "Partnera kods":
                            //text type only on node
                            if (e.Node.NextNode == null)
                            {
                                //add record
                                int? FieldID = e.Node.GetValue(1) as int? ?? e.Node.ParentNode.GetValue(1) as int?;
                                // The text from column 0 is used both as strValue1 and as the
                                // description.
                                int? filterID = e.Node.GetValue(2) as int? ?? e.Node.ParentNode.GetValue(2) as int?;
                                var LineID = e.Node.GetValue(3) as int? ?? 0;

                                dataConn.spj_Filter2_AddDataLineToDraftFilter(filterID, FieldID, e.Node.GetValue(0).ToString(), null, null, null, null, null, e.Node.GetValue(0).ToString());
                                RunWorker();
                            }
                            else
                            {
                                //edit record line
                                IList data1 = treeList.GetDataRecordByNode(e.Node) as IList;
                                // Ids are read from the node's data record, with the parent
                                // headline as fallback.
                                int? FieldID = data1[1] as int? ?? e.Node.ParentNode.GetValue(1) as int?;
                                int? filterID = data1[2] as int? ?? e.Node.ParentNode.GetValue(2) as int?;
                                int? LineID = data1[3] as int? ?? e.Node.ParentNode.GetValue(3) as int?;

                                // On edit the text is stored and LineType is set to 2. This keeps
                                // the line out of the LineType 3 group that
                                // deleteSelectedTreeListNodes refuses to remove.
                                if (dataConn.tjdFilterLine.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID) != null)
                                {
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).strValue1 = e.Node.GetValue(0).ToString();
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).LineType = 2;
                                    dataConn.SaveChanges();
                                }
                            }

                            break;

                        //this type contains two date values
                        case "Apmaksas termiņš":
                        case "Dokumenta reģistrācijas datums":
                            // The date pair is read from the column 4 object that the date editors
                            // last replaced.
                            if (e.Node.NextNode == null)
                            {
                                //add record
                                int? FieldID = e.Node.GetValue(1) as int? ?? e.Node.ParentNode.GetValue(1) as int?;
                                int? filterID = e.Node.GetValue(2) as int? ?? e.Node.ParentNode.GetValue(2) as int?;
                                var LineID = e.Node.GetValue(3) as int? ?? 0;

                                //add new date line
                                var obj = e.Node.GetValue(4);
                                // Reflection is needed because column 4 holds anonymous types. The
                                // two date editors create new ones, whose dteValue1 and dteValue2
                                // may be typed as object instead of DateTime?.
                                Type t = obj.GetType();
                                // A value that is not a DateTime, including null, becomes null
                                // through the as cast.
                                DateTime? dt1 = t.GetProperty("dteValue1").GetValue(obj, null) as DateTime? ?? null;
                                DateTime? dt2 = t.GetProperty("dteValue2").GetValue(obj, null) as DateTime? ?? null;
                                // Only the two date slots and the description are filled. The
                                // description is the caption built by DatePopupControl_Leave.
                                dataConn.spj_Filter2_AddDataLineToDraftFilter(filterID, FieldID, null, null, null, null, dt1, dt2, e.Node.GetValue(0).ToString());
                                RunWorker();
                            }
                            else
                            {
                                //this is edit record
                                TreeListNode nod = e.Node;
                                // nod[i] is the same cell value that GetValue(i) returns.
                                int? FieldID = nod[1] as int? ?? e.Node.ParentNode.GetValue(1) as int?;
                                int? filterID = nod[2] as int? ?? e.Node.ParentNode.GetValue(2) as int?;
                                int? LineID = nod[3] as int? ?? e.Node.ParentNode.GetValue(3) as int?;

                                var obj = nod.GetValue(4);
                                Type t = obj.GetType();
                                DateTime? dt1 = t.GetProperty("dteValue1").GetValue(obj, null) as DateTime? ?? null;
                                DateTime? dt2 = t.GetProperty("dteValue2").GetValue(obj, null) as DateTime? ?? null;

                                var textVal = e.Node.GetDisplayText(0);

                                // An edit stores both dates and the caption. Either date may be
                                // null, for example when the user set only the start date.
                                if (dataConn.tjdFilterLine.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID) != null)
                                {
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).dteValue1 = dt1;
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).dteValue2 = dt2;
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).ValueCaption = textVal;
                                    dataConn.SaveChanges();
                                }
                            }
                            break;

                        // Dimension rows send the two location values as texts and the toggle
                        // value as the number.
                        case "Dimensija":
                            //nodes that contain one text value, one text value and one int value
                            if (e.Node.NextNode == null)
                            {
                                //add record
                                int? FieldID = e.Node.GetValue(1) as int? ?? e.Node.ParentNode.GetValue(1) as int?;
                                int? filterID = e.Node.GetValue(2) as int? ?? e.Node.ParentNode.GetValue(2) as int?;
                                var LineID = e.Node.GetValue(3) as int? ?? 0;

                                var obj = e.Node.GetValue(4);
                                Type t = obj.GetType();
                                // Missing locations become empty strings, not null, before they
                                // are saved.
                                var val1 = t.GetProperty("strValue1").GetValue(obj, null) as string ?? "";
                                var val2 = t.GetProperty("strValue2").GetValue(obj, null) as string ?? "";
                                // floValue1 is -1 when the sub-dimension toggle is on, 0 when it
                                // is off, and null when the toggle was never touched.
                                var val3 = t.GetProperty("floValue1").GetValue(obj, null) as double?;

                                // The description is the caption PopupControl_Leave put into
                                // column 0.
                                dataConn.spj_Filter2_AddDataLineToDraftFilter(filterID, FieldID, val1, val2, val3, null, null, null, e.Node.GetValue(0).ToString());
                                RunWorker();
                            }
                            else
                            {
                                TreeListNode nod = e.Node;

                                // Same id lookup as for text rows, with fallback to the parent
                                // headline.
                                int? FieldID = nod[1] as int? ?? e.Node.ParentNode.GetValue(1) as int?;
                                int? filterID = nod[2] as int? ?? e.Node.ParentNode.GetValue(2) as int?;
                                int? LineID = nod[3] as int? ?? e.Node.ParentNode.GetValue(3) as int?;

                                var obj = nod.GetValue(4);
                                Type t = obj.GetType();
                                var val1 = t.GetProperty("strValue1").GetValue(obj, null) as string ?? "";
                                var val2 = t.GetProperty("strValue2").GetValue(obj, null) as string ?? "";
                                var val3 = t.GetProperty("floValue1").GetValue(obj, null) as double?;

                                var src = e.Node.GetDisplayText(0);

                                // All four fields of the existing line are overwritten from the
                                // current column 4 object and caption.
                                if (dataConn.tjdFilterLine.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID) != null)
                                {
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).strValue1 = val1;
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).strValue2 = val2;
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).floValue1 = val3;
                                    bFilterList.FirstOrDefault(f => f.FieldID == FieldID && f.LineID == LineID && f.FilterID == filterID).ValueCaption = src;
                                    dataConn.SaveChanges();
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // try to find out if we need to display user warnings
                    if (ex.InnerException != null && ex.InnerException.Message.Contains("Pretrunīgi"))
                    {
                        // An inner exception whose message contains this word gets a specific
                        // warning, and the column is flagged so the user can see which column has
                        // the problem.
                        LorlarexMessageBox.Show("Pretrunīgi nosacījumi!", "Brīdinājums!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Information);
                        treeList.SetColumnError(e.Column, "Pretrunīgi nosacījumi!");
                    }
                    else
                    {
                        // Any other failure asks the user to reload. The line may have been saved
                        // partly or not at all.
                        LorlarexMessageBox.Show("Neizdevās noglabāt ievadītos datus, lūdzu, mēģiniet atjaunot sarakstu un ievadīt datus no jauna!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Information);
                        treeList.SetColumnError(e.Column, "Sistēmas kļūda, nepieciešams atjaunot datus!");
                    }
                }
            }
            // Runs even when saving failed, so listeners always get the editing-ended
            // notification.
            EditorStateActive = false;

        }
        /// <summary>
        /// Delete or Backspace removes every selected row that qualifies and then rebuilds the tree
        /// from the database.
        /// </summary>
        private void tlSimple_KeyDown(object sender, KeyEventArgs e)
        {
            // The outer test and the inner switch both admit only these two keys.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                switch (e.KeyCode)
                {
                    case Keys.Back:
                    case Keys.Delete:
                        deleteSelectedTreeListNodes();
                        // The rebuild runs even if the user declined every deletion, so it also
                        // drops unsaved cell states.
                        RunWorker();
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Handles Tab and Return on key release to move focus through the tree.
        /// </summary>
        private void tlSimple_KeyDown2(object sender, KeyEventArgs e)
        {
            // Return and Tab without Shift both move forward, and Shift+Tab moves backward.
            // Shift+Return matches neither branch and does nothing.
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
            {
                // Forward order: the first child, then the next sibling, then the parent's next
                // sibling (the next headline), and otherwise back to the first root. For example,
                // leaving the last child of the last headline wraps to the first headline.
                if (e.Modifiers != Keys.Shift)
                {
                    if (treeList.FocusedNode != null)
                    {
                        //tab fwd
                        var cuFocused = treeList.FocusedNode;
                        // Targets whose column 0 is null are skipped, so navigation never lands on
                        // a row without a value.
                        if (cuFocused.HasChildren && cuFocused.FirstNode.GetValue(0) != null)
                        {
                            //go to first child value
                            treeList.SetFocusedNode(cuFocused.FirstNode);
                        }
                        else if (cuFocused.NextNode != null && cuFocused.NextNode.GetValue(0) != null)
                        {
                            //go to next sibling
                            treeList.SetFocusedNode(cuFocused.NextNode);
                        }
                        else if (cuFocused.ParentNode != null && cuFocused.ParentNode.GetValue(0) != null
                            && cuFocused.ParentNode.NextNode != null && cuFocused.ParentNode.NextNode.GetValue(0) != null)
                        {
                            //go to parents next node(next cathegory)
                            treeList.SetFocusedNode(cuFocused.ParentNode.NextNode);
                        }
                        else
                        {
                            //go to first 
                            treeList.SetFocusedNode(treeList.Nodes[0]);
                        }
                    }
                }
                else if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.Shift)
                {
                    // Two steps can apply in one key press. If the previous sibling has children,
                    // focus first moves to its last child, and the second step then moves from
                    // that child to its own previous sibling or parent. For example, from headline
                    // B after A with children a1 and a2, focus goes to a2 and then to a1.
                    if (treeList.FocusedNode != null)
                    {
                        //shif+tab back
                        if (treeList.FocusedNode.PrevNode != null)
                        {
                            //prev node
                            if (treeList.FocusedNode.PrevNode.HasChildren)
                            {
                                //go to last child of prev node
                                treeList.SetFocusedNode(treeList.FocusedNode.PrevNode.LastNode);
                            }
                        }
                        // Steps to the previous sibling only if it has a value. Without a previous
                        // sibling it climbs to the parent headline.
                        if (treeList.FocusedNode.PrevNode != null)
                        {
                            if (treeList.FocusedNode.PrevNode.GetValue(0) != null)
                                treeList.SetFocusedNode(treeList.FocusedNode.PrevNode);
                        }
                        else
                        {
                            if (treeList.FocusedNode.ParentNode != null)
                                treeList.SetFocusedNode(treeList.FocusedNode.ParentNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the filter lines behind the selected nodes, asking for confirmation before a
        /// headline line is removed. The caller rebuilds the tree afterwards.
        /// </summary>
        public void deleteSelectedTreeListNodes()
        {
            // With nothing selected, this does nothing.
            if (treeList.Selection.Count > 0)
            {
                // FieldIDs whose headline deletion the user declined. Nodes of that field that
                // come later in the selection are then kept.
                List<int?> warnedFields = new List<int?>();
                foreach (TreeListNode node in treeList.Selection)
                {
                    // Ids are taken from the node's cells without falling back to the parent, so a
                    // node with missing ids matches no line.
                    int? FieldID = node.GetValue(1) as int?;
                    int? FilterID = node.GetValue(2) as int?;
                    int? LineID = node.GetValue(3) as int?;
                    int linetype = 0;
                    try
                    {
                        // Rows with a null value are skipped.
                        if (node.GetValue(0) != null)
                        {
                            // LineType is looked up by FieldID and LineID only. -1 means no such
                            // line, and that node is left alone.
                            linetype = dataConn.tjdFilterLine.FirstOrDefault(t => t.FieldID == FieldID && t.LineID == LineID) == null ? -1 :
                               dataConn.tjdFilterLine.FirstOrDefault(t => t.FieldID == FieldID && t.LineID == LineID).LineType;

                            var result = DialogResult.Yes;
                            // Only headline lines (LineType 1) ask for confirmation. Value lines
                            // are deleted without asking.
                            if (linetype == 1)
                            {
                                
                                result = LorlarexMessageBox.Show("Vai tiešām vēlaties dzēst lauku \"" + node.GetDisplayText(0) + "\"?", "Brīdinājums!", LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Question);
                            }
                            // A declined headline records its FieldID. A later node with a
                            // recorded FieldID is forced to No. For example, if headline 5 is
                            // declined and child 5/7 comes after it in the selection, the child is
                            // kept, but a child that came before the headline was already removed.
                            if (result != DialogResult.Yes)
                            {
                                warnedFields.Add(FieldID);
                            }
                            else if (warnedFields.Contains(FieldID))
                            {
                                // Applies whenever this node's FieldID was declined earlier in the
                                // loop, even for headline nodes that were just confirmed.
                                result = DialogResult.No;
                            }

                            // LineType 3 lines and lines that were not found are never deleted
                            // here.
                            if (linetype != -1 && linetype != 3 && result == DialogResult.Yes)
                            {
                                // The delete matches FilterID as well, so a line of another filter
                                // with the same FieldID and LineID is not removed.
                                if (dataConn.tjdFilterLine.FirstOrDefault(t => t.FieldID == FieldID && t.FilterID == FilterID && t.LineID == LineID) != null)
                                {
                                    dataConn.tjdFilterLine.Remove(dataConn.tjdFilterLine.FirstOrDefault(t => t.FieldID == FieldID && t.FilterID == FilterID && t.LineID == LineID));
                                    dataConn.SaveChanges();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A failure on one node shows a message and moves on, so earlier deletions
                        // stay saved and later nodes are still processed.
                        LorlarexMessageBox.Show("Neizdevās izdzēst \"" + node.GetDisplayText(0) + "!", "\"Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Creates and styles a standalone tree docked to fill its container, for the constructor
        /// that takes no tree. GetTreeList exposes it so the host can add it to a form.
        /// </summary>
        private void InitializeTreeListComponent()
        {
            // Replaces any existing tree reference. Handlers are subscribed later by RunWorker.
            this.treeList = new TreeList();
            ((System.ComponentModel.ISupportInitialize)(treeList)).BeginInit();

            this.treeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeList.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.treeList.Appearance.GroupButton.BackColor = System.Drawing.Color.Lime;
            this.treeList.Appearance.GroupButton.Options.UseBackColor = true;
            // Size and location are initial values, because Fill docking sizes the tree to its
            // container once it is added.
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.LookAndFeel.SkinName = "UVSkin";
            this.treeList.Name = "treeList";
            this.treeList.Size = new System.Drawing.Size(405, 235);
            this.treeList.TabIndex = 0;
            this.treeList.TreeLineStyle = LineStyle.None;
            ((System.ComponentModel.ISupportInitialize)(treeList)).EndInit();
        }

        /// <summary>
        /// Returns the tree this controller drives, whether it was created here or supplied by the
        /// caller.
        /// </summary>
        internal TreeList GetTreeList()
        {
            return treeList;
        }

        /// <summary>
        /// Swaps in another tree and rebuilds into it. Handlers stay subscribed on the previous
        /// tree, because InitFilterTreeList only unsubscribes from the current one.
        /// </summary>
        internal void RunWorker(TreeList treeList)
        {
            this.treeList = treeList;
            RunWorker();
        }

        /// <summary>
        /// Builds the dimension popup for one node: two cascading location lookups and a
        /// sub-dimension toggle, pre-filled from the node's column 4 object. The popup's handlers
        /// write changes back into column 4 of the focused node, and closing the popup saves the
        /// row.
        /// </summary>
        private RepositoryItem getPopUp(TreeListNode treeListNode)
        {
            // Assumes column 4 holds an object with strValue1, strValue2 and floValue1, as
            // CreateNodes and the dimension handlers create for dimension rows.
            object row = treeListNode.GetValue(4);
            Type t = row.GetType();
            var strValue1 = t.GetProperty("strValue1").GetValue(row, null) != null ? t.GetProperty("strValue1").GetValue(row, null).ToString() : "";
            var strValue2 = t.GetProperty("strValue2").GetValue(row, null) == null ? "" : t.GetProperty("strValue2").GetValue(row, null).ToString();
            // The toggle starts on only when floValue1 is exactly -1. A value of 0 or null leaves
            // it off.
            bool toggleSwitch1State = (double?)t.GetProperty("floValue1").GetValue(row, null) == -1 ? true : false;

            // A new popup and new controls are built each time the editor is requested. Each popup
            // subscribes its own CloseUp handler.
            var popUpContainerEdit = new RepositoryItemPopupContainerEdit { PopupControl = new PopupContainerControl() };
            popUpContainerEdit.PopupFormSize = new System.Drawing.Size(335, 12);
            popUpContainerEdit.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.NoBorder;
            popUpContainerEdit.PopupSizeable = false;
            popUpContainerEdit.ShowPopupCloseButton = false;
            // Closing the popup builds the caption and saves the row through PopupControl_Leave.
            popUpContainerEdit.CloseUp += PopupControl_Leave;

            //first dropdown
            firstDropdown = new LookUpEdit();
            firstDropdown.Properties.Columns.Add(new LookUpColumnInfo("Code"));
            firstDropdown.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            // First-level dimensions are those whose Code is shorter than two characters,
            // excluding the "-" code. The lookup value is Location.
            firstDropdown.Properties.DataSource = dataConn.Dimension.Where(d => d.Code.Length < 2 && d.Code != "-").Select(d => new { d.Location, d.Name }).ToList();
            firstDropdown.Properties.DisplayMember = "Name";
            firstDropdown.Properties.ValueMember = "Location";
            firstDropdown.Properties.Columns[1].Caption = " ";
            firstDropdown.EditValue = strValue1;
            firstDropdown.Properties.Columns[0].Visible = false;
            firstDropdown.EditValueChanged += firstDropdown_EditValueChanged;

            //second dropdown
            secondDropdown = new LookUpEdit();
            secondDropdown.Properties.Columns.Add(new LookUpColumnInfo("Code"));
            secondDropdown.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            // The second list is filled only when a first-level location is already chosen. It
            // offers dimensions with Codes of two or more characters whose Location starts with
            // that first location.
            if (!String.IsNullOrEmpty(strValue1))
            {
                secondDropdown.Properties.DataSource = dataConn.Dimension.Where(d => d.Code.Length >= 2 && d.Location.StartsWith(strValue1)).Select(d => new { d.Location, d.Name }).ToList();
            }
            secondDropdown.Properties.DisplayMember = "Name";
            secondDropdown.Properties.ValueMember = "Location";
            secondDropdown.Properties.NullText = " ";
            // Pre-selects the stored second-level location. Without a data source, nothing is
            // shown.
            secondDropdown.EditValue = strValue2;
            secondDropdown.Properties.Columns[0].Visible = false;
            secondDropdown.Properties.Columns[1].Caption = " ";
            secondDropdown.EditValueChanged += secondDropdown_EditValueChanged;

            //toggle switch
            try
            {
                // Property changes and layout inside this try are discarded silently if they
                // throw, and the popup is still returned.
                ToggleSwitch toggleSwitch = new ToggleSwitch();
                toggleSwitch.LookAndFeel.UseDefaultLookAndFeel = false;
                // Set before the handler is attached, so setting the initial state does not
                // rewrite column 4.
                toggleSwitch.IsOn = toggleSwitch1State;
                toggleSwitch.Properties.OnText = "";
                toggleSwitch.Properties.OffText = "";
                toggleSwitch.Width = 95;
                toggleSwitch.EditValueChanged += LastToggleSwitch_EditValueChanged;

                //style controls - size and location
                firstDropdown.Location = new System.Drawing.Point(firstDropdown.Location.X, firstDropdown.Location.Y + 5);
                // Controls are laid out in one row: each one starts where the previous one ends,
                // and the toggle is lifted 2 pixels to line up.
                secondDropdown.Location = new System.Drawing.Point(firstDropdown.Location.X + firstDropdown.Width, firstDropdown.Location.Y);
                toggleSwitch.Location = new System.Drawing.Point(secondDropdown.Location.X + secondDropdown.Width, secondDropdown.Location.Y - 2);

                //pop up container controlson it
                popUpContainerEdit.PopupControl.Controls.Add(firstDropdown);
                // The order of adding matters: firstDropdown_EditValueChanged finds the second
                // lookup as Controls[1] of this container.
                popUpContainerEdit.PopupControl.Controls.Add(secondDropdown);
                popUpContainerEdit.PopupControl.Controls.Add(toggleSwitch);

            }
            catch (Exception)
            {
            }
            // A minimal best-fit width keeps the popup editor from widening the column when the
            // tree fits columns.
            popUpContainerEdit.BestFitWidth = 1;

            return popUpContainerEdit;
        }

        /// <summary>
        /// Runs when a dimension popup closes. It turns the focused row's column 4 values into a
        /// caption, puts the caption in column 0, and saves through tlSimple_CellValueChanged.
        /// </summary>
        private void PopupControl_Leave(object sender, EventArgs e)
        {
            // Close events are raised by the editor, so sender is normally non-null.
            if (sender != null)
            {
                var foc = treeList.FocusedNode;
                if (foc != null)
                {
                    // Values are read from column 4, which the dropdown and toggle handlers have
                    // already replaced.
                    object row = foc.GetValue(4);
                    Type t = row.GetType();
                    var value12 = t.GetProperty("strValue1").GetValue(row, null) as string;
                    var value23 = t.GetProperty("strValue2").GetValue(row, null) as string;
                    double? toggleValue = (double?)t.GetProperty("floValue1").GetValue(row, null);
                    var fullDescr = "";
                    bool anyChanges = false;

                    // For example, a first location whose dimension has Code "X" and Name "Sales",
                    // plus a second with Code "X1" and Name "North", with the toggle on, give "X
                    // Sales X1 North ar apakšdimensijām".
                    if (value12 != null && !String.IsNullOrEmpty(value12.ToString()))
                    {
                        // Each location is looked up again in Dimension. A location with no
                        // matching dimension makes FirstOrDefault return null.
                        fullDescr = dataConn.Dimension.FirstOrDefault(d => d.Location == value12).Code + " " +
                                    dataConn.Dimension.FirstOrDefault(d => d.Location == value12).Name;
                        anyChanges = true;
                    }
                    if (value23 != null && !String.IsNullOrEmpty(value23.ToString()))
                    {
                        fullDescr = fullDescr + " " + dataConn.Dimension.FirstOrDefault(d => d.Location == value23).Code + " " +
                                    dataConn.Dimension.FirstOrDefault(d => d.Location == value23).Name;
                        anyChanges = true;
                    }
                    // Any stored toggle value, 0 included, counts as a change. Only -1 adds the
                    // suffix.
                    if (toggleValue != null)
                    {
                        fullDescr = fullDescr + (toggleValue == -1 ? " ar apakšdimensijām" : "");
                        anyChanges = true;
                    }

                    // With no caption, column 0 keeps its old text. The row is still saved if the
                    // toggle value was set.
                    if (!String.IsNullOrEmpty(fullDescr))
                    {
                        treeList.FocusedNode.SetValue(0, fullDescr);
                    }

                    if (anyChanges)
                    {
                        // Saves directly, because setting the value in code does not count as a
                        // user edit. This uses the same add-or-edit rule as typed edits.
                        tlSimple_CellValueChanged(null, new CellValueChangedEventArgs(treeList.Columns[0], foc, fullDescr));
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the focused row's column 4 object with a copy whose floValue1 is -1 when the
        /// toggle is on and 0 when it is off.
        /// </summary>
        private void LastToggleSwitch_EditValueChanged(object sender, EventArgs e)
        {
            var s = (ToggleSwitch)sender;
            var nd = treeList.FocusedNode;
            if (s != null && nd != null)
            {
                object row = nd.GetValue(4);
                Type t = row.GetType();
                var strValue1 = t.GetProperty("strValue1").GetValue(row, null);
                var strValue2 = t.GetProperty("strValue2").GetValue(row, null);

                // The cast assumes EditValue is a bool, which is the toggle's on/off state.
                treeList.FocusedNode.SetValue(4, new { strValue1, strValue2, floValue1 = (bool)s.EditValue == true ? -1d : 0d });
            }
        }
        /// <summary>
        /// Stores the second-level location chosen in the popup into the focused row's column 4 and
        /// keeps the other two values.
        /// </summary>
        private void secondDropdown_EditValueChanged(object sender, EventArgs e)
        {
            //get the second value on edit with second dropdown
            var s = (LookUpEdit)sender;
            var nd = treeList.FocusedNode;
            if (s != null && nd != null)
            {
                object row = nd.GetValue(4);
                Type t = row.GetType();
                var strValue1 = t.GetProperty("strValue1").GetValue(row, null);
                // The cast assumes floValue1 is a double or null, which holds for the objects
                // created by CreateNodes and by these handlers.
                double? toggleValue = (double?)t.GetProperty("floValue1").GetValue(row, null);

                treeList.FocusedNode.SetValue(4, new { strValue1, strValue2 = s.EditValue, floValue1 = toggleValue });   //this order of obj properties is mandatory! (strValue1, strValue2, floValue1)
            }
        }
        /// <summary>
        /// Stores the chosen first-level location, then reloads the second lookup with that
        /// location's sub-dimensions.
        /// </summary>
        private void firstDropdown_EditValueChanged(object sender, EventArgs e)
        {
            //first edit gets first value and then populates second dropdown with suitable input, but not clearing old value from second!
            var s = (LookUpEdit)sender;
            var nd = treeList.FocusedNode;
            if (s != null && nd != null)
            {
                object row = nd.GetValue(4);
                Type t = row.GetType();
                // The old second-level value is copied into the new object here and then cleared
                // by the EditValue assignment below.
                var strValue2 = t.GetProperty("strValue2").GetValue(row, null) ?? null;
                double? toggleValue = (double?)t.GetProperty("floValue1").GetValue(row, null);

                treeList.FocusedNode.SetValue(4, new { strValue1 = s.EditValue, strValue2, floValue1 = toggleValue });   //this order of obj properties is mandatory! (strValue1, strValue2, floValue1)

                // Relies on getPopUp adding the second lookup as the second control of the popup
                // container.
                var paretntPopUp = ((LookUpEdit)s.Parent.Controls[1]); //second dropdown combo 
                // If the user clears the first dropdown, EditValue is null and an empty search value is used.
                string searchVal = Convert.ToString(s.EditValue);
                // For example, choosing first location "A" lists only dimensions with Codes of two
                // or more characters whose Location starts with "A". A cleared first lookup lists
                // every such dimension, because any string starts with an empty one.
                paretntPopUp.Properties.DataSource = dataConn.Dimension.Where(d => d.Code.Length >= 2 && d.Location.StartsWith(searchVal)).Select(d => new { d.Location, d.Name }).ToList();

                // Clearing the second lookup raises secondDropdown_EditValueChanged when its value
                // actually changes, and that handler stores the empty value as strValue2.
                paretntPopUp.EditValue = "";
            }
        }

        /// <summary>
        /// Builds the date-range popup for one node, with a start editor tied to dteValue1 and an
        /// end editor tied to dteValue2. Closing it turns the range into a caption and saves the
        /// row.
        /// </summary>
        private RepositoryItem getPopUpDateInput(TreeListNode treeListNode)
        {
            object row = treeListNode.GetValue(4);
            Type t = row.GetType();
            // dateTo receives dteValue1 and dateFrom receives dteValue2. Below, these local names
            // are crossed again so that each editor shows the value its change handler writes.
            DateTime? dateTo = t.GetProperty("dteValue1").GetValue(row, null) as DateTime? ?? null;
            DateTime? dateFrom = t.GetProperty("dteValue2").GetValue(row, null) as DateTime? ?? null;

            // A new popup is built each time, with its own CloseUp handler.
            var popUpContainerEdit = new RepositoryItemPopupContainerEdit { PopupControl = new PopupContainerControl() };
            popUpContainerEdit.PopupFormSize = new System.Drawing.Size(270, 12);
            popUpContainerEdit.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.NoBorder;
            popUpContainerEdit.PopupSizeable = false;
            popUpContainerEdit.ShowPopupCloseButton = false;
            popUpContainerEdit.CloseUp += DatePopupControl_Leave;

            //first date
            var deToDate = new DateEdit();
            // Null input is allowed so the user can leave one end of the range open.
            deToDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            // The end editor shows dteValue2, which deDateTo_EditValueChanged also writes.
            deToDate.EditValue = dateFrom;
            deToDate.EditValueChanged += deDateTo_EditValueChanged;
            deToDate.KeyDown += deDateTo_KeyDown;
            deToDate.TabIndex = 1;



            // The start editor shows dteValue1, which deDateFrom_EditValueChanged also writes. Its
            // tab index of 0 puts it first.
            var deFromDate = new DateEdit();
            deFromDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            deFromDate.EditValue = dateTo;
            deFromDate.EditValueChanged += deDateFrom_EditValueChanged;
            deFromDate.TabIndex = 0;
            deFromDate.KeyDown += deDateFrom_KeyDown;

            //labels
            var label1 = new Label();
            // The label texts form the same "No ... līdz ..." wording that DatePopupControl_Leave
            // uses for the caption.
            label1.Text = "No";
            var label2 = new Label();
            label2.Text = "līdz";

            //styles
            label1.Width = label1.PreferredWidth;
            label2.Width = label2.PreferredWidth;

            // Laid out left to right with 5-pixel gaps: label, start date, label, end date.
            label1.Location = new System.Drawing.Point(label1.Location.X + 5, label1.Location.Y + 5);
            deFromDate.Location = new System.Drawing.Point(label1.Location.X + label1.Width + 5, label1.Location.Y);
            label2.Location = new System.Drawing.Point(deFromDate.Location.X + deFromDate.Width + 5, deFromDate.Location.Y);
            deToDate.Location = new System.Drawing.Point(label2.Location.X + label2.Width + 5, label2.Location.Y);

            // The order of adding sets the indices the key handlers use: 0 first label, 1 start
            // date, 2 second label, 3 end date.
            popUpContainerEdit.PopupControl.Controls.Add(label1);
            popUpContainerEdit.PopupControl.Controls.Add(deFromDate);

            popUpContainerEdit.PopupControl.Controls.Add(label2);
            popUpContainerEdit.PopupControl.Controls.Add(deToDate);

            return popUpContainerEdit;
        }

        /// <summary>
        /// Tab or Return in the start date moves focus to the end date (container index 3).
        /// </summary>
        private void deDateFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
            {
                // Assumes the order of adding set up in getPopUpDateInput.
                var paretntPopUp = ((DateEdit)sender).Parent.Controls[3];
                paretntPopUp.Focus();
            }
        }
        /// <summary>
        /// Tab or Return in the end date moves focus back to the start date (container index 1), so
        /// focus cycles between the two.
        /// </summary>
        private void deDateTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
            {

                var paretntPopUp = ((DateEdit)sender).Parent.Controls[1];
                paretntPopUp.Focus();
            }
        }
        /// <summary>
        /// Runs when a date popup closes: builds a caption from the focused row's stored dates,
        /// puts it in column 0, and saves through tlSimple_CellValueChanged.
        /// </summary>
        private void DatePopupControl_Leave(object sender, EventArgs e)
        {
            if (sender != null)
            {
                var foc = treeList.FocusedNode;
                if (foc != null)
                {
                    // Reads the dates that the editors' change handlers have stored in column 4.
                    object row = foc.GetValue(4);
                    Type t = row.GetType();
                    DateTime? dateFrom = t.GetProperty("dteValue1").GetValue(row, null) as DateTime? ?? null;
                    DateTime? dateTo = t.GetProperty("dteValue2").GetValue(row, null) as DateTime? ?? null;
                    var valueDesc = "";
                    bool anyChanges = false;

                    // The caption uses the current culture's short date format. For example, with
                    // both dates set, the caption reads "No" followed by the start date, then
                    // "līdz" followed by the end date.
                    if (dateFrom != null)
                    {
                        valueDesc = "No " + dateFrom.Value.ToShortDateString();
                        anyChanges = true;
                    }
                    // With only an end date, the caption starts with " līdz" and a leading space.
                    if (dateTo != null)
                    {
                        valueDesc = valueDesc + " līdz " + dateTo.Value.ToShortDateString();
                        anyChanges = true;
                    }

                    if (!String.IsNullOrEmpty(valueDesc))
                    {
                        treeList.FocusedNode.SetValue(0, valueDesc);
                    }

                    // With neither date set, nothing is saved and column 0 is left as it was.
                    if (anyChanges)
                    {
                        // Saves directly, because setting the value in code does not count as a
                        // user edit.
                        tlSimple_CellValueChanged(null, new CellValueChangedEventArgs(treeList.Columns[0], foc, valueDesc));
                    }
                }
            }
        }
        /// <summary>
        /// Stores the new start date as dteValue1 in a fresh column 4 object and keeps the stored
        /// end date.
        /// </summary>
        private void deDateFrom_EditValueChanged(object sender, EventArgs e)
        {
            var dt = (DateEdit)sender;
            var nd = treeList.FocusedNode;
            if (dt != null && nd != null)
            {
                if (nd.GetValue(4) != null)
                {
                    object row = nd.GetValue(4);
                    Type t = row.GetType();
                    // The stored end date is cast back to DateTime?, so an earlier non-date value
                    // becomes null.
                    var dateTo = t.GetProperty("dteValue2").GetValue(row, null) as DateTime? ?? null;

                    // dteValue1 is kept as the editor's raw EditValue. Readers use an as DateTime?
                    // cast, so a non-date value reads as null.
                    treeList.FocusedNode.SetValue(4, new { dteValue1 = dt.EditValue, dteValue2 = dateTo });
                }
            }
        }
        /// <summary>
        /// Stores the new end date as dteValue2 and keeps the stored start date unchanged.
        /// </summary>
        private void deDateTo_EditValueChanged(object sender, EventArgs e)
        {
            var dt = (DateEdit)sender;
            var nd = treeList.FocusedNode;
            if (dt != null && nd != null)
            {
                if (nd.GetValue(4) != null)
                {
                    object row = nd.GetValue(4);
                    Type t = row.GetType();
                    var dateFrom = t.GetProperty("dteValue1").GetValue(row, null);

                    // The new object keeps both property names, so getPopUpDateInput,
                    // DatePopupControl_Leave and the save handler can find them by reflection.
                    treeList.FocusedNode.SetValue(4, new { dteValue1 = dateFrom, dteValue2 = dt.EditValue });
                }
            }
        }
    }
}
