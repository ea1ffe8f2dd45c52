/*
 * Builds the salary settings editors, grids and tooltips.
 */
using DevExpress.XtraEditors;
using Lorlarex.Win.Objects;
using System;
using System.Windows.Forms;
namespace Lorlarex.Win.Configuration {
    public partial class UCSalary : UserControl, IBasePanel {
        /// <summary>
        /// Layout stays suspended until all controls are configured.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip40 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem40 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSalary));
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
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip41 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem41 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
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
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip27 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip25 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip26 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip28 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip29 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip43 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem43 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip30 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem30 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip32 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem32 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip47 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem47 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip31 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem31 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip35 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem35 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip36 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem36 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip33 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem33 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip38 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem38 = new DevExpress.Utils.ToolTipItem();
            this.grpDatabase = new System.Windows.Forms.GroupBox();
            this.chkConcealTimesheetNotification = new DevExpress.XtraEditors.CheckEdit();
            this.grpReliefNonTaxMin = new System.Windows.Forms.GroupBox();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.dtxtResistanceMemberSenior = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.dtxtResistanceMember = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.dtxtPersecutedSenior = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.dtxtPersecuted = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.dtxtThirdDisabled = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.dtxtFirstSecondDisabled = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.dtxtDependent = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dtxtNonTaxableMin = new DevExpress.XtraEditors.TextEdit();
            this.chkSalaryListIncludeWorking = new DevExpress.XtraEditors.CheckEdit();
            this.grpStateSocialInsurance = new System.Windows.Forms.GroupBox();
            this.btnChangeRates = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new System.Windows.Forms.GroupBox();
            this.grdVSAOI = new DevExpress.XtraGrid.GridControl();
            this.partnerChairMaxIncomeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdViewVSAOI = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIncomeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncomeYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repIncomeYear = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colIncomeAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repIncomeAmount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.reptxtIncomeAmount = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemLookUpEdit12 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.reptxtIncomeYear = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.reptxtIncomeID = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.dtxtPrisonersSeniors2 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtPrisonersSeniors1 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtPrisoners2 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtPrisoners1 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtSeniors2 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtSeniors1 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtSeniorsOr3Disabled2 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtSeniorsOr3Disabled1 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtAllVSA2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.lokPrisonersSeniors = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.lokPrisoners = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.lokSeniors = new DevExpress.XtraEditors.LookUpEdit();
            this.dtxtAllVSA1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lokAllVSA = new DevExpress.XtraEditors.LookUpEdit();
            this.lokSeniorsOr3Disabled = new DevExpress.XtraEditors.LookUpEdit();
            this.chkBlockPreviousMonthAdvanceList = new DevExpress.XtraEditors.CheckEdit();
            this.chkBlockPreviousMonthSalaryList = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtStateFee = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.chkCalculateBusinessStateFee = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lokEmployeeSalartyListSort = new DevExpress.XtraEditors.LookUpEdit();
            this.txtSalaryPayoutDate = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtPersonIncomeTaxRate = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.grpAverageEarnings = new System.Windows.Forms.GroupBox();
            this.groupControl2 = new System.Windows.Forms.GroupBox();
            this.chkIncludeSalary = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeCalendarDays = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludePremium = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeHolidayDays = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeHolidayMoney = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeWorkedDays = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeDeduction = new DevExpress.XtraEditors.CheckEdit();
            this.grpHolidayPayment = new System.Windows.Forms.GroupBox();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.chkHolidayNoPayment = new DevExpress.XtraEditors.CheckEdit();
            this.lokMonthlySalary = new DevExpress.XtraEditors.LookUpEdit();
            this.lokHourlyRate = new DevExpress.XtraEditors.LookUpEdit();
            this.lokPieceJobbing = new DevExpress.XtraEditors.LookUpEdit();
            this.txtMinimalSalary = new DevExpress.XtraEditors.TextEdit();
            this.lokSalaryCalculation = new DevExpress.XtraEditors.LookUpEdit();
            this.lokSalaryGetsPaid = new DevExpress.XtraEditors.LookUpEdit();
            this.grpUser = new System.Windows.Forms.GroupBox();
            this.groupControl3 = new System.Windows.Forms.GroupBox();
            this.chkUserShowWorktimeCalendarExpanded = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserShowPlannedWorktime = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserExpandTimesheetCalculation = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserShowNightHours = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserShowActualWorktime = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserShowDayHours = new DevExpress.XtraEditors.CheckEdit();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.partnerTypeTaxSocialBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dtxtBoardMembers2 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtBoardMembers1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.lokBoardMembers = new DevExpress.XtraEditors.LookUpEdit();
            this.dtxtBoardMembersSeniors2 = new DevExpress.XtraEditors.TextEdit();
            this.dtxtBoardMembersSeniors1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.lokBoardMembersSeniors = new DevExpress.XtraEditors.LookUpEdit();
            this.grpDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkConcealTimesheetNotification.Properties)).BeginInit();
            this.grpReliefNonTaxMin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtResistanceMemberSenior.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtResistanceMember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPersecutedSenior.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPersecuted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtThirdDisabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtFirstSecondDisabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtDependent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtNonTaxableMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSalaryListIncludeWorking.Properties)).BeginInit();
            this.grpStateSocialInsurance.SuspendLayout();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdVSAOI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partnerChairMaxIncomeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewVSAOI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIncomeYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIncomeAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtIncomeAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtIncomeYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtIncomeID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPrisonersSeniors2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPrisonersSeniors1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPrisoners2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPrisoners1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtSeniors2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtSeniors1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtSeniorsOr3Disabled2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtSeniorsOr3Disabled1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtAllVSA2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokPrisonersSeniors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokPrisoners.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSeniors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtAllVSA1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokAllVSA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSeniorsOr3Disabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBlockPreviousMonthAdvanceList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBlockPreviousMonthSalaryList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStateFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateBusinessStateFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokEmployeeSalartyListSort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSalaryPayoutDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonIncomeTaxRate.Properties)).BeginInit();
            this.grpAverageEarnings.SuspendLayout();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeSalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeCalendarDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePremium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeHolidayDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeHolidayMoney.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeWorkedDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDeduction.Properties)).BeginInit();
            this.grpHolidayPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHolidayNoPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokMonthlySalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokHourlyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokPieceJobbing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinimalSalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSalaryCalculation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSalaryGetsPaid.Properties)).BeginInit();
            this.grpUser.SuspendLayout();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowWorktimeCalendarExpanded.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowPlannedWorktime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserExpandTimesheetCalculation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowNightHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowActualWorktime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowDayHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partnerTypeTaxSocialBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtBoardMembers2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtBoardMembers1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokBoardMembers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtBoardMembersSeniors2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtBoardMembersSeniors1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokBoardMembersSeniors.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDatabase
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpDatabase, DevExpress.Utils.DefaultBoolean.Default);
            this.grpDatabase.BackColor = System.Drawing.Color.Transparent;
            this.grpDatabase.Controls.Add(this.chkConcealTimesheetNotification);
            this.grpDatabase.Controls.Add(this.grpReliefNonTaxMin);
            this.grpDatabase.Controls.Add(this.chkSalaryListIncludeWorking);
            this.grpDatabase.Controls.Add(this.grpStateSocialInsurance);
            this.grpDatabase.Controls.Add(this.chkBlockPreviousMonthAdvanceList);
            this.grpDatabase.Controls.Add(this.chkBlockPreviousMonthSalaryList);
            this.grpDatabase.Controls.Add(this.labelControl8);
            this.grpDatabase.Controls.Add(this.txtStateFee);
            this.grpDatabase.Controls.Add(this.labelControl7);
            this.grpDatabase.Controls.Add(this.chkCalculateBusinessStateFee);
            this.grpDatabase.Controls.Add(this.labelControl1);
            this.grpDatabase.Controls.Add(this.labelControl6);
            this.grpDatabase.Controls.Add(this.lokEmployeeSalartyListSort);
            this.grpDatabase.Controls.Add(this.txtSalaryPayoutDate);
            this.grpDatabase.Controls.Add(this.labelControl5);
            this.grpDatabase.Controls.Add(this.txtPersonIncomeTaxRate);
            this.grpDatabase.Controls.Add(this.labelControl4);
            this.grpDatabase.Controls.Add(this.grpAverageEarnings);
            this.grpDatabase.Controls.Add(this.txtMinimalSalary);
            this.grpDatabase.Controls.Add(this.lokSalaryCalculation);
            this.grpDatabase.Controls.Add(this.lokSalaryGetsPaid);
            this.grpDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpDatabase.Location = new System.Drawing.Point(3, 3);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(821, 766);
            this.grpDatabase.TabIndex = 0;
            this.grpDatabase.TabStop = false;
            this.grpDatabase.Text = " Datu bāzes (informācija priekš visiem lietotājiem)";
            // 
            // chkConcealTimesheetNotification
            // 
            this.chkConcealTimesheetNotification.Location = new System.Drawing.Point(416, 132);
            this.chkConcealTimesheetNotification.Name = "chkConcealTimesheetNotification";
            this.chkConcealTimesheetNotification.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkConcealTimesheetNotification.Properties.Appearance.Options.UseFont = true;
            this.chkConcealTimesheetNotification.Properties.Caption = "Noklusēt tabeles paziņojumus algās un darbiniekos";
            this.chkConcealTimesheetNotification.Size = new System.Drawing.Size(313, 20);
            toolTipItem40.Text = resources.GetString("toolTipItem40.Text");
            superToolTip40.Items.Add(toolTipItem40);
            this.chkConcealTimesheetNotification.SuperTip = superToolTip40;
            this.chkConcealTimesheetNotification.TabIndex = 17;
            // 
            // grpReliefNonTaxMin
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpReliefNonTaxMin, DevExpress.Utils.DefaultBoolean.Default);
            this.grpReliefNonTaxMin.Controls.Add(this.labelControl22);
            this.grpReliefNonTaxMin.Controls.Add(this.dtxtResistanceMemberSenior);
            this.grpReliefNonTaxMin.Controls.Add(this.labelControl21);
            this.grpReliefNonTaxMin.Controls.Add(this.dtxtResistanceMember);
            this.grpReliefNonTaxMin.Controls.Add(this.labelControl20);
            this.grpReliefNonTaxMin.Controls.Add(this.dtxtPersecutedSenior);
            this.grpReliefNonTaxMin.Controls.Add(this.labelControl19);
            this.grpReliefNonTaxMin.Controls.Add(this.dtxtPersecuted);
            this.grpReliefNonTaxMin.Controls.Add(this.labelControl18);
            this.grpReliefNonTaxMin.Controls.Add(this.dtxtThirdDisabled);
            this.grpReliefNonTaxMin.Controls.Add(this.labelControl17);
            this.grpReliefNonTaxMin.Controls.Add(this.dtxtFirstSecondDisabled);
            this.grpReliefNonTaxMin.Controls.Add(this.labelControl3);
            this.grpReliefNonTaxMin.Controls.Add(this.dtxtDependent);
            this.grpReliefNonTaxMin.Controls.Add(this.labelControl2);
            this.grpReliefNonTaxMin.Controls.Add(this.dtxtNonTaxableMin);
            this.grpReliefNonTaxMin.Location = new System.Drawing.Point(5, 431);
            this.grpReliefNonTaxMin.Name = "grpReliefNonTaxMin";
            this.grpReliefNonTaxMin.Size = new System.Drawing.Size(811, 130);
            this.grpReliefNonTaxMin.TabIndex = 19;
            this.grpReliefNonTaxMin.TabStop = false;
            this.grpReliefNonTaxMin.Text = "Neapliekamais minimums un atvieglojumi";
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl22.Location = new System.Drawing.Point(350, 97);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(249, 16);
            this.labelControl22.TabIndex = 7;
            this.labelControl22.Text = "Pretošanās kustības dalībnieks (pensionārs)";
            // 
            // dtxtResistanceMemberSenior
            // 
            this.dtxtResistanceMemberSenior.Location = new System.Drawing.Point(608, 100);
            this.dtxtResistanceMemberSenior.Name = "dtxtResistanceMemberSenior";
            this.dtxtResistanceMemberSenior.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtResistanceMemberSenior.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtResistanceMemberSenior.Properties.Mask.EditMask = "f2";
            this.dtxtResistanceMemberSenior.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtResistanceMemberSenior.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtResistanceMemberSenior.Size = new System.Drawing.Size(90, 20);
            toolTipItem2.Text = "Atvieglojumi nacionālās pretošanās kustības dalībniekam (pensionāram).";
            superToolTip2.Items.Add(toolTipItem2);
            this.dtxtResistanceMemberSenior.SuperTip = superToolTip2;
            this.dtxtResistanceMemberSenior.TabIndex = 15;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl21.Location = new System.Drawing.Point(426, 75);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(173, 16);
            this.labelControl21.TabIndex = 6;
            this.labelControl21.Text = "Pretošanās kustības dalībnieks";
            // 
            // dtxtResistanceMember
            // 
            this.dtxtResistanceMember.Location = new System.Drawing.Point(608, 74);
            this.dtxtResistanceMember.Name = "dtxtResistanceMember";
            this.dtxtResistanceMember.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtResistanceMember.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtResistanceMember.Properties.Mask.EditMask = "f2";
            this.dtxtResistanceMember.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtResistanceMember.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtResistanceMember.Size = new System.Drawing.Size(90, 20);
            toolTipItem3.Text = "Atvieglojumi nacionālās pretošanās kustības dalībniekam.";
            superToolTip3.Items.Add(toolTipItem3);
            this.dtxtResistanceMember.SuperTip = superToolTip3;
            this.dtxtResistanceMember.TabIndex = 14;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl20.Location = new System.Drawing.Point(456, 49);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(143, 16);
            this.labelControl20.TabIndex = 5;
            this.labelControl20.Text = "Represētais (pensionārs)";
            // 
            // dtxtPersecutedSenior
            // 
            this.dtxtPersecutedSenior.Location = new System.Drawing.Point(608, 48);
            this.dtxtPersecutedSenior.Name = "dtxtPersecutedSenior";
            this.dtxtPersecutedSenior.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtPersecutedSenior.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtPersecutedSenior.Properties.Mask.EditMask = "f2";
            this.dtxtPersecutedSenior.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtPersecutedSenior.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtPersecutedSenior.Size = new System.Drawing.Size(90, 20);
            toolTipItem4.Text = "Atvieglojumi politiski represētai personai (pensionāram).";
            superToolTip4.Items.Add(toolTipItem4);
            this.dtxtPersecutedSenior.SuperTip = superToolTip4;
            this.dtxtPersecutedSenior.TabIndex = 13;
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl19.Location = new System.Drawing.Point(532, 23);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(67, 16);
            this.labelControl19.TabIndex = 4;
            this.labelControl19.Text = "Represētais";
            // 
            // dtxtPersecuted
            // 
            this.dtxtPersecuted.Location = new System.Drawing.Point(608, 22);
            this.dtxtPersecuted.Name = "dtxtPersecuted";
            this.dtxtPersecuted.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtPersecuted.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtPersecuted.Properties.Mask.EditMask = "f2";
            this.dtxtPersecuted.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtPersecuted.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtPersecuted.Size = new System.Drawing.Size(90, 20);
            toolTipItem5.Text = "Atvieglojumi politiski represētai personai.";
            superToolTip5.Items.Add(toolTipItem5);
            this.dtxtPersecuted.SuperTip = superToolTip5;
            this.dtxtPersecuted.TabIndex = 12;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl18.Location = new System.Drawing.Point(136, 101);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(83, 16);
            this.labelControl18.TabIndex = 3;
            this.labelControl18.Text = "III. gr. Invalīds";
            // 
            // dtxtThirdDisabled
            // 
            this.dtxtThirdDisabled.Location = new System.Drawing.Point(228, 100);
            this.dtxtThirdDisabled.Name = "dtxtThirdDisabled";
            this.dtxtThirdDisabled.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtThirdDisabled.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtThirdDisabled.Properties.Mask.EditMask = "f2";
            this.dtxtThirdDisabled.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtThirdDisabled.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtThirdDisabled.Size = new System.Drawing.Size(90, 20);
            toolTipItem6.Text = "Atvieglojumi III grupas invalīdam.";
            superToolTip6.Items.Add(toolTipItem6);
            this.dtxtThirdDisabled.SuperTip = superToolTip6;
            this.dtxtThirdDisabled.TabIndex = 11;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl17.Location = new System.Drawing.Point(124, 75);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(95, 16);
            this.labelControl17.TabIndex = 2;
            this.labelControl17.Text = "I., II. gr. Invalīds";
            // 
            // dtxtFirstSecondDisabled
            // 
            this.dtxtFirstSecondDisabled.Location = new System.Drawing.Point(228, 74);
            this.dtxtFirstSecondDisabled.Name = "dtxtFirstSecondDisabled";
            this.dtxtFirstSecondDisabled.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtFirstSecondDisabled.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtFirstSecondDisabled.Properties.Mask.EditMask = "f2";
            this.dtxtFirstSecondDisabled.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtFirstSecondDisabled.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtFirstSecondDisabled.Size = new System.Drawing.Size(90, 20);
            toolTipItem7.Text = "Atvieglojumi I un II grupas invalīdam.";
            superToolTip7.Items.Add(toolTipItem7);
            this.dtxtFirstSecondDisabled.SuperTip = superToolTip7;
            this.dtxtFirstSecondDisabled.TabIndex = 10;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl3.Location = new System.Drawing.Point(138, 49);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(81, 16);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Apgādājamais";
            // 
            // dtxtDependent
            // 
            this.dtxtDependent.Location = new System.Drawing.Point(228, 48);
            this.dtxtDependent.Name = "dtxtDependent";
            this.dtxtDependent.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtDependent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtDependent.Properties.Mask.EditMask = "f2";
            this.dtxtDependent.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtDependent.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtDependent.Size = new System.Drawing.Size(90, 20);
            toolTipItem8.Text = "Atvieglojumi par apgādībā esošām personām.";
            superToolTip8.Items.Add(toolTipItem8);
            this.dtxtDependent.SuperTip = superToolTip8;
            this.dtxtDependent.TabIndex = 9;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl2.Location = new System.Drawing.Point(74, 23);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(145, 16);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Neapliekamais minimums";
            // 
            // dtxtNonTaxableMin
            // 
            this.dtxtNonTaxableMin.Location = new System.Drawing.Point(228, 22);
            this.dtxtNonTaxableMin.Name = "dtxtNonTaxableMin";
            this.dtxtNonTaxableMin.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtNonTaxableMin.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtNonTaxableMin.Properties.Mask.EditMask = "f2";
            this.dtxtNonTaxableMin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtNonTaxableMin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtNonTaxableMin.Size = new System.Drawing.Size(90, 20);
            toolTipItem10.Text = "Neapliekamais minimums.";
            superToolTip10.Items.Add(toolTipItem10);
            this.dtxtNonTaxableMin.SuperTip = superToolTip10;
            this.dtxtNonTaxableMin.TabIndex = 8;
            // 
            // chkSalaryListIncludeWorking
            // 
            this.chkSalaryListIncludeWorking.Location = new System.Drawing.Point(416, 107);
            this.chkSalaryListIncludeWorking.Name = "chkSalaryListIncludeWorking";
            this.chkSalaryListIncludeWorking.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkSalaryListIncludeWorking.Properties.Appearance.Options.UseFont = true;
            this.chkSalaryListIncludeWorking.Properties.Caption = "Tabeles un algu saraksta veidošanā iekļaut tikai strādājošos";
            this.chkSalaryListIncludeWorking.Size = new System.Drawing.Size(366, 20);
            toolTipItem41.Text = resources.GetString("toolTipItem41.Text");
            superToolTip41.Items.Add(toolTipItem41);
            this.chkSalaryListIncludeWorking.SuperTip = superToolTip41;
            this.chkSalaryListIncludeWorking.TabIndex = 16;
            // 
            // grpStateSocialInsurance
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpStateSocialInsurance, DevExpress.Utils.DefaultBoolean.Default);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtBoardMembersSeniors2);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtBoardMembersSeniors1);
            this.grpStateSocialInsurance.Controls.Add(this.labelControl24);
            this.grpStateSocialInsurance.Controls.Add(this.lokBoardMembersSeniors);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtBoardMembers2);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtBoardMembers1);
            this.grpStateSocialInsurance.Controls.Add(this.labelControl23);
            this.grpStateSocialInsurance.Controls.Add(this.lokBoardMembers);
            this.grpStateSocialInsurance.Controls.Add(this.btnChangeRates);
            this.grpStateSocialInsurance.Controls.Add(this.groupControl1);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtPrisonersSeniors2);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtPrisonersSeniors1);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtPrisoners2);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtPrisoners1);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtSeniors2);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtSeniors1);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtSeniorsOr3Disabled2);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtSeniorsOr3Disabled1);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtAllVSA2);
            this.grpStateSocialInsurance.Controls.Add(this.labelControl16);
            this.grpStateSocialInsurance.Controls.Add(this.lokPrisonersSeniors);
            this.grpStateSocialInsurance.Controls.Add(this.labelControl15);
            this.grpStateSocialInsurance.Controls.Add(this.lokPrisoners);
            this.grpStateSocialInsurance.Controls.Add(this.labelControl14);
            this.grpStateSocialInsurance.Controls.Add(this.lokSeniors);
            this.grpStateSocialInsurance.Controls.Add(this.dtxtAllVSA1);
            this.grpStateSocialInsurance.Controls.Add(this.labelControl12);
            this.grpStateSocialInsurance.Controls.Add(this.labelControl13);
            this.grpStateSocialInsurance.Controls.Add(this.lokAllVSA);
            this.grpStateSocialInsurance.Controls.Add(this.lokSeniorsOr3Disabled);
            this.grpStateSocialInsurance.Location = new System.Drawing.Point(5, 188);
            this.grpStateSocialInsurance.Name = "grpStateSocialInsurance";
            this.grpStateSocialInsurance.Size = new System.Drawing.Size(811, 237);
            this.grpStateSocialInsurance.TabIndex = 18;
            this.grpStateSocialInsurance.TabStop = false;
            this.grpStateSocialInsurance.Text = "Valsts sociālās apdrošināšanas obligātās iemaksas (likme %)";
            // 
            // btnChangeRates
            // 
            this.btnChangeRates.Location = new System.Drawing.Point(403, 207);
            this.btnChangeRates.Name = "btnChangeRates";
            this.btnChangeRates.Size = new System.Drawing.Size(95, 21);
            this.btnChangeRates.TabIndex = 21;
            this.btnChangeRates.Text = "Mainīt likmes";
            this.btnChangeRates.Click += new System.EventHandler(this.btnChangeRates_Click);
            // 
            // groupControl1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl1, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl1.Controls.Add(this.grdVSAOI);
            this.groupControl1.Location = new System.Drawing.Point(513, 19);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(292, 157);
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipItem1);
            this.defaultToolTipController1.SetSuperTip(this.groupControl1, superToolTip1);
            this.groupControl1.TabIndex = 22;
            this.groupControl1.TabStop = false;
            this.groupControl1.Text = "VSAOI maksimālā summa";
            // 
            // grdVSAOI
            // 
            this.grdVSAOI.DataSource = this.partnerChairMaxIncomeBindingSource;
            this.grdVSAOI.Location = new System.Drawing.Point(30, 35);
            this.grdVSAOI.MainView = this.grdViewVSAOI;
            this.grdVSAOI.Name = "grdVSAOI";
            this.grdVSAOI.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.reptxtIncomeAmount,
            this.repositoryItemComboBox2,
            this.repositoryItemRadioGroup1,
            this.repositoryItemTextEdit1,
            this.repositoryItemLookUpEdit12,
            this.repositoryItemTextEdit2,
            this.repositoryItemRadioGroup2,
            this.reptxtIncomeYear,
            this.repositoryItemTextEdit3,
            this.reptxtIncomeID,
            this.repIncomeAmount,
            this.repIncomeYear});
            this.grdVSAOI.Size = new System.Drawing.Size(234, 100);
            this.grdVSAOI.TabIndex = 0;
            this.grdVSAOI.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewVSAOI});
            this.grdVSAOI.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.grdVSAOI_PreviewKeyDown);
            // 
            // grdViewVSAOI
            // 
            this.grdViewVSAOI.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIncomeID,
            this.colIncomeYear,
            this.colIncomeAmount});
            this.grdViewVSAOI.GridControl = this.grdVSAOI;
            this.grdViewVSAOI.Name = "grdViewVSAOI";
            this.grdViewVSAOI.OptionsCustomization.AllowFilter = false;
            this.grdViewVSAOI.OptionsDetail.EnableMasterViewMode = false;
            this.grdViewVSAOI.OptionsMenu.EnableColumnMenu = false;
            this.grdViewVSAOI.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grdViewVSAOI.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.grdViewVSAOI.OptionsView.ShowGroupPanel = false;
            this.grdViewVSAOI.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.grdViewVSAOI.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grdViewVSAOI_InvalidRowException);
            this.grdViewVSAOI.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grdViewVSAOI_ValidateRow);
            // 
            // colIncomeID
            // 
            this.colIncomeID.FieldName = "IncomeID";
            this.colIncomeID.Name = "colIncomeID";
            this.colIncomeID.OptionsColumn.AllowMove = false;
            this.colIncomeID.OptionsColumn.ReadOnly = true;
            // 
            // colIncomeYear
            // 
            this.colIncomeYear.ColumnEdit = this.repIncomeYear;
            this.colIncomeYear.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colIncomeYear.FieldName = "IncomeYear";
            this.colIncomeYear.Name = "colIncomeYear";
            this.colIncomeYear.OptionsColumn.AllowMove = false;
            this.colIncomeYear.Visible = true;
            this.colIncomeYear.VisibleIndex = 0;
            // 
            // repIncomeYear
            // 
            this.repIncomeYear.AutoHeight = false;
            this.repIncomeYear.Mask.EditMask = "####";
            this.repIncomeYear.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repIncomeYear.Name = "repIncomeYear";
            // 
            // colIncomeAmount
            // 
            this.colIncomeAmount.ColumnEdit = this.repIncomeAmount;
            this.colIncomeAmount.DisplayFormat.FormatString = "n2";
            this.colIncomeAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colIncomeAmount.FieldName = "IncomeAmount";
            this.colIncomeAmount.Name = "colIncomeAmount";
            this.colIncomeAmount.OptionsColumn.AllowMove = false;
            this.colIncomeAmount.Visible = true;
            this.colIncomeAmount.VisibleIndex = 1;
            // 
            // repIncomeAmount
            // 
            this.repIncomeAmount.AutoHeight = false;
            this.repIncomeAmount.Mask.EditMask = "n2";
            this.repIncomeAmount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repIncomeAmount.Mask.UseMaskAsDisplayFormat = true;
            this.repIncomeAmount.Name = "repIncomeAmount";
            // 
            // reptxtIncomeAmount
            // 
            this.reptxtIncomeAmount.AutoHeight = false;
            this.reptxtIncomeAmount.Caption = "Check";
            this.reptxtIncomeAmount.Name = "reptxtIncomeAmount";
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Items.AddRange(new object[] {
            "asd",
            "ad",
            "asd",
            "asd",
            "asd",
            "asd"});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemLookUpEdit12
            // 
            this.repositoryItemLookUpEdit12.AutoHeight = false;
            this.repositoryItemLookUpEdit12.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit12.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CountryCode", 39, "Name1")});
            this.repositoryItemLookUpEdit12.DisplayMember = "CountryCode";
            this.repositoryItemLookUpEdit12.Name = "repositoryItemLookUpEdit12";
            this.repositoryItemLookUpEdit12.NullText = "";
            this.repositoryItemLookUpEdit12.PopupWidth = 39;
            this.repositoryItemLookUpEdit12.ShowFooter = false;
            this.repositoryItemLookUpEdit12.ShowHeader = false;
            this.repositoryItemLookUpEdit12.ValueMember = "CountryID";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemRadioGroup2
            // 
            this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
            // 
            // reptxtIncomeYear
            // 
            this.reptxtIncomeYear.AutoHeight = false;
            this.reptxtIncomeYear.Name = "reptxtIncomeYear";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // reptxtIncomeID
            // 
            this.reptxtIncomeID.AutoHeight = false;
            this.reptxtIncomeID.Name = "reptxtIncomeID";
            // 
            // dtxtPrisonersSeniors2
            // 
            this.dtxtPrisonersSeniors2.Enabled = false;
            this.dtxtPrisonersSeniors2.Location = new System.Drawing.Point(452, 129);
            this.dtxtPrisonersSeniors2.Name = "dtxtPrisonersSeniors2";
            this.dtxtPrisonersSeniors2.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtPrisonersSeniors2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtPrisonersSeniors2.Properties.Mask.EditMask = "f2";
            this.dtxtPrisonersSeniors2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtPrisonersSeniors2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtPrisonersSeniors2.Size = new System.Drawing.Size(46, 20);
            this.dtxtPrisonersSeniors2.TabIndex = 14;
            // 
            // dtxtPrisonersSeniors1
            // 
            this.dtxtPrisonersSeniors1.Enabled = false;
            this.dtxtPrisonersSeniors1.Location = new System.Drawing.Point(403, 129);
            this.dtxtPrisonersSeniors1.Name = "dtxtPrisonersSeniors1";
            this.dtxtPrisonersSeniors1.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtPrisonersSeniors1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtPrisonersSeniors1.Properties.Mask.EditMask = "f2";
            this.dtxtPrisonersSeniors1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtPrisonersSeniors1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtPrisonersSeniors1.Size = new System.Drawing.Size(46, 20);
            this.dtxtPrisonersSeniors1.TabIndex = 13;
            // 
            // dtxtPrisoners2
            // 
            this.dtxtPrisoners2.Enabled = false;
            this.dtxtPrisoners2.Location = new System.Drawing.Point(452, 103);
            this.dtxtPrisoners2.Name = "dtxtPrisoners2";
            this.dtxtPrisoners2.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtPrisoners2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtPrisoners2.Properties.Mask.EditMask = "f2";
            this.dtxtPrisoners2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtPrisoners2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtPrisoners2.Size = new System.Drawing.Size(46, 20);
            this.dtxtPrisoners2.TabIndex = 11;
            // 
            // dtxtPrisoners1
            // 
            this.dtxtPrisoners1.Enabled = false;
            this.dtxtPrisoners1.Location = new System.Drawing.Point(403, 103);
            this.dtxtPrisoners1.Name = "dtxtPrisoners1";
            this.dtxtPrisoners1.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtPrisoners1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtPrisoners1.Properties.Mask.EditMask = "f2";
            this.dtxtPrisoners1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtPrisoners1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtPrisoners1.Size = new System.Drawing.Size(46, 20);
            this.dtxtPrisoners1.TabIndex = 10;
            // 
            // dtxtSeniors2
            // 
            this.dtxtSeniors2.Enabled = false;
            this.dtxtSeniors2.Location = new System.Drawing.Point(452, 77);
            this.dtxtSeniors2.Name = "dtxtSeniors2";
            this.dtxtSeniors2.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtSeniors2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtSeniors2.Properties.Mask.EditMask = "f2";
            this.dtxtSeniors2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtSeniors2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtSeniors2.Size = new System.Drawing.Size(46, 20);
            this.dtxtSeniors2.TabIndex = 8;
            // 
            // dtxtSeniors1
            // 
            this.dtxtSeniors1.Enabled = false;
            this.dtxtSeniors1.Location = new System.Drawing.Point(403, 77);
            this.dtxtSeniors1.Name = "dtxtSeniors1";
            this.dtxtSeniors1.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtSeniors1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtSeniors1.Properties.Mask.EditMask = "f2";
            this.dtxtSeniors1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtSeniors1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtSeniors1.Size = new System.Drawing.Size(46, 20);
            this.dtxtSeniors1.TabIndex = 7;
            // 
            // dtxtSeniorsOr3Disabled2
            // 
            this.dtxtSeniorsOr3Disabled2.Enabled = false;
            this.dtxtSeniorsOr3Disabled2.Location = new System.Drawing.Point(452, 52);
            this.dtxtSeniorsOr3Disabled2.Name = "dtxtSeniorsOr3Disabled2";
            this.dtxtSeniorsOr3Disabled2.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtSeniorsOr3Disabled2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtSeniorsOr3Disabled2.Properties.Mask.EditMask = "f2";
            this.dtxtSeniorsOr3Disabled2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtSeniorsOr3Disabled2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtSeniorsOr3Disabled2.Size = new System.Drawing.Size(46, 20);
            this.dtxtSeniorsOr3Disabled2.TabIndex = 5;
            // 
            // dtxtSeniorsOr3Disabled1
            // 
            this.dtxtSeniorsOr3Disabled1.Enabled = false;
            this.dtxtSeniorsOr3Disabled1.Location = new System.Drawing.Point(403, 52);
            this.dtxtSeniorsOr3Disabled1.Name = "dtxtSeniorsOr3Disabled1";
            this.dtxtSeniorsOr3Disabled1.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtSeniorsOr3Disabled1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtSeniorsOr3Disabled1.Properties.Mask.EditMask = "f2";
            this.dtxtSeniorsOr3Disabled1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtSeniorsOr3Disabled1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtSeniorsOr3Disabled1.Size = new System.Drawing.Size(46, 20);
            this.dtxtSeniorsOr3Disabled1.TabIndex = 4;
            // 
            // dtxtAllVSA2
            // 
            this.dtxtAllVSA2.Enabled = false;
            this.dtxtAllVSA2.Location = new System.Drawing.Point(452, 26);
            this.dtxtAllVSA2.Name = "dtxtAllVSA2";
            this.dtxtAllVSA2.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtAllVSA2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtAllVSA2.Properties.Mask.EditMask = "f2";
            this.dtxtAllVSA2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtAllVSA2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtAllVSA2.Size = new System.Drawing.Size(46, 20);
            this.dtxtAllVSA2.TabIndex = 2;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl16.Location = new System.Drawing.Point(55, 130);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(120, 16);
            this.labelControl16.TabIndex = 4;
            this.labelControl16.Text = "Ieslodzītie pensionāri";
            // 
            // lokPrisonersSeniors
            // 
            this.lokPrisonersSeniors.Location = new System.Drawing.Point(181, 129);
            this.lokPrisonersSeniors.Name = "lokPrisonersSeniors";
            this.lokPrisonersSeniors.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokPrisonersSeniors.Properties.NullText = "";
            this.lokPrisonersSeniors.Properties.PopupFormMinSize = new System.Drawing.Size(288, 0);
            this.lokPrisonersSeniors.Properties.ShowFooter = false;
            this.lokPrisonersSeniors.Properties.ShowHeader = false;
            this.lokPrisonersSeniors.Size = new System.Drawing.Size(216, 20);
            this.lokPrisonersSeniors.TabIndex = 12;
            this.lokPrisonersSeniors.EditValueChanged += new System.EventHandler(this.lokPrisonersSeniors_EditValueChanged);
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl15.Location = new System.Drawing.Point(119, 104);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(57, 16);
            this.labelControl15.TabIndex = 3;
            this.labelControl15.Text = "Ieslodzītie";
            // 
            // lokPrisoners
            // 
            this.lokPrisoners.Location = new System.Drawing.Point(181, 103);
            this.lokPrisoners.Name = "lokPrisoners";
            this.lokPrisoners.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokPrisoners.Properties.NullText = "";
            this.lokPrisoners.Properties.PopupFormMinSize = new System.Drawing.Size(288, 0);
            this.lokPrisoners.Properties.ShowFooter = false;
            this.lokPrisoners.Properties.ShowHeader = false;
            this.lokPrisoners.Size = new System.Drawing.Size(216, 20);
            toolTipItem11.Text = "Darba ņēmējs – nodarbināts brīvības atņemšanas soda izciešanas laikā.";
            superToolTip11.Items.Add(toolTipItem11);
            this.lokPrisoners.SuperTip = superToolTip11;
            this.lokPrisoners.TabIndex = 9;
            this.lokPrisoners.EditValueChanged += new System.EventHandler(this.lokPrisoners_EditValueChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl14.Location = new System.Drawing.Point(116, 78);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(59, 16);
            this.labelControl14.TabIndex = 2;
            this.labelControl14.Text = "Pensionāri";
            // 
            // lokSeniors
            // 
            this.lokSeniors.Location = new System.Drawing.Point(181, 77);
            this.lokSeniors.Name = "lokSeniors";
            this.lokSeniors.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokSeniors.Properties.NullText = "";
            this.lokSeniors.Properties.PopupFormMinSize = new System.Drawing.Size(288, 0);
            this.lokSeniors.Properties.ShowFooter = false;
            this.lokSeniors.Properties.ShowHeader = false;
            this.lokSeniors.Size = new System.Drawing.Size(216, 20);
            toolTipItem12.Text = "Darba ņēmējs, kurš sasniedzis vecumu, kas dod tiesības saņemt valsts vecuma pensi" +
    "ju, vai kuram ir piešķirta valsts vecuma pensija (tai skaitā priekšlaicīgi).";
            superToolTip12.Items.Add(toolTipItem12);
            this.lokSeniors.SuperTip = superToolTip12;
            this.lokSeniors.TabIndex = 6;
            this.lokSeniors.EditValueChanged += new System.EventHandler(this.lokSeniors_EditValueChanged);
            // 
            // dtxtAllVSA1
            // 
            this.dtxtAllVSA1.Enabled = false;
            this.dtxtAllVSA1.Location = new System.Drawing.Point(403, 26);
            this.dtxtAllVSA1.Name = "dtxtAllVSA1";
            this.dtxtAllVSA1.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtAllVSA1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtAllVSA1.Properties.Mask.EditMask = "f2";
            this.dtxtAllVSA1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtAllVSA1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtAllVSA1.Size = new System.Drawing.Size(46, 20);
            this.dtxtAllVSA1.TabIndex = 1;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl12.Location = new System.Drawing.Point(3, 52);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(172, 16);
            this.labelControl12.TabIndex = 1;
            this.labelControl12.Text = "Izd.pens. vai inval.-spec.pens.";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl13.Location = new System.Drawing.Point(28, 27);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(147, 16);
            this.labelControl13.TabIndex = 0;
            this.labelControl13.Text = "Apdr. visiem VSA veidiem";
            // 
            // lokAllVSA
            // 
            this.lokAllVSA.Location = new System.Drawing.Point(181, 26);
            this.lokAllVSA.Name = "lokAllVSA";
            this.lokAllVSA.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokAllVSA.Properties.NullText = "";
            this.lokAllVSA.Properties.PopupFormMinSize = new System.Drawing.Size(288, 0);
            this.lokAllVSA.Properties.ShowFooter = false;
            this.lokAllVSA.Properties.ShowHeader = false;
            this.lokAllVSA.Size = new System.Drawing.Size(216, 20);
            toolTipItem13.Text = "Darba ņēmējs.";
            superToolTip13.Items.Add(toolTipItem13);
            this.lokAllVSA.SuperTip = superToolTip13;
            this.lokAllVSA.TabIndex = 0;
            this.lokAllVSA.EditValueChanged += new System.EventHandler(this.lokAllVSA_EditValueChanged);
            // 
            // lokSeniorsOr3Disabled
            // 
            this.lokSeniorsOr3Disabled.Location = new System.Drawing.Point(181, 51);
            this.lokSeniorsOr3Disabled.Name = "lokSeniorsOr3Disabled";
            this.lokSeniorsOr3Disabled.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokSeniorsOr3Disabled.Properties.NullText = "";
            this.lokSeniorsOr3Disabled.Properties.PopupFormMinSize = new System.Drawing.Size(288, 0);
            this.lokSeniorsOr3Disabled.Properties.ShowFooter = false;
            this.lokSeniorsOr3Disabled.Properties.ShowHeader = false;
            this.lokSeniorsOr3Disabled.Size = new System.Drawing.Size(216, 20);
            toolTipItem14.Text = "Darba ņēmējs-izdienas pensijas saņēmējs vai invalīds–valsts speciālās pensijas sa" +
    "ņēmējs.";
            superToolTip14.Items.Add(toolTipItem14);
            this.lokSeniorsOr3Disabled.SuperTip = superToolTip14;
            this.lokSeniorsOr3Disabled.TabIndex = 3;
            this.lokSeniorsOr3Disabled.EditValueChanged += new System.EventHandler(this.lokSeniorsOr3Disabled_EditValueChanged);
            // 
            // chkBlockPreviousMonthAdvanceList
            // 
            this.chkBlockPreviousMonthAdvanceList.Location = new System.Drawing.Point(416, 82);
            this.chkBlockPreviousMonthAdvanceList.Name = "chkBlockPreviousMonthAdvanceList";
            this.chkBlockPreviousMonthAdvanceList.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkBlockPreviousMonthAdvanceList.Properties.Appearance.Options.UseFont = true;
            this.chkBlockPreviousMonthAdvanceList.Properties.Caption = "Veidojot algu sarakstu, nobloķēt saistīto avansu sarakstu";
            this.chkBlockPreviousMonthAdvanceList.Size = new System.Drawing.Size(346, 20);
            toolTipItem15.Text = "Atzīmējot izvēles „Veidojot jaunu algu sarakstu”, tiks nobloķēts iepriekšējā mēneš" +
    "a avansu saraksts, lai novērstu nejaušas kļūdas vai izmaiņas sarakstā.";
            superToolTip15.Items.Add(toolTipItem15);
            this.chkBlockPreviousMonthAdvanceList.SuperTip = superToolTip15;
            this.chkBlockPreviousMonthAdvanceList.TabIndex = 15;
            // 
            // chkBlockPreviousMonthSalaryList
            // 
            this.chkBlockPreviousMonthSalaryList.Location = new System.Drawing.Point(416, 57);
            this.chkBlockPreviousMonthSalaryList.Name = "chkBlockPreviousMonthSalaryList";
            this.chkBlockPreviousMonthSalaryList.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkBlockPreviousMonthSalaryList.Properties.Appearance.Options.UseFont = true;
            this.chkBlockPreviousMonthSalaryList.Properties.Caption = "Veidojot algu sarakstu, nobloķēt iepriekšējā mēneša algu sarakstu";
            this.chkBlockPreviousMonthSalaryList.Size = new System.Drawing.Size(405, 20);
            toolTipItem18.Text = "Atzīmējot izvēles rūtiņu „Veidojot jaunu algu sarakstu, nobloķēt iepriekšējā mēne" +
    "ša algu sarakstus” tiks nobloķēts iepriekšējā mēneša algu saraksts, lai novērstu" +
    " nejaušas kļūdas vai izmaiņas sarakstā.";
            superToolTip18.Items.Add(toolTipItem18);
            this.chkBlockPreviousMonthSalaryList.SuperTip = superToolTip18;
            this.chkBlockPreviousMonthSalaryList.TabIndex = 14;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl8.Location = new System.Drawing.Point(117, 137);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(110, 16);
            this.labelControl8.TabIndex = 4;
            this.labelControl8.Text = "Alga tiek izmaksāta";
            // 
            // txtStateFee
            // 
            this.txtStateFee.Location = new System.Drawing.Point(738, 32);
            this.txtStateFee.Name = "txtStateFee";
            this.txtStateFee.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStateFee.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtStateFee.Properties.Mask.EditMask = "f2";
            this.txtStateFee.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtStateFee.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStateFee.Size = new System.Drawing.Size(50, 20);
            toolTipItem16.Text = resources.GetString("toolTipItem16.Text");
            superToolTip16.Items.Add(toolTipItem16);
            this.txtStateFee.SuperTip = superToolTip16;
            this.txtStateFee.TabIndex = 13;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl7.Location = new System.Drawing.Point(75, 111);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(152, 16);
            this.labelControl7.TabIndex = 3;
            this.labelControl7.Text = "Algas aprēķins mēnešalgai";
            // 
            // chkCalculateBusinessStateFee
            // 
            this.chkCalculateBusinessStateFee.Location = new System.Drawing.Point(416, 33);
            this.chkCalculateBusinessStateFee.Name = "chkCalculateBusinessStateFee";
            this.chkCalculateBusinessStateFee.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkCalculateBusinessStateFee.Properties.Appearance.Options.UseFont = true;
            this.chkCalculateBusinessStateFee.Properties.Caption = "Aprēķināt uzņēmējdarbības riska valsts nodevu";
            this.chkCalculateBusinessStateFee.Size = new System.Drawing.Size(302, 20);
            toolTipItem17.Text = resources.GetString("toolTipItem17.Text");
            superToolTip17.Items.Add(toolTipItem17);
            this.chkCalculateBusinessStateFee.SuperTip = superToolTip17;
            this.chkCalculateBusinessStateFee.TabIndex = 12;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl1.Location = new System.Drawing.Point(50, 163);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(216, 16);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Darbinieku sakārtojums algu atskaitēs";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl6.Location = new System.Drawing.Point(94, 85);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(133, 16);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Algas izmaksas datums";
            // 
            // lokEmployeeSalartyListSort
            // 
            this.lokEmployeeSalartyListSort.Location = new System.Drawing.Point(272, 162);
            this.lokEmployeeSalartyListSort.Name = "lokEmployeeSalartyListSort";
            this.lokEmployeeSalartyListSort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokEmployeeSalartyListSort.Properties.NullText = "";
            this.lokEmployeeSalartyListSort.Properties.ShowFooter = false;
            this.lokEmployeeSalartyListSort.Properties.ShowHeader = false;
            this.lokEmployeeSalartyListSort.Size = new System.Drawing.Size(130, 20);
            this.lokEmployeeSalartyListSort.TabIndex = 11;
            // 
            // txtSalaryPayoutDate
            // 
            this.txtSalaryPayoutDate.Location = new System.Drawing.Point(233, 84);
            this.txtSalaryPayoutDate.Name = "txtSalaryPayoutDate";
            this.txtSalaryPayoutDate.Size = new System.Drawing.Size(169, 20);
            toolTipItem19.Text = "Algas izmaksas datums tiek izmantots atskaišu sagatavošanā.";
            superToolTip19.Items.Add(toolTipItem19);
            this.txtSalaryPayoutDate.SuperTip = superToolTip19;
            this.txtSalaryPayoutDate.TabIndex = 8;
            this.txtSalaryPayoutDate.EditValueChanged += new System.EventHandler(this.txtSalaryPayoutDate_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl5.Location = new System.Drawing.Point(151, 59);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(76, 16);
            this.labelControl5.TabIndex = 1;
            this.labelControl5.Text = "IIN likme (%)";
            // 
            // txtPersonIncomeTaxRate
            // 
            this.txtPersonIncomeTaxRate.Location = new System.Drawing.Point(233, 58);
            this.txtPersonIncomeTaxRate.Name = "txtPersonIncomeTaxRate";
            this.txtPersonIncomeTaxRate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPersonIncomeTaxRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPersonIncomeTaxRate.Properties.Mask.EditMask = "f0";
            this.txtPersonIncomeTaxRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPersonIncomeTaxRate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPersonIncomeTaxRate.Size = new System.Drawing.Size(90, 20);
            toolTipItem22.Text = "Iedzīvotāju ienākuma nodokļa likme tiek izmantota algu un izmaksu aprēķinos.";
            superToolTip22.Items.Add(toolTipItem22);
            this.txtPersonIncomeTaxRate.SuperTip = superToolTip22;
            this.txtPersonIncomeTaxRate.TabIndex = 7;
            this.txtPersonIncomeTaxRate.EditValueChanged += new System.EventHandler(this.txtPersonIncomeTaxRate_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl4.Location = new System.Drawing.Point(148, 33);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(79, 16);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Minimālā alga";
            // 
            // grpAverageEarnings
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpAverageEarnings, DevExpress.Utils.DefaultBoolean.Default);
            this.grpAverageEarnings.Controls.Add(this.groupControl2);
            this.grpAverageEarnings.Controls.Add(this.grpHolidayPayment);
            this.grpAverageEarnings.Location = new System.Drawing.Point(5, 567);
            this.grpAverageEarnings.Name = "grpAverageEarnings";
            this.grpAverageEarnings.Size = new System.Drawing.Size(811, 191);
            this.grpAverageEarnings.TabIndex = 20;
            this.grpAverageEarnings.TabStop = false;
            this.grpAverageEarnings.Text = "Vidējā izpeļņa un svētku dienu apmaksa";
            // 
            // groupControl2
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl2, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl2.Controls.Add(this.chkIncludeSalary);
            this.groupControl2.Controls.Add(this.chkIncludeCalendarDays);
            this.groupControl2.Controls.Add(this.chkIncludePremium);
            this.groupControl2.Controls.Add(this.chkIncludeHolidayDays);
            this.groupControl2.Controls.Add(this.chkIncludeHolidayMoney);
            this.groupControl2.Controls.Add(this.chkIncludeWorkedDays);
            this.groupControl2.Controls.Add(this.chkIncludeDeduction);
            this.groupControl2.Location = new System.Drawing.Point(5, 22);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(450, 161);
            toolTipItem27.Text = resources.GetString("toolTipItem27.Text");
            superToolTip27.Items.Add(toolTipItem27);
            this.defaultToolTipController1.SetSuperTip(this.groupControl2, superToolTip27);
            this.groupControl2.TabIndex = 0;
            this.groupControl2.TabStop = false;
            this.groupControl2.Text = "Vidējā izpeļņā ietvert";
            // 
            // chkIncludeSalary
            // 
            this.chkIncludeSalary.Location = new System.Drawing.Point(30, 37);
            this.chkIncludeSalary.Name = "chkIncludeSalary";
            this.chkIncludeSalary.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludeSalary.Properties.Appearance.Options.UseFont = true;
            this.chkIncludeSalary.Properties.Caption = "Aprēķināto darba algu";
            this.chkIncludeSalary.Size = new System.Drawing.Size(153, 20);
            toolTipItem24.Text = "Vidējās izpeļņas aprēķinā tiks iekļauta aprēķinātā darba alga.";
            superToolTip24.Items.Add(toolTipItem24);
            this.chkIncludeSalary.SuperTip = superToolTip24;
            this.chkIncludeSalary.TabIndex = 0;
            // 
            // chkIncludeCalendarDays
            // 
            this.chkIncludeCalendarDays.Location = new System.Drawing.Point(247, 87);
            this.chkIncludeCalendarDays.Name = "chkIncludeCalendarDays";
            this.chkIncludeCalendarDays.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludeCalendarDays.Properties.Appearance.Options.UseFont = true;
            this.chkIncludeCalendarDays.Properties.Caption = "Kalendārās darba dienas";
            this.chkIncludeCalendarDays.Size = new System.Drawing.Size(169, 20);
            toolTipItem9.Text = resources.GetString("toolTipItem9.Text");
            superToolTip9.Items.Add(toolTipItem9);
            this.chkIncludeCalendarDays.SuperTip = superToolTip9;
            this.chkIncludeCalendarDays.TabIndex = 6;
            this.chkIncludeCalendarDays.CheckedChanged += new System.EventHandler(this.chkIncludeCalendarDays_CheckedChanged);
            // 
            // chkIncludePremium
            // 
            this.chkIncludePremium.Location = new System.Drawing.Point(30, 62);
            this.chkIncludePremium.Name = "chkIncludePremium";
            this.chkIncludePremium.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludePremium.Properties.Appearance.Options.UseFont = true;
            this.chkIncludePremium.Properties.Caption = "Piemaksas";
            this.chkIncludePremium.Size = new System.Drawing.Size(91, 20);
            toolTipItem25.Text = "Vidējās izpeļņas aprēķinā tiks iekļautas piemaksas, kurām ir atzīme „Iekļaut VI”.";
            superToolTip25.Items.Add(toolTipItem25);
            this.chkIncludePremium.SuperTip = superToolTip25;
            this.chkIncludePremium.TabIndex = 1;
            // 
            // chkIncludeHolidayDays
            // 
            this.chkIncludeHolidayDays.Location = new System.Drawing.Point(247, 62);
            this.chkIncludeHolidayDays.Name = "chkIncludeHolidayDays";
            this.chkIncludeHolidayDays.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludeHolidayDays.Properties.Appearance.Options.UseFont = true;
            this.chkIncludeHolidayDays.Properties.Caption = "Atvaļinājuma dienas";
            this.chkIncludeHolidayDays.Size = new System.Drawing.Size(145, 20);
            toolTipItem23.Text = resources.GetString("toolTipItem23.Text");
            superToolTip23.Items.Add(toolTipItem23);
            this.chkIncludeHolidayDays.SuperTip = superToolTip23;
            this.chkIncludeHolidayDays.TabIndex = 5;
            this.chkIncludeHolidayDays.CheckedChanged += new System.EventHandler(this.chkIncludeHolidayDays_CheckedChanged);
            // 
            // chkIncludeHolidayMoney
            // 
            this.chkIncludeHolidayMoney.Location = new System.Drawing.Point(30, 87);
            this.chkIncludeHolidayMoney.Name = "chkIncludeHolidayMoney";
            this.chkIncludeHolidayMoney.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludeHolidayMoney.Properties.Appearance.Options.UseFont = true;
            this.chkIncludeHolidayMoney.Properties.Caption = "Atvaļinājuma naudas";
            this.chkIncludeHolidayMoney.Size = new System.Drawing.Size(147, 20);
            toolTipItem26.Text = "Vidējās izpeļņas aprēķinā tiks iekļauta atvaļinājuma nauda.";
            superToolTip26.Items.Add(toolTipItem26);
            this.chkIncludeHolidayMoney.SuperTip = superToolTip26;
            this.chkIncludeHolidayMoney.TabIndex = 2;
            // 
            // chkIncludeWorkedDays
            // 
            this.chkIncludeWorkedDays.Location = new System.Drawing.Point(247, 37);
            this.chkIncludeWorkedDays.Name = "chkIncludeWorkedDays";
            this.chkIncludeWorkedDays.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludeWorkedDays.Properties.Appearance.Options.UseFont = true;
            this.chkIncludeWorkedDays.Properties.Caption = "Nostrādātās dienas";
            this.chkIncludeWorkedDays.Size = new System.Drawing.Size(145, 20);
            toolTipItem28.Text = "Vidējā izpeļņā iekļaujamās summas tiks dalītas ar faktiski nostrādātājām dienām (stu" +
    "ndu likmes gadījumā – stundām) saskaņā ar darba laika uzskaites tabeli (faktiski" +
    " nostrādāts).";
            superToolTip28.Items.Add(toolTipItem28);
            this.chkIncludeWorkedDays.SuperTip = superToolTip28;
            this.chkIncludeWorkedDays.TabIndex = 4;
            this.chkIncludeWorkedDays.CheckedChanged += new System.EventHandler(this.chkIncludeWorkedDays_CheckedChanged);
            // 
            // chkIncludeDeduction
            // 
            this.chkIncludeDeduction.Location = new System.Drawing.Point(30, 112);
            this.chkIncludeDeduction.Name = "chkIncludeDeduction";
            this.chkIncludeDeduction.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludeDeduction.Properties.Appearance.Options.UseFont = true;
            this.chkIncludeDeduction.Properties.Caption = "Atvilkumus";
            this.chkIncludeDeduction.Size = new System.Drawing.Size(91, 20);
            toolTipItem29.Text = "Vidējās izpeļņas aprēķinā tiks iekļauti atvilkumi";
            superToolTip29.Items.Add(toolTipItem29);
            this.chkIncludeDeduction.SuperTip = superToolTip29;
            this.chkIncludeDeduction.TabIndex = 3;
            // 
            // grpHolidayPayment
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpHolidayPayment, DevExpress.Utils.DefaultBoolean.Default);
            this.grpHolidayPayment.Controls.Add(this.labelControl11);
            this.grpHolidayPayment.Controls.Add(this.labelControl10);
            this.grpHolidayPayment.Controls.Add(this.labelControl9);
            this.grpHolidayPayment.Controls.Add(this.chkHolidayNoPayment);
            this.grpHolidayPayment.Controls.Add(this.lokMonthlySalary);
            this.grpHolidayPayment.Controls.Add(this.lokHourlyRate);
            this.grpHolidayPayment.Controls.Add(this.lokPieceJobbing);
            this.grpHolidayPayment.Location = new System.Drawing.Point(461, 22);
            this.grpHolidayPayment.Name = "grpHolidayPayment";
            this.grpHolidayPayment.Size = new System.Drawing.Size(345, 161);
            toolTipItem43.Text = resources.GetString("toolTipItem43.Text");
            superToolTip43.Items.Add(toolTipItem43);
            this.defaultToolTipController1.SetSuperTip(this.grpHolidayPayment, superToolTip43);
            this.grpHolidayPayment.TabIndex = 1;
            this.grpHolidayPayment.TabStop = false;
            this.grpHolidayPayment.Text = "Svētku dienas apmaksa";
            this.defaultToolTipController1.SetToolTip(this.grpHolidayPayment, " ");
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl11.Location = new System.Drawing.Point(57, 89);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(64, 16);
            this.labelControl11.TabIndex = 2;
            this.labelControl11.Text = "Gabaldarbs";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl10.Location = new System.Drawing.Point(47, 65);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(74, 16);
            this.labelControl10.TabIndex = 1;
            this.labelControl10.Text = "Stundu likme";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl9.Location = new System.Drawing.Point(60, 40);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(61, 16);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Mēnešalga";
            // 
            // chkHolidayNoPayment
            // 
            this.chkHolidayNoPayment.Location = new System.Drawing.Point(125, 114);
            this.chkHolidayNoPayment.Name = "chkHolidayNoPayment";
            this.chkHolidayNoPayment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkHolidayNoPayment.Properties.Appearance.Options.UseFont = true;
            this.chkHolidayNoPayment.Properties.Caption = "Neapmaksāt vispār";
            this.chkHolidayNoPayment.Size = new System.Drawing.Size(138, 20);
            toolTipItem30.Text = "Atzīmējot „Neapmaksāt vispār”, ne kompensācija par svētku dienu, ne darba alga sv" +
    "ētku dienā netiks aprēķināta.";
            superToolTip30.Items.Add(toolTipItem30);
            this.chkHolidayNoPayment.SuperTip = superToolTip30;
            this.chkHolidayNoPayment.TabIndex = 6;
            this.chkHolidayNoPayment.CheckedChanged += new System.EventHandler(this.chkHolidayNoPayment_CheckedChanged);
            // 
            // lokMonthlySalary
            // 
            this.lokMonthlySalary.Location = new System.Drawing.Point(127, 37);
            this.lokMonthlySalary.Name = "lokMonthlySalary";
            this.lokMonthlySalary.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokMonthlySalary.Properties.NullText = "";
            this.lokMonthlySalary.Properties.ShowFooter = false;
            this.lokMonthlySalary.Properties.ShowHeader = false;
            this.lokMonthlySalary.Size = new System.Drawing.Size(161, 20);
            this.lokMonthlySalary.TabIndex = 3;
            // 
            // lokHourlyRate
            // 
            this.lokHourlyRate.Location = new System.Drawing.Point(127, 63);
            this.lokHourlyRate.Name = "lokHourlyRate";
            this.lokHourlyRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokHourlyRate.Properties.NullText = "";
            this.lokHourlyRate.Properties.ShowFooter = false;
            this.lokHourlyRate.Properties.ShowHeader = false;
            this.lokHourlyRate.Size = new System.Drawing.Size(161, 20);
            this.lokHourlyRate.TabIndex = 4;
            // 
            // lokPieceJobbing
            // 
            this.lokPieceJobbing.Location = new System.Drawing.Point(127, 88);
            this.lokPieceJobbing.Name = "lokPieceJobbing";
            this.lokPieceJobbing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokPieceJobbing.Properties.NullText = "";
            this.lokPieceJobbing.Properties.ShowFooter = false;
            this.lokPieceJobbing.Properties.ShowHeader = false;
            this.lokPieceJobbing.Size = new System.Drawing.Size(161, 20);
            this.lokPieceJobbing.TabIndex = 5;
            // 
            // txtMinimalSalary
            // 
            this.txtMinimalSalary.Location = new System.Drawing.Point(233, 32);
            this.txtMinimalSalary.Name = "txtMinimalSalary";
            this.txtMinimalSalary.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMinimalSalary.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMinimalSalary.Properties.Mask.EditMask = "f2";
            this.txtMinimalSalary.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtMinimalSalary.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtMinimalSalary.Size = new System.Drawing.Size(90, 20);
            toolTipItem20.Text = resources.GetString("toolTipItem20.Text");
            superToolTip20.Items.Add(toolTipItem20);
            this.txtMinimalSalary.SuperTip = superToolTip20;
            this.txtMinimalSalary.TabIndex = 6;
            this.txtMinimalSalary.EditValueChanged += new System.EventHandler(this.txtMinimalSalary_EditValueChanged);
            // 
            // lokSalaryCalculation
            // 
            this.lokSalaryCalculation.Location = new System.Drawing.Point(233, 110);
            this.lokSalaryCalculation.Name = "lokSalaryCalculation";
            this.lokSalaryCalculation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokSalaryCalculation.Properties.NullText = "";
            this.lokSalaryCalculation.Properties.ShowFooter = false;
            this.lokSalaryCalculation.Properties.ShowHeader = false;
            this.lokSalaryCalculation.Size = new System.Drawing.Size(169, 20);
            toolTipItem21.Text = resources.GetString("toolTipItem21.Text");
            superToolTip21.Items.Add(toolTipItem21);
            this.lokSalaryCalculation.SuperTip = superToolTip21;
            this.lokSalaryCalculation.TabIndex = 9;
            // 
            // lokSalaryGetsPaid
            // 
            this.lokSalaryGetsPaid.Location = new System.Drawing.Point(233, 136);
            this.lokSalaryGetsPaid.Name = "lokSalaryGetsPaid";
            this.lokSalaryGetsPaid.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokSalaryGetsPaid.Properties.NullText = "";
            this.lokSalaryGetsPaid.Properties.ShowFooter = false;
            this.lokSalaryGetsPaid.Properties.ShowHeader = false;
            this.lokSalaryGetsPaid.Size = new System.Drawing.Size(169, 20);
            toolTipItem32.Text = resources.GetString("toolTipItem32.Text");
            superToolTip32.Items.Add(toolTipItem32);
            this.lokSalaryGetsPaid.SuperTip = superToolTip32;
            this.lokSalaryGetsPaid.TabIndex = 10;
            // 
            // grpUser
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpUser, DevExpress.Utils.DefaultBoolean.Default);
            this.grpUser.BackColor = System.Drawing.Color.Transparent;
            this.grpUser.Controls.Add(this.groupControl3);
            this.grpUser.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpUser.Location = new System.Drawing.Point(3, 775);
            this.grpUser.Name = "grpUser";
            this.grpUser.Size = new System.Drawing.Size(821, 108);
            this.grpUser.TabIndex = 1;
            this.grpUser.TabStop = false;
            this.grpUser.Text = "Lietotāja informācija";
            // 
            // groupControl3
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.groupControl3, DevExpress.Utils.DefaultBoolean.Default);
            this.groupControl3.Controls.Add(this.chkUserShowWorktimeCalendarExpanded);
            this.groupControl3.Controls.Add(this.chkUserShowPlannedWorktime);
            this.groupControl3.Controls.Add(this.chkUserExpandTimesheetCalculation);
            this.groupControl3.Controls.Add(this.chkUserShowNightHours);
            this.groupControl3.Controls.Add(this.chkUserShowActualWorktime);
            this.groupControl3.Controls.Add(this.chkUserShowDayHours);
            this.groupControl3.Location = new System.Drawing.Point(5, 19);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(811, 83);
            this.groupControl3.TabIndex = 0;
            this.groupControl3.TabStop = false;
            this.groupControl3.Text = "Darba laika tabele";
            // 
            // chkUserShowWorktimeCalendarExpanded
            // 
            this.chkUserShowWorktimeCalendarExpanded.Location = new System.Drawing.Point(487, 49);
            this.chkUserShowWorktimeCalendarExpanded.Name = "chkUserShowWorktimeCalendarExpanded";
            this.chkUserShowWorktimeCalendarExpanded.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowWorktimeCalendarExpanded.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowWorktimeCalendarExpanded.Properties.Caption = "Darba laika kalendārā rādīt dienas izvērsumu";
            this.chkUserShowWorktimeCalendarExpanded.Size = new System.Drawing.Size(282, 20);
            toolTipItem47.Text = resources.GetString("toolTipItem47.Text");
            superToolTip47.Items.Add(toolTipItem47);
            this.chkUserShowWorktimeCalendarExpanded.SuperTip = superToolTip47;
            this.chkUserShowWorktimeCalendarExpanded.TabIndex = 5;
            // 
            // chkUserShowPlannedWorktime
            // 
            this.chkUserShowPlannedWorktime.Location = new System.Drawing.Point(35, 24);
            this.chkUserShowPlannedWorktime.Name = "chkUserShowPlannedWorktime";
            this.chkUserShowPlannedWorktime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowPlannedWorktime.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowPlannedWorktime.Properties.Caption = "Rādīt plānoto darba laiku";
            this.chkUserShowPlannedWorktime.Size = new System.Drawing.Size(166, 20);
            toolTipItem31.Text = "Darba laika tabelē tiks uzrādīta informācija par plānoto darba laiku.";
            superToolTip31.Items.Add(toolTipItem31);
            this.chkUserShowPlannedWorktime.SuperTip = superToolTip31;
            this.chkUserShowPlannedWorktime.TabIndex = 0;
            // 
            // chkUserExpandTimesheetCalculation
            // 
            this.chkUserExpandTimesheetCalculation.Location = new System.Drawing.Point(487, 24);
            this.chkUserExpandTimesheetCalculation.Name = "chkUserExpandTimesheetCalculation";
            this.chkUserExpandTimesheetCalculation.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserExpandTimesheetCalculation.Properties.Appearance.Options.UseFont = true;
            this.chkUserExpandTimesheetCalculation.Properties.Caption = "Izvērsts darba laika tabeles aprēķins";
            this.chkUserExpandTimesheetCalculation.Size = new System.Drawing.Size(231, 20);
            toolTipItem35.Text = resources.GetString("toolTipItem35.Text");
            superToolTip35.Items.Add(toolTipItem35);
            this.chkUserExpandTimesheetCalculation.SuperTip = superToolTip35;
            this.chkUserExpandTimesheetCalculation.TabIndex = 4;
            // 
            // chkUserShowNightHours
            // 
            this.chkUserShowNightHours.Location = new System.Drawing.Point(252, 49);
            this.chkUserShowNightHours.Name = "chkUserShowNightHours";
            this.chkUserShowNightHours.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowNightHours.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowNightHours.Properties.Caption = "Rādīt nakts stundas un virsstundas";
            this.chkUserShowNightHours.Size = new System.Drawing.Size(220, 20);
            toolTipItem36.Text = resources.GetString("toolTipItem36.Text");
            superToolTip36.Items.Add(toolTipItem36);
            this.chkUserShowNightHours.SuperTip = superToolTip36;
            this.chkUserShowNightHours.TabIndex = 3;
            // 
            // chkUserShowActualWorktime
            // 
            this.chkUserShowActualWorktime.Location = new System.Drawing.Point(35, 49);
            this.chkUserShowActualWorktime.Name = "chkUserShowActualWorktime";
            this.chkUserShowActualWorktime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowActualWorktime.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowActualWorktime.Properties.Caption = "Rādīt faktiski nostrādāto laiku";
            this.chkUserShowActualWorktime.Size = new System.Drawing.Size(190, 20);
            toolTipItem33.Text = "Darba laika tabelē tiks uzrādīta informācija faktiski nostrādāto darba laiku.";
            superToolTip33.Items.Add(toolTipItem33);
            this.chkUserShowActualWorktime.SuperTip = superToolTip33;
            this.chkUserShowActualWorktime.TabIndex = 1;
            // 
            // chkUserShowDayHours
            // 
            this.chkUserShowDayHours.Location = new System.Drawing.Point(252, 24);
            this.chkUserShowDayHours.Name = "chkUserShowDayHours";
            this.chkUserShowDayHours.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowDayHours.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowDayHours.Properties.Caption = "Rādīt dienas stundas";
            this.chkUserShowDayHours.Size = new System.Drawing.Size(140, 20);
            toolTipItem38.Text = resources.GetString("toolTipItem38.Text");
            superToolTip38.Items.Add(toolTipItem38);
            this.chkUserShowDayHours.SuperTip = superToolTip38;
            this.chkUserShowDayHours.TabIndex = 2;
            // 
            // dtxtBoardMembers2
            // 
            this.dtxtBoardMembers2.Enabled = false;
            this.dtxtBoardMembers2.Location = new System.Drawing.Point(452, 154);
            this.dtxtBoardMembers2.Name = "dtxtBoardMembers2";
            this.dtxtBoardMembers2.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtBoardMembers2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtBoardMembers2.Properties.Mask.EditMask = "f2";
            this.dtxtBoardMembers2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtBoardMembers2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtBoardMembers2.Size = new System.Drawing.Size(46, 20);
            this.dtxtBoardMembers2.TabIndex = 17;
            // 
            // dtxtBoardMembers1
            // 
            this.dtxtBoardMembers1.Enabled = false;
            this.dtxtBoardMembers1.Location = new System.Drawing.Point(403, 154);
            this.dtxtBoardMembers1.Name = "dtxtBoardMembers1";
            this.dtxtBoardMembers1.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtBoardMembers1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtBoardMembers1.Properties.Mask.EditMask = "f2";
            this.dtxtBoardMembers1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtBoardMembers1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtBoardMembers1.Size = new System.Drawing.Size(46, 20);
            this.dtxtBoardMembers1.TabIndex = 16;
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl23.Location = new System.Drawing.Point(92, 155);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(83, 16);
            this.labelControl23.TabIndex = 22;
            this.labelControl23.Text = "Valdes loceklis";
            // 
            // lokBoardMembers
            // 
            this.lokBoardMembers.Location = new System.Drawing.Point(181, 154);
            this.lokBoardMembers.Name = "lokBoardMembers";
            this.lokBoardMembers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokBoardMembers.Properties.NullText = "";
            this.lokBoardMembers.Properties.PopupFormMinSize = new System.Drawing.Size(288, 0);
            this.lokBoardMembers.Properties.ShowFooter = false;
            this.lokBoardMembers.Properties.ShowHeader = false;
            this.lokBoardMembers.Size = new System.Drawing.Size(216, 20);
            this.lokBoardMembers.TabIndex = 15;
            this.lokBoardMembers.EditValueChanged += new System.EventHandler(this.lokBoardMembers_EditValueChanged);
            // 
            // dtxtBoardMembersSeniors2
            // 
            this.dtxtBoardMembersSeniors2.Enabled = false;
            this.dtxtBoardMembersSeniors2.Location = new System.Drawing.Point(452, 179);
            this.dtxtBoardMembersSeniors2.Name = "dtxtBoardMembersSeniors2";
            this.dtxtBoardMembersSeniors2.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtBoardMembersSeniors2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtBoardMembersSeniors2.Properties.Mask.EditMask = "f2";
            this.dtxtBoardMembersSeniors2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtBoardMembersSeniors2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtBoardMembersSeniors2.Size = new System.Drawing.Size(46, 20);
            this.dtxtBoardMembersSeniors2.TabIndex = 20;
            // 
            // dtxtBoardMembersSeniors1
            // 
            this.dtxtBoardMembersSeniors1.Enabled = false;
            this.dtxtBoardMembersSeniors1.Location = new System.Drawing.Point(403, 179);
            this.dtxtBoardMembersSeniors1.Name = "dtxtBoardMembersSeniors1";
            this.dtxtBoardMembersSeniors1.Properties.Appearance.Options.UseTextOptions = true;
            this.dtxtBoardMembersSeniors1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtxtBoardMembersSeniors1.Properties.Mask.EditMask = "f2";
            this.dtxtBoardMembersSeniors1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.dtxtBoardMembersSeniors1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtxtBoardMembersSeniors1.Size = new System.Drawing.Size(46, 20);
            this.dtxtBoardMembersSeniors1.TabIndex = 19;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl24.Location = new System.Drawing.Point(25, 180);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(150, 16);
            this.labelControl24.TabIndex = 26;
            this.labelControl24.Text = "Valdes loceklis-pensionārs";
            // 
            // lokBoardMembersSeniors
            // 
            this.lokBoardMembersSeniors.Location = new System.Drawing.Point(181, 179);
            this.lokBoardMembersSeniors.Name = "lokBoardMembersSeniors";
            this.lokBoardMembersSeniors.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokBoardMembersSeniors.Properties.NullText = "";
            this.lokBoardMembersSeniors.Properties.PopupFormMinSize = new System.Drawing.Size(288, 0);
            this.lokBoardMembersSeniors.Properties.ShowFooter = false;
            this.lokBoardMembersSeniors.Properties.ShowHeader = false;
            this.lokBoardMembersSeniors.Size = new System.Drawing.Size(216, 20);
            this.lokBoardMembersSeniors.TabIndex = 18;
            this.lokBoardMembersSeniors.EditValueChanged += new System.EventHandler(this.lokBoardMembersSerniors_EditValueChanged);
            // 
            // UCSalary
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.grpUser);
            this.Controls.Add(this.grpDatabase);
            this.Name = "UCSalary";
            this.Size = new System.Drawing.Size(830, 888);
            this.Load += new System.EventHandler(this.UCSalary_Load);
            this.grpDatabase.ResumeLayout(false);
            this.grpDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkConcealTimesheetNotification.Properties)).EndInit();
            this.grpReliefNonTaxMin.ResumeLayout(false);
            this.grpReliefNonTaxMin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtResistanceMemberSenior.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtResistanceMember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPersecutedSenior.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPersecuted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtThirdDisabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtFirstSecondDisabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtDependent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtNonTaxableMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSalaryListIncludeWorking.Properties)).EndInit();
            this.grpStateSocialInsurance.ResumeLayout(false);
            this.grpStateSocialInsurance.PerformLayout();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdVSAOI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partnerChairMaxIncomeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewVSAOI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIncomeYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repIncomeAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtIncomeAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtIncomeYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtIncomeID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPrisonersSeniors2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPrisonersSeniors1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPrisoners2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtPrisoners1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtSeniors2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtSeniors1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtSeniorsOr3Disabled2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtSeniorsOr3Disabled1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtAllVSA2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokPrisonersSeniors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokPrisoners.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSeniors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtAllVSA1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokAllVSA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSeniorsOr3Disabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBlockPreviousMonthAdvanceList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBlockPreviousMonthSalaryList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStateFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalculateBusinessStateFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokEmployeeSalartyListSort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSalaryPayoutDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonIncomeTaxRate.Properties)).EndInit();
            this.grpAverageEarnings.ResumeLayout(false);
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeSalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeCalendarDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePremium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeHolidayDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeHolidayMoney.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeWorkedDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeDeduction.Properties)).EndInit();
            this.grpHolidayPayment.ResumeLayout(false);
            this.grpHolidayPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHolidayNoPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokMonthlySalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokHourlyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokPieceJobbing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinimalSalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSalaryCalculation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSalaryGetsPaid.Properties)).EndInit();
            this.grpUser.ResumeLayout(false);
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowWorktimeCalendarExpanded.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowPlannedWorktime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserExpandTimesheetCalculation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowNightHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowActualWorktime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowDayHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partnerTypeTaxSocialBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtBoardMembers2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtBoardMembers1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokBoardMembers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtBoardMembersSeniors2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtxtBoardMembersSeniors1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokBoardMembersSeniors.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
