/*
 * Tests for the configuration form against the test database. Each test opens the form through
 * ConfigUi.Run under one login and works on its editors inside the callback, which runs on the
 * form's UI thread. Afterwards it checks the saved rows through Db and the message-box texts that
 * ConfigUi recorded. Tests that save put the seed rows back in finally blocks, because other
 * tests, such as the open test expecting skin LorlarexUV, read the same rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorlarex.Data;
using Lorlarex.Data.ConfigurationData;
using Xunit;

namespace Security.Tests
{
    /// <summary>The configuration form (Host config) on the MariaDB of TestDb.</summary>
    [Collection("ConfigurationForm")]
    public class ConfigTests
    {
        /// <summary>
        /// Returns the first string of the query's result, or null when it gives no rows; update,
        /// delete and call statements are run through it too, with the result ignored.
        /// </summary>
        private static string Db(string sql) => TestDb.Sql(sql).FirstOrDefault();

        [Fact]
        public void OpenShowsTheDatabaseValues()
        {
            string company = Db("select Description from tjdDatabasePublicData where DataID = 6");
            // The assertions run inside the callback, while the form is still open; after Run
            // returns, the form may already be closed.
            ConfigUi ui = ConfigUi.Run("lorlarex", u =>
            {
                Assert.Equal(company, u.Control<TextEdit>("txtCompanyName").Text);
                Assert.Equal(TestDb.Database, u.Control<TextEdit>("txtDatabase").Text);
                Assert.Equal(Db("select Description from tjdDatabasePublicData where DataID = 1"), u.Control<TextEdit>("txtDataName").Text);
                Assert.Equal("LorlarexUV", u.Control<ComboBoxEdit>("cboUserFormSkin").EditValue);
                // Some editors are looked up inside one page by passing the page field's name,
                // because the same control name, such as grpDatabase, exists on more than one
                // page.
                Assert.True(u.Control<GroupBox>("grpDatabase", "companyPanel").Enabled);
                // Limited and expired licence: the chart of accounts stays locked.
                Assert.False(u.Control<GroupBox>("grpAccountPlan").Enabled);
            });
            // No message box may appear merely from opening the form as the admin login.
            Assert.Empty(ui.Messages);
        }

        [Fact]
        public void OkSavesSharedUserVatAndSkinChanges()
        {
            string company = Db("select Description from tjdDatabasePublicData where DataID = 6");
            // The old values are read before the try block, so the finally block can restore them
            // even when an assertion fails.
            string vatNo = Db("select VatNo from tjdDatabasePublicVatNo where IsDefault = 1");
            try
            {
                ConfigUi.Run("lorlarex", u =>
                {
                    u.Control<TextEdit>("txtCompanyName").Text = "SIA \"Jaunais\"";
                    u.Control<TextEdit>("txtUserPhone").Text = "+371 29999999";
                    u.Control<ComboBoxEdit>("cboUserFormSkin").EditValue = "Caramel";
                    var vat = u.Control<DevExpress.XtraGrid.GridControl>("grdVATRequisites");
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)vat.MainView;
                    // The value is set on row 0 of the grid, and UpdateCurrentRow commits the
                    // edit; without the commit, OK may not see the new VAT number.
                    view.SetRowCellValue(0, "VatNo", "40003999999");
                    view.UpdateCurrentRow();
                    u.PressOk();
                    // A disposed form shows that OK passed its checks and closed the form.
                    Assert.True(u.Form.IsDisposed);
                });
                Assert.Equal("SIA \"Jaunais\"", Db("select Description from tjdDatabasePublicData where DataID = 6"));
                // The phone and skin are per-user rows, keyed by UserID 1; they are deleted
                // afterwards rather than restored.
                Assert.Equal("+371 29999999", Db("select Value from tjdDatabaseUserData where UserID = 1 and DataID = 52"));
                Assert.Equal("Caramel", Db("select Value from tjdDatabaseUserData where UserID = 1 and DataID = 55"));
                Assert.Equal("40003999999", Db("select VatNo from tjdDatabasePublicVatNo where IsDefault = 1"));
            }
            finally
            {
                Db($"update tjdDatabasePublicData set Description = '{company.Replace("'", "''")}' where DataID = 6");
                Db($"update tjdDatabasePublicVatNo set VatNo = '{vatNo}' where IsDefault = 1");
                Db("delete from tjdDatabaseUserData where UserID = 1 and DataID in (52, 55)");
            }
        }

        [Fact]
        public void TheWheelOverAComboChangesNothing()
        {
            ConfigUi.Run("lorlarex", u =>
            {
                var decimals = u.Control<ComboBoxEdit>("cboDecimalPlace", "warehousePanel");
                object before = decimals.EditValue;
                // The wheel as it reaches the combo box inside the editor; the form marks it handled.
                typeof(Control).GetMethod("OnMouseWheel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(decimals.Controls.OfType<ComboBox>().Single(), new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, 5, -120) });
                Assert.Equal(before, decimals.EditValue);
            });
        }

        [Fact]
        public void NonAdminCannotEditOrSaveSharedSettings()
        {
            string company = Db("select Description from tjdDatabasePublicData where DataID = 6");
            // Runs as a login without admin rights, so the shared pages are disabled and OK must
            // not write the typed company name.
            ConfigUi.Run("anna", u =>
            {
                Assert.False(u.Control<GroupBox>("grpDatabase", "companyPanel").Enabled);
                Assert.False(u.Control<GroupBox>("grpDatabase", "salaryPanel").Enabled);
                Assert.True(u.Control<TextEdit>("txtDataName").Properties.ReadOnly);
                u.Control<TextEdit>("txtCompanyName").Text = "Cits";
                u.PressOk();
            });
            Assert.Equal(company, Db("select Description from tjdDatabasePublicData where DataID = 6"));
        }

        [Fact]
        public void ConfirmedReservationChange_IsRecountedOnOkAfterALaterOneIsDeclined()
        {
            try
            {
                ConfigUi.Run("lorlarex", u =>
                {
                    // As the user picks -1 and then 0 in the drop-down list.
                    var modes = u.Control<LookUpEdit>("lokItemReservation", "warehousePanel");
                    // UserChanged is non-public and is invoked as the drop-down list would; each
                    // change raises a confirmation box, which the timer answers with the current
                    // Answer.
                    var pick = typeof(BaseEdit).GetMethod("UserChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    pick.Invoke(modes, new object[] { -1 });
                    // The answer is set before the second pick, so the change to 0 is declined and
                    // the value stays at -1.
                    u.Answer = DialogResult.No;
                    pick.Invoke(modes, new object[] { 0 });
                    Assert.Equal(-1, modes.EditValue);
                    // Yes answers any box that OK raises, so the confirmed -1 is recounted and
                    // saved.
                    u.Answer = DialogResult.Yes;
                    u.PressOk();
                });
                Assert.Equal("-1", Db("select Value from tjdDatabasePublicData where DataID = 135"));
                // Mode -1 reserves the entered document's line too.
                Assert.Equal("5.000", Db("select ReservedQuantity from StoreDocLine where StoreDocLineID = 1"));
            }
            finally
            {
                // Both the value and the description are reset, so the next run starts from mode
                // 0.
                Db("update tjdDatabasePublicData set Value = 0, Description = '0' where DataID = 135");
                Db("call StoreDocRepair(0)");
            }
        }

        [Fact]
        public void RefusedAccountPlanChangeShowsTheErrorAndSavesNothing()
        {
            // The seed's financial document lines use accounts, so the plan may not change.
            ConfigUi ui = ConfigUi.Run("lorlarex", u =>
            {
                // As the user picks it in the drop-down list (the stand-in's user path).
                var plan = u.Control<ComboBoxEdit>("cboAccountPlan");
                // Counts the server sessions of this login, so the test can catch a connection
                // that each refused check would otherwise leave open.
                string sessions = "select count(*) from information_schema.PROCESSLIST where USER = 'lorlarex'";
                int before = int.Parse(Db(sessions));
                // Six picks in a row; each one is refused, so the stored plan must stay unchanged.
                for (int i = 0; i < 6; i++)
                    typeof(BaseEdit).GetMethod("UserChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(plan, new object[] { "Valsts un pašvaldību" });
                Assert.Equal("Uzņēmumu", plan.EditValue);
                // Each check's reader is closed, so its connection goes back to the pool for the next one
                // (a test class running beside this one may open a pooled session or two meanwhile).
                Assert.True(int.Parse(Db(sessions)) < before + 3);
                u.PressOk();
            });
            Assert.Contains("Kontu plānu nav iespējams mainīt, jo tas ir izmantots sistēmā!", ui.Messages);
            // The refused plan never reaches the database, even after OK.
            Assert.Equal("Uzņēmumu", Db("select Description from tjdDatabasePublicData where DataID = 700"));
        }
    }
}
