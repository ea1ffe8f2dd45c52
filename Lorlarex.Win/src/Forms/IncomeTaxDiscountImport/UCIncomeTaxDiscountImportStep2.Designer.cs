namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    partial class UCIncomeTaxDiscountImportStep2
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
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridSplitContainer = new DevExpress.XtraGrid.GridSplitContainer();
            this.gcEmployeeAlignment = new DevExpress.XtraGrid.GridControl();
            this.gvEmployeeAlignment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colEmployeeNameXML = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPersCodeXML = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luePartnerName = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.luePartnerSurname = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.luePartnerIdentityNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.lueChair = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gvEmployeeAlignmentTJ = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTjName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTjSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTjIdentityNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTjChair = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmployeeNameXML2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer)).BeginInit();
            this.gridSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmployeeAlignment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmployeeAlignment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerSurname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerIdentityNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueChair)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmployeeAlignmentTJ)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUsername
            // 
            this.lblUsername.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblUsername.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblUsername.Location = new System.Drawing.Point(107, 19);
            this.lblUsername.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(141, 16);
            this.lblUsername.TabIndex = 93;
            this.lblUsername.Text = "Informācija importa failā";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.labelControl1.Location = new System.Drawing.Point(519, 19);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(134, 16);
            this.labelControl1.TabIndex = 94;
            this.labelControl1.Text = "Informācija Jumī";
            // 
            // gridSplitContainer
            // 
            this.gridSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSplitContainer.Grid = this.gcEmployeeAlignment;
            this.gridSplitContainer.Horizontal = true;
            this.gridSplitContainer.Location = new System.Drawing.Point(0, 43);
            this.gridSplitContainer.Name = "gridSplitContainer";
            // 
            // gridSplitContainer.Panel1
            // 
            this.gridSplitContainer.Panel1.AutoScroll = true;
            this.gridSplitContainer.Panel1.Controls.Add(this.gcEmployeeAlignment);
            // 
            // gridSplitContainer.Panel2
            // 
            this.gridSplitContainer.Panel2.AutoScroll = true;
            this.gridSplitContainer.Size = new System.Drawing.Size(770, 302);
            this.gridSplitContainer.SplitterPosition = 500;
            this.gridSplitContainer.SynchronizeExpandCollapse = DevExpress.Utils.DefaultBoolean.True;
            this.gridSplitContainer.SynchronizeFocusedRow = DevExpress.Utils.DefaultBoolean.True;
            this.gridSplitContainer.SynchronizeScrolling = DevExpress.Utils.DefaultBoolean.True;
            this.gridSplitContainer.SynchronizeViews = DevExpress.Utils.DefaultBoolean.False;
            this.gridSplitContainer.TabIndex = 95;
            // 
            // gcEmployeeAlignment
            // 
            this.gcEmployeeAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // gcEmployeeAlignment.EmbeddedNavigator
            // 
            this.gcEmployeeAlignment.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcEmployeeAlignment.Location = new System.Drawing.Point(0, 0);
            this.gcEmployeeAlignment.MainView = this.gvEmployeeAlignment;
            this.gcEmployeeAlignment.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcEmployeeAlignment.Name = "gcEmployeeAlignment";
            this.gcEmployeeAlignment.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.luePartnerName,
            this.luePartnerSurname,
            this.luePartnerIdentityNo,
            this.lueChair});
            this.gcEmployeeAlignment.Size = new System.Drawing.Size(770, 302);
            this.gcEmployeeAlignment.TabIndex = 16;
            this.gcEmployeeAlignment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEmployeeAlignment,
            this.gvEmployeeAlignmentTJ});
            // 
            // gvEmployeeAlignment
            // 
            this.gvEmployeeAlignment.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gvEmployeeAlignment.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvEmployeeAlignment.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gvEmployeeAlignment.Appearance.Row.Options.UseFont = true;
            this.gvEmployeeAlignment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEmployeeNameXML,
            this.colPersCodeXML});
            this.gvEmployeeAlignment.GridControl = this.gcEmployeeAlignment;
            this.gvEmployeeAlignment.Name = "gvEmployeeAlignment";
            this.gvEmployeeAlignment.OptionsBehavior.Editable = false;
            this.gvEmployeeAlignment.OptionsCustomization.AllowColumnMoving = false;
            this.gvEmployeeAlignment.OptionsCustomization.AllowFilter = false;
            this.gvEmployeeAlignment.OptionsFilter.AllowFilterEditor = false;
            this.gvEmployeeAlignment.OptionsMenu.EnableColumnMenu = false;
            this.gvEmployeeAlignment.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvEmployeeAlignment.OptionsView.EnableAppearanceOddRow = true;
            this.gvEmployeeAlignment.OptionsView.ShowGroupPanel = false;
            this.gvEmployeeAlignment.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvEmployeeAlignment.OptionsView.ShowIndicator = false;
            this.gvEmployeeAlignment.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gvEmployeeAlignment.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colEmployeeNameXML, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvEmployeeAlignment.EndSorting += new System.EventHandler(this.gvEmployeeAlignment_EndSorting);
            // 
            // colEmployeeNameXML
            // 
            this.colEmployeeNameXML.Caption = "Vārds un uzvārds";
            this.colEmployeeNameXML.Name = "colEmployeeNameXML";
            this.colEmployeeNameXML.Visible = true;
            this.colEmployeeNameXML.VisibleIndex = 0;
            // 
            // colPersCodeXML
            // 
            this.colPersCodeXML.Caption = "Personas kods";
            this.colPersCodeXML.Name = "colPersCodeXML";
            this.colPersCodeXML.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPersCodeXML.Visible = true;
            this.colPersCodeXML.VisibleIndex = 1;
            // 
            // luePartnerName
            // 
            this.luePartnerName.AutoHeight = false;
            this.luePartnerName.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.luePartnerName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luePartnerName.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PhysicalPersonFirstName", "Vārds", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PartnerName", "Uzvārds"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PhysicalPersonIdentityNo", "Personas kods")});
            this.luePartnerName.DisplayMember = "PhysicalPersonFirstName";
            this.luePartnerName.DropDownRows = 15;
            this.luePartnerName.Name = "luePartnerName";
            this.luePartnerName.NullText = "";
            this.luePartnerName.ShowFooter = false;
            this.luePartnerName.ValueMember = "PartnerID";
            // 
            // luePartnerSurname
            // 
            this.luePartnerSurname.AutoHeight = false;
            this.luePartnerSurname.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.luePartnerSurname.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luePartnerSurname.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PartnerName", "Uzvārds", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PhysicalPersonFirstName", "Vārds"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PhysicalPersonIdentityNo", "Personas kods")});
            this.luePartnerSurname.DisplayMember = "PartnerName";
            this.luePartnerSurname.DropDownRows = 15;
            this.luePartnerSurname.Name = "luePartnerSurname";
            this.luePartnerSurname.NullText = "";
            this.luePartnerSurname.ShowFooter = false;
            this.luePartnerSurname.ValueMember = "PartnerID";
            // 
            // luePartnerIdentityNo
            // 
            this.luePartnerIdentityNo.AutoHeight = false;
            this.luePartnerIdentityNo.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.luePartnerIdentityNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luePartnerIdentityNo.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PhysicalPersonIdentityNo", "Personas kods", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PhysicalPersonFirstName", "Vārds"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PartnerName", "Uzvārds")});
            this.luePartnerIdentityNo.DisplayMember = "PhysicalPersonIdentityNo";
            this.luePartnerIdentityNo.DropDownRows = 15;
            this.luePartnerIdentityNo.Name = "luePartnerIdentityNo";
            this.luePartnerIdentityNo.NullText = "";
            this.luePartnerIdentityNo.ShowFooter = false;
            this.luePartnerIdentityNo.ValueMember = "PartnerID";
            // 
            // lueChair
            // 
            this.lueChair.AutoHeight = false;
            this.lueChair.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueChair.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueChair.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChairTitle", "Amats", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.lueChair.DisplayMember = "ChairTitle";
            this.lueChair.DropDownRows = 5;
            this.lueChair.Name = "lueChair";
            this.lueChair.NullText = "";
            this.lueChair.ShowFooter = false;
            this.lueChair.ValueMember = "ChairID";
            // 
            // gvEmployeeAlignmentTJ
            // 
            this.gvEmployeeAlignmentTJ.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gvEmployeeAlignmentTJ.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvEmployeeAlignmentTJ.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gvEmployeeAlignmentTJ.Appearance.Row.Options.UseFont = true;
            this.gvEmployeeAlignmentTJ.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTjName,
            this.colTjSurname,
            this.colTjIdentityNo,
            this.colTjChair,
            this.colEmployeeNameXML2});
            this.gvEmployeeAlignmentTJ.GridControl = this.gcEmployeeAlignment;
            this.gvEmployeeAlignmentTJ.Name = "gvEmployeeAlignmentTJ";
            this.gvEmployeeAlignmentTJ.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gvEmployeeAlignmentTJ.OptionsCustomization.AllowColumnMoving = false;
            this.gvEmployeeAlignmentTJ.OptionsCustomization.AllowFilter = false;
            this.gvEmployeeAlignmentTJ.OptionsCustomization.AllowSort = false;
            this.gvEmployeeAlignmentTJ.OptionsFilter.AllowFilterEditor = false;
            this.gvEmployeeAlignmentTJ.OptionsMenu.EnableColumnMenu = false;
            this.gvEmployeeAlignmentTJ.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvEmployeeAlignmentTJ.OptionsView.EnableAppearanceOddRow = true;
            this.gvEmployeeAlignmentTJ.OptionsView.ShowGroupPanel = false;
            this.gvEmployeeAlignmentTJ.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvEmployeeAlignmentTJ.OptionsView.ShowIndicator = false;
            this.gvEmployeeAlignmentTJ.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.gvEmployeeAlignmentTJ.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colEmployeeNameXML2, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvEmployeeAlignmentTJ.ShownEditor += new System.EventHandler(this.gvEmployeeAlignmentTJ_ShownEditor);
            // 
            // colTjName
            // 
            this.colTjName.Caption = "Vārds";
            this.colTjName.ColumnEdit = this.luePartnerName;
            this.colTjName.FieldName = "PartnerID";
            this.colTjName.Name = "colTjName";
            this.colTjName.Visible = true;
            this.colTjName.VisibleIndex = 0;
            this.colTjName.Width = 200;
            // 
            // colTjSurname
            // 
            this.colTjSurname.Caption = "Uzvārds";
            this.colTjSurname.ColumnEdit = this.luePartnerSurname;
            this.colTjSurname.FieldName = "PartnerID";
            this.colTjSurname.Name = "colTjSurname";
            this.colTjSurname.Visible = true;
            this.colTjSurname.VisibleIndex = 1;
            this.colTjSurname.Width = 202;
            // 
            // colTjIdentityNo
            // 
            this.colTjIdentityNo.Caption = "Personas kods";
            this.colTjIdentityNo.ColumnEdit = this.luePartnerIdentityNo;
            this.colTjIdentityNo.FieldName = "PartnerID";
            this.colTjIdentityNo.Name = "colTjIdentityNo";
            this.colTjIdentityNo.Visible = true;
            this.colTjIdentityNo.VisibleIndex = 2;
            this.colTjIdentityNo.Width = 160;
            // 
            // colTjChair
            // 
            this.colTjChair.Caption = "Amats";
            this.colTjChair.ColumnEdit = this.lueChair;
            this.colTjChair.FieldName = "ChairID";
            this.colTjChair.Name = "colTjChair";
            this.colTjChair.Visible = true;
            this.colTjChair.VisibleIndex = 3;
            this.colTjChair.Width = 206;
            // 
            // colEmployeeNameXML2
            // 
            this.colEmployeeNameXML2.Caption = "Vārds un uzvārds";
            this.colEmployeeNameXML2.Name = "colEmployeeNameXML2";
            // 
            // UCIncomeTaxDiscountImportStep2
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.gridSplitContainer);
            this.Name = "UCIncomeTaxDiscountImportStep2";
            this.Size = new System.Drawing.Size(770, 345);
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer)).EndInit();
            this.gridSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcEmployeeAlignment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmployeeAlignment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerSurname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerIdentityNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueChair)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmployeeAlignmentTJ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DevExpress.XtraEditors.LabelControl lblUsername;
        public DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridSplitContainer gridSplitContainer;
        public DevExpress.XtraGrid.GridControl gcEmployeeAlignment;
        public DevExpress.XtraGrid.Views.Grid.GridView gvEmployeeAlignment;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeeNameXML;
        private DevExpress.XtraGrid.Columns.GridColumn colPersCodeXML;
        private DevExpress.XtraGrid.Views.Grid.GridView gvEmployeeAlignmentTJ;
        private DevExpress.XtraGrid.Columns.GridColumn colTjName;
        private DevExpress.XtraGrid.Columns.GridColumn colTjIdentityNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luePartnerName;
        private DevExpress.XtraGrid.Columns.GridColumn colTjSurname;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luePartnerSurname;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luePartnerIdentityNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTjChair;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueChair;
        private DevExpress.XtraGrid.Columns.GridColumn colEmployeeNameXML2;
    }
}
