/*
 * Handles grid editing, the report lifecycle and report calculation for the VAT-declaration
 * control. Two cell editors keep Amount and AmountVAT consistent through the row's VAT rate when
 * recalculation is on, and picking a partner name fills in the focused row's registration number
 * and country. New, Open and Save drive currentReport. Saving shows a dialog, then attaches the
 * rows of both field lists to the chosen report and commits them through dataConn. Opening or
 * starting a new report first prompts to save an open one, then reloads through InitData and
 * InitGridsAndOtherData. Calculate checks the date range and runs the background worker, while
 * CalculateNewRepportFields turns financial-document lines in that range into report rows by
 * pairing amount lines with VAT lines.
 */
using DevExpress.XtraEditors;
using Lorlarex.Data;
using Lorlarex.InteropUC.Content.VatDeclaration;
using Lorlarex.Win.Forms.MessageBox;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;

namespace Lorlarex.InteropUC.Content
{
    public partial class ccVatDeclaration : DevExpress.XtraEditors.XtraUserControl
    {
        #region events grid
        /// <summary>
        /// Runs when the amount editor loses focus. It writes the parsed value, rounded to two
        /// places, into the focused row's Amount and, when recalculation is on, derives AmountVAT
        /// from it. The row object comes from whichever of the EU or Latvia grids is visible.
        /// </summary>
        void ColumnEdit2_Leave(object sender, EventArgs e)
        {
            int multiplier = 100;
            if (sender != null)
            {
                TextEdit edit = (DevExpress.XtraEditors.TextEdit)sender;

                double d;
                // Empty or non-numeric input leaves the row untouched; only text that parses as a
                // double is written.
                if (edit.EditValue!=null && double.TryParse(edit.EditValue.ToString(), out d))
                {
                    if (edit.Parent != null)
                    {
                        // The code treats the editor's parent as the grid control and its first
                        // view as the banded view being edited.
                        AdvBandedGridView view = (AdvBandedGridView)(edit.Parent as GridControl).Views[0];
                        view.SetFocusedRowCellValue("Amount", Math.Round(d,2));
                    }

                    if (biReCalculate.Checked)
                    {
                        Lorlarex.Data.repVATdeclarationAppReportSpecialField obj = (Lorlarex.Data.repVATdeclarationAppReportSpecialField)(ucFromEU.Visible ? ucFromEU.gvAdvBanded.GetFocusedRow() : ucFromLatvia.gvAdvBanded.GetFocusedRow());
                        if (obj != null)
                        {
                            // With no rate, or a rate of zero or below, no VAT can be derived, so
                            // the typed amount stays as entered and the VAT is not changed.
                            if (obj.VatRate == null || obj.VatRate <= 0)
                            {
                                return;
                            }

                            if (obj.Amount > 0)
                            {
                                // Example: Amount 200 at VatRate 21 gives 200 * (21 / 100) =
                                // 42.00. An amount of zero or below leaves AmountVAT as it was.
                                obj.AmountVAT = Math.Round((decimal)((obj.Amount) * (obj.VatRate / multiplier)), 2);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Counterpart of ColumnEdit2_Leave for the VAT editor: it stores the typed value as
        /// AmountVAT and, when recalculation is on, back-calculates Amount from it.
        /// </summary>
        void ColumnEdit_Leave(object sender, EventArgs e)
        {
            int multiplier = 100;
            if (sender != null)
            {
                TextEdit edit = (DevExpress.XtraEditors.TextEdit)sender;

                double d;
                if (edit.EditValue != null && double.TryParse(edit.EditValue.ToString(), out d))
                {
                    if (edit.Parent != null)
                    {
                        AdvBandedGridView view = (AdvBandedGridView)(edit.Parent as GridControl).Views[0];
                        view.SetFocusedRowCellValue("AmountVAT", Math.Round(d,2));
                    }

                    if (biReCalculate.Checked)
                    {
                        Lorlarex.Data.repVATdeclarationAppReportSpecialField obj = (Lorlarex.Data.repVATdeclarationAppReportSpecialField)(ucFromEU.Visible ? ucFromEU.gvAdvBanded.GetFocusedRow() : ucFromLatvia.gvAdvBanded.GetFocusedRow());
                        if (obj != null)
                        {
                            if (obj.VatRate == null || obj.VatRate <= 0)
                            {
                                return;
                            }

                            // A positive VAT drives the amount, so 42 at rate 21 gives 42 / 0.21 =
                            // 200.00. Only when the VAT is null, zero or below does a positive
                            // Amount recompute the VAT instead, the same way ColumnEdit2_Leave
                            // does.
                            if (obj.AmountVAT > 0)
                            {
                                obj.Amount = Math.Round((decimal)((obj.AmountVAT) / (obj.VatRate / multiplier)), 2);
                            }
                            else if (obj.Amount > 0)
                            {
                                obj.AmountVAT = Math.Round((decimal)((obj.Amount) * (obj.VatRate / multiplier)), 2);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region events

        /// <summary>
        /// Finds the partner whose name equals the combo text, loads its VAT numbers into
        /// dsVatList, and copies the first number and its country into the focused row of the grid
        /// on the selected tab. An unknown name or a partner with no VAT numbers leaves the row
        /// unchanged, and any exception is swallowed so the edit never surfaces an error.
        /// </summary>
        private void xPartnerName_EditValueChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                try
                {
                    ComboBoxEdit editor = (ComboBoxEdit)sender;
                    var partner = dataConn.v_PartnerList.FirstOrDefault(p => p.Name == editor.Text);
                    if (partner == null)
                    {
                        return;
                    }

                    int PartnerID = partner.PartnerID;
                    int iPartnerID = 0;
                    if (int.TryParse(PartnerID.ToString(), out iPartnerID))
                    {
                        // dsVatList is replaced on each match. Only its first entry is used below,
                        // so a partner with several VAT numbers gets whichever one the query
                        // returns first.
                        dsVatList = (from v in dataConn.PartnerVatNo
                                         where v.PartnerID == iPartnerID
                                         select new Lorlarex.InteropUC.Content.VatDeclaration.cPartnerList
                                         {
                                             PartnerID = v.PartnerID,
                                             PartnerName = v.Partner.PartnerName,
                                             VatNr = v.VatNo,
                                             CountryID = v.CountryID
                                         }).ToList();
                    }
                    else
                    {
                        dsVatList = null;
                    }

                    Lorlarex.InteropUC.Content.VatDeclaration.cPartnerList vatRecord = dsVatList.FirstOrDefault();
                    if (vatRecord == null)
                    {
                        return;
                    }

                    // The tab page name decides the target grid; any tab other than tpFromLatvia
                    // writes to the EU grid.
                    if (xtraTabControl1.SelectedTabPage.Name == "tpFromLatvia")
                    {
                        ucFromLatvia.gvAdvBanded.SetFocusedRowCellValue(ucFromLatvia.gvAdvBanded.Columns["RegistrationNumber"], vatRecord.VatNr);
                        ucFromLatvia.gvAdvBanded.SetFocusedRowCellValue(ucFromLatvia.gvAdvBanded.Columns["CountryID"], vatRecord.CountryID);
                    }
                    else
                    {
                        ucFromEU.gvAdvBanded.SetFocusedRowCellValue(ucFromEU.gvAdvBanded.Columns["RegistrationNumber"], vatRecord.VatNr);
                        ucFromEU.gvAdvBanded.SetFocusedRowCellValue(ucFromEU.gvAdvBanded.Columns["CountryID"], vatRecord.CountryID);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// The grids are rebuilt even when the save dialog is cancelled; InitData runs only after a
        /// confirmed save.
        /// </summary>
        private void bbtnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (save_appreportSpecial())
            { InitData(); }

            InitGridsAndOtherData();
        }

        /// <summary>
        /// Returns true only when the save dialog is confirmed and the rows are committed; false
        /// means nothing was written. The dates are parsed from the editors' text and set on the
        /// header before the dialog opens. With an open report they land on currentReport itself,
        /// even if the dialog is cancelled. A date that does not parse keeps the header's previous
        /// value.
        /// </summary>
        private bool save_appreportSpecial()
        {
            Lorlarex.Data.repVATdeclarationAppReportSpecial app = new Lorlarex.Data.repVATdeclarationAppReportSpecial();
            if (currentReport == null)
            {
                app.CreateDate = DateTime.Now;
            }
            else
            {
                app = currentReport;
            }

            DateTime dDateFrom;
            if (DateTime.TryParse(deDateFrom.Text, out dDateFrom))
            {
                app.IntervalFrom = dDateFrom;
            }

            DateTime dDateTo;
            if (DateTime.TryParse(deDateTo.Text, out dDateTo))
            {
                app.IntervalTo = dDateTo;
            }

            VatDeclarationAppReportSpecial form = new VatDeclarationAppReportSpecial(dataConn, app);
            // Overwriting a report removes its tracked rows, and EF then clears their CountryID: each row keeps its country across the dialog.
            var countries = blDeclarationReportSpecialField1.Concat(blDeclarationReportSpecialField2).Select(f => new { f, f.CountryID }).ToList();
            if (form.ShowDialog() == DialogResult.OK)
            {
                countries.ForEach(c => c.f.CountryID = c.CountryID);
                // From here on, rows attach to the report the dialog returns in toAdd, which need
                // not be the object passed in.
                currentReport = form.toAdd;

                // First list. ReportPart is set from the list each row sits in, overriding
                // whatever value the row carried.
                foreach (var item in blDeclarationReportSpecialField1)
                {
                    if (item.ReportID == 0)
                    {
                        // A new row (ReportID 0) with every field empty is the blank entry row and
                        // is skipped. A row that already has a ReportID is re-added even if it is
                        // empty.
                        if (item.Amount == null && item.AmountVAT == null && item.CountryID == null && item.DocumentDate == null && string.IsNullOrEmpty(item.DocumentNo) && string.IsNullOrEmpty(item.DocumentSerial) && item.FinancialDocID == null && string.IsNullOrEmpty(item.PartnerName) && string.IsNullOrEmpty(item.RegistrationNumber) && item.ReportFieldID == 0 && item.VatRate == null && item.ReportPart == 0)
                        {
                            continue;
                        }
                    }
                    item.ReportID = currentReport.ReportID;
                    item.ReportPart = 1;
                    dataConn.repVATdeclarationAppReportSpecialField.Add(item);
                }

                // Same pass over the second list, stamped as part 2.
                foreach (var item in blDeclarationReportSpecialField2)
                {
                    if (item.ReportID == 0)
                    {
                        if (item.Amount == null && item.AmountVAT == null && item.CountryID == null && item.DocumentDate == null && string.IsNullOrEmpty(item.DocumentNo) && string.IsNullOrEmpty(item.DocumentSerial) && item.FinancialDocID == null && string.IsNullOrEmpty(item.PartnerName) && string.IsNullOrEmpty(item.RegistrationNumber) && item.ReportFieldID == 0 && item.VatRate == null && item.ReportPart == 0)
                        {
                            continue;
                        }
                    }
                    item.ReportID = currentReport.ReportID;
                    item.ReportPart = 2;
                    dataConn.repVATdeclarationAppReportSpecialField.Add(item);
                }

                // One call commits all rows added from both lists.
                dataConn.SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens a stored report chosen in OpenReportSpecial. The header handed to the dialog is
        /// either the open report or a new one seeded from the date editors, and the chosen report
        /// comes back through toAdd.
        /// </summary>
        private void biOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            Lorlarex.Data.repVATdeclarationAppReportSpecial app = new Lorlarex.Data.repVATdeclarationAppReportSpecial();
            Lorlarex.Data.repVATdeclarationAppReportSpecial appToOpen = new Lorlarex.Data.repVATdeclarationAppReportSpecial();
            if (currentReport == null)
            {
                app.IntervalFrom = (DateTime?)deDateFrom.EditValue;
                app.IntervalTo = (DateTime?)deDateTo.EditValue;
                app.CreateDate = DateTime.Now;
            }
            else
            {
                app = currentReport;
            }

            OpenReportSpecial open = new OpenReportSpecial(dataConn, ref app, ref appToOpen);
            if (open.ShowDialog() == DialogResult.OK)
            {
                DialogResult res = System.Windows.Forms.DialogResult.No;
                // With no report open, res stays No, so the switch happens without a prompt.
                if (currentReport != null)
                {
                    res = Lorlarex.Win.Forms.MessageBox.LorlarexMessageBox.Show("Vai vēlaties saglabāt atvērtā pārskata informāciju?", "Lorlarex", LorlarexMessageBoxIcon.Question, LorlarexMessageBoxButtons.YesNoCancel);
                }

                // Yes saves first, which shows the save dialog, and its result is not checked.
                // Cancel keeps the current report open. No switches reports without saving.
                if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    save_appreportSpecial();
                }
                else if (res == System.Windows.Forms.DialogResult.Cancel)
                { return; }
                currentReport = open.toAdd;

                InitData();
                InitGridsAndOtherData();
            }
        }

        /// <summary>
        /// Starts an empty report after the same Yes/No/Cancel prompt used by biOpen_ItemClick, and
        /// presets the date range to the whole previous calendar month.
        /// </summary>
        private void biNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult res = System.Windows.Forms.DialogResult.No;
            if (currentReport != null)
            {
                res = Lorlarex.Win.Forms.MessageBox.LorlarexMessageBox.Show("Vai vēlaties saglabāt atvērtā pārskata informāciju?", "Lorlarex", LorlarexMessageBoxIcon.Question, LorlarexMessageBoxButtons.YesNoCancel);
            }

            if (res == System.Windows.Forms.DialogResult.Yes)
            {
                save_appreportSpecial();
            }
            else if (res == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            currentReport = new Lorlarex.Data.repVATdeclarationAppReportSpecial();
            currentReport.CreateDate = DateTime.Now;

            InitData();

            // Example: on 15 March the range is 1 February to 28 February, or 29 in a leap year.
            // In January, AddMonths(-1) moves to December of the previous year.
            DateTime dToday = DateTime.Now;
            DateTime dPrevMonth = dToday.AddMonths(-1);
            var dsFrom = new DateTime(dPrevMonth.Year, dPrevMonth.Month, 1);
            deDateFrom.EditValue = dsFrom;
            deDateTo.EditValue = new DateTime(dPrevMonth.Year, dPrevMonth.Month, DateTime.DaysInMonth(dPrevMonth.Year, dPrevMonth.Month));

            InitGridsAndOtherData();
        }

        /// <summary>
        /// Passing nulls does no harm, because biOpen_ItemClick never reads its arguments.
        /// </summary>
        private void lblReportName_Click(object sender, EventArgs e)
        {
            biOpen_ItemClick(null, null);
        }

        /// <summary>
        /// Checks the date range and starts the background calculation. Both editors must parse as
        /// dates, and From must not be later than To. When a check fails, the editor at fault gets
        /// an error text and nothing runs.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            DateTime dSet = DateTime.Now;

            if (!DateTime.TryParse(deDateFrom.Text, out dSet))
            {
                deDateFrom.ErrorText = "Nepareizs datuma formāts!";
                return;
            }

            if (!DateTime.TryParse(deDateTo.Text, out dSet))
            {
                deDateTo.ErrorText = "Nepareizs datuma formāts!";
                return;
            }

            // This comparison uses the editors' EditValue rather than the parsed text; a result of
            // 1 means From is later than To.
            if (DateTime.Compare((DateTime)deDateFrom.EditValue, (DateTime)deDateTo.EditValue) == 1)
            {
                deDateFrom.ErrorText = "Sākuma datums nedrīkst būt lielāks par beigu!";
                return;
            }


            // A click while the worker is still running is ignored, not queued.
            if (!bgworker.IsBusy)
            {
                startProgressBar();
                bgworker.RunWorkerAsync();
            }
        }

        #endregion


        #region private
        /// <summary>
        /// Builds report rows from the financial-document lines that GetNewRepportFinDocs returns
        /// for the date range. forLVGrid selects field type 6, otherwise 7, and for that type two
        /// specification sets are loaded: one whose lines supply net amounts and one whose lines
        /// supply VAT. Each amount line becomes a row, paired with a VAT line of the same document
        /// and rate. VAT lines left unpaired become rows of their own, and a blank row is appended
        /// at the end.
        /// </summary>
        private List<Lorlarex.Data.repVATdeclarationAppReportSpecialField> CalculateNewRepportFields(Boolean forLVGrid)
        {
            DateTime? dsEnd = (DateTime?)deDateTo.EditValue;
            DateTime? dsFrom = (DateTime?)deDateFrom.EditValue;

            int fieldTypeID = (forLVGrid ? 6 : 7);

            var amonutsFields = dataConn.repVATdeclarationSpecification.Where(s => s.repVATdeclarationField.FieldName == "100% Darījuma summa" && s.repVATdeclarationField.FieldType == fieldTypeID).AsEnumerable();
            var amountVATFields = dataConn.repVATdeclarationSpecification.Where(s => s.repVATdeclarationField.FieldName == "PVN summa" && s.repVATdeclarationField.FieldType == fieldTypeID).AsEnumerable();

            var finDocListAm = GetNewRepportFinDocs(amonutsFields, dsFrom, dsEnd);
            var finDocListVATam = GetNewRepportFinDocs(amountVATFields, dsFrom, dsEnd);

            var usedVatItems = new List<Lorlarex.InteropUC.Content.VatDeclaration.CustomFinancialDoc>();
            var newBlDeclarationReportSpecialField = new List<repVATdeclarationAppReportSpecialField>();
            foreach (var item in finDocListAm)
            {
                // The pairing key is document ID plus VAT rate, so one document with two rates
                // yields two rows.
                var vatLine = finDocListVATam.FirstOrDefault(l => l.VatRate == item.VatRate && l.FinancialDocID == item.FinancialDocID);

                Lorlarex.Data.repVATdeclarationAppReportSpecialField fld = new repVATdeclarationAppReportSpecialField();
                fld.Amount = Math.Round(item.Amount, 2);
                // The rate is rounded to a whole percent with banker's rounding, so 12.5 becomes
                // 12 and 5.5 becomes 6; a null rate becomes 0.
                fld.VatRate = Math.Round(item.VatRate ?? 0, 0);
                fld.CountryID = item.FinancialDoc1.PartnerVatCountryID;
                fld.DocumentDate = item.FinancialDoc1.FinancialDocDate;
                fld.DocumentNo = item.FinancialDoc1.FinancialDocNo;
                fld.DocumentSerial = item.FinancialDoc1.FinancialDocNoSerial;
                fld.FinancialDocID = item.FinancialDoc1.FinancialDocID;
                // Documents without a partner get an empty name; otherwise the name comes from
                // v_PartnerList.
                fld.PartnerName = item.FinancialDoc1.PartnerID == null ? "" : (dataConn.v_PartnerList.FirstOrDefault(p => p.PartnerID == item.FinancialDoc1.PartnerID)).Name;
                fld.RegistrationNumber = item.FinancialDoc1.PartnerVatNo;
                // Every row is tagged part 1 here whichever grid it is for; save_appreportSpecial
                // restamps the part from the list the row sits in.
                fld.ReportPart = 1;

                if (vatLine != null)
                {
                    fld.AmountVAT = Math.Round(vatLine.Amount, 2);
                    // Recorded so that the second loop does not emit this VAT line again as a row
                    // of its own.
                    usedVatItems.Add(vatLine);
                }
                else
                {
                    // No matching VAT line, so the VAT is derived from the rate: 500 at 21 gives
                    // 105.00, and a null rate gives 0.
                    fld.AmountVAT = Math.Round(((item.Amount * item.VatRate) ?? 0) / 100, 2);
                }
                newBlDeclarationReportSpecialField.Add(fld);
            }

            // VAT lines with no amount partner. Amount is back-calculated, so VAT 42 at rate 21
            // gives 42 * 100 / 21 = 200.00, and it is 0 when the rate is null.
            foreach (var line in finDocListVATam.Where(l => !usedVatItems.Contains(l)).ToList())
            {
                repVATdeclarationAppReportSpecialField fld = new repVATdeclarationAppReportSpecialField();
                // The VAT is rounded to two places before the division, and the unrounded rate is
                // used here, while the stored VatRate below is rounded.
                fld.Amount = Math.Round(line.VatRate != null ? Math.Round(line.Amount, 2) * 100 / (decimal)line.VatRate : decimal.Zero, 2);
                fld.VatRate = Math.Round(line.VatRate ?? 0, 0);
                fld.AmountVAT = Math.Round(line.Amount, 2);
                fld.CountryID = line.FinancialDoc1.PartnerVatCountryID;
                fld.DocumentDate = line.FinancialDoc1.FinancialDocDate;
                fld.DocumentNo = line.FinancialDoc1.FinancialDocNo;
                fld.DocumentSerial = line.FinancialDoc1.FinancialDocNoSerial;
                fld.FinancialDocID = line.FinancialDoc1.FinancialDocID;
                fld.PartnerName = line.FinancialDoc1.PartnerID == null ? "" : (dataConn.v_PartnerList.FirstOrDefault(p => p.PartnerID == line.FinancialDoc1.PartnerID)).Name;
                fld.RegistrationNumber = line.FinancialDoc1.PartnerVatNo;
                fld.ReportPart = 1;
                newBlDeclarationReportSpecialField.Add(fld);
            }

            // A trailing empty row for manual entry. Left with nothing set, it is the kind of
            // blank new row that save_appreportSpecial skips.
            newBlDeclarationReportSpecialField.Add(new repVATdeclarationAppReportSpecialField());

            return newBlDeclarationReportSpecialField;
        }
        #endregion
    }
}
