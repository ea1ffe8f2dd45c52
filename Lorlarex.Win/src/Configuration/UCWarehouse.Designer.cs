namespace Lorlarex.Win.Configuration
{
    partial class UCWarehouse
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCWarehouse));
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
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            this.grpUser = new System.Windows.Forms.GroupBox();
            this.grpSendEmail = new System.Windows.Forms.GroupBox();
            this.txtUserStoreDocEmailTemplateFile = new DevExpress.XtraEditors.ButtonEdit();
            this.txtUserStoreDocEmailTmpDir = new DevExpress.XtraEditors.ButtonEdit();
            this.txtUserStoreDocEmailBodyFile = new DevExpress.XtraEditors.ButtonEdit();
            this.txtUserStoreDocEmailSentOnBehalfOfName = new DevExpress.XtraEditors.TextEdit();
            this.txtUserStoreDocEmailSubject = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.chkUserStoreDocSendEmail = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserItemChoiseApply = new DevExpress.XtraEditors.LookUpEdit();
            this.chkUserDeliveryDateEqualsDocumentDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.chkUserChangeCondition = new DevExpress.XtraEditors.CheckEdit();
            this.lokUserItemChoiseAfter = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserCatalogPriceDocumentPrice = new DevExpress.XtraEditors.LookUpEdit();
            this.grpStoreDocBill = new System.Windows.Forms.GroupBox();
            this.chkUserPaymentIncludeSumEur = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.chkUserShowEurTotal = new DevExpress.XtraEditors.CheckEdit();
            this.txtUserInformationShiftStandard = new DevExpress.XtraEditors.TextEdit();
            this.txtUserDateShiftVer = new DevExpress.XtraEditors.TextEdit();
            this.txtUserDateShiftHor = new DevExpress.XtraEditors.TextEdit();
            this.chkUserShowDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserShowComplectItem = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserPrintSellingStoreDoc = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserPrintOtherDocument = new DevExpress.XtraEditors.LookUpEdit();
            this.lokUserPrintBill = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserDefaultSumCalculateFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.grpSalesStoreDoc = new System.Windows.Forms.GroupBox();
            this.txtUserTransactionType = new DevExpress.XtraEditors.TextEdit();
            this.txtUserManagerNameSurname = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserDefaultCargoCarrier = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserTransportRegNr = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserItemChoiseOffer = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserDefaultWarehouse = new DevExpress.XtraEditors.LookUpEdit();
            this.lokUserDefaultPriceType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grpDatabase = new System.Windows.Forms.GroupBox();
            this.lokDefaultDocumentType = new DevExpress.XtraEditors.LookUpEdit();
            this.lokItemReservation = new DevExpress.XtraEditors.LookUpEdit();
            this.chkFuelInventory = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeVATStandard = new DevExpress.XtraEditors.CheckEdit();
            this.chkCreditLimit = new DevExpress.XtraEditors.CheckEdit();
            this.chkTimberShowSum = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeVATPayment = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtPaymentTerm = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.chkTimberInventory = new DevExpress.XtraEditors.CheckEdit();
            this.txtPriceMark = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cboDecimalPlace = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.chkUserStoreDocEmailEInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.grpUser.SuspendLayout();
            this.grpSendEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailTemplateFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailTmpDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailBodyFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailSentOnBehalfOfName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserStoreDocSendEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserItemChoiseApply.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserDeliveryDateEqualsDocumentDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserChangeCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserItemChoiseAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserCatalogPriceDocumentPrice.Properties)).BeginInit();
            this.grpStoreDocBill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserPaymentIncludeSumEur.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowEurTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserInformationShiftStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserDateShiftVer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserDateShiftHor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowComplectItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserPrintSellingStoreDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserPrintOtherDocument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserPrintBill.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDefaultSumCalculateFrom.Properties)).BeginInit();
            this.grpSalesStoreDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserTransactionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserManagerNameSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDefaultCargoCarrier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserTransportRegNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserItemChoiseOffer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDefaultWarehouse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDefaultPriceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.grpDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lokDefaultDocumentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokItemReservation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFuelInventory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeVATStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimberShowSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeVATPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimberInventory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceMark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDecimalPlace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserStoreDocEmailEInvoice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpUser
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpUser, DevExpress.Utils.DefaultBoolean.Default);
            this.grpUser.BackColor = System.Drawing.Color.Transparent;
            this.grpUser.Controls.Add(this.grpSendEmail);
            this.grpUser.Controls.Add(this.labelControl10);
            this.grpUser.Controls.Add(this.lokUserItemChoiseApply);
            this.grpUser.Controls.Add(this.chkUserDeliveryDateEqualsDocumentDate);
            this.grpUser.Controls.Add(this.labelControl9);
            this.grpUser.Controls.Add(this.chkUserChangeCondition);
            this.grpUser.Controls.Add(this.lokUserItemChoiseAfter);
            this.grpUser.Controls.Add(this.labelControl11);
            this.grpUser.Controls.Add(this.lokUserCatalogPriceDocumentPrice);
            this.grpUser.Controls.Add(this.grpStoreDocBill);
            this.grpUser.Controls.Add(this.labelControl8);
            this.grpUser.Controls.Add(this.lokUserDefaultSumCalculateFrom);
            this.grpUser.Controls.Add(this.grpSalesStoreDoc);
            this.grpUser.Controls.Add(this.labelControl6);
            this.grpUser.Controls.Add(this.lokUserDefaultWarehouse);
            this.grpUser.Controls.Add(this.lokUserDefaultPriceType);
            this.grpUser.Controls.Add(this.labelControl7);
            this.grpUser.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpUser.Location = new System.Drawing.Point(0, 216);
            this.grpUser.Name = "grpUser";
            this.grpUser.Size = new System.Drawing.Size(824, 635);
            this.grpUser.TabIndex = 1;
            this.grpUser.TabStop = false;
            this.grpUser.Text = "Lietotāja informācija";
            this.grpUser.Enter += new System.EventHandler(this.grpUser_Enter);
            // 
            // grpSendEmail
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpSendEmail, DevExpress.Utils.DefaultBoolean.Default);
            this.grpSendEmail.Controls.Add(this.chkUserStoreDocEmailEInvoice);
            this.grpSendEmail.Controls.Add(this.txtUserStoreDocEmailTemplateFile);
            this.grpSendEmail.Controls.Add(this.txtUserStoreDocEmailTmpDir);
            this.grpSendEmail.Controls.Add(this.txtUserStoreDocEmailBodyFile);
            this.grpSendEmail.Controls.Add(this.txtUserStoreDocEmailSentOnBehalfOfName);
            this.grpSendEmail.Controls.Add(this.txtUserStoreDocEmailSubject);
            this.grpSendEmail.Controls.Add(this.labelControl18);
            this.grpSendEmail.Controls.Add(this.labelControl19);
            this.grpSendEmail.Controls.Add(this.labelControl22);
            this.grpSendEmail.Controls.Add(this.labelControl23);
            this.grpSendEmail.Controls.Add(this.labelControl26);
            this.grpSendEmail.Controls.Add(this.chkUserStoreDocSendEmail);
            this.grpSendEmail.Location = new System.Drawing.Point(5, 497);
            this.grpSendEmail.Name = "grpSendEmail";
            this.grpSendEmail.Size = new System.Drawing.Size(811, 133);
            this.grpSendEmail.TabIndex = 16;
            this.grpSendEmail.TabStop = false;
            this.grpSendEmail.Text = "Pavadzīmju nosūtīšana e-pastā";
            // 
            // txtUserStoreDocEmailTemplateFile
            // 
            this.txtUserStoreDocEmailTemplateFile.Enabled = false;
            this.txtUserStoreDocEmailTemplateFile.Location = new System.Drawing.Point(585, 48);
            this.txtUserStoreDocEmailTemplateFile.Name = "txtUserStoreDocEmailTemplateFile";
            this.txtUserStoreDocEmailTemplateFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserStoreDocEmailTemplateFile.Size = new System.Drawing.Size(216, 20);
            this.txtUserStoreDocEmailTemplateFile.TabIndex = 22;
            this.txtUserStoreDocEmailTemplateFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserStoreDocEmailTemplateFile_ButtonClick);
            // 
            // txtUserStoreDocEmailTmpDir
            // 
            this.txtUserStoreDocEmailTmpDir.Enabled = false;
            this.txtUserStoreDocEmailTmpDir.Location = new System.Drawing.Point(585, 74);
            this.txtUserStoreDocEmailTmpDir.Name = "txtUserStoreDocEmailTmpDir";
            this.txtUserStoreDocEmailTmpDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserStoreDocEmailTmpDir.Size = new System.Drawing.Size(216, 20);
            this.txtUserStoreDocEmailTmpDir.TabIndex = 21;
            this.txtUserStoreDocEmailTmpDir.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserStoreDocEmailTmpDir_ButtonClick);
            // 
            // txtUserStoreDocEmailBodyFile
            // 
            this.txtUserStoreDocEmailBodyFile.Enabled = false;
            this.txtUserStoreDocEmailBodyFile.Location = new System.Drawing.Point(194, 100);
            this.txtUserStoreDocEmailBodyFile.Name = "txtUserStoreDocEmailBodyFile";
            this.txtUserStoreDocEmailBodyFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserStoreDocEmailBodyFile.Size = new System.Drawing.Size(241, 20);
            this.txtUserStoreDocEmailBodyFile.TabIndex = 20;
            this.txtUserStoreDocEmailBodyFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserStoreDocEmailBodyFile_ButtonClick);
            // 
            // txtUserStoreDocEmailSentOnBehalfOfName
            // 
            this.txtUserStoreDocEmailSentOnBehalfOfName.Enabled = false;
            this.txtUserStoreDocEmailSentOnBehalfOfName.Location = new System.Drawing.Point(194, 48);
            this.txtUserStoreDocEmailSentOnBehalfOfName.Name = "txtUserStoreDocEmailSentOnBehalfOfName";
            this.txtUserStoreDocEmailSentOnBehalfOfName.Size = new System.Drawing.Size(241, 20);
            this.txtUserStoreDocEmailSentOnBehalfOfName.TabIndex = 18;
            // 
            // txtUserStoreDocEmailSubject
            // 
            this.txtUserStoreDocEmailSubject.Enabled = false;
            this.txtUserStoreDocEmailSubject.Location = new System.Drawing.Point(194, 74);
            this.txtUserStoreDocEmailSubject.Name = "txtUserStoreDocEmailSubject";
            this.txtUserStoreDocEmailSubject.Size = new System.Drawing.Size(241, 20);
            this.txtUserStoreDocEmailSubject.TabIndex = 19;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl18.Enabled = false;
            this.labelControl18.Location = new System.Drawing.Point(449, 49);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(132, 16);
            this.labelControl18.TabIndex = 40;
            this.labelControl18.Text = "Pielikums (dok. veidne)";
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl19.Enabled = false;
            this.labelControl19.Location = new System.Drawing.Point(100, 48);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(88, 16);
            this.labelControl19.TabIndex = 34;
            this.labelControl19.Text = "E-pasta sūtītājs";
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl22.Enabled = false;
            this.labelControl22.Location = new System.Drawing.Point(444, 75);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(137, 16);
            this.labelControl22.TabIndex = 44;
            this.labelControl22.Text = "PDF failu veid. temp dir.";
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl23.Enabled = false;
            this.labelControl23.Location = new System.Drawing.Point(108, 101);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(80, 16);
            this.labelControl23.TabIndex = 36;
            this.labelControl23.Text = "E-pasta teksts";
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl26.Enabled = false;
            this.labelControl26.Location = new System.Drawing.Point(112, 75);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(76, 16);
            this.labelControl26.TabIndex = 35;
            this.labelControl26.Text = "E-pasta tēma";
            // 
            // chkUserStoreDocSendEmail
            // 
            this.chkUserStoreDocSendEmail.Location = new System.Drawing.Point(7, 22);
            this.chkUserStoreDocSendEmail.Name = "chkUserStoreDocSendEmail";
            this.chkUserStoreDocSendEmail.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserStoreDocSendEmail.Properties.Appearance.Options.UseFont = true;
            this.chkUserStoreDocSendEmail.Properties.Caption = "Izmantot pavadzīmju sūtīšanu e-pastā";
            this.chkUserStoreDocSendEmail.Size = new System.Drawing.Size(245, 20);
            this.chkUserStoreDocSendEmail.TabIndex = 17;
            this.chkUserStoreDocSendEmail.CheckedChanged += new System.EventHandler(this.chkUserStoreDocSendEmail_CheckedChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl10.Location = new System.Drawing.Point(124, 163);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(148, 16);
            this.labelControl10.TabIndex = 5;
            this.labelControl10.Text = "No preču izvēles piemērot";
            // 
            // lokUserItemChoiseApply
            // 
            this.lokUserItemChoiseApply.Location = new System.Drawing.Point(278, 162);
            this.lokUserItemChoiseApply.Name = "lokUserItemChoiseApply";
            this.lokUserItemChoiseApply.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserItemChoiseApply.Properties.DropDownRows = 4;
            this.lokUserItemChoiseApply.Properties.NullText = "";
            this.lokUserItemChoiseApply.Properties.ShowFooter = false;
            this.lokUserItemChoiseApply.Properties.ShowHeader = false;
            this.lokUserItemChoiseApply.Size = new System.Drawing.Size(162, 20);
            this.lokUserItemChoiseApply.TabIndex = 11;
            // 
            // chkUserDeliveryDateEqualsDocumentDate
            // 
            this.chkUserDeliveryDateEqualsDocumentDate.Location = new System.Drawing.Point(466, 56);
            this.chkUserDeliveryDateEqualsDocumentDate.Name = "chkUserDeliveryDateEqualsDocumentDate";
            this.chkUserDeliveryDateEqualsDocumentDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserDeliveryDateEqualsDocumentDate.Properties.Appearance.Options.UseFont = true;
            this.chkUserDeliveryDateEqualsDocumentDate.Properties.Caption = "Piegādes datums sakrīt ar dokumenta datumu";
            this.chkUserDeliveryDateEqualsDocumentDate.Size = new System.Drawing.Size(289, 20);
            toolTipItem1.Text = "Lai izrakstot pavaddokumentu, abi šie datumi ir vienādi, jāatzīmē izvēles rūtiņa.";
            superToolTip1.Items.Add(toolTipItem1);
            this.chkUserDeliveryDateEqualsDocumentDate.SuperTip = superToolTip1;
            this.chkUserDeliveryDateEqualsDocumentDate.TabIndex = 13;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl9.Location = new System.Drawing.Point(92, 85);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(180, 16);
            this.labelControl9.TabIndex = 2;
            this.labelControl9.Text = "Preču izvēlē preci izvēlēties pēc";
            // 
            // chkUserChangeCondition
            // 
            this.chkUserChangeCondition.Location = new System.Drawing.Point(466, 31);
            this.chkUserChangeCondition.Name = "chkUserChangeCondition";
            this.chkUserChangeCondition.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserChangeCondition.Properties.Appearance.Options.UseFont = true;
            this.chkUserChangeCondition.Properties.Caption = "Pēc dokumenta rediģēšanas piedāvāt stāvokļu nomaiņu";
            this.chkUserChangeCondition.Size = new System.Drawing.Size(340, 20);
            toolTipItem2.Text = "Ja atzīmēta izvēles rūtiņa, aizverot pavadzīmi, uz ekrāna tiek parādīta neliela f" +
    "ormiņa, kas piedāvās nomainīt pavadzīmes stāvokli no iesākts uz ievadīts, apsti" +
    "prināts vai kontēts.";
            superToolTip2.Items.Add(toolTipItem2);
            this.chkUserChangeCondition.SuperTip = superToolTip2;
            this.chkUserChangeCondition.TabIndex = 12;
            // 
            // lokUserItemChoiseAfter
            // 
            this.lokUserItemChoiseAfter.Location = new System.Drawing.Point(278, 84);
            this.lokUserItemChoiseAfter.Name = "lokUserItemChoiseAfter";
            this.lokUserItemChoiseAfter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserItemChoiseAfter.Properties.DropDownRows = 4;
            this.lokUserItemChoiseAfter.Properties.NullText = "";
            this.lokUserItemChoiseAfter.Properties.ShowFooter = false;
            this.lokUserItemChoiseAfter.Properties.ShowHeader = false;
            this.lokUserItemChoiseAfter.Size = new System.Drawing.Size(162, 20);
            this.lokUserItemChoiseAfter.TabIndex = 8;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl11.Location = new System.Drawing.Point(35, 137);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(237, 16);
            this.labelControl11.TabIndex = 4;
            this.labelControl11.Text = "Kataloga cenas aprēķina dokumenta cena";
            // 
            // lokUserCatalogPriceDocumentPrice
            // 
            this.lokUserCatalogPriceDocumentPrice.Location = new System.Drawing.Point(278, 136);
            this.lokUserCatalogPriceDocumentPrice.Name = "lokUserCatalogPriceDocumentPrice";
            this.lokUserCatalogPriceDocumentPrice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserCatalogPriceDocumentPrice.Properties.DropDownRows = 3;
            this.lokUserCatalogPriceDocumentPrice.Properties.NullText = "";
            this.lokUserCatalogPriceDocumentPrice.Properties.ShowFooter = false;
            this.lokUserCatalogPriceDocumentPrice.Properties.ShowHeader = false;
            this.lokUserCatalogPriceDocumentPrice.Size = new System.Drawing.Size(162, 20);
            this.lokUserCatalogPriceDocumentPrice.TabIndex = 10;
            // 
            // grpStoreDocBill
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpStoreDocBill, DevExpress.Utils.DefaultBoolean.Default);
            this.grpStoreDocBill.Controls.Add(this.chkUserPaymentIncludeSumEur);
            this.grpStoreDocBill.Controls.Add(this.labelControl21);
            this.grpStoreDocBill.Controls.Add(this.labelControl20);
            this.grpStoreDocBill.Controls.Add(this.chkUserShowEurTotal);
            this.grpStoreDocBill.Controls.Add(this.txtUserInformationShiftStandard);
            this.grpStoreDocBill.Controls.Add(this.txtUserDateShiftVer);
            this.grpStoreDocBill.Controls.Add(this.txtUserDateShiftHor);
            this.grpStoreDocBill.Controls.Add(this.chkUserShowDeliveryDate);
            this.grpStoreDocBill.Controls.Add(this.chkUserShowComplectItem);
            this.grpStoreDocBill.Controls.Add(this.labelControl24);
            this.grpStoreDocBill.Controls.Add(this.labelControl25);
            this.grpStoreDocBill.Controls.Add(this.labelControl29);
            this.grpStoreDocBill.Controls.Add(this.labelControl30);
            this.grpStoreDocBill.Controls.Add(this.lokUserPrintSellingStoreDoc);
            this.grpStoreDocBill.Controls.Add(this.labelControl31);
            this.grpStoreDocBill.Controls.Add(this.lokUserPrintOtherDocument);
            this.grpStoreDocBill.Controls.Add(this.lokUserPrintBill);
            this.grpStoreDocBill.Location = new System.Drawing.Point(5, 302);
            this.grpStoreDocBill.Name = "grpStoreDocBill";
            this.grpStoreDocBill.Size = new System.Drawing.Size(811, 189);
            this.grpStoreDocBill.TabIndex = 15;
            this.grpStoreDocBill.TabStop = false;
            this.grpStoreDocBill.Text = "Pavadzīmes/rēķini - izdrukas";
            // 
            // chkUserPaymentIncludeSumEur
            // 
            this.chkUserPaymentIncludeSumEur.Location = new System.Drawing.Point(461, 102);
            this.chkUserPaymentIncludeSumEur.Name = "chkUserPaymentIncludeSumEur";
            this.chkUserPaymentIncludeSumEur.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserPaymentIncludeSumEur.Properties.Appearance.Options.UseFont = true;
            this.chkUserPaymentIncludeSumEur.Properties.Caption = "Izdrukā iekļaut apmaksas summu EUR";
            this.chkUserPaymentIncludeSumEur.Size = new System.Drawing.Size(245, 20);
            toolTipItem3.Text = "Ieliekto atzīmi, visos izejošajos noliktavas dokumentos apmaksas summa papildus t" +
    "iks norādīta arī eiro.";
            superToolTip3.Items.Add(toolTipItem3);
            this.chkUserPaymentIncludeSumEur.SuperTip = superToolTip3;
            this.chkUserPaymentIncludeSumEur.TabIndex = 9;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl21.Location = new System.Drawing.Point(234, 115);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(64, 16);
            this.labelControl21.TabIndex = 10;
            this.labelControl21.Text = "Horizontālā";
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl20.Location = new System.Drawing.Point(359, 115);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(50, 16);
            this.labelControl20.TabIndex = 11;
            this.labelControl20.Text = "Vertikālā";
            // 
            // chkUserShowEurTotal
            // 
            this.chkUserShowEurTotal.Location = new System.Drawing.Point(461, 77);
            this.chkUserShowEurTotal.Name = "chkUserShowEurTotal";
            this.chkUserShowEurTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowEurTotal.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowEurTotal.Properties.Caption = "Rādīt LVL kopsummas";
            this.chkUserShowEurTotal.Size = new System.Drawing.Size(154, 20);
            toolTipItem4.Text = "Pavadzīmes summas norādot valūtā, pavadzīmes izdrukā tiks parādītas summas ne ti" +
    "kai attiecīgajā valūtā, bet arī latos.";
            superToolTip4.Items.Add(toolTipItem4);
            this.chkUserShowEurTotal.SuperTip = superToolTip4;
            this.chkUserShowEurTotal.TabIndex = 8;
            // 
            // txtUserInformationShiftStandard
            // 
            this.txtUserInformationShiftStandard.Location = new System.Drawing.Point(326, 160);
            this.txtUserInformationShiftStandard.Name = "txtUserInformationShiftStandard";
            this.txtUserInformationShiftStandard.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUserInformationShiftStandard.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtUserInformationShiftStandard.Properties.Mask.EditMask = "f2";
            this.txtUserInformationShiftStandard.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtUserInformationShiftStandard.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtUserInformationShiftStandard.Size = new System.Drawing.Size(109, 20);
            this.txtUserInformationShiftStandard.TabIndex = 16;
            this.txtUserInformationShiftStandard.EditValueChanged += new System.EventHandler(this.txtUserInformationShiftStandard_EditValueChanged);
            this.txtUserInformationShiftStandard.Leave += new System.EventHandler(this.txtUserInformationShiftStandard_Leave);
            // 
            // txtUserDateShiftVer
            // 
            this.txtUserDateShiftVer.Location = new System.Drawing.Point(326, 134);
            this.txtUserDateShiftVer.Name = "txtUserDateShiftVer";
            this.txtUserDateShiftVer.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUserDateShiftVer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtUserDateShiftVer.Properties.Mask.EditMask = "f2";
            this.txtUserDateShiftVer.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtUserDateShiftVer.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtUserDateShiftVer.Size = new System.Drawing.Size(109, 20);
            toolTipItem5.Text = resources.GetString("toolTipItem5.Text");
            superToolTip5.Items.Add(toolTipItem5);
            this.txtUserDateShiftVer.SuperTip = superToolTip5;
            this.txtUserDateShiftVer.TabIndex = 15;
            this.txtUserDateShiftVer.EditValueChanged += new System.EventHandler(this.txtUserDateShiftVer_EditValueChanged);
            this.txtUserDateShiftVer.Leave += new System.EventHandler(this.txtUserDateShiftVer_Leave);
            // 
            // txtUserDateShiftHor
            // 
            this.txtUserDateShiftHor.Location = new System.Drawing.Point(211, 134);
            this.txtUserDateShiftHor.Name = "txtUserDateShiftHor";
            this.txtUserDateShiftHor.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUserDateShiftHor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtUserDateShiftHor.Properties.Mask.EditMask = "f2";
            this.txtUserDateShiftHor.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtUserDateShiftHor.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtUserDateShiftHor.Size = new System.Drawing.Size(109, 20);
            this.txtUserDateShiftHor.TabIndex = 14;
            this.txtUserDateShiftHor.EditValueChanged += new System.EventHandler(this.txtUserDateShiftHor_EditValueChanged);
            this.txtUserDateShiftHor.Leave += new System.EventHandler(this.txtUserDateShiftHor_Leave);
            // 
            // chkUserShowDeliveryDate
            // 
            this.chkUserShowDeliveryDate.Location = new System.Drawing.Point(461, 52);
            this.chkUserShowDeliveryDate.Name = "chkUserShowDeliveryDate";
            this.chkUserShowDeliveryDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowDeliveryDate.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowDeliveryDate.Properties.Caption = "Rādīt izsniegšanas datumu";
            this.chkUserShowDeliveryDate.Size = new System.Drawing.Size(183, 20);
            this.chkUserShowDeliveryDate.TabIndex = 7;
            // 
            // chkUserShowComplectItem
            // 
            this.chkUserShowComplectItem.Location = new System.Drawing.Point(461, 27);
            this.chkUserShowComplectItem.Name = "chkUserShowComplectItem";
            this.chkUserShowComplectItem.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowComplectItem.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowComplectItem.Properties.Caption = "Rādīt komplekta preces";
            this.chkUserShowComplectItem.Size = new System.Drawing.Size(164, 20);
            toolTipItem6.Text = "Izdrukājot pavadzīmi, kurā iekļauts preču komplekts, pavadzīmē atsevišķās rindiņā" +
    "s tiks izdrukātas arī visas komplekta rindiņas.";
            superToolTip6.Items.Add(toolTipItem6);
            this.chkUserShowComplectItem.SuperTip = superToolTip6;
            this.chkUserShowComplectItem.TabIndex = 6;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl24.Location = new System.Drawing.Point(103, 161);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(217, 16);
            this.labelControl24.TabIndex = 13;
            this.labelControl24.Text = "Informācijas nobīde standartveidlapās";
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl25.Location = new System.Drawing.Point(119, 135);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(86, 16);
            this.labelControl25.TabIndex = 12;
            this.labelControl25.Text = "Datuma nobīde";
            // 
            // labelControl29
            // 
            this.labelControl29.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl29.Location = new System.Drawing.Point(106, 82);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(81, 16);
            this.labelControl29.TabIndex = 2;
            this.labelControl29.Text = "Citi dokumenti";
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl30.Location = new System.Drawing.Point(150, 55);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(37, 16);
            this.labelControl30.TabIndex = 1;
            this.labelControl30.Text = "Rēķins";
            // 
            // lokUserPrintSellingStoreDoc
            // 
            this.lokUserPrintSellingStoreDoc.Location = new System.Drawing.Point(194, 28);
            this.lokUserPrintSellingStoreDoc.Name = "lokUserPrintSellingStoreDoc";
            this.lokUserPrintSellingStoreDoc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserPrintSellingStoreDoc.Properties.NullText = "";
            this.lokUserPrintSellingStoreDoc.Properties.ShowFooter = false;
            this.lokUserPrintSellingStoreDoc.Properties.ShowHeader = false;
            this.lokUserPrintSellingStoreDoc.Size = new System.Drawing.Size(241, 20);
            toolTipItem7.Text = "Noliktavas dokuments tiks izdrukāts uz noklusētās dokumenta veidlapas.";
            superToolTip7.Items.Add(toolTipItem7);
            this.lokUserPrintSellingStoreDoc.SuperTip = superToolTip7;
            this.lokUserPrintSellingStoreDoc.TabIndex = 3;
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl31.Location = new System.Drawing.Point(56, 29);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(131, 16);
            this.labelControl31.TabIndex = 0;
            this.labelControl31.Text = "Pārdošanas pavadzīme";
            // 
            // lokUserPrintOtherDocument
            // 
            this.lokUserPrintOtherDocument.Location = new System.Drawing.Point(194, 80);
            this.lokUserPrintOtherDocument.Name = "lokUserPrintOtherDocument";
            this.lokUserPrintOtherDocument.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserPrintOtherDocument.Properties.DropDownRows = 2;
            this.lokUserPrintOtherDocument.Properties.NullText = "";
            this.lokUserPrintOtherDocument.Properties.ShowFooter = false;
            this.lokUserPrintOtherDocument.Properties.ShowHeader = false;
            this.lokUserPrintOtherDocument.Size = new System.Drawing.Size(241, 20);
            toolTipItem8.Text = "Noliktavas dokuments tiks izdrukāts uz noklusētās dokumenta veidlapas.";
            superToolTip8.Items.Add(toolTipItem8);
            this.lokUserPrintOtherDocument.SuperTip = superToolTip8;
            this.lokUserPrintOtherDocument.TabIndex = 5;
            // 
            // lokUserPrintBill
            // 
            this.lokUserPrintBill.Location = new System.Drawing.Point(194, 54);
            this.lokUserPrintBill.Name = "lokUserPrintBill";
            this.lokUserPrintBill.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserPrintBill.Properties.NullText = "";
            this.lokUserPrintBill.Properties.ShowFooter = false;
            this.lokUserPrintBill.Properties.ShowHeader = false;
            this.lokUserPrintBill.Size = new System.Drawing.Size(241, 20);
            toolTipItem9.Text = "Noliktavas dokuments tiks izdrukāts uz noklusētās dokumenta veidlapas.";
            superToolTip9.Items.Add(toolTipItem9);
            this.lokUserPrintBill.SuperTip = superToolTip9;
            this.lokUserPrintBill.TabIndex = 4;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl8.Location = new System.Drawing.Point(9, 113);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(263, 16);
            this.labelControl8.TabIndex = 3;
            this.labelControl8.Text = "Noliktavas dokumentos kopsummas rēķināt no";
            // 
            // lokUserDefaultSumCalculateFrom
            // 
            this.lokUserDefaultSumCalculateFrom.Location = new System.Drawing.Point(278, 110);
            this.lokUserDefaultSumCalculateFrom.Name = "lokUserDefaultSumCalculateFrom";
            this.lokUserDefaultSumCalculateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserDefaultSumCalculateFrom.Properties.DropDownRows = 2;
            this.lokUserDefaultSumCalculateFrom.Properties.NullText = "";
            this.lokUserDefaultSumCalculateFrom.Properties.ShowFooter = false;
            this.lokUserDefaultSumCalculateFrom.Properties.ShowHeader = false;
            this.lokUserDefaultSumCalculateFrom.Size = new System.Drawing.Size(162, 20);
            this.lokUserDefaultSumCalculateFrom.TabIndex = 9;
            // 
            // grpSalesStoreDoc
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpSalesStoreDoc, DevExpress.Utils.DefaultBoolean.Default);
            this.grpSalesStoreDoc.Controls.Add(this.txtUserTransactionType);
            this.grpSalesStoreDoc.Controls.Add(this.txtUserManagerNameSurname);
            this.grpSalesStoreDoc.Controls.Add(this.labelControl16);
            this.grpSalesStoreDoc.Controls.Add(this.labelControl12);
            this.grpSalesStoreDoc.Controls.Add(this.labelControl14);
            this.grpSalesStoreDoc.Controls.Add(this.lokUserDefaultCargoCarrier);
            this.grpSalesStoreDoc.Controls.Add(this.labelControl13);
            this.grpSalesStoreDoc.Controls.Add(this.txtUserTransportRegNr);
            this.grpSalesStoreDoc.Controls.Add(this.labelControl17);
            this.grpSalesStoreDoc.Controls.Add(this.lokUserItemChoiseOffer);
            this.grpSalesStoreDoc.Location = new System.Drawing.Point(5, 186);
            this.grpSalesStoreDoc.Name = "grpSalesStoreDoc";
            this.grpSalesStoreDoc.Size = new System.Drawing.Size(811, 110);
            this.grpSalesStoreDoc.TabIndex = 14;
            this.grpSalesStoreDoc.TabStop = false;
            this.grpSalesStoreDoc.Text = "Pārdošanas pavadzīmju aizpildīšana";
            // 
            // txtUserTransactionType
            // 
            this.txtUserTransactionType.Location = new System.Drawing.Point(158, 57);
            this.txtUserTransactionType.Name = "txtUserTransactionType";
            this.txtUserTransactionType.Size = new System.Drawing.Size(241, 20);
            toolTipItem10.Text = "Norādītais darījuma raksturs automātiski tiks uzrādīts visās pārdošanas pavadzīm" +
    "ēs.\r\nNepieciešamības gadījumā pavadzīmē datus var mainīt.";
            superToolTip10.Items.Add(toolTipItem10);
            this.txtUserTransactionType.SuperTip = superToolTip10;
            this.txtUserTransactionType.TabIndex = 3;
            // 
            // txtUserManagerNameSurname
            // 
            this.txtUserManagerNameSurname.Location = new System.Drawing.Point(585, 83);
            this.txtUserManagerNameSurname.Name = "txtUserManagerNameSurname";
            this.txtUserManagerNameSurname.Size = new System.Drawing.Size(216, 20);
            toolTipItem11.Text = "Šis autovadītājs automātiski tiks uzrādīts visās pārdošanas pavadzīmēs.\r\nNepiecie" +
    "šamības gadījumā pavadzīmē pārvadātāja datus var mainīt.";
            superToolTip11.Items.Add(toolTipItem11);
            this.txtUserManagerNameSurname.SuperTip = superToolTip11;
            this.txtUserManagerNameSurname.TabIndex = 9;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl16.Location = new System.Drawing.Point(405, 32);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(176, 16);
            this.labelControl16.TabIndex = 4;
            this.labelControl16.Text = "Noklusētais kravas pārvadātājs";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl12.Location = new System.Drawing.Point(433, 58);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(146, 16);
            this.labelControl12.TabIndex = 5;
            this.labelControl12.Text = "Transportlīdzekļa reģ. Nr.";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl14.Location = new System.Drawing.Point(445, 84);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(134, 16);
            this.labelControl14.TabIndex = 6;
            this.labelControl14.Text = "Vadītāja vārds, uzvārds";
            // 
            // lokUserDefaultCargoCarrier
            // 
            this.lokUserDefaultCargoCarrier.Location = new System.Drawing.Point(585, 31);
            this.lokUserDefaultCargoCarrier.Name = "lokUserDefaultCargoCarrier";
            this.lokUserDefaultCargoCarrier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserDefaultCargoCarrier.Properties.DropDownRows = 4;
            this.lokUserDefaultCargoCarrier.Properties.NullText = "";
            this.lokUserDefaultCargoCarrier.Properties.ShowFooter = false;
            this.lokUserDefaultCargoCarrier.Properties.ShowHeader = false;
            this.lokUserDefaultCargoCarrier.Size = new System.Drawing.Size(216, 20);
            toolTipItem12.Text = "Šis partneris kā kravas pārvadātājs automātiski tiks uzrādīts visās pārdošanas p" +
    "avadzīmēs.\r\nNepieciešamības gadījumā pavadzīmē pārvadātāja datus var mainīt.";
            superToolTip12.Items.Add(toolTipItem12);
            this.lokUserDefaultCargoCarrier.SuperTip = superToolTip12;
            this.lokUserDefaultCargoCarrier.TabIndex = 7;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl13.Location = new System.Drawing.Point(50, 58);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(102, 16);
            this.labelControl13.TabIndex = 1;
            this.labelControl13.Text = "Darījuma raksturs";
            // 
            // txtUserTransportRegNr
            // 
            this.txtUserTransportRegNr.Location = new System.Drawing.Point(585, 57);
            this.txtUserTransportRegNr.Name = "txtUserTransportRegNr";
            this.txtUserTransportRegNr.Size = new System.Drawing.Size(216, 20);
            toolTipItem13.Text = "Šie transportlīdzekļa dati automātiski tiks uzrādīts visās pārdošanas pavadzīmēs" +
    ".\r\nNepieciešamības gadījumā pavadzīmē pārvadātāja datus var mainīt.";
            superToolTip13.Items.Add(toolTipItem13);
            this.txtUserTransportRegNr.SuperTip = superToolTip13;
            this.txtUserTransportRegNr.TabIndex = 8;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl17.Location = new System.Drawing.Point(32, 32);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(120, 16);
            this.labelControl17.TabIndex = 0;
            this.labelControl17.Text = "Preču izvēlē piedāvāt";
            // 
            // lokUserItemChoiseOffer
            // 
            this.lokUserItemChoiseOffer.Location = new System.Drawing.Point(158, 31);
            this.lokUserItemChoiseOffer.Name = "lokUserItemChoiseOffer";
            this.lokUserItemChoiseOffer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserItemChoiseOffer.Properties.DropDownRows = 4;
            this.lokUserItemChoiseOffer.Properties.NullText = "";
            this.lokUserItemChoiseOffer.Properties.ShowFooter = false;
            this.lokUserItemChoiseOffer.Properties.ShowHeader = false;
            this.lokUserItemChoiseOffer.Size = new System.Drawing.Size(241, 20);
            this.lokUserItemChoiseOffer.TabIndex = 2;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl6.Location = new System.Drawing.Point(73, 33);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(119, 16);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "Noklusētais cenu tips";
            // 
            // lokUserDefaultWarehouse
            // 
            this.lokUserDefaultWarehouse.Location = new System.Drawing.Point(199, 58);
            this.lokUserDefaultWarehouse.Name = "lokUserDefaultWarehouse";
            this.lokUserDefaultWarehouse.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserDefaultWarehouse.Properties.NullText = "";
            this.lokUserDefaultWarehouse.Properties.ShowFooter = false;
            this.lokUserDefaultWarehouse.Properties.ShowHeader = false;
            this.lokUserDefaultWarehouse.Size = new System.Drawing.Size(241, 20);
            toolTipItem14.Text = "Pavadzīmes rindiņā tiek automātiski ierakstīta noklusētā noliktava.\r\nJa nepieciešam" +
    "s, to var mainīt.";
            superToolTip14.Items.Add(toolTipItem14);
            this.lokUserDefaultWarehouse.SuperTip = superToolTip14;
            this.lokUserDefaultWarehouse.TabIndex = 7;
            // 
            // lokUserDefaultPriceType
            // 
            this.lokUserDefaultPriceType.Location = new System.Drawing.Point(199, 32);
            this.lokUserDefaultPriceType.Name = "lokUserDefaultPriceType";
            this.lokUserDefaultPriceType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserDefaultPriceType.Properties.NullText = "";
            this.lokUserDefaultPriceType.Properties.ShowFooter = false;
            this.lokUserDefaultPriceType.Properties.ShowHeader = false;
            this.lokUserDefaultPriceType.Size = new System.Drawing.Size(241, 20);
            this.lokUserDefaultPriceType.TabIndex = 6;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl7.Location = new System.Drawing.Point(84, 58);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(109, 16);
            this.labelControl7.TabIndex = 1;
            this.labelControl7.Text = "Noklusētā noliktava";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl1.Location = new System.Drawing.Point(96, 55);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(85, 16);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Uzcenojums %";
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // grpDatabase
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grpDatabase, DevExpress.Utils.DefaultBoolean.Default);
            this.grpDatabase.BackColor = System.Drawing.Color.Transparent;
            this.grpDatabase.Controls.Add(this.lokDefaultDocumentType);
            this.grpDatabase.Controls.Add(this.lokItemReservation);
            this.grpDatabase.Controls.Add(this.chkFuelInventory);
            this.grpDatabase.Controls.Add(this.chkIncludeVATStandard);
            this.grpDatabase.Controls.Add(this.chkCreditLimit);
            this.grpDatabase.Controls.Add(this.chkTimberShowSum);
            this.grpDatabase.Controls.Add(this.chkIncludeVATPayment);
            this.grpDatabase.Controls.Add(this.labelControl5);
            this.grpDatabase.Controls.Add(this.txtPaymentTerm);
            this.grpDatabase.Controls.Add(this.labelControl4);
            this.grpDatabase.Controls.Add(this.chkTimberInventory);
            this.grpDatabase.Controls.Add(this.txtPriceMark);
            this.grpDatabase.Controls.Add(this.labelControl3);
            this.grpDatabase.Controls.Add(this.cboDecimalPlace);
            this.grpDatabase.Controls.Add(this.labelControl2);
            this.grpDatabase.Controls.Add(this.labelControl1);
            this.grpDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpDatabase.Location = new System.Drawing.Point(3, 3);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(821, 207);
            this.grpDatabase.TabIndex = 0;
            this.grpDatabase.TabStop = false;
            this.grpDatabase.Text = " Datu bāzes informācija";
            // 
            // lokDefaultDocumentType
            // 
            this.lokDefaultDocumentType.Location = new System.Drawing.Point(187, 134);
            this.lokDefaultDocumentType.Name = "lokDefaultDocumentType";
            this.lokDefaultDocumentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokDefaultDocumentType.Properties.NullText = "";
            this.lokDefaultDocumentType.Properties.ShowFooter = false;
            this.lokDefaultDocumentType.Properties.ShowHeader = false;
            this.lokDefaultDocumentType.Size = new System.Drawing.Size(188, 20);
            this.lokDefaultDocumentType.TabIndex = 9;
            // 
            // lokItemReservation
            // 
            this.lokItemReservation.Location = new System.Drawing.Point(187, 108);
            this.lokItemReservation.Name = "lokItemReservation";
            this.lokItemReservation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokItemReservation.Properties.NullText = "";
            this.lokItemReservation.Properties.PopupWidth = 305;
            this.lokItemReservation.Properties.ShowFooter = false;
            this.lokItemReservation.Properties.ShowHeader = false;
            this.lokItemReservation.Size = new System.Drawing.Size(188, 20);
            toolTipItem15.Text = "Kritērijs no kāda statusa dokumentiem var tikt veikta preču rezervēšana — tikai n" +
    "o apstiprinātiem vai kontētiem, vai arī no ievadītiem";
            superToolTip15.Items.Add(toolTipItem15);
            this.lokItemReservation.SuperTip = superToolTip15;
            this.lokItemReservation.TabIndex = 8;
            this.lokItemReservation.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lokItemReservation_EditValueChanging);
            // 
            // chkFuelInventory
            // 
            this.chkFuelInventory.Location = new System.Drawing.Point(466, 80);
            this.chkFuelInventory.Name = "chkFuelInventory";
            this.chkFuelInventory.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkFuelInventory.Properties.Appearance.Options.UseFont = true;
            this.chkFuelInventory.Properties.Caption = "Degvielas uzskaite";
            this.chkFuelInventory.Size = new System.Drawing.Size(135, 20);
            toolTipItem16.Text = "Lai aktivizētu iespēju strādāt ar degvielas pavadzīmēm, nepieciešams rūtiņā ielik" +
    "t pazīmi.";
            superToolTip16.Items.Add(toolTipItem16);
            this.chkFuelInventory.SuperTip = superToolTip16;
            this.chkFuelInventory.TabIndex = 12;
            this.chkFuelInventory.CheckedChanged += new System.EventHandler(this.chkFuelInventory_CheckedChanged);
            // 
            // chkIncludeVATStandard
            // 
            this.chkIncludeVATStandard.Location = new System.Drawing.Point(466, 30);
            this.chkIncludeVATStandard.Name = "chkIncludeVATStandard";
            this.chkIncludeVATStandard.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludeVATStandard.Properties.Appearance.Options.UseFont = true;
            this.chkIncludeVATStandard.Properties.Caption = "Standartveidlapas: apmaksas summā iekļaut PVN";
            this.chkIncludeVATStandard.Size = new System.Drawing.Size(310, 20);
            toolTipItem17.Text = "Ja nepieciešams standarta pavadzīmēs apmaksas summā iekļaut PVN, nepieciešams rū" +
    "tiņā ielikt pazīmi.";
            superToolTip17.Items.Add(toolTipItem17);
            this.chkIncludeVATStandard.SuperTip = superToolTip17;
            this.chkIncludeVATStandard.TabIndex = 10;
            // 
            // chkCreditLimit
            // 
            this.chkCreditLimit.Location = new System.Drawing.Point(466, 55);
            this.chkCreditLimit.Name = "chkCreditLimit";
            this.chkCreditLimit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkCreditLimit.Properties.Appearance.Options.UseFont = true;
            this.chkCreditLimit.Properties.Caption = "Rādīt kredītlimitu noliktavas kartītē";
            this.chkCreditLimit.Size = new System.Drawing.Size(220, 20);
            this.chkCreditLimit.TabIndex = 11;
            // 
            // chkTimberShowSum
            // 
            this.chkTimberShowSum.Location = new System.Drawing.Point(495, 155);
            this.chkTimberShowSum.Name = "chkTimberShowSum";
            this.chkTimberShowSum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkTimberShowSum.Properties.Appearance.Options.UseFont = true;
            this.chkTimberShowSum.Properties.Caption = "Rādīt kopsummu";
            this.chkTimberShowSum.Size = new System.Drawing.Size(125, 20);
            toolTipItem18.Text = "Ja nepieciešams kokmateriālu pavadzīmēs norādīt nosūtīto kokmateriālu daudzumu," +
    " nepieciešams rūtiņā ielikt pazīmi.";
            superToolTip18.Items.Add(toolTipItem18);
            this.chkTimberShowSum.SuperTip = superToolTip18;
            this.chkTimberShowSum.TabIndex = 15;
            // 
            // chkIncludeVATPayment
            // 
            this.chkIncludeVATPayment.Location = new System.Drawing.Point(495, 130);
            this.chkIncludeVATPayment.Name = "chkIncludeVATPayment";
            this.chkIncludeVATPayment.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkIncludeVATPayment.Properties.Appearance.Options.UseFont = true;
            this.chkIncludeVATPayment.Properties.Caption = "Apmaksas summā iekļaut PVN";
            this.chkIncludeVATPayment.Size = new System.Drawing.Size(198, 20);
            toolTipItem19.Text = "Ja nepieciešams kokmateriālu pavadzīmēs apmaksas summā iekļaut PVN, nepieciešams " +
    "rūtiņā ielikt pazīmi.";
            superToolTip19.Items.Add(toolTipItem19);
            this.chkIncludeVATPayment.SuperTip = superToolTip19;
            this.chkIncludeVATPayment.TabIndex = 14;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(14, 135);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(167, 16);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Noklusētais dokumentu veids";
            // 
            // txtPaymentTerm
            // 
            this.txtPaymentTerm.Location = new System.Drawing.Point(187, 80);
            this.txtPaymentTerm.Name = "txtPaymentTerm";
            this.txtPaymentTerm.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPaymentTerm.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPaymentTerm.Properties.Mask.EditMask = "f0";
            this.txtPaymentTerm.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPaymentTerm.Size = new System.Drawing.Size(93, 20);
            toolTipItem20.Text = "Noklusētais apmaksas termiņš, kas tiek norādīts pavadzīmē un finanšu dokumentā, " +
    "ja partnera kartītē nav norādīts individuāls apmaksas termiņš.";
            superToolTip20.Items.Add(toolTipItem20);
            this.txtPaymentTerm.SuperTip = superToolTip20;
            this.txtPaymentTerm.TabIndex = 7;
            this.txtPaymentTerm.EditValueChanged += new System.EventHandler(this.txtPaymentTerm_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl4.Location = new System.Drawing.Point(76, 81);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(105, 16);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Apmaksas termiņš";
            // 
            // chkTimberInventory
            // 
            this.chkTimberInventory.Location = new System.Drawing.Point(466, 105);
            this.chkTimberInventory.Name = "chkTimberInventory";
            this.chkTimberInventory.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkTimberInventory.Properties.Appearance.Options.UseFont = true;
            this.chkTimberInventory.Properties.Caption = "Kokmateriālu uzskaite";
            this.chkTimberInventory.Size = new System.Drawing.Size(154, 20);
            toolTipItem21.Text = "Lai aktivizētu iespēju strādāt ar kokmateriālu pavadzīmēm, nepieciešams rūtiņā i" +
    "elikt pazīmi.";
            superToolTip21.Items.Add(toolTipItem21);
            this.chkTimberInventory.SuperTip = superToolTip21;
            this.chkTimberInventory.TabIndex = 13;
            this.chkTimberInventory.CheckedChanged += new System.EventHandler(this.chkTimberInventory_CheckedChanged);
            // 
            // txtPriceMark
            // 
            this.txtPriceMark.Location = new System.Drawing.Point(187, 54);
            this.txtPriceMark.Name = "txtPriceMark";
            this.txtPriceMark.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPriceMark.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPriceMark.Properties.EditFormat.FormatString = "n0";
            this.txtPriceMark.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtPriceMark.Properties.Mask.EditMask = "f0";
            this.txtPriceMark.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPriceMark.Size = new System.Drawing.Size(93, 20);
            toolTipItem22.Text = "Iepirkšanas dokumentos cenu veidošanā automātiski tiks piedāvāts norādītais uzcen" +
    "ojuma procents.";
            superToolTip22.Items.Add(toolTipItem22);
            this.txtPriceMark.SuperTip = superToolTip22;
            this.txtPriceMark.TabIndex = 6;
            this.txtPriceMark.EditValueChanged += new System.EventHandler(this.txtPriceMark_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl3.Location = new System.Drawing.Point(75, 109);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(106, 16);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Preču rezervēšana";
            // 
            // cboDecimalPlace
            // 
            this.cboDecimalPlace.Location = new System.Drawing.Point(187, 28);
            this.cboDecimalPlace.Name = "cboDecimalPlace";
            this.cboDecimalPlace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDecimalPlace.Properties.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.cboDecimalPlace.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboDecimalPlace.Size = new System.Drawing.Size(93, 20);
            this.cboDecimalPlace.TabIndex = 5;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl2.Location = new System.Drawing.Point(81, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(100, 16);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Zīmes aiz komata";
            // 
            // chkUserStoreDocEmailEInvoice
            // 
            this.chkUserStoreDocEmailEInvoice.Location = new System.Drawing.Point(461, 99);
            this.chkUserStoreDocEmailEInvoice.Name = "chkUserStoreDocEmailEInvoice";
            this.chkUserStoreDocEmailEInvoice.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserStoreDocEmailEInvoice.Properties.Appearance.Options.UseFont = true;
            this.chkUserStoreDocEmailEInvoice.Properties.Caption = "Iekļaut e-rēķinu";
            this.chkUserStoreDocEmailEInvoice.Size = new System.Drawing.Size(118, 20);
            this.chkUserStoreDocEmailEInvoice.TabIndex = 45;
            // 
            // UCWarehouse
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.Controls.Add(this.grpUser);
            this.Controls.Add(this.grpDatabase);
            this.Name = "UCWarehouse";
            this.Size = new System.Drawing.Size(824, 874);
            this.Load += new System.EventHandler(this.UCWarehouse_Load);
            this.grpUser.ResumeLayout(false);
            this.grpUser.PerformLayout();
            this.grpSendEmail.ResumeLayout(false);
            this.grpSendEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailTemplateFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailTmpDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailBodyFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailSentOnBehalfOfName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserStoreDocEmailSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserStoreDocSendEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserItemChoiseApply.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserDeliveryDateEqualsDocumentDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserChangeCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserItemChoiseAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserCatalogPriceDocumentPrice.Properties)).EndInit();
            this.grpStoreDocBill.ResumeLayout(false);
            this.grpStoreDocBill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserPaymentIncludeSumEur.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowEurTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserInformationShiftStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserDateShiftVer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserDateShiftHor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowComplectItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserPrintSellingStoreDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserPrintOtherDocument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserPrintBill.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDefaultSumCalculateFrom.Properties)).EndInit();
            this.grpSalesStoreDoc.ResumeLayout(false);
            this.grpSalesStoreDoc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserTransactionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserManagerNameSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDefaultCargoCarrier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserTransportRegNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserItemChoiseOffer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDefaultWarehouse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDefaultPriceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.grpDatabase.ResumeLayout(false);
            this.grpDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lokDefaultDocumentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokItemReservation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFuelInventory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeVATStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimberShowSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeVATPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimberInventory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceMark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDecimalPlace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserStoreDocEmailEInvoice.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.GroupBox grpDatabase;
        private DevExpress.XtraEditors.ComboBoxEdit cboDecimalPlace;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit chkTimberShowSum;
        private DevExpress.XtraEditors.CheckEdit chkFuelInventory;
        private DevExpress.XtraEditors.CheckEdit chkIncludeVATPayment;
        private DevExpress.XtraEditors.TextEdit txtPaymentTerm;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit chkTimberInventory;
        private DevExpress.XtraEditors.CheckEdit chkCreditLimit;
        private DevExpress.XtraEditors.CheckEdit chkIncludeVATStandard;
        private DevExpress.XtraEditors.TextEdit txtPriceMark;
        private System.Windows.Forms.GroupBox grpUser;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.GroupBox grpSalesStoreDoc;
        private DevExpress.XtraEditors.TextEdit txtUserTransactionType;
        private DevExpress.XtraEditors.TextEdit txtUserManagerNameSurname;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit txtUserTransportRegNr;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.CheckEdit chkUserDeliveryDateEqualsDocumentDate;
        private DevExpress.XtraEditors.CheckEdit chkUserChangeCondition;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LookUpEdit lokItemReservation;
        private DevExpress.XtraEditors.LookUpEdit lokUserDefaultPriceType;
        private DevExpress.XtraEditors.LookUpEdit lokUserDefaultWarehouse;
        private DevExpress.XtraEditors.LookUpEdit lokUserDefaultSumCalculateFrom;
        private DevExpress.XtraEditors.LookUpEdit lokUserCatalogPriceDocumentPrice;
        private DevExpress.XtraEditors.LookUpEdit lokUserItemChoiseApply;
        private DevExpress.XtraEditors.LookUpEdit lokUserItemChoiseOffer;
        private DevExpress.XtraEditors.LookUpEdit lokUserDefaultCargoCarrier;
        private System.Windows.Forms.GroupBox grpStoreDocBill;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LookUpEdit lokUserPrintSellingStoreDoc;
        private DevExpress.XtraEditors.LookUpEdit lokUserPrintBill;
        private DevExpress.XtraEditors.LookUpEdit lokUserPrintOtherDocument;
        private DevExpress.XtraEditors.LookUpEdit lokDefaultDocumentType;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LookUpEdit lokUserItemChoiseAfter;
        private DevExpress.XtraEditors.CheckEdit chkUserPaymentIncludeSumEur;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.CheckEdit chkUserShowEurTotal;
        private DevExpress.XtraEditors.TextEdit txtUserInformationShiftStandard;
        private DevExpress.XtraEditors.TextEdit txtUserDateShiftVer;
        private DevExpress.XtraEditors.TextEdit txtUserDateShiftHor;
        private DevExpress.XtraEditors.CheckEdit chkUserShowDeliveryDate;
        private DevExpress.XtraEditors.CheckEdit chkUserShowComplectItem;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private System.Windows.Forms.GroupBox grpSendEmail;
        internal DevExpress.XtraEditors.ButtonEdit txtUserStoreDocEmailTemplateFile;
        internal DevExpress.XtraEditors.ButtonEdit txtUserStoreDocEmailTmpDir;
        internal DevExpress.XtraEditors.ButtonEdit txtUserStoreDocEmailBodyFile;
        internal DevExpress.XtraEditors.TextEdit txtUserStoreDocEmailSentOnBehalfOfName;
        internal DevExpress.XtraEditors.TextEdit txtUserStoreDocEmailSubject;
        internal DevExpress.XtraEditors.LabelControl labelControl18;
        internal DevExpress.XtraEditors.LabelControl labelControl19;
        internal DevExpress.XtraEditors.LabelControl labelControl22;
        internal DevExpress.XtraEditors.LabelControl labelControl23;
        internal DevExpress.XtraEditors.LabelControl labelControl26;
        internal DevExpress.XtraEditors.CheckEdit chkUserStoreDocSendEmail;
        private DevExpress.XtraEditors.CheckEdit chkUserStoreDocEmailEInvoice;

    }
}
