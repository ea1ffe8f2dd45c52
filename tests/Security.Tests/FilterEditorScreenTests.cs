/*
 * Drives the filter editor tree that tjdFilterController builds for seeded filter 3. The tree is
 * fetched through the controller's non-public GetTreeList and shown in a form by InteropUi.Show.
 * Each user action (editing a cell, closing the date popup, pressing Delete) is checked against
 * the tjdFilterLine rows seen through the same context, inside a transaction that is never
 * committed. The Collection attribute keeps xUnit from running this class in parallel with other
 * tests of the "ConfigurationForm" collection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Lorlarex.InteropUC.Controllers;
using Xunit;

namespace Security.Tests
{
    /// <summary>The filter editor (ContentType 2) that tjdFilterController drives, on the seeded filter 3; each test rolls back.</summary>
    [Collection("ConfigurationForm")]
    public class FilterEditorScreenTests
    {
        // The screens' background workers report back on the pool, not on the runner's context that this thread blocks.
        public FilterEditorScreenTests() { System.Threading.SynchronizationContext.SetSynchronizationContext(null); }

        /// <summary>
        /// Reflection is used because GetTreeList is not public; if it is renamed, GetMethod
        /// returns null and Invoke throws.
        /// </summary>
        static TreeList Tree(tjdFilterController c)
            => (TreeList)typeof(tjdFilterController).GetMethod("GetTreeList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);

        [Fact]
        public void AddEditDeleteLines_AndAContradictoryLineIsRefused()
        {
            using (var db = EfDb.Open())
            using (db.Database.BeginTransaction())
            {
                var tree = Tree(new tjdFilterController(db, 3));
                using (InteropUi.Show(tree))
                {
                    Assert.Equal(new[] { "Partneris", "Dokumenta reģistrācijas datums" }, tree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Select(n => n.GetValue(0)).ToArray());
                    InteropUi.Edit(tree, tree.Nodes[0].Nodes[0], 2); // the entry line: partner UAB Medis
                    // Reads floValue1 of filter 3's lines with FieldID 1 and LineType 2, which are
                    // the partner entries. After the first edit it is the value 2 that was typed
                    // in.
                    Func<double?[]> partners = () => db.tjdFilterLine.Where(l => l.FilterID == 3 && l.FieldID == 1 && l.LineType == 2).Select(l => l.floValue1).ToArray();
                    Assert.Equal(new double?[] { 2 }, partners());
                    Assert.Equal(2, tree.Nodes[0].Nodes.Count);

                    // Editing the same node again with 1 replaces the stored value: the query
                    // still returns a single value, now 1.
                    InteropUi.Edit(tree, tree.Nodes[0].Nodes[0], 1);
                    Assert.Equal(new double?[] { 1 }, partners());

                    // The date line's "No … līdz" popup: both dates set in it, stored when it closes.
                    tree.FocusedNode = tree.Nodes[1].Nodes[0];
                    tree.ShowEditor();
                    var edit = (PopupContainerEdit)tree.ActiveEditor;
                    edit.ShowPopup();
                    var range = edit.Properties.PopupControl.Controls.OfType<DateEdit>().ToArray();
                    // "From" is 31 March and "to" is 1 March, so the range is reversed. Closing
                    // the popup must raise the "Pretrunīgi nosacījumi!" box and store no line for
                    // FieldID 3.
                    range[0].EditValue = new DateTime(2024, 3, 31);
                    range[1].EditValue = new DateTime(2024, 3, 1);
                    // Dialogs must exist before ClosePopup so that its timer answers the box with
                    // "Labi". WaitFor pumps messages, which lets that timer tick.
                    using (var d = new Dialogs(Dialogs.Button("Labi")))
                    {
                        edit.ClosePopup();
                        InteropUi.WaitFor(() => d.Messages.Count == 1);
                        Assert.Equal("Pretrunīgi nosacījumi!", d.Messages.Single());
                    }
                    Assert.False(db.tjdFilterLine.Any(l => l.FilterID == 3 && l.FieldID == 3 && l.LineType == 2));

                    tree.FocusedNode = tree.Nodes[0].Nodes[0];
                    tree.Selection.Clear();
                    tree.Selection.Add(tree.FocusedNode);
                    // Delete is delivered through the tree's non-public OnKeyDown, with only the
                    // focused partner node selected. The stored line goes and the group is left
                    // with one node.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new KeyEventArgs(Keys.Delete) });
                    Assert.Empty(partners());
                    Assert.Single(tree.Nodes[0].Nodes);
                }
            }
        }
    }
}
