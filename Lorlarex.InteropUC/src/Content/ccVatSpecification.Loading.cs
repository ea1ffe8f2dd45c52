using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList.Nodes;
using Lorlarex.Data;
using Lorlarex.Win.Forms.MessageBox;

namespace Lorlarex.InteropUC.Content
{
    /// <summary>
    /// Loading of a declaration field's specification rows and filter lines (RunWorker), saving of
    /// the specification rows, and the handlers the constructor wires.
    /// </summary>
    internal partial class ccVatSpecification : XtraUserControl
    {
        /// <summary>
        /// Loads the field's specification rows on the worker; its filter lines, the grid and the
        /// filter tree follow when it completes. A request while a load runs is dropped.
        /// </summary>
        private void RunWorker(repVATdeclarationField field)
        {
            if (bgWorker.IsBusy)
                return;
            startProgressBar();
            bgWorker.RunWorkerAsync(field);
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var field = e.Argument as repVATdeclarationField;
            InitSpecificationGrid(field);
            e.Result = field;
        }

        /// <summary>
        /// The filter's editors are controls' repository items, so they are made here, on the control's thread.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            InitFilterTreeList(e.Result as repVATdeclarationField);
            InitSpecificationGridColumns();
            ucSpecification.gcBaneded.DataSource = bSpecificationList;
            CreateFilterNodes();
            stopProgressBar();
        }

        private void startProgressBar()
        {
            progressBar.Properties.Stopped = false;
            ucDeclarationList.Enabled = false;
            ucSpecification.Enabled = false;
            ucFilter.Enabled = false;
        }

        private void stopProgressBar()
        {
            progressBar.Properties.Stopped = true;
            ucDeclarationList.Enabled = true;
            ucSpecification.Enabled = true;
            ucFilter.Enabled = true;
        }

        /// <summary>
        /// The tabs narrow the field list by field type, in the order InitDeclarationGrid knows them.
        /// </summary>
        private void xTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            int[] fieldTypeFilters = { -1, 0, 2, 4, 6 };
            InitDeclarationGrid(fieldTypeFilters[xTabControl.SelectedTabPageIndex]);
        }

        private void gvSimple_ShowingEditor(object sender, CancelEventArgs e)
        {
            // The field list is read-only.
            e.Cancel = true;
        }

        private void ucDeclarationFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ucSpecification.gcBaneded.DataSource = null;
            RunWorker((repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(e.FocusedRowHandle));
        }

        /// <summary>
        /// A specification row needs both accounts.
        /// </summary>
        private void gvBanded_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            var row = e.Row as repVATdeclarationSpecification;
            if (row != null && (row.AmountDebetID == 0 || row.AmountCreditID == 0))
            {
                e.Valid = false;
                e.ErrorText = "Norādiet konta kodu!";
                ucSpecification.gvBanded.SetColumnError(ucSpecification.gvBanded.Columns[row.AmountDebetID == 0 ? "AmountDebetID" : "AmountCreditID"], e.ErrorText);
            }
        }

        /// <summary>
        /// Saves the row: a new row (SpecificationID 0) is added to the focused field, and a new
        /// blank row with Sign 2 follows it.
        /// </summary>
        private void gvBanded_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            var row = e.Row as repVATdeclarationSpecification;
            var field = (repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(ucDeclarationList.gvSimple.FocusedRowHandle);
            if (row == null || field == null)
                return;
            try
            {
                if (row.SpecificationID == 0)
                {
                    row.FieldID = field.FieldID;
                    dataConn.repVATdeclarationSpecification.Add(row);
                }
                dataConn.SaveChanges();
                EditorStateActive = false;
                if (bSpecificationList.Last() == row)
                {
                    bSpecificationList.AddNew();
                    bSpecificationList.Last().Sign = 2;
                }
            }
            catch (Exception)
            {
                LorlarexMessageBox.Show("Neizdevās noglabāt ievadītos datus, lūdzu, mēģiniet atjaunot sarakstu un ievadīt datus no jauna!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Delete removes the focused value line of the filter; headings and entry lines stay.
        /// </summary>
        private void tlSimple_KeyDown(object sender, KeyEventArgs e)
        {
            var node = ucFilter.tlSimple.FocusedNode;
            if (e.KeyCode != Keys.Delete || node == null || node.ParentNode == null || node.NextNode == null)
                return;
            long lineID = (int)node.GetValue(3);
            var line = dataConn.tjdFilterLine.FirstOrDefault(l => l.LineID == lineID && l.LineType == 2);
            if (line == null || LorlarexMessageBox.Show("Vai tiešām vēlaties dzēst lauku?", "Brīdinājums!", LorlarexMessageBoxButtons.YesNo, LorlarexMessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                dataConn.tjdFilterLine.Remove(line);
                dataConn.SaveChanges();
            }
            catch (Exception)
            {
                LorlarexMessageBox.Show("Neizdevās izdzēst lauku!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Error);
            }
            RunWorker((repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(ucDeclarationList.gvSimple.FocusedRowHandle));
        }

        /// <summary>
        /// The five columns of a specification row, in the order the key handler walks them: debit
        /// account, its sub-account flag, credit account, its flag, sign.
        /// </summary>
        private void InitSpecificationGridColumns()
        {
            var gv = ucSpecification.gvBanded;
            if (gv.Columns.Count == 0)
            {
                var band = gv.Bands.AddBand(" ");
                foreach (var name in new[] { "AmountDebetID", "AmountDebetSub", "AmountCreditID", "AmountCreditSub", "Sign" })
                {
                    var col = new BandedGridColumn { FieldName = name, Visible = true };
                    gv.Columns.Add(col);
                    col.OwnerBand = band;
                }
                gv.OptionsView.ShowGroupPanel = false;
                gv.KeyDown -= gvBaneded_KeyDown;
                gv.KeyDown += gvBaneded_KeyDown;
            }
            var account = new RepositoryItemLookUpEdit();
            account.DataSource = dsAccount;
            account.DisplayMember = "AccountCode";
            account.ValueMember = "AccountID";
            account.NullText = " ";
            account.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AccountCode"));
            account.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AccountName"));
            gv.Columns["AmountDebetID"].ColumnEdit = account;
            gv.Columns["AmountCreditID"].ColumnEdit = account;
            gv.Columns["AmountDebetSub"].ColumnEdit = new RepositoryItemCheckEdit();
            gv.Columns["AmountCreditSub"].ColumnEdit = new RepositoryItemCheckEdit();
        }

        /// <summary>
        /// One heading node per field of the filter (line type 1) with its lines under it; the
        /// entry line (type 3) comes last, where a new value is typed. Columns: 0 the value, 1
        /// FieldID, 2 FilterID, 3 LineID, 4 the dimension values.
        /// </summary>
        private void CreateFilterNodes()
        {
            var tl = ucFilter.tlSimple;
            treeListViewState.SaveState(3);
            tl.BeginUnboundLoad();
            tl.ClearNodes();
            if (tl.Columns.Count == 0)
            {
                for (int i = 0; i < 5; i++)
                    tl.Columns.Add();
                tl.Columns[0].FieldName = "Lauku atlase";
                tl.Columns[0].VisibleIndex = 0;
                tl.OptionsView.ShowRoot = false;
            }
            if (bFilterList != null)
            {
                foreach (var head in bFilterList.Where(t => t.LineType == 1).ToList())
                {
                    TreeListNode parent = tl.AppendNode(new object[] { head.Headline, head.FieldID, head.FilterID, (int)head.LineID }, null);
                    foreach (var l in bFilterList.Where(t => t.LineType != 1 && t.FieldID == head.FieldID).OrderBy(c => c.LineType).ToList())
                    {
                        object value;
                        switch (head.Headline)
                        {
                            case "Partnera PVN valsts reģions":
                            case "Uzņēmuma PVN valsts reģions":
                                value = (byte?)l.floValue1;
                                break;
                            case "Uzņēmuma PVN valsts":
                            case "Partnera PVN valsts":
                            case "Partnera reģ.nr./pers.kods":
                            case "Partnera kods":
                            case "Partnera teritoriālais kods":
                            case "Dokumenta reģistrācijas numurs":
                            case "SIA, AS, IU, ...":
                                value = l.strValue1;
                                break;
                            case "Dimensija (kontējuma)":
                                value = l.ValueCaption;
                                break;
                            default:
                                value = (int?)l.floValue1;
                                break;
                        }
                        tl.AppendNode(new object[] { value, l.FieldID, l.FilterID, (int)l.LineID, new { l.strValue1, l.strValue2, l.floValue1 } }, parent);
                    }
                }
            }
            tl.EndUnboundLoad();
            tl.ExpandAll();
            treeListViewState.LoadState(3);
        }
    }
}
