namespace Lorlarex.Win.Configuration
{
    partial class UCCompany
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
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
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bndCountry = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.groupControl2 = new System.Windows.Forms.GroupBox();
            this.grdNACE = new DevExpress.XtraGrid.GridControl();
            this.tjdDatabasePublicNaceCodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdViewNace = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNaceCodeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repTxtNaceCodeName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colIsDefault2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repChkIsDefault2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNaceCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repTxtNaceCode = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colNaceCodeId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemRadioGroup3 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemRadioGroup4 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.groupControl1 = new System.Windows.Forms.GroupBox();
            this.grdVATRequisites = new DevExpress.XtraGrid.GridControl();
            this.tjdDatabasePublicVatNoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grdViewVAT = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCountryCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repLokCountryCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colIsDefault = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repChkIsDefault = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colVatNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repTxtVatNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colVatNoId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repTxtVatNoId = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.chkVATNoPayer = new DevExpress.XtraEditors.CheckEdit();
            this.grpLegalAddress = new System.Windows.Forms.GroupBox();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalRegion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalCity = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalPostalCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalCountry = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalAdress = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.dteDisposalDate = new DevExpress.XtraEditors.DateEdit();
            this.txtVIDteritoryName = new DevExpress.XtraEditors.TextEdit();
            this.grpResponsiblePerson = new System.Windows.Forms.GroupBox();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.txtResponsibleSurname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.txtResponsibleName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtResponsibleEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.txtResponsiblePhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.txtResponsibleJob = new DevExpress.XtraEditors.TextEdit();
            this.grpManager = new System.Windows.Forms.GroupBox();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtManagerSurname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtManagerName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtManagerEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtManagerPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.txtManagerJob = new DevExpress.XtraEditors.TextEdit();
            this.grpBankInformation = new System.Windows.Forms.GroupBox();
            this.cboBankName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboBankCode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.txtAccountNr = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.dteFoundationDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.chkResident = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtCompanyRegNr = new DevExpress.XtraEditors.TextEdit();
            this.labelCompany = new DevExpress.XtraEditors.LabelControl();
            this.txtCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.dteMUNpayer = new DevExpress.XtraEditors.DateEdit();
            this.dteStopMUNpayer = new DevExpress.XtraEditors.DateEdit();
            this.grpUser = new System.Windows.Forms.GroupBox();
            this.groupControl3 = new System.Windows.Forms.GroupBox();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserSurname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserJob = new DevExpress.XtraEditors.TextEdit();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.grpDatabase = new System.Windows.Forms.GroupBox();
            this.grpAccountPlan = new System.Windows.Forms.GroupBox();
            this.chkFundingTarget = new DevExpress.XtraEditors.CheckEdit();
            this.chkInstSectorCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.chkInOutClassifCode = new DevExpress.XtraEditors.CheckEdit();
            this.cboAccountPlan = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtCompanyGLN = new DevExpress.XtraEditors.TextEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bndCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNACE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tjdDatabasePublicNaceCodeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewNace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtNaceCodeName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkIsDefault2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtNaceCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup4)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdVATRequisites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tjdDatabasePublicVatNoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repLokCountryCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkIsDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNoId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVATNoPayer.Properties)).BeginInit();
            this.grpLegalAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalPostalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDisposalDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDisposalDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVIDteritoryName.Properties)).BeginInit();
            this.grpResponsiblePerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsibleSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsibleName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsibleEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsiblePhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsibleJob.Properties)).BeginInit();
            this.grpManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerJob.Properties)).BeginInit();
            this.grpBankInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboBankName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBankCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFoundationDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFoundationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResident.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyRegNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteMUNpayer.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteMUNpayer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStopMUNpayer.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStopMUNpayer.Properties)).BeginInit();
            this.grpUser.SuspendLayout();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserJob.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.grpDatabase.SuspendLayout();
            this.grpAccountPlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFundingTarget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInstSectorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInOutClassifCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccountPlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyGLN.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CountryCode", 39, "Name1")});
            this.repositoryItemLookUpEdit2.DataSource = this.bndCountry;
            this.repositoryItemLookUpEdit2.DisplayMember = "CountryCode";
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "";
            this.repositoryItemLookUpEdit2.PopupWidth = 39;
            this.repositoryItemLookUpEdit2.ShowFooter = false;
            this.repositoryItemLookUpEdit2.ShowHeader = false;
            this.repositoryItemLookUpEdit2.ValueMember = "CountryID";
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CountryCode", 39, "Name1")});
            this.repositoryItemLookUpEdit1.DisplayMember = "CountryCode";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.PopupWidth = 39;
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ValueMember = "CountryID";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Caption = "Check";
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.grdNACE);
            this.groupControl2.Location = new System.Drawing.Point(5, 263);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(811, 120);
            this.groupControl2.TabIndex = 12;
            this.groupControl2.TabStop = false;
            this.groupControl2.Text = "NACE klasifikators";
            // 
            // grdNACE
            // 
            this.grdNACE.DataSource = this.tjdDatabasePublicNaceCodeBindingSource;
            this.grdNACE.Location = new System.Drawing.Point(188, 24);
            this.grdNACE.MainView = this.grdViewNace;
            this.grdNACE.Name = "grdNACE";
            this.grdNACE.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repChkIsDefault2,
            this.repositoryItemComboBox2,
            this.repositoryItemRadioGroup3,
            this.repTxtNaceCode,
            this.repositoryItemLookUpEdit2,
            this.repTxtNaceCodeName,
            this.repositoryItemRadioGroup4});
            this.grdNACE.Size = new System.Drawing.Size(335, 91);
            this.grdNACE.TabIndex = 0;
            this.grdNACE.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewNace});
            this.grdNACE.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.grdNACE_ProcessGridKey);
            this.grdNACE.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.grdNACE_PreviewKeyDown);
            // 
            // tjdDatabasePublicNaceCodeBindingSource
            // 
            this.tjdDatabasePublicNaceCodeBindingSource.DataMember = "tjdDatabasePublicNaceCode";
            this.tjdDatabasePublicNaceCodeBindingSource.DataSource = typeof(Lorlarex.Data.DataObjects.DataSets);
            // 
            // grdViewNace
            // 
            this.grdViewNace.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNaceCodeName,
            this.colIsDefault2,
            this.colNaceCode,
            this.colNaceCodeId});
            this.grdViewNace.GridControl = this.grdNACE;
            this.grdViewNace.Name = "grdViewNace";
            this.grdViewNace.OptionsCustomization.AllowFilter = false;
            this.grdViewNace.OptionsDetail.EnableMasterViewMode = false;
            this.grdViewNace.OptionsMenu.EnableColumnMenu = false;
            this.grdViewNace.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grdViewNace.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.grdViewNace.OptionsView.ShowGroupPanel = false;
            this.grdViewNace.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.grdViewNace.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.grdViewNace_InitNewRow);
            this.grdViewNace.ShownEditor += new System.EventHandler(this.grdViewNace_ShownEditor);
            this.grdViewNace.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grdViewNace_InvalidRowException);
            this.grdViewNace.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grdViewNace_ValidateRow);
            this.grdViewNace.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.grdViewNace_RowUpdated);
            // 
            // colNaceCodeName
            // 
            this.colNaceCodeName.Caption = " Nosaukums";
            this.colNaceCodeName.ColumnEdit = this.repTxtNaceCodeName;
            this.colNaceCodeName.FieldName = "NaceCodeName";
            this.colNaceCodeName.Name = "colNaceCodeName";
            this.colNaceCodeName.OptionsColumn.AllowMove = false;
            this.colNaceCodeName.Visible = true;
            this.colNaceCodeName.VisibleIndex = 2;
            this.colNaceCodeName.Width = 146;
            // 
            // repTxtNaceCodeName
            // 
            this.repTxtNaceCodeName.AutoHeight = false;
            this.repTxtNaceCodeName.MaxLength = 200;
            this.repTxtNaceCodeName.Name = "repTxtNaceCodeName";
            // 
            // colIsDefault2
            // 
            this.colIsDefault2.Caption = "Galvenais";
            this.colIsDefault2.ColumnEdit = this.repChkIsDefault2;
            this.colIsDefault2.FieldName = "IsDefault";
            this.colIsDefault2.Name = "colIsDefault2";
            this.colIsDefault2.OptionsColumn.AllowMove = false;
            this.colIsDefault2.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colIsDefault2.Visible = true;
            this.colIsDefault2.VisibleIndex = 0;
            this.colIsDefault2.Width = 74;
            // 
            // repChkIsDefault2
            // 
            this.repChkIsDefault2.AutoHeight = false;
            this.repChkIsDefault2.Caption = "Check";
            this.repChkIsDefault2.Name = "repChkIsDefault2";
            this.repChkIsDefault2.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEdit3_EditValueChanging);
            // 
            // colNaceCode
            // 
            this.colNaceCode.Caption = "Kods";
            this.colNaceCode.ColumnEdit = this.repTxtNaceCode;
            this.colNaceCode.FieldName = "NaceCode";
            this.colNaceCode.Name = "colNaceCode";
            this.colNaceCode.OptionsColumn.AllowMove = false;
            this.colNaceCode.Visible = true;
            this.colNaceCode.VisibleIndex = 1;
            this.colNaceCode.Width = 77;
            // 
            // repTxtNaceCode
            // 
            this.repTxtNaceCode.AutoHeight = false;
            this.repTxtNaceCode.MaxLength = 10;
            this.repTxtNaceCode.Name = "repTxtNaceCode";
            // 
            // colNaceCodeId
            // 
            this.colNaceCodeId.Caption = "gridColumn7";
            this.colNaceCodeId.ColumnEdit = this.repTxtNaceCodeName;
            this.colNaceCodeId.FieldName = "NaceCodeID";
            this.colNaceCodeId.Name = "colNaceCodeId";
            this.colNaceCodeId.OptionsColumn.AllowMove = false;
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
            // repositoryItemRadioGroup3
            // 
            this.repositoryItemRadioGroup3.Name = "repositoryItemRadioGroup3";
            // 
            // repositoryItemRadioGroup4
            // 
            this.repositoryItemRadioGroup4.Name = "repositoryItemRadioGroup4";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.grdVATRequisites);
            this.groupControl1.Controls.Add(this.chkVATNoPayer);
            this.groupControl1.Location = new System.Drawing.Point(5, 137);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(811, 120);
            this.groupControl1.TabIndex = 11;
            this.groupControl1.TabStop = false;
            this.groupControl1.Text = "PVN rekvizīti";
            // 
            // grdVATRequisites
            // 
            this.grdVATRequisites.DataSource = this.tjdDatabasePublicVatNoBindingSource;
            this.grdVATRequisites.Location = new System.Drawing.Point(188, 24);
            this.grdVATRequisites.MainView = this.grdViewVAT;
            this.grdVATRequisites.Name = "grdVATRequisites";
            this.grdVATRequisites.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repChkIsDefault,
            this.repositoryItemComboBox1,
            this.repositoryItemRadioGroup1,
            this.repTxtVatNo,
            this.repLokCountryCode,
            this.repTxtVatNoId,
            this.repositoryItemRadioGroup2});
            this.grdVATRequisites.Size = new System.Drawing.Size(335, 91);
            this.grdVATRequisites.TabIndex = 0;
            this.grdVATRequisites.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewVAT});
            this.grdVATRequisites.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.grdVATRequisites_ProcessGridKey);
            this.grdVATRequisites.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.grdVATRequisites_PreviewKeyDown);
            // 
            // tjdDatabasePublicVatNoBindingSource
            // 
            this.tjdDatabasePublicVatNoBindingSource.DataMember = "tjdDatabasePublicVatNo";
            this.tjdDatabasePublicVatNoBindingSource.DataSource = typeof(Lorlarex.Data.DataObjects.DataSets);
            // 
            // grdViewVAT
            // 
            this.grdViewVAT.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCountryCode,
            this.colIsDefault,
            this.colVatNo,
            this.colVatNoId});
            this.grdViewVAT.GridControl = this.grdVATRequisites;
            this.grdViewVAT.Name = "grdViewVAT";
            this.grdViewVAT.OptionsCustomization.AllowFilter = false;
            this.grdViewVAT.OptionsDetail.EnableMasterViewMode = false;
            this.grdViewVAT.OptionsMenu.EnableColumnMenu = false;
            this.grdViewVAT.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grdViewVAT.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.grdViewVAT.OptionsView.ShowGroupPanel = false;
            this.grdViewVAT.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.grdViewVAT.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.grdViewVAT_InitNewRow);
            this.grdViewVAT.ShownEditor += new System.EventHandler(this.grdViewVAT_ShownEditor);
            this.grdViewVAT.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grdViewVAT_InvalidRowException);
            this.grdViewVAT.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grdViewVAT_ValidateRow);
            this.grdViewVAT.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView1_RowUpdated);
            // 
            // colCountryCode
            // 
            this.colCountryCode.Caption = " Valsts kods";
            this.colCountryCode.ColumnEdit = this.repLokCountryCode;
            this.colCountryCode.FieldName = "CountryID";
            this.colCountryCode.Name = "colCountryCode";
            this.colCountryCode.OptionsColumn.AllowMove = false;
            this.colCountryCode.Visible = true;
            this.colCountryCode.VisibleIndex = 1;
            this.colCountryCode.Width = 77;
            // 
            // repLokCountryCode
            // 
            this.repLokCountryCode.AutoHeight = false;
            this.repLokCountryCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repLokCountryCode.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CountryCode", 39, "Name1")});
            this.repLokCountryCode.DataSource = this.bndCountry;
            this.repLokCountryCode.DisplayMember = "CountryCode";
            this.repLokCountryCode.Name = "repLokCountryCode";
            this.repLokCountryCode.NullText = "";
            this.repLokCountryCode.PopupWidth = 39;
            this.repLokCountryCode.ShowFooter = false;
            this.repLokCountryCode.ShowHeader = false;
            this.repLokCountryCode.ValueMember = "CountryID";
            // 
            // colIsDefault
            // 
            this.colIsDefault.Caption = "Galvenais";
            this.colIsDefault.ColumnEdit = this.repChkIsDefault;
            this.colIsDefault.FieldName = "IsDefault";
            this.colIsDefault.Name = "colIsDefault";
            this.colIsDefault.OptionsColumn.AllowMove = false;
            this.colIsDefault.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colIsDefault.Visible = true;
            this.colIsDefault.VisibleIndex = 0;
            this.colIsDefault.Width = 71;
            // 
            // repChkIsDefault
            // 
            this.repChkIsDefault.AutoHeight = false;
            this.repChkIsDefault.Caption = "Check";
            this.repChkIsDefault.Name = "repChkIsDefault";
            this.repChkIsDefault.NullText = "false";
            this.repChkIsDefault.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEdit1_EditValueChanging);
            // 
            // colVatNo
            // 
            this.colVatNo.Caption = "PVN maksātāja numurs";
            this.colVatNo.ColumnEdit = this.repTxtVatNo;
            this.colVatNo.FieldName = "VatNo";
            this.colVatNo.Name = "colVatNo";
            this.colVatNo.OptionsColumn.AllowMove = false;
            this.colVatNo.Visible = true;
            this.colVatNo.VisibleIndex = 2;
            this.colVatNo.Width = 141;
            // 
            // repTxtVatNo
            // 
            this.repTxtVatNo.AutoHeight = false;
            this.repTxtVatNo.MaxLength = 50;
            this.repTxtVatNo.Name = "repTxtVatNo";
            // 
            // colVatNoId
            // 
            this.colVatNoId.Caption = "gridColumn7";
            this.colVatNoId.ColumnEdit = this.repTxtVatNoId;
            this.colVatNoId.FieldName = "VatNoId";
            this.colVatNoId.Name = "colVatNoId";
            this.colVatNoId.OptionsColumn.AllowMove = false;
            // 
            // repTxtVatNoId
            // 
            this.repTxtVatNoId.AutoHeight = false;
            this.repTxtVatNoId.Name = "repTxtVatNoId";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "asd",
            "ad",
            "asd",
            "asd",
            "asd",
            "asd"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // repositoryItemRadioGroup2
            // 
            this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
            // 
            // chkVATNoPayer
            // 
            this.chkVATNoPayer.Location = new System.Drawing.Point(563, 51);
            this.chkVATNoPayer.Name = "chkVATNoPayer";
            this.chkVATNoPayer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkVATNoPayer.Properties.Appearance.Options.UseFont = true;
            this.chkVATNoPayer.Properties.Caption = "Nav PVN maksātājs";
            this.chkVATNoPayer.Size = new System.Drawing.Size(143, 20);
            toolTipItem1.Text = "Ja uzņēmuma nav PVN maksātājs, jāizdzēš PVN numura paraugs un jāieliek pazīme izvēles rūtiņā.";
            superToolTip1.Items.Add(toolTipItem1);
            this.chkVATNoPayer.SuperTip = superToolTip1;
            this.chkVATNoPayer.TabIndex = 1;
            this.chkVATNoPayer.CheckedChanged += new System.EventHandler(this.chkVATNoPayer_CheckedChanged);
            this.chkVATNoPayer.EditValueChanged += new System.EventHandler(this.chkVATNoPayer_EditValueChanged);
            // 
            // grpLegalAddress
            // 
            this.grpLegalAddress.Controls.Add(this.labelControl10);
            this.grpLegalAddress.Controls.Add(this.txtLegalRegion);
            this.grpLegalAddress.Controls.Add(this.labelControl8);
            this.grpLegalAddress.Controls.Add(this.txtLegalCity);
            this.grpLegalAddress.Controls.Add(this.labelControl12);
            this.grpLegalAddress.Controls.Add(this.txtLegalEmail);
            this.grpLegalAddress.Controls.Add(this.labelControl13);
            this.grpLegalAddress.Controls.Add(this.txtLegalPostalCode);
            this.grpLegalAddress.Controls.Add(this.labelControl14);
            this.grpLegalAddress.Controls.Add(this.txtLegalCountry);
            this.grpLegalAddress.Controls.Add(this.labelControl11);
            this.grpLegalAddress.Controls.Add(this.txtLegalAdress);
            this.grpLegalAddress.Location = new System.Drawing.Point(5, 693);
            this.grpLegalAddress.Name = "grpLegalAddress";
            this.grpLegalAddress.Size = new System.Drawing.Size(811, 118);
            toolTipTitleItem1.Text = "Juridiskā adrese";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Uzņēmuma juridiskā adrese.";
            superToolTip2.Items.Add(toolTipTitleItem1);
            superToolTip2.Items.Add(toolTipItem2);
            this.toolTipController1.SetSuperTip(this.grpLegalAddress, superToolTip2);
            this.grpLegalAddress.TabIndex = 17;
            this.grpLegalAddress.TabStop = false;
            this.grpLegalAddress.Text = "Juridiskā adrese";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl10.Location = new System.Drawing.Point(57, 85);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(45, 16);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "Reģions";
            // 
            // txtLegalRegion
            // 
            this.txtLegalRegion.Location = new System.Drawing.Point(114, 82);
            this.txtLegalRegion.Name = "txtLegalRegion";
            this.txtLegalRegion.Size = new System.Drawing.Size(241, 20);
            this.txtLegalRegion.TabIndex = 5;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl8.Location = new System.Drawing.Point(64, 59);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(37, 16);
            this.labelControl8.TabIndex = 1;
            this.labelControl8.Text = "Pilsēta";
            // 
            // txtLegalCity
            // 
            this.txtLegalCity.Location = new System.Drawing.Point(114, 56);
            this.txtLegalCity.Name = "txtLegalCity";
            this.txtLegalCity.Size = new System.Drawing.Size(241, 20);
            this.txtLegalCity.TabIndex = 4;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl12.Location = new System.Drawing.Point(440, 85);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(42, 16);
            this.labelControl12.TabIndex = 8;
            this.labelControl12.Text = "E-pasts";
            // 
            // txtLegalEmail
            // 
            this.txtLegalEmail.Location = new System.Drawing.Point(496, 82);
            this.txtLegalEmail.Name = "txtLegalEmail";
            this.txtLegalEmail.Size = new System.Drawing.Size(137, 20);
            this.txtLegalEmail.TabIndex = 11;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl13.Location = new System.Drawing.Point(405, 59);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(77, 16);
            this.labelControl13.TabIndex = 7;
            this.labelControl13.Text = "Pasta indekss";
            // 
            // txtLegalPostalCode
            // 
            this.txtLegalPostalCode.Location = new System.Drawing.Point(496, 56);
            this.txtLegalPostalCode.Name = "txtLegalPostalCode";
            this.txtLegalPostalCode.Size = new System.Drawing.Size(137, 20);
            this.txtLegalPostalCode.TabIndex = 10;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl14.Location = new System.Drawing.Point(448, 33);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(34, 16);
            this.labelControl14.TabIndex = 6;
            this.labelControl14.Text = "Valsts";
            // 
            // txtLegalCountry
            // 
            this.txtLegalCountry.Location = new System.Drawing.Point(496, 30);
            this.txtLegalCountry.Name = "txtLegalCountry";
            this.txtLegalCountry.Size = new System.Drawing.Size(137, 20);
            this.txtLegalCountry.TabIndex = 9;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl11.Location = new System.Drawing.Point(61, 33);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(40, 16);
            this.labelControl11.TabIndex = 0;
            this.labelControl11.Text = "Adrese";
            // 
            // txtLegalAdress
            // 
            this.txtLegalAdress.Location = new System.Drawing.Point(114, 30);
            this.txtLegalAdress.Name = "txtLegalAdress";
            this.txtLegalAdress.Size = new System.Drawing.Size(241, 20);
            this.txtLegalAdress.TabIndex = 3;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl9.Location = new System.Drawing.Point(33, 671);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(204, 16);
            this.labelControl9.TabIndex = 15;
            this.labelControl9.Text = "VID teritoriālās iestādes nosaukums";
            // 
            // dteDisposalDate
            // 
            this.dteDisposalDate.EditValue = null;
            this.dteDisposalDate.Location = new System.Drawing.Point(524, 83);
            this.dteDisposalDate.Name = "dteDisposalDate";
            this.dteDisposalDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dteDisposalDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteDisposalDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteDisposalDate.Properties.LookAndFeel.SkinName = "Lorlarex";
            this.dteDisposalDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dteDisposalDate.Size = new System.Drawing.Size(78, 20);
            toolTipItem3.Text = "Uzņēmuma dibināšanas datumus.\r\nTiek izmantots veicot pamatlīdzekļu nolietojuma nodokļiem aprēķinā jaundibinātam uzņēmumam.";
            superToolTip3.Items.Add(toolTipItem3);
            this.dteDisposalDate.SuperTip = superToolTip3;
            this.dteDisposalDate.TabIndex = 5;
            // 
            // txtVIDteritoryName
            // 
            this.txtVIDteritoryName.Location = new System.Drawing.Point(243, 667);
            this.txtVIDteritoryName.Name = "txtVIDteritoryName";
            this.txtVIDteritoryName.Size = new System.Drawing.Size(407, 20);
            this.txtVIDteritoryName.TabIndex = 16;
            // 
            // grpResponsiblePerson
            // 
            this.grpResponsiblePerson.Controls.Add(this.labelControl21);
            this.grpResponsiblePerson.Controls.Add(this.txtResponsibleSurname);
            this.grpResponsiblePerson.Controls.Add(this.labelControl25);
            this.grpResponsiblePerson.Controls.Add(this.txtResponsibleName);
            this.grpResponsiblePerson.Controls.Add(this.labelControl26);
            this.grpResponsiblePerson.Controls.Add(this.txtResponsibleEmail);
            this.grpResponsiblePerson.Controls.Add(this.labelControl27);
            this.grpResponsiblePerson.Controls.Add(this.txtResponsiblePhone);
            this.grpResponsiblePerson.Controls.Add(this.labelControl28);
            this.grpResponsiblePerson.Controls.Add(this.txtResponsibleJob);
            this.grpResponsiblePerson.Location = new System.Drawing.Point(5, 932);
            this.grpResponsiblePerson.Name = "grpResponsiblePerson";
            this.grpResponsiblePerson.Size = new System.Drawing.Size(811, 109);
            toolTipTitleItem2.Text = "Uzņēmuma atbildīgās personas dati.";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Tiek izmantoti specifisku nodokļu atskaišu EDS failos un rīkojumu un aktu veidnēs.";
            superToolTip4.Items.Add(toolTipTitleItem2);
            superToolTip4.Items.Add(toolTipItem4);
            this.toolTipController1.SetSuperTip(this.grpResponsiblePerson, superToolTip4);
            this.grpResponsiblePerson.TabIndex = 19;
            this.grpResponsiblePerson.TabStop = false;
            this.grpResponsiblePerson.Text = "Atbildīgā persona";
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl21.Location = new System.Drawing.Point(57, 83);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(45, 16);
            this.labelControl21.TabIndex = 2;
            this.labelControl21.Text = "Uzvārds";
            // 
            // txtResponsibleSurname
            // 
            this.txtResponsibleSurname.Location = new System.Drawing.Point(114, 82);
            this.txtResponsibleSurname.Name = "txtResponsibleSurname";
            this.txtResponsibleSurname.Size = new System.Drawing.Size(241, 20);
            this.txtResponsibleSurname.TabIndex = 5;
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl25.Location = new System.Drawing.Point(68, 57);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(33, 16);
            this.labelControl25.TabIndex = 1;
            this.labelControl25.Text = "Vārds";
            // 
            // txtResponsibleName
            // 
            this.txtResponsibleName.Location = new System.Drawing.Point(114, 56);
            this.txtResponsibleName.Name = "txtResponsibleName";
            this.txtResponsibleName.Size = new System.Drawing.Size(241, 20);
            this.txtResponsibleName.TabIndex = 4;
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl26.Location = new System.Drawing.Point(440, 57);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(42, 16);
            this.labelControl26.TabIndex = 7;
            this.labelControl26.Text = "E-pasts";
            // 
            // txtResponsibleEmail
            // 
            this.txtResponsibleEmail.Location = new System.Drawing.Point(496, 56);
            this.txtResponsibleEmail.Name = "txtResponsibleEmail";
            this.txtResponsibleEmail.Size = new System.Drawing.Size(137, 20);
            this.txtResponsibleEmail.TabIndex = 9;
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl27.Location = new System.Drawing.Point(398, 31);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(84, 16);
            this.labelControl27.TabIndex = 6;
            this.labelControl27.Text = "Kontakttālrunis";
            // 
            // txtResponsiblePhone
            // 
            this.txtResponsiblePhone.Location = new System.Drawing.Point(496, 30);
            this.txtResponsiblePhone.Name = "txtResponsiblePhone";
            this.txtResponsiblePhone.Size = new System.Drawing.Size(137, 20);
            this.txtResponsiblePhone.TabIndex = 8;
            // 
            // labelControl28
            // 
            this.labelControl28.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl28.Location = new System.Drawing.Point(66, 31);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(36, 16);
            this.labelControl28.TabIndex = 0;
            this.labelControl28.Text = "Amats";
            // 
            // txtResponsibleJob
            // 
            this.txtResponsibleJob.Location = new System.Drawing.Point(114, 30);
            this.txtResponsibleJob.Name = "txtResponsibleJob";
            this.txtResponsibleJob.Size = new System.Drawing.Size(241, 20);
            this.txtResponsibleJob.TabIndex = 3;
            // 
            // grpManager
            // 
            this.grpManager.Controls.Add(this.labelControl15);
            this.grpManager.Controls.Add(this.txtManagerSurname);
            this.grpManager.Controls.Add(this.labelControl17);
            this.grpManager.Controls.Add(this.txtManagerName);
            this.grpManager.Controls.Add(this.labelControl22);
            this.grpManager.Controls.Add(this.txtManagerEmail);
            this.grpManager.Controls.Add(this.labelControl23);
            this.grpManager.Controls.Add(this.txtManagerPhone);
            this.grpManager.Controls.Add(this.labelControl24);
            this.grpManager.Controls.Add(this.txtManagerJob);
            this.grpManager.Location = new System.Drawing.Point(5, 817);
            this.grpManager.Name = "grpManager";
            this.grpManager.Size = new System.Drawing.Size(811, 109);
            toolTipTitleItem3.Text = "Uzņēmuma vadītāja dati.";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Tiek izmantoti specifisku nodokļu atskaišu EDS failos un rīkojumu un aktu veidnēs.";
            superToolTip5.Items.Add(toolTipTitleItem3);
            superToolTip5.Items.Add(toolTipItem5);
            this.toolTipController1.SetSuperTip(this.grpManager, superToolTip5);
            this.grpManager.TabIndex = 18;
            this.grpManager.TabStop = false;
            this.grpManager.Text = "Vadītājs";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl15.Location = new System.Drawing.Point(56, 80);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(45, 16);
            this.labelControl15.TabIndex = 2;
            this.labelControl15.Text = "Uzvārds";
            // 
            // txtManagerSurname
            // 
            this.txtManagerSurname.Location = new System.Drawing.Point(114, 77);
            this.txtManagerSurname.Name = "txtManagerSurname";
            this.txtManagerSurname.Size = new System.Drawing.Size(241, 20);
            this.txtManagerSurname.TabIndex = 5;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl17.Location = new System.Drawing.Point(68, 54);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(33, 16);
            this.labelControl17.TabIndex = 1;
            this.labelControl17.Text = "Vārds";
            // 
            // txtManagerName
            // 
            this.txtManagerName.Location = new System.Drawing.Point(114, 51);
            this.txtManagerName.Name = "txtManagerName";
            this.txtManagerName.Size = new System.Drawing.Size(241, 20);
            this.txtManagerName.TabIndex = 4;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl22.Location = new System.Drawing.Point(440, 54);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(42, 16);
            this.labelControl22.TabIndex = 7;
            this.labelControl22.Text = "E-pasts";
            // 
            // txtManagerEmail
            // 
            this.txtManagerEmail.Location = new System.Drawing.Point(496, 51);
            this.txtManagerEmail.Name = "txtManagerEmail";
            this.txtManagerEmail.Size = new System.Drawing.Size(137, 20);
            this.txtManagerEmail.TabIndex = 9;
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl23.Location = new System.Drawing.Point(398, 26);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(84, 16);
            this.labelControl23.TabIndex = 6;
            this.labelControl23.Text = "Kontakttālrunis";
            // 
            // txtManagerPhone
            // 
            this.txtManagerPhone.Location = new System.Drawing.Point(496, 25);
            this.txtManagerPhone.Name = "txtManagerPhone";
            this.txtManagerPhone.Size = new System.Drawing.Size(137, 20);
            this.txtManagerPhone.TabIndex = 8;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl24.Location = new System.Drawing.Point(65, 28);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(36, 16);
            this.labelControl24.TabIndex = 0;
            this.labelControl24.Text = "Amats";
            // 
            // txtManagerJob
            // 
            this.txtManagerJob.Location = new System.Drawing.Point(114, 25);
            this.txtManagerJob.Name = "txtManagerJob";
            this.txtManagerJob.Size = new System.Drawing.Size(241, 20);
            this.txtManagerJob.TabIndex = 3;
            // 
            // grpBankInformation
            // 
            this.grpBankInformation.Controls.Add(this.cboBankName);
            this.grpBankInformation.Controls.Add(this.cboBankCode);
            this.grpBankInformation.Controls.Add(this.labelControl16);
            this.grpBankInformation.Controls.Add(this.labelControl19);
            this.grpBankInformation.Controls.Add(this.txtAccountNr);
            this.grpBankInformation.Controls.Add(this.labelControl20);
            this.grpBankInformation.Location = new System.Drawing.Point(5, 389);
            this.grpBankInformation.Name = "grpBankInformation";
            this.grpBankInformation.Size = new System.Drawing.Size(811, 111);
            this.grpBankInformation.TabIndex = 13;
            this.grpBankInformation.TabStop = false;
            this.grpBankInformation.Text = "Bankas informācija";
            // 
            // cboBankName
            // 
            this.cboBankName.Location = new System.Drawing.Point(188, 28);
            this.cboBankName.Name = "cboBankName";
            this.cboBankName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboBankName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboBankName.Size = new System.Drawing.Size(241, 20);
            toolTipItem6.Text = "Biežāk lietotās bankas nosaukums.\r\nTiek izmantots pavadzīmju veidnēs.\r\n";
            superToolTip6.Items.Add(toolTipItem6);
            this.cboBankName.SuperTip = superToolTip6;
            this.cboBankName.TabIndex = 3;
            this.cboBankName.EditValueChanged += new System.EventHandler(this.cboBankName_EditValueChanged);
            this.cboBankName.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cboBankName_PreviewKeyDown);
            // 
            // cboBankCode
            // 
            this.cboBankCode.Location = new System.Drawing.Point(188, 54);
            this.cboBankCode.Name = "cboBankCode";
            this.cboBankCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboBankCode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboBankCode.Size = new System.Drawing.Size(241, 20);
            toolTipItem7.Text = "Biežāk lietotās bankas kods.\r\nTiek izmantots pavadzīmju veidnēs.\r\n";
            superToolTip7.Items.Add(toolTipItem7);
            this.cboBankCode.SuperTip = superToolTip7;
            this.cboBankCode.TabIndex = 4;
            this.cboBankCode.EditValueChanged += new System.EventHandler(this.cboBankCode_EditValueChanged);
            this.cboBankCode.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cboBankCode_PreviewKeyDown);
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl16.Location = new System.Drawing.Point(109, 57);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(70, 16);
            this.labelControl16.TabIndex = 1;
            this.labelControl16.Text = "Bankas kods";
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl19.Location = new System.Drawing.Point(100, 81);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(79, 16);
            this.labelControl19.TabIndex = 2;
            this.labelControl19.Text = "Konta numurs";
            // 
            // txtAccountNr
            // 
            this.txtAccountNr.Location = new System.Drawing.Point(188, 80);
            this.txtAccountNr.Name = "txtAccountNr";
            this.txtAccountNr.Size = new System.Drawing.Size(241, 20);
            toolTipItem8.Text = "Biežāk lietotā bankas konta nosaukums.\r\nTiek izmantots pavadzīmju veidnēs.\r\n";
            superToolTip8.Items.Add(toolTipItem8);
            this.txtAccountNr.SuperTip = superToolTip8;
            this.txtAccountNr.TabIndex = 5;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl20.Location = new System.Drawing.Point(71, 31);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(108, 16);
            this.labelControl20.TabIndex = 0;
            this.labelControl20.Text = "Bankas nosaukums";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl6.Location = new System.Drawing.Point(396, 110);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(123, 16);
            this.labelControl6.TabIndex = 33;
            this.labelControl6.Text = "Pārtrauc maksāt MUN";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl7.Location = new System.Drawing.Point(408, 84);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(110, 16);
            this.labelControl7.TabIndex = 31;
            this.labelControl7.Text = "Likvidācijas datums";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(40, 110);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(144, 16);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Kļūst par MUN maksātāju";
            // 
            // dteFoundationDate
            // 
            this.dteFoundationDate.EditValue = null;
            this.dteFoundationDate.Location = new System.Drawing.Point(193, 83);
            this.dteFoundationDate.Name = "dteFoundationDate";
            this.dteFoundationDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dteFoundationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteFoundationDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteFoundationDate.Properties.LookAndFeel.SkinName = "Lorlarex";
            this.dteFoundationDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dteFoundationDate.Size = new System.Drawing.Size(78, 20);
            this.dteFoundationDate.SuperTip = superToolTip3;
            this.dteFoundationDate.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl3.Location = new System.Drawing.Point(70, 84);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(114, 16);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Dibināšanas datums";
            // 
            // chkResident
            // 
            this.chkResident.Location = new System.Drawing.Point(568, 32);
            this.chkResident.Name = "chkResident";
            this.chkResident.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkResident.Properties.Appearance.Options.UseFont = true;
            this.chkResident.Properties.Caption = "Rezidents";
            this.chkResident.Size = new System.Drawing.Size(82, 20);
            toolTipItem9.Text = "Ja uzņēmuma nav Latvijas rezidents — izvēles rūtiņa jānotīra.";
            superToolTip9.Items.Add(toolTipItem9);
            this.chkResident.SuperTip = superToolTip9;
            this.chkResident.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl1.Location = new System.Drawing.Point(73, 58);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(111, 16);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Uzņēmuma reģ. nr.";
            // 
            // txtCompanyRegNr
            // 
            this.txtCompanyRegNr.Location = new System.Drawing.Point(193, 57);
            this.txtCompanyRegNr.Name = "txtCompanyRegNr";
            this.txtCompanyRegNr.Size = new System.Drawing.Size(166, 20);
            toolTipItem10.Text = "Jānorāda uzņēmuma reģistrācijas numurs.";
            superToolTip10.Items.Add(toolTipItem10);
            this.txtCompanyRegNr.SuperTip = superToolTip10;
            this.txtCompanyRegNr.TabIndex = 1;
            // 
            // labelCompany
            // 
            this.labelCompany.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelCompany.Location = new System.Drawing.Point(52, 32);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(132, 16);
            this.labelCompany.TabIndex = 0;
            this.labelCompany.Text = "Uzņēmuma nosaukums";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(193, 31);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(335, 20);
            this.txtCompanyName.TabIndex = 0;
            // 
            // dteMUNpayer
            // 
            this.dteMUNpayer.EditValue = null;
            this.dteMUNpayer.Location = new System.Drawing.Point(193, 109);
            this.dteMUNpayer.Name = "dteMUNpayer";
            this.dteMUNpayer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dteMUNpayer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteMUNpayer.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteMUNpayer.Properties.LookAndFeel.SkinName = "Lorlarex";
            this.dteMUNpayer.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dteMUNpayer.Size = new System.Drawing.Size(78, 20);
            toolTipItem11.Text = "Datums, ar kuru uzņēmums kļūst par mikrouzņēmuma nodokļa maksātāju.";
            superToolTip11.Items.Add(toolTipItem11);
            this.dteMUNpayer.SuperTip = superToolTip11;
            this.dteMUNpayer.TabIndex = 3;
            this.dteMUNpayer.ToolTip = "Datums, ar kuru uzņēmums kļūst par mikrouzņēmuma nodokļa maksātāju.";
            this.dteMUNpayer.EditValueChanged += new System.EventHandler(this.dteMUNpayer_EditValueChanged_1);
            // 
            // dteStopMUNpayer
            // 
            this.dteStopMUNpayer.EditValue = null;
            this.dteStopMUNpayer.Location = new System.Drawing.Point(524, 109);
            this.dteStopMUNpayer.Name = "dteStopMUNpayer";
            this.dteStopMUNpayer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dteStopMUNpayer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteStopMUNpayer.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteStopMUNpayer.Properties.LookAndFeel.SkinName = "Lorlarex";
            this.dteStopMUNpayer.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dteStopMUNpayer.Size = new System.Drawing.Size(78, 20);
            toolTipItem12.Text = "Datums, līdz kuram uzņēmuma maksāja mikrouzņēmuma nodokli";
            superToolTip12.Items.Add(toolTipItem12);
            this.dteStopMUNpayer.SuperTip = superToolTip12;
            this.dteStopMUNpayer.TabIndex = 6;
            this.dteStopMUNpayer.EditValueChanged += new System.EventHandler(this.dteStopMUNpayer_EditValueChanged);
            // 
            // grpUser
            // 
            this.grpUser.BackColor = System.Drawing.Color.Transparent;
            this.grpUser.Controls.Add(this.groupControl3);
            this.grpUser.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpUser.Location = new System.Drawing.Point(3, 1057);
            this.grpUser.Name = "grpUser";
            this.grpUser.Size = new System.Drawing.Size(821, 128);
            toolTipTitleItem4.Text = "Datu bāzes lietotāja dati.";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Tiek izmantoti specifisku nodokļu atskaišu EDS failos un rīkojumu un aktu veidnēs, pavadzīmju izdrukās.";
            superToolTip13.Items.Add(toolTipTitleItem4);
            superToolTip13.Items.Add(toolTipItem13);
            this.toolTipController1.SetSuperTip(this.grpUser, superToolTip13);
            this.grpUser.TabIndex = 1;
            this.grpUser.TabStop = false;
            this.grpUser.Text = "Lietotāja informācija";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.labelControl29);
            this.groupControl3.Controls.Add(this.txtUserSurname);
            this.groupControl3.Controls.Add(this.labelControl30);
            this.groupControl3.Controls.Add(this.txtUserName);
            this.groupControl3.Controls.Add(this.labelControl31);
            this.groupControl3.Controls.Add(this.txtUserEmail);
            this.groupControl3.Controls.Add(this.labelControl32);
            this.groupControl3.Controls.Add(this.txtUserPhone);
            this.groupControl3.Controls.Add(this.labelControl33);
            this.groupControl3.Controls.Add(this.txtUserJob);
            this.groupControl3.Location = new System.Drawing.Point(5, 19);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(811, 103);
            this.groupControl3.TabIndex = 0;
            this.groupControl3.TabStop = false;
            this.groupControl3.Text = "Izpildītāja informācija (veidlapās)";
            // 
            // labelControl29
            // 
            this.labelControl29.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl29.Location = new System.Drawing.Point(55, 79);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(45, 16);
            this.labelControl29.TabIndex = 2;
            this.labelControl29.Text = "Uzvārds";
            // 
            // txtUserSurname
            // 
            this.txtUserSurname.Location = new System.Drawing.Point(113, 76);
            this.txtUserSurname.Name = "txtUserSurname";
            this.txtUserSurname.Size = new System.Drawing.Size(241, 20);
            this.txtUserSurname.TabIndex = 5;
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl30.Location = new System.Drawing.Point(67, 53);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(33, 16);
            this.labelControl30.TabIndex = 1;
            this.labelControl30.Text = "Vārds";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(113, 50);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(241, 20);
            this.txtUserName.TabIndex = 4;
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl31.Location = new System.Drawing.Point(440, 51);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(42, 16);
            this.labelControl31.TabIndex = 7;
            this.labelControl31.Text = "E-pasts";
            // 
            // txtUserEmail
            // 
            this.txtUserEmail.Location = new System.Drawing.Point(496, 50);
            this.txtUserEmail.Name = "txtUserEmail";
            this.txtUserEmail.Size = new System.Drawing.Size(137, 20);
            this.txtUserEmail.TabIndex = 9;
            // 
            // labelControl32
            // 
            this.labelControl32.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl32.Location = new System.Drawing.Point(398, 25);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(84, 16);
            this.labelControl32.TabIndex = 6;
            this.labelControl32.Text = "Kontakttālrunis";
            // 
            // txtUserPhone
            // 
            this.txtUserPhone.Location = new System.Drawing.Point(496, 24);
            this.txtUserPhone.Name = "txtUserPhone";
            this.txtUserPhone.Size = new System.Drawing.Size(137, 20);
            this.txtUserPhone.TabIndex = 8;
            // 
            // labelControl33
            // 
            this.labelControl33.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl33.Location = new System.Drawing.Point(64, 27);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(36, 16);
            this.labelControl33.TabIndex = 0;
            this.labelControl33.Text = "Amats";
            // 
            // txtUserJob
            // 
            this.txtUserJob.Location = new System.Drawing.Point(113, 24);
            this.txtUserJob.Name = "txtUserJob";
            this.txtUserJob.Size = new System.Drawing.Size(241, 20);
            this.txtUserJob.TabIndex = 3;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // grpDatabase
            // 
            this.grpDatabase.BackColor = System.Drawing.Color.Transparent;
            this.grpDatabase.Controls.Add(this.grpAccountPlan);
            this.grpDatabase.Controls.Add(this.labelControl2);
            this.grpDatabase.Controls.Add(this.txtCompanyGLN);
            this.grpDatabase.Controls.Add(this.groupControl2);
            this.grpDatabase.Controls.Add(this.groupControl1);
            this.grpDatabase.Controls.Add(this.grpLegalAddress);
            this.grpDatabase.Controls.Add(this.labelControl9);
            this.grpDatabase.Controls.Add(this.dteDisposalDate);
            this.grpDatabase.Controls.Add(this.txtVIDteritoryName);
            this.grpDatabase.Controls.Add(this.grpResponsiblePerson);
            this.grpDatabase.Controls.Add(this.grpManager);
            this.grpDatabase.Controls.Add(this.grpBankInformation);
            this.grpDatabase.Controls.Add(this.labelControl6);
            this.grpDatabase.Controls.Add(this.labelControl7);
            this.grpDatabase.Controls.Add(this.labelControl4);
            this.grpDatabase.Controls.Add(this.dteFoundationDate);
            this.grpDatabase.Controls.Add(this.labelControl3);
            this.grpDatabase.Controls.Add(this.chkResident);
            this.grpDatabase.Controls.Add(this.labelControl1);
            this.grpDatabase.Controls.Add(this.txtCompanyRegNr);
            this.grpDatabase.Controls.Add(this.labelCompany);
            this.grpDatabase.Controls.Add(this.txtCompanyName);
            this.grpDatabase.Controls.Add(this.dteMUNpayer);
            this.grpDatabase.Controls.Add(this.dteStopMUNpayer);
            this.grpDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.grpDatabase.Location = new System.Drawing.Point(3, 3);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(821, 1048);
            this.grpDatabase.TabIndex = 0;
            this.grpDatabase.TabStop = false;
            this.grpDatabase.Text = " Datu bāzes informācija";
            // 
            // grpAccountPlan
            // 
            this.grpAccountPlan.Controls.Add(this.chkFundingTarget);
            this.grpAccountPlan.Controls.Add(this.chkInstSectorCode);
            this.grpAccountPlan.Controls.Add(this.chkDepartment);
            this.grpAccountPlan.Controls.Add(this.chkInOutClassifCode);
            this.grpAccountPlan.Controls.Add(this.cboAccountPlan);
            this.grpAccountPlan.Controls.Add(this.labelControl34);
            this.grpAccountPlan.Location = new System.Drawing.Point(5, 506);
            this.grpAccountPlan.Name = "grpAccountPlan";
            this.grpAccountPlan.Size = new System.Drawing.Size(811, 155);
            this.grpAccountPlan.TabIndex = 14;
            this.grpAccountPlan.TabStop = false;
            this.grpAccountPlan.Text = "Kontu plāns";
            // 
            // chkFundingTarget
            // 
            this.chkFundingTarget.Location = new System.Drawing.Point(186, 104);
            this.chkFundingTarget.Name = "chkFundingTarget";
            this.chkFundingTarget.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkFundingTarget.Properties.Appearance.Options.UseFont = true;
            this.chkFundingTarget.Properties.Caption = "Finansējuma posteņi";
            this.chkFundingTarget.Size = new System.Drawing.Size(148, 20);
            this.chkFundingTarget.TabIndex = 9;
            this.chkFundingTarget.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkFundingTarget_EditValueChanging);
            // 
            // chkInstSectorCode
            // 
            this.chkInstSectorCode.Location = new System.Drawing.Point(186, 54);
            this.chkInstSectorCode.Name = "chkInstSectorCode";
            this.chkInstSectorCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkInstSectorCode.Properties.Appearance.Options.UseFont = true;
            this.chkInstSectorCode.Properties.Caption = "Institucionālo sektoru kodi";
            this.chkInstSectorCode.Size = new System.Drawing.Size(310, 20);
            this.chkInstSectorCode.TabIndex = 7;
            this.chkInstSectorCode.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkInstSectorCode_EditValueChanging);
            // 
            // chkDepartment
            // 
            this.chkDepartment.Location = new System.Drawing.Point(186, 79);
            this.chkDepartment.Name = "chkDepartment";
            this.chkDepartment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkDepartment.Properties.Appearance.Options.UseFont = true;
            this.chkDepartment.Properties.Caption = "Struktūrvienības";
            this.chkDepartment.Size = new System.Drawing.Size(220, 20);
            this.chkDepartment.TabIndex = 8;
            this.chkDepartment.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkDepartment_EditValueChanging);
            // 
            // chkInOutClassifCode
            // 
            this.chkInOutClassifCode.Location = new System.Drawing.Point(186, 129);
            this.chkInOutClassifCode.Name = "chkInOutClassifCode";
            this.chkInOutClassifCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkInOutClassifCode.Properties.Appearance.Options.UseFont = true;
            this.chkInOutClassifCode.Properties.Caption = "Ieņēmumu un izdevumu klasifikācijas kodi";
            this.chkInOutClassifCode.Size = new System.Drawing.Size(337, 20);
            this.chkInOutClassifCode.TabIndex = 10;
            this.chkInOutClassifCode.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.chkInOutClassifCode_EditValueChanging);
            // 
            // cboAccountPlan
            // 
            this.cboAccountPlan.EditValue = "Uzņēmumu";
            this.cboAccountPlan.Location = new System.Drawing.Point(188, 28);
            this.cboAccountPlan.Name = "cboAccountPlan";
            this.cboAccountPlan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboAccountPlan.Properties.Items.AddRange(new object[] {
            "Uzņēmumu",
            "Valsts un pašvaldību"});
            this.cboAccountPlan.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboAccountPlan.Size = new System.Drawing.Size(241, 20);
            toolTipItem14.Text = "Kontu plāns, kuru izmantot.";
            superToolTip14.Items.Add(toolTipItem14);
            this.cboAccountPlan.SuperTip = superToolTip14;
            this.cboAccountPlan.TabIndex = 6;
            this.cboAccountPlan.EditValueChanged += new System.EventHandler(this.cboAccountPlan_EditValueChanged);
            this.cboAccountPlan.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cboAccountPlan_EditValueChanging);
            // 
            // labelControl34
            // 
            this.labelControl34.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl34.Location = new System.Drawing.Point(116, 29);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(66, 16);
            this.labelControl34.TabIndex = 0;
            this.labelControl34.Text = "Kontu plāns";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl2.Location = new System.Drawing.Point(382, 58);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(136, 16);
            this.labelControl2.TabIndex = 34;
            this.labelControl2.Text = "Globālās vietas  numurs";
            // 
            // txtCompanyGLN
            // 
            this.txtCompanyGLN.Location = new System.Drawing.Point(524, 58);
            this.txtCompanyGLN.Name = "txtCompanyGLN";
            this.txtCompanyGLN.Size = new System.Drawing.Size(166, 20);
            this.txtCompanyGLN.TabIndex = 35;
            // 
            // UCCompany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.Controls.Add(this.grpUser);
            this.Controls.Add(this.grpDatabase);
            this.Name = "UCCompany";
            this.Size = new System.Drawing.Size(830, 1185);
            this.Load += new System.EventHandler(this.UCCompany_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bndCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNACE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tjdDatabasePublicNaceCodeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewNace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtNaceCodeName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkIsDefault2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtNaceCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup4)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdVATRequisites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tjdDatabasePublicVatNoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repLokCountryCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkIsDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNoId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVATNoPayer.Properties)).EndInit();
            this.grpLegalAddress.ResumeLayout(false);
            this.grpLegalAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalPostalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDisposalDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteDisposalDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVIDteritoryName.Properties)).EndInit();
            this.grpResponsiblePerson.ResumeLayout(false);
            this.grpResponsiblePerson.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsibleSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsibleName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsibleEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsiblePhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResponsibleJob.Properties)).EndInit();
            this.grpManager.ResumeLayout(false);
            this.grpManager.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManagerJob.Properties)).EndInit();
            this.grpBankInformation.ResumeLayout(false);
            this.grpBankInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboBankName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBankCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFoundationDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFoundationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResident.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyRegNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteMUNpayer.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteMUNpayer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStopMUNpayer.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStopMUNpayer.Properties)).EndInit();
            this.grpUser.ResumeLayout(false);
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserJob.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.grpDatabase.ResumeLayout(false);
            this.grpDatabase.PerformLayout();
            this.grpAccountPlan.ResumeLayout(false);
            this.grpAccountPlan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFundingTarget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInstSectorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInOutClassifCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAccountPlan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyGLN.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView grdViewVAT;
        private DevExpress.XtraGrid.Columns.GridColumn colIsDefault;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkIsDefault;
        private DevExpress.XtraGrid.Columns.GridColumn colCountryCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn colVatNo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelCompany;
        private System.Windows.Forms.GroupBox grpLegalAddress;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.GroupBox grpResponsiblePerson;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private System.Windows.Forms.GroupBox grpManager;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private System.Windows.Forms.GroupBox grpBankInformation;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private System.Windows.Forms.GroupBox grpUser;
        public DevExpress.XtraGrid.GridControl grdVATRequisites;
        public DevExpress.XtraEditors.CheckEdit chkVATNoPayer;
        public DevExpress.XtraEditors.CheckEdit chkResident;
        public DevExpress.XtraEditors.TextEdit txtCompanyRegNr;
        public DevExpress.XtraEditors.TextEdit txtCompanyName;
        public DevExpress.XtraEditors.LabelControl labelControl9;
        public DevExpress.XtraEditors.TextEdit txtVIDteritoryName;
        public DevExpress.XtraEditors.LabelControl labelControl6;
        public DevExpress.XtraEditors.LabelControl labelControl7;
        public DevExpress.XtraEditors.DateEdit dteFoundationDate;
        public DevExpress.XtraEditors.TextEdit txtLegalEmail;
        public DevExpress.XtraEditors.TextEdit txtLegalPostalCode;
        public DevExpress.XtraEditors.TextEdit txtLegalCountry;
        public DevExpress.XtraEditors.TextEdit txtLegalAdress;
        public DevExpress.XtraEditors.TextEdit txtLegalRegion;
        public DevExpress.XtraEditors.TextEdit txtLegalCity;
        public DevExpress.XtraEditors.TextEdit txtResponsibleSurname;
        public DevExpress.XtraEditors.TextEdit txtResponsibleName;
        public DevExpress.XtraEditors.LabelControl labelControl26;
        public DevExpress.XtraEditors.TextEdit txtResponsibleEmail;
        public DevExpress.XtraEditors.LabelControl labelControl27;
        public DevExpress.XtraEditors.TextEdit txtResponsiblePhone;
        public DevExpress.XtraEditors.TextEdit txtResponsibleJob;
        public DevExpress.XtraEditors.TextEdit txtManagerSurname;
        public DevExpress.XtraEditors.TextEdit txtManagerName;
        public DevExpress.XtraEditors.LabelControl labelControl22;
        public DevExpress.XtraEditors.TextEdit txtManagerEmail;
        public DevExpress.XtraEditors.LabelControl labelControl23;
        public DevExpress.XtraEditors.TextEdit txtManagerPhone;
        public DevExpress.XtraEditors.TextEdit txtManagerJob;
        public DevExpress.XtraEditors.LabelControl labelControl19;
        public DevExpress.XtraEditors.TextEdit txtAccountNr;
        public DevExpress.XtraEditors.DateEdit dteDisposalDate;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        public DevExpress.XtraEditors.DateEdit dteMUNpayer;
        public DevExpress.XtraEditors.DateEdit dteStopMUNpayer;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtVatNo;
        private DevExpress.XtraGrid.Columns.GridColumn colVatNoId;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLokCountryCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtVatNoId;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private System.Windows.Forms.GroupBox groupControl2;
        private System.Windows.Forms.GroupBox groupControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private System.Windows.Forms.GroupBox groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        public DevExpress.XtraEditors.TextEdit txtUserSurname;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        public DevExpress.XtraEditors.TextEdit txtUserName;
        public DevExpress.XtraEditors.LabelControl labelControl31;
        public DevExpress.XtraEditors.TextEdit txtUserEmail;
        public DevExpress.XtraEditors.LabelControl labelControl32;
        public DevExpress.XtraEditors.TextEdit txtUserPhone;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        public DevExpress.XtraEditors.TextEdit txtUserJob;
        private System.Windows.Forms.BindingSource tjdDatabasePublicVatNoBindingSource;
        private System.Windows.Forms.BindingSource bndCountry;
        private DevExpress.XtraEditors.ComboBoxEdit cboBankCode;
        public DevExpress.XtraGrid.GridControl grdNACE;
        private DevExpress.XtraGrid.Views.Grid.GridView grdViewNace;
        private DevExpress.XtraGrid.Columns.GridColumn colNaceCodeName;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colIsDefault2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkIsDefault2;
        private DevExpress.XtraGrid.Columns.GridColumn colNaceCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtNaceCode;
        private DevExpress.XtraGrid.Columns.GridColumn colNaceCodeId;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtNaceCodeName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup3;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup4;
        private System.Windows.Forms.BindingSource tjdDatabasePublicNaceCodeBindingSource;
        private DevExpress.XtraEditors.ComboBoxEdit cboBankName;
        private System.Windows.Forms.GroupBox grpDatabase;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.TextEdit txtCompanyGLN;
        private System.Windows.Forms.GroupBox grpAccountPlan;
        private DevExpress.XtraEditors.ComboBoxEdit cboAccountPlan;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.CheckEdit chkFundingTarget;
        private DevExpress.XtraEditors.CheckEdit chkInstSectorCode;
        private DevExpress.XtraEditors.CheckEdit chkDepartment;
        private DevExpress.XtraEditors.CheckEdit chkInOutClassifCode;
    }
}
