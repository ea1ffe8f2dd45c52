/*
 * Drives the VAT specification screen through its UI against a live database context, and checks
 * what the screen writes back through that same context. Each test creates the screen by
 * reflection, selects the first declaration field and waits for its background load. The first
 * test then enters a specification row, tries an incomplete row and edits a filter line. The
 * second test deletes a row after confirming the dialog. Each step that starts a load is followed
 * by a wait on the screen's progress bar.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorlarex.Data;
using Lorlarex.InteropUC.Content;
using Lorlarex.InteropUC.Controls;
using Xunit;

namespace Security.Tests
{
    /// <summary>The VAT specification set-up (ccVatSpecification): specification rows and filter lines of a declaration field; each test rolls back.</summary>
    [Collection("ConfigurationForm")]
    public class VatSpecificationScreenTests
    {
        // The screens' background workers report back on the pool, not on the runner's context that this thread blocks.
        public VatSpecificationScreenTests() { System.Threading.SynchronizationContext.SetSynchronizationContext(null); }

        /// <summary>
        /// Looks up the non-public ccVatSpecification type in the assembly that holds
        /// ccVatDeclaration, then calls its non-public instance constructor with the context and 0.
        /// </summary>
        static Control Open(LorlarexEntities db)
            => (Control)Activator.CreateInstance(typeof(ccVatDeclaration).Assembly.GetType("Lorlarex.InteropUC.Content.ccVatSpecification"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { db, 0 }, null);

        /// <summary>
        /// Blocks until the control named progressBar reports Stopped, so later lookups and asserts
        /// see the finished load.
        /// </summary>
        static void Loaded(Control spec) => InteropUi.WaitFor(() => InteropUi.Find<MarqueeProgressBarControl>(spec, "progressBar").Properties.Stopped);

        [Fact]
        public void FieldSpecificationRowAndFilterLine_AreSaved()
        {
            using (var db = EfDb.Open())
            using (db.Database.BeginTransaction())
            {
                // The screen shares this context, so queries on db see its uncommitted writes.
                var spec = Open(db);
                using (InteropUi.Show(spec))
                {
                    var fields = InteropUi.Find<UCGridControlWithNavigator>(spec, "ucDeclarationList").gvSimple;
                    // Focus goes to row 1 and then back to row 0, so row 0 is reached through a
                    // focus change, with a wait after each move.
                    fields.FocusedRowHandle = 1;
                    Loaded(spec);
                    fields.FocusedRowHandle = 0;
                    Loaded(spec);
                    var field = (repVATdeclarationField)fields.GetRow(0);
                    Assert.Equal(new object[] { 1, "100% Darījuma summa" }, new object[] { field.FieldID, field.FieldName });

                    var rows = InteropUi.Find<UCBandedGridControl>(spec, "ucSpecification").gvBanded;
                    Assert.Equal(2, rows.RowCount); // the seeded 71.10 / 53.10 row and the blank entry row
                    // Account codes typed into the lookups, Tab to the next cell; on the last row's Sign the second Return saves it.
                    rows.FocusedRowHandle = 1;
                    rows.FocusedColumn = rows.Columns["AmountDebetID"];
                    ConfigUi.Get<Control>(rows.GridControl, "Grid").Focus();
                    InteropUi.Press(rows.GridControl.FindForm(), "57211\t\t5310\t\t\r\r");
                    // Saved rows of field 1 come back as debit:credit:sign strings, sorted so the
                    // order of insertion doesn't matter: the seeded row plus the one just typed.
                    Assert.Equal(new[] { "4:5:2", "6:5:2" }, db.repVATdeclarationSpecification.Where(s => s.FieldID == 1).ToList()
                        .Select(s => s.AmountDebetID + ":" + s.AmountCreditID + ":" + s.Sign).OrderBy(x => x).ToArray());

                    // A row with a debit account only keeps the focus when it is left, and is not saved.
                    InteropUi.Edit(rows, 2, "AmountDebetID", 4);
                    // Leaving row 2 with only a debit account is refused, so the handle stays at
                    // 2.
                    rows.FocusedRowHandle = 0;
                    Assert.Equal(2, rows.FocusedRowHandle);
                    Assert.Equal("Norādiet konta kodu!", rows.GetColumnError(rows.Columns["AmountCreditID"]));
                    // Still only the two earlier rows.
                    Assert.Equal(2, db.repVATdeclarationSpecification.Count(s => s.FieldID == 1));

                    var tree = InteropUi.Find<UCTreeList>(spec, "ucFilter").tlSimple;
                    var heading = tree.Nodes[0];
                    Assert.Equal("Partnera PVN valsts reģions", heading.GetValue(0));
                    Assert.Equal((byte?)1, heading.Nodes[0].GetValue(0));
                    // Sets the second option under the heading to 3, which the screen saves as a
                    // filter line.
                    InteropUi.Edit(tree, heading.Nodes[1], (byte)3);
                    Loaded(spec);
                    // Filter 1's type-2 lines now hold the values 1 and 3.
                    Assert.Equal(new[] { 1d, 3d }, db.tjdFilterLine.Where(l => l.FilterID == 1 && l.LineType == 2).Select(l => l.floValue1.Value).OrderBy(v => v).ToArray());
                    Assert.Equal(3, tree.Nodes[0].Nodes.Count);
                }
            }
        }

        [Fact]
        public void DeleteOnASpecificationRow_RemovesItOnceConfirmed()
        {
            using (var db = EfDb.Open())
            using (db.Database.BeginTransaction())
            {
                var spec = Open(db);
                using (InteropUi.Show(spec))
                {
                    var fields = InteropUi.Find<UCGridControlWithNavigator>(spec, "ucDeclarationList").gvSimple;
                    fields.FocusedRowHandle = 1;
                    Loaded(spec);
                    fields.FocusedRowHandle = 0;
                    Loaded(spec);
                    var rows = InteropUi.Find<UCBandedGridControl>(spec, "ucSpecification").gvBanded;
                    rows.FocusedRowHandle = 0;
                    // Clicks the dialog button with this label when the delete confirmation
                    // appears.
                    using (new Dialogs(Dialogs.Button("Jā")))
                        InteropUi.Key(rows, Keys.Delete);
                    Loaded(spec);
                    // No row of field 1 is left, so the deleted row was the only one saved.
                    Assert.Equal(0, db.repVATdeclarationSpecification.Count(s => s.FieldID == 1));
                }
            }
        }
    }
}
