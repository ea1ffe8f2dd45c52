/*
 * Lets the user match each imported row in the wizard's "gigv" table to a partner and a chair,
 * then builds the discount-type list for the next wizard step. The left grid shows the read-only
 * imported name and personal code, and the right split grid edits PartnerID and ChairID on the
 * same rows through lookup editors. All data lives in the shared Wizard.wizardData DataSet. init
 * must run before the user edits anything, because it binds the grids and lookups and attaches the
 * partner change handler. submit validates the matches, rebuilds the DiscountAlignment table and
 * advances the wizard.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorlarex.Data.DataObjects;
using DevExpress.XtraEditors;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lorlarex.Win.Forms.MessageBox;

namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    public partial class UCIncomeTaxDiscountImportStep2 : UCBaseWizardStep
    {
        public UCIncomeTaxDiscountImportStep2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs each time a cell editor opens in the right view. For the chair column it narrows
        /// the active editor's list to chairs of the row's own partner, using a DataView over the
        /// PartnerChair table bound in init. A row with no partner gets the filter value -1, so the
        /// list is empty unless some chair has PartnerID -1.
        /// </summary>
        private void gvEmployeeAlignmentTJ_ShownEditor(object sender, EventArgs e)
        {
            GridView v = (GridView)sender;

            if (v.FocusedColumn == this.colTjChair && v.ActiveEditor != null)
            {
                DataRow dr = v.GetDataRow(v.FocusedRowHandle);
                LookUpEdit lu = (LookUpEdit)v.ActiveEditor;
                if (dr != null)
                {
                    DataView dv = new DataView((System.Data.DataTable)lu.Properties.DataSource);
                    // For example, PartnerID 17 gives the filter "[PartnerID] = 17".
                    dv.RowFilter = String.Format("[PartnerID] = {0}", dr["PartnerID"] == System.DBNull.Value ? -1 : dr["PartnerID"]);
                    lu.Properties.DataSource = dv;
                }
            }
        }

        /// <summary>
        /// Attached in init to the name, surname and identity-number lookups, which all edit
        /// PartnerID. PostEditor comes first so the row already holds the newly picked partner
        /// before it is read.
        /// </summary>
        private void PartnerID_ValueChanged(object sender, EventArgs e)
        {
            gvEmployeeAlignmentTJ.PostEditor();
            DataRow dr = gvEmployeeAlignmentTJ.GetDataRow(gvEmployeeAlignmentTJ.FocusedRowHandle);
            if (dr != null && !dr.IsNull("PartnerID"))
            {
                // Removes the error marks submit put on this row, since the user is now correcting
                // it.
                dr.ClearErrors();

                // Pre-fills the chair with the chosen partner's DefaultChairID. RefreshRow then
                // redraws the row so the chair cell shows the new value.
                DataRow ldr = ((PartnerDataSet.PartnerDataTable)Wizard.wizardData.Tables["Partner"]).FindByPartnerID(Convert.ToInt32(dr["PartnerID"]));
                dr["ChairID"] = ldr["DefaultChairID"];
                int row = gvEmployeeAlignmentTJ.FocusedRowHandle;
                gvEmployeeAlignmentTJ.RefreshRow(row);
            }
        }

        /// <summary>
        /// Keeps the two grids in row order, since the split container does not synchronise their
        /// views. When the left view is sorted by name, the right view's sorting is cleared and
        /// replaced by the same order on its hidden name column, which is bound to the same field.
        /// </summary>
        private void gvEmployeeAlignment_EndSorting(object sender, EventArgs e)
        {
            foreach (GridColumn col in gvEmployeeAlignment.SortedColumns)
            {
                if (col == this.colEmployeeNameXML)
                {
                    gvEmployeeAlignmentTJ.ClearSorting();
                    colEmployeeNameXML2.SortOrder = colEmployeeNameXML.SortOrder;
                }
            }
        }

        /// <summary>
        /// ShowSplitView must come before the next line, because it creates SplitChildGrid, which
        /// then gets the editing view. Each call attaches the ValueChanged handlers again, so
        /// repeated calls would run PartnerID_ValueChanged several times per change.
        /// </summary>
        internal void init()
        {
            this.gridSplitContainer.ShowSplitView();
            this.gridSplitContainer.SplitChildGrid.MainView = this.gvEmployeeAlignmentTJ;
            this.gcEmployeeAlignment.DataSource = Wizard.wizardData;
            this.gcEmployeeAlignment.DataMember = "gigv";
            this.colEmployeeNameXML.FieldName = "vards_uzvards";
            // Hidden column used only so gvEmployeeAlignment_EndSorting can sort the right view by
            // name.
            this.colEmployeeNameXML2.FieldName = "vards_uzvards";
            this.colPersCodeXML.FieldName = "pers_kods";

            this.luePartnerName.DataSource = Wizard.wizardData.Tables["Partner"];
            this.luePartnerSurname.DataSource = Wizard.wizardData.Tables["Partner"];
            this.luePartnerIdentityNo.DataSource = Wizard.wizardData.Tables["Partner"];
            this.lueChair.DataSource = Wizard.wizardData.Tables["PartnerChair"];

            this.luePartnerName.EditValueChanged += new System.EventHandler(this.PartnerID_ValueChanged);
            this.luePartnerSurname.EditValueChanged += new System.EventHandler(this.PartnerID_ValueChanged);
            this.luePartnerIdentityNo.EditValueChanged += new System.EventHandler(this.PartnerID_ValueChanged);
        }

        /// <summary>
        /// Rows missing a partner or chair are flagged with column errors, and the user chooses
        /// whether to go on. Cancel returns before DiscountAlignment is touched and without
        /// changing page. Otherwise the table is cleared and refilled with one row per discount
        /// kind found among fully matched employees, and the wizard moves to page 2.
        /// </summary>
        internal void submit()
        {
            DataTable dtEmployee = ((System.Data.DataView)this.gvEmployeeAlignmentTJ.DataSource).Table;
            PartnerDataSet.DiscountAlignmentDataTable tblDiscountAlignment = (PartnerDataSet.DiscountAlignmentDataTable)Wizard.wizardData.Tables["DiscountAlignment"];
            PartnerDataSet.PartnerChairIncomeTaxDiscountTypeDataTable partnerChairIncomeTaxDiscountType = (PartnerDataSet.PartnerChairIncomeTaxDiscountTypeDataTable)Wizard.wizardData.Tables["PartnerChairIncomeTaxDiscountType"];

            // Commits the value of a cell still open in an editor, otherwise the last edit would
            // be missed by the checks below.
            gvEmployeeAlignmentTJ.PostEditor();
            gvEmployeeAlignmentTJ.UpdateCurrentRow();

            foreach (DataRow dr in dtEmployee.Rows)
            {
                // Errors are cleared on every pass so rows fixed since an earlier submit are no
                // longer flagged.
                dr.ClearErrors();

                if (dr.IsNull("PartnerID"))
                {
                    dr.SetColumnError("PartnerID", "Norādiet atbilstošo darbinieku un amatu!");
                }

                if (dr.IsNull("ChairID"))
                {
                    dr.SetColumnError("ChairID", "Norādiet atbilstošo amatu!");
                }
            }

            // Answering Yes carries on; the incomplete rows are simply left out by the filter
            // below.
            if (dtEmployee.HasErrors)
            {
                if (LorlarexMessageBox.Show("Vienam vai vairākiem darbiniekiem nav norādīta atbilstošā informācija! Šo darbinieku informācija netiks importēta sistēmā.", LorlarexMessageBoxButtons.YesCancel, LorlarexMessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return;
                }
            }

            tblDiscountAlignment.Clear();
            // Deferred query: each Join below re-reads the current rows and keeps only those with
            // both PartnerID and ChairID.
            var iinEmployee = dtEmployee.AsEnumerable()
            .Where(emp => !emp.IsNull("PartnerID") && !emp.IsNull("ChairID"));

            // Adds a single "Neapliekamais minimums" row if at least one matched employee has a
            // gigv_periods row. TypeID stays null when no discount type with that title exists.
            if (Wizard.wizardData.Tables.Contains("gigv_periods"))
            {

                if (iinEmployee.Join(Wizard.wizardData.Tables["gigv_periods"].AsEnumerable(),
                    emp => emp.Field<int>("gigv_Id"),
                    ntx => ntx.Field<int>("gigv_Id"),
                    (emp, ntx) => emp.Field<int>("gigv_Id")).Count() > 0)
                {

                    DataRow[] drltp = partnerChairIncomeTaxDiscountType.Select(@"Title = 'Neapliekamais minimums'");
                    PartnerDataSet.DiscountAlignmentRow dar = tblDiscountAlignment.NewDiscountAlignmentRow();
                    dar["TitleXml"] = "Neapliekamais minimums";
                    if (drltp.Length > 0)
                        dar["TypeID"] = Convert.ToInt32(drltp[0]["TypeID"]);
                    tblDiscountAlignment.Rows.Add(dar);
                }
            }
            // Adds a single "Apgādājamais" row if at least one matched employee joins to a row of
            // "apgadajamie" on gigv_Id.
            if (Wizard.wizardData.Tables.Contains("apgadajamais"))
            {
                if (iinEmployee.Join(Wizard.wizardData.Tables["apgadajamie"].AsEnumerable(),
                        emp => emp.Field<int>("gigv_Id"),
                        dep => dep.Field<int>("gigv_Id"),
                        (emp, dep) => emp.Field<int>("gigv_Id")).Count() > 0)
                {

                    DataRow[] drltj = partnerChairIncomeTaxDiscountType.Select(@"Title = 'Apgādājamais'");
                    PartnerDataSet.DiscountAlignmentRow dar = tblDiscountAlignment.NewDiscountAlignmentRow();
                    dar["TitleXml"] = "Apgādājamais";
                    if (drltj.Length > 0 && drltj.Length > 0)
                    {
                        dar["TypeID"] = Convert.ToInt32(drltj[0]["TypeID"]);
                    }
                    tblDiscountAlignment.Rows.Add(dar);
                }
            }


            // Joins matched employees to their "pensijas" rows by gigv_Id, then to "pensija" by
            // pensijas_Id, and keeps each distinct pens_veids once. Two employees with the same
            // pension kind therefore produce only one alignment row.
            if (Wizard.wizardData.Tables.Contains("pensija"))
            {
                DataTable pensArr = Wizard.wizardData.Tables["pensijas"];
                DataTable pensijas = Wizard.wizardData.Tables["pensija"];
                var pensijasTipiInDay = iinEmployee.Join(pensArr.AsEnumerable(),
                        emp => emp.Field<int>("gigv_Id"),
                        pens => pens.Field<int>("gigv_Id"),
                        (emp, pens) => new { emp, pens })
                    .Join(pensijas.AsEnumerable(),
                        b => b.pens.Field<int>("pensijas_Id"),
                        pen => pen.Field<int>("pensijas_Id"),
                        (b, pen) => new
                        {
                            discountType = pen.Field<string>("pens_veids")
                        })
                        .GroupBy(x => x.discountType)

                        .Select(g => g.First());


                foreach (var data in pensijasTipiInDay)
                {
                    // row -1 means no TypeID is written, so it stays null. For example,
                    // "Pensionārs" gives TypeID -2 with Pension true. "Pensijas saņēmējs (3.
                    // grupas invaliditāte)" gives the 'III. gr. invalīds' TypeID, if that title
                    // exists, with Pension false. Any other text gives a null TypeID with Pension
                    // false.
                    int row = -1;
                    bool dest = false;
                    if (data.discountType == "Pensijas saņēmējs (1. grupas invaliditāte)" || data.discountType == "Pensijas saņēmējs (2. grupas invaliditāte)")
                    {
                        DataRow[] drltj = partnerChairIncomeTaxDiscountType.Select(@"Title = 'I., II. gr. invalīds'");
                        if (drltj.Length > 0)
                            row = Convert.ToInt32(drltj[0]["TypeID"]);
                    }
                    else if (data.discountType == "Pensijas saņēmējs (3. grupas invaliditāte)")
                    {
                        DataRow[] drltj = partnerChairIncomeTaxDiscountType.Select(@"Title = 'III. gr. invalīds'");
                        if (drltj.Length > 0)
                            row = Convert.ToInt32(drltj[0]["TypeID"]);
                    }
                    else if (data.discountType == "Pensija (izdienas pensijas saņēmēji)")
                    {
                        row = -2;
                        dest = true;
                    }
                    else if (data.discountType == "Pensionārs")
                    {
                        row = -2;
                        dest = true;
                    }

                    PartnerDataSet.DiscountAlignmentRow dar = tblDiscountAlignment.NewDiscountAlignmentRow();
                    dar["TitleXml"] = data.discountType;
                    if (row != -1)
                        dar["TypeID"] = row;
                    dar["Pension"] = dest;
                    tblDiscountAlignment.Rows.Add(dar);
                }
            }

            // Same pattern for additional reliefs: join through papildu_atvieglojumi_Id and keep
            // each distinct spnos_veids once.
            if (Wizard.wizardData.Tables.Contains("papildu_atvieglojums"))
            {
                DataTable aplGadTab = Wizard.wizardData.Tables["papildu_atvieglojumi"];
                DataTable apagad = Wizard.wizardData.Tables["papildu_atvieglojums"];
                var atvieglType = iinEmployee.Join(aplGadTab.AsEnumerable(),
                        emp => emp.Field<int>("gigv_Id"),
                        extras => extras.Field<int>("gigv_Id"),
                        (emp, extras) => new { emp, extras })
                    .Join(apagad.AsEnumerable(),
                        b => b.extras.Field<int>("papildu_atvieglojumi_Id"),
                        extra => extra.Field<int>("papildu_atvieglojumi_Id"),
                        (b, extra) => new
                        {
                            discountType = extra.Field<string>("spnos_veids")
                        })
                    .GroupBy(x => x.discountType)
                    .Select(g => g.First());


                foreach (var data in atvieglType)
                {
                    // Text that matches none of the branches keeps -1, so its row is added with a
                    // null TypeID. Pension is false for every row from this table.
                    int row = -1;

                    if (data.discountType == "1. grupas invalīds" || data.discountType == "2. grupas invalīds")
                    {
                        DataRow[] drltj = partnerChairIncomeTaxDiscountType.Select(@"Title = 'I., II. gr. invalīds'");
                        if (drltj.Length > 0)
                            row = Convert.ToInt32(drltj[0]["TypeID"]);
                    }
                    else if (data.discountType == "3. grupas invalīds" || data.discountType == "Pensija (3.gr.invalīdi-valsts spec.pens.saņēmēji)")
                    {
                        DataRow[] drltj = partnerChairIncomeTaxDiscountType.Select(@"Title = 'III. gr. invalīds'");
                        if (drltj.Length > 0)
                            row = Convert.ToInt32(drltj[0]["TypeID"]);
                    }
                    else if (data.discountType == "Nacionālās pretošanās kustības dalībnieks")
                    {
                        DataRow[] drltj = partnerChairIncomeTaxDiscountType.Select(@"Title = 'Pretošanās kustības dalībnieks'");
                        if (drltj.Length > 0)
                            row = Convert.ToInt32(drltj[0]["TypeID"]);
                    }
                    else if (data.discountType == "Politiski represētā persona")
                    {
                        DataRow[] drltj = partnerChairIncomeTaxDiscountType.Select(@"Title = 'Represētais'");
                        if (drltj.Length > 0)
                            row = Convert.ToInt32(drltj[0]["TypeID"]);
                    }

                    PartnerDataSet.DiscountAlignmentRow dar = tblDiscountAlignment.NewDiscountAlignmentRow();
                    dar["TitleXml"] = data.discountType;
                    if (row != -1)
                        dar["TypeID"] = row;
                    dar["Pension"] = false;
                    tblDiscountAlignment.Rows.Add(dar);
                }
            }

            // Reached only after DiscountAlignment has been rebuilt; the Cancel branch above
            // returns before this point.
            Wizard.stpIncomeTaxDiscountImportGoToPage(2);
        }
    }
}
