/*
 * Shows the saved special-regime VAT reports in a read-only grid sorted by name, each with its
 * period as text. A double-click on a row and the open button both go through openFocusedReport.
 * It reads the hidden ID of the focused row, loads that report from dataConn and closes with OK,
 * while cancel closes with Cancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorlarex.Data;

namespace Lorlarex.InteropUC.Content
{
    /// <summary>
    /// Lists the saved special-regime reports; the one chosen (double-click or OK) becomes toAdd.
    /// </summary>
    public partial class OpenReportSpecial : XtraForm
    {
        private LorlarexEntities dataConn { get; set; }
        public repVATdeclarationAppReportSpecial toAdd { get; set; }

        public OpenReportSpecial(LorlarexEntities dataConn, ref repVATdeclarationAppReportSpecial app, ref repVATdeclarationAppReportSpecial appToOpen)
        {
            InitializeComponent();
            this.dataConn = dataConn;

            // The same list and period text as the save dialog (VatDeclarationAppReportSpecial).
            this.ucReports.gcSimple.DataSource = (from d in dataConn.repVATdeclarationAppReportSpecial where d != null orderby d.ReportName select d)
                .ToList().Select(c => new
                {
                    // Property order fixes the column order: ReportID, ReportName, IntervalText.
                    // IntervalText compares only the months, so a January-to-March period shows
                    // the year, January and March, and a January-only period shows the year and
                    // January.
                    c.ReportID,
                    c.ReportName,
                    IntervalText = c.IntervalFrom.Value.Month == c.IntervalTo.Value.Month
                                ? string.Format("{0:yyyy.} gada {1:MMMM}", c.IntervalFrom.Value, c.IntervalFrom.Value)
                                : string.Format("{0:yyyy.} gada {1:MMMM}{2: - MMMM}", c.IntervalFrom.Value, c.IntervalFrom.Value, c.IntervalTo.Value)
                }).ToList();
            // The ID column is hidden but stays in each row object for openFocusedReport.
            this.ucReports.gvSimple.Columns[0].Visible = false;
            this.ucReports.gvSimple.Columns[1].Caption = "Nosaukums";
            this.ucReports.gvSimple.Columns[2].Caption = "Taksācijas periods";
            this.ucReports.gvSimple.OptionsBehavior.Editable = false;
            this.ucReports.gvSimple.OptionsMenu.EnableColumnMenu = false;
            this.ucReports.gvSimple.RowClick += gvSimple_RowClick;
        }

        void gvSimple_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only a double-click opens a report; a single click just moves focus.
            if (e.Clicks > 1)
                openFocusedReport();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            openFocusedReport();
        }

        void openFocusedReport()
        {
            object rowObj = this.ucReports.gvSimple.GetFocusedRow();
            // An empty grid has no focused row, so the dialog stays open.
            if (rowObj == null)
                return;
            // Rows are anonymous objects, so the ID is read by reflection.
            int reportID = (int)rowObj.GetType().GetProperty("ReportID").GetValue(rowObj, null);
            toAdd = dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportID == reportID);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
