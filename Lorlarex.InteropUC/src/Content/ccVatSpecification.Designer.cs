namespace Lorlarex.InteropUC.Content
{
    partial class ccVatSpecification
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.biExport = new DevExpress.XtraBars.BarButtonItem();
            this.xTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.xtPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.ucDeclarationList = new Lorlarex.InteropUC.Controls.UCGridControlWithNavigator();
            this.ucSpecification = new Lorlarex.InteropUC.Controls.UCBandedGridControl();
            this.ucFilter = new Lorlarex.InteropUC.Controls.UCTreeList();
            this.btnAddField = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControl)).BeginInit();
            this.xTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.biExport});
            this.barManager1.MaxItemId = 2;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.AddItems(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.biExport});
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
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // biExport
            // 
            this.biExport.Caption = "biExport";
            this.biExport.Id = 1;
            this.biExport.Name = "biExport";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(980, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 522);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(980, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 498);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(980, 24);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 498);
            // 
            // xTabControl
            // 
            this.xTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControl.Location = new System.Drawing.Point(0, 26);
            this.xTabControl.Name = "xTabControl";
            this.xTabControl.SelectedTabPage = this.xtPage1;
            this.xTabControl.Size = new System.Drawing.Size(977, 25);
            this.xTabControl.TabIndex = 0;
            this.xTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtPage1,
            this.xtPage2,
            this.xtPage3,
            this.xtPage4,
            this.xtPage5});
            this.xTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xTabControl_SelectedPageChanged);
            // 
            // xtPage1
            // 
            this.xtPage1.Name = "xtPage1";
            this.xtPage1.Size = new System.Drawing.Size(971, 0);
            this.xtPage1.Text = "xtPage1";
            // 
            // xtPage2
            // 
            this.xtPage2.Name = "xtPage2";
            this.xtPage2.Size = new System.Drawing.Size(971, 0);
            this.xtPage2.Text = "xtPage2";
            // 
            // xtPage3
            // 
            this.xtPage3.Name = "xtPage3";
            this.xtPage3.Size = new System.Drawing.Size(971, 0);
            this.xtPage3.Text = "xtPage3";
            // 
            // xtPage4
            // 
            this.xtPage4.Name = "xtPage4";
            this.xtPage4.Size = new System.Drawing.Size(971, 0);
            this.xtPage4.Text = "xtPage4";
            // 
            // xtPage5
            // 
            this.xtPage5.Name = "xtPage5";
            this.xtPage5.Size = new System.Drawing.Size(971, 0);
            this.xtPage5.Text = "xtPage5";
            // 
            // ucDeclarationList
            // 
            this.ucDeclarationList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ucDeclarationList.Location = new System.Drawing.Point(3, 53);
            this.ucDeclarationList.Name = "ucDeclarationList";
            this.ucDeclarationList.Size = new System.Drawing.Size(347, 445);
            this.ucDeclarationList.TabIndex = 1;
            // 
            // ucSpecification
            // 
            this.ucSpecification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucSpecification.Location = new System.Drawing.Point(356, 53);
            this.ucSpecification.Name = "ucSpecification";
            this.ucSpecification.Size = new System.Drawing.Size(621, 200);
            this.ucSpecification.TabIndex = 2;
            // 
            // btnAddField
            // 
            this.btnAddField.Location = new System.Drawing.Point(356, 257);
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Size = new System.Drawing.Size(0, 0);
            this.btnAddField.TabIndex = 3;
            this.btnAddField.Visible = false;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(356, 257);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(0, 0);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Visible = false;
            // 
            // ucFilter
            // 
            this.ucFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucFilter.Location = new System.Drawing.Point(356, 259);
            this.ucFilter.Name = "ucFilter";
            this.ucFilter.Size = new System.Drawing.Size(621, 239);
            this.ucFilter.TabIndex = 5;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(0, 504);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Stopped = true;
            this.progressBar.Size = new System.Drawing.Size(980, 18);
            this.progressBar.TabIndex = 6;
            // 
            // bgWorker
            // 
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // ccVatSpecification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucFilter);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.btnAddField);
            this.Controls.Add(this.ucSpecification);
            this.Controls.Add(this.ucDeclarationList);
            this.Controls.Add(this.xTabControl);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ccVatSpecification";
            this.Size = new System.Drawing.Size(980, 545);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControl)).EndInit();
            this.xTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
