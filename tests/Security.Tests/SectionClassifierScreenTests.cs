/*
 * Exercises the section classifier editor on an EF context whose transaction is never committed,
 * so disposing it rolls back every write. The first test focuses the first tree node and works on
 * code "03" in the grid. It adds it, refuses a duplicate 01, renames it, gives it a validity range
 * and deletes it. After each step it queries the database, because rows are stored only once focus
 * leaves them. The second test tries to select the "Struktūrvienības" tab and checks that another
 * page stays selected. The constructor clears the synchronization context so background workers do
 * not wait on the blocked test thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Lorlarex.InteropUC.Content.SectClassificators;
using Lorlarex.InteropUC.Controls;
using Xunit;

namespace Security.Tests
{
    /// <summary>The section classifier editor (ccSectionClassificatorSpecification) on the seeded sector codes; each test rolls back.</summary>
    [Collection("ConfigurationForm")]
    public class SectionClassifierScreenTests
    {
        // The screens' background workers report back on the pool, not on the runner's context that this thread blocks.
        public SectionClassifierScreenTests() { System.Threading.SynchronizationContext.SetSynchronizationContext(null); }

        [Fact]
        public void AddEditDeleteClassifierWithValidityRange_DuplicateCodeRefused()
        {
            using (var db = EfDb.Open())
            using (db.Database.BeginTransaction())
            {
                var sc = new ccSectionClassificatorSpecification(db, 1); // tab 1: the institutional sector codes
                using (InteropUi.Show(sc))
                {
                    var tree = InteropUi.Find<UCTreeList>(sc, "ucTreeList").tlSimple;
                    tree.FocusedNode = tree.Nodes[0]; // S Sadaļas
                    var grid = InteropUi.Find<UCGridControl>(sc, "ucSectionSpec").gvSimple;
                    // Rows with a null Code are dropped, so only the stored codes are compared.
                    Assert.Equal(new[] { "01", "02" }, Enumerable.Range(0, grid.RowCount).Select(h => (string)grid.GetRowCellValue(h, "Code")).Where(c => c != null).ToArray());

                    // Rows are saved when the focus leaves them.
                    grid.AddNewRow();
                    InteropUi.Edit(grid, grid.FocusedRowHandle, "Code", "03");
                    InteropUi.Edit(grid, grid.FocusedRowHandle, "Name", "Citi");
                    // Moving focus to row 0 ends the edit of the new row, which stores it; the
                    // query on the next line already finds it.
                    grid.FocusedRowHandle = 0;
                    var added = db.SectionClassificators.Single(s => s.Code == "03");
                    Assert.Equal(new object[] { 1, 1, "S/03" }, new object[] { added.ParentID, added.SectionGroupID, added.Fullpath });

                    grid.AddNewRow();
                    InteropUi.Edit(grid, grid.FocusedRowHandle, "Code", "01");
                    InteropUi.Edit(grid, grid.FocusedRowHandle, "Name", "Vēlreiz");
                    grid.FocusedRowHandle = 0;
                    // The duplicate fails validation, so focus stays on the new-item row instead
                    // of moving to row 0, and the Code column carries the error.
                    Assert.True(grid.IsNewItemRow(grid.FocusedRowHandle));
                    Assert.Equal("Kodi nedrīkst atkārtoties!", grid.GetColumnError(grid.Columns["Code"]));
                    // Escape discards the refused row; the count then shows the seeded 01 is still
                    // the only one.
                    InteropUi.Key(grid, Keys.Escape);
                    Assert.Equal(1, db.SectionClassificators.Count(s => s.Code == "01"));

                    int row = Enumerable.Range(0, grid.RowCount).First(h => (string)grid.GetRowCellValue(h, "Code") == "03");
                    InteropUi.Edit(grid, row, "Name", "Citi sektori");
                    grid.FocusedRowHandle = 0;
                    // AsNoTracking reads the stored row instead of the tracked entity, which could
                    // already hold the new name in memory.
                    Assert.Equal("Citi sektori", db.SectionClassificators.AsNoTracking().Single(s => s.Code == "03").Name);

                    grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).First(h => (string)grid.GetRowCellValue(h, "Code") == "03");
                    var dates = InteropUi.Find<UCGridControl>(sc, "ucEditFieldValidDates").gvSimple;
                    dates.AddNewRow();
                    InteropUi.Edit(dates, dates.FocusedRowHandle, "StartDate", new DateTime(2024, 1, 1));
                    InteropUi.Edit(dates, dates.FocusedRowHandle, "EndDate", new DateTime(2024, 12, 31));
                    dates.AddNewRow(); // the next new row: the range typed is saved
                    // Single also asserts that exactly one range was stored for the new record's
                    // ID.
                    var range = db.SectionClassificatorsValidFromTo.Single(v => v.SectionClassificatorID == added.ID);
                    Assert.Equal(new DateTime(2024, 12, 31), range.EndDate);

                    grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).First(h => (string)grid.GetRowCellValue(h, "Code") == "03");
                    using (var d = new Dialogs(Dialogs.Button("Jā")))
                    {
                        InteropUi.Key(grid, Keys.Delete);
                        Assert.Equal(new[] { "Vai tiešām vēlaties dzēst lauku?" }, d.Messages); // and no load error after it
                    }
                    // Both the classifier and its validity range are gone after the confirmed
                    // delete.
                    Assert.False(db.SectionClassificators.Any(s => s.Code == "03"));
                    Assert.False(db.SectionClassificatorsValidFromTo.Any(v => v.SectionClassificatorID == added.ID));
                }
            }
        }

        [Fact]
        public void ThePageThatSetting702DisablesCannotBeOpened()
        {
            using (var db = EfDb.Open())
            using (var form = InteropUi.Show(new ccSectionClassificatorSpecification(db, 1)))
            {
                var tabs = InteropUi.Find<DevExpress.XtraTab.XtraTabControl>(form, "xTabControl");
                var page = tabs.TabPages.First(p => p.Text == "Struktūrvienības");
                tabs.SelectedTabPage = page;
                // Assigning SelectedTabPage does not take effect, so the control still reports a
                // different page.
                Assert.NotSame(page, tabs.SelectedTabPage);
            }
        }
    }
}
