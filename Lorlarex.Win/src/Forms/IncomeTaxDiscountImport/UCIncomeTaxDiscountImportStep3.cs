/*
 * Implements a wizard step where the user maps each discount name found in the import file to a
 * discount type in the system, then builds the rows to import from that mapping. Both grid panes
 * show the "DiscountAlignment" table from Wizard.wizardData: the left view shows the imported name
 * (TitleXml) read-only, and the right view edits its TypeID. init must run first, because it binds
 * the grids and lookups to wizardData tables that earlier steps fill. submit checks the mapping
 * and walks the "gigv" rows and their child tables into "DataInsert", tagging each row with a
 * category code (1, 2, 3 or 4). It then passes the table to the service connection and moves the
 * wizard on.
 */
using Lorlarex.Data.DataConstraints;
using Lorlarex.Data.DataObjects;
using PartnerDataSet = Lorlarex.Data.DataObjects.PartnerDataSet;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Lorlarex.Data.RepositoryBase;
using Lorlarex.Win.Base;
using Lorlarex.Win.Forms.MessageBox;
using pForms = Lorlarex.Win.Forms;
using Lorlarex.Win.Base.Interface;
using Lorlarex.Win.Controls;
using System.Linq;
using LorlarexSkin;
using System.Windows;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    public partial class UCIncomeTaxDiscountImportStep3 : UCBaseWizardStep
    {
        /// <summary>
        /// Only builds the controls; data binding waits for init, because the wizardData tables may
        /// not be filled yet.
        /// </summary>
        public UCIncomeTaxDiscountImportStep3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run after init, since it reads the mapping the user edited in the grid bound there.
        /// </summary>
        internal void submit()
        {
            // The table bound to the grid in init, so the user's choices in the right pane are
            // read from its TypeID column.
            DataTable dtTaxDisc = Wizard.wizardData.Tables["DiscountAlignment"];
            PartnerDataSet.DataInsertDataTable dtInsert = (PartnerDataSet.DataInsertDataTable)Wizard.wizardData.Tables["DataInsert"];

            // Commits an edit still open in a cell to its row; without this, a type just picked in
            // the focused row would still read as null below.
            this.gvTaxDiscountTypeTj.PostEditor();
            this.gvTaxDiscountTypeTj.UpdateCurrentRow();
            
           
            // Errors are cleared first so a row fixed since an earlier attempt no longer counts;
            // each row still lacking TypeID gets a column error, which makes HasErrors true.
            foreach (DataRow row in dtTaxDisc.Rows)
            {
                row.ClearErrors();

                if (row.IsNull("TypeID"))
                {
                    row.SetColumnError("TypeID", "Norādiet atbilstošo atvieglojumu!");
                }
            }

            // With no errors there is no prompt. On Cancel the step stays open with the error
            // marks shown. On Yes the method goes on, and unmapped kinds are skipped later because
            // each lookup needs a non-null TypeID other than -1.
            if (dtTaxDisc.HasErrors && MessageBox.LorlarexMessageBox.Show("Vienam vai vairākiem atvieglojumiem nav norādīta atbilstošā informācija! Šo atvieglojumu informācija netiks importēta sistēmā.", MessageBox.LorlarexMessageBoxButtons.YesCancel, MessageBox.LorlarexMessageBoxIcon.Information) == DialogResult.Cancel)
            {
                return;
            }

            // Emptied so that a second submit does not append to rows built by the first.
            dtInsert.Clear();

            // Only "gigv" rows with PartnerID, ChairID and gigv_Id all set yield insert rows; the
            // rest are passed over.
            foreach (DataRow myRow in Wizard.wizardData.Tables["gigv"].Rows)
            {
                if (!myRow.IsNull("PartnerID") && !myRow.IsNull("ChairID") && !myRow.IsNull("gigv_Id"))
                {
                    Int32 gigv_Id = Convert.ToInt32(myRow["gigv_Id"]);
                    String numurs_reg = Convert.ToString(myRow["numurs_reg"]);
                    String datums_izd = Convert.ToString(myRow["datums_izd"]);
                    Int32 chairID = Convert.ToInt32(myRow["ChairID"]);
                    Int32 partnerID = Convert.ToInt32(myRow["PartnerID"]);


                    //Ipašie atvieglojumi 
                    if (Wizard.wizardData.Tables.Contains("gigv_periods"))
                    {
                        // gigv_Id is put into the filter unquoted, as a number. Each matching
                        // period row yields one category 1 row.
                        DataRow[] arr = Wizard.wizardData.Tables["gigv_periods"].Select(string.Format("[{0}] = {1}", "gigv_Id", gigv_Id));

                        if (arr.Length > 0)
                        {
                            foreach (DataRow row in arr)
                            {
                                // The title is fixed, so every loop finds the same mapping row.
                                // Example: three period rows mapped to TypeID 7 give three rows
                                // with TypeID 7, each with its own dat_no and dat_lidz.
                                DataRow[] taxDisc = dtTaxDisc.Select(string.Format("[TitleXml] = '{0}'", "Neapliekamais minimums"));
                                if (taxDisc.Length > 0 && !taxDisc[0].IsNull("TypeID") && Convert.ToInt32(taxDisc[0]["TypeID"]) != -1)
                                {
                                    // Dates are copied as text, and become empty strings when the
                                    // column is missing or null; the fifth text field stays empty
                                    // for this category.
                                    dtInsert.AddDataInsertRow(
                                        numurs_reg,
                                        datums_izd,
                                        row.Table.Columns.Contains("dat_no") && !row.IsNull("dat_no") ? Convert.ToString(row["dat_no"]) : string.Empty,
                                        row.Table.Columns.Contains("dat_lidz") && !row.IsNull("dat_lidz") ? Convert.ToString(row["dat_lidz"]) : string.Empty,
                                        string.Empty,
                                        1, partnerID, chairID,
                                        Convert.ToInt32(taxDisc[0]["TypeID"]),
                                        false);
                                }
                            }
                        }
                    }

                    //Pensijas
                    if (Wizard.wizardData.Tables.Contains("pensijas"))
                    {
                        // Only the first "pensijas" row for this gigv_Id is used, and its
                        // pensijas_Id links to the "pensija" rows.
                        DataRow[] rows = Wizard.wizardData.Tables["pensijas"].Select(string.Format("[{0}] = {1}", "gigv_Id", gigv_Id));

                        if (rows.Length > 0)
                        {
                            DataRow row = rows[0];
                            if (!row.IsNull("pensijas_Id"))
                            {
                                Int32 pensijas_Id = Convert.ToInt32(row["pensijas_Id"]);
                                if (Wizard.wizardData.Tables.Contains("pensija"))
                                {
                                    DataRow[] arr = Wizard.wizardData.Tables["pensija"].Select(string.Format("[{0}] = {1}", "pensijas_Id", pensijas_Id));

                                    foreach (DataRow drRow in arr)
                                    {
                                        if (!drRow.IsNull("pens_veids"))
                                        {
                                            string pensVeids = Convert.ToString(drRow["pens_veids"]);
                                            // The pension kind itself is the TitleXml key. Single
                                            // quotes are doubled so that a name containing an
                                            // apostrophe does not break the Select filter
                                            // expression.
                                            DataRow[] taxDisc = dtTaxDisc.Select(string.Format("[{0}] = '{1}'", "TitleXml", pensVeids.Replace("'", "''")));

                                            // A kind that is missing from the mapping, unmapped,
                                            // or mapped to -1 adds nothing; each other "pensija"
                                            // row adds one category 2 row.
                                            if (taxDisc.Length > 0 && !taxDisc[0].IsNull("TypeID") && Convert.ToInt32(taxDisc[0]["TypeID"]) != -1)
                                            {
                                                dtInsert.AddDataInsertRow(
                                                    numurs_reg,
                                                    datums_izd,
                                                    drRow.Table.Columns.Contains("dat_no") && !drRow.IsNull("dat_no") ? Convert.ToString(drRow["dat_no"]) : string.Empty,
                                                    drRow.Table.Columns.Contains("dat_lidz") && !drRow.IsNull("dat_lidz") ? Convert.ToString(drRow["dat_lidz"]) : string.Empty,
                                                    string.Empty,
                                                    2, partnerID, chairID,
                                                    Convert.ToInt32(taxDisc[0]["TypeID"]),
                                                    false);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Papildu atvieglojumi
                    if (Wizard.wizardData.Tables.Contains("papildu_atvieglojumi"))
                    {
                        // Same pattern as pensions: the first header row for this gigv_Id links to
                        // its detail rows by papildu_atvieglojumi_Id.
                        DataRow[] rows = Wizard.wizardData.Tables["papildu_atvieglojumi"].Select(string.Format("[{0}] = {1}", "gigv_Id", gigv_Id));
                        if (rows.Length > 0)
                        {
                            DataRow row = rows[0];
                            if (!row.IsNull("papildu_atvieglojumi_Id"))
                            {
                                Int32 papildu_atvieglojumi_Id = Convert.ToInt32(row["papildu_atvieglojumi_Id"]);
                                if (Wizard.wizardData.Tables.Contains("papildu_atvieglojums"))
                                {
                                    DataRow[] arr = Wizard.wizardData.Tables["papildu_atvieglojums"].Select(string.Format("[{0}] = {1}", "papildu_atvieglojumi_Id", papildu_atvieglojumi_Id));

                                    foreach (DataRow drRow in arr)
                                    {
                                        if (!drRow.IsNull("spnos_veids"))
                                        {
                                            string pensVeids = Convert.ToString(drRow["spnos_veids"]);
                                            // The spnos_veids value is the lookup key here, and
                                            // each matched detail row adds one category 4 row.
                                            DataRow[] taxDisc = dtTaxDisc.Select(string.Format("[{0}] = '{1}'", "TitleXml", pensVeids.Replace("'", "''")));

                                            if (taxDisc.Length > 0 && !taxDisc[0].IsNull("TypeID") && Convert.ToInt32(taxDisc[0]["TypeID"]) != -1)
                                            {
                                                dtInsert.AddDataInsertRow(
                                                    numurs_reg,
                                                    datums_izd,
                                                    drRow.Table.Columns.Contains("dat_no") && !drRow.IsNull("dat_no") ? Convert.ToString(drRow["dat_no"]) : string.Empty,
                                                    drRow.Table.Columns.Contains("dat_lidz") && !drRow.IsNull("dat_lidz") ? Convert.ToString(drRow["dat_lidz"]) : string.Empty,
                                                    string.Empty,
                                                    4, partnerID, chairID,
                                                    Convert.ToInt32(taxDisc[0]["TypeID"]), false);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //Apgādājamie
                    if (Wizard.wizardData.Tables.Contains("apgadajamie"))
                    {
                        DataRow[] rows = Wizard.wizardData.Tables["apgadajamie"].Select(string.Format("[{0}] = {1}", "gigv_Id", gigv_Id));
                        if (rows.Length > 0)
                        {
                            DataRow row = rows[0];
                            if (!row.IsNull("apgadajamie_Id"))
                            {
                                Int32 apgadajamie_Id = Convert.ToInt32(row["apgadajamie_Id"]);
                                if (Wizard.wizardData.Tables.Contains("apgadajamais"))
                                {
                                    // All dependants share one fixed title, so the mapping is
                                    // looked up once before the loop. When it is unmapped, no
                                    // dependant rows are read at all.
                                    DataRow[] taxDisc = dtTaxDisc.Select(string.Format("[{0}] = '{1}'", "TitleXml", "Apgādājamais"));

                                    if (taxDisc.Length > 0 && !taxDisc[0].IsNull("TypeID") && Convert.ToInt32(taxDisc[0]["TypeID"]) != -1)
                                    {
                                        DataRow[] arr = Wizard.wizardData.Tables["apgadajamais"].Select(string.Format("[{0}] = {1}", "apgadajamie_Id", apgadajamie_Id));

                                        foreach (DataRow drRow in arr)
                                        {
                                            // Each dependant adds one category 3 row, and only
                                            // this category fills the fifth text field, taken from
                                            // apg_vards_uzv.
                                            dtInsert.AddDataInsertRow(
                                                numurs_reg,
                                                datums_izd,
                                                drRow.Table.Columns.Contains("dat_no") && !drRow.IsNull("dat_no") ? Convert.ToString(drRow["dat_no"]) : string.Empty,
                                                drRow.Table.Columns.Contains("dat_lidz") && !drRow.IsNull("dat_lidz") ? Convert.ToString(drRow["dat_lidz"]) : string.Empty,
                                                drRow.Table.Columns.Contains("apg_vards_uzv") && !drRow.IsNull("apg_vards_uzv") ? Convert.ToString(drRow["apg_vards_uzv"]) : string.Empty,
                                                3, partnerID, chairID,
                                                Convert.ToInt32(taxDisc[0]["TypeID"]), false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // The whole table is sent in one call after every gigv row has been walked, and only
            // then does the wizard go to page 3. A Cancel in the prompt above reaches neither
            // step.
            Wizard.ServiceConnection.ProcessEmployeeIncomeDiscount(dtInsert);
            Wizard.stpIncomeTaxDiscountImportGoToPage(3);
        }

        /// <summary>
        /// Binds the step to the wizardData tables. The two casts mean both tables must already
        /// exist with these typed classes.
        /// </summary>
        internal void init()
        {
            PartnerDataSet.DiscountAlignmentDataTable dtTaxDisc = (PartnerDataSet.DiscountAlignmentDataTable)Wizard.wizardData.Tables["DiscountAlignment"];
            PartnerDataSet.PartnerChairIncomeTaxDiscountTypeDataTable dtTaxInfo = (PartnerDataSet.PartnerChairIncomeTaxDiscountTypeDataTable)Wizard.wizardData.Tables["PartnerChairIncomeTaxDiscountType"];

            // Opens the second pane and gives it the editable view, while the designer's main view
            // stays read-only. SynchronizeViews is off there, which keeps the two views different.
            this.gridSplitContainer.ShowSplitView();
            this.gridSplitContainer.SplitChildGrid.MainView = this.gvTaxDiscountTypeTj;
            // Copies the left view's ascending title sort so the panes list rows in the same
            // order, and the rows side by side stay matched while focus and scrolling are synced.
            this.colTaxDiscountTypeXml2.SortOrder = this.colTaxDiscountTypeXml.SortOrder;
            // Both columns edit TypeID through one list: one lookup shows Title and the other
            // Amount. A choice in either column therefore sets the same value and changes both
            // cells.
            this.lueTaxDiscountType.DataSource = dtTaxInfo;
            this.lueAmount.DataSource = dtTaxInfo;
            
            // Handlers are attached here rather than in the designer, so each call to init adds
            // one more subscription per lookup.
            this.lueAmount.EditValueChanged += new EventHandler(this.DiscountTypeID_EditValueChanged);
            this.lueTaxDiscountType.EditValueChanged += new EventHandler(this.DiscountTypeID_EditValueChanged);
            // The grid is bound last, after the lookups have their lists, so TypeID values can be
            // shown as titles and amounts.
            this.gcTaxDiscountType.DataSource = dtTaxDisc;
        }

        /// <summary>
        /// Posts the new value at once and clears the row's error marks, so an error set by submit
        /// disappears as soon as a type is chosen.
        /// </summary>
        void DiscountTypeID_EditValueChanged(object sender, EventArgs e)
        {
            this.gvTaxDiscountTypeTj.PostEditor();
            this.gvTaxDiscountTypeTj.GetDataRow(this.gvTaxDiscountTypeTj.FocusedRowHandle).ClearErrors();
        }
        
        /// <summary>
        /// When the left view is re-sorted by the title column, the right view's sorting is reset
        /// and given the same order, keeping paired rows aligned. The right view does not allow
        /// sorting by the user.
        /// </summary>
        private void gvTaxDiscountType_EndSorting(object sender, EventArgs e)
        {
            foreach (GridColumn col in this.gvTaxDiscountType.SortedColumns)
            {
                if (col == this.colTaxDiscountTypeXml)
                {
                    this.gvTaxDiscountTypeTj.ClearSorting();
                    this.colTaxDiscountTypeXml2.SortOrder = this.colTaxDiscountTypeXml.SortOrder;
                }
            }
        }                
    }
}
