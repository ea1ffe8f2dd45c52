/*
 * Hosts InteropUserControl in a plain form, sets its login properties, then switches ContentType
 * and checks which screen becomes the control's first child. Screens load and calculate on
 * background workers, so the test waits for each progress bar to stop before it reads a grid.
 * While the screens are shown, it checks that a cell edit raises EditState and the toolbar event,
 * and that a row button reports its document through ColumnClickEvent. A second test checks that
 * an empty user name makes CommonController build an integrated-security connection.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using InteropUC;
using Lorlarex.InteropUC;
using Lorlarex.InteropUC.Content;
using Lorlarex.InteropUC.Content.SectClassificators;
using Lorlarex.InteropUC.Controls;
using Lorlarex.InteropUC.Controllers;
using Xunit;

namespace Security.Tests
{
    /// <summary>The control the host shows through COM: the login properties, then ContentType; it only reads here.</summary>
    [Collection("ConfigurationForm")]
    public class InteropUserControlTests
    {
        // The screens' background workers report back on the pool, not on the runner's context that this thread blocks.
        public InteropUserControlTests() { System.Threading.SynchronizationContext.SetSynchronizationContext(null); }

        [Fact]
        public void ShowsTheScreenOfContentType_AndReportsEditStateAndTheRowsDocument()
        {
            var uc = new InteropUserControl { UserName = TestDb.User, Password = TestDb.Password, Server = TestDb.Server, Database = TestDb.Database, FilterID = 3 };
            int toolbar = 0;
            var documents = new List<string>();
            uc.ToolBarButtonClickEvent += () => toolbar++;
            // Each document is recorded as number|id|serial, and the date is dropped so that the
            // assertion does not depend on it.
            uc.ColumnClickEvent += (no, id, serial, date) => documents.Add(no + "|" + id + "|" + serial);
            using (InteropUi.Show(uc))
            {
                uc.ContentType = ContentType.VatSpecification;
                // Setting ContentType replaces the child, so Controls[0] is always the screen just
                // chosen.
                var spec = uc.Controls[0];
                Assert.Equal("ccVatSpecification", spec.GetType().Name);
                // The load's own edit state may go out before ShowContent subscribes, so the edit below is what must reach the host.
                InteropUi.WaitFor(() => InteropUi.Find<MarqueeProgressBarControl>(spec, "progressBar").Properties.Stopped);
                Assert.False(uc.EditState);
                var rows = InteropUi.Find<UCBandedGridControl>(spec, "ucSpecification").gvBanded;
                rows.FocusedRowHandle = 0;
                rows.FocusedColumn = rows.Columns["Sign"];
                rows.ShowEditor();
                // The count is taken after ShowEditor, so only the value change below can raise
                // it.
                int before = toolbar;
                // The value is set without closing the editor; the change alone must flip
                // EditState and raise the toolbar event.
                rows.ActiveEditor.EditValue = (byte)1;
                Assert.True(uc.EditState);
                Assert.True(toolbar > before);
                // HideEditor closes the editor without posting the value, so the row itself is not
                // changed.
                rows.HideEditor();

                uc.ContentType = ContentType.VatDeclaration;
                var vd = Assert.IsType<ccVatDeclaration>(uc.Controls[0]);
                Assert.False(vd.exportEnabled);
                InteropUi.Find<DateEdit>(vd, "deDateFrom").EditValue = new DateTime(2024, 3, 1);
                InteropUi.Find<DateEdit>(vd, "deDateTo").EditValue = new DateTime(2024, 3, 31);
                // Calculation covers the month set by the two date edits and runs on a worker,
                // hence the wait that follows.
                InteropUi.Find<SimpleButton>(vd, "btnCalculate").PerformClick();
                InteropUi.WaitFor(() => InteropUi.Find<MarqueeProgressBarControl>(vd, "progressBar").Properties.Stopped);
                var lv = InteropUi.Find<UCAdvancedBandedGridControlWithNavigator>(vd, "ucFromLatvia").gvAdvBanded;
                lv.FocusedRowHandle = 0;
                lv.FocusedColumn = lv.Columns["Button"];
                lv.ShowEditor();
                var button = (ButtonEdit)lv.ActiveEditor;
                // Clicking the first button of the first row's editor must report exactly one
                // document, that row's.
                button.PerformClick(button.Properties.Buttons[0]);
                Assert.Equal(new[] { "R-002|2|KK" }, documents);

                uc.ContentType = ContentType.ccFilterSpecification;
                // The filter screen is a bare TreeList, and the loaded data gives it two root
                // nodes.
                Assert.Equal(2, Assert.IsType<TreeList>(uc.Controls[0]).Nodes.Count);
                uc.ContentType = ContentType.ccSectionClassificatorSpecification;
                Assert.IsType<ccSectionClassificatorSpecification>(uc.Controls[0]);
            }
        }

        [Fact]
        public void AnEmptyUserName_GivesAContextWithIntegratedSecurity()
        {
            // Empty user and password; the using block disposes the context once the connection
            // string has been read.
            using (var dataConn = new CommonController().getLorlarexEntitiesObject("", "", TestDb.Server, TestDb.Database))
                Assert.Contains("Integrated Security=True", dataConn.Database.Connection.ConnectionString);
        }
    }
}
