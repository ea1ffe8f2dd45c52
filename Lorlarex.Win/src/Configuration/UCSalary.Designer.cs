using System.Linq;

namespace Lorlarex.Win.Configuration
{
    public partial class UCSalary : System.Windows.Forms.UserControl, IBasePanel
    {
        #region Events
        /// <summary>
        /// Pārbaudām VSAOI pamata likumu ievērošanu
        /// </summary>
        private void chkIncludeWorkedDays_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkIncludeWorkedDays.Checked == true)
            {
                chkIncludeCalendarDays.Checked = false;

            }
            else
            {
                chkIncludeCalendarDays.Checked = true;
                chkIncludeHolidayDays.Checked = false;
            }
        }

        /// <summary>
        /// Pārbaudām VSAOI pamata likumu ievērošanu
        /// </summary>
        private void chkIncludeHolidayDays_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkIncludeHolidayDays.Checked == true)
            {
                chkIncludeWorkedDays.Checked = true;
                chkIncludeCalendarDays.Checked = false;
            }
        }

        /// <summary>
        /// Pārbaudām VSAOI pamata likumu ievērošanu
        /// </summary>
        private void chkIncludeCalendarDays_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkIncludeCalendarDays.Checked == true)
            {
                chkIncludeWorkedDays.Checked = false;
            }
            else
            {
                chkIncludeWorkedDays.Checked = true;
            }
        }

        /// <summary>
        /// Izsauc nepieciešamās metodes, kas nepieciešamas, lai nobloķētu, vai atbloķētu aktivitātes
        /// </summary>
        public void SetAdminPriviliges(bool isAdmin)
        {
            grpDatabase.Enabled = isAdmin;
        }

        private void btnChangeRates_Click(object sender, System.EventArgs e)
        {
            var f = System.Windows.Forms.Application.OpenForms["ConfigurationForm"] as ConfigurationForm;
            var frm1 = new Lorlarex.Win.GridForm("Sociālā nodokļa likmes", f.companyIco, true);
            frm1.grdMain.DataSource = partnerTypeTaxSocialBindingSource;
            frm1.grdViewMain.Columns["TypeID"].Visible = false;
            frm1.grdViewMain.Columns["Title"].Caption = "Darba ņēmēja veids";
            frm1.grdViewMain.Columns["EmployeeRate"].Caption = "Darba ņēmēja likme";
            frm1.grdViewMain.Columns["EmployerRate"].Caption = "Darba devēja likme";
            frm1.grdViewMain.Columns["EmployeeRate"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            frm1.grdViewMain.Columns["EmployeeRate"].VisibleIndex = 1;
            frm1.grdViewMain.Columns["EmployerRate"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;



            var repositorySalesEmployeeRateMaskEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            frm1.grdMain.RepositoryItems.Add(repositorySalesEmployeeRateMaskEdit);
            frm1.grdViewMain.Columns["EmployeeRate"].ColumnEdit = repositorySalesEmployeeRateMaskEdit;
            repositorySalesEmployeeRateMaskEdit.Mask.EditMask = @"n2";
            repositorySalesEmployeeRateMaskEdit.Mask.UseMaskAsDisplayFormat = true;
            repositorySalesEmployeeRateMaskEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            repositorySalesEmployeeRateMaskEdit.Name = "repEmployeeRate";

            var repositorySalesEmployerRateMaskEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            frm1.grdMain.RepositoryItems.Add(repositorySalesEmployerRateMaskEdit);
            frm1.grdViewMain.Columns["EmployerRate"].ColumnEdit = repositorySalesEmployerRateMaskEdit;
            repositorySalesEmployerRateMaskEdit.Mask.EditMask = @"n2";
            repositorySalesEmployerRateMaskEdit.Mask.UseMaskAsDisplayFormat = true;
            repositorySalesEmployerRateMaskEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            repositorySalesEmployerRateMaskEdit.Name = "repEmployerRate";

           
            System.Drawing.Font font = new System.Drawing.Font("Tahoma", 9.75F);
            int width = 0;
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in frm1.grdViewMain.Columns)
            {
                if (column.Visible == true)
                {
                    System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(column.Caption, font);
                    column.Resize(size.Width + 5);
                    width += size.Width + 5;
                }
            }
            width += 40;

            frm1.grdViewMain.RefreshData();
            frm1.grdMain.Refresh();

            frm1.grdMain.Width = width;
            frm1.Width = width + 20;
            frm1.Refresh();
            frm1.ShowDialog();

            vsaoiRatesTable.UpdateData();
            UpdateVSAOIvalues();
        }

        private void UpdateVSAOIvalues()
        {
            UpdateVsaoiControls();

            var v1 = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokAllVSA.EditValue.ToString());
            dtxtAllVSA1.Text = v1.EmployeeRate.ToString("F");
            dtxtAllVSA2.Text = v1.EmployerRate.ToString("F");

            v1 = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokSeniorsOr3Disabled.EditValue.ToString());
            dtxtSeniorsOr3Disabled1.Text = v1.EmployeeRate.ToString("F");
            dtxtSeniorsOr3Disabled2.Text = v1.EmployerRate.ToString("F");

            v1 = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokSeniors.EditValue.ToString());
            dtxtSeniors1.Text = v1.EmployeeRate.ToString("F");
            dtxtSeniors2.Text = v1.EmployerRate.ToString("F");

            v1 = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokPrisoners.EditValue.ToString());
            dtxtPrisoners1.Text = v1.EmployeeRate.ToString("F");
            dtxtPrisoners2.Text = v1.EmployerRate.ToString("F");

            v1 = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokPrisonersSeniors.EditValue.ToString());
            dtxtPrisonersSeniors1.Text = v1.EmployeeRate.ToString("F");
            dtxtPrisonersSeniors2.Text = v1.EmployerRate.ToString("F");

            v1 = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokBoardMembers.EditValue.ToString());
            dtxtBoardMembers1.Text = v1.EmployeeRate.ToString("F");
            dtxtBoardMembers2.Text = v1.EmployerRate.ToString("F");

            v1 = vsaoiRatesTable.Single(s => s.TypeID.ToString() == lokBoardMembersSeniors.EditValue.ToString());
            dtxtBoardMembersSeniors1.Text = v1.EmployeeRate.ToString("F");
            dtxtBoardMembersSeniors2.Text = v1.EmployerRate.ToString("F");
        }
        #region IBasePanelImp
        public void LoadIncomeTable()
        {
            incomeTable = new Lorlarex.Data.DataObjects.DataSets.PartnerChairMaxIncomeDataTable();
            incomeTable.LoadData();
        }
        #endregion

        #region Pārbaude

        private void txtMinimalSalary_EditValueChanged(object sender, System.EventArgs e)
        {
            if (System.Convert.ToDouble(txtMinimalSalary.EditValue) < 0)
            {
                txtMinimalSalary.EditValue = System.Convert.ToDouble(txtMinimalSalary.EditValue) * -1;
            }
        }

        private void txtPersonIncomeTaxRate_EditValueChanged(object sender, System.EventArgs e)
        {
            if (System.Convert.ToInt32(txtPersonIncomeTaxRate.EditValue) <= 0)
            {
                txtPersonIncomeTaxRate.EditValue = System.Convert.ToInt32(txtPersonIncomeTaxRate.EditValue) * -1;
            }
        }

        #endregion

        #region GridViewEvents
        // Metodes iedarbina ievadītās informācijas pārbaudi
        private void grdViewVSAOI_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            if (grdViewVSAOI.GetRowCellValue(e.RowHandle, grdViewVSAOI.Columns["IncomeYear"]) == System.DBNull.Value
                && grdViewVSAOI.GetRowCellValue(e.RowHandle, grdViewVSAOI.Columns["IncomeAmount"]) == System.DBNull.Value)
            {
                grdViewVSAOI.DeleteRow(e.RowHandle);
                return;
            }

            if (grdViewVSAOI.GetRowCellValue(e.RowHandle, grdViewVSAOI.Columns["IncomeYear"]) == System.DBNull.Value
                || grdViewVSAOI.GetRowCellValue(e.RowHandle, grdViewVSAOI.Columns["IncomeYear"]).ToString() == "")
            {
                Win.Forms.MessageBox.LorlarexMessageBox
                    .Show("Norādiet gadu!", Win.Forms.MessageBox.LorlarexMessageBoxIcon.Information);
                grdViewVSAOI.FocusedRowHandle = e.RowHandle;
                grdViewVSAOI.FocusedColumn = grdViewVSAOI.Columns["IncomeYear"];
                grdViewVSAOI.ShowEditor();
                e.Valid = false;
                return;
            }

            if (grdViewVSAOI.GetRowCellValue(e.RowHandle, grdViewVSAOI.Columns["IncomeAmount"]) == System.DBNull.Value
                || grdViewVSAOI.GetRowCellValue(e.RowHandle, grdViewVSAOI.Columns["IncomeAmount"]).ToString() == "")
            {
                Win.Forms.MessageBox.LorlarexMessageBox
                    .Show("Norādiet summu!", Win.Forms.MessageBox.LorlarexMessageBoxIcon.Information);
                grdViewVSAOI.FocusedRowHandle = e.RowHandle;
                grdViewVSAOI.FocusedColumn = grdViewVSAOI.Columns["IncomeAmount"];
                grdViewVSAOI.ShowEditor();
                e.Valid = false;
                return;
            }
        }


        // Metode izveido nevalidētu rindu un to iespējams labot.
        private void grdViewVSAOI_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        #endregion

        private void txtSalaryPayoutDate_EditValueChanged(object sender, System.EventArgs e)
        {
            if (txtSalaryPayoutDate.Text == "")
            {
                txtSalaryPayoutDate.Text = "1";
            }
        }
        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
