/*
 * Hosts a WinForms control for a VAT special-regime declaration, showing two banded grids on tabs,
 * one for Latvia and one for the EU. The database constructor runs its setup in a fixed order. It
 * stores the entity context and export flag, builds the designer controls and calls InitData. It
 * then creates a glyph button editor, prepares both grids' columns and defaults the date range to
 * the previous month. Last, InitGridsAndOtherData copies those dates into currentReport, if one is
 * set, and binds the two field lists to the grids. The dates must be assigned first because that
 * method casts both date editors' EditValue to DateTime.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTab;
using Lorlarex.Data;
using Lorlarex.InteropUC.Controls;
using Lorlarex.InteropUC.Content.VatDeclaration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Lorlarex.InteropUC.Content
{
    public partial class ccVatDeclaration : XtraUserControl
    {
        /// <summary>
        /// Backing field for EditorStateActive. Assigning it directly skips the editStateChanged
        /// notification.
        /// </summary>
        private bool _editorStateActive;
        /// <summary>
        /// Set only by the database constructor, so it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private LorlarexEntities dataConn;
        /// <summary>
        /// Created in code after InitializeComponent rather than by the designer, so it exists only
        /// on the database constructor path.
        /// </summary>
        public RepositoryItemButtonEdit btnOpenDoc;
        private IContainer components;
        private Bar bar1;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem biNew;
        private BarButtonItem biOpen;
        private BarButtonItem biExportToXml;
        private PanelControl panelControl2;
        private Label label4;
        private TextBox textBox1;
        private Label label3;
        private PanelControl panelControl1;
        private SimpleButton btnCalculate;
        private DateEdit deDateTo;
        private Label label2;
        private DateEdit deDateFrom;
        private Label label1;
        private MyCheckEdit chkDecember;
        private MyCheckEdit chkNovember;
        private MyCheckEdit chkOctober;
        private MyCheckEdit chkSeptember;
        private MyCheckEdit chkAugust;
        private MyCheckEdit chkJuly;
        private MyCheckEdit chkJune;
        private MyCheckEdit chkMay;
        private MyCheckEdit chkApril;
        private MyCheckEdit chkMarch;
        private MyCheckEdit chkFebruary;
        private MyCheckEdit chkJanuary;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage tpFromLatvia;
        private UCAdvancedBandedGridControlWithNavigator ucFromLatvia;
        private XtraTabPage tpFromEU;
        private UCAdvancedBandedGridControlWithNavigator ucFromEU;
        private RepositoryItemToggleSwitch repositoryItemToggleSwitch1;
        private RepositoryItemToggleSwitch repositoryItemToggleSwitch2;
        private RepositoryItemToggleSwitch repositoryItemToggleSwitch3;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private BarButtonItem barButtonItem6;
        private BarButtonItem biSave;
        private HyperLinkEdit lblReportName;
        private BackgroundWorker bgworker;
        private MarqueeProgressBarControl progressBar;
        public BarButtonItem biSpecification;
        public BarManager barManager;
        private BarSubItem barSubItem1;
        private BarButtonItem biExportToExcel;
        private BarCheckItem biReCalculate;

        public bool EditorStateActive
        {
            get { return _editorStateActive; }
            // Raises editStateChanged on every assignment, even when the value does not change.
            // The null-conditional call skips the event when nothing is subscribed.
            set
            {
                _editorStateActive = value;
                editStateChanged?.Invoke(value);
            }
        }

        public event ValueChangedEventHandler editStateChanged;
        public repVATdeclarationAppReportSpecial currentReport { get; set; }
        public RepositoryItemLookUpEdit cboPartnerList { get; set; }
        public List<repVATdeclarationAppReportSpecialField> blDeclarationReportSpecialField2 { get; set; }
        public List<repVATdeclarationAppReportSpecialField> blDeclarationReportSpecialField1 { get; set; }
        public List<cPartnerList> dsPartnerList { get; set; }
        public List<cPartnerList> dsVatList { get; set; }
        public object dsFromLatvia { get; set; }
        public List<object> dsCountry { get; set; }
        public object dsFinDocList { get; set; }
        public bool exportEnabled { get; set; }
        /// <summary>
        /// Only builds the designer controls and removes the tab border. It does not call InitData,
        /// set the dates or bind the grids.
        /// </summary>
        public ccVatDeclaration()
        {
            this.InitializeComponent();
            this.xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }

        public ccVatDeclaration(LorlarexEntities db, bool exportEnabled)
        {
            this.dataConn = db;
            this.exportEnabled = exportEnabled;

            InitializeComponent();


            InitData();

            this.btnOpenDoc = new RepositoryItemButtonEdit();
            this.btnOpenDoc.TextEditStyle = TextEditStyles.DisableTextEditor;
            // Reuses the editor's first button, the one it is indexed here by position, and
            // switches it to a glyph so it can show an image.
            this.btnOpenDoc.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            var resources = new ComponentResourceManager(typeof(ccVatDeclaration));
            // Takes the image stored under the biOpen toolbar item's resource key, so the grid
            // button matches the Open command.
            this.btnOpenDoc.Buttons[0].Image = ((Image)(resources.GetObject("biOpen.Glyph")));
            this.btnOpenDoc.Buttons[0].Width = 15;

            InitBandedGridViewColumns(ucFromLatvia.gvAdvBanded);
            InitBandedGridViewColumns(ucFromEU.gvAdvBanded);

            DateTime n = DateTime.Now;
            // Chooses the previous month of the current year. For example, if the month is 5, the
            // range runs from day 1 of month 4 to DaysInMonth(year, 4), which is 30. When the
            // month is 1 the expression stays on month 1 of the same year.
            DateTime dateFrom = new DateTime(n.Year, (n.Month == 1) ? 1 : n.Month - 1, 1);

            this.deDateFrom.EditValue = dateFrom;
            this.deDateTo.EditValue = new DateTime(n.Year, (n.Month == 1) ? 1 : n.Month - 1, DateTime.DaysInMonth(n.Year, (n.Month == 1) ? 1 : n.Month - 1));

            InitGridsAndOtherData();
        }

        /// <summary>
        /// init grid control items and other data
        /// </summary>
        private void InitGridsAndOtherData()
        {

            if (currentReport != null)
            {
                // The casts assume both date editors hold DateTime values, as the constructor sets
                // them just before this call.
                currentReport.IntervalFrom = (DateTime)deDateFrom.EditValue;
                currentReport.IntervalTo = (DateTime)deDateTo.EditValue;

                this.lblReportName.Text = currentReport.ReportName;
            }
            else
            {
                // Used as the default caption when no report is loaded.
                this.lblReportName.Text = "PVN īpašā režīma deklarācija";
            }

            // BeginUpdate and EndUpdate wrap the DataSource change so the grid applies it in one
            // batch, and Refresh then redraws it.
            this.ucFromLatvia.gcAdvBanded.BeginUpdate();
            this.ucFromLatvia.gcAdvBanded.DataSource = blDeclarationReportSpecialField1;
            this.ucFromLatvia.gcAdvBanded.EndUpdate();
            this.ucFromLatvia.gcAdvBanded.Refresh();


            this.ucFromEU.gcAdvBanded.BeginUpdate();
            this.ucFromEU.gcAdvBanded.DataSource = blDeclarationReportSpecialField2;
            this.ucFromEU.gcAdvBanded.EndUpdate();
            this.ucFromEU.gcAdvBanded.Refresh();

            ((GridColumn)this.ucFromLatvia.gvAdvBanded.Columns["Button"]).Width = 15;
            ((GridColumn)this.ucFromEU.gvAdvBanded.Columns["Button"]).Width = 15;

            // Runs last, after both grids have their data sources.
            InitCheckBoxes();
        }
    }
}
