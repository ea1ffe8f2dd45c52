namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    partial class UCIncomeTaxDiscountImportStep3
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.gridSplitContainer = new DevExpress.XtraGrid.GridSplitContainer();
            this.gcTaxDiscountType = new DevExpress.XtraGrid.GridControl();
            this.gvTaxDiscountType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaxDiscountTypeXml = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lueTaxDiscountType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.chkPension = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lueAmount = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gvTaxDiscountTypeTj = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaxDiscountTypeTj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPensionTj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountTj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDiscountTypeXml2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer)).BeginInit();
            this.gridSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTaxDiscountType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxDiscountType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTaxDiscountType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxDiscountTypeTj)).BeginInit();
            this.SuspendLayout();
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
            this.labelControl1.TabIndex = 97;
            this.labelControl1.Text = "Informācija Examplesoft sistēmā";
            // 
            // lblUsername
            // 
            this.lblUsername.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblUsername.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblUsername.Location = new System.Drawing.Point(107, 19);
            this.lblUsername.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(141, 16);
            this.lblUsername.TabIndex = 96;
            this.lblUsername.Text = "Informācija importa failā";
            // 
            // gridSplitContainer
            // 
            this.gridSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSplitContainer.Grid = this.gcTaxDiscountType;
            this.gridSplitContainer.Horizontal = true;
            this.gridSplitContainer.Location = new System.Drawing.Point(0, 43);
            this.gridSplitContainer.Name = "gridSplitContainer";
            this.gridSplitContainer.Panel1.AutoScroll = true;
            this.gridSplitContainer.Panel1.Controls.Add(this.gcTaxDiscountType);
            this.gridSplitContainer.Panel2.AutoScroll = true;
            this.gridSplitContainer.Size = new System.Drawing.Size(770, 302);
            this.gridSplitContainer.SplitterPosition = 500;
            this.gridSplitContainer.SynchronizeExpandCollapse = DevExpress.Utils.DefaultBoolean.True;
            this.gridSplitContainer.SynchronizeFocusedRow = DevExpress.Utils.DefaultBoolean.True;
            this.gridSplitContainer.SynchronizeScrolling = DevExpress.Utils.DefaultBoolean.True;
            this.gridSplitContainer.SynchronizeViews = DevExpress.Utils.DefaultBoolean.False;
            this.gridSplitContainer.TabIndex = 98;
            // 
            // gcTaxDiscountType
            // 
            this.gcTaxDiscountType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcTaxDiscountType.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcTaxDiscountType.Location = new System.Drawing.Point(0, 0);
            this.gcTaxDiscountType.MainView = this.gvTaxDiscountType;
            this.gcTaxDiscountType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcTaxDiscountType.Name = "gcTaxDiscountType";
            this.gcTaxDiscountType.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lueTaxDiscountType,
            this.chkPension,
            this.lueAmount});
            this.gcTaxDiscountType.Size = new System.Drawing.Size(770, 302);
            this.gcTaxDiscountType.TabIndex = 16;
            this.gcTaxDiscountType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTaxDiscountType,
            this.gvTaxDiscountTypeTj});
            // 
            // gvTaxDiscountType
            // 
            this.gvTaxDiscountType.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gvTaxDiscountType.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvTaxDiscountType.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gvTaxDiscountType.Appearance.Row.Options.UseFont = true;
            this.gvTaxDiscountType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTaxDiscountTypeXml});
            this.gvTaxDiscountType.GridControl = this.gcTaxDiscountType;
            this.gvTaxDiscountType.Name = "gvTaxDiscountType";
            this.gvTaxDiscountType.OptionsBehavior.Editable = false;
            this.gvTaxDiscountType.OptionsCustomization.AllowColumnMoving = false;
            this.gvTaxDiscountType.OptionsCustomization.AllowFilter = false;
            this.gvTaxDiscountType.OptionsFilter.AllowFilterEditor = false;
            this.gvTaxDiscountType.OptionsMenu.EnableColumnMenu = false;
            this.gvTaxDiscountType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvTaxDiscountType.OptionsView.EnableAppearanceOddRow = true;
            this.gvTaxDiscountType.OptionsView.ShowGroupPanel = false;
            this.gvTaxDiscountType.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvTaxDiscountType.OptionsView.ShowIndicator = false;
            this.gvTaxDiscountType.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
            this.gvTaxDiscountType.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTaxDiscountTypeXml, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvTaxDiscountType.EndSorting += new System.EventHandler(this.gvTaxDiscountType_EndSorting);
            // 
            // colTaxDiscountTypeXml
            // 
            this.colTaxDiscountTypeXml.Caption = "Atvieglojuma nosaukums";
            this.colTaxDiscountTypeXml.FieldName = "TitleXml";
            this.colTaxDiscountTypeXml.Name = "colTaxDiscountTypeXml";
            this.colTaxDiscountTypeXml.Visible = true;
            this.colTaxDiscountTypeXml.VisibleIndex = 0;
            // 
            // lueTaxDiscountType
            // 
            this.lueTaxDiscountType.AutoHeight = false;
            this.lueTaxDiscountType.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueTaxDiscountType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueTaxDiscountType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Title", "Nosaukums"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Amount", "Summa", 20, DevExpress.Utils.FormatType.Numeric, "n2", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("OrderNo", "Sakārotjums", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.lueTaxDiscountType.DisplayMember = "Title";
            this.lueTaxDiscountType.DropDownRows = 15;
            this.lueTaxDiscountType.Name = "lueTaxDiscountType";
            this.lueTaxDiscountType.NullText = "";
            this.lueTaxDiscountType.ShowFooter = false;
            this.lueTaxDiscountType.ValueMember = "TypeID";
            // 
            // chkPension
            // 
            this.chkPension.AllowFocused = false;
            this.chkPension.AutoHeight = false;
            this.chkPension.Caption = "Pensionārs";
            this.chkPension.Name = "chkPension";
            // 
            // lueAmount
            // 
            this.lueAmount.AutoHeight = false;
            this.lueAmount.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lueAmount.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueAmount.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Title", "Nosaukmus"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Amount", "Summa", 20, DevExpress.Utils.FormatType.Numeric, "", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("OrderNo", "", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.lueAmount.DisplayFormat.FormatString = "n2";
            this.lueAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.lueAmount.DisplayMember = "Amount";
            this.lueAmount.DropDownRows = 15;
            this.lueAmount.Name = "lueAmount";
            this.lueAmount.NullText = "";
            this.lueAmount.ShowFooter = false;
            this.lueAmount.ValueMember = "TypeID";
            // 
            // gvTaxDiscountTypeTj
            // 
            this.gvTaxDiscountTypeTj.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gvTaxDiscountTypeTj.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvTaxDiscountTypeTj.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gvTaxDiscountTypeTj.Appearance.Row.Options.UseFont = true;
            this.gvTaxDiscountTypeTj.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTaxDiscountTypeTj,
            this.colPensionTj,
            this.colAmountTj,
            this.colTaxDiscountTypeXml2});
            this.gvTaxDiscountTypeTj.GridControl = this.gcTaxDiscountType;
            this.gvTaxDiscountTypeTj.Name = "gvTaxDiscountTypeTj";
            this.gvTaxDiscountTypeTj.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gvTaxDiscountTypeTj.OptionsCustomization.AllowColumnMoving = false;
            this.gvTaxDiscountTypeTj.OptionsCustomization.AllowFilter = false;
            this.gvTaxDiscountTypeTj.OptionsCustomization.AllowSort = false;
            this.gvTaxDiscountTypeTj.OptionsFilter.AllowFilterEditor = false;
            this.gvTaxDiscountTypeTj.OptionsMenu.EnableColumnMenu = false;
            this.gvTaxDiscountTypeTj.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvTaxDiscountTypeTj.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvTaxDiscountTypeTj.OptionsView.EnableAppearanceOddRow = true;
            this.gvTaxDiscountTypeTj.OptionsView.ShowGroupPanel = false;
            this.gvTaxDiscountTypeTj.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvTaxDiscountTypeTj.OptionsView.ShowIndicator = false;
            this.gvTaxDiscountTypeTj.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // colTaxDiscountTypeTj
            // 
            this.colTaxDiscountTypeTj.Caption = "Atvieglojuma nosaukums";
            this.colTaxDiscountTypeTj.ColumnEdit = this.lueTaxDiscountType;
            this.colTaxDiscountTypeTj.FieldName = "TypeID";
            this.colTaxDiscountTypeTj.Name = "colTaxDiscountTypeTj";
            this.colTaxDiscountTypeTj.Visible = true;
            this.colTaxDiscountTypeTj.VisibleIndex = 0;
            this.colTaxDiscountTypeTj.Width = 200;
            // 
            // colPensionTj
            // 
            this.colPensionTj.Caption = "Pensionārs";
            this.colPensionTj.ColumnEdit = this.chkPension;
            this.colPensionTj.FieldName = "Pension";
            this.colPensionTj.Name = "colPensionTj";
            this.colPensionTj.Visible = true;
            this.colPensionTj.VisibleIndex = 1;
            // 
            // colAmountTj
            // 
            this.colAmountTj.Caption = "Summa";
            this.colAmountTj.ColumnEdit = this.lueAmount;
            this.colAmountTj.DisplayFormat.FormatString = "n2";
            this.colAmountTj.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAmountTj.FieldName = "TypeID";
            this.colAmountTj.Name = "colAmountTj";
            this.colAmountTj.Visible = true;
            this.colAmountTj.VisibleIndex = 2;
            // 
            // colTaxDiscountTypeXml2
            // 
            this.colTaxDiscountTypeXml2.Caption = "Atvieglojuma nosaukums";
            this.colTaxDiscountTypeXml2.FieldName = "TitleXml";
            this.colTaxDiscountTypeXml2.Name = "colTaxDiscountTypeXml2";
            // 
            // UCIncomeTaxDiscountImportStep3
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.gridSplitContainer);
            this.Name = "UCIncomeTaxDiscountImportStep3";
            this.Size = new System.Drawing.Size(770, 345);
            ((System.ComponentModel.ISupportInitialize)(this.gridSplitContainer)).EndInit();
            this.gridSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTaxDiscountType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxDiscountType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTaxDiscountType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTaxDiscountTypeTj)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public DevExpress.XtraEditors.LabelControl labelControl1;
        public DevExpress.XtraEditors.LabelControl lblUsername;
        private DevExpress.XtraGrid.GridSplitContainer gridSplitContainer;
        public DevExpress.XtraGrid.GridControl gcTaxDiscountType;
        public DevExpress.XtraGrid.Views.Grid.GridView gvTaxDiscountType;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDiscountTypeXml;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueTaxDiscountType;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTaxDiscountTypeTj;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDiscountTypeTj;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkPension;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colPensionTj;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountTj;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDiscountTypeXml2;
    }
}
