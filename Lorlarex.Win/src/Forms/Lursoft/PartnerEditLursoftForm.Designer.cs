namespace Lorlarex.Win.Forms.Lursoft
{
    partial class PartnerEditLursoftForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtSearch = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtUser = new DevExpress.XtraEditors.TextEdit();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.chkRememberPassword = new DevExpress.XtraEditors.CheckEdit();
            this.grdLursoft = new DevExpress.XtraGrid.GridControl();
            this.grdViewLursoft = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRegNr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVirtualID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repChkIsDefault = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repTxtVatNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repLokCountryCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repTxtVatNoId = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.reptxtRegNr = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rchData = new DevExpress.XtraRichEdit.RichEditControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnNextRecords = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevRecords = new DevExpress.XtraEditors.SimpleButton();
            this.lblSearchResult = new DevExpress.XtraEditors.LabelControl();
            this.cboSearchType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRememberPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLursoft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewLursoft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkIsDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repLokCountryCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNoId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtRegNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearchType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Enabled = false;
            this.btnSearch.Location = new System.Drawing.Point(374, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(157, 39);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "Meklēt Lursoft.lv datubāzē";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(13, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(201, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Norādiet lūdzu meklēšanas parametra tipu";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(12, 31);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(356, 20);
            this.txtSearch.TabIndex = 4;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(648, 266);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(109, 13);
            this.labelControl6.TabIndex = 12;
            this.labelControl6.Text = "Lursoft.lv lietotājvārds";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(648, 288);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(79, 13);
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "Lursoft.lv parole";
            // 
            // txtPassword
            // 
            this.txtPassword.EditValue = "<password>";
            this.txtPassword.Location = new System.Drawing.Point(763, 285);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(132, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // txtUser
            // 
            this.txtUser.EditValue = tildeUser;
            this.txtUser.Location = new System.Drawing.Point(763, 263);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(132, 20);
            this.txtUser.TabIndex = 1;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(912, 278);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(66, 27);
            this.btnConnect.TabIndex = 3;
            this.btnConnect.Text = "Pieslēgties";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // chkRememberPassword
            // 
            this.chkRememberPassword.Location = new System.Drawing.Point(761, 311);
            this.chkRememberPassword.Name = "chkRememberPassword";
            this.chkRememberPassword.Properties.Caption = "Atcerēties paroli un lietotājvārdu";
            this.chkRememberPassword.Size = new System.Drawing.Size(180, 19);
            this.chkRememberPassword.TabIndex = 17;
            this.chkRememberPassword.CheckedChanged += new System.EventHandler(this.chkRememberPassword_CheckedChanged);
            // 
            // grdLursoft
            // 
            this.grdLursoft.Location = new System.Drawing.Point(12, 76);
            this.grdLursoft.MainView = this.grdViewLursoft;
            this.grdLursoft.Name = "grdLursoft";
            this.grdLursoft.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repChkIsDefault,
            this.repositoryItemComboBox1,
            this.repositoryItemRadioGroup1,
            this.repTxtVatNo,
            this.repLokCountryCode,
            this.repTxtVatNoId,
            this.repositoryItemRadioGroup2,
            this.reptxtRegNr});
            this.grdLursoft.Size = new System.Drawing.Size(554, 232);
            this.grdLursoft.TabIndex = 18;
            this.grdLursoft.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewLursoft});
            // 
            // grdViewLursoft
            // 
            this.grdViewLursoft.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRegNr,
            this.colName,
            this.colAddress,
            this.colVirtualID});
            this.grdViewLursoft.GridControl = this.grdLursoft;
            this.grdViewLursoft.Name = "grdViewLursoft";
            this.grdViewLursoft.OptionsCustomization.AllowFilter = false;
            this.grdViewLursoft.OptionsDetail.EnableMasterViewMode = false;
            this.grdViewLursoft.OptionsMenu.EnableColumnMenu = false;
            this.grdViewLursoft.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.grdViewLursoft.OptionsView.ShowGroupPanel = false;
            this.grdViewLursoft.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.grdViewLursoft.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdViewLursoft_FocusedRowChanged);
            // 
            // colRegNr
            // 
            this.colRegNr.Caption = "Reģistrācijas nr.";
            this.colRegNr.FieldName = "RegNr";
            this.colRegNr.Name = "colRegNr";
            this.colRegNr.OptionsColumn.AllowMove = false;
            this.colRegNr.Visible = true;
            this.colRegNr.VisibleIndex = 1;
            this.colRegNr.Width = 110;
            // 
            // colName
            // 
            this.colName.Caption = "Nosaukums";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 172;
            // 
            // colAddress
            // 
            this.colAddress.Caption = "Adrese";
            this.colAddress.FieldName = "Address";
            this.colAddress.Name = "colAddress";
            this.colAddress.OptionsColumn.AllowMove = false;
            this.colAddress.Visible = true;
            this.colAddress.VisibleIndex = 2;
            this.colAddress.Width = 254;
            // 
            // colVirtualID
            // 
            this.colVirtualID.Caption = "VirtualID";
            this.colVirtualID.FieldName = "VirtualID";
            this.colVirtualID.Name = "colVirtualID";
            this.colVirtualID.OptionsColumn.AllowMove = false;
            // 
            // repChkIsDefault
            // 
            this.repChkIsDefault.AutoHeight = false;
            this.repChkIsDefault.Caption = "Check";
            this.repChkIsDefault.Name = "repChkIsDefault";
            this.repChkIsDefault.NullText = "false";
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
            // repTxtVatNo
            // 
            this.repTxtVatNo.AutoHeight = false;
            this.repTxtVatNo.MaxLength = 50;
            this.repTxtVatNo.Name = "repTxtVatNo";
            // 
            // repLokCountryCode
            // 
            this.repLokCountryCode.AutoHeight = false;
            this.repLokCountryCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repLokCountryCode.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CountryCode", 39, "Name1")});
            this.repLokCountryCode.DisplayMember = "CountryCode";
            this.repLokCountryCode.Name = "repLokCountryCode";
            this.repLokCountryCode.NullText = "";
            this.repLokCountryCode.PopupWidth = 39;
            this.repLokCountryCode.ShowFooter = false;
            this.repLokCountryCode.ShowHeader = false;
            this.repLokCountryCode.ValueMember = "CountryID";
            // 
            // repTxtVatNoId
            // 
            this.repTxtVatNoId.AutoHeight = false;
            this.repTxtVatNoId.Name = "repTxtVatNoId";
            // 
            // repositoryItemRadioGroup2
            // 
            this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
            // 
            // reptxtRegNr
            // 
            this.reptxtRegNr.AutoHeight = false;
            this.reptxtRegNr.Name = "reptxtRegNr";
            // 
            // rchData
            // 
            this.rchData.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.rchData.Appearance.Text.Font = new System.Drawing.Font("Tahoma", 9F);
            this.rchData.Appearance.Text.Options.UseFont = true;
            this.rchData.Location = new System.Drawing.Point(572, 76);
            this.rchData.Name = "rchData";
            this.rchData.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.rchData.Options.Hyperlinks.ModifierKeys = System.Windows.Forms.Keys.None;
            this.rchData.Options.MailMerge.KeepLastParagraph = false;
            this.rchData.ReadOnly = true;
            this.rchData.Size = new System.Drawing.Size(406, 181);
            this.rchData.TabIndex = 19;
            this.rchData.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler(this.rchData_PopupMenuShowing);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(464, 318);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(76, 13);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "nākamie ieraksti";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(37, 318);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(90, 13);
            this.labelControl3.TabIndex = 21;
            this.labelControl3.Text = "iepriekšējie ieraksti";
            // 
            // btnNextRecords
            // 
            this.btnNextRecords.Enabled = false;
            this.btnNextRecords.Location = new System.Drawing.Point(546, 314);
            this.btnNextRecords.Name = "btnNextRecords";
            this.btnNextRecords.Size = new System.Drawing.Size(20, 21);
            this.btnNextRecords.TabIndex = 22;
            this.btnNextRecords.Text = "->";
            this.btnNextRecords.Click += new System.EventHandler(this.btnNextRecords_Click);
            // 
            // btnPrevRecords
            // 
            this.btnPrevRecords.Enabled = false;
            this.btnPrevRecords.Location = new System.Drawing.Point(11, 314);
            this.btnPrevRecords.Name = "btnPrevRecords";
            this.btnPrevRecords.Size = new System.Drawing.Size(20, 21);
            this.btnPrevRecords.TabIndex = 23;
            this.btnPrevRecords.Text = "<-";
            this.btnPrevRecords.Click += new System.EventHandler(this.btnPrevRecords_Click);
            // 
            // lblSearchResult
            // 
            this.lblSearchResult.Location = new System.Drawing.Point(13, 57);
            this.lblSearchResult.Name = "lblSearchResult";
            this.lblSearchResult.Size = new System.Drawing.Size(104, 13);
            this.lblSearchResult.TabIndex = 24;
            this.lblSearchResult.Text = "Meklēšanas rezultāti. ";
            // 
            // cboSearchType
            // 
            this.cboSearchType.Location = new System.Drawing.Point(220, 9);
            this.cboSearchType.Name = "cboSearchType";
            this.cboSearchType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSearchType.Properties.Items.AddRange(new object[] {
            "Nosaukums vai tā daļa",
            "Reģistrācijas numurs",
            "Adrese vai tās daļa"});
            this.cboSearchType.Size = new System.Drawing.Size(148, 20);
            this.cboSearchType.TabIndex = 0;
            this.cboSearchType.SelectedIndexChanged += new System.EventHandler(this.cboSearchType_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(807, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(171, 39);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ievietot datus partnera kartītē";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // PartnerEditLursoftForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(986, 340);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cboSearchType);
            this.Controls.Add(this.lblSearchResult);
            this.Controls.Add(this.btnPrevRecords);
            this.Controls.Add(this.btnNextRecords);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.rchData);
            this.Controls.Add(this.grdLursoft);
            this.Controls.Add(this.chkRememberPassword);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartnerEditLursoftForm";
            this.Text = "Meklēšana Lursoft.lv datubāzē";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PartnerEditLursoftForm_FormClosing);
            this.Load += new System.EventHandler(this.PartnerEditLursoftForm_Load);
            this.Shown += new System.EventHandler(this.PartnerEditLursoftForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRememberPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLursoft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewLursoft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkIsDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repLokCountryCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNoId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtRegNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearchType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtSearch;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtUser;
        private DevExpress.XtraEditors.SimpleButton btnConnect;
        private DevExpress.XtraEditors.CheckEdit chkRememberPassword;
        public DevExpress.XtraGrid.GridControl grdLursoft;
        private DevExpress.XtraGrid.Views.Grid.GridView grdViewLursoft;
        private DevExpress.XtraGrid.Columns.GridColumn colRegNr;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkIsDefault;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtVatNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLokCountryCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtVatNoId;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit reptxtRegNr;
        private DevExpress.XtraRichEdit.RichEditControl rchData;
        private DevExpress.XtraGrid.Columns.GridColumn colVirtualID;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnNextRecords;
        private DevExpress.XtraEditors.SimpleButton btnPrevRecords;
        private DevExpress.XtraEditors.LabelControl lblSearchResult;
        private DevExpress.XtraEditors.ComboBoxEdit cboSearchType;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
    }
}
