/*
 * Settings panel for warehouse options. On Load it fills each lookup, either from a data list
 * (document trade types, price types, warehouses, cargo carriers) or from a small fixed value/text
 * DataTable. Check-box handlers keep dependent editors enabled or disabled, and numeric handlers
 * bound-check or sign-correct what the user types. The itemReservation flag ties two methods
 * together: lokItemReservation_EditValueChanging sets it once the user confirms a change, and
 * ItemReservationDataUpdate later reads it and compares against DatabaseValues to decide whether
 * the store-document recalculation runs. Load reads the session's default currency to choose row
 * texts and captions.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Lorlarex.Data;
using Lorlarex.Data.ConfigurationData;
using Lorlarex.Data.DataObjects;
using Lorlarex.Win.Configuration.Interfaces;
using Lorlarex.Win.CustomControls;
using Lorlarex.Win.Forms.MessageBox;
using System;
using System.Data;
using System.Windows.Forms;

namespace Lorlarex.Win.Configuration
{
    public partial class UCWarehouse : UserControl, IBasePanel
    {
        #region Variables

        /// <summary>
        /// Upper bound for DropDownRows on every lookup, so long lists scroll instead of growing.
        /// For example, 20 warehouses show 16 rows, while 5 warehouses show 5.
        /// </summary>
        private const int dropDownItems = 16;

        /// <summary>
        /// The list objects are kept as fields because they stay bound as DataSource of their
        /// lookups after Load.
        /// </summary>
        private StoreDocTradeTypeList storeDocTradeTypeList = new StoreDocTradeTypeList();
        private ProductPriceTypeList productPriceTypeList = new ProductPriceTypeList();
        private WarehouseList defaultWarehouseList = new WarehouseList();
        private CargoCarrierList cargoCarrierList = new CargoCarrierList();
        /// <summary>
        /// Taken at construction and used in Load for the default currency;
        /// ItemReservationDataUpdate replaces it with a fresh GetDbSession result before repairing.
        /// </summary>
        private DbSession session = DbSession.GetDbSession();
        /// <summary>
        /// Filled only inside ItemReservationDataUpdate; it holds the stored settings that the
        /// current lookup value is compared against.
        /// </summary>
        private DatabaseValues dbOldValues;
        /// <summary>
        /// Becomes true only after the user confirms a reservation-mode change; nothing shown
        /// resets it to false.
        /// </summary>
        private bool itemReservation = false;

        private DocumentTemplateList documentTemplateList = new DocumentTemplateList();

        #endregion Variables

        #region Constructors

        public UCWarehouse()
        {
            InitializeComponent();

            // The whole e-mail group is disabled for limited or expired sessions. A disabled
            // container disables its children, so the per-control toggling in
            // chkUserStoreDocSendEmail_CheckedChanged has no visible effect then.
            grpSendEmail.Enabled = !(DbSession.IsLimited || DbSession.IsExpired);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Public so other code can call it as well as the event. When the editor reports
        /// IsModified, defaults are written into the dependent boxes; otherwise only enabled states
        /// are synced, so values loaded from settings are not overwritten.
        /// </summary>
        public void chkTimberInventory_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTimberInventory.IsModified)
            {
                // Turning timber on enables both sub-options and sets show-sum on and
                // VAT-in-payment off. The default document type is unlocked and reset to 1 only
                // when fuel is off, because with fuel on that lookup is already active.
                if (chkTimberInventory.Checked == true)
                {
                    chkTimberShowSum.Enabled = true;
                    chkIncludeVATPayment.Enabled = true;
                    chkTimberShowSum.Checked = true;
                    chkIncludeVATPayment.Checked = false;
                    if (chkFuelInventory.Checked == false)
                    {
                        lokDefaultDocumentType.Enabled = true;
                        lokDefaultDocumentType.EditValue = 1;
                    }
                }
                else
                {
                    // Turning timber off disables the sub-options but leaves both checked. With
                    // fuel also off, the document type is locked and reset to 1.
                    chkTimberShowSum.Enabled = false;
                    chkIncludeVATPayment.Enabled = false;
                    chkTimberShowSum.Checked = true;
                    chkIncludeVATPayment.Checked = true;
                    if (chkFuelInventory.Checked == false)
                    {
                        lokDefaultDocumentType.Enabled = false;
                        lokDefaultDocumentType.EditValue = 1;
                    }
                    else
                    {
                        Convert.ToInt32(lokDefaultDocumentType.EditValue);
                    }
                }
            }
            else
            {
                // Unmodified path, taken for example when values are assigned while loading:
                // enabled states follow the boxes, but no Checked or EditValue is changed.
                if (chkTimberInventory.Checked == true)
                {
                    chkTimberShowSum.Enabled = true;
                    chkIncludeVATPayment.Enabled = true;
                    if (chkFuelInventory.Checked == false)
                    {
                        lokDefaultDocumentType.Enabled = true;
                    }
                }
                else
                {
                    chkTimberShowSum.Enabled = false;
                    chkIncludeVATPayment.Enabled = false;
                    if (chkFuelInventory.Checked == false)
                    {
                        lokDefaultDocumentType.Enabled = false;
                    }
                    else
                    {
                        Convert.ToInt32(lokDefaultDocumentType.EditValue);
                    }
                }
            }
        }

        /// <summary>
        /// Controls.Find is called with searchAllChildren true because every lookup sits inside a
        /// group box. Indexing [0] throws IndexOutOfRangeException if a designer name no longer
        /// matches the string, so a rename must be made in both places.
        /// </summary>
        private void UCWarehouse_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            // Reservation lookup rows: value 0 and value -1, each with a Latvian description.
            dt.Rows.Add(0, "Tikai no apstiprinātiem vai kontētiem dokumentiem");
            dt.Rows.Add(-1, "Tikai no ievadītiem, apstiprinātiem vai kontētiem dokumentiem");
            LookUpEdit leii = ((LookUpEdit)Controls.Find("lokItemReservation", true)[0]);
            ComboPropertySetting(leii, dt);

            LookUpEdit leddt = ((LookUpEdit)Controls.Find("lokDefaultDocumentType", true)[0]);
            // LoadData must run before binding, because DropDownRows is computed from Count and
            // PopulateColumns builds columns from the bound items. Columns["StoreDocTradeTypeID"]
            // then needs that property to exist in the list items.
            storeDocTradeTypeList.LoadData();
            leddt.Properties.DataSource = storeDocTradeTypeList;
            leddt.Properties.DropDownRows = storeDocTradeTypeList.Count > dropDownItems ? dropDownItems : storeDocTradeTypeList.Count;
            leddt.Properties.PopulateColumns();
            leddt.Properties.DisplayMember = "TypeName";
            leddt.Properties.ValueMember = "StoreDocTradeTypeID";
            leddt.Properties.Columns["StoreDocTradeTypeID"].Visible = false;
            leddt.Properties.ShowHeader = false;

            LookUpEdit ledpt = ((LookUpEdit)Controls.Find("lokUserDefaultPriceType", true)[0]);
            productPriceTypeList.LoadData();
            ledpt.Properties.DataSource = productPriceTypeList;
            // Same bind pattern as above: data first, row count capped at dropDownItems, columns
            // generated, then the ID column hidden so only TypeName shows.
            ledpt.Properties.DropDownRows = productPriceTypeList.Count > dropDownItems ? dropDownItems : productPriceTypeList.Count;
            ledpt.Properties.PopulateColumns();
            ledpt.Properties.DisplayMember = "TypeName";
            ledpt.Properties.ValueMember = "TypeID";
            ledpt.Properties.Columns["TypeID"].Visible = false;
            ledpt.Properties.ShowHeader = false;

            LookUpEdit led = ((LookUpEdit)Controls.Find("lokUserDefaultWarehouse", true)[0]);
            defaultWarehouseList.LoadData();
            led.Properties.DataSource = defaultWarehouseList;
            led.Properties.DropDownRows = defaultWarehouseList.Count > dropDownItems ? dropDownItems : defaultWarehouseList.Count;
            led.Properties.PopulateColumns();
            led.Properties.DisplayMember = "PartnerName";
            led.Properties.ValueMember = "PartnerID";
            led.Properties.Columns["PartnerID"].Visible = false;
            led.Properties.ShowHeader = false;

            dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            // Sum-calculation choices use values 0 and -1, the same pairing as the reservation
            // table.
            dt.Rows.Add(0, "Cenas");
            dt.Rows.Add(-1, "Cenas ar nodokli");
            LookUpEdit lest = ((LookUpEdit)Controls.Find("lokUserDefaultSumCalculateFrom", true)[0]);
            ComboPropertySetting(lest, dt);

            dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            dt.Rows.Add(1, "Cena");
            dt.Rows.Add(2, "Cena ar atlaidēm");
            dt.Rows.Add(3, "Uzskaites vērtība");
            LookUpEdit lecdp = ((LookUpEdit)Controls.Find("lokUserCatalogPriceDocumentPrice", true)[0]);
            ComboPropertySetting(lecdp, dt);

            dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            // Row texts depend on the currency code. If the code is neither "LVL" nor "EUR", the
            // table stays empty and ComboPropertySetting sets DropDownRows to 0.
            if (session.GetDefaultCurrency() == "LVL")
            {
                dt.Rows.Add(1, "Cena (cenu katalogs)");
                dt.Rows.Add(2, "Uzskaites vērtība LVL");
                dt.Rows.Add(3, "Cena");
                dt.Rows.Add(4, "Cena LVL");
            }
            else if (session.GetDefaultCurrency() == "EUR")
            {
                dt.Rows.Add(1, "Cena (cenu katalogs)");
                dt.Rows.Add(2, "Uzskaites vērtība EUR");
                dt.Rows.Add(3, "Cena");
                dt.Rows.Add(4, "Cena EUR");
            }
            LookUpEdit lecs = ((LookUpEdit)Controls.Find("lokUserItemChoiseApply", true)[0]);
            ComboPropertySetting(lecs, dt);

            dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            // Item-choice lookup values run 1 to 4; value 4 is the combined search by all three
            // keys.
            dt.Rows.Add(1, "Svītrkoda");
            dt.Rows.Add(2, "Koda");
            dt.Rows.Add(3, @"Nosaukuma");
            dt.Rows.Add(4, "Svītrkoda, koda un nosaukuma");
            LookUpEdit leca = ((LookUpEdit)Controls.Find("lokUserItemChoiseAfter", true)[0]);
            ComboPropertySetting(leca, dt);

            dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            dt.Rows.Add(1, "Pavadzīmes");
            dt.Rows.Add(2, "Pasūtījumi");
            LookUpEdit leco = ((LookUpEdit)Controls.Find("lokUserItemChoiseOffer", true)[0]);
            ComboPropertySetting(leco, dt);

            LookUpEdit led2 = ((LookUpEdit)Controls.Find("lokUserDefaultCargoCarrier", true)[0]);
            cargoCarrierList.LoadData();
            led2.Properties.DataSource = cargoCarrierList;
            led2.Properties.DropDownRows = cargoCarrierList.Count > dropDownItems ? dropDownItems : cargoCarrierList.Count;
            led2.Properties.PopulateColumns();
            led2.Properties.DisplayMember = "PartnerName";
            led2.Properties.ValueMember = "PartnerID";
            led2.Properties.Columns["PartnerID"].Visible = false;
            led2.Properties.ShowHeader = false;

            dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            // Rows are added in value order 1, 3, 2, 4, 5, 10, and the drop-down shows them in
            // that insertion order, not sorted by value. The same six rows are rebuilt as separate
            // tables for the bill and other-document lookups, so each lookup owns its own
            // DataSource.
            dt.Rows.Add(1, "Standartveidlapas (latviski)");
            dt.Rows.Add(3, "Standartveidlapas (angliski)");
            dt.Rows.Add(2, "Stingrās uzskaites veidlapas");
            dt.Rows.Add(4, "Kokmateriālu stingrās uzskaites veidlapas");
            dt.Rows.Add(5, "Degvielas uzskaites veidlapas");
            dt.Rows.Add(10, "Veidne");
            LookUpEdit lpssd = ((LookUpEdit)Controls.Find("lokUserPrintSellingStoreDoc", true)[0]);
            ComboPropertySetting(lpssd, dt);

            dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            dt.Rows.Add(1, "Standartveidlapas (latviski)");
            dt.Rows.Add(3, "Standartveidlapas (angliski)");
            dt.Rows.Add(2, "Stingrās uzskaites veidlapas");
            dt.Rows.Add(4, "Kokmateriālu stingrās uzskaites veidlapas");
            dt.Rows.Add(5, "Degvielas uzskaites veidlapas");
            dt.Rows.Add(10, "Veidne");
            LookUpEdit lpb = ((LookUpEdit)Controls.Find("lokUserPrintBill", true)[0]);
            ComboPropertySetting(lpb, dt);

            dt = new DataTable();
            dt.Columns.Add("Value", typeof(int));
            dt.Columns.Add("Text", typeof(string));
            dt.Rows.Add(1, "Standartveidlapas (latviski)");
            dt.Rows.Add(3, "Standartveidlapas (angliski)");
            dt.Rows.Add(2, "Stingrās uzskaites veidlapas");
            dt.Rows.Add(4, "Kokmateriālu stingrās uzskaites veidlapas");
            dt.Rows.Add(5, "Degvielas uzskaites veidlapas");
            dt.Rows.Add(10, "Veidne");
            LookUpEdit lpod = ((LookUpEdit)Controls.Find("lokUserPrintOtherDocument", true)[0]);
            ComboPropertySetting(lpod, dt);

            // Captions change with the default currency: the total check box names that currency,
            // and the payment check box names the other one. For any other currency the designer
            // captions remain.
            if (session.GetDefaultCurrency() == "LVL")
            {
                chkUserShowEurTotal.Text = "Rādīt LVL kopsummas";
                chkUserPaymentIncludeSumEur.Text = "Izdrukā iekļaut apmaksas summu EUR";
            }
            else if (session.GetDefaultCurrency() == "EUR")
            {
                chkUserShowEurTotal.Text = "Rādīt EUR kopsummas";
                chkUserPaymentIncludeSumEur.Text = "Izdrukā iekļaut apmaksas summu LVL";
            }
        }

        /// <summary>
        /// Binds a two-column DataTable to a lookup; the table must have columns named "Value" and
        /// "Text". PopulateColumns has to run after DataSource is set, so that the "Value" column
        /// exists before it is hidden. Example: a 6-row table gives DropDownRows 6, and a 20-row
        /// table would give 16.
        /// </summary>
        private void ComboPropertySetting(LookUpEdit lok, DataTable dt)
        {
            lok.Properties.DropDownRows = dt.Rows.Count > dropDownItems ? dropDownItems : dt.Rows.Count;
            lok.Properties.DisplayMember = "Text";
            lok.Properties.ValueMember = "Value";
            lok.Properties.DataSource = dt;
            lok.Properties.PopulateColumns();
            lok.Properties.Columns["Value"].Visible = false;
            lok.Properties.ShowHeader = false;
        }

        /// <summary>
        /// Public sync of enabled states from the current check values, without changing any value.
        /// Unlike the timber handler, it only ever disables lokDefaultDocumentType and never
        /// enables it.
        /// </summary>
        public void CheckTimberValue()
        {
            if (chkTimberInventory.Checked == true)
            {
                chkIncludeVATPayment.Enabled = true;
                chkTimberShowSum.Enabled = true;
            }
            else
            {
                chkIncludeVATPayment.Enabled = false;
                chkTimberShowSum.Enabled = false;
                if (chkFuelInventory.Checked == false)
                {
                    lokDefaultDocumentType.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Only the database group follows the admin flag; grpUser remains editable for all users.
        /// </summary>
        public void SetAdminPriviliges(bool isAdmin)
        {
            grpDatabase.Enabled = isAdmin;
        }

        /// <summary>
        /// Three cases are handled. With fuel only, the document type unlocks. With timber only, a
        /// value of 3 is reset to 1 and the enabled state is left alone. With neither, the lookup
        /// locks. With both checked, nothing changes. This handler has no IsModified split, so it
        /// also runs for programmatic changes.
        /// </summary>
        private void chkFuelInventory_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFuelInventory.Checked == true && chkTimberInventory.Checked == false)
            {
                lokDefaultDocumentType.Enabled = true;
            }
            else if (chkFuelInventory.Checked == false && chkTimberInventory.Checked == true)
            {
                if (Convert.ToInt32(lokDefaultDocumentType.EditValue) == 3)
                {
                    lokDefaultDocumentType.EditValue = 1;
                }
            }
            else if (chkFuelInventory.Checked == false && chkTimberInventory.Checked == false)
            {
                lokDefaultDocumentType.Enabled = false;
            }
        }

        /// <summary>
        /// The prompt appears only when an existing value is being replaced; the first assignment
        /// from null at load time passes silently. Answering No cancels the edit, so the lookup
        /// keeps its previous value.
        /// </summary>
        private void lokItemReservation_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.OldValue != e.NewValue && e.OldValue != null)
            {
                if (Forms.MessageBox.LorlarexMessageBox.Show("Pēc parametra nomaiņas sistēma pārrēķinās preču atlikumu rezervēšanai. Pārrēķins (konfigurāciju aizverot) aizņems dažas minūtes. Vēlaties turpināt?", Forms.MessageBox.LorlarexMessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    itemReservation = true;
                }
                else
                {
                    // Cancelling the change leaves the previous reservation mode in the lookup, so
                    // the flag stays as that value left it: still set after a confirmed change.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Meant to run when the configuration closes. The recalculation runs only if the user
        /// confirmed a change and the lookup's text differs from the stored "ItemReservation"
        /// entry. Example: stored "0", the user confirms -1, and "-1" differs, so StoreDocRepair(0)
        /// runs. If the user confirms and then switches back to 0, the flag stays true but the
        /// strings match, so no repair runs.
        /// </summary>
        public void ItemReservationDataUpdate()
        {
            dbOldValues = DatabaseValues.GetDatabaseOldValuesInstance();
            if (itemReservation == true)
            {
                if (lokItemReservation.EditValue.ToString() != dbOldValues["ItemReservation"])
                {
                    session = DbSession.GetDbSession();
                    session.StoreDocRepair(0);
                }
            }
        }

        /// <summary>
        /// Horizontal date shift must lie in -1..3 inclusive, so 3.5 or -1.2 prompt and 3 does not.
        /// A null EditValue converts to 0 and passes. The check runs on every change and again on
        /// Leave, and Focus returns the cursor to the field.
        /// </summary>
        private void txtUserDateShiftHor_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(txtUserDateShiftHor.EditValue) > 3 || Convert.ToDecimal(txtUserDateShiftHor.EditValue) < -1)
            {
                LorlarexMessageBox.Show("Datuma horizontālai nobīdei jābūt robežās no -1 līdz 3 centimetri!", LorlarexMessageBoxIcon.Information);
                txtUserDateShiftHor.Focus();
            }
        }

        private void txtUserDateShiftHor_Leave(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(txtUserDateShiftHor.EditValue) > 3 || Convert.ToDecimal(txtUserDateShiftHor.EditValue) < -1)
            {
                LorlarexMessageBox.Show("Datuma horizontālai nobīdei jābūt robežās no -1 līdz 3 centimetri!", LorlarexMessageBoxIcon.Information);
                txtUserDateShiftHor.Focus();
            }
        }

        /// <summary>
        /// Vertical date shift uses the same -1..3 bounds and the same change and Leave pair as the
        /// horizontal one.
        /// </summary>
        private void txtUserDateShiftVer_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(txtUserDateShiftVer.EditValue) > 3 || Convert.ToDecimal(txtUserDateShiftVer.EditValue) < -1)
            {
                LorlarexMessageBox.Show("Datuma vertikālai nobīdei jābūt robežās no -1 līdz 3 centimetri!", LorlarexMessageBoxIcon.Information);
                txtUserDateShiftVer.Focus();
            }
        }

        /// <summary>
        /// Information shift is bounded 0..10 inclusive, for example 10.5 or -0.5 prompt. Unlike
        /// the date shifts, negatives are rejected.
        /// </summary>
        private void txtUserInformationShiftStandard_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(txtUserInformationShiftStandard.EditValue) > 10 || Convert.ToDecimal(txtUserInformationShiftStandard.EditValue) < 0)
            {
                LorlarexMessageBox.Show("Informācijas vertikālai nobīdei jābūt robežās no 0 līdz 10 centimetri!", LorlarexMessageBoxIcon.Information);
                txtUserInformationShiftStandard.Focus();
            }
        }

        private void txtUserDateShiftVer_Leave(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(txtUserDateShiftVer.EditValue) > 3 || Convert.ToDecimal(txtUserDateShiftVer.EditValue) < -1)
            {
                LorlarexMessageBox.Show("Datuma vertikālai nobīdei jābūt robežās no -1 līdz 3 centimetri!", LorlarexMessageBoxIcon.Information);
                txtUserDateShiftVer.Focus();
            }
        }

        private void txtUserInformationShiftStandard_Leave(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(txtUserInformationShiftStandard.EditValue) > 10 || Convert.ToDecimal(txtUserInformationShiftStandard.EditValue) < 0)
            {
                LorlarexMessageBox.Show("Informācijas vertikālai nobīdei jābūt robežās no 0 līdz 10 centimetri!", LorlarexMessageBoxIcon.Information);
                txtUserInformationShiftStandard.Focus();
            }
        }

        /// <summary>
        /// A negative markup is flipped to positive, so -15 becomes 15. Assigning EditValue raises
        /// this handler again, which then sees 15 and stops. A null value converts to 0 and is left
        /// alone.
        /// </summary>
        private void txtPriceMark_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(txtPriceMark.EditValue) < 0)
            {
                txtPriceMark.EditValue = Convert.ToInt32(txtPriceMark.EditValue) * (-1);
            }
        }

        /// <summary>
        /// Same sign correction for the payment term: -30 becomes 30, and the re-raised event finds
        /// it non-negative.
        /// </summary>
        private void txtPaymentTerm_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(txtPaymentTerm.EditValue) < 0)
            {
                txtPaymentTerm.EditValue = Convert.ToInt32(txtPaymentTerm.EditValue) * (-1);
            }
        }

        #endregion Methods

        private void grpUser_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The five e-mail editors and their five labels are switched together. The send check box
        /// itself and the e-invoice check box are not touched, so they remain usable either way.
        /// </summary>
        private void chkUserStoreDocSendEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUserStoreDocSendEmail.Checked == true)
            {
                txtUserStoreDocEmailBodyFile.Enabled = true;
                txtUserStoreDocEmailSubject.Enabled = true;
                txtUserStoreDocEmailTmpDir.Enabled = true;
                txtUserStoreDocEmailSentOnBehalfOfName.Enabled = true;
                txtUserStoreDocEmailTemplateFile.Enabled = true;
                labelControl18.Enabled = true;
                labelControl19.Enabled = true;
                labelControl22.Enabled = true;
                labelControl23.Enabled = true;
                labelControl26.Enabled = true;

            }
            else
            {
                txtUserStoreDocEmailBodyFile.Enabled = false;
                txtUserStoreDocEmailSubject.Enabled = false;
                txtUserStoreDocEmailTmpDir.Enabled = false;
                txtUserStoreDocEmailSentOnBehalfOfName.Enabled = false;
                txtUserStoreDocEmailTemplateFile.Enabled = false;
                labelControl18.Enabled = false;
                labelControl19.Enabled = false;
                labelControl22.Enabled = false;
                labelControl23.Enabled = false;
                labelControl26.Enabled = false;
            }
        }

        private void txtUserStoreDocEmailBodyFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The field is passed by ref so the browse helper can write the chosen path into the
            // editor. The filter offers HTML files first, then all files.
            Lorlarex.Win.CustomControls.Browse.browseFile(ref txtUserStoreDocEmailBodyFile, "WEB|*.htm;*.html|Visi|*.*");
        }

        private void txtUserStoreDocEmailTmpDir_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Folder picker for the directory where the PDF files are built; the result goes into
            // the editor passed by ref.
            Lorlarex.Win.CustomControls.Browse.browseFolder(ref txtUserStoreDocEmailTmpDir);
        }

        private void txtUserStoreDocEmailTemplateFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The attachment template picker offers Word .doc/.docx files first, then all files.
            Lorlarex.Win.CustomControls.Browse.browseFile(ref txtUserStoreDocEmailTemplateFile, "DOC|*.doc;*.docx|Visi|*.*");
        }
    }
}
