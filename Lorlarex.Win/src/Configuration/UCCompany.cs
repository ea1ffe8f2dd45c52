/*
 * A company settings panel. The constructor loads four data sources: the country list, the VAT
 * number table, the NACE code table and the bank list. Load then binds them to the two grids and
 * the bank combos. Both grids follow the same pattern. The IsDefault check editor keeps one
 * default row by calling DeleteAllDefault. ValidateRow discards empty rows or rejects incomplete
 * ones. Enter commits the row, and Delete asks before removing a row. The bank name and code
 * combos mirror each other through bankList lookups. The static DataIsLoaded flag holds back the
 * account-plan and checkbox handlers until SetDataIsLoaded(true). Edits stay in memory until
 * UpdateVatTable or UpdateNaceTable runs.
 */
using Lorlarex.Data;
using Lorlarex.Data.DataObjects;
using static Lorlarex.Data.DataObjects.DataSets;
using Lorlarex.Win.Forms.MessageBox;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using tjd.Win;

namespace Lorlarex.Win.Configuration
{
    public partial class UCCompany : UserControl, IBasePanel
    {
        const int dropDownItems = 16;

        CountryList countryList;
        BankList bankList;

        tjdDatabasePublicVatNoDataTable vatTable;
        tjdDatabasePublicNaceCodeDataTable naceTable;

        /// <summary>
        /// Static, so every instance shares one value. Each constructor resets it to false, and
        /// SetDataIsLoaded turns it on.
        /// </summary>
        public static bool DataIsLoaded;
        /// <summary>
        /// Data is loaded before InitializeComponent, but the tables are only attached to the
        /// binding sources in UCCompany_Load. Resetting DataIsLoaded makes the account-plan and
        /// checkbox guards ignore values set while the panel is filled.
        /// </summary>
        public UCCompany()
        {
            countryList = new CountryList();
            countryList.LoadData();

            vatTable = new tjdDatabasePublicVatNoDataTable();
            vatTable.LoadData();

            naceTable = new tjdDatabasePublicNaceCodeDataTable();
            naceTable.LoadData();

            bankList = new BankList();
            bankList.LoadData();

            DataIsLoaded = false;
            InitializeComponent();
            // The account-plan group is editable only when the session is neither limited nor
            // expired.
            grpAccountPlan.Enabled = !DbSession.IsLimited && !DbSession.IsExpired;
        }

        /// <summary>
        /// The VAT grid edits only the in-memory vatTable. This writes its pending changes through
        /// UpdateData.
        /// </summary>
        public void UpdateVatTable()
        {
            vatTable.UpdateData();
        }

        private void UCCompany_Load(object sender, EventArgs e)
        {
            tjdDatabasePublicVatNoBindingSource.DataSource = vatTable;
            tjdDatabasePublicNaceCodeBindingSource.DataSource = naceTable;
            // Hides the grid, refreshes it and shows it again, so it repaints with the table just
            // bound.
            grdVATRequisites.Visible = false; grdVATRequisites.Refresh(); grdVATRequisites.Visible = true;
            bndCountry.DataSource = countryList;
            // PopulateColumns builds one popup column per field of the country list, replacing the
            // designer's single CountryCode column. The ID and name columns are then hidden again.
            repLokCountryCode.PopulateColumns();
            repLokCountryCode.Columns["CountryID"].Visible = false;
            repLokCountryCode.Columns["CountryName"].Visible = false;
            repLokCountryCode.PopupWidth = 39;

            // Names and codes are added as two separately sorted lists, so an index in one combo
            // does not match the other. The two are paired only by value through ReturnCode and
            // ReturnName.
            foreach (BankItem item in bankList.OrderBy(n => n.BankName))
            {
                cboBankName.Properties.Items.Add(item.BankName);
            }

            foreach (BankItem item in bankList.OrderBy(n => n.BankCode))
            {
                cboBankCode.Properties.Items.Add(item.BankCode);
            }
        }

        /// <summary>
        /// DeleteAllDefault can change IsDefault on rows other than the updated one, so the whole
        /// view is reloaded and repainted.
        /// </summary>
        private void gridView1_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            grdViewVAT.RefreshData();
            grdVATRequisites.Refresh();
        }

        /// <summary>
        /// Keeps at most one default VAT row. If the cell had no value yet (a fresh row), existing
        /// defaults are cleared and the new true value goes through. If a false cell becomes true,
        /// all defaults are cleared, then IsDefault is set on the first selected row and the row is
        /// committed. Any other change, including unticking the current default, is cancelled.
        /// Example: with A default and B not, ticking B clears A and marks B. Unticking A is
        /// refused.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            int[] selection = grdVATRequisites.MainView.GetSelectedRows();
            if ((bool)e.NewValue)
            {
                if (e.OldValue == null || string.IsNullOrEmpty(e.OldValue.ToString()))
                {
                    vatTable.DeleteAllDefault();
                    return;
                }
            }
            if ((bool)e.NewValue == true && (bool)e.OldValue != true)
            {
                vatTable.DeleteAllDefault();
                grdVATRequisites.Refresh();
                // The default is written to the first selected row, not to the row handle of the
                // editor.
                grdViewVAT.SetRowCellValue(selection[0], "IsDefault", true);
                grdViewVAT.PostEditor();
                grdViewVAT.UpdateCurrentRow();
                grdVATRequisites.Refresh();
            }
            else
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Delete on a data row asks for confirmation. The default number is refused by checking
        /// the first selected row, and otherwise the focused row is removed.
        /// </summary>
        private void grdVATRequisites_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (grdViewVAT.FocusedRowHandle >= 0)
                {
                    if (LorlarexMessageBox.Show("Vēlaties izdzēst izvēlētos PVN maksātāja numurus?", "Norvales Lorlarex", LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        int[] selection = grdVATRequisites.MainView.GetSelectedRows();
                        if ((bool)grdViewVAT.GetRowCellValue(selection[0], "IsDefault") == true)
                        {
                            LorlarexMessageBox.Show("Galveno PVN maksātāja numuru nevar izdzēst!");
                        }
                        else
                        {
                            grdViewVAT.DeleteRow(grdViewVAT.FocusedRowHandle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IsModified separates a user click from a value set in code. When the value is set in
        /// code, only the grid's enabled state follows the box.
        /// </summary>
        private void chkVATNoPayer_CheckedChanged(object sender, EventArgs e)
        {
            if (chkVATNoPayer.IsModified)
            {
                if (chkVATNoPayer.Checked)
                {
                    if (LorlarexMessageBox.Show("Vēlaties izdzēst PVN rekvizītus?", "Norvales Lorlarex", LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Answering yes disables the grid and empties the table, so no VAT numbers
                        // remain.
                        grdVATRequisites.Enabled = false;
                        vatTable.ClearContent();
                        grdViewVAT.RefreshData();
                        grdVATRequisites.Refresh();
                    }
                    else
                    {
                        // The handler is detached while the box is unticked again, so the revert
                        // does not re-enter this method and ask a second time.
                        this.chkVATNoPayer.CheckedChanged -= new System.EventHandler(this.chkVATNoPayer_CheckedChanged);
                        chkVATNoPayer.Checked = false;
                        this.chkVATNoPayer.CheckedChanged += new System.EventHandler(this.chkVATNoPayer_CheckedChanged);
                    }
                }
                else
                {
                    grdVATRequisites.Enabled = true;

                    // Unticking rebuilds the table with one sample row, filled by column position
                    // and marked as default. The table is cleared after NewRow, so the row is
                    // created against the table schema first.
                    DataRow dr = vatTable.NewRow();
                    dr[1] = "7";
                    dr[2] = "4000xxxxxxx";
                    dr[3] = "true";

                    vatTable.ClearContent();
                    vatTable.Rows.Add(dr);
                    grdViewVAT.RefreshData();
                    grdVATRequisites.Refresh();
                }
            }
            else
            {
                if (chkVATNoPayer.Checked)
                {
                    grdVATRequisites.Enabled = false;
                }
                else
                {
                    grdVATRequisites.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Clearing the start date also clears the end date. That triggers the end handler, which
        /// then does nothing because the start is empty. An end date earlier than the start only
        /// raises a message. Both values are kept.
        /// </summary>
        private void dteMUNpayer_EditValueChanged_1(object sender, EventArgs e)
        {
            if (dteMUNpayer.EditValue == null)
            {
                dteStopMUNpayer.EditValue = null;
            }
            if (dteStopMUNpayer.EditValue != null)
            {
                if (Convert.ToDateTime(dteStopMUNpayer.EditValue) < Convert.ToDateTime(dteMUNpayer.EditValue))
                {
                    LorlarexMessageBox.Show("MUN maksāšanas laika intervāla sākuma datumam ir jābūt mazākam par beigu datumu!");
                }
            }
        }

        /// <summary>
        /// Compares only when both dates are set. Equal dates pass, and an end one day before the
        /// start shows the message.
        /// </summary>
        private void dteStopMUNpayer_EditValueChanged(object sender, EventArgs e)
        {
            if (dteMUNpayer.EditValue != null && dteStopMUNpayer.EditValue != null)
            {
                if (Convert.ToDateTime(dteStopMUNpayer.EditValue) < Convert.ToDateTime(dteMUNpayer.EditValue))
                {
                    LorlarexMessageBox.Show("MUN maksāšanas laika intervāla sākuma datumam ir jābūt mazākam par beigu datumu!");
                }
            }
        }

        /// <summary>
        /// Setting the code fires cboBankCode_EditValueChanged, which looks the name up again from
        /// that code. So a name choice round-trips through both lookups.
        /// </summary>
        private void cboBankName_EditValueChanged(object sender, EventArgs e)
        {
            if (cboBankName.EditValue != null)
            {
                cboBankCode.EditValue = bankList.ReturnCode(cboBankName.EditValue.ToString());
            }
            else
            {
                // When clearing, the other combo's handler is detached, so the empty string is not
                // looked up or echoed back here.
                cboBankCode.EditValueChanged -= new System.EventHandler(cboBankCode_EditValueChanged);
                cboBankCode.EditValue = "";
                cboBankCode.EditValueChanged += new System.EventHandler(cboBankCode_EditValueChanged);
            }
        }

        private void cboBankCode_EditValueChanged(object sender, EventArgs e)
        {
            if (cboBankCode.EditValue != null)
            {
                cboBankName.EditValue = bankList.ReturnName(cboBankCode.EditValue.ToString());
            }
            else
            {
                cboBankName.EditValueChanged -= new System.EventHandler(cboBankName_EditValueChanged);
                cboBankName.EditValue = "";
                cboBankName.EditValueChanged += new System.EventHandler(cboBankName_EditValueChanged);
            }
        }

        /// <summary>
        /// Unlike the VAT grid, the NACE grid deletes the focused row after confirmation, with no
        /// check on the default row.
        /// </summary>
        private void grdNACE_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (grdViewNace.FocusedRowHandle >= 0)
                {
                    if (LorlarexMessageBox.Show("Vēlaties izdzēst izvēlēto klasifikatora numuru?", "Norvales Lorlarex", LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        grdViewNace.DeleteRow(grdViewNace.FocusedRowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Same default logic as the VAT check editor. There is no branch that sets e.Cancel,
        /// though, so changes that are neither case are left as they are.
        /// </summary>
        private void repositoryItemCheckEdit3_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            int[] selection = grdNACE.MainView.GetSelectedRows();
            if ((bool)e.NewValue)
            {
                if (e.OldValue == null || string.IsNullOrEmpty(e.OldValue.ToString()))
                {
                    naceTable.DeleteAllDefault();
                    return;
                }
            }
            if ((bool)e.NewValue == true && (bool)e.OldValue != true)
            {
                naceTable.DeleteAllDefault();
                grdNACE.Refresh();
                grdViewNace.SetRowCellValue(selection[0], "IsDefault", true);
                grdViewNace.PostEditor();
                grdViewNace.UpdateCurrentRow();
                grdNACE.Refresh();
            }
        }

        /// <summary>
        /// Writes the in-memory NACE edits through the table's UpdateData.
        /// </summary>
        internal void UpdateNaceTable()
        {
            naceTable.UpdateData();
        }

        /// <summary>
        /// Only the database group is switched. The user group stays editable regardless.
        /// </summary>
        public void SetAdminPriviliges(bool isAdmin)
        {
            grpDatabase.Enabled = isAdmin;
        }
        /// <summary>
        /// Both combos hide their text editor, so typing cannot empty them. Delete or Backspace
        /// sets null, which runs the null branch of the EditValueChanged handler and blanks the
        /// paired combo.
        /// </summary>
        private void cboBankName_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                cboBankName.EditValue = null;
            }
        }

        private void cboBankCode_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                cboBankCode.EditValue = null;
            }
        }

        /// <summary>
        /// New VAT rows start non-default. An untouched new row can then match the empty-row case
        /// in ValidateRow and be dropped silently.
        /// </summary>
        private void grdViewVAT_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            grdViewVAT.SetRowCellValue(e.RowHandle, grdViewVAT.Columns["IsDefault"], false);
        }

        /// <summary>
        /// Marks the editor on the new-item row as modified. Closing it then posts a value, so the
        /// row is created and validated even if nothing was typed.
        /// </summary>
        private void grdViewVAT_ShownEditor(object sender, EventArgs e)
        {
            if (grdViewVAT.IsNewItemRow(grdViewVAT.FocusedRowHandle))
                grdViewVAT.ActiveEditor.IsModified = true;
        }

        /// <summary>
        /// Checked in order. A row with no country, no number and no default flag is deleted
        /// quietly. Otherwise a missing country, then a missing number, refocuses that cell,
        /// reopens the editor and marks the row invalid. The first test sees only DBNull, while the
        /// later tests also treat "" as missing. Example: a row with a country but an empty number
        /// gets the second message.
        /// </summary>
        private void grdViewVAT_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            if ((grdViewVAT.GetRowCellValue(e.RowHandle, grdViewVAT.Columns["CountryID"]) == DBNull.Value) &&
               (grdViewVAT.GetRowCellValue(e.RowHandle, grdViewVAT.Columns["VatNo"]) == DBNull.Value) &&
               (!Convert.ToBoolean(grdViewVAT.GetRowCellValue(e.RowHandle, grdViewVAT.Columns["IsDefault"]))))
            {
                grdViewVAT.DeleteRow(e.RowHandle);
            }
            else if ((grdViewVAT.GetRowCellValue(e.RowHandle, grdViewVAT.Columns["CountryID"]) == DBNull.Value) || ((grdViewVAT.GetRowCellValue(e.RowHandle, grdViewVAT.Columns["CountryID"]))).ToString() == "")
            {
                LorlarexMessageBox.Show("Norādiet valsti!", LorlarexMessageBoxIcon.Information);
                grdViewVAT.FocusedRowHandle = e.RowHandle;
                grdViewVAT.FocusedColumn = grdViewVAT.Columns["CountryID"];
                grdViewVAT.ShowEditor();
                e.Valid = false;
            }
            else if ((grdViewVAT.GetRowCellValue(e.RowHandle, grdViewVAT.Columns["VatNo"]) == DBNull.Value) || ((grdViewVAT.GetRowCellValue(e.RowHandle, grdViewVAT.Columns["VatNo"]))).ToString() == "")
            {
                LorlarexMessageBox.Show("Norādiet PVN numuru (bez valsts koda)!", LorlarexMessageBoxIcon.Information);
                grdViewVAT.FocusedRowHandle = e.RowHandle;
                grdViewVAT.FocusedColumn = grdViewVAT.Columns["VatNo"];
                grdViewVAT.ShowEditor();
                e.Valid = false;
            }
        }

        /// <summary>
        /// ValidateRow has already shown its own message, so the grid's default error dialog is
        /// turned off and the row simply stays in edit mode.
        /// </summary>
        private void grdViewVAT_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// Enter closes the editor and commits the current row, which runs ValidateRow. Marking the
        /// key as handled stops the grid's default Enter handling.
        /// </summary>
        private void grdVATRequisites_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                grdViewVAT.CloseEditor();
                grdViewVAT.UpdateCurrentRow();
            }
        }

        /// <summary>
        /// A new row is marked default when the view reports one row, and non-default otherwise. A
        /// default row is never taken by the empty-row deletion in ValidateRow.
        /// </summary>
        private void grdViewNace_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            if (grdViewNace.RowCount == 1)
            {
                grdViewNace.SetRowCellValue(e.RowHandle, grdViewNace.Columns["IsDefault"], true);
            }
            else
            {
                grdViewNace.SetRowCellValue(e.RowHandle, grdViewNace.Columns["IsDefault"], false);
            }
        }

        /// <summary>
        /// Turns off the grid's error dialog, since ValidateRow has already shown its message.
        /// </summary>
        private void grdViewNace_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void grdViewNace_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            grdViewNace.RefreshData();
            grdNACE.Refresh();
        }

        /// <summary>
        /// Same as the VAT grid: forces a post from the new-item row so it reaches validation.
        /// </summary>
        private void grdViewNace_ShownEditor(object sender, EventArgs e)
        {
            if (grdViewNace.IsNewItemRow(grdViewNace.FocusedRowHandle))
                grdViewNace.ActiveEditor.IsModified = true;
        }

        /// <summary>
        /// Same order as the VAT validation: a fully empty non-default row is deleted, then a
        /// missing code, then a missing name keeps the row in edit.
        /// </summary>
        private void grdViewNace_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            if ((grdViewNace.GetRowCellValue(e.RowHandle, grdViewNace.Columns["NaceCode"]) == DBNull.Value) &&
               (grdViewNace.GetRowCellValue(e.RowHandle, grdViewNace.Columns["NaceCodeName"]) == DBNull.Value) &&
               (!Convert.ToBoolean(grdViewNace.GetRowCellValue(e.RowHandle, grdViewNace.Columns["IsDefault"]))))
            {
                grdViewNace.DeleteRow(e.RowHandle);
            }
            else if ((grdViewNace.GetRowCellValue(e.RowHandle, grdViewNace.Columns["NaceCode"]) == DBNull.Value) || ((grdViewNace.GetRowCellValue(e.RowHandle, grdViewNace.Columns["NaceCode"]))).ToString() == "")
            {
                LorlarexMessageBox.Show("Norādiet NACE klasifikatora kodu!", LorlarexMessageBoxIcon.Information);
                grdViewNace.FocusedRowHandle = e.RowHandle;
                grdViewNace.FocusedColumn = grdViewNace.Columns["NaceCode"];
                grdViewNace.ShowEditor();
                e.Valid = false;
            }
            else if ((grdViewNace.GetRowCellValue(e.RowHandle, grdViewNace.Columns["NaceCodeName"]) == DBNull.Value) || ((grdViewNace.GetRowCellValue(e.RowHandle, grdViewNace.Columns["NaceCodeName"]))).ToString() == "")
            {
                LorlarexMessageBox.Show("Norādiet NACE klasifikatora koda nosaukumu!", LorlarexMessageBoxIcon.Information);
                grdViewNace.FocusedRowHandle = e.RowHandle;
                grdViewNace.FocusedColumn = grdViewNace.Columns["NaceCodeName"];
                grdViewNace.ShowEditor();
                e.Valid = false;
            }
        }

        private void grdNACE_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                grdViewNace.CloseEditor();
                grdViewNace.UpdateCurrentRow();
            }
        }

        private void chkVATNoPayer_EditValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Skipped until loading ends, so showing the stored plan does not overwrite the stored
        /// flags. The first item clears all four checkboxes, and any other item sets them. Each
        /// assignment runs that checkbox's EditValueChanging, so setting one to false can be
        /// refused with a message if its codes are used.
        /// </summary>
        private void cboAccountPlan_EditValueChanged(object sender, EventArgs e)
        {
            if (!DataIsLoaded)
                return;

            if (cboAccountPlan.SelectedIndex == 0)
            {
                chkInstSectorCode.EditValue = false;
                chkDepartment.EditValue = false;
                chkFundingTarget.EditValue = false;
                chkInOutClassifCode.EditValue = false;
            }
            else
            {
                chkInstSectorCode.EditValue = true;
                chkDepartment.EditValue = true;
                chkFundingTarget.EditValue = true;
                chkInOutClassifCode.EditValue = true;
            }
        }

        /// <summary>
        /// Static field, so this affects every instance of the panel.
        /// </summary>
        public void SetDataIsLoaded(bool IsLoaded)
        {
            DataIsLoaded = IsLoaded;
        }

        /// <summary>
        /// Once any financial document line has an account, department, classification or funding
        /// reference, the plan can no longer be changed and the change is cancelled.
        /// </summary>
        private void cboAccountPlan_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!DataIsLoaded)
                return;

            bool finDocLineIsFIlled = HasFilledFinDoc();

            if (DataIsLoaded && finDocLineIsFIlled)
            {
                LorlarexMessageBox.Show("Kontu plānu nav iespējams mainīt, jo tas ir izmantots sistēmā!");
                e.Cancel = true;
            }
        }
        /// <summary>
        /// The query returns IDs of lines with any of the listed debit or credit references set.
        /// The loop returns on the first row: true unless its ID is DBNull. With no rows, the loop
        /// is skipped and the result is false.
        /// </summary>
        private bool HasFilledFinDoc()
        {
            string sqlString = string.Format("select [FinancialDocLineID] from [FinancialDocLine] where [DebetId] is not null OR [CreditId] is not null OR [DebetDepartmentID] is not null OR [CreditDepartmentID] is not null OR [DebetEconClasifCodeID] is not null OR [CreditEconClasifCodeID] is not null OR [DebetFundingTargetID] is not null OR [CreditFundingTargetID] is not null");
            using (System.Data.Common.DbDataReader sr = DbSession.GetDbSession().GetReader(sqlString))
            {
                while (sr.Read())
                {
                    if (sr[0] == DBNull.Value)
                        return false;
                    else
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same pattern, limited to debit and credit department references.
        /// </summary>
        private bool DepartmentIsUsed()
        {
            string sqlString = string.Format("select [FinancialDocLineID] from [FinancialDocLine] where [DebetDepartmentID] is not null OR [CreditDepartmentID] is not null");
            using (System.Data.Common.DbDataReader sr = DbSession.GetDbSession().GetReader(sqlString))
            {
                while (sr.Read())
                {
                    if (sr[0] == DBNull.Value)
                        return false;
                    else
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks document headers rather than lines, for any partner ISK code.
        /// </summary>
        private bool ISKIsUsed()
        {
            string sqlString = string.Format("select [FinancialDocID] from [FinancialDoc] where PartnerISKCodeID is not null");
            using (System.Data.Common.DbDataReader sr = DbSession.GetDbSession().GetReader(sqlString))
            {
                while (sr.Read())
                {
                    if (sr[0] == DBNull.Value)
                        return false;
                    else
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same pattern, for debit and credit classification code references.
        /// </summary>
        private bool EconClasifCodeIsUsed()
        {
            string sqlString = string.Format("select [FinancialDocLineID] from [FinancialDocLine] where [DebetEconClasifCodeID] is not null OR [CreditEconClasifCodeID] is not null");
            using (System.Data.Common.DbDataReader sr = DbSession.GetDbSession().GetReader(sqlString))
            {
                while (sr.Read())
                {
                    if (sr[0] == DBNull.Value)
                        return false;
                    else
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same pattern, for debit and credit funding target references.
        /// </summary>
        private bool FundingTargetIsUsed()
        {
            string sqlString = string.Format("select [FinancialDocLineID] from [FinancialDocLine] where [DebetFundingTargetID] is not null OR [CreditFundingTargetID] is not null");
            using (System.Data.Common.DbDataReader sr = DbSession.GetDbSession().GetReader(sqlString))
            {
                while (sr.Read())
                {
                    if (sr[0] == DBNull.Value)
                        return false;
                    else
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only hiding is guarded. A change to false is cancelled when ISK codes are found, and
        /// turning the field on is always allowed. The query runs before the new value is tested,
        /// so every change after loading hits the database.
        /// </summary>
        private void chkInstSectorCode_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!DataIsLoaded)
                return;

            if (ISKIsUsed() && e.NewValue.Equals(false))
            {
                LorlarexMessageBox.Show("Istitucionālo sektoru kodi ir izmantoti sistēmā, tāpēc lauku slēpt nav iespējams.");
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Hiding departments is refused when any document line references a department. Showing
        /// them always passes.
        /// </summary>
        private void chkDepartment_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!DataIsLoaded)
                return;

            if (DepartmentIsUsed() && e.NewValue.Equals(false))
            {
                LorlarexMessageBox.Show("Struktūrvienību kodi ir izmantoti sistēmā, tāpēc lauku slēpt nav iespējams!");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hiding funding targets is refused when any line references one. Turning the field on is
        /// not checked.
        /// </summary>
        private void chkFundingTarget_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!DataIsLoaded)
                return;

            if (FundingTargetIsUsed() && e.NewValue.Equals(false))
            {
                LorlarexMessageBox.Show("Finansējuma posteņu kodi ir izmantoti sistēmā, tāpēc lauku slēpt nav iespējams!");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hiding income and expense classification codes is refused when any line uses a
        /// classification code.
        /// </summary>
        private void chkInOutClassifCode_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!DataIsLoaded)
                return;

            if (EconClasifCodeIsUsed() && e.NewValue.Equals(false))
            {
                LorlarexMessageBox.Show("Ieņēmumu un izdevumu klasifikācijas kodi ir izmantoti sistēmā, tāpēc lauku slēpt nav iespējams!");
                e.Cancel = true;
            }
        }
    }
}
