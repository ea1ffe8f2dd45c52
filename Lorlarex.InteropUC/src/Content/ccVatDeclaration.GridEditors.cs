/*
 * Editor and key event handlers for the VAT declaration control's two banded grids. Each handler
 * acts on the ucFromEU grid whenever it is visible and on the ucFromLatvia grid otherwise, and the
 * handlers that change the row list pick the matching backing list the same way. Key handlers move
 * focus across cells and rows, and delete rows from the grid and from dataConn, saving after each
 * removal. Lookup handlers accept typed values missing from their lists, refill the
 * document-number lookup from FinancialDoc as the user types, and copy the chosen number and its
 * FinancialDocID into the focused row. Other handlers parse numeric input, clamp the VAT rate,
 * derive one amount from the other and keep a blank entry row at the end of the list.
 */
namespace Lorlarex.InteropUC.Content
{
    using System;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using Lorlarex.Data;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Linq;
    using System.Drawing;

    public partial class ccVatDeclaration : XtraUserControl
    {
        /// <summary>
        /// Only a row with ReportID 0 can count as empty; it must also have every listed field null
        /// or empty, including the parent reference and the rate, or the method returns false.
        /// </summary>
        private bool isEmptyRow(repVATdeclarationAppReportSpecialField dr1)
        {
            if (dr1.ReportID == 0)
            {
                if (!dr1.Amount.HasValue && dr1.Country == null && dr1.CountryID.HasValue == false && dr1.DocumentDate.HasValue == false && string.IsNullOrEmpty(dr1.DocumentNo )
                && string.IsNullOrEmpty(dr1.DocumentSerial) && dr1.FinancialDocID.HasValue == false && string.IsNullOrEmpty(dr1.PartnerName) && string.IsNullOrEmpty(dr1.RegistrationNumber)
                && dr1.repVATdeclarationAppReportSpecial == null && dr1.VatRate.HasValue == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Footer cells are drawn with white bold text.
        /// </summary>
        void gv_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (e != null)
            {
                try
                {
                    e.Appearance.ForeColor = Color.White;
                    // A new bold Font is built from the current one on each draw; any exception
                    // while setting the appearance is ignored.
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Handles Enter on the grid: it moves forward along the row, wraps at visible index 4 to
        /// the first column of the next row, and moves backward when Shift is held.
        /// </summary>
        private void gv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridView = 
                    ucFromEU.Visible ? ucFromEU.gvAdvBanded : ucFromLatvia.gvAdvBanded;

                switch (e.KeyCode)
                {
                    case Keys.Tab:
                    case Keys.Return:
                        // The next column is looked up by its position in Columns using the
                        // focused column's VisibleIndex plus one; for example, visible index 2
                        // focuses Columns[3].
                        if (4 != gridView.FocusedColumn.VisibleIndex && e.Modifiers != Keys.Shift)
                        {
                            //next column in same row focus
                            gridView.FocusedColumn = gridView.Columns[gridView.FocusedColumn.VisibleIndex + 1];
                        }
                        else if (!gridView.IsLastRow && e.Modifiers != Keys.Shift)//new row and first column
                        {
                            //next row first column in new row focus
                            gridView.FocusedColumn = gridView.Columns[0];
                            // The first column is focused before MoveNext, so the next row opens
                            // at that column; on the last row without Shift, focus does not move,
                            // but the key is still marked handled.
                            gridView.MoveNext();
                        }
                        else if (e.Modifiers == Keys.Shift)
                        {
                            if (gridView.FocusedColumn.VisibleIndex == 0)
                            {
                                // From the first column, Shift+Enter goes to the column named
                                // Datums on the previous row. e.Modifiers must equal Shift
                                // exactly, so Ctrl+Shift counts as no Shift.
                                gridView.FocusedColumn = gridView.Columns["Datums"];
                                gridView.MovePrev();
                            }
                            else
                            {
                                gridView.FocusedColumn = gridView.Columns[gridView.FocusedColumn.VisibleIndex - 1];
                            }
                        }
                        // Marking the key handled keeps the grid from also running its own Enter
                        // handling.
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Editor-level version of gv_KeyDown that runs on key release, reacts to Tab as well as
        /// Enter, and wraps at visible index 10 instead of 4.
        /// </summary>
        void ColumnEdit_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Tab, Enter and Escape get past this check; Escape matches no case below, so it
            // leaves focus unchanged.
            if ((e.KeyCode != Keys.Tab && e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape) && (e.Modifiers != Keys.Shift || e.KeyCode != Keys.Tab)) return;
            
            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridView =
                    ucFromEU.Visible ? ucFromEU.gvAdvBanded : ucFromLatvia.gvAdvBanded;
            
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Return:
                    if (10 != gridView.FocusedColumn.VisibleIndex && e.Modifiers != Keys.Shift)
                    {
                        //next column in same row focus
                        gridView.FocusedColumn = gridView.Columns[gridView.FocusedColumn.VisibleIndex + 1];
                    }
                    else if (!gridView.IsLastRow && e.Modifiers != Keys.Shift)//new row and first column
                    {
                        //next row first column in new row focus
                        gridView.FocusedColumn = gridView.Columns[0];
                        gridView.MoveNext();
                    }
                    else if (e.Modifiers == Keys.Shift)
                    {
                        if (gridView.FocusedColumn.VisibleIndex == 0)
                        {
                            gridView.FocusedColumn = gridView.Columns["Datums"];
                            gridView.MovePrev();
                        }
                        else
                        {
                            gridView.FocusedColumn = gridView.Columns[gridView.FocusedColumn.VisibleIndex - 1];
                        }
                    }
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Accepts a country code typed into the lookup that is not yet in its list, and makes it
        /// the focused cell's value.
        /// </summary>
        void xCountryID_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            RepositoryItemLookUpEdit item = ((LookUpEdit)sender).Properties;
            if (e.DisplayValue != null && !item.NullText.Equals(e.DisplayValue) && !string.Empty.Equals(e.DisplayValue))
            {
                // The cast requires the lookup's DataSource to be a List<dynamic>; the new entry
                // is added to that same list.
                List<dynamic> oldSource = ((List<dynamic>)item.DataSource);

                // The new id is the highest CountryID in dataConn.Country plus one, e.g. max 40
                // gives 41. The entry has an empty name and is added only to the lookup list.
                var newDataSource = new
                {
                    CountryID = dataConn.Country.Max(l => l.CountryID) + 1,
                    CountryCode = e.DisplayValue,
                    CountryName = ""
                };

                oldSource.Add(newDataSource);

                AdvBandedGridView gridView =
                    ucFromEU.Visible ? ucFromEU.gvAdvBanded : ucFromLatvia.gvAdvBanded;

                item.DisplayMember = "CountryCode";
                item.ValueMember = "CountryID";
                // Clearing DataSource and then assigning a fresh copy of the list makes the editor
                // rebind and include the new entry.
                item.DataSource = null;
                item.DataSource = oldSource.ToList();

                // The id is taken from the new entry, so the cell gets the same value the lookup
                // list holds.
                gridView.SetFocusedRowCellValue(gridView.Columns["CountryID"], newDataSource.CountryID);
                gridView.RefreshRow(gridView.FocusedRowHandle);
                ((LookUpEdit)sender).EditValue = newDataSource.CountryID;
                ((LookUpEdit)sender).RefreshEditValue();
                // Handled tells the lookup that the typed value was taken care of, so the text is
                // kept as the edit value.
                e.Handled = true;
            }

        }

        /// <summary>
        /// Partner-name counterpart of xCountryID_ProcessNewValue: the typed name becomes a new
        /// lookup entry and the cell's value.
        /// </summary>
        void xPartnerName_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            RepositoryItemLookUpEdit item = ((LookUpEdit)sender).Properties;
            if (e.DisplayValue != null && !item.NullText.Equals(e.DisplayValue) && !string.Empty.Equals(e.DisplayValue))
            {
                List<VatDeclaration.cPartnerList> oldSource = ((List<VatDeclaration.cPartnerList>)item.DataSource);

                // Only the name is known, so the entry gets -1 for PartnerID and CountryID and an
                // empty VatNr.
                var newDataSource = new VatDeclaration.cPartnerList()
                {
                    PartnerID = -1,
                    PartnerName = e.DisplayValue.ToString(),
                    VatNr = "",
                    CountryID = -1
                };

                oldSource.Add(newDataSource);

                AdvBandedGridView gridView = 
                    ucFromEU.Visible ? ucFromEU.gvAdvBanded : ucFromLatvia.gvAdvBanded;

                item.DisplayMember = "PartnerName";
                // Both the value and display members are PartnerName, so the cell stores the name
                // text itself rather than an id.
                item.ValueMember = "PartnerName";
                item.DataSource = null;
                item.DataSource = oldSource.ToList();

                gridView.SetFocusedRowCellValue(gridView.Columns["PartnerName"], e.DisplayValue);
                gridView.RefreshRow(gridView.FocusedRowHandle);
                ((LookUpEdit)sender).EditValue = e.DisplayValue;
                ((LookUpEdit)sender).RefreshEditValue();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Turns typed text into a whole-number rate: it is parsed as a decimal in the current
        /// culture, then Convert.ToInt32 rounds it to the nearest integer with ties to even, e.g.
        /// "21.5" gives 22 and "22.5" gives 22.
        /// </summary>
        void xPVN_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            try
            {
                // Values that are not strings pass through unchanged and are left to the editor's
                // default parsing.
                if (e.Value is string)
                {
                    e.Value = Convert.ToInt32(Convert.ToDecimal(e.Value));
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                // Any conversion failure is replaced by an exception with a fixed message, and the
                // original exception is not kept.
                throw new Exception("Ievadītā vērtība nav derīga!");
            }
        }

        /// <summary>
        /// Same as xPVN_ParseEditValue but keeps the parsed decimal without rounding.
        /// </summary>
        void Amount_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            try
            {
                if (e.Value is string)
                {
                    e.Value = Convert.ToDecimal(e.Value);
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                throw new Exception("Ievadītā vērtība nav derīga!");
            }            
        }
        
        private void btnOpenDoc_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Copies the document-number lookup's text and, where available, its FinancialDocID into
        /// the focused row of the visible grid.
        /// </summary>
        private void dropDown_EditValueChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                repVATdeclarationAppReportSpecialField dr = 
                        (repVATdeclarationAppReportSpecialField)(
                                    ucFromEU.Visible ? 
                                    ucFromEU.gvAdvBanded.GetFocusedRow() : 
                                    ucFromLatvia.gvAdvBanded.GetFocusedRow()                              
                                    );

                if (dr != null)
                {
                    LookUpEdit lookUpEdit = (LookUpEdit)sender;
                    // The text is stored even when it matches no list entry, so free-typed numbers
                    // still reach the row.
                    dr.DocumentNo = lookUpEdit.Text;

                    // With no matching list row, selRow is null and FinancialDocID is cleared. The
                    // lists built in ColumnEdit_KeyPress carry only DocumentNo, so the id is
                    // cleared for them as well.
                    var selRow = lookUpEdit.GetSelectedDataRow();
                    // If a row is selected and its type has a FinancialDocID property, its value
                    // must be null or an int; otherwise the id is cleared.
                    var prop = selRow == null ? null : selRow.GetType().GetProperty("FinancialDocID");
                    var id = prop == null ? null : prop.GetValue(selRow, null);
                    dr.FinancialDocID = (int?)id;
                }
            }
        }

        /// <summary>
        /// Delete removes the selected rows, or the focused row, after a Yes/No confirmation.
        /// </summary>
        private void gcBaneded_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Escape)
            {
                switch (e.KeyCode)
                {
                    case Keys.Back:
                    case Keys.Delete:

                        try
                        {
                            AdvBandedGridView currGv =
                                ucFromEU.Visible ? ucFromEU.gvAdvBanded : ucFromLatvia.gvAdvBanded;

                            // With one row or none, nothing is deleted, so the grid always keeps
                            // at least one row.
                            if (currGv.RowCount <= 1) return;

                            if (currGv.SelectedRowsCount > 1)
                            {
                                if (Lorlarex.Win.Forms.MessageBox.LorlarexMessageBox.Show("Vai tiešām vēlaties dzēst iezīmētos ierakstus?",
                                        "Brīdinājums!",
                                        Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxButtons.YesNo,
                                        Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // Handles are deleted highest first, so removing one row does
                                    // not shift the handles still waiting; with rows 2 and 5
                                    // selected, 5 goes before 2.
                                    int[] sl = currGv.GetSelectedRows().OrderByDescending(h => h).ToArray();

                                    foreach (int id in sl)
                                    {
                                        var currRow = (repVATdeclarationAppReportSpecialField)currGv.GetRow(id);

                                        // A row with a stored match by ReportFieldID is removed
                                        // from dataConn and saved right away, one save per row; a
                                        // row without a match is only removed from the grid.
                                        if (dataConn.repVATdeclarationAppReportSpecialField.FirstOrDefault(f => f.ReportFieldID == currRow.ReportFieldID) != null)
                                        {
                                            dataConn.repVATdeclarationAppReportSpecialField.Remove(dataConn.repVATdeclarationAppReportSpecialField.FirstOrDefault(f => f.ReportFieldID == currRow.ReportFieldID));
                                            dataConn.SaveChanges();
                                        }

                                        currGv.DeleteRow(id);
                                    }
                                }
                                else return;
                            }
                            else
                            {
                                if (Lorlarex.Win.Forms.MessageBox.LorlarexMessageBox.Show("Vai tiešām vēlaties dzēst ierakstu?",
                                        "Brīdinājums!",
                                        Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxButtons.YesNo,
                                        Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // With one row selected or none, the focused row is the one
                                    // deleted.
                                    var currRow = (repVATdeclarationAppReportSpecialField)currGv.GetFocusedRow();

                                    if (dataConn.repVATdeclarationAppReportSpecialField.FirstOrDefault(f => f.ReportFieldID == currRow.ReportFieldID) != null)
                                    {
                                        dataConn.repVATdeclarationAppReportSpecialField.Remove(dataConn.repVATdeclarationAppReportSpecialField.FirstOrDefault(f => f.ReportFieldID == currRow.ReportFieldID));
                                        dataConn.SaveChanges();
                                    }

                                    currGv.DeleteRow(currGv.FocusedRowHandle);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure shows an error box; rows already removed and saved
                            // before the failure stay deleted.
                            Lorlarex.Win.Forms.MessageBox.LorlarexMessageBox.Show("Neizdevās izdzēst lauku!",
                                        "\"Sistēmas kļūda!",
                                        Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxButtons.OK,
                                        Lorlarex.Win.Forms.MessageBox.LorlarexMessageBoxIcon.Exclamation);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Leaving the document-number editor repeats the copy into the row, so text typed without
        /// choosing from the list still reaches DocumentNo and FinancialDocID.
        /// </summary>
        private void DocumentNo_ColumnEdit_Leave(object sender, EventArgs e)
        {
            dropDown_EditValueChanged(sender, null);
        }
        
        /// <summary>
        /// After any cell change, makes sure the visible grid's list ends up holding a blank entry
        /// row.
        /// </summary>
        private void gv_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The EU grid is backed by blDeclarationReportSpecialField2 and the Latvia grid by
            // blDeclarationReportSpecialField1.
            List<repVATdeclarationAppReportSpecialField> ds =
                    ucFromEU.Visible ?
                    blDeclarationReportSpecialField2 :
                    blDeclarationReportSpecialField1;

            AdvBandedGridView gridView =
                    ucFromEU.Visible ? ucFromEU.gvAdvBanded : ucFromLatvia.gvAdvBanded;

            if (ds != null)
            {
                #region LookUpEdit field
                // Changes made while the partner-name lookup is still being edited are skipped, so
                // typing in it appends no rows.
                if(gridView.FocusedColumn.Name == "colPartnerName" && gridView.ActiveEditor != null && gridView.ActiveEditor.IsEditorActive)
                {
                    return;
                }
                #endregion

                #region EmptyFields 
                foreach (repVATdeclarationAppReportSpecialField dr1 in ds)
                {
                    //check for empty row
                    if (dr1.ReportID == 0)
                    {
                        // If any row with ReportID 0 has all of these fields empty, ReportFieldID
                        // 0 and ReportPart 0, a blank row already exists and nothing is added.
                        if (!dr1.Amount.HasValue && !dr1.AmountVAT.HasValue && !dr1.CountryID.HasValue && !dr1.DocumentDate.HasValue
                            && string.IsNullOrEmpty(dr1.DocumentNo) && string.IsNullOrEmpty(dr1.DocumentSerial) && !dr1.FinancialDocID.HasValue
                            && string.IsNullOrEmpty(dr1.PartnerName) && string.IsNullOrEmpty(dr1.RegistrationNumber) && dr1.ReportFieldID == 0
                            && !dr1.VatRate.HasValue && dr1.ReportPart == 0)
                        {
                            return;
                        }
                    }
                }

                // Otherwise a blank row is appended and InitGridsAndOtherData is called.
                ds.Add(new repVATdeclarationAppReportSpecialField());
                InitGridsAndOtherData();
                #endregion
            }
        }
        
        /// <summary>
        /// Searches financial document numbers as the user types in the document-number lookup, and
        /// rebuilds its list each time.
        /// </summary>
        private void ColumnEdit_KeyPress(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                string key = e.KeyCode.ToString();

                if (key != null)
                {
                    // Only letter or digit keys and Backspace start a search; every other key is
                    // ignored.
                    if ((char.IsLetterOrDigit((char)e.KeyValue) || key == "Back"))
                    {
                        LookUpEdit lookUpEdit = (LookUpEdit)sender;
                        string search = "";

                        if (string.IsNullOrWhiteSpace(lookUpEdit.Text))
                        {
                            if (key == "Back")
                            {
                                // Backspace on blank text clears NullText so the cell shows
                                // nothing, and no search runs.
                                lookUpEdit.Properties.NullText = search;
                                return;
                            }
                            else
                            {
                                // When the text is blank, the pressed key's character is written
                                // into the editor to start the search text.
                                lookUpEdit.Text = ((char)e.KeyValue).ToString();
                            }
                        }

                        search = lookUpEdit.Text;
                        var item = lookUpEdit.Properties;

                        // Up to 20 FinancialDoc rows whose number starts with the search text,
                        // e.g. "INV" matches "INV-7". Each becomes an anonymous object with only
                        // DocumentNo, which is why dropDown_EditValueChanged finds no
                        // FinancialDocID on them.
                        item.DataSource = dataConn.FinancialDoc.Where(f => f.FinancialDocNo.StartsWith(search))
                            .Select(f => new { DocumentNo = f.FinancialDocNo }).Take(20).ToList();

                        item.ButtonsStyle = BorderStyles.HotFlat;
                        item.TextEditStyle = TextEditStyles.Standard;
                        item.DisplayMember = "DocumentNo";
                        item.ValueMember = "DocumentNo";
                        item.ShowFooter = false;
                        item.AllowNullInput = DefaultBoolean.True;
                        // NullText is set to the search text so the typed text still shows while
                        // the edit value is null.
                        item.NullText = search;
                        lookUpEdit.Properties.SearchMode = SearchMode.AutoComplete;
                        lookUpEdit.Properties.PopulateColumns();
                        lookUpEdit.Properties.PopupWidth = 50;

                        repVATdeclarationAppReportSpecialField currRow =
                            (repVATdeclarationAppReportSpecialField)(
                            ucFromEU.Visible ? ucFromEU.gvAdvBanded.GetFocusedRow() : ucFromLatvia.gvAdvBanded.GetFocusedRow()
                            );

                        if (currRow != null)
                        {
                            // The row's DocumentNo is updated at once, before anything is chosen
                            // from the list.
                            currRow.DocumentNo = search;
                        }

                        // PopulateColumns builds a column for each source property; all of them
                        // are hidden, and then only DocumentNo is shown again with a caption.
                        for (int i = 0; i < lookUpEdit.Properties.Columns.Count; i++)
                        {
                            lookUpEdit.Properties.Columns[i].Visible = false;
                        }

                        lookUpEdit.Properties.Columns["DocumentNo"].Visible = true;
                        lookUpEdit.Properties.Columns["DocumentNo"].Caption = "Finanšu dokumenta numurs";

                        lookUpEdit.ShowPopup();
                        // Text is set again after ShowPopup so the editor ends up holding the
                        // search text.
                        lookUpEdit.Text = search;
                    }
                }
            }
        }
        
        /// <summary>
        /// On leaving the rate editor, clamps the VAT rate and, when biReCalculate is checked,
        /// writes it to the focused row and derives one amount from the other.
        /// </summary>
        private void ColumnEdit_SpinEdit_Leave(object sender, EventArgs e)
        {
            // Divisor that turns a percentage rate into a fraction.
            int cl = 100;

            if (sender != null)
            {
                double tempDouble;

                TextEdit textEdit = (TextEdit)sender;

                if (textEdit.EditValue != null && double.TryParse(textEdit.EditValue.ToString(), out tempDouble))
                {
                    // Rates below 100 are rounded to 2 decimals and anything else becomes 100,
                    // e.g. 21.456 gives 21.46 and 150 gives 100; negative values are only rounded.
                    textEdit.EditValue = tempDouble < 100 ? Math.Round(tempDouble, 2) : 100;
                }
                else
                {
                    // Null or unparseable input becomes 0, and the recalculation below then skips
                    // it because it needs a rate above 0.
                    textEdit.EditValue = 0;
                }

                if (textEdit.EditValue != null &&  
                    double.TryParse(textEdit.EditValue.ToString(), out tempDouble) 
                    && tempDouble > 0 && biReCalculate.Checked)
                {
                    //calculate VAT value
                    repVATdeclarationAppReportSpecialField dr =
                    (repVATdeclarationAppReportSpecialField)(
                    ucFromEU.Visible ? ucFromEU.gvAdvBanded.GetFocusedRow() : ucFromLatvia.gvAdvBanded.GetFocusedRow()
                    );

                    if (dr != null)
                    {
                        dr.VatRate = (Decimal)tempDouble;

                        // AmountVAT takes precedence: with rate 21 and AmountVAT 42, Amount
                        // becomes 42 / 0.21 = 200.
                        if (dr.AmountVAT.HasValue && dr.AmountVAT > 0)
                        {
                            dr.Amount = Math.Round((decimal)(dr.AmountVAT / (dr.VatRate / cl)), 2);
                        }
                        else if (dr.Amount.HasValue && dr.Amount > 0)
                        {
                            // Otherwise the VAT amount is derived from Amount: 200 at rate 21
                            // gives 42.00. If neither amount is positive, only the rate is stored.
                            dr.AmountVAT = Math.Round((decimal)(dr.Amount* (dr.VatRate / cl)), 2);
                        }
                    }
                }
            }
        }

    }
}
