/*
 * Builds a salary settings panel from three data sources that the constructor loads: social tax
 * rate types, income tax relief amounts and a rate table used to look up the rates behind each
 * selection. The Load handler binds these sources and fills the fixed option lookups from small
 * in-memory tables. It then copies the eight relief amounts into text boxes in index order and
 * sets a flag. Changing a social tax lookup shows the employee and employer rates of the chosen
 * type in two read-only style boxes. Saving goes through the public Update methods, which write
 * edited values back to their sources, and UpdateNonTaxableMin runs only once loading has set the
 * flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Lorlarex.Data;
using Lorlarex.Data.DataObjects;
using static Lorlarex.Data.DataObjects.DataSets;
using System.Linq;

namespace Lorlarex.Win.Configuration
{
    public partial class UCSalary : UserControl, IBasePanel
    {
        /// <summary>
        /// Upper bound on visible drop-down rows for every lookup on this panel: a list of 2 shows
        /// 2 rows, a list of 20 shows 16 and scrolls.
        /// </summary>
        const int dropDownItems = 16;

        /// <summary>
        /// Set only at the very end of the Load handler, so it is true only once the relief text
        /// boxes hold values read from the list. UpdateNonTaxableMin checks it so designer text is
        /// never parsed and saved over stored amounts.
        /// </summary>
        bool salaryLoaded;
        /// <summary>
        /// Rate type records shown in the social tax lookups; the handlers read rates from
        /// vsaoiRatesTable instead.
        /// </summary>
        PartnerTypeTaxSocialList partnerTypeTaxSocialList;
        /// <summary>
        /// Positions 0 to 7 of this list map to the eight relief text boxes; Load and
        /// UpdateNonTaxableMin must keep that same mapping.
        /// </summary>
        PartnerChairIncomeTaxDiscountTypeList partnerChairIncomeTaxDiscountTypeList;

        /// <summary>
        /// Bound to the grid through partnerChairMaxIncomeBindingSource in the Load handler and
        /// saved by UpdateIncomeTable.
        /// </summary>
        PartnerChairMaxIncomeDataTable incomeTable;
        /// <summary>
        /// Loaded separately from partnerTypeTaxSocialList; the EditValueChanged handlers search it
        /// by TypeID to show rates.
        /// </summary>
        PartnerTypeTaxSocialDataTable vsaoiRatesTable;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.GroupBox grpDatabase;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtSalaryPayoutDate;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtPersonIncomeTaxRate;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkCalculateBusinessStateFee;
        private System.Windows.Forms.GroupBox grpAverageEarnings;
        private System.Windows.Forms.GroupBox grpReliefNonTaxMin;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit dtxtNonTaxableMin;
        private DevExpress.XtraEditors.TextEdit txtMinimalSalary;
        private DevExpress.XtraEditors.CheckEdit chkConcealTimesheetNotification;
        private DevExpress.XtraEditors.CheckEdit chkSalaryListIncludeWorking;
        private DevExpress.XtraEditors.CheckEdit chkBlockPreviousMonthAdvanceList;
        private DevExpress.XtraEditors.CheckEdit chkBlockPreviousMonthSalaryList;
        private DevExpress.XtraEditors.TextEdit txtStateFee;
        private System.Windows.Forms.GroupBox grpStateSocialInsurance;
        private System.Windows.Forms.GroupBox grpHolidayPayment;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.CheckEdit chkHolidayNoPayment;
        private DevExpress.XtraEditors.CheckEdit chkIncludeCalendarDays;
        private DevExpress.XtraEditors.CheckEdit chkIncludeHolidayDays;
        private DevExpress.XtraEditors.CheckEdit chkIncludeWorkedDays;
        private DevExpress.XtraEditors.CheckEdit chkIncludeDeduction;
        private DevExpress.XtraEditors.CheckEdit chkIncludeHolidayMoney;
        private DevExpress.XtraEditors.CheckEdit chkIncludePremium;
        private DevExpress.XtraEditors.CheckEdit chkIncludeSalary;
        private System.Windows.Forms.GroupBox grpUser;
        private DevExpress.XtraEditors.CheckEdit chkUserShowWorktimeCalendarExpanded;
        private DevExpress.XtraEditors.CheckEdit chkUserShowNightHours;
        private DevExpress.XtraEditors.CheckEdit chkUserShowDayHours;
        private DevExpress.XtraEditors.CheckEdit chkUserExpandTimesheetCalculation;
        private DevExpress.XtraEditors.CheckEdit chkUserShowActualWorktime;
        private DevExpress.XtraEditors.CheckEdit chkUserShowPlannedWorktime;
        private DevExpress.XtraEditors.LookUpEdit lokSalaryCalculation;
        private DevExpress.XtraEditors.LookUpEdit lokSalaryGetsPaid;
        private DevExpress.XtraEditors.LookUpEdit lokEmployeeSalartyListSort;
        private DevExpress.XtraEditors.LookUpEdit lokMonthlySalary;
        private DevExpress.XtraEditors.LookUpEdit lokHourlyRate;
        private DevExpress.XtraEditors.LookUpEdit lokPieceJobbing;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LookUpEdit lokPrisonersSeniors;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LookUpEdit lokPrisoners;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LookUpEdit lokSeniors;
        private DevExpress.XtraEditors.TextEdit dtxtAllVSA1;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LookUpEdit lokAllVSA;
        private DevExpress.XtraEditors.LookUpEdit lokSeniorsOr3Disabled;
        private DevExpress.XtraEditors.TextEdit dtxtPrisonersSeniors2;
        private DevExpress.XtraEditors.TextEdit dtxtPrisonersSeniors1;
        private DevExpress.XtraEditors.TextEdit dtxtPrisoners2;
        private DevExpress.XtraEditors.TextEdit dtxtPrisoners1;
        private DevExpress.XtraEditors.TextEdit dtxtSeniors2;
        private DevExpress.XtraEditors.TextEdit dtxtSeniors1;
        private DevExpress.XtraEditors.TextEdit dtxtSeniorsOr3Disabled2;
        private DevExpress.XtraEditors.TextEdit dtxtSeniorsOr3Disabled1;
        private DevExpress.XtraEditors.TextEdit dtxtAllVSA2;
        public DevExpress.XtraGrid.GridControl grdVSAOI;
        private DevExpress.XtraGrid.Views.Grid.GridView grdViewVSAOI;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit reptxtIncomeYear;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reptxtIncomeAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit12;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit reptxtIncomeID;
        private System.Windows.Forms.BindingSource partnerChairMaxIncomeBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeID;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeYear;
        private System.Windows.Forms.GroupBox groupControl1;
        private System.Windows.Forms.GroupBox groupControl2;
        private System.Windows.Forms.GroupBox groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.TextEdit dtxtResistanceMemberSenior;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.TextEdit dtxtResistanceMember;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit dtxtPersecutedSenior;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.TextEdit dtxtThirdDisabled;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit dtxtFirstSecondDisabled;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit dtxtDependent;
        private DevExpress.XtraEditors.TextEdit dtxtPersecuted;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraEditors.SimpleButton btnChangeRates;
        private System.Windows.Forms.BindingSource partnerTypeTaxSocialBindingSource;
        public DevExpress.XtraGrid.Columns.GridColumn colIncomeAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repIncomeAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repIncomeYear;
        private DevExpress.XtraEditors.TextEdit dtxtBoardMembersSeniors2;
        private DevExpress.XtraEditors.TextEdit dtxtBoardMembersSeniors1;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LookUpEdit lokBoardMembersSeniors;
        private DevExpress.XtraEditors.TextEdit dtxtBoardMembers2;
        private DevExpress.XtraEditors.TextEdit dtxtBoardMembers1;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LookUpEdit lokBoardMembers;

        /// <summary>
        /// Loads all data before InitializeComponent so that the lists already exist when the Load
        /// handler binds them. A failing LoadData stops construction of the control.
        /// </summary>
        public UCSalary()
        {
            partnerTypeTaxSocialList = new PartnerTypeTaxSocialList();
            partnerTypeTaxSocialList.LoadData();

            partnerChairIncomeTaxDiscountTypeList = new PartnerChairIncomeTaxDiscountTypeList();
            partnerChairIncomeTaxDiscountTypeList.LoadData();

            vsaoiRatesTable = new PartnerTypeTaxSocialDataTable();
            vsaoiRatesTable.LoadData();

            InitializeComponent();
        }

        /// <summary>
        /// Writes grid edits made through the income binding source back via the table's own
        /// UpdateData.
        /// </summary>
        public void UpdateIncomeTable()
        {
            incomeTable.UpdateData();
        }

        /// <summary>
        /// Same write-back path for the social tax rate table behind
        /// partnerTypeTaxSocialBindingSource.
        /// </summary>
        public void UpdateVsaoiTable()
        {
            vsaoiRatesTable.UpdateData();
        }

        private void UCSalary_Load(object sender, EventArgs e)
        {
            // Assigning the data source here, after construction, lets the designer-created
            // binding source pick up the already loaded table.
            partnerChairMaxIncomeBindingSource.DataSource = incomeTable;
            this.grdVSAOI.Refresh();

            partnerTypeTaxSocialBindingSource.DataSource = vsaoiRatesTable;
            // Points the seven social tax lookups at the binding source.
            // LookUpPartnerTypeTaxSocialSettings below runs later and sets their DataSource again
            // to partnerTypeTaxSocialList, so the later assignment is the one left in place.
            UpdateVsaoiControls();

            // Combo check set
            DataTable dataTableZeroOneTwo = new DataTable();
            // One variable is reused for each lookup found by name; each option table is a fresh
            // DataTable, so no two lookups share rows.
            DevExpress.XtraEditors.LookUpEdit lok;

            // Every option table has the same two columns because ComboPropertySetting binds by
            // the names Value and Text.
            dataTableZeroOneTwo.Columns.Add("Value", typeof(int));
            dataTableZeroOneTwo.Columns.Add("Text", typeof(string));

            // Aprēķinu pamatot ar 
            dataTableZeroOneTwo.Rows.Add(new object[] { 1, "Aprēķins pa dienām" });
            dataTableZeroOneTwo.Rows.Add(new object[] { 2, "Aprēķins pa stundām" });

            // Controls.Find with true searches nested containers such as group boxes. Indexing [0]
            // throws if no control has that name, so renaming a designer control breaks loading
            // here.
            lok = (DevExpress.XtraEditors.LookUpEdit)this.Controls.Find("lokSalaryCalculation", true)[0];
            ComboPropertySetting(lok, dataTableZeroOneTwo);


            // A new table instead of clearing the old one, because the previous lookup still holds
            // the earlier table as its DataSource.
            dataTableZeroOneTwo = new DataTable();
            dataTableZeroOneTwo.Columns.Add("Value", typeof(int));
            dataTableZeroOneTwo.Columns.Add("Text", typeof(string));

            // Jāmaksā 
            dataTableZeroOneTwo.Rows.Add(new object[] { 0, "Mēnesī, par kuru aprēķina" });
            dataTableZeroOneTwo.Rows.Add(new object[] { 1, "Nākamajā kalendārajā mēnesī" });

            lok = (DevExpress.XtraEditors.LookUpEdit)this.Controls.Find("lokSalaryGetsPaid", true)[0];
            ComboPropertySetting(lok, dataTableZeroOneTwo);

            // Darba algas saraksts atl
            dataTableZeroOneTwo = new DataTable();
            dataTableZeroOneTwo.Columns.Add("Value", typeof(int));
            dataTableZeroOneTwo.Columns.Add("Text", typeof(string));

            dataTableZeroOneTwo.Rows.Add(new object[] { 1, "Uzvārds, Vārds" });
            dataTableZeroOneTwo.Rows.Add(new object[] { 2, "Vārds, Uzvārds" });

            lok = (DevExpress.XtraEditors.LookUpEdit)this.Controls.Find("lokEmployeeSalartyListSort", true)[0];
            ComboPropertySetting(lok, dataTableZeroOneTwo);

            // Pamatalga mēnesī
            dataTableZeroOneTwo = new DataTable();
            dataTableZeroOneTwo.Columns.Add("Value", typeof(int));
            dataTableZeroOneTwo.Columns.Add("Text", typeof(string));

            // Stored values 0, 1 and 2 are what the lookup writes, so the same codes must mean the
            // same choice in every lookup that uses them.
            dataTableZeroOneTwo.Rows.Add(new object[] { 0, "Neapmaksāt" });
            dataTableZeroOneTwo.Rows.Add(new object[] { 1, "Saglabājot algu" });
            dataTableZeroOneTwo.Rows.Add(new object[] { 2, "Pēc vid.izpeļņas" });

            lok = (DevExpress.XtraEditors.LookUpEdit)this.Controls.Find("lokMonthlySalary", true)[0];
            ComboPropertySetting(lok, dataTableZeroOneTwo);

            // Stundas vai dienas likme
            dataTableZeroOneTwo = new DataTable();
            dataTableZeroOneTwo.Columns.Add("Value", typeof(int));
            dataTableZeroOneTwo.Columns.Add("Text", typeof(string));

            dataTableZeroOneTwo.Rows.Add(new object[] { 0, "Neapmaksāt" });
            dataTableZeroOneTwo.Rows.Add(new object[] { 1, "Saglabājot algu" });
            dataTableZeroOneTwo.Rows.Add(new object[] { 2, "Pēc vid.izpeļņas" });

            lok = (DevExpress.XtraEditors.LookUpEdit)this.Controls.Find("lokHourlyRate", true)[0];
            ComboPropertySetting(lok, dataTableZeroOneTwo);

            // Cena par vienību
            dataTableZeroOneTwo = new DataTable();
            dataTableZeroOneTwo.Columns.Add("Value", typeof(int));
            dataTableZeroOneTwo.Columns.Add("Text", typeof(string));

            dataTableZeroOneTwo.Rows.Add(new object[] { 0, "Neapmaksāt" });
            // Value 1 is left out on purpose for piece work, but 0 and 2 keep the same codes as
            // the monthly and hourly lookups so stored values stay comparable.
            dataTableZeroOneTwo.Rows.Add(new object[] { 2, "Pēc vid.izpeļņas" });

            lok = (DevExpress.XtraEditors.LookUpEdit)this.Controls.Find("lokPieceJobbing", true)[0];
            ComboPropertySetting(lok, dataTableZeroOneTwo);

            // VSAOI
            LookUpPartnerTypeTaxSocialSettings(lokAllVSA);
            LookUpPartnerTypeTaxSocialSettings(lokSeniorsOr3Disabled);
            LookUpPartnerTypeTaxSocialSettings(lokSeniors);
            LookUpPartnerTypeTaxSocialSettings(lokPrisoners);
            LookUpPartnerTypeTaxSocialSettings(lokPrisonersSeniors);
            LookUpPartnerTypeTaxSocialSettings(lokBoardMembers);
            LookUpPartnerTypeTaxSocialSettings(lokBoardMembersSeniors);

            // Neapliekamais minimums
            dtxtNonTaxableMin.Text = partnerChairIncomeTaxDiscountTypeList[0].Amount.ToString("F");
            dtxtDependent.Text = partnerChairIncomeTaxDiscountTypeList[1].Amount.ToString("F");
            dtxtFirstSecondDisabled.Text = partnerChairIncomeTaxDiscountTypeList[2].Amount.ToString("F");
            dtxtThirdDisabled.Text = partnerChairIncomeTaxDiscountTypeList[3].Amount.ToString("F");
            dtxtPersecuted.Text = partnerChairIncomeTaxDiscountTypeList[4].Amount.ToString("F");
            dtxtPersecutedSenior.Text = partnerChairIncomeTaxDiscountTypeList[5].Amount.ToString("F");
            dtxtResistanceMember.Text = partnerChairIncomeTaxDiscountTypeList[6].Amount.ToString("F");
            dtxtResistanceMemberSenior.Text = partnerChairIncomeTaxDiscountTypeList[7].Amount.ToString("F");

            // Set last, so an exception anywhere above leaves saving of relief amounts disabled.
            salaryLoaded = true;
        }

        /// <summary>
        /// Shares one binding source among all seven lookups, so they all see the same rate rows
        /// and current position.
        /// </summary>
        private void UpdateVsaoiControls()
        {
            lokAllVSA.Properties.DataSource = partnerTypeTaxSocialBindingSource;
            lokSeniorsOr3Disabled.Properties.DataSource = partnerTypeTaxSocialBindingSource;
            lokSeniors.Properties.DataSource = partnerTypeTaxSocialBindingSource;
            lokPrisoners.Properties.DataSource = partnerTypeTaxSocialBindingSource;
            lokPrisonersSeniors.Properties.DataSource = partnerTypeTaxSocialBindingSource;
            lokBoardMembers.Properties.DataSource = partnerTypeTaxSocialBindingSource;
            lokBoardMembersSeniors.Properties.DataSource = partnerTypeTaxSocialBindingSource;
        }

        /// <summary>
        /// Sets the list as DataSource before PopulateColumns so the columns are generated from its
        /// item properties. Only after that can Columns be indexed by name, which relies on the
        /// items exposing TypeID, Title, EmployeeRate and EmployerRate. TypeID is kept as the value
        /// but hidden, and both rates are shown with two decimals, for example 10.5 as 10.50.
        /// </summary>
        void LookUpPartnerTypeTaxSocialSettings(DevExpress.XtraEditors.LookUpEdit lok)
        {
            lok.Properties.DataSource = partnerTypeTaxSocialList;
            // Caps the row count at dropDownItems; an empty list gives zero rows.
            lok.Properties.DropDownRows = partnerTypeTaxSocialList.Count > dropDownItems ? dropDownItems : partnerTypeTaxSocialList.Count;
            lok.Properties.PopulateColumns();

            lok.Properties.DisplayMember = "Title";
            lok.Properties.ValueMember = "TypeID";
            lok.Properties.Columns["TypeID"].Visible = false;
            lok.Properties.Columns["EmployeeRate"].FormatType = DevExpress.Utils.FormatType.Numeric;
            lok.Properties.Columns["EmployeeRate"].FormatString = "n2";
            lok.Properties.Columns["EmployerRate"].FormatType = DevExpress.Utils.FormatType.Numeric;
            lok.Properties.Columns["EmployerRate"].FormatString = "n2";
            // Header row is hidden because the lookup shows only one data row per type without
            // labels.
            lok.Properties.ShowHeader = false;
        }

        /// <summary>
        /// Works for any table that has Value and Text columns. The members are named before the
        /// DataSource is set, and PopulateColumns must run before Columns["Value"] is used, or the
        /// named column does not exist yet. The Value column stays as the stored value but only
        /// Text is shown.
        /// </summary>
        void ComboPropertySetting(DevExpress.XtraEditors.LookUpEdit lok, DataTable dt)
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
        /// Finds the rate row whose TypeID, compared as text, equals the selected value, so an int
        /// key and a boxed value of another numeric type still match when their text is the same.
        /// For example, a selected value of 3 and a row with TypeID 3 and EmployeeRate 10.5 show
        /// 10.50. A null EditValue, no match or more than one match throws inside Single. The empty
        /// catch then leaves both boxes with their previous text.
        /// </summary>
        private void lokAllVSA_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var x = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokAllVSA.EditValue.ToString()); 

                dtxtAllVSA1.Text = x.EmployeeRate.ToString("F");
                dtxtAllVSA2.Text = x.EmployerRate.ToString("F");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same lookup and silent failure rule as the all-employees handler, filling the seniors or
        /// group 3 disabled boxes.
        /// </summary>
        private void lokSeniorsOr3Disabled_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var x = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokSeniorsOr3Disabled.EditValue.ToString());

                dtxtSeniorsOr3Disabled1.Text = x.EmployeeRate.ToString("F");
                dtxtSeniorsOr3Disabled2.Text = x.EmployerRate.ToString("F");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern; box 1 gets the employee rate and box 2 the employer rate, matching the
        /// other handlers.
        /// </summary>
        private void lokSeniors_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var x = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokSeniors.EditValue.ToString());

                dtxtSeniors1.Text = x.EmployeeRate.ToString("F");
                dtxtSeniors2.Text = x.EmployerRate.ToString("F");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for the prisoners pair of rate boxes.
        /// </summary>
        private void lokPrisoners_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var x = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokPrisoners.EditValue.ToString());

                dtxtPrisoners1.Text = x.EmployeeRate.ToString("F");
                dtxtPrisoners2.Text = x.EmployerRate.ToString("F");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for the prisoners who are also seniors.
        /// </summary>
        private void lokPrisonersSeniors_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var x = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokPrisonersSeniors.EditValue.ToString());

                dtxtPrisonersSeniors1.Text = x.EmployeeRate.ToString("F");
                dtxtPrisonersSeniors2.Text = x.EmployerRate.ToString("F");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pattern for board members; the matching row must be unique in vsaoiRatesTable or
        /// nothing changes.
        /// </summary>
        private void lokBoardMembers_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var x = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokBoardMembers.EditValue.ToString());

                dtxtBoardMembers1.Text = x.EmployeeRate.ToString("F");
                dtxtBoardMembers2.Text = x.EmployerRate.ToString("F");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads lokBoardMembersSeniors even though the handler name differs, so wiring in the
        /// designer must use this exact method name.
        /// </summary>
        private void lokBoardMembersSerniors_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var x = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokBoardMembersSeniors.EditValue.ToString());

                dtxtBoardMembersSeniors1.Text = x.EmployeeRate.ToString("F");
                dtxtBoardMembersSeniors2.Text = x.EmployerRate.ToString("F");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// KeyData includes modifier keys, so only a plain Delete matches; Shift+Delete or
        /// Ctrl+Delete are ignored here.
        /// </summary>
        private void grdVSAOI_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                // Removes the focused row through the grid view, so the change reaches the bound
                // data source rather than the database directly.
                grdViewVSAOI.DeleteRow(grdViewVSAOI.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Does nothing for non-admin sessions or before the Load handler has filled the text
        /// boxes.
        /// </summary>
        internal void UpdateNonTaxableMin()
        {
            if (DbSession.IsAdmin && salaryLoaded)
            {
                // string.Format with F has no effect on a string argument, so the raw text reaches
                // Convert.ToDecimal. That parses with the current culture, the same culture used
                // by ToString("F") in Load, so 250.00 round-trips to 250. Empty or non-numeric
                // text throws FormatException from this method, before any list update.
                partnerChairIncomeTaxDiscountTypeList[0].Amount = Convert.ToDecimal(string.Format("{0:F}", dtxtNonTaxableMin.Text));
                partnerChairIncomeTaxDiscountTypeList[1].Amount = Convert.ToDecimal(string.Format("{0:F}", dtxtDependent.Text));
                partnerChairIncomeTaxDiscountTypeList[2].Amount = Convert.ToDecimal(string.Format("{0:F}", dtxtFirstSecondDisabled.Text));
                partnerChairIncomeTaxDiscountTypeList[3].Amount = Convert.ToDecimal(string.Format("{0:F}", dtxtThirdDisabled.Text));
                partnerChairIncomeTaxDiscountTypeList[4].Amount = Convert.ToDecimal(string.Format("{0:F}", dtxtPersecuted.Text));
                partnerChairIncomeTaxDiscountTypeList[5].Amount = Convert.ToDecimal(string.Format("{0:F}", dtxtPersecutedSenior.Text));
                partnerChairIncomeTaxDiscountTypeList[6].Amount = Convert.ToDecimal(string.Format("{0:F}", dtxtResistanceMember.Text));
                partnerChairIncomeTaxDiscountTypeList[7].Amount = Convert.ToDecimal(string.Format("{0:F}", dtxtResistanceMemberSenior.Text));

                // Saves all eight amounts in one call, after every box has parsed; a parse failure
                // above means nothing is saved.
                partnerChairIncomeTaxDiscountTypeList.UpdateData();
            }
        }

        /// <summary>
        /// Turning on the no-payment option disables the three holiday pay method lookups, and
        /// turning it off enables them again. Their selected values are left as they are either
        /// way.
        /// </summary>
        private void chkHolidayNoPayment_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHolidayNoPayment.Checked)
            {
                lokMonthlySalary.Enabled = false;
                lokHourlyRate.Enabled = false;
                lokPieceJobbing.Enabled = false;
               
            }
            else
            {
                lokMonthlySalary.Enabled = true;
                lokHourlyRate.Enabled = true;
                lokPieceJobbing.Enabled = true;
               

            }

        }
    }
}
