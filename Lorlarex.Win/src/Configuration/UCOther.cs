/*
 * A settings page with one group of database-wide options and one of per-user options, including
 * SEB and Swedbank gateway file paths. The constructor opens the DbSession and creates the country
 * list before the designer builds the controls, so the Load handler can use both. On Load, each
 * lookup editor is filled: the default-country editor from CountryList, the rest from small
 * two-column Value/Text tables passed through ComboPropertySetting. SetAdminPriviliges and
 * CheckGateways are public, and nothing here calls them.
 */
using DevExpress.XtraEditors.Controls;
using Lorlarex.Data;
using Lorlarex.Data.DataObjects;
using Lorlarex.Win.CustomControls;
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;

namespace Lorlarex.Win.Configuration
{
    public partial class UCOther : UserControl, IBasePanel
    {
        /// <summary>
        /// Upper limit on visible drop-down rows; shorter lists show exactly their own row count.
        /// </summary>
        private const int dropDownItems = 16;
        CountryList countryList;
        DbSession session;
        public UCOther()
        {
            session = DbSession.GetDbSession();
            countryList = new CountryList();

            InitializeComponent();
        }
        private void UCOther_Load(object sender, EventArgs e)
        {
            // Controls.Find searches nested containers too, because each editor sits inside a
            // group box; if no control has this name, indexing [0] throws.
            DevExpress.XtraEditors.LookUpEdit lok = Controls.Find("lokDefaultCountryAdressBook", true)[0] as DevExpress.XtraEditors.LookUpEdit;

            countryList.LoadData();
            lok.Properties.DataSource = countryList;
            // For example, 40 countries give 16 visible rows and 5 countries give 5; the list must
            // be loaded first, or the count is taken from an empty list.
            lok.Properties.DropDownRows = countryList.Count > dropDownItems ? dropDownItems : countryList.Count;
            lok.Properties.PopulateColumns();
            lok.Properties.DisplayMember = "CountryName";
            lok.Properties.ValueMember = "CountryID";
            // PopulateColumns creates a column for each property, so the ID column is hidden
            // afterwards and only country names are shown.
            lok.Properties.Columns["CountryID"].Visible = false;
            lok.Properties.ShowHeader = false;

            DataTable dtFinanceDepreciation = new DataTable();
            dtFinanceDepreciation.Columns.Add("Value", typeof(Int32));
            dtFinanceDepreciation.Columns.Add("Text", typeof(String));

            dtFinanceDepreciation.Rows.Add(1, "%");
            dtFinanceDepreciation.Rows.Add(2, "mēn.");

            lok = Controls.Find("lokFinanceDepreciation", true)[0] as DevExpress.XtraEditors.LookUpEdit;
            ComboPropertySetting(lok, dtFinanceDepreciation);

            DataTable dtSumInWords = new DataTable();
            dtSumInWords.Columns.Add("Value", typeof(Int32));
            dtSumInWords.Columns.Add("Text", typeof(String));

            // Rows are added only for LVL or EUR; any other currency leaves this table empty, so
            // the editor gets no items and zero drop-down rows.
            if (session.GetDefaultCurrency() == "LVL")
            {
                dtSumInWords.Rows.Add(1, "Santīmi vārdiem (Trīs Ls, četri santīmi)");
                dtSumInWords.Rows.Add(2, "Santīmi cipariem (Trīs Ls, 4 santīmi)");
            }
            else if (session.GetDefaultCurrency() == "EUR")
            {
                dtSumInWords.Rows.Add(1, "Centi vārdiem (Trīs Eiro, četri centi)");
                dtSumInWords.Rows.Add(2, "Centi cipariem (Trīs Eiro, 4 centi)");
            }
            lok = Controls.Find("lokSumInWords", true)[0] as DevExpress.XtraEditors.LookUpEdit;
            ComboPropertySetting(lok, dtSumInWords);

            DataTable dtPrintReceipt = new DataTable();
            dtPrintReceipt.Columns.Add("Value", typeof(Int32));
            dtPrintReceipt.Columns.Add("Text", typeof(String));

            dtPrintReceipt.Rows.Add(1, "uz kases aparāta CHD2010");
            dtPrintReceipt.Rows.Add(2, "izmantojot sistēmu 'Kases aparāts'");

            lok = Controls.Find("lokPrintReceipt", true)[0] as DevExpress.XtraEditors.LookUpEdit;
            ComboPropertySetting(lok, dtPrintReceipt);

            DataTable dtComboDocumentReport = new DataTable();
            dtComboDocumentReport.Columns.Add("Value", typeof(Int32));
            dtComboDocumentReport.Columns.Add("Text", typeof(String));

            // This list uses -1 and 0 as its values, where the other tables start at 0 or 1, so
            // any stored value must match these numbers.
            dtComboDocumentReport.Rows.Add(-1, "Drukāt uz papīra");
            dtComboDocumentReport.Rows.Add(0, "Saformēt apskatei uz ekrāna");

            lok = Controls.Find("lokUserDocumentReport", true)[0] as DevExpress.XtraEditors.LookUpEdit;
            ComboPropertySetting(lok, dtComboDocumentReport);

            DataTable RibbonSum = new DataTable();
            RibbonSum.Columns.Add("Value", typeof(Int32));
            RibbonSum.Columns.Add("Text", typeof(String));

            RibbonSum.Rows.Add(0, "Nerādīt");
            RibbonSum.Rows.Add(1, "Realizācija");
            RibbonSum.Rows.Add(2, "Peļņa");

            lok = Controls.Find("lokUserRibbonSum", true)[0] as DevExpress.XtraEditors.LookUpEdit;
            ComboPropertySetting(lok, RibbonSum);

            DataTable cbUserCurrencyCanBeUsed = new DataTable();
            cbUserCurrencyCanBeUsed.Columns.Add("Value", typeof(Int32));
            cbUserCurrencyCanBeUsed.Columns.Add("Text", typeof(String));

            cbUserCurrencyCanBeUsed.Rows.Add(1, "WinHTTP (neizmanto proxy un MS Internet Explorer iestatījumus)");
            cbUserCurrencyCanBeUsed.Rows.Add(2, "Wininet (izmanto MS Internet Explorer iestatījumus)");

            lok = Controls.Find("lokUserCurrencyCanBeUsed", true)[0] as DevExpress.XtraEditors.LookUpEdit;
            ComboPropertySetting(lok, cbUserCurrencyCanBeUsed);
        }
        /// <summary>
        /// Binds a Value/Text table to a lookup editor: Text is displayed, Value is stored, and the
        /// list height is capped by dropDownItems. The table must have a column named Value, or the
        /// Columns lookup below fails.
        /// </summary>
        private void ComboPropertySetting(DevExpress.XtraEditors.LookUpEdit lok, DataTable dt)
        {
            lok.Properties.DropDownRows = dt.Rows.Count > dropDownItems ? dropDownItems : dt.Rows.Count;
            lok.Properties.DisplayMember = "Text";
            lok.Properties.ValueMember = "Value";
            lok.Properties.DataSource = dt;
            // Columns are generated only after DataSource is set, so these two lines must keep
            // this order.
            lok.Properties.PopulateColumns();
            lok.Properties.Columns["Value"].Visible = false;
            lok.Properties.ShowHeader = false;
        }

        /// <summary>
        /// Disabling the group also disables every control inside it, so non-admins cannot edit any
        /// database-wide setting.
        /// </summary>
        public void SetAdminPriviliges(bool isAdmin)
        {
            grpDatabase.Enabled = isAdmin;
        }

        private void txtUserSwedBankCert_ButtonClick_1(object sender, ButtonPressedEventArgs e)
        {
            // Each browse handler passes its own editor together with a filter of
            // description|pattern pairs. The handlers differ only in the extension: .cer, .p12,
            // .crt or .key.
            Browse.browseFile(ref txtUserSwedBankCert, "Sertifikāta fails|*.cer|Visi|*.*");
        }

        private void txtUserSwedErpCert_ButtonClick_1(object sender, ButtonPressedEventArgs e)
        {
            Browse.browseFile(ref txtUserSwedErpCert, "Sertifikāta fails|*.p12|Visi|*.*");
        }

        private void txtUserSebErpCert_ButtonClick_1(object sender, ButtonPressedEventArgs e)
        {
            Browse.browseFile(ref txtUserSebErpCert, "Sertifikāta fails|*.cer|Visi|*.*");
        }

        private void txtUserSebKey_ButtonClick_1(object sender, ButtonPressedEventArgs e)
        {
            Browse.browseFile(ref txtUserSebKey, "Atslēgas fails|*.key|Visi|*.*");
        }

        private void txtUserSebBankCert_ButtonClick_1(object sender, ButtonPressedEventArgs e)
        {
            Browse.browseFile(ref txtUserSebBankCert, "Sertifikāta fails|*.crt|Visi|*.*");
        }

        /// <summary>
        /// Hides each gateway group when its install directory is found under neither registry
        /// location. It only ever sets Visible to false, so a group hidden earlier stays hidden
        /// after a later call.
        /// </summary>
        public void CheckGateways()
        {
            // The Wow6432Node path is where a 32-bit install records its key on 64-bit Windows;
            // the second path covers the native view, so either install satisfies the check.
            string sebWow = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Tilde\Lorlarex2012\SEB", "InstallDir", null);
            string lorlarex64 = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Tilde\Lorlarex2012\SEB", "InstallDir", null);
            if (sebWow == null && lorlarex64 == null)
            {
                grpSebGateway.Visible = false;
            }

            string swedWow = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Tilde\Lorlarex2012\SGW", "InstallDir", null);
            // lorlarex64 is reused here, so the SEB result above must already have been used before
            // this line.
            lorlarex64 = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Tilde\Lorlarex2012\SGW", "InstallDir", null);
            // Same rule as SEB: Swedbank settings stay visible if either registry view has an
            // InstallDir value.
            if (swedWow == null && lorlarex64 == null)
            {
                grpSwedbankGateway.Visible = false;
            }
        }
    }
}
