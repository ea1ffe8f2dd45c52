/*
 * Lets the user store a copy of a VAT report entity under a chosen name, with a grid of the
 * reports already saved. The constructor takes the shared context and a template entity, binds the
 * saved reports to the grid and proposes a free default name. A double click copies a listed name
 * into the text box, and Delete or Backspace removes the focused report. Save copies the
 * template's fields into a new entity, first deleting any report with the same name if the user
 * confirms. The caller reads the outcome from DialogResult and the stored entity from toAdd.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Input;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lorlarex.Data;
using Lorlarex.Win.Classes;
using Lorlarex.Win.Classes.Localization;
using Lorlarex.Win.Forms;
using Lorlarex.Win.Forms.AdvLib.Classes;
using Lorlarex.Win.Forms.DataReader;
using Lorlarex.Win.Forms.MessageBox;
using Lorlarex.Win.Forms.Xtra;
using Lorlarex.Win.Forms.Xtra.Classes;
using Lorlarex.Win.Forms.Xtra.Editors;
using Lorlarex.Win.Forms.Xtra.Monitor;
using Lorlarex.Win.Modules;

#endregion

namespace Lorlarex.InteropUC.Content
{
    public partial class VatDeclarationAppReportSpecial : XtraForm
    {
        /// <summary>
        /// Context handed in by the caller; every query, delete and save in this form runs through
        /// it, so its tracked state is shared with the caller.
        /// </summary>
        private LorlarexEntities dataConn { get; set; }
        /// <summary>
        /// Template whose CreateDate, DirtyReport, interval and VersionID are copied on save; after
        /// a successful save it is replaced by the entity returned from Add.
        /// </summary>
        public repVATdeclarationAppReportSpecial toAdd { get; set; }

        /// <summary>
        /// Typed object because the rows are an anonymous type that cannot be named; rebuilt from
        /// the database after each delete.
        /// </summary>
        public object bsDeclarationReportList { get; set; }

        /// <summary>
        /// Builds only the controls; dataConn and toAdd stay null, so loading, deleting and saving
        /// need the other constructor.
        /// </summary>
        public VatDeclarationAppReportSpecial() {InitializeComponent();}

        public VatDeclarationAppReportSpecial(LorlarexEntities dataConn, repVATdeclarationAppReportSpecial fieldtoAdd)
        {
            InitializeComponent();
            this.dataConn = dataConn;
            toAdd = fieldtoAdd;
            // ToList runs before the projection, so the date formatting happens in memory. Equal
            // months give year and IntervalFrom month; otherwise " - " and the IntervalTo month
            // follow, e.g. March to May gives the year, March, " - May". Only months are compared,
            // not years.
            bsDeclarationReportList = (from d in dataConn.repVATdeclarationAppReportSpecial where d != null orderby d.ReportName select d)
                .ToList().Select(c => new
                                          {
                                              c.ReportID,
                                              c.ReportName,
                                              IntervalText = c.IntervalFrom.Value.Month == c.IntervalTo.Value.Month
                                                          ? string.Format("{0:yyyy.} gada {1:MMMM}", c.IntervalFrom.Value, c.IntervalFrom.Value)
                                                          : string.Format("{0:yyyy.} gada {1:MMMM}{2: - MMMM}", c.IntervalFrom.Value, c.IntervalFrom.Value, c.IntervalTo.Value)
                                          }).ToList();

            this.ucDeclaration.gcSimple.DataSource = bsDeclarationReportList;
            // Indexes follow the anonymous type's property order: 0 is ReportID (hidden, but read
            // back on delete), 1 the name, 2 the interval text.
            this.ucDeclaration.gvSimple.Columns[0].Visible = false;             
            this.ucDeclaration.gvSimple.Columns[1].Caption = "Nosaukums";
            this.ucDeclaration.gvSimple.Columns[2].Caption = "Taksācijas periods";
            this.ucDeclaration.gvSimple.Columns[1].OptionsFilter.AllowFilter = false;
            this.ucDeclaration.gvSimple.Columns[2].OptionsFilter.AllowFilter = false;
            this.ucDeclaration.gvSimple.Columns[1].OptionsColumn.AllowShowHide = false;
            this.ucDeclaration.gvSimple.Columns[2].OptionsColumn.AllowShowHide = false;
            this.ucDeclaration.gvSimple.Columns[1].OptionsColumn.ReadOnly = true;
            this.ucDeclaration.gvSimple.Columns[2].OptionsColumn.ReadOnly = true;
            this.ucDeclaration.gvSimple.Columns[1].OptionsColumn.AllowEdit = false;
            this.ucDeclaration.gvSimple.Columns[2].OptionsColumn.AllowEdit = false;
            this.ucDeclaration.gvSimple.KeyUp += gvSimple_KeyUp;
            this.ucDeclaration.gvSimple.RowClick += gvSimple_RowClick;
            this.ucDeclaration.gvSimple.OptionsMenu.EnableColumnMenu = false;

            #region defaults

            // A default name is proposed only when the template has no name; otherwise its own
            // name is shown as is.
            if (string.IsNullOrEmpty(toAdd.ReportName))
            {
                // All name checks use Contains, so any name that holds the base text counts as
                // taken. With no numbered name present, the bare base name is used if free, else
                // the "- 1" variant.
                if (dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportName.Contains("Pārskats īp. rež. dekl. - ")) == null)
                {
                    txtFieldName.Text = dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportName.Contains("Pārskats īp. rež. dekl.")) == null
                                            ? "Pārskats īp. rež. dekl."
                                            : "Pārskats īp. rež. dekl. - 1";
                }
                else
                {
                    int defaultReportNr = 1;
                    string defaultReportName = "Pārskats īp. rež. dekl. - ";

                    // Example: if the highest numbered name by text order ends in 3, the first
                    // pass builds the "- 4" name; if no name contains it, the loop stops. The
                    // counter grows each pass, so a taken candidate moves further up.
                    while (dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportName.Contains(defaultReportName)) != null)
                    {
                        var lastDefaultReport = dataConn.repVATdeclarationAppReportSpecial.OrderByDescending(c => c.ReportName).FirstOrDefault(c => c.ReportName.Contains("Pārskats īp. rež. dekl. - ")).ReportName;
                        // Group 2 is the trailing digits. Without a match it is empty, TryParse
                        // fails, the base number stays 0 and the candidate becomes the base plus
                        // the counter.
                        var match = Regex.Match(lastDefaultReport, @"^([^0-9]+)([0-9]+)$");

                        int parsedDefaultReportNr = 0;
                        int nextDefaultReportNr = 0;

                        if (int.TryParse(match.Groups[2].Value,out parsedDefaultReportNr))
                        {
                            nextDefaultReportNr = parsedDefaultReportNr;
                        }

                        defaultReportName = "Pārskats īp. rež. dekl. - " + (nextDefaultReportNr + defaultReportNr);
                        defaultReportNr++;
                    }

                    txtFieldName.Text = defaultReportName; 
                }
            }
            else
            {
                txtFieldName.Text = toAdd.ReportName;
            }

            #endregion
        }

        void gvSimple_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only a double click copies the name. Saving that name then takes the same-name
            // branch, which offers to overwrite.
            if (e.Clicks > 1)
            {
                txtFieldName.Text = this.ucDeclaration.gvSimple.GetRowCellDisplayText(e.RowHandle, ucDeclaration.gvSimple.Columns[1]);
            }
        }

        void gvSimple_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back) {return;}
            if (this.ucDeclaration.gvSimple.RowCount <= 0) {return;}
            if (LorlarexMessageBox.Show("Vai tiešām vēlaties izdzēst izvēlēto pārskatu?", "Contoso Ledger", LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Question) == DialogResult.No) {return;}

            try
            {
                // The row is an anonymous object, so ReportID is read by reflection. With no
                // focused row this throws and the catch shows the error message.
                object rowObj = this.ucDeclaration.gvSimple.GetFocusedRow();
                Type rowType = rowObj.GetType();
                var focusedReportID = (int?)rowType.GetProperty("ReportID").GetValue(rowObj, null);

                // The delete is saved at once, and the grid is then reloaded from the database
                // with the same projection as the constructor.
                dataConn.repVATdeclarationAppReportSpecial.Remove(dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportID == focusedReportID));
                dataConn.SaveChanges();

                bsDeclarationReportList = (from d in dataConn.repVATdeclarationAppReportSpecial where d != null orderby d.ReportName select d)
                    .ToList().Select(c => new
                    {
                        c.ReportID,
                        c.ReportName,
                        IntervalText = c.IntervalFrom.Value.Month == c.IntervalTo.Value.Month
                                    ? string.Format("{0:yyyy.} gada {1:MMMM}", c.IntervalFrom.Value, c.IntervalFrom.Value)
                                    : string.Format("{0:yyyy.} gada {1:MMMM}{2: - MMMM}", c.IntervalFrom.Value, c.IntervalFrom.Value, c.IntervalTo.Value)
                    }).ToList();

                this.ucDeclaration.gcSimple.DataSource = bsDeclarationReportList;
                this.ucDeclaration.gcSimple.Refresh();
            }
            catch (Exception)
            {
                LorlarexMessageBox.Show("Neizdevās izdzēst lauku!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Marshals to the UI thread so the message boxes and Close run on the form's own
            // thread.
            if (InvokeRequired)
            {
                Invoke((Action) (() =>
                                     {
                                         saveCurrentReport();
                                     }));
                return;
            }
            saveCurrentReport();
        }

        void saveCurrentReport()
        {
            // Only an empty box is rejected; a name of spaces passes.
            if (string.IsNullOrEmpty(txtFieldName.Text))
            {
                LorlarexMessageBox.Show("Norādiet pārskata nosaukumu!", "Contoso Ledger", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Information);
                return;
            }

            // Without a template, a blank entity is used, so the copied fields get their default
            // values.
            if (toAdd == null)
            {
                toAdd = new repVATdeclarationAppReportSpecial();
            }

            try
            {
                // Exact, case as stored by the comparison, name match decides between overwrite
                // and plain insert.
                if (dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(d => d != null && d.ReportName == txtFieldName.Text) != null)
                {
                    // Only Yes goes on to overwrite the existing report; No and Cancel abort.
                    if (LorlarexMessageBox.Show("Pārskats ar šādu nosaukumu jau eksistē! Vēlaties pārrakstīt pa virsu iepriekš saglabātajam pārskatam?", "Contoso Ledger", LorlarexMessageBoxButtons.YesNoCancel, LorlarexMessageBoxIcon.Question) != DialogResult.Yes) { return; }

                    // Fetched before the refresh so its ReportID is known even if tracked values
                    // are reset.
                    var toDelete = dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportName == txtFieldName.Text);
                    
                    #region Refresh Context

                    var objCtx = ((IObjectContextAdapter) dataConn).ObjectContext; // Refresh context
                    if (objCtx != null) // Refresh context
                    {
                        var changestoRefresh = dataConn.ChangeTracker.Entries().Select(c => c.Entity).ToList(); // Refresh context
                        if (changestoRefresh != null) // Refresh context
                        {
                            // StoreWins replaces the values of every tracked entity with the
                            // database values, so unsaved edits made elsewhere in the shared
                            // context are lost before the delete is saved.
                            objCtx.Refresh(RefreshMode.StoreWins, changestoRefresh); // Refresh context
                        }
                    }

                    #endregion Refresh Context

                    // Deletes only if the row still exists by ID. The first SaveChanges flushes
                    // anything still pending, so the removal is then saved on its own.
                    if (toDelete != null && dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportID == toDelete.ReportID) != null)
                    {
                        dataConn.SaveChanges();

                        dataConn.repVATdeclarationAppReportSpecial.Remove(dataConn.repVATdeclarationAppReportSpecial.FirstOrDefault(c => c.ReportID == toDelete.ReportID));
                        dataConn.SaveChanges();
                    }

                    // A new entity is inserted rather than renaming the old one, so the stored
                    // report gets a new identity.
                    var itemToAdd = new repVATdeclarationAppReportSpecial
                    {
                        CreateDate = toAdd.CreateDate,
                        DirtyReport  = toAdd.DirtyReport,
                        IntervalFrom = toAdd.IntervalFrom,
                        IntervalTo = toAdd.IntervalTo,
                        ReportName = txtFieldName.Text,
                        VersionID = toAdd.VersionID
                    };

                    // Add returns the tracked entity; storing it in toAdd lets the caller read the
                    // saved record once the dialog returns OK.
                    toAdd = dataConn.repVATdeclarationAppReportSpecial.Add(itemToAdd);
                    dataConn.SaveChanges();

                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    var itemToAdd = new repVATdeclarationAppReportSpecial
                    {
                        CreateDate = toAdd.CreateDate,
                        DirtyReport  = toAdd.DirtyReport,
                        IntervalFrom = toAdd.IntervalFrom,
                        IntervalTo = toAdd.IntervalTo,
                        ReportName = txtFieldName.Text,
                        VersionID = toAdd.VersionID
                    };

                    toAdd = dataConn.repVATdeclarationAppReportSpecial.Add(itemToAdd);
                    dataConn.SaveChanges();

                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Looks two inner exceptions deep for the duplicate-name text. That text gives the
                // overwrite message; any other failure gives the generic one. The dialog stays
                // open either way.
                if (ex.InnerException != null &&
                    ex.InnerException.InnerException != null &&
                    ex.InnerException.InnerException.Message.Contains("Pārskats ar šādu nosaukumu jau eksistē!"))
                {
                    LorlarexMessageBox.Show("Neizdevās pārrakstīt pārskatu!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
                }
                else
                {
                    LorlarexMessageBox.Show("Neizdevās saglabāt pārskatu!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; toAdd keeps the template passed in, or the blank entity made
            // by an earlier failed save.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
