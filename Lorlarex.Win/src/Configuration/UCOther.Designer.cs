namespace Lorlarex.Win.Configuration
{
    partial class UCOther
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
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOther));
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            this.flwDatabase = new System.Windows.Forms.FlowLayoutPanel();
            this.grpDatabase = new System.Windows.Forms.GroupBox();
            this.chkAdditionalUnit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new System.Windows.Forms.GroupBox();
            this.chkWarnMultiplePartnerInput = new DevExpress.XtraEditors.CheckEdit();
            this.lbasd = new DevExpress.XtraEditors.LabelControl();
            this.lokDefaultCountryAdressBook = new DevExpress.XtraEditors.LookUpEdit();
            this.grpUnknown = new System.Windows.Forms.GroupBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkUseElectronicCashRegister = new DevExpress.XtraEditors.CheckEdit();
            this.lokPrintReceipt = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lokSumInWords = new DevExpress.XtraEditors.LookUpEdit();
            this.grpCashDeclaration = new System.Windows.Forms.GroupBox();
            this.chkTurningOffFixedAssets = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lokFinanceDepreciation = new DevExpress.XtraEditors.LookUpEdit();
            this.txtCategorySpareTaxValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.flwUser = new System.Windows.Forms.FlowLayoutPanel();
            this.grpUser = new System.Windows.Forms.GroupBox();
            this.flwGateways = new System.Windows.Forms.FlowLayoutPanel();
            this.grpSebGateway = new System.Windows.Forms.GroupBox();
            this.txtUserSebBankCert = new DevExpress.XtraEditors.ButtonEdit();
            this.txtUserSebErpCert = new DevExpress.XtraEditors.ButtonEdit();
            this.txtUserSebKey = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserSebClientId = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.grpSwedbankGateway = new System.Windows.Forms.GroupBox();
            this.txtUserSwedErpCert = new DevExpress.XtraEditors.ButtonEdit();
            this.txtUserSwedBankCert = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserCurrencyCanBeUsed = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserRibbonSum = new DevExpress.XtraEditors.LookUpEdit();
            this.chkUserTextTemplateShowCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserSaveLastCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserShowMainform = new DevExpress.XtraEditors.CheckEdit();
            this.chkUserHighlightColor = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.lokUserDocumentReport = new DevExpress.XtraEditors.LookUpEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.chkUserShowGoToSupport = new DevExpress.XtraEditors.CheckEdit();
            this.flwDatabase.SuspendLayout();
            this.grpDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdditionalUnit.Properties)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkWarnMultiplePartnerInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokDefaultCountryAdressBook.Properties)).BeginInit();
            this.grpUnknown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseElectronicCashRegister.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokPrintReceipt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSumInWords.Properties)).BeginInit();
            this.grpCashDeclaration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTurningOffFixedAssets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokFinanceDepreciation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategorySpareTaxValue.Properties)).BeginInit();
            this.grpUser.SuspendLayout();
            this.flwGateways.SuspendLayout();
            this.grpSebGateway.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSebBankCert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSebErpCert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSebKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSebClientId.Properties)).BeginInit();
            this.grpSwedbankGateway.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSwedErpCert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSwedBankCert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserCurrencyCanBeUsed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserRibbonSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserTextTemplateShowCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserSaveLastCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowMainform.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserHighlightColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDocumentReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowGoToSupport.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // flwDatabase
            // 
            this.flwDatabase.BackColor = System.Drawing.Color.Transparent;
            this.flwDatabase.Controls.Add(this.grpDatabase);
            this.flwDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.flwDatabase.Location = new System.Drawing.Point(0, 0);
            this.flwDatabase.Name = "flwDatabase";
            this.flwDatabase.Size = new System.Drawing.Size(830, 348);
            this.flwDatabase.TabIndex = 2;
            // 
            // grpDatabase
            // 
            this.grpDatabase.BackColor = System.Drawing.Color.Transparent;
            this.grpDatabase.Controls.Add(this.chkAdditionalUnit);
            this.grpDatabase.Controls.Add(this.groupControl1);
            this.grpDatabase.Controls.Add(this.grpUnknown);
            this.grpDatabase.Controls.Add(this.labelControl4);
            this.grpDatabase.Controls.Add(this.lokSumInWords);
            this.grpDatabase.Controls.Add(this.grpCashDeclaration);
            this.grpDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpDatabase.Location = new System.Drawing.Point(3, 3);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(821, 343);
            this.grpDatabase.TabIndex = 5;
            this.grpDatabase.TabStop = false;
            this.grpDatabase.Text = " Datu bāzes informācija";
            // 
            // chkAdditionalUnit
            // 
            this.chkAdditionalUnit.Location = new System.Drawing.Point(19, 54);
            this.chkAdditionalUnit.Name = "chkAdditionalUnit";
            this.chkAdditionalUnit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkAdditionalUnit.Properties.Appearance.Options.UseFont = true;
            this.chkAdditionalUnit.Properties.Caption = "Rādīt preču kartītē otru mērvienību";
            this.chkAdditionalUnit.Size = new System.Drawing.Size(220, 20);
            this.chkAdditionalUnit.TabIndex = 17;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chkWarnMultiplePartnerInput);
            this.groupControl1.Controls.Add(this.lbasd);
            this.groupControl1.Controls.Add(this.lokDefaultCountryAdressBook);
            this.groupControl1.Location = new System.Drawing.Point(5, 76);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(811, 72);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.TabStop = false;
            this.groupControl1.Text = "Adrešu grāmata";
            // 
            // chkWarnMultiplePartnerInput
            // 
            this.chkWarnMultiplePartnerInput.Location = new System.Drawing.Point(13, 50);
            this.chkWarnMultiplePartnerInput.Name = "chkWarnMultiplePartnerInput";
            this.chkWarnMultiplePartnerInput.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkWarnMultiplePartnerInput.Properties.Appearance.Options.UseFont = true;
            this.chkWarnMultiplePartnerInput.Properties.Caption = "Brīdināt par vairākkārt ievadītiem partneriem";
            this.chkWarnMultiplePartnerInput.Size = new System.Drawing.Size(282, 20);
            toolTipItem1.Text = "Sistēma brīdinās, ja tiks ievadīti partneri ar vienādiem reģistrācijas vai PVN mak" +
    "sātaja numuriem.";
            superToolTip1.Items.Add(toolTipItem1);
            this.chkWarnMultiplePartnerInput.SuperTip = superToolTip1;
            this.chkWarnMultiplePartnerInput.TabIndex = 2;
            // 
            // lbasd
            // 
            this.lbasd.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbasd.Location = new System.Drawing.Point(111, 25);
            this.lbasd.Name = "lbasd";
            this.lbasd.Size = new System.Drawing.Size(91, 16);
            this.lbasd.TabIndex = 0;
            this.lbasd.Text = "Noklusētā valsts";
            // 
            // lokDefaultCountryAdressBook
            // 
            this.lokDefaultCountryAdressBook.Location = new System.Drawing.Point(211, 24);
            this.lokDefaultCountryAdressBook.Name = "lokDefaultCountryAdressBook";
            this.lokDefaultCountryAdressBook.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokDefaultCountryAdressBook.Properties.NullText = "";
            this.lokDefaultCountryAdressBook.Properties.ShowFooter = false;
            this.lokDefaultCountryAdressBook.Properties.ShowHeader = false;
            this.lokDefaultCountryAdressBook.Size = new System.Drawing.Size(195, 20);
            this.lokDefaultCountryAdressBook.TabIndex = 1;
            // 
            // grpUnknown
            // 
            this.grpUnknown.Controls.Add(this.labelControl1);
            this.grpUnknown.Controls.Add(this.chkUseElectronicCashRegister);
            this.grpUnknown.Controls.Add(this.lokPrintReceipt);
            this.grpUnknown.Location = new System.Drawing.Point(5, 256);
            this.grpUnknown.Name = "grpUnknown";
            this.grpUnknown.Size = new System.Drawing.Size(811, 78);
            this.grpUnknown.TabIndex = 4;
            this.grpUnknown.TabStop = false;
            this.grpUnknown.Text = "Elektroniskais kases aparāts";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl1.Location = new System.Drawing.Point(134, 52);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(68, 16);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Čeku drukāt";
            // 
            // chkUseElectronicCashRegister
            // 
            this.chkUseElectronicCashRegister.Location = new System.Drawing.Point(14, 24);
            this.chkUseElectronicCashRegister.Name = "chkUseElectronicCashRegister";
            this.chkUseElectronicCashRegister.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUseElectronicCashRegister.Properties.Appearance.Options.UseFont = true;
            this.chkUseElectronicCashRegister.Properties.Caption = "Izmantot elektronisko kases aparātu sistēmu";
            this.chkUseElectronicCashRegister.Size = new System.Drawing.Size(281, 20);
            toolTipTitleItem1.Text = "Sistēmu Norvela Lorlarex iespējams saslēgt ar noteiktiem elektroniskajiem kases apar" +
    "ātiem, papildus iegādājoties produktu „Norvela Lorlarex - Kases aparāts”.";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Lai nosūtītu un saņemtu datus no kases aparāta, nepieciešams atzīmēt rūtiņu „Izmant" +
    "ot elektronisko kases aparātu sistēmu”.\r\n";
            superToolTip2.Items.Add(toolTipTitleItem1);
            superToolTip2.Items.Add(toolTipItem3);
            this.chkUseElectronicCashRegister.SuperTip = superToolTip2;
            this.chkUseElectronicCashRegister.TabIndex = 0;
            // 
            // lokPrintReceipt
            // 
            this.lokPrintReceipt.Location = new System.Drawing.Point(211, 51);
            this.lokPrintReceipt.Name = "lokPrintReceipt";
            this.lokPrintReceipt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokPrintReceipt.Properties.NullText = "";
            this.lokPrintReceipt.Properties.ShowFooter = false;
            this.lokPrintReceipt.Properties.ShowHeader = false;
            this.lokPrintReceipt.Size = new System.Drawing.Size(195, 20);
            this.lokPrintReceipt.TabIndex = 2;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl4.Location = new System.Drawing.Point(113, 32);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(94, 16);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Summa vārdiem";
            // 
            // lokSumInWords
            // 
            this.lokSumInWords.Location = new System.Drawing.Point(216, 31);
            this.lokSumInWords.Name = "lokSumInWords";
            this.lokSumInWords.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokSumInWords.Properties.NullText = "";
            this.lokSumInWords.Properties.ShowFooter = false;
            this.lokSumInWords.Properties.ShowHeader = false;
            this.lokSumInWords.Size = new System.Drawing.Size(195, 20);
            toolTipItem2.Text = "Izvēlne, kā dokumentos drukāt summu ar vārdiem: vai santīmus drukāt ar cipariem (" +
    "piemēram, 54 santīmi) vai ar vārdiem (piemēram, piecdesmit četri santīmi).";
            superToolTip3.Items.Add(toolTipItem2);
            this.lokSumInWords.SuperTip = superToolTip3;
            this.lokSumInWords.TabIndex = 1;
            // 
            // grpCashDeclaration
            // 
            this.grpCashDeclaration.Controls.Add(this.chkTurningOffFixedAssets);
            this.grpCashDeclaration.Controls.Add(this.labelControl2);
            this.grpCashDeclaration.Controls.Add(this.lokFinanceDepreciation);
            this.grpCashDeclaration.Controls.Add(this.txtCategorySpareTaxValue);
            this.grpCashDeclaration.Controls.Add(this.labelControl3);
            this.grpCashDeclaration.Location = new System.Drawing.Point(5, 154);
            this.grpCashDeclaration.Name = "grpCashDeclaration";
            this.grpCashDeclaration.Size = new System.Drawing.Size(811, 96);
            this.grpCashDeclaration.TabIndex = 3;
            this.grpCashDeclaration.TabStop = false;
            this.grpCashDeclaration.Text = "Pamatlīdzekļi";
            // 
            // chkTurningOffFixedAssets
            // 
            this.chkTurningOffFixedAssets.Location = new System.Drawing.Point(430, 27);
            this.chkTurningOffFixedAssets.Name = "chkTurningOffFixedAssets";
            this.chkTurningOffFixedAssets.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkTurningOffFixedAssets.Properties.Appearance.Options.UseFont = true;
            this.chkTurningOffFixedAssets.Properties.Appearance.Options.UseTextOptions = true;
            this.chkTurningOffFixedAssets.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.chkTurningOffFixedAssets.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.chkTurningOffFixedAssets.Properties.AutoHeight = false;
            this.chkTurningOffFixedAssets.Properties.Caption = "Izslēdzot pamatlīdzekli, kategorijas atlikušo vērtību nodokļu uzskaitei samazināt " +
    "par izslēdzamā pamatlīdzekļa atlikušo vērtību finanšu uzskaitē";
            this.chkTurningOffFixedAssets.Size = new System.Drawing.Size(316, 55);
            this.chkTurningOffFixedAssets.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl2.Location = new System.Drawing.Point(50, 63);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(216, 16);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Finanšu nolietojuma aprēķina princips";
            // 
            // lokFinanceDepreciation
            // 
            this.lokFinanceDepreciation.Location = new System.Drawing.Point(282, 62);
            this.lokFinanceDepreciation.Name = "lokFinanceDepreciation";
            this.lokFinanceDepreciation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokFinanceDepreciation.Properties.NullText = "";
            this.lokFinanceDepreciation.Properties.ShowFooter = false;
            this.lokFinanceDepreciation.Properties.ShowHeader = false;
            this.lokFinanceDepreciation.Size = new System.Drawing.Size(124, 20);
            this.lokFinanceDepreciation.TabIndex = 3;
            // 
            // txtCategorySpareTaxValue
            // 
            this.txtCategorySpareTaxValue.Location = new System.Drawing.Point(282, 26);
            this.txtCategorySpareTaxValue.Name = "txtCategorySpareTaxValue";
            this.txtCategorySpareTaxValue.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCategorySpareTaxValue.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCategorySpareTaxValue.Properties.Mask.EditMask = "f2";
            this.txtCategorySpareTaxValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCategorySpareTaxValue.Size = new System.Drawing.Size(124, 20);
            this.txtCategorySpareTaxValue.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(40, 22);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(236, 32);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Kategorijas atlikusī vērtība (nodokļiem), kas jānoraksta izdevumos";
            // 
            // flwUser
            // 
            this.flwUser.AutoSize = true;
            this.flwUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flwUser.BackColor = System.Drawing.Color.Transparent;
            this.flwUser.Location = new System.Drawing.Point(0, 450);
            this.flwUser.MaximumSize = new System.Drawing.Size(836, 502);
            this.flwUser.Name = "flwUser";
            this.flwUser.Size = new System.Drawing.Size(0, 0);
            this.flwUser.TabIndex = 3;
            // 
            // grpUser
            // 
            this.grpUser.AutoSize = true;
            this.grpUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpUser.BackColor = System.Drawing.Color.Transparent;
            this.grpUser.Controls.Add(this.chkUserShowGoToSupport);
            this.grpUser.Controls.Add(this.flwGateways);
            this.grpUser.Controls.Add(this.labelControl12);
            this.grpUser.Controls.Add(this.lokUserCurrencyCanBeUsed);
            this.grpUser.Controls.Add(this.labelControl11);
            this.grpUser.Controls.Add(this.lokUserRibbonSum);
            this.grpUser.Controls.Add(this.chkUserTextTemplateShowCode);
            this.grpUser.Controls.Add(this.chkUserSaveLastCriteria);
            this.grpUser.Controls.Add(this.chkUserShowMainform);
            this.grpUser.Controls.Add(this.chkUserHighlightColor);
            this.grpUser.Controls.Add(this.labelControl18);
            this.grpUser.Controls.Add(this.lokUserDocumentReport);
            this.grpUser.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpUser.Location = new System.Drawing.Point(3, 352);
            this.grpUser.MaximumSize = new System.Drawing.Size(821, 596);
            this.grpUser.Name = "grpUser";
            this.grpUser.Size = new System.Drawing.Size(821, 355);
            this.grpUser.TabIndex = 0;
            this.grpUser.TabStop = false;
            this.grpUser.Text = "Lietotāja informācija";
            // 
            // flwGateways
            // 
            this.flwGateways.AutoSize = true;
            this.flwGateways.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flwGateways.Controls.Add(this.grpSebGateway);
            this.flwGateways.Controls.Add(this.grpSwedbankGateway);
            this.flwGateways.Location = new System.Drawing.Point(3, 144);
            this.flwGateways.MaximumSize = new System.Drawing.Size(818, 550);
            this.flwGateways.MinimumSize = new System.Drawing.Size(818, 189);
            this.flwGateways.Name = "flwGateways";
            this.flwGateways.Size = new System.Drawing.Size(818, 189);
            this.flwGateways.TabIndex = 9;
            // 
            // grpSebGateway
            // 
            this.grpSebGateway.Controls.Add(this.txtUserSebBankCert);
            this.grpSebGateway.Controls.Add(this.txtUserSebErpCert);
            this.grpSebGateway.Controls.Add(this.txtUserSebKey);
            this.grpSebGateway.Controls.Add(this.labelControl10);
            this.grpSebGateway.Controls.Add(this.labelControl9);
            this.grpSebGateway.Controls.Add(this.txtUserSebClientId);
            this.grpSebGateway.Controls.Add(this.labelControl7);
            this.grpSebGateway.Controls.Add(this.labelControl8);
            this.grpSebGateway.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpSebGateway.Location = new System.Drawing.Point(3, 3);
            this.grpSebGateway.Name = "grpSebGateway";
            this.grpSebGateway.Size = new System.Drawing.Size(811, 82);
            this.grpSebGateway.TabIndex = 15;
            this.grpSebGateway.TabStop = false;
            this.grpSebGateway.Text = "SEB Gateway Iestatījumi";
            // 
            // txtUserSebBankCert
            // 
            this.txtUserSebBankCert.Location = new System.Drawing.Point(610, 51);
            this.txtUserSebBankCert.Name = "txtUserSebBankCert";
            this.txtUserSebBankCert.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserSebBankCert.Size = new System.Drawing.Size(195, 20);
            this.txtUserSebBankCert.TabIndex = 7;
            this.txtUserSebBankCert.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserSebBankCert_ButtonClick_1);
            // 
            // txtUserSebErpCert
            // 
            this.txtUserSebErpCert.Location = new System.Drawing.Point(211, 51);
            this.txtUserSebErpCert.Name = "txtUserSebErpCert";
            this.txtUserSebErpCert.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserSebErpCert.Size = new System.Drawing.Size(195, 20);
            this.txtUserSebErpCert.TabIndex = 3;
            this.txtUserSebErpCert.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserSebErpCert_ButtonClick_1);
            // 
            // txtUserSebKey
            // 
            this.txtUserSebKey.Location = new System.Drawing.Point(610, 24);
            this.txtUserSebKey.Name = "txtUserSebKey";
            this.txtUserSebKey.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserSebKey.Size = new System.Drawing.Size(195, 20);
            this.txtUserSebKey.TabIndex = 6;
            this.txtUserSebKey.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserSebKey_ButtonClick_1);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl10.Location = new System.Drawing.Point(413, 52);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(191, 16);
            this.labelControl10.TabIndex = 5;
            this.labelControl10.Text = "Bankas sertifikāta atrašanās vieta";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl9.Location = new System.Drawing.Point(89, 25);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(115, 16);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Klienta identifikators";
            // 
            // txtUserSebClientId
            // 
            this.txtUserSebClientId.Location = new System.Drawing.Point(211, 24);
            this.txtUserSebClientId.Name = "txtUserSebClientId";
            this.txtUserSebClientId.Size = new System.Drawing.Size(195, 20);
            this.txtUserSebClientId.TabIndex = 2;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl7.Location = new System.Drawing.Point(437, 25);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(167, 16);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = "Atslēgas faila atrašanās vieta";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl8.Location = new System.Drawing.Point(29, 54);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(173, 16);
            this.labelControl8.TabIndex = 1;
            this.labelControl8.Text = "ERP sertifikāta atrašanās vieta";
            // 
            // grpSwedbankGateway
            // 
            this.grpSwedbankGateway.Controls.Add(this.txtUserSwedErpCert);
            this.grpSwedbankGateway.Controls.Add(this.txtUserSwedBankCert);
            this.grpSwedbankGateway.Controls.Add(this.labelControl6);
            this.grpSwedbankGateway.Controls.Add(this.labelControl5);
            this.grpSwedbankGateway.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpSwedbankGateway.Location = new System.Drawing.Point(3, 91);
            this.grpSwedbankGateway.Name = "grpSwedbankGateway";
            this.grpSwedbankGateway.Size = new System.Drawing.Size(811, 79);
            this.grpSwedbankGateway.TabIndex = 14;
            this.grpSwedbankGateway.TabStop = false;
            this.grpSwedbankGateway.Text = "Swedbank Gateway Iestatījumi";
            // 
            // txtUserSwedErpCert
            // 
            this.txtUserSwedErpCert.Location = new System.Drawing.Point(211, 55);
            this.txtUserSwedErpCert.Name = "txtUserSwedErpCert";
            this.txtUserSwedErpCert.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserSwedErpCert.Size = new System.Drawing.Size(195, 20);
            this.txtUserSwedErpCert.TabIndex = 3;
            this.txtUserSwedErpCert.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserSwedErpCert_ButtonClick_1);
            // 
            // txtUserSwedBankCert
            // 
            this.txtUserSwedBankCert.Location = new System.Drawing.Point(211, 29);
            this.txtUserSwedBankCert.Name = "txtUserSwedBankCert";
            this.txtUserSwedBankCert.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserSwedBankCert.Size = new System.Drawing.Size(195, 20);
            this.txtUserSwedBankCert.TabIndex = 2;
            this.txtUserSwedBankCert.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUserSwedBankCert_ButtonClick_1);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl6.Location = new System.Drawing.Point(29, 56);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(173, 16);
            this.labelControl6.TabIndex = 1;
            this.labelControl6.Text = "ERP sertifikāta atrašanās vieta";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl5.Location = new System.Drawing.Point(11, 30);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(191, 16);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Bankas sertifikāta atrašanās vieta";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl12.Location = new System.Drawing.Point(33, 70);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(174, 16);
            this.labelControl12.TabIndex = 2;
            this.labelControl12.Text = "Valūtas kursu nolasei izmantot";
            // 
            // lokUserCurrencyCanBeUsed
            // 
            this.lokUserCurrencyCanBeUsed.Location = new System.Drawing.Point(216, 69);
            this.lokUserCurrencyCanBeUsed.Name = "lokUserCurrencyCanBeUsed";
            this.lokUserCurrencyCanBeUsed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserCurrencyCanBeUsed.Properties.NullText = "";
            this.lokUserCurrencyCanBeUsed.Properties.PopupWidth = 330;
            this.lokUserCurrencyCanBeUsed.Properties.ShowFooter = false;
            this.lokUserCurrencyCanBeUsed.Properties.ShowHeader = false;
            this.lokUserCurrencyCanBeUsed.Size = new System.Drawing.Size(195, 20);
            this.lokUserCurrencyCanBeUsed.TabIndex = 2;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl11.Location = new System.Drawing.Point(94, 44);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(113, 16);
            this.labelControl11.TabIndex = 1;
            this.labelControl11.Text = "Summa lentes joslā";
            // 
            // lokUserRibbonSum
            // 
            this.lokUserRibbonSum.Location = new System.Drawing.Point(216, 43);
            this.lokUserRibbonSum.Name = "lokUserRibbonSum";
            this.lokUserRibbonSum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserRibbonSum.Properties.NullText = "";
            this.lokUserRibbonSum.Properties.ShowFooter = false;
            this.lokUserRibbonSum.Properties.ShowHeader = false;
            this.lokUserRibbonSum.Size = new System.Drawing.Size(195, 20);
            toolTipItem4.Text = resources.GetString("toolTipItem4.Text");
            superToolTip4.Items.Add(toolTipItem4);
            this.lokUserRibbonSum.SuperTip = superToolTip4;
            this.lokUserRibbonSum.TabIndex = 1;
            // 
            // chkUserTextTemplateShowCode
            // 
            this.chkUserTextTemplateShowCode.Location = new System.Drawing.Point(435, 44);
            this.chkUserTextTemplateShowCode.Name = "chkUserTextTemplateShowCode";
            this.chkUserTextTemplateShowCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserTextTemplateShowCode.Properties.Appearance.Options.UseFont = true;
            this.chkUserTextTemplateShowCode.Properties.Caption = "Teksta sagataves izvēlē rādīt arī kodu";
            this.chkUserTextTemplateShowCode.Size = new System.Drawing.Size(248, 20);
            toolTipItem5.Text = resources.GetString("toolTipItem5.Text");
            superToolTip5.Items.Add(toolTipItem5);
            this.chkUserTextTemplateShowCode.SuperTip = superToolTip5;
            this.chkUserTextTemplateShowCode.TabIndex = 4;
            // 
            // chkUserSaveLastCriteria
            // 
            this.chkUserSaveLastCriteria.Location = new System.Drawing.Point(435, 18);
            this.chkUserSaveLastCriteria.Name = "chkUserSaveLastCriteria";
            this.chkUserSaveLastCriteria.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserSaveLastCriteria.Properties.Appearance.Options.UseFont = true;
            this.chkUserSaveLastCriteria.Properties.Caption = "Saglabāt pēdējos atlases nosacījumus";
            this.chkUserSaveLastCriteria.Size = new System.Drawing.Size(248, 20);
            toolTipItem6.Text = resources.GetString("toolTipItem6.Text");
            superToolTip6.Items.Add(toolTipItem6);
            this.chkUserSaveLastCriteria.SuperTip = superToolTip6;
            this.chkUserSaveLastCriteria.TabIndex = 3;
            // 
            // chkUserShowMainform
            // 
            this.chkUserShowMainform.Location = new System.Drawing.Point(435, 94);
            this.chkUserShowMainform.Name = "chkUserShowMainform";
            this.chkUserShowMainform.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowMainform.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowMainform.Properties.Caption = "Atverot sistēmu rādīt pamatformas logu";
            this.chkUserShowMainform.Size = new System.Drawing.Size(256, 20);
            toolTipItem7.Text = "Sistēmā iespējams strādāt izvēloties funkcionālās iespējas pamatformā vai lentes " +
    "joslā. Attīrot izvēlnes rūtiņu, tiks aizvērts pamatformas logs un visas izvēlnes" +
    " būs pieejamas tikai lentes joslā.";
            superToolTip7.Items.Add(toolTipItem7);
            this.chkUserShowMainform.SuperTip = superToolTip7;
            this.chkUserShowMainform.TabIndex = 6;
            // 
            // chkUserHighlightColor
            // 
            this.chkUserHighlightColor.Location = new System.Drawing.Point(435, 69);
            this.chkUserHighlightColor.Name = "chkUserHighlightColor";
            this.chkUserHighlightColor.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserHighlightColor.Properties.Appearance.Options.UseFont = true;
            this.chkUserHighlightColor.Properties.Caption = "Izcelt dokumenta stāvokli ar krāsu, vizuālie efekti veidņos";
            this.chkUserHighlightColor.Size = new System.Drawing.Size(349, 20);
            toolTipTitleItem2.Text = "Sistēmā Norvela Lorlarex ir sagatavoti vizuālie efekti atskaišu vedņiem — „sabīdītas” " +
    "līnijas izceļ to vedņa soli, ar kuru lietotājs pašlaik strādā.";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Ja dators nav pietiekami jaudīgs, šī iespēja jāatslēdz, notīrot atbilstošo izvēles r" +
    "ūtiņu.";
            superToolTip8.Items.Add(toolTipTitleItem2);
            superToolTip8.Items.Add(toolTipItem9);
            this.chkUserHighlightColor.SuperTip = superToolTip8;
            this.chkUserHighlightColor.TabIndex = 5;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl18.Location = new System.Drawing.Point(65, 18);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(142, 16);
            this.labelControl18.TabIndex = 9;
            this.labelControl18.Text = "Dokumentus un atskaites";
            // 
            // lokUserDocumentReport
            // 
            this.lokUserDocumentReport.Location = new System.Drawing.Point(216, 17);
            this.lokUserDocumentReport.Name = "lokUserDocumentReport";
            this.lokUserDocumentReport.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokUserDocumentReport.Properties.NullText = "";
            this.lokUserDocumentReport.Properties.ShowFooter = false;
            this.lokUserDocumentReport.Properties.ShowHeader = false;
            this.lokUserDocumentReport.Size = new System.Drawing.Size(195, 20);
            toolTipItem10.Text = resources.GetString("toolTipItem9.Text");
            superToolTip9.Items.Add(toolTipItem10);
            this.lokUserDocumentReport.SuperTip = superToolTip9;
            this.lokUserDocumentReport.TabIndex = 0;
            // 
            // chkUserShowGoToSupport
            // 
            this.chkUserShowGoToSupport.Location = new System.Drawing.Point(435, 120);
            this.chkUserShowGoToSupport.Name = "chkUserShowGoToSupport";
            this.chkUserShowGoToSupport.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserShowGoToSupport.Properties.Appearance.Options.UseFont = true;
            this.chkUserShowGoToSupport.Properties.Caption = "Rādīt \"Atbalsta pieteikums\" logu";
            this.chkUserShowGoToSupport.Size = new System.Drawing.Size(256, 20);
            toolTipItem11.Text = "Rādīt \"Atbalsta pieteikums\" logu\r\nLai izmaiņa stātos spēkā nepiciešams atslēgties n" +
    "o Norvela Lorlarex datubāzes un jāpieslēdzas atkārtoti";
            superToolTip10.Items.Add(toolTipItem11);
            this.chkUserShowGoToSupport.SuperTip = superToolTip10;
            this.chkUserShowGoToSupport.TabIndex = 7;
            // 
            // UCOther
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.Controls.Add(this.grpUser);
            this.Controls.Add(this.flwUser);
            this.Controls.Add(this.flwDatabase);
            this.MinimumSize = new System.Drawing.Size(830, 0);
            this.Name = "UCOther";
            this.Size = new System.Drawing.Size(830, 710);
            this.Load += new System.EventHandler(this.UCOther_Load);
            this.flwDatabase.ResumeLayout(false);
            this.grpDatabase.ResumeLayout(false);
            this.grpDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdditionalUnit.Properties)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkWarnMultiplePartnerInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokDefaultCountryAdressBook.Properties)).EndInit();
            this.grpUnknown.ResumeLayout(false);
            this.grpUnknown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseElectronicCashRegister.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokPrintReceipt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokSumInWords.Properties)).EndInit();
            this.grpCashDeclaration.ResumeLayout(false);
            this.grpCashDeclaration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTurningOffFixedAssets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokFinanceDepreciation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategorySpareTaxValue.Properties)).EndInit();
            this.grpUser.ResumeLayout(false);
            this.grpUser.PerformLayout();
            this.flwGateways.ResumeLayout(false);
            this.grpSebGateway.ResumeLayout(false);
            this.grpSebGateway.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSebBankCert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSebErpCert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSebKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSebClientId.Properties)).EndInit();
            this.grpSwedbankGateway.ResumeLayout(false);
            this.grpSwedbankGateway.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSwedErpCert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserSwedBankCert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserCurrencyCanBeUsed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserRibbonSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserTextTemplateShowCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserSaveLastCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowMainform.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserHighlightColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokUserDocumentReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserShowGoToSupport.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.FlowLayoutPanel flwDatabase;
        private System.Windows.Forms.GroupBox grpDatabase;
        private System.Windows.Forms.GroupBox groupControl1;
        private DevExpress.XtraEditors.CheckEdit chkWarnMultiplePartnerInput;
        private DevExpress.XtraEditors.LabelControl lbasd;
        private DevExpress.XtraEditors.LookUpEdit lokDefaultCountryAdressBook;
        private System.Windows.Forms.GroupBox grpUnknown;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkUseElectronicCashRegister;
        private DevExpress.XtraEditors.LookUpEdit lokPrintReceipt;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LookUpEdit lokSumInWords;
        private System.Windows.Forms.GroupBox grpCashDeclaration;
        private DevExpress.XtraEditors.CheckEdit chkTurningOffFixedAssets;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit lokFinanceDepreciation;
        private DevExpress.XtraEditors.TextEdit txtCategorySpareTaxValue;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.FlowLayoutPanel flwUser;
        private System.Windows.Forms.GroupBox grpUser;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LookUpEdit lokUserCurrencyCanBeUsed;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LookUpEdit lokUserRibbonSum;
        private DevExpress.XtraEditors.CheckEdit chkUserTextTemplateShowCode;
        private DevExpress.XtraEditors.CheckEdit chkUserSaveLastCriteria;
        private DevExpress.XtraEditors.CheckEdit chkUserShowMainform;
        private DevExpress.XtraEditors.CheckEdit chkUserHighlightColor;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LookUpEdit lokUserDocumentReport;
        private System.Windows.Forms.FlowLayoutPanel flwGateways;
        private System.Windows.Forms.GroupBox grpSebGateway;
        private DevExpress.XtraEditors.ButtonEdit txtUserSebBankCert;
        private DevExpress.XtraEditors.ButtonEdit txtUserSebErpCert;
        private DevExpress.XtraEditors.ButtonEdit txtUserSebKey;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtUserSebClientId;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.GroupBox grpSwedbankGateway;
        private DevExpress.XtraEditors.ButtonEdit txtUserSwedErpCert;
        private DevExpress.XtraEditors.ButtonEdit txtUserSwedBankCert;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.CheckEdit chkAdditionalUnit;
        private DevExpress.XtraEditors.CheckEdit chkUserShowGoToSupport;
    }
}
