/*
 * Part of the VAT declaration control that handles background-load completion, busy-state
 * toggling, month checkboxes and export. When the background worker finishes, the grids are filled
 * and the controls that startProgressBar disabled are enabled again. InitCheckBoxes fills in a
 * default date range if none is set and ticks the month boxes that fall inside it. The two export
 * handlers share the exportEnabled gate and a save dialog. The XML path gathers header values from
 * database lookup tables and passes them to expVatDeclarationSpecal, while the Excel path writes
 * out whichever banded grid is visible.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Lorlarex.Data;
using Lorlarex.InteropUC.Controls;
using Lorlarex.InteropUC.layout;
using Lorlarex.Win.Forms.MessageBox;


namespace Lorlarex.InteropUC.Content
{
    public partial class ccVatDeclaration : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Fills the grids first and only then re-enables the controls, so the user never works
        /// with an unlocked form that still holds stale data. If the event arrives off the UI
        /// thread, both steps are marshalled through two separate synchronous Invoke calls in that
        /// order.
        /// </summary>
        private void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { this.InitGridsAndOtherData(); }));
                this.Invoke(new Action(() => { this.stopProgressBar(); }));
                return;
            }
            InitGridsAndOtherData();
            this.stopProgressBar();
        }

        /// <summary>
        /// Defaults empty editors to the whole of the previous month. If the current month is 3,
        /// the range is day 1 to the last day of month 2 in the current year, and DaysInMonth gives
        /// 28 or 29. Values the user has already set are kept because of the ?? operator.
        /// </summary>
        private void InitCheckBoxes()
        {
            DateTime now = System.DateTime.Now;
            DateTime d1 = new DateTime(now.Year, now.Month == 1 ? 1 : now.Month - 1, 1);
            deDateFrom.EditValue = deDateFrom.EditValue ?? d1;
            deDateTo.EditValue = deDateTo.EditValue ??
                new DateTime(now.Year, now.Month == 1 ? 1 : now.Month - 1, System.DateTime.DaysInMonth(now.Year, now.Month == 1 ? 1 : now.Month - 1));

            DateTime frm = (DateTime)deDateFrom.EditValue;
            DateTime to = (DateTime)deDateTo.EditValue;

            // A range that starts in an earlier year is clamped to the start of the end year,
            // because the checkboxes stand for the twelve months of a single year.
            if (frm.Year < to.Year)
                frm = new DateTime(to.Year, 1, 1);

            // Every box is set explicitly, checked or unchecked, so ticks left over from an
            // earlier range are cleared. For months 3 to 5, boxes 3, 4 and 5 are ticked and the
            // other nine are cleared. If the start month is later than the end month, no box is
            // ticked.
            for(int i=1;i<=12;i++)
            {
               if(frm.Month <= i && i <= to.Month)
                {
                    setCheckboxCheck(i, true);
                }
                else
                {
                    setCheckboxCheck(i, false);
                }
            }

            // The year shown next to the checkboxes is always taken from the end date.
            textBox1.Text = to.Year.ToString();
        }

        /// <summary>
        /// Maps a month number from 1 to 12 to its checkbox. There is no default case, so any other
        /// number is silently ignored.
        /// </summary>
        private void setCheckboxCheck(int month, bool chk)
        {
            switch(month)
            {
                case 1:
                    this.chkJanuary.Checked = chk;
                    break;
                case 2:
                    this.chkFebruary.Checked = chk;
                    break;
                case 3:
                    this.chkMarch.Checked = chk;
                    break;
                case 4:
                    this.chkApril.Checked = chk;
                    break;
                case 5:
                    this.chkMay.Checked = chk;
                    break;
                case 6:
                    this.chkJune.Checked = chk;
                    break;
                case 7:
                    this.chkJuly.Checked = chk;
                    break;
                case 8:
                    this.chkAugust.Checked = chk;
                    break;
                case 9:
                    this.chkSeptember.Checked = chk;
                    break;
                case 10:
                    this.chkOctober.Checked = chk;
                    break;
                case 11:
                    this.chkNovember.Checked = chk;
                    break;
                case 12:
                    this.chkDecember.Checked = chk;
                    break;
            }
        }
        /// <summary>
        /// Reverses startProgressBar by stopping the marquee, clearing the wait cursor and
        /// re-enabling the same set of panels, tabs, user controls and the top bar dock.
        /// </summary>
        private void stopProgressBar()
        {
            progressBar.UseWaitCursor = false;
            progressBar.Properties.Stopped = true;
            this.panelControl1.Enabled = true;
            this.panelControl2.Enabled = true;
            this.xtraTabControl1.Enabled = true;
            this.ucFromEU.Enabled = true;
            this.ucFromLatvia.Enabled = true;
            barDockControlTop.Enabled = true;
        }
        /// <summary>
        /// Puts the form into a busy state by disabling the input panels, tabs, both data user
        /// controls and the toolbar dock, so filters cannot change while background work runs.
        /// </summary>
        private void startProgressBar()
        {
            progressBar.Properties.Stopped = false;
            progressBar.UseWaitCursor = true;
            barDockControlTop.Enabled = false;
            this.panelControl1.Enabled = false;
            this.panelControl2.Enabled = false;
            this.xtraTabControl1.Enabled = false;
            this.ucFromEU.Enabled = false;
            this.ucFromLatvia.Enabled = false;
        }

        private void biExportToXml_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Export is refused outright when exportEnabled is false, and no dialog is shown.
            if (!exportEnabled)
            {
                LorlarexMessageBox.Show("Datu eksports un imports pieejams tikai pilnajā versijā!", "Lorlarex", LorlarexMessageBoxIcon.Warning, LorlarexMessageBoxButtons.OK);
                return;
            }

            DateTime dtFrom;
            // The dates are parsed from the editors' displayed Text, not from EditValue, so they
            // follow the current culture's parsing. If either date is blank or unparsable, the
            // export stops and focus moves to that editor.
            if (!DateTime.TryParse(deDateFrom.Text, out dtFrom))
            {
                LorlarexMessageBox.Show("Lūdzu norādiet sākuma datumu!", "Lorlarex", LorlarexMessageBoxIcon.Warning, LorlarexMessageBoxButtons.OK);
                deDateFrom.Focus();
                return;
            }

            DateTime dtTo;
            if (!DateTime.TryParse(deDateTo.Text, out dtTo))
            {
                LorlarexMessageBox.Show("Lūdzu norādiet beigu datumu!", "Lorlarex", LorlarexMessageBoxIcon.Warning, LorlarexMessageBoxButtons.OK);
                deDateTo.Focus();
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.DefaultExt = "xml";
            saveFileDialog.Filter = "XML faili (*.xml) | *.xml |Visi faili (*.*)|*.*";
            // The suggested file name comes from the currently loaded report, if there is one.
            if (currentReport != null)
            {
                saveFileDialog.FileName = currentReport.ReportName;
            }

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Each lookup runs its FirstOrDefault query twice: once to test for a row, then
                // again to read it. An empty string is used when the row is absent.
                string appDeveloper = (dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 28) != null ? dataConn.tjdDatabasePublicData.FirstOrDefault(d => d.DataID == 28).Description : "");

                // The current user's row is found by matching LoginName against the UserID in the
                // Entity Framework connection string. This relies on the connection using SQL
                // login credentials.
                SqlConnectionStringBuilder sqlConsStringBuilder = new SqlConnectionStringBuilder(dataConn.Database.Connection.ConnectionString);
                int usrID = dataConn.tjdUsers.FirstOrDefault(u => u.LoginName == sqlConsStringBuilder.UserID).UserID;

                string companyName = (dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 50) != null ? dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 50).Value : "");
                // The value for DataID 51 is appended after a space only when that row exists.
                // Otherwise the company name is the DataID 50 value alone.
                companyName = companyName + (dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 51) != null ? " " + dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 51).Value : "");
                string company_amid = (dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 54) != null ? dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 54).Value : "");
                string company_regnumber = (dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 52) != null ? dataConn.tjdDatabaseUserData.FirstOrDefault(d => d.UserID == usrID && d.DataID == 52).Value : "");

                // ExportXmlToEds writes the file and returns a message. A null or empty message
                // means success, and any other text is shown to the user as is.
                string message = Lorlarex.InteropUC.Export.expVatDeclarationSpecal.ExportXmlToEds(appDeveloper, companyName, company_regnumber, company_amid, dtFrom, dtTo, blDeclarationReportSpecialField1, blDeclarationReportSpecialField2, saveFileDialog.FileName.ToString(), this.dataConn);
                if (!string.IsNullOrEmpty(message))
                {
                    LorlarexMessageBox.Show(message, "Lorlarex", LorlarexMessageBoxIcon.None, LorlarexMessageBoxButtons.OK);
                }
                else
                {
                    if (LorlarexMessageBox.Show("Datu eksports veiksmīgs! Vēlaties atvērt tā atrašanās vietu?", "Lorlarex", LorlarexMessageBoxIcon.Asterisk, LorlarexMessageBoxButtons.YesNo) == DialogResult.Yes)
                        Process.Start(Path.GetDirectoryName(saveFileDialog.FileName));
                }
            }

        

        }

        private void biExportToExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!exportEnabled)
            {
                LorlarexMessageBox.Show("Datu eksports un imports pieejams tikai pilnajā versijā!", "Lorlarex", LorlarexMessageBoxIcon.Warning, LorlarexMessageBoxButtons.OK);
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.DefaultExt = "xml";
            // The list includes both .xls and .xlsx filters, and the chosen extension decides the
            // export format below.
            saveFileDialog.Filter = "Excel faili (*.xls) | *.xls |Jaunie Excel faili (*.xlsx) | *.xlsx   |Visi faili (*.*)|*.*";
            if (currentReport != null)
            {
                saveFileDialog.FileName = currentReport.ReportName;
            }

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {

                // The visible user control decides which banded grid is exported. The Latvia grid
                // is used whenever ucFromEU is hidden.
                AdvBandedGridView gv = ((ucFromEU.Visible) ? ucFromEU.gvAdvBanded : ucFromLatvia.gvAdvBanded);
                // EndsWith is case-sensitive and culture-aware here, so only a lowercase .xlsx
                // name gets the Xlsx writer. Any other name, including one chosen under "all
                // files", is written as Xls.
                if (saveFileDialog.FileName.EndsWith(".xlsx"))
                {
                    gv.ExportToXlsx(saveFileDialog.FileName);
                }
                else
                {
                    gv.ExportToXls(saveFileDialog.FileName);
                    // Only this .xls branch offers to open the containing folder after a
                    // successful export.
                    if (LorlarexMessageBox.Show("Datu eksports veiksmīgs! Vēlaties atvērt tā atrašanās vietu?", "Lorlarex", LorlarexMessageBoxIcon.Asterisk, LorlarexMessageBoxButtons.YesNo) == DialogResult.Yes)
                        Process.Start(Path.GetDirectoryName(saveFileDialog.FileName));
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Follows the standard dispose pattern: designer-created components are released only
            // on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
