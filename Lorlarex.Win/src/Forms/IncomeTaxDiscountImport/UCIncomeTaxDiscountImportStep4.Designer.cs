namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    partial class UCIncomeTaxDiscountImportStep4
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
            this.lblResult = new DevExpress.XtraEditors.LabelControl();
            this.gcEmployeeAlignment = new DevExpress.XtraGrid.GridControl();
            this.gvEmployeeAlignmentTJ = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTjName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luePartnerName = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTjSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luePartnerSurname = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTjIdentityNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luePartnerIdentityNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTjChair = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lueChair = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.btnExportExcel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmployeeAlignment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmployeeAlignmentTJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerSurname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerIdentityNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueChair)).BeginInit();
            this.SuspendLayout();
            // 
            // lblResult
            // 
            this.lblResult.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblResult.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblResult.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblResult.Location = new System.Drawing.Point(294, 14);
            this.lblResult.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(202, 16);
            this.lblResult.TabIndex = 97;
            this.lblResult.Text = "Izmaiņas veiktas šiem darbiniekiem";
            // 
            // gcEmployeeAlignment
            // 
            this.gcEmployeeAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcEmployeeAlignment.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcEmployeeAlignment.Location = new System.Drawing.Point(0, 43);
            this.gcEmployeeAlignment.MainView = this.gvEmployeeAlignmentTJ;
            this.gcEmployeeAlignment.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcEmployeeAlignment.Name = "gcEmployeeAlignment";
            this.gcEmployeeAlignment.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.luePartnerName,
            this.luePartnerSurname,
            this.luePartnerIdentityNo,
            this.lueChair});
            this.gcEmployeeAlignment.Size = new System.Drawing.Size(770, 302);
            this.gcEmployeeAlignment.TabIndex = 98;
            this.gcEmployeeAlignment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEmployeeAlignmentTJ});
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
            this.colTjChair});
            this.gvEmployeeAlignmentTJ.GridControl = this.gcEmployeeAlignment;
            this.gvEmployeeAlignmentTJ.Name = "gvEmployeeAlignmentTJ";
            this.gvEmployeeAlignmentTJ.OptionsBehavior.Editable = false;
            this.gvEmployeeAlignmentTJ.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gvEmployeeAlignmentTJ.OptionsCustomization.AllowColumnMoving = false;
            this.gvEmployeeAlignmentTJ.OptionsCustomization.AllowFilter = false;
            this.gvEmployeeAlignmentTJ.OptionsFilter.AllowFilterEditor = false;
            this.gvEmployeeAlignmentTJ.OptionsMenu.EnableColumnMenu = false;
            this.gvEmployeeAlignmentTJ.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvEmployeeAlignmentTJ.OptionsView.EnableAppearanceOddRow = true;
            this.gvEmployeeAlignmentTJ.OptionsView.ShowGroupPanel = false;
            this.gvEmployeeAlignmentTJ.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvEmployeeAlignmentTJ.OptionsView.ShowIndicator = false;
            this.gvEmployeeAlignmentTJ.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.gvEmployeeAlignmentTJ.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTjSurname, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colTjName
            // 
            this.colTjName.Caption = "Vārds";
            this.colTjName.ColumnEdit = this.luePartnerName;
            this.colTjName.FieldName = "PartnerID";
            this.colTjName.Name = "colTjName";
            this.colTjName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colTjName.Visible = true;
            this.colTjName.VisibleIndex = 0;
            this.colTjName.Width = 200;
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
            // colTjSurname
            // 
            this.colTjSurname.Caption = "Uzvārds";
            this.colTjSurname.ColumnEdit = this.luePartnerSurname;
            this.colTjSurname.FieldName = "PartnerID";
            this.colTjSurname.Name = "colTjSurname";
            this.colTjSurname.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colTjSurname.Visible = true;
            this.colTjSurname.VisibleIndex = 1;
            this.colTjSurname.Width = 202;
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
            // colTjIdentityNo
            // 
            this.colTjIdentityNo.Caption = "Personas kods";
            this.colTjIdentityNo.ColumnEdit = this.luePartnerIdentityNo;
            this.colTjIdentityNo.FieldName = "PartnerID";
            this.colTjIdentityNo.Name = "colTjIdentityNo";
            this.colTjIdentityNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colTjIdentityNo.Visible = true;
            this.colTjIdentityNo.VisibleIndex = 2;
            this.colTjIdentityNo.Width = 160;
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
            // colTjChair
            // 
            this.colTjChair.Caption = "Amats";
            this.colTjChair.ColumnEdit = this.lueChair;
            this.colTjChair.FieldName = "ChairID";
            this.colTjChair.Name = "colTjChair";
            this.colTjChair.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colTjChair.Visible = true;
            this.colTjChair.VisibleIndex = 3;
            this.colTjChair.Width = 206;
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
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportExcel.Image = global::Lorlarex.Win.Properties.Resources.Eksportss;
            this.btnExportExcel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnExportExcel.Location = new System.Drawing.Point(743, 13);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(23, 23);
            this.btnExportExcel.TabIndex = 99;
            this.btnExportExcel.ToolTip = "Eksportēt uz Excel";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // UCIncomeTaxDiscountImportStep4
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.gcEmployeeAlignment);
            this.Controls.Add(this.lblResult);
            this.Name = "UCIncomeTaxDiscountImportStep4";
            this.Size = new System.Drawing.Size(770, 345);
            ((System.ComponentModel.ISupportInitialize)(this.gcEmployeeAlignment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmployeeAlignmentTJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerSurname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luePartnerIdentityNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueChair)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DevExpress.XtraEditors.LabelControl lblResult;
        public DevExpress.XtraGrid.GridControl gcEmployeeAlignment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvEmployeeAlignmentTJ;
        private DevExpress.XtraGrid.Columns.GridColumn colTjName;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luePartnerName;
        private DevExpress.XtraGrid.Columns.GridColumn colTjSurname;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luePartnerSurname;
        private DevExpress.XtraGrid.Columns.GridColumn colTjIdentityNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luePartnerIdentityNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTjChair;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueChair;
        private DevExpress.XtraEditors.SimpleButton btnExportExcel;
    }
}
