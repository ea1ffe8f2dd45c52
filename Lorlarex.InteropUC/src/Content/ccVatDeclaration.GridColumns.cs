/*
 * Builds the column layout of a banded VAT-declaration grid and handles its editing and sorting
 * events. InitBandedGridViewColumns splits the view into two bands. A band with a blank caption
 * holds the partner and amount columns. A band captioned "Attaisnojuma dokuments" holds the
 * document serial, number and date, a button column and a hidden FinDocId. The method then
 * attaches editors, footer sums and event handlers. When the registration-number editor opens,
 * gv_ShownEditor fills its list with the VAT numbers of the row's partner, and picking one copies
 * that number's country into the focused row of the selected tab's grid. Columns sort through
 * gv_CustomColumnSort, which places rows judged empty at one end and leaves other pairs to the
 * grid's own comparison.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using Lorlarex.Data;
using Lorlarex.InteropUC.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using UVSkin;
using Lorlarex.Common;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using Lorlarex.InteropUC.Content.VatDeclaration;
using DevExpress.LookAndFeel;

namespace Lorlarex.InteropUC.Content {
    public partial class ccVatDeclaration : DevExpress.XtraEditors.XtraUserControl {

        private void InitBandedGridViewColumns(AdvBandedGridView gv) {

            gv.ColumnPanelRowHeight = 10;
            gv.BandPanelRowHeight = 10;
            gv.OptionsView.ColumnAutoWidth = true;
            gv.OptionsView.ShowGroupPanel = false;
            // The footer is turned on so the Amount and AmountVAT sums set up near the end have
            // room to show; its height is raised to 50 further down.
            gv.OptionsView.ShowFooter = true;
            gv.OptionsSelection.MultiSelect = true;

            GridBand firstBand = gv.Bands.AddBand(" ");

            BandedGridColumn[] baseColumns = {
                new BandedGridColumn { FieldName = "PartnerName", Caption = @"Dokumenta partnera"+ Environment.NewLine + @"nosaukums", Width = 90, Visible = true },
                new BandedGridColumn { FieldName = "CountryID", Caption = @"Partnera Valsts", Width = 90, Visible = true },
                new BandedGridColumn { FieldName = "RegistrationNumber", Caption = @"PVN numurs", Width = 90, Visible = true },
                new BandedGridColumn { FieldName = "Amount", Caption = @"Darījuma summa", Width = 90, Visible = true},
                new BandedGridColumn { FieldName = "VatRate", Caption = @"PVN %", Width = 90, Visible = true },
                new BandedGridColumn { FieldName = "AmountVAT", Caption = @"PVN", Width = 90, Visible = true},
            };
            gv.Columns.AddRange(baseColumns);

            gv.FooterPanelHeight = 50;

            // This runs before cols2 is added, so gv.Columns holds only the base columns here (if
            // the view started empty), and each of them goes to firstBand.
            foreach (var col in gv.Columns)
                ((BandedGridColumn)col).OwnerBand = firstBand;

            BandedGridColumn[] cols2 = new BandedGridColumn[] {
                new BandedGridColumn { FieldName = "DocumentSerial", Caption = "Sērija"},
                new BandedGridColumn { FieldName = "DocumentNo", Caption = "Numurs"},
                new BandedGridColumn { FieldName = "DocumentDate", Caption = "Datums"},
                new BandedGridColumn { FieldName = "Button", Caption = " ", MaxWidth = 20, Width = 20},
                new BandedGridColumn { FieldName = "FinDocId", Caption = " "},
            };

            // FinDocId is kept in the band but hidden. The Button column is narrowed from the 20
            // given above to 15. The date, number and serial cells are right-aligned.
            cols2[4].Visible = false;
            cols2[3].Width = 15;
            cols2[3].MaxWidth = 15;
            cols2[3].Visible = true;
            cols2[2].Visible = true;
            cols2[2].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            cols2[1].Visible = true;
            cols2[1].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            cols2[0].Visible = true;
            cols2[0].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;

            var attBand = gv.Bands.AddBand("Attaisnojuma dokuments");

            // The attachment columns join the view before being given attBand as owner, so
            // gv.Columns now holds all eleven.
            gv.Columns.AddRange(cols2);

            gv.Columns["Button"].MaxWidth = 15;
            gv.Columns["Button"].Width = 15;

            foreach (var col in cols2)
                col.OwnerBand = attBand;

            // The two bands made here are top-level with no children, so only the outer loop does
            // work now; the inner loop covers child bands if any exist.
            foreach (GridBand band in gv.Bands) {
                band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                band.OptionsBand.AllowMove = false;
                band.OptionsBand.AllowPress = true;
                foreach (GridBand bandChild in band.Children) {
                    bandChild.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                    bandChild.OptionsBand.AllowMove = false;
                    bandChild.OptionsBand.AllowPress = true;
                }
            }

            attBand.Columns[attBand.Columns.IndexOf(cols2[3])].MaxWidth = 15;

            // Best-fit runs before any ColumnEdit is assigned below, and ColumnAutoWidth is on.
            gv.BestFitColumns();

            // Filtering and column moving are turned off for all eleven columns. SortMode Custom
            // makes the grid raise CustomColumnSort for row comparisons, which gv_CustomColumnSort
            // handles.
            for (int i = 0; i < gv.Columns.Count; i++) {
                gv.Columns[i].OptionsFilter.AllowAutoFilter = false;
                gv.Columns[i].OptionsFilter.AllowFilter = false;
                gv.Columns[i].OptionsColumn.AllowMove = false;
                gv.Columns[i].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            }

            gv.OptionsFilter.AllowFilterEditor = false;

            // The items are the partner names in dsPartnerList at this moment. TextEditStyle
            // Standard still lets a name outside the list be typed, and a null value shows as a
            // single space.
            RepositoryItemComboBox xPartnerName = new RepositoryItemComboBox();
            gv.Columns["PartnerName"].ColumnEdit = xPartnerName;
            xPartnerName.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            xPartnerName.Items.AddRange(dsPartnerList.Select(c => c.PartnerName).ToList());
            xPartnerName.AllowNullInput = DefaultBoolean.True;
            xPartnerName.NullText = " ";
            xPartnerName.EditValueChanged += xPartnerName_EditValueChanged;

            // No items are added here; gv_ShownEditor refills this list each time the editor
            // opens, from the VAT numbers of the row's partner.
            RepositoryItemComboBox xRegistrationNumber = new RepositoryItemComboBox();
            gv.Columns["RegistrationNumber"].ColumnEdit = xRegistrationNumber;
            xRegistrationNumber.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            xRegistrationNumber.AllowNullInput = DefaultBoolean.True;
            xRegistrationNumber.NullText = " ";
            xRegistrationNumber.EditValueChanged += xRegistrationNumber_EditValueChanged;

            // The cell stores CountryID while CountryCode is displayed. PopulateColumns builds
            // popup columns from dsCountry's fields, so the index-based settings below assume at
            // least three fields, with the first one hidden.
            RepositoryItemLookUpEdit xCountryID = new RepositoryItemLookUpEdit();
            gv.Columns["CountryID"].ColumnEdit = xCountryID;
            xCountryID.DisplayMember = "CountryCode";
            xCountryID.ValueMember = "CountryID";
            xCountryID.DataSource = dsCountry;
            xCountryID.PopulateColumns();
            xCountryID.PopupWidth = 50;
            xCountryID.KeyUp += new KeyEventHandler(ColumnEdit_KeyUp);
            xCountryID.AllowNullInput = DefaultBoolean.True;
            xCountryID.NullText = " ";
            xCountryID.Columns[0].Visible = false;
            xCountryID.Columns[1].Visible = true;
            xCountryID.Columns[2].Visible = true;
            xCountryID.Columns[1].Caption = "Kods";
            xCountryID.Columns[2].Caption = "Nosaukums";

            RepositoryItemTextEdit xAmount = new RepositoryItemTextEdit();
            // Regular-expression mask: one or more digits, the culture's decimal separator, then 1
            // to 30 digits, and a rejected keystroke beeps. Parsing goes through
            // Amount_ParseEditValue, which AmountVAT shares.
            xAmount.Mask.EditMask = @"\d+\R.\d{1,30}";
            xAmount.Mask.BeepOnError = true;
            xAmount.ParseEditValue += Amount_ParseEditValue;
            xAmount.KeyUp += new KeyEventHandler(ColumnEdit_KeyUp);

            RepositoryItemTextEdit xAmountVAT = new RepositoryItemTextEdit();
            xAmountVAT.Mask.EditMask = @"\d+\R.\d{1,30}";
            xAmountVAT.Mask.UseMaskAsDisplayFormat = true;
            xAmountVAT.ParseEditValue += Amount_ParseEditValue;
            xAmountVAT.KeyUp += new KeyEventHandler(ColumnEdit_KeyUp);

            // VatRate uses the same mask but its own parse handler, xPVN_ParseEditValue.
            RepositoryItemTextEdit xPVN = new RepositoryItemTextEdit();
            xPVN.Mask.EditMask = @"\d+\R.\d{1,30}";
            xPVN.Mask.UseMaskAsDisplayFormat = true;
            xPVN.ParseEditValue += xPVN_ParseEditValue;
            xPVN.KeyUp += new KeyEventHandler(ColumnEdit_KeyUp);


            // Each numeric column has its own Leave handler: ColumnEdit2_Leave for Amount,
            // ColumnEdit_Leave for AmountVAT and ColumnEdit_SpinEdit_Leave for VatRate. Amounts
            // display with two decimals, so 12.5 shows as 12.50. The rate shows as a whole number,
            // so 21.5 shows as 22.
            gv.Columns["Amount"].ColumnEdit = xAmount;
            gv.Columns["Amount"].ColumnEdit.Leave += ColumnEdit2_Leave;
            gv.Columns["Amount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gv.Columns["Amount"].DisplayFormat.FormatString = "0.00";
            gv.Columns["AmountVAT"].ColumnEdit = xAmountVAT;
            gv.Columns["AmountVAT"].ColumnEdit.Leave += ColumnEdit_Leave;
            gv.Columns["AmountVAT"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gv.Columns["AmountVAT"].DisplayFormat.FormatString = "0.00";
            gv.Columns["VatRate"].ColumnEdit = xPVN;
            gv.Columns["VatRate"].ColumnEdit.Leave += ColumnEdit_SpinEdit_Leave;
            gv.Columns["VatRate"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gv.Columns["VatRate"].DisplayFormat.FormatString = "0";

            #region attDocument

            // One repository item serves both DocumentSerial and DocumentNo, so changing attName's
            // settings affects both columns.
            RepositoryItemTextEdit attName = new RepositoryItemTextEdit();
            attName.KeyUp += new KeyEventHandler(ColumnEdit_KeyUp);
            gv.Columns["DocumentSerial"].ColumnEdit = attName;
            gv.Columns["DocumentNo"].ColumnEdit = attName;

            RepositoryItemDateEdit attDate = new RepositoryItemDateEdit();
            attDate.KeyUp += new KeyEventHandler(ColumnEdit_KeyUp);
            gv.Columns["DocumentDate"].ColumnEdit = attDate;

            // btnOpenDoc gets default button borders and a 15-pixel best-fit width, matching the
            // Button column's 15-pixel width.
            btnOpenDoc.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            btnOpenDoc.BestFitWidth = 15;
            gv.Columns["Button"].ColumnEdit = btnOpenDoc;

            gv.CellValueChanged += gv_CellValueChanged;

            // Only firstBand is passed to MyPaintHelper; the attachment band is not.
            new MyPaintHelper(gv, new GridBand[] { firstBand });
            gv.OptionsMenu.EnableColumnMenu = false;

            // The footer sums total Amount and AmountVAT over the rows with n2 formatting, two
            // decimals with group separators, for example 1234.5 as 1,234.50 under an English
            // culture.
            gv.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
            gv.Columns["Amount"].SummaryItem.FieldName = "Amount";
            gv.Columns["Amount"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gv.Columns["Amount"].SummaryItem.DisplayFormat = "{0:n2}";
            gv.Columns["AmountVAT"].SummaryItem.FieldName = "AmountVAT";
            gv.Columns["AmountVAT"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gv.Columns["AmountVAT"].SummaryItem.DisplayFormat = "{0:n2}";

            // Custom footer drawing applies only under the skins named Lorlarex or UV. Removing
            // the handler before adding it keeps it attached once if this method runs again for
            // the same view; the KeyDown, CustomColumnSort and ShownEditor hookups below follow
            // the same pattern.
            if (UserLookAndFeel.Default.SkinName == "Lorlarex" || UserLookAndFeel.Default.SkinName == "UV") {
                gv.CustomDrawFooterCell -= new FooterCellCustomDrawEventHandler(gv_CustomDrawFooterCell);
                gv.CustomDrawFooterCell += new FooterCellCustomDrawEventHandler(gv_CustomDrawFooterCell);
            }

            // Index 3 of the last visible band is the Button column only while attBand is that
            // band and its columns keep the order Serial, No, Date, Button. Setting the minimum,
            // maximum and width all to 15 pins that width with ColumnAutoWidth on.
            gv.Bands.LastVisibleBand.Columns[3].ColumnEdit.BestFitWidth = 15;
            gv.Bands.LastVisibleBand.Columns[3].MinWidth = 15;
            gv.Bands.LastVisibleBand.Columns[3].MaxWidth = 15;
            gv.Bands.LastVisibleBand.Columns[3].Width = 15;

            gv.KeyDown -= new KeyEventHandler(gcBaneded_KeyDown);
            gv.KeyDown += new KeyEventHandler(gcBaneded_KeyDown);

            gv.CustomColumnSort -= gv_CustomColumnSort;
            gv.CustomColumnSort += gv_CustomColumnSort;

            gv.ShownEditor -= gv_ShownEditor;
            gv.ShownEditor += gv_ShownEditor;

            #endregion attDocument

            gv.KeyUp += gv_KeyDown;
            // Moving focus to any column other than PartnerName, and committing a row, both rerun
            // gv_CellValueChanged with a null sender and null arguments.
            gv.FocusedColumnChanged += gv_FocusedColumnChanged;
            gv.RowUpdated += gv_RowUpdated;
        }

        /// <summary>
        /// Of all in-place editors, only the RegistrationNumber one is handled. Its active editor
        /// is cast to ComboBoxEdit, matching the combo repository item assigned to that column.
        /// </summary>
        private void gv_ShownEditor(object sender, EventArgs e) {
            var gv = sender as GridView;
            if (gv.FocusedColumn.FieldName == "RegistrationNumber") {
                var edit = (ComboBoxEdit)gv.ActiveEditor;
                // The items are cleared first so the list never keeps VAT numbers from another
                // row's partner; if the partner can't be resolved, the list stays empty.
                edit.Properties.Items.Clear();
                // Formatting through {0} turns a null cell into an empty string, so both null and
                // blank names stop here.
                var partnerName = string.Format("{0}", gv.GetRowCellValue(gv.FocusedRowHandle, "PartnerName"));
                if (string.IsNullOrEmpty(partnerName))
                    return;
                // The partner is found by exact name in v_PartnerList, and the first one wins if
                // names repeat. Its PartnerID then selects the matching rows of PartnerVatNo, so a
                // partner with two stored VAT numbers offers those two choices.
                var partner = dataConn.v_PartnerList.FirstOrDefault(p => p.Name == partnerName);

                if (partner == null)
                    return;
                var vatList = dataConn.PartnerVatNo.Where(v => v.PartnerID == partner.PartnerID).Select(c => c.VatNo).ToList();
                if (vatList != null)
                    edit.Properties.Items.AddRange(vatList);
            }
        }

        private void xRegistrationNumber_EditValueChanged(object sender, EventArgs e) {
            if (sender != null) {
                try {
                    ComboBoxEdit temp = (ComboBoxEdit)sender;
                    // The text is matched against all stored VAT numbers of every partner, and the
                    // first match's CountryID is used.
                    PartnerVatNo item = dataConn.PartnerVatNo.FirstOrDefault(p => p.VatNo == temp.Text);
                    if (item == null)
                        return;
                    int countryID = item.CountryID;
                    // A CountryID of -1 counts as no country and leaves the cell unchanged.
                    if (countryID != -1) {
                        // The selected tab picks the grid: the tpFromLatvia page means
                        // ucFromLatvia, and any other page means ucFromEU.
                        if (xtraTabControl1.SelectedTabPage.Name == "tpFromLatvia")
                            ucFromLatvia.gvAdvBanded.SetRowCellValue(ucFromLatvia.gvAdvBanded.FocusedRowHandle, "CountryID", countryID);
                        else
                            ucFromEU.gvAdvBanded.SetRowCellValue(ucFromEU.gvAdvBanded.FocusedRowHandle, "CountryID", countryID);
                    }
                } catch (Exception) {

                }
            }
        }

        private void xRegistrationNumber_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e) {
            // The typed text goes into dsVatList as an entry with PartnerID 0, an empty partner
            // name and CountryID -1. The lookup is then rebound so the new value can be chosen and
            // shown.
            dsVatList.Add(new cPartnerList { PartnerID = 0, PartnerName = "", VatNr = e.DisplayValue.ToString(), CountryID = -1 });
            (sender as LookUpEdit).Properties.DataSource = dsVatList;
            (sender as LookUpEdit).EditValue = e.DisplayValue.ToString();
            (sender as LookUpEdit).Text = e.DisplayValue.ToString();
        }

        private void gv_RowUpdated(object sender, RowObjectEventArgs e) {

            gv_CellValueChanged(null, null);
        }

        private void gv_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
            // Compares with the FieldName of the view's PartnerName column, so moving focus onto
            // PartnerName does not trigger the rerun.
            if (e.FocusedColumn.FieldName != ((AdvBandedGridView)sender).Columns["PartnerName"].FieldName)
                gv_CellValueChanged(null, null);
        }

        private void gv_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            try {
                if (e != null) {
                    AdvBandedGridView gv = null;
                    // The grid is picked by visibility, not by sender: ucFromEU's grid if that
                    // control is visible, otherwise ucFromLatvia's.
                    if (ucFromEU.Visible)
                        gv = ucFromEU.gvAdvBanded;
                    else
                        gv = ucFromLatvia.gvAdvBanded;

                    // The DataSource must be a List<repVATdeclarationAppReportSpecialField>,
                    // indexed by the two rows' list-source positions.
                    var firstFin = (gv.DataSource as List<repVATdeclarationAppReportSpecialField>)[e.ListSourceRowIndex1];
                    var secondFin = (gv.DataSource as List<repVATdeclarationAppReportSpecialField>)[e.ListSourceRowIndex2];

                    // An empty first row compares as greater under ascending order (1) and as less
                    // under descending (-1). This branch also decides when both rows are empty.
                    // For example, ascending with row 4 empty and row 7 filled gives 1, so row 4
                    // comes after row 7.
                    if (isEmptyRow(firstFin)) {
                        e.Result = e.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending ? 1 : -1;
                        e.Handled = true;
                        return;
                    }

                    // When only the second row is empty, the signs are mirrored. If neither row is
                    // empty, Handled stays false and the grid compares the cell values itself.
                    if (isEmptyRow(secondFin)) {
                        e.Result = e.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending ? -1 : 1;
                        e.Handled = true;
                        return;
                    }
                }
            } catch (Exception) {
            }
        }

    }
}
