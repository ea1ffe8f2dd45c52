/*
 * Builds a WinForms settings panel for finance options: checkboxes, whole-number text boxes,
 * lookup drop-downs and one fixed combo box, grouped into a database group and a user group. After
 * InitializeComponent lays out the controls and wires the events, the Load handler fills each
 * lookup with an in-memory table of integer values and Latvian captions. It also binds the month
 * lookup to a MonthList and sets the currency label from the session's default currency. Four
 * numeric editors turn a negative entry into its positive counterpart as soon as it changes.
 * SetAdminPriviliges switches the whole database group on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorlarex.Data.DataObjects;
using Lorlarex.Data;
using System.Data;

namespace Lorlarex.Win.Configuration
{
    /// <summary>
    /// Panel implementing IBasePanel; the editors only hold the values the user picks, and the
    /// lookups store the integer Value of the chosen row.
    /// </summary>
    public class UCFinance : UserControl, IBasePanel
    {
        /// <summary>
        /// Upper limit on visible drop-down rows; a list with 3 rows shows 3, a list with 20 rows
        /// shows 16 and scrolls.
        /// </summary>
        private const int dropDownItems = 16;
        /// <summary>
        /// Created in the constructor, filled by LoadData in the Load handler, and then used as the
        /// data source of lokFinYearFinalMonth.
        /// </summary>
        private MonthList monthList;
        /// <summary>
        /// Obtained once in the constructor; in this class it is read only to choose the currency
        /// word in lblEurOrLvl.
        /// </summary>
        private DbSession session;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit chkRegisterChangesInLockedFinDoc;
        private DevExpress.XtraEditors.CheckEdit chkCashRegOrderIncludeFisPersPassData;
        private DevExpress.XtraEditors.CheckEdit chkCashRegOrderPrintSumExpand;
        private DevExpress.XtraEditors.CheckEdit chkRouteSignEveryDayRoute;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit chkTaskPaymentsShowBudgPosPayment;
        private DevExpress.XtraEditors.CheckEdit chkCostWarrantPrintSumWords;
        private DevExpress.XtraEditors.CheckEdit chkRevenueWarrantPrintSumWords;
        private DevExpress.XtraEditors.CheckEdit chkRevenueWarrantPrintWithReceipt;
        private DevExpress.XtraEditors.CheckEdit chkAutomaticCalculateFinDocSum;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        public DevExpress.XtraEditors.TextEdit txtIncludePartnerTotalSum;
        private DevExpress.XtraEditors.LabelControl lbasd;
        private DevExpress.XtraEditors.CheckEdit chkDebtCalcWithCreditLimit;
        private DevExpress.XtraEditors.CheckEdit chkAutomaticAccDebtPayment;
        public DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.TextEdit txtDebtDeletionTerm;
        public DevExpress.XtraEditors.LabelControl labelControl5;
        public DevExpress.XtraEditors.TextEdit txtDebtorRegistryIncludeFrom;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        public DevExpress.XtraEditors.TextEdit txtSumNotToExceed;
        private DevExpress.XtraEditors.CheckEdit chkBalanceProfitRoundSums;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        /// <summary>
        /// InitializeComponent gives it only the items "1" and "2" and disables typing, so the user
        /// can pick only one of these two strings.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cboUserPrintPaymentExampleCount;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        /// <summary>
        /// Keeps its designer text "latiem" unless the Load handler finds a default currency of
        /// exactly "LVL" or "EUR".
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblEurOrLvl;
        private DevExpress.XtraEditors.LookUpEdit lokMonitorPayments;
        private DevExpress.XtraEditors.LookUpEdit lokCashRegisterBankSpareEur;
        private DevExpress.XtraEditors.LookUpEdit lokFinanceReportPeriod;
        private DevExpress.XtraEditors.LookUpEdit lokDebtCalculation;
        private DevExpress.XtraEditors.LookUpEdit lokFinYearFinalMonth;
        private DevExpress.XtraEditors.LookUpEdit lokCloseFinDoc1;
        private DevExpress.XtraEditors.LookUpEdit lokCloseFinDoc2;
        private DevExpress.XtraEditors.LookUpEdit lokUserOpenBankReport;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LookUpEdit lokCommisionPayer;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private System.Windows.Forms.GroupBox grpUser;
        private System.Windows.Forms.GroupBox grpDatabase;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;

        /// <summary>
        /// monthList and session are set before InitializeComponent, so they already exist when the
        /// Load handler wired there runs.
        /// </summary>
        public UCFinance()
        {
            monthList = new MonthList();
            session = DbSession.GetDbSession();
            this.InitializeComponent();
        }

        /// <summary>
        /// Every lookup gets its own new two-column table: an int "Value" that the editor stores
        /// and a string "Text" that it shows. Rows appear in the order they are added, not sorted
        /// by value.
        /// </summary>
        private void UCFinance_Load(System.Object sender, System.EventArgs e)
        {
            DevExpress.XtraEditors.LookUpEdit luCombobox;

            DataTable ldtDefaultCurrencyRate = new DataTable();
            ldtDefaultCurrencyRate.Columns.Add("Value", typeof(int));
            ldtDefaultCurrencyRate.Columns.Add("Text", typeof(string));
            ldtDefaultCurrencyRate.Rows.Add(1, "Vienkāršota (pazīme dokumentā - apmaksāts / neapmaksāts");
            ldtDefaultCurrencyRate.Rows.Add(2, "Parasta (dokuments apmaksā dokumentu)");
            ldtDefaultCurrencyRate.Rows.Add(3, "Detalizēta (daļējas apmaksas iespējas)");
            // Find searches child controls recursively, which is needed because the lookups sit
            // inside group boxes; indexing [0] throws IndexOutOfRangeException if no control has
            // that name.
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokMonitorPayments", true)[0];
            this.ComboPropertySetting(luCombobox, ldtDefaultCurrencyRate);

            ldtDefaultCurrencyRate = new DataTable();
            ldtDefaultCurrencyRate.Columns.Add("Value", typeof(int));
            ldtDefaultCurrencyRate.Columns.Add("Text", typeof(string));
            ldtDefaultCurrencyRate.Rows.Add(-1, "Perioda beigu datuma valūtas kursa");
            ldtDefaultCurrencyRate.Rows.Add(0, "Operācijas datuma valūtas kursa");
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokCashRegisterBankSpareEur", true)[0];
            this.ComboPropertySetting(luCombobox, ldtDefaultCurrencyRate);


            ldtDefaultCurrencyRate = new DataTable();
            ldtDefaultCurrencyRate.Columns.Add("Value", typeof(int));
            ldtDefaultCurrencyRate.Columns.Add("Text", typeof(string));
            ldtDefaultCurrencyRate.Rows.Add(1, "Mēnesis");
            ldtDefaultCurrencyRate.Rows.Add(2, "Ceturksnis");
            ldtDefaultCurrencyRate.Rows.Add(3, "Gads");
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokFinanceReportPeriod", true)[0];
            this.ComboPropertySetting(luCombobox, ldtDefaultCurrencyRate);

            ldtDefaultCurrencyRate = new DataTable();
            ldtDefaultCurrencyRate.Columns.Add("Value", typeof(int));
            ldtDefaultCurrencyRate.Columns.Add("Text", typeof(string));
            ldtDefaultCurrencyRate.Rows.Add(0, "Pēc apmaksas kontroles");
            ldtDefaultCurrencyRate.Rows.Add(-1, "Pēc apmaksas kontroles un izrēķināt parāda atlikumu (debeta parāds - debeta apmaksa)");
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokDebtCalculation", true)[0];
            this.ComboPropertySetting(luCombobox, ldtDefaultCurrencyRate);

            // The month lookup binds an object list rather than a DataTable, so it is configured
            // inline with MonthName shown and MonthID stored; the property names must match
            // MonthList's items, or the column lookup by name fails.
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokFinYearFinalMonth", true)[0];
            this.monthList.LoadData();
            luCombobox.Properties.DataSource = this.monthList;
            // Same cap as ComboPropertySetting: for example, a 12-month list gives 12 rows.
            luCombobox.Properties.DropDownRows = monthList.Count > dropDownItems ? dropDownItems : monthList.Count;
            luCombobox.Properties.PopulateColumns();
            luCombobox.Properties.DisplayMember = "MonthName";
            luCombobox.Properties.ValueMember = "MonthID";
            luCombobox.Properties.Columns["MonthID"].Visible = false;
            luCombobox.Properties.ShowHeader = false;


            ldtDefaultCurrencyRate = new DataTable();
            ldtDefaultCurrencyRate.Columns.Add("Value", typeof(int));
            ldtDefaultCurrencyRate.Columns.Add("Text", typeof(string));
            ldtDefaultCurrencyRate.Rows.Add(0, "Atstāt dokumentu neaizslēgtu");
            // The stored values 0, 9 and 5 are not positions; the second row stores 9 even though
            // it is listed second.
            ldtDefaultCurrencyRate.Rows.Add(9, "Aizslēgt dokumentu automātiski");
            ldtDefaultCurrencyRate.Rows.Add(5, "Jautāt par dokumenta aizslēgšanu");
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokCloseFinDoc1", true)[0];
            this.ComboPropertySetting(luCombobox, ldtDefaultCurrencyRate);


            ldtDefaultCurrencyRate = new DataTable();
            ldtDefaultCurrencyRate.Columns.Add("Value", typeof(int));
            ldtDefaultCurrencyRate.Columns.Add("Text", typeof(string));
            // This lookup reuses the values 9, 5 and 0 but lists them in a different order, so the
            // selection depends on the value and not on the row index.
            ldtDefaultCurrencyRate.Rows.Add(9, "Aizpildīt reģistrācijas numuru");
            ldtDefaultCurrencyRate.Rows.Add(5, "Jautāt par reģistrācijas numura aizpildīšanu");
            ldtDefaultCurrencyRate.Rows.Add(0, "Neaizpildīt reģistrācijas numuru");
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokCloseFinDoc2", true)[0];
            this.ComboPropertySetting(luCombobox, ldtDefaultCurrencyRate);

            ldtDefaultCurrencyRate = new DataTable();
            ldtDefaultCurrencyRate.Columns.Add("Value", typeof(int));
            ldtDefaultCurrencyRate.Columns.Add("Text", typeof(string));
            ldtDefaultCurrencyRate.Rows.Add(0, "Ja ir saglabātas, tad saglabāto sarakstu citādi jaunu atskaiti");
            ldtDefaultCurrencyRate.Rows.Add(1, "Jaunu atskaiti");
            ldtDefaultCurrencyRate.Rows.Add(2, "Saglabāto atskaišu sarakstu");
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokUserOpenBankReport", true)[0];
            this.ComboPropertySetting(luCombobox, ldtDefaultCurrencyRate);

            ldtDefaultCurrencyRate = new DataTable();
            ldtDefaultCurrencyRate.Columns.Add("Value", typeof(int));
            ldtDefaultCurrencyRate.Columns.Add("Text", typeof(string));
            ldtDefaultCurrencyRate.Rows.Add(0, "Maksātājs");
            ldtDefaultCurrencyRate.Rows.Add(1, "Saņēmējs");
            ldtDefaultCurrencyRate.Rows.Add(2, "Dalītā");
            luCombobox = (DevExpress.XtraEditors.LookUpEdit)Controls.Find("lokCommisionPayer", true)[0];
            this.ComboPropertySetting(luCombobox, ldtDefaultCurrencyRate);


            // The comparison is exact and case-sensitive; any other code, or a lowercase one,
            // leaves the label unchanged.
            if (this.session.GetDefaultCurrency() == "LVL")
            {
                this.lblEurOrLvl.Text = "latiem";
            }
            else if (this.session.GetDefaultCurrency() == "EUR")
            {
                this.lblEurOrLvl.Text = "eiro";
            }
        }

        /// <summary>
        /// Sets the members and data source, lets PopulateColumns create one column per table
        /// column, and then hides "Value" so only the caption is shown. The table must therefore
        /// have a "Value" column; an empty table gives zero drop-down rows.
        /// </summary>
        private void ComboPropertySetting(DevExpress.XtraEditors.LookUpEdit lok, DataTable dt)
        {
            lok.Properties.DropDownRows = dt.Rows.Count > dropDownItems ? dropDownItems : dt.Rows.Count;
            lok.Properties.DisplayMember = "Text";
            lok.Properties.ValueMember = "Value";
            lok.Properties.DataSource = dt;
            lok.Properties.PopulateColumns();
            lok.Properties.Columns["Value"].Visible = false;
            lok.Properties.ShowHeader = false;
        }


        private void defaultToolTipController1_DefaultController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {

        }

        /// <summary>
        /// Disabling grpDatabase also disables its nested group boxes and all their editors, while
        /// grpUser stays usable in either case.
        /// </summary>
        public void SetAdminPriviliges(bool isAdmin)
        {
            this.grpDatabase.Enabled = isAdmin;
        }

        /// <summary>
        /// No negatīvām summām grīdas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDebtorRegistryIncludeFrom_EditValueChanged(object sender, System.EventArgs e)
        {
            // A value of 0 or less is replaced by its negation, so -5 becomes 5 and 0 stays 0.
            // Setting EditValue raises this event again, but the new value is then positive or
            // unchanged. Convert treats a null value as 0.
            if (Convert.ToDouble(this.txtDebtorRegistryIncludeFrom.EditValue) <= 0)
            {
                this.txtDebtorRegistryIncludeFrom.EditValue = Convert.ToInt32(this.txtDebtorRegistryIncludeFrom.EditValue) * (-1);
            }
        }

        /// <summary>
        /// Same sign flip as the debtor registry field: -30 days becomes 30, and 0 stays 0.
        /// </summary>
        private void txtDebtDeletionTerm_EditValueChanged(object sender, System.EventArgs e)
        {
            if (Convert.ToDouble(this.txtDebtDeletionTerm.EditValue) <= 0)
            {
                this.txtDebtDeletionTerm.EditValue = Convert.ToInt32(this.txtDebtDeletionTerm.EditValue) * (-1);
            }
        }

        /// <summary>
        /// Same sign flip for the partner total threshold: -1000 becomes 1000.
        /// </summary>
        private void txtIncludePartnerTotalSum_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToDouble(this.txtIncludePartnerTotalSum.EditValue) <= 0)
            {
                this.txtIncludePartnerTotalSum.EditValue = Convert.ToInt32(this.txtIncludePartnerTotalSum.EditValue) * (-1);
            }
        }

        /// <summary>
        /// Same sign flip for the monthly limit: a negative entry is stored as its absolute value.
        /// </summary>
        private void txtSumNotToExceed_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToDouble(this.txtSumNotToExceed.EditValue) <= 0)
            {
                this.txtSumNotToExceed.EditValue = Convert.ToInt32(this.txtSumNotToExceed.EditValue) * (-1);
            }
        }

        /// <summary>
        /// The container is disposed only on explicit disposal; base.Dispose always runs so the
        /// child controls are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out the controls and wires the Load handler and the four EditValueChanged handlers.
        /// BeginInit/EndInit wrap the editor property setup, and the "f0" numeric masks limit the
        /// text boxes to whole numbers. Several tooltip texts are read from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFinance));
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            this.chkBalanceProfitRoundSums = new DevExpress.XtraEditors.CheckEdit();
            this.chkRegisterChangesInLockedFinDoc = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lokFinYearFinalMonth = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.chkRouteSignEveryDayRoute = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkCashRegOrderIncludeFisPersPassData = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.chkTaskPaymentsShowBudgPosPayment = new DevExpress.XtraEditors.CheckEdit();
            this.chkCashRegOrderPrintSumExpand = new DevExpress.XtraEditors.CheckEdit();
            this.chkAutomaticAccDebtPayment = new DevExpress.XtraEditors.CheckEdit();
            this.lokCommisionPayer = new DevExpress.XtraEditors.LookUpEdit();
            this.chkRevenueWarrantPrintWithReceipt = new DevExpress.XtraEditors.CheckEdit();
            this.chkRevenueWarrantPrintSumWords = new DevExpress.XtraEditors.CheckEdit();
            this.chkCostWarrantPrintSumWords = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtSumNotToExceed = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.txtIncludePartnerTotalSum = new DevExpress.XtraEditors.TextEdit();
            this.lblEurOrLvl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtDebtDeletionTerm = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.chkDebtCalcWithCreditLimit = new DevExpress.XtraEditors.CheckEdit();
            this.txtDebtorRegistryIncludeFrom = new DevExpress.XtraEditors.TextEdit();
            this.lokDebtCalculation = new DevExpress.XtraEditors.LookUpEdit();
            this.chkAutomaticCalculateFinDocSum = new DevExpress.XtraEditors.CheckEdit();
            this.lbasd = new DevExpress.XtraEditors.LabelControl();
            this.lokMonitorPayments = new DevExpress.XtraEditors.LookUpEdit();
            this.lokCashRegisterBankSpareEur = new DevExpress.XtraEditors.LookUpEdit();
            this.lokCloseFinDoc2 = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lokCloseFinDoc1 = new DevExpress.XtraEditors.LookUpEdit();
            this.lokFinanceReportPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this.cboUserPrintPaymentExampleCount = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserOpenBankReport = new DevExpress.XtraEditors.LookUpEdit();
            this.grpUser = new System.Windows.Forms.GroupBox();
            this.grpDatabase = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.chkBalanceProfitRoundSums.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRegisterChangesInLockedFinDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokFinYearFinalMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRouteSignEveryDayRoute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCashRegOrderIncludeFisPersPassData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTaskPaymentsShowBudgPosPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCashRegOrderPrintSumExpand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutomaticAccDebtPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokCommisionPayer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRevenueWarrantPrintWithReceipt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRevenueWarrantPrintSumWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCostWarrantPrintSumWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSumNotToExceed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncludePartnerTotalSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtDeletionTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDebtCalcWithCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtorRegistryIncludeFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokDebtCalculation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutomaticCalculateFinDocSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokMonitorPayments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokCashRegisterBankSpareEur.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokCloseFinDoc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokCloseFinDoc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokFinanceReportPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserPrintPaymentExampleCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserOpenBankReport.Properties)).BeginInit();
            this.grpUser.SuspendLayout();
            this.grpDatabase.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkBalanceProfitRoundSums
            // 
            this.chkBalanceProfitRoundSums.Location = new System.Drawing.Point(448, 95);
            this.chkBalanceProfitRoundSums.Name = "chkBalanceProfitRoundSums";
            this.chkBalanceProfitRoundSums.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkBalanceProfitRoundSums.Properties.Appearance.Options.UseFont = true;
            this.chkBalanceProfitRoundSums.Properties.Caption = "Bilances un peļņas/zaudējuma atskaitēs noapaļot summas";
            this.chkBalanceProfitRoundSums.Size = new System.Drawing.Size(358, 20);
            toolTipItem1.Text = "Bilances un peļņas/zaudējuma atskaitēs noapaļot summas līdz veseliem latiem. Ja jānorāda arī santīmi, jāattīra izvēles rūtiņa.";
            superToolTip1.Items.Add(toolTipItem1);
            this.chkBalanceProfitRoundSums.SuperTip = superToolTip1;
            this.chkBalanceProfitRoundSums.TabIndex = 15;
            // 
            // chkRegisterChangesInLockedFinDoc
            // 
            this.chkRegisterChangesInLockedFinDoc.Location = new System.Drawing.Point(448, 43);
            this.chkRegisterChangesInLockedFinDoc.Name = "chkRegisterChangesInLockedFinDoc";
            this.chkRegisterChangesInLockedFinDoc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkRegisterChangesInLockedFinDoc.Properties.Appearance.Options.UseFont = true;
            this.chkRegisterChangesInLockedFinDoc.Properties.Caption = "Reģistrēt izmaiņas slēgtajos finanšu dokumentos";
            this.chkRegisterChangesInLockedFinDoc.Size = new System.Drawing.Size(315, 20);
            toolTipItem2.Text = "Atzīmējot izvēles rūtiņu, tiks piedāvāta iespēja reģistrēt visas izmaiņas, kas tiks veiktas atslēgtajos finanšu dokumentos. Ja izmaiņas reģistrēt nav nepieciešams, jānotīra izvēles rūtiņa.";
            superToolTip2.Items.Add(toolTipItem2);
            this.chkRegisterChangesInLockedFinDoc.SuperTip = superToolTip2;
            this.chkRegisterChangesInLockedFinDoc.TabIndex = 13;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new System.Drawing.Point(10, 72);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(170, 16);
            this.labelControl11.TabIndex = 2;
            this.labelControl11.Text = "Verot ciet finanšu dokumentu";
            // 
            // lokFinYearFinalMonth
            // 
            this.lokFinYearFinalMonth.Location = new System.Drawing.Point(341, 123);
            this.lokFinYearFinalMonth.Name = "lokFinYearFinalMonth";
            this.lokFinYearFinalMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokFinYearFinalMonth.Properties.NullText = "";
            this.lokFinYearFinalMonth.Properties.ShowFooter = false;
            this.lokFinYearFinalMonth.Properties.ShowHeader = false;
            this.lokFinYearFinalMonth.Size = new System.Drawing.Size(101, 20);
            toolTipItem3.Text = "Jānorāda finanšu gada noslēguma mēnesis — pamatlīdzekļu nolietojums nodokļiem tiks aprēķināts, ņemot vērā norādīto finanšu gada beigu mēnesi un aptverot ne vairāk kā 12 mēnešus.";
            superToolTip3.Items.Add(toolTipItem3);
            this.lokFinYearFinalMonth.SuperTip = superToolTip3;
            this.lokFinYearFinalMonth.TabIndex = 10;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Location = new System.Drawing.Point(140, 124);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(195, 16);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "Finanšu gada noslēguma mēnesis";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(6, 99);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(340, 16);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Finanšu atskaišu periods valūtas kursu svārstību aprēķinā";
            // 
            // chkRouteSignEveryDayRoute
            // 
            this.chkRouteSignEveryDayRoute.Location = new System.Drawing.Point(448, 69);
            this.chkRouteSignEveryDayRoute.Name = "chkRouteSignEveryDayRoute";
            this.chkRouteSignEveryDayRoute.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkRouteSignEveryDayRoute.Properties.Appearance.Options.UseFont = true;
            this.chkRouteSignEveryDayRoute.Properties.Caption = "Maršrutu lapā jāparaksta katras dienas maršruts";
            this.chkRouteSignEveryDayRoute.Size = new System.Drawing.Size(315, 20);
            toolTipItem4.Text = "Sastādītajā maršrutu lapā katras dienas ierakstam pretī būs ailīte „Paraksts”, bet, neatzīmējot šo rūtiņu, paraksta vieta būs viena visai lapai.";
            superToolTip4.Items.Add(toolTipItem4);
            this.chkRouteSignEveryDayRoute.SuperTip = superToolTip4;
            this.chkRouteSignEveryDayRoute.TabIndex = 14;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl1.Location = new System.Drawing.Point(19, 150);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(314, 16);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Kases un bankas atskaitē atlikums eiro aprēķināms pēc";
            // 
            // chkCashRegOrderIncludeFisPersPassData
            // 
            this.chkCashRegOrderIncludeFisPersPassData.Location = new System.Drawing.Point(442, 117);
            this.chkCashRegOrderIncludeFisPersPassData.Name = "chkCashRegOrderIncludeFisPersPassData";
            this.chkCashRegOrderIncludeFisPersPassData.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkCashRegOrderIncludeFisPersPassData.Properties.Appearance.Options.UseFont = true;
            this.chkCashRegOrderIncludeFisPersPassData.Properties.Caption = "Kases orderos vienmēr iekļaut fiziskās personas pases datus";
            this.chkCashRegOrderIncludeFisPersPassData.Size = new System.Drawing.Size(367, 20);
            toolTipItem5.Text = "Ja nepieciešams, lai, izdrukājot kases orderus, tajos vienmēr būtu redzami fiziskās personas pases dati, jāatzīmē izvēles rūtiņa.";
            superToolTip5.Items.Add(toolTipItem5);
            this.chkCashRegOrderIncludeFisPersPassData.SuperTip = superToolTip5;
            this.chkCashRegOrderIncludeFisPersPassData.TabIndex = 8;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl10.Location = new System.Drawing.Point(193, 70);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(95, 16);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "Komisiju maksās";
            // 
            // chkTaskPaymentsShowBudgPosPayment
            // 
            this.chkTaskPaymentsShowBudgPosPayment.Location = new System.Drawing.Point(13, 43);
            this.chkTaskPaymentsShowBudgPosPayment.Name = "chkTaskPaymentsShowBudgPosPayment";
            this.chkTaskPaymentsShowBudgPosPayment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkTaskPaymentsShowBudgPosPayment.Properties.Appearance.Options.UseFont = true;
            this.chkTaskPaymentsShowBudgPosPayment.Properties.Caption = "Maksājumu uzdevumos norādīt saņēmēja budžeta pozīciju";
            this.chkTaskPaymentsShowBudgPosPayment.Size = new System.Drawing.Size(360, 20);
            toolTipItem6.Text = "Lai budžeta iestādes elektroniskajiem maksājumiem ar Valsts kasi maksājumu uzdevumos iekļautu saņēmēja iestādes budžeta pozīciju jāatzīmē izvēlnes rūtiņa.";
            superToolTip6.Items.Add(toolTipItem6);
            this.chkTaskPaymentsShowBudgPosPayment.SuperTip = superToolTip6;
            this.chkTaskPaymentsShowBudgPosPayment.TabIndex = 1;
            // 
            // chkCashRegOrderPrintSumExpand
            // 
            this.chkCashRegOrderPrintSumExpand.Location = new System.Drawing.Point(442, 91);
            this.chkCashRegOrderPrintSumExpand.Name = "chkCashRegOrderPrintSumExpand";
            this.chkCashRegOrderPrintSumExpand.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkCashRegOrderPrintSumExpand.Properties.Appearance.Options.UseFont = true;
            this.chkCashRegOrderPrintSumExpand.Properties.Caption = "Kases orderu izdrukā drukāt summas izvērsumu";
            this.chkCashRegOrderPrintSumExpand.Size = new System.Drawing.Size(298, 20);
            toolTipItem7.Text = resources.GetString("toolTipItem7.Text");
            superToolTip7.Items.Add(toolTipItem7);
            this.chkCashRegOrderPrintSumExpand.SuperTip = superToolTip7;
            this.chkCashRegOrderPrintSumExpand.TabIndex = 7;
            // 
            // chkAutomaticAccDebtPayment
            // 
            this.chkAutomaticAccDebtPayment.Location = new System.Drawing.Point(13, 20);
            this.chkAutomaticAccDebtPayment.Name = "chkAutomaticAccDebtPayment";
            this.chkAutomaticAccDebtPayment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkAutomaticAccDebtPayment.Properties.Appearance.Options.UseFont = true;
            this.chkAutomaticAccDebtPayment.Properties.Caption = "Konta izraksta importēšanā automātiski kontēt parādu apmaksu";
            this.chkAutomaticAccDebtPayment.Size = new System.Drawing.Size(388, 20);
            toolTipItem8.Text = "Lai bankas konta izraksta vienā no importēšanas soļiem automātiski tiktu piemeklēti parādu dokumenti, jāatzīmē izvēles rūtiņa.";
            superToolTip8.Items.Add(toolTipItem8);
            this.chkAutomaticAccDebtPayment.SuperTip = superToolTip8;
            this.chkAutomaticAccDebtPayment.TabIndex = 0;
            // 
            // lokCommisionPayer
            // 
            this.lokCommisionPayer.Location = new System.Drawing.Point(292, 67);
            this.lokCommisionPayer.Name = "lokCommisionPayer";
            this.lokCommisionPayer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokCommisionPayer.Properties.NullText = "";
            this.lokCommisionPayer.Properties.ShowFooter = false;
            this.lokCommisionPayer.Properties.ShowHeader = false;
            this.lokCommisionPayer.Size = new System.Drawing.Size(101, 20);
            toolTipItem9.Text = resources.GetString("toolTipItem9.Text");
            superToolTip9.Items.Add(toolTipItem9);
            this.lokCommisionPayer.SuperTip = superToolTip9;
            this.lokCommisionPayer.TabIndex = 3;
            // 
            // chkRevenueWarrantPrintWithReceipt
            // 
            this.chkRevenueWarrantPrintWithReceipt.Location = new System.Drawing.Point(442, 18);
            this.chkRevenueWarrantPrintWithReceipt.Name = "chkRevenueWarrantPrintWithReceipt";
            this.chkRevenueWarrantPrintWithReceipt.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkRevenueWarrantPrintWithReceipt.Properties.Appearance.Options.UseFont = true;
            this.chkRevenueWarrantPrintWithReceipt.Properties.Caption = "Ieņēmumu orderi izdrukāt kopā ar kvīti";
            this.chkRevenueWarrantPrintWithReceipt.Size = new System.Drawing.Size(250, 20);
            toolTipItem10.Text = "Ja nepieciešams drukāt arī kases ieņēmumu ordera kvīti, jāatzīmē izvēles rūtiņa.";
            superToolTip10.Items.Add(toolTipItem10);
            this.chkRevenueWarrantPrintWithReceipt.SuperTip = superToolTip10;
            this.chkRevenueWarrantPrintWithReceipt.TabIndex = 4;
            // 
            // chkRevenueWarrantPrintSumWords
            // 
            this.chkRevenueWarrantPrintSumWords.Location = new System.Drawing.Point(442, 42);
            this.chkRevenueWarrantPrintSumWords.Name = "chkRevenueWarrantPrintSumWords";
            this.chkRevenueWarrantPrintSumWords.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkRevenueWarrantPrintSumWords.Properties.Appearance.Options.UseFont = true;
            this.chkRevenueWarrantPrintSumWords.Properties.Caption = "Ieņēmumu orderī drukāt apstiprinājuma summu vārdiem";
            this.chkRevenueWarrantPrintSumWords.Size = new System.Drawing.Size(348, 20);
            toolTipItem11.Text = "Atzīmējot izvēles rūtiņu, šo summu orderī ievadīs sistēma (notīrot šo izvēles rūtiņu, summa būs jāieraksta manuāli). ";
            superToolTip11.Items.Add(toolTipItem11);
            this.chkRevenueWarrantPrintSumWords.SuperTip = superToolTip11;
            this.chkRevenueWarrantPrintSumWords.TabIndex = 5;
            // 
            // chkCostWarrantPrintSumWords
            // 
            this.chkCostWarrantPrintSumWords.Location = new System.Drawing.Point(442, 66);
            this.chkCostWarrantPrintSumWords.Name = "chkCostWarrantPrintSumWords";
            this.chkCostWarrantPrintSumWords.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkCostWarrantPrintSumWords.Properties.Appearance.Options.UseFont = true;
            this.chkCostWarrantPrintSumWords.Properties.Caption = "Izdevumu orderī drukāt apstiprinājuma summu vārdiem";
            this.chkCostWarrantPrintSumWords.Size = new System.Drawing.Size(341, 20);
            toolTipItem12.Text = "Atzīmējot izvēles rūtiņu, šo summu orderī ievadīs sistēma (notīrot šo izvēles rūtiņu, summa būs jāieraksta manuāli). ";
            superToolTip12.Items.Add(toolTipItem12);
            this.chkCostWarrantPrintSumWords.SuperTip = superToolTip12;
            this.chkCostWarrantPrintSumWords.TabIndex = 6;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl6.Location = new System.Drawing.Point(10, 48);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(269, 16);
            this.labelControl6.TabIndex = 1;
            this.labelControl6.Text = "Kopējā summa mēnesī, kuru nedrīkst pārsniegt";
            // 
            // txtSumNotToExceed
            // 
            this.txtSumNotToExceed.Location = new System.Drawing.Point(294, 45);
            this.txtSumNotToExceed.Name = "txtSumNotToExceed";
            this.txtSumNotToExceed.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSumNotToExceed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSumNotToExceed.Properties.Mask.EditMask = "f0";
            this.txtSumNotToExceed.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSumNotToExceed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtSumNotToExceed.Size = new System.Drawing.Size(99, 20);
            toolTipItem13.Text = "Deklarācija par skaidrā naudā veiktajiem darījumiem jānorāda robežas summām, kas tiks iekļautas minētajā deklarācijā.";
            superToolTip13.Items.Add(toolTipItem13);
            this.txtSumNotToExceed.SuperTip = superToolTip13;
            this.txtSumNotToExceed.TabIndex = 3;
            this.txtSumNotToExceed.EditValueChanged += new System.EventHandler(this.txtSumNotToExceed_EditValueChanged);
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl24.Location = new System.Drawing.Point(12, 22);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(267, 16);
            this.labelControl24.TabIndex = 0;
            this.labelControl24.Text = "Iekļaut partneri, kura kopējā summa pārsniedz";
            // 
            // txtIncludePartnerTotalSum
            // 
            this.txtIncludePartnerTotalSum.Location = new System.Drawing.Point(294, 19);
            this.txtIncludePartnerTotalSum.Name = "txtIncludePartnerTotalSum";
            this.txtIncludePartnerTotalSum.Properties.Appearance.Options.UseTextOptions = true;
            this.txtIncludePartnerTotalSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtIncludePartnerTotalSum.Properties.Mask.EditMask = "f0";
            this.txtIncludePartnerTotalSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtIncludePartnerTotalSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtIncludePartnerTotalSum.Size = new System.Drawing.Size(99, 20);
            toolTipItem14.Text = "Deklarācija par skaidrā naudā veiktajiem darījumiem jānorāda robežas summām, kas tiks iekļautas minētajā deklarācijā.";
            superToolTip14.Items.Add(toolTipItem14);
            this.txtIncludePartnerTotalSum.SuperTip = superToolTip14;
            this.txtIncludePartnerTotalSum.TabIndex = 2;
            this.txtIncludePartnerTotalSum.EditValueChanged += new System.EventHandler(this.txtIncludePartnerTotalSum_EditValueChanged);
            // 
            // lblEurOrLvl
            // 
            this.lblEurOrLvl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblEurOrLvl.Location = new System.Drawing.Point(401, 71);
            this.lblEurOrLvl.Name = "lblEurOrLvl";
            this.lblEurOrLvl.Size = new System.Drawing.Size(35, 16);
            this.lblEurOrLvl.TabIndex = 7;
            this.lblEurOrLvl.Text = "latiem";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(87, 95);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(201, 16);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Parāda dzēšanas termiņš (dienās)";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl3.Location = new System.Drawing.Point(91, 43);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(92, 16);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Parāda aprēķins";
            // 
            // txtDebtDeletionTerm
            // 
            this.txtDebtDeletionTerm.Location = new System.Drawing.Point(294, 94);
            this.txtDebtDeletionTerm.Name = "txtDebtDeletionTerm";
            this.txtDebtDeletionTerm.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDebtDeletionTerm.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDebtDeletionTerm.Properties.Mask.EditMask = "f0";
            this.txtDebtDeletionTerm.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDebtDeletionTerm.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDebtDeletionTerm.Size = new System.Drawing.Size(99, 20);
            toolTipItem15.Text = "Norādītais dienu skaits tiks uzrādīts Pretenzijas un Brīdinājuma vēstulēs";
            superToolTip15.Items.Add(toolTipItem15);
            this.txtDebtDeletionTerm.SuperTip = superToolTip15;
            this.txtDebtDeletionTerm.TabIndex = 6;
            this.txtDebtDeletionTerm.EditValueChanged += new System.EventHandler(this.txtDebtDeletionTerm_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(26, 71);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(257, 16);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Parādnieku reģistrā iekļaut parādus sākot no";
            // 
            // chkDebtCalcWithCreditLimit
            // 
            this.chkDebtCalcWithCreditLimit.Location = new System.Drawing.Point(21, 17);
            this.chkDebtCalcWithCreditLimit.Name = "chkDebtCalcWithCreditLimit";
            this.chkDebtCalcWithCreditLimit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkDebtCalcWithCreditLimit.Properties.Appearance.Options.UseFont = true;
            this.chkDebtCalcWithCreditLimit.Properties.Caption = "Parāda aprēķins ņemot vērā kredīta limitu";
            this.chkDebtCalcWithCreditLimit.Size = new System.Drawing.Size(267, 20);
            toolTipItem16.Text = "Atzīmētā izvēles rūtiņa nozīmē, ka „Parādnieku reģistra” atskaitē parādu summa tiks aprēķināta no kopējās parādu summas atņemot partnera kartītē uzrādīto kredīta limitu.";
            superToolTip16.Items.Add(toolTipItem16);
            this.chkDebtCalcWithCreditLimit.SuperTip = superToolTip16;
            this.chkDebtCalcWithCreditLimit.TabIndex = 0;
            // 
            // txtDebtorRegistryIncludeFrom
            // 
            this.txtDebtorRegistryIncludeFrom.Location = new System.Drawing.Point(294, 68);
            this.txtDebtorRegistryIncludeFrom.Name = "txtDebtorRegistryIncludeFrom";
            this.txtDebtorRegistryIncludeFrom.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDebtorRegistryIncludeFrom.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDebtorRegistryIncludeFrom.Properties.Mask.EditMask = "f0";
            this.txtDebtorRegistryIncludeFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDebtorRegistryIncludeFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDebtorRegistryIncludeFrom.Size = new System.Drawing.Size(99, 20);
            toolTipItem17.Text = "Parādnieku reģistrā netiks iekļauti parādi, kas mazāki par norādīto summu.";
            superToolTip17.Items.Add(toolTipItem17);
            this.txtDebtorRegistryIncludeFrom.SuperTip = superToolTip17;
            this.txtDebtorRegistryIncludeFrom.TabIndex = 5;
            this.txtDebtorRegistryIncludeFrom.EditValueChanged += new System.EventHandler(this.txtDebtorRegistryIncludeFrom_EditValueChanged);
            // 
            // lokDebtCalculation
            // 
            this.lokDebtCalculation.Location = new System.Drawing.Point(190, 42);
            this.lokDebtCalculation.Name = "lokDebtCalculation";
            this.lokDebtCalculation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokDebtCalculation.Properties.NullText = "";
            this.lokDebtCalculation.Properties.ShowFooter = false;
            this.lokDebtCalculation.Properties.ShowHeader = false;
            this.lokDebtCalculation.Size = new System.Drawing.Size(203, 20);
            toolTipItem18.Text = "Parādnieku reģistrā parādu summu aprēķins atkarīgs no norādītās pazīmes: \r\n•\tpēc apmaksas kontroles; \r\n•\tpēc apmaksas kontroles un izrēķināt parāda atlikumu (debeta parāds - debeta apmaksa).";
            superToolTip18.Items.Add(toolTipItem18);
            this.lokDebtCalculation.SuperTip = superToolTip18;
            this.lokDebtCalculation.TabIndex = 4;
            // 
            // chkAutomaticCalculateFinDocSum
            // 
            this.chkAutomaticCalculateFinDocSum.Location = new System.Drawing.Point(448, 17);
            this.chkAutomaticCalculateFinDocSum.Name = "chkAutomaticCalculateFinDocSum";
            this.chkAutomaticCalculateFinDocSum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkAutomaticCalculateFinDocSum.Properties.Appearance.Options.UseFont = true;
            this.chkAutomaticCalculateFinDocSum.Properties.Caption = "Automātiski aprēķināt finanšu dokumenta summu";
            this.chkAutomaticCalculateFinDocSum.Size = new System.Drawing.Size(315, 20);
            toolTipTitleItem1.Text = "Ievadot finanšu dokumentu, \r\nzem kontējumu rindiņām ir redzams kopsummas lauks.";
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = " Lietotāja iestatījumos var norādīt, kāda kopsumma šajā laukā jāparāda - tikai dokumenta summā izmantoto kontējumu summa, papildkontējumu summa vai arī visu ievadīto rindiņu kopsumma.";
            superToolTip19.Items.Add(toolTipTitleItem1);
            superToolTip19.Items.Add(toolTipItem19);
            this.chkAutomaticCalculateFinDocSum.SuperTip = superToolTip19;
            this.chkAutomaticCalculateFinDocSum.TabIndex = 12;
            // 
            // lbasd
            // 
            this.lbasd.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbasd.Location = new System.Drawing.Point(72, 20);
            this.lbasd.Name = "lbasd";
            this.lbasd.Size = new System.Drawing.Size(108, 16);
            this.lbasd.TabIndex = 0;
            this.lbasd.Text = "Apmaksas kontrole";
            // 
            // lokMonitorPayments
            // 
            this.lokMonitorPayments.Location = new System.Drawing.Point(187, 19);
            this.lokMonitorPayments.Name = "lokMonitorPayments";
            this.lokMonitorPayments.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokMonitorPayments.Properties.NullText = "";
            this.lokMonitorPayments.Properties.PopupWidth = 300;
            this.lokMonitorPayments.Properties.ShowFooter = false;
            this.lokMonitorPayments.Properties.ShowHeader = false;
            this.lokMonitorPayments.Size = new System.Drawing.Size(212, 20);
            superToolTip20.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem2.Text = "Izvēlnē „Apmaksas kontrole” jānorāda, kāda apmaksas kontrole jāizmanto:";
            toolTipItem20.LeftIndent = 6;
            toolTipItem20.Text = resources.GetString("toolTipItem20.Text");
            superToolTip20.Items.Add(toolTipTitleItem2);
            superToolTip20.Items.Add(toolTipItem20);
            this.lokMonitorPayments.SuperTip = superToolTip20;
            this.lokMonitorPayments.TabIndex = 6;
            // 
            // lokCashRegisterBankSpareEur
            // 
            this.lokCashRegisterBankSpareEur.Location = new System.Drawing.Point(341, 149);
            this.lokCashRegisterBankSpareEur.Name = "lokCashRegisterBankSpareEur";
            this.lokCashRegisterBankSpareEur.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokCashRegisterBankSpareEur.Properties.NullText = "";
            this.lokCashRegisterBankSpareEur.Properties.ShowFooter = false;
            this.lokCashRegisterBankSpareEur.Properties.ShowHeader = false;
            this.lokCashRegisterBankSpareEur.Size = new System.Drawing.Size(208, 20);
            this.lokCashRegisterBankSpareEur.TabIndex = 11;
            // 
            // lokCloseFinDoc2
            // 
            this.lokCloseFinDoc2.Location = new System.Drawing.Point(187, 71);
            this.lokCloseFinDoc2.Name = "lokCloseFinDoc2";
            this.lokCloseFinDoc2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokCloseFinDoc2.Properties.NullText = "";
            this.lokCloseFinDoc2.Properties.ShowFooter = false;
            this.lokCloseFinDoc2.Properties.ShowHeader = false;
            this.lokCloseFinDoc2.Size = new System.Drawing.Size(212, 20);
            superToolTip21.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem3.Text = "Lai finanšu dokumentam automātiski piešķirtu reģistrācijas numurs un datums (ja tas nav piešķirts iepriekš), tiklīdz lietotājs aizvērs dokumentu, jānorāda viena no opcijām:";
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = resources.GetString("toolTipItem21.Text");
            superToolTip21.Items.Add(toolTipTitleItem3);
            superToolTip21.Items.Add(toolTipItem21);
            this.lokCloseFinDoc2.SuperTip = superToolTip21;
            this.lokCloseFinDoc2.TabIndex = 8;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(10, 47);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(170, 16);
            this.labelControl7.TabIndex = 1;
            this.labelControl7.Text = "Verot ciet finanšu dokumentu";
            // 
            // lokCloseFinDoc1
            // 
            this.lokCloseFinDoc1.Location = new System.Drawing.Point(187, 45);
            this.lokCloseFinDoc1.Name = "lokCloseFinDoc1";
            this.lokCloseFinDoc1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokCloseFinDoc1.Properties.NullText = "";
            this.lokCloseFinDoc1.Properties.ShowFooter = false;
            this.lokCloseFinDoc1.Properties.ShowHeader = false;
            this.lokCloseFinDoc1.Size = new System.Drawing.Size(212, 20);
            superToolTip22.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem4.Text = "Jānorāda, vai, aizverot finanšu dokumentu:";
            toolTipItem22.LeftIndent = 6;
            toolTipItem22.Text = resources.GetString("toolTipItem22.Text");
            toolTipTitleItem5.LeftIndent = 6;
            toolTipTitleItem5.Text = "Aizslēgtajos finanšu dokumentos izmaiņas var izdarīt tikai tie lietotāji, kuriem piešķirtas attiecīgas tiesības darbā ar sistēmu, vispirms dokumentu “atslēdzot";
            superToolTip22.Items.Add(toolTipTitleItem4);
            superToolTip22.Items.Add(toolTipItem22);
            superToolTip22.Items.Add(toolTipSeparatorItem1);
            superToolTip22.Items.Add(toolTipTitleItem5);
            this.lokCloseFinDoc1.SuperTip = superToolTip22;
            this.lokCloseFinDoc1.TabIndex = 7;
            // 
            // lokFinanceReportPeriod
            // 
            this.lokFinanceReportPeriod.Location = new System.Drawing.Point(341, 97);
            this.lokFinanceReportPeriod.Name = "lokFinanceReportPeriod";
            this.lokFinanceReportPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokFinanceReportPeriod.Properties.NullText = "";
            this.lokFinanceReportPeriod.Properties.ShowFooter = false;
            this.lokFinanceReportPeriod.Properties.ShowHeader = false;
            this.lokFinanceReportPeriod.Size = new System.Drawing.Size(101, 20);
            toolTipTitleItem6.Text = "Finanšu atskaišu periods: mēnesis, ceturksnis vai gads.";
            toolTipItem23.LeftIndent = 6;
            toolTipItem23.Text = resources.GetString("toolTipItem23.Text");
            superToolTip23.Items.Add(toolTipTitleItem6);
            superToolTip23.Items.Add(toolTipItem23);
            this.lokFinanceReportPeriod.SuperTip = superToolTip23;
            this.lokFinanceReportPeriod.TabIndex = 9;
            // 
            // cboUserPrintPaymentExampleCount
            // 
            this.cboUserPrintPaymentExampleCount.Location = new System.Drawing.Point(298, 47);
            this.cboUserPrintPaymentExampleCount.Name = "cboUserPrintPaymentExampleCount";
            this.cboUserPrintPaymentExampleCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboUserPrintPaymentExampleCount.Properties.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cboUserPrintPaymentExampleCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboUserPrintPaymentExampleCount.Size = new System.Drawing.Size(101, 20);
            this.cboUserPrintPaymentExampleCount.TabIndex = 3;
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl19.Location = new System.Drawing.Point(54, 48);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(234, 16);
            this.labelControl19.TabIndex = 1;
            this.labelControl19.Text = "Drukājamo maksājuma uzdevumu skaits";
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl18.Location = new System.Drawing.Point(50, 23);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(121, 16);
            toolTipItem24.Text = resources.GetString("toolTipItem24.Text");
            superToolTip24.Items.Add(toolTipItem24);
            this.labelControl18.SuperTip = superToolTip24;
            this.labelControl18.TabIndex = 0;
            this.labelControl18.Text = "Bankas atskaiti atvērt";
            // 
            // lokUserOpenBankReport
            // 
            this.lokUserOpenBankReport.Location = new System.Drawing.Point(178, 22);
            this.lokUserOpenBankReport.Name = "lokUserOpenBankReport";
            this.lokUserOpenBankReport.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserOpenBankReport.Properties.NullText = "";
            this.lokUserOpenBankReport.Properties.PopupWidth = 295;
            this.lokUserOpenBankReport.Properties.ShowFooter = false;
            this.lokUserOpenBankReport.Properties.ShowHeader = false;
            this.lokUserOpenBankReport.Size = new System.Drawing.Size(221, 20);
            this.lokUserOpenBankReport.TabIndex = 2;
            // 
            // grpUser
            // 
            this.grpUser.BackColor = System.Drawing.Color.Transparent;
            this.grpUser.Controls.Add(this.cboUserPrintPaymentExampleCount);
            this.grpUser.Controls.Add(this.lokUserOpenBankReport);
            this.grpUser.Controls.Add(this.labelControl19);
            this.grpUser.Controls.Add(this.labelControl18);
            this.grpUser.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpUser.Location = new System.Drawing.Point(6, 539);
            this.grpUser.Name = "grpUser";
            this.grpUser.Size = new System.Drawing.Size(821, 71);
            this.grpUser.TabIndex = 1;
            this.grpUser.TabStop = false;
            this.grpUser.Text = "Lietotāja informācija";
            // 
            // grpDatabase
            // 
            this.grpDatabase.BackColor = System.Drawing.Color.Transparent;
            this.grpDatabase.Controls.Add(this.chkBalanceProfitRoundSums);
            this.grpDatabase.Controls.Add(this.groupBox5);
            this.grpDatabase.Controls.Add(this.chkRegisterChangesInLockedFinDoc);
            this.grpDatabase.Controls.Add(this.groupBox4);
            this.grpDatabase.Controls.Add(this.labelControl11);
            this.grpDatabase.Controls.Add(this.groupBox3);
            this.grpDatabase.Controls.Add(this.lokFinYearFinalMonth);
            this.grpDatabase.Controls.Add(this.lokMonitorPayments);
            this.grpDatabase.Controls.Add(this.labelControl8);
            this.grpDatabase.Controls.Add(this.lokFinanceReportPeriod);
            this.grpDatabase.Controls.Add(this.labelControl2);
            this.grpDatabase.Controls.Add(this.lokCloseFinDoc1);
            this.grpDatabase.Controls.Add(this.chkRouteSignEveryDayRoute);
            this.grpDatabase.Controls.Add(this.labelControl7);
            this.grpDatabase.Controls.Add(this.labelControl1);
            this.grpDatabase.Controls.Add(this.lokCloseFinDoc2);
            this.grpDatabase.Controls.Add(this.chkAutomaticCalculateFinDocSum);
            this.grpDatabase.Controls.Add(this.lokCashRegisterBankSpareEur);
            this.grpDatabase.Controls.Add(this.lbasd);
            this.grpDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpDatabase.Location = new System.Drawing.Point(6, 3);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(821, 530);
            this.grpDatabase.TabIndex = 0;
            this.grpDatabase.TabStop = false;
            this.grpDatabase.Text = "Datu bāzes informācija";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.labelControl6);
            this.groupBox5.Controls.Add(this.labelControl24);
            this.groupBox5.Controls.Add(this.txtSumNotToExceed);
            this.groupBox5.Controls.Add(this.txtIncludePartnerTotalSum);
            this.groupBox5.Location = new System.Drawing.Point(6, 454);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(811, 71);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Deklarācija par skaidrā naudā veiktajiem darījumiem";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.lblEurOrLvl);
            this.groupBox4.Controls.Add(this.txtDebtDeletionTerm);
            this.groupBox4.Controls.Add(this.labelControl4);
            this.groupBox4.Controls.Add(this.lokDebtCalculation);
            this.groupBox4.Controls.Add(this.labelControl3);
            this.groupBox4.Controls.Add(this.txtDebtorRegistryIncludeFrom);
            this.groupBox4.Controls.Add(this.chkDebtCalcWithCreditLimit);
            this.groupBox4.Controls.Add(this.labelControl5);
            this.groupBox4.Location = new System.Drawing.Point(6, 325);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(811, 123);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Parādu kontrole";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.chkCashRegOrderIncludeFisPersPassData);
            this.groupBox3.Controls.Add(this.lokCommisionPayer);
            this.groupBox3.Controls.Add(this.labelControl10);
            this.groupBox3.Controls.Add(this.chkCostWarrantPrintSumWords);
            this.groupBox3.Controls.Add(this.chkTaskPaymentsShowBudgPosPayment);
            this.groupBox3.Controls.Add(this.chkRevenueWarrantPrintSumWords);
            this.groupBox3.Controls.Add(this.chkCashRegOrderPrintSumExpand);
            this.groupBox3.Controls.Add(this.chkRevenueWarrantPrintWithReceipt);
            this.groupBox3.Controls.Add(this.chkAutomaticAccDebtPayment);
            this.groupBox3.Location = new System.Drawing.Point(6, 175);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(811, 144);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Bankas un kases dokumenti";
            // 
            // UCFinance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.Controls.Add(this.grpDatabase);
            this.Controls.Add(this.grpUser);
            this.Name = "UCFinance";
            this.Size = new System.Drawing.Size(830, 617);
            this.Load += new System.EventHandler(this.UCFinance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkBalanceProfitRoundSums.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRegisterChangesInLockedFinDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokFinYearFinalMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRouteSignEveryDayRoute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCashRegOrderIncludeFisPersPassData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTaskPaymentsShowBudgPosPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCashRegOrderPrintSumExpand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutomaticAccDebtPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokCommisionPayer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRevenueWarrantPrintWithReceipt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRevenueWarrantPrintSumWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCostWarrantPrintSumWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSumNotToExceed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncludePartnerTotalSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtDeletionTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDebtCalcWithCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtorRegistryIncludeFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokDebtCalculation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutomaticCalculateFinDocSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokMonitorPayments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokCashRegisterBankSpareEur.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokCloseFinDoc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokCloseFinDoc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokFinanceReportPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserPrintPaymentExampleCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserOpenBankReport.Properties)).EndInit();
            this.grpUser.ResumeLayout(false);
            this.grpUser.PerformLayout();
            this.grpDatabase.ResumeLayout(false);
            this.grpDatabase.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
