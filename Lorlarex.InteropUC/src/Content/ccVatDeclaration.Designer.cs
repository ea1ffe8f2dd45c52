namespace Lorlarex.InteropUC.Content
{
    partial class ccVatDeclaration
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccVatDeclaration));
            // The month check boxes carry the months' short names.
            System.Globalization.CultureInfo lv = System.Globalization.CultureInfo.GetCultureInfo("lv-LV");
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.biNew = new DevExpress.XtraBars.BarButtonItem();
            this.biOpen = new DevExpress.XtraBars.BarButtonItem();
            this.biSave = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.biExportToXml = new DevExpress.XtraBars.BarButtonItem();
            this.biExportToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.biSpecification = new DevExpress.XtraBars.BarButtonItem();
            this.biReCalculate = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemToggleSwitch1 = new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();
            this.repositoryItemToggleSwitch2 = new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();
            this.repositoryItemToggleSwitch3 = new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.deDateFrom = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.deDateTo = new DevExpress.XtraEditors.DateEdit();
            this.btnCalculate = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblReportName = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chkJanuary = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkFebruary = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkMarch = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkApril = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkMay = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkJune = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkJuly = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkAugust = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkSeptember = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkOctober = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkNovember = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.chkDecember = new Lorlarex.InteropUC.Controls.MyCheckEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tpFromLatvia = new DevExpress.XtraTab.XtraTabPage();
            this.ucFromLatvia = new Lorlarex.InteropUC.Controls.UCAdvancedBandedGridControlWithNavigator();
            this.tpFromEU = new DevExpress.XtraTab.XtraTabPage();
            this.ucFromEU = new Lorlarex.InteropUC.Controls.UCAdvancedBandedGridControlWithNavigator();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.bgworker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemToggleSwitch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemToggleSwitch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemToggleSwitch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deDateFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJanuary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFebruary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMarch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApril.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJune.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJuly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAugust.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSeptember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOctober.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNovember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDecember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tpFromLatvia.SuspendLayout();
            this.tpFromEU.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.biNew,
            this.biOpen,
            this.biSave,
            this.barSubItem1,
            this.biExportToXml,
            this.biExportToExcel,
            this.biSpecification,
            this.biReCalculate,
            this.barButtonItem6});
            this.barManager.MaxItemId = 9;
            this.barManager.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.AddItems(new DevExpress.XtraBars.BarItem[] {
            this.biNew,
            this.biOpen,
            this.biSave,
            this.barSubItem1,
            this.biSpecification,
            this.biReCalculate});
            this.bar1.Text = "Tools";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.Text = "Status bar";
            // 
            // biNew
            // 
            this.biNew.Caption = "biNew";
            this.biNew.Id = 0;
            this.biNew.Name = "biNew";
            this.biNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biNew_ItemClick);
            // 
            // biOpen
            // 
            this.biOpen.Caption = "biOpen";
            this.biOpen.Glyph = ((System.Drawing.Image)(resources.GetObject("biOpen.Glyph")));
            this.biOpen.Id = 1;
            this.biOpen.Name = "biOpen";
            this.biOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biOpen_ItemClick);
            // 
            // biSave
            // 
            this.biSave.Caption = "Saglabāt";
            this.biSave.Id = 2;
            this.biSave.Name = "biSave";
            this.biSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnSave_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "barSubItem1";
            this.barSubItem1.Id = 3;
            this.barSubItem1.AddItems(new DevExpress.XtraBars.BarItem[] {
            this.biExportToXml,
            this.biExportToExcel});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // biExportToXml
            // 
            this.biExportToXml.Caption = "XML";
            this.biExportToXml.Id = 4;
            this.biExportToXml.Name = "biExportToXml";
            this.biExportToXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExportToXml_ItemClick);
            // 
            // biExportToExcel
            // 
            this.biExportToExcel.Caption = "Excel";
            this.biExportToExcel.Id = 5;
            this.biExportToExcel.Name = "biExportToExcel";
            this.biExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biExportToExcel_ItemClick);
            // 
            // biSpecification
            // 
            this.biSpecification.Caption = "biSpecification";
            this.biSpecification.Id = 6;
            this.biSpecification.Name = "biSpecification";
            // 
            // biReCalculate
            // 
            this.biReCalculate.Caption = "biReCalculate";
            this.biReCalculate.Id = 7;
            this.biReCalculate.Name = "biReCalculate";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Id = 8;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(980, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 522);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(980, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 498);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(980, 24);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 498);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.deDateFrom);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.deDateTo);
            this.panelControl1.Controls.Add(this.btnCalculate);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 24);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(980, 34);
            this.panelControl1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "No";
            // 
            // deDateFrom
            // 
            this.deDateFrom.EditValue = null;
            this.deDateFrom.Location = new System.Drawing.Point(35, 7);
            this.deDateFrom.Name = "deDateFrom";
            this.deDateFrom.Size = new System.Drawing.Size(100, 20);
            this.deDateFrom.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(145, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "līdz";
            // 
            // deDateTo
            // 
            this.deDateTo.EditValue = null;
            this.deDateTo.Location = new System.Drawing.Point(175, 7);
            this.deDateTo.Name = "deDateTo";
            this.deDateTo.Size = new System.Drawing.Size(100, 20);
            this.deDateTo.TabIndex = 3;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(285, 5);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(100, 23);
            this.btnCalculate.TabIndex = 4;
            this.btnCalculate.Text = "btnCalculate";
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.label3);
            this.panelControl2.Controls.Add(this.textBox1);
            this.panelControl2.Controls.Add(this.chkJanuary);
            this.panelControl2.Controls.Add(this.chkFebruary);
            this.panelControl2.Controls.Add(this.chkMarch);
            this.panelControl2.Controls.Add(this.chkApril);
            this.panelControl2.Controls.Add(this.chkMay);
            this.panelControl2.Controls.Add(this.chkJune);
            this.panelControl2.Controls.Add(this.chkJuly);
            this.panelControl2.Controls.Add(this.chkAugust);
            this.panelControl2.Controls.Add(this.chkSeptember);
            this.panelControl2.Controls.Add(this.chkOctober);
            this.panelControl2.Controls.Add(this.chkNovember);
            this.panelControl2.Controls.Add(this.chkDecember);
            this.panelControl2.Controls.Add(this.label4);
            this.panelControl2.Controls.Add(this.lblReportName);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 58);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(980, 34);
            this.panelControl2.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 13);
            this.label3.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(35, 7);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(80, 20);
            this.textBox1.TabIndex = 1;
            // 
            // chkJanuary
            // 
            this.chkJanuary.Location = new System.Drawing.Point(130, 8);
            this.chkJanuary.Name = "chkJanuary";
            this.chkJanuary.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[0];
            this.chkJanuary.Size = new System.Drawing.Size(50, 19);
            this.chkJanuary.TabIndex = 2;
            // 
            // chkFebruary
            // 
            this.chkFebruary.Location = new System.Drawing.Point(182, 8);
            this.chkFebruary.Name = "chkFebruary";
            this.chkFebruary.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[1];
            this.chkFebruary.Size = new System.Drawing.Size(50, 19);
            this.chkFebruary.TabIndex = 3;
            // 
            // chkMarch
            // 
            this.chkMarch.Location = new System.Drawing.Point(234, 8);
            this.chkMarch.Name = "chkMarch";
            this.chkMarch.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[2];
            this.chkMarch.Size = new System.Drawing.Size(50, 19);
            this.chkMarch.TabIndex = 4;
            // 
            // chkApril
            // 
            this.chkApril.Location = new System.Drawing.Point(286, 8);
            this.chkApril.Name = "chkApril";
            this.chkApril.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[3];
            this.chkApril.Size = new System.Drawing.Size(50, 19);
            this.chkApril.TabIndex = 5;
            // 
            // chkMay
            // 
            this.chkMay.Location = new System.Drawing.Point(338, 8);
            this.chkMay.Name = "chkMay";
            this.chkMay.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[4];
            this.chkMay.Size = new System.Drawing.Size(50, 19);
            this.chkMay.TabIndex = 6;
            // 
            // chkJune
            // 
            this.chkJune.Location = new System.Drawing.Point(390, 8);
            this.chkJune.Name = "chkJune";
            this.chkJune.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[5];
            this.chkJune.Size = new System.Drawing.Size(50, 19);
            this.chkJune.TabIndex = 7;
            // 
            // chkJuly
            // 
            this.chkJuly.Location = new System.Drawing.Point(442, 8);
            this.chkJuly.Name = "chkJuly";
            this.chkJuly.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[6];
            this.chkJuly.Size = new System.Drawing.Size(50, 19);
            this.chkJuly.TabIndex = 8;
            // 
            // chkAugust
            // 
            this.chkAugust.Location = new System.Drawing.Point(494, 8);
            this.chkAugust.Name = "chkAugust";
            this.chkAugust.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[7];
            this.chkAugust.Size = new System.Drawing.Size(50, 19);
            this.chkAugust.TabIndex = 9;
            // 
            // chkSeptember
            // 
            this.chkSeptember.Location = new System.Drawing.Point(546, 8);
            this.chkSeptember.Name = "chkSeptember";
            this.chkSeptember.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[8];
            this.chkSeptember.Size = new System.Drawing.Size(50, 19);
            this.chkSeptember.TabIndex = 10;
            // 
            // chkOctober
            // 
            this.chkOctober.Location = new System.Drawing.Point(598, 8);
            this.chkOctober.Name = "chkOctober";
            this.chkOctober.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[9];
            this.chkOctober.Size = new System.Drawing.Size(50, 19);
            this.chkOctober.TabIndex = 11;
            // 
            // chkNovember
            // 
            this.chkNovember.Location = new System.Drawing.Point(650, 8);
            this.chkNovember.Name = "chkNovember";
            this.chkNovember.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[10];
            this.chkNovember.Size = new System.Drawing.Size(50, 19);
            this.chkNovember.TabIndex = 12;
            // 
            // chkDecember
            // 
            this.chkDecember.Location = new System.Drawing.Point(702, 8);
            this.chkDecember.Name = "chkDecember";
            this.chkDecember.Properties.Caption = lv.DateTimeFormat.AbbreviatedMonthNames[11];
            this.chkDecember.Size = new System.Drawing.Size(50, 19);
            this.chkDecember.TabIndex = 13;            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(760, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0, 13);
            this.label4.TabIndex = 14;
            // 
            // lblReportName
            // 
            this.lblReportName.Location = new System.Drawing.Point(770, 7);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblReportName.Properties.ReadOnly = true;
            this.lblReportName.Size = new System.Drawing.Size(200, 20);
            this.lblReportName.TabIndex = 15;
            this.lblReportName.Click += new System.EventHandler(this.lblReportName_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 92);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tpFromLatvia;
            this.xtraTabControl1.Size = new System.Drawing.Size(980, 412);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpFromLatvia,
            this.tpFromEU});
            // 
            // tpFromLatvia
            // 
            this.tpFromLatvia.Controls.Add(this.ucFromLatvia);
            this.tpFromLatvia.Name = "tpFromLatvia";
            this.tpFromLatvia.Size = new System.Drawing.Size(974, 384);
            this.tpFromLatvia.Text = "PvnLV";
            // 
            // ucFromLatvia
            // 
            this.ucFromLatvia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFromLatvia.Location = new System.Drawing.Point(0, 0);
            this.ucFromLatvia.Name = "ucFromLatvia";
            this.ucFromLatvia.Size = new System.Drawing.Size(974, 384);
            this.ucFromLatvia.TabIndex = 0;
            // 
            // tpFromEU
            // 
            this.tpFromEU.Controls.Add(this.ucFromEU);
            this.tpFromEU.Name = "tpFromEU";
            this.tpFromEU.Size = new System.Drawing.Size(974, 384);
            this.tpFromEU.Text = "PvnES";
            // 
            // ucFromEU
            // 
            this.ucFromEU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFromEU.Location = new System.Drawing.Point(0, 0);
            this.ucFromEU.Name = "ucFromEU";
            this.ucFromEU.Size = new System.Drawing.Size(974, 384);
            this.ucFromEU.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(0, 504);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Stopped = true;
            this.progressBar.Size = new System.Drawing.Size(980, 18);
            this.progressBar.TabIndex = 3;
            // 
            // bgworker
            // 
            this.bgworker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgworker_DoWork);
            this.bgworker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgworker_RunWorkerCompleted);
            // 
            // ccVatDeclaration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ccVatDeclaration";
            this.Size = new System.Drawing.Size(980, 545);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemToggleSwitch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemToggleSwitch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemToggleSwitch3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deDateFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJanuary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFebruary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMarch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApril.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJune.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJuly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAugust.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSeptember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOctober.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNovember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDecember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tpFromLatvia.ResumeLayout(false);
            this.tpFromEU.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
