/*
 * Loads the filter lines of one VAT declaration field, plus the reference lists used to edit them,
 * and builds one DevExpress lookup editor per list for choosing filter values. InitFilterTreeList
 * first reads every list from dataConn into a field. Only then does it create each
 * RepositoryItemLookUpEdit, whose DataSource points at one of those fields, so the query step must
 * stay ahead of the editor step. The finished editors are stored in cbo fields that the rest of
 * the partial class shares. An exception anywhere in the loading block is caught and shown in a
 * message box instead of propagating.
 */
using System.Linq;

namespace Lorlarex.InteropUC.Content {
    
    
    internal partial class ccVatSpecification : DevExpress.XtraEditors.XtraUserControl {
        
        #region Private Functions
        
        /// <summary>
        /// Fills bFilterList with the filter lines whose FilterID equals row.tjdFilter.FilterID,
        /// wrapped in a BindingList so a bound grid is notified of additions and removals, then
        /// rebuilds the lookup lists and editors. Nothing is loaded unless dataConn, row and
        /// row.tjdFilter are all non-null. Each successful call creates new editor objects, so a
        /// second call replaces the earlier cbo fields rather than updating them.
        /// </summary>
        private void InitFilterTreeList(Data.repVATdeclarationField row) {
            // The checks short-circuit left to right, so row.tjdFilter is only read once row is
            // known to be non-null. Failing any one of the three goes to the else branch.
            if (((dataConn != null) 
                        && ((row != null) 
                        && (row.tjdFilter != null)))) {
                // Get FilterList.
                try {
                    // Each query here ends with ToList, so it runs against dataConn right away and
                    // the field holds an in-memory list; later database changes are not seen until
                    // this method runs again. The anonymous projections keep only the properties
                    // the editors key on or display. The editors below address their columns by
                    // index, which assumes the popup columns follow each projection's property
                    // order. If any query throws, the catch below skips everything after it, and
                    // those fields keep their earlier values.
                    this.bFilterList = new System.ComponentModel.BindingList<Data.tjdFilterLine>(this.dataConn.tjdFilterLine.Where(l => (l.FilterID == row.tjdFilter.FilterID)).ToList<Data.tjdFilterLine>());
                    // Partner list.
                    this.dsPartnerList = this.dataConn.v_PartnerList.Select(c => new 
                    {
                        PartnerID = c.PartnerID,
                        Name = c.Name,
                    }).OrderBy(p => p.Name).ToList();
                    // Document group list.
                    this.dsDocumentGroupList = this.dataConn.DocumentGroup.Select(c => new 
                    {
                        DocumentGroupID = c.DocumentGroupID,
                        GroupName = c.GroupName,
                    }).ToList();
                    // Document type list.
                    this.dsDocumentTypeList = this.dataConn.DocumentType.Select(c => new 
                    {
                        DocumentTypeID = c.DocumentTypeID,
                        TypeName = c.TypeName,
                    }).ToList();
                    // Currency list.
                    this.dsCurrencyList = this.dataConn.Currency.Select(c => new 
                    {
                        CurrencyID = c.CurrencyID,
                        CurrencyCode = c.CurrencyCode,
                        Description = c.Description,
                    }).ToList();
                    // Partner type list.
                    this.dsPartnerTypeList = this.dataConn.PartnerType.Select(p => new 
                    {
                        TypeID = p.TypeID,
                        TypeName = p.TypeName,
                    }).ToList();
                    // Country list.
                    this.dsCountry = this.dataConn.Country.Select(c => new 
                    {
                        CountryCode = c.CountryCode,
                        CountryName = c.CountryName,
                    }).ToList();
                    // Budget item list.
                    this.dsBudgetItemList = this.dataConn.BudgetItem.Select(c => new 
                    {
                        BudgetItemID = c.BudgetItemID,
                        BudgetItemCode = c.BudgetItemCode,
                        BudgetItemDescription = c.BudgetItemDescription,
                    }).OrderBy(o => o.BudgetItemCode).ToList();
                    // Partner types tax list.
                    this.dsPartnerTypeTax = this.dataConn.PartnerTypeTax.Select(c => new 
                    {
                        TaxTypeID = c.TaxTypeID,
                        TaxTypeName = c.TaxTypeName,
                    }).ToList();
                    // Tax types list.
                    this.dsTaxType = this.dataConn.tjdTaxType.Select(c => new 
                    {
                        TaxTypeID = (((int?)c.TaxTypePercent) ?? -1),
                        TaxTypeName = c.TaxTypeName,
                    }).ToList();
                    // Country Regions.
                    this.dsCountryRegion = this.dataConn.CountryRegion.Select(c => new 
                    {
                        CountryRegionID = c.CountryRegionID,
                        CountryRegionName = c.CountryRegionName,
                    }).ToList();
                    // Account List.
                    bool businessAccountPlan = this.dataConn.tjdDatabasePublicData.Any(c => ((c.DataID == 700) 
                                    && (c.Description == "Uzņēmumu")));
                    // businessAccountPlan is true only when tjdDatabasePublicData has a row with
                    // DataID 700 and exactly that Description, and only accounts whose
                    // AccountPlanIsBussiness equals the flag are kept. Accounts with ID 0, 1 or 2
                    // are always dropped. The 682 clause removes a row only when its code, ID and
                    // name all match at once; an account with ID 682 but a different code stays in
                    // the list. The result is sorted by AccountCode, and dsAccount gets no lookup
                    // editor in this method.
                    this.dsAccount = this.dataConn.Account.Where(f => ((f.AccountID != 2) 
                                    && ((f.AccountID != 0) 
                                    && ((f.AccountID != 1) 
                                    && (!((f.AccountCode == "...") 
                                    && ((f.AccountID == 682) 
                                    && (f.AccountName == "Budžeta iestāžu konti"))) 
                                    && (f.AccountPlanIsBussiness == businessAccountPlan)))))).OrderBy(c => c.AccountCode).ToList();
                    // Partner table lookup editor (cboPartnerList).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit4)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit4)).DisplayMember = "Name";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit4)).ValueMember = "PartnerID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit4)).DataSource = this.dsPartnerList;
                    // With HideTextEditor set above, the user cannot type into the cell and can
                    // only pick from the popup. The filter stores PartnerID while the cell shows
                    // Name.
                    repositoryItemLookUpEdit4.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit4)).NullText = " ";
                    // The new editor replaces whatever cboPartnerList held before; anything still
                    // holding the old instance is not updated by this method.
                    this.cboPartnerList = repositoryItemLookUpEdit4;
                    // PopulateColumns builds the popup columns from the DataSource assigned above,
                    // so DataSource must be set first. For dsPartnerList this gives PartnerID at
                    // index 0 and Name at index 1.
                    this.cboPartnerList.PopulateColumns();
                    // Hiding index 0 keeps the ID as the stored value while the popup lists only
                    // names, already sorted alphabetically by the query.
                    this.cboPartnerList.Columns[0].Visible = false;
                    this.cboPartnerList.Columns[1].Visible = true;
                    this.cboPartnerList.Columns[1].Caption = "Partneris";
                    // Country Region lookup editor (cboCountryRegion)
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit10)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit10)).DisplayMember = "CountryRegionName";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit10)).ValueMember = "CountryRegionID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit10)).DataSource = this.dsCountryRegion;
                    // Regions are keyed by CountryRegionID and shown by CountryRegionName; the ID
                    // column at index 0 is hidden below.
                    repositoryItemLookUpEdit10.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit10)).NullText = " ";
                    this.cboCountryRegion = repositoryItemLookUpEdit10;
                    this.cboCountryRegion.PopulateColumns();
                    // Captions are display text only; what the filter stores depends solely on
                    // ValueMember.
                    this.cboCountryRegion.Columns[0].Visible = false;
                    this.cboCountryRegion.Columns[1].Visible = true;
                    this.cboCountryRegion.Columns[1].Caption = "Partneris";
                    // TaxType lookup editor (cboTaxType).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit14 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit14)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit14)).DisplayMember = "TaxTypeName";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit14)).ValueMember = "TaxTypeID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit14)).DataSource = this.dsTaxType;
                    // The value member here is not a row ID: the projection filled TaxTypeID from
                    // TaxTypePercent, using -1 when that is null. A tax type with percent 21
                    // therefore stores 21 in the filter. Two tax types with the same percent share
                    // one key, so a stored value cannot tell them apart.
                    repositoryItemLookUpEdit14.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit14)).NullText = " ";
                    this.cboTaxType = repositoryItemLookUpEdit14;
                    this.cboTaxType.PopulateColumns();
                    this.cboTaxType.Columns[0].Visible = false;
                    this.cboTaxType.Columns[1].Visible = true;
                    this.cboTaxType.Columns[1].Caption = "PVN likme";
                    // PartnerTypeTax lookup editor (cboPartnerTypeTax).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit7)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit7)).DisplayMember = "TaxTypeName";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit7)).ValueMember = "TaxTypeID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit7)).DataSource = this.dsPartnerTypeTax;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit7)).NullText = " ";
                    // This editor's TaxTypeID comes from PartnerTypeTax rows, not from the
                    // percent-based key of cboTaxType, so values from the two editors are not
                    // interchangeable.
                    repositoryItemLookUpEdit7.PopupWidth = 120;
                    this.cboPartnerTypeTax = repositoryItemLookUpEdit7;
                    this.cboPartnerTypeTax.PopulateColumns();
                    this.cboPartnerTypeTax.Columns[0].Visible = false;
                    this.cboPartnerTypeTax.Columns[1].Visible = true;
                    this.cboPartnerTypeTax.Columns[1].Caption = "Partnera nodokļu maksātāja statuss";
                    // BudgetItem lookup editor (cboBudgetItem).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit8)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit8)).DisplayMember = "BudgetItemCode";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit8)).ValueMember = "BudgetItemID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit8)).DataSource = this.dsBudgetItemList;
                    // cboBudgetItem and cboBudgetItemName below use the same dsBudgetItemList
                    // object, and both store BudgetItemID. A value picked in one therefore
                    // resolves in the other; they differ only in the text shown in the cell.
                    repositoryItemLookUpEdit8.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit8)).NullText = " ";
                    this.cboBudgetItem = repositoryItemLookUpEdit8;
                    this.cboBudgetItem.PopulateColumns();
                    // For this projection index 0 is BudgetItemID, 1 is BudgetItemCode and 2 is
                    // BudgetItemDescription. The ID is hidden, so the popup shows code and
                    // description while the cell shows the code.
                    this.cboBudgetItem.Columns[0].Visible = false;
                    this.cboBudgetItem.Columns[1].Visible = true;
                    this.cboBudgetItem.Columns[1].Caption = "Kods";
                    // The code column is widened to 140; the description column at index 2 keeps
                    // its default width and stays visible.
                    this.cboBudgetItem.Columns[1].Width = 140;
                    this.cboBudgetItem.Columns[2].Caption = "Nosaukums";
                    // BudgetItemDescription lookup editor (cboBudgetItemName).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit11 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit11)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit11)).DisplayMember = "BudgetItemDescription";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit11)).ValueMember = "BudgetItemID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit11)).DataSource = this.dsBudgetItemList;
                    repositoryItemLookUpEdit11.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit11)).NullText = " ";
                    // Same list and key as cboBudgetItem, but with DisplayMember set to the
                    // description, so the cell shows the item's description.
                    this.cboBudgetItemName = repositoryItemLookUpEdit11;
                    this.cboBudgetItemName.PopulateColumns();
                    // Both the ID and the code columns are hidden here, leaving only the
                    // description at index 2 visible in the popup.
                    this.cboBudgetItemName.Columns[0].Visible = false;
                    this.cboBudgetItemName.Columns[1].Visible = false;
                    this.cboBudgetItemName.Columns[1].Width = 140;
                    this.cboBudgetItemName.Columns[2].Caption = "Nosaukums";
                    // Country lookup editor (cboCountry).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit15 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit15)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit15)).DisplayMember = "CountryCode";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit15)).ValueMember = "CountryCode";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit15)).DataSource = this.dsCountry;
                    // Country uses CountryCode as both display and value member, so the filter
                    // stores the code string itself rather than a numeric ID. Its popup width is
                    // 60, where the other editors use 120.
                    repositoryItemLookUpEdit15.PopupWidth = 60;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit15)).NullText = " ";
                    this.cboCountry = repositoryItemLookUpEdit15;
                    this.cboCountry.PopulateColumns();
                    // No column is hidden in this popup: index 0 is the code and index 1 the
                    // country name, and each gets its own caption.
                    this.cboCountry.Columns[0].Visible = true;
                    this.cboCountry.Columns[1].Visible = true;
                    this.cboCountry.Columns[0].Caption = "Kods";
                    this.cboCountry.Columns[1].Caption = "Valsts";
                    // PartnerType lookup editor (cboPartnerTypeList).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit2)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit2)).DisplayMember = "TypeName";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit2)).ValueMember = "TypeID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit2)).DataSource = this.dsPartnerTypeList;
                    // Partner types are keyed by TypeID and displayed by TypeName from
                    // dsPartnerTypeList.
                    repositoryItemLookUpEdit2.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit2)).NullText = " ";
                    this.cboPartnerTypeList = repositoryItemLookUpEdit2;
                    this.cboPartnerTypeList.PopulateColumns();
                    this.cboPartnerTypeList.Columns[0].Visible = false;
                    this.cboPartnerTypeList.Columns[1].Visible = true;
                    this.cboPartnerTypeList.Columns[1].Caption = "Partnera tips";
                    // Type of person lookup editor (cboPersonType).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit1)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit1)).DisplayMember = "text";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit1)).ValueMember = "id";
                    // Person type has no database list. Its DataSource is the fixed three-item
                    // array assigned below, and it is still set before PopulateColumns so the
                    // columns can be built from the array's id and text properties.
                    repositoryItemLookUpEdit1.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit1)).NullText = " ";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit1)).DataSource = new object[] {
                            new {
                                // The ids 0, 1 and 2 are the values the filter stores; renumbering
                                // them would make already-stored filter lines point to a different
                                // person type.
                                id = 0,
                                text = "Juridiska persona"},
                            new {
                                id = 1,
                                text = "Fiziska persona"},
                            new {
                                id = 2,
                                text = "Darbinieks"}};
                    this.cboPersonType = repositoryItemLookUpEdit1;
                    this.cboPersonType.PopulateColumns();
                    // The array's first property, id, becomes index 0 and is hidden, so only the
                    // text is listed.
                    this.cboPersonType.Columns[0].Visible = false;
                    this.cboPersonType.Columns[1].Visible = true;
                    this.cboPersonType.Columns[1].Caption = "Juridiska p/fiziska p/darbinieks";
                    // Currency lookup editor (cboCurrency).
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit5)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit5)).DisplayMember = "CurrencyCode";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit5)).ValueMember = "CurrencyID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit5)).DataSource = this.dsCurrencyList;
                    // Currency stores CurrencyID and displays CurrencyCode in the cell.
                    repositoryItemLookUpEdit5.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit5)).NullText = " ";
                    this.cboCurrency = repositoryItemLookUpEdit5;
                    this.cboCurrency.PopulateColumns();
                    this.cboCurrency.Columns[0].Visible = false;
                    this.cboCurrency.Columns[1].Visible = true;
                    this.cboCurrency.Columns[1].Caption = "Kods";
                    // Index 2 is Description, made visible with its own caption so the popup lists
                    // both code and description.
                    this.cboCurrency.Columns[2].Visible = true;
                    this.cboCurrency.Columns[2].Caption = "Apraksts";
                    // DocumentType lookup editor (cboDocumentTypeList)
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit6)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit6)).DisplayMember = "TypeName";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit6)).ValueMember = "DocumentTypeID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit6)).DataSource = this.dsDocumentTypeList;
                    // Document types are keyed by DocumentTypeID and shown by TypeName.
                    repositoryItemLookUpEdit6.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit6)).NullText = " ";
                    this.cboDocumentTypeList = repositoryItemLookUpEdit6;
                    this.cboDocumentTypeList.PopulateColumns();
                    this.cboDocumentTypeList.Columns[0].Visible = false;
                    this.cboDocumentTypeList.Columns[1].Visible = true;
                    this.cboDocumentTypeList.Columns[1].Caption = "Dokumenta tips";
                    // The document group editor is built the same way from dsDocumentGroupList and
                    // stored in cboDocumentGroup. As the last step in the try block, it is
                    // replaced only when every query and every earlier editor succeeded.
                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                    ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(repositoryItemLookUpEdit9)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit9)).DisplayMember = "GroupName";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit9)).ValueMember = "DocumentGroupID";
                    ((DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase)(repositoryItemLookUpEdit9)).DataSource = this.dsDocumentGroupList;
                    repositoryItemLookUpEdit9.PopupWidth = 120;
                    ((DevExpress.XtraEditors.Repository.RepositoryItem)(repositoryItemLookUpEdit9)).NullText = " ";
                    this.cboDocumentGroup = repositoryItemLookUpEdit9;
                    this.cboDocumentGroup.PopulateColumns();
                    this.cboDocumentGroup.Columns[0].Visible = false;
                    this.cboDocumentGroup.Columns[1].Visible = true;
                    this.cboDocumentGroup.Columns[1].Caption = "Dokumenta grupa";
                }
                catch (System.Exception) {
                    // Any exception from the queries or the editor setup lands here; the user sees
                    // an error box and the method returns normally. bFilterList may already hold
                    // the new filter lines, while later lists and editors keep their values from
                    // before this call.
                    Lorlarex.Win.Forms.MessageBox.LorlarexMessageBox.Show("Neizdevās ielādēt lauku atlasi, lūdzu mēģiniet vēlreiz!", "Kļūda", Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxButtons.OK, Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxIcon.Error);
                }
            }
            else {
                // Without a connection, a row or its filter, the filter line list is set to null;
                // the reference lists and cbo editors are left as a previous call set them.
                this.bFilterList = null;
            }
        }
        
        #endregion
    }
}
