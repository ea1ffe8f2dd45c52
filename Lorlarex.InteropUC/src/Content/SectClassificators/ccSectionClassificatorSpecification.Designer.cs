namespace Lorlarex.InteropUC.Content.SectClassificators
{
    partial class ccSectionClassificatorSpecification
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucTreeList = new Lorlarex.InteropUC.Controls.UCTreeList();
            this.xtPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.xtPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.xtPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ucSectionSpec = new Lorlarex.InteropUC.Controls.UCGridControl();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.bsTreeEdit = new System.Windows.Forms.BindingSource(this.components);
            this.ucEditFieldValidDates = new Lorlarex.InteropUC.Controls.UCGridControl();
            this.bsValidDateRange = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xTabControl)).BeginInit();
            this.xTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTreeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsValidDateRange)).BeginInit();
            this.SuspendLayout();
            // 
            // ucTreeList
            // 
            this.ucTreeList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ucTreeList.AutoScroll = true;
            this.ucTreeList.Location = new System.Drawing.Point(3, 27);
            this.ucTreeList.Name = "ucTreeList";
            this.ucTreeList.Size = new System.Drawing.Size(347, 494);
            this.ucTreeList.TabIndex = 0;
            // 
            // xtPage5
            // 
            this.xtPage5.Name = "xtPage5";
            this.xtPage5.Size = new System.Drawing.Size(971, 0);
            this.xtPage5.Text = "Finansējuma posteņi";
            // 
            // xtPage4
            // 
            this.xtPage4.Name = "xtPage4";
            this.xtPage4.Size = new System.Drawing.Size(971, 0);
            this.xtPage4.Text = "Struktūrvienības";
            // 
            // xtPage3
            // 
            this.xtPage3.Name = "xtPage3";
            this.xtPage3.Size = new System.Drawing.Size(971, 0);
            this.xtPage3.Text = "Ieņ. un izd. klasif.";
            // 
            // xtPage2
            // 
            this.xtPage2.Appearance.PageClient.BackColor = System.Drawing.Color.Transparent;
            this.xtPage2.Appearance.PageClient.BackColor2 = System.Drawing.Color.Transparent;
            this.xtPage2.Appearance.PageClient.BorderColor = System.Drawing.Color.Transparent;
            this.xtPage2.Appearance.PageClient.Options.UseBackColor = true;
            this.xtPage2.Appearance.PageClient.Options.UseBorderColor = true;
            this.xtPage2.Name = "xtPage2";
            this.xtPage2.Size = new System.Drawing.Size(971, 0);
            this.xtPage2.Text = "Instituc. sektoru kodi";
            // 
            // xTabControl
            // 
            this.xTabControl.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.xTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControl.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.xTabControl.AppearancePage.Header.Options.UseFont = true;
            this.xTabControl.AppearancePage.HeaderActive.Font = new System.Drawing.Font("Tahoma", 10.25F);
            this.xTabControl.AppearancePage.HeaderActive.Options.UseFont = true;
            this.xTabControl.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.xTabControl.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.xTabControl.Location = new System.Drawing.Point(0, 2);
            this.xTabControl.Margin = new System.Windows.Forms.Padding(5);
            this.xTabControl.Name = "xTabControl";
            this.xTabControl.SelectedTabPage = this.xtPage4;
            this.xTabControl.Size = new System.Drawing.Size(977, 25);
            this.xTabControl.TabIndex = 20;
            this.xTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtPage4,
            this.xtPage3,
            this.xtPage5,
            this.xtPage2});
            this.xTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xTabControl_SelectedPageChanged);
            this.xTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xTabControl_SelectedPageChanging);
            // 
            // ucSectionSpec
            // 
            this.ucSectionSpec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucSectionSpec.Location = new System.Drawing.Point(356, 27);
            this.ucSectionSpec.Name = "ucSectionSpec";
            this.ucSectionSpec.Size = new System.Drawing.Size(413, 494);
            this.ucSectionSpec.TabIndex = 21;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(0, 527);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressBar.Properties.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.progressBar.Properties.LookAndFeel.SkinName = "UVTest1";
            this.progressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar.Properties.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.progressBar.Properties.Stopped = true;
            this.progressBar.Size = new System.Drawing.Size(980, 18);
            this.progressBar.TabIndex = 40;
            // 
            // ucEditFieldValidDates
            // 
            this.ucEditFieldValidDates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucEditFieldValidDates.Location = new System.Drawing.Point(775, 27);
            this.ucEditFieldValidDates.Name = "ucEditFieldValidDates";
            this.ucEditFieldValidDates.Size = new System.Drawing.Size(202, 494);
            this.ucEditFieldValidDates.TabIndex = 41;
            // 
            // ccSectionClassificatorSpecification
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucEditFieldValidDates);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.ucSectionSpec);
            this.Controls.Add(this.xTabControl);
            this.Controls.Add(this.ucTreeList);
            this.Name = "ccSectionClassificatorSpecification";
            this.Size = new System.Drawing.Size(980, 545);
            this.Load += new System.EventHandler(this.ccSectionClassificatorSpecification_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xTabControl)).EndInit();
            this.xTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTreeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsValidDateRange)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Lorlarex.InteropUC.Controls.UCTreeList ucTreeList;
        private DevExpress.XtraTab.XtraTabPage xtPage5;
        private DevExpress.XtraTab.XtraTabPage xtPage4;
        private DevExpress.XtraTab.XtraTabPage xtPage3;
        private DevExpress.XtraTab.XtraTabPage xtPage2;
        private DevExpress.XtraTab.XtraTabControl xTabControl;
        private Lorlarex.InteropUC.Controls.UCGridControl ucSectionSpec;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private System.Windows.Forms.BindingSource bsTreeEdit;
        private Lorlarex.InteropUC.Controls.UCGridControl ucEditFieldValidDates;
        private System.Windows.Forms.BindingSource bsValidDateRange;
    }
}
